/*
 * One editable row: fixed labels for number, name, preset, range, unit and memo, then a value
 * panel and a hexadecimal address box. The value is shown either in numericUpDown1 or, when
 * ValueMode is 1, as a choice from combolists, whose codes are the value times 100; dValue hides
 * that difference from callers. The combo box is refilled from combolists whenever ValueMode is
 * set or setlanguage runs, so combolists should be filled before either of these. Many properties,
 * such as cJk, dDisprate and the mark values, are only stored for callers.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Meter
{
	// one numeric or combo-box parameter row of itemTabControl (SETUP, MONITOR, CALIBRATION, SETUP-ComboBox)
	public class parameter : UserControl
	{
		/// <summary>
		/// The sixth to eighth widths go to the memo label7, the value panel1 and the address
		/// panel2, in the same order as itemname's columns.
		/// </summary>
		public parameter(int w1, int w2, int w3, int w4, int w5, int w6, int w7, int w8)
		{
			this.InitializeComponent();
			this.label1.Width = w1;
			this.label2.Width = w2;
			this.label3.Width = w3;
			this.label4.Width = w4;
			this.label5.Width = w5;
			this.label7.Width = w6;
			this.panel1.Width = w7;
			this.panel2.Width = w8;
		}

		public frmData frmdata;

		public Label label1;

		public Label label2;

		public Label label3;

		public Label label4;

		public Label label5;

		public Label label6;

		public Label label7;

		private Panel panel1;

		public NumericUpDown numericUpDown1;

		public ComboBox comboBox1;

		public Button button1;

		private Panel panel2;

		public NumericUpDown numericUpDown2;

		private Container components;

		/// <summary>
		/// Each entry must be a combolist, because setcombo and selectcombo cast every item to that
		/// type.
		/// </summary>
		public ArrayList combolists = new ArrayList();

		private int iaddress;

		private int ipoint;

		private int icombodataid;

		private int ivaluemode;

		private long ivalueold;

		private decimal dvalue;

		private decimal dprevalue;

		private decimal ddisprate;

		private decimal dopenvalue;

		private bool bdispcode;

		private bool lbDispMemo;

		private bool lbTotal;

		private string lcCode;

		private string lcLen;

		private string lcJk;

		private string lcSubItem;

		private string lcGroup;

		private object lobMarkValue;

		private object loiMarkValue;

		private object loReadonly;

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
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.label4 = new Label();
			this.label5 = new Label();
			this.label7 = new Label();
			this.panel1 = new Panel();
			this.numericUpDown1 = new NumericUpDown();
			this.label6 = new Label();
			this.comboBox1 = new ComboBox();
			this.button1 = new Button();
			this.panel2 = new Panel();
			this.numericUpDown2 = new NumericUpDown();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			((ISupportInitialize)this.numericUpDown1).BeginInit();
			((ISupportInitialize)this.numericUpDown2).BeginInit();
			base.SuspendLayout();
			this.label1.BorderStyle = BorderStyle.FixedSingle;
			this.label1.Dock = DockStyle.Left;
			this.label1.ForeColor = Color.Navy;
			this.label1.Location = new Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new Size(56, 30);
			this.label1.TabIndex = 1;
			this.label1.TextAlign = ContentAlignment.MiddleCenter;
			this.label2.BorderStyle = BorderStyle.FixedSingle;
			this.label2.Dock = DockStyle.Left;
			this.label2.ForeColor = Color.Navy;
			this.label2.Location = new Point(56, 0);
			this.label2.Name = "label2";
			this.label2.Size = new Size(158, 30);
			this.label2.TabIndex = 2;
			this.label2.Text = "项目名称";
			this.label2.TextAlign = ContentAlignment.MiddleLeft;
			this.label3.BorderStyle = BorderStyle.FixedSingle;
			this.label3.Dock = DockStyle.Left;
			this.label3.Location = new Point(214, 0);
			this.label3.Name = "label3";
			this.label3.Size = new Size(70, 30);
			this.label3.TabIndex = 3;
			this.label3.TextAlign = ContentAlignment.MiddleCenter;
			this.label4.BorderStyle = BorderStyle.FixedSingle;
			this.label4.Dock = DockStyle.Left;
			this.label4.Location = new Point(284, 0);
			this.label4.Name = "label4";
			this.label4.Size = new Size(100, 30);
			this.label4.TabIndex = 4;
			this.label4.TextAlign = ContentAlignment.MiddleCenter;
			this.label5.BorderStyle = BorderStyle.FixedSingle;
			this.label5.Dock = DockStyle.Left;
			this.label5.Location = new Point(384, 0);
			this.label5.Name = "label5";
			this.label5.Size = new Size(70, 30);
			this.label5.TabIndex = 5;
			this.label5.TextAlign = ContentAlignment.MiddleCenter;
			this.label7.BorderStyle = BorderStyle.FixedSingle;
			this.label7.Dock = DockStyle.Left;
			this.label7.Location = new Point(454, 0);
			this.label7.Name = "label7";
			this.label7.Size = new Size(88, 30);
			this.label7.TabIndex = 6;
			this.label7.TextAlign = ContentAlignment.MiddleLeft;
			this.panel1.BorderStyle = BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.numericUpDown1);
			this.panel1.Controls.Add(this.comboBox1);
			this.panel1.Controls.Add(this.label6);
			this.panel1.Controls.Add(this.button1);
			this.panel1.Dock = DockStyle.Left;
			this.panel1.Location = new Point(542, 0);
			this.panel1.Name = "panel1";
			this.panel1.Padding = new Padding(5, 3, 5, 1);
			this.panel1.Size = new Size(118, 30);
			this.panel1.TabIndex = 7;
			this.numericUpDown1.Dock = DockStyle.Fill;
			this.numericUpDown1.Location = new Point(5, 3);
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new Size(79, 21);
			this.numericUpDown1.TabIndex = 0;
			this.numericUpDown1.TextAlign = HorizontalAlignment.Center;
			this.comboBox1.Dock = DockStyle.Fill;
			this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox1.Location = new Point(5, 3);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new Size(79, 21);
			this.comboBox1.TabIndex = 1;
			this.comboBox1.Visible = false;
			this.comboBox1.SelectedIndexChanged += this.comboBox1_SelectedIndexChanged;
			this.label6.Dock = DockStyle.Fill;
			this.label6.ForeColor = Color.Blue;
			this.label6.Location = new Point(5, 3);
			this.label6.Name = "label6";
			this.label6.Size = new Size(79, 24);
			this.label6.TabIndex = 2;
			this.label6.TextAlign = ContentAlignment.MiddleLeft;
			this.label6.Visible = false;
			this.button1.BackColor = Color.Transparent;
			this.button1.Dock = DockStyle.Right;
			this.button1.Enabled = false;
			this.button1.ForeColor = Color.Blue;
			this.button1.ImageAlign = ContentAlignment.MiddleLeft;
			this.button1.Location = new Point(84, 3);
			this.button1.Name = "button1";
			this.button1.Size = new Size(27, 24);
			this.button1.TabIndex = 3;
			this.button1.UseVisualStyleBackColor = false;
			this.panel2.BorderStyle = BorderStyle.FixedSingle;
			this.panel2.Controls.Add(this.numericUpDown2);
			this.panel2.Dock = DockStyle.Left;
			this.panel2.Location = new Point(660, 0);
			this.panel2.Name = "panel2";
			this.panel2.Padding = new Padding(0, 2, 0, 0);
			this.panel2.Size = new Size(88, 30);
			this.panel2.TabIndex = 8;
			this.numericUpDown2.Hexadecimal = true;
			this.numericUpDown2.Location = new Point(12, 2);
			this.numericUpDown2.Maximum = new decimal(new int[]
			{
				65535,
				0,
				0,
				0
			});
			this.numericUpDown2.Name = "numericUpDown2";
			this.numericUpDown2.Size = new Size(59, 21);
			this.numericUpDown2.TabIndex = 0;
			this.numericUpDown2.TextAlign = HorizontalAlignment.Center;
			base.Controls.Add(this.panel2);
			base.Controls.Add(this.panel1);
			base.Controls.Add(this.label7);
			base.Controls.Add(this.label5);
			base.Controls.Add(this.label4);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.label1);
			base.Name = "parameter";
			base.Size = new Size(930, 30);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			((ISupportInitialize)this.numericUpDown1).EndInit();
			((ISupportInitialize)this.numericUpDown2).EndInit();
			base.ResumeLayout(false);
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

		public string Text3
		{
			get
			{
				return this.label3.Text;
			}
			set
			{
				this.label3.Text = value;
			}
		}

		public string Text4
		{
			get
			{
				return this.label4.Text;
			}
			set
			{
				this.label4.Text = value;
			}
		}

		public string Text5
		{
			get
			{
				return this.label5.Text;
			}
			set
			{
				this.label5.Text = value;
			}
		}

		public string Text6
		{
			get
			{
				return this.label7.Text;
			}
			set
			{
				this.label7.Text = value;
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

		public string cSubItem
		{
			get
			{
				return this.lcSubItem;
			}
			set
			{
				this.lcSubItem = value;
			}
		}

		public string cGroup
		{
			get
			{
				return this.lcGroup;
			}
			set
			{
				this.lcGroup = value;
			}
		}

		public string cLen
		{
			get
			{
				return this.lcLen;
			}
			set
			{
				// Pads to two characters, e.g. "5" becomes "05"; longer strings are kept as they
				// are, and null throws.
				this.lcLen = value.PadLeft(2, '0');
			}
		}

		public bool bDispCode
		{
			get
			{
				return this.bdispcode;
			}
			set
			{
				this.bdispcode = value;
				// Turning this off clears label1, but turning it back on does not restore the
				// text.
				if (!value)
				{
					this.label1.Text = "";
				}
			}
		}

		public bool bEditAddress
		{
			set
			{
				this.numericUpDown2.Enabled = value;
				this.numericUpDown2.ReadOnly = !value;
			}
		}

		public bool bDispAddress
		{
			get
			{
				return this.panel2.Visible;
			}
			set
			{
				this.panel2.Visible = value;
			}
		}

		public bool bDispMemo
		{
			get
			{
				return this.lbDispMemo;
			}
			set
			{
				this.lbDispMemo = value;
				this.label7.Visible = value;
			}
		}

		public bool bSET
		{
			get
			{
				return this.button1.Enabled;
			}
			set
			{
				this.button1.Enabled = value;
				// Turns editing on or off for the value box, button and combo box together.
				this.numericUpDown1.ReadOnly = !value;
				this.comboBox1.Enabled = value;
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

		public int iAddress
		{
			get
			{
				return this.iaddress;
			}
			set
			{
				this.iaddress = value;
				// numericUpDown2 accepts only 0..65535, so an address outside that range throws.
				this.numericUpDown2.Value = Convert.ToDecimal(value);
			}
		}

		// decimal places of the value
		public int iPoint
		{
			get
			{
				return this.ipoint;
			}
			set
			{
				this.ipoint = value;
				this.numericUpDown1.DecimalPlaces = value;
				// For example, iPoint 2 gives two decimal places and steps of 0.01.
				this.numericUpDown1.Increment = (decimal)(1.0 / Math.Pow(10, value));
			}
		}

		public int iComboDataId
		{
			get
			{
				return this.icombodataid;
			}
			set
			{
				this.icombodataid = value;
			}
		}

		// 1 = the value is chosen from combolists
		public int ValueMode
		{
			get
			{
				return this.ivaluemode;
			}
			set
			{
				this.ivaluemode = value;
				// Mode 1 swaps the number box for label6 and refills the combo box from
				// combolists.
				this.numericUpDown1.Visible = value != 1;
				this.label6.Visible = value == 1;
				this.setcombo();
			}
		}

		public long iValueOld
		{
			get
			{
				return this.ivalueold;
			}
			set
			{
				this.ivalueold = value;
			}
		}

		public decimal dDisprate
		{
			get
			{
				return this.ddisprate;
			}
			set
			{
				this.ddisprate = value;
			}
		}

		public decimal dOpenValue
		{
			get
			{
				return this.dopenvalue;
			}
			set
			{
				this.dopenvalue = value;
			}
		}

		public decimal dUndMax
		{
			get
			{
				return this.numericUpDown1.Maximum;
			}
			set
			{
				this.numericUpDown1.Maximum = value;
			}
		}

		public decimal dUndMin
		{
			get
			{
				return this.numericUpDown1.Minimum;
			}
			set
			{
				this.numericUpDown1.Minimum = value;
			}
		}

		public decimal dPreValue
		{
			get
			{
				return this.dprevalue;
			}
			set
			{
				this.dprevalue = value;
			}
		}

		// the value shown and edited in the row; a combo list code is the value * 100
		public decimal dValue
		{
			get
			{
				if (this.ivaluemode == 1)
				{
					combolist item = this.comboBox1.SelectedItem as combolist;
					if (item != null)
					{
						// A ListCode of "150" reads back as 1.5; with nothing selected, the last
						// value set is returned.
						return Convert.ToDecimal(item.ListCode) / 100;
					}
					return this.dvalue;
				}
				return this.numericUpDown1.Value;
			}
			set
			{
				// The raw value is kept in dvalue even when the box has to clamp it: with range
				// 0..100, setting 120 shows 100 on grey while dvalue stays 120.
				this.dvalue = value;
				if (value < this.numericUpDown1.Minimum)
				{
					this.numericUpDown1.Value = this.numericUpDown1.Minimum;
					this.numericUpDown1.BackColor = Color.Gray;
				}
				else if (value > this.numericUpDown1.Maximum)
				{
					this.numericUpDown1.Value = this.numericUpDown1.Maximum;
					this.numericUpDown1.BackColor = Color.Gray;
				}
				else
				{
					this.numericUpDown1.Value = value;
					this.numericUpDown1.BackColor = Color.White;
				}
				if (this.ivaluemode == 1)
				{
					this.selectcombo();
				}
			}
		}

		public object obMarkValue
		{
			get
			{
				return this.lobMarkValue;
			}
			set
			{
				this.lobMarkValue = value;
			}
		}

		public object oiMarkValue
		{
			get
			{
				return this.loiMarkValue;
			}
			set
			{
				this.loiMarkValue = value;
			}
		}

		public object oReadonly
		{
			get
			{
				return this.loReadonly;
			}
			set
			{
				this.loReadonly = value;
			}
		}

		/// <summary>
		/// Only empties the list; the combo box keeps its items until setcombo runs, through
		/// ValueMode or setlanguage.
		/// </summary>
		public void setlists()
		{
			this.combolists.Clear();
		}

		public void setdefault()
		{
			// Goes through the dValue setter, so the preset is clamped and the combo box
			// reselected like any other value.
			this.dValue = this.dprevalue;
		}

		public void setlanguage()
		{
			if (this.frmdata != null)
			{
				this.label2.Text = this.frmdata.menulanguage.getTypeText("dtAdr_" + this.cCode);
				this.label7.Text = this.frmdata.menulanguage.getTypeText("dtAdr_Note_" + this.cCode);
			}
			if (this.ivaluemode == 1)
			{
				this.setcombo();
			}
		}

		private void setcombo()
		{
			this.comboBox1.Items.Clear();
			this.comboBox1.DisplayMember = "Text";
			foreach (combolist item in this.combolists)
			{
				this.comboBox1.Items.Add(item);
			}
			this.selectcombo();
		}

		private void selectcombo()
		{
			// The value is scaled by 100 and truncated to find its code, e.g. 1.5 and 1.505 both
			// give "150".
			string lccode = Convert.ToString((int)(this.dvalue * 100));
			this.comboBox1.SelectedIndex = -1;
			// label6 shows the raw number until a match is selected; the loop does not stop at the
			// first match, so with duplicate codes the last one wins.
			this.label6.Text = this.dvalue.ToString();
			for (int i = 0; i < this.comboBox1.Items.Count; i++)
			{
				if (((combolist)this.comboBox1.Items[i]).ListCode.Equals(lccode))
				{
					// Setting SelectedIndex raises SelectedIndexChanged, which replaces label6's
					// text with the item's Text.
					this.comboBox1.SelectedIndex = i;
				}
			}
		}

		private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The reset to -1 in selectcombo also raises this event, so a null selection must be
			// ignored.
			if (this.comboBox1.SelectedItem != null)
			{
				this.label6.Text = ((combolist)this.comboBox1.SelectedItem).Text;
			}
		}
	}
}
