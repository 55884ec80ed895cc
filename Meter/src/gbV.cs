/*
 * Shows one meter reading from an in-memory data set as a dial, a text readout and two alarm limit
 * spinners inside a group box. Setting cLanguage runs setlanguage, which calls setpb to find the
 * meter's row in dtMeter by controller type and meter id. setpb passes each address code in that
 * row to setmeter, which reads display limits and spinner ranges from dtAdr. readdata is then
 * called to copy the current dValue of those codes into the readout, the spinners and the dial,
 * and it repaints the dial only when something changed. dsSys1, frmdata, controller_type and
 * cMeterId must be set before cLanguage, because setpb reads all four.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
namespace Meter
{
    public class gbV : UserControl
    {
        private IContainer components;
        /// <summary>
        /// Holds dtMeter and dtAdr. Every lookup here uses a two-part key of controller type and
        /// code, so this must be assigned before cLanguage or readdata is used.
        /// </summary>
        public dsSys dsSys1;
        /// <summary>
        /// Supplies menulanguage.getTypeText, which gives the group box caption and the alarm label
        /// texts.
        /// </summary>
        public frmData frmdata;
        private string lcGbLabel1;
        private string lcBigLabel1;
        private string lcEnLabel1;
        private string lcGbLabel2;
        private string lcBigLabel2;
        private string lcEnLabel2;
        private string lcGbLabel3;
        private string lcBigLabel3;
        private string lcEnLabel3;
        private string lcGbLabel4;
        private string lcBigLabel4;
        private string lcEnLabel4;
        private string lcTextCn;
        private string lcTextEn;
        private string lcTextBig;
        /// <summary>
        /// Display window for the live value, filled by setmeter case 0. readdata shows "---"
        /// outside ldMin..ldMax and "OPEN" when the value equals ldInval.
        /// </summary>
        private decimal ldMax;
        private decimal ldMin;
        private decimal ldInval;
        private string lccontroller_type;
        private string lcLanguage;
        private string lcMeterId;
        private string lcMeterType;
        /// <summary>
        /// Address codes read from the meter row by setpb. readdata looks up their current dValue
        /// in dtAdr.
        /// </summary>
        private string lcValue;
        private string lcAlarm1;
        private string lcAlarm2;
        private string lcAlarm3;
        private string lcAlarm4;
        /// <summary>
        /// Decimal places for the readout, taken from the value code's iPoint. At zero, readdata
        /// shows the value's own string form.
        /// </summary>
        private int liDecimalPlaces;
        /// <summary>
        /// Write-only; it is the first key part of every Find, in dtMeter as well as dtAdr.
        /// </summary>
        public string controller_type
        {
            set
            {
                lccontroller_type = value;
            }
        }
        public string cMeterId
        {
            set { lcMeterId = value; }
            get { return lcMeterId; }
        }
        /// <summary>
        /// Filled by setpb from the meter row; it is empty until cLanguage has been set.
        /// </summary>
        public string cMeterType
        {
            get { return lcMeterType; }
        }
        /// <summary>
        /// Forwards to the dial and also recolours the readout and both spinners. When on, the
        /// readout is blue and the spinner text magenta; when off, both are black with white text.
        /// </summary>
        public bool Highlight
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return oMeter1.Highlight;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                oMeter1.Highlight = value;
                if (value)
                {
                    textBox1.BackColor = Color.Blue;
                    textBox1.ForeColor = Color.White;
                    numericUpDown1.BackColor = Color.White;
                    numericUpDown4.BackColor = Color.White;
                    numericUpDown1.ForeColor = Color.Magenta;
                    numericUpDown4.ForeColor = Color.Magenta;
                }
                else
                {
                    textBox1.BackColor = Color.Black;
                    textBox1.ForeColor = Color.White;
                    numericUpDown1.BackColor = Color.Black;
                    numericUpDown4.BackColor = Color.Black;
                    numericUpDown1.ForeColor = Color.White;
                    numericUpDown4.ForeColor = Color.White;
                }
            }
        }
        /// <summary>
        /// The setter reloads the meter row and the caption, so it also serves as the control's
        /// load step.
        /// </summary>
        public string cLanguage
        {
            set { lcLanguage = value; setlanguage(); }
        }
        /// <summary>
        /// Enables and unlocks both spinners together, or disables and locks both.
        /// </summary>
        public bool Edit
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                numericUpDown1.Enabled = value;
                numericUpDown1.ReadOnly = !value;
                numericUpDown4.Enabled = value;
                numericUpDown4.ReadOnly = !value;
            }
        }
        public gbV()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the designer values of the spinners into the dial's Vh and Vl, so the dial
        /// matches them before the first readdata.
        /// </summary>
        private void gbV_Load(object sender, EventArgs e)
        {
            decimal VL;
            decimal VH = numericUpDown1.Value;
            oMeter1.Vh = VH;
            VL = numericUpDown4.Value;
            oMeter1.Vl = VL;
        }

        /// <summary>
        /// Each time readdata writes a different text, the dial is repainted.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            oMeter1.Refresh();
        }

        /// <summary>
        /// Also fires when readdata sets this spinner. numericUpDown1 has no such handler, so its
        /// changes reach the dial only through readdata's own Refresh.
        /// </summary>
        private void numericUpDown4_ValueChanged(object sender, EventArgs e)
        {
            oMeter1.Refresh();
        }

        /// <summary>
        /// Disposes the components container when there is one; Dispose calls this.
        /// </summary>
        private void hd()
        {
            if (components != null)
                components.Dispose();
        }

        /// <summary>
        /// Loads the meter row and stores its type, caption text and address codes. If no row
        /// matches, every field keeps its previous value.
        /// </summary>
        private void setpb(string cmeterid)
        {
            int i = 0;
            DataRow tr = dsSys1.dtMeter.Rows.Find(new object[] { lccontroller_type, cmeterid });
            if (tr != null)
            {
                // The caption comes from the language table under "dtMeter_" plus the meter id.
                lcTextCn = frmdata.menulanguage.getTypeText("dtMeter_" + cmeterid);
                if (tr["cMeterType"] != null)
                {
                    lcMeterType = Convert.ToString(tr["cMeterType"]);
                }
                else
                {
                    lcMeterType = "";
                }
                // A null or zero dMaxLc leaves the dial's current MaxLc unchanged, which is 40
                // from the designer.
                if (tr["dMaxLc"] != DBNull.Value)
                {
                    if (Convert.ToDecimal(tr["dMaxLc"]) != i)
                    {
                        oMeter1.MaxLc = Convert.ToDecimal(tr["dMaxLc"]);
                    }
                }
                // The value code goes first so that setmeter case 0 sets the limits readdata
                // checks. cAlarm1 configures the upper spinner and cAlarm4 the lower one.
                if (tr["cValue"] != null)
                {
                    string cAlarm;
                    cAlarm = Convert.ToString(tr["cValue"]);
                    lcValue = cAlarm;
                    setmeter(cAlarm, 0);
                }
                if (tr["cAlarm1"] != null)
                {
                    string cAlarm;
                    cAlarm = Convert.ToString(tr["cAlarm1"]);
                    lcAlarm1 = cAlarm;
                    setmeter(cAlarm, 1);
                }
                if (tr["cAlarm4"] != null)
                {
                    string cAlarm;
                    cAlarm = Convert.ToString(tr["cAlarm4"]);
                    lcAlarm4 = cAlarm;
                    setmeter(cAlarm, 4);
                }
            }
        }

        /// <summary>
        /// Looks up lcCode in dtAdr and applies its settings according to n: 0 for the live value,
        /// 1 for the upper spinner, 4 for the lower spinner. Any other n, or an unknown code,
        /// changes nothing.
        /// </summary>
        private void setmeter(string lcCode, int n)
        {
            int i = 0;
            int i99999 = 99999;
            DataRow tr = dsSys1.dtAdr.Rows.Find(new object[] { lccontroller_type, lcCode });
            if (tr != null)
            {
                switch (n)
                {
                    // Sets the unit on the dial and the label, and sets the readout's decimal
                    // places and its min, max and invalid limits.
                    case 0:
                        if (tr["cUnit"] != null)
                        {
                            string dsnew;
                            dsnew = Convert.ToString(tr["cUnit"]);
                            oMeter1.Unit = dsnew;
                            lblUnit.Text = dsnew;
                        }
                        if (tr["iPoint"] != DBNull.Value)
                        {
                            liDecimalPlaces = Convert.ToInt32(tr["iPoint"]);
                        }
                        // A null or zero dMax becomes 99999. For example, dMax 0 gives ldMax
                        // 99999, so values up to 99999 pass the upper check.
                        if (tr["dMax"] != DBNull.Value)
                        {
                            if (Convert.ToDecimal(tr["dMax"]) != i)
                            {
                                ldMax = Convert.ToDecimal(tr["dMax"]);
                            }
                            else
                            {
                                ldMax = i99999;
                            }
                        }
                        else
                        {
                            ldMax = i99999;
                        }
                        // A null dMin becomes 0. Unlike dMax, a zero here is kept as it is.
                        if (tr["dMin"] != DBNull.Value)
                        {
                            ldMin = Convert.ToDecimal(tr["dMin"]);
                        }
                        else
                        {
                            ldMin = i;
                        }
                        // A null or zero dInvalidation becomes 99999, so "OPEN" then appears only
                        // for a value of exactly 99999.
                        if (tr["dInvalidation"] != DBNull.Value)
                        {
                            if (Convert.ToDecimal(tr["dInvalidation"]) != i)
                            {
                                ldInval = Convert.ToDecimal(tr["dInvalidation"]);
                            }
                            else
                            {
                                ldInval = i99999;
                            }
                        }
                        else
                        {
                            ldInval = i99999;
                        }
                        break;
                    // A zero dMax keeps the spinner's current Maximum rather than setting it to 0.
                    case 1:
                        lcGbLabel1 = frmdata.menulanguage.getTypeText("dtAdr_" + lcCode);
                        if (tr["dMax"] != DBNull.Value)
                        {
                            if (Convert.ToDecimal(tr["dMax"]) != i)
                            {
                                numericUpDown1.Maximum = Convert.ToDecimal(tr["dMax"]);
                            }
                        }
                        if (tr["dMin"] != DBNull.Value)
                        {
                            numericUpDown1.Minimum = Convert.ToDecimal(tr["dMin"]);
                        }
                        if (tr["iPoint"] != DBNull.Value)
                        {
                            int dp = Convert.ToInt32(tr["iPoint"]);
                            numericUpDown1.DecimalPlaces = dp;
                            // The step matches the last shown digit: dp 2 gives 1 / 10^2 = 0.01.
                            numericUpDown1.Increment = (decimal)(1 / Math.Pow(10, dp));
                        }
                        break;
                    // Does the same as case 1, but for the lower spinner.
                    case 4:
                        lcGbLabel4 = frmdata.menulanguage.getTypeText("dtAdr_" + lcCode);
                        if (tr["dMax"] != DBNull.Value)
                        {
                            if (Convert.ToDecimal(tr["dMax"]) != i)
                            {
                                numericUpDown4.Maximum = Convert.ToDecimal(tr["dMax"]);
                            }
                        }
                        if (tr["dMin"] != DBNull.Value)
                        {
                            numericUpDown4.Minimum = Convert.ToDecimal(tr["dMin"]);
                        }
                        if (tr["iPoint"] != DBNull.Value)
                        {
                            int dp = Convert.ToInt32(tr["iPoint"]);
                            numericUpDown4.DecimalPlaces = dp;
                            numericUpDown4.Increment = (decimal)(1 / Math.Pow(10, dp));
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Refreshes the readout, the spinners and the dial from the current dValue entries. Run it
        /// after cLanguage so that the codes and limits are loaded.
        /// </summary>
        public void readdata()
        {
            bool bSetVoltage = false;
            DataRow DrValue = dsSys1.dtAdr.Rows.Find(new object[] { lccontroller_type, lcValue });
            if (DrValue != null && DrValue["dValue"] != DBNull.Value)
            {
                decimal dValue = Convert.ToDecimal(DrValue["dValue"]);
                string lcData = dValue.ToString();
                // Rounds to liDecimalPlaces through an int. For example, 12.346 with 2 places
                // gives 1234.6, which becomes 1235 and then 12.35.
                if (liDecimalPlaces > 0)
                {
                    decimal pow = (decimal)Math.Pow(10, liDecimalPlaces);
                    int SourceValue = Convert.ToInt32(dValue * pow);
                    pow = (decimal)Math.Pow(10, liDecimalPlaces);
                    lcData = ((decimal)SourceValue / pow).ToString();
                }
                // Resets to blue on each call, so gray from an earlier out-of-range value clears.
                textBox1.BackColor = Color.Blue;
                textBox1.ForeColor = Color.White;
                // The range test uses the unrounded dValue. The "OPEN" test comes after it, so
                // "OPEN" replaces "---" in the text while the gray background stays.
                if ((dValue < ldMin) || (dValue > ldMax))
                {
                    lcData = "---";
                    textBox1.BackColor = Color.Gray;
                }
                if (dValue == ldInval)
                {
                    lcData = "OPEN";
                }
                textBox1.Text = lcData;
                // Compares the text so that an unchanged value causes no Vh/Vl driven repaint.
                if (!(oMeter1.Value.Equals(lcData)))
                {
                    oMeter1.Value = lcData;
                    bSetVoltage = true;
                }
            }
            else
            {
                // A missing row or a null dValue shows "---" on a gray readout.
                oMeter1.Value = "---";
                textBox1.Text = "---";
                textBox1.BackColor = Color.Gray;
            }
            // Out-of-range alarm values are clamped before being assigned, because
            // NumericUpDown.Value throws outside Minimum..Maximum. Gray marks a clamped value.
            DataRow Dralarm1 = dsSys1.dtAdr.Rows.Find(new object[] { lccontroller_type, lcAlarm1 });
            if (Dralarm1 != null)
            {
                if (Dralarm1["dValue"] != DBNull.Value)
                {
                    decimal vh = Convert.ToDecimal(Dralarm1["dValue"]);
                    if (vh < (numericUpDown1.Minimum))
                    {
                        numericUpDown1.Value = numericUpDown1.Minimum;
                        numericUpDown1.BackColor = Color.Gray;
                    }
                    else if (vh > (numericUpDown1.Maximum))
                    {
                        numericUpDown1.Value = numericUpDown1.Maximum;
                        numericUpDown1.BackColor = Color.Gray;
                    }
                    else
                    {
                        numericUpDown1.Value = vh;
                        numericUpDown1.BackColor = Color.White;
                    }
                    // The dial's upper limit follows the spinner's value, so it takes the clamped
                    // value rather than the raw one.
                    if ( numericUpDown1.Value != oMeter1.Vh)
                    {
                        oMeter1.Vh = numericUpDown1.Value;
                        bSetVoltage = true;
                    }
                }
            }
            // Does the same clamping and colouring for the lower alarm code, feeding
            // numericUpDown4 and the dial's Vl.
            DataRow Dralarm2 = dsSys1.dtAdr.Rows.Find(new object[] { lccontroller_type, lcAlarm4 });
            if (Dralarm2 != null)
            {
                if (Dralarm2["dValue"] != DBNull.Value)
                {
                    decimal vl = Convert.ToDecimal(Dralarm2["dValue"]);
                    if (vl < (numericUpDown4.Minimum))
                    {
                        numericUpDown4.Value = numericUpDown4.Minimum; 
                        numericUpDown4.BackColor = Color.Gray;
                    }
                    else if (vl > (numericUpDown4.Maximum))
                    {
                        numericUpDown4.Value = numericUpDown4.Maximum; 
                        numericUpDown4.BackColor = Color.Gray;
                    }
                    else
                    {
                        numericUpDown4.Value = vl; 
                        numericUpDown4.BackColor = Color.White;
                    }
                    if (numericUpDown4.Value != oMeter1.Vl)
                    {
                        oMeter1.Vl = numericUpDown4.Value;
                        bSetVoltage = true;
                    }
                }
            }
            // Any change to the value, Vh or Vl leads to one repaint here.
            bool updateMeter = bSetVoltage == true;
            if (updateMeter)
            {
                oMeter1.Refresh();
            }
        }

        /// <summary>
        /// When the control is taller than 190, the readout and unit move down 5 pixels and the
        /// spinners and dash label move down 10. Otherwise they return to the designer positions.
        /// </summary>
        private void gbV_Resize(object sender, EventArgs e)
        {
            Point ob;
            Point oa;
            Point oc;
            Point od;
            Point oe;
            if (this.Height > 190)
            {
                oe = new System.Drawing.Point(90, 117);
                lblUnit.Location = oe;
                oc = new System.Drawing.Point(32, 113);
                textBox1.Location = oc;
                od = new System.Drawing.Point(65, 154);
                numericUpDown1.Location = od;
                oa = new System.Drawing.Point(5, 154);
                numericUpDown4.Location = oa;
                ob = new System.Drawing.Point(57, 158);
                label1.Location = ob;
            }
            else
            {
                oe = new System.Drawing.Point(90, 112);
                lblUnit.Location = oe;
                oc = new System.Drawing.Point(32, 108);
                textBox1.Location = oc;
                od = new System.Drawing.Point(65, 144);
                numericUpDown1.Location = od;
                oa = new System.Drawing.Point(5, 144);
                numericUpDown4.Location = oa;
                ob = new System.Drawing.Point(57, 148);
                label1.Location = ob;
            }
        }

        /// <summary>
        /// Reloads the row first so the caption uses the fresh text. If no row is found, the
        /// caption keeps the previous lcTextCn.
        /// </summary>
        public void setlanguage()
        {
            setpb(lcMeterId);
            groupBox1.Text = lcTextCn;
        }

        /// <summary>
        /// Creates the child controls and hooks textBox1 TextChanged, numericUpDown4 ValueChanged,
        /// Load and Resize.
        /// </summary>
        private void InitializeComponent()
        {
            int[] oad = new int[] {
            1,
            0,
            0,
            65536};
            int[] obd = new int[] {
            65535,
            0,
            0,
            0};
            int[] oed = new int[] {
            1,
            0,
            0,
            65536};
            int[] ofd = new int[] {
            65535,
            0,
            0,
            0};
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(gbV));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown4 = new System.Windows.Forms.NumericUpDown();
            this.lblUnit = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.oMeter1 = new global::Meter.batvMeter();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oMeter1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.groupBox1.Controls.Add(this.numericUpDown1);
            this.groupBox1.Controls.Add(this.numericUpDown4);
            this.groupBox1.Controls.Add(this.lblUnit);
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Controls.Add(this.oMeter1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(120, 179);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "电压";
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.DecimalPlaces = 1;
            this.numericUpDown1.Increment = new decimal(oad);
            this.numericUpDown1.Location = new System.Drawing.Point(65, 144);
            this.numericUpDown1.Maximum = new decimal(obd);
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(52, 21);
            this.numericUpDown1.TabIndex = 9;
            this.numericUpDown1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown1.Value = new decimal(new int[] {
            999,
            0,
            0,
            65536});
            // 
            // numericUpDown4
            // 
            this.numericUpDown4.DecimalPlaces = 1;
            this.numericUpDown4.Increment = new decimal(oed);
            this.numericUpDown4.Location = new System.Drawing.Point(5, 144);
            this.numericUpDown4.Maximum = new decimal(ofd);
            this.numericUpDown4.Name = "numericUpDown4";
            this.numericUpDown4.Size = new System.Drawing.Size(52, 21);
            this.numericUpDown4.TabIndex = 8;
            this.numericUpDown4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown4.ValueChanged += new System.EventHandler(this.numericUpDown4_ValueChanged);
            // 
            // lblUnit
            // 
            this.lblUnit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblUnit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.lblUnit.Location = new System.Drawing.Point(90, 112);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(20, 13);
            this.lblUnit.TabIndex = 4;
            this.lblUnit.Text = "V";
            // 
            // textBox1
            // 
            this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBox1.Location = new System.Drawing.Point(32, 108);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(48, 20);
            this.textBox1.TabIndex = 3;
            this.textBox1.Text = "250";
            this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // oMeter1
            // 
            this.oMeter1.Highlight = true;
            this.oMeter1.Image = ((System.Drawing.Image)(resources.GetObject("oMeter1.Image")));
            this.oMeter1.Location = new System.Drawing.Point(4, 17);
            this.oMeter1.MaxLc = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.oMeter1.Name = "oMeter1";
            this.oMeter1.Size = new System.Drawing.Size(112, 80);
            this.oMeter1.TabIndex = 0;
            this.oMeter1.TabStop = false;
            this.oMeter1.Unit = "V";
            this.oMeter1.Value = "0.00";
            this.oMeter1.Vh = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.oMeter1.Vl = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(57, 148);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(15, 14);
            this.label1.TabIndex = 10;
            this.label1.Text = "-";
            // 
            // gbV
            // 
            this.Controls.Add(this.groupBox1);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "gbV";
            this.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.Size = new System.Drawing.Size(120, 180);
            this.Load += new System.EventHandler(this.gbV_Load);
            this.Resize += new System.EventHandler(this.gbV_Resize);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oMeter1)).EndInit();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// The child controls are public, so the owning form can reach the dial and spinners
        /// directly.
        /// </summary>
        public GroupBox groupBox1;
        public batvMeter oMeter1;
        public Label lblUnit;
        public TextBox textBox1;
        public NumericUpDown numericUpDown4;
        public NumericUpDown numericUpDown1;
        public Label label1;
        /// <summary>
        /// When A_0 is true, the components container is disposed first, and base disposal still
        /// runs in finally if that throws.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                try
                {
                    hd();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
