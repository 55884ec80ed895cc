/*
 * Edits the serial-port, controller, monitor and modem settings kept in the profile file named by
 * frmdata.gcSetupiniFile, through the static profile-string read and write calls on frmData. On
 * load the form binds the controller-type list from frmdata's data_address table. It then either
 * reads every key from an existing file into the controls and the public string fields
 * (getsetting), or writes a full set of default keys and resets the controls (setdefault). Finally
 * it applies translated captions. OK turns the checked radio buttons and control values back into
 * strings and writes them to the same file, together with the fields loaded earlier and the
 * UserClient connection values.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Drawing;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.ComponentModel;


namespace Meter
{
    /// <summary>
    /// Settings dialog. The public c… fields hold the string form of each setting as last read or
    /// written, so a caller can read them after the dialog closes.
    /// </summary>
    public class frmSetupCom : System.Windows.Forms.Form
    {
        /// <summary>
        /// Owning data form. It supplies the profile file path, the dataset, the language table and
        /// controller_type, and it must be assigned before Load runs, because every step of Load
        /// goes through it.
        /// </summary>
        public frmData frmdata;

        /// <summary>
        /// Writer and reader that the Closed handler closes when they are non-null. Nothing in this
        /// form opens them.
        /// </summary>
        public StreamWriter datatmpw;
        public StreamReader datatmpr;

        Button bntOk;
        Button bntCancel;
        Label label1;
        /// <summary>
        /// String forms of each setting as stored in the file. For example, cParily is "n", "o" or
        /// "e" and cBaudRate is the digits of the rate. getsetting or setdefault fills them, and
        /// bntOk_Click overwrites the ones that have a control.
        /// </summary>
        public string cBaudRate;
        public string cDataBits;
        public string cParily;
        public string cStopBits;
        public int intComPort;
        public string cFlowControl;
        public string cSetting;
        public string cComPort;
        public string cLanguage;
        public string cType;
        public string cID;
        public string cRec;

        /// <summary>
        /// Monitor flags are kept as the strings "true" or "false" and intervals as decimals. The
        /// NET and client alarm values are read into these fields, but bntOk_Click writes fixed
        /// values for those keys instead of these fields.
        /// </summary>
        public string cMonitorOn;
        public string cMonitorTime;
        public decimal dMonitorTime;
        public string cMonitorCOMAlarmOn;
        public decimal dMonitorCOMAlarmTime;
        public string cMonitorNETAlarmOn;
        public decimal dMonitorNETAlarmTime;
        public string cMonitorClientAlarmOn;
        public decimal dMonitorClientAlarmTime;

        /// <summary>
        /// Modem command strings. No control edits them, so each passes from the file, or from
        /// setdefault, straight back to the file on OK.
        /// </summary>
        public string cPreDial;
        public string cSufDial;
        public string cPreHangup;
        public string cSufHangup;
        public string cOriginate;

        /// <summary>
        /// Line mode ("COM" or "MODEM"), the phone text, the ModBus type, the response time and the
        /// product name, as last read from the file or set by setdefault.
        /// </summary>
        public string cLineType;
        public string cPhoneNumber;
        public string cDescription;
        public string cModBusType;
        public string cResponseTime;
        public string cProductName;

        /// <summary>
        /// View over data_address sorted by controller_type that feeds the controller combo. Each
        /// row becomes one item, so rows sharing a controller_type show up as repeated entries.
        /// </summary>
        public System.Data.DataView data_address_view;

        GroupBox gbxDataBits;
        GroupBox gbxBaudRate;
        GroupBox gbxStopBit;
        GroupBox gbxEcho;
        GroupBox gbxComPort;
        GroupBox gbxParity;
        GroupBox gbxFlowControl;
        GroupBox groupBox1;
        GroupBox groupBox2;
        GroupBox groupBox4;
        GroupBox groupBox3;
        GroupBox gbxLineType;
        GroupBox gbxPhone;
        GroupBox groupBox5;
        GroupBox groupBox6;
        GroupBox gbxMoniAlarm;

        RadioButton rbnDb8;
        RadioButton rbnDb7;
        RadioButton rbnBr19200;
        RadioButton rbnBr9600;
        RadioButton rbnBr4800;
        RadioButton rbnSb2;
        RadioButton rbnSb1;
        RadioButton rbnCpcom4;
        RadioButton rbnCpcom3;
        RadioButton rbnCpcom2;
        RadioButton rbnCpcom1;
        RadioButton rbnPeven;
        RadioButton rbnPodd;
        RadioButton rbnPnone;
        RadioButton rbnFcxonrts;
        RadioButton rbnFcrts;
        RadioButton rbnFcxonxoff;
        RadioButton rbnFcnone;
        RadioButton rbnEon;
        RadioButton rbnEoff;
        RadioButton rbnModem;
        RadioButton rbnCom;
        RadioButton rbnCpcom5;
        RadioButton rbnCpcom10;
        RadioButton rbnCpcom9;
        RadioButton rbnCpcom8;
        RadioButton rbnCpcom7;
        RadioButton rbnCpcom6;
        RadioButton radioButton1;
        RadioButton rbnBr115200;
        RadioButton rbnBr57600;
        RadioButton rbnBr38400;

        NumericUpDown nudID;
        NumericUpDown nudTimer;
        NumericUpDown nudRt;
        NumericUpDown nudTimerAlarm;

        private System.Windows.Forms.CheckBox chkMonitor;
        private System.Windows.Forms.CheckBox chkMoniAlarm;
        
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;

        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.TextBox txtPhoneNumber;

        private System.Windows.Forms.ComboBox cmbcontroller;

        private System.ComponentModel.Container components = null; 
                
        public frmSetupCom()
        {

            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on explicit disposal. InitializeComponent never
            // assigns components, so it stays null and the check skips it.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Builds the layout and sets the designer defaults that getsetting falls back on when a
        /// stored value matches no option: 9600 baud, 8 data bits, 1 stop bit, no parity, no flow
        /// control, Com1 and SerialPort. The ranges set here are ID 1–255, monitor interval 1–50000
        /// (default 10), response time 450–20000 in steps of 10 (default 450) and alarm interval
        /// 1–50000 (default 500). The Echo and Monitor boxes and groupBox6 start disabled.
        /// ControlBox is off, so the dialog closes through OK (Enter, as AcceptButton) or Cancel
        /// (Escape, as CancelButton).
        /// </summary>
        void InitializeComponent()
        {
            this.gbxDataBits = new System.Windows.Forms.GroupBox();
            this.rbnDb8 = new System.Windows.Forms.RadioButton();
            this.rbnDb7 = new System.Windows.Forms.RadioButton();
            this.gbxBaudRate = new System.Windows.Forms.GroupBox();
            this.rbnBr115200 = new System.Windows.Forms.RadioButton();
            this.rbnBr57600 = new System.Windows.Forms.RadioButton();
            this.rbnBr38400 = new System.Windows.Forms.RadioButton();
            this.rbnBr19200 = new System.Windows.Forms.RadioButton();
            this.rbnBr9600 = new System.Windows.Forms.RadioButton();
            this.rbnBr4800 = new System.Windows.Forms.RadioButton();
            this.bntCancel = new System.Windows.Forms.Button();
            this.bntOk = new System.Windows.Forms.Button();
            this.gbxStopBit = new System.Windows.Forms.GroupBox();
            this.rbnSb2 = new System.Windows.Forms.RadioButton();
            this.rbnSb1 = new System.Windows.Forms.RadioButton();
            this.gbxEcho = new System.Windows.Forms.GroupBox();
            this.nudID = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.gbxComPort = new System.Windows.Forms.GroupBox();
            this.rbnCpcom10 = new System.Windows.Forms.RadioButton();
            this.rbnCpcom9 = new System.Windows.Forms.RadioButton();
            this.rbnCpcom8 = new System.Windows.Forms.RadioButton();
            this.rbnCpcom7 = new System.Windows.Forms.RadioButton();
            this.rbnCpcom6 = new System.Windows.Forms.RadioButton();
            this.rbnCpcom5 = new System.Windows.Forms.RadioButton();
            this.rbnCpcom4 = new System.Windows.Forms.RadioButton();
            this.rbnCpcom3 = new System.Windows.Forms.RadioButton();
            this.rbnCpcom2 = new System.Windows.Forms.RadioButton();
            this.rbnCpcom1 = new System.Windows.Forms.RadioButton();
            this.gbxParity = new System.Windows.Forms.GroupBox();
            this.rbnPeven = new System.Windows.Forms.RadioButton();
            this.rbnPodd = new System.Windows.Forms.RadioButton();
            this.rbnPnone = new System.Windows.Forms.RadioButton();
            this.gbxFlowControl = new System.Windows.Forms.GroupBox();
            this.rbnFcxonrts = new System.Windows.Forms.RadioButton();
            this.rbnFcrts = new System.Windows.Forms.RadioButton();
            this.rbnFcxonxoff = new System.Windows.Forms.RadioButton();
            this.rbnFcnone = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbcontroller = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbnEon = new System.Windows.Forms.RadioButton();
            this.rbnEoff = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.chkMonitor = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.nudTimer = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.gbxLineType = new System.Windows.Forms.GroupBox();
            this.rbnModem = new System.Windows.Forms.RadioButton();
            this.rbnCom = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.gbxPhone = new System.Windows.Forms.GroupBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.txtPhoneNumber = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.nudRt = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.gbxMoniAlarm = new System.Windows.Forms.GroupBox();
            this.chkMoniAlarm = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.nudTimerAlarm = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.gbxDataBits.SuspendLayout();
            this.gbxBaudRate.SuspendLayout();
            this.gbxStopBit.SuspendLayout();
            this.gbxEcho.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudID)).BeginInit();
            this.gbxComPort.SuspendLayout();
            this.gbxParity.SuspendLayout();
            this.gbxFlowControl.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTimer)).BeginInit();
            this.gbxLineType.SuspendLayout();
            this.gbxPhone.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRt)).BeginInit();
            this.gbxMoniAlarm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTimerAlarm)).BeginInit();
            this.SuspendLayout();
            // 
            // gbxDataBits
            // 
            this.gbxDataBits.Controls.Add(this.rbnDb8);
            this.gbxDataBits.Controls.Add(this.rbnDb7);
            this.gbxDataBits.Location = new System.Drawing.Point(16, 94);
            this.gbxDataBits.Name = "gbxDataBits";
            this.gbxDataBits.Size = new System.Drawing.Size(100, 46);
            this.gbxDataBits.TabIndex = 12;
            this.gbxDataBits.TabStop = false;
            this.gbxDataBits.Text = "&Data Bits";
            // 
            // rbnDb8
            // 
            this.rbnDb8.Checked = true;
            this.rbnDb8.Location = new System.Drawing.Point(48, 20);
            this.rbnDb8.Name = "rbnDb8";
            this.rbnDb8.Size = new System.Drawing.Size(26, 16);
            this.rbnDb8.TabIndex = 3;
            this.rbnDb8.TabStop = true;
            this.rbnDb8.Text = "8";
            // 
            // rbnDb7
            // 
            this.rbnDb7.Location = new System.Drawing.Point(10, 20);
            this.rbnDb7.Name = "rbnDb7";
            this.rbnDb7.Size = new System.Drawing.Size(28, 16);
            this.rbnDb7.TabIndex = 2;
            this.rbnDb7.Text = "7";
            // 
            // gbxBaudRate
            // 
            this.gbxBaudRate.Controls.Add(this.rbnBr115200);
            this.gbxBaudRate.Controls.Add(this.rbnBr57600);
            this.gbxBaudRate.Controls.Add(this.rbnBr38400);
            this.gbxBaudRate.Controls.Add(this.rbnBr19200);
            this.gbxBaudRate.Controls.Add(this.rbnBr9600);
            this.gbxBaudRate.Controls.Add(this.rbnBr4800);
            this.gbxBaudRate.Location = new System.Drawing.Point(16, 12);
            this.gbxBaudRate.Name = "gbxBaudRate";
            this.gbxBaudRate.Size = new System.Drawing.Size(228, 70);
            this.gbxBaudRate.TabIndex = 11;
            this.gbxBaudRate.TabStop = false;
            this.gbxBaudRate.Text = "&Baud Rate";
            // 
            // rbnBr115200
            // 
            this.rbnBr115200.Location = new System.Drawing.Point(151, 46);
            this.rbnBr115200.Name = "rbnBr115200";
            this.rbnBr115200.Size = new System.Drawing.Size(71, 20);
            this.rbnBr115200.TabIndex = 12;
            this.rbnBr115200.Text = "115200";
            // 
            // rbnBr57600
            // 
            this.rbnBr57600.Location = new System.Drawing.Point(84, 46);
            this.rbnBr57600.Name = "rbnBr57600";
            this.rbnBr57600.Size = new System.Drawing.Size(65, 20);
            this.rbnBr57600.TabIndex = 11;
            this.rbnBr57600.Text = "57600";
            // 
            // rbnBr38400
            // 
            this.rbnBr38400.Location = new System.Drawing.Point(13, 46);
            this.rbnBr38400.Name = "rbnBr38400";
            this.rbnBr38400.Size = new System.Drawing.Size(65, 20);
            this.rbnBr38400.TabIndex = 10;
            this.rbnBr38400.Text = "38400";
            // 
            // rbnBr19200
            // 
            this.rbnBr19200.Location = new System.Drawing.Point(152, 20);
            this.rbnBr19200.Name = "rbnBr19200";
            this.rbnBr19200.Size = new System.Drawing.Size(65, 20);
            this.rbnBr19200.TabIndex = 9;
            this.rbnBr19200.Text = "19200";
            // 
            // rbnBr9600
            // 
            this.rbnBr9600.Checked = true;
            this.rbnBr9600.Location = new System.Drawing.Point(84, 20);
            this.rbnBr9600.Name = "rbnBr9600";
            this.rbnBr9600.Size = new System.Drawing.Size(65, 20);
            this.rbnBr9600.TabIndex = 8;
            this.rbnBr9600.TabStop = true;
            this.rbnBr9600.Text = "9600";
            // 
            // rbnBr4800
            // 
            this.rbnBr4800.Location = new System.Drawing.Point(14, 20);
            this.rbnBr4800.Name = "rbnBr4800";
            this.rbnBr4800.Size = new System.Drawing.Size(65, 20);
            this.rbnBr4800.TabIndex = 7;
            this.rbnBr4800.Text = "4800";
            // 
            // bntCancel
            // 
            this.bntCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bntCancel.Location = new System.Drawing.Point(274, 52);
            this.bntCancel.Name = "bntCancel";
            this.bntCancel.Size = new System.Drawing.Size(68, 30);
            this.bntCancel.TabIndex = 24;
            this.bntCancel.Text = "&Cancel";
            this.bntCancel.Click += new System.EventHandler(this.bntCancel_Click);
            // 
            // bntOk
            // 
            this.bntOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bntOk.Location = new System.Drawing.Point(274, 18);
            this.bntOk.Name = "bntOk";
            this.bntOk.Size = new System.Drawing.Size(68, 30);
            this.bntOk.TabIndex = 23;
            this.bntOk.Text = "&OK";
            this.bntOk.Click += new System.EventHandler(this.bntOk_Click);
            // 
            // gbxStopBit
            // 
            this.gbxStopBit.Controls.Add(this.rbnSb2);
            this.gbxStopBit.Controls.Add(this.rbnSb1);
            this.gbxStopBit.Location = new System.Drawing.Point(120, 94);
            this.gbxStopBit.Name = "gbxStopBit";
            this.gbxStopBit.Size = new System.Drawing.Size(124, 46);
            this.gbxStopBit.TabIndex = 13;
            this.gbxStopBit.TabStop = false;
            this.gbxStopBit.Text = "&Stop Bit";
            // 
            // rbnSb2
            // 
            this.rbnSb2.Location = new System.Drawing.Point(72, 20);
            this.rbnSb2.Name = "rbnSb2";
            this.rbnSb2.Size = new System.Drawing.Size(40, 16);
            this.rbnSb2.TabIndex = 3;
            this.rbnSb2.Text = "2";
            // 
            // rbnSb1
            // 
            this.rbnSb1.Checked = true;
            this.rbnSb1.Location = new System.Drawing.Point(10, 20);
            this.rbnSb1.Name = "rbnSb1";
            this.rbnSb1.Size = new System.Drawing.Size(28, 16);
            this.rbnSb1.TabIndex = 2;
            this.rbnSb1.TabStop = true;
            this.rbnSb1.Text = "1";
            // 
            // gbxEcho
            // 
            this.gbxEcho.Controls.Add(this.nudID);
            this.gbxEcho.Controls.Add(this.label1);
            this.gbxEcho.Location = new System.Drawing.Point(16, 378);
            this.gbxEcho.Name = "gbxEcho";
            this.gbxEcho.Size = new System.Drawing.Size(100, 46);
            this.gbxEcho.TabIndex = 20;
            this.gbxEcho.TabStop = false;
            this.gbxEcho.Text = "&ID";
            // 
            // nudID
            // 
            this.nudID.Location = new System.Drawing.Point(30, 16);
            this.nudID.Maximum = new decimal(new int[] {
                                                           255,
                                                           0,
                                                           0,
                                                           0});
            this.nudID.Minimum = new decimal(new int[] {
                                                           1,
                                                           0,
                                                           0,
                                                           0});
            this.nudID.Name = "nudID";
            this.nudID.Size = new System.Drawing.Size(50, 21);
            this.nudID.TabIndex = 1;
                        this.nudID.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudID.Value = new decimal(new int[] {
                                                         1,
                                                         0,
                                                         0,
                                                         0});
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(20, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "ID:";
            // 
            // gbxComPort
            // 
            this.gbxComPort.Controls.Add(this.rbnCpcom10);
            this.gbxComPort.Controls.Add(this.rbnCpcom9);
            this.gbxComPort.Controls.Add(this.rbnCpcom8);
            this.gbxComPort.Controls.Add(this.rbnCpcom7);
            this.gbxComPort.Controls.Add(this.rbnCpcom6);
            this.gbxComPort.Controls.Add(this.rbnCpcom5);
            this.gbxComPort.Controls.Add(this.rbnCpcom4);
            this.gbxComPort.Controls.Add(this.rbnCpcom3);
            this.gbxComPort.Controls.Add(this.rbnCpcom2);
            this.gbxComPort.Controls.Add(this.rbnCpcom1);
            this.gbxComPort.Location = new System.Drawing.Point(120, 154);
            this.gbxComPort.Name = "gbxComPort";
            this.gbxComPort.Size = new System.Drawing.Size(124, 130);
            this.gbxComPort.TabIndex = 16;
            this.gbxComPort.TabStop = false;
            this.gbxComPort.Text = "&Com Port";
            // 
            // rbnCpcom10
            // 
            this.rbnCpcom10.Location = new System.Drawing.Point(62, 108);
            this.rbnCpcom10.Name = "rbnCpcom10";
            this.rbnCpcom10.Size = new System.Drawing.Size(60, 16);
            this.rbnCpcom10.TabIndex = 13;
            this.rbnCpcom10.Text = "Com10";
            // 
            // rbnCpcom9
            // 
            this.rbnCpcom9.Location = new System.Drawing.Point(62, 86);
            this.rbnCpcom9.Name = "rbnCpcom9";
            this.rbnCpcom9.Size = new System.Drawing.Size(58, 16);
            this.rbnCpcom9.TabIndex = 12;
            this.rbnCpcom9.Text = "Com9";
            // 
            // rbnCpcom8
            // 
            this.rbnCpcom8.Location = new System.Drawing.Point(62, 64);
            this.rbnCpcom8.Name = "rbnCpcom8";
            this.rbnCpcom8.Size = new System.Drawing.Size(58, 16);
            this.rbnCpcom8.TabIndex = 11;
            this.rbnCpcom8.Text = "Com8";
            // 
            // rbnCpcom7
            // 
            this.rbnCpcom7.Location = new System.Drawing.Point(62, 42);
            this.rbnCpcom7.Name = "rbnCpcom7";
            this.rbnCpcom7.Size = new System.Drawing.Size(58, 16);
            this.rbnCpcom7.TabIndex = 10;
            this.rbnCpcom7.Text = "Com7";
            // 
            // rbnCpcom6
            // 
            this.rbnCpcom6.Location = new System.Drawing.Point(62, 20);
            this.rbnCpcom6.Name = "rbnCpcom6";
            this.rbnCpcom6.Size = new System.Drawing.Size(58, 16);
            this.rbnCpcom6.TabIndex = 9;
            this.rbnCpcom6.Text = "Com6";
            // 
            // rbnCpcom5
            // 
            this.rbnCpcom5.Location = new System.Drawing.Point(6, 108);
            this.rbnCpcom5.Name = "rbnCpcom5";
            this.rbnCpcom5.Size = new System.Drawing.Size(58, 16);
            this.rbnCpcom5.TabIndex = 8;
            this.rbnCpcom5.Text = "Com5";
            // 
            // rbnCpcom4
            // 
            this.rbnCpcom4.Location = new System.Drawing.Point(6, 86);
            this.rbnCpcom4.Name = "rbnCpcom4";
            this.rbnCpcom4.Size = new System.Drawing.Size(58, 16);
            this.rbnCpcom4.TabIndex = 7;
            this.rbnCpcom4.Text = "Com4";
            // 
            // rbnCpcom3
            // 
            this.rbnCpcom3.Location = new System.Drawing.Point(6, 64);
            this.rbnCpcom3.Name = "rbnCpcom3";
            this.rbnCpcom3.Size = new System.Drawing.Size(58, 16);
            this.rbnCpcom3.TabIndex = 6;
            this.rbnCpcom3.Text = "Com3";
            // 
            // rbnCpcom2
            // 
            this.rbnCpcom2.Location = new System.Drawing.Point(6, 42);
            this.rbnCpcom2.Name = "rbnCpcom2";
            this.rbnCpcom2.Size = new System.Drawing.Size(58, 16);
            this.rbnCpcom2.TabIndex = 5;
            this.rbnCpcom2.Text = "Com2";
            // 
            // rbnCpcom1
            // 
            this.rbnCpcom1.Checked = true;
            this.rbnCpcom1.Location = new System.Drawing.Point(6, 20);
            this.rbnCpcom1.Name = "rbnCpcom1";
            this.rbnCpcom1.Size = new System.Drawing.Size(58, 16);
            this.rbnCpcom1.TabIndex = 4;
            this.rbnCpcom1.TabStop = true;
            this.rbnCpcom1.Text = "Com1";
            // 
            // gbxParity
            // 
            this.gbxParity.Controls.Add(this.rbnPeven);
            this.gbxParity.Controls.Add(this.rbnPodd);
            this.gbxParity.Controls.Add(this.rbnPnone);
            this.gbxParity.Location = new System.Drawing.Point(16, 154);
            this.gbxParity.Name = "gbxParity";
            this.gbxParity.Size = new System.Drawing.Size(100, 130);
            this.gbxParity.TabIndex = 15;
            this.gbxParity.TabStop = false;
            this.gbxParity.Text = "&Parity";
            // 
            // rbnPeven
            // 
            this.rbnPeven.Location = new System.Drawing.Point(12, 100);
            this.rbnPeven.Name = "rbnPeven";
            this.rbnPeven.Size = new System.Drawing.Size(81, 16);
            this.rbnPeven.TabIndex = 5;
            this.rbnPeven.Text = "Even";
            // 
            // rbnPodd
            // 
            this.rbnPodd.Location = new System.Drawing.Point(12, 66);
            this.rbnPodd.Name = "rbnPodd";
            this.rbnPodd.Size = new System.Drawing.Size(81, 16);
            this.rbnPodd.TabIndex = 4;
            this.rbnPodd.Text = "Odd";
            // 
            // rbnPnone
            // 
            this.rbnPnone.Checked = true;
            this.rbnPnone.Location = new System.Drawing.Point(12, 32);
            this.rbnPnone.Name = "rbnPnone";
            this.rbnPnone.Size = new System.Drawing.Size(81, 26);
            this.rbnPnone.TabIndex = 3;
            this.rbnPnone.TabStop = true;
            this.rbnPnone.Text = "None";
            // 
            // gbxFlowControl
            // 
            this.gbxFlowControl.Controls.Add(this.rbnFcxonrts);
            this.gbxFlowControl.Controls.Add(this.rbnFcrts);
            this.gbxFlowControl.Controls.Add(this.rbnFcxonxoff);
            this.gbxFlowControl.Controls.Add(this.rbnFcnone);
            this.gbxFlowControl.Location = new System.Drawing.Point(248, 154);
            this.gbxFlowControl.Name = "gbxFlowControl";
            this.gbxFlowControl.Size = new System.Drawing.Size(104, 130);
            this.gbxFlowControl.TabIndex = 17;
            this.gbxFlowControl.TabStop = false;
            this.gbxFlowControl.Text = "&Flow Control";
            // 
            // rbnFcxonrts
            // 
            this.rbnFcxonrts.Location = new System.Drawing.Point(9, 104);
            this.rbnFcxonrts.Name = "rbnFcxonrts";
            this.rbnFcxonrts.Size = new System.Drawing.Size(84, 16);
            this.rbnFcxonrts.TabIndex = 7;
            this.rbnFcxonrts.Text = "Xon/RTS";
            // 
            // rbnFcrts
            // 
            this.rbnFcrts.Location = new System.Drawing.Point(9, 78);
            this.rbnFcrts.Name = "rbnFcrts";
            this.rbnFcrts.Size = new System.Drawing.Size(86, 16);
            this.rbnFcrts.TabIndex = 6;
            this.rbnFcrts.Text = "RTS";
            // 
            // rbnFcxonxoff
            // 
            this.rbnFcxonxoff.Location = new System.Drawing.Point(9, 52);
            this.rbnFcxonxoff.Name = "rbnFcxonxoff";
            this.rbnFcxonxoff.Size = new System.Drawing.Size(84, 16);
            this.rbnFcxonxoff.TabIndex = 5;
            this.rbnFcxonxoff.Text = "Xon/Xoff";
            // 
            // rbnFcnone
            // 
            this.rbnFcnone.Checked = true;
            this.rbnFcnone.Location = new System.Drawing.Point(9, 26);
            this.rbnFcnone.Name = "rbnFcnone";
            this.rbnFcnone.Size = new System.Drawing.Size(80, 16);
            this.rbnFcnone.TabIndex = 4;
            this.rbnFcnone.TabStop = true;
            this.rbnFcnone.Text = "None";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmbcontroller);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(120, 378);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(232, 46);
            this.groupBox1.TabIndex = 21;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Controller";
            // 
            // cmbcontroller
            // 
            this.cmbcontroller.Location = new System.Drawing.Point(119, 16);
            this.cmbcontroller.Name = "cmbcontroller";
            this.cmbcontroller.Size = new System.Drawing.Size(104, 22);
            this.cmbcontroller.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(114, 18);
            this.label2.TabIndex = 0;
            this.label2.Text = "Controller Type:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbnEon);
            this.groupBox2.Controls.Add(this.rbnEoff);
            this.groupBox2.Enabled = false;
            this.groupBox2.Location = new System.Drawing.Point(248, 94);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(104, 46);
            this.groupBox2.TabIndex = 14;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "&Echo";
            // 
            // rbnEon
            // 
            this.rbnEon.Location = new System.Drawing.Point(55, 20);
            this.rbnEon.Name = "rbnEon";
            this.rbnEon.Size = new System.Drawing.Size(48, 20);
            this.rbnEon.TabIndex = 3;
            this.rbnEon.Text = "On";
            // 
            // rbnEoff
            // 
            this.rbnEoff.Checked = true;
            this.rbnEoff.Location = new System.Drawing.Point(10, 20);
            this.rbnEoff.Name = "rbnEoff";
            this.rbnEoff.Size = new System.Drawing.Size(50, 16);
            this.rbnEoff.TabIndex = 2;
            this.rbnEoff.TabStop = true;
            this.rbnEoff.Text = "Off";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.chkMonitor);
            this.groupBox4.Enabled = false;
            this.groupBox4.Location = new System.Drawing.Point(16, 432);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(100, 42);
            this.groupBox4.TabIndex = 21;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Monitor";
            // 
            // chkMonitor
            // 
            this.chkMonitor.Checked = true;
            this.chkMonitor.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMonitor.Location = new System.Drawing.Point(6, 18);
            this.chkMonitor.Name = "chkMonitor";
            this.chkMonitor.Size = new System.Drawing.Size(74, 18);
            this.chkMonitor.TabIndex = 1;
            this.chkMonitor.Text = "Startup";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.nudTimer);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Location = new System.Drawing.Point(120, 432);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(232, 42);
            this.groupBox3.TabIndex = 22;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Timer";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(190, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 18);
            this.label3.TabIndex = 9;
            // 
            // nudTimer
            // 
            this.nudTimer.Location = new System.Drawing.Point(119, 15);
            this.nudTimer.Maximum = new decimal(new int[] {
                                                              50000,
                                                              0,
                                                              0,
                                                              0});
            this.nudTimer.Minimum = new decimal(new int[] {
                                                              1,
                                                              0,
                                                              0,
                                                              0});
            this.nudTimer.Name = "nudTimer";
            this.nudTimer.Size = new System.Drawing.Size(62, 21);
            this.nudTimer.TabIndex = 8;
            this.nudTimer.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudTimer.Value = new decimal(new int[] {
                                                            10,
                                                            0,
                                                            0,
                                                            0});
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(7, 18);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(105, 18);
            this.label4.TabIndex = 7;
            this.label4.Text = "Interval:";
            // 
            // gbxLineType
            // 
            this.gbxLineType.Controls.Add(this.rbnModem);
            this.gbxLineType.Controls.Add(this.rbnCom);
            this.gbxLineType.Controls.Add(this.radioButton1);
            this.gbxLineType.Location = new System.Drawing.Point(16, 296);
            this.gbxLineType.Name = "gbxLineType";
            this.gbxLineType.Size = new System.Drawing.Size(100, 72);
            this.gbxLineType.TabIndex = 18;
            this.gbxLineType.TabStop = false;
            this.gbxLineType.Text = "Connection";
            // 
            // rbnModem
            // 
            this.rbnModem.Location = new System.Drawing.Point(5, 32);
            this.rbnModem.Name = "rbnModem";
            this.rbnModem.Size = new System.Drawing.Size(94, 20);
            this.rbnModem.TabIndex = 3;
            this.rbnModem.Text = "MODEM/Net";
            // 
            // rbnCom
            // 
            this.rbnCom.Checked = true;
            this.rbnCom.Location = new System.Drawing.Point(5, 13);
            this.rbnCom.Name = "rbnCom";
            this.rbnCom.Size = new System.Drawing.Size(88, 24);
            this.rbnCom.TabIndex = 2;
            this.rbnCom.TabStop = true;
            this.rbnCom.Text = "SerialPort";
            // 
            // radioButton1
            // 
            this.radioButton1.Location = new System.Drawing.Point(5, 50);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(89, 20);
            this.radioButton1.TabIndex = 4;
            this.radioButton1.Text = "Net";
            // 
            // gbxPhone
            // 
            this.gbxPhone.Controls.Add(this.txtDescription);
            this.gbxPhone.Controls.Add(this.txtPhoneNumber);
            this.gbxPhone.Controls.Add(this.label6);
            this.gbxPhone.Controls.Add(this.label5);
            this.gbxPhone.Location = new System.Drawing.Point(120, 296);
            this.gbxPhone.Name = "gbxPhone";
            this.gbxPhone.Size = new System.Drawing.Size(232, 72);
            this.gbxPhone.TabIndex = 19;
            this.gbxPhone.TabStop = false;
            this.gbxPhone.Text = "Telephone";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(96, 44);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(126, 21);
            this.txtDescription.TabIndex = 4;
            // 
            // txtPhoneNumber
            // 
            this.txtPhoneNumber.Location = new System.Drawing.Point(96, 16);
            this.txtPhoneNumber.Name = "txtPhoneNumber";
            this.txtPhoneNumber.Size = new System.Drawing.Size(126, 21);
            this.txtPhoneNumber.TabIndex = 3;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(5, 46);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(88, 18);
            this.label6.TabIndex = 2;
            this.label6.Text = "Description:";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(6, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(86, 18);
            this.label5.TabIndex = 1;
            this.label5.Text = "Number:";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label7);
            this.groupBox5.Controls.Add(this.nudRt);
            this.groupBox5.Controls.Add(this.label8);
            this.groupBox5.Location = new System.Drawing.Point(120, 480);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(232, 42);
            this.groupBox5.TabIndex = 26;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Communication";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(194, 18);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(30, 18);
            this.label7.TabIndex = 9;
            this.label7.Text = "ms";
            // 
            // nudRt
            // 
            this.nudRt.Increment = new decimal(new int[] {
                                                             10,
                                                             0,
                                                             0,
                                                             0});
            this.nudRt.Location = new System.Drawing.Point(119, 15);
            this.nudRt.Maximum = new decimal(new int[] {
                                                           20000,
                                                           0,
                                                           0,
                                                           0});
            this.nudRt.Minimum = new decimal(new int[] {
                                                           450,
                                                           0,
                                                           0,
                                                           0});
            this.nudRt.Name = "nudRt";
            this.nudRt.Size = new System.Drawing.Size(62, 21);
            this.nudRt.TabIndex = 8;
            this.nudRt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudRt.Value = new decimal(new int[] {
                                                         450,
                                                         0,
                                                         0,
                                                         0});
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(7, 18);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(113, 18);
            this.label8.TabIndex = 7;
            this.label8.Text = "Response Time:";
            // 
            // groupBox6
            // 
            this.groupBox6.Enabled = false;
            this.groupBox6.Location = new System.Drawing.Point(16, 480);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(100, 42);
            this.groupBox6.TabIndex = 25;
            this.groupBox6.TabStop = false;
            // 
            // gbxMoniAlarm
            // 
            this.gbxMoniAlarm.Controls.Add(this.chkMoniAlarm);
            this.gbxMoniAlarm.Controls.Add(this.label9);
            this.gbxMoniAlarm.Controls.Add(this.nudTimerAlarm);
            this.gbxMoniAlarm.Controls.Add(this.label10);
            this.gbxMoniAlarm.Location = new System.Drawing.Point(16, 531);
            this.gbxMoniAlarm.Name = "gbxMoniAlarm";
            this.gbxMoniAlarm.Size = new System.Drawing.Size(336, 42);
            this.gbxMoniAlarm.TabIndex = 28;
            this.gbxMoniAlarm.TabStop = false;
            this.gbxMoniAlarm.Text = "Monitor Alarm";
            // 
            // chkMoniAlarm
            // 
            this.chkMoniAlarm.Checked = true;
            this.chkMoniAlarm.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMoniAlarm.Location = new System.Drawing.Point(15, 17);
            this.chkMoniAlarm.Name = "chkMoniAlarm";
            this.chkMoniAlarm.Size = new System.Drawing.Size(89, 18);
            this.chkMoniAlarm.TabIndex = 1;
            this.chkMoniAlarm.Text = "Startup";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(294, 17);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(29, 18);
            this.label9.TabIndex = 9;
            this.label9.Text = "ms ";
            // 
            // nudTimerAlarm
            // 
            this.nudTimerAlarm.Location = new System.Drawing.Point(223, 14);
            this.nudTimerAlarm.Maximum = new decimal(new int[] {
                                                                   50000,
                                                                   0,
                                                                   0,
                                                                   0});
            this.nudTimerAlarm.Minimum = new decimal(new int[] {
                                                                   1,
                                                                   0,
                                                                   0,
                                                                   0});
            this.nudTimerAlarm.Name = "nudTimerAlarm";
            this.nudTimerAlarm.Size = new System.Drawing.Size(62, 21);
            this.nudTimerAlarm.TabIndex = 8;
            this.nudTimerAlarm.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudTimerAlarm.Value = new decimal(new int[] {
                                                                 500,
                                                                 0,
                                                                 0,
                                                                 0});
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(110, 17);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(102, 18);
            this.label10.TabIndex = 7;
            this.label10.Text = "Interval:";
            // 
            // frmSetupCom
            // 
            this.AcceptButton = this.bntOk;
            this.CancelButton = this.bntCancel;
            this.ClientSize = new System.Drawing.Size(361, 587);
            this.ControlBox = false;
            this.Controls.Add(this.gbxMoniAlarm);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.gbxLineType);
            this.Controls.Add(this.gbxPhone);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbxDataBits);
            this.Controls.Add(this.gbxBaudRate);
            this.Controls.Add(this.bntOk);
            this.Controls.Add(this.gbxStopBit);
            this.Controls.Add(this.gbxEcho);
            this.Controls.Add(this.gbxComPort);
            this.Controls.Add(this.gbxParity);
            this.Controls.Add(this.gbxFlowControl);
            this.Controls.Add(this.bntCancel);
            this.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.Font = new System.Drawing.Font("Arial", 8.5F);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSetupCom";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Communication Settings";
            this.Closed += new System.EventHandler(this.frmSetupCom_Closed);
            this.Load += new System.EventHandler(this.frmSetupCom_Load);
            this.gbxDataBits.ResumeLayout(false);
            this.gbxBaudRate.ResumeLayout(false);
            this.gbxStopBit.ResumeLayout(false);
            this.gbxEcho.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudID)).EndInit();
            this.gbxComPort.ResumeLayout(false);
            this.gbxParity.ResumeLayout(false);
            this.gbxFlowControl.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudTimer)).EndInit();
            this.gbxLineType.ResumeLayout(false);
            this.gbxPhone.ResumeLayout(false);
            this.gbxPhone.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudRt)).EndInit();
            this.gbxMoniAlarm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudTimerAlarm)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Prepares the dialog in a fixed order: bind the combo, load or create the settings, then
        /// translate the captions.
        /// </summary>
        private void frmSetupCom_Load(object sender, System.EventArgs e)
        {
            // control type combo box

            data_address_view = new DataView(frmdata.dssys.Tables["data_address"],"","controller_type",DataViewRowState.CurrentRows);
            // The view refuses edits, inserts and deletes, so binding the combo cannot change
            // data_address rows through it.
            data_address_view.AllowEdit = false;
            data_address_view.AllowNew = false;
            data_address_view.AllowDelete = false;
            // Binding must come before getsetting or setdefault, because both set SelectedValue,
            // which is matched against the controller_type values of the bound rows.
            cmbcontroller.DataSource = data_address_view;
            cmbcontroller.DisplayMember = "controller_type";
            cmbcontroller.ValueMember = "controller_type";


            // A missing file is filled with defaults here, before the user picks OK or Cancel, so
            // cancelling still leaves those default keys written.
            if (File.Exists(frmdata.gcSetupiniFile))
            {
                getsetting();
            }
            else
            {
                setdefault();
            }

            // language
            bntOk.Text = frmdata.menulanguage.getText("frmPwd_btnOk_Text");
            // The two buttons take their captions from the password form's text keys.
            bntCancel.Text = frmdata.menulanguage.getText("frmPwd_btnCancel_Text");

            // Captions not set below, such as label1, label7, label9, chkMonitor, rbnModem and the
            // Net button, keep their designer text.
            label2.Text = frmdata.menulanguage.getText("frmSetupCom_label2_Text");
            label3.Text = frmdata.menulanguage.getText("frmSetupCom_label3_Text");
            label4.Text = frmdata.menulanguage.getText("frmSetupCom_label4_Text");
            label5.Text = frmdata.menulanguage.getText("frmSetupCom_label5_Text");
            label6.Text = frmdata.menulanguage.getText("frmSetupCom_label6_Text");
            label8.Text = frmdata.menulanguage.getText("frmSetupCom_label8_Text");
            label10.Text = frmdata.menulanguage.getText("frmSetupCom_label10_Text");
            groupBox1.Text = frmdata.menulanguage.getText("frmSetupCom_groupBox1_Text");
            groupBox3.Text = frmdata.menulanguage.getText("frmSetupCom_groupBox3_Text");
            groupBox4.Text = frmdata.menulanguage.getText("frmSetupCom_groupBox4_Text");
            groupBox5.Text = frmdata.menulanguage.getText("frmSetupCom_groupBox5_Text");
            gbxBaudRate.Text = frmdata.menulanguage.getText("frmSetupCom_gbxBaudRate_Text");
            gbxDataBits.Text = frmdata.menulanguage.getText("frmSetupCom_gbxDataBits_Text");
            gbxStopBit.Text = frmdata.menulanguage.getText("frmSetupCom_gbxStopBit_Text");
            gbxParity.Text = frmdata.menulanguage.getText("frmSetupCom_gbxParity_Text");
            gbxComPort.Text = frmdata.menulanguage.getText("frmSetupCom_gbxComPort_Text");
            gbxFlowControl.Text = frmdata.menulanguage.getText("frmSetupCom_gbxFlowControl_Text");
            gbxLineType.Text = frmdata.menulanguage.getText("frmSetupCom_gbxLineType_Text");
            gbxPhone.Text = frmdata.menulanguage.getText("frmSetupCom_gbxPhone_Text");
            rbnCom.Text = frmdata.menulanguage.getText("frmSetupCom_rbnCom_Text");
            this.Text = frmdata.menulanguage.getText("frmSetupCom_Text");
            gbxMoniAlarm.Text = frmdata.menulanguage.getText("frmSetupCom_gbxMoniAlarm_Text");
            chkMoniAlarm.Text = frmdata.menulanguage.getText("frmSetupCom_chkMoniAlarm_Text");
       
        }

      
        /// <summary>
        /// Runs when OK is clicked or Enter is pressed. The button's DialogResult.OK closes the
        /// dialog after this handler returns. Each setting is mapped from its controls to a string,
        /// stored in its field and written at once.
        /// </summary>
        private void bntOk_Click(object sender, System.EventArgs e)
        {
            // COM port

            if ( rbnBr4800.Checked)
                cBaudRate = "4800";
            else if ( rbnBr9600.Checked)
                cBaudRate = "9600";
            else if ( rbnBr19200.Checked )
                cBaudRate = "19200";
            else if ( rbnBr38400.Checked)
                cBaudRate = "38400";
            else if ( rbnBr57600.Checked )
                cBaudRate = "57600";
            else if ( rbnBr115200.Checked)
                cBaudRate = "115200";

            // Radio buttons in one group box exclude each other and the designer checks one, so
            // one branch above always sets cBaudRate.
            frmData.WritePrivateProfileString("Com Setup", "BaudRate", cBaudRate, frmdata.gcSetupiniFile);

            if ( rbnPnone.Checked )
                cParily = "n";
            else if ( rbnPodd.Checked )
                cParily = "o";
            else if ( rbnPeven.Checked )
                cParily = "e";

            // The key is spelled "Parily", matching the read in getsetting. Renaming either side
            // would make the other stop finding the value.
            frmData.WritePrivateProfileString("Com Setup", "Parily", cParily, frmdata.gcSetupiniFile);

            if ( rbnDb7.Checked )
                cDataBits = "7";
            else if ( rbnDb8.Checked )
                cDataBits = "8";

            frmData.WritePrivateProfileString("Com Setup", "DataBits", cDataBits, frmdata.gcSetupiniFile);

            if ( rbnSb1.Checked )
                cStopBits = "1";
            else if ( rbnSb2.Checked )
                cStopBits = "2";
       
            frmData.WritePrivateProfileString("Com Setup", "StopBits", cStopBits, frmdata.gcSetupiniFile);


            // Port numbers are written as bare digits "1"–"10", the same strings getsetting
            // compares against.
            if ( rbnCpcom1.Checked )
                cComPort = "1";
            else if ( rbnCpcom2.Checked )
                cComPort = "2";
            else if ( rbnCpcom3.Checked )
                cComPort = "3";
            else if ( rbnCpcom4.Checked)
                cComPort = "4";
            else if ( rbnCpcom5.Checked )
                cComPort = "5";
            else if ( rbnCpcom6.Checked )
                cComPort = "6";
            else if ( rbnCpcom7.Checked )
                cComPort = "7";
            else if ( rbnCpcom8.Checked)
                cComPort = "8";
            else if ( rbnCpcom9.Checked )
                cComPort = "9";
            else if ( rbnCpcom10.Checked)
                cComPort = "10";

            frmData.WritePrivateProfileString("Com Setup", "ComPort", cComPort, frmdata.gcSetupiniFile);

            // Example: setdefault writes comXonXoff to a new file but checks None, so the first OK
            // after a fresh start writes comNone.
            if ( rbnFcnone.Checked )
                cFlowControl = "comNone";
            else if ( rbnFcrts.Checked )
                cFlowControl = "comRTS";
            else if ( rbnFcxonxoff.Checked )
                cFlowControl = "comXonXoff";
            else if ( rbnFcxonrts.Checked )
                cFlowControl = "comRTSXonXoff";

            frmData.WritePrivateProfileString("Com Setup", "FlowControl", cFlowControl, frmdata.gcSetupiniFile);

            // The ID is taken from the control's displayed text, not its Value, and is written as
            // that text.
            cID = Convert.ToString(nudID.Text);
            frmData.WritePrivateProfileString("Controller", "ID", Convert.ToString(nudID.Text), frmdata.gcSetupiniFile);
            cType = cmbcontroller.Text;
            frmData.WritePrivateProfileString("Controller", "ControllerType", cmbcontroller.Text, frmdata.gcSetupiniFile);

            // Pushed into frmdata straight away, so the owning form sees the new controller type
            // without rereading the file.
            frmdata.controller_type = cmbcontroller.Text;

            // Language and RecordData have no control here, so the loaded cLanguage and cRec are
            // written back. After setdefault wrote "Chinese", this writes "Chinese_Simplified",
            // because setdefault set cLanguage to that.
            frmData.WritePrivateProfileString("Com Setup", "Language", cLanguage, frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Controller", "RecordData", cRec, frmdata.gcSetupiniFile);

            // Stored as the literal strings "true" and "false", which getsetting compares with
            // Equals("true").
            if ( chkMonitor.Checked)
                frmData.WritePrivateProfileString("Monitor", "MonitorOn", "true", frmdata.gcSetupiniFile);
            else
                frmData.WritePrivateProfileString("Monitor", "MonitorOn", "false", frmdata.gcSetupiniFile);


            decimal dtmp;

            // The interval is written as the decimal's text. With no decimal places, a value of 10
            // is written as "10".
            dtmp = nudTimer.Value;

            frmData.WritePrivateProfileString("Monitor", "MonitorTime", Convert.ToString(dtmp), frmdata.gcSetupiniFile);

            
            // The checkbox drives only the COM alarm flag.
            if (chkMoniAlarm.Checked)
                frmData.WritePrivateProfileString("Monitor", "MonitorCOMAlarmOn", "true", frmdata.gcSetupiniFile);
            else
                frmData.WritePrivateProfileString("Monitor", "MonitorCOMAlarmOn", "false", frmdata.gcSetupiniFile);


            dtmp = nudTimerAlarm.Value;

            frmData.WritePrivateProfileString("Monitor", "MonitorCOMAlarmTime", Convert.ToString(dtmp), frmdata.gcSetupiniFile);

            // These four keys always get fixed values here. The NET and client alarm fields read
            // by getsetting are not used.
            frmData.WritePrivateProfileString("Monitor", "MonitorNETAlarmOn", "false", frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Monitor", "MonitorNETAlarmTime", "2000", frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Monitor", "MonitorClientAlarmOn", "false", frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Monitor", "MonitorClientAlarmTime", "2000", frmdata.gcSetupiniFile);

            // The phone number and description fields are refreshed from the text boxes, which are
            // also written directly below.
            cPhoneNumber = txtPhoneNumber.Text;
            cDescription = txtDescription.Text;
            frmData.WritePrivateProfileString("Modem", "PreDial", cPreDial, frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Modem", "SufDial", cSufDial, frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Modem", "PreHangup", cPreHangup, frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Modem", "SufHangup", cSufHangup, frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Modem", "Originate", cOriginate, frmdata.gcSetupiniFile);

            // If the Net button is checked, neither branch runs and cLineType keeps the value
            // loaded at startup, for example "COM".
            if ( rbnCom.Checked )
                cLineType = "COM";
            else if ( rbnModem.Checked )
                cLineType = "MODEM";
      
            frmData.WritePrivateProfileString("Modem", "LineMode", cLineType, frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Modem", "PhoneNumber", txtPhoneNumber.Text, frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Modem", "Description", txtDescription.Text, frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Modem", "ModBusType", cModBusType, frmdata.gcSetupiniFile);

            int isn, iclientid, icustomer, ilinecode;
            int iport;

            // Read from the spin box, whose range keeps it within 450–20000.
            decimal drt = nudRt.Value;
            
            frmData.WritePrivateProfileString("Modem", "ResponseTime", drt.ToString(), frmdata.gcSetupiniFile);

            frmData.WritePrivateProfileString("INSTALL", "ProductName", cProductName, frmdata.gcSetupiniFile);


            // The connection values come from static members of UserClient and are written on
            // every OK. The form offers no control to change them.
            frmData.WritePrivateProfileString("CLIENT", "ServerIP", UserClient.cServer, frmdata.gcSetupiniFile);
            
             iport = UserClient.iport ;
            frmData.WritePrivateProfileString("CLIENT", "ServerPort", iport.ToString() , frmdata.gcSetupiniFile);

             ilinecode = UserClient.ilinecode ;
            frmData.WritePrivateProfileString("CLIENT", "ConnectCode", ilinecode.ToString() , frmdata.gcSetupiniFile);

             icustomer = UserClient.icustomer ;
            frmData.WritePrivateProfileString("CLIENT", "Customer", icustomer.ToString() , frmdata.gcSetupiniFile);

            iclientid = UserClient.iclientid ;
            frmData.WritePrivateProfileString("CLIENT", "ClientID", iclientid.ToString() , frmdata.gcSetupiniFile);

            isn = UserClient.isn ;
            frmData.WritePrivateProfileString("CLIENT", "RTUsn", isn.ToString() , frmdata.gcSetupiniFile);
        }


        /// <summary>
        /// Empty handler. The button's DialogResult.Cancel closes the dialog, and no control value
        /// is written.
        /// </summary>
        private void bntCancel_Click(object sender, System.EventArgs e)
        {
            // dialog result cancel
        }





        /// <summary>
        /// Reads each key with a fallback value, stores the trimmed text in the matching field, and
        /// checks the radio button or sets the control that stands for it.
        /// </summary>
        private void getsetting()
        {
            int iResponse = 450;
            // Replaced unconditionally by the Language read further down.
            cLanguage = "Chinese_Simplified";
            cResponseTime = "450";
            // One 256-character buffer is reused for every read. Each value is copied out of it
            // right after its own call.
            StringBuilder lpBuffer = new StringBuilder(256);
            decimal dtmp;

            frmData.GetPrivateProfileString("Com Setup", "ComPort", "1", lpBuffer, lpBuffer.Capacity, frmdata.gcSetupiniFile);
            cComPort = lpBuffer.ToString().Trim();

            // A value outside "1"–"10" matches no branch, so the designer default Com1 stays
            // checked. For example, "11" is shown as Com1 and saved as "1" on OK.
            if (cComPort.Equals("1")) 
            {
                rbnCpcom1.Checked = true;
            }
            else if (cComPort.Equals("2")) 
            {
                rbnCpcom2.Checked = true;
            }
            else if (cComPort.Equals("3"))
            {
                rbnCpcom3.Checked = true;
            }
            else if (cComPort.Equals("4")) 
            {
                rbnCpcom4.Checked = true;
            }
            else if (cComPort.Equals("5")) 
            {
                rbnCpcom5.Checked = true;
            }
            else if (cComPort.Equals("6")) 
            {
                rbnCpcom6.Checked = true;
            }
            else if (cComPort.Equals("7")) 
            {
                rbnCpcom7.Checked = true;
            }
            else if (cComPort.Equals("8")) 
            {
                rbnCpcom8.Checked = true;
            }
            else if (cComPort.Equals("9")) 
            {
                rbnCpcom9.Checked = true;
            }
            else if (cComPort.Equals("10")) 
            {
                rbnCpcom10.Checked = true;
            }

            frmData.GetPrivateProfileString("Com Setup", "BaudRate", "9600", lpBuffer, lpBuffer.Capacity, frmdata.gcSetupiniFile);
            cBaudRate = lpBuffer.ToString().Trim();

            // An unlisted rate such as "2400" matches nothing and leaves the designer's 9600
            // checked.
            if (cBaudRate.Equals("9600"))
            {
                rbnBr9600.Checked = true;
            }
            else if (cBaudRate.Equals("19200")) 
            {
                rbnBr19200.Checked = true;
            }
            else if (cBaudRate.Equals("38400")) 
            {
                rbnBr38400.Checked = true;
            }
            else if (cBaudRate.Equals("4800")) 
            {
                rbnBr4800.Checked = true;
            }
 
            else if (cBaudRate.Equals("57600")) 
            {
                rbnBr57600.Checked = true;
            }
            else if (cBaudRate.Equals("115200")) 
            {
                rbnBr115200.Checked = true;
            }

            frmData.GetPrivateProfileString("Com Setup", "DataBits", "8", lpBuffer, lpBuffer.Capacity, frmdata.gcSetupiniFile);
            cDataBits = lpBuffer.ToString().Trim();

            // Values other than "8" and "7" leave the designer's 8 checked.
            if (cDataBits.Equals("8")) 
            {
                rbnDb8.Checked = true;
            }
            else if (cDataBits.Equals("7")) 
            {
                rbnDb7.Checked = true;
            }


            frmData.GetPrivateProfileString("Com Setup", "Parily", "n", lpBuffer, lpBuffer.Capacity, frmdata.gcSetupiniFile);
            cParily = lpBuffer.ToString().Trim();

            // Only the single lowercase letters match. "N" or "none" leaves None checked as set by
            // the designer.
            if (cParily.Equals("n")) 
            {
                rbnPnone.Checked = true;
            }
            else if (cParily.Equals("o")) 
            {
                rbnPodd.Checked = true;
            }
            else if (cParily.Equals("e")) 
            {
                rbnPeven.Checked = true;
            }


            frmData.GetPrivateProfileString("Com Setup", "StopBits", "1", lpBuffer, lpBuffer.Capacity, frmdata.gcSetupiniFile);
            cStopBits = lpBuffer.ToString().Trim();

            if (cStopBits.Equals("1"))
            {
                rbnSb1.Checked = true;
            }
            else if (cStopBits.Equals("2"))
            {
                rbnSb2.Checked = true;
            }

            // The fallback passed here is comXonXoff, while the designer checks None. A missing
            // key therefore checks Xon/Xoff, but an unrecognised value leaves None checked.
            frmData.GetPrivateProfileString("Com Setup", "FlowControl", "comXonXoff", lpBuffer, lpBuffer.Capacity, frmdata.gcSetupiniFile);
            cFlowControl = lpBuffer.ToString().Trim();

            if (cFlowControl.Equals("comNone")) 
            {
                rbnFcnone.Checked = true;
            }
            else if (cFlowControl.Equals("comXonXoff"))
            {
                rbnFcxonxoff.Checked = true;
            }
            else if (cFlowControl.Equals("comRTS")) 
            {
                rbnFcrts.Checked = true;
            }
            else if (cFlowControl.Equals("comRTSXonXoff")) 
            {
                rbnFcxonrts.Checked = true;
            }


            // Only stored, so that bntOk_Click can write it back. The fallback here is "English".
            frmData.GetPrivateProfileString("Com Setup", "Language", "English", lpBuffer, lpBuffer.Capacity, frmdata.gcSetupiniFile);
            cLanguage = lpBuffer.ToString().Trim();

            frmData.GetPrivateProfileString("Controller", "ID", "1", lpBuffer, lpBuffer.Capacity, frmdata.gcSetupiniFile);
            cID = lpBuffer.ToString().Trim();
            // The value is assigned through Text. The control applies its own 1–255 range when the
            // text is validated.
            nudID.Text = cID;

            frmData.GetPrivateProfileString("Controller", "ControllerType", "", lpBuffer, lpBuffer.Capacity, frmdata.gcSetupiniFile);
            cType = lpBuffer.ToString().Trim();
            // Selects the combo row whose controller_type equals the stored text. The fallback is
            // an empty string when the key is absent.
            cmbcontroller.SelectedValue = cType;
 

            frmData.GetPrivateProfileString("Controller", "RecordData", "NO", lpBuffer, lpBuffer.Capacity, frmdata.gcSetupiniFile);
            // Only stored, for bntOk_Click to write back.
            cRec = lpBuffer.ToString().Trim();


            frmData.GetPrivateProfileString("Monitor", "MonitorOn", "true", lpBuffer, lpBuffer.Capacity, frmdata.gcSetupiniFile);
            cMonitorOn = lpBuffer.ToString().Trim();
            // Anything other than exactly "true", including "True", clears the checkbox.
            if ( cMonitorOn.Equals("true"))
                chkMonitor.Checked = true;
            else
                chkMonitor.Checked = false;


            frmData.GetPrivateProfileString("Monitor", "MonitorTime", "10", lpBuffer, lpBuffer.Capacity, frmdata.gcSetupiniFile);
            // Convert.ToDecimal throws on non-numeric text, and the NumericUpDown Value setter
            // throws ArgumentOutOfRangeException outside 1–50000. Unlike ResponseTime, this read
            // has no guard or clamp.
            dMonitorTime = Convert.ToDecimal(lpBuffer.ToString().Trim());

            nudTimer.Value = dMonitorTime;



            frmData.GetPrivateProfileString("Monitor", "MonitorCOMAlarmOn", "true", lpBuffer, lpBuffer.Capacity, frmdata.gcSetupiniFile);
            cMonitorCOMAlarmOn = lpBuffer.ToString().Trim();
            if (cMonitorCOMAlarmOn.Equals("true"))
                chkMoniAlarm.Checked = true;
            else
                chkMoniAlarm.Checked = false;

            frmData.GetPrivateProfileString("Monitor", "MonitorCOMAlarmTime", "500", lpBuffer, lpBuffer.Capacity, frmdata.gcSetupiniFile);

            // Same unguarded path as the monitor interval. The stored text must be numeric and
            // within 1–50000.
            nudTimerAlarm.Value = Convert.ToDecimal(lpBuffer.ToString().Trim());

            // NET and client alarm settings are read into fields only. No control shows them.
            frmData.GetPrivateProfileString("Monitor", "MonitorNETAlarmOn", "false", lpBuffer, lpBuffer.Capacity, frmdata.gcSetupiniFile);
            cMonitorNETAlarmOn = lpBuffer.ToString().Trim();
            frmData.GetPrivateProfileString("Monitor", "MonitorNETAlarmTime", "2000", lpBuffer, lpBuffer.Capacity, frmdata.gcSetupiniFile);
            dMonitorNETAlarmTime = Convert.ToDecimal(lpBuffer.ToString().Trim());

            frmData.GetPrivateProfileString("Monitor", "MonitorClientAlarmOn", "false", lpBuffer, lpBuffer.Capacity, frmdata.gcSetupiniFile);
            cMonitorClientAlarmOn = lpBuffer.ToString().Trim();
            frmData.GetPrivateProfileString("Monitor", "MonitorClientAlarmTime", "2000", lpBuffer, lpBuffer.Capacity, frmdata.gcSetupiniFile);
            dMonitorClientAlarmTime = Convert.ToDecimal(lpBuffer.ToString().Trim());



            // Modem strings have no control. They are held so bntOk_Click can write them back
            // unchanged.
            frmData.GetPrivateProfileString("Modem", "PreDial", "ATDT", lpBuffer, lpBuffer.Capacity, frmdata.gcSetupiniFile);
            cPreDial = lpBuffer.ToString().Trim();
            frmData.GetPrivateProfileString("Modem", "SufDial", "", lpBuffer, lpBuffer.Capacity, frmdata.gcSetupiniFile);
            cSufDial = lpBuffer.ToString().Trim();
            frmData.GetPrivateProfileString("Modem", "PreHangup", "+++", lpBuffer, lpBuffer.Capacity, frmdata.gcSetupiniFile);
            cPreHangup = lpBuffer.ToString().Trim();
            frmData.GetPrivateProfileString("Modem", "SufHangup", "ATH", lpBuffer, lpBuffer.Capacity, frmdata.gcSetupiniFile);
            cSufHangup = lpBuffer.ToString().Trim();
            frmData.GetPrivateProfileString("Modem", "Originate", "", lpBuffer, lpBuffer.Capacity, frmdata.gcSetupiniFile);
            cOriginate = lpBuffer.ToString().Trim();

            frmData.GetPrivateProfileString("Modem", "LineMode", "COM", lpBuffer, lpBuffer.Capacity, frmdata.gcSetupiniFile);
            cLineType = lpBuffer.ToString().Trim();
          
            // Any other value, such as "NET", matches neither branch and leaves SerialPort checked
            // from the designer.
            if (cLineType.Equals("COM")) 
            {
                rbnCom.Checked = true;
            }
            else if ( cLineType.Equals("MODEM")) 
            {
                rbnModem.Checked = true;
            }



            frmData.GetPrivateProfileString("Modem", "PhoneNumber", "", lpBuffer, lpBuffer.Capacity, frmdata.gcSetupiniFile);
            cPhoneNumber = lpBuffer.ToString().Trim();
            // Field and text box receive the same trimmed text, so leading or trailing spaces in
            // the file are dropped on the next OK.
            txtPhoneNumber.Text = cPhoneNumber;

            frmData.GetPrivateProfileString("Modem", "Description", "", lpBuffer, lpBuffer.Capacity, frmdata.gcSetupiniFile);
            cDescription = lpBuffer.ToString().Trim();
            txtDescription.Text = cDescription;

            frmData.GetPrivateProfileString("Modem", "ModBusType", "RTU", lpBuffer, lpBuffer.Capacity, frmdata.gcSetupiniFile);
            // Only stored, for bntOk_Click to write back.
            cModBusType = lpBuffer.ToString().Trim();

            frmData.GetPrivateProfileString("Modem", "ResponseTime", "450", lpBuffer, lpBuffer.Capacity, frmdata.gcSetupiniFile);
            cResponseTime = lpBuffer.ToString().Trim();

            // Starting from 450 gives a fallback when the stored text does not parse.
            dtmp = (decimal) iResponse;

            // A parse failure is swallowed, so dtmp keeps 450.
            try 
            {
                dtmp = Convert.ToDecimal(cResponseTime);
            }
            catch ( Exception )
            {

            }

            // The value is clamped into the spin box range instead of assigned directly, which
            // would throw. For example, "30000" gives 20000, "100" gives 450, "abc" gives 450 and
            // "600" is kept.
            if (dtmp >= nudRt.Minimum && dtmp <= nudRt.Maximum)
                nudRt.Value = dtmp;
            else if (dtmp < nudRt.Minimum )
                nudRt.Value = nudRt.Minimum;
            else
                nudRt.Value = nudRt.Maximum;


            // Only stored, for bntOk_Click to write back.
            frmData.GetPrivateProfileString("INSTALL", "ProductName", "Genset Controller", lpBuffer, lpBuffer.Capacity, frmdata.gcSetupiniFile);
            cProductName = lpBuffer.ToString().Trim();

            
        }

        /// <summary>
        /// Creates the file's full key set with default values, then sets the controls and fields
        /// to match, so bntOk_Click has a value for every field it writes back.
        /// </summary>
        private void setdefault()
        {
            // Default intervals: 10 for the monitor, 500 for the COM alarm, and 2000 for both the
            // NET and client alarms.
            int iClientPowerOffTime = 10;
            int iCOMPowerOffTime = 500;
            int iNETPowerOffTime = 2000;
           

            frmData.WritePrivateProfileString("Com Setup", "ComPort", "1", frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Com Setup", "BaudRate", "9600", frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Com Setup", "DataBits", "8", frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Com Setup", "Parily", "n", frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Com Setup", "StopBits", "1", frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Com Setup", "FlowControl", "comXonXoff", frmdata.gcSetupiniFile);
            // The file gets "Chinese", but cLanguage is set to "Chinese_Simplified" below, and
            // that is what the next OK writes.
            frmData.WritePrivateProfileString("Com Setup", "Language", "Chinese", frmdata.gcSetupiniFile);

            frmData.WritePrivateProfileString("Controller", "ID", "1", frmdata.gcSetupiniFile);
            // The file gets an empty controller type, while the combo is later asked to select
            // "GU". The next OK writes whatever the combo then shows.
            frmData.WritePrivateProfileString("Controller", "ControllerType", "", frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Controller", "RecordData", "NO", frmdata.gcSetupiniFile);

            frmData.WritePrivateProfileString("Monitor", "MonitorOn", "true", frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Monitor", "MonitorTime", "10", frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Monitor", "MonitorCOMAlarmOn", "true", frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Monitor", "MonitorCOMAlarmTime", "500", frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Monitor", "MonitorNETAlarmOn", "false", frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Monitor", "MonitorNETAlarmTime", "2000", frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Monitor", "MonitorClientAlarmOn", "false", frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Monitor", "MonitorClientAlarmTime", "2000", frmdata.gcSetupiniFile);


            frmData.WritePrivateProfileString("Modem", "PreDial", "ATDT", frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Modem", "SufDial", "", frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Modem", "PreHangup", "+++", frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Modem", "SufHangup", "ATH", frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Modem", "Originate", "", frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Modem", "LineMode", "COM", frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Modem", "PhoneNumber", "", frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Modem", "Description", "", frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Modem", "ModBusType", "RTU", frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Modem", "ResponseTime", "450", frmdata.gcSetupiniFile);

            frmData.WritePrivateProfileString("INSTALL", "ProductName", "Genset Controller", frmdata.gcSetupiniFile);

            // Connection values from UserClient are copied into the new file exactly as
            // bntOk_Click does.
            frmData.WritePrivateProfileString("CLIENT", "ServerIP", UserClient.cServer, frmdata.gcSetupiniFile);
            int iport = UserClient.iport ;
            frmData.WritePrivateProfileString("CLIENT", "ServerPort", iport.ToString() , frmdata.gcSetupiniFile);

            int ilinecode = UserClient.ilinecode ;
            frmData.WritePrivateProfileString("CLIENT", "ConnectCode", ilinecode.ToString() , frmdata.gcSetupiniFile);

            int icustomer = UserClient.icustomer ;
            frmData.WritePrivateProfileString("CLIENT", "Customer", icustomer.ToString() , frmdata.gcSetupiniFile);

            int iclientid = UserClient.iclientid ;
            frmData.WritePrivateProfileString("CLIENT", "ClientID", iclientid.ToString() , frmdata.gcSetupiniFile);

            int isn = UserClient.isn ;
            frmData.WritePrivateProfileString("CLIENT", "RTUsn", isn.ToString() , frmdata.gcSetupiniFile);


            
            // initialize communicate
            rbnBr9600.Checked = true;
            // These repeat the designer's checked buttons. The alarm interval (500), response time
            // (450), alarm checkbox (on), SerialPort and the empty text boxes are not reset here
            // and keep designer values that match the defaults just written.
            rbnPnone.Checked = true;
            rbnDb8.Checked = true;
            rbnSb1.Checked = true;
            rbnFcnone.Checked = true;
            rbnCpcom1.Checked = true;

            cLanguage = "Chinese_Simplified";

            cID = "1";
            cType = "GU";
            cRec = "NO";

            nudID.Text = cID;
            // Works only if a bound data_address row has controller_type "GU". The binding made in
            // Load before this call provides the rows to match.
            cmbcontroller.SelectedValue = cType;
            

            chkMonitor.Checked = true;
            decimal ddd = (decimal)iClientPowerOffTime;
            // Sets the monitor interval control to 10, inside its 1–50000 range.
            nudTimer.Value = ddd;

            cMonitorOn = "true";
            cMonitorTime = "10";

            // Fields mirror the default keys written above, so later OK writes for these keys
            // agree with the file.
            dMonitorTime = (decimal)iClientPowerOffTime;
            cMonitorCOMAlarmOn = "true";

            dMonitorCOMAlarmTime = (decimal)iCOMPowerOffTime;
            cMonitorNETAlarmOn = "false";
           
            dMonitorNETAlarmTime = (decimal)iNETPowerOffTime;
            cMonitorClientAlarmOn = "false";

            dMonitorClientAlarmTime = (decimal)iNETPowerOffTime;
            cPreDial = "ATDT";

            cSufDial = "";
            cPreHangup = "+++";
            cSufHangup = "ATH";
            cOriginate = "";

            cLineType = "COM";
            cPhoneNumber = "";
            cDescription = "";
            cModBusType = "RTU";
            cResponseTime = "450";
            cProductName = "Genset Controller";
 
        }

       /// <summary>
       /// Closes the two streams if another part of the program assigned them. Settings need no
       /// cleanup, since each was written at the moment OK ran.
       /// </summary>
       private void frmSetupCom_Closed(object sender, System.EventArgs e)
        {
            if ( datatmpw != null )
                datatmpw.Close();

            if ( datatmpr != null)
                datatmpr.Close();
        }
    }
}
