using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Meter
{
	/// <summary>
	/// 授权密码：对照 psw 文件检查密码（OK / No），或更改密码
	/// </summary>
	public class frmPwd : System.Windows.Forms.Form
	{
		public System.Windows.Forms.Label label1;
		public System.Windows.Forms.TextBox txtPsw;
		public System.Windows.Forms.Label lbl1;
		public System.Windows.Forms.TextBox txtNew;
		public System.Windows.Forms.Label lbl2;
		public System.Windows.Forms.TextBox txtNew2;
		public System.Windows.Forms.Label lblMsg;
		public System.Windows.Forms.Button btnOk;
		public System.Windows.Forms.Button btnCancel;
		public System.Windows.Forms.Button btnCpws;
		private System.ComponentModel.Container components = null;

		public frmData frmdata;
		/// <summary>psw 文件中的项目名</summary>
		protected String gcItem = "frmPwd";

		public frmPwd()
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
			this.txtPsw = new System.Windows.Forms.TextBox();
			this.lbl1 = new System.Windows.Forms.Label();
			this.txtNew = new System.Windows.Forms.TextBox();
			this.lbl2 = new System.Windows.Forms.Label();
			this.txtNew2 = new System.Windows.Forms.TextBox();
			this.lblMsg = new System.Windows.Forms.Label();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnCpws = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(150, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Enter Password:";
			// 
			// txtPsw
			// 
			this.txtPsw.Location = new System.Drawing.Point(166, 14);
			this.txtPsw.Name = "txtPsw";
			this.txtPsw.PasswordChar = '*';
			this.txtPsw.Size = new System.Drawing.Size(150, 20);
			this.txtPsw.TabIndex = 1;
			// 
			// lbl1
			// 
			this.lbl1.Location = new System.Drawing.Point(12, 46);
			this.lbl1.Name = "lbl1";
			this.lbl1.Size = new System.Drawing.Size(150, 20);
			this.lbl1.TabIndex = 2;
			this.lbl1.Text = "New Password:";
			// 
			// txtNew
			// 
			this.txtNew.Location = new System.Drawing.Point(166, 44);
			this.txtNew.Name = "txtNew";
			this.txtNew.PasswordChar = '*';
			this.txtNew.Size = new System.Drawing.Size(150, 20);
			this.txtNew.TabIndex = 3;
			// 
			// lbl2
			// 
			this.lbl2.Location = new System.Drawing.Point(12, 76);
			this.lbl2.Name = "lbl2";
			this.lbl2.Size = new System.Drawing.Size(150, 20);
			this.lbl2.TabIndex = 4;
			this.lbl2.Text = "Re-Enter New Password:";
			// 
			// txtNew2
			// 
			this.txtNew2.Location = new System.Drawing.Point(166, 74);
			this.txtNew2.Name = "txtNew2";
			this.txtNew2.PasswordChar = '*';
			this.txtNew2.Size = new System.Drawing.Size(150, 20);
			this.txtNew2.TabIndex = 5;
			// 
			// lblMsg
			// 
			this.lblMsg.ForeColor = System.Drawing.Color.Red;
			this.lblMsg.Location = new System.Drawing.Point(12, 102);
			this.lblMsg.Name = "lblMsg";
			this.lblMsg.Size = new System.Drawing.Size(304, 20);
			this.lblMsg.TabIndex = 6;
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(12, 128);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(96, 24);
			this.btnOk.TabIndex = 7;
			this.btnOk.Text = "&OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(116, 128);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(96, 24);
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "&Cancel";
			// 
			// btnCpws
			// 
			this.btnCpws.Location = new System.Drawing.Point(220, 128);
			this.btnCpws.Name = "btnCpws";
			this.btnCpws.Size = new System.Drawing.Size(96, 24);
			this.btnCpws.TabIndex = 9;
			this.btnCpws.Text = "Change Password";
			this.btnCpws.Click += new System.EventHandler(this.btnCpws_Click);
			// 
			// frmPwd
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(330, 164);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtPsw);
			this.Controls.Add(this.lbl1);
			this.Controls.Add(this.txtNew);
			this.Controls.Add(this.lbl2);
			this.Controls.Add(this.txtNew2);
			this.Controls.Add(this.lblMsg);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnCpws);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmPwd";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Parameter Setting Authorization";
			this.Load += new System.EventHandler(this.frmPwd_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void frmPwd_Load(object sender, System.EventArgs e)
		{
			this.Text = frmdata.menulanguage.getText("frmPwd_Text");
			label1.Text = frmdata.menulanguage.getText("frmPwd_label1_Text");
			lbl1.Text = frmdata.menulanguage.getText("frmPwd_lbl1_Text");
			lbl2.Text = frmdata.menulanguage.getText("frmPwd_lbl2_Text");
			btnOk.Text = frmdata.menulanguage.getText("frmPwd_btnOk_Text");
			btnCancel.Text = frmdata.menulanguage.getText("frmPwd_btnCancel_Text");
			btnCpws.Text = frmdata.menulanguage.getText("frmPwd_btnCpws_Text");
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			if (frmdata.Credentials(gcItem, txtPsw.Text))
				this.DialogResult = DialogResult.OK;
			else
				this.DialogResult = DialogResult.No;
		}

		/// <summary>
		/// psw 文件中是否已有本项目的密码
		/// </summary>
		private bool pswset()
		{
			String lcfile = frmdata.gcurrentpath + "/psw";
			if (!System.IO.File.Exists(lcfile))
				return false;
			DataSet ds = new DataSet();
			System.IO.StreamReader reader = new System.IO.StreamReader(lcfile);
			ds.ReadXml(reader);
			reader.Close();
			return ds.Tables.Count > 0 && ds.Tables[0].Select("item = '" + gcItem + "'").Length > 0;
		}

		/// <summary>
		/// 更改密码：须先输入当前密码（尚未设过密码时除外）
		/// </summary>
		private void btnCpws_Click(object sender, System.EventArgs e)
		{
			if (pswset() && !frmdata.Credentials(gcItem, txtPsw.Text))
				lblMsg.Text = frmdata.menulanguage.getText("txtStausText21");
			else if (!txtNew.Text.Equals(txtNew2.Text))
				lblMsg.Text = frmdata.menulanguage.getText("txtStausText54");
			else if (frmdata.cPsw(gcItem, txtNew.Text))
				lblMsg.Text = frmdata.menulanguage.getText("txtStausText52");
			else
				lblMsg.Text = frmdata.menulanguage.getText("txtStausText53");
		}
	}

	/// <summary>
	/// 写入全部参数前的授权密码
	/// </summary>
	public class frmCanshuPsw : frmPwd
	{
		public frmCanshuPsw()
		{
			this.Name = "frmCanshuPsw";
			gcItem = "frmCanshuPsw";
		}
	}
}
