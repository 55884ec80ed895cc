/*
 * Builds one settings row as a user control: a left label, a caption label, and a bordered panel
 * holding a masked text box and a button that starts disabled. Properties pass widths, texts,
 * enabled state and the numeric entry through to those child controls, while others only store
 * code, length and address values for outside code to read. The caption in label2 has three
 * writers: the Text2 setter, the bEN setter, which picks one of two stored captions, and
 * setlanguage, which needs frmdata to be set. Whichever of these runs last decides what label2
 * shows.
 */
using System;


using System.ComponentModel;

using System.Drawing;


using System.Windows.Forms;



namespace Meter

{
    public class itemSetPsw : UserControl

    {

        private Panel panel1;

        private Label label2;

        private Label label1;


        /// <summary>
        /// Public fields, so outside code can read the typed entry and reach the button directly.
        /// </summary>
        public TextBox textBox1;

        public Button button1;


        private IContainer components;


        /// <summary>
        /// Left null by this class; setlanguage changes nothing until outside code assigns it.
        /// </summary>
        public frmData frmdata;

        public itemSetPsw()

        {

            this.InitializeComponent();

        }



        /// <summary>
        /// The children dock left in reverse order of adding, so label1 sits at the left, then
        /// label2, then panel1. With widths 0x38 and 0x9e, label2 starts at 56 and panel1 at 56 +
        /// 158 = 214, which is 0xd6.
        /// </summary>
        private void InitializeComponent()

