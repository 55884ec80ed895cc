/*
 * Column header row matching parameter's columns: its eight labels have the same default widths,
 * so label6, label7 and label8 line up with parameter's memo label, value panel and address panel.
 * W1..W8 resize the labels one by one, bDispAddress and bDispMemo hide the address and memo
 * columns, and setlanguage swaps the built-in Chinese captions for texts from
 * frmdata.menulanguage.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Meter
{
	// column header row of an itemTabControl page; button1 shows or hides all sub-items
	public class itemname : UserControl
	{
		public itemname()
		{
			this.InitializeComponent();
		}

		public frmData frmdata;

		public Button button1;

		public Label label1;

		public Label label2;

		public Label label3;

		public Label label4;

		public Label label5;

		public Label label6;

		public Label label7;

		public Label label8;

		private Container components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The labels are added to Controls from label8 down to label1 so that, with Dock = Left,
		/// label1 is placed leftmost; button1 is not docked and sits over the left edge of label1.
		/// </summary>
		private void InitializeComponent()
		{
			this.button1 = new Button();
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.label4 = new Label();
			this.label5 = new Label();
			this.label6 = new Label();
			this.label7 = new Label();
			this.label8 = new Label();
			base.SuspendLayout();
			this.button1.Location = new Point(1, 1);
			this.button1.Name = "button1";
			this.button1.Size = new Size(24, 28);
			this.button1.TabIndex = 0;
			this.label1.BorderStyle = BorderStyle.FixedSingle;
			this.label1.Dock = DockStyle.Left;
			this.label1.Location = new Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new Size(56, 30);
			this.label1.TabIndex = 1;
			this.label1.Text = "序号";
			this.label1.TextAlign = ContentAlignment.MiddleRight;
			this.label2.BorderStyle = BorderStyle.FixedSingle;
			this.label2.Dock = DockStyle.Left;
			this.label2.Location = new Point(56, 0);
			this.label2.Name = "label2";
			this.label2.Size = new Size(158, 30);
			this.label2.TabIndex = 2;
			this.label2.Text = "项目";
			this.label2.TextAlign = ContentAlignment.MiddleCenter;
			this.label3.BorderStyle = BorderStyle.FixedSingle;
			this.label3.Dock = DockStyle.Left;
			this.label3.Location = new Point(214, 0);
			this.label3.Name = "label3";
			this.label3.Size = new Size(70, 30);
			this.label3.TabIndex = 3;
			this.label3.Text = "预设值";
			this.label3.TextAlign = ContentAlignment.MiddleCenter;
			this.label4.BorderStyle = BorderStyle.FixedSingle;
			this.label4.Dock = DockStyle.Left;
			this.label4.Location = new Point(284, 0);
			this.label4.Name = "label4";
			this.label4.Size = new Size(100, 30);
			this.label4.TabIndex = 4;
			this.label4.Text = "数值范围";
			this.label4.TextAlign = ContentAlignment.MiddleCenter;
			this.label5.BorderStyle = BorderStyle.FixedSingle;
			this.label5.Dock = DockStyle.Left;
			this.label5.Location = new Point(384, 0);
			this.label5.Name = "label5";
			this.label5.Size = new Size(70, 30);
			this.label5.TabIndex = 5;
			this.label5.Text = "单位";
			this.label5.TextAlign = ContentAlignment.MiddleCenter;
			this.label6.BorderStyle = BorderStyle.FixedSingle;
			this.label6.Dock = DockStyle.Left;
			this.label6.Location = new Point(454, 0);
			this.label6.Name = "label6";
			this.label6.Size = new Size(88, 30);
			this.label6.TabIndex = 6;
			this.label6.Text = "说明";
			this.label6.TextAlign = ContentAlignment.MiddleCenter;
			this.label7.BorderStyle = BorderStyle.FixedSingle;
			this.label7.Dock = DockStyle.Left;
			this.label7.Location = new Point(542, 0);
			this.label7.Name = "label7";
			this.label7.Size = new Size(118, 30);
			this.label7.TabIndex = 7;
			this.label7.Text = "参数值";
			this.label7.TextAlign = ContentAlignment.MiddleCenter;
			this.label8.BorderStyle = BorderStyle.FixedSingle;
			this.label8.Dock = DockStyle.Left;
			this.label8.Location = new Point(660, 0);
			this.label8.Name = "label8";
			this.label8.Size = new Size(88, 30);
			this.label8.TabIndex = 8;
			this.label8.Text = "地址";
			this.label8.TextAlign = ContentAlignment.MiddleCenter;
			base.Controls.Add(this.button1);
			base.Controls.Add(this.label8);
			base.Controls.Add(this.label7);
			base.Controls.Add(this.label6);
			base.Controls.Add(this.label5);
			base.Controls.Add(this.label4);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.label1);
			base.BackColor = SystemColors.ControlLight;
			base.Name = "itemname";
			base.Size = new Size(930, 30);
			base.ResumeLayout(false);
		}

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

		public int W3
		{
			get
			{
				return this.label3.Width;
			}
			set
			{
				this.label3.Width = value;
			}
		}

		public int W4
		{
			get
			{
				return this.label4.Width;
			}
			set
			{
				this.label4.Width = value;
			}
		}

		public int W5
		{
			get
			{
				return this.label5.Width;
			}
			set
			{
				this.label5.Width = value;
			}
		}

		public int W6
		{
			get
			{
				return this.label6.Width;
			}
			set
			{
				this.label6.Width = value;
			}
		}

		public int W7
		{
			get
			{
				return this.label7.Width;
			}
			set
			{
				this.label7.Width = value;
			}
		}

		public int W8
		{
			get
			{
				return this.label8.Width;
			}
			set
			{
				this.label8.Width = value;
			}
		}

		/// <summary>
		/// Hiding label8 lets the remaining docked labels close up; parameter.bDispAddress hides
		/// the matching column in each row.
		/// </summary>
		public bool bDispAddress
		{
			get
			{
				return this.label8.Visible;
			}
			set
			{
				this.label8.Visible = value;
			}
		}

		public bool bDispMemo
		{
			get
			{
				return this.label6.Visible;
			}
			set
			{
				this.label6.Visible = value;
			}
		}

		public void setlanguage()
		{
			// Without frmdata the built-in captions stay.
			if (this.frmdata != null)
			{
				this.label1.Text = this.frmdata.menulanguage.getText("itemname_label1_Text");
				this.label2.Text = this.frmdata.menulanguage.getText("itemname_label2_Text");
				this.label3.Text = this.frmdata.menulanguage.getText("itemname_label3_Text");
				this.label4.Text = this.frmdata.menulanguage.getText("itemname_label4_Text");
				this.label5.Text = this.frmdata.menulanguage.getText("itemname_label5_Text");
				this.label6.Text = this.frmdata.menulanguage.getText("itemname_label6_Text");
				this.label7.Text = this.frmdata.menulanguage.getText("itemname_label7_Text");
				this.label8.Text = this.frmdata.menulanguage.getText("itemname_label8_Text");
			}
		}
	}
}
