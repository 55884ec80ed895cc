/*
 * Shows the alarm records held in frmdata.dsrecords.dtAlarm in an upper grid and builds a summary
 * table of counts in a lower grid. Load binds the shared view dr to the alarm table and collects
 * the localized error texts for the current controller type. It also creates sumTable through
 * definegrid1 and the export table through defineOutDs, so every other handler depends on Load
 * having run with frmdata set. The query button turns the check boxes and pickers into the filter
 * string cFilter, which the view, the statistics routines refgrid1, totalalarm1 and totalRq, and
 * the delete button all reuse. The statistics routines fill sumTable by adding or updating rows
 * keyed on the pair cTotal and cTotal1, while the export, import and file-loading buttons move
 * records between XML or .alm files and the shared dataset.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Xml;

namespace Meter
{
	/// <summary>
	/// frmAlmRecList 的摘要说明。
	/// </summary>
	public class frmAlmRecList : System.Windows.Forms.Form
	{
        /// <summary>
        /// Owner form that supplies the record dataset, the error code table, language texts and
        /// paths; it must be assigned before the form is shown, because Load dereferences it
        /// straight away.
        /// </summary>
        public frmData frmdata;
        public dsSys dsSys1;
        private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.DataGrid dataGrid2;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.CheckBox checkBox4;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.ComboBox comboBox3;
        private System.Windows.Forms.ComboBox comboBox4;
        private System.Windows.Forms.CheckBox checkBox5;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn3;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn4;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn5;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn6;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.CheckBox checkBox6;
        private System.Windows.Forms.CheckBox checkBox7;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button button11;
		private System.ComponentModel.IContainer components;
		private PrintPreviewDialog printPreviewDialog1;
		private System.Drawing.Printing.PrintDocument printDoc;
        private System.Drawing.Printing.PrintDocument printDoc1;
        /// <summary>
        /// Page counter that the print buttons set to 1; the page handlers reset iPrintrow when it
        /// is 1.
        /// </summary>
        private int iPrintpage=0;
        private int iPrintrow=0;
        /// <summary>
        /// Shared view over dtAlarm, sorted by Datetime and bound to dataGrid1; button6_Click sets
        /// its RowFilter, and BackupAlarm exports exactly the rows it shows.
        /// </summary>
        DataView dr;
        
        /// <summary>
        /// Current DataView filter expression from the last query, empty for all rows; the
        /// statistics and the delete button reuse it, so a delete removes what the last query
        /// selected.
        /// </summary>
        string cFilter="";
        /// <summary>
        /// Localized error texts, one per dtErrorCode row of the current controller type in iCode
        /// order; ieccount holds how many entries there are, and totalalarm1 walks them.
        /// </summary>
        private object[] mcTemp2;
        int ieccount=0;
        /// <summary>
        /// Localized label of the grand total row in sumTable.
        /// </summary>
        string ctotal="";
        /// <summary>
        /// Readable text of the query conditions, appended in button6_Click.
        /// </summary>
        string cbrowse="";
        /// <summary>
        /// Table style of dataGrid2; Column1 to Column5 are its column styles, and Column5
        /// (cTotal1) is hidden by a width of zero when only one grouping is shown.
        /// </summary>
        private DataGridTableStyle ts1;
        private DataGridTextBoxColumn Column1;
        private DataGridTextBoxColumn Column2;
        private DataGridTextBoxColumn Column3;
        private DataGridTextBoxColumn Column4;
        private DataGridTextBoxColumn Column5;
        string ctotalmode="";
        /// <summary>
        /// Summary rows, created in definegrid1 with the composite key cTotal plus cTotal1, so
        /// refgrid1 can find and overwrite an existing row.
        /// </summary>
        DataTable sumTable;
		/// <summary>
		/// Export and import table with localized column names, built in defineOutDs; myDataColumn1
		/// to myDataColumn5 keep its columns, so rows are addressed by the names chosen at Load.
		/// </summary>
		DataTable outTable;
		DataSet outDataSet;
		DataColumn myDataColumn1;
		DataColumn myDataColumn2;
		DataColumn myDataColumn3;
        DataColumn myDataColumn4;
        DataColumn myDataColumn5;
		public frmAlmRecList()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
            InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		private void DisposeComponents()
		{
			if( components != null )
				components.Dispose();
		}

		/// <summary>
		/// Designer components are released only on explicit disposal; the base form then releases
		/// its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				DisposeComponents();
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAlmRecList));
            this.panel1 = new System.Windows.Forms.Panel();
            this.dataGrid2 = new System.Windows.Forms.DataGrid();
            this.panel4 = new System.Windows.Forms.Panel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.checkBox5 = new System.Windows.Forms.CheckBox();
            this.comboBox4 = new System.Windows.Forms.ComboBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.button8 = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.button7 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn4 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn5 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn6 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.panel3 = new System.Windows.Forms.Panel();
            this.button11 = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button9 = new System.Windows.Forms.Button();
            this.checkBox7 = new System.Windows.Forms.CheckBox();
            this.checkBox6 = new System.Windows.Forms.CheckBox();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.button10 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid2)).BeginInit();
            this.panel4.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
            this.panel3.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dataGrid2);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 342);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(792, 200);
            this.panel1.TabIndex = 0;
            // 
            // dataGrid2
            // 
            this.dataGrid2.BackgroundColor = System.Drawing.SystemColors.ControlDark;
            this.dataGrid2.CaptionText = "Alarm  Total";
            this.dataGrid2.DataMember = "";
            this.dataGrid2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGrid2.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid2.Location = new System.Drawing.Point(0, 0);
            this.dataGrid2.Name = "dataGrid2";
            this.dataGrid2.ReadOnly = true;
            this.dataGrid2.Size = new System.Drawing.Size(600, 200);
            this.dataGrid2.TabIndex = 1;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.groupBox4);
            this.panel4.Controls.Add(this.button8);
            this.panel4.Controls.Add(this.button7);
            this.panel4.Controls.Add(this.button3);
            this.panel4.Controls.Add(this.button4);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel4.Location = new System.Drawing.Point(600, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(192, 200);
            this.panel4.TabIndex = 0;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.comboBox3);
            this.groupBox4.Controls.Add(this.checkBox5);
            this.groupBox4.Controls.Add(this.comboBox4);
            this.groupBox4.Controls.Add(this.checkBox2);
            this.groupBox4.Location = new System.Drawing.Point(8, 12);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(180, 76);
            this.groupBox4.TabIndex = 15;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "统计";
            // 
            // comboBox3
            // 
            this.comboBox3.Items.AddRange(new object[] {
            "年",
            "月",
            "日",
            "预警事件",
            "故障事件",
            "事件"});
            this.comboBox3.Location = new System.Drawing.Point(44, 18);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(122, 20);
            this.comboBox3.TabIndex = 8;
            this.comboBox3.Text = "日";
            // 
            // checkBox5
            // 
            this.checkBox5.Location = new System.Drawing.Point(16, 42);
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.Size = new System.Drawing.Size(16, 24);
            this.checkBox5.TabIndex = 9;
            // 
            // comboBox4
            // 
            this.comboBox4.Items.AddRange(new object[] {
            "年",
            "月",
            "日",
            "预警事件",
            "故障事件",
            "事件"});
            this.comboBox4.Location = new System.Drawing.Point(44, 44);
            this.comboBox4.Name = "comboBox4";
            this.comboBox4.Size = new System.Drawing.Size(122, 20);
            this.comboBox4.TabIndex = 10;
            this.comboBox4.Text = "事件";
            // 
            // checkBox2
            // 
            this.checkBox2.Location = new System.Drawing.Point(16, 14);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(16, 24);
            this.checkBox2.TabIndex = 4;
            // 
            // button8
            // 
            this.button8.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button8.ForeColor = System.Drawing.Color.Green;
            this.button8.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button8.ImageIndex = 0;
            this.button8.ImageList = this.imageList1;
            this.button8.Location = new System.Drawing.Point(36, 96);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(130, 26);
            this.button8.TabIndex = 14;
            this.button8.Text = "统 计";
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "rp.ico");
            this.imageList1.Images.SetKeyName(1, "close.bmp");
            this.imageList1.Images.SetKeyName(2, "filePrint01.bmp");
            this.imageList1.Images.SetKeyName(3, "filePrint.bmp");
            this.imageList1.Images.SetKeyName(4, "xls.ico");
            this.imageList1.Images.SetKeyName(5, "folder_open.bmp");
            this.imageList1.Images.SetKeyName(6, "search.bmp");
            this.imageList1.Images.SetKeyName(7, "Delete.bmp");
            this.imageList1.Images.SetKeyName(8, "download.bmp");
            // 
            // button7
            // 
            this.button7.ForeColor = System.Drawing.Color.Black;
            this.button7.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button7.ImageIndex = 1;
            this.button7.ImageList = this.imageList1;
            this.button7.Location = new System.Drawing.Point(36, 164);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(130, 23);
            this.button7.TabIndex = 13;
            this.button7.Text = "关闭";
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // button3
            // 
            this.button3.ForeColor = System.Drawing.Color.Blue;
            this.button3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button3.ImageIndex = 2;
            this.button3.ImageList = this.imageList1;
            this.button3.Location = new System.Drawing.Point(104, 132);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(80, 23);
            this.button3.TabIndex = 12;
            this.button3.Text = "打印";
            this.button3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button4
            // 
            this.button4.ForeColor = System.Drawing.Color.Blue;
            this.button4.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button4.ImageIndex = 4;
            this.button4.ImageList = this.imageList1;
            this.button4.Location = new System.Drawing.Point(16, 132);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(80, 23);
            this.button4.TabIndex = 11;
            this.button4.Text = "导出";
            this.button4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.YellowGreen;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(0, 339);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(792, 3);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dataGrid1);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(792, 339);
            this.panel2.TabIndex = 2;
            // 
            // dataGrid1
            // 
            this.dataGrid1.BackgroundColor = System.Drawing.SystemColors.ControlDark;
            this.dataGrid1.CaptionText = "Alarm  List";
            this.dataGrid1.DataMember = "";
            this.dataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid1.Location = new System.Drawing.Point(0, 0);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.ReadOnly = true;
            this.dataGrid1.Size = new System.Drawing.Size(600, 339);
            this.dataGrid1.TabIndex = 1;
            this.dataGrid1.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.dataGridTableStyle1});
            // 
            // dataGridTableStyle1
            // 
            this.dataGridTableStyle1.DataGrid = this.dataGrid1;
            this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.dataGridTextBoxColumn1,
            this.dataGridTextBoxColumn2,
            this.dataGridTextBoxColumn3,
            this.dataGridTextBoxColumn4,
            this.dataGridTextBoxColumn5,
            this.dataGridTextBoxColumn6});
            this.dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGridTableStyle1.MappingName = "dtAlarm";
            // 
            // dataGridTextBoxColumn1
            // 
            this.dataGridTextBoxColumn1.Format = "";
            this.dataGridTextBoxColumn1.FormatInfo = null;
            this.dataGridTextBoxColumn1.HeaderText = "ID";
            this.dataGridTextBoxColumn1.MappingName = "alarmID";
            this.dataGridTextBoxColumn1.Width = 60;
            // 
            // dataGridTextBoxColumn2
            // 
            this.dataGridTextBoxColumn2.Format = "G";
            this.dataGridTextBoxColumn2.FormatInfo = null;
            this.dataGridTextBoxColumn2.HeaderText = "Datetime";
            this.dataGridTextBoxColumn2.MappingName = "Datetime";
            this.dataGridTextBoxColumn2.Width = 120;
            // 
            // dataGridTextBoxColumn3
            // 
            this.dataGridTextBoxColumn3.Format = "";
            this.dataGridTextBoxColumn3.FormatInfo = null;
            this.dataGridTextBoxColumn3.HeaderText = "PreAlarmCode";
            this.dataGridTextBoxColumn3.MappingName = "PreAlarmCode";
            this.dataGridTextBoxColumn3.Width = 73;
            // 
            // dataGridTextBoxColumn4
            // 
            this.dataGridTextBoxColumn4.Format = "";
            this.dataGridTextBoxColumn4.FormatInfo = null;
            this.dataGridTextBoxColumn4.HeaderText = "PreAlarm";
            this.dataGridTextBoxColumn4.MappingName = "PreAlarm";
            this.dataGridTextBoxColumn4.Width = 108;
            // 
            // dataGridTextBoxColumn5
            // 
            this.dataGridTextBoxColumn5.Format = "";
            this.dataGridTextBoxColumn5.FormatInfo = null;
            this.dataGridTextBoxColumn5.HeaderText = "AlarmCode";
            this.dataGridTextBoxColumn5.MappingName = "AlarmCode";
            this.dataGridTextBoxColumn5.Width = 73;
            // 
            // dataGridTextBoxColumn6
            // 
            this.dataGridTextBoxColumn6.Format = "";
            this.dataGridTextBoxColumn6.FormatInfo = null;
            this.dataGridTextBoxColumn6.HeaderText = "Alarm";
            this.dataGridTextBoxColumn6.MappingName = "Alarm";
            this.dataGridTextBoxColumn6.Width = 108;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.button11);
            this.panel3.Controls.Add(this.groupBox3);
            this.panel3.Controls.Add(this.groupBox2);
            this.panel3.Controls.Add(this.groupBox1);
            this.panel3.Controls.Add(this.button10);
            this.panel3.Controls.Add(this.button6);
            this.panel3.Controls.Add(this.button5);
            this.panel3.Controls.Add(this.button2);
            this.panel3.Controls.Add(this.button1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(600, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(192, 339);
            this.panel3.TabIndex = 0;
            // 
            // button11
            // 
            this.button11.ForeColor = System.Drawing.Color.Blue;
            this.button11.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button11.ImageIndex = 7;
            this.button11.ImageList = this.imageList1;
            this.button11.Location = new System.Drawing.Point(128, 270);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(58, 23);
            this.button11.TabIndex = 23;
            this.button11.Text = "删除";
            this.button11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button11.Click += new System.EventHandler(this.button11_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.checkBox4);
            this.groupBox3.Controls.Add(this.comboBox2);
            this.groupBox3.Location = new System.Drawing.Point(8, 216);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(180, 44);
            this.groupBox3.TabIndex = 22;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "故障：";
            // 
            // checkBox4
            // 
            this.checkBox4.Location = new System.Drawing.Point(8, 14);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(12, 24);
            this.checkBox4.TabIndex = 4;
            // 
            // comboBox2
            // 
            this.comboBox2.Location = new System.Drawing.Point(32, 16);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(144, 20);
            this.comboBox2.TabIndex = 8;
            this.comboBox2.Text = "comboBox2";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.checkBox3);
            this.groupBox2.Controls.Add(this.comboBox1);
            this.groupBox2.Location = new System.Drawing.Point(8, 160);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(180, 44);
            this.groupBox2.TabIndex = 21;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "预警：";
            // 
            // checkBox3
            // 
            this.checkBox3.Location = new System.Drawing.Point(8, 12);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(20, 24);
            this.checkBox3.TabIndex = 3;
            // 
            // comboBox1
            // 
            this.comboBox1.Location = new System.Drawing.Point(32, 16);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(144, 20);
            this.comboBox1.TabIndex = 7;
            this.comboBox1.Text = "comboBox1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button9);
            this.groupBox1.Controls.Add(this.checkBox7);
            this.groupBox1.Controls.Add(this.checkBox6);
            this.groupBox1.Controls.Add(this.dateTimePicker2);
            this.groupBox1.Controls.Add(this.dateTimePicker1);
            this.groupBox1.Location = new System.Drawing.Point(8, 44);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(180, 104);
            this.groupBox1.TabIndex = 20;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "日期：";
            // 
            // button9
            // 
            this.button9.ForeColor = System.Drawing.Color.Blue;
            this.button9.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button9.ImageIndex = 5;
            this.button9.ImageList = this.imageList1;
            this.button9.Location = new System.Drawing.Point(8, 72);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(166, 23);
            this.button9.TabIndex = 18;
            this.button9.Text = "打开该时间段文件";
            this.button9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // checkBox7
            // 
            this.checkBox7.Location = new System.Drawing.Point(8, 44);
            this.checkBox7.Name = "checkBox7";
            this.checkBox7.Size = new System.Drawing.Size(44, 24);
            this.checkBox7.TabIndex = 16;
            this.checkBox7.Text = "< =";
            // 
            // checkBox6
            // 
            this.checkBox6.Location = new System.Drawing.Point(8, 16);
            this.checkBox6.Name = "checkBox6";
            this.checkBox6.Size = new System.Drawing.Size(44, 24);
            this.checkBox6.TabIndex = 15;
            this.checkBox6.Text = "> =";
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.CustomFormat = "";
            this.dateTimePicker2.Location = new System.Drawing.Point(52, 44);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new System.Drawing.Size(124, 21);
            this.dateTimePicker2.TabIndex = 10;
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.CustomFormat = "";
            this.dateTimePicker1.Location = new System.Drawing.Point(52, 16);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(124, 21);
            this.dateTimePicker1.TabIndex = 9;
            // 
            // button10
            // 
            this.button10.ForeColor = System.Drawing.Color.Blue;
            this.button10.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button10.ImageIndex = 8;
            this.button10.ImageList = this.imageList1;
            this.button10.Location = new System.Drawing.Point(68, 304);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(62, 23);
            this.button10.TabIndex = 19;
            this.button10.Text = "导入";
            this.button10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // button6
            // 
            this.button6.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button6.ForeColor = System.Drawing.Color.Green;
            this.button6.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button6.ImageIndex = 6;
            this.button6.ImageList = this.imageList1;
            this.button6.Location = new System.Drawing.Point(8, 268);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(120, 26);
            this.button6.TabIndex = 14;
            this.button6.Text = "查  询";
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // button5
            // 
            this.button5.ForeColor = System.Drawing.Color.Blue;
            this.button5.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button5.ImageIndex = 5;
            this.button5.ImageList = this.imageList1;
            this.button5.Location = new System.Drawing.Point(14, 12);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(166, 23);
            this.button5.TabIndex = 13;
            this.button5.Text = "打开记录文件";
            this.button5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button2
            // 
            this.button2.ForeColor = System.Drawing.Color.Blue;
            this.button2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button2.ImageIndex = 2;
            this.button2.ImageList = this.imageList1;
            this.button2.Location = new System.Drawing.Point(128, 304);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(58, 23);
            this.button2.TabIndex = 6;
            this.button2.Text = "打印";
            this.button2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.ForeColor = System.Drawing.Color.Blue;
            this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button1.ImageIndex = 4;
            this.button1.ImageList = this.imageList1;
            this.button1.Location = new System.Drawing.Point(8, 304);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(60, 23);
            this.button1.TabIndex = 5;
            this.button1.Text = "导出";
            this.button1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // frmAlmRecList
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(792, 542);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel1);
            this.Name = "frmAlmRecList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Alarm Record";
            this.Load += new System.EventHandler(this.frmAlmRecList_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid2)).EndInit();
            this.panel4.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
            this.panel3.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Order matters here: the error list must be filled before totalalarm1 runs, sumTable must
		/// exist before refgrid1 is called, and defineOutDs must run before any export or import.
		/// </summary>
		private void frmAlmRecList_Load(object sender, System.EventArgs e)
		{
            // Both print buttons start disabled.
            button2.Enabled=false;
            button3.Enabled=false;
            DataView pdr5 = frmdata.dsrecords.dtAlarm.DefaultView;
            dr=pdr5;
            // Sorting by Datetime gives the grid chronological order, and CurrentRows hides
            // deleted records.
            pdr5.Sort="Datetime";
            dr.RowStateFilter=DataViewRowState.CurrentRows;
            dataGrid1.DataSource=dr;
            
            // Only error codes of the owner's controller type are listed, sorted by iCode, so the
            // combo items and the per-error summary rows follow code order.
            string cfilter1 = "controller_type = '"+frmdata.controller_type+"'";
            DataView pdr1 = new DataView(frmdata.dssys.dtErrorCode, cfilter1," iCode ", DataViewRowState.CurrentRows);
            ieccount=pdr1.Count;
            comboBox1.Items.Clear();
            comboBox2.Items.Clear();
            int ilocal1=ieccount;
            if(ilocal1 >0)
            {
                // The array length equals the view count, so the enumeration below fills every
                // slot.
                mcTemp2 = new object[ilocal1];
                int ifor1=0;
                IEnumerator myEnumerator1 = pdr1.GetEnumerator();
                if(myEnumerator1.MoveNext() != false)
                {
                    do
                    {
                        DataRowView dr1 = (DataRowView)myEnumerator1.Current;
                        // Each entry is the localized text stored under dtErrorCode_ plus the
                        // code, e.g. code 5 looks up dtErrorCode_5; the PreAlarm and Alarm filters
                        // compare against these texts.
                        mcTemp2[ifor1]=frmdata.menulanguage.getTypeText("dtErrorCode_"+Convert.ToString(dr1["iCode"])); 
                        ifor1++;
                    }while(myEnumerator1.MoveNext() != false);
                }

                // Both filter combos get the same list; comboBox1 drives the PreAlarm filter and
                // comboBox2 the Alarm filter.
                comboBox1.Items.AddRange(mcTemp2);
                comboBox2.Items.AddRange(mcTemp2);
            }
            // Cleared, so a query with the boxes ticked but nothing chosen adds no text condition.
            comboBox1.Text = "";
            comboBox2.Text = "";

		    this.Text=gettext("Text");
            dataGrid1.CaptionText= gettext("dataGrid1_CaptionText"); 
            dataGrid2.CaptionText= gettext("dataGrid2_CaptionText"); 
            button1.Text = gettext("button1_Text");
            button2.Text = frmdata.menulanguage.getText("TEXT_btnPrn_Text");
            button3.Text = frmdata.menulanguage.getText("TEXT_btnPrn_Text");
            button4.Text = gettext("button1_Text");
            button5.Text=gettext("button5_Text");
            button6.Text=gettext("button6_Text");
            button7.Text=gettext("button7_Text");
            button8.Text=gettext("button8_Text");
            button9.Text=gettext("button9_Text");
            button10.Text=gettext("button10_Text");
            button11.Text=frmdata.menulanguage.getText("TEXT_Delete");
            
            groupBox1.Text=gettext("groupBox1_Text");
            groupBox2.Text=gettext("groupBox2_Text");
            groupBox3.Text=gettext("groupBox3_Text");
            groupBox4.Text=gettext("groupBox4_Text");


            dataGridTextBoxColumn1.HeaderText = gettext("dataGridTextBoxColumn1_HeaderText");
            dataGridTextBoxColumn2.HeaderText = gettext("dataGridTextBoxColumn2_HeaderText"); 
            dataGridTextBoxColumn3.HeaderText = gettext("dataGridTextBoxColumn3_HeaderText"); 
            dataGridTextBoxColumn4.HeaderText = gettext("dataGridTextBoxColumn4_HeaderText"); 
            dataGridTextBoxColumn5.HeaderText = gettext("dataGridTextBoxColumn5_HeaderText"); 
            dataGridTextBoxColumn6.HeaderText = gettext("dataGridTextBoxColumn6_HeaderText"); 

            // The designer items are replaced by four localized entries; button8_Click compares
            // the selected text against the same keys, with Items_0, Items_1 and Items_2 mapping
            // to the y, ym and ymd columns and Items_3 to grouping by error.
            object[] mcTemp1 =
            {  
                gettext("comboBox3_Items_0"),
                gettext("comboBox3_Items_1"),
                gettext("comboBox3_Items_2"),
                gettext("comboBox3_Items_3") 
            };
            comboBox3.Items.Clear();
            comboBox3.Items.AddRange(mcTemp1);
            comboBox4.Items.Clear();
            comboBox4.Items.AddRange(mcTemp1);
            
            // Defaults: the first grouping is by day and the second by error.
            comboBox3.Text = gettext("comboBox3_Items_2");
            comboBox4.Text = gettext("comboBox3_Items_3");
            ctotal = gettext("total");
            
            // Both print documents and the preview dialog are created here rather than in the
            // designer, so the print buttons rely on Load having run.
            printDoc = new System.Drawing.Printing.PrintDocument();
            printPreviewDialog1 = new PrintPreviewDialog();
            printDoc1 = new System.Drawing.Printing.PrintDocument();
            printDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(printDoc_PrintPage);
            printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            printPreviewDialog1.Enabled = true;
            printPreviewDialog1.Location = new System.Drawing.Point(330, 9);
            printPreviewDialog1.MinimumSize = new System.Drawing.Size(375, 250);
            printPreviewDialog1.Name = "printPreviewDialog1";
            printPreviewDialog1.TransparencyKey = System.Drawing.Color.Empty;
            printPreviewDialog1.Visible = false;
            printDoc1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(printDoc1_PrintPage);

            // Initial summary over all records: the grand total row, then one row per error text;
            // Column5 is hidden because only one label column is used.
            cFilter = "";
            definegrid1();
            string cx1="";
            refgrid1(ctotal,cx1,cFilter,cx1);
            Column1.Width=200;
            Column5.Width=0;
            totalalarm1("",0, cFilter);
            
            // The export column names come from language texts, so this runs once those texts are
            // available.
            defineOutDs();
		}

        /// <summary>
        /// Looks up a language text under the form name, an underscore and cname, e.g.
        /// frmAlmRecList_button5_Text for button5_Text.
        /// </summary>
        private string gettext(string cname)
        {
            string ctemp;
            ctemp = frmdata.menulanguage.getText(this.Name+"_"+cname);
            return ctemp;
        }



        /// <summary>
        /// Exports the rows currently visible in dataGrid1 to XML.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            BackupAlarm();
        }

        /// <summary>
        /// Previews printDoc1. The dialog is sized to the screen bounds, so the centering offsets
        /// work out to zero and it opens at the top-left. The form is hidden while the modal
        /// preview is open and shown again after it closes.
        /// </summary>
        private void button2_Click(object sender, System.EventArgs e)
        {
			iPrintpage=1;
			printPreviewDialog1.Document=printDoc1;
            printPreviewDialog1.Width = Screen.GetBounds(printPreviewDialog1).Width;
            printPreviewDialog1.Height = Screen.GetBounds(printPreviewDialog1).Height;

			int iYlocation=Screen.GetBounds(printPreviewDialog1).Height/2 - printPreviewDialog1.Height/2;
			int iXlocation=Screen.GetBounds(printPreviewDialog1).Width/2 - printPreviewDialog1.Width/2;
			printPreviewDialog1.SetBounds(iXlocation,iYlocation,printPreviewDialog1.Width,printPreviewDialog1.Height,BoundsSpecified.Location);
			this.Visible=false;	
		    printPreviewDialog1.Visible=false;
			printPreviewDialog1.ShowDialog();
			this.Visible=true;	
			printPreviewDialog1.Visible=false;
        }

        /// <summary>
        /// Exports the summary rows of dataGrid2 to XML.
        /// </summary>
        private void button4_Click(object sender, System.EventArgs e)
        {
	        BackupTotal();
        }

        /// <summary>
        /// Same preview sequence as button2_Click, but for printDoc.
        /// </summary>
        private void button3_Click(object sender, System.EventArgs e)
        {
			iPrintpage=1;
			printPreviewDialog1.Document=printDoc;
            printPreviewDialog1.Width = Screen.GetBounds(printPreviewDialog1).Width;
            printPreviewDialog1.Height = Screen.GetBounds(printPreviewDialog1).Height;

			int iYlocation=Screen.GetBounds(printPreviewDialog1).Height/2 - printPreviewDialog1.Height/2;
			int iXlocation=Screen.GetBounds(printPreviewDialog1).Width/2 - printPreviewDialog1.Width/2;
			printPreviewDialog1.SetBounds(iXlocation,iYlocation,printPreviewDialog1.Width,printPreviewDialog1.Height,BoundsSpecified.Location);
			this.Visible=false;	
		    printPreviewDialog1.Visible=false;
			printPreviewDialog1.ShowDialog();
			this.Visible=true;	
			printPreviewDialog1.Visible=false;
        }

        /// <summary>
        /// Loads records through the owner. The summary is rebuilt with the current filter only
        /// when loadrec returns 1; otherwise sumTable keeps its old rows.
        /// </summary>
        private void button5_Click(object sender, System.EventArgs e)
        {
            if(frmdata.loadrec(1)==1)
            {
                sumTable.Rows.Clear();
                string cx1="";
                refgrid1(ctotal,cx1,cFilter,cx1);
                Column1.Width=200;
                Column5.Width=0;
                totalalarm1("",0, cFilter);
            }
        }

        /// <summary>
        /// Builds cFilter from the ticked conditions, joining them with AND, then applies it to the
        /// shared view and rebuilds the default summary.
        /// </summary>
        private void button6_Click(object sender, System.EventArgs e)
        {
            cFilter="";
            if(checkBox6.Checked)
            {
                // Dates go into the expression as #MM/dd/yyyy# in the invariant culture, which is
                // the literal form DataView expressions parse regardless of the local culture.
                cFilter = "[Datetime]>=#"+dateTimePicker1.Value.Date.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture)+"#";
                cbrowse=gettext("groupBox1_Text")+">="+dateTimePicker1.Value.Date+" ; ";
            }
            if(checkBox7.Checked)
            {
                if(cFilter.Length > 0)
                {
                    cFilter = cFilter+ " AND ";
                }
                // The upper bound is strictly before midnight of the following day, so records at
                // any time on the chosen end day are included; a picker on the 15th gives a bound
                // of midnight on the 16th.
                cFilter = cFilter+ "[Datetime]<#"+dateTimePicker2.Value.AddDays(1).Date.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture)+"#";
                cbrowse = cbrowse + gettext("groupBox1_Text")+"<="+dateTimePicker2.Value.Date;
                cbrowse = cbrowse + " ; ";
            }
            if(checkBox3.Checked)
            {
                // Empty combo text adds no condition, even when the box is ticked.
                string ctemp1 = comboBox1.Text.Trim();
                if(ctemp1.Length > 0 )
                {
                    if(cFilter.Length > 0)
                    {
                        cFilter = cFilter+ " AND ";
                    }
                    // Single quotes are doubled so the text stays a single string literal in the
                    // expression.
                    cFilter = cFilter+ "[PreAlarm] ='"+ctemp1.Replace("'", "''")+"'";
                    cbrowse = cbrowse + checkBox3.Text+"="+ctemp1;
                    cbrowse = cbrowse + " ; ";
                }
            }
            if(checkBox4.Checked)
            {
                string ctemp1 = comboBox2.Text.Trim();
                if(ctemp1.Length > 0 )
                {
                    if(cFilter.Length > 0)
                    {
                        cFilter = cFilter+ " AND ";
                    }
                    cFilter = cFilter+ "[Alarm] ='"+ctemp1.Replace("'", "''")+"'";
                    cbrowse = cbrowse + checkBox4.Text+"="+ctemp1;
                    cbrowse = cbrowse + " ; ";
                }
            }
            // The grid follows the new filter at once; sumTable is emptied before refilling
            // because refgrid1 only adds or updates rows.
            dr.RowFilter = cFilter;
            sumTable.Rows.Clear();
            string cx1="";
            refgrid1(ctotal,cx1,cFilter,cx1);
            Column1.Width=200;
            Column5.Width=0;
            totalalarm1("",0, cFilter);
        }

        private void button7_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        


//----------------------------------

        private void definegrid1()
        {

            // Creates sumTable and binds it to dataGrid2 with a table style; it must run once
            // before any statistics call.
            sumTable = new DataTable("sumTable");

            DataColumn column;
            

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "cTotal";
            column.DefaultValue="";
            column.Caption="";
            DataColumn column1;
            column1 = new DataColumn();
            column1.DataType = System.Type.GetType("System.String");
            column1.ColumnName = "cTotal1";
            column1.DefaultValue="";
            column1.Caption="";
            
            DataColumn column2;
            column2 = new DataColumn();
            column2.DataType = System.Type.GetType("System.Int32");
            column2.ColumnName = "iAlarm";
            column2.DefaultValue=0;
            column2.Caption="";

            DataColumn column3;
            column3 = new DataColumn();
            column3.DataType = System.Type.GetType("System.Int32");
            column3.ColumnName = "iError";
            column3.DefaultValue=0;
            column3.Caption="";
            DataColumn column4;
            column4 = new DataColumn();
            column4.DataType = System.Type.GetType("System.Int32");
            column4.ColumnName = "iSum";
            column4.DefaultValue=0;
            column4.Caption="";

            // The table's column order is cTotal, cTotal1, iSum, iAlarm, iError; the style below
            // displays them in the order label, second label, iAlarm, iError, iSum.
            sumTable.Columns.Add(column);
            sumTable.Columns.Add(column1);
            sumTable.Columns.Add(column4);
            sumTable.Columns.Add(column2);
            sumTable.Columns.Add(column3);
            // The composite key lets refgrid1 update an existing row for the same pair of labels
            // instead of adding a duplicate; adding an existing pair through Rows.Add would throw.
            DataColumn[] PrimaryKeyColumns = new DataColumn[2];
            PrimaryKeyColumns[0] = sumTable.Columns["cTotal"];
            PrimaryKeyColumns[1] = sumTable.Columns["cTotal1"];
            sumTable.PrimaryKey = PrimaryKeyColumns;

            DataGridTextBoxColumn TextCol0;
            DataGridTextBoxColumn TextCol1;
            DataGridTextBoxColumn TextCol2;
            DataGridTextBoxColumn TextCol3;
            DataGridTextBoxColumn TextCol4;

            DataSet ds1 = new DataSet();
            ds1.Tables.Add(sumTable);
            // Bound through a new DataSet, so the style's MappingName sumTable matches the data
            // member.
            this.dataGrid2.SetDataBinding(ds1, "sumTable");
            DataGridTableStyle TableStyleT1;

            // Create a new DataGridTableStyle and set its MappingName
            // to the TableName of a DataTable.
            TableStyleT1 = new DataGridTableStyle();
            this.ts1 = TableStyleT1;
            TableStyleT1.MappingName = "sumTable";
            TableStyleT1.DataGrid = dataGrid2;

            // Create a new DataGridTextBoxColumn object for each column.
            TextCol0 = new DataGridTextBoxColumn();
            Column1 = TextCol0;
            TextCol0.MappingName = "cTotal";
            Column1.HeaderText = gettext("Column1_HeaderText");
            Column1.Width= 270;
            Column1.Alignment =System.Windows.Forms.HorizontalAlignment.Center ;
            this.ts1.GridColumnStyles.Add(Column1);

            TextCol1 = new DataGridTextBoxColumn();
            Column5 = TextCol1;
            TextCol1.MappingName = "cTotal1";
            Column5.HeaderText = "";
            // A width of zero hides the second label until button8_Click widens it for two-level
            // groupings.
            Column5.Width= 0;
            Column5.Alignment =System.Windows.Forms.HorizontalAlignment.Center ;
            this.ts1.GridColumnStyles.Add(Column5);            

            TextCol3 = new DataGridTextBoxColumn();
            Column3 = TextCol3;
            TextCol3.MappingName = "iAlarm";
            Column3.HeaderText = gettext("Column3_HeaderText");
            Column3.Width= 90;
            Column3.Alignment =System.Windows.Forms.HorizontalAlignment.Center ;
            this.ts1.GridColumnStyles.Add(Column3);            

            TextCol4 = new DataGridTextBoxColumn();
            Column4 = TextCol4;
            TextCol4.MappingName = "iError";
            Column4.HeaderText = gettext("Column4_HeaderText");
            Column4.Width= 90;
            Column4.Alignment =System.Windows.Forms.HorizontalAlignment.Center ;
            this.ts1.GridColumnStyles.Add(Column4);

            TextCol2 = new DataGridTextBoxColumn();
            Column2 = TextCol2;
            TextCol2.MappingName = "iSum";
            Column2.HeaderText = gettext("Column2_HeaderText");
            Column2.Width= 90;
            Column2.Alignment =System.Windows.Forms.HorizontalAlignment.Center ;
            this.ts1.GridColumnStyles.Add(Column2);


            // Add the DataGridTableStyle instance to the 
            // GridTableStylesCollection of the DataGrid.

            dataGrid2.TableStyles.Add(ts1);

        }


//
        private void refgrid1(string strTjnr,string strTjnr1,string cfilter1,string calarm)
        {
            // Create some new rows and add them to the end of the table.
            int ilocal1;
            // Counts alarm records for one summary row. strTjnr and strTjnr1 are the row's key
            // labels, cfilter1 is the base filter, and calarm, when not blank, restricts the count
            // to records whose PreAlarm or Alarm equals that text. iSum receives the matching
            // total, iAlarm the pre-alarm hits and iError the alarm hits; nothing is written when
            // the total is zero.
            int ilocal2;
            // The base view applies cfilter1 and excludes deleted records.
            DataView pdr3 = new DataView(frmdata.dsrecords.dtAlarm, cfilter1," Datetime ", DataViewRowState.CurrentRows);
            int iFiles = pdr3.Count;
            DataRow r1;
            string cfilter2;
            DataRow r2;
            string cfilter4;
            string cfilter5;
            // Quotes are doubled for use inside expression string literals.
            string calarmq = calarm.Replace("'", "''");
            if(calarm.Trim().Length > 0)
            {
                // A length above 2 is the test for a non-empty base filter that needs an AND
                // joiner.
                if(cfilter1.Length >2)
                {
                    cfilter4=cfilter1+" AND [PreAlarm] = '"+calarmq+"'";
                    cfilter5=cfilter1+" AND [Alarm] = '"+calarmq+"'";
                    // With base filter A and text X this yields A AND ([PreAlarm] = 'X' OR
                    // [Alarm]= 'X'); without a base filter, the OR clause stands alone.
                    cfilter2=cfilter1+" AND ([PreAlarm] = '"+calarmq+"' OR [Alarm]= '";
                    cfilter2=cfilter2+calarmq+"')";
                }
                else
                {
                    cfilter4=cfilter1+" [PreAlarm] = '"+calarmq+"'";
                    cfilter5=cfilter1+" [Alarm] = '"+calarmq+"'";
                    cfilter2=cfilter1+"[PreAlarm] = '"+calarmq+"' OR [Alarm]= '";
                    cfilter2=cfilter2+calarmq+"'";
                }
                pdr3.RowFilter = cfilter2;
            }
            else if (cfilter1.Length >2)
            {
                // Without a text, pre-alarm hits and alarm hits are records whose respective code
                // is non-zero.
                cfilter4= cfilter1+" AND [PreAlarmCode]<>0 ";
                cfilter5= cfilter1+" AND [AlarmCode]<>0 ";
            }
            else
            {
                // cfilter1 is empty or too short here, so it adds nothing.
                cfilter4=" [PreAlarmCode] <> 0";
                cfilter5=cfilter1+" [AlarmCode]<>0";
            }
            // Recounted because the RowFilter may have changed above.
            iFiles = pdr3.Count;
            if(iFiles > 0)
            {
                // The same view is refiltered twice to take both counts; each expression carries
                // the base filter itself because setting RowFilter replaces the filter given to
                // the constructor.
                pdr3.RowFilter = cfilter4;
                ilocal1 = pdr3.Count;
                pdr3.RowFilter = cfilter5;
                ilocal2 = pdr3.Count;
                object []findTheseVals2 = new object[2];
                findTheseVals2[0] = strTjnr ;
                findTheseVals2[1] = strTjnr1 ;
                // Lookup by both key labels, e.g. (ctotal, empty) for the grand total row or
                // (error text, period) for a breakdown row.
                r2 = this.sumTable.Rows.Find(findTheseVals2);

                if(r2 != null)
                {
                    r2["iSum"]=iFiles;
                    r2["iAlarm"]=ilocal1;
                    r2["iError"]=ilocal2;
                    
                }
                else
                {
                    // A new row is added only for a label pair not yet present.
                    r1 = sumTable.NewRow();
                    r1["cTotal"]=strTjnr;
                    r1["cTotal1"]=strTjnr1;
                    r1["iSum"]=iFiles;
                    r1["iAlarm"]=ilocal1;
                    r1["iError"]=ilocal2;
                    sumTable.Rows.Add(r1);
                }
            }
        }

        /// <summary>
        /// Rebuilds the summary from the statistics settings under cFilter. checkBox2 enables the
        /// first grouping from comboBox3, checkBox5 enables the second from comboBox4, and each
        /// choice is matched by its localized text.
        /// </summary>
        private void button8_Click(object sender, System.EventArgs e)
        {
            sumTable.Rows.Clear();
            // Two groupings: the grand total row comes first, then rows keyed by both labels, so
            // both label columns are shown.
            if(checkBox2.Checked && checkBox5.Checked)
            {
                Column1.Width= 135;
                Column5.Width= 135;
                string cx1="";
                refgrid1(ctotal,cx1,cFilter,cx1);
                // Year, month or day first: with error second, totalRq mode 1 adds a row per
                // period followed by that period's per-error rows; with any other second choice,
                // only the period rows are added.
                if(comboBox3.Text.Equals(gettext("comboBox3_Items_0")))
                {
                    if(comboBox4.Text.Equals(gettext("comboBox3_Items_3")))
                    {
                        Column1.Width= 80;
                        Column5.Width= 190;
                        totalRq("y","",1, cFilter);
                    }
                    else
                    {
                        totalRq("y","",0, cFilter);
                    }
                }
                if(comboBox3.Text.Equals(gettext("comboBox3_Items_1")))
                {
                    if(comboBox4.Text.Equals(gettext("comboBox3_Items_3")))
                    {
                        Column1.Width= 80;
                        Column5.Width= 190;
                        totalRq("ym","",1, cFilter);
                    }
                    else
                    {
                        totalRq("ym","",0, cFilter);
                    }
                }
                if(comboBox3.Text.Equals(gettext("comboBox3_Items_2")) )
                {
                    if(comboBox4.Text.Equals(gettext("comboBox3_Items_3") ))
                    {
                        Column1.Width= 80;
                        Column5.Width= 190;
                        totalRq("ymd","",1, cFilter);
                    }
                    else
                    {
                        totalRq("ymd","",0, cFilter);
                    }
                }
                // Error first: totalalarm1 mode 2 gives each error a row followed by one row per
                // period in which it occurs; the trailing else adds plain per-error rows whenever
                // the second choice is not the day item.
                if(comboBox3.Text.Equals(gettext("comboBox3_Items_3") ))
                {
                    if(comboBox4.Text.Equals(gettext("comboBox3_Items_0")))
                    {
                        Column1.Width= 100;
                        Column5.Width= 170;
                        totalalarm1("y",2, cFilter);
                    }
                    else if(comboBox4.Text.Equals(gettext("comboBox3_Items_1")))
                    {
                        Column1.Width= 100;
                        Column5.Width= 170;
                        totalalarm1("ym",2, cFilter);
                    }
                    if(comboBox4.Text.Equals(gettext("comboBox3_Items_2")))
                    {
                        Column1.Width= 100;
                        Column5.Width= 170;
                        totalalarm1("ymd",2, cFilter);
                    }
                    else
                    {
                        totalalarm1("",0, cFilter);
                    }
                }
            }
            else if(checkBox2.Checked)
            {
                sumTable.Rows.Clear();
                Column1.Width= 200;
                Column5.Width= 0;
                if(comboBox3.Text.Equals(gettext("comboBox3_Items_0")))
                {
                        totalRq("y","",0, cFilter);
                }
                else if(comboBox3.Text.Equals(gettext("comboBox3_Items_1")))
                {
                        totalRq("ym","",0, cFilter);
                }
                else if(comboBox3.Text.Equals(gettext("comboBox3_Items_2")))
                {
                        totalRq("ymd","",0, cFilter);
                }
                else
                {
                    string cx1="";
                    refgrid1(ctotal,cx1,cFilter,cx1);
                    totalalarm1("",0, cFilter);
                }
            }
            else
            {
                sumTable.Rows.Clear();
                Column1.Width= 200;
                Column5.Width= 0;
                if(comboBox4.Text.Equals(gettext("comboBox3_Items_0")))
                {
                        totalRq("y","",0, cFilter);
                }
                else if(comboBox4.Text.Equals(gettext("comboBox3_Items_1")))
                {
                        totalRq("ym","",0, cFilter);
                }
                else if(comboBox4.Text.Equals(gettext("comboBox3_Items_2")))
                {
                        totalRq("ymd","",0, cFilter);
                }
                else
                {
                    string cx1="";
                    refgrid1(ctotal,cx1,cFilter,cx1);
                    totalalarm1("",0, cFilter);
                }
            }
        }

        /// <summary>
        /// Adds one summary row per error text in mcTemp2, each counted by refgrid1 with calarm set
        /// to that text. imode 0 keys the row (error, ctemp1); imode 1 keys it (empty,
        /// ctemp1-error) so it sits under a period row; imode 2 keys it (error, empty) and then
        /// asks totalRq for that error's per-period rows. Any other imode adds nothing.
        /// </summary>
        private void totalalarm1(string ctemp1,int imode, string cfilter1)
        {
            int ilocal1=0;
            while( ilocal1 < ieccount)
            {
                string errCode=Convert.ToString(mcTemp2[ilocal1]);

                if(imode==0)
                {
                    refgrid1(errCode,ctemp1,cfilter1,errCode);
                }
                else if(imode==1)
                {
                    refgrid1("",ctemp1+"-"+errCode,cfilter1,errCode);
                }
                else if(imode==2)
                {
                    refgrid1(errCode,"",cfilter1,errCode);
                    totalRq(ctemp1,errCode,2,cFilter);
                }
                ilocal1=ilocal1+1;
            }
        }

        /// <summary>
        /// Walks the distinct values of the period column named by cymd (y, ym or ymd) in Datetime
        /// order and adds rows through refgrid1. imode 0 adds a row keyed by the period; imode 1
        /// adds that row and then per-error rows under it through totalalarm1; imode 2 adds a row
        /// keyed (empty, cymd1-period) that counts only records whose PreAlarm or Alarm is cymd1.
        /// </summary>
        private void totalRq(string cymd, string cymd1, int imode, string cfilter1)
        {
            // The view starts from the form's cFilter; each pass narrows it to values after the
            // one just handled.
            DataView pdr1 = new DataView(frmdata.dsrecords.dtAlarm, cFilter," Datetime ", DataViewRowState.CurrentRows);
            if(pdr1.Count > 0)
            {
                do
                {
                    // A fresh enumerator each pass takes the first row of the sorted view, which
                    // holds the earliest remaining period value.
                    IEnumerator myEnumerator1 = pdr1.GetEnumerator();
                    myEnumerator1.MoveNext();
                    DataRowView dr1 = (DataRowView)myEnumerator1.Current;
                    string iTitle = Convert.ToString(dr1[cymd]);
                    string cfilter2="";

                    // Counts rows for this period only; e.g. with cymd ym and value V, the
                    // condition is ym = 'V', prefixed by the base filter when there is one.
                    string cfilter3= cymd + " = '"+iTitle+"'";
                    if(cfilter1.Length >2)
                    {
                        cfilter3=cfilter1+" AND "+cfilter3;
                    }
                    if(imode==0)
                    {
                        string cfilter4="";
                        refgrid1(iTitle,cfilter4,cfilter3,cfilter4);
                    }
                    else if(imode==1)
                    {
                        string cfilter4="";

                        refgrid1(iTitle,cfilter4,cfilter3,cfilter4);
                        totalalarm1(iTitle,1,cfilter3);
                    }
                    else if(imode==2)
                    {
                        refgrid1("",cymd1+"-"+iTitle,cfilter3,cymd1);
                    }
                    // Skips every row of the handled period. With values stored as yyyy, yyyyMM or
                    // yyyyMMdd strings, as button10_Click writes them, string order matches time
                    // order, so ym > 'V' leaves only later months. The loop ends when the view is
                    // empty.
                    cfilter2 = cymd + "> '"+iTitle+"'";
                    if(cfilter1.Length >2)
                    {
                        cfilter2=cfilter1+" AND "+cfilter2;
                    }
                    pdr1.RowFilter=cfilter2;
                }while(pdr1.Count > 0);
            }
        }

        /// <summary>
        /// Loads .alm record files whose directory and file names fall within the range set by the
        /// two pickers.
        /// </summary>
        private void button9_Click(object sender, System.EventArgs e)
        {
            int iYear;
            long lHms;
            int iMonth;
            string ctemp;
            System.IO.FileInfo[] files;
            string sFilename;
            string ctemp1;
            int iDir;
            int ixx;
            DirectoryInfo myDir1;
            DirectoryInfo[] myDir;
            string cymd;
            string cymd1;
            string cYM;
            string cYM1;
            string cHms;
            string cHms1;
            Int64 llHms;
            Int64 llHms1;
            int iDate;
            int iDate1;
            // From the start day written as yyyyMMdd, the directory bound is its first six digits
            // (yyyyMM) and the file bound is its yyMMdd part followed by six zeros; the end bound
            // uses six nines instead, so every file of the end day falls inside.
            cymd=dateTimePicker1.Value.Date.ToString("yyyyMMdd");
            cymd1=dateTimePicker2.Value.Date.ToString("yyyyMMdd");
            cYM=cymd.Substring(0,6);
            cYM1=cymd1.Substring(0,6);
            iDate=Convert.ToInt32(cYM);
            iDate1=Convert.ToInt32(cYM1);
            cHms=cymd.Substring(2,6)+"000000";
            cHms1=cymd1.Substring(2,6)+"999999";
            llHms=Convert.ToInt64(cHms);
            llHms1=Convert.ToInt64(cHms1);
            // Only the immediate subdirectories of gcurrentpath are searched.
            myDir= new DirectoryInfo(frmdata.gcurrentpath).GetDirectories();
            iYear=0;
            while(iYear < myDir.Length)
            {
                myDir1=myDir[iYear];
                ctemp1=myDir1.Name; 
                iDir=0;
                try 
                {
                    // A directory whose name is not a number stays 0 and falls outside the range.
                    iDir=Convert.ToInt32(ctemp1);
                }
                catch(Exception)
                {};

                if((iDir >=iDate ) && (iDir <=iDate1))
                {
                    files  = myDir1.GetFiles();
                    iMonth=0;
                    while(iMonth < files.Length)
                    {
                       sFilename=files[iMonth].Name;
                       ctemp=files[iMonth].FullName;

                       // The test accepts names whose first .alm occurrence forms the last four
                       // characters.
                       ixx=sFilename.IndexOf(".alm");
                        if(ixx== (sFilename.Length-4))
                        {
                            lHms=0;
                            try 
                            {
                                // The name before .alm must be a number; otherwise lHms stays 0
                                // and the file is skipped.
                                lHms=Convert.ToInt64(sFilename.Substring(0,ixx));
                            }
                            catch(Exception)
                            {};
                            if(lHms > 0)
                            {
                               if((lHms >=llHms) && (lHms <=llHms1))
                               {
                                    // Each matching file is handed to the owner; the summary is
                                    // not rebuilt here.
                                    frmdata.loadrecfile (ctemp);
                               }
                            }
                        }
                       iMonth++;
                    }
                }
                iYear++;

            }
        }

        /// <summary>
        /// Builds outTable inside outDataSet with five columns named by the localized grid headers
        /// for Datetime, PreAlarmCode, PreAlarm, AlarmCode and Alarm; the alarm ID is not included.
        /// </summary>
        private void defineOutDs()
        {
			// Set up columns for datatable
			outTable = new DataTable("AlarmRecord");
			myDataColumn1 = new DataColumn();
			myDataColumn1.DataType = System.Type.GetType("System.String");
			myDataColumn1.ColumnName = gettext("dataGridTextBoxColumn2_HeaderText");
			outTable.Columns.Add(myDataColumn1);
			
			myDataColumn2 = new DataColumn();
			myDataColumn2.DataType = System.Type.GetType("System.Int32");
			myDataColumn2.ColumnName = gettext("dataGridTextBoxColumn3_HeaderText");
			outTable.Columns.Add(myDataColumn2);

			myDataColumn3 = new DataColumn();
			myDataColumn3.DataType = System.Type.GetType("System.String");
			myDataColumn3.ColumnName = gettext("dataGridTextBoxColumn4_HeaderText");
			outTable.Columns.Add(myDataColumn3);

             myDataColumn4 = new DataColumn();
			myDataColumn4.DataType = System.Type.GetType("System.Int32");
			myDataColumn4.ColumnName = gettext("dataGridTextBoxColumn5_HeaderText");
			outTable.Columns.Add(myDataColumn4);

			myDataColumn5 = new DataColumn();
			myDataColumn5.DataType = System.Type.GetType("System.String");
			myDataColumn5.ColumnName = gettext("dataGridTextBoxColumn6_HeaderText");
			outTable.Columns.Add(myDataColumn5);
		
            outDataSet=new DataSet("AlarmRecords");
			// These dataset settings shape the root element that WriteXml produces.
			outDataSet.Namespace="Alarm Records";
			outDataSet.Prefix="Excel";

			outTable.Namespace="";
		    outDataSet.Tables.Add(outTable);

        }

        private void BackupAlarm()
		{
            // Writes the rows of the shared view dr, with its current filter and sort, to an XML
            // file chosen by the user.
            SaveFileDialog sd1 = new SaveFileDialog();
            sd1.InitialDirectory=frmdata.gcurrentpath;
            sd1.Filter = gettext("saveAlarmfile")+" (*.xml)|*.xml|All files (*.*)|*.*" ;
            sd1.FilterIndex = 1 ;
            sd1.RestoreDirectory = true ;
            sd1.DefaultExt ="xml";
			// The default name is the localized list caption plus a yyyyMMddHHmmss stamp.
			sd1.FileName=gettext("dataGrid1_CaptionText")+"_"+DateTime.Now.ToString("yyyyMMddHHmmss");
            if(sd1.ShowDialog()== DialogResult.OK )
            {
                string backFile;
                System.IO.Stream myStream1;
				// OpenFile creates or truncates the chosen file; the stream is closed at once, and
				// the file is rewritten below through a StreamWriter.
				myStream1 = sd1.OpenFile() ;
				if(myStream1 != null )
				{
					myStream1.Close();
					StreamWriter sw2;
					backFile=sd1.FileName;
					// Cleared so that rows from an earlier export or import are not written again.
					outTable.Rows.Clear();
					DataRow myRow2 ;
					IEnumerator myEnumerator1;
					DataRowView dr1;
					myEnumerator1 = dr.GetEnumerator();
					if(myEnumerator1.MoveNext() != false)
					{
						do
						{
							dr1 = (DataRowView)myEnumerator1.Current;
							myRow2 = outTable.NewRow();
							myRow2[myDataColumn1.ColumnName]=dr1["Datetime"];
							myRow2[myDataColumn2.ColumnName]=dr1["PreAlarmCode"];
							myRow2[myDataColumn3.ColumnName]=dr1["PreAlarm"];
							myRow2[myDataColumn4.ColumnName]=dr1["AlarmCode"];
							myRow2[myDataColumn5.ColumnName]=dr1["Alarm"];
							outTable.Rows.Add(myRow2);
						}while (myEnumerator1.MoveNext() != false);
					}
					outDataSet.AcceptChanges();
					sw2=new StreamWriter(backFile);
					outDataSet.WriteXml(sw2);
					sw2.Close();
					
				}
            }
        
 		}

        private void BackupTotal()
        {
            
            // Writes the summary rows to XML through a fresh table whose columns use the localized
            // summary headers, in the order label, second label, total, pre-alarm count, alarm
            // count.
            SaveFileDialog sd1 = new SaveFileDialog();
            sd1.InitialDirectory=frmdata.gcurrentpath;
            sd1.Filter = gettext("saveAlarmfile")+" (*.xml)|*.xml|All files (*.*)|*.*" ;
            sd1.FilterIndex = 1 ;
            sd1.RestoreDirectory = true ;
            sd1.DefaultExt ="xml";
			sd1.FileName=gettext("dataGrid2_CaptionText")+"_"+DateTime.Now.ToString("yyyyMMddHHmmss");
            if(sd1.ShowDialog()== DialogResult.OK )
            {
                string backFile;
                backFile=sd1.FileName;
                System.IO.Stream myStream1;
				myStream1 = sd1.OpenFile() ;
				if(myStream1 != null )
				{
					myStream1.Close();
					StreamWriter sw2;
					backFile=sd1.FileName;
					DataColumn dc1;
					dc1 = new DataColumn();
					dc1.DataType = System.Type.GetType("System.String");
					dc1.ColumnName = gettext("Column1_HeaderText");
					dc1.DefaultValue="";
					dc1.Caption="";
					DataColumn dc2;
					dc2 = new DataColumn();
					dc2.DataType = System.Type.GetType("System.String");
					dc2.ColumnName = gettext("Column5_HeaderText");
					dc2.DefaultValue="";
					dc2.Caption="";
					
					DataColumn dc3;
					dc3 = new DataColumn();
					dc3.DataType = System.Type.GetType("System.Int32");
					dc3.ColumnName = gettext("Column3_HeaderText");
					dc3.DefaultValue=0;
					dc3.Caption="";

					DataColumn dc4;
					dc4 = new DataColumn();
					dc4.DataType = System.Type.GetType("System.Int32");
					dc4.ColumnName = gettext("Column4_HeaderText");
					dc4.DefaultValue=0;
					dc4.Caption="";
					DataColumn dc5;
					dc5 = new DataColumn();
					dc5.DataType = System.Type.GetType("System.Int32");
					dc5.ColumnName = gettext("Column2_HeaderText");
					dc5.DefaultValue=0;
					dc5.Caption="";

					DataTable dTable1;
					dTable1 = new DataTable("sumTable");
					dTable1.Columns.Add(dc1);
					dTable1.Columns.Add(dc2);
					dTable1.Columns.Add(dc5);
					dTable1.Columns.Add(dc3);
					dTable1.Columns.Add(dc4);
					DataSet outDataSet1=new DataSet("AlarmTotal");
					outDataSet1.Namespace="Alarm Total";
					outDataSet1.Prefix="Excel";

					dTable1.Namespace="";
					outDataSet1.Tables.Add(dTable1);
					DataRow myRow2 ;
					IEnumerator myEnumerator1;
					DataRowView dr1;
					// Rows are copied in sumTable's order, which is the order in which the
					// statistics routines added them.
					myEnumerator1 = this.sumTable.DefaultView.GetEnumerator();
					if(myEnumerator1.MoveNext() != false)
					{
						do
						{
							dr1 = (DataRowView)myEnumerator1.Current;
							myRow2 = dTable1.NewRow();
							myRow2[dc1.ColumnName]=dr1["cTotal"];
							myRow2[dc2.ColumnName]=dr1["cTotal1"];
							myRow2[dc5.ColumnName]=dr1["iSum"];
							myRow2[dc3.ColumnName]=dr1["iAlarm"];
							myRow2[dc4.ColumnName]=dr1["iError"];
							dTable1.Rows.Add(myRow2);
						}while (myEnumerator1.MoveNext() != false);
					}
					outDataSet1.AcceptChanges();
					sw2=new StreamWriter(backFile);
					outDataSet1.WriteXml(sw2);
					sw2.Close();
					
				}
            }
        
        }


       /// <summary>
       /// Sets up fonts and pens for a page and reports that no further page follows, so the
       /// preview ends after this page; iPrintrow is reset when printing starts at page 1.
       /// </summary>
       private void printDoc1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
		{
			// Print each page of the report.
			ev.HasMorePages = false;
			int Left=ev.MarginBounds.Left; //Left margin of report
			int Top=ev.MarginBounds.Top; //Top margin of report
			int width=ev.MarginBounds.Width; //width of report
			int height=ev.MarginBounds.Height; //height of report
			int Right=ev.MarginBounds.Right; //Right margin of report
			int Bottom=ev.MarginBounds.Bottom; //Bottom margin of report
			
			Font headFont=new Font("宋体",20,FontStyle.Bold);
			Font NormalFont=new Font("宋体",12);
			Font OprationTextFont=new Font("宋体",12,FontStyle.Bold);
			Font OprationTextFont1=new Font("宋体",12,FontStyle.Italic);
			Font OprationTextFont12=new Font("宋体",12,FontStyle.Underline);
			Font OprationTextFont11=new Font("宋体",8.5f,FontStyle.Underline);
			Font OprationTextFont2=new Font("宋体",8.5f);
			Font printTextFont=new Font("黑体",18);
			Font NormalFont1=new Font("宋体",10);
			Pen Blackline=new Pen(Color.Black,0.5f);
			Pen Dotline=new Pen(Color.Black,0.5f);
			Pen Blackline1=new Pen(Color.Black,1.5f);
			Dotline.DashStyle=System.Drawing.Drawing2D.DashStyle.Dash;
  			
			if(iPrintpage==1)
				iPrintrow=0;
        }

        /// <summary>
        /// Same page setup for printDoc, which button3_Click previews.
        /// </summary>
        private void printDoc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
		{
			// Print each page of the report.
			ev.HasMorePages = false;
			int Left=ev.MarginBounds.Left; //Left margin of report
			int Top=ev.MarginBounds.Top; //Top margin of report
			int width=ev.MarginBounds.Width; //width of report
			int height=ev.MarginBounds.Height; //height of report
			int Right=ev.MarginBounds.Right; //Right margin of report
			int Bottom=ev.MarginBounds.Bottom; //Bottom margin of report
			
			Font headFont=new Font("宋体",20,FontStyle.Bold);
			Font NormalFont=new Font("宋体",12);
			Font OprationTextFont=new Font("宋体",12,FontStyle.Bold);
			Font OprationTextFont1=new Font("宋体",12,FontStyle.Italic);
			Font OprationTextFont12=new Font("宋体",12,FontStyle.Underline);
			Font OprationTextFont11=new Font("宋体",8.5f,FontStyle.Underline);
			Font OprationTextFont2=new Font("宋体",8.5f);
			Font printTextFont=new Font("黑体",18);
			Font NormalFont1=new Font("宋体",10);
			Pen Blackline=new Pen(Color.Black,0.5f);
			Pen Dotline=new Pen(Color.Black,0.5f);
			Pen Blackline1=new Pen(Color.Black,1.5f);
			Dotline.DashStyle=System.Drawing.Drawing2D.DashStyle.Dash;
  			
			if(iPrintpage==1)
				iPrintrow=0;
        }

        /// <summary>
        /// Imports an exported alarm XML file into dtAlarm, adding records or overwriting existing
        /// ones by timestamp.
        /// </summary>
        private void button10_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog sd1 = new OpenFileDialog();
            sd1.InitialDirectory=frmdata.gcurrentpath;
            sd1.RestoreDirectory = true ;
            sd1.DefaultExt ="xml";
            sd1.Filter = gettext("saveAlarmfile")+" (*.xml)|*.xml|All files (*.*)|*.*" ;
            sd1.FilterIndex = 1 ;
            sd1.Multiselect=false;
            if(sd1.ShowDialog()== DialogResult.OK )
            {
                string backFile;
                backFile=sd1.FileName;
                System.IO.Stream myStream1;
				myStream1 = sd1.OpenFile() ;
				if(myStream1 != null )
				{
					myStream1.Close();
                    outTable.Rows.Clear();
                    XmlReaderSettings xmlSettings = new XmlReaderSettings();
                    // DTD processing is prohibited and no resolver is set, so the reader fetches
                    // no external entities.
                    xmlSettings.DtdProcessing = DtdProcessing.Prohibit;
                    xmlSettings.XmlResolver = null;
                    using(XmlReader xmlReader = XmlReader.Create(backFile, xmlSettings))
                    {
                        // ReadXml loads rows into outTable through outDataSet; the columns are the
                        // ones defineOutDs created, so a file's fields are picked up only when
                        // their names match the current language texts.
                        outDataSet.ReadXml(xmlReader);
                    }

					DateTime tm1=new DateTime();
					DataRow[] myRows = outTable.Select();
					foreach(DataRow myRow  in myRows)
					{
						try 
						{
							// Rows whose time field cannot be converted are skipped.
							tm1 = Convert.ToDateTime(myRow[myDataColumn1.ColumnName]);
						}
						catch(Exception)
						{continue;};

						string cy;
						string ccy="";
						string cymd="";
						cy=tm1.ToString("yyyy");
						ccy=tm1.ToString("yyyyMM");
						cymd=tm1.ToString("yyyyMMdd");
						// Records are matched on their Datetime value through Rows.Find, so
						// importing the same file twice updates the same rows instead of
						// duplicating them.
						DataRow dr1=frmdata.dsrecords.dtAlarm.Rows.Find(tm1) ;
						if(dr1==null)
						{
							dr1= frmdata.dsrecords.dtAlarm.NewRow();
							dr1["Datetime"]=tm1;
							frmdata.dsrecords.dtAlarm.Rows.Add(dr1);
						}
						// The y, ym and ymd strings are filled from the timestamp because totalRq
						// groups by them.
						dr1["y"]= cy;
						dr1["ym"]=ccy;
						dr1["ymd"]=cymd;
						// Each field is copied only when its column exists and its type equals the
						// target column's type.
						if(outTable.Columns.Contains(myDataColumn2.ColumnName) && outTable.Columns[myDataColumn2.ColumnName].DataType.Equals(frmdata.dsrecords.dtAlarm.Columns["PreAlarmCode"].DataType))
						{
							dr1["PreAlarmCode"]=myRow[myDataColumn2.ColumnName];
						}
						if(outTable.Columns.Contains(myDataColumn4.ColumnName)&& outTable.Columns[myDataColumn4.ColumnName].DataType.Equals(frmdata.dsrecords.dtAlarm.Columns["AlarmCode"].DataType))
						{
							dr1["AlarmCode"]=myRow[myDataColumn4.ColumnName];
						}
						if(outTable.Columns.Contains(myDataColumn3.ColumnName)&& outTable.Columns[myDataColumn3.ColumnName].DataType.Equals(frmdata.dsrecords.dtAlarm.Columns["PreAlarm"].DataType))
						{
							dr1["PreAlarm"]=myRow[myDataColumn3.ColumnName];
						}
						if(outTable.Columns.Contains(myDataColumn5.ColumnName))
						{
							if( outTable.Columns[myDataColumn5.ColumnName].DataType.Equals(frmdata.dsrecords.dtAlarm.Columns["Alarm"].DataType))
							{
								dr1["Alarm"]=myRow[myDataColumn5.ColumnName];
							};
						}

					}
					// Commits all pending changes in the record dataset; the grid and the summary
					// are not refreshed here.
					frmdata.dsrecords.AcceptChanges();
                    
				}
            }
        }

        /// <summary>
        /// After confirmation, deletes the records matching cFilter; with an empty filter, Select
        /// returns every row, so all records are removed.
        /// </summary>
        private void button11_Click(object sender, System.EventArgs e)
        {
            frmMessageBox frmdlg=new frmMessageBox();
            frmdlg.label1.Text =frmdata.menulanguage.getText("TEXT_Clear_YN");
            if(frmdlg.ShowDialog()==DialogResult.OK)
            {
                DataRow[] drr1 = frmdata.dsrecords.dtAlarm.Select(cFilter);
                int ilocal1=0;
                if(ilocal1< drr1.Length)
                {
                    do
                    {
                        drr1[ilocal1].Delete();
                        ilocal1=ilocal1+1;
                    }while(ilocal1<drr1.Length);
                }
                // AcceptChanges removes the deleted rows from the table for good.
                frmdata.dsrecords.dtAlarm.AcceptChanges();
            }
            // The summary is rebuilt whether or not the deletion was confirmed.
            sumTable.Rows.Clear();
            string cx1="";
            refgrid1(ctotal,cx1,cFilter,cx1);
            Column1.Width=200;
            Column5.Width=0;
            totalalarm1("",0, cFilter);
        }

    }

}