        {

            ComponentResourceManager resources = new ComponentResourceManager(typeof(itemSetPsw));

            this.panel1 = new Panel();

            this.textBox1 = new TextBox();

            this.button1 = new Button();

            this.label2 = new Label();

            this.label1 = new Label();

            this.panel1.SuspendLayout();

            base.SuspendLayout();

            this.panel1.BorderStyle = BorderStyle.FixedSingle;

            this.panel1.Controls.Add(textBox1);

            this.panel1.Controls.Add(this.button1);

            this.panel1.Dock = DockStyle.Left;

            this.panel1.Location = new Point(0xd6, 0);

            this.panel1.Name = "panel1";

            this.panel1.Padding = new Padding(5, 3, 0, 0);

            this.panel1.Size = new Size(0x76, 0x1e);

            this.panel1.TabIndex = 7;

            this.textBox1.Location = new Point(3, 3);

            this.textBox1.Name = "textBox1";

            this.textBox1.PasswordChar = '*';

            this.textBox1.Size = new Size(0x4d, 0x15);

            this.textBox1.TabIndex = 0x12;

            this.button1.BackColor = Color.Transparent;

            this.button1.Enabled = false;

            this.button1.ForeColor = Color.Blue;

            this.button1.Image = (Image)resources.GetObject("button1.Image");

            this.button1.ImageAlign = ContentAlignment.MiddleLeft;

            this.button1.Location = new Point(0x55, 2);

            this.button1.Name = "button1";

            this.button1.Size = new Size(0x1b, 0x18);

            this.button1.TabIndex = 0x11;

            this.button1.TextAlign = ContentAlignment.MiddleRight;

            this.button1.UseVisualStyleBackColor = false;

            this.button1.Click += new EventHandler(this.btnSetpsw_Click);

            this.label2.BorderStyle = BorderStyle.FixedSingle;

            this.label2.Dock = DockStyle.Left;

            this.label2.ForeColor = Color.Navy;

            this.label2.Location = new Point(0x38, 0);

            this.label2.Name = "label2";

            this.label2.Size = new Size(0x9e, 0x1e);

            this.label2.TabIndex = 6;

            this.label2.Text = "设置参数修改密码： \u3000";

            this.label2.TextAlign = ContentAlignment.MiddleCenter;

            this.label1.BorderStyle = BorderStyle.FixedSingle;

            this.label1.Dock = DockStyle.Left;

            this.label1.ForeColor = Color.FromArgb(0xc0, 0, 0xc0);

            this.label1.Location = new Point(0, 0);

            this.label1.Name = "label1";

            this.label1.Size = new Size(0x38, 0x1e);

            this.label1.TabIndex = 8;

            this.label1.TextAlign = ContentAlignment.MiddleCenter;

            base.Controls.Add(this.panel1);

            base.Controls.Add(this.label2);

            base.Controls.Add(this.label1);

            base.Name = "itemSetPsw";

            base.Size = new Size(0x242, 0x1e);

            base.Load += new EventHandler(this.itemSetPsw_Load);

            this.panel1.ResumeLayout(false);

            this.panel1.PerformLayout();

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
        /// Widths of docked children; raising W1 from 56 to 80 pushes label2 and panel1 right by
        /// 24.
        /// </summary>
        public int W1

        {

            get

            {

                return this.label1.Width;

            }

            set

            {

                this.label1.Width = value;

            }

        }



        public int W2

        {

            get

            {

                return this.label2.Width;

            }

            set

            {

                this.label2.Width = value;

            }

        }



        public int W7

        {

            get

            {

                return this.panel1.Width;

            }

            set

            {

                this.panel1.Width = value;

            }

        }



        public string Text1

        {

            get

            {

                return this.label1.Text;

            }

            set

            {

                this.label1.Text = value;

            }

        }



        public string Text2

        {

            get

            {

                return this.label2.Text;

            }

            set

            {

                this.label2.Text = value;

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
        /// True puts the TC2 caption into label2 and false puts the TE2 caption there, so assign
        /// TC2 and TE2 before this.
        /// </summary>
        public bool bEN

        {

            get

            {

                return this.ben;

            }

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

        }



        /// <summary>
        /// Write-only; each assignment runs setlanguage at once, keyed on the current cCode, so
        /// cCode needs its value first.
        /// </summary>
        public string cLanguage

        {

            set

            {

                this.lcLanguage = value;

                this.setlanguage();

            }

        }



        /// <summary>
        /// Keeps the button enabled exactly when the text box is editable; the getter reads the
        /// button's state.
        /// </summary>
        public bool bSET

        {

            get

            {

                return this.button1.Enabled;

            }

            set

            {

                this.button1.Enabled = value;

                this.textBox1.ReadOnly = !value;

            }

        }



        /// <summary>
        /// The getter parses whatever is in the text box now, including typed input, so non-numeric
        /// text throws a FormatException. The setter also updates dvalue, so iValue = 5 shows "5"
        /// and stores 5m.
        /// </summary>
        public int iValue

        {

            get

            {

                return Convert.ToInt32(this.textBox1.Text);

            }

            set

            {

                this.ivalue = value;

                this.textBox1.Text = Convert.ToString(value);

                this.dvalue = Convert.ToDecimal(this.ivalue);

            }

        }



        /// <summary>
        /// Written and read through Convert with the current culture, so the decimal separator
        /// follows the machine's settings.
        /// </summary>
        public decimal dValue

        {

            get

            {

                return Convert.ToDecimal(this.textBox1.Text);

            }

            set

            {

                this.dvalue = value;

                this.textBox1.Text = Convert.ToString(value);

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



        /// <summary>
        /// Formats the address as hex with at least two digits, then pads it to four: 26 gives "1A"
        /// and then "001A", and 300 gives "012C".
        /// </summary>
        public string cAddress

        {

            get

            {

                return this.iaddress.ToString("X2").PadLeft(4, '0');

            }

        }



        /// <summary>
        /// Pads a one-character value with a zero, so "5" is stored as "05"; longer values stay as
        /// they are, and assigning null throws.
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

            get

            {

                return this.lbTotal;

            }

            set

            {

                this.lbTotal = value;

            }

        }



        private void itemSetPsw_Load(object sender, EventArgs e)

        {

        }



        private void btnSetpsw_Click(object sender, EventArgs e)

        {

        }



        /// <summary>
        /// Looks up the caption under the key "dtAdr_" plus cCode, so a cCode of "12" reads
        /// "dtAdr_12".
        /// </summary>
        public void setlanguage()

        {

            if (this.frmdata != null)

            {

                this.label2.Text = this.frmdata.menulanguage.getTypeText("dtAdr_" + this.cCode);

            }

        }



        /// <summary>
        /// The finally block makes base.Dispose run even if disposing components throws.
        /// </summary>
        protected override void Dispose(bool disposing)

        {

            if (disposing)

            {

                try

                {

                    if (this.components != null)

                    {

                        this.components.Dispose();

                    }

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
        private bool ben;




        /// <summary>
        /// Captions that the bEN setter chooses between: ctc2 when true, cte2 when false.
        /// </summary>
        private string ctc2;




        private string cte2;




        private string ctb2;

        private string lcLanguage;
        private bool bset;
        private int iaddress;
        private string lcCode;
        private string lcLen;
        private string lcJk;
        private string lccontroller_type;
        private int ivalue;
        private decimal dvalue;
        private decimal ddisprate;
        private bool lbTotal;

        private string ctc6;

        private string cte6;

        private string ctb6;
    }
}
