using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Meter
{
	/// <summary>
	/// Modem 设置：setup.ini [Modem] 的拨号、挂断前后缀与发起命令
	/// </summary>
	public class frmModem : System.Windows.Forms.Form
	{
		public System.Windows.Forms.Label label1;
		public System.Windows.Forms.Label label2;
		public System.Windows.Forms.Label label3;
		public System.Windows.Forms.Label label4;
		public System.Windows.Forms.Label label5;
		public System.Windows.Forms.TextBox txtPreDial;
		public System.Windows.Forms.TextBox txtSufDial;
		public System.Windows.Forms.TextBox txtPreHangup;
		public System.Windows.Forms.TextBox txtSufHangup;
		public System.Windows.Forms.TextBox txtOriginate;
		public System.Windows.Forms.Button button1;
		public System.Windows.Forms.Button btnOk;
		public System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		public frmData frmdata;

		public frmModem()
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
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.txtPreDial = new System.Windows.Forms.TextBox();
			this.txtSufDial = new System.Windows.Forms.TextBox();
			this.txtPreHangup = new System.Windows.Forms.TextBox();
			this.txtSufHangup = new System.Windows.Forms.TextBox();
			this.txtOriginate = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(96, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 18);
			this.label1.TabIndex = 0;
			this.label1.Text = "Prefix";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(224, 10);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(120, 18);
			this.label2.TabIndex = 1;
			this.label2.Text = "Suffix";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 34);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(84, 18);
			this.label3.TabIndex = 2;
			this.label3.Text = "Dial:";
			// 
			// txtPreDial
			// 
			this.txtPreDial.Location = new System.Drawing.Point(96, 32);
			this.txtPreDial.Name = "txtPreDial";
			this.txtPreDial.Size = new System.Drawing.Size(120, 20);
			this.txtPreDial.TabIndex = 3;
			// 
			// txtSufDial
			// 
			this.txtSufDial.Location = new System.Drawing.Point(224, 32);
			this.txtSufDial.Name = "txtSufDial";
			this.txtSufDial.Size = new System.Drawing.Size(120, 20);
			this.txtSufDial.TabIndex = 4;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 62);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(84, 18);
			this.label4.TabIndex = 5;
			this.label4.Text = "Hangup:";
			// 
			// txtPreHangup
			// 
			this.txtPreHangup.Location = new System.Drawing.Point(96, 60);
			this.txtPreHangup.Name = "txtPreHangup";
			this.txtPreHangup.Size = new System.Drawing.Size(120, 20);
			this.txtPreHangup.TabIndex = 6;
			// 
			// txtSufHangup
			// 
			this.txtSufHangup.Location = new System.Drawing.Point(224, 60);
			this.txtSufHangup.Name = "txtSufHangup";
			this.txtSufHangup.Size = new System.Drawing.Size(120, 20);
			this.txtSufHangup.TabIndex = 7;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 90);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(84, 18);
			this.label5.TabIndex = 8;
			this.label5.Text = "Originate:";
			// 
			// txtOriginate
			// 
			this.txtOriginate.Location = new System.Drawing.Point(96, 88);
			this.txtOriginate.Name = "txtOriginate";
			this.txtOriginate.Size = new System.Drawing.Size(248, 20);
			this.txtOriginate.TabIndex = 9;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(8, 120);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(100, 24);
			this.button1.TabIndex = 10;
			this.button1.Text = "&Default";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(136, 120);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(100, 24);
			this.btnOk.TabIndex = 11;
			this.btnOk.Text = "&OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(244, 120);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(100, 24);
			this.btnCancel.TabIndex = 12;
			this.btnCancel.Text = "&Cancel";
			// 
			// frmModem
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(354, 154);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtPreDial);
			this.Controls.Add(this.txtSufDial);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txtPreHangup);
			this.Controls.Add(this.txtSufHangup);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.txtOriginate);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmModem";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Modem Settings";
			this.Load += new System.EventHandler(this.frmModem_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private String getini(String lckey, String lcdefault)
		{
			StringBuilder buffer = new StringBuilder(256);
			frmData.GetPrivateProfileString("Modem", lckey, lcdefault, buffer, buffer.Capacity, frmdata.gcSetupiniFile);
			return buffer.ToString().Trim();
		}

		private void frmModem_Load(object sender, System.EventArgs e)
		{
			this.Text = frmdata.menulanguage.getText("frmModem_Text");
			label1.Text = frmdata.menulanguage.getText("frmModem_label1_Text");
			label2.Text = frmdata.menulanguage.getText("frmModem_label2_Text");
			label3.Text = frmdata.menulanguage.getText("frmModem_label3_Text");
			label4.Text = frmdata.menulanguage.getText("frmModem_label4_Text");
			label5.Text = frmdata.menulanguage.getText("frmModem_label5_Text");
			button1.Text = frmdata.menulanguage.getText("frmModem_button1_Text");
			btnOk.Text = frmdata.menulanguage.getText("frmPwd_btnOk_Text");
			btnCancel.Text = frmdata.menulanguage.getText("frmPwd_btnCancel_Text");
			txtPreDial.Text = getini("PreDial", "ATE0DT");
			txtSufDial.Text = getini("SufDial", "");
			txtPreHangup.Text = getini("PreHangup", "+++");
			txtSufHangup.Text = getini("SufHangup", "ATH");
			txtOriginate.Text = getini("Originate", "");
		}

		/// <summary>
		/// 预设值（与 Form1.SetupCom 的默认值相同）
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			txtPreDial.Text = "ATE0DT";
			txtSufDial.Text = "";
			txtPreHangup.Text = "+++";
			txtSufHangup.Text = "ATH";
			txtOriginate.Text = "";
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			frmData.WritePrivateProfileString("Modem", "PreDial", txtPreDial.Text, frmdata.gcSetupiniFile);
			frmData.WritePrivateProfileString("Modem", "SufDial", txtSufDial.Text, frmdata.gcSetupiniFile);
			frmData.WritePrivateProfileString("Modem", "PreHangup", txtPreHangup.Text, frmdata.gcSetupiniFile);
			frmData.WritePrivateProfileString("Modem", "SufHangup", txtSufHangup.Text, frmdata.gcSetupiniFile);
			frmData.WritePrivateProfileString("Modem", "Originate", txtOriginate.Text, frmdata.gcSetupiniFile);
			this.DialogResult = DialogResult.OK;
		}
	}
}
