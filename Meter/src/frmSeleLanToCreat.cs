using System;
using System.IO;
using System.Windows.Forms;

namespace Meter
{
	/// <summary>
	/// 选择语言, 生成该语言的类型文本文件 (语言_typestext.ini)。
	/// </summary>
	public class frmSeleLanToCreat : System.Windows.Forms.Form
	{
		public frmData frmdata;
		public string gcLanguagepath;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnClose;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmSeleLanToCreat()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "语言:";
			// 
			// comboBox1
			// 
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.Location = new System.Drawing.Point(100, 16);
			this.comboBox1.MaxDropDownItems = 12;
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(180, 20);
			this.comboBox1.TabIndex = 1;
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(60, 60);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(90, 30);
			this.btnOk.TabIndex = 2;
			this.btnOk.Text = "生成(&Y)";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(160, 60);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(90, 30);
			this.btnClose.TabIndex = 3;
			this.btnClose.Text = "取消(&N)";
			// 
			// frmSeleLanToCreat
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(300, 105);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSeleLanToCreat";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "生成类型文本";
			this.Load += new System.EventHandler(this.frmSeleLanToCreat_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void frmSeleLanToCreat_Load(object sender, System.EventArgs e)
		{
			// Any language other than the two Chinese ones gets English captions.
			if (!frmdata.cLanguage.Equals("Chinese_Simplified") && !frmdata.cLanguage.Equals("Chinese_Traditional"))
			{
				this.Text = "Create Type Texts";
				this.label1.Text = "Language:";
				this.btnOk.Text = "&Create";
				this.btnClose.Text = "&Cancel";
			}
			comboBox1.Items.AddRange(frmdata.oaLanguage);
			// Preselects the current language; if it is not in oaLanguage, nothing is selected.
			comboBox1.SelectedItem = frmdata.cLanguage;
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// With no selection the click does nothing and the dialog stays open.
			if (comboBox1.SelectedIndex > -1)
			{
				// For a language X the file is X_typestext.ini inside gcLanguagepath.
				string lcFile = comboBox1.Text + "_typestext.ini";
				frmdata.menulanguage.saveTypeTextAny(Path.Combine(gcLanguagepath, lcFile), lcFile);
				this.DialogResult = DialogResult.OK;
			}
		}
	}
}
