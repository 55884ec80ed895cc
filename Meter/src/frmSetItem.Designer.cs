namespace Meter
{
	public partial class frmSetItem
	{
		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton11 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton13 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton8 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton14 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton9 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton10 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton12 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton15 = new System.Windows.Forms.ToolBarButton();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.panel18 = new System.Windows.Forms.Panel();
			this.panel19 = new System.Windows.Forms.Panel();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.dataGrid2 = new System.Windows.Forms.DataGrid();
			this.panel39 = new System.Windows.Forms.Panel();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.comboBox13 = new System.Windows.Forms.ComboBox();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.panel17 = new System.Windows.Forms.Panel();
			this.label17 = new System.Windows.Forms.Label();
			this.textBox7 = new System.Windows.Forms.TextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.panel3 = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.textBox3 = new System.Windows.Forms.TextBox();
			this.panel11 = new System.Windows.Forms.Panel();
			this.label11 = new System.Windows.Forms.Label();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.panel16 = new System.Windows.Forms.Panel();
			this.label16 = new System.Windows.Forms.Label();
			this.comboBox2 = new System.Windows.Forms.ComboBox();
			this.panel27 = new System.Windows.Forms.Panel();
			this.label25 = new System.Windows.Forms.Label();
			this.comboBox5 = new System.Windows.Forms.ComboBox();
			this.panel12 = new System.Windows.Forms.Panel();
			this.label12 = new System.Windows.Forms.Label();
			this.numericUpDown5 = new System.Windows.Forms.NumericUpDown();
			this.panel36 = new System.Windows.Forms.Panel();
			this.label51 = new System.Windows.Forms.Label();
			this.comboBox10 = new System.Windows.Forms.ComboBox();
			this.panel37 = new System.Windows.Forms.Panel();
			this.label52 = new System.Windows.Forms.Label();
			this.comboBox11 = new System.Windows.Forms.ComboBox();
			this.panel33 = new System.Windows.Forms.Panel();
			this.label31 = new System.Windows.Forms.Label();
			this.numericUpDown11 = new System.Windows.Forms.NumericUpDown();
			this.panelCombo = new System.Windows.Forms.Panel();
			this.label32 = new System.Windows.Forms.Label();
			this.comboBox9 = new System.Windows.Forms.ComboBox();
			this.panel6 = new System.Windows.Forms.Panel();
			this.label6 = new System.Windows.Forms.Label();
			this.textBox4 = new System.Windows.Forms.TextBox();
			this.panel13 = new System.Windows.Forms.Panel();
			this.label13 = new System.Windows.Forms.Label();
			this.textBox8 = new System.Windows.Forms.TextBox();
			this.panel9 = new System.Windows.Forms.Panel();
			this.label9 = new System.Windows.Forms.Label();
			this.textBox5 = new System.Windows.Forms.TextBox();
			this.panel10 = new System.Windows.Forms.Panel();
			this.label10 = new System.Windows.Forms.Label();
			this.textBox6 = new System.Windows.Forms.TextBox();
			this.panel32 = new System.Windows.Forms.Panel();
			this.label28 = new System.Windows.Forms.Label();
			this.comboBox6 = new System.Windows.Forms.ComboBox();
			this.panel38 = new System.Windows.Forms.Panel();
			this.label53 = new System.Windows.Forms.Label();
			this.comboBox12 = new System.Windows.Forms.ComboBox();
			this.panel29 = new System.Windows.Forms.Panel();
			this.label29 = new System.Windows.Forms.Label();
			this.comboBox7 = new System.Windows.Forms.ComboBox();
			this.panel31 = new System.Windows.Forms.Panel();
			this.label30 = new System.Windows.Forms.Label();
			this.comboBox8 = new System.Windows.Forms.ComboBox();
			this.panel7 = new System.Windows.Forms.Panel();
			this.label7 = new System.Windows.Forms.Label();
			this.numericUpDown3 = new System.Windows.Forms.NumericUpDown();
			this.panel15 = new System.Windows.Forms.Panel();
			this.label15 = new System.Windows.Forms.Label();
			this.numericUpDown7 = new System.Windows.Forms.NumericUpDown();
			this.panel5 = new System.Windows.Forms.Panel();
			this.label5 = new System.Windows.Forms.Label();
			this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
			this.panel14 = new System.Windows.Forms.Panel();
			this.label14 = new System.Windows.Forms.Label();
			this.numericUpDown6 = new System.Windows.Forms.NumericUpDown();
			this.panel4 = new System.Windows.Forms.Panel();
			this.label4 = new System.Windows.Forms.Label();
			this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.panel8 = new System.Windows.Forms.Panel();
			this.label8 = new System.Windows.Forms.Label();
			this.numericUpDown4 = new System.Windows.Forms.NumericUpDown();
			this.panel24 = new System.Windows.Forms.Panel();
			this.label22 = new System.Windows.Forms.Label();
			this.numericUpDown8 = new System.Windows.Forms.NumericUpDown();
			this.panel25 = new System.Windows.Forms.Panel();
			this.label23 = new System.Windows.Forms.Label();
			this.numericUpDown9 = new System.Windows.Forms.NumericUpDown();
			this.panel26 = new System.Windows.Forms.Panel();
			this.label24 = new System.Windows.Forms.Label();
			this.numericUpDown10 = new System.Windows.Forms.NumericUpDown();
			this.panel20 = new System.Windows.Forms.Panel();
			this.label18 = new System.Windows.Forms.Label();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.panel21 = new System.Windows.Forms.Panel();
			this.label19 = new System.Windows.Forms.Label();
			this.comboBox3 = new System.Windows.Forms.ComboBox();
			this.panel23 = new System.Windows.Forms.Panel();
			this.label21 = new System.Windows.Forms.Label();
			this.checkBox2 = new System.Windows.Forms.CheckBox();
			this.panel22 = new System.Windows.Forms.Panel();
			this.label20 = new System.Windows.Forms.Label();
			this.comboBox4 = new System.Windows.Forms.ComboBox();
			this.panel30 = new System.Windows.Forms.Panel();
			this.label27 = new System.Windows.Forms.Label();
			this.checkBox4 = new System.Windows.Forms.CheckBox();
			this.panel28 = new System.Windows.Forms.Panel();
			this.label26 = new System.Windows.Forms.Label();
			this.comboBox14 = new System.Windows.Forms.ComboBox();
			this.panel34 = new System.Windows.Forms.Panel();
			this.label33 = new System.Windows.Forms.Label();
			this.checkBox3 = new System.Windows.Forms.CheckBox();
			this.panel35 = new System.Windows.Forms.Panel();
			this.label34 = new System.Windows.Forms.Label();
			this.numericUpDown12 = new System.Windows.Forms.NumericUpDown();
			this.label35 = new System.Windows.Forms.Label();
			this.chkBit15 = new System.Windows.Forms.CheckBox();
			this.label36 = new System.Windows.Forms.Label();
			this.chkBit14 = new System.Windows.Forms.CheckBox();
			this.label37 = new System.Windows.Forms.Label();
			this.chkBit13 = new System.Windows.Forms.CheckBox();
			this.label38 = new System.Windows.Forms.Label();
			this.chkBit12 = new System.Windows.Forms.CheckBox();
			this.label39 = new System.Windows.Forms.Label();
			this.chkBit11 = new System.Windows.Forms.CheckBox();
			this.label40 = new System.Windows.Forms.Label();
			this.chkBit10 = new System.Windows.Forms.CheckBox();
			this.label41 = new System.Windows.Forms.Label();
			this.chkBit9 = new System.Windows.Forms.CheckBox();
			this.label42 = new System.Windows.Forms.Label();
			this.chkBit8 = new System.Windows.Forms.CheckBox();
			this.label43 = new System.Windows.Forms.Label();
			this.chkBit7 = new System.Windows.Forms.CheckBox();
			this.label44 = new System.Windows.Forms.Label();
			this.chkBit6 = new System.Windows.Forms.CheckBox();
			this.label45 = new System.Windows.Forms.Label();
			this.chkBit5 = new System.Windows.Forms.CheckBox();
			this.label46 = new System.Windows.Forms.Label();
			this.chkBit4 = new System.Windows.Forms.CheckBox();
			this.label47 = new System.Windows.Forms.Label();
			this.chkBit3 = new System.Windows.Forms.CheckBox();
			this.label48 = new System.Windows.Forms.Label();
			this.chkBit2 = new System.Windows.Forms.CheckBox();
			this.label49 = new System.Windows.Forms.Label();
			this.chkBit1 = new System.Windows.Forms.CheckBox();
			this.label50 = new System.Windows.Forms.Label();
			this.chkBit0 = new System.Windows.Forms.CheckBox();
			this.pnlTotal = new System.Windows.Forms.Panel();
			this.label55 = new System.Windows.Forms.Label();
			this.chkTotal = new System.Windows.Forms.CheckBox();
			this.pnlTotal0 = new System.Windows.Forms.Panel();
			this.label54 = new System.Windows.Forms.Label();
			this.txtTotal = new System.Windows.Forms.TextBox();
			this.btnCalHelp = new System.Windows.Forms.Button();
			this.pnlTotal1 = new System.Windows.Forms.Panel();
			this.label56 = new System.Windows.Forms.Label();
			this.nudAdr0 = new System.Windows.Forms.NumericUpDown();
			this.pnlTotal2 = new System.Windows.Forms.Panel();
			this.label57 = new System.Windows.Forms.Label();
			this.nudAdr1 = new System.Windows.Forms.NumericUpDown();
			this.pnlTotal3 = new System.Windows.Forms.Panel();
			this.label58 = new System.Windows.Forms.Label();
			this.nudAdr2 = new System.Windows.Forms.NumericUpDown();
			this.pnlTotal4 = new System.Windows.Forms.Panel();
			this.label59 = new System.Windows.Forms.Label();
			this.nudAdr3 = new System.Windows.Forms.NumericUpDown();
			this.pnlTotal5 = new System.Windows.Forms.Panel();
			this.label60 = new System.Windows.Forms.Label();
			this.nudAdr4 = new System.Windows.Forms.NumericUpDown();
			this.pnlTotal6 = new System.Windows.Forms.Panel();
			this.label61 = new System.Windows.Forms.Label();
			this.nudAdr5 = new System.Windows.Forms.NumericUpDown();
			this.pnlTotal7 = new System.Windows.Forms.Panel();
			this.label62 = new System.Windows.Forms.Label();
			this.nudAdr6 = new System.Windows.Forms.NumericUpDown();
			this.pnlTotal8 = new System.Windows.Forms.Panel();
			this.label63 = new System.Windows.Forms.Label();
			this.nudAdr7 = new System.Windows.Forms.NumericUpDown();
			this.pnlTotal9 = new System.Windows.Forms.Panel();
			this.label64 = new System.Windows.Forms.Label();
			this.nudAdr8 = new System.Windows.Forms.NumericUpDown();
			this.pnlTotal10 = new System.Windows.Forms.Panel();
			this.label65 = new System.Windows.Forms.Label();
			this.nudAdr9 = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid2)).BeginInit();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.Images.Add(new System.Drawing.Bitmap(16, 16));
			this.imageList1.Images.Add(new System.Drawing.Bitmap(16, 16));
			this.imageList1.Images.Add(new System.Drawing.Bitmap(16, 16));
			this.imageList1.Images.Add(new System.Drawing.Bitmap(16, 16));
			this.imageList1.Images.Add(new System.Drawing.Bitmap(16, 16));
			// 
			// toolBar1
			// 
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
			this.toolBarButton1,
			this.toolBarButton2,
			this.toolBarButton3,
			this.toolBarButton4,
			this.toolBarButton11,
			this.toolBarButton5,
			this.toolBarButton6,
			this.toolBarButton13,
			this.toolBarButton7,
			this.toolBarButton8,
			this.toolBarButton14,
			this.toolBarButton9,
			this.toolBarButton10,
			this.toolBarButton12,
			this.toolBarButton15});
			this.toolBar1.ImageList = this.imageList1;
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.ImageIndex = 0;
			this.toolBarButton1.Text = "首条";
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.ImageIndex = 1;
			this.toolBarButton2.Text = "上一条";
			// 
			// toolBarButton3
			// 
			this.toolBarButton3.ImageIndex = 2;
			this.toolBarButton3.Text = "下一条";
			// 
			// toolBarButton4
			// 
			this.toolBarButton4.ImageIndex = 3;
			this.toolBarButton4.Text = "末条";
			// 
			// toolBarButton11
			// 
			this.toolBarButton11.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton5
			// 
			this.toolBarButton5.Text = "新增";
			// 
			// toolBarButton6
			// 
			this.toolBarButton6.Text = "修改";
			// 
			// toolBarButton13
			// 
			this.toolBarButton13.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton7
			// 
			this.toolBarButton7.Text = "删除";
			// 
			// toolBarButton8
			// 
			this.toolBarButton8.Text = "撤消";
			// 
			// toolBarButton14
			// 
			this.toolBarButton14.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton9
			// 
			this.toolBarButton9.ImageIndex = 4;
			this.toolBarButton9.Text = "保存";
			// 
			// toolBarButton10
			// 
			this.toolBarButton10.Text = "关闭";
			// 
			// toolBarButton12
			// 
			this.toolBarButton12.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton15
			// 
			this.toolBarButton15.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.menuItem2});
			this.menuItem2.Index = 0;
			this.menuItem2.Text = "复制选中的记录";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// dataGrid1
			// 
			this.dataGrid1.CaptionText = "参数项目";
			this.dataGrid1.ContextMenu = this.contextMenu1;
			this.dataGrid1.DataMember = "";
			this.dataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGrid1.Name = "dataGrid1";
			// 
			// richTextBox1
			// 
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.Text = "计算公式: 用 V0..V9 代表地址 V0..V9 读得的数值, 可用 + - * / ( ) 和数字.\n例: (V0*65536+V1)/10\nFormula: V0..V9 stand for the values read at addresses V0..V9; + - * / ( ) and numbers.";
			this.richTextBox1.Visible = false;
			// 
			// panel18
			// 
			this.panel18.Controls.Add(this.panel14);
			this.panel18.Controls.Add(this.panel5);
			this.panel18.Controls.Add(this.panel15);
			this.panel18.Controls.Add(this.panel7);
			this.panel18.Controls.Add(this.panel31);
			this.panel18.Controls.Add(this.panel29);
			this.panel18.Controls.Add(this.panel38);
			this.panel18.Controls.Add(this.panel32);
			this.panel18.Controls.Add(this.panel10);
			this.panel18.Controls.Add(this.panel9);
			this.panel18.Controls.Add(this.panel13);
			this.panel18.Controls.Add(this.panel6);
			this.panel18.Controls.Add(this.panelCombo);
			this.panel18.Controls.Add(this.panel33);
			this.panel18.Controls.Add(this.panel37);
			this.panel18.Controls.Add(this.panel36);
			this.panel18.Controls.Add(this.panel12);
			this.panel18.Controls.Add(this.panel27);
			this.panel18.Controls.Add(this.panel16);
			this.panel18.Controls.Add(this.panel11);
			this.panel18.Controls.Add(this.panel3);
			this.panel18.Controls.Add(this.panel2);
			this.panel18.Controls.Add(this.panel1);
			this.panel18.Controls.Add(this.panel17);
			this.panel18.AutoScroll = true;
			this.panel18.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel18.Name = "panel18";
			this.panel18.Size = new System.Drawing.Size(336, 600);
			// 
			// panel19
			// 
			this.panel19.Controls.Add(this.pnlTotal10);
			this.panel19.Controls.Add(this.pnlTotal9);
			this.panel19.Controls.Add(this.pnlTotal8);
			this.panel19.Controls.Add(this.pnlTotal7);
			this.panel19.Controls.Add(this.pnlTotal6);
			this.panel19.Controls.Add(this.pnlTotal5);
			this.panel19.Controls.Add(this.pnlTotal4);
			this.panel19.Controls.Add(this.pnlTotal3);
			this.panel19.Controls.Add(this.pnlTotal2);
			this.panel19.Controls.Add(this.pnlTotal1);
			this.panel19.Controls.Add(this.pnlTotal0);
			this.panel19.Controls.Add(this.pnlTotal);
			this.panel19.Controls.Add(this.panel35);
			this.panel19.Controls.Add(this.panel34);
			this.panel19.Controls.Add(this.panel28);
			this.panel19.Controls.Add(this.panel30);
			this.panel19.Controls.Add(this.panel22);
			this.panel19.Controls.Add(this.panel23);
			this.panel19.Controls.Add(this.panel21);
			this.panel19.Controls.Add(this.panel20);
			this.panel19.Controls.Add(this.panel26);
			this.panel19.Controls.Add(this.panel25);
			this.panel19.Controls.Add(this.panel24);
			this.panel19.Controls.Add(this.panel8);
			this.panel19.Controls.Add(this.panel4);
			this.panel19.AutoScroll = true;
			this.panel19.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel19.Name = "panel19";
			this.panel19.Size = new System.Drawing.Size(336, 600);
			// 
			// panel17
			// 
			this.panel17.Controls.Add(this.textBox7);
			this.panel17.Controls.Add(this.label17);
			this.panel17.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel17.Name = "panel17";
			this.panel17.Size = new System.Drawing.Size(318, 24);
			this.label17.Location = new System.Drawing.Point(3, 5);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(126, 16);
			this.label17.Text = "控制器型号";
			this.textBox7.Location = new System.Drawing.Point(130, 2);
			this.textBox7.Name = "textBox7";
			this.textBox7.Size = new System.Drawing.Size(180, 20);
			this.textBox7.ReadOnly = true;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.textBox1);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(318, 24);
			this.label1.Location = new System.Drawing.Point(3, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(126, 16);
			this.label1.Text = "参数代码";
			this.textBox1.Location = new System.Drawing.Point(130, 2);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(180, 20);
			this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			this.textBox1.Leave += new System.EventHandler(this.textBox1_Leave);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.textBox2);
			this.panel2.Controls.Add(this.label2);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(318, 24);
			this.label2.Location = new System.Drawing.Point(3, 5);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(126, 16);
			this.label2.Text = "参数中文名称";
			this.textBox2.Location = new System.Drawing.Point(130, 2);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(180, 20);
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.textBox3);
			this.panel3.Controls.Add(this.label3);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(318, 24);
			this.label3.Location = new System.Drawing.Point(3, 5);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(126, 16);
			this.label3.Text = "参数英文名称";
			this.textBox3.Location = new System.Drawing.Point(130, 2);
			this.textBox3.Name = "textBox3";
			this.textBox3.Size = new System.Drawing.Size(180, 20);
			// 
			// panel11
			// 
			this.panel11.Controls.Add(this.comboBox1);
			this.panel11.Controls.Add(this.label11);
			this.panel11.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel11.Name = "panel11";
			this.panel11.Size = new System.Drawing.Size(318, 24);
			this.label11.Location = new System.Drawing.Point(3, 5);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(126, 16);
			this.label11.Text = "参数类型";
			this.comboBox1.Items.AddRange(new object[] {
			"SETUP",
			"MONITOR",
			"CALIBRATION",
			"SETUP-ComboBox",
			"SETUP-TEXT",
			"DATETIME",
			"PASSWORD",
			"GROUP"});
			this.comboBox1.Location = new System.Drawing.Point(130, 2);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(180, 20);
			this.comboBox1.TextChanged += new System.EventHandler(this.comboBox1_TextChanged);
			// 
			// panel16
			// 
			this.panel16.Controls.Add(this.comboBox2);
			this.panel16.Controls.Add(this.label16);
			this.panel16.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel16.Name = "panel16";
			this.panel16.Size = new System.Drawing.Size(318, 24);
			this.label16.Location = new System.Drawing.Point(3, 5);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(126, 16);
			this.label16.Text = "菜单页";
			this.comboBox2.Location = new System.Drawing.Point(130, 2);
			this.comboBox2.Name = "comboBox2";
			this.comboBox2.Size = new System.Drawing.Size(180, 20);
			this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
			this.comboBox2.TextChanged += new System.EventHandler(this.comboBox2_TextChanged);
			// 
			// panel27
			// 
			this.panel27.Controls.Add(this.comboBox5);
			this.panel27.Controls.Add(this.label25);
			this.panel27.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel27.Name = "panel27";
			this.panel27.Size = new System.Drawing.Size(318, 24);
			this.label25.Location = new System.Drawing.Point(3, 5);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(126, 16);
			this.label25.Text = "参数类别";
			this.comboBox5.Location = new System.Drawing.Point(130, 2);
			this.comboBox5.Name = "comboBox5";
			this.comboBox5.Size = new System.Drawing.Size(180, 20);
			this.comboBox5.SelectedIndexChanged += new System.EventHandler(this.comboBox5_SelectedIndexChanged);
			// 
			// panel12
			// 
			this.panel12.Controls.Add(this.numericUpDown5);
			this.panel12.Controls.Add(this.label12);
			this.panel12.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel12.Name = "panel12";
			this.panel12.Size = new System.Drawing.Size(318, 24);
			this.label12.Location = new System.Drawing.Point(3, 5);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(126, 16);
			this.label12.Text = "显示顺序";
			this.numericUpDown5.Maximum = new decimal(new int[] { 65535, 0, 0, 0});
			this.numericUpDown5.Location = new System.Drawing.Point(130, 2);
			this.numericUpDown5.Name = "numericUpDown5";
			this.numericUpDown5.Size = new System.Drawing.Size(180, 20);
			this.numericUpDown5.ValueChanged += new System.EventHandler(this.numericUpDown5_ValueChanged);
			// 
			// panel36
			// 
			this.panel36.Controls.Add(this.comboBox10);
			this.panel36.Controls.Add(this.label51);
			this.panel36.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel36.Name = "panel36";
			this.panel36.Size = new System.Drawing.Size(318, 24);
			this.label51.Location = new System.Drawing.Point(3, 5);
			this.label51.Name = "label51";
			this.label51.Size = new System.Drawing.Size(126, 16);
			this.label51.Text = "是否组成员";
			this.comboBox10.Items.AddRange(new object[] {
			"true",
			"false"});
			this.comboBox10.Location = new System.Drawing.Point(130, 2);
			this.comboBox10.Name = "comboBox10";
			this.comboBox10.Size = new System.Drawing.Size(180, 20);
			this.comboBox10.TextChanged += new System.EventHandler(this.comboBox10_TextChanged);
			// 
			// panel37
			// 
			this.panel37.Controls.Add(this.comboBox11);
			this.panel37.Controls.Add(this.label52);
			this.panel37.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel37.Name = "panel37";
			this.panel37.Size = new System.Drawing.Size(318, 24);
			this.label52.Location = new System.Drawing.Point(3, 5);
			this.label52.Name = "label52";
			this.label52.Size = new System.Drawing.Size(126, 16);
			this.label52.Text = "所属组项目";
			this.comboBox11.Location = new System.Drawing.Point(130, 2);
			this.comboBox11.Name = "comboBox11";
			this.comboBox11.Size = new System.Drawing.Size(180, 20);
			this.comboBox11.TextChanged += new System.EventHandler(this.comboBox11_TextChanged);
			// 
			// panel33
			// 
			this.panel33.Controls.Add(this.numericUpDown11);
			this.panel33.Controls.Add(this.label31);
			this.panel33.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel33.Name = "panel33";
			this.panel33.Size = new System.Drawing.Size(318, 24);
			this.label31.Location = new System.Drawing.Point(3, 5);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(126, 16);
			this.label31.Text = "组中显示顺序";
			this.numericUpDown11.Maximum = new decimal(new int[] { 65535, 0, 0, 0});
			this.numericUpDown11.Location = new System.Drawing.Point(130, 2);
			this.numericUpDown11.Name = "numericUpDown11";
			this.numericUpDown11.Size = new System.Drawing.Size(180, 20);
			// 
			// panelCombo
			// 
			this.panelCombo.Controls.Add(this.comboBox9);
			this.panelCombo.Controls.Add(this.label32);
			this.panelCombo.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelCombo.Name = "panelCombo";
			this.panelCombo.Size = new System.Drawing.Size(318, 24);
			this.label32.Location = new System.Drawing.Point(3, 5);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(126, 16);
			this.label32.Text = "参数列表名称";
			this.comboBox9.Location = new System.Drawing.Point(130, 2);
			this.comboBox9.Name = "comboBox9";
			this.comboBox9.Size = new System.Drawing.Size(180, 20);
			// 
			// panel6
			// 
			this.panel6.Controls.Add(this.textBox4);
			this.panel6.Controls.Add(this.label6);
			this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(318, 24);
			this.label6.Location = new System.Drawing.Point(3, 5);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(126, 16);
			this.label6.Text = "数值范围";
			this.textBox4.Location = new System.Drawing.Point(130, 2);
			this.textBox4.Name = "textBox4";
			this.textBox4.Size = new System.Drawing.Size(180, 20);
			// 
			// panel13
			// 
			this.panel13.Controls.Add(this.textBox8);
			this.panel13.Controls.Add(this.label13);
			this.panel13.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel13.Name = "panel13";
			this.panel13.Size = new System.Drawing.Size(318, 24);
			this.label13.Location = new System.Drawing.Point(3, 5);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(126, 16);
			this.label13.Text = "参数单位";
			this.textBox8.Location = new System.Drawing.Point(130, 2);
			this.textBox8.Name = "textBox8";
			this.textBox8.Size = new System.Drawing.Size(180, 20);
			// 
			// panel9
			// 
			this.panel9.Controls.Add(this.textBox5);
			this.panel9.Controls.Add(this.label9);
			this.panel9.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel9.Name = "panel9";
			this.panel9.Size = new System.Drawing.Size(318, 24);
			this.label9.Location = new System.Drawing.Point(3, 5);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(126, 16);
			this.label9.Text = "中文说明";
			this.textBox5.Location = new System.Drawing.Point(130, 2);
			this.textBox5.Name = "textBox5";
			this.textBox5.Size = new System.Drawing.Size(180, 20);
			// 
			// panel10
			// 
			this.panel10.Controls.Add(this.textBox6);
			this.panel10.Controls.Add(this.label10);
			this.panel10.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel10.Name = "panel10";
			this.panel10.Size = new System.Drawing.Size(318, 24);
			this.label10.Location = new System.Drawing.Point(3, 5);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(126, 16);
			this.label10.Text = "英文说明";
			this.textBox6.Location = new System.Drawing.Point(130, 2);
			this.textBox6.Name = "textBox6";
			this.textBox6.Size = new System.Drawing.Size(180, 20);
			// 
			// panel32
			// 
			this.panel32.Controls.Add(this.comboBox6);
			this.panel32.Controls.Add(this.label28);
			this.panel32.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel32.Name = "panel32";
			this.panel32.Size = new System.Drawing.Size(318, 24);
			this.label28.Location = new System.Drawing.Point(3, 5);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(126, 16);
			this.label28.Text = "只读";
			this.comboBox6.Items.AddRange(new object[] {
			"true",
			"false"});
			this.comboBox6.Location = new System.Drawing.Point(130, 2);
			this.comboBox6.Name = "comboBox6";
			this.comboBox6.Size = new System.Drawing.Size(180, 20);
			// 
			// panel38
			// 
			this.panel38.Controls.Add(this.comboBox12);
			this.panel38.Controls.Add(this.label53);
			this.panel38.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel38.Name = "panel38";
			this.panel38.Size = new System.Drawing.Size(318, 24);
			this.label53.Location = new System.Drawing.Point(3, 5);
			this.label53.Name = "label53";
			this.label53.Size = new System.Drawing.Size(126, 16);
			this.label53.Text = "数值编码";
			this.comboBox12.Items.AddRange(new object[] {
			"HEX",
			"BCD",
			"ASCII",
			"UNICODE",
			"default"});
			this.comboBox12.Location = new System.Drawing.Point(130, 2);
			this.comboBox12.Name = "comboBox12";
			this.comboBox12.Size = new System.Drawing.Size(180, 20);
			// 
			// panel29
			// 
			this.panel29.Controls.Add(this.comboBox7);
			this.panel29.Controls.Add(this.label29);
			this.panel29.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel29.Name = "panel29";
			this.panel29.Size = new System.Drawing.Size(318, 24);
			this.label29.Location = new System.Drawing.Point(3, 5);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(126, 16);
			this.label29.Text = "是否百分比";
			this.comboBox7.Items.AddRange(new object[] {
			"true",
			"false"});
			this.comboBox7.Location = new System.Drawing.Point(130, 2);
			this.comboBox7.Name = "comboBox7";
			this.comboBox7.Size = new System.Drawing.Size(180, 20);
			// 
			// panel31
			// 
			this.panel31.Controls.Add(this.comboBox8);
			this.panel31.Controls.Add(this.label30);
			this.panel31.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel31.Name = "panel31";
			this.panel31.Size = new System.Drawing.Size(318, 24);
			this.label30.Location = new System.Drawing.Point(3, 5);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(126, 16);
			this.label30.Text = "表示额定值的项目";
			this.comboBox8.Location = new System.Drawing.Point(130, 2);
			this.comboBox8.Name = "comboBox8";
			this.comboBox8.Size = new System.Drawing.Size(180, 20);
			// 
			// panel7
			// 
			this.panel7.Controls.Add(this.numericUpDown3);
			this.panel7.Controls.Add(this.label7);
			this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(318, 24);
			this.label7.Location = new System.Drawing.Point(3, 5);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(126, 16);
			this.label7.Text = "小数位";
			this.numericUpDown3.Location = new System.Drawing.Point(130, 2);
			this.numericUpDown3.Name = "numericUpDown3";
			this.numericUpDown3.Size = new System.Drawing.Size(180, 20);
			// 
			// panel15
			// 
			this.panel15.Controls.Add(this.numericUpDown7);
			this.panel15.Controls.Add(this.label15);
			this.panel15.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel15.Name = "panel15";
			this.panel15.Size = new System.Drawing.Size(318, 24);
			this.label15.Location = new System.Drawing.Point(3, 5);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(126, 16);
			this.label15.Text = "显示系数";
			this.numericUpDown7.DecimalPlaces = 4;
			this.numericUpDown7.Maximum = new decimal(new int[] { 99999999, 0, 0, 0});
			this.numericUpDown7.Location = new System.Drawing.Point(130, 2);
			this.numericUpDown7.Name = "numericUpDown7";
			this.numericUpDown7.Size = new System.Drawing.Size(180, 20);
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.numericUpDown2);
			this.panel5.Controls.Add(this.label5);
			this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(318, 24);
			this.label5.Location = new System.Drawing.Point(3, 5);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(126, 16);
			this.label5.Text = "预设值";
			this.numericUpDown2.DecimalPlaces = 3;
			this.numericUpDown2.Maximum = new decimal(new int[] { 99999999, 0, 0, 0});
			this.numericUpDown2.Minimum = new decimal(new int[] { 99999999, 0, 0, -2147483648});
			this.numericUpDown2.Location = new System.Drawing.Point(130, 2);
			this.numericUpDown2.Name = "numericUpDown2";
			this.numericUpDown2.Size = new System.Drawing.Size(180, 20);
			// 
			// panel14
			// 
			this.panel14.Controls.Add(this.numericUpDown6);
			this.panel14.Controls.Add(this.label14);
			this.panel14.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel14.Name = "panel14";
			this.panel14.Size = new System.Drawing.Size(318, 24);
			this.label14.Location = new System.Drawing.Point(3, 5);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(126, 16);
			this.label14.Text = "参数值";
			this.numericUpDown6.DecimalPlaces = 3;
			this.numericUpDown6.Maximum = new decimal(new int[] { 99999999, 0, 0, 0});
			this.numericUpDown6.Minimum = new decimal(new int[] { 99999999, 0, 0, -2147483648});
			this.numericUpDown6.Location = new System.Drawing.Point(130, 2);
			this.numericUpDown6.Name = "numericUpDown6";
			this.numericUpDown6.Size = new System.Drawing.Size(180, 20);
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.numericUpDown1);
			this.panel4.Controls.Add(this.label4);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(318, 24);
			this.label4.Location = new System.Drawing.Point(3, 5);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(126, 16);
			this.label4.Text = "数据地址";
			this.numericUpDown1.Hexadecimal = true;
			this.numericUpDown1.Maximum = new decimal(new int[] { 65535, 0, 0, 0});
			this.numericUpDown1.Location = new System.Drawing.Point(130, 2);
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new System.Drawing.Size(180, 20);
			// 
			// panel8
			// 
			this.panel8.Controls.Add(this.numericUpDown4);
			this.panel8.Controls.Add(this.label8);
			this.panel8.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size(318, 24);
			this.label8.Location = new System.Drawing.Point(3, 5);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(126, 16);
			this.label8.Text = "数据长度";
			this.numericUpDown4.Maximum = new decimal(new int[] { 65535, 0, 0, 0});
			this.numericUpDown4.Location = new System.Drawing.Point(130, 2);
			this.numericUpDown4.Name = "numericUpDown4";
			this.numericUpDown4.Size = new System.Drawing.Size(180, 20);
			// 
			// panel24
			// 
			this.panel24.Controls.Add(this.numericUpDown8);
			this.panel24.Controls.Add(this.label22);
			this.panel24.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel24.Name = "panel24";
			this.panel24.Size = new System.Drawing.Size(318, 24);
			this.label22.Location = new System.Drawing.Point(3, 5);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(126, 16);
			this.label22.Text = "最大值";
			this.numericUpDown8.DecimalPlaces = 3;
			this.numericUpDown8.Maximum = new decimal(new int[] { 99999999, 0, 0, 0});
			this.numericUpDown8.Minimum = new decimal(new int[] { 99999999, 0, 0, -2147483648});
			this.numericUpDown8.Location = new System.Drawing.Point(130, 2);
			this.numericUpDown8.Name = "numericUpDown8";
			this.numericUpDown8.Size = new System.Drawing.Size(180, 20);
			// 
			// panel25
			// 
			this.panel25.Controls.Add(this.numericUpDown9);
			this.panel25.Controls.Add(this.label23);
			this.panel25.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel25.Name = "panel25";
			this.panel25.Size = new System.Drawing.Size(318, 24);
			this.label23.Location = new System.Drawing.Point(3, 5);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(126, 16);
			this.label23.Text = "最小值";
			this.numericUpDown9.DecimalPlaces = 3;
			this.numericUpDown9.Maximum = new decimal(new int[] { 99999999, 0, 0, 0});
			this.numericUpDown9.Location = new System.Drawing.Point(130, 2);
			this.numericUpDown9.Name = "numericUpDown9";
			this.numericUpDown9.Size = new System.Drawing.Size(180, 20);
			// 
			// panel26
			// 
			this.panel26.Controls.Add(this.numericUpDown10);
			this.panel26.Controls.Add(this.label24);
			this.panel26.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel26.Name = "panel26";
			this.panel26.Size = new System.Drawing.Size(318, 24);
			this.label24.Location = new System.Drawing.Point(3, 5);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(126, 16);
			this.label24.Text = "开路OPEN值";
			this.numericUpDown10.DecimalPlaces = 3;
			this.numericUpDown10.Maximum = new decimal(new int[] { 99999999, 0, 0, 0});
			this.numericUpDown10.Minimum = new decimal(new int[] { 99999999, 0, 0, -2147483648});
			this.numericUpDown10.Location = new System.Drawing.Point(130, 2);
			this.numericUpDown10.Name = "numericUpDown10";
			this.numericUpDown10.Size = new System.Drawing.Size(180, 20);
			// 
			// panel20
			// 
			this.panel20.Controls.Add(this.checkBox1);
			this.panel20.Controls.Add(this.label18);
			this.panel20.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel20.Name = "panel20";
			this.panel20.Size = new System.Drawing.Size(318, 24);
			this.label18.Location = new System.Drawing.Point(3, 5);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(126, 16);
			this.label18.Text = "参数单位是否可变";
			this.checkBox1.Location = new System.Drawing.Point(130, 2);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(20, 20);
			this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			// 
			// panel21
			// 
			this.panel21.Controls.Add(this.comboBox3);
			this.panel21.Controls.Add(this.label19);
			this.panel21.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel21.Name = "panel21";
			this.panel21.Size = new System.Drawing.Size(318, 24);
			this.label19.Location = new System.Drawing.Point(3, 5);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(126, 16);
			this.label19.Text = "控制参数单位的项目";
			this.comboBox3.Location = new System.Drawing.Point(130, 2);
			this.comboBox3.Name = "comboBox3";
			this.comboBox3.Size = new System.Drawing.Size(180, 20);
			// 
			// panel23
			// 
			this.panel23.Controls.Add(this.checkBox2);
			this.panel23.Controls.Add(this.label21);
			this.panel23.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel23.Name = "panel23";
			this.panel23.Size = new System.Drawing.Size(318, 24);
			this.label21.Location = new System.Drawing.Point(3, 5);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(126, 16);
			this.label21.Text = "显示系数和小数点可变";
			this.checkBox2.Location = new System.Drawing.Point(130, 2);
			this.checkBox2.Name = "checkBox2";
			this.checkBox2.Size = new System.Drawing.Size(20, 20);
			this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
			// 
			// panel22
			// 
			this.panel22.Controls.Add(this.comboBox4);
			this.panel22.Controls.Add(this.label20);
			this.panel22.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel22.Name = "panel22";
			this.panel22.Size = new System.Drawing.Size(318, 24);
			this.label20.Location = new System.Drawing.Point(3, 5);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(126, 16);
			this.label20.Text = "控制显示值的项目";
			this.comboBox4.Location = new System.Drawing.Point(130, 2);
			this.comboBox4.Name = "comboBox4";
			this.comboBox4.Size = new System.Drawing.Size(180, 20);
			// 
			// panel30
			// 
			this.panel30.Controls.Add(this.checkBox4);
			this.panel30.Controls.Add(this.label27);
			this.panel30.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel30.Name = "panel30";
			this.panel30.Size = new System.Drawing.Size(318, 24);
			this.label27.Location = new System.Drawing.Point(3, 5);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(126, 16);
			this.label27.Text = "是否定义输入类型";
			this.checkBox4.Location = new System.Drawing.Point(130, 2);
			this.checkBox4.Name = "checkBox4";
			this.checkBox4.Size = new System.Drawing.Size(20, 20);
			this.checkBox4.CheckedChanged += new System.EventHandler(this.checkBox4_CheckedChanged);
			this.checkBox4.CheckedChanged += new System.EventHandler(this.checkBox4_CheckedChanged_1);
			// 
			// panel28
			// 
			this.panel28.Controls.Add(this.comboBox14);
			this.panel28.Controls.Add(this.label26);
			this.panel28.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel28.Name = "panel28";
			this.panel28.Size = new System.Drawing.Size(318, 24);
			this.label26.Location = new System.Drawing.Point(3, 5);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(126, 16);
			this.label26.Text = "定义输入项目";
			this.comboBox14.Location = new System.Drawing.Point(130, 2);
			this.comboBox14.Name = "comboBox14";
			this.comboBox14.Size = new System.Drawing.Size(180, 20);
			// 
			// panel34
			// 
			this.panel34.Controls.Add(this.checkBox3);
			this.panel34.Controls.Add(this.label33);
			this.panel34.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel34.Name = "panel34";
			this.panel34.Size = new System.Drawing.Size(318, 24);
			this.label33.Location = new System.Drawing.Point(3, 5);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(126, 16);
			this.label33.Text = "是否有效地址位掩模";
			this.checkBox3.Location = new System.Drawing.Point(130, 2);
			this.checkBox3.Name = "checkBox3";
			this.checkBox3.Size = new System.Drawing.Size(20, 20);
			this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
			// 
			// panel35
			// 
			this.panel35.Controls.Add(this.numericUpDown12);
			this.panel35.Controls.Add(this.label35);
			this.panel35.Controls.Add(this.chkBit15);
			this.panel35.Controls.Add(this.label36);
			this.panel35.Controls.Add(this.chkBit14);
			this.panel35.Controls.Add(this.label37);
			this.panel35.Controls.Add(this.chkBit13);
			this.panel35.Controls.Add(this.label38);
			this.panel35.Controls.Add(this.chkBit12);
			this.panel35.Controls.Add(this.label39);
			this.panel35.Controls.Add(this.chkBit11);
			this.panel35.Controls.Add(this.label40);
			this.panel35.Controls.Add(this.chkBit10);
			this.panel35.Controls.Add(this.label41);
			this.panel35.Controls.Add(this.chkBit9);
			this.panel35.Controls.Add(this.label42);
			this.panel35.Controls.Add(this.chkBit8);
			this.panel35.Controls.Add(this.label43);
			this.panel35.Controls.Add(this.chkBit7);
			this.panel35.Controls.Add(this.label44);
			this.panel35.Controls.Add(this.chkBit6);
			this.panel35.Controls.Add(this.label45);
			this.panel35.Controls.Add(this.chkBit5);
			this.panel35.Controls.Add(this.label46);
			this.panel35.Controls.Add(this.chkBit4);
			this.panel35.Controls.Add(this.label47);
			this.panel35.Controls.Add(this.chkBit3);
			this.panel35.Controls.Add(this.label48);
			this.panel35.Controls.Add(this.chkBit2);
			this.panel35.Controls.Add(this.label49);
			this.panel35.Controls.Add(this.chkBit1);
			this.panel35.Controls.Add(this.label50);
			this.panel35.Controls.Add(this.chkBit0);
			this.panel35.Controls.Add(this.label34);
			this.panel35.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel35.Name = "panel35";
			this.panel35.Size = new System.Drawing.Size(318, 62);
			this.label34.Location = new System.Drawing.Point(3, 5);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(126, 16);
			this.label34.Text = "参数有效位掩模值";
			this.numericUpDown12.Hexadecimal = true;
			this.numericUpDown12.Maximum = new decimal(new int[] { 65535, 0, 0, 0});
			this.numericUpDown12.Location = new System.Drawing.Point(130, 2);
			this.numericUpDown12.Name = "numericUpDown12";
			this.numericUpDown12.Size = new System.Drawing.Size(180, 20);
			this.numericUpDown12.ValueChanged += new System.EventHandler(this.numericUpDown12_ValueChanged);
			this.label35.Location = new System.Drawing.Point(4, 26);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(19, 14);
			this.label35.Text = "15";
			this.chkBit15.Location = new System.Drawing.Point(6, 42);
			this.chkBit15.Name = "chkBit15";
			this.chkBit15.Size = new System.Drawing.Size(15, 15);
			this.chkBit15.CheckedChanged += new System.EventHandler(this.chkBit_CheckedChanged);
			this.label36.Location = new System.Drawing.Point(23, 26);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(19, 14);
			this.label36.Text = "14";
			this.chkBit14.Location = new System.Drawing.Point(25, 42);
			this.chkBit14.Name = "chkBit14";
			this.chkBit14.Size = new System.Drawing.Size(15, 15);
			this.chkBit14.CheckedChanged += new System.EventHandler(this.chkBit_CheckedChanged);
			this.label37.Location = new System.Drawing.Point(42, 26);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(19, 14);
			this.label37.Text = "13";
			this.chkBit13.Location = new System.Drawing.Point(44, 42);
			this.chkBit13.Name = "chkBit13";
			this.chkBit13.Size = new System.Drawing.Size(15, 15);
			this.chkBit13.CheckedChanged += new System.EventHandler(this.chkBit_CheckedChanged);
			this.label38.Location = new System.Drawing.Point(61, 26);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(19, 14);
			this.label38.Text = "12";
			this.chkBit12.Location = new System.Drawing.Point(63, 42);
			this.chkBit12.Name = "chkBit12";
			this.chkBit12.Size = new System.Drawing.Size(15, 15);
			this.chkBit12.CheckedChanged += new System.EventHandler(this.chkBit_CheckedChanged);
			this.label39.Location = new System.Drawing.Point(80, 26);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(19, 14);
			this.label39.Text = "11";
			this.chkBit11.Location = new System.Drawing.Point(82, 42);
			this.chkBit11.Name = "chkBit11";
			this.chkBit11.Size = new System.Drawing.Size(15, 15);
			this.chkBit11.CheckedChanged += new System.EventHandler(this.chkBit_CheckedChanged);
			this.label40.Location = new System.Drawing.Point(99, 26);
			this.label40.Name = "label40";
			this.label40.Size = new System.Drawing.Size(19, 14);
			this.label40.Text = "10";
			this.chkBit10.Location = new System.Drawing.Point(101, 42);
			this.chkBit10.Name = "chkBit10";
			this.chkBit10.Size = new System.Drawing.Size(15, 15);
			this.chkBit10.CheckedChanged += new System.EventHandler(this.chkBit_CheckedChanged);
			this.label41.Location = new System.Drawing.Point(118, 26);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(19, 14);
			this.label41.Text = "9";
			this.chkBit9.Location = new System.Drawing.Point(120, 42);
			this.chkBit9.Name = "chkBit9";
			this.chkBit9.Size = new System.Drawing.Size(15, 15);
			this.chkBit9.CheckedChanged += new System.EventHandler(this.chkBit_CheckedChanged);
			this.label42.Location = new System.Drawing.Point(137, 26);
			this.label42.Name = "label42";
			this.label42.Size = new System.Drawing.Size(19, 14);
			this.label42.Text = "8";
			this.chkBit8.Location = new System.Drawing.Point(139, 42);
			this.chkBit8.Name = "chkBit8";
			this.chkBit8.Size = new System.Drawing.Size(15, 15);
			this.chkBit8.CheckedChanged += new System.EventHandler(this.chkBit_CheckedChanged);
			this.label43.Location = new System.Drawing.Point(156, 26);
			this.label43.Name = "label43";
			this.label43.Size = new System.Drawing.Size(19, 14);
			this.label43.Text = "7";
			this.chkBit7.Location = new System.Drawing.Point(158, 42);
			this.chkBit7.Name = "chkBit7";
			this.chkBit7.Size = new System.Drawing.Size(15, 15);
			this.chkBit7.CheckedChanged += new System.EventHandler(this.chkBit_CheckedChanged);
			this.label44.Location = new System.Drawing.Point(175, 26);
			this.label44.Name = "label44";
			this.label44.Size = new System.Drawing.Size(19, 14);
			this.label44.Text = "6";
			this.chkBit6.Location = new System.Drawing.Point(177, 42);
			this.chkBit6.Name = "chkBit6";
			this.chkBit6.Size = new System.Drawing.Size(15, 15);
			this.chkBit6.CheckedChanged += new System.EventHandler(this.chkBit_CheckedChanged);
			this.label45.Location = new System.Drawing.Point(194, 26);
			this.label45.Name = "label45";
			this.label45.Size = new System.Drawing.Size(19, 14);
			this.label45.Text = "5";
			this.chkBit5.Location = new System.Drawing.Point(196, 42);
			this.chkBit5.Name = "chkBit5";
			this.chkBit5.Size = new System.Drawing.Size(15, 15);
			this.chkBit5.CheckedChanged += new System.EventHandler(this.chkBit_CheckedChanged);
			this.label46.Location = new System.Drawing.Point(213, 26);
			this.label46.Name = "label46";
			this.label46.Size = new System.Drawing.Size(19, 14);
			this.label46.Text = "4";
			this.chkBit4.Location = new System.Drawing.Point(215, 42);
			this.chkBit4.Name = "chkBit4";
			this.chkBit4.Size = new System.Drawing.Size(15, 15);
			this.chkBit4.CheckedChanged += new System.EventHandler(this.chkBit_CheckedChanged);
			this.label47.Location = new System.Drawing.Point(232, 26);
			this.label47.Name = "label47";
			this.label47.Size = new System.Drawing.Size(19, 14);
			this.label47.Text = "3";
			this.chkBit3.Location = new System.Drawing.Point(234, 42);
			this.chkBit3.Name = "chkBit3";
			this.chkBit3.Size = new System.Drawing.Size(15, 15);
			this.chkBit3.CheckedChanged += new System.EventHandler(this.chkBit_CheckedChanged);
			this.label48.Location = new System.Drawing.Point(251, 26);
			this.label48.Name = "label48";
			this.label48.Size = new System.Drawing.Size(19, 14);
			this.label48.Text = "2";
			this.chkBit2.Location = new System.Drawing.Point(253, 42);
			this.chkBit2.Name = "chkBit2";
			this.chkBit2.Size = new System.Drawing.Size(15, 15);
			this.chkBit2.CheckedChanged += new System.EventHandler(this.chkBit_CheckedChanged);
			this.label49.Location = new System.Drawing.Point(270, 26);
			this.label49.Name = "label49";
			this.label49.Size = new System.Drawing.Size(19, 14);
			this.label49.Text = "1";
			this.chkBit1.Location = new System.Drawing.Point(272, 42);
			this.chkBit1.Name = "chkBit1";
			this.chkBit1.Size = new System.Drawing.Size(15, 15);
			this.chkBit1.CheckedChanged += new System.EventHandler(this.chkBit_CheckedChanged);
			this.label50.Location = new System.Drawing.Point(289, 26);
			this.label50.Name = "label50";
			this.label50.Size = new System.Drawing.Size(19, 14);
			this.label50.Text = "0";
			this.chkBit0.Location = new System.Drawing.Point(291, 42);
			this.chkBit0.Name = "chkBit0";
			this.chkBit0.Size = new System.Drawing.Size(15, 15);
			this.chkBit0.CheckedChanged += new System.EventHandler(this.chkBit_CheckedChanged);
			// 
			// pnlTotal
			// 
			this.pnlTotal.Controls.Add(this.chkTotal);
			this.pnlTotal.Controls.Add(this.label55);
			this.pnlTotal.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTotal.Name = "pnlTotal";
			this.pnlTotal.Size = new System.Drawing.Size(318, 24);
			this.label55.Location = new System.Drawing.Point(3, 5);
			this.label55.Name = "label55";
			this.label55.Size = new System.Drawing.Size(126, 16);
			this.label55.Text = "是否计算值";
			this.chkTotal.Location = new System.Drawing.Point(130, 2);
			this.chkTotal.Name = "chkTotal";
			this.chkTotal.Size = new System.Drawing.Size(20, 20);
			this.chkTotal.CheckedChanged += new System.EventHandler(this.chkTotal_CheckedChanged);
			// 
			// pnlTotal0
			// 
			this.pnlTotal0.Controls.Add(this.txtTotal);
			this.pnlTotal0.Controls.Add(this.btnCalHelp);
			this.pnlTotal0.Controls.Add(this.label54);
			this.pnlTotal0.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTotal0.Name = "pnlTotal0";
			this.pnlTotal0.Size = new System.Drawing.Size(318, 24);
			this.label54.Location = new System.Drawing.Point(3, 5);
			this.label54.Name = "label54";
			this.label54.Size = new System.Drawing.Size(126, 16);
			this.label54.Text = "计算公式";
			this.txtTotal.Location = new System.Drawing.Point(130, 2);
			this.txtTotal.Name = "txtTotal";
			this.txtTotal.Size = new System.Drawing.Size(88, 20);
			this.btnCalHelp.Location = new System.Drawing.Point(222, 0);
			this.btnCalHelp.Name = "btnCalHelp";
			this.btnCalHelp.Size = new System.Drawing.Size(96, 24);
			this.btnCalHelp.Text = "计算公式说明";
			this.btnCalHelp.Click += new System.EventHandler(this.btnCalHelp_Click);
			// 
			// pnlTotal1
			// 
			this.pnlTotal1.Controls.Add(this.nudAdr0);
			this.pnlTotal1.Controls.Add(this.label56);
			this.pnlTotal1.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTotal1.Name = "pnlTotal1";
			this.pnlTotal1.Size = new System.Drawing.Size(318, 24);
			this.label56.Location = new System.Drawing.Point(3, 5);
			this.label56.Name = "label56";
			this.label56.Size = new System.Drawing.Size(126, 16);
			this.label56.Text = "V0 地址";
			this.nudAdr0.Hexadecimal = true;
			this.nudAdr0.Maximum = new decimal(new int[] { 65535, 0, 0, 0});
			this.nudAdr0.Location = new System.Drawing.Point(130, 2);
			this.nudAdr0.Name = "nudAdr0";
			this.nudAdr0.Size = new System.Drawing.Size(180, 20);
			// 
			// pnlTotal2
			// 
			this.pnlTotal2.Controls.Add(this.nudAdr1);
			this.pnlTotal2.Controls.Add(this.label57);
			this.pnlTotal2.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTotal2.Name = "pnlTotal2";
			this.pnlTotal2.Size = new System.Drawing.Size(318, 24);
			this.label57.Location = new System.Drawing.Point(3, 5);
			this.label57.Name = "label57";
			this.label57.Size = new System.Drawing.Size(126, 16);
			this.label57.Text = "V1 地址";
			this.nudAdr1.Hexadecimal = true;
			this.nudAdr1.Maximum = new decimal(new int[] { 65535, 0, 0, 0});
			this.nudAdr1.Location = new System.Drawing.Point(130, 2);
			this.nudAdr1.Name = "nudAdr1";
			this.nudAdr1.Size = new System.Drawing.Size(180, 20);
			// 
			// pnlTotal3
			// 
			this.pnlTotal3.Controls.Add(this.nudAdr2);
			this.pnlTotal3.Controls.Add(this.label58);
			this.pnlTotal3.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTotal3.Name = "pnlTotal3";
			this.pnlTotal3.Size = new System.Drawing.Size(318, 24);
			this.label58.Location = new System.Drawing.Point(3, 5);
			this.label58.Name = "label58";
			this.label58.Size = new System.Drawing.Size(126, 16);
			this.label58.Text = "V2 地址";
			this.nudAdr2.Hexadecimal = true;
			this.nudAdr2.Maximum = new decimal(new int[] { 65535, 0, 0, 0});
			this.nudAdr2.Location = new System.Drawing.Point(130, 2);
			this.nudAdr2.Name = "nudAdr2";
			this.nudAdr2.Size = new System.Drawing.Size(180, 20);
			// 
			// pnlTotal4
			// 
			this.pnlTotal4.Controls.Add(this.nudAdr3);
			this.pnlTotal4.Controls.Add(this.label59);
			this.pnlTotal4.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTotal4.Name = "pnlTotal4";
			this.pnlTotal4.Size = new System.Drawing.Size(318, 24);
			this.label59.Location = new System.Drawing.Point(3, 5);
			this.label59.Name = "label59";
			this.label59.Size = new System.Drawing.Size(126, 16);
			this.label59.Text = "V3 地址";
			this.nudAdr3.Hexadecimal = true;
			this.nudAdr3.Maximum = new decimal(new int[] { 65535, 0, 0, 0});
			this.nudAdr3.Location = new System.Drawing.Point(130, 2);
			this.nudAdr3.Name = "nudAdr3";
			this.nudAdr3.Size = new System.Drawing.Size(180, 20);
			// 
			// pnlTotal5
			// 
			this.pnlTotal5.Controls.Add(this.nudAdr4);
			this.pnlTotal5.Controls.Add(this.label60);
			this.pnlTotal5.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTotal5.Name = "pnlTotal5";
			this.pnlTotal5.Size = new System.Drawing.Size(318, 24);
			this.label60.Location = new System.Drawing.Point(3, 5);
			this.label60.Name = "label60";
			this.label60.Size = new System.Drawing.Size(126, 16);
			this.label60.Text = "V4 地址";
			this.nudAdr4.Hexadecimal = true;
			this.nudAdr4.Maximum = new decimal(new int[] { 65535, 0, 0, 0});
			this.nudAdr4.Location = new System.Drawing.Point(130, 2);
			this.nudAdr4.Name = "nudAdr4";
			this.nudAdr4.Size = new System.Drawing.Size(180, 20);
			// 
			// pnlTotal6
			// 
			this.pnlTotal6.Controls.Add(this.nudAdr5);
			this.pnlTotal6.Controls.Add(this.label61);
			this.pnlTotal6.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTotal6.Name = "pnlTotal6";
			this.pnlTotal6.Size = new System.Drawing.Size(318, 24);
			this.label61.Location = new System.Drawing.Point(3, 5);
			this.label61.Name = "label61";
			this.label61.Size = new System.Drawing.Size(126, 16);
			this.label61.Text = "V5 地址";
			this.nudAdr5.Hexadecimal = true;
			this.nudAdr5.Maximum = new decimal(new int[] { 65535, 0, 0, 0});
			this.nudAdr5.Location = new System.Drawing.Point(130, 2);
			this.nudAdr5.Name = "nudAdr5";
			this.nudAdr5.Size = new System.Drawing.Size(180, 20);
			// 
			// pnlTotal7
			// 
			this.pnlTotal7.Controls.Add(this.nudAdr6);
			this.pnlTotal7.Controls.Add(this.label62);
			this.pnlTotal7.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTotal7.Name = "pnlTotal7";
			this.pnlTotal7.Size = new System.Drawing.Size(318, 24);
			this.label62.Location = new System.Drawing.Point(3, 5);
			this.label62.Name = "label62";
			this.label62.Size = new System.Drawing.Size(126, 16);
			this.label62.Text = "V6 地址";
			this.nudAdr6.Hexadecimal = true;
			this.nudAdr6.Maximum = new decimal(new int[] { 65535, 0, 0, 0});
			this.nudAdr6.Location = new System.Drawing.Point(130, 2);
			this.nudAdr6.Name = "nudAdr6";
			this.nudAdr6.Size = new System.Drawing.Size(180, 20);
			// 
			// pnlTotal8
			// 
			this.pnlTotal8.Controls.Add(this.nudAdr7);
			this.pnlTotal8.Controls.Add(this.label63);
			this.pnlTotal8.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTotal8.Name = "pnlTotal8";
			this.pnlTotal8.Size = new System.Drawing.Size(318, 24);
			this.label63.Location = new System.Drawing.Point(3, 5);
			this.label63.Name = "label63";
			this.label63.Size = new System.Drawing.Size(126, 16);
			this.label63.Text = "V7 地址";
			this.nudAdr7.Hexadecimal = true;
			this.nudAdr7.Maximum = new decimal(new int[] { 65535, 0, 0, 0});
			this.nudAdr7.Location = new System.Drawing.Point(130, 2);
			this.nudAdr7.Name = "nudAdr7";
			this.nudAdr7.Size = new System.Drawing.Size(180, 20);
			// 
			// pnlTotal9
			// 
			this.pnlTotal9.Controls.Add(this.nudAdr8);
			this.pnlTotal9.Controls.Add(this.label64);
			this.pnlTotal9.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTotal9.Name = "pnlTotal9";
			this.pnlTotal9.Size = new System.Drawing.Size(318, 24);
			this.label64.Location = new System.Drawing.Point(3, 5);
			this.label64.Name = "label64";
			this.label64.Size = new System.Drawing.Size(126, 16);
			this.label64.Text = "V8 地址";
			this.nudAdr8.Hexadecimal = true;
			this.nudAdr8.Maximum = new decimal(new int[] { 65535, 0, 0, 0});
			this.nudAdr8.Location = new System.Drawing.Point(130, 2);
			this.nudAdr8.Name = "nudAdr8";
			this.nudAdr8.Size = new System.Drawing.Size(180, 20);
			// 
			// pnlTotal10
			// 
			this.pnlTotal10.Controls.Add(this.nudAdr9);
			this.pnlTotal10.Controls.Add(this.label65);
			this.pnlTotal10.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTotal10.Name = "pnlTotal10";
			this.pnlTotal10.Size = new System.Drawing.Size(318, 24);
			this.label65.Location = new System.Drawing.Point(3, 5);
			this.label65.Name = "label65";
			this.label65.Size = new System.Drawing.Size(126, 16);
			this.label65.Text = "V9 地址";
			this.nudAdr9.Hexadecimal = true;
			this.nudAdr9.Maximum = new decimal(new int[] { 65535, 0, 0, 0});
			this.nudAdr9.Location = new System.Drawing.Point(130, 2);
			this.nudAdr9.Name = "nudAdr9";
			this.nudAdr9.Size = new System.Drawing.Size(180, 20);
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter1.Name = "splitter1";
			// 
			// dataGrid2
			// 
			this.dataGrid2.CaptionText = "导入数据";
			this.dataGrid2.DataMember = "";
			this.dataGrid2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.dataGrid2.Name = "dataGrid2";
			this.dataGrid2.Size = new System.Drawing.Size(1180, 0);
			this.dataGrid2.Visible = false;
			// 
			// panel39
			// 
			this.panel39.Controls.Add(this.button4);
			this.panel39.Controls.Add(this.button3);
			this.panel39.Controls.Add(this.button2);
			this.panel39.Controls.Add(this.button1);
			this.panel39.Controls.Add(this.comboBox13);
			this.panel39.Controls.Add(this.radioButton2);
			this.panel39.Controls.Add(this.radioButton1);
			this.panel39.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel39.Name = "panel39";
			this.panel39.Size = new System.Drawing.Size(1180, 32);
			this.panel39.Visible = false;
			// 
			// radioButton1
			// 
			this.radioButton1.Checked = true;
			this.radioButton1.Location = new System.Drawing.Point(6, 6);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(90, 20);
			this.radioButton1.Text = "全部控制器";
			this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
			// 
			// radioButton2
			// 
			this.radioButton2.Location = new System.Drawing.Point(100, 6);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(90, 20);
			this.radioButton2.Text = "控制器型号";
			this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
			// 
			// comboBox13
			// 
			this.comboBox13.Location = new System.Drawing.Point(194, 5);
			this.comboBox13.Name = "comboBox13";
			this.comboBox13.Size = new System.Drawing.Size(180, 21);
			this.comboBox13.SelectedIndexChanged += new System.EventHandler(this.comboBox13_SelectedIndexChanged);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(390, 4);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(80, 24);
			this.button1.Text = "全选";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(476, 4);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(80, 24);
			this.button2.Text = "全不选";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(562, 4);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(100, 24);
			this.button3.Text = "导入选中记录";
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// button4
			// 
			this.button4.Location = new System.Drawing.Point(668, 4);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(80, 24);
			this.button4.Text = "撤消";
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// frmSetItem
			// 
			this.ClientSize = new System.Drawing.Size(1180, 700);
			this.Controls.Add(this.richTextBox1);
			this.Controls.Add(this.dataGrid1);
			this.Controls.Add(this.panel18);
			this.Controls.Add(this.panel19);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.dataGrid2);
			this.Controls.Add(this.panel39);
			this.Controls.Add(this.toolBar1);
			this.Name = "frmSetItem";
			this.Text = "参数项目设置";
			this.Load += new System.EventHandler(this.frmSetItem_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmSetItem_Paint);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid2)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
