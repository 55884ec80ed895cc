/*
 * A Windows Forms window that browses, filters, counts, exports, imports and deletes alarm records
 * held in frmdata.dsrecords.dtAlarm1. On load, dataGrid1 is bound to that table's default view,
 * the error-code texts for the current controller type are collected, the labels are localized,
 * and the summary table (sumTable) and the XML exchange table (outTable) are built. The query
 * button turns the date and code check boxes into a RowFilter expression kept in cFilter. The
 * statistics button, the delete button and the record-loading button all reuse cFilter. refgrid1,
 * totalalarm1 and totalRq call one another to fill sumTable with count rows keyed by a pair of
 * label strings. frmdata must be assigned before the form loads, because the Load handler reads it
 * at once.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Drawing.Printing;

namespace Meter
{
	public class frmAlmRecList1 : System.Windows.Forms.Form
	{	
		/// <summary>
		/// Owner object that supplies the record and system datasets, the language texts, the
		/// record folder and the controller type. Every handler reads it, so it must be set before
		/// Load fires.
		/// </summary>
		public frmData frmdata;

		public dsSys dsSys1;

		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Summary grid; definegrid1 binds it to sumTable at run time.
		/// </summary>
		private System.Windows.Forms.DataGrid dataGrid2;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.ComboBox comboBox3;
        /// <summary>
        /// checkBox2 and checkBox5 turn on grouping by comboBox3 and by comboBox4 in button8_Click;
        /// with both checked the two groupings are nested.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBox5;
        private System.Windows.Forms.ComboBox comboBox4;
        private System.Windows.Forms.CheckBox checkBox2;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panel2;
		/// <summary>
		/// Record grid, bound in Load to the sorted default view of dtAlarm1; its table style maps
		/// "dtAlarm1" columns.
		/// </summary>
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Button button11;
		private System.Windows.Forms.GroupBox groupBox3;
        /// <summary>
        /// checkBox3 and checkBox4 restrict a query to the PreAlarm or Alarm text chosen in
        /// comboBox1 or comboBox2.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBox4;
        private System.Windows.Forms.ComboBox comboBox2;
		private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button button9;
		private System.Windows.Forms.CheckBox checkBox7;
		/// <summary>
		/// checkBox6 and checkBox7 turn on the lower and upper date bound taken from
		/// dateTimePicker1 and dateTimePicker2.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBox6;
		private System.Windows.Forms.DateTimePicker dateTimePicker2;
		private System.Windows.Forms.DateTimePicker dateTimePicker1;
		private System.Windows.Forms.Button button10;
		private System.Windows.Forms.Button button6;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn3;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn4;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn5;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn6;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn7;
		private System.Windows.Forms.Button button7;
		private System.Windows.Forms.Button button8;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Button button4;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
		private System.Drawing.Printing.PrintDocument printDoc;
		private System.Drawing.Printing.PrintDocument printDoc1;
		
		/// <summary>
		/// Both print buttons set this to 1 before preview; each page handler resets iPrintrow when
		/// it sees page 1.
		/// </summary>
		private int iPrintpage;
		private int iPrintrow;

		/// <summary>
		/// The default view of dtAlarm1 shown in dataGrid1. Its RowFilter is set by the query, and
		/// BackupAlarm exports exactly the rows it currently exposes, in Datetime order.
		/// </summary>
		private DataView dr;
		/// <summary>
		/// Filter expression from the last query, in DataView syntax. An empty string means all
		/// current rows. Statistics, record reloading and deletion all reuse it.
		/// </summary>
		private string cFilter;

		/// <summary>
		/// Localized error-code texts for the current controller type, ordered by iCode, with
		/// ieccount entries. The same array fills both code combo boxes and drives the per-code
		/// loop in totalalarm1. It stays null when no codes exist; the loop then runs zero times.
		/// </summary>
		private object[] mcTemp2;
		private int ieccount;
		/// <summary>
		/// Localized caption of the overall total row in sumTable.
		/// </summary>
		private string ctotal;
		/// <summary>
		/// Readable description of the active query conditions, built up by button6_Click.
		/// </summary>
		private string cbrowse;
		private string ctotalmode;
		
		/// <summary>
		/// Table style for dataGrid2. Column5 shows the second key column cTotal1; a width of 0
		/// hides it when only one grouping level is shown.
		/// </summary>
		private System.Windows.Forms.DataGridTableStyle ts1;
		private System.Windows.Forms.DataGridTextBoxColumn Column1;
		private System.Windows.Forms.DataGridTextBoxColumn Column2;
		private System.Windows.Forms.DataGridTextBoxColumn Column3;
		private System.Windows.Forms.DataGridTextBoxColumn Column4;
		private System.Windows.Forms.DataGridTextBoxColumn Column5;

		/// <summary>
		/// Summary rows. Its primary key (cTotal, cTotal1) lets refgrid1 find and overwrite an
		/// existing row instead of adding a duplicate.
		/// </summary>
		private DataTable sumTable;
		/// <summary>
		/// outTable, outDataSet and the myDataColumn fields form the XML schema shared by
		/// BackupAlarm and the import button. Their column names come from the language texts.
		/// </summary>
		private DataTable  outTable;
		private DataSet outDataSet;
		private DataColumn  myDataColumn1;
		private DataColumn  myDataColumn2;
		private DataColumn  myDataColumn3;
		private DataColumn  myDataColumn4;
		private DataColumn  myDataColumn5;


		public frmAlmRecList1()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here. The print objects created in Load are
			// not placed in it.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAlmRecList1));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.panel1 = new System.Windows.Forms.Panel();
			this.dataGrid2 = new System.Windows.Forms.DataGrid();
			this.panel4 = new System.Windows.Forms.Panel();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.comboBox3 = new System.Windows.Forms.ComboBox();
			this.checkBox5 = new System.Windows.Forms.CheckBox();
			this.comboBox4 = new System.Windows.Forms.ComboBox();
			this.checkBox2 = new System.Windows.Forms.CheckBox();
			this.button8 = new System.Windows.Forms.Button();
			this.button7 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panel2 = new System.Windows.Forms.Panel();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn7 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn4 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn5 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn6 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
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
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			this.imageList1.Images.SetKeyName(3, "");
			this.imageList1.Images.SetKeyName(4, "");
			this.imageList1.Images.SetKeyName(5, "");
			this.imageList1.Images.SetKeyName(6, "");
			this.imageList1.Images.SetKeyName(7, "");
			this.imageList1.Images.SetKeyName(8, "");
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.dataGrid2);
			this.panel1.Controls.Add(this.panel4);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 342);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(892, 200);
			this.panel1.TabIndex = 3;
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
			this.dataGrid2.Size = new System.Drawing.Size(700, 200);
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
			this.panel4.Location = new System.Drawing.Point(700, 0);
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
			this.button8.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
			this.splitter1.Size = new System.Drawing.Size(892, 3);
			this.splitter1.TabIndex = 4;
			this.splitter1.TabStop = false;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.dataGrid1);
			this.panel2.Controls.Add(this.panel3);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(892, 342);
			this.panel2.TabIndex = 5;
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
			this.dataGrid1.Size = new System.Drawing.Size(700, 342);
			this.dataGrid1.TabIndex = 1;
			this.dataGrid1.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																								  this.dataGridTableStyle1});
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.DataGrid = this.dataGrid1;
			this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																												  this.dataGridTextBoxColumn1,
																												  this.dataGridTextBoxColumn7,
																												  this.dataGridTextBoxColumn3,
																												  this.dataGridTextBoxColumn4,
																												  this.dataGridTextBoxColumn5,
																												  this.dataGridTextBoxColumn6,
																												  this.dataGridTextBoxColumn2});
			this.dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle1.MappingName = "dtAlarm1";
			// 
			// dataGridTextBoxColumn1
			// 
			this.dataGridTextBoxColumn1.Format = "";
			this.dataGridTextBoxColumn1.FormatInfo = null;
			this.dataGridTextBoxColumn1.HeaderText = "No.";
			this.dataGridTextBoxColumn1.MappingName = "iNo";
			this.dataGridTextBoxColumn1.Width = 60;
			// 
			// dataGridTextBoxColumn7
			// 
			this.dataGridTextBoxColumn7.Format = "";
			this.dataGridTextBoxColumn7.FormatInfo = null;
			this.dataGridTextBoxColumn7.HeaderText = "运行时间";
			this.dataGridTextBoxColumn7.MappingName = "alarmID";
			this.dataGridTextBoxColumn7.Width = 75;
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
			// dataGridTextBoxColumn2
			// 
			this.dataGridTextBoxColumn2.Format = "G";
			this.dataGridTextBoxColumn2.FormatInfo = null;
			this.dataGridTextBoxColumn2.HeaderText = "Datetime";
			this.dataGridTextBoxColumn2.MappingName = "Datetime";
			this.dataGridTextBoxColumn2.Width = 130;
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
			this.panel3.Location = new System.Drawing.Point(700, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(192, 342);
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
			this.button6.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
			// frmAlmRecList1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(892, 542);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Name = "frmAlmRecList1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "frmAlmRecList1";
			this.Load += new System.EventHandler(this.frmAlmRecList1_Load);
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
		/// The steps run in a fixed order. The view is bound first, then the code list is built,
		/// because totalalarm1 needs mcTemp2 and ieccount. definegrid1 must run before refgrid1
		/// because it creates sumTable. defineOutDs runs last and must finish before any export or
		/// import.
		/// </summary>
		private void frmAlmRecList1_Load(object sender, System.EventArgs e)
		{
			// Both print buttons start disabled, so the preview handlers are reached only if
			// something else enables them.
			this.button2.Enabled = false;
			this.button3.Enabled = false;

			// The local dr hides the field of the same name. It is copied into this.dr so the
			// query and export handlers use the same view that the grid shows.
			DataView dr = frmdata.dsrecords.dtAlarm1.DefaultView;
			this.dr = dr;
			dr.Sort = "Datetime";
			// CurrentRows hides rows that are marked deleted but not yet accepted.
			dr.RowStateFilter = DataViewRowState.CurrentRows;
			this.dataGrid1.DataSource = dr;

			//check if error code exist ,build drop list
			Object cTemp;
			string cSql;
			// Only error codes whose controller_type equals frmdata.controller_type are offered.
			// The view sorts them by iCode, so the combo order follows the code numbers.
			cSql = "controller_type = '" + frmdata.controller_type + "'";
			DataView dr1 = new DataView(frmdata.dssys.dtErrorCode,cSql," iCode ",DataViewRowState.CurrentRows);
			ieccount = dr1.Count;
			comboBox1.Items.Clear();
			comboBox2.Items.Clear();
			int j =  ieccount;
			if (j>0)
			{
				mcTemp2 = new object[j];
				IEnumerator myEnum = dr1.GetEnumerator();
				int i = 0;
				while (myEnum.MoveNext())
				{
					DataRowView row = (DataRowView) myEnum.Current;
					// Each code number is turned into display text through the key "dtErrorCode_"
					// plus the code. Queries and counts later compare that text with the PreAlarm
					// and Alarm columns.
					mcTemp2[i] = frmdata.menulanguage.getTypeText("dtErrorCode_" + Convert.ToString( row["iCode"])) ;
					i++;
				}
				comboBox1.Items.AddRange(mcTemp2);
				comboBox2.Items.AddRange(mcTemp2);
			}
		
			
			// The combos are cleared after they are filled, so no code is preselected and an
			// unchanged combo adds no condition to a query.
			comboBox1.Text = "";
			comboBox2.Text = "";

	
			// Language 
			this.Text = frmdata.menulanguage.getText("frmAlmRecList_Text");
			this.dataGrid1.CaptionText = frmdata.menulanguage.getText("frmAlmRecList_dataGrid1_CaptionText");
			this.dataGrid2.CaptionText = frmdata.menulanguage.getText("frmAlmRecList_dataGrid2_CaptionText");
			this.button1.Text = frmdata.menulanguage.getText("frmAlmRecList_button1_Text");
			this.button2.Text = frmdata.menulanguage.getText("TEXT_btnPrn_Text");
			this.button3.Text = frmdata.menulanguage.getText("TEXT_btnPrn_Text");
			this.button4.Text = frmdata.menulanguage.getText("frmAlmRecList_button1_Text");
			this.button5.Text = frmdata.menulanguage.getText("frmAlmRecList_button5_Text");
			this.button6.Text = frmdata.menulanguage.getText("frmAlmRecList_button6_Text");
			this.button7.Text = frmdata.menulanguage.getText("frmAlmRecList_button7_Text");
			this.button8.Text = frmdata.menulanguage.getText("frmAlmRecList_button8_Text");
			this.button9.Text = frmdata.menulanguage.getText("frmAlmRecList_button9_Text");
			this.button10.Text = frmdata.menulanguage.getText("frmAlmRecList_button10_Text");
			this.button11.Text = frmdata.menulanguage.getText("TEXT_Delete");
			this.groupBox1.Text = frmdata.menulanguage.getText("frmAlmRecList_groupBox1_Text");
			this.groupBox2.Text = frmdata.menulanguage.getText("frmAlmRecList_groupBox2_Text");
			this.groupBox3.Text = frmdata.menulanguage.getText("frmAlmRecList_groupBox3_Text");
			this.groupBox4.Text = frmdata.menulanguage.getText("frmAlmRecList_groupBox4_Text");
			this.dataGridTextBoxColumn1.HeaderText = frmdata.menulanguage.getText("frmAlmRecList_dataGridTextBoxColumn1_HeaderText");
			this.dataGridTextBoxColumn2.HeaderText = frmdata.menulanguage.getText("frmAlmRecList1_dataGridTextBoxColumn2_HeaderText");
			this.dataGridTextBoxColumn3.HeaderText = frmdata.menulanguage.getText("frmAlmRecList_dataGridTextBoxColumn3_HeaderText");
			this.dataGridTextBoxColumn4.HeaderText = frmdata.menulanguage.getText("frmAlmRecList_dataGridTextBoxColumn4_HeaderText");
			this.dataGridTextBoxColumn5.HeaderText = frmdata.menulanguage.getText("frmAlmRecList_dataGridTextBoxColumn5_HeaderText");
			this.dataGridTextBoxColumn6.HeaderText = frmdata.menulanguage.getText("frmAlmRecList_dataGridTextBoxColumn6_HeaderText");
			this.dataGridTextBoxColumn7.HeaderText = frmdata.menulanguage.getText("frmAlmRecList1_dataGridTextBoxColumn7_HeaderText");

			// The grouping combos get four localized entries. button8_Click maps entries 0, 1 and
			// 2 to the y, ym and ymd columns, and entry 3 to per-code grouping. The designer's six
			// items are replaced here.
			object[] mcTemp1;
			mcTemp1 = new object[4];
			mcTemp1[0] = frmdata.menulanguage.getText("frmAlmRecList_comboBox3_Items_0");
			mcTemp1[1] = frmdata.menulanguage.getText("frmAlmRecList_comboBox3_Items_1");
			mcTemp1[2] = frmdata.menulanguage.getText("frmAlmRecList_comboBox3_Items_2");
			mcTemp1[3] = frmdata.menulanguage.getText("frmAlmRecList_comboBox3_Items_3");
			comboBox3.Items.Clear();
			comboBox3.Items.AddRange(mcTemp1);
            comboBox4.Items.Clear();
			comboBox4.Items.AddRange(mcTemp1);
			// The defaults pair day grouping in comboBox3 with per-code grouping in comboBox4.
			comboBox3.Text = frmdata.menulanguage.getText("frmAlmRecList_comboBox3_Items_2");
            comboBox4.Text = frmdata.menulanguage.getText("frmAlmRecList_comboBox3_Items_3");
            ctotal = frmdata.menulanguage.getText("frmAlmRecList_total");
            // The print document and preview dialog are created here rather than in the designer,
            // so the PrintPage handlers are attached only after Load has run.
            printDoc =new System.Drawing.Printing.PrintDocument();
            printPreviewDialog1 =new System.Windows.Forms.PrintPreviewDialog();
            printDoc1 =new System.Drawing.Printing.PrintDocument();
			// 
			// printDoc
			// 
			this.printDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDoc_PrintPage);
			// 
			// printPreviewDialog1
			// 
			this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
			this.printPreviewDialog1.Enabled = true;
			this.printPreviewDialog1.Location = new System.Drawing.Point(330, 9);
			this.printPreviewDialog1.MinimumSize = new System.Drawing.Size(375, 250);
			this.printPreviewDialog1.Name = "printPreviewDialog1";
			this.printPreviewDialog1.TransparencyKey = System.Drawing.Color.Empty;
			this.printPreviewDialog1.Visible = false;
			this.printDoc1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDoc1_PrintPage);
			// 初始化
			cFilter = "";
			
			// Initial summary with no filter. refgrid1 with empty key and empty code adds the
			// overall row. totalalarm1 in mode 0 then adds one row per code, labelled with the
			// code text. The widths give the whole label area to the first key column.
			definegrid1();
			string strTjnr=""; 
			refgrid1(ctotal,strTjnr,cFilter,strTjnr);
			Column1.Width = 200;
			Column5.Width = 0;
			totalalarm1("",0,cFilter);
			defineOutDs();
		}

		/// <summary>
		/// Builds the language key from the form's Name, an underscore and cname, then looks it up
		/// through menulanguage.
		/// </summary>
		private string gettext1(string cname)
		{
			return frmdata.menulanguage.getText(this.Name + "_" + cname);
		}
	
		/// <summary>
		/// Copies the rows visible in dr into outTable under localized column names and writes
		/// outDataSet as XML. alarmID and iNo keep fixed names, so an import can match rows again.
		/// </summary>
		private void BackupAlarm()
		{
			// 打开文件
			SaveFileDialog saveFileDialog1 = new SaveFileDialog();
			saveFileDialog1.InitialDirectory=frmdata.gcurrentpath;
			saveFileDialog1.Filter=frmdata.menulanguage.getText("frmAlmRecList_saveAlarmfile")+" (*.xml)|*.xml|All files (*.*)|*.*";
			saveFileDialog1.FilterIndex = 1 ;
			saveFileDialog1.RestoreDirectory=true;
			saveFileDialog1.DefaultExt="xml";
			saveFileDialog1.FileName = frmdata.menulanguage.getText("frmAlmRecList_dataGrid1_CaptionText")+"_"+System.DateTime.Now.ToString("yyyyMMddHHmmss");
			if (saveFileDialog1.ShowDialog()==DialogResult.OK)
			{
				// OpenFile creates or truncates the chosen file, and the stream is closed at once.
				// The StreamWriter below then reopens the file by name to write the XML.
				Stream mFile = saveFileDialog1.OpenFile();
				if (mFile!=null)
				{
					mFile.Close();
					String cfilelink; 
					cfilelink =saveFileDialog1.FileName;
					// Rows from an earlier export or import are cleared first; without this they
					// would be written again.
					outTable.Rows.Clear();
					DataRow drout;
					IEnumerator myEnum = dr.GetEnumerator();
					while (myEnum.MoveNext())
					{
						DataRowView row = (DataRowView) myEnum.Current;
						drout = outTable.NewRow();
						drout[myDataColumn1.ColumnName] = row["Datetime"];
						drout[myDataColumn2.ColumnName] = row["PreAlarmCode"];
						drout[myDataColumn3.ColumnName] = row["PreAlarm"];
						drout[myDataColumn4.ColumnName] = row["AlarmCode"];
						drout[myDataColumn5.ColumnName] = row["Alarm"];
						drout["alarmID"] = row["alarmID"];
						drout["iNo"] = row["iNo"];
						outTable.Rows.Add(drout);
					}
					// AcceptChanges runs before WriteXml, so the rows are written as unchanged
					// data rather than as pending insertions.
					outDataSet.AcceptChanges();
					StreamWriter toFile = new StreamWriter(cfilelink);
					outDataSet.WriteXml(toFile);
					toFile.Close();
				}
			} 
		}

		/// <summary>
		/// Writes the current summary to XML. A fresh table is built on each call, with localized
		/// column names in the same order as sumTable: the two keys, the total, the PreAlarm count
		/// and the Alarm count.
		/// </summary>
		private void BackupTotal()
		{
			// 打开文件
			SaveFileDialog saveFileDialog1 = new SaveFileDialog();
			saveFileDialog1.InitialDirectory=frmdata.gcurrentpath;
			saveFileDialog1.Filter=frmdata.menulanguage.getText("frmAlmRecList_saveAlarmfile")+" (*.xml)|*.xml|All files (*.*)|*.*";
			saveFileDialog1.FilterIndex = 1 ;
			saveFileDialog1.RestoreDirectory=true;
			saveFileDialog1.DefaultExt="xml";
		    saveFileDialog1.FileName = frmdata.menulanguage.getText("frmAlmRecList_dataGrid2_CaptionText")+"_"+System.DateTime.Now.ToString("yyyyMMddHHmmss");
			if (saveFileDialog1.ShowDialog()==DialogResult.OK)
			{
				Stream mFile = saveFileDialog1.OpenFile();
				if (mFile!=null)
				{
					mFile.Close();
					String cfilelink; 
					cfilelink =saveFileDialog1.FileName;
                    
					DataTable sumTable2;

					sumTable2 = new DataTable("sumTable");


					DataColumn dt2crTotal1 = new DataColumn();
					dt2crTotal1.DataType = System.Type.GetType("System.String");
					dt2crTotal1.ColumnName = frmdata.menulanguage.getText("frmAlmRecList_Column1_HeaderText");
					dt2crTotal1.DefaultValue = "";
					dt2crTotal1.Caption = "";

					DataColumn dt2crTotal2 = new DataColumn();
					dt2crTotal2.DataType = System.Type.GetType("System.String");
					dt2crTotal2.ColumnName = frmdata.menulanguage.getText("frmAlmRecList_Column5_HeaderText");
					dt2crTotal2.DefaultValue = "";
					dt2crTotal2.Caption = "";

					DataColumn iAlarm1 = new DataColumn();
					iAlarm1.DataType = System.Type.GetType("System.Int32");
					iAlarm1.ColumnName = frmdata.menulanguage.getText("frmAlmRecList_Column3_HeaderText");
					iAlarm1.DefaultValue = 0;
					iAlarm1.Caption = "";

					DataColumn iError1 = new DataColumn();
					iError1.DataType = System.Type.GetType("System.Int32");
					iError1.ColumnName = frmdata.menulanguage.getText("frmAlmRecList_Column4_HeaderText");
					iError1.DefaultValue = 0;
					iError1.Caption = "";

					DataColumn iSum1 = new DataColumn();
					iSum1.DataType = System.Type.GetType("System.Int32");
					iSum1.ColumnName = frmdata.menulanguage.getText("frmAlmRecList_Column2_HeaderText");
					iSum1.DefaultValue = 0;
					iSum1.Caption = "";

					// Add columns to table
					sumTable2.Columns.Add(dt2crTotal1);
					sumTable2.Columns.Add(dt2crTotal2);
					sumTable2.Columns.Add(iSum1);
					sumTable2.Columns.Add(iAlarm1);
					sumTable2.Columns.Add(iError1);

					DataSet dataSet1 = new DataSet("AlarmTotal");

					dataSet1.Namespace="Alarm Total";
					dataSet1.Prefix = "Excel";
					sumTable2.Namespace = "";
					dataSet1.Tables.Add(sumTable2);

					DataRowView row;
					DataRow drout;
					// Rows are read through sumTable's default view. No sort is set on that view,
					// so the file keeps the order in which the statistics routines added the rows.
					IEnumerator myEnum = this.sumTable.DefaultView.GetEnumerator();
					while (myEnum.MoveNext())
					{
						row = (DataRowView) myEnum.Current;
						drout = sumTable2.NewRow();
						drout[dt2crTotal1.ColumnName] = row["cTotal"];
						drout[dt2crTotal2.ColumnName] = row["cTotal1"];
						drout[iSum1.ColumnName] = row["iSum"];
						drout[iAlarm1.ColumnName] = row["iAlarm"];
						drout[iError1.ColumnName] = row["iError"];
						sumTable2.Rows.Add(drout);
					}

					dataSet1.AcceptChanges();

					StreamWriter toFile = new StreamWriter(cfilelink);
					dataSet1.WriteXml(toFile);
					toFile.Close();

				}
			} 
		}


		/// <summary>
		/// Page handler for the record-list preview. It ends the document after one page. On the
		/// first page it resets the row cursor iPrintrow.
		/// </summary>
		private void printDoc1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
		{
 
			ev.HasMorePages = false ;
    
			float linesPerPage = 0;
			float leftMargin = ev.MarginBounds.Left;
			float topMargin = ev.MarginBounds.Top;
			float pagewidth = ev.MarginBounds.Width ;    // Width of printable area
			float pageheight = ev.MarginBounds.Height ;  // Height of printable area
			float rightbound = ev.MarginBounds.Right ;
			float bottombound = ev.MarginBounds.Bottom ;
      
			Font printFont0 = new Font("宋体", 20,FontStyle.Bold );
			Font printFont10 = new Font("宋体", 12);
			Font printFont11 = new Font("宋体", 12,FontStyle.Bold );
			Font printFont12 = new Font("宋体", 12,FontStyle.Italic);
			Font printFont13 = new Font("宋体", 12,FontStyle.Underline);
			Font printFont20 = new Font("宋体", 8.5f,FontStyle.Underline );
			Font printFont21 = new Font("宋体", 8.5f);
			Font printFont01 = new Font("黑体", 18);
			Font printFont02 = new Font("宋体", 10);

			//画笔
			Pen myPenThin = new Pen (Color.Black,0.5F);
			Pen myPenDash1 =new Pen ( Color.Black, 0.5F);
			Pen myPenThick = new Pen (Color.Black,1.5F);
			myPenDash1.DashStyle =System.Drawing. Drawing2D.DashStyle.Dash;
      
			if (iPrintpage == 1)
			{
				iPrintrow = 0;
			}
		}

		/// <summary>
		/// Page handler for the summary preview. It works like printDoc1_PrintPage: one page, with
		/// iPrintrow reset on page 1.
		/// </summary>
		private void printDoc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
		{
			ev.HasMorePages = false ;
    
			float linesPerPage = 0;
			float leftMargin = ev.MarginBounds.Left;
			float topMargin = ev.MarginBounds.Top;
			float pagewidth = ev.MarginBounds.Width ;    // Width of printable area
			float pageheight = ev.MarginBounds.Height ;  // Height of printable area
			float rightbound = ev.MarginBounds.Right ;
			float bottombound = ev.MarginBounds.Bottom ;
      
			Font printFont0 = new Font("宋体", 20,FontStyle.Bold );
			Font printFont10 = new Font("宋体", 12);
			Font printFont11 = new Font("宋体", 12,FontStyle.Bold );
			Font printFont12 = new Font("宋体", 12,FontStyle.Italic);
			Font printFont13 = new Font("宋体", 12,FontStyle.Underline);
			Font printFont20 = new Font("宋体", 8.5f,FontStyle.Underline );
			Font printFont21 = new Font("宋体", 8.5f);
			Font printFont01 = new Font("黑体", 18);
			Font printFont02 = new Font("宋体", 10);

			//画笔
			Pen myPenThin = new Pen (Color.Black,0.5F);
			Pen myPenDash1 =new Pen ( Color.Black, 0.5F);
			Pen myPenThick = new Pen (Color.Black,1.5F);
			myPenDash1.DashStyle =System.Drawing. Drawing2D.DashStyle.Dash;
      
			if (iPrintpage == 1)
			{
				iPrintrow = 0;
			}
		}



		/// <summary>
		/// Exports the filtered record list.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			BackupAlarm();
		}

		/// <summary>
		/// Shows the record-list print preview. The dialog is first sized to the bounds of the
		/// screen it is on, then centred. For example, on a 1920x1080 screen the size becomes
		/// 1920x1080 and the location becomes (1920/2 - 960, 1080/2 - 540) = (0, 0).
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			// print out
			iPrintpage = 1;
			printPreviewDialog1.Document = printDoc1;

			printPreviewDialog1.Width =  System.Windows.Forms.Screen.GetBounds(printPreviewDialog1).Width;
			printPreviewDialog1.Height =  System.Windows.Forms.Screen.GetBounds(printPreviewDialog1).Height;
			System.Drawing.Rectangle r;
			r = System.Windows.Forms.Screen.GetBounds(printPreviewDialog1);
			System.Drawing.Rectangle r1 ;
			r1 = System.Windows.Forms.Screen.GetBounds(printPreviewDialog1);
			int high = printPreviewDialog1.Height / 2 ;
			int width = printPreviewDialog1.Width / 2 ;
			printPreviewDialog1.SetBounds(r1.Width /2 - width,
				r.Height /2 - high,
				printPreviewDialog1.Width,
				printPreviewDialog1.Height,
				BoundsSpecified.Location);

			// This form is hidden while the modal preview is open and shown again when the preview
			// closes.
			this.Visible = false ;
			printPreviewDialog1.Visible = false ;

			printPreviewDialog1.ShowDialog();

			this.Visible = true ;
			printPreviewDialog1.Visible = false ;
		
		}

		/// <summary>
		/// Exports the summary table.
		/// </summary>
		private void button4_Click(object sender, System.EventArgs e)
		{
			BackupTotal();
		}

		/// <summary>
		/// Same preview sequence as button2_Click, but for the summary document printDoc.
		/// </summary>
		private void button3_Click(object sender, System.EventArgs e)
		{
			// print out
			iPrintpage = 1;
			printPreviewDialog1.Document = printDoc;
			printPreviewDialog1.Width =  System.Windows.Forms.Screen.GetBounds(printPreviewDialog1).Width;
			printPreviewDialog1.Height =  System.Windows.Forms.Screen.GetBounds(printPreviewDialog1).Height;
			System.Drawing.Rectangle r;
			r = System.Windows.Forms.Screen.GetBounds(printPreviewDialog1);
			System.Drawing.Rectangle r1 ;
			r1 = System.Windows.Forms.Screen.GetBounds(printPreviewDialog1);
			int high = printPreviewDialog1.Height / 2 ;
			int width = printPreviewDialog1.Width / 2 ;
			printPreviewDialog1.SetBounds(r1.Width /2 - width,
				r.Height /2 - high,
				printPreviewDialog1.Width,
				printPreviewDialog1.Height,
				BoundsSpecified.Location);

			this.Visible = false ;
			printPreviewDialog1.Visible = false ;

			printPreviewDialog1.ShowDialog();

			this.Visible = true ;
			printPreviewDialog1.Visible = false ;
		}

		/// <summary>
		/// frmdata.loadrec(1) loads a record file. Only when it returns 1 is the summary rebuilt:
		/// it is cleared, then the overall and per-code rows are recomputed under the current
		/// cFilter.
		/// </summary>
		private void button5_Click(object sender, System.EventArgs e)
		{
			//打开历史记录 1
			if (frmdata.loadrec(1) == 1)
			{
                this.sumTable.Rows.Clear();
                string strTjnr="";
                refgrid1(ctotal, strTjnr, cFilter, strTjnr);
                Column1.Width = 200;
                Column5.Width = 0;
                totalalarm1("", 0, cFilter);
			}
		}

		/// <summary>
		/// Builds cFilter from the ticked conditions, joined with AND, and applies it to the grid's
		/// view. The summary is then rebuilt the same way as on load.
		/// </summary>
		private void button6_Click(object sender, System.EventArgs e)
		{
			cFilter = "";
			string cdatetimefrom;
			string cdatetimeto;
			if (checkBox6.Checked)
			{
				// Date literals between # signs in a DataView filter are read in invariant
				// MM/dd/yyyy form, so the date is formatted with InvariantCulture. Only the date
				// part is used, so the lower bound starts at midnight of the chosen day.
				cdatetimeto = System.Convert.ToDateTime(this.dateTimePicker1.Value).Date.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
				cFilter = "[Datetime]" + ">=#" + cdatetimeto + "#";
				cbrowse = frmdata.menulanguage.getText("frmAlmRecList_groupBox1_Text") + ">="+System.Convert.ToDateTime(this.dateTimePicker1.Value).Date.ToString() +" ; ";
			}
			if (checkBox7.Checked)
			{
				if (cFilter.Length > 0)
				{
					cFilter = cFilter + " AND ";
				}
				// The upper bound is the next day's midnight, tested with a strict <. Records at
				// any time on the chosen end day are therefore included. Choosing day D gives
				// [Datetime] < #D+1#.
				cdatetimeto =  System.Convert.ToDateTime(this.dateTimePicker2.Value).AddDays(1).Date.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
				cFilter = cFilter + "[Datetime]" + "<#" + cdatetimeto + "#";
				cdatetimeto =  System.Convert.ToDateTime(this.dateTimePicker2.Value).Date.ToString();
				cbrowse =  cbrowse + frmdata.menulanguage.getText("frmAlmRecList_groupBox1_Text") + "<="+System.Convert.ToDateTime(this.dateTimePicker2.Value).Date.ToString() ;
				cbrowse =  cbrowse + " ; ";
			}
			if (checkBox3.Checked)
			{
                cdatetimefrom = this.comboBox1.Text.Trim();
                if (cdatetimefrom.Length > 0)
				{
					if (cFilter.Length > 0)
					{
						cFilter = cFilter + " AND ";
					}
					// Single quotes in the chosen text are doubled so they cannot end the string
					// literal. A text a'b becomes 'a''b'. The comparison is against the display
					// text in PreAlarm, not a numeric code.
					cFilter = cFilter + "[PreAlarm] ="+"'"+cdatetimefrom.Replace("'", "''")+"'";
					cbrowse = cbrowse + this.checkBox3.Text + "=" + cdatetimefrom;
					cbrowse = cbrowse + " ; ";
				}
			}

			if (checkBox4.Checked)
			{
                cdatetimefrom = this.comboBox2.Text.Trim();
				if (cdatetimefrom.Length > 0)
				{
					if (cFilter.Length > 0)
					{
						cFilter = cFilter + " AND ";
					}
					// The same quoting rule applies to the Alarm text condition.
					cFilter = cFilter + "[Alarm] ="+"'"+cdatetimefrom.Replace("'", "''")+"'";
					cbrowse = cbrowse + this.checkBox4.Text + "=" + cdatetimefrom;
					cbrowse = cbrowse + " ; ";
				}
			}
			
			//把cCondion 传DataView dr; 以过滤记录数
			dr.RowFilter = cFilter;
			// The old summary rows are removed so that rows for groups the new filter excludes do
			// not remain.
			this.sumTable.Rows.Clear();
			string strTjnr="";
			refgrid1(ctotal,strTjnr,cFilter,strTjnr);

			Column1.Width = 200;
			Column5.Width = 0;
			totalalarm1("",0,cFilter);
			
		}

		/// <summary>
		/// Closes the window.
		/// </summary>
		private void button7_Click(object sender, System.EventArgs e)
		{
			// 关闭
			Close() ;
		}

		/// <summary>
		/// Creates sumTable with two string key columns and three Int32 counts, all defaulting to
		/// "" or 0. The table is bound to dataGrid2 through its own DataSet, and the table style is
		/// added.
		/// </summary>
		private void definegrid1()
		{
			sumTable = new DataTable("sumTable");

			// 创建主键值列
			DataColumn dtcrTotal = new DataColumn();
			dtcrTotal.DataType = System.Type.GetType("System.String");
			dtcrTotal.ColumnName = "cTotal";
			dtcrTotal.DefaultValue = "";
			dtcrTotal.Caption = "";

			// 创建主键值列
			DataColumn dtcrTotal1 = new DataColumn();
			dtcrTotal1.DataType = System.Type.GetType("System.String");
			dtcrTotal1.ColumnName = "cTotal1";
			dtcrTotal1.DefaultValue = "";
			dtcrTotal1.Caption = "";

			DataColumn iAlarm = new DataColumn();
			iAlarm.DataType = System.Type.GetType("System.Int32");
			iAlarm.ColumnName = "iAlarm";
			iAlarm.DefaultValue = 0;
			iAlarm.Caption = "";

			DataColumn iError = new DataColumn();
			iError.DataType = System.Type.GetType("System.Int32");
			iError.ColumnName = "iError";
			iError.DefaultValue = 0;
			iError.Caption = "";

			DataColumn iSum = new DataColumn();
			iSum.DataType = System.Type.GetType("System.Int32");
			iSum.ColumnName = "iSum";
			iSum.DefaultValue = 0;
			iSum.Caption = "";

			// Add columns to table
			sumTable.Columns.Add(dtcrTotal);
			sumTable.Columns.Add(dtcrTotal1);
			sumTable.Columns.Add(iSum);
			sumTable.Columns.Add(iAlarm);
			sumTable.Columns.Add(iError);
			
			// Define pk constraint
			DataColumn[] dtPk = new DataColumn[2];
			dtPk[0] = sumTable.Columns["cTotal"];
			dtPk[1] = sumTable.Columns["cTotal1"];
			sumTable.PrimaryKey = dtPk;

			// DataSet
			DataSet myDataSet = new DataSet();
			myDataSet.Tables.Add(sumTable);

			//binding
			dataGrid2.SetDataBinding(myDataSet, "sumTable");
			ts1 = new DataGridTableStyle();
			ts1.MappingName = "sumTable";
			ts1.DataGrid = this.dataGrid2;

			Column1 = new DataGridTextBoxColumn();
			Column1.MappingName = "cTotal";
			Column1.HeaderText = frmdata.menulanguage.getText("frmAlmRecList_Column1_HeaderText");
			Column1.Width = 270;
			Column1.Alignment = HorizontalAlignment.Center;
			ts1.GridColumnStyles.Add(Column1);

			Column5 = new DataGridTextBoxColumn();
			Column5.MappingName = "cTotal1";
			Column5.HeaderText = "";
			Column5.Width = 0;
			Column5.Alignment = HorizontalAlignment.Center;
			ts1.GridColumnStyles.Add(Column5);

			// Column3 shows iAlarm, the count of rows with a PreAlarm entry. Column4 shows iError,
			// the count of rows with an Alarm entry. Column2 shows the total.
			Column3 = new DataGridTextBoxColumn();
			Column3.MappingName = "iAlarm";
			Column3.HeaderText =frmdata.menulanguage.getText("frmAlmRecList_Column3_HeaderText");
			Column3.Width = 90;
			Column3.Alignment = HorizontalAlignment.Center;
			ts1.GridColumnStyles.Add(Column3);

			Column4 = new DataGridTextBoxColumn();
			Column4.MappingName = "iError";
			Column4.HeaderText =frmdata.menulanguage.getText("frmAlmRecList_Column4_HeaderText");
			Column4.Width = 90;
			Column4.Alignment = HorizontalAlignment.Center;
			ts1.GridColumnStyles.Add(Column4);

			Column2 = new DataGridTextBoxColumn();
			Column2.MappingName = "iSum";
			Column2.HeaderText =frmdata.menulanguage.getText("frmAlmRecList_Column2_HeaderText");
			Column2.Width = 90;
			Column2.Alignment = HorizontalAlignment.Center;
			ts1.GridColumnStyles.Add(Column2);




			dataGrid2.TableStyles.Add(ts1);
		}

		/// <summary>
		/// Counts dtAlarm1 rows matching cfilter1 and stores the result under the key (strTjnr,
		/// strTjnr1). When calarm is not blank, the counts are narrowed to rows whose PreAlarm or
		/// Alarm text equals it. iSum is the row total, iAlarm counts the PreAlarm matches or
		/// nonzero PreAlarmCode, and iError counts the Alarm matches or nonzero AlarmCode. For
		/// example, 10 matching rows, 4 with PreAlarmCode not 0 and 3 with AlarmCode not 0 give
		/// iSum 10, iAlarm 4 and iError 3.
		/// </summary>
		private void refgrid1(string strTjnr,string strTjnr1,string cfilter1,string calarm)
		{
			DataView dr1 = new DataView(frmdata.dsrecords.dtAlarm1,cfilter1," Datetime ",DataViewRowState.CurrentRows);

			int idr1count;
			idr1count = dr1.Count;
			DataRow drnew;
			string cFilter2; 
			DataRow dr2; 
			int iCount2 =0;
			string cFilter3; 
			string cFilter4;
			// calarm is escaped before use. The blank test that follows therefore still sees an
			// empty string as empty.
			calarm = calarm.Replace("'", "''");
			if (calarm.Trim().Length > 0)
			{
				// A length above 2 is taken to mean cfilter1 already holds a condition. In that
				// case the new parts are joined with " AND ", and the PreAlarm/Alarm alternative
				// is parenthesised so the AND binds to both sides.
				if (cfilter1.Length >2)
				{
					cFilter4 = cfilter1 + " AND [PreAlarm] = '" + calarm + "'";
					cFilter3 =  cfilter1 + " AND [Alarm] = '" + calarm + "'";
					cFilter2 =  cfilter1 + " AND ([PreAlarm] = '" + calarm + "' OR [Alarm]= '" ;
					cFilter2 = cFilter2 + calarm + "')";
				}
				else
				{
					cFilter4 = cfilter1 + " [PreAlarm] = '" + calarm + "'";
					cFilter3 =  cfilter1 + " [Alarm] = '" + calarm + "'";
					cFilter2 =  cfilter1 + "[PreAlarm] = '" + calarm + "' OR [Alarm]= '" ;
					cFilter2 = cFilter2 + calarm +  "'";


				}
				// Only when a code is given is the view narrowed before the total is read.
				// Otherwise icount1 counts every row matching cfilter1.
				dr1.RowFilter = cFilter2;
				
			}
			else
			{
				if (cfilter1.Length >2)
				{
					cFilter4 = cfilter1 + " AND [PreAlarmCode]<>0 ";
					cFilter3 =  cfilter1 + " AND [AlarmCode]<>0 ";
				}
				else
				{
					// With no outer filter, the PreAlarm and Alarm counts test only for nonzero
					// codes.
					cFilter4 = " [PreAlarmCode] <> 0";
					cFilter3 =  cfilter1 + " [AlarmCode]<>0";

				}

			}
			int icount1;
			icount1 = dr1.Count;
			// A group with no rows adds no row and leaves any existing row for the same key
			// unchanged.
			if (icount1 >0)
			{
				string cFilter5;
				cFilter5 = cFilter4;
				// Each count replaces RowFilter rather than narrowing it, so cFilter4 and cFilter3
				// each carry the outer filter themselves.
				dr1.RowFilter = cFilter5;
				int icpreAlarm;
				icpreAlarm = dr1.Count;
				cFilter5 = cFilter3;
				dr1.RowFilter = cFilter5;
				int icAlarm;
				icAlarm = dr1.Count;
				object[] cTemp = {strTjnr,strTjnr1};
				// This local DataRow hides the view field dr within this method.
				DataRow dr = sumTable.Rows.Find(cTemp);
				if (dr != null)	//存在
				{
					dr["iSum"] =icount1;
					dr["iAlarm"] =icpreAlarm;
					dr["iError"] =icAlarm;
				}
				else			// 不存在
				{
					drnew = sumTable.NewRow();
					drnew["cTotal"] = strTjnr ;
					drnew["cTotal1"] = strTjnr1 ;
					drnew["iSum"] = icount1 ;
					drnew["iAlarm"] = icpreAlarm ;
					drnew["iError"] = icAlarm ;
					sumTable.Rows.Add(drnew);
				}
			}

		}

		/// <summary>
		/// Rebuilds the summary according to the grouping check boxes. With both boxes ticked, the
		/// overall row is added first, and then comboBox3 and comboBox4 choose the nesting. A
		/// period in comboBox3 with per-code grouping in comboBox4 gives period rows with
		/// period-code sub-rows. A period alone gives plain period rows. Per-code grouping in
		/// comboBox3 with a period in comboBox4 gives code rows with code-period sub-rows. With one
		/// box or none, one level is grouped by the relevant combo, and the second key column is
		/// hidden.
		/// </summary>
		private void button8_Click(object sender, System.EventArgs e)
		{
			//清打列表记录
			this.sumTable.Rows.Clear();
			string strTjnr="";
            if (checkBox2.Checked && checkBox5.Checked)
            {
                // The first key column and the second key column share the label width when two
                // levels are shown. The branches below rebalance the widths for each nesting.
                Column1.Width = 135;
                Column5.Width = 135;
                strTjnr = "";
                refgrid1(ctotal, strTjnr, cFilter, strTjnr);
                if (comboBox3.Text.Equals(frmdata.menulanguage.getText("frmAlmRecList_comboBox3_Items_0")))
                {
                    if (comboBox4.Text.Equals(frmdata.menulanguage.getText("frmAlmRecList_comboBox3_Items_3")))
                    {
                        Column1.Width = 80;
                        Column5.Width = 190;
                        totalRq("y", "", 1, cFilter);
                    }
                    else
                        totalRq("y", "", 0, cFilter);
                }
                if (comboBox3.Text.Equals(frmdata.menulanguage.getText("frmAlmRecList_comboBox3_Items_1")))
                {
                    if (comboBox4.Text.Equals(frmdata.menulanguage.getText("frmAlmRecList_comboBox3_Items_3")))
                    {
                        Column1.Width = 80;
                        Column5.Width = 190;
                        totalRq("ym", "", 1, cFilter);
                    }
                    else
                        totalRq("ym", "", 0, cFilter);
                }
                if (comboBox3.Text.Equals(frmdata.menulanguage.getText("frmAlmRecList_comboBox3_Items_2")))
                {
                    if (comboBox4.Text.Equals(frmdata.menulanguage.getText("frmAlmRecList_comboBox3_Items_3")))
                    {
                        Column1.Width = 80;
                        Column5.Width = 190;
                        totalRq("ymd", "", 1, cFilter);
                    }
                    else
                        totalRq("ymd", "", 0, cFilter);
                }
                if (comboBox3.Text.Equals(frmdata.menulanguage.getText("frmAlmRecList_comboBox3_Items_3")))
                {
                    if (comboBox4.Text.Equals(frmdata.menulanguage.getText("frmAlmRecList_comboBox3_Items_0")))
                    {
                        Column1.Width = 100;
                        Column5.Width = 170;
                        totalalarm1("y", 2, cFilter);
                    }
                    else if (comboBox4.Text.Equals(frmdata.menulanguage.getText("frmAlmRecList_comboBox3_Items_1")))
                    {
                        Column1.Width = 100;
                        Column5.Width = 170;
                        totalalarm1("ym", 2, cFilter);
                    }
                    if (comboBox4.Text.Equals(frmdata.menulanguage.getText("frmAlmRecList_comboBox3_Items_2")))
                    {
                        Column1.Width = 100;
                        Column5.Width = 170;
                        totalalarm1("ymd", 2, cFilter);
                    }
                    else
                        totalalarm1("", 0, cFilter);
                }
            }//统计
            else if (checkBox2.Checked)
            {
                sumTable.Rows.Clear();
                Column1.Width = 200;
                Column5.Width = 0;
                if (comboBox3.Text.Equals(frmdata.menulanguage.getText("frmAlmRecList_comboBox3_Items_0")))
                    totalRq("y", "", 0, cFilter);
                else if (comboBox3.Text.Equals(frmdata.menulanguage.getText("frmAlmRecList_comboBox3_Items_1")))
                    totalRq("ym", "", 0, cFilter);
                else if (comboBox3.Text.Equals(frmdata.menulanguage.getText("frmAlmRecList_comboBox3_Items_2")))
                    totalRq("ymd", "", 0, cFilter);
                else
                {
                    strTjnr = "";
                    refgrid1(ctotal, strTjnr, cFilter, strTjnr);
                    totalalarm1("", 0, cFilter);
                }
            }
            else
            {
                sumTable.Rows.Clear();
                Column1.Width = 200;
                Column5.Width = 0;
                if (comboBox4.Text.Equals(frmdata.menulanguage.getText("frmAlmRecList_comboBox3_Items_0")))
                    totalRq("y", "", 0, cFilter);
                else if (comboBox4.Text.Equals(frmdata.menulanguage.getText("frmAlmRecList_comboBox3_Items_1")))
                    totalRq("ym", "", 0, cFilter);
                else if (comboBox4.Text.Equals(frmdata.menulanguage.getText("frmAlmRecList_comboBox3_Items_2")))
                    totalRq("ymd", "", 0, cFilter);
                else
                {
                    strTjnr = "";
                    refgrid1(ctotal, strTjnr, cFilter, strTjnr);
                    totalalarm1("", 0, cFilter);
                }
            }
		}


		/// <summary>
		/// Runs refgrid1 once per error-code text in mcTemp2. Mode 0 keys the row as (code,
		/// ctemp1). Mode 1 keys it as ("", ctemp1 + "-" + code), where ctemp1 is the period value
		/// from totalRq. Mode 2 adds a code row, then calls totalRq to add one (""  , code + "-" +
		/// period) row per period value in which that code occurs. Each call passes the code as
		/// calarm, so only rows with that PreAlarm or Alarm text are counted.
		/// </summary>
		private void totalalarm1(string ctemp1,int imode,string cfilter1)
		{
			string cTemp;
			for (int i = 0; i< ieccount ;i++)
			{
				cTemp =  Convert.ToString(mcTemp2[i]);
				if (imode == 0)
				{
					refgrid1(cTemp,ctemp1,cfilter1,cTemp);
				}
				else if (imode == 1)
				{
					refgrid1("",ctemp1+"-" + cTemp,cfilter1,cTemp);
				}
				else if (imode == 2)
				{
					refgrid1(cTemp,"",cfilter1,cTemp);
					totalRq(ctemp1,cTemp,2,cFilter);
				}
			}
		}

		/// <summary>
		/// Walks the distinct values of the period column named by cymd (y, ym or ymd) from
		/// smallest to largest. Each pass reads the first row of the Datetime-sorted view, counts
		/// the rows equal to that value, and then filters to values greater than it. The loop stops
		/// when no rows remain. With values A &lt; B, the first pass counts A, the filter "&gt;
		/// 'A'" leaves only B, the second pass counts B, and the third finds nothing. Because the
		/// view is sorted by Datetime and the import fills these columns from Datetime, the first
		/// remaining row carries the smallest remaining value.
		/// </summary>
		private void totalRq(string cymd,string cymd1,int imode,string cfilter1)
		{
			string cFilter2,cFilter3;
			DataView dr1 = new DataView(frmdata.dsrecords.dtAlarm1,cFilter," Datetime ",DataViewRowState.CurrentRows);
			if (dr1.Count > 0)
			{
				do
				{
					string cformat;
					IEnumerator myEnum = dr1.GetEnumerator();
					myEnum.MoveNext();
					DataRowView row = (DataRowView) myEnum.Current;
					// The period value is read as a string and compared as a string literal.
					// Fixed-width digit strings like those the import writes (yyyy, yyyyMM,
					// yyyyMMdd) sort the same way as the numbers.
					cformat = Convert.ToString(row[cymd]);
					string cFilter5;
					cFilter5 = cymd + " = '" + cformat + "'";
					if (cfilter1.Length > 2)
					{
						cFilter2 = cfilter1 + " AND " + cFilter5;
					}
					else
					{
						cFilter2 = cFilter5;
					}
					// Mode 0 adds a period row. Mode 1 adds the period row and then, through
					// totalalarm1, a row per code within that period. Mode 2 adds only the row for
					// the code passed in cymd1 within this period.
					if (imode == 0)
					{
						string strTjnr="";
						refgrid1(cformat,strTjnr,cFilter2,strTjnr);
					}
					else if (imode == 1)
					{
						string strTjnr="";
						refgrid1(cformat,strTjnr,cFilter2,strTjnr);
						totalalarm1(cformat,1,cFilter2);
					}
					else if (imode == 2)
					{
						refgrid1("",cymd1+"-"+cformat,cFilter2,cymd1);
					}


					string cFilter4;
					cFilter4 = cymd + "> '" +cformat + "'";
					if (cfilter1.Length > 2)
					{
						cFilter3 = cfilter1 + " AND " + cFilter4;
					}
					else
					{
						cFilter3 = cFilter4;
					}
					// Replacing the filter with "value greater than current" guarantees progress:
					// each pass removes at least the value just counted, so the loop ends.
					dr1.RowFilter = cFilter3;
				
				} while (dr1.Count > 0) ;
			}
		}

		/// <summary>
		/// Loads every ".alm" record file that lies between the two picked dates into frmdata
		/// through loadrecfile. Subfolders of gcurrentpath are chosen by name as yyyyMM numbers.
		/// Files are chosen by a 12-digit number name. Unlike button5_Click, this handler does not
		/// rebuild sumTable.
		/// </summary>
		private void button9_Click(object sender, System.EventArgs e)
		{
			//seek file;
			int iYear1;
			int iYear2;
			long ifilenamemin1;
			string cYearthis;
			string cweekfile;
			FileInfo[] myfileinfo;
			System.IO.DirectoryInfo[] dirs1;
			string coldyear12;
			string ethisyear1;
			string etimeyear1;
			string cnameTemp;
			string cnameTemp1;
			long ifilenamemax1;
			System.IO.DirectoryInfo DirInfo;

			DateTime  dtbegin ;
			DateTime  dtend ;
			dtbegin = System.Convert.ToDateTime(dateTimePicker1.Value).Date;
			dtend = System.Convert.ToDateTime(dateTimePicker2.Value).Date;
			coldyear12 = dtbegin.ToString("yyyyMMdd");
			etimeyear1 = dtend.ToString("yyyyMMdd");
			cYearthis =  coldyear12.Substring(0,6);
			string left = etimeyear1.Substring(0,6);
			// The folder range is yyyyMM of the start date through yyyyMM of the end date,
			// compared as integers.
			iYear1 = Convert.ToInt32(cYearthis);
			iYear2 = Convert.ToInt32(left);
	
			// The file-name range is the six date digits yyMMdd of each bound, padded with 000000
			// and 999999. Any file from the first through the last day therefore falls inside,
			// whatever its last six digits are.
			ethisyear1 = coldyear12.Substring(2,6)+"000000";
			string right = etimeyear1.Substring(2,6)+"999999";
			ifilenamemin1= Convert.ToInt64(ethisyear1);
			ifilenamemax1 =  Convert.ToInt64(right);
			DirInfo = new System.IO.DirectoryInfo(frmdata.gcurrentpath);
			dirs1 = DirInfo.GetDirectories();
			for (int i=0;i<dirs1.Length;i++)
			{
				DirInfo = dirs1[i];
				cnameTemp = DirInfo.Name;
				int Number;
				// Folder names that are not numbers parse as 0 and fall below any yyyyMM lower
				// bound, so they are skipped.
				bool result = Int32.TryParse(cnameTemp,out Number);
				if (!result)
				{
					Number = 0;
				}
				if ((Number) >= iYear1 && (Number) <=iYear2)
				{
					myfileinfo  = DirInfo.GetFiles();
					for (int j = 0; j< myfileinfo.Length ; j++)
					{
						cweekfile = myfileinfo[j].Name;
						cnameTemp1 =  myfileinfo[j].FullName;
				
						int iplace = cweekfile.IndexOf(".alm");
						// The first ".alm" in the name must sit at the very end, so names that
						// merely contain ".alm" elsewhere are ignored.
						if (iplace >= 0 && iplace == cweekfile.Length-(".alm".Length))
						{
							long Number3;
							result = Int64.TryParse(cweekfile.Substring(0,iplace), out Number3);
							if (!result)
							{
								Number3 = 0;
							}
							// A name part that is not a number becomes 0 and is rejected here,
							// before the range test.
							if (Number3 >0)
							{
								if (Number3 >= ifilenamemin1 && Number3 <=ifilenamemax1)
								{
									frmdata.loadrecfile(cnameTemp1);
								}
							}
						}
					}
				}
			}
	

		}

		/// <summary>
		/// Builds the exchange schema used for both export and import. Five data columns take
		/// localized names: Datetime as String, PreAlarmCode as Int32, PreAlarm as String,
		/// AlarmCode as Int32 and Alarm as String. alarmID and iNo keep fixed names. The import can
		/// only map the data columns whose localized names match the ones current when the file was
		/// written.
		/// </summary>
		private void defineOutDs()
		{
			// Create new DataTable instance.
			outTable = new DataTable();
			// Create new DataColumn, set DataType, 
			// ColumnName and add to DataTable.
			outTable.TableName = "AlarmRecord";
			myDataColumn1 = new DataColumn();
			myDataColumn1.DataType = System.Type.GetType("System.String");
			myDataColumn1.ColumnName = frmdata.menulanguage.getText("frmAlmRecList_dataGridTextBoxColumn2_HeaderText");

			// Add the column to the DataColumnCollection.
			outTable.Columns.Add(myDataColumn1);
			// Create second column.
			myDataColumn2 = new DataColumn();
			myDataColumn2.DataType = System.Type.GetType("System.Int32");
			myDataColumn2.ColumnName = frmdata.menulanguage.getText("frmAlmRecList_dataGridTextBoxColumn3_HeaderText");
			// Add the column to the table.
			outTable.Columns.Add(myDataColumn2);
			// Create third column.
			myDataColumn3 = new DataColumn();
			myDataColumn3.DataType = System.Type.GetType("System.String");
			myDataColumn3.ColumnName = frmdata.menulanguage.getText("frmAlmRecList_dataGridTextBoxColumn4_HeaderText");
			// Add the column to the table.
			outTable.Columns.Add(myDataColumn3);

			// Create fourth column.
			myDataColumn4 = new DataColumn();
			myDataColumn4.DataType = System.Type.GetType("System.Int32");
			myDataColumn4.ColumnName = frmdata.menulanguage.getText("frmAlmRecList_dataGridTextBoxColumn5_HeaderText");
			// Add the column to the table.
			outTable.Columns.Add(myDataColumn4);
			// Create fifth column.
			myDataColumn5 = new DataColumn();
			myDataColumn5.DataType = System.Type.GetType("System.String");
			myDataColumn5.ColumnName = frmdata.menulanguage.getText("frmAlmRecList_dataGridTextBoxColumn6_HeaderText");
			// Add the column to the table.
			outTable.Columns.Add(myDataColumn5);
			// alarmID and iNo, together with Datetime, form the lookup key that the import passes
			// to dtAlarm1.Rows.Find.
			outTable.Columns.Add("alarmID", typeof(int));
			outTable.Columns.Add("iNo", typeof(int));

			// Create a DataSet and put myTable in it.
			outDataSet = new DataSet("AlarmRecords");
			outDataSet.Namespace="Alarm Records";
			outDataSet.Prefix = "Excel";
			outTable.Namespace = "";
			outDataSet.Tables.Add(outTable);
		}

		/// <summary>
		/// Reads an XML file into outTable and merges its rows into dtAlarm1. Existing rows are
		/// found by (alarmID, iNo, Datetime) and updated; rows not found are added. The dataset's
		/// changes are accepted at the end. DTD processing is prohibited and no resolver is set, so
		/// the reader rejects DTDs and loads no external resources.
		/// </summary>
		private void button10_Click(object sender, System.EventArgs e)
		{
			// 打开文件
			OpenFileDialog openFileDialog1 = new OpenFileDialog();
			openFileDialog1.InitialDirectory=frmdata.gcurrentpath;
			openFileDialog1.RestoreDirectory=true;
			openFileDialog1.DefaultExt="xml";
			openFileDialog1.Filter=frmdata.menulanguage.getText("frmAlmRecList_saveAlarmfile")+" (*.xml)|*.xml|All files (*.*)|*.*";
			openFileDialog1.FilterIndex = 1 ;
			openFileDialog1.Multiselect = false ;
			if  (openFileDialog1.ShowDialog()==DialogResult.OK)
			{
				Stream mFile = openFileDialog1.OpenFile();
				if (mFile!=null)
				{
					mFile.Close();
					StreamReader fromFile = new StreamReader( openFileDialog1.FileName);
					outTable.Rows.Clear();
					XmlReaderSettings xmlSettings = new XmlReaderSettings();
					xmlSettings.DtdProcessing = DtdProcessing.Prohibit;
					xmlSettings.XmlResolver = null;
					XmlReader xmlReader = XmlReader.Create(fromFile, xmlSettings);
					// ReadXml fills outTable because outDataSet already holds its schema. The
					// table was emptied first, so only this file's rows are merged.
					outDataSet.ReadXml(xmlReader);
					xmlReader.Close();
					fromFile.Close();
					DateTime dtHead = new DateTime();
					foreach (DataRow row in outTable.Rows)
					{
						try
						{
							// Rows whose date text does not convert to a DateTime are skipped
							// entirely.
							dtHead = System.Convert.ToDateTime(row[myDataColumn1.ColumnName]);
						}
						catch (Exception)
						{
							continue;
						}
						
						DataRow frmnew;
						string cy,cym,cymd;
						// The y, ym and ymd columns are derived from the date as yyyy, yyyyMM and
						// yyyyMMdd. totalRq groups by these columns, so imported rows get them
						// even when they already exist.
						cy = dtHead.ToString("yyyy");
						cym = dtHead.ToString("yyyyMM");
						cymd = dtHead.ToString("yyyyMMdd");
						// Rows.Find with three values relies on dtAlarm1's primary key being
						// alarmID, iNo and Datetime in that order.
						frmnew=frmdata.dsrecords.dtAlarm1.Rows.Find(new object[] {row["alarmID"], row["iNo"], dtHead});
						if (frmnew==null)	//不存在
						{
							frmnew=frmdata.dsrecords.dtAlarm1.NewRow();		//新生成
							frmnew["Datetime"] = dtHead;
							frmnew["alarmID"] = row["alarmID"];
							frmnew["iNo"] = row["iNo"];
							frmdata.dsrecords.dtAlarm1.Rows.Add(frmnew);
						}
						frmnew["y"] = cy;
						frmnew["ym"] = cym;
						frmnew["ymd"] = cymd;
						// A field is copied only when outTable has a column of that localized name
						// with the same data type as the target column. Mismatched or absent
						// columns leave the target value as it was, or default on a new row.
						if (outTable.Columns.Contains(myDataColumn2.ColumnName))
						{
							if (outTable.Columns[myDataColumn2.ColumnName].DataType.Equals(frmdata.dsrecords.dtAlarm1.Columns["PreAlarmCode"].DataType))
							{
								frmnew["PreAlarmCode"] = row[myDataColumn2.ColumnName];
							}
						}
						if (outTable.Columns.Contains(myDataColumn4.ColumnName))
						{
							if (outTable.Columns[myDataColumn4.ColumnName].DataType.Equals(frmdata.dsrecords.dtAlarm1.Columns["AlarmCode"].DataType))
							{
								frmnew["AlarmCode"] = row[myDataColumn4.ColumnName];
							}
						}
						if (outTable.Columns.Contains(myDataColumn3.ColumnName))
						{
							if (outTable.Columns[myDataColumn3.ColumnName].DataType.Equals(frmdata.dsrecords.dtAlarm1.Columns["PreAlarm"].DataType))
							{
								frmnew["PreAlarm"] = row[myDataColumn3.ColumnName];
							}
						}
						if (outTable.Columns.Contains(myDataColumn5.ColumnName))
						{
							if (outTable.Columns[myDataColumn5.ColumnName].DataType.Equals(frmdata.dsrecords.dtAlarm1.Columns["Alarm"].DataType))
							{
								frmnew["Alarm"] = row[myDataColumn5.ColumnName];
							}
						}
					}
					// Accepting changes on the whole dsrecords marks the merged rows, and any
					// other pending edits, as unchanged.
					frmdata.dsrecords.AcceptChanges();
				}
			} 
		}

		/// <summary>
		/// After the confirmation dialog returns OK, deletes every dtAlarm1 row matching cFilter
		/// and commits the deletion. The summary is rebuilt whether or not anything was deleted.
		/// </summary>
		private void button11_Click(object sender, System.EventArgs e)
		{
			// 删除记录
			// 询问是否删除
			frmMessageBox dlg = new frmMessageBox();
			dlg.label1.Text = frmdata.menulanguage.getText("TEXT_Clear_YN");
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				DataRow[] x;
				// Select with an empty cFilter returns every row, so deleting without a query
				// clears the whole table.
				x= frmdata.dsrecords.dtAlarm1.Select(cFilter);
				for (int i =0;i<x.Length;i++)
				{
					x[i].Delete();
				}
				// AcceptChanges removes the deleted rows for good, so they leave the CurrentRows
				// view shown in dataGrid1.
				frmdata.dsrecords.dtAlarm1.AcceptChanges();
			}


			// The summary is recomputed from what remains under the same filter.
			this.sumTable.Rows.Clear();
			string strTjnr="";
			refgrid1(ctotal,strTjnr,cFilter,strTjnr);
			Column1.Width = 200;
			Column5.Width = 0;
			totalalarm1("",0,cFilter);
		}
	}
}
