/*
 * A user control with a fixed-position, initially disabled caption button and a narrow button
 * docked at its left edge. The caption can be set directly through cBtnText, chosen from stored
 * texts through bEN, or built by setlanguage from the owning frmData's menulanguage texts around
 * tabPage1_Text. Assign frmdata and tabPage1_Text before cLanguage, because the caption is built
 * only at that moment. bSET exposes whether the caption button is enabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Meter
{
    public class itemButton : UserControl
    {

        private Boolean ben;
        private string lcLanguage;
        private string textcn;
        private string textbn;
        private string texten;
        private string lcCode;
        private string lctabPage1_Text;
        private bool bset = false;

       public frmData frmdata;
        public Button button1;
        public Button button2;
        private System.ComponentModel.IContainer components;

        public itemButton()
        {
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

        private void InitializeComponent()
        {
            this.button1 = new Button();
            this.button2 = new Button();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.BackColor = SystemColors.Control;
            this.button1.Enabled = false;
            this.button1.ForeColor = Color.FromArgb(0, 0, 192);
            this.button1.Location = new Point(288, 11);
            this.button1.Name = "button1";
            this.button1.Size = new Size(225, 36);
            this.button1.TabIndex = 0;
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Dock = DockStyle.Left;
            this.button2.ImageIndex = 1;
            this.button2.Location = new Point(10, 5);
            this.button2.Name = "button2";
            this.button2.Size = new Size(34, 45);
            this.button2.TabIndex = 2;
            // 
            // itemButton
            // 
            this.BackColor = SystemColors.Control;
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Name = "itemButton";
            this.Padding = new Padding(10, 5, 0, 5);
            this.Size = new Size(800, 55);
            this.Load += new EventHandler(this.itemButton_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Write-only: true puts texten on the caption, false puts textcn, so cTextEn and cTextCn
        /// must be set first or the caption takes whatever they hold at that moment.
        /// </summary>
        public bool bEN
        {
            set
            {
                ben = value;
                if (value == true)
                {
                    button1.Text = texten;
                }
                else
                {
                    button1.Text = textcn;
                }
            }
        }
        /// <summary>
        /// Each assignment stores the value and immediately rebuilds the caption through
        /// setlanguage.
        /// </summary>
        public string cLanguage
        {
            set
            {
                lcLanguage = value;
                setlanguage();

            }
        }
        public string cTextCn
        {
            set
            {
                textcn = value;
            }
            get
            {
                return textcn;
            }
        }
        public string cTextBn
        {
            set
            {
                textbn = value;
            }
            get
            {
                return textbn;
            }
        }
        public string cTextEn
        {
            set
            {
                texten = value;
            }
            get
            {
                return texten;

            }
        }

        //设置界面文本
        public string cBtnText
        {
            set
            {
                button1.Text = value;
            }
            get
            {
                return button1.Text;
            }
        }
        public string cCode
        {
            set
            {
                lcCode = value;
            }
            get
            {
                return lcCode;
            }
        }
        /// <summary>
        /// Proxies button1.Enabled, which InitializeComponent sets to false, so the button ignores
        /// clicks until this is set to true.
        /// </summary>
        public bool bSET
        {
            set
            {
                button1.Enabled = value;
            }
            get
            {
                return button1.Enabled;
            }
        }
        /// <summary>
        /// Only stored here; the caption reflects it on the next setlanguage call.
        /// </summary>
        public string tabPage1_Text
        {
            set
            {
                lctabPage1_Text = value;
            }

        }

        private void itemButton_Load(object sender, EventArgs e)
        {

        }

        private void button1_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// The caption is the TEXT_Write text, then the tab text, then the TEXT_Parameter text,
        /// e.g. "Write " + "Meter" + " Parameter" gives "Write Meter Parameter". A null tab text is
        /// first replaced by an empty string, and without frmdata the caption is left unchanged.
        /// </summary>
        public void setlanguage()
        {
            if (lctabPage1_Text == null)
            {
                lctabPage1_Text = "";
            }

            if (this.frmdata != null)
            {
                this.button1.Text =  this.frmdata.menulanguage.getText("TEXT_Write") + lctabPage1_Text + this.frmdata.menulanguage.getText("TEXT_Parameter");

            }
        }
        

        private void button3_Click(object sender, EventArgs e)
        {

        }
    }
}
