/*
 * A WinForms user control shows one gauge reading with two adjustable alarm thresholds, driven by
 * rows in the dsSys1 tables. Setting cLanguage runs setlanguage, which calls setpb and setmeter to
 * look up the meter row and its address rows by the key (controller type, code). Those calls cache
 * the value range and address codes and size the two spinners. readdata then re-reads the live
 * values into the text box, spinners and olMeter and redraws once if anything changed.
 * controller_type, cMeterId, dsSys1 and frmdata must all be set before cLanguage, because every
 * lookup uses them.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

namespace Meter
{
	public class gbOl : UserControl
	{
		public dsSys dsSys1;
		public frmData frmdata;
		private System.ComponentModel.Container components;
		public NumericUpDown numericUpDown4;
		public NumericUpDown numericUpDown3;
		public Label label4;
		public Label label3;
		public Label lblUnit;
		public TextBox textBox1;
		public olMeter oMeter1;
		public GroupBox groupBox1;

		/// <summary>
		/// Per-language label texts; only lcGbLabel3, lcGbLabel4 and lcTextCn are ever filled or
		/// read here.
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
		/// Valid display range and open-circuit marker for the live value, filled by setmeter case
		/// 0; 99999 stands in when the row gives zero or null.
		/// </summary>
		private decimal ldMax;
		private decimal ldMin;
		private decimal ldInval;
		private string lccontroller_type;
		private string lcLanguage;
		private string lcMeterId;
		private string lcMeterType;
		/// <summary>
		/// Address codes, the second key part for dtAdr lookups in readdata: lcValue is the live
		/// value, lcAlarm3 and lcAlarm4 the two thresholds.
		/// </summary>
		private string lcValue;
		private string lcAlarm1;
		private string lcAlarm2;
		private string lcAlarm3;
		private string lcAlarm4;
		private int liDecimalPlaces;

		/// <summary>
		/// If InitializeComponent throws, the partly built control is disposed before the exception
		/// is rethrown.
		/// </summary>
		public gbOl()
		{
			try
			{
				InitializeComponent();
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}

		private void DisposeComponents()
		{
			if (components != null)
			{
				components.Dispose();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					DisposeComponents();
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

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(gbOl));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.numericUpDown4 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown3 = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.lblUnit = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.oMeter1 = new olMeter();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.oMeter1)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.groupBox1.Controls.Add(this.numericUpDown4);
			this.groupBox1.Controls.Add(this.numericUpDown3);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.lblUnit);
			this.groupBox1.Controls.Add(this.textBox1);
			this.groupBox1.Controls.Add(this.oMeter1);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox1.Location = new System.Drawing.Point(0, 1);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(121, 179);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "油量";
			// 
			// numericUpDown4
			// 
			this.numericUpDown4.Location = new System.Drawing.Point(120, 110);
			this.numericUpDown4.Name = "numericUpDown4";
			this.numericUpDown4.Size = new System.Drawing.Size(52, 21);
			this.numericUpDown4.TabIndex = 12;
			this.numericUpDown4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numericUpDown4.Visible = false;
			this.numericUpDown4.ValueChanged += new System.EventHandler(this.numericUpDown3_ValueChanged);
			// 
			// numericUpDown3
			// 
			this.numericUpDown3.Location = new System.Drawing.Point(119, 54);
			this.numericUpDown3.Name = "numericUpDown3";
			this.numericUpDown3.Size = new System.Drawing.Size(52, 21);
			this.numericUpDown3.TabIndex = 11;
			this.numericUpDown3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numericUpDown3.Visible = false;
			this.numericUpDown3.ValueChanged += new System.EventHandler(this.numericUpDown3_ValueChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(112, 88);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(66, 14);
			this.label4.TabIndex = 10;
			this.label4.Text = "油位低故障";
			this.label4.Visible = false;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(112, 32);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(66, 14);
			this.label3.TabIndex = 9;
			this.label3.Text = "油位低预警";
			this.label3.Visible = false;
			// 
			// lblUnit
			// 
			this.lblUnit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblUnit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
			this.lblUnit.Location = new System.Drawing.Point(96, 150);
			this.lblUnit.Name = "lblUnit";
			this.lblUnit.Size = new System.Drawing.Size(32, 16);
			this.lblUnit.TabIndex = 8;
			this.lblUnit.Text = "%";
			// 
			// textBox1
			// 
			this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.textBox1.Location = new System.Drawing.Point(8, 145);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(76, 20);
			this.textBox1.TabIndex = 7;
			this.textBox1.Text = "50";
			this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			// 
			// oMeter1
			// 
			this.oMeter1.AlarmMin = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.oMeter1.Highlight = true;
			this.oMeter1.Image = ((System.Drawing.Image)(resources.GetObject("oMeter1.Image")));
			this.oMeter1.Location = new System.Drawing.Point(3, 21);
			this.oMeter1.Name = "oMeter1";
			this.oMeter1.pAlarmMin = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.oMeter1.Size = new System.Drawing.Size(112, 112);
			this.oMeter1.TabIndex = 0;
			this.oMeter1.TabStop = false;
			this.oMeter1.Value = "50";
			this.oMeter1.Click += new System.EventHandler(this.oMeter1_Click);
			// 
			// gbOl
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.Controls.Add(this.groupBox1);
			this.ForeColor = System.Drawing.Color.Black;
			this.Name = "gbOl";
			this.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.Size = new System.Drawing.Size(121, 180);
			this.Load += new System.EventHandler(this.gbOl_Load);
			this.Resize += new System.EventHandler(this.gbOl_Resize);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.oMeter1)).EndInit();
			this.ResumeLayout(false);

		}

		public string controller_type
		{
			set{
				lccontroller_type = value;
			}
		}

		public string cMeterId
		{
			get{
				return lcMeterId;
			}
			set{
				lcMeterId = value;
			}
		}

		public string cMeterType
		{
			get
			{
				return lcMeterType;
			}
		}

		/// <summary>
		/// The two colour schemes keep the value box readable on either meter style, with the
		/// threshold spinners coloured differently from each other when highlighted.
		/// </summary>
		public bool Highlight
		{
			get{
				return oMeter1.Highlight;
			}
			set{
				oMeter1.Highlight = value;
				if (value == true){
					textBox1.BackColor = Color.Blue;
					textBox1.ForeColor = Color.White;
					numericUpDown3.BackColor = Color.White;
					numericUpDown4.BackColor = Color.White;
					numericUpDown3.ForeColor = Color.FromArgb(192,192,0);
					numericUpDown4.ForeColor = Color.Magenta;
				}
				else{
					textBox1.BackColor = Color.Black;
					textBox1.ForeColor = Color.White;
					numericUpDown3.BackColor = Color.Black;
					numericUpDown4.BackColor = Color.Black;
					numericUpDown3.ForeColor = Color.White;
					numericUpDown4.ForeColor = Color.White;
				}
			}
		}

		public string cLanguage
		{
			set{
				lcLanguage = value;
				setlanguage();

			}
		}

		/// <summary>
		/// Enabled and ReadOnly are switched together so a disabled spinner also rejects typed
		/// input.
		/// </summary>
		public bool Edit
		{
			set{
				numericUpDown3.Enabled = value;
				numericUpDown3.ReadOnly = !value;
				numericUpDown4.Enabled = value;
				numericUpDown4.ReadOnly = !value;
			}
		}

		
		/// <summary>
		/// Copies the spinner values into the meter's two threshold markers, replacing the designer
		/// values of 20 and 10.
		/// </summary>
		private void gbOl_Load(object sender, EventArgs e)
		{
			decimal ld = numericUpDown3.Value;
			oMeter1.pAlarmMin = ld;
			ld = numericUpDown4.Value;
			oMeter1.AlarmMin = ld;
			this.ForeColor = Color.Black;
		}
		void textBox1_TextChanged(object sender, EventArgs e)
		{
			oMeter1.Refresh();
		}

		/// <summary>
		/// Both spinners are wired here, so either threshold change redraws the meter.
		/// </summary>
		void numericUpDown3_ValueChanged(object sender, EventArgs e)
		{
			oMeter1.Refresh();
		}

	
		/// <summary>
		/// Looks up the meter row by (controller type, meter id) and does nothing if it is absent.
		/// If cAlarm3 yields an empty code, cAlarm1 is used as the first threshold instead.
		/// lcAlarm3 is cleared first so that Trim never sees null.
		/// </summary>
		private void setpb(string cmeterid){

			object[] lookupKeys = new object[] {lccontroller_type,cmeterid};
			DataRow lrow = dsSys1.dtMeter.Rows.Find(lookupKeys);
			if (lrow != null){
				lcTextCn = frmdata.menulanguage.getTypeText("dtMeter_"+cmeterid);
				if (lrow["cMeterType"] != null){
					lcMeterType = Convert.ToString(lrow["cMeterType"]);
				}
				else{
					lcMeterType = "";
				}
				if (lrow["cValue"] != null){
					string ls = Convert.ToString(lrow["cValue"]);
					lcValue = ls;
					setmeter(ls,0);
				}
				lcAlarm3 = "";
				if (lrow["cAlarm3"] != null){
					string ls = Convert.ToString(lrow["cAlarm3"]);
					lcAlarm3 = ls;
					setmeter(ls,3);
				}
				if (lrow["cAlarm1"] != null){
					if (lcAlarm3.Trim().Length == 0){
						string ls = Convert.ToString(lrow["cAlarm1"]);
						lcAlarm3 = ls;
						setmeter(ls,3);
					}
				}

				if (lrow["cAlarm4"] != null){
					string ls = Convert.ToString(lrow["cAlarm4"]);
					lcAlarm4 = ls;
					setmeter(ls,4);
				}
				
			}
		}

		/// <summary>
		/// Reads one dtAdr row and applies it according to n: 0 sets the live value's range, 3 or 4
		/// sets up the matching spinner. An unknown code leaves everything unchanged.
		/// </summary>
		private void setmeter(string lcCode,int n){
			int ldCode = 0;
			int ldCode1 = 99999;
			object[] lookupKeys = new object[] {lccontroller_type,lcCode};
			DataRow lcrow = dsSys1.dtAdr.Rows.Find(lookupKeys);
			if (lcrow != null){
				switch(n){
					// Zero or null dMax and dInvalidation become 99999, so a row with dMax 0
					// accepts every value from dMin upward. A null dMin becomes 0.
					case 0:
						if (lcrow["dMax"] != System.DBNull.Value){
							if (Convert.ToDecimal(lcrow["dMax"])!=ldCode){
								ldMax = Convert.ToDecimal(lcrow["dMax"]);
							}
							else{
								ldMax = ldCode1;
							}
						}
						else{
							ldMax = ldCode1;
						}

						if (lcrow["dMin"] != System.DBNull.Value){
							ldMin = Convert.ToDecimal(lcrow["dMin"]);
						}
						else{
							ldMin = ldCode;
						}

						if (lcrow["dInvalidation"] != System.DBNull.Value){
							if (Convert.ToDecimal(lcrow["dInvalidation"])!=ldCode){
								ldInval = Convert.ToDecimal(lcrow["dInvalidation"]);
							}
							else{
								ldInval = ldCode1;
							}
						}
						else{
							ldInval = ldCode1;
						}
						if (lcrow["iPoint"] != System.DBNull.Value){
							liDecimalPlaces = Convert.ToInt32(lcrow["iPoint"]);
						}
					break;
						
					// A zero dMax keeps the spinner's current Maximum. Increment follows iPoint:
					// for example, iPoint 2 gives 1/10^2 = 0.01.
					case 3:
						lcGbLabel3 = frmdata.menulanguage.getTypeText("dtAdr_"+ lcCode);
						if (lcrow["dMax"] != System.DBNull.Value){
							if (Convert.ToDecimal(lcrow["dMax"])!=ldCode){
								numericUpDown3.Maximum = Convert.ToDecimal(lcrow["dMax"]);
							}
						}
						if (lcrow["dMin"] != System.DBNull.Value){
							numericUpDown3.Minimum = Convert.ToDecimal(lcrow["dMin"]);
						}
						if (lcrow["iPoint"] != System.DBNull.Value){
							int ln = Convert.ToInt32(lcrow["iPoint"]);
							numericUpDown3.DecimalPlaces = ln;
							numericUpDown3.Increment = (decimal)(1.0 / (Math.Pow(10, ln)));
						}

						break;
					case 4:
						lcGbLabel4 = frmdata.menulanguage.getTypeText("dtAdr_"+ lcCode);
						if (lcrow["dMax"] != System.DBNull.Value){
							if (Convert.ToDecimal(lcrow["dMax"])!=ldCode){
								numericUpDown4.Maximum = Convert.ToDecimal(lcrow["dMax"]);
							}
						}
						if (lcrow["dMin"] != System.DBNull.Value){
							numericUpDown4.Minimum = Convert.ToDecimal(lcrow["dMin"]);
						}
						if (lcrow["iPoint"] != System.DBNull.Value){
							int ln = Convert.ToInt32(lcrow["iPoint"]);
							numericUpDown4.DecimalPlaces = ln;
							numericUpDown4.Increment = (decimal)(1.0 / (Math.Pow(10, ln)));
						}
						break;

				}
			}
		}


		/// <summary>
		/// Meant for repeated calls; the meter is redrawn only when its value or a threshold
		/// actually changed. lookupKeys is reused, with only the code part swapped per lookup.
		/// </summary>
		public void readdata(){
			object[] lookupKeys = new object[] {lccontroller_type,lcValue};
			DataRow lcrow = dsSys1.dtAdr.Rows.Find(lookupKeys);
			bool lbReset = false;
			if (lcrow != null){
				if (lcrow["dValue"] != System.DBNull.Value){
					decimal ln = Convert.ToDecimal(lcrow["dValue"]);
					string ls = ln.ToString();
					textBox1.BackColor = Color.Blue;
					textBox1.ForeColor = Color.White;
					// With the range 0..100, a reading of 120 shows "---" on gray. A reading equal
					// to ldInval shows "OPEN" instead and keeps whichever background was set.
					if ((ln < ldMin)||(ln > ldMax)){
						ls = "---";
						textBox1.BackColor = Color.Gray;
					}
					if (ln == ldInval){
						ls = "OPEN";
					}
					textBox1.Text = ls;
						
					
					if (!(oMeter1.Value.Equals(ls))){
						oMeter1.Value = ls;
						lbReset = true;
					}
				}
			}

			lookupKeys[1] = lcAlarm3;
			lcrow = dsSys1.dtAdr.Rows.Find(lookupKeys);
			if (lcrow != null){
				if (lcrow["dValue"] != System.DBNull.Value){
					decimal ln = Convert.ToDecimal(lcrow["dValue"]);
					// A stored threshold outside the spinner's range is clamped to the nearest
					// bound and greyed. Without the clamp, setting Value would throw.
					if (ln < numericUpDown3.Minimum){
						decimal ld = numericUpDown3.Minimum;
						numericUpDown3.Value = ld;
						numericUpDown3.BackColor = Color.Gray;
					}
					else{
						if (ln > numericUpDown3.Maximum){
							decimal ld = numericUpDown3.Maximum;
							numericUpDown3.Value = ld;
							numericUpDown3.BackColor = Color.Gray;
						}
						else{
							numericUpDown3.Value = ln;
							numericUpDown3.BackColor = Color.White;
						}
					}
					decimal ls = numericUpDown3.Value;
					if (oMeter1.pAlarmMin != ls){
						ls =  numericUpDown3.Value;
						oMeter1.pAlarmMin = ls;
						lbReset = true;
					}

				}
			}

			// Same clamping as the first threshold, feeding the meter's AlarmMin marker instead of
			// pAlarmMin.
			lookupKeys[1] = lcAlarm4;
			lcrow = dsSys1.dtAdr.Rows.Find(lookupKeys);
			if (lcrow != null){
				if (lcrow["dValue"] != System.DBNull.Value){
					decimal ln = Convert.ToDecimal(lcrow["dValue"]);
					if (ln < numericUpDown4.Minimum){
						decimal ld = numericUpDown4.Minimum;
						numericUpDown4.Value = ld;
						numericUpDown4.BackColor = Color.Gray;
					}
					else{
						if (ln > numericUpDown4.Maximum){
							decimal ld = numericUpDown4.Maximum;
							numericUpDown4.Value = ld;
							numericUpDown4.BackColor = Color.Gray;
						}
						else{
							numericUpDown4.Value = ln;
							numericUpDown4.BackColor = Color.White;
						}
					}
					decimal ls = numericUpDown4.Value;
					if (oMeter1.AlarmMin != ls){
						ls =  numericUpDown4.Value;
						oMeter1.AlarmMin = ls;
						lbReset = true;
					}

				}
			}
			
			if (lbReset == true){
				oMeter1.Refresh();
			}
		}


		
		/// <summary>
		/// Above 190 px of height, the value box and unit label move down 10 px to clear the
		/// enlarged meter.
		/// </summary>
		private void gbOl_Resize(object sender, EventArgs e)
		{
			if (this.Height > 190){
				textBox1.Location = new Point(8,155);
				lblUnit.Location = new Point(96,160);
			}
			else{
				textBox1.Location = new Point(8,145);
				lblUnit.Location = new Point(96,150);
			}
		}
		
		/// <summary>
		/// Re-reads all ranges and labels, so a language change also refreshes the spinner limits.
		/// </summary>
		public void setlanguage()
		{
			setpb(lcMeterId);
			label3.Text = lcGbLabel3;
			label4.Text = lcGbLabel4;
			groupBox1.Text = lcTextCn;

		}

		
		/// <summary>
		/// Maximum, Minimum and DecimalPlaces are copied before Value so the dialog's spinners
		/// accept it without a range exception. Values come back only on OK, and their ValueChanged
		/// handlers redraw the meter as well.
		/// </summary>
		void oMeter1_Click(object sender, EventArgs e)
		{
			csOl frm = new csOl();
			frm.label3.Text = lcGbLabel3;
			frm.label4.Text = lcGbLabel4;
			frm.numericUpDown3.DecimalPlaces = numericUpDown3.DecimalPlaces;
			frm.numericUpDown3.Increment = numericUpDown3.Increment;
			frm.numericUpDown3.Maximum = numericUpDown3.Maximum;
			frm.numericUpDown3.Minimum = numericUpDown3.Minimum;
			frm.numericUpDown3.Value = numericUpDown3.Value;
			frm.numericUpDown3.BackColor = numericUpDown3.BackColor;
			frm.numericUpDown3.ForeColor = numericUpDown3.ForeColor;

			frm.numericUpDown4.DecimalPlaces = numericUpDown4.DecimalPlaces;
			frm.numericUpDown4.Increment = numericUpDown4.Increment;
			frm.numericUpDown4.Maximum = numericUpDown4.Maximum;
			frm.numericUpDown4.Minimum = numericUpDown4.Minimum;
			frm.numericUpDown4.Value = numericUpDown4.Value;
			frm.numericUpDown4.BackColor = numericUpDown4.BackColor;
			frm.numericUpDown4.ForeColor = numericUpDown4.ForeColor;
			frm.ShowDialog();
			if (frm.DialogResult == DialogResult.OK){
				numericUpDown3.Value = frm.numericUpDown3.Value;
				numericUpDown4.Value = frm.numericUpDown4.Value;
				oMeter1.Refresh();
			}
		}
		
	}
}
