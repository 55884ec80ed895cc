namespace elvalia
{
	public partial class Form1
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.Panel pnlAdr;
		private System.Windows.Forms.Panel pnlBtn;
		private System.Windows.Forms.Panel pnlDl0;
		private System.Windows.Forms.Panel pnleWave;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnLine;
		private System.Windows.Forms.Button btnNet;
		private System.Windows.Forms.Button btnAlleft;
		private System.Windows.Forms.Button btnAlup;
		private System.Windows.Forms.Button btnAlright;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Button btnSetCom;
		private System.Windows.Forms.Button btnSetModem;
		private System.Windows.Forms.Button btnBitAdr;
		private System.Windows.Forms.Button btnLampAdr;
		private System.Windows.Forms.Button btnSetAdr;
		private System.Windows.Forms.Button btnCreateType;
		private System.Windows.Forms.Button btnSetList;
		private System.Windows.Forms.Button btnSetList1;
		private System.Windows.Forms.Button btnAdjAdr;
		private System.Windows.Forms.Button btnAlcodeAdr;
		private System.Windows.Forms.Button btnAdr1;
		private System.Windows.Forms.Button btnAdr2;
		private System.Windows.Forms.Button btnExpansion;
		private System.Windows.Forms.Button btnIoData;
		private System.Windows.Forms.Button btnAlarmAdr;
		private System.Windows.Forms.Button btnPowerAdr;
		private System.Windows.Forms.Button btnStausAdr;
		private System.Windows.Forms.Button btnEC;
		private System.Windows.Forms.Button btnWriWav;
		private System.Windows.Forms.Button btnAdrCos;
		private System.Windows.Forms.NumericUpDown nudTestAdr;
		private System.Windows.Forms.NumericUpDown nudTestLen;
		private System.Windows.Forms.NumericUpDown nudTestData0;
		private System.Windows.Forms.NumericUpDown nudTestData1;
		private System.Windows.Forms.Button btnTestRead;
		private System.Windows.Forms.Button btnWrite;
		private System.Windows.Forms.Button btnRead;
		private System.Windows.Forms.Button btnWri;
		private System.Windows.Forms.Button btnSet;
		private System.Windows.Forms.Button btnAdj;
		private System.Windows.Forms.Button btnAdr;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnLoad;
		private System.Windows.Forms.Button btnPrn;
		private System.Windows.Forms.Button btnPlay;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.Button btnAbout;
		private System.Windows.Forms.Panel pnl01;
		private System.Windows.Forms.Panel pnl04;
		private System.Windows.Forms.ComboBox cmbWave;
		private System.Windows.Forms.ComboBox cmbWave1;
		private System.Windows.Forms.Label label98;
		private System.Windows.Forms.ComboBox cmbLc1;
		private System.Windows.Forms.ComboBox cmbWave2;
		private System.Windows.Forms.Label label97;
		private System.Windows.Forms.ComboBox cmbLc2;
		private System.Windows.Forms.ComboBox cmbWave3;
		private System.Windows.Forms.Label label96;
		private System.Windows.Forms.ComboBox cmbLc3;
		private System.Windows.Forms.Label lblYbh1;
		private System.Windows.Forms.NumericUpDown nudYbh1;
		private System.Windows.Forms.Label lblYbph1;
		private System.Windows.Forms.NumericUpDown nudYbph1;
		private System.Windows.Forms.Label lblYbpl1;
		private System.Windows.Forms.NumericUpDown nudYbpl1;
		private System.Windows.Forms.Label lblYbl1;
		private System.Windows.Forms.NumericUpDown nudYbl1;
		private System.Windows.Forms.ComboBox cmbYb;
		private System.Windows.Forms.ComboBox cmbWave4;
		private System.Windows.Forms.Label label81;
		private System.Windows.Forms.ComboBox cmbLc4;
		private System.Windows.Forms.ComboBox cmbWave5;
		private System.Windows.Forms.Label label80;
		private System.Windows.Forms.ComboBox cmbLc5;
		private System.Windows.Forms.ComboBox cmbWave6;
		private System.Windows.Forms.Label label77;
		private System.Windows.Forms.ComboBox cmbLc6;
		private System.Windows.Forms.Label lblYbh2;
		private System.Windows.Forms.NumericUpDown nudYbh2;
		private System.Windows.Forms.Label lblYbph2;
		private System.Windows.Forms.NumericUpDown nudYbph2;
		private System.Windows.Forms.Label lblYbpl2;
		private System.Windows.Forms.NumericUpDown nudYbpl2;
		private System.Windows.Forms.Label lblYbl2;
		private System.Windows.Forms.NumericUpDown nudYbl2;
		private global::Meter.Meter pnl0a;
		private global::Meter.Meter pnl0b;
		private global::Meter.Meter pnl0c;
		private global::Meter.Meter pnl0d;
		private global::Meter.Meter pnl0e;
		private global::Meter.Meter pnl0f;
		private System.Windows.Forms.Panel pnl00;
		private System.Windows.Forms.Button btnD0l;
		private System.Windows.Forms.Button btneWave;
		private System.Windows.Forms.Panel pnleWave2;
		private System.Windows.Forms.Panel pnleWave1;
		private global::Meter.gbWave gbWave3;
		private global::Meter.gbWave gbWave2;
		private global::Meter.gbWave gbWave1;
		private global::Meter.gbWave gbWave6;
		private global::Meter.gbWave gbWave5;
		private global::Meter.gbWave gbWave4;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.TextBox txtStaus;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Panel pnlMeter;
		private System.Windows.Forms.Panel pnlSetup;
		private System.Windows.Forms.GroupBox gbxContro;
		private System.Windows.Forms.GroupBox gbxLine;
		private System.Windows.Forms.Button btnCont;
		private System.Windows.Forms.Button btnAuto;
		private System.Windows.Forms.Button btnMan;
		private System.Windows.Forms.Button btnTest;
		private System.Windows.Forms.Button btnStart;
		private System.Windows.Forms.Button btnStop;
		private System.Windows.Forms.Button btnMute;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.ComboBox cmbcontroller;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.NumericUpDown nudID;
		private System.Windows.Forms.Label lblSn;
		private System.Windows.Forms.Label lblNo;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.ComboBox cmbModbus;
		private System.Windows.Forms.CheckBox chkRec;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.NumericUpDown nudjk1;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.TextBox txbNo;
		private System.Windows.Forms.RadioButton rbnCom;
		private System.Windows.Forms.RadioButton rbnModem;
		private System.Windows.Forms.RadioButton rbnNet;
		private System.Windows.Forms.RadioButton rbnClient;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.ComboBox cmbComPort;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.TextBox txtPhoneNumber;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton tbbOpen;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton tbbPlay;
		private System.Windows.Forms.ToolBarButton tbbTop;
		private System.Windows.Forms.ToolBarButton tbbBottom;
		private System.Windows.Forms.ToolBarButton tbbStop;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton tbbSetup;
		private System.Windows.Forms.ToolBarButton tbbReturn;
		private System.Windows.Forms.ToolTip tipWaveplay;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ImageList imageList2;
		private System.Windows.Forms.ImageList imageList3;
		private System.Timers.Timer timer1;
		private System.Timers.Timer jktimer;
		private System.Timers.Timer alarmTimer;

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.pnlAdr = new System.Windows.Forms.Panel();
			this.pnlBtn = new System.Windows.Forms.Panel();
			this.pnlDl0 = new System.Windows.Forms.Panel();
			this.pnleWave = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnLine = new System.Windows.Forms.Button();
			this.btnNet = new System.Windows.Forms.Button();
			this.btnAlleft = new System.Windows.Forms.Button();
			this.btnAlup = new System.Windows.Forms.Button();
			this.btnAlright = new System.Windows.Forms.Button();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.btnSetCom = new System.Windows.Forms.Button();
			this.btnSetModem = new System.Windows.Forms.Button();
			this.btnBitAdr = new System.Windows.Forms.Button();
			this.btnLampAdr = new System.Windows.Forms.Button();
			this.btnSetAdr = new System.Windows.Forms.Button();
			this.btnCreateType = new System.Windows.Forms.Button();
			this.btnSetList = new System.Windows.Forms.Button();
			this.btnSetList1 = new System.Windows.Forms.Button();
			this.btnAdjAdr = new System.Windows.Forms.Button();
			this.btnAlcodeAdr = new System.Windows.Forms.Button();
			this.btnAdr1 = new System.Windows.Forms.Button();
			this.btnAdr2 = new System.Windows.Forms.Button();
			this.btnExpansion = new System.Windows.Forms.Button();
			this.btnIoData = new System.Windows.Forms.Button();
			this.btnAlarmAdr = new System.Windows.Forms.Button();
			this.btnPowerAdr = new System.Windows.Forms.Button();
			this.btnStausAdr = new System.Windows.Forms.Button();
			this.btnEC = new System.Windows.Forms.Button();
			this.btnWriWav = new System.Windows.Forms.Button();
			this.btnAdrCos = new System.Windows.Forms.Button();
			this.nudTestAdr = new System.Windows.Forms.NumericUpDown();
			this.nudTestLen = new System.Windows.Forms.NumericUpDown();
			this.nudTestData0 = new System.Windows.Forms.NumericUpDown();
			this.nudTestData1 = new System.Windows.Forms.NumericUpDown();
			this.btnTestRead = new System.Windows.Forms.Button();
			this.btnWrite = new System.Windows.Forms.Button();
			this.btnRead = new System.Windows.Forms.Button();
			this.btnWri = new System.Windows.Forms.Button();
			this.btnSet = new System.Windows.Forms.Button();
			this.btnAdj = new System.Windows.Forms.Button();
			this.btnAdr = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnLoad = new System.Windows.Forms.Button();
			this.btnPrn = new System.Windows.Forms.Button();
			this.btnPlay = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.btnHelp = new System.Windows.Forms.Button();
			this.btnAbout = new System.Windows.Forms.Button();
			this.pnl01 = new System.Windows.Forms.Panel();
			this.pnl04 = new System.Windows.Forms.Panel();
			this.cmbWave = new System.Windows.Forms.ComboBox();
			this.cmbWave1 = new System.Windows.Forms.ComboBox();
			this.label98 = new System.Windows.Forms.Label();
			this.cmbLc1 = new System.Windows.Forms.ComboBox();
			this.cmbWave2 = new System.Windows.Forms.ComboBox();
			this.label97 = new System.Windows.Forms.Label();
			this.cmbLc2 = new System.Windows.Forms.ComboBox();
			this.cmbWave3 = new System.Windows.Forms.ComboBox();
			this.label96 = new System.Windows.Forms.Label();
			this.cmbLc3 = new System.Windows.Forms.ComboBox();
			this.lblYbh1 = new System.Windows.Forms.Label();
			this.nudYbh1 = new System.Windows.Forms.NumericUpDown();
			this.lblYbph1 = new System.Windows.Forms.Label();
			this.nudYbph1 = new System.Windows.Forms.NumericUpDown();
			this.lblYbpl1 = new System.Windows.Forms.Label();
			this.nudYbpl1 = new System.Windows.Forms.NumericUpDown();
			this.lblYbl1 = new System.Windows.Forms.Label();
			this.nudYbl1 = new System.Windows.Forms.NumericUpDown();
			this.cmbYb = new System.Windows.Forms.ComboBox();
			this.cmbWave4 = new System.Windows.Forms.ComboBox();
			this.label81 = new System.Windows.Forms.Label();
			this.cmbLc4 = new System.Windows.Forms.ComboBox();
			this.cmbWave5 = new System.Windows.Forms.ComboBox();
			this.label80 = new System.Windows.Forms.Label();
			this.cmbLc5 = new System.Windows.Forms.ComboBox();
			this.cmbWave6 = new System.Windows.Forms.ComboBox();
			this.label77 = new System.Windows.Forms.Label();
			this.cmbLc6 = new System.Windows.Forms.ComboBox();
			this.lblYbh2 = new System.Windows.Forms.Label();
			this.nudYbh2 = new System.Windows.Forms.NumericUpDown();
			this.lblYbph2 = new System.Windows.Forms.Label();
			this.nudYbph2 = new System.Windows.Forms.NumericUpDown();
			this.lblYbpl2 = new System.Windows.Forms.Label();
			this.nudYbpl2 = new System.Windows.Forms.NumericUpDown();
			this.lblYbl2 = new System.Windows.Forms.Label();
			this.nudYbl2 = new System.Windows.Forms.NumericUpDown();
			this.pnl0a = new global::Meter.Meter();
			this.pnl0b = new global::Meter.Meter();
			this.pnl0c = new global::Meter.Meter();
			this.pnl0d = new global::Meter.Meter();
			this.pnl0e = new global::Meter.Meter();
			this.pnl0f = new global::Meter.Meter();
			this.pnl00 = new System.Windows.Forms.Panel();
			this.btnD0l = new System.Windows.Forms.Button();
			this.btneWave = new System.Windows.Forms.Button();
			this.pnleWave2 = new System.Windows.Forms.Panel();
			this.pnleWave1 = new System.Windows.Forms.Panel();
			this.gbWave3 = new global::Meter.gbWave();
			this.gbWave2 = new global::Meter.gbWave();
			this.gbWave1 = new global::Meter.gbWave();
			this.gbWave6 = new global::Meter.gbWave();
			this.gbWave5 = new global::Meter.gbWave();
			this.gbWave4 = new global::Meter.gbWave();
			this.label33 = new System.Windows.Forms.Label();
			this.txtStaus = new System.Windows.Forms.TextBox();
			this.panel5 = new System.Windows.Forms.Panel();
			this.pnlMeter = new System.Windows.Forms.Panel();
			this.pnlSetup = new System.Windows.Forms.Panel();
			this.gbxContro = new System.Windows.Forms.GroupBox();
			this.gbxLine = new System.Windows.Forms.GroupBox();
			this.btnCont = new System.Windows.Forms.Button();
			this.btnAuto = new System.Windows.Forms.Button();
			this.btnMan = new System.Windows.Forms.Button();
			this.btnTest = new System.Windows.Forms.Button();
			this.btnStart = new System.Windows.Forms.Button();
			this.btnStop = new System.Windows.Forms.Button();
			this.btnMute = new System.Windows.Forms.Button();
			this.label31 = new System.Windows.Forms.Label();
			this.cmbcontroller = new System.Windows.Forms.ComboBox();
			this.label32 = new System.Windows.Forms.Label();
			this.nudID = new System.Windows.Forms.NumericUpDown();
			this.lblSn = new System.Windows.Forms.Label();
			this.lblNo = new System.Windows.Forms.Label();
			this.label34 = new System.Windows.Forms.Label();
			this.cmbModbus = new System.Windows.Forms.ComboBox();
			this.chkRec = new System.Windows.Forms.CheckBox();
			this.label27 = new System.Windows.Forms.Label();
			this.nudjk1 = new System.Windows.Forms.NumericUpDown();
			this.label28 = new System.Windows.Forms.Label();
			this.txbNo = new System.Windows.Forms.TextBox();
			this.rbnCom = new System.Windows.Forms.RadioButton();
			this.rbnModem = new System.Windows.Forms.RadioButton();
			this.rbnNet = new System.Windows.Forms.RadioButton();
			this.rbnClient = new System.Windows.Forms.RadioButton();
			this.label29 = new System.Windows.Forms.Label();
			this.cmbComPort = new System.Windows.Forms.ComboBox();
			this.label30 = new System.Windows.Forms.Label();
			this.txtPhoneNumber = new System.Windows.Forms.TextBox();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.tbbOpen = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.tbbPlay = new System.Windows.Forms.ToolBarButton();
			this.tbbTop = new System.Windows.Forms.ToolBarButton();
			this.tbbBottom = new System.Windows.Forms.ToolBarButton();
			this.tbbStop = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.tbbSetup = new System.Windows.Forms.ToolBarButton();
			this.tbbReturn = new System.Windows.Forms.ToolBarButton();
			this.tipWaveplay = new System.Windows.Forms.ToolTip(this.components);
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.imageList3 = new System.Windows.Forms.ImageList(this.components);
			this.timer1 = new System.Timers.Timer();
			this.jktimer = new System.Timers.Timer();
			this.alarmTimer = new System.Timers.Timer();
			((System.ComponentModel.ISupportInitialize)(this.timer1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.jktimer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.alarmTimer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudTestAdr)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudTestLen)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudTestData0)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudTestData1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudYbh1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudYbph1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudYbpl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudYbl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudYbh2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudYbph2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudYbpl2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudYbl2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudID)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudjk1)).BeginInit();
			this.panel5.SuspendLayout();
			this.panel1.SuspendLayout();
			this.pnlAdr.SuspendLayout();
			this.pnlBtn.SuspendLayout();
			this.pnlDl0.SuspendLayout();
			this.pnl01.SuspendLayout();
			this.pnl04.SuspendLayout();
			this.pnl00.SuspendLayout();
			this.pnleWave.SuspendLayout();
			this.pnleWave1.SuspendLayout();
			this.pnleWave2.SuspendLayout();
			this.pnlSetup.SuspendLayout();
			this.gbxContro.SuspendLayout();
			this.gbxLine.SuspendLayout();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(32, 32);
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			blankimages(this.imageList1, 6);
			// 
			// imageList2
			// 
			this.imageList2.ImageSize = new System.Drawing.Size(56, 100);
			this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
			blankimages(this.imageList2, 3);
			// 
			// imageList3
			// 
			this.imageList3.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList3.TransparentColor = System.Drawing.Color.Transparent;
			blankimages(this.imageList3, 11);
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbOpen
			// 
			this.tbbOpen.ImageIndex = 0;
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbPlay
			// 
			this.tbbPlay.ImageIndex = 9;
			// 
			// tbbTop
			// 
			this.tbbTop.ImageIndex = 2;
			// 
			// tbbBottom
			// 
			this.tbbBottom.ImageIndex = 3;
			// 
			// tbbStop
			// 
			this.tbbStop.ImageIndex = 4;
			// 
			// toolBarButton3
			// 
			this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbSetup
			// 
			this.tbbSetup.ImageIndex = 5;
			// 
			// tbbReturn
			// 
			this.tbbReturn.ImageIndex = 6;
			// 
			// toolBar1
			// 
			this.toolBar1.Location = new System.Drawing.Point(54, -29);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.Size = new System.Drawing.Size(560, 28);
			this.toolBar1.Dock = System.Windows.Forms.DockStyle.None;
			this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar1.ImageList = this.imageList3;
			this.toolBar1.ButtonSize = new System.Drawing.Size(23, 22);
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Visible = false;
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {this.toolBarButton1, this.tbbOpen, this.toolBarButton2, this.tbbPlay, this.tbbTop, this.tbbBottom, this.tbbStop, this.toolBarButton3, this.tbbSetup, this.tbbReturn});
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// pnlAdr
			// 
			this.pnlAdr.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.btnSetCom,
				this.btnSetModem,
				this.btnBitAdr,
				this.btnLampAdr,
				this.btnSetAdr,
				this.btnCreateType,
				this.btnSetList,
				this.btnSetList1,
				this.btnAdjAdr,
				this.btnAlcodeAdr,
				this.btnAdr1,
				this.btnAdr2,
				this.btnExpansion,
				this.btnIoData,
				this.btnAlarmAdr,
				this.btnPowerAdr,
				this.btnStausAdr,
				this.btnEC,
				this.btnWriWav,
				this.btnAdrCos,
				this.nudTestAdr,
				this.nudTestLen,
				this.nudTestData0,
				this.nudTestData1,
				this.btnTestRead,
				this.btnWrite});
			this.pnlAdr.Location = new System.Drawing.Point(180, 40);
			this.pnlAdr.Name = "pnlAdr";
			this.pnlAdr.Size = new System.Drawing.Size(640, 250);
			this.pnlAdr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlAdr.Visible = false;
			// 
			// pnlBtn
			// 
			this.pnlBtn.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.btnRead,
				this.btnWri,
				this.btnSet,
				this.btnAdj,
				this.btnAdr,
				this.btnSave,
				this.btnLoad,
				this.btnPrn,
				this.btnPlay,
				this.button1,
				this.button2,
				this.button3,
				this.button4,
				this.btnHelp,
				this.btnAbout});
			this.pnlBtn.Location = new System.Drawing.Point(52, 669);
			this.pnlBtn.Name = "pnlBtn";
			this.pnlBtn.Size = new System.Drawing.Size(900, 40);
			// 
			// pnlDl0
			// 
			this.pnlDl0.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.pnl01,
				this.pnl04,
				this.pnl0a,
				this.pnl0b,
				this.pnl0c,
				this.pnl0d,
				this.pnl0e,
				this.pnl0f,
				this.pnl00});
			this.pnlDl0.Location = new System.Drawing.Point(20, 30);
			this.pnlDl0.Name = "pnlDl0";
			this.pnlDl0.Size = new System.Drawing.Size(954, 295);
			this.pnlDl0.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlDl0_Paint);
			// 
			// pnleWave
			// 
			this.pnleWave.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.btneWave,
				this.pnleWave2,
				this.pnleWave1});
			this.pnleWave.Location = new System.Drawing.Point(20, 30);
			this.pnleWave.Name = "pnleWave";
			this.pnleWave.Size = new System.Drawing.Size(954, 295);
			this.pnleWave.Visible = false;
			// 
			// panel1
			// 
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.linkLabel1,
				this.label33,
				this.txtStaus,
				this.panel5,
				this.pnlMeter,
				this.pnlSetup});
			this.panel1.Location = new System.Drawing.Point(20, 331);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(954, 332);
			this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
			// 
			// btnLine
			// 
			this.btnLine.Location = new System.Drawing.Point(6, 6);
			this.btnLine.Name = "btnLine";
			this.btnLine.Size = new System.Drawing.Size(118, 34);
			this.btnLine.ImageList = this.imageList1;
			this.btnLine.ImageIndex = 5;
			this.btnLine.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnLine.Text = "Line";
			this.btnLine.Click += new System.EventHandler(this.btnLine_Click);
			// 
			// btnNet
			// 
			this.btnNet.Location = new System.Drawing.Point(6, 55);
			this.btnNet.Name = "btnNet";
			this.btnNet.Size = new System.Drawing.Size(118, 34);
			this.btnNet.ImageList = this.imageList1;
			this.btnNet.ImageIndex = 4;
			this.btnNet.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnNet.Visible = false;
			this.btnNet.Text = "Net";
			// 
			// btnAlleft
			// 
			this.btnAlleft.Location = new System.Drawing.Point(6, 62);
			this.btnAlleft.Name = "btnAlleft";
			this.btnAlleft.Size = new System.Drawing.Size(118, 34);
			this.btnAlleft.ImageList = this.imageList1;
			this.btnAlleft.ImageIndex = 2;
			this.btnAlleft.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnAlleft.Text = "Wave";
			this.btnAlleft.Click += new System.EventHandler(this.btnAlleft_Click);
			// 
			// btnAlup
			// 
			this.btnAlup.Location = new System.Drawing.Point(6, 108);
			this.btnAlup.Name = "btnAlup";
			this.btnAlup.Size = new System.Drawing.Size(118, 34);
			this.btnAlup.ImageList = this.imageList1;
			this.btnAlup.ImageIndex = 0;
			this.btnAlup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnAlup.Text = "Panel";
			this.btnAlup.Click += new System.EventHandler(this.btnAlup_Click);
			// 
			// btnAlright
			// 
			this.btnAlright.Location = new System.Drawing.Point(6, 152);
			this.btnAlright.Name = "btnAlright";
			this.btnAlright.Size = new System.Drawing.Size(118, 34);
			this.btnAlright.ImageList = this.imageList1;
			this.btnAlright.ImageIndex = 3;
			this.btnAlright.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnAlright.Text = "Exit";
			this.btnAlright.Click += new System.EventHandler(this.btnAlright_Click);
			// 
			// linkLabel1
			// 
			this.linkLabel1.Location = new System.Drawing.Point(560, 4);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(260, 16);
			this.linkLabel1.Text = "";
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// pictureBox2
			// 
			this.pictureBox2.Location = new System.Drawing.Point(6, 6);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(118, 40);
			this.pictureBox2.Visible = false;
			// 
			// btnSetCom
			// 
			this.btnSetCom.Location = new System.Drawing.Point(6, 6);
			this.btnSetCom.Name = "btnSetCom";
			this.btnSetCom.Size = new System.Drawing.Size(152, 30);
			this.btnSetCom.Text = "Communication";
			this.btnSetCom.Click += new System.EventHandler(this.btnSetCom_Click);
			// 
			// btnSetModem
			// 
			this.btnSetModem.Location = new System.Drawing.Point(163, 6);
			this.btnSetModem.Name = "btnSetModem";
			this.btnSetModem.Size = new System.Drawing.Size(152, 30);
			this.btnSetModem.Text = "Modem";
			this.btnSetModem.Click += new System.EventHandler(this.btnSetModem_Click);
			// 
			// btnBitAdr
			// 
			this.btnBitAdr.Location = new System.Drawing.Point(320, 6);
			this.btnBitAdr.Name = "btnBitAdr";
			this.btnBitAdr.Size = new System.Drawing.Size(152, 30);
			this.btnBitAdr.Click += new System.EventHandler(this.btnBitAdr_Click);
			// 
			// btnLampAdr
			// 
			this.btnLampAdr.Location = new System.Drawing.Point(477, 6);
			this.btnLampAdr.Name = "btnLampAdr";
			this.btnLampAdr.Size = new System.Drawing.Size(152, 30);
			this.btnLampAdr.Click += new System.EventHandler(this.btnLampAdr_Click);
			// 
			// btnSetAdr
			// 
			this.btnSetAdr.Location = new System.Drawing.Point(6, 40);
			this.btnSetAdr.Name = "btnSetAdr";
			this.btnSetAdr.Size = new System.Drawing.Size(152, 30);
			this.btnSetAdr.Click += new System.EventHandler(this.btnSetAdr_Click);
			// 
			// btnCreateType
			// 
			this.btnCreateType.Location = new System.Drawing.Point(163, 40);
			this.btnCreateType.Name = "btnCreateType";
			this.btnCreateType.Size = new System.Drawing.Size(152, 30);
			this.btnCreateType.Click += new System.EventHandler(this.btnCreateType_Click);
			// 
			// btnSetList
			// 
			this.btnSetList.Location = new System.Drawing.Point(320, 40);
			this.btnSetList.Name = "btnSetList";
			this.btnSetList.Size = new System.Drawing.Size(152, 30);
			this.btnSetList.Click += new System.EventHandler(this.btnSetList_Click);
			// 
			// btnSetList1
			// 
			this.btnSetList1.Location = new System.Drawing.Point(477, 40);
			this.btnSetList1.Name = "btnSetList1";
			this.btnSetList1.Size = new System.Drawing.Size(152, 30);
			this.btnSetList1.Click += new System.EventHandler(this.btnSetList1_Click);
			// 
			// btnAdjAdr
			// 
			this.btnAdjAdr.Location = new System.Drawing.Point(6, 74);
			this.btnAdjAdr.Name = "btnAdjAdr";
			this.btnAdjAdr.Size = new System.Drawing.Size(152, 30);
			this.btnAdjAdr.Click += new System.EventHandler(this.btnAdjAdr_Click);
			// 
			// btnAlcodeAdr
			// 
			this.btnAlcodeAdr.Location = new System.Drawing.Point(163, 74);
			this.btnAlcodeAdr.Name = "btnAlcodeAdr";
			this.btnAlcodeAdr.Size = new System.Drawing.Size(152, 30);
			this.btnAlcodeAdr.Click += new System.EventHandler(this.btnAlcodeAdr_Click);
			// 
			// btnAdr1
			// 
			this.btnAdr1.Location = new System.Drawing.Point(320, 74);
			this.btnAdr1.Name = "btnAdr1";
			this.btnAdr1.Size = new System.Drawing.Size(152, 30);
			this.btnAdr1.Click += new System.EventHandler(this.btnAdr1_Click);
			// 
			// btnAdr2
			// 
			this.btnAdr2.Location = new System.Drawing.Point(477, 74);
			this.btnAdr2.Name = "btnAdr2";
			this.btnAdr2.Size = new System.Drawing.Size(152, 30);
			this.btnAdr2.Click += new System.EventHandler(this.btnAdr2_Click);
			// 
			// btnExpansion
			// 
			this.btnExpansion.Location = new System.Drawing.Point(6, 108);
			this.btnExpansion.Name = "btnExpansion";
			this.btnExpansion.Size = new System.Drawing.Size(152, 30);
			this.btnExpansion.Click += new System.EventHandler(this.btnExpansion_Click);
			// 
			// btnIoData
			// 
			this.btnIoData.Location = new System.Drawing.Point(163, 108);
			this.btnIoData.Name = "btnIoData";
			this.btnIoData.Size = new System.Drawing.Size(152, 30);
			this.btnIoData.Click += new System.EventHandler(this.btnIoData_Click);
			// 
			// btnAlarmAdr
			// 
			this.btnAlarmAdr.Location = new System.Drawing.Point(320, 108);
			this.btnAlarmAdr.Name = "btnAlarmAdr";
			this.btnAlarmAdr.Size = new System.Drawing.Size(152, 30);
			this.btnAlarmAdr.Click += new System.EventHandler(this.btnAlarmAdr_Click);
			// 
			// btnPowerAdr
			// 
			this.btnPowerAdr.Location = new System.Drawing.Point(477, 108);
			this.btnPowerAdr.Name = "btnPowerAdr";
			this.btnPowerAdr.Size = new System.Drawing.Size(152, 30);
			this.btnPowerAdr.Click += new System.EventHandler(this.btnPowerAdr_Click);
			// 
			// btnStausAdr
			// 
			this.btnStausAdr.Location = new System.Drawing.Point(6, 142);
			this.btnStausAdr.Name = "btnStausAdr";
			this.btnStausAdr.Size = new System.Drawing.Size(152, 30);
			this.btnStausAdr.Text = "Control";
			this.btnStausAdr.Click += new System.EventHandler(this.btnStausAdr_Click);
			// 
			// btnEC
			// 
			this.btnEC.Location = new System.Drawing.Point(163, 142);
			this.btnEC.Name = "btnEC";
			this.btnEC.Size = new System.Drawing.Size(152, 30);
			this.btnEC.Text = "EC";
			this.btnEC.Click += new System.EventHandler(this.btnEC_Click);
			// 
			// btnWriWav
			// 
			this.btnWriWav.Location = new System.Drawing.Point(320, 142);
			this.btnWriWav.Name = "btnWriWav";
			this.btnWriWav.Size = new System.Drawing.Size(152, 30);
			this.btnWriWav.Text = "Write wave";
			this.btnWriWav.Click += new System.EventHandler(this.btnWriWav_Click);
			// 
			// btnAdrCos
			// 
			this.btnAdrCos.Location = new System.Drawing.Point(477, 142);
			this.btnAdrCos.Name = "btnAdrCos";
			this.btnAdrCos.Size = new System.Drawing.Size(152, 30);
			this.btnAdrCos.Click += new System.EventHandler(this.btnAdrCos_Click);
			// 
			// nudTestAdr
			// 
			this.nudTestAdr.Location = new System.Drawing.Point(6, 186);
			this.nudTestAdr.Name = "nudTestAdr";
			this.nudTestAdr.Size = new System.Drawing.Size(80, 20);
			this.nudTestAdr.Maximum = new decimal(new int[] {32767, 0, 0, 0});
			// 
			// nudTestLen
			// 
			this.nudTestLen.Location = new System.Drawing.Point(92, 186);
			this.nudTestLen.Name = "nudTestLen";
			this.nudTestLen.Size = new System.Drawing.Size(60, 20);
			this.nudTestLen.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.nudTestLen.Maximum = new decimal(new int[] {256, 0, 0, 0});
			this.nudTestLen.Value = new decimal(new int[] {2, 0, 0, 0});
			// 
			// nudTestData0
			// 
			this.nudTestData0.Location = new System.Drawing.Point(158, 186);
			this.nudTestData0.Name = "nudTestData0";
			this.nudTestData0.Size = new System.Drawing.Size(80, 20);
			this.nudTestData0.Minimum = new decimal(new int[] {32768, 0, 0, -2147483648});
			this.nudTestData0.Maximum = new decimal(new int[] {65535, 0, 0, 0});
			this.nudTestData0.ValueChanged += new System.EventHandler(this.nudTestData0_ValueChanged);
			// 
			// nudTestData1
			// 
			this.nudTestData1.Location = new System.Drawing.Point(244, 186);
			this.nudTestData1.Name = "nudTestData1";
			this.nudTestData1.Size = new System.Drawing.Size(80, 20);
			this.nudTestData1.Minimum = new decimal(new int[] {32768, 0, 0, -2147483648});
			this.nudTestData1.Maximum = new decimal(new int[] {65535, 0, 0, 0});
			this.nudTestData1.Hexadecimal = true;
			// 
			// btnTestRead
			// 
			this.btnTestRead.Location = new System.Drawing.Point(332, 183);
			this.btnTestRead.Name = "btnTestRead";
			this.btnTestRead.Size = new System.Drawing.Size(90, 26);
			this.btnTestRead.Text = "Test read";
			this.btnTestRead.Click += new System.EventHandler(this.btnTestRead_Click);
			// 
			// btnWrite
			// 
			this.btnWrite.Location = new System.Drawing.Point(428, 183);
			this.btnWrite.Name = "btnWrite";
			this.btnWrite.Size = new System.Drawing.Size(90, 26);
			this.btnWrite.Text = "Test write";
			this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
			// 
			// btnRead
			// 
			this.btnRead.Location = new System.Drawing.Point(0, 2);
			this.btnRead.Name = "btnRead";
			this.btnRead.Size = new System.Drawing.Size(58, 36);
			this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
			// 
			// btnWri
			// 
			this.btnWri.Location = new System.Drawing.Point(60, 2);
			this.btnWri.Name = "btnWri";
			this.btnWri.Size = new System.Drawing.Size(58, 36);
			this.btnWri.Click += new System.EventHandler(this.btnWri_Click);
			// 
			// btnSet
			// 
			this.btnSet.Location = new System.Drawing.Point(120, 2);
			this.btnSet.Name = "btnSet";
			this.btnSet.Size = new System.Drawing.Size(58, 36);
			this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
			// 
			// btnAdj
			// 
			this.btnAdj.Location = new System.Drawing.Point(180, 2);
			this.btnAdj.Name = "btnAdj";
			this.btnAdj.Size = new System.Drawing.Size(58, 36);
			this.btnAdj.Click += new System.EventHandler(this.btnAdj_Click);
			// 
			// btnAdr
			// 
			this.btnAdr.Location = new System.Drawing.Point(240, 2);
			this.btnAdr.Name = "btnAdr";
			this.btnAdr.Size = new System.Drawing.Size(58, 36);
			this.btnAdr.Click += new System.EventHandler(this.btnAdr_Click);
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(300, 2);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(58, 36);
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnLoad
			// 
			this.btnLoad.Location = new System.Drawing.Point(360, 2);
			this.btnLoad.Name = "btnLoad";
			this.btnLoad.Size = new System.Drawing.Size(58, 36);
			this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
			// 
			// btnPrn
			// 
			this.btnPrn.Location = new System.Drawing.Point(420, 2);
			this.btnPrn.Name = "btnPrn";
			this.btnPrn.Size = new System.Drawing.Size(58, 36);
			this.btnPrn.Click += new System.EventHandler(this.btnPrn_Click);
			// 
			// btnPlay
			// 
			this.btnPlay.Location = new System.Drawing.Point(480, 2);
			this.btnPlay.Name = "btnPlay";
			this.btnPlay.Size = new System.Drawing.Size(58, 36);
			this.btnPlay.Text = "Play";
			this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(540, 2);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(58, 36);
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(600, 2);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(58, 36);
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(660, 2);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(58, 36);
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// button4
			// 
			this.button4.Location = new System.Drawing.Point(720, 2);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(58, 36);
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// btnHelp
			// 
			this.btnHelp.Location = new System.Drawing.Point(780, 2);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(58, 36);
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// btnAbout
			// 
			this.btnAbout.Location = new System.Drawing.Point(840, 2);
			this.btnAbout.Name = "btnAbout";
			this.btnAbout.Size = new System.Drawing.Size(58, 36);
			this.btnAbout.Text = "About";
			this.btnAbout.Click += new System.EventHandler(this.btnAbout_Click);
			// 
			// pnl01
			// 
			this.pnl01.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.cmbWave,
				this.cmbWave1,
				this.label98,
				this.cmbLc1,
				this.cmbWave2,
				this.label97,
				this.cmbLc2,
				this.cmbWave3,
				this.label96,
				this.cmbLc3,
				this.lblYbh1,
				this.nudYbh1,
				this.lblYbph1,
				this.nudYbph1,
				this.lblYbpl1,
				this.nudYbpl1,
				this.lblYbl1,
				this.nudYbl1});
			this.pnl01.Location = new System.Drawing.Point(6, 6);
			this.pnl01.Name = "pnl01";
			this.pnl01.Size = new System.Drawing.Size(150, 134);
			this.pnl01.AutoScroll = true;
			this.pnl01.BackColor = System.Drawing.Color.Silver;
			this.pnl01.Enter += new System.EventHandler(this.pnl01_Enter);
			this.pnl01.Leave += new System.EventHandler(this.pnl01_Leave);
			// 
			// pnl04
			// 
			this.pnl04.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.cmbYb,
				this.cmbWave4,
				this.label81,
				this.cmbLc4,
				this.cmbWave5,
				this.label80,
				this.cmbLc5,
				this.cmbWave6,
				this.label77,
				this.cmbLc6,
				this.lblYbh2,
				this.nudYbh2,
				this.lblYbph2,
				this.nudYbph2,
				this.lblYbpl2,
				this.nudYbpl2,
				this.lblYbl2,
				this.nudYbl2});
			this.pnl04.Location = new System.Drawing.Point(6, 150);
			this.pnl04.Name = "pnl04";
			this.pnl04.Size = new System.Drawing.Size(150, 134);
			this.pnl04.AutoScroll = true;
			this.pnl04.BackColor = System.Drawing.Color.Silver;
			this.pnl04.Enter += new System.EventHandler(this.pnl04_Enter);
			this.pnl04.Leave += new System.EventHandler(this.pnl04_Leave);
			// 
			// cmbWave
			// 
			this.cmbWave.Location = new System.Drawing.Point(2, 2);
			this.cmbWave.Name = "cmbWave";
			this.cmbWave.Size = new System.Drawing.Size(142, 21);
			this.cmbWave.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbWave.SelectionChangeCommitted += new System.EventHandler(this.cmbWave_SelectionChangeCommitted);
			// 
			// cmbWave1
			// 
			this.cmbWave1.Location = new System.Drawing.Point(2, 26);
			this.cmbWave1.Name = "cmbWave1";
			this.cmbWave1.Size = new System.Drawing.Size(142, 21);
			this.cmbWave1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbWave1.SelectionChangeCommitted += new System.EventHandler(this.cmbWave1_SelectionChangeCommitted);
			// 
			// label98
			// 
			this.label98.Location = new System.Drawing.Point(2, 53);
			this.label98.Name = "label98";
			this.label98.Size = new System.Drawing.Size(46, 16);
			this.label98.Text = "";
			// 
			// cmbLc1
			// 
			this.cmbLc1.Location = new System.Drawing.Point(50, 50);
			this.cmbLc1.Name = "cmbLc1";
			this.cmbLc1.Size = new System.Drawing.Size(94, 21);
			this.cmbLc1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbLc1.SelectionChangeCommitted += new System.EventHandler(this.cmbLc1_SelectionChangeCommitted);
			// 
			// cmbWave2
			// 
			this.cmbWave2.Location = new System.Drawing.Point(2, 74);
			this.cmbWave2.Name = "cmbWave2";
			this.cmbWave2.Size = new System.Drawing.Size(142, 21);
			this.cmbWave2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbWave2.SelectionChangeCommitted += new System.EventHandler(this.cmbWave2_SelectionChangeCommitted);
			// 
			// label97
			// 
			this.label97.Location = new System.Drawing.Point(2, 101);
			this.label97.Name = "label97";
			this.label97.Size = new System.Drawing.Size(46, 16);
			this.label97.Text = "";
			// 
			// cmbLc2
			// 
			this.cmbLc2.Location = new System.Drawing.Point(50, 98);
			this.cmbLc2.Name = "cmbLc2";
			this.cmbLc2.Size = new System.Drawing.Size(94, 21);
			this.cmbLc2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbLc2.SelectionChangeCommitted += new System.EventHandler(this.cmbLc2_SelectionChangeCommitted);
			// 
			// cmbWave3
			// 
			this.cmbWave3.Location = new System.Drawing.Point(2, 122);
			this.cmbWave3.Name = "cmbWave3";
			this.cmbWave3.Size = new System.Drawing.Size(142, 21);
			this.cmbWave3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbWave3.SelectionChangeCommitted += new System.EventHandler(this.cmbWave3_SelectionChangeCommitted);
			// 
			// label96
			// 
			this.label96.Location = new System.Drawing.Point(2, 149);
			this.label96.Name = "label96";
			this.label96.Size = new System.Drawing.Size(46, 16);
			this.label96.Text = "";
			// 
			// cmbLc3
			// 
			this.cmbLc3.Location = new System.Drawing.Point(50, 146);
			this.cmbLc3.Name = "cmbLc3";
			this.cmbLc3.Size = new System.Drawing.Size(94, 21);
			this.cmbLc3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbLc3.SelectionChangeCommitted += new System.EventHandler(this.cmbLc3_SelectionChangeCommitted);
			// 
			// lblYbh1
			// 
			this.lblYbh1.Location = new System.Drawing.Point(2, 175);
			this.lblYbh1.Name = "lblYbh1";
			this.lblYbh1.Size = new System.Drawing.Size(80, 16);
			this.lblYbh1.Text = "";
			// 
			// nudYbh1
			// 
			this.nudYbh1.Location = new System.Drawing.Point(84, 172);
			this.nudYbh1.Name = "nudYbh1";
			this.nudYbh1.Size = new System.Drawing.Size(60, 20);
			this.nudYbh1.Maximum = new decimal(new int[] {99999, 0, 0, 0});
			this.nudYbh1.DecimalPlaces = 1;
			// 
			// lblYbph1
			// 
			this.lblYbph1.Location = new System.Drawing.Point(2, 199);
			this.lblYbph1.Name = "lblYbph1";
			this.lblYbph1.Size = new System.Drawing.Size(80, 16);
			this.lblYbph1.Text = "";
			// 
			// nudYbph1
			// 
			this.nudYbph1.Location = new System.Drawing.Point(84, 196);
			this.nudYbph1.Name = "nudYbph1";
			this.nudYbph1.Size = new System.Drawing.Size(60, 20);
			this.nudYbph1.Maximum = new decimal(new int[] {99999, 0, 0, 0});
			this.nudYbph1.DecimalPlaces = 1;
			// 
			// lblYbpl1
			// 
			this.lblYbpl1.Location = new System.Drawing.Point(2, 223);
			this.lblYbpl1.Name = "lblYbpl1";
			this.lblYbpl1.Size = new System.Drawing.Size(80, 16);
			this.lblYbpl1.Text = "";
			// 
			// nudYbpl1
			// 
			this.nudYbpl1.Location = new System.Drawing.Point(84, 220);
			this.nudYbpl1.Name = "nudYbpl1";
			this.nudYbpl1.Size = new System.Drawing.Size(60, 20);
			this.nudYbpl1.Maximum = new decimal(new int[] {99999, 0, 0, 0});
			this.nudYbpl1.DecimalPlaces = 1;
			// 
			// lblYbl1
			// 
			this.lblYbl1.Location = new System.Drawing.Point(2, 247);
			this.lblYbl1.Name = "lblYbl1";
			this.lblYbl1.Size = new System.Drawing.Size(80, 16);
			this.lblYbl1.Text = "";
			// 
			// nudYbl1
			// 
			this.nudYbl1.Location = new System.Drawing.Point(84, 244);
			this.nudYbl1.Name = "nudYbl1";
			this.nudYbl1.Size = new System.Drawing.Size(60, 20);
			this.nudYbl1.Maximum = new decimal(new int[] {99999, 0, 0, 0});
			this.nudYbl1.DecimalPlaces = 1;
			// 
			// cmbYb
			// 
			this.cmbYb.Location = new System.Drawing.Point(2, 2);
			this.cmbYb.Name = "cmbYb";
			this.cmbYb.Size = new System.Drawing.Size(142, 21);
			this.cmbYb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbYb.SelectionChangeCommitted += new System.EventHandler(this.cmbYb_SelectionChangeCommitted);
			// 
			// cmbWave4
			// 
			this.cmbWave4.Location = new System.Drawing.Point(2, 26);
			this.cmbWave4.Name = "cmbWave4";
			this.cmbWave4.Size = new System.Drawing.Size(142, 21);
			this.cmbWave4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbWave4.SelectionChangeCommitted += new System.EventHandler(this.cmbWave4_SelectionChangeCommitted);
			// 
			// label81
			// 
			this.label81.Location = new System.Drawing.Point(2, 53);
			this.label81.Name = "label81";
			this.label81.Size = new System.Drawing.Size(46, 16);
			this.label81.Text = "";
			// 
			// cmbLc4
			// 
			this.cmbLc4.Location = new System.Drawing.Point(50, 50);
			this.cmbLc4.Name = "cmbLc4";
			this.cmbLc4.Size = new System.Drawing.Size(94, 21);
			this.cmbLc4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbLc4.SelectionChangeCommitted += new System.EventHandler(this.cmbLc4_SelectionChangeCommitted);
			// 
			// cmbWave5
			// 
			this.cmbWave5.Location = new System.Drawing.Point(2, 74);
			this.cmbWave5.Name = "cmbWave5";
			this.cmbWave5.Size = new System.Drawing.Size(142, 21);
			this.cmbWave5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbWave5.SelectionChangeCommitted += new System.EventHandler(this.cmbWave5_SelectionChangeCommitted);
			// 
			// label80
			// 
			this.label80.Location = new System.Drawing.Point(2, 101);
			this.label80.Name = "label80";
			this.label80.Size = new System.Drawing.Size(46, 16);
			this.label80.Text = "";
			// 
			// cmbLc5
			// 
			this.cmbLc5.Location = new System.Drawing.Point(50, 98);
			this.cmbLc5.Name = "cmbLc5";
			this.cmbLc5.Size = new System.Drawing.Size(94, 21);
			this.cmbLc5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbLc5.SelectionChangeCommitted += new System.EventHandler(this.cmbLc5_SelectionChangeCommitted);
			// 
			// cmbWave6
			// 
			this.cmbWave6.Location = new System.Drawing.Point(2, 122);
			this.cmbWave6.Name = "cmbWave6";
			this.cmbWave6.Size = new System.Drawing.Size(142, 21);
			this.cmbWave6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbWave6.SelectionChangeCommitted += new System.EventHandler(this.cmbWave6_SelectionChangeCommitted);
			// 
			// label77
			// 
			this.label77.Location = new System.Drawing.Point(2, 149);
			this.label77.Name = "label77";
			this.label77.Size = new System.Drawing.Size(46, 16);
			this.label77.Text = "";
			// 
			// cmbLc6
			// 
			this.cmbLc6.Location = new System.Drawing.Point(50, 146);
			this.cmbLc6.Name = "cmbLc6";
			this.cmbLc6.Size = new System.Drawing.Size(94, 21);
			this.cmbLc6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbLc6.SelectionChangeCommitted += new System.EventHandler(this.cmbLc6_SelectionChangeCommitted);
			// 
			// lblYbh2
			// 
			this.lblYbh2.Location = new System.Drawing.Point(2, 175);
			this.lblYbh2.Name = "lblYbh2";
			this.lblYbh2.Size = new System.Drawing.Size(80, 16);
			this.lblYbh2.Text = "";
			// 
			// nudYbh2
			// 
			this.nudYbh2.Location = new System.Drawing.Point(84, 172);
			this.nudYbh2.Name = "nudYbh2";
			this.nudYbh2.Size = new System.Drawing.Size(60, 20);
			this.nudYbh2.Maximum = new decimal(new int[] {99999, 0, 0, 0});
			this.nudYbh2.DecimalPlaces = 1;
			// 
			// lblYbph2
			// 
			this.lblYbph2.Location = new System.Drawing.Point(2, 199);
			this.lblYbph2.Name = "lblYbph2";
			this.lblYbph2.Size = new System.Drawing.Size(80, 16);
			this.lblYbph2.Text = "";
			// 
			// nudYbph2
			// 
			this.nudYbph2.Location = new System.Drawing.Point(84, 196);
			this.nudYbph2.Name = "nudYbph2";
			this.nudYbph2.Size = new System.Drawing.Size(60, 20);
			this.nudYbph2.Maximum = new decimal(new int[] {99999, 0, 0, 0});
			this.nudYbph2.DecimalPlaces = 1;
			// 
			// lblYbpl2
			// 
			this.lblYbpl2.Location = new System.Drawing.Point(2, 223);
			this.lblYbpl2.Name = "lblYbpl2";
			this.lblYbpl2.Size = new System.Drawing.Size(80, 16);
			this.lblYbpl2.Text = "";
			// 
			// nudYbpl2
			// 
			this.nudYbpl2.Location = new System.Drawing.Point(84, 220);
			this.nudYbpl2.Name = "nudYbpl2";
			this.nudYbpl2.Size = new System.Drawing.Size(60, 20);
			this.nudYbpl2.Maximum = new decimal(new int[] {99999, 0, 0, 0});
			this.nudYbpl2.DecimalPlaces = 1;
			// 
			// lblYbl2
			// 
			this.lblYbl2.Location = new System.Drawing.Point(2, 247);
			this.lblYbl2.Name = "lblYbl2";
			this.lblYbl2.Size = new System.Drawing.Size(80, 16);
			this.lblYbl2.Text = "";
			// 
			// nudYbl2
			// 
			this.nudYbl2.Location = new System.Drawing.Point(84, 244);
			this.nudYbl2.Name = "nudYbl2";
			this.nudYbl2.Size = new System.Drawing.Size(60, 20);
			this.nudYbl2.Maximum = new decimal(new int[] {99999, 0, 0, 0});
			this.nudYbl2.DecimalPlaces = 1;
			// 
			// pnl0a
			// 
			this.pnl0a.Location = new System.Drawing.Point(162, 6);
			this.pnl0a.Name = "pnl0a";
			this.pnl0a.Size = new System.Drawing.Size(216, 140);
			// 
			// pnl0b
			// 
			this.pnl0b.Location = new System.Drawing.Point(382, 6);
			this.pnl0b.Name = "pnl0b";
			this.pnl0b.Size = new System.Drawing.Size(216, 140);
			// 
			// pnl0c
			// 
			this.pnl0c.Location = new System.Drawing.Point(602, 6);
			this.pnl0c.Name = "pnl0c";
			this.pnl0c.Size = new System.Drawing.Size(216, 140);
			// 
			// pnl0d
			// 
			this.pnl0d.Location = new System.Drawing.Point(162, 150);
			this.pnl0d.Name = "pnl0d";
			this.pnl0d.Size = new System.Drawing.Size(216, 140);
			// 
			// pnl0e
			// 
			this.pnl0e.Location = new System.Drawing.Point(382, 150);
			this.pnl0e.Name = "pnl0e";
			this.pnl0e.Size = new System.Drawing.Size(216, 140);
			// 
			// pnl0f
			// 
			this.pnl0f.Location = new System.Drawing.Point(602, 150);
			this.pnl0f.Name = "pnl0f";
			this.pnl0f.Size = new System.Drawing.Size(216, 140);
			// 
			// pnl00
			// 
			this.pnl00.Controls.Add(this.btnD0l);
			this.pnl00.Location = new System.Drawing.Point(824, 266);
			this.pnl00.Name = "pnl00";
			this.pnl00.Size = new System.Drawing.Size(120, 22);
			this.pnl00.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			// 
			// btnD0l
			// 
			this.btnD0l.Location = new System.Drawing.Point(0, 0);
			this.btnD0l.Name = "btnD0l";
			this.btnD0l.Size = new System.Drawing.Size(120, 22);
			this.btnD0l.Text = "Wave";
			this.btnD0l.Click += new System.EventHandler(this.btnD0l_Click);
			// 
			// btneWave
			// 
			this.btneWave.Location = new System.Drawing.Point(2, 267);
			this.btneWave.Name = "btneWave";
			this.btneWave.Size = new System.Drawing.Size(90, 24);
			this.btneWave.Text = "Meter";
			this.btneWave.Click += new System.EventHandler(this.btneWave_Click);
			// 
			// pnleWave2
			// 
			this.pnleWave2.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.gbWave6,
				this.gbWave5,
				this.gbWave4});
			this.pnleWave2.Name = "pnleWave2";
			this.pnleWave2.Size = new System.Drawing.Size(954, 148);
			this.pnleWave2.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// pnleWave1
			// 
			this.pnleWave1.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.gbWave3,
				this.gbWave2,
				this.gbWave1});
			this.pnleWave1.Name = "pnleWave1";
			this.pnleWave1.Size = new System.Drawing.Size(954, 147);
			this.pnleWave1.Dock = System.Windows.Forms.DockStyle.Top;
			// 
			// gbWave3
			// 
			this.gbWave3.Name = "gbWave3";
			this.gbWave3.Size = new System.Drawing.Size(318, 147);
			this.gbWave3.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// gbWave2
			// 
			this.gbWave2.Name = "gbWave2";
			this.gbWave2.Size = new System.Drawing.Size(318, 147);
			this.gbWave2.Dock = System.Windows.Forms.DockStyle.Left;
			// 
			// gbWave1
			// 
			this.gbWave1.Name = "gbWave1";
			this.gbWave1.Size = new System.Drawing.Size(318, 147);
			this.gbWave1.Dock = System.Windows.Forms.DockStyle.Left;
			// 
			// gbWave6
			// 
			this.gbWave6.Name = "gbWave6";
			this.gbWave6.Size = new System.Drawing.Size(318, 147);
			this.gbWave6.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// gbWave5
			// 
			this.gbWave5.Name = "gbWave5";
			this.gbWave5.Size = new System.Drawing.Size(318, 147);
			this.gbWave5.Dock = System.Windows.Forms.DockStyle.Left;
			// 
			// gbWave4
			// 
			this.gbWave4.Name = "gbWave4";
			this.gbWave4.Size = new System.Drawing.Size(318, 147);
			this.gbWave4.Dock = System.Windows.Forms.DockStyle.Left;
			// 
			// label33
			// 
			this.label33.Location = new System.Drawing.Point(4, 4);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(64, 16);
			this.label33.Text = "";
			// 
			// txtStaus
			// 
			this.txtStaus.Location = new System.Drawing.Point(70, 1);
			this.txtStaus.Name = "txtStaus";
			this.txtStaus.Size = new System.Drawing.Size(480, 20);
			this.txtStaus.ReadOnly = true;
			// 
			// panel5
			// 
			this.panel5.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.btnLine,
				this.btnNet,
				this.btnAlleft,
				this.btnAlup,
				this.btnAlright,
				this.pictureBox2});
			this.panel5.Location = new System.Drawing.Point(824, 22);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(130, 190);
			this.panel5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			// 
			// pnlMeter
			// 
			this.pnlMeter.Location = new System.Drawing.Point(0, 22);
			this.pnlMeter.Name = "pnlMeter";
			this.pnlMeter.Size = new System.Drawing.Size(820, 180);
			this.pnlMeter.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			// 
			// pnlSetup
			// 
			this.pnlSetup.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.gbxContro,
				this.gbxLine,
				this.btnCont,
				this.btnAuto,
				this.btnMan,
				this.btnTest,
				this.btnStart,
				this.btnStop,
				this.btnMute});
			this.pnlSetup.Location = new System.Drawing.Point(7, 214);
			this.pnlSetup.Name = "pnlSetup";
			this.pnlSetup.Size = new System.Drawing.Size(940, 118);
			// 
			// gbxContro
			// 
			this.gbxContro.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.label31,
				this.cmbcontroller,
				this.label32,
				this.nudID,
				this.lblSn,
				this.lblNo,
				this.label34,
				this.cmbModbus,
				this.chkRec,
				this.label27,
				this.nudjk1,
				this.label28});
			this.gbxContro.Location = new System.Drawing.Point(0, -6);
			this.gbxContro.Name = "gbxContro";
			this.gbxContro.Size = new System.Drawing.Size(232, 124);
			// 
			// gbxLine
			// 
			this.gbxLine.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.txbNo,
				this.rbnCom,
				this.rbnModem,
				this.rbnNet,
				this.rbnClient,
				this.label29,
				this.cmbComPort,
				this.label30,
				this.txtPhoneNumber});
			this.gbxLine.Location = new System.Drawing.Point(688, -6);
			this.gbxLine.Name = "gbxLine";
			this.gbxLine.Size = new System.Drawing.Size(252, 124);
			// 
			// btnCont
			// 
			this.btnCont.Location = new System.Drawing.Point(238, 0);
			this.btnCont.Name = "btnCont";
			this.btnCont.Size = new System.Drawing.Size(60, 112);
			this.btnCont.ImageList = this.imageList2;
			this.btnCont.ImageIndex = 0;
			this.btnCont.Enabled = false;
			this.btnCont.Click += new System.EventHandler(this.btnCont_Click);
			// 
			// btnAuto
			// 
			this.btnAuto.Location = new System.Drawing.Point(302, 0);
			this.btnAuto.Name = "btnAuto";
			this.btnAuto.Size = new System.Drawing.Size(60, 112);
			this.btnAuto.ImageList = this.imageList2;
			this.btnAuto.ImageIndex = 0;
			this.btnAuto.Enabled = false;
			this.btnAuto.Click += new System.EventHandler(this.btnAuto_Click);
			// 
			// btnMan
			// 
			this.btnMan.Location = new System.Drawing.Point(366, 0);
			this.btnMan.Name = "btnMan";
			this.btnMan.Size = new System.Drawing.Size(60, 112);
			this.btnMan.ImageList = this.imageList2;
			this.btnMan.ImageIndex = 0;
			this.btnMan.Enabled = false;
			this.btnMan.Click += new System.EventHandler(this.btnMan_Click);
			// 
			// btnTest
			// 
			this.btnTest.Location = new System.Drawing.Point(430, 0);
			this.btnTest.Name = "btnTest";
			this.btnTest.Size = new System.Drawing.Size(60, 112);
			this.btnTest.ImageList = this.imageList2;
			this.btnTest.ImageIndex = 0;
			this.btnTest.Enabled = false;
			this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
			// 
			// btnStart
			// 
			this.btnStart.Location = new System.Drawing.Point(494, 0);
			this.btnStart.Name = "btnStart";
			this.btnStart.Size = new System.Drawing.Size(60, 112);
			this.btnStart.ImageList = this.imageList2;
			this.btnStart.ImageIndex = 0;
			this.btnStart.Enabled = false;
			this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
			// 
			// btnStop
			// 
			this.btnStop.Location = new System.Drawing.Point(558, 0);
			this.btnStop.Name = "btnStop";
			this.btnStop.Size = new System.Drawing.Size(60, 112);
			this.btnStop.ImageList = this.imageList2;
			this.btnStop.ImageIndex = 0;
			this.btnStop.Enabled = false;
			this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
			// 
			// btnMute
			// 
			this.btnMute.Location = new System.Drawing.Point(622, 0);
			this.btnMute.Name = "btnMute";
			this.btnMute.Size = new System.Drawing.Size(60, 112);
			this.btnMute.ImageList = this.imageList2;
			this.btnMute.ImageIndex = 0;
			this.btnMute.Enabled = false;
			this.btnMute.Click += new System.EventHandler(this.btnMute_Click);
			// 
			// label31
			// 
			this.label31.Location = new System.Drawing.Point(6, 19);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(60, 16);
			this.label31.Text = "";
			// 
			// cmbcontroller
			// 
			this.cmbcontroller.Location = new System.Drawing.Point(70, 16);
			this.cmbcontroller.Name = "cmbcontroller";
			this.cmbcontroller.Size = new System.Drawing.Size(156, 21);
			this.cmbcontroller.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbcontroller.SelectionChangeCommitted += new System.EventHandler(this.cmbcontroller_SelectedIndexChanged);
			// 
			// label32
			// 
			this.label32.Location = new System.Drawing.Point(6, 44);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(60, 16);
			this.label32.Text = "";
			// 
			// nudID
			// 
			this.nudID.Location = new System.Drawing.Point(70, 41);
			this.nudID.Name = "nudID";
			this.nudID.Size = new System.Drawing.Size(56, 20);
			this.nudID.Maximum = new decimal(new int[] {247, 0, 0, 0});
			this.nudID.Value = new decimal(new int[] {1, 0, 0, 0});
			this.nudID.ValueChanged += new System.EventHandler(this.nudID_ValueChanged);
			// 
			// lblSn
			// 
			this.lblSn.Location = new System.Drawing.Point(132, 44);
			this.lblSn.Name = "lblSn";
			this.lblSn.Size = new System.Drawing.Size(40, 16);
			this.lblSn.Text = "";
			// 
			// lblNo
			// 
			this.lblNo.Location = new System.Drawing.Point(172, 44);
			this.lblNo.Name = "lblNo";
			this.lblNo.Size = new System.Drawing.Size(56, 16);
			this.lblNo.Text = "";
			// 
			// label34
			// 
			this.label34.Location = new System.Drawing.Point(6, 69);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(60, 16);
			this.label34.Text = "";
			// 
			// cmbModbus
			// 
			this.cmbModbus.Location = new System.Drawing.Point(70, 66);
			this.cmbModbus.Name = "cmbModbus";
			this.cmbModbus.Size = new System.Drawing.Size(76, 21);
			this.cmbModbus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbModbus.Items.AddRange(new object[] {"RTU", "ASCII", "TCP"});
			this.cmbModbus.SelectedIndexChanged += new System.EventHandler(this.cmbModbus_SelectedIndexChanged);
			// 
			// chkRec
			// 
			this.chkRec.Location = new System.Drawing.Point(152, 66);
			this.chkRec.Name = "chkRec";
			this.chkRec.Size = new System.Drawing.Size(76, 20);
			this.chkRec.Text = "";
			this.chkRec.CheckedChanged += new System.EventHandler(this.chkRec_CheckedChanged);
			// 
			// label27
			// 
			this.label27.Location = new System.Drawing.Point(6, 94);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(60, 16);
			this.label27.Text = "";
			// 
			// nudjk1
			// 
			this.nudjk1.Location = new System.Drawing.Point(70, 91);
			this.nudjk1.Name = "nudjk1";
			this.nudjk1.Size = new System.Drawing.Size(56, 20);
			this.nudjk1.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.nudjk1.Maximum = new decimal(new int[] {3600, 0, 0, 0});
			this.nudjk1.Value = new decimal(new int[] {10, 0, 0, 0});
			this.nudjk1.ValueChanged += new System.EventHandler(this.nudjk1_ValueChanged);
			// 
			// label28
			// 
			this.label28.Location = new System.Drawing.Point(130, 94);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(20, 16);
			this.label28.Text = "";
			// 
			// txbNo
			// 
			this.txbNo.Location = new System.Drawing.Point(172, 37);
			this.txbNo.Name = "txbNo";
			this.txbNo.Size = new System.Drawing.Size(72, 20);
			this.txbNo.Visible = false;
			// 
			// rbnCom
			// 
			this.rbnCom.Location = new System.Drawing.Point(6, 16);
			this.rbnCom.Name = "rbnCom";
			this.rbnCom.Size = new System.Drawing.Size(80, 20);
			this.rbnCom.Text = "";
			this.rbnCom.CheckedChanged += new System.EventHandler(this.rbnCom_CheckedChanged);
			// 
			// rbnModem
			// 
			this.rbnModem.Location = new System.Drawing.Point(90, 16);
			this.rbnModem.Name = "rbnModem";
			this.rbnModem.Size = new System.Drawing.Size(80, 20);
			this.rbnModem.Text = "Modem";
			this.rbnModem.CheckedChanged += new System.EventHandler(this.rbnCom_CheckedChanged);
			// 
			// rbnNet
			// 
			this.rbnNet.Location = new System.Drawing.Point(6, 38);
			this.rbnNet.Name = "rbnNet";
			this.rbnNet.Size = new System.Drawing.Size(80, 20);
			this.rbnNet.Text = "Network";
			this.rbnNet.CheckedChanged += new System.EventHandler(this.rbnCom_CheckedChanged);
			// 
			// rbnClient
			// 
			this.rbnClient.Location = new System.Drawing.Point(90, 38);
			this.rbnClient.Name = "rbnClient";
			this.rbnClient.Size = new System.Drawing.Size(80, 20);
			this.rbnClient.Text = "Client";
			this.rbnClient.CheckedChanged += new System.EventHandler(this.rbnCom_CheckedChanged);
			// 
			// label29
			// 
			this.label29.Location = new System.Drawing.Point(6, 66);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(72, 16);
			this.label29.Text = "";
			// 
			// cmbComPort
			// 
			this.cmbComPort.Location = new System.Drawing.Point(80, 63);
			this.cmbComPort.Name = "cmbComPort";
			this.cmbComPort.Size = new System.Drawing.Size(164, 21);
			this.cmbComPort.DropDown += new System.EventHandler(this.cmbComPort_DropDown);
			this.cmbComPort.SelectedIndexChanged += new System.EventHandler(this.cmbComPort_SelectedIndexChanged);
			// 
			// label30
			// 
			this.label30.Location = new System.Drawing.Point(6, 93);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(72, 16);
			this.label30.Text = "";
			// 
			// txtPhoneNumber
			// 
			this.txtPhoneNumber.Location = new System.Drawing.Point(80, 90);
			this.txtPhoneNumber.Name = "txtPhoneNumber";
			this.txtPhoneNumber.Size = new System.Drawing.Size(164, 20);
			this.txtPhoneNumber.TextChanged += new System.EventHandler(this.txtPhoneNumber_TextChanged);
			// 
			// timer1
			// 
			this.timer1.Interval = 10D;
			this.timer1.SynchronizingObject = this;
			this.timer1.Elapsed += new System.Timers.ElapsedEventHandler(this.timer1_Elapsed);
			// 
			// jktimer
			// 
			this.jktimer.Interval = 10000D;
			this.jktimer.SynchronizingObject = this;
			this.jktimer.Elapsed += new System.Timers.ElapsedEventHandler(this.jktimer_Elapsed);
			// 
			// alarmTimer
			// 
			this.alarmTimer.Interval = 500D;
			this.alarmTimer.SynchronizingObject = this;
			this.alarmTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.alarmTimer_Elapsed);
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(994, 740);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.toolBar1,
				this.pnlAdr,
				this.pnlBtn,
				this.pnlDl0,
				this.pnleWave,
				this.panel1});
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Controller";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Form1_Closing1);
			this.Closed += new System.EventHandler(this.Form1_Closed);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form1_Paint);
			this.Move += new System.EventHandler(this.Form1_Move);
			this.SizeChanged += new System.EventHandler(this.Form1_SizeChanged);
			((System.ComponentModel.ISupportInitialize)(this.timer1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.jktimer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.alarmTimer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudTestAdr)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudTestLen)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudTestData0)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudTestData1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudYbh1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudYbph1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudYbpl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudYbl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudYbh2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudYbph2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudYbpl2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudYbl2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudID)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudjk1)).EndInit();
			this.panel5.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.pnlAdr.ResumeLayout(false);
			this.pnlBtn.ResumeLayout(false);
			this.pnlDl0.ResumeLayout(false);
			this.pnl01.ResumeLayout(false);
			this.pnl04.ResumeLayout(false);
			this.pnl00.ResumeLayout(false);
			this.pnleWave.ResumeLayout(false);
			this.pnleWave1.ResumeLayout(false);
			this.pnleWave2.ResumeLayout(false);
			this.pnlSetup.ResumeLayout(false);
			this.gbxContro.ResumeLayout(false);
			this.gbxLine.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// 空白图像 (placeholder images: the art is not in the repository)
		/// </summary>
		private static void blankimages(System.Windows.Forms.ImageList il, int n)
		{
			for (int i = 0; i < n; i++)
			{
				il.Images.Add(new System.Drawing.Bitmap(il.ImageSize.Width, il.ImageSize.Height));
			}
		}
	}
}
