/*
 * Edits controller configuration data held in two datasets with the same schema. One is the
 * program-wide dataset owned by frmdata, shown through its data_address table in the lower-left
 * grid. The other is a local import/export dataset that is read from and written to XML files,
 * shown in the upper-left grid. Every transfer works one controller type at a time: the source
 * type goes into frmdata.cType1 and the target type into frmdata.cType2, then a copy routine
 * deletes the target's rows and copies the source's rows across the same ten tables, rewriting
 * controller_type. The right-hand grid shows one detail table from whichever dataset the radio
 * buttons select, filtered to the current row of the matching left grid. The two clean actions
 * round-trip a whole dataset through a scratch dataset so that rows with a repeated key are
 * dropped.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.IO;


namespace Meter
{
	/// <summary>
	/// Transfer methods share state through frmdata.cType1 and frmdata.cType2 instead of
	/// parameters, so both must be set before any copydata variant is called, and they stay changed
	/// after the form closes.
	/// </summary>
	public class frmDataIO : System.Windows.Forms.Form
	{
        // 参数
        public frmData frmdata;

		/// <summary>
		/// Shows the system data_address rows through thisTableView; its current row picks the
		/// controller type for exports, deletes and the detail filter.
		/// </summary>
		private System.Windows.Forms.DataGrid dataGrid1;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
		/// <summary>
		/// Shows the import/export data_address rows through outTableView; its current row picks
		/// the controller type for imports and deletes.
		/// </summary>
		private System.Windows.Forms.DataGrid dataGrid2;
		/// <summary>
		/// DefaultView of data_address in outDataSet, sorted on controller_type so that Find(type)
		/// can test whether a type already exists on the export side.
		/// </summary>
		private System.Data. DataView outTableView;
		private System.Windows.Forms.Button btnOpen;
		private System.Windows.Forms.Button btnOut;
		private System.Windows.Forms.Button btnTodown;
		private System.Windows.Forms.Button btnToup;
		private System.Windows.Forms.Button btnPrint;
		private System.Windows.Forms.Button btnQuit;
		/// <summary>
		/// Wired to button3_Click, which commits and writes the system data to frmdata.gcSetupFile.
		/// </summary>
		private System.Windows.Forms.Button btnSave;
		/// <summary>
		/// Wired to button2_Click, which adds one new data_address row to the system data.
		/// </summary>
		private System.Windows.Forms.Button btnMew;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.ToolTip toolTip1;
		/// <summary>
		/// Wired to button1_Click, which deletes the selected controller type from the
		/// import/export data.
		/// </summary>
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button btnToupAll;
		private System.Windows.Forms.Button btnTodownAll;
		/// <summary>
		/// Wired to button2_Click_1, which runs the duplicate-removing clean on the system data.
		/// </summary>
		private System.Windows.Forms.Button button2;
        /// <summary>
        /// Runs the same clean as button2, but on the import/export data.
        /// </summary>
        private System.Windows.Forms.Button btnClean1;
        private System.Windows.Forms.Button btnNew1;
        /// <summary>
        /// DefaultView of the system data_address table. Because it is the table's shared
        /// DefaultView, the controller_type sort set in Load applies to every other binding of that
        /// view too.
        /// </summary>
        private System.Data.DataView thisTableView;
        private System.Windows.Forms.Button btnClose1;
        /// <summary>
        /// Its SelectedIndex 0 to 8 chooses the detail table in setdatagrid3, so the item order
        /// added in Load must match the case numbers there.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Button btnNew3;
        /// <summary>
        /// The view bound to dataGrid3. setdatagrid3 replaces it with the DefaultView of the chosen
        /// table, so the Sort and RowFilter set on it stay on that table's view after switching
        /// away.
        /// </summary>
        private System.Data.DataView dv3;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.DataGrid dataGrid3;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Splitter splitter2;
        private System.Windows.Forms.Button btnUndo3;
        /// <summary>
        /// When checked, the detail grid reads from the system data; radioButton2 selects the
        /// import/export data instead.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button3;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Currency manager for outTableView; its CurrentChanged refreshes the detail grid when the
        /// upper grid's row changes.
        /// </summary>
        private System.Windows.Forms.BindingManagerBase myBindingBase;
        /// <summary>
        /// Currency manager for thisTableView; it drives Current_Changed1 the same way for the
        /// lower grid.
        /// </summary>
        private System.Windows.Forms.BindingManagerBase myBindingBase1;
        /// <summary>
        /// Scratch dataset for the two clean actions; it is emptied before each clean starts and
        /// again after it ends.
        /// </summary>
        private System.Data.DataSet outDataSet3;
        /// <summary>
        /// data_address view of the scratch dataset. The copy-back loops walk its rows to learn
        /// which controller types survived deduplication.
        /// </summary>
        private System.Data.DataView outTableView3;

        /// <summary>
        /// Import/export dataset: a schema clone of frmdata.dssys made in Load, filled by btnOpen
        /// and written by btnOut.
        /// </summary>
        public System.Data.DataSet outDataSet;

        public System.Data.DataTable outTable;
        public System.Data.DataRow seleRow;
        
        /// <summary>
        /// Only builds the controls. frmdata must be assigned by the caller before the form is
        /// shown, because frmDataIO_Load reads it first.
        /// </summary>
        public frmDataIO()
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
			// Child components such as the tooltip are disposed only on an explicit Dispose, not
			// when called from a finalizer.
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDataIO));
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnQuit = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnMew = new System.Windows.Forms.Button();
            this.dataGrid2 = new System.Windows.Forms.DataGrid();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnOut = new System.Windows.Forms.Button();
            this.btnTodown = new System.Windows.Forms.Button();
            this.btnToup = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.button1 = new System.Windows.Forms.Button();
            this.btnToupAll = new System.Windows.Forms.Button();
            this.btnTodownAll = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.btnClean1 = new System.Windows.Forms.Button();
            this.btnNew1 = new System.Windows.Forms.Button();
            this.btnClose1 = new System.Windows.Forms.Button();
            this.btnNew3 = new System.Windows.Forms.Button();
            this.btnUndo3 = new System.Windows.Forms.Button();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.panel6 = new System.Windows.Forms.Panel();
            this.dataGrid3 = new System.Windows.Forms.DataGrid();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.splitter2 = new System.Windows.Forms.Splitter();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid2)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid3)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGrid1
            // 
            this.dataGrid1.AlternatingBackColor = System.Drawing.Color.LightGray;
            this.dataGrid1.BackColor = System.Drawing.Color.DarkGray;
            this.dataGrid1.BackgroundColor = System.Drawing.Color.LightGray;
            this.dataGrid1.CaptionBackColor = System.Drawing.Color.White;
            this.dataGrid1.CaptionFont = new System.Drawing.Font("Verdana", 10F);
            this.dataGrid1.CaptionForeColor = System.Drawing.Color.Navy;
            this.dataGrid1.CaptionText = "控制器数据单元地址";
            this.dataGrid1.DataMember = "";
            this.dataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGrid1.ForeColor = System.Drawing.Color.Black;
            this.dataGrid1.GridLineColor = System.Drawing.Color.Black;
            this.dataGrid1.GridLineStyle = System.Windows.Forms.DataGridLineStyle.None;
            this.dataGrid1.HeaderBackColor = System.Drawing.Color.Silver;
            this.dataGrid1.HeaderForeColor = System.Drawing.Color.Black;
            this.dataGrid1.LinkColor = System.Drawing.Color.Navy;
            this.dataGrid1.Location = new System.Drawing.Point(0, 0);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.ParentRowsBackColor = System.Drawing.Color.White;
            this.dataGrid1.ParentRowsForeColor = System.Drawing.Color.Black;
            this.dataGrid1.SelectionBackColor = System.Drawing.Color.Navy;
            this.dataGrid1.SelectionForeColor = System.Drawing.Color.White;
            this.dataGrid1.Size = new System.Drawing.Size(492, 194);
            this.dataGrid1.TabIndex = 0;
            this.dataGrid1.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.dataGridTableStyle1});
            this.dataGrid1.Enter += new System.EventHandler(this.dataGrid1_Enter);
            this.dataGrid1.Leave += new System.EventHandler(this.dataGrid1_Leave);
            this.dataGrid1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGrid1_MouseUp);
            // 
            // dataGridTableStyle1
            // 
            this.dataGridTableStyle1.DataGrid = this.dataGrid1;
            this.dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // btnPrint
            // 
            this.btnPrint.Image = ((System.Drawing.Image)(resources.GetObject("btnPrint.Image")));
            this.btnPrint.Location = new System.Drawing.Point(201, 6);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(35, 35);
            this.btnPrint.TabIndex = 621;
            this.btnPrint.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnPrint, "打印");
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnQuit
            // 
            this.btnQuit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnQuit.Image = ((System.Drawing.Image)(resources.GetObject("btnQuit.Image")));
            this.btnQuit.Location = new System.Drawing.Point(272, 6);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Size = new System.Drawing.Size(35, 35);
            this.btnQuit.TabIndex = 620;
            this.btnQuit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnQuit, "返回");
            // 
            // btnSave
            // 
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.Location = new System.Drawing.Point(157, 6);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(35, 35);
            this.btnSave.TabIndex = 619;
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnSave, "保存数据");
            this.btnSave.Click += new System.EventHandler(this.button3_Click);
            // 
            // btnMew
            // 
            this.btnMew.Image = ((System.Drawing.Image)(resources.GetObject("btnMew.Image")));
            this.btnMew.Location = new System.Drawing.Point(7, 6);
            this.btnMew.Name = "btnMew";
            this.btnMew.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnMew.Size = new System.Drawing.Size(35, 35);
            this.btnMew.TabIndex = 618;
            this.btnMew.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnMew, "新增记录");
            this.btnMew.Click += new System.EventHandler(this.button2_Click);
            // 
            // dataGrid2
            // 
            this.dataGrid2.CaptionText = "导入导出数据表";
            this.dataGrid2.DataMember = "";
            this.dataGrid2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGrid2.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid2.Location = new System.Drawing.Point(0, 0);
            this.dataGrid2.Name = "dataGrid2";
            this.dataGrid2.Size = new System.Drawing.Size(492, 184);
            this.dataGrid2.TabIndex = 622;
            this.dataGrid2.Enter += new System.EventHandler(this.dataGrid2_Enter);
            this.dataGrid2.Leave += new System.EventHandler(this.dataGrid2_Leave);
            this.dataGrid2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGrid2_MouseUp);
            // 
            // btnOpen
            // 
            this.btnOpen.Image = ((System.Drawing.Image)(resources.GetObject("btnOpen.Image")));
            this.btnOpen.Location = new System.Drawing.Point(8, 7);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(35, 35);
            this.btnOpen.TabIndex = 623;
            this.toolTip1.SetToolTip(this.btnOpen, "打开文件");
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnOut
            // 
            this.btnOut.Image = ((System.Drawing.Image)(resources.GetObject("btnOut.Image")));
            this.btnOut.Location = new System.Drawing.Point(350, 7);
            this.btnOut.Name = "btnOut";
            this.btnOut.Size = new System.Drawing.Size(35, 35);
            this.btnOut.TabIndex = 624;
            this.btnOut.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnOut, "导出保存");
            this.btnOut.Click += new System.EventHandler(this.btnOut_Click);
            // 
            // btnTodown
            // 
            this.btnTodown.Image = ((System.Drawing.Image)(resources.GetObject("btnTodown.Image")));
            this.btnTodown.Location = new System.Drawing.Point(54, 7);
            this.btnTodown.Name = "btnTodown";
            this.btnTodown.Size = new System.Drawing.Size(35, 35);
            this.btnTodown.TabIndex = 626;
            this.btnTodown.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnTodown, "导入一条记录");
            this.btnTodown.Click += new System.EventHandler(this.btnTodown_Click);
            // 
            // btnToup
            // 
            this.btnToup.Image = ((System.Drawing.Image)(resources.GetObject("btnToup.Image")));
            this.btnToup.Location = new System.Drawing.Point(182, 7);
            this.btnToup.Name = "btnToup";
            this.btnToup.Size = new System.Drawing.Size(35, 35);
            this.btnToup.TabIndex = 625;
            this.toolTip1.SetToolTip(this.btnToup, "导出一条记录");
            this.btnToup.Click += new System.EventHandler(this.btnToup_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.Location = new System.Drawing.Point(51, 6);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnDelete.Size = new System.Drawing.Size(35, 35);
            this.btnDelete.TabIndex = 627;
            this.btnDelete.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnDelete, "删除记录");
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // button1
            // 
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new System.Drawing.Point(267, 7);
            this.button1.Name = "button1";
            this.button1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.button1.Size = new System.Drawing.Size(35, 35);
            this.button1.TabIndex = 628;
            this.button1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.button1, "删除记录");
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnToupAll
            // 
            this.btnToupAll.Image = ((System.Drawing.Image)(resources.GetObject("btnToupAll.Image")));
            this.btnToupAll.Location = new System.Drawing.Point(144, 7);
            this.btnToupAll.Name = "btnToupAll";
            this.btnToupAll.Size = new System.Drawing.Size(35, 35);
            this.btnToupAll.TabIndex = 629;
            this.btnToupAll.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnToupAll, "导出所有记录");
            this.btnToupAll.Click += new System.EventHandler(this.btnToupAll_Click);
            // 
            // btnTodownAll
            // 
            this.btnTodownAll.Image = ((System.Drawing.Image)(resources.GetObject("btnTodownAll.Image")));
            this.btnTodownAll.Location = new System.Drawing.Point(94, 7);
            this.btnTodownAll.Name = "btnTodownAll";
            this.btnTodownAll.Size = new System.Drawing.Size(35, 35);
            this.btnTodownAll.TabIndex = 630;
            this.btnTodownAll.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnTodownAll, "导入所有记录");
            this.btnTodownAll.Click += new System.EventHandler(this.btnTodownAll_Click);
            // 
            // button2
            // 
            this.button2.Image = ((System.Drawing.Image)(resources.GetObject("button2.Image")));
            this.button2.Location = new System.Drawing.Point(107, 6);
            this.button2.Name = "button2";
            this.button2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.button2.Size = new System.Drawing.Size(35, 35);
            this.button2.TabIndex = 628;
            this.button2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.button2, "数据清理");
            this.button2.Click += new System.EventHandler(this.button2_Click_1);
            // 
            // btnClean1
            // 
            this.btnClean1.Image = ((System.Drawing.Image)(resources.GetObject("btnClean1.Image")));
            this.btnClean1.Location = new System.Drawing.Point(307, 6);
            this.btnClean1.Name = "btnClean1";
            this.btnClean1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnClean1.Size = new System.Drawing.Size(35, 35);
            this.btnClean1.TabIndex = 631;
            this.btnClean1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnClean1, "数据清理");
            this.btnClean1.Click += new System.EventHandler(this.btnClean1_Click);
            // 
            // btnNew1
            // 
            this.btnNew1.Image = ((System.Drawing.Image)(resources.GetObject("btnNew1.Image")));
            this.btnNew1.Location = new System.Drawing.Point(226, 7);
            this.btnNew1.Name = "btnNew1";
            this.btnNew1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnNew1.Size = new System.Drawing.Size(35, 35);
            this.btnNew1.TabIndex = 632;
            this.btnNew1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnNew1, "新增记录");
            this.btnNew1.Click += new System.EventHandler(this.btnNew1_Click);
            // 
            // btnClose1
            // 
            this.btnClose1.Image = ((System.Drawing.Image)(resources.GetObject("btnClose1.Image")));
            this.btnClose1.Location = new System.Drawing.Point(394, 8);
            this.btnClose1.Name = "btnClose1";
            this.btnClose1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnClose1.Size = new System.Drawing.Size(35, 35);
            this.btnClose1.TabIndex = 633;
            this.btnClose1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnClose1, "CLOSE");
            this.btnClose1.Click += new System.EventHandler(this.btnClose1_Click);
            // 
            // btnNew3
            // 
            this.btnNew3.Image = ((System.Drawing.Image)(resources.GetObject("btnNew3.Image")));
            this.btnNew3.Location = new System.Drawing.Point(397, 5);
            this.btnNew3.Name = "btnNew3";
            this.btnNew3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnNew3.Size = new System.Drawing.Size(26, 26);
            this.btnNew3.TabIndex = 636;
            this.btnNew3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnNew3, "新增记录");
            this.btnNew3.Click += new System.EventHandler(this.btnNew3_Click);
            // 
            // btnUndo3
            // 
            this.btnUndo3.Image = ((System.Drawing.Image)(resources.GetObject("btnUndo3.Image")));
            this.btnUndo3.Location = new System.Drawing.Point(433, 5);
            this.btnUndo3.Name = "btnUndo3";
            this.btnUndo3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnUndo3.Size = new System.Drawing.Size(26, 26);
            this.btnUndo3.TabIndex = 637;
            this.btnUndo3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnUndo3, "Undo");
            this.btnUndo3.Click += new System.EventHandler(this.btnUndo3_Click);
            // 
            // comboBox1
            // 
            this.comboBox1.Location = new System.Drawing.Point(249, 6);
            this.comboBox1.MaxDropDownItems = 12;
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(135, 20);
            this.comboBox1.TabIndex = 631;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnClose1);
            this.panel1.Controls.Add(this.btnNew1);
            this.panel1.Controls.Add(this.btnClean1);
            this.panel1.Controls.Add(this.btnTodown);
            this.panel1.Controls.Add(this.btnToup);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.btnToupAll);
            this.panel1.Controls.Add(this.btnTodownAll);
            this.panel1.Controls.Add(this.btnOpen);
            this.panel1.Controls.Add(this.btnOut);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 184);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(492, 45);
            this.panel1.TabIndex = 633;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.button2);
            this.panel2.Controls.Add(this.btnDelete);
            this.panel2.Controls.Add(this.btnPrint);
            this.panel2.Controls.Add(this.btnQuit);
            this.panel2.Controls.Add(this.btnSave);
            this.panel2.Controls.Add(this.btnMew);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 194);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(492, 45);
            this.panel2.TabIndex = 634;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.dataGrid2);
            this.panel3.Controls.Add(this.panel1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(492, 229);
            this.panel3.TabIndex = 635;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.dataGrid1);
            this.panel4.Controls.Add(this.panel2);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 232);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(492, 239);
            this.panel4.TabIndex = 636;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.btnUndo3);
            this.panel5.Controls.Add(this.btnNew3);
            this.panel5.Controls.Add(this.comboBox1);
            this.panel5.Controls.Add(this.label1);
            this.panel5.Controls.Add(this.radioButton2);
            this.panel5.Controls.Add(this.radioButton1);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(600, 33);
            this.panel5.TabIndex = 637;
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(193, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 16);
            this.label1.TabIndex = 635;
            this.label1.Text = "数据表：";
            // 
            // radioButton2
            // 
            this.radioButton2.Location = new System.Drawing.Point(86, 5);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(98, 24);
            this.radioButton2.TabIndex = 634;
            this.radioButton2.Text = "导入导出数据";
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(10, 5);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(74, 24);
            this.radioButton1.TabIndex = 633;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "系统数据";
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.dataGrid3);
            this.panel6.Controls.Add(this.panel5);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel6.Location = new System.Drawing.Point(495, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(600, 471);
            this.panel6.TabIndex = 638;
            // 
            // dataGrid3
            // 
            this.dataGrid3.CaptionText = "导入导出数据表";
            this.dataGrid3.DataMember = "";
            this.dataGrid3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGrid3.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid3.Location = new System.Drawing.Point(0, 33);
            this.dataGrid3.Name = "dataGrid3";
            this.dataGrid3.Size = new System.Drawing.Size(600, 438);
            this.dataGrid3.TabIndex = 638;
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter1.Location = new System.Drawing.Point(492, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 471);
            this.splitter1.TabIndex = 639;
            this.splitter1.TabStop = false;
            // 
            // splitter2
            // 
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter2.Location = new System.Drawing.Point(0, 229);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(492, 3);
            this.splitter2.TabIndex = 640;
            this.splitter2.TabStop = false;
            // 
            // frmDataIO
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(1095, 471);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel6);
            this.Name = "frmDataIO";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "地址表编辑";
            this.Load += new System.EventHandler(this.frmDataIO_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid2)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid3)).EndInit();
            this.ResumeLayout(false);

		}
        #endregion

        /// <summary>
        /// Binds all three grids, creates the import/export and scratch datasets, and hooks the
        /// row-change handlers. frmdata must already be set.
        /// </summary>
        private void frmDataIO_Load(object sender, System.EventArgs e)
        {
            // Only the exact string "English" switches captions and tooltips; any other value
            // keeps the designer's Chinese text.
            if (frmdata.cLanguage.Equals("English"))
            {
                this.toolTip1.SetToolTip(this.btnToupAll, "Export All Data");
                this.toolTip1.SetToolTip(this.btnTodownAll, "Import All Data");
                this.dataGrid1.CaptionText = "Address for Controller Data";
                this.dataGrid2.CaptionText = "Export and Import Data";
                this.Text = "Inport ang Export";
                this.toolTip1.SetToolTip(this.button1, "Delete");
                this.toolTip1.SetToolTip(this.btnDelete, "Delete");
                this.toolTip1.SetToolTip(this.btnToup, "Export one Data");
                this.toolTip1.SetToolTip(this.btnTodown, "Import one Data");
                this.toolTip1.SetToolTip(this.btnOut, "Save Export Data");
                this.toolTip1.SetToolTip(this.btnOpen, "Open");
                this.toolTip1.SetToolTip(this.btnPrint, "Print");
                this.toolTip1.SetToolTip(this.btnQuit, "Close");
                this.toolTip1.SetToolTip(this.btnSave, "Save");
                this.toolTip1.SetToolTip(this.btnMew, "Add");
                
            }

            // Sorting on controller_type is what makes thisTableView.Find(type) work in the import
            // methods; Find returns -1 when the type is absent.
            thisTableView = frmdata.dssys.Tables["data_address"].DefaultView;
            thisTableView.Sort = "controller_type";
            dataGrid1.DataSource = thisTableView;

            // Clone copies tables, columns and constraints but no rows, so the import/export grid
            // starts empty until a file is opened.
            outDataSet = frmdata.dssys.Clone();
            outTableView = outDataSet.Tables["data_address"].DefaultView;
            outTableView.Sort = "controller_type";
            dataGrid2.DataSource = outTableView;

            // Moving the current row in either left grid raises CurrentChanged on these managers,
            // which rebuilds the detail grid.
            myBindingBase = BindingContext[outTableView];
            myBindingBase.CurrentChanged += new EventHandler(Current_Changed);
            myBindingBase1 = BindingContext[thisTableView];
            myBindingBase1.CurrentChanged += new EventHandler(Current_Changed1);

            // The order here must match setdatagrid3's switch: index 0 maps to dtAdr, then dtType,
            // dtMeter, dtLamp, dtSensor, dtDynamic, dtErrorCode, dtComboData and dtList.
            comboBox1.Items.Add("参数项目表");
            comboBox1.Items.Add("参数菜单页");
            comboBox1.Items.Add("显示仪表设置");
            comboBox1.Items.Add("指示灯");
            comboBox1.Items.Add("传感器资料");
            comboBox1.Items.Add("动态控制参数");
            comboBox1.Items.Add("报警代码表");
            comboBox1.Items.Add("代码列表项目");
            comboBox1.Items.Add("代码列表文件");
            comboBox1.Text = "参数项目表";

            // The first detail view is the system dtAdr table, which matches combo item 0 and the
            // initially checked radioButton1.
            dv3 = frmdata.dssys.Tables["dtAdr"].DefaultView;
            dv3.Sort = "cCode";

            // The filter is taken from grid2's current row. outDataSet was cloned empty a few
            // lines above, so the count is 0, the filter stays "" and every dtAdr row shows.
            string thisFilter1 = "";
            if (dataGrid2.CurrentRowIndex >= 0 && dataGrid2.CurrentRowIndex < outTableView.Count) // Mono: 0 on an empty list
            {
                string thisID1 = Convert.ToString(outTableView[dataGrid2.CurrentRowIndex]["controller_type"]);
                thisFilter1 = "controller_type = '" + filterValue(thisID1) + "'";
            }
            dv3.RowFilter = thisFilter1;
            
            dataGrid3.DataSource = dv3;
            dataGrid3.CaptionText = comboBox1.Text;

            // The handler is attached only to the dtAdr view assigned here; setdatagrid3 swaps dv3
            // to other views without attaching it to them.
            dv3.ListChanged += new ListChangedEventHandler(Ondv3ListChanged);

            // The scratch clone uses the same sort, so the copy-back loops over outTableView3
            // visit controller types in order.
            outDataSet3 = frmdata.dssys.Clone();
            outTableView3 = outDataSet3.Tables["data_address"].DefaultView;
            outTableView3.Sort = "controller_type";

            // Both left grids get their data_address column styles from frmdata.
            dataGrid1.TableStyles.Add(frmdata.define_data_address_gcs());
            dataGrid2.TableStyles.Add(frmdata.define_data_address_gcs());
        }

        /// <summary>
        /// Creates the row from the system data_address schema, lets frmdata.addnewrow fill it, and
        /// only then adds it, because Rows.Add checks the row against the table's constraints.
        /// </summary>
        private void button2_Click(object sender, System.EventArgs e)
        {
            DataRow newrow;
            newrow = frmdata.dssys.data_address.NewRow();
            frmdata.addnewrow(newrow);
            frmdata.dssys.data_address.Rows.Add(newrow);
        }
        
        /// <summary>
        /// AcceptChanges makes every pending insert, edit and delete final, so the XML written
        /// holds only current rows. savetypename runs after the file is written.
        /// </summary>
        private void button3_Click(object sender, System.EventArgs e)
        {
            frmdata.dssys.AcceptChanges();
            frmdata.dssys.WriteXml(frmdata.gcSetupFile);
            frmdata.savetypename();
        }

        /// <summary>
        /// Loads an .adr or XML file into the import/export dataset. The dialog starts in the
        /// current directory and restores it afterwards.
        /// </summary>
        private void btnOpen_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog openFileDialog1;
            string strDir = Directory.GetCurrentDirectory();
            openFileDialog1 = new OpenFileDialog();
            openFileDialog1.InitialDirectory = strDir;
            openFileDialog1.DefaultExt = "adr";
            openFileDialog1.Filter = "adr files (*.adr)|*.adr|xml files (*.xml)|*.xml|All files (*.*)|*.*";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = true;
            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The stream returned by OpenFile is closed at once; it only proves the file can
                // be opened before the StreamReader reads it.
                Stream thisStream = openFileDialog1.OpenFile();
                if(thisStream != null)
                {
                    thisStream.Close();
                    System.IO.StreamReader thisStreanReader = new StreamReader(openFileDialog1.FileName);
                    // ReadXml reads into outDataSet's existing tables, and nothing here clears
                    // rows loaded earlier.
                    outDataSet.ReadXml(thisStreanReader);
                    thisStreanReader.Close();
                }
            }        
        }

        /// <summary>
        /// Writes the whole import/export dataset as XML to the chosen file, with .adr as the
        /// default extension.
        /// </summary>
        private void btnOut_Click(object sender, System.EventArgs e)
        {
            SaveFileDialog saveFileDialog1;
            string strDir = Directory.GetCurrentDirectory();
            saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.InitialDirectory = strDir;
            saveFileDialog1.Filter = "adr files (*.adr)|*.adr|xml files (*.xml)|*.xml|All files (*.*)|*.*";
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.DefaultExt = "adr";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // SaveFileDialog.OpenFile creates or truncates the file; once it is closed, the
                // StreamWriter rewrites it from the start.
                Stream thisStream = saveFileDialog1.OpenFile();
                if (thisStream != null)
                {
                    thisStream.Close();
                    string thisFileName = saveFileDialog1.FileName;

                    // Commits pending changes first so deleted rows are gone and the XML holds
                    // exactly the rows now in the import/export grid.
                    outDataSet.AcceptChanges();
                    System.IO.StreamWriter thisStreanWriter = new StreamWriter(thisFileName);
                    outDataSet.WriteXml(thisStreanWriter);
                    thisStreanWriter.Close();
                }
            }        
        }

        private void btnTodown_Click(object sender, System.EventArgs e)
        {
            // A range check keeps an empty grid or a stale index from reaching onetodown.
            if (dataGrid2.CurrentRowIndex >= 0 && dataGrid2.CurrentRowIndex < outTableView.Count)
                onetodown(dataGrid2.CurrentRowIndex);
        }

        /// <summary>
        /// Imports one controller type from outDataSet into the system data. cType1 holds the
        /// source type and cType2, prefilled with the same value, is read back after frmInputString
        /// closes, so the user can rename it there. Cancelling the dialog copies nothing.
        /// </summary>
        private void onetodown(int rowindex)
        {
            string newcType2;
            int i1 = 0;
            string thisid2 = Convert.ToString(outTableView[rowindex]["controller_type"]);
            frmdata.cType1 = thisid2;
            frmdata.cType2 = thisid2;
            frmInputString frmnew = new frmInputString();
            frmnew.frmdata = frmdata;
            if (frmnew.ShowDialog() == DialogResult.OK)
            {
                newcType2 = frmdata.cType2;
                // A clash means the target name is already in the system data_address view.
                if (thisTableView.Find(newcType2) >= 0)
                {
                    // If the user keeps the name, copydata1 later deletes that type's existing
                    // rows before copying, so the import replaces them. Declining leads to a
                    // numbered name.
                    if (frmData.showMessage(this, "型号：" + frmdata.cType2 + "已存在，是否覆盖？", "注   意!              ") == false)
                    {
                        if (thisTableView.Find(newcType2) >= 0)
                        {
                            // Appends 1, 2, 3 and so on to the entered name until it is free. With
                            // "A" and "A1" both present, the result is "A2".
                            do
                                newcType2 = frmdata.cType2 + Convert.ToString(++i1);
                            while (thisTableView.Find(newcType2) >= 0);
                        }
                        frmdata.cType2 = newcType2;
                    }
                }
                // Each call selects rows by cType1 and writes them as cType2, so both values must
                // stay unchanged across all ten calls.
                copydata1("data_address");
                copydata1("dtType");
                copydata1("dtDynamic");
                copydata1("dtSensor");
                copydata1("dtLamp");
                copydata1("dtMeter");
                copydata1("dtAdr");
                copydata1("dtErrorCode");
                copydata1("dtComboData");
                copydata1("dtList");
            }
        }

        /// <summary>
        /// Mirror of onetodown: exports one type from the system data into outDataSet, checking
        /// clashes against outTableView and copying with copydata.
        /// </summary>
        private void onetoup(int rowindex)
        {
            string newcType2;
            int i1 = 0;
            // The row index comes straight from btnToup_Click, which passes
            // dataGrid1.CurrentRowIndex.
            string thisid2 = Convert.ToString(thisTableView[rowindex]["controller_type"]);
            frmdata.cType1 = thisid2;
            frmdata.cType2 = thisid2;
            frmInputString frmnew = new frmInputString();
            frmnew.frmdata = frmdata;
            if (frmnew.ShowDialog() == DialogResult.OK)
            {
                newcType2 = frmdata.cType2;
                // outTableView is sorted on controller_type, so Find looks up the proposed export
                // name.
                if (outTableView.Find(newcType2) >= 0)
                {
                    if (frmData.showMessage(this, "型号：" + frmdata.cType2 + "已存在，是否覆盖？", "注   意!              ") == false)
                    {
                        if (outTableView.Find(newcType2) >= 0)
                        {
                            do
                                newcType2 = frmdata.cType2 + Convert.ToString(++i1);
                            while (outTableView.Find(newcType2) >= 0);
                        }
                        frmdata.cType2 = newcType2;
                    }
                }
                // The same ten tables as the import path, copied in the system-to-export
                // direction.
                copydata("data_address");
                copydata("dtType");
                copydata("dtDynamic");
                copydata("dtSensor");
                copydata("dtLamp");
                copydata("dtMeter");
                copydata("dtAdr");
                copydata("dtErrorCode");
                copydata("dtComboData");
                copydata("dtList");
            }
        }

        /// <summary>
        /// Like onetodown but without the rename dialog, for btnTodownAll. Each type that clashes
        /// gets its own overwrite prompt, and a declined one is stored under a numbered name.
        /// </summary>
        private void onetodown1(int rowindex)
        {
            string thisid1,newcType2;
            int i1 = 0;
            thisid1 = Convert.ToString(outTableView[rowindex]["controller_type"]);
            newcType2 = thisid1;
            frmdata.cType1 = thisid1;
            frmdata.cType2 = thisid1;
            // The source type name itself is checked against the system data, since nothing here
            // lets the user rename it.
            if (thisTableView.Find(newcType2) >= 0)
            {
                if (frmData.showMessage(this, "型号：" + thisid1 + "已存在，是否覆盖？", "注   意!              ") == false)
                {
                    if (thisTableView.Find(newcType2) >= 0)
                    {
                        do
                            newcType2 = frmdata.cType2 + Convert.ToString(++i1);
                        while (thisTableView.Find(newcType2) >= 0);
                    }
                    frmdata.cType2 = newcType2;
                }
            }
            copydata1("data_address");
            copydata1("dtType");
            copydata1("dtDynamic");
            copydata1("dtSensor");
            copydata1("dtLamp");
            copydata1("dtMeter");
            copydata1("dtAdr");
            copydata1("dtErrorCode");
            copydata1("dtComboData");
            copydata1("dtList");
        }

        /// <summary>
        /// Like onetoup but without the rename dialog, for btnToupAll; clashes are checked against
        /// the export data.
        /// </summary>
        private void onetoup1(int rowindex)
        {
            string newcType2;
            int i1 = 0;
            string thisid2 = Convert.ToString(thisTableView[rowindex]["controller_type"]);
            frmdata.cType1 = thisid2;
            frmdata.cType2 = thisid2;
            newcType2 = frmdata.cType2;
            if (outTableView.Find(newcType2) >= 0)
            {
                if (frmData.showMessage(this, "型号：" + frmdata.cType2 + "已存在，是否覆盖？", "注   意!              ") == false)
                {
                    if (outTableView.Find(newcType2) >= 0)
                    {
                        do
                            newcType2 = frmdata.cType2 + Convert.ToString(++i1);
                        while (outTableView.Find(newcType2) >= 0);
                    }
                    frmdata.cType2 = newcType2;
                }
            }
            copydata("data_address");
            copydata("dtType");
            copydata("dtDynamic");
            copydata("dtSensor");
            copydata("dtLamp");
            copydata("dtMeter");
            copydata("dtAdr");
            copydata("dtErrorCode");
            copydata("dtComboData");
            copydata("dtList");
        }

        /// <summary>
        /// Makes a value fit inside a single-quoted RowFilter or Select literal by doubling quotes:
        /// A'1 becomes A''1. A null value becomes "", which matches only empty controller types.
        /// </summary>
        private static string filterValue(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
        
        /// <summary>
        /// Copies table cdt's rows for controller type cType1 from the system data into outDataSet
        /// as type cType2. Target rows already holding cType2 are removed first, so an overwrite
        /// replaces rather than merges. Example: with cType1 "A" and cType2 "A1", every "A" row
        /// reappears in outDataSet as "A1".
        /// </summary>
        private void copydata(string cdt)
        {
            int j1, k1, i;
            DataRow thisdr1;
            DataRow[] thisdrs1, thisdrs2;
            string thiscol;

            string thisFilter1 = "controller_type = '" + filterValue(frmdata.cType1) + "'";
            string thisFilter2 = "controller_type = '" + filterValue(frmdata.cType2) + "'";
            // Delete followed by AcceptChanges removes the old target rows for good before any new
            // row is added.
            thisdrs2 = outDataSet.Tables[cdt].Select(thisFilter2);
            i = 0;
            if (i < thisdrs2.Length)
            {
                do
                {
                    thisdrs2[i].Delete();
                    i++;
                } while (i < thisdrs2.Length);
            }
            outDataSet.Tables[cdt].AcceptChanges();

            thisdrs1 = frmdata.dssys.Tables[cdt].Select(thisFilter1);
            k1 = 0;
            if (k1 < thisdrs1.Length)
            {
                do
                {
                    thisdr1 = outDataSet.Tables[cdt].NewRow();
                    j1 = 0;
                    // The column count is read from dssys while names come from outDataSet; this
                    // holds because outDataSet is a schema clone of dssys.
                    if (j1 < frmdata.dssys.Tables[cdt].Columns.Count)
                    {
                        do
                        {
                            thiscol = outDataSet.Tables[cdt].Columns[j1].ColumnName;
                            thisdr1[thiscol] = thisdrs1[k1][thiscol];
                            j1++;
                        } while (j1 < frmdata.dssys.Tables[cdt].Columns.Count);
                    }
                    // The column copy brought over the source type, so the key is rewritten
                    // afterwards to give the target name.
                    thisdr1["controller_type"] = frmdata.cType2;
                    outDataSet.Tables[cdt].Rows.Add(thisdr1);
                    k1++;
                } while (k1 < thisdrs1.Length);
            }
            // Committing leaves the new rows unchanged, so a later AcceptChanges or WriteXml sees
            // no pending state from this copy.
            outDataSet.Tables[cdt].AcceptChanges();        
        }

        /// <summary>
        /// Reverse of copydata: copies table cdt's cType1 rows from outDataSet into the system data
        /// as cType2, after deleting any cType2 rows already there.
        /// </summary>
        private void copydata1(string cdt)
        {
            int j1, k1, i;
            DataRow thisdr1;
            DataRow[] thisdrs1, thisdrs2;
            string thiscol;

            string thisFilter1 = "controller_type = '" + filterValue(frmdata.cType1) + "'";
            string thisFilter2 = "controller_type = '" + filterValue(frmdata.cType2) + "'";
            // Existing system rows for the target name are removed and committed first, which is
            // what an overwrite relies on.
            thisdrs2 = frmdata.dssys.Tables[cdt].Select(thisFilter2);
            i = 0;
            if (i < thisdrs2.Length)
            {
                do
                {
                    thisdrs2[i].Delete();
                    i++;
                } while (i < thisdrs2.Length);
            }
            frmdata.dssys.Tables[cdt].AcceptChanges();

            thisdrs1 = outDataSet.Tables[cdt].Select(thisFilter1);
            k1 = 0;
            if (k1 < thisdrs1.Length)
            {
                do
                {
                    thisdr1 = frmdata.dssys.Tables[cdt].NewRow();
                    j1 = 0;
                    if (j1 < frmdata.dssys.Tables[cdt].Columns.Count)
                    {
                        do
                        {
                            // Column names come from the system table; outDataSet, being its
                            // clone, has the same columns.
                            thiscol = frmdata.dssys.Tables[cdt].Columns[j1].ColumnName;
                            thisdr1[thiscol] = thisdrs1[k1][thiscol];
                            j1++;
                        } while (j1 < frmdata.dssys.Tables[cdt].Columns.Count);
                    }
                    thisdr1["controller_type"] = frmdata.cType2;
                    frmdata.dssys.Tables[cdt].Rows.Add(thisdr1);
                    k1++;
                } while (k1 < thisdrs1.Length);
            }
            frmdata.dssys.Tables[cdt].AcceptChanges();        
        }

        /// <summary>
        /// Empties all ten tables that the transfer routines copy, leaving the schema in place.
        /// </summary>
        private void deleteAllData(DataSet dsdele)
        {

            deleteAlldt(dsdele,"data_address");
            deleteAlldt(dsdele,"dtType");
            deleteAlldt(dsdele,"dtDynamic");
            deleteAlldt(dsdele,"dtSensor");
            deleteAlldt(dsdele,"dtLamp");
            deleteAlldt(dsdele,"dtMeter");
            deleteAlldt(dsdele,"dtAdr");
            deleteAlldt(dsdele,"dtErrorCode");
            deleteAlldt(dsdele,"dtComboData");
            deleteAlldt(dsdele,"dtList");

        }
        
        private void deleteAlldt(DataSet dsdele, string cdt)
        {
            // Clear removes every row; AcceptChanges then leaves the table with no pending
            // changes.
            dsdele.Tables[cdt].Clear();
            dsdele.Tables[cdt].AcceptChanges();
        }

        /// <summary>
        /// Exports the system controller type in dataGrid1's current row, prompting for the target
        /// name.
        /// </summary>
        private void btnToup_Click(object sender, System.EventArgs e)
        {
            onetoup(dataGrid1.CurrentRowIndex);
        }

        private void btnPrint_Click(object sender, System.EventArgs e)
        {
            
        }

        /// <summary>
        /// Imports every type in the import/export grid. Count is re-read each pass, and since
        /// imports only change the system data, each outTableView row is visited once.
        /// </summary>
        private void btnTodownAll_Click(object sender, System.EventArgs e)
        {
            int i1 = 0;
            if (0 < outTableView.Count)
            {
                do
                {
                    onetodown1(i1);
                    i1++;
                } while (i1 < outTableView.Count);
            }
        }

        /// <summary>
        /// Exports every system type. The copies land in outDataSet, so thisTableView.Count stays
        /// fixed during the loop.
        /// </summary>
        private void btnToupAll_Click(object sender, System.EventArgs e)
        {
            int i1 = 0;
            if (0 < thisTableView.Count)
            {
                do
                {
                    onetoup1(i1);
                    i1++;
                } while (i1 < thisTableView.Count);
            }
        }

        private void dataGrid1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            
        }

        private void dataGrid2_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
           
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
			// The range check comes first in the && chain, so no confirmation is asked when grid2
			// has no current row.
			if(dataGrid2.CurrentRowIndex >= 0 && dataGrid2.CurrentRowIndex < outTableView.Count && frmData.showMessage(this,"您真的删除吗?   ","小    心!              ")==true)
			{
                string thisid2 = Convert.ToString(outTableView[dataGrid2.CurrentRowIndex]["controller_type"]);
                // frmdata.deletedata is given the import/export dataset and the selected type to
                // remove.
                frmdata.deletedata(outDataSet,thisid2);
			}
        }

        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            // After confirmation, dataGrid1's current row index is used directly to read the type.
            if (frmData.showMessage(this, "您真的删除吗?   ", "小    心!              ") == true)
            {
                string thisid2 = Convert.ToString(thisTableView[dataGrid1.CurrentRowIndex]["controller_type"]);
                frmdata.deletedata(frmdata.dssys, thisid2);
            }
        }

        /// <summary>
        /// Picking another detail table rebuilds the right-hand grid.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            setdatagrid3();
        }

        /// <summary>
        /// Rebuilds the detail grid: the radio buttons choose the dataset, the matching left grid's
        /// current row supplies the controller_type filter, and the combo index chooses the table,
        /// sort key and column style.
        /// </summary>
        private void setdatagrid3()
        {
            DataTableCollection thisTable;
            string thisFilter1 = "";
            
            if (radioButton1.Checked)
            {
                thisTable = frmdata.dssys.Tables;
                // The system branch checks only for a non-negative index before reading
                // thisTableView.
                if (dataGrid1.CurrentRowIndex >= 0)
                {
                    string thisID1 = Convert.ToString(thisTableView[dataGrid1.CurrentRowIndex]["controller_type"]);
                    thisFilter1 = "controller_type = '" + filterValue(thisID1) + "'";
                }
            }
            else
            {
                thisTable = outDataSet.Tables;
                if (dataGrid2.CurrentRowIndex >= 0 && dataGrid2.CurrentRowIndex < outTableView.Count)
                {
                    string thisID1 = Convert.ToString(outTableView[dataGrid2.CurrentRowIndex]["controller_type"]);
                    thisFilter1 = "controller_type = '" + filterValue(thisID1) + "'";
                }
            }

            // Old styles are cleared so the grid carries only the style for the newly chosen
            // table.
            dataGrid3.TableStyles.Clear();
            // Each case sorts on that table's identifying column or columns; for dtList the sort
            // is two columns, iComboDataId then iListCode. An index outside 0 to 8 matches no case
            // and keeps the previous dv3.
            switch (comboBox1.SelectedIndex)
            {
                
                case 0:
		            dv3 = thisTable["dtAdr"].DefaultView;
                    dv3.Sort = "cCode";
                    dataGrid3.TableStyles.Add(frmdata.define_dtAdr_gcs());
                    break;
                case 1:
		            dv3 = thisTable["dtType"].DefaultView;
                    dv3.Sort = "cType";
                    dataGrid3.TableStyles.Add(frmdata.define_dtType_gcs());
                    break;
                case 2:
		            dv3 = thisTable["dtMeter"].DefaultView;
                    dv3.Sort = "cMeterId";
                    dataGrid3.TableStyles.Add(frmdata.define_dtMeter_gcs());
                    break;
                case 3:
		            dv3 = thisTable["dtLamp"].DefaultView;
                    dv3.Sort = "cLampId";
                    dataGrid3.TableStyles.Add(frmdata.define_dtLamp_gcs());
                    break;
                case 4:
		            dv3 = thisTable["dtSensor"].DefaultView;
                    dv3.Sort = "cSensorId";
                    dataGrid3.TableStyles.Add(frmdata.define_dtSensor_gcs());
                    break;
                case 5:
		            dv3 = thisTable["dtDynamic"].DefaultView;
                    dv3.Sort = "cCodeS";
                    dataGrid3.TableStyles.Add(frmdata.define_dtDynamic_gcs());
                     break;
                case 6:
		            dv3 = thisTable["dtErrorCode"].DefaultView;
                    dv3.Sort = "iCode";
                    dataGrid3.TableStyles.Add(frmdata.define_dtErrorCode_gcs());
                    break;
                case 7:
		            dv3 = thisTable["dtComboData"].DefaultView;
                    dv3.Sort = "iComboDataId";
                    dataGrid3.TableStyles.Add(frmdata.define_dtComboData_gcs());
                    break;
                case 8:
		            dv3 = thisTable["dtList"].DefaultView;
                    dv3.Sort = "iComboDataId,iListCode";
                    dataGrid3.TableStyles.Add(frmdata.define_dtList_gcs());
                    break;
            }

            // The filter is set on the chosen table's DefaultView, so it stays on that view.
            // Example: with grid1's current type "A", only rows where controller_type = 'A' show.
            dv3.RowFilter = thisFilter1;

            dataGrid3.DataSource = dv3;
            // The combo text is reset to the selected item, and the grid caption is set from it.
            comboBox1.Text = comboBox1.SelectedItem.ToString();
            dataGrid3.CaptionText = comboBox1.Text;
        }

        /// <summary>
        /// Runs when the upper grid's current row changes.
        /// </summary>
        private void Current_Changed(object sender,EventArgs e)
        {
            string thisFilter1 = "";
            
            if (dataGrid2.CurrentRowIndex >= 0 && dataGrid2.CurrentRowIndex < outTableView.Count)
            {
                string thisID1 = Convert.ToString(outTableView[dataGrid2.CurrentRowIndex]["controller_type"]);
                thisFilter1 = "controller_type = '" + filterValue(thisID1) + "'";
            }
            // setdatagrid3 recomputes the filter from the radio state, so with radioButton1
            // checked this grid2-based filter is replaced by grid1's.
            dv3.RowFilter = thisFilter1;

            setdatagrid3();
        }

        /// <summary>
        /// Runs when the lower grid's current row changes; it sets a provisional filter and then
        /// rebuilds the same way.
        /// </summary>
        private void Current_Changed1(object sender, EventArgs e)
        {
            string thisFilter1 = "";

            if (dataGrid1.CurrentRowIndex >= 0)
            {
                string thisID1 = Convert.ToString(thisTableView[dataGrid1.CurrentRowIndex]["controller_type"]);
                thisFilter1 = "controller_type = '" + filterValue(thisID1) + "'";
            }
            dv3.RowFilter = thisFilter1;
            setdatagrid3();
        }

        private void radioButton1_CheckedChanged(object sender, System.EventArgs e)
        {
            // Keeps the two buttons opposite. CheckedChanged is not raised when Checked is set to
            // the value it already has, so the two handlers stop after one exchange, though
            // setdatagrid3 may run twice per switch.
            radioButton2.Checked = radioButton1.Checked == false;
            setdatagrid3();
        }

        private void radioButton2_CheckedChanged(object sender, System.EventArgs e)
        {
            // Mirror of radioButton1_CheckedChanged.
            radioButton1.Checked = radioButton2.Checked == false;
            setdatagrid3();
        }

        /// <summary>
        /// Removes duplicate-key rows from the system data by copying every type into the scratch
        /// dataset with key checks, clearing the system data, and copying the survivors back.
        /// </summary>
        private void button2_Click_1(object sender, System.EventArgs e)
        {
            if (frmData.showMessage(this, "确定清理数据吗?           ","小 心 误 操 作!              ") == true)
            {
                // The scratch dataset may hold leftovers, so it is emptied before the clean
                // starts.
                deleteAllData(outDataSet3);
                int i1, j1;
                i1 = 0;
                if (0 < thisTableView.Count)
                {
                    do
                    {
                        // thisTableView is the loop source, so every row must be copied out before
                        // the system data is cleared below.
                        onetoup2(i1, outDataSet3, outTableView3);
                        i1++;
                    } while (i1 < thisTableView.Count);
                }
                // Clearing the system data also empties thisTableView; it is safe only now that
                // the copy-out loop has finished.
                deleteAllData(frmdata.dssys);
                j1 = 0;
                if (0 < outTableView3.Count)
                {
                    do
                    {
                        // Only types present in outDataSet3's data_address are copied back, so
                        // detail rows whose type has no data_address row are not restored.
                        onetodown2(j1, outDataSet3, outTableView3);
                        j1++;
                    } while (j1 < outTableView3.Count);
                }
                //把导入的数据拷贝到目标中并清空临时数据

                deleteAllData(outDataSet3);
                MessageBox.Show("数据已清理！");
            }
        }

        /// <summary>
        /// Copies one type from the scratch dataset back into the system data under the same name,
        /// since cType1 and cType2 are equal.
        /// </summary>
        private void onetodown2(int rowindex, DataSet tempDataSet,DataView tempTableView)
        {
            string thisid2 = Convert.ToString(tempTableView[rowindex]["controller_type"]);
            frmdata.cType1 = thisid2;
            frmdata.cType2 = thisid2;
            copydata1_tods("data_address", tempDataSet,frmdata.dssys);
            copydata1_tods("dtType",       tempDataSet,frmdata.dssys);
            copydata1_tods("dtDynamic",    tempDataSet,frmdata.dssys);
            copydata1_tods("dtSensor",     tempDataSet,frmdata.dssys);
            copydata1_tods("dtLamp",       tempDataSet,frmdata.dssys);
            copydata1_tods("dtMeter",      tempDataSet,frmdata.dssys);
            copydata1_tods("dtAdr",        tempDataSet, frmdata.dssys);
            copydata1_tods("dtErrorCode",  tempDataSet, frmdata.dssys);
            copydata1_tods("dtComboData",  tempDataSet, frmdata.dssys);
            copydata1_tods("dtList",       tempDataSet, frmdata.dssys);
        }

        /// <summary>
        /// Copies one system type into the scratch dataset, naming for each table the key columns
        /// that follow controller_type. data_address passes none and is keyed on controller_type
        /// alone; dtDynamic uses cCodeS and dValueMin; dtList uses iComboDataId and iListCode.
        /// </summary>
        private void onetoup2(int rowindex, DataSet tempDataSet, DataView tempTableView)
        {
            string thisid2 = Convert.ToString(thisTableView[rowindex]["controller_type"]);
            frmdata.cType1 = thisid2;
            frmdata.cType2 = thisid2;
            string thisfind="";
            copydata_tods ("data_address", frmdata.dssys, tempDataSet,thisfind,thisfind);
            copydata_tods ("dtType",       frmdata.dssys, tempDataSet, "cType" ,"");
            copydata_tods ("dtDynamic",    frmdata.dssys, tempDataSet, "cCodeS", "dValueMin");
            copydata_tods ("dtSensor",     frmdata.dssys, tempDataSet, "cSensorId", "");
            copydata_tods ("dtLamp",       frmdata.dssys, tempDataSet, "cLampId", "");
            copydata_tods ("dtMeter",      frmdata.dssys, tempDataSet, "cMeterId", "");
            copydata_tods ("dtAdr",        frmdata.dssys, tempDataSet, "cCode","");
            copydata_tods ("dtErrorCode",  frmdata.dssys, tempDataSet, "iCode", "");
            copydata_tods ("dtComboData",  frmdata.dssys, tempDataSet, "iComboDataId","");
            copydata_tods ("dtList",       frmdata.dssys, tempDataSet, "iComboDataId", "iListCode");
        }

        /// <summary>
        /// Copies rows of type cType1 from sourDataSet into tempDataSet as cType2, skipping any row
        /// whose key is already there. The key is controller_type plus the optional columns cfind1
        /// and cfind2.
        /// </summary>
        private void copydata_tods(string cdt, DataSet sourDataSet, DataSet tempDataSet,string cfind1, string cfind2)
        {
            int j1, i,itang;
            DataRow thisdr1;
            DataRow[] thisdrs1, thisdrs2;
            string thiscol;
            int thislen1;
            object[] tcfind;
            // The key length is 1 when no extra column is given, 2 with cfind1 only, and 3 with
            // both. For example, ("dtType", "cType", "") gives the key {cType2, row["cType"]}.
            if (cfind1.Length == 0)
            {
                thislen1 = 1;
            }
            else if (cfind2.Length > 0)
            {
                thislen1 = 3;
            }
            else
            {
                thislen1 = 2;
            }

            tcfind = new object[thislen1];
            tcfind[0] = frmdata.cType2;

            string thisFilter1 = "controller_type = '" + filterValue(frmdata.cType1) + "'";
            string thisFilter2 = "controller_type = '" + filterValue(frmdata.cType2) + "'";
            // The target's existing rows for cType2 are removed first, so deduplication only
            // applies among rows copied by this call.
            thisdrs2 = tempDataSet.Tables[cdt].Select(thisFilter2);
            i = 0;
            if (i < thisdrs2.Length)
            {
                do
                {
                    thisdrs2[i].Delete();
                    i++;
                } while (i < thisdrs2.Length);
            }
            tempDataSet.Tables[cdt].AcceptChanges();

            thisdrs1 = sourDataSet.Tables[cdt].Select(thisFilter1);
            j1 = 0;
            if (j1 < thisdrs1.Length)
            {
                do
                {
                    if (thislen1 > 1)
                    {
                        tcfind[1] = thisdrs1[j1][cfind1];
                    }
                    if (thislen1 > 2)
                    {
                        tcfind[2] = thisdrs1[j1][cfind2];
                    }
                    // Rows.Find searches the table's primary key, so tcfind must give values in
                    // that key's column order and count. Of two source rows with the same cCode,
                    // only the first one Select returns is copied.
                    if (tempDataSet.Tables[cdt].Rows.Find(tcfind) == null)
                    {
                        thisdr1 = tempDataSet.Tables[cdt].NewRow();
                        itang = 0;
                        // The count comes from the source table and the names from the target;
                        // both are clones of the system schema.
                        if (itang < sourDataSet.Tables[cdt].Columns.Count)
                        {
                            do
                            {
                                thiscol = tempDataSet.Tables[cdt].Columns[itang].ColumnName;
                                thisdr1[thiscol] = thisdrs1[j1][thiscol];
                                itang++;
                            } while (itang < sourDataSet.Tables[cdt].Columns.Count);
                        }
                        // Sets the target type after the column copy, which brought over the
                        // source type.
                        thisdr1["controller_type"] = frmdata.cType2;
                        tempDataSet.Tables[cdt].Rows.Add(thisdr1);
                    }
                    j1++;
                } while (j1 < thisdrs1.Length);
            }
            tempDataSet.Tables[cdt].AcceptChanges();
        }

        /// <summary>
        /// Copies rows of type cType1 from tempDataSet into destDataSet as cType2 without key
        /// checks, after deleting destDataSet's existing cType2 rows.
        /// </summary>
        private void copydata1_tods(string cdt, DataSet tempDataSet, DataSet destDataSet)
        {
            int j1, k1, i;
            DataRow thisdr1;
            DataRow[] thisdrs1, thisdrs2;
            string thiscol;

            string thisFilter1 = "controller_type = '" + filterValue(frmdata.cType1) + "'";
            string thisFilter2 = "controller_type = '" + filterValue(frmdata.cType2) + "'";
            thisdrs2 =destDataSet.Tables[cdt].Select(thisFilter2);
            i = 0;
            if (i < thisdrs2.Length)
            {
                do
                {
                    thisdrs2[i].Delete();
                    i++;
                } while (i < thisdrs2.Length);
            }
            destDataSet.Tables[cdt].AcceptChanges();

            thisdrs1 = tempDataSet.Tables[cdt].Select(thisFilter1);
            k1 = 0;
            if (k1 < thisdrs1.Length)
            {
                do
                {
                    // Columns are matched by name from the destination table, so the source must
                    // have every destination column.
                    thisdr1 = destDataSet.Tables[cdt].NewRow();
                    j1 = 0;
                    if (j1 < destDataSet.Tables[cdt].Columns.Count)
                    {
                        do
                        {
                            thiscol = destDataSet.Tables[cdt].Columns[j1].ColumnName;
                            thisdr1[thiscol] = thisdrs1[k1][thiscol];
                            j1++;
                        } while (j1 < destDataSet.Tables[cdt].Columns.Count);
                    }
                    thisdr1["controller_type"] = frmdata.cType2;
                    destDataSet.Tables[cdt].Rows.Add(thisdr1);
                    k1++;
                } while (k1 < thisdrs1.Length);
            }
            destDataSet.Tables[cdt].AcceptChanges();
        }
         
        /// <summary>
        /// Entering the upper grid switches the detail grid to the import/export data; the radio
        /// handlers then rebuild it.
        /// </summary>
        private void dataGrid2_Enter(object sender, System.EventArgs e)
        {
            radioButton2.Checked = true;
            radioButton1.Checked = false;
        }

        private void dataGrid2_Leave(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Entering the lower grid switches the detail grid back to the system data.
        /// </summary>
        private void dataGrid1_Enter(object sender, System.EventArgs e)
        {
            radioButton1.Checked = true;
            radioButton2.Checked = false;
        }

        private void dataGrid1_Leave(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Same round trip as button2_Click_1, applied to the import/export data: copy with key
        /// checks into the scratch dataset, clear outDataSet, then copy the survivors back.
        /// </summary>
        private void btnClean1_Click(object sender, System.EventArgs e)
        {
            if (frmData.showMessage(this, "确定清理导入数据吗?           ","小 心 误 操 作!              ") == true)
            {
                deleteAllData(outDataSet3);
                int i1, j1;
                i1 = 0;
                string fff1;
                // outTableView is the loop source here, so outDataSet must not be cleared until
                // this loop has finished.
                if (0 < outTableView.Count)
                {
                    do
                    {
                        string thisid2 = Convert.ToString(outTableView[i1]["controller_type"]);
                        frmdata.cType1 = thisid2;
                        // Source and target names are equal, so the copy only deduplicates and
                        // never renames.
                        frmdata.cType2 = thisid2;
                        fff1 = "";
                        copydata_tods("data_address", outDataSet, outDataSet3, fff1, fff1);
                        copydata_tods("dtType", outDataSet, outDataSet3, "cType", "");
                        copydata_tods("dtDynamic", outDataSet, outDataSet3, "cCodeS", "dValueMin");
                        copydata_tods("dtSensor", outDataSet, outDataSet3, "cSensorId", "");
                        copydata_tods("dtLamp", outDataSet, outDataSet3, "cLampId", "");
                        copydata_tods("dtMeter", outDataSet, outDataSet3, "cMeterId", "");
                        copydata_tods("dtAdr", outDataSet, outDataSet3, "cCode", "");
                        copydata_tods("dtErrorCode", outDataSet, outDataSet3, "iCode", "");
                        copydata_tods("dtComboData", outDataSet, outDataSet3, "iComboDataId", "");
                        copydata_tods("dtList", outDataSet, outDataSet3, "iComboDataId", "iListCode");


                        i1++;
                    } while (i1 < outTableView.Count);
                }
                //把导入的数据拷贝到目标中并清空临时数据
                deleteAllData(outDataSet);
                // outDataSet has just been cleared, so every surviving type is copied back from
                // outDataSet3 under its own name.
                j1 = 0;
                if (0 < outTableView3.Count)
                {
                    do
                    {
                        string thisid2 = Convert.ToString(outTableView3[j1]["controller_type"]);
                        frmdata.cType1 = thisid2;
                        frmdata.cType2 = thisid2;
                        copydata1_tods("data_address", outDataSet3, outDataSet);
                        copydata1_tods("dtType", outDataSet3, outDataSet);
                        copydata1_tods("dtDynamic", outDataSet3, outDataSet);
                        copydata1_tods("dtSensor", outDataSet3, outDataSet);
                        copydata1_tods("dtLamp", outDataSet3, outDataSet);
                        copydata1_tods("dtMeter", outDataSet3, outDataSet);
                        copydata1_tods("dtAdr", outDataSet3, outDataSet);
                        copydata1_tods("dtErrorCode", outDataSet3, outDataSet);
                        copydata1_tods("dtComboData", outDataSet3, outDataSet);
                        copydata1_tods("dtList", outDataSet3, outDataSet);
                        j1++;
                    } while (j1 < outTableView3.Count);
                }

                deleteAllData(outDataSet3);
                // The scratch dataset is emptied just above, so no rows stay behind in it after
                // the clean.
                MessageBox.Show("导入数据已清理！");
            }
        }

        private void btnNew1_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Empties all ten import/export tables; it does not close the form.
        /// </summary>
        private void btnClose1_Click(object sender, System.EventArgs e)
        {
            deleteAllData(outDataSet);
        }

        private void btnNew3_Click(object sender, System.EventArgs e)
        {

        }

        private void btnUndo3_Click(object sender, System.EventArgs e)
        {

        }

        private void Ondv3ListChanged(object sender, ListChangedEventArgs args)
        {

        }



   }


}
