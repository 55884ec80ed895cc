/*
 * Shows one gauge reading with two adjustable alarm thresholds inside a group box, taking its
 * configuration and live values from the dsSys1 data set. The host sets dsSys1, frmdata,
 * controller_type and cMeterId, then assigns cLanguage. That runs setlanguage, which calls setpb
 * to find the meter row in dtMeter and then setmeter for each address code (the reading, alarm 3
 * with alarm 1 as fallback, and alarm 4) to cache units, limits and decimal places from dtAdr.
 * readdata then copies the dValue columns into the text box, the opMeter value and the two
 * NumericUpDown thresholds. Clicking the gauge opens a csOp dialog that edits the thresholds.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Meter
{
    public class gbOp : UserControl
    {
        public dsSys dsSys1;
        public frmData frmdata;
        public System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.TextBox textBox1;
        public System.Windows.Forms.NumericUpDown numericUpDown4;
        public System.Windows.Forms.NumericUpDown numericUpDown3;
        public System.Windows.Forms.Label label4;
        public System.Windows.Forms.Label label3;
        public System.Windows.Forms.Label lblUnit;
        public opMeter oMeter1;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Only the slot-3 and slot-4 labels and lcTextCn are written in this class; the other
        /// label and text fields are never assigned here.
        /// </summary>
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
        /// Bounds for the reading, filled by setmeter case 0. readdata shows "---" outside [ldMin,
        /// ldMax] and "OPEN" when the reading equals ldInval.
        /// </summary>
        private decimal ldMax;
        private decimal ldMin;
        private decimal ldInval;

        private string lccontroller_type;
        private string lcLanguage;
        private string lcMeterId;
        private string lcMeterType;

        /// <summary>
        /// Address code of the reading in dtAdr, set by setpb and used as a lookup key by readdata.
        /// </summary>
        private string lcValue;

        /// <summary>
        /// lcAlarm3 and lcAlarm4 are the dtAdr address codes for the thresholds shown in
        /// numericUpDown3 and numericUpDown4.
        /// </summary>
        private string lcAlarm1;
        private string lcAlarm2;
        private string lcAlarm3;
        private string lcAlarm4;
        private int liDecimalPlaces;

        private string cCompany;

        /// <summary>
        /// cCompany is assigned before InitializeComponent, and gbOp_Load pushes it to the meter
        /// again after the designer values are applied.
        /// </summary>
        public gbOp()
        {
            cCompany = "Torledor";
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The alarm labels and spinners start hidden, with a maximum of 65535.
        /// The meter's range, thresholds and unit here are defaults that setpb and setmeter
        /// overwrite when the data set holds non-zero values.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(gbOp));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.numericUpDown4 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown3 = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblUnit = new System.Windows.Forms.Label();
            this.oMeter1 = new opMeter();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oMeter1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.groupBox1.Controls.Add(this.numericUpDown4);
            this.groupBox1.Controls.Add(this.numericUpDown3);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.lblUnit);
            this.groupBox1.Controls.Add(this.oMeter1);
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(118, 179);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "油压";
            // 
            // numericUpDown4
            // 
            this.numericUpDown4.Location = new System.Drawing.Point(122, 113);
            this.numericUpDown4.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numericUpDown4.Name = "numericUpDown4";
            this.numericUpDown4.Size = new System.Drawing.Size(52, 21);
            this.numericUpDown4.TabIndex = 6;
            this.numericUpDown4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown4.Visible = false;
            this.numericUpDown4.ValueChanged += new System.EventHandler(this.numericUpDown4_ValueChanged);
            // 
            // numericUpDown3
            // 
            this.numericUpDown3.Location = new System.Drawing.Point(122, 55);
            this.numericUpDown3.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numericUpDown3.Name = "numericUpDown3";
            this.numericUpDown3.Size = new System.Drawing.Size(52, 21);
            this.numericUpDown3.TabIndex = 5;
            this.numericUpDown3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown3.Visible = false;
            this.numericUpDown3.ValueChanged += new System.EventHandler(this.numericUpDown3_ValueChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(112, 91);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(66, 14);
            this.label4.TabIndex = 4;
            this.label4.Text = "低压故障";
            this.label4.Visible = false;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(112, 33);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(66, 14);
            this.label3.TabIndex = 3;
            this.label3.Text = "低压预警";
            this.label3.Visible = false;
            // 
            // lblUnit
            // 
            this.lblUnit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblUnit.ForeColor = System.Drawing.Color.FromArgb(0, 192, 0);
            this.lblUnit.Location = new System.Drawing.Point(80, 145);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(32, 16);
            this.lblUnit.TabIndex = 2;
            this.lblUnit.Text = "Bar";
            // 
            // oMeter1
            // 
            this.oMeter1.AlarmMin = new decimal(new int[] { 180, 0, 0, 0 });
            this.oMeter1.Company = "Torledor";
            this.oMeter1.Highlight = true;
            this.oMeter1.Image = ((System.Drawing.Image)(resources.GetObject("oMeter1.Image")));
            this.oMeter1.Location = new System.Drawing.Point(3, 19);
            this.oMeter1.MaxLc = new decimal(new int[] { 1000, 0, 0, 0 });
            this.oMeter1.MinLc = new decimal(new int[] { 0, 0, 0, 0 });
            this.oMeter1.Name = "oMeter1";
            this.oMeter1.pAlarmMin = new decimal(new int[] { 210, 0, 0, 0 });
            this.oMeter1.Size = new System.Drawing.Size(112, 112);
            this.oMeter1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.oMeter1.TabIndex = 1;
            this.oMeter1.TabStop = false;
            this.oMeter1.Unit = "kPa";
            this.oMeter1.Value = "0.00";
            this.oMeter1.Click += new System.EventHandler(this.oMeter1_Click);
            // 
            // textBox1
            // 
            this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBox1.Location = new System.Drawing.Point(24, 143);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(48, 20);
            this.textBox1.TabIndex = 0;
            this.textBox1.Text = "250";
            this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // gbOp
            // 
            this.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.Controls.Add(this.groupBox1);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "gbOp";
            this.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.Size = new System.Drawing.Size(118, 180);
            this.Load += new System.EventHandler(this.gbOp_Load);
            this.Resize += new System.EventHandler(this.gbOp_Resize);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oMeter1)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Keeps the value and also forwards it to the meter right away, so it works whether it is
        /// set before or after Load.
        /// </summary>
        public string Company
        {
            set
            {
                cCompany = value;
                oMeter1.Company = value;
            }
            get { return cCompany; }
        }

        /// <summary>
        /// Write-only. It is the first key column in every dtMeter and dtAdr lookup, so it must be
        /// set before cLanguage or readdata.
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
            get
            {
                return lcMeterId;
            }
            set
            {
                lcMeterId = value;
            }
        }

        /// <summary>
        /// Read-only and empty until setpb has found the meter row.
        /// </summary>
        public string cMeterType
        {
            get
            {
                return lcMeterType;
            }
        }

        /// <summary>
        /// Sets the meter's highlight flag and recolours the reading box and threshold spinners.
        /// The getter reads the state back from the meter.
        /// </summary>
        public bool Highlight
        {
            set
            {
                oMeter1.Highlight = value;
                if (value)
                {
                    this.textBox1.BackColor = System.Drawing.Color.Blue;
                    this.textBox1.ForeColor = System.Drawing.Color.White;
                     this.numericUpDown3.BackColor = System.Drawing.Color.White;
                     this.numericUpDown4.BackColor = System.Drawing.Color.White;
                     this.numericUpDown3.ForeColor = System.Drawing.Color.FromArgb(192, 192, 0);
                     this.numericUpDown4.ForeColor = System.Drawing.Color.Magenta;
                }
                else
                {
                    this.textBox1.BackColor = System.Drawing.Color.Black;
                    this.textBox1.ForeColor = System.Drawing.Color.White;
                     this.numericUpDown3.BackColor = System.Drawing.Color.Black;
                     this.numericUpDown4.BackColor = System.Drawing.Color.Black;
                     this.numericUpDown3.ForeColor = System.Drawing.Color.White;
                     this.numericUpDown4.ForeColor = System.Drawing.Color.White;

                }
            }
            get { return oMeter1.Highlight; }
        }

        /// <summary>
        /// Setting the language does more than store it: it reloads all configuration from the data
        /// set through setlanguage, so dsSys1, frmdata, controller_type and cMeterId must already
        /// be set.
        /// </summary>
        public string cLanguage
        {
            set
            {
                lcLanguage = value;
                setlanguage();
            }
        }

        /// <summary>
        /// Write-only. It toggles both Enabled and ReadOnly on the two threshold spinners together.
        /// </summary>
        public bool Edit
        {
            set
            {
                numericUpDown3.Enabled = value;
                numericUpDown3.ReadOnly = !value;
                numericUpDown4.Enabled = value;
                numericUpDown4.ReadOnly = !value;
            }
        }

        /// <summary>
        /// Seeds the meter thresholds from the spinners' starting values: numericUpDown3 feeds
        /// pAlarmMin and numericUpDown4 feeds AlarmMin, the same pairing that readdata uses.
        /// </summary>
        private void gbOp_Load(object sender, EventArgs e)
        {
            decimal ld;
            ld = numericUpDown3.Value;
            oMeter1.pAlarmMin = ld;
            ld = numericUpDown4.Value;
            oMeter1.AlarmMin = ld;
            oMeter1.Company = cCompany;

        }

        /// <summary>
        /// All three value-change handlers only repaint the meter. None of them writes anything
        /// back to the data set.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            oMeter1.Refresh();
        }

        private void numericUpDown3_ValueChanged(object sender, EventArgs e)
        {
            oMeter1.Refresh();
        }

        private void numericUpDown4_ValueChanged(object sender, EventArgs e)
        {
            oMeter1.Refresh();
        }



        /// <summary>
        /// Loads the meter's configuration from dtMeter using the key (controller_type, cmeterid).
        /// If no row matches, nothing changes.
        /// </summary>
        private void setpb(string cmeterid)
        {

            int li;
            li = 0;
            DataRow drow;
            drow = dsSys1.dtMeter.Rows.Find(new object[] { this.lccontroller_type, cmeterid });
            if (drow != null)
            {
                // The group-box caption comes from the language table under the key "dtMeter_"
                // plus the meter id, not from the row itself.
                lcTextCn = frmdata.menulanguage.getTypeText("dtMeter_" + cmeterid);

                if (drow["cMeterType"] != null)
                {
                    lcMeterType = Convert.ToString(drow["cMeterType"]);
                }
                else
                {
                    lcMeterType = "";
                }


                // A dMaxLc or dMinLc of 0 counts as unset and leaves the meter's current range.
                // For example, a row with dMinLc 0 keeps MinLc at the designer's 0, and a row with
                // dMaxLc 0 keeps MaxLc at 1000.
                if (drow["dMaxLc"] != DBNull.Value)
                {
                    if (Convert.ToDecimal(drow["dMaxLc"]) != li)
                    {
                        oMeter1.MaxLc = Convert.ToDecimal(drow["dMaxLc"]);
                    }
                }

                if (drow["dMinLc"] != DBNull.Value)
                {
                    if (Convert.ToDecimal(drow["dMinLc"]) != li)
                    {
                        oMeter1.MinLc = Convert.ToDecimal(drow["dMinLc"]);
                    }
                }

                // This must run before the alarm slots: setmeter case 0 fills the unit and the
                // ldMin, ldMax and ldInval bounds that readdata relies on.
                if (drow["cValue"] != null)
                {
                    string lcValue = Convert.ToString(drow["cValue"]);
                    this.lcValue = lcValue;
                    setmeter(lcValue, 0);
                }

                // The field is cleared so the cAlarm1 fallback below sees an empty code whenever
                // cAlarm3 gives nothing.
                lcAlarm3 = "";

                if (drow["cAlarm3"] != null)
                {
                    string lcAlarm3 = Convert.ToString(drow["cAlarm3"]);
                    this.lcAlarm3 = lcAlarm3;
                    setmeter(lcAlarm3, 3);
                }
                if (drow["cAlarm1"] != null)
                {
                    // This checks the field set above. Convert.ToString of DBNull gives "", so a
                    // null or blank cAlarm3 makes cAlarm1 fill slot 3 instead.
                    if (lcAlarm3.Trim().Length == 0)
                    {
                        string lcAlarm1 = Convert.ToString(drow["cAlarm1"]);
                        lcAlarm3 = lcAlarm1;
                        setmeter(lcAlarm1, 3);
                    }
                }

                if (drow["cAlarm4"] != null)
                {
                    string lcAlarm4 = Convert.ToString(drow["cAlarm4"]);
                    this.lcAlarm4 = lcAlarm4;
                    setmeter(lcAlarm4, 4);
                }
            }


        }



        /// <summary>
        /// Reads one dtAdr row keyed by (controller_type, lcCode) and applies it according to n.
        /// Slot 0 is the reading's unit, bounds and decimal places, and slots 3 and 4 set up the
        /// matching spinner. Any other n, or a missing row, does nothing.
        /// </summary>
        private void setmeter(string lcCode, int n)
        {

            int effectivevalue, invalidvalue;
            effectivevalue = 0;
            // 0 is treated as "no value" for dMax and dInvalidation, and 99999 is what gets stored
            // in its place.
            invalidvalue = 99999;

            DataRow drow;

            drow = dsSys1.dtAdr.Rows.Find(new object[] { this.lccontroller_type, lcCode });

            if (drow != null)
            {
                switch (n)
                {
                    case 0:

                        if (drow["cUnit"] != null)
                        {
                            string lcUnit = Convert.ToString(drow["cUnit"]);
                            oMeter1.Unit = lcUnit;
                            lblUnit.Text = lcUnit;
                        }

                        // 最大值限定
                        if (drow["dMax"] != DBNull.Value)
                        {
                            // A dMax of 0 or null becomes 99999. With ldMin at 0, a reading of 500
                            // then stays in range.
                            if (Convert.ToDecimal(drow["dMax"]) != effectivevalue)
                            {
                                this.ldMax = Convert.ToDecimal(drow["dMax"]);
                            }
                            else
                            {
                                this.ldMax = invalidvalue;
                            }
                        }
                        else
                        {
                            this.ldMax = invalidvalue;
                        }

                        // 最小值限定
                        if (drow["dMin"] != DBNull.Value)
                        {
                            // dMin has no zero test: a stored 0 is used as-is, and only null falls
                            // back to 0.
                            this.ldMin = Convert.ToDecimal(drow["dMin"]);
                        }
                        else
                        {
                            this.ldMin = effectivevalue;
                        }

                        // 非值
                        if (drow["dInvalidation"] != DBNull.Value)
                        {
                            if (Convert.ToDecimal(drow["dInvalidation"]) != effectivevalue)
                            {
                                this.ldInval = Convert.ToDecimal(drow["dInvalidation"]);
                            }
                            else
                            {
                                this.ldInval = invalidvalue;
                            }
                        }
                        else
                        {
                            this.ldInval = invalidvalue;
                        }
                        if (drow["iPoint"] != DBNull.Value)
                        {
                            this.liDecimalPlaces = Convert.ToInt32(drow["iPoint"]);
                        }


                        break;

                    // The label text comes from the language table under "dtAdr_" plus the code.
                    // setlanguage then copies it to label3 or label4.
                    case 3:
                        lcGbLabel3 = frmdata.menulanguage.getTypeText("dtAdr_" + lcCode);
                        if (drow["dMax"] != DBNull.Value)
                        {
                            if (Convert.ToDecimal(drow["dMax"]) != effectivevalue)
                            {
                                // As with the reading, a dMax of 0 leaves the spinner's earlier
                                // maximum, which is 65535 from the designer.
                                numericUpDown3.Maximum = Convert.ToDecimal(drow["dMax"]);
                            }
                        }
                        if (drow["dMin"] != DBNull.Value)
                        {
                            numericUpDown3.Minimum = Convert.ToDecimal(drow["dMin"]);
                        }
                        if (drow["iPoint"] != DBNull.Value)
                        {
                            int li = Convert.ToInt32(drow["iPoint"]);
                            numericUpDown3.DecimalPlaces = li;
                            // The step size is one unit in the last decimal place. For example,
                            // iPoint 2 gives 1/10² = 0.01.
                            numericUpDown3.Increment = (decimal)(1 / Math.Pow(10, li));
                        }

                        break;

                    case 4:
                        lcGbLabel4 = frmdata.menulanguage.getTypeText("dtAdr_" + lcCode);
                        if (drow["dMax"] != DBNull.Value)
                        {
                            if (Convert.ToDecimal(drow["dMax"]) != effectivevalue)
                            {
                                numericUpDown4.Maximum = Convert.ToDecimal(drow["dMax"]);
                            }
                        }
                        if (drow["dMin"] != DBNull.Value)
                        {
                            numericUpDown4.Minimum = Convert.ToDecimal(drow["dMin"]);
                        }
                        if (drow["iPoint"] != DBNull.Value)
                        {
                            int li = Convert.ToInt32(drow["iPoint"]);
                            numericUpDown4.DecimalPlaces = li;
                            numericUpDown4.Increment = (decimal)(1 / Math.Pow(10, li));
                        }

                        break;
                }
            }

        }

        /// <summary>
        /// Refreshes the display from the dValue columns for the reading and the two threshold
        /// codes. A missing row or a null dValue leaves that part unchanged.
        /// </summary>
        public void readdata()
        {

            DataRow drow;
            decimal ld;
            drow = dsSys1.dtAdr.Rows.Find(new object[] { this.lccontroller_type, lcValue });
            if (drow != null)
            {
                if (drow["dValue"] != DBNull.Value)
                {
                    ld = Convert.ToDecimal(drow["dValue"]);
                    string luData = ld.ToString();

                    this.textBox1.BackColor = System.Drawing.Color.Blue;
                    this.textBox1.ForeColor = System.Drawing.Color.White;
                    // The range test comes first, and the invalid-value test can then override its
                    // text. With ldInval at 99999 and ldMax at 99999, a reading of 99999 is in
                    // range yet shows "OPEN". An out-of-range reading that also equals ldInval
                    // shows "OPEN" on a gray box.
                    if (ld < this.ldMin || ld > this.ldMax)
                    {
                        luData = "---";
                        this.textBox1.BackColor = System.Drawing.Color.Gray;
                    }
                    if (ld == this.ldInval)
                    {
                        luData = "OPEN";
                    }
                    oMeter1.Value = luData;
                    this.textBox1.Text = luData;

                }

            }


            DataRow drow1;
            decimal ld1;
            drow1 = dsSys1.dtAdr.Rows.Find(new object[] { this.lccontroller_type, lcAlarm3 });
            if (drow1 != null)
            {
                if (drow1["dValue"] != DBNull.Value)
                {
                    ld1 = Convert.ToDecimal(drow1["dValue"]);

                    // The value is clamped before it is assigned because NumericUpDown.Value
                    // throws ArgumentOutOfRangeException outside [Minimum, Maximum]. A gray
                    // background marks a stored threshold that was clamped.
                    if (ld1 < numericUpDown3.Minimum)
                    {
                        numericUpDown3.Value = numericUpDown3.Minimum;
                        numericUpDown3.BackColor = System.Drawing.Color.Gray;
                    }
                    else
                    {
                        if (ld1 > numericUpDown3.Maximum)
                        {
                            numericUpDown3.Value = numericUpDown3.Maximum;
                            numericUpDown3.BackColor = System.Drawing.Color.Gray;
                        }
                        else
                        {
                            numericUpDown3.Value = ld1;
                            numericUpDown3.BackColor = System.Drawing.Color.White;
                        }
                    }

                    decimal ld3;
                    ld3 = numericUpDown3.Value;
                    // The meter receives the clamped spinner value, not the raw dValue.
                    oMeter1.pAlarmMin = ld3;

                }
            }


            DataRow drow2;
            decimal ld2;
            drow2 = dsSys1.dtAdr.Rows.Find(new object[] { this.lccontroller_type, lcAlarm4 });
            if (drow2 != null)
            {
                if (drow2["dValue"] != DBNull.Value)
                {
                    ld2 = Convert.ToDecimal(drow2["dValue"]);
                    if (ld2 < numericUpDown4.Minimum)
                    {
                        numericUpDown4.Value = numericUpDown4.Minimum;
                        numericUpDown4.BackColor = System.Drawing.Color.Gray;
                    }
                    else
                    {
                        if (ld2 > numericUpDown4.Maximum)
                        {
                            numericUpDown4.Value = numericUpDown4.Maximum;
                            numericUpDown4.BackColor = System.Drawing.Color.Gray;
                        }
                        else
                        {
                            numericUpDown4.Value = ld2;
                            numericUpDown4.BackColor = System.Drawing.Color.White;
                        }
                    }

                    decimal ld3;
                    ld3 = numericUpDown4.Value;
                    // The slot-4 threshold drives AlarmMin, matching gbOp_Load.
                    oMeter1.AlarmMin = ld3;


                }

            }

        }


        /// <summary>
        /// Above a height of 190 the reading box and the unit label move down 10 pixels. Otherwise
        /// they return to the designer positions.
        /// </summary>
        private void gbOp_Resize(object sender, EventArgs e)
        {
            if (this.Height > 190)
            {
                this.textBox1.Location = new Point(24, 153);
                this.lblUnit.Location = new Point(80, 155);
            }
            else
            {
                this.textBox1.Location = new Point(24, 143);
                this.lblUnit.Location = new Point(80, 145);
            }
        }


        /// <summary>
        /// Reloads the configuration and only then copies the labels and caption, because setpb and
        /// setmeter are what fill those strings.
        /// </summary>
        public void setlanguage()
        {
            this.setpb(lcMeterId);
            label3.Text = lcGbLabel3;
            label4.Text = lcGbLabel4;
            groupBox1.Text = lcTextCn;
        }


        /// <summary>
        /// Copies each spinner's setup into a modal csOp dialog. DecimalPlaces, Increment, Maximum
        /// and Minimum are set before Value so the copied value is within the dialog spinner's
        /// range. Only an OK result copies the two values back. Those assignments raise
        /// ValueChanged here, and the meter is then repainted.
        /// </summary>
        private void oMeter1_Click(object sender, EventArgs e)
        {


            csOp csop1;
            csop1 = new csOp();
            csop1.label3.Text = lcGbLabel3;
            csop1.label4.Text = lcGbLabel4;
            csop1.numericUpDown3.DecimalPlaces = numericUpDown3.DecimalPlaces;
            csop1.numericUpDown3.Increment = numericUpDown3.Increment; ;
            csop1.numericUpDown3.Maximum = numericUpDown3.Maximum;
            csop1.numericUpDown3.Minimum = numericUpDown3.Minimum;
            csop1.numericUpDown3.Value = numericUpDown3.Value;
            csop1.numericUpDown3.BackColor = numericUpDown3.BackColor;
            csop1.numericUpDown3.ForeColor = numericUpDown3.ForeColor;
            csop1.numericUpDown4.DecimalPlaces = numericUpDown4.DecimalPlaces;
            csop1.numericUpDown4.Increment = numericUpDown4.Increment;
            csop1.numericUpDown4.Maximum = numericUpDown4.Maximum;
            csop1.numericUpDown4.Minimum = numericUpDown4.Minimum;
            csop1.numericUpDown4.Value = numericUpDown4.Value;
            csop1.numericUpDown4.BackColor = numericUpDown4.BackColor;
            csop1.numericUpDown4.ForeColor = numericUpDown4.ForeColor;

            csop1.ShowDialog();
            if (csop1.DialogResult.Equals(DialogResult.OK))
            {
                numericUpDown3.Value = csop1.numericUpDown3.Value;
                numericUpDown4.Value = csop1.numericUpDown4.Value;
                oMeter1.Refresh();
            }



        }


    }

}
