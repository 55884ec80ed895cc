/*
 * Header row for a group of parameter rows: label1 carries the number through Text1, and label2
 * carries the group name, looked up as "dtAdr_" plus cCode. W1 and W2 set the widths of the two
 * columns, while cCode, cJk and bTotal are only stored here for callers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Meter
{
	// GROUP row of itemTabControl: button1 folds the group's sub-items in and out
	public class itemGroup : UserControl
	{
		public itemGroup()
		{
			this.InitializeComponent();
		}

		public frmData frmdata;

		public Label label1;

		public Label label2;

		private Panel panel1;

		public Button button1;

		private Container components;

		private string lcCode;

		private string lcJk;

		private bool lbTotal;

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.panel1 = new Panel();
			this.label1 = new Label();
			this.button1 = new Button();
			this.label2 = new Label();
			this.panel1.SuspendLayout();
			base.SuspendLayout();
			this.panel1.BorderStyle = BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.button1);
			this.panel1.Dock = DockStyle.Left;
			this.panel1.Location = new Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(56, 30);
			this.panel1.TabIndex = 1;
			this.label1.Dock = DockStyle.Fill;
			this.label1.ForeColor = Color.Navy;
			this.label1.Location = new Point(24, 0);
			this.label1.Name = "label1";
			this.label1.Size = new Size(30, 28);
			this.label1.TabIndex = 1;
			this.label1.TextAlign = ContentAlignment.MiddleCenter;
			this.button1.Dock = DockStyle.Left;
			this.button1.Location = new Point(0, 0);
			this.button1.Name = "button1";
			this.button1.Size = new Size(24, 28);
			this.button1.TabIndex = 0;
			this.label2.BorderStyle = BorderStyle.FixedSingle;
			this.label2.Dock = DockStyle.Left;
			this.label2.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Bold);
			this.label2.ForeColor = Color.Navy;
			this.label2.Location = new Point(56, 0);
			this.label2.Name = "label2";
			this.label2.Size = new Size(692, 30);
			this.label2.TabIndex = 2;
			this.label2.TextAlign = ContentAlignment.MiddleLeft;
			base.Controls.Add(this.label2);
			base.Controls.Add(this.panel1);
			base.Name = "itemGroup";
			base.Size = new Size(930, 30);
			this.panel1.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Width of the number panel that holds both button1 and label1.
		/// </summary>
		public int W1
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

		public void setlanguage()
		{
			// Without frmdata the name label keeps its current text.
			if (this.frmdata != null)
			{
				this.label2.Text = this.frmdata.menulanguage.getTypeText("dtAdr_" + this.cCode);
			}
		}
	}
}
