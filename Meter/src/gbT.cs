/*
 * Shows one reading as a tMeter gauge with two adjustable alarm thresholds, using data from the
 * dsSys dataset. setpb finds the meter's row in dtMeter for the current controller type and meter
 * id. It stores the dtAdr codes of the reading and of the two alarms, and calls setmeter on each
 * code to load units, ranges, decimal places and labels. readdata then polls the dValue of those
 * dtAdr rows and updates the text box, the two NumericUpDown controls and the gauge.
 * controller_type, dsSys1 and frmdata must be set before cLanguage or setlanguage triggers setpb,
 * and setpb must run before readdata can find any row.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Meter
{
    public class gbT : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Hidden holders of the two thresholds: numericUpDown1 feeds oMeter1.AlarmMax and
        /// numericUpDown2 feeds oMeter1.pAlarmMax. Their Minimum, Maximum, DecimalPlaces and
        /// Increment come from setmeter.
        /// </summary>
        public NumericUpDown numericUpDown2;
        public NumericUpDown numericUpDown1;
        public Label label2;
        public Label label1;
        /// <summary>
        /// The gauge itself; its Value is a string, which readdata compares as text to decide
        /// whether a repaint is needed.
        /// </summary>
        public tMeter oMeter1;
        /// <summary>
        /// Label texts per threshold; of these only lcGbLabel1 and lcGbLabel2 are assigned in this
        /// class, by setmeter, and they are shown by setlanguage and the click dialog.
        /// </summary>
        private String lcGbLabel1 = "";
        private String lcBigLabel1 = "";
        private String lcEnLabel1 = "";

        private String lcGbLabel2 = "";
        private String lcBigLabel2 = "";
        private String lcEnLabel2 = "";

        private String lcGbLabel3 = "";
        private String lcBigLabel3 = "";
        private String lcEnLabel3 = "";

        private String lcGbLabel4 = "";
        private String lcBigLabel4 = "";
        private String lcEnLabel4 = "";

        /// <summary>
        /// Group box caption, filled by setpb from the language lookup keyed "dtMeter_" plus the
        /// meter id.
        /// </summary>
        private String lcTextCn = "";
        private String lcTextEn = "";
        private String lcTextBig = "";

        /// <summary>
        /// Valid reading range and the value that readdata shows as "OPEN", filled by setmeter case
        /// 0; a zero or null dMax or dInvalidation becomes 99999, and a null dMin becomes 0.
        /// </summary>
        private Decimal ldMax = 0;
        private Decimal ldMin = 0;
        private Decimal ldInval = 0;

        /// <summary>
        /// First half of every primary-key lookup in dtMeter and dtAdr; it must be set before setpb
        /// or readdata runs.
        /// </summary>
        private String lccontroller_type = "";
        private String lcLanguage = "";

        /// <summary>
        /// Dataset holding dtMeter and dtAdr, the latter carrying per-address settings and the live
        /// dValue; the owner must assign it before any lookup.
        /// </summary>
        public dsSys dsSys1;
        /// <summary>
        /// Meter id used together with the controller type to find the dtMeter row.
        /// </summary>
        private String lcMeterId = "";
        private String lcMeterType = "";
        /// <summary>
        /// dtAdr codes for the reading and the thresholds, copied from the dtMeter row by setpb and
        /// used by readdata as lookup keys.
        /// </summary>
        private String lcValue = "";
        private String lcAlarm1 = "";
        private String lcAlarm2 = "";
        private String lcAlarm3 = "";
        private String lcAlarm4 = "";

        /// <summary>
        /// Owner form whose menulanguage supplies the texts; setpb and setmeter both need it.
        /// </summary>
        public frmData frmdata;
        /// <summary>
        /// Decimal places of the reading, taken from the iPoint column in setmeter case 0.
        /// </summary>
        private int liDecimalPlaces = 0;
        /// <summary>
        /// Shows the reading as text, or "---" when it is out of range, or "OPEN" at the invalid
        /// value; its TextChanged handler refreshes the gauge.
        /// </summary>
        public TextBox textBox1;
        public GroupBox groupBox1;
        public Label lblUnit;
        /// <summary>
        /// Tiny draggable arrows beside the gauge: dragging one sets a threshold, and gbT_Paint
        /// moves each arrow back to the height that matches its value.
        /// </summary>
        public Button button1;
        public Button button2;

        public gbT()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // A disposing call releases the designer container before the base control. The
            // finally block makes base.Dispose(true) run even if that release throws, and the
            // return skips the base.Dispose(false) path below.
            if (disposing)
            {
                try
                {
                    this.DisposeComponents();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            base.Dispose(false);
        }

        private void DisposeComponents()
        {
            System.ComponentModel.Container components1 = this.components;
            if (components1 != null)
            {
                ((System.IDisposable)components1).Dispose();
            }
        }

        #region Component Designer generated code
        ///<summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        ///</summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(gbT));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.lblUnit = new System.Windows.Forms.Label();
            this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.oMeter1 = new global::Meter.tMeter();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oMeter1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Controls.Add(this.button2);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.lblUnit);
            this.groupBox1.Controls.Add(this.numericUpDown2);
            this.groupBox1.Controls.Add(this.numericUpDown1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.oMeter1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(80, 179);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "水温";
            // 
            // textBox1
            // 
            this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBox1.Location = new System.Drawing.Point(7, 156);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(50, 20);
            this.textBox1.TabIndex = 11;
            this.textBox1.Text = "OPEN";
            this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // button2
            // 
            this.button2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button2.Location = new System.Drawing.Point(4, 56);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(10, 6);
            this.button2.TabIndex = 14;
            this.button2.Text = "button2";
            this.button2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button2_MouseMove);
            // 
            // button1
            // 
            this.button1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button1.Location = new System.Drawing.Point(4, 40);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(10, 6);
            this.button1.TabIndex = 13;
            this.button1.Text = "button1";
            this.button1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button1_MouseMove);
            // 
            // lblUnit
            // 
            this.lblUnit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblUnit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.lblUnit.Location = new System.Drawing.Point(59, 159);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(16, 16);
            this.lblUnit.TabIndex = 12;
            this.lblUnit.Text = "℃";
            // 
            // numericUpDown2
            // 
            this.numericUpDown2.Location = new System.Drawing.Point(66, 105);
            this.numericUpDown2.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.numericUpDown2.Name = "numericUpDown2";
            this.numericUpDown2.Size = new System.Drawing.Size(48, 21);
            this.numericUpDown2.TabIndex = 10;
            this.numericUpDown2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown2.Visible = false;
            this.numericUpDown2.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Location = new System.Drawing.Point(66, 45);
            this.numericUpDown1.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(48, 21);
            this.numericUpDown1.TabIndex = 9;
            this.numericUpDown1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown1.Visible = false;
            this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(61, 81);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 16);
            this.label2.TabIndex = 8;
            this.label2.Text = "高温预警";
            this.label2.Visible = false;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(61, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 16);
            this.label1.TabIndex = 7;
            this.label1.Text = "高温故障";
            this.label1.Visible = false;
            // 
            // oMeter1
            // 
            this.oMeter1.AlarmMax = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.oMeter1.Highlight = true;
            this.oMeter1.Image = ((System.Drawing.Image)(resources.GetObject("oMeter1.Image")));
            this.oMeter1.Location = new System.Drawing.Point(15, 16);
            this.oMeter1.Name = "oMeter1";
            this.oMeter1.pAlarmMax = new decimal(new int[] {
            92,
            0,
            0,
            0});
            this.oMeter1.Size = new System.Drawing.Size(56, 136);
            this.oMeter1.TabIndex = 0;
            this.oMeter1.TabStop = false;
            this.oMeter1.Unit = "℃";
            this.oMeter1.Value = "30";
            this.oMeter1.Click += new System.EventHandler(this.oMeter1_Click);
            // 
            // gbT
            // 
            this.AllowDrop = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Controls.Add(this.groupBox1);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "gbT";
            this.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.Size = new System.Drawing.Size(80, 180);
            this.Load += new System.EventHandler(this.gbT_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.gbT_Paint);
            this.Resize += new System.EventHandler(this.gbT_Resize);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oMeter1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// 设备型号
        /// </summary>
        public String controller_type
        {
            // Write-only; the value takes effect only when setpb next runs, through cLanguage or
            // setlanguage.
            set
            {
                lccontroller_type = value;
            }
        }
        /// <summary>
        /// 对应点位参数
        /// </summary>
        public String cMeterId
        {
            // Setting the id does not reload data by itself; call setlanguage or set cLanguage
            // afterwards.
            set
            {
                this.lcMeterId = value;
            }
            get { return this.lcMeterId; }
        }
        /// <summary>
        /// 对应读数类型
        /// </summary>
        public String cMeterType
        {
            set
            {
                this.lcMeterType = value;
            }
            get { return this.lcMeterType; }
        }
        /// <summary>
        /// 高亮
        /// </summary>
        public bool Highlight
        {
            // Passes the flag to the gauge and recolours the boxes. When true, the text box is
            // blue and the threshold boxes white; when false, all are black with white text.
            // readdata later resets the text box to blue and may grey out boxes regardless of this
            // setting.
            set
            {
                this.oMeter1.Highlight = value;

                if (value)
                {
                    this.textBox1.BackColor = Color.Blue;
                    this.textBox1.ForeColor = Color.White;
                    this.numericUpDown2.BackColor = Color.White;
                    this.numericUpDown2.ForeColor = Color.FromArgb(192, 192, 0);
                    this.numericUpDown1.BackColor = Color.White;
                    this.numericUpDown1.ForeColor = Color.Magenta;
                }
                else
                {
                    this.textBox1.BackColor = Color.Black;
                    this.textBox1.ForeColor = Color.White;
                    this.numericUpDown2.BackColor = Color.Black;
                    this.numericUpDown2.ForeColor = Color.White;
                    this.numericUpDown1.BackColor = Color.Black;
                    this.numericUpDown1.ForeColor = Color.White;
                }
            }
            get { return this.oMeter1.Highlight; }
        }
        /// <summary>
        /// 语言控制
        /// </summary>
        public String cLanguage
        {
            // Stores the language and reloads everything through setlanguage, so this setter is a
            // way to trigger setpb.
            set
            {
                lcLanguage = value;
                setlanguage();
            }
        }
        /// <summary>
        /// 编辑模式
        /// </summary>
        public bool Edit
        {
            // Switches both threshold boxes on or off together, with ReadOnly always the opposite
            // of value. The arrow drag and the click dialog set Value directly and do not check
            // this setting.
            set
            {
                this.numericUpDown1.Enabled = value;
                this.numericUpDown1.ReadOnly = (!value) ? (true) : (false);
                this.numericUpDown2.Enabled = value;
                this.numericUpDown2.ReadOnly = (!value) ? (true) : (false);
            }
        }
        /// <summary>
        /// 加载时操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gbT_Load(object sender, System.EventArgs e)
        {

            // Copies the threshold boxes into the gauge on load. The designer's gauge values of
            // 100 and 92 are therefore replaced by whatever the boxes hold, which is 0 unless set
            // earlier.
            Decimal lcValue = this.numericUpDown1.Value;
            this.oMeter1.AlarmMax = lcValue;
            lcValue = this.numericUpDown2.Value;
            this.oMeter1.pAlarmMax = lcValue;
        }

        /// <summary>
        /// Shared ValueChanged handler for both threshold boxes. It only repaints the gauge; the
        /// new value reaches AlarmMax or pAlarmMax through gbT_Paint, readdata or gbT_Load.
        /// </summary>
        private void numericUpDown1_ValueChanged(object sender, System.EventArgs e)
        {
            this.oMeter1.Refresh();
        }

        private void textBox1_TextChanged(object sender, System.EventArgs e)
        {
            this.oMeter1.Refresh();
        }

        /// <summary>
        /// Drag handler for the upper arrow. While the left button is held, e.Y is relative to the
        /// button, so button1.Location.Y + e.Y is the pointer height inside the group box.
        /// </summary>
        private void button1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if ((e.Button & System.Windows.Forms.MouseButtons.Left) != 0)
            {
                // Only pointer heights from 10 to 145 are accepted; outside that band the move is
                // ignored and the value stays as it was.
                if (button1.Location.Y + e.Y >= 10 && button1.Location.Y + e.Y <= 145)
                {
                    int liTem = button1.Location.Y;
                    int liValue = e.Y + liTem;
                    // Height maps to a value of 145 minus the height: a pointer at 45 gives 100,
                    // at 145 gives 0, and at 10 gives 135.
                    Decimal ldValue = System.Convert.ToDecimal(145 - liValue);
                    // The value is clamped to the box's range, so 135 with a Maximum of 120
                    // becomes 120. this.Refresh then repaints the control, and gbT_Paint moves the
                    // arrow to match the new value.
                    numericUpDown1.Value = Math.Max(numericUpDown1.Minimum, Math.Min(numericUpDown1.Maximum, ldValue));
                    this.Refresh();
                }
            }
        }

        /// <summary>
        /// Same drag mapping as button1_MouseMove, applied to the lower arrow and numericUpDown2.
        /// </summary>
        private void button2_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if ((e.Button & System.Windows.Forms.MouseButtons.Left) != 0)
            {
                if (button2.Location.Y + e.Y >= 10 && button2.Location.Y + e.Y <= 145)
                {
                    int liTem = button2.Location.Y;
                    int liValue = e.Y + liTem;
                    Decimal ldValue = System.Convert.ToDecimal(145 - liValue);
                    numericUpDown2.Value = Math.Max(numericUpDown2.Minimum, Math.Min(numericUpDown2.Maximum, ldValue));
                    this.Refresh();
                }
            }
        }
        /// <summary>
        /// 设置绑定数据
        /// </summary>
        private void setpb(String cmeterid)
        {
            // The key is (controller type, meter id); if no row is found, none of the codes or
            // texts change.
            DataRow drdata = dsSys1.dtMeter.Rows.Find(new Object[] { lccontroller_type, cmeterid });
            if (drdata != null)
            {

                // The caption comes from the language table keyed by the meter id, not from the
                // row.
                lcTextCn = frmdata.menulanguage.getTypeText("dtMeter_" + cmeterid);
                if (drdata["cValue"] != null)
                {
                    String lcFind = System.Convert.ToString(drdata["cValue"]);
                    lcValue = lcFind;
                    setmeter(lcFind, 0);
                }
                if (drdata["cAlarm1"] != null)
                {
                    String lcFind = System.Convert.ToString(drdata["cAlarm1"]);
                    lcAlarm1 = lcFind;
                    setmeter(lcFind, 1);
                }
                // Cleared first, so the cAlarm4 fallback below sees an empty value when cAlarm2 is
                // blank, not a code left over from an earlier call.
                lcAlarm2 = "";
                if (drdata["cAlarm2"] != null)
                {
                    String lcFind = System.Convert.ToString(drdata["cAlarm2"]);
                    lcAlarm2 = lcFind;
                    setmeter(lcFind, 2);
                }
                // cAlarm4 is used only when cAlarm2 is empty after trimming, and its settings then
                // go to the second threshold box; for example, cAlarm2 "" with cAlarm4 "X" gives
                // lcAlarm2 "X".
                if (drdata["cAlarm4"] != null && lcAlarm2.Trim().Length == 0)
                {
                    String lcFind = System.Convert.ToString(drdata["cAlarm4"]);
                    lcAlarm2 = lcFind;
                    setmeter(lcFind, 2);
                }
            }
        }
        /// <summary>
        /// 显示参数
        /// </summary>
        /// <param name="lcCode">寄存器地址</param>
        /// <param name="n">参数描述</param>
        private void setmeter(String lcCode, int n)
        {
            // A column value equal to liDec (0) counts as unset for the maximum and the invalid
            // marker, and liMax (99999) is used in its place.
            int liDec = 0;
            int liMax = 99999;
            // Settings row for one address code; n picks the target: 0 for the reading, 1 for the
            // first threshold box, 2 for the second.
            DataRow drdata = dsSys1.dtAdr.Rows.Find(new Object[] { lccontroller_type, lcCode });
            if (drdata != null)
            {

                switch (n)
                {
                    case 0://读数
                        if (drdata["cUnit"] != null)
                        {
                            String lcFind = System.Convert.ToString(drdata["cUnit"]);
                            oMeter1.Unit = lcFind;
                            this.lblUnit.Text = lcFind;
                        }
                        // A zero dMax is treated as unset, the same as null, so readings are then
                        // accepted up to 99999.
                        if (drdata["dMax"] != System.DBNull.Value)
                        {
                            if (System.Convert.ToDecimal(drdata["dMax"]) != liDec)
                            {
                                ldMax = System.Convert.ToDecimal(drdata["dMax"]);
                            }
                            else
                            {
                                ldMax = liMax;
                            }
                        }
                        else
                        {
                            ldMax = liMax;
                        }
                        // A null dMin gives a lower bound of 0, so negative readings then show
                        // "---" in readdata.
                        if (drdata["dMin"] != System.DBNull.Value)
                        {
                            ldMin = System.Convert.ToDecimal(drdata["dMin"]);
                        }
                        else
                        {
                            ldMin = liDec;
                        }
                        // A zero or null dInvalidation becomes 99999, so only a reading of exactly
                        // 99999 then shows "OPEN".
                        if (drdata["dInvalidation"] != System.DBNull.Value)
                        {
                            if (System.Convert.ToDecimal(drdata["dInvalidation"]) != liDec)
                            {
                                ldInval = System.Convert.ToDecimal(drdata["dInvalidation"]);
                            }
                            else
                            {
                                ldInval = liMax;
                            }
                        }
                        else
                        {
                            ldInval = liMax;
                        }
                        if (drdata["iPoint"] != System.DBNull.Value)
                        {
                            liDecimalPlaces = System.Convert.ToInt32(drdata["iPoint"]);
                        }
                        break;
                    case 1://报警1
                        // The threshold label comes from the language table keyed by the address
                        // code.
                        lcGbLabel1 = frmdata.menulanguage.getTypeText("dtAdr_" + lcCode);

                        if (drdata["dMax"] != System.DBNull.Value)
                        {
                            if (System.Convert.ToDecimal(drdata["dMax"]) != liDec)
                            {
                                // A zero dMax leaves the designer Maximum of 150, or an earlier
                                // setting, in place. Maximum is set before Minimum, and
                                // NumericUpDown pulls its Value into the new range.
                                this.numericUpDown1.Maximum = System.Convert.ToDecimal(drdata["dMax"]);
                            }
                        }
                        if (drdata["dMin"] != System.DBNull.Value)
                        {
                            this.numericUpDown1.Minimum = System.Convert.ToDecimal(drdata["dMin"]);
                        }
                        if (drdata["iPoint"] != System.DBNull.Value)
                        {
                            int li_decplaces = System.Convert.ToInt32(drdata["iPoint"]);
                            this.numericUpDown1.DecimalPlaces = li_decplaces;
                            // The step is one unit of the last decimal place: iPoint 2 gives
                            // 1/10^2 = 0.01, and iPoint 0 gives 1.
                            this.numericUpDown1.Increment = System.Convert.ToDecimal(1 / Math.Pow(10, li_decplaces));
                        }
                        break;
                    case 2://报警2
                        // Same as case 1, but for numericUpDown2 and lcGbLabel2.
                        lcGbLabel2 = frmdata.menulanguage.getTypeText("dtAdr_" + lcCode);
                        if (drdata["dMax"] != System.DBNull.Value)
                        {
                            if (System.Convert.ToDecimal(drdata["dMax"]) != liDec)
                            {
                                this.numericUpDown2.Maximum = System.Convert.ToDecimal(drdata["dMax"]);
                            }
                        }
                        if (drdata["dMin"] != System.DBNull.Value)
                        {
                            this.numericUpDown2.Minimum = System.Convert.ToDecimal(drdata["dMin"]);
                        }
                        if (drdata["iPoint"] != System.DBNull.Value)
                        {

                            int li_decplaces = System.Convert.ToInt32(drdata["iPoint"]);
                            this.numericUpDown2.DecimalPlaces = li_decplaces;
                            this.numericUpDown2.Increment = System.Convert.ToDecimal(1 / Math.Pow(10, li_decplaces));
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// 数据更新
        /// </summary>
        public void readdata()
        {
            // Set when the gauge's value or either threshold changes, so the gauge gets one
            // explicit refresh at the end.
            bool lcrefresh = false;
            DataRow drnumeric;

            // 读数 先 
            drnumeric = dsSys1.dtAdr.Rows.Find(new Object[] { lccontroller_type, lcValue });
            // Reading row keyed by the reading's address code; if the row is missing or dValue is
            // null, the display is left as it was.
            if ((drnumeric != null) && (drnumeric["dValue"] != System.DBNull.Value))
            {
                decimal ldValue = System.Convert.ToDecimal(drnumeric["dValue"]);
                String lcValue = ldValue.ToString();
                textBox1.BackColor = Color.Blue;
                textBox1.ForeColor = Color.White;
                // Out-of-range readings show "---" on grey. The colours were reset to blue and
                // white just above, so a reading that returns to range looks normal again.
                if (ldValue < ldMin || ldValue > ldMax)
                {
                    lcValue = "---";
                    textBox1.BackColor = Color.Gray;
                }
                // Checked after the range test, so the invalid value shows "OPEN" even when it
                // also lies outside ldMin..ldMax, on a grey background in that case; for example,
                // ldInval 99999, ldMax 500 and a reading of 99999 show "OPEN" on grey.
                if (ldValue == ldInval)
                {
                    lcValue = "OPEN";
                }
                textBox1.Text = lcValue;
                // Compared as strings, so "30" and "30.0" count as different and trigger a
                // repaint.
                if (!oMeter1.Value.Equals(lcValue))
                {
                    oMeter1.Value = lcValue;
                    lcrefresh = true;
                }
            }
            // 报警1
            drnumeric = dsSys1.dtAdr.Rows.Find(new Object[] { lccontroller_type, lcAlarm1 });
            // Live value of the first threshold. Outside the box's range it is clamped to the
            // nearer bound and the box turns grey; otherwise it is shown on white.
            if ((drnumeric != null) && (drnumeric["dValue"] != System.DBNull.Value))
            {
                decimal ldValue = System.Convert.ToDecimal(drnumeric["dValue"]);
                if (ldValue < numericUpDown1.Minimum)
                {
                    numericUpDown1.Value = numericUpDown1.Minimum;
                    this.numericUpDown1.BackColor = Color.Gray;
                }
                else if (ldValue > numericUpDown1.Maximum)
                {
                    numericUpDown1.Value = numericUpDown1.Maximum;
                    this.numericUpDown1.BackColor = Color.Gray;
                }
                else
                {
                    numericUpDown1.Value = ldValue;
                    this.numericUpDown1.BackColor = Color.White;
                }
                // The gauge's AlarmMax follows the box, so a clamped value is what the gauge
                // draws.
                if (oMeter1.AlarmMax != numericUpDown1.Value)
                {
                    oMeter1.AlarmMax = numericUpDown1.Value;
                    lcrefresh = true;
                }
            }

            // 报警2
            drnumeric = dsSys1.dtAdr.Rows.Find(new Object[] { lccontroller_type, lcAlarm2 });
            // Same handling as the first threshold, for numericUpDown2 and the gauge's pAlarmMax.
            if ((drnumeric != null) && (drnumeric["dValue"] != System.DBNull.Value))
            {
                decimal ldValue = System.Convert.ToDecimal(drnumeric["dValue"]);
                if (ldValue < numericUpDown2.Minimum)
                {
                    numericUpDown2.Value = numericUpDown2.Minimum;
                    this.numericUpDown2.BackColor = Color.Gray;
                }
                else if (ldValue > numericUpDown2.Maximum)
                {
                    numericUpDown2.Value = numericUpDown2.Maximum;
                    this.numericUpDown2.BackColor = Color.Gray;
                }
                else
                {
                    numericUpDown2.Value = ldValue;
                    this.numericUpDown2.BackColor = Color.White;
                }
                if (oMeter1.pAlarmMax != numericUpDown2.Value)
                {
                    oMeter1.pAlarmMax = numericUpDown2.Value;
                    lcrefresh = true;
                }
            }
            if (lcrefresh)
            {
                oMeter1.Refresh();
            }
        }
        /// <summary>
        /// Every repaint of this control copies the thresholds from the boxes into the gauge and
        /// moves both arrows to match. This is how drag and dialog changes reach the gauge and the
        /// arrows.
        /// </summary>
        private void gbT_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            int li_max, li_min;
            this.oMeter1.AlarmMax = this.numericUpDown1.Value;
            this.oMeter1.pAlarmMax = this.numericUpDown2.Value;
            this.oMeter1.Refresh();

            // Converts a threshold to an offset inside the gauge: 130 minus the threshold, rounded
            // to an integer; 100 gives 30 and 0 gives 130.
            li_max = 130 - System.Convert.ToInt32(this.numericUpDown1.Value);

            li_min = 130 - System.Convert.ToInt32(this.numericUpDown2.Value);

            // Offsets are capped at 130, which only affects negative thresholds; thresholds above
            // 130 give negative offsets and place the arrow above the gauge's top.
            li_max = (li_max <= 130) ? li_max : 130;

            li_min = (li_min <= 130) ? li_min : 130;

            // 上下箭头
            
            Point oPoint = this.oMeter1.Location;
            Point oPoint2 = this.button1.Location;
            // Centres the arrow on the mark and keeps its X; with the gauge at Y 16, a threshold
            // of 100 and a 6-pixel button, Y = 16 + 30 - 3 = 43.
            int liHeight = li_max - this.button1.Height / 2;
            Point oPoint3 = new Point(oPoint2.X, oPoint.Y + liHeight);
            this.button1.Location = oPoint3;

            Point oPoint1 = this.oMeter1.Location;
            Point oPoint4 = this.button2.Location;
            int liHeight1 = li_min - this.button2.Height / 2;
            Point oPoint5 = new Point(oPoint4.X, oPoint1.Y + liHeight1);
            this.button2.Location = oPoint5;

        }

        private void gbT_Resize(object sender, System.EventArgs e)
        {

        }
        /// <summary>
        /// 更新语言
        /// </summary>
        public void setlanguage()
        {
            // Reloads the bindings through setpb first, so the labels and caption below use the
            // texts it has just fetched.
            this.setpb(this.lcMeterId);
            this.label1.Text = lcGbLabel1;
            this.label2.Text = lcGbLabel2;
            this.groupBox1.Text = this.lcTextCn;
        }
        /// <summary>
        /// 单击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void oMeter1_Click(object sender, System.EventArgs e)
        {
            // Opens a modal csT dialog preloaded with both boxes' labels, ranges, steps, values
            // and colours.
            csT frmForm = new csT();
            frmForm.label1.Text = lcGbLabel1;
            frmForm.label2.Text = lcGbLabel2;
            frmForm.numericUpDown1.DecimalPlaces = this.numericUpDown1.DecimalPlaces;
            frmForm.numericUpDown1.Increment = this.numericUpDown1.Increment;
            // Maximum and Minimum are copied before Value, so the value lies in the dialog box's
            // range when it is set.
            frmForm.numericUpDown1.Maximum = this.numericUpDown1.Maximum;
            frmForm.numericUpDown1.Minimum = this.numericUpDown1.Minimum;
            frmForm.numericUpDown1.Value = this.numericUpDown1.Value;
            frmForm.numericUpDown1.BackColor = this.numericUpDown1.BackColor;
            frmForm.numericUpDown1.ForeColor = this.numericUpDown1.ForeColor;

            frmForm.numericUpDown2.DecimalPlaces = this.numericUpDown2.DecimalPlaces;
            frmForm.numericUpDown2.Increment = this.numericUpDown2.Increment;
            frmForm.numericUpDown2.Maximum = this.numericUpDown2.Maximum;
            frmForm.numericUpDown2.Minimum = this.numericUpDown2.Minimum;
            frmForm.numericUpDown2.Value = this.numericUpDown2.Value;
            frmForm.numericUpDown2.BackColor = this.numericUpDown2.BackColor;
            frmForm.numericUpDown2.ForeColor = this.numericUpDown2.ForeColor;
            frmForm.ShowDialog();
            // Only OK copies the edited values back. The refresh repaints the gauge, and the new
            // thresholds reach it through gbT_Paint.
            if (frmForm.DialogResult == DialogResult.OK)
            {
                this.numericUpDown1.Value = frmForm.numericUpDown1.Value;
                this.numericUpDown2.Value = frmForm.numericUpDown2.Value;
                oMeter1.Refresh();
            }
        }
    }
}
