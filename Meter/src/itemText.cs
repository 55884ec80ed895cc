using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Meter
{
	// Token: 0x02000005 RID: 5
	public class itemText : UserControl
	{
		// Token: 0x06000019 RID: 25 RVA: 0x00002524 File Offset: 0x00000724
		public itemText()
		{
			// Every child control is created here. The W*, Text* and b* properties touch those
			// controls, so they cannot be used before this call.
			this.InitializeComponent();
		}

		// Token: 0x04000011 RID: 17
		public frmData frmdata;

		// Token: 0x04000012 RID: 18
		public Label label1;

		// Token: 0x04000013 RID: 19
		public Label label2;

		// Token: 0x04000014 RID: 20
		private Panel panel1;

		// Token: 0x04000015 RID: 21
		public TextBox textBox1;

		// Token: 0x04000016 RID: 22
		public Button button1;

		// Token: 0x04000017 RID: 23
		public Panel panel2;

		// Token: 0x04000018 RID: 24
		public NumericUpDown numericUpDown2;

		// Token: 0x04000019 RID: 25
		private Container components;

		// Token: 0x0400001A RID: 26
		private string ctc2;

		// Token: 0x0400001B RID: 27
		private string ctc6;

		// Token: 0x0400001C RID: 28
		private string cte2;

		// Token: 0x0400001D RID: 29
		private string cte6;

		// Token: 0x0400001E RID: 30
		private string ctb2;

		// Token: 0x0400001F RID: 31
		private string ctb6;

		// Token: 0x04000020 RID: 32
		private bool ben;

		// Token: 0x04000021 RID: 33
		private bool bset;

		// Token: 0x04000022 RID: 34
		private int iaddress;

		// Token: 0x04000023 RID: 35
		private string lcSubItem;

		// Token: 0x04000024 RID: 36
		private string lcGroup;

		// Token: 0x04000025 RID: 37
		private object loReadonly;

		// Token: 0x04000026 RID: 38
		private bool bdispcode;

		// Token: 0x04000027 RID: 39
		private bool lbDispMemo;

		// Token: 0x04000028 RID: 40
		private string lcCode;

		// Token: 0x04000029 RID: 41
		private string lcLen;

		// Token: 0x0400002A RID: 42
		private string lcJk;

		// Token: 0x0400002B RID: 43
		private string lccontroller_type;

		// Token: 0x0400002C RID: 44
		private int ivalue;

		// Token: 0x0400002D RID: 45
		private decimal dvalue;

		// Token: 0x0400002E RID: 46
		private decimal ddisprate;

		// Token: 0x0400002F RID: 47
		private string lcValue;

		// Token: 0x04000030 RID: 48
		private int liLen;

		// Token: 0x04000031 RID: 49
		private string lcEncoding;

		// Token: 0x04000032 RID: 50
		private int iValueMode;

		// Token: 0x04000033 RID: 51
		private bool lbTotal;

		// Token: 0x0600001A RID: 26 RVA: 0x00002538 File Offset: 0x00000738
		private void DisposeComponents()
		{
			// The null check allows disposal when no component container was created.
			if (this.components != null)
			{
				this.components.Dispose();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The finally block makes sure base.Dispose runs even if disposing components
				// throws.
				try
				{
					this.DisposeComponents();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				// On the finalizer path, components are left alone and only the base class is
				// disposed.
				base.Dispose(false);
			}
		}

		// Token: 0x0600001B RID: 27 RVA: 0x00002554 File Offset: 0x00000754
		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.label2 = new Label();
			this.panel1 = new Panel();
			this.textBox1 = new TextBox();
			this.button1 = new Button();
			this.panel2 = new Panel();
			this.numericUpDown2 = new NumericUpDown();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			((ISupportInitialize)this.numericUpDown2).BeginInit();
			base.SuspendLayout();
			this.label1.BorderStyle = BorderStyle.FixedSingle;
			this.label1.Dock = DockStyle.Left;
			this.label1.FlatStyle = FlatStyle.Flat;
			this.label1.ForeColor = Color.Navy;
			this.label1.Location = new Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new Size(56, 30);
			this.label1.TabIndex = 1;
			this.label1.Text = "11.11";
			this.label1.TextAlign = ContentAlignment.MiddleCenter;
			this.label2.BorderStyle = BorderStyle.FixedSingle;
			this.label2.Dock = DockStyle.Left;
			this.label2.FlatStyle = FlatStyle.Flat;
			this.label2.ForeColor = Color.Navy;
			this.label2.Location = new Point(56, 0);
			this.label2.Name = "label2";
			this.label2.Size = new Size(158, 30);
			this.label2.TabIndex = 2;
			this.label2.Text = "项目名称";
			this.label2.TextAlign = ContentAlignment.MiddleLeft;
			this.panel1.BorderStyle = BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.textBox1);
			this.panel1.Controls.Add(this.button1);
			this.panel1.Dock = DockStyle.Left;
			this.panel1.Location = new Point(214, 0);
			this.panel1.Name = "panel1";
			this.panel1.Padding = new Padding(5, 1, 5, 1);
			this.panel1.Size = new Size(442, 30);
			this.panel1.TabIndex = 8;
			this.textBox1.Dock = DockStyle.Fill;
			this.textBox1.Font = new Font("Arial", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.textBox1.Location = new Point(5, 1);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new Size(403, 24);
			this.textBox1.TabIndex = 18;
			this.button1.BackColor = Color.Transparent;
			this.button1.Dock = DockStyle.Right;
			this.button1.Enabled = false;
			this.button1.ForeColor = Color.Blue;
			this.button1.ImageAlign = ContentAlignment.MiddleLeft;
			this.button1.Location = new Point(408, 1);
			this.button1.Name = "button1";
			this.button1.Size = new Size(27, 26);
			this.button1.TabIndex = 17;
			this.button1.TextAlign = ContentAlignment.MiddleRight;
			this.button1.UseVisualStyleBackColor = false;
			this.panel2.BorderStyle = BorderStyle.FixedSingle;
			this.panel2.Controls.Add(this.numericUpDown2);
			this.panel2.Dock = DockStyle.Left;
			this.panel2.Location = new Point(656, 0);
			this.panel2.Name = "panel2";
			this.panel2.Padding = new Padding(0, 2, 0, 0);
			this.panel2.Size = new Size(89, 30);
			this.panel2.TabIndex = 9;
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
			this.numericUpDown2.Value = new decimal(new int[]
			{
				65535,
				0,
				0,
				0
			});
			this.numericUpDown2.Leave += this.nud_Leave;
			base.Controls.Add(this.panel2);
			base.Controls.Add(this.panel1);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.label1);
			base.Name = "itemText";
			base.Size = new Size(930, 30);
			base.Load += this.itemText_Load;
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			((ISupportInitialize)this.numericUpDown2).EndInit();
			base.ResumeLayout(false);
		}

		// Token: 0x1700000F RID: 15
		// (get) Token: 0x0600001C RID: 28 RVA: 0x00005498 File Offset: 0x00003698
		// (set) Token: 0x0600001D RID: 29 RVA: 0x000054BC File Offset: 0x000036BC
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

		// Token: 0x17000010 RID: 16
		// (get) Token: 0x0600001E RID: 30 RVA: 0x000054C8 File Offset: 0x000036C8
		// (set) Token: 0x0600001F RID: 31 RVA: 0x000054F0 File Offset: 0x000036F0
		public int W1
		{
			get
			{
				return this.label1.Width;
			}
			set
			{
				// label1, label2, panel1 and panel2 are all docked left in that order. Changing
				// this width shifts every control to its right.
				this.label1.Width = value;
			}
		}

		// Token: 0x17000011 RID: 17
		// (get) Token: 0x06000020 RID: 32 RVA: 0x00005500 File Offset: 0x00003700
		// (set) Token: 0x06000021 RID: 33 RVA: 0x00005528 File Offset: 0x00003728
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

		// Token: 0x17000012 RID: 18
		// (get) Token: 0x06000022 RID: 34 RVA: 0x00005538 File Offset: 0x00003738
		// (set) Token: 0x06000023 RID: 35 RVA: 0x00005560 File Offset: 0x00003760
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

		// Token: 0x17000013 RID: 19
		// (get) Token: 0x06000024 RID: 36 RVA: 0x00005570 File Offset: 0x00003770
		// (set) Token: 0x06000025 RID: 37 RVA: 0x00005598 File Offset: 0x00003798
		public int W8
		{
			get
			{
				return this.panel2.Width;
			}
			set
			{
				this.panel2.Width = value;
			}
		}

		// Token: 0x17000014 RID: 20
		// (get) Token: 0x06000026 RID: 38 RVA: 0x000055A8 File Offset: 0x000037A8
		// (set) Token: 0x06000027 RID: 39 RVA: 0x000055D0 File Offset: 0x000037D0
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

		// Token: 0x17000015 RID: 21
		// (get) Token: 0x06000028 RID: 40 RVA: 0x000055E0 File Offset: 0x000037E0
		// (set) Token: 0x06000029 RID: 41 RVA: 0x00005608 File Offset: 0x00003808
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

		// Token: 0x17000016 RID: 22
		// (get) Token: 0x0600002A RID: 42 RVA: 0x00005618 File Offset: 0x00003818
		// (set) Token: 0x0600002B RID: 43 RVA: 0x0000562C File Offset: 0x0000382C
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

		// Token: 0x17000017 RID: 23
		// (get) Token: 0x0600002C RID: 44 RVA: 0x00005638 File Offset: 0x00003838
		// (set) Token: 0x0600002D RID: 45 RVA: 0x0000564C File Offset: 0x0000384C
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

		// Token: 0x17000018 RID: 24
		// (get) Token: 0x0600002E RID: 46 RVA: 0x00005658 File Offset: 0x00003858
		// (set) Token: 0x0600002F RID: 47 RVA: 0x0000566C File Offset: 0x0000386C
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

		// Token: 0x17000019 RID: 25
		// (get) Token: 0x06000030 RID: 48 RVA: 0x00005678 File Offset: 0x00003878
		// (set) Token: 0x06000031 RID: 49 RVA: 0x000056A8 File Offset: 0x000038A8
		public bool bEN
		{
			get
			{
				return this.ben;
			}
			set
			{
				this.ben = value;
				// The label is chosen only at the moment bEN is assigned. Changing TC2 or TE2
				// later does not update label2 until bEN is set again.
				bool flag = value;
				if (flag)
				{
					// True selects TC2 and false selects TE2. Both must be set before bEN, or
					// label2 shows null text.
					this.label2.Text = this.ctc2;
				}
				else
				{
					this.label2.Text = this.cte2;
				}
			}
		}

		// Token: 0x1700001A RID: 26
		// (set) Token: 0x06000032 RID: 50 RVA: 0x000056E8 File Offset: 0x000038E8
		public string cLanguage
		{
			set
			{
				// The assigned value is not stored. The label text comes from setlanguage, which
				// looks it up by cCode.
				this.setlanguage();
			}
		}

		// Token: 0x1700001B RID: 27
		// (get) Token: 0x06000033 RID: 51 RVA: 0x000056F4 File Offset: 0x000038F4
		// (set) Token: 0x06000034 RID: 52 RVA: 0x0000571C File Offset: 0x0000391C
		public bool bSET
		{
			get
			{
				return this.button1.Enabled;
			}
			set
			{
				this.button1.Enabled = value;
				// Editing rights follow the button. The getter reads button1.Enabled, not the ben
				// or bset fields.
				this.textBox1.ReadOnly = !value;
			}
		}

		// Token: 0x1700001C RID: 28
		// (get) Token: 0x06000035 RID: 53 RVA: 0x00005740 File Offset: 0x00003940
		// (set) Token: 0x06000036 RID: 54 RVA: 0x00005764 File Offset: 0x00003964
		public int iValue
		{
			get
			{
				return this.ivalue;
			}
			set
			{
				this.ivalue = value;
				// Setting iValue also overwrites dvalue. If dValue is set before iValue, any
				// fractional part is lost.
				decimal num = Convert.ToDecimal(value);
				this.dvalue = num;
			}
		}

		// Token: 0x1700001D RID: 29
		// (get) Token: 0x06000037 RID: 55 RVA: 0x00005788 File Offset: 0x00003988
		// (set) Token: 0x06000038 RID: 56 RVA: 0x000057B0 File Offset: 0x000039B0
		public decimal dValue
		{
			get
			{
				return Convert.ToDecimal(this.dvalue);
			}
			set
			{
				this.dvalue = value;
			}
		}

		// Token: 0x1700001E RID: 30
		// (get) Token: 0x06000039 RID: 57 RVA: 0x000057C0 File Offset: 0x000039C0
		// (set) Token: 0x0600003A RID: 58 RVA: 0x000057E8 File Offset: 0x000039E8
		public string cValue
		{
			get
			{
				// The text box is the source of the value. Reading it refreshes lcValue, so
				// lcValue matches the box only after a get or set.
				string text = this.textBox1.Text;
				this.lcValue = text;
				return text;
			}
			set
			{
				this.lcValue = value;
				this.textBox1.Text = value;
			}
		}

		// Token: 0x1700001F RID: 31
		// (get) Token: 0x0600003B RID: 59 RVA: 0x00005800 File Offset: 0x00003A00
		// (set) Token: 0x0600003C RID: 60 RVA: 0x00005828 File Offset: 0x00003A28
		public int iAddress
		{
			get
			{
				return this.iaddress;
			}
			set
			{
				this.iaddress = value;
				decimal num = Convert.ToDecimal(value);
				// NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum,
				// here 0 to 65535. iaddress is assigned first, so after a throw the field holds
				// the new value while the spinner still shows the old one.
				this.numericUpDown2.Value = num;
			}
		}

		// Token: 0x17000020 RID: 32
		// (get) Token: 0x0600003D RID: 61 RVA: 0x0000584C File Offset: 0x00003A4C
		// (set) Token: 0x0600003E RID: 62 RVA: 0x00005860 File Offset: 0x00003A60
		public string cEncoding
		{
			get
			{
				return this.lcEncoding;
			}
			set
			{
				this.lcEncoding = value;
			}
		}

		// Token: 0x17000021 RID: 33
		// (get) Token: 0x0600003F RID: 63 RVA: 0x0000586C File Offset: 0x00003A6C
		// (set) Token: 0x06000040 RID: 64 RVA: 0x00005880 File Offset: 0x00003A80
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

		// Token: 0x17000022 RID: 34
		// (get) Token: 0x06000041 RID: 65 RVA: 0x0000588C File Offset: 0x00003A8C
		// (set) Token: 0x06000042 RID: 66 RVA: 0x000058A0 File Offset: 0x00003AA0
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

		// Token: 0x17000023 RID: 35
		// (get) Token: 0x06000043 RID: 67 RVA: 0x000058AC File Offset: 0x00003AAC
		public string cAddress
		{
			get
			{
				// ToString("X2") gives at least two hex digits and PadLeft then widens to four, so
				// 26 becomes "1A" and then "001A", and 4660 becomes "1234". Values above 0xFFFF
				// come out longer than four digits and are not cut.
				return this.iaddress.ToString("X2").PadLeft(4, '0');
			}
		}

		// Token: 0x17000024 RID: 36
		// (get) Token: 0x06000044 RID: 68 RVA: 0x000058E0 File Offset: 0x00003AE0
		// (set) Token: 0x06000045 RID: 69 RVA: 0x000058F4 File Offset: 0x00003AF4
		public int iLen
		{
			get
			{
				return this.liLen;
			}
			set
			{
				this.liLen = value;
			}
		}

		// Token: 0x17000025 RID: 37
		// (get) Token: 0x06000046 RID: 70 RVA: 0x00005900 File Offset: 0x00003B00
		// (set) Token: 0x06000047 RID: 71 RVA: 0x0000592C File Offset: 0x00003B2C
		public string cLen
		{
			get
			{
				return this.lcLen;
			}
			set
			{
				// Pads to at least two characters, so "5" becomes "05" and "123" stays as it is. A
				// null value throws here.
				this.lcLen = value.PadLeft(2, '0');
			}
		}

		// Token: 0x17000026 RID: 38
		// (get) Token: 0x06000048 RID: 72 RVA: 0x00005948 File Offset: 0x00003B48
		// (set) Token: 0x06000049 RID: 73 RVA: 0x0000597C File Offset: 0x00003B7C
		public bool bDispCode
		{
			get
			{
				return this.bdispcode;
			}
			set
			{
				this.bdispcode = value;
				bool flag = !value;
				// Only the false case acts. Setting true does not bring the code text back, so
				// Text1 has to be assigned again.
				if (flag)
				{
					this.label1.Text = "";
				}
			}
		}

		// Token: 0x17000027 RID: 39
		// (get) Token: 0x0600004A RID: 74 RVA: 0x000059A8 File Offset: 0x00003BA8
		// (set) Token: 0x0600004B RID: 75 RVA: 0x000059BC File Offset: 0x00003BBC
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

		// Token: 0x17000028 RID: 40
		// (get) Token: 0x0600004C RID: 76 RVA: 0x000059C8 File Offset: 0x00003BC8
		// (set) Token: 0x0600004D RID: 77 RVA: 0x000059DC File Offset: 0x00003BDC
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

		// Token: 0x17000029 RID: 41
		// (get) Token: 0x0600004E RID: 78 RVA: 0x000059E8 File Offset: 0x00003BE8
		// (set) Token: 0x0600004F RID: 79 RVA: 0x000059FC File Offset: 0x00003BFC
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

		// Token: 0x1700002A RID: 42
		// (set) Token: 0x06000050 RID: 80 RVA: 0x00005A08 File Offset: 0x00003C08
		public bool bEditAddress
		{
			set
			{
				this.numericUpDown2.Enabled = value;
				// Enabled and ReadOnly are switched together, so a disabled spinner is also
				// non-editable if it is enabled again by other means.
				this.numericUpDown2.ReadOnly = !value;
			}
		}

		// Token: 0x1700002B RID: 43
		// (get) Token: 0x06000051 RID: 81 RVA: 0x00005A34 File Offset: 0x00003C34
		// (set) Token: 0x06000052 RID: 82 RVA: 0x00005A58 File Offset: 0x00003C58
		public bool bDispAddress
		{
			get
			{
				return this.panel2.Visible;
			}
			set
			{
				// panel2 is the rightmost left-docked control, so hiding it leaves the other
				// columns in place.
				this.panel2.Visible = value;
			}
		}

		// Token: 0x1700002C RID: 44
		// (get) Token: 0x06000053 RID: 83 RVA: 0x00005A68 File Offset: 0x00003C68
		// (set) Token: 0x06000054 RID: 84 RVA: 0x00005A7C File Offset: 0x00003C7C
		public bool bDispMemo
		{
			get
			{
				return this.lbDispMemo;
			}
			set
			{
				this.lbDispMemo = value;
			}
		}

		// Token: 0x1700002D RID: 45
		// (get) Token: 0x06000055 RID: 85 RVA: 0x00005A88 File Offset: 0x00003C88
		// (set) Token: 0x06000056 RID: 86 RVA: 0x00005A9C File Offset: 0x00003C9C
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

		// Token: 0x06000057 RID: 87 RVA: 0x00005AA8 File Offset: 0x00003CA8
		private void itemText_Load(object sender, EventArgs e)
		{
		}

		// Token: 0x06000058 RID: 88 RVA: 0x00005AAC File Offset: 0x00003CAC
		public void setlanguage()
		{
			// Without frmdata this does nothing, and label2 keeps whatever text it had.
			bool flag = this.frmdata != null;
			if (flag)
			{
				// The lookup key is "dtAdr_" followed by cCode, so cCode must be assigned before
				// the language is applied.
				this.label2.Text = this.frmdata.menulanguage.getTypeText("dtAdr_" + this.cCode);
			}
		}

		// Token: 0x06000059 RID: 89 RVA: 0x00005B04 File Offset: 0x00003D04
		private void nud_Leave(object sender, EventArgs e)
		{
			NumericUpDown numericUpDown = (NumericUpDown)sender;
			decimal value = numericUpDown.Value;
		}
	}
}
