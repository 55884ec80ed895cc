/*
 * Shows and edits a date-time in one row of six spinners: a two-digit year after a fixed "20",
 * then month, day, hour, minute and second. A caption label, a title label and a format hint sit
 * beside them. Values arrive as three 16-bit words through iValue1, iValue2 and iValue3. Each word
 * is split into a high and a low byte and decoded as BCD or raw binary according to cType1, and
 * cValue packs the spinners back into three comma-joined words. bSET switches the spinners and
 * both buttons between editable and locked, and setsystime fills the spinners from the local
 * clock.
 */
namespace Meter
{
    using Microsoft.VisualC;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public class itemDatetime : UserControl
    {
        /// <summary>
        /// Owning form whose menulanguage table setlanguage reads; while this is null, setlanguage
        /// does nothing.
        /// </summary>
        public frmData frmdata;
        private IContainer components;
        private bool ben;
        public Button button1;
        public Button button2;
        /// <summary>
        /// Alternative title strings; bEN copies TC2 or TE2 into label2 at the moment it is set.
        /// </summary>
        private string ctb2;
        private string ctc2;
        private string cte2;
        private int iaddress;
        private int ivalue;
        private decimal dvalue;
        private decimal ddisprate;
        private Label label1;
        private Label label2;
        private Label label367;
        private Label label492;
        private Label label516;
        private Label label522;
        private Label label540;
        private Label label8;
        private Label lblYear;
        private bool lbTotal;
        /// <summary>
        /// Key suffix that setlanguage appends to "dtAdr_" to look up the title text.
        /// </summary>
        private string lcCode;
        private string lccontroller_type;
        private string lcJk;
        private string lcLanguage;
        private string lcLen;
        /// <summary>
        /// Encoding name compared by cValue and the iValue setters. "DATETIME-HEX" selects raw
        /// bytes, and any other value, "DATETIME-BCD" included, is treated as BCD. It must be set
        /// before those members are used, because they call Equals on it.
        /// </summary>
        private string lcType1;
        /// <summary>
        /// Spinners in order year (0–99), month (1–12), day (1–31), hour (0–23), minute (0–59) and
        /// second (0–59), as ranged in InitializeComponent.
        /// </summary>
        public NumericUpDown nudDate1;
        public NumericUpDown nudDate2;
        public NumericUpDown nudDate3;
        public NumericUpDown nudDate4;
        public NumericUpDown nudDate5;
        public NumericUpDown nudDate6;
        private Panel panel1;
        private ToolTip toolTip1;
        private bool bset;

        public itemDatetime()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Disposes the components container, which holds the tooltip, before the base class. The
        /// finally block makes base.Dispose(true) run even if that step throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (!disposing)
            {
                base.Dispose(false);
            }
            else
            {
                try
                {
                    this.DisposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
        }

        private void DisposeComponents()
        {
            IContainer components = this.components;
            if (components != null)
            {
                components.Dispose();
            }
        }

        /// <summary>
        /// Builds the layout. The four top-level parts all dock left, and the last one added docks
        /// first, so label1 is leftmost, followed by label2, panel1 and label8 at x = 0, 56, 214
        /// and 694. Inside panel1 the spinners and separators dock the same way, while the two
        /// buttons keep fixed positions. BeginInit/EndInit brackets the spinners so that Minimum,
        /// Maximum and Value are applied together.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(itemDatetime));
            this.label8 = new Label();
            this.panel1 = new Panel();
            this.button2 = new Button();
            this.nudDate6 = new NumericUpDown();
            this.label492 = new Label();
            this.nudDate5 = new NumericUpDown();
            this.label540 = new Label();
            this.nudDate4 = new NumericUpDown();
            this.label367 = new Label();
            this.nudDate3 = new NumericUpDown();
            this.label516 = new Label();
            this.nudDate2 = new NumericUpDown();
            this.label522 = new Label();
            this.nudDate1 = new NumericUpDown();
            this.button1 = new Button();
            this.lblYear = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.toolTip1 = new ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.nudDate6.BeginInit();
            this.nudDate5.BeginInit();
            this.nudDate4.BeginInit();
            this.nudDate3.BeginInit();
            this.nudDate2.BeginInit();
            this.nudDate1.BeginInit();
            base.SuspendLayout();
            this.label8.BorderStyle = BorderStyle.FixedSingle;
            this.label8.Dock = DockStyle.Left;
            this.label8.ForeColor = Color.Green;
            this.label8.Location = new Point(0x2b6, 0);
            this.label8.Name = "label8";
            this.label8.Size = new Size(0x70, 30);
            this.label8.TabIndex = 15;
            this.label8.Text = "yy-mm-dd HH:MM:SS";
            this.label8.TextAlign = ContentAlignment.MiddleCenter;
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.nudDate6);
            this.panel1.Controls.Add(this.label492);
            this.panel1.Controls.Add(this.nudDate5);
            this.panel1.Controls.Add(this.label540);
            this.panel1.Controls.Add(this.nudDate4);
            this.panel1.Controls.Add(this.label367);
            this.panel1.Controls.Add(this.nudDate3);
            this.panel1.Controls.Add(this.label516);
            this.panel1.Controls.Add(this.nudDate2);
            this.panel1.Controls.Add(this.label522);
            this.panel1.Controls.Add(this.nudDate1);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.lblYear);
            this.panel1.Dock = DockStyle.Left;
            this.panel1.Location = new Point(0xd6, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new Padding(1, 4, 0, 0);
            this.panel1.Size = new Size(480, 30);
            this.panel1.TabIndex = 14;
            this.button2.BackColor = Color.Transparent;
            this.button2.Enabled = false;
            this.button2.ForeColor = Color.Blue;
            this.button2.Image = (Image) resources.GetObject("button2.Image");
            this.button2.ImageAlign = ContentAlignment.MiddleLeft;
            this.button2.Location = new Point(0x1a2, 2);
            this.button2.Name = "button2";
            this.button2.Size = new Size(0x1b, 0x18);
            this.button2.TabIndex = 0x1f;
            this.button2.Tag = "2";
            this.button2.TextAlign = ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.button2, "System Time");
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new EventHandler(this.button2_Click);
            this.nudDate6.Dock = DockStyle.Left;
            this.nudDate6.Location = new Point(340, 4);
            this.nudDate6.Maximum = new decimal(new int[] { 0x3b, 0, 0, 0 });
            this.nudDate6.Name = "nudDate6";
            this.nudDate6.Size = new Size(0x2b, 0x15);
            this.nudDate6.TabIndex = 0x1d;
            this.nudDate6.TextAlign = HorizontalAlignment.Center;
            this.label492.Dock = DockStyle.Left;
            this.label492.ForeColor = Color.Green;
            this.label492.Location = new Point(0x142, 4);
            this.label492.Name = "label492";
            this.label492.Size = new Size(0x12, 0x18);
            this.label492.TabIndex = 0x1c;
            this.label492.Text = "：";
            this.label492.TextAlign = ContentAlignment.MiddleCenter;
            this.nudDate5.Dock = DockStyle.Left;
            this.nudDate5.Location = new Point(0x117, 4);
            this.nudDate5.Maximum = new decimal(new int[] { 0x3b, 0, 0, 0 });
            this.nudDate5.Name = "nudDate5";
            this.nudDate5.Size = new Size(0x2b, 0x15);
            this.nudDate5.TabIndex = 0x1b;
            this.nudDate5.TextAlign = HorizontalAlignment.Center;
            this.label540.Dock = DockStyle.Left;
            this.label540.ForeColor = Color.Green;
            this.label540.Location = new Point(0x105, 4);
            this.label540.Name = "label540";
            this.label540.Size = new Size(0x12, 0x18);
            this.label540.TabIndex = 0x1a;
            this.label540.Text = "：";
            this.label540.TextAlign = ContentAlignment.MiddleCenter;
            this.nudDate4.Dock = DockStyle.Left;
            this.nudDate4.Location = new Point(0xda, 4);
            this.nudDate4.Maximum = new decimal(new int[] { 0x17, 0, 0, 0 });
            this.nudDate4.Name = "nudDate4";
            this.nudDate4.Size = new Size(0x2b, 0x15);
            this.nudDate4.TabIndex = 0x19;
            this.nudDate4.TextAlign = HorizontalAlignment.Center;
            this.label367.Dock = DockStyle.Left;
            this.label367.ForeColor = Color.Green;
            this.label367.Location = new Point(0xcb, 4);
            this.label367.Name = "label367";
            this.label367.Size = new Size(15, 0x18);
            this.label367.TabIndex = 0x18;
            this.label367.TextAlign = ContentAlignment.MiddleLeft;
            this.nudDate3.Dock = DockStyle.Left;
            this.nudDate3.Location = new Point(160, 4);
            this.nudDate3.Maximum = new decimal(new int[] { 0x1f, 0, 0, 0 });
            this.nudDate3.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudDate3.Name = "nudDate3";
            this.nudDate3.Size = new Size(0x2b, 0x15);
            this.nudDate3.TabIndex = 0x17;
            this.nudDate3.TextAlign = HorizontalAlignment.Center;
            this.nudDate3.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.label516.Dock = DockStyle.Left;
            this.label516.ForeColor = Color.Green;
            this.label516.Location = new Point(140, 4);
            this.label516.Name = "label516";
            this.label516.Size = new Size(20, 0x18);
            this.label516.TabIndex = 0x16;
            this.label516.Text = "-";
            this.label516.TextAlign = ContentAlignment.MiddleCenter;
            this.nudDate2.Dock = DockStyle.Left;
            this.nudDate2.Location = new Point(0x61, 4);
            this.nudDate2.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            this.nudDate2.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudDate2.Name = "nudDate2";
            this.nudDate2.Size = new Size(0x2b, 0x15);
            this.nudDate2.TabIndex = 0x15;
            this.nudDate2.TextAlign = HorizontalAlignment.Center;
            this.nudDate2.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.label522.Dock = DockStyle.Left;
            this.label522.ForeColor = Color.Green;
            this.label522.Location = new Point(0x4d, 4);
            this.label522.Name = "label522";
            this.label522.Size = new Size(20, 0x18);
            this.label522.TabIndex = 20;
            this.label522.Text = "-";
            this.label522.TextAlign = ContentAlignment.MiddleCenter;
            this.nudDate1.Dock = DockStyle.Left;
            this.nudDate1.Location = new Point(0x22, 4);
            this.nudDate1.Maximum = new decimal(new int[] { 0x63, 0, 0, 0 });
            this.nudDate1.Name = "nudDate1";
            this.nudDate1.Size = new Size(0x2b, 0x15);
            this.nudDate1.TabIndex = 0x13;
            this.nudDate1.TextAlign = HorizontalAlignment.Center;
            this.nudDate1.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.button1.BackColor = Color.Transparent;
            this.button1.Enabled = false;
            this.button1.ForeColor = Color.Blue;
            this.button1.Image = (Image) resources.GetObject("button1.Image");
            this.button1.ImageAlign = ContentAlignment.MiddleLeft;
            this.button1.Location = new Point(0x184, 2);
            this.button1.Name = "button1";
            this.button1.Size = new Size(0x1b, 0x18);
            this.button1.TabIndex = 0x11;
            this.button1.Tag = "1";
            this.button1.TextAlign = ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.button1, "Input Time");
            this.button1.UseVisualStyleBackColor = false;
            this.button1.EnabledChanged += new EventHandler(this.button1_EnabledChanged);
            this.button1.Click += new EventHandler(this.btn113_Click);
            this.lblYear.Dock = DockStyle.Left;
            this.lblYear.ForeColor = Color.Black;
            this.lblYear.ImageAlign = ContentAlignment.TopCenter;
            this.lblYear.Location = new Point(1, 4);
            this.lblYear.Name = "lblYear";
            this.lblYear.Size = new Size(0x21, 0x18);
            this.lblYear.TabIndex = 30;
            this.lblYear.Text = "20";
            this.lblYear.TextAlign = ContentAlignment.MiddleCenter;
            this.label2.BorderStyle = BorderStyle.FixedSingle;
            this.label2.Dock = DockStyle.Left;
            this.label2.ForeColor = Color.Navy;
            this.label2.Location = new Point(0x38, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x9e, 30);
            this.label2.TabIndex = 13;
            this.label2.Text = "设置时间： \u3000";
            this.label2.TextAlign = ContentAlignment.MiddleCenter;
            this.label1.BorderStyle = BorderStyle.FixedSingle;
            this.label1.Dock = DockStyle.Left;
            this.label1.ForeColor = Color.FromArgb(0xc0, 0, 0xc0);
            this.label1.Location = new Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x38, 30);
            this.label1.TabIndex = 12;
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            base.Controls.Add(this.label8);
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label1);
            base.Name = "itemDatetime";
            base.Size = new Size(0x397, 30);
            base.Load += new EventHandler(this.itemDatetime_Load);
            this.panel1.ResumeLayout(false);
            this.nudDate6.EndInit();
            this.nudDate5.EndInit();
            this.nudDate4.EndInit();
            this.nudDate3.EndInit();
            this.nudDate2.EndInit();
            this.nudDate1.EndInit();
            base.ResumeLayout(false);
        }
        public string controller_type
        {
            get
            {
                return this.lccontroller_type;
            }
            set
            {
                this.lccontroller_type = value;
            }
        }
        /// <summary>
        /// Width of the caption label. Because every top-level part docks left, widening it shifts
        /// label2, panel1 and label8 to the right; W2, W8 and W9 do the same for their parts.
        /// </summary>
        public int W1
        {
            set
            {
                this.label1.Width = value;
            }
            get
            {
                return this.label1.Width;
            }
        }

        public int W2
        {
            set
            {
                this.label2.Width = value;
            }
            get
            {
                return this.label2.Width;
            }
        }
        public int W8
        {
            set
            {
                this.label8.Width = value;
            }
            get
            {
                return this.label8.Width;
            }
        }
        public int W9
        {
            set
            {
                this.panel1.Width = value;
            }
            get
            {
                return this.panel1.Width;
            }
        }

        #region 语言改变
        public string Text1
        {
            set
            {
                this.label1.Text = value;
            }
            get
            {
                return this.label1.Text;
            }
        }
        /// <summary>
        /// Both bEN and setlanguage overwrite this label, so whichever runs last decides the title.
        /// </summary>
        public string Text2
        {
            set
            {
                this.label2.Text = value;
            }
            get
            {
                return this.label2.Text;
            }
        }
        public string TC2
        {
            get
            {
                return this.ctc2;
            }
            set
            {
                this.ctc2 = value;
            }
        }
        public string TE2
        {
            get
            {
                return this.cte2;
            }
            set
            {
                this.cte2 = value;
            }
        }
        public string TB2
        {
            get
            {
                return this.ctb2;
            }
            set
            {
                this.ctb2 = value;
            }
        }
        /// <summary>
        /// Setting true shows TC2 in label2 and false shows TE2. Assign TC2 and TE2 first, since
        /// the setter copies their current values only once.
        /// </summary>
        public bool bEN
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.ben = value;
                if (value)
                {
                    this.label2.Text = this.ctc2;
                }
                else
                {
                    this.label2.Text = this.cte2;
                }
            }
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.ben;
            }
        }

        /// <summary>
        /// Stores the language code and reloads the title at once. frmdata and cCode should already
        /// be set, or the lookup is skipped or uses an old key.
        /// </summary>
        public string cLanguage
        {
            set
            {
                this.lcLanguage = value;
                this.setlanguage();
            }
        }
        #endregion
        /// <summary>
        /// The getter reports button1.Enabled as the edit state. The setter enables and unlocks the
        /// six spinners and button1 together; button2 follows through button1_EnabledChanged.
        /// </summary>
        public bool bSET
        {
            get
            {
                return button1.Enabled;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                button1.Enabled = value;
                nudDate1.Enabled = value;
                nudDate2.Enabled = value;
                nudDate3.Enabled = value;
                nudDate4.Enabled = value;
                nudDate5.Enabled = value;
                nudDate6.Enabled = value;

                nudDate1.ReadOnly = !value;
                nudDate2.ReadOnly = !value;
                nudDate3.ReadOnly = !value;
                nudDate4.ReadOnly = !value;
                nudDate5.ReadOnly = !value;
                nudDate6.ReadOnly = !value;
            }
        }
        public int iAddress
        {
            get
            {
                return this.iaddress;
            }
            set
            {
                this.iaddress = value;
            }
        }


        /// <summary>
        /// Packs the spinners into three numbers for year/month, day/hour and minute/second. In BCD
        /// mode each pair's digits are zero-padded and read as hex, so 24 and 5 give "2405", which
        /// is 0x2405 = 9221. In HEX mode a pair becomes high*256+low, so 24 and 5 give 6149.
        /// </summary>
        public string cValue
        {
            get
            {
                int pos1;
                int pos2;
                int pos3;
                if (this.lcType1.Equals("DATETIME-BCD"))
                {
                    pos1 = Convert.ToInt32(string.Concat(nudDate1.Value.ToString().PadLeft(2, '0'), nudDate2.Value.ToString().PadLeft(2, '0')), 16);
                    pos2 = Convert.ToInt32(string.Concat(nudDate3.Value.ToString().PadLeft(2, '0'), nudDate4.Value.ToString().PadLeft(2, '0')), 16);
                    pos3 = Convert.ToInt32(string.Concat(nudDate5.Value.ToString().PadLeft(2, '0'), nudDate6.Value.ToString().PadLeft(2, '0')), 16);
                }
                else if (this.lcType1.Equals("DATETIME-HEX"))
                {
                    pos1 = Convert.ToInt32(nudDate1.Value) * 0x100 + Convert.ToInt32(nudDate2.Value);
                    pos2 = Convert.ToInt32(nudDate3.Value) * 0x100 + Convert.ToInt32(nudDate4.Value);
                    pos3 = Convert.ToInt32(nudDate5.Value) * 0x100 + Convert.ToInt32(nudDate6.Value);
                }
                else
                {
                    // Any type other than the two named ones falls back to the BCD packing.
                    pos1 = Convert.ToInt32(string.Concat(nudDate1.Value.ToString().PadLeft(2, '0'), nudDate2.Value.ToString().PadLeft(2, '0')), 16);
                    pos2 = Convert.ToInt32(string.Concat(nudDate3.Value.ToString().PadLeft(2, '0'), nudDate4.Value.ToString().PadLeft(2, '0')), 16);
                    pos3 = Convert.ToInt32(string.Concat(nudDate5.Value.ToString().PadLeft(2, '0'), nudDate6.Value.ToString().PadLeft(2, '0')), 16);
                }
                // Example in BCD mode: 24-05-15 09:30:00 yields "9221,5385,12288", with no
                // trailing comma.
                string cValue = pos1.ToString() + "," + pos2.ToString() + ",";
                return cValue + pos3;
            }
        }
        /// <summary>
        /// Decodes one word into the year (high byte) and month (low byte). An in-range result
        /// paints its spinner white. Otherwise the spinner falls back to its Minimum and turns
        /// gray, so gray marks a field that could not be shown.
        /// </summary>
        public int iValue1
        {
            set
            {
                decimal num = 0M;
                decimal num2 = 0M;
                // value / 256 is already integer division, so Floor leaves it unchanged; value %
                // 256 is the low byte.
                int num4 = (int)Math.Floor((double)(value / 256));
                int num5 = value % 256;
                if (this.lcType1.Equals("DATETIME-BCD"))
                {
                    // BCD: the high nibble is tens and the low nibble units. Byte 0x59 = 89 gives
                    // 89/16 = 5, times 10 is 50, plus 89%16 = 9, which makes 59.
                    num = (decimal)((Math.Floor((double)(num4 / 16)) * 10.0) + (num4 % 16));
                    num2 = (decimal)((Math.Floor((double)(num5 / 16)) * 10.0) + (num5 % 0x10));
                }
                else if (this.lcType1.Equals("DATETIME-HEX"))
                {
                    // HEX mode uses the bytes directly, so 6149 gives 24 and 5, the inverse of the
                    // HEX packing in cValue.
                    num = System.Convert.ToDecimal(num4);
                    num2 = (decimal)num5;
                }
                else
                {
                    num = (decimal)((Math.Floor((double)(num4 / 0x10)) * 10.0) + (num4 % 0x10));
                    num2 = (decimal)((Math.Floor((double)(num5 / 0x10)) * 10.0) + (num5 % 0x10));
                }
                // The limits come from InitializeComponent; for example, a month of 0 or 13
                // becomes 1 and is shown gray.
                if ((num >= this.nudDate1.Minimum) && (num <= this.nudDate1.Maximum))
                {
                    this.nudDate1.Value = num;
                    this.nudDate1.BackColor = Color.White;
                }
                else
                {
                    this.nudDate1.Value = this.nudDate1.Minimum;
                    this.nudDate1.BackColor = Color.Gray;
                }
                if ((num2 >= this.nudDate2.Minimum) && (num2 <= this.nudDate2.Maximum))
                {
                    this.nudDate2.Value = num2;
                    this.nudDate2.BackColor = Color.White;
                }
                else
                {
                    this.nudDate2.Value = this.nudDate2.Minimum;
                    this.nudDate2.BackColor = Color.Gray;
                }
            }
        }

        /// <summary>
        /// Same decoding as iValue1, with the high byte going to the day and the low byte to the
        /// hour. A day of 0 fails the 1–31 range, so it becomes 1 and turns gray.
        /// </summary>
        public int iValue2
        {
            set
            {
                decimal num = 0M;
                decimal num2 = 0M;
                int num4 = (int)Math.Floor((double)(value / 256));
                int num5 = value % 256;
                if (this.lcType1.Equals("DATETIME-BCD"))
                {
                    num = (decimal)((Math.Floor((double)(num4 / 16)) * 10.0) + (num4 % 16));
                    num2 = (decimal)((Math.Floor((double)(num5 / 16)) * 10.0) + (num5 % 0x10));
                }
                else if (this.lcType1.Equals("DATETIME-HEX"))
                {
                    num = System.Convert.ToDecimal(num4);
                    num2 = (decimal)num5;
                }
                else
                {
                    num = (decimal)((Math.Floor((double)(num4 / 0x10)) * 10.0) +(num4 % 0x10));
                    num2 = (decimal)((Math.Floor((double)(num5 / 0x10)) * 10.0) +(num5 % 0x10));
                }
                if ((num >= this.nudDate3.Minimum) && (num <= this.nudDate3.Maximum))
                {
                    this.nudDate3.Value = num;
                    this.nudDate3.BackColor = Color.White;
                }
                else
                {
                    this.nudDate3.Value = this.nudDate3.Minimum;
                    this.nudDate3.BackColor = Color.Gray;
                }
                if ((num2 >= this.nudDate4.Minimum) && (num2 <= this.nudDate4.Maximum))
                {
                    this.nudDate4.Value = num2;
                    this.nudDate4.BackColor = Color.White;
                }
                else
                {
                    this.nudDate4.Value = this.nudDate4.Minimum;
                    this.nudDate4.BackColor = Color.Gray;
                }
            }
        }
        /// <summary>
        /// Same decoding for the minute (high byte) and second (low byte). BCD 0x3000 = 12288 gives
        /// 30 and 0, and a value above 59 resets to 0 and turns gray.
        /// </summary>
        public int iValue3
        {
            set
            {
                decimal num = 0M;
                decimal num2 = 0M;
                int num4 = (int)Math.Floor((double)(value / 256));
                int num5 = value % 256;
                if (this.lcType1.Equals("DATETIME-BCD"))
                {
                    num = (decimal)((Math.Floor((double)(num4 / 16)) * 10.0) +(num4 % 16));
                    num2 = (decimal)((Math.Floor((double)(num5 / 16)) * 10.0) + (num5 % 16));
                }
                else if (this.lcType1.Equals("DATETIME-HEX"))
                {
                    num = (decimal)num4;
                    num2 = (decimal)num5;
                }
                else
                {
                    num = (decimal)((Math.Floor((double)(num4 / 0x10)) * 10.0) +(num4 % 0x10));
                    num2 = (decimal)((Math.Floor((double)(num5 / 16)) * 10.0) +(num5 % 0x10));
                }
                if ((num >= this.nudDate5.Minimum) && (num <= this.nudDate5.Maximum))
                {
                    this.nudDate5.Value = num;
                    this.nudDate5.BackColor = Color.White;
                }
                else
                {
                    this.nudDate5.Value = this.nudDate5.Minimum;
                    this.nudDate5.BackColor = Color.Gray;
                }
                if ((num2 >= this.nudDate6.Minimum) && (num2 <= this.nudDate6.Maximum))
                {
                    this.nudDate6.Value = num2;
                    this.nudDate6.BackColor = Color.White;
                }
                else
                {
                    this.nudDate6.Value = this.nudDate6.Minimum;
                    this.nudDate6.BackColor = Color.Gray;
                }
            }
        }

        public string cCode
        {
            get
            {
                return this.lcCode;
            }
            set
            {
                this.lcCode = value;
            }
        }

        public string cJk
        {
            get
            {
                return this.lcJk;
            }
            set
            {
                this.lcJk = value;
            }
        }

        public string cType1
        {
            get
            {
                return this.lcType1;
            }
            set
            {
                this.lcType1 = value;
            }
        }

        /// <summary>
        /// Formats iaddress as uppercase hex of at least two digits, then pads it to four. For
        /// example, 26 gives "1A", then "001A", and 300 gives "12C", then "012C".
        /// </summary>
        public string cAddress
        {
            get
            {
                int num = this.iaddress;
                return num.ToString("X2").PadLeft(4, '0');
            }
        }

        /// <summary>
        /// Stores the length left-padded with zeros to two characters, so "5" becomes "05" and
        /// "123" stays as it is.
        /// </summary>
        public string cLen
        {
            get
            {
                return this.lcLen;
            }
            set
            {
                this.lcLen = value.PadLeft(2, '0');
            }
        }

        public bool bTotal
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.lbTotal;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.lbTotal = value;
            }
        }
        private void btn113_Click(object sender, EventArgs e)
        {
        }

        private void itemDatetime_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Replaces the title with the text the owning form's language table holds under "dtAdr_"
        /// plus cCode, overwriting any text bEN set.
        /// </summary>
        public void setlanguage()
        {
            if (this.frmdata != null)
            {
                this.label2.Text = frmdata.menulanguage.getTypeText("dtAdr_" + this.cCode);
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Keeps button2 enabled exactly when button1 is, so bSET governs both buttons.
        /// </summary>
        private void button1_EnabledChanged(object sender, EventArgs e)
        {
            button2.Enabled=button1.Enabled;
        }

        /// <summary>
        /// Copies the local clock into the spinners, storing the year as an offset from 2000 to fit
        /// the 0–99 range beside the fixed "20". Assigning a value outside a spinner's range throws
        /// ArgumentOutOfRangeException, which for the year happens before 2000 or after 2099.
        /// </summary>
        public void setsystime()
        {
            decimal temp2,temp3,temp4,temp5,temp6,temp1;

            temp1 = Convert.ToDecimal(DateTime.Now.Year-2000);
            this.nudDate1.Value = temp1;
            temp6 = Convert.ToDecimal(DateTime.Now.Month);
            this.nudDate2.Value = temp6;
            temp5= Convert.ToDecimal(DateTime.Now.Day);
            this.nudDate3.Value = temp5;
            temp4 = Convert.ToDecimal(DateTime.Now.Hour);
            this.nudDate4.Value = temp4;
            temp3 = Convert.ToDecimal(DateTime.Now.Minute);
            this.nudDate5.Value = temp3;
            temp2 = Convert.ToDecimal(DateTime.Now.Second);
            this.nudDate6.Value = temp2;
        }
    }
}
