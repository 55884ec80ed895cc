/*
 * Dialog that collects a wave file name, a hexadecimal start address, a 256-byte block count and a
 * header length, exposed through read-only properties for the caller's write routine. Choosing a
 * file scans its RIFF chunks and fills the block count and header length from the data chunk; the
 * user can still edit every value before pressing Write.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Meter
{
	/// <summary>
	/// 写入波形文件：选择 .wav 文件、起始地址、256 字节块数和文件头长度；
	/// btn_wriwav 由 Form1 接到它的写入过程
	/// </summary>
	public class frmWav : System.Windows.Forms.Form
	{
		public System.Windows.Forms.Label label1;
		public System.Windows.Forms.TextBox textBox1;
		public System.Windows.Forms.Button btnOpen;
		public System.Windows.Forms.Label label2;
		public System.Windows.Forms.NumericUpDown nudAdr;
		public System.Windows.Forms.Label label3;
		public System.Windows.Forms.NumericUpDown nudBlocks;
		public System.Windows.Forms.Label label4;
		public System.Windows.Forms.NumericUpDown nudFmtlen;
		public System.Windows.Forms.Button btn_wriwav;
		public System.Windows.Forms.Button btnClose;
		private System.ComponentModel.Container components = null;

		public frmWav()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.btnOpen = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.nudAdr = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.nudBlocks = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.nudFmtlen = new System.Windows.Forms.NumericUpDown();
			this.btn_wriwav = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.nudAdr)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudBlocks)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudFmtlen)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 18);
			this.label1.TabIndex = 0;
			this.label1.Text = "Wave file";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(132, 10);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(200, 20);
			this.textBox1.TabIndex = 1;
			// 
			// btnOpen
			// 
			this.btnOpen.Location = new System.Drawing.Point(336, 8);
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.Size = new System.Drawing.Size(30, 24);
			this.btnOpen.TabIndex = 2;
			this.btnOpen.Text = "...";
			this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 42);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(120, 18);
			this.label2.TabIndex = 3;
			this.label2.Text = "Start address (hex)";
			// 
			// nudAdr
			// 
			this.nudAdr.Hexadecimal = true;
			this.nudAdr.Location = new System.Drawing.Point(132, 40);
			this.nudAdr.Maximum = new decimal(new int[] {
			65535,
			0,
			0,
			0});
			this.nudAdr.Name = "nudAdr";
			this.nudAdr.Size = new System.Drawing.Size(100, 20);
			this.nudAdr.TabIndex = 4;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 72);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(120, 18);
			this.label3.TabIndex = 5;
			this.label3.Text = "Blocks (256 bytes)";
			// 
			// nudBlocks
			// 
			this.nudBlocks.Location = new System.Drawing.Point(132, 70);
			this.nudBlocks.Maximum = new decimal(new int[] {
			65535,
			0,
			0,
			0});
			this.nudBlocks.Name = "nudBlocks";
			this.nudBlocks.Size = new System.Drawing.Size(100, 20);
			this.nudBlocks.TabIndex = 6;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 102);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(120, 18);
			this.label4.TabIndex = 7;
			this.label4.Text = "Header length";
			// 
			// nudFmtlen
			// 
			this.nudFmtlen.Location = new System.Drawing.Point(132, 100);
			this.nudFmtlen.Maximum = new decimal(new int[] {
			65535,
			0,
			0,
			0});
			this.nudFmtlen.Name = "nudFmtlen";
			this.nudFmtlen.Size = new System.Drawing.Size(100, 20);
			this.nudFmtlen.TabIndex = 8;
			// 
			// btn_wriwav
			// 
			this.btn_wriwav.Location = new System.Drawing.Point(132, 132);
			this.btn_wriwav.Name = "btn_wriwav";
			this.btn_wriwav.Size = new System.Drawing.Size(100, 24);
			this.btn_wriwav.TabIndex = 9;
			this.btn_wriwav.Text = "&Write";
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(240, 132);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(100, 24);
			this.btnClose.TabIndex = 10;
			this.btnClose.Text = "&Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// frmWav
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(376, 166);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.btnOpen);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.nudAdr);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.nudBlocks);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.nudFmtlen);
			this.Controls.Add(this.btn_wriwav);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "frmWav";
			this.Text = "Write Wave File";
			((System.ComponentModel.ISupportInitialize)(this.nudAdr)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudBlocks)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudFmtlen)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>文件头长度（跳过的字节数）</summary>
		public int iFmtlen
		{
			// Each control's Maximum is 65535, so the decimal-to-int casts stay in range.
			get { return (int)nudFmtlen.Value; }
		}
		/// <summary>写入的 256 字节块数</summary>
		public int iwps
		{
			get { return (int)nudBlocks.Value; }
		}
		/// <summary>起始地址</summary>
		public int iadrs
		{
			get { return (int)nudAdr.Value; }
		}
		public String cFilename
		{
			get { return textBox1.Text; }
		}

		/// <summary>
		/// 选择文件，从 RIFF 块中找出 data 块的位置和长度
		/// </summary>
		private void btnOpen_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = "wave file (*.wav)|*.wav|All files (*.*)|*.*";
			if (dlg.ShowDialog(this) != DialogResult.OK)
				return;
			textBox1.Text = dlg.FileName;
			BinaryReader br = new BinaryReader(File.OpenRead(dlg.FileName));
			// Skips the 12-byte RIFF header (RIFF id, size, WAVE id) to reach the first chunk.
			br.BaseStream.Position = 12;
			// Needs a full 8-byte chunk header left; if no data chunk is found the fields keep
			// their previous values.
			while (br.BaseStream.Position + 8 <= br.BaseStream.Length)
			{
				String lcid = Encoding.ASCII.GetString(br.ReadBytes(4));
				long lilen = br.ReadUInt32();
				if (lcid.Equals("data"))
				{
					// The position is just past the data chunk header, i.e. the offset of the
					// first sample byte; the cap keeps it within Maximum, since a larger Value
					// throws.
					nudFmtlen.Value = Math.Min(br.BaseStream.Position, 65535);
					// Rounds up to whole blocks: 1000 data bytes give (1000 + 255) / 256 = 4.
					nudBlocks.Value = Math.Min((lilen + 255) / 256, 65535);
					break;
				}
				// Chunks are padded to an even length, so a length of 17 skips 18 bytes.
				br.BaseStream.Position += lilen + (lilen & 1);
			}
			br.Close();
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
