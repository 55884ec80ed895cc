/*
 * Hosts an itemTabControl that shows a controller's parameter pages, with a bottom bar for
 * defaults, file save/load, authorization and closing; the Read All and Write All buttons are
 * public and get no handlers here. The caller sets frmdata, controller_type and cLanguage, then
 * calls initfrmSetParam, which builds the pages, optionally keeps one page type, locks writing and
 * loads the current values. frmSetCalib reuses the form but keeps only CALIBRATION pages, passes 0
 * to save/load and runs the initialization itself on Load.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Meter
{
	/// <summary>
	/// 参数设置窗口：itemTabControl 的宿主。读/写按钮由 Form1 接到它自己的读写过程。
	/// </summary>
	public class frmSetParam : System.Windows.Forms.Form
	{
		public itemTabControl itemTabControl1;
		public System.Windows.Forms.Button btnRead;
		public System.Windows.Forms.Button btnSetup;
		public System.Windows.Forms.Button btnPreset;
		public System.Windows.Forms.Button btnSave;
		public System.Windows.Forms.Button btnLoad;
		public System.Windows.Forms.Button btnPsw;
		public System.Windows.Forms.Button button1;
		public System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Panel panel1;
		private System.ComponentModel.Container components = null;

		public frmData frmdata;
		public String controller_type;
		public String cLanguage;
		/// <summary>只显示此类页面（null = 全部）</summary>
		protected String gcPageType = null;
		/// <summary>savevalue/loadvalue 的 isave：1 参数，0 参数和传感器</summary>
		protected int giSave = 1;

		public frmSetParam()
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
			this.itemTabControl1 = new itemTabControl();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnRead = new System.Windows.Forms.Button();
			this.btnSetup = new System.Windows.Forms.Button();
			this.btnPreset = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnLoad = new System.Windows.Forms.Button();
			this.btnPsw = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// itemTabControl1
			// 
			this.itemTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.itemTabControl1.Location = new System.Drawing.Point(0, 0);
			this.itemTabControl1.Name = "itemTabControl1";
			this.itemTabControl1.Size = new System.Drawing.Size(760, 480);
			this.itemTabControl1.TabIndex = 0;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnClose);
			this.panel1.Controls.Add(this.button1);
			this.panel1.Controls.Add(this.btnPsw);
			this.panel1.Controls.Add(this.btnLoad);
			this.panel1.Controls.Add(this.btnSave);
			this.panel1.Controls.Add(this.btnPreset);
			this.panel1.Controls.Add(this.btnSetup);
			this.panel1.Controls.Add(this.btnRead);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 480);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(760, 36);
			this.panel1.TabIndex = 1;
			// 
			// btnRead
			// 
			this.btnRead.Location = new System.Drawing.Point(4, 6);
			this.btnRead.Name = "btnRead";
			this.btnRead.Size = new System.Drawing.Size(90, 24);
			this.btnRead.TabIndex = 0;
			this.btnRead.Text = "&Read All";
			// 
			// btnSetup
			// 
			this.btnSetup.Location = new System.Drawing.Point(98, 6);
			this.btnSetup.Name = "btnSetup";
			this.btnSetup.Size = new System.Drawing.Size(90, 24);
			this.btnSetup.TabIndex = 1;
			this.btnSetup.Text = "&Write All";
			// 
			// btnPreset
			// 
			this.btnPreset.Location = new System.Drawing.Point(192, 6);
			this.btnPreset.Name = "btnPreset";
			this.btnPreset.Size = new System.Drawing.Size(90, 24);
			this.btnPreset.TabIndex = 2;
			this.btnPreset.Text = "&Default";
			this.btnPreset.Click += new System.EventHandler(this.btnPreset_Click);
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(286, 6);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(90, 24);
			this.btnSave.TabIndex = 3;
			this.btnSave.Text = "&Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnLoad
			// 
			this.btnLoad.Location = new System.Drawing.Point(380, 6);
			this.btnLoad.Name = "btnLoad";
			this.btnLoad.Size = new System.Drawing.Size(90, 24);
			this.btnLoad.TabIndex = 4;
			this.btnLoad.Text = "&Load";
			this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
			// 
			// btnPsw
			// 
			this.btnPsw.Location = new System.Drawing.Point(474, 6);
			this.btnPsw.Name = "btnPsw";
			this.btnPsw.Size = new System.Drawing.Size(90, 24);
			this.btnPsw.TabIndex = 5;
			this.btnPsw.Text = "&Authorized";
			this.btnPsw.Click += new System.EventHandler(this.btnPsw_Click);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(568, 6);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(90, 24);
			this.button1.TabIndex = 6;
			this.button1.Text = "&Calibration";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(662, 6);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(90, 24);
			this.btnClose.TabIndex = 7;
			this.btnClose.Text = "&Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// frmSetParam
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(760, 516);
			this.Controls.Add(this.itemTabControl1);
			this.Controls.Add(this.panel1);
			this.Name = "frmSetParam";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Parameter Settings";
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// 按 controller_type 建立全部页面并显示当前值，设置须授权后才可写
		/// </summary>
		public void initfrmSetParam()
		{
			// The tab control needs the data object, dataset, type and language assigned before
			// definetab builds the pages.
			itemTabControl1.frmdata = frmdata;
			itemTabControl1.dsSys1 = frmdata.dssys;
			itemTabControl1.controller_type = controller_type;
			itemTabControl1.cLanguage = cLanguage;
			itemTabControl1.definetab();
			TabControl.TabPageCollection pages = itemTabControl1.tabControl1.TabPages;
			// Walks backwards because disposing a TabPage removes it from the collection and would
			// shift later indices; with gcPageType null the loop never runs and every page stays.
			for (int i = pages.Count - 1; gcPageType != null && i >= 0; i--)
			{
				// The dtType key is controller_type plus the page name without its first seven
				// characters; a page with no row, or whose cPageType differs, is removed.
				DataRow dr = frmdata.dssys.dtType.Rows.Find(new object[] { controller_type, pages[i].Name.Substring(7) });
				if (dr == null || !gcPageType.Equals(dr["cPageType"]))
					pages[i].Dispose();
			}
			if (gcPageType != null && pages.Count > 0)
			{
				//Mono 不再显示任何页面, 当选中的页面被移除后
				itemTabControl1.tabControl1.SelectedIndex = -1;
				// Setting -1 first makes the assignment of 0 a real change even when index 0 was
				// already selected.
				itemTabControl1.tabControl1.SelectedIndex = 0;
			}
			// Writing stays locked until btnPsw or button1 passes the password dialog.
			itemTabControl1.bSet = false;
			setlanguage(cLanguage);
			itemTabControl1.readdata();
		}

		public void setlanguage(String lclang)
		{
			cLanguage = lclang;
			// Captions are looked up by this.Name plus a suffix, so frmSetCalib, which renames
			// itself, gets its own text keys.
			this.Text = frmdata.menulanguage.getText(this.Name + "_Text");
			btnRead.Text = frmdata.menulanguage.getText(this.Name + "_btnRead_Text");
			btnSetup.Text = frmdata.menulanguage.getText(this.Name + "_btnSetup_Text");
			btnPreset.Text = frmdata.menulanguage.getText(this.Name + "_btnPreset_Text");
			btnClose.Text = frmdata.menulanguage.getText(this.Name + "_btnClose_Text");
			btnSave.Text = frmdata.menulanguage.getText(this.Name + "_btnSave_Text");
			btnLoad.Text = frmdata.menulanguage.getText(this.Name + "_btnLoad_Text");
			btnPsw.Text = frmdata.menulanguage.getText(this.Name + "_btnPsw_Text");
			button1.Text = frmdata.menulanguage.getText(this.Name + "_button1_Text");
			itemTabControl1.setlanguage(lclang);
		}

		private void btnPreset_Click(object sender, System.EventArgs e)
		{
			itemTabControl1.setdefault();
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			frmdata.savevalue("hsn", "hsn file (*.hsn)|*.hsn|xml file (*.xml)|*.xml|All files (*.*)|*.*", giSave);
		}

		private void btnLoad_Click(object sender, System.EventArgs e)
		{
			frmdata.loadvalue("hsn", "hsn file (*.hsn)|*.hsn|xml file (*.xml)|*.xml|All files (*.*)|*.*", giSave);
			// Reloads the tab control so the pages show the values just loaded.
			itemTabControl1.readdata();
		}

		private bool pswok()
		{
			frmPwd u_frmPwd = new frmPwd();
			u_frmPwd.frmdata = frmdata;
			// Only an OK result from the modal password dialog counts as authorized.
			return u_frmPwd.ShowDialog(this) == DialogResult.OK;
		}

		private void btnPsw_Click(object sender, System.EventArgs e)
		{
			if (pswok())
			{
				// The same button unlocks setup in the full parameter form and calibration in the
				// calibration form.
				if (gcPageType == null)
					itemTabControl1.bSetSetup = true;
				else
					itemTabControl1.bSetCalib = true;
			}
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			if (pswok())
				itemTabControl1.bSetCalib = true;
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}

	/// <summary>
	/// 校准窗口：只显示 CALIBRATION 页面
	/// </summary>
	public class frmSetCalib : frmSetParam
	{
		public frmSetCalib()
		{
			// The base constructor has already run InitializeComponent, so the buttons exist here.
			this.Name = "frmSetCalib";
			this.button1.Visible = false;
			gcPageType = "CALIBRATION";
			giSave = 0;
			// This form initializes itself on Load, so the caller only sets frmdata,
			// controller_type and cLanguage before showing it.
			this.Load += new System.EventHandler(this.frmSetCalib_Load);
		}

		private void frmSetCalib_Load(object sender, System.EventArgs e)
		{
			initfrmSetParam();
		}

		public void setlanguage()
		{
			setlanguage(cLanguage);
		}
	}
}
