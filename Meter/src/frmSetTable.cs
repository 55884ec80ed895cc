/*
 * Abstract grid editor for one table of the dsSys dataset, limited to the rows of a single
 * controller type. A subclass sets cTable and both captions in its constructor and supplies the
 * table style; the caller sets frmdata, controller_type and dsSys1 before the form loads. Load
 * binds a filtered DataView, and Add, Delete and Save work through that view, with Save writing
 * the whole dataset to the setup file.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Meter
{
	/// <summary>
	/// 配置表编辑窗口: 按控制器型号编辑 dsSys 中一张表的记录, 保存到 setupdata.xml。
	/// frmController, frmSetLamp 等只指定表名和 frmData 的表格样式。
	/// </summary>
	public abstract class frmSetTable : System.Windows.Forms.Form
	{
		public frmData frmdata;
		public string controller_type;
		public dsSys dsSys1;

		protected string cTable;
		protected string cTextCn;
		protected string cTextEn;
		private System.Data.DataView dv;

		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnClose;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmSetTable()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 表格样式: frmData 的 define_表名_gcs()。
		/// </summary>
		protected abstract System.Windows.Forms.DataGridTableStyle definegcs();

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
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dataGrid1
			// 
			this.dataGrid1.CaptionText = "";
			this.dataGrid1.DataMember = "";
			this.dataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(0, 0);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.Size = new System.Drawing.Size(760, 435);
			this.dataGrid1.TabIndex = 0;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnClose);
			this.panel1.Controls.Add(this.btnSave);
			this.panel1.Controls.Add(this.btnDelete);
			this.panel1.Controls.Add(this.btnAdd);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 435);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(760, 45);
			this.panel1.TabIndex = 1;
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(8, 8);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(90, 30);
			this.btnAdd.TabIndex = 0;
			this.btnAdd.Text = "新增(&A)";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.Location = new System.Drawing.Point(104, 8);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(90, 30);
			this.btnDelete.TabIndex = 1;
			this.btnDelete.Text = "删除(&D)";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(200, 8);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(90, 30);
			this.btnSave.TabIndex = 2;
			this.btnSave.Text = "保存(&S)";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(296, 8);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(90, 30);
			this.btnClose.TabIndex = 3;
			this.btnClose.Text = "关闭(&C)";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// frmSetTable
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(760, 480);
			this.Controls.Add(this.dataGrid1);
			this.Controls.Add(this.panel1);
			this.Name = "frmSetTable";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.frmSetTable_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private bool bChinese()
		{
			// Only these two language names count as Chinese; any other value switches the
			// captions to English.
			return frmdata.cLanguage.Equals("Chinese_Simplified") || frmdata.cLanguage.Equals("Chinese_Traditional");
		}

		private void frmSetTable_Load(object sender, System.EventArgs e)
		{
			this.Text = cTextCn + " - " + controller_type;
			if (!bChinese())
			{
				this.Text = cTextEn + " - " + controller_type;
				this.btnAdd.Text = "&Add";
				this.btnDelete.Text = "&Delete";
				this.btnSave.Text = "&Save";
				this.btnClose.Text = "&Close";
			}
			// Single quotes are doubled so a type name containing one stays a valid filter
			// literal; only current, not deleted, rows are shown.
			dv = new DataView(dsSys1.Tables[cTable], "controller_type = '" + controller_type.Replace("'", "''") + "'", "", DataViewRowState.CurrentRows);
			dataGrid1.TableStyles.Add(definegcs());
			dataGrid1.DataSource = dv;
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			DataRowView drv = dv.AddNew();
			// Filling controller_type keeps the new row inside the view's filter; EndEdit commits
			// it so it shows in the grid.
			drv["controller_type"] = controller_type;
			drv.EndEdit();
			dataGrid1.CurrentRowIndex = dv.Count - 1;
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			// Nothing happens when the view is empty or no grid row is current.
			if (dv.Count > 0 && dataGrid1.CurrentRowIndex >= 0)
			{
				bool bOk = bChinese() ? frmData.showMessage(this, "您真的删除吗?   ", "小    心!              ")
					: frmData.showMessage(this, "Are You Sure?", "Becareful! ");
				if (bOk)
				{
					dv[dataGrid1.CurrentRowIndex].Delete();
				}
			}
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// Pushes any cell still being edited into its row before the changes are accepted.
			this.BindingContext[dv].EndCurrentEdit();
			dsSys1.Tables[cTable].AcceptChanges();
			// Writes every table of the dataset, not only the one edited here.
			dsSys1.WriteXml(frmdata.gcSetupFile);
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
