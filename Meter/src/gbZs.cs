/*
 * Shows one gauge reading with four alarm thresholds, configured from rows of dsSys1.dtMeter and
 * dsSys1.dtAdr, which are keyed by controller type plus an id or code. Setting cLanguage runs
 * setlanguage, which calls setpb to look up the meter row. setpb then calls setmeter once for the
 * value code and once per alarm code, storing display limits, spinner ranges and label texts in
 * fields. readdata later reads the live dValue of each stored code, formats the reading and clamps
 * each alarm into its spinner before passing it to oMeter1. dsSys1, frmdata and controller_type
 * must be assigned before cLanguage.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Security;

namespace Meter
{
	/// <summary>
	/// Places the gauge, the reading box with its unit label, and four threshold spinners in one
	/// docked group box; the spinners and their labels start hidden and disabled.
	/// </summary>
	public class gbZs : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Every lookup here searches this data set's dtMeter and dtAdr tables, so it must be
		/// assigned from outside before setpb, setmeter or readdata run.
		/// </summary>
		public dsSys dsSys1;
		/// <summary>
		/// Supplies menulanguage.getTypeText, which gives the group caption and the four alarm
		/// label texts.
		/// </summary>
		public frmData frmdata;
		public System.Windows.Forms.GroupBox groupBox1;
		public System.Windows.Forms.NumericUpDown numericUpDown4;
		public System.Windows.Forms.NumericUpDown numericUpDown3;
		public System.Windows.Forms.Label label4;
		public System.Windows.Forms.Label label3;
		public System.Windows.Forms.Label lblUnit;
		public System.Windows.Forms.TextBox textBox1;
		public System.Windows.Forms.NumericUpDown numericUpDown2;
		public System.Windows.Forms.NumericUpDown numericUpDown1;
		public System.Windows.Forms.Label label2;
		public System.Windows.Forms.Label label1;
		/// <summary>
		/// Draws the reading; its AlarmMax, pAlarmMax, pAlarmMin and AlarmMin take the values of
		/// numericUpDown1 to numericUpDown4, in that order.
		/// </summary>
		public zsMeter oMeter1;
		/// <summary>
		/// setmeter fills these label texts; setlanguage and oMeter1_Click read only the lcGbLabel
		/// fields.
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
		/// setmeter case 0 fills ldMax, ldMin and ldInval from the value code's dtAdr row; readdata
		/// uses them to decide whether a reading shows as a number, "---" or "OPEN".
		/// </summary>
		private decimal ldMax = 0;
		private decimal ldMin = 0;
		private decimal ldInval;
		private string lccontroller_type;
		private string lcLanguage;
		private string lcMeterId;
		private string lcMeterType;
		/// <summary>
		/// setpb stores these dtAdr codes, and readdata uses them as lookup keys, so setpb must run
		/// first.
		/// </summary>
		private string lcValue;
		private string lcAlarm1;
		private string lcAlarm2;
		private string lcAlarm3;
		private string lcAlarm4;
		/// <summary>
		/// Copied from the value row's iPoint in setmeter.
		/// </summary>
		private int liDecimalPlaces = 0;
		/// <summary>
		/// Kept so gbZs_Load can hand it to oMeter1 again after designer setup.
		/// </summary>
		private string cCompany="Torledor";

		public gbZs()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The component container is released only on a managed dispose; the base call always
			// runs.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		public void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(gbZs));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown4 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown3 = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.lblUnit = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.oMeter1 = new zsMeter();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.oMeter1)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.groupBox1.Controls.Add(this.oMeter1);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.numericUpDown2);
			this.groupBox1.Controls.Add(this.numericUpDown1);
			this.groupBox1.Controls.Add(this.numericUpDown4);
			this.groupBox1.Controls.Add(this.numericUpDown3);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.lblUnit);
			this.groupBox1.Controls.Add(this.textBox1);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox1.Location = new System.Drawing.Point(0, 1);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(119, 179);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "转速";
			// 
			// label3
			// 
			this.label3.Enabled = false;
			this.label3.Location = new System.Drawing.Point(113, 93);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(60, 14);
			this.label3.TabIndex = 3;
			this.label3.Text = "低速预警";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label3.Visible = false;
			// 
			// label1
			// 
			this.label1.Enabled = false;
			this.label1.Location = new System.Drawing.Point(113, 14);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(62, 12);
			this.label1.TabIndex = 11;
			this.label1.Text = "超速故障";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label1.Visible = false;
			// 
			// label2
			// 
			this.label2.Enabled = false;
			this.label2.Location = new System.Drawing.Point(113, 53);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(62, 14);
			this.label2.TabIndex = 12;
			this.label2.Text = "超速预警";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label2.Visible = false;
			// 
			// numericUpDown2
			// 
			this.numericUpDown2.Enabled = false;
			this.numericUpDown2.Location = new System.Drawing.Point(118, 67);
			this.numericUpDown2.Maximum = new decimal(new int[] {
																	120,
																	0,
																	0,
																	0});
			this.numericUpDown2.Name = "numericUpDown2";
			this.numericUpDown2.Size = new System.Drawing.Size(56, 20);
			this.numericUpDown2.TabIndex = 14;
			this.numericUpDown2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numericUpDown2.Visible = false;
			this.numericUpDown2.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.Enabled = false;
			this.numericUpDown1.Location = new System.Drawing.Point(118, 28);
			this.numericUpDown1.Maximum = new decimal(new int[] {
																	120,
																	0,
																	0,
																	0});
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new System.Drawing.Size(56, 20);
			this.numericUpDown1.TabIndex = 13;
			this.numericUpDown1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numericUpDown1.Visible = false;
			this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
			// 
			// numericUpDown4
			// 
			this.numericUpDown4.Enabled = false;
			this.numericUpDown4.Location = new System.Drawing.Point(118, 150);
			this.numericUpDown4.Maximum = new decimal(new int[] {
																	65535,
																	0,
																	0,
																	0});
			this.numericUpDown4.Name = "numericUpDown4";
			this.numericUpDown4.Size = new System.Drawing.Size(56, 20);
			this.numericUpDown4.TabIndex = 6;
			this.numericUpDown4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numericUpDown4.Visible = false;
			this.numericUpDown4.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
			// 
			// numericUpDown3
			// 
			this.numericUpDown3.Enabled = false;
			this.numericUpDown3.Location = new System.Drawing.Point(118, 109);
			this.numericUpDown3.Maximum = new decimal(new int[] {
																	65535,
																	0,
																	0,
																	0});
			this.numericUpDown3.Name = "numericUpDown3";
			this.numericUpDown3.Size = new System.Drawing.Size(56, 20);
			this.numericUpDown3.TabIndex = 5;
			this.numericUpDown3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numericUpDown3.Visible = false;
			this.numericUpDown3.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
			// 
			// label4
			// 
			this.label4.Enabled = false;
			this.label4.Location = new System.Drawing.Point(110, 135);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(65, 14);
			this.label4.TabIndex = 4;
			this.label4.Text = "低速故障";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label4.Visible = false;
			// 
			// lblUnit
			// 
			this.lblUnit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.lblUnit.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(192)), ((System.Byte)(0)));
			this.lblUnit.Location = new System.Drawing.Point(73, 145);
			this.lblUnit.Name = "lblUnit";
			this.lblUnit.Size = new System.Drawing.Size(43, 16);
			this.lblUnit.TabIndex = 2;
			this.lblUnit.Text = "RPM";
			this.lblUnit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBox1
			// 
			this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.textBox1.Location = new System.Drawing.Point(23, 143);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(50, 20);
			this.textBox1.TabIndex = 0;
			this.textBox1.Text = "1500";
			this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			// 
			// oMeter1
			// 
			this.oMeter1.AlarmMax = new System.Decimal(new int[] {
																	 0,
																	 0,
																	 0,
																	 0});
			this.oMeter1.AlarmMin = new System.Decimal(new int[] {
																	 0,
																	 0,
																	 0,
																	 0});
			this.oMeter1.Company = "Torledor";
			this.oMeter1.Highlight = true;
			this.oMeter1.Image = ((System.Drawing.Image)(resources.GetObject("oMeter1.Image")));
			this.oMeter1.LC = new System.Decimal(new int[] {
															   2000,
															   0,
															   0,
															   0});
			this.oMeter1.Location = new System.Drawing.Point(3, 19);
			this.oMeter1.MaxLc = new System.Decimal(new int[] {
																  2000,
																  0,
																  0,
																  0});
			this.oMeter1.MinLc = new System.Decimal(new int[] {
																  0,
																  0,
																  0,
																  0});
			this.oMeter1.Name = "oMeter1";
			this.oMeter1.pAlarmMax = new System.Decimal(new int[] {
																	  0,
																	  0,
																	  0,
																	  0});
			this.oMeter1.pAlarmMin = new System.Decimal(new int[] {
																	  0,
																	  0,
																	  0,
																	  0});
			this.oMeter1.Size = new System.Drawing.Size(112, 112);
			this.oMeter1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.oMeter1.TabIndex = 98;
			this.oMeter1.TabStop = false;
			this.oMeter1.Unit = "RPM";
			this.oMeter1.Value = "0";
			this.oMeter1.Click += new System.EventHandler(this.oMeter1_Click);
			// 
			// gbZs
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.Controls.Add(this.groupBox1);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ForeColor = System.Drawing.Color.Black;
			this.Name = "gbZs";
			this.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.Size = new System.Drawing.Size(119, 180);
			this.Load += new System.EventHandler(this.gbZs_Load);
			this.Resize += new System.EventHandler(this.gbZs_Resize);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.oMeter1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Part of every lookup key in dtMeter and dtAdr, so it must be set before cLanguage.
		/// </summary>
		[Category("自定义属性(额外属性)"), Description("控制器类型")] 
		public string controller_type
		{
			get
			{
				return lccontroller_type;
			}
			set
			{
				lccontroller_type=value;
			}
		}
		/// <summary>
		/// setlanguage uses this meter id as the dtMeter key; set it before cLanguage.
		/// </summary>
		[Category("自定义属性(额外属性)"), Description("仪表ID")] 
		public string cMeterId
		{
			get
			{
				return lcMeterId;
			}
			set
			{
				lcMeterId=value;
			}
		}
		[Category("自定义属性(额外属性)"), Description("仪表显示语言")] 
		public string cLanguage
		{
			// Write-only; any assignment, even of the same value, reloads configuration through
			// setlanguage.
			set
			{
				lcLanguage=value;
				setlanguage();
			}
		}
		[Category("自定义属性(额外属性)"), Description("工程风格")] 
		public bool Highlight
		{
			get
			{
				return oMeter1.Highlight;
			}
			// Applies the same colour scheme as setcolor, so a change to the scheme must be made
			// in both places.
			set
			{
				oMeter1.Highlight=value;
				if(value)
				{
					textBox1.BackColor=Color.Blue;
					textBox1.ForeColor=Color.White;

					numericUpDown1.BackColor=Color.White;
					numericUpDown2.BackColor=Color.White;
					numericUpDown3.BackColor=Color.White;
					numericUpDown4.BackColor=Color.White;
					numericUpDown1.ForeColor=Color.Magenta;
					numericUpDown2.ForeColor=Color.FromArgb(192,192,0);
					numericUpDown3.ForeColor=Color.FromArgb(192,192,0);
					numericUpDown4.ForeColor=Color.Magenta;
				}
				else
				{
					textBox1.BackColor=Color.Black;
					textBox1.ForeColor=Color.White;

					numericUpDown1.BackColor=Color.Black;
					numericUpDown2.BackColor=Color.Black;
					numericUpDown3.BackColor=Color.Black;
					numericUpDown4.BackColor=Color.Black;
					numericUpDown1.ForeColor=Color.White;
					numericUpDown2.ForeColor=Color.White;
					numericUpDown3.ForeColor=Color.White;
					numericUpDown4.ForeColor=Color.White;
				}
			}
		}
		/// <summary>
		/// setpb fills this from the meter row, so it stays null until cLanguage has been set.
		/// </summary>
		[Category("自定义属性(额外属性)"), Description("仪表类型")] 
		public string cMeterType
		{
			get
			{
				return lcMeterType;
			}
		}
		[Category("自定义属性(额外属性)"), Description("编辑状态")] 
		public bool Edit
		{
			// Enabled and ReadOnly always change together.
			set
			{
				numericUpDown1.Enabled=value;
				numericUpDown1.ReadOnly=!value;
				numericUpDown2.Enabled=value;
				numericUpDown2.ReadOnly=!value;
				numericUpDown3.Enabled=value;
				numericUpDown3.ReadOnly=!value;
				numericUpDown4.Enabled=value;
				numericUpDown4.ReadOnly=!value;
			}
		}
		[Category("自定义属性(额外属性)"), Description("公司名称")] 
		public string Company
		{
			// Also stored locally so that gbZs_Load can reapply it to the gauge.
			set
			{
				cCompany = value;
				oMeter1.Company=value;
			}
			get
			{
				return cCompany;
			}
		}
		/// <summary>
		/// Copies the spinners' current values into the gauge thresholds; these are the designer's
		/// zeros unless readdata or the dialog changed them first.
		/// </summary>
		private void gbZs_Load(object sender, System.EventArgs e)
		{
			decimal dMax=numericUpDown1.Value;
			oMeter1.AlarmMax=dMax;
			decimal pMax=numericUpDown2.Value;
			oMeter1.pAlarmMax=pMax;
			decimal pMin=numericUpDown3.Value;
			oMeter1.pAlarmMin=pMin;
			decimal dMin=numericUpDown4.Value;
			oMeter1.AlarmMin=dMin;
			oMeter1.Company=cCompany;
		}


		/// <summary>
		/// All four spinners share this handler, so any threshold change, including those made by
		/// readdata and the dialog, redraws the gauge.
		/// </summary>
		private void numericUpDown1_ValueChanged(object sender, System.EventArgs e)
		{
			oMeter1.Refresh();
		}

		/// <summary>
		/// Fires when readdata writes a new reading into the box.
		/// </summary>
		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{
			oMeter1.Refresh();
		}

		/// <summary>
		/// Loads configuration for one meter id: the row supplies the caption, the meter type, the
		/// gauge scale and five dtAdr codes, and each code goes to setmeter with its slot number 0
		/// to 4. A missing row leaves all fields and controls unchanged.
		/// </summary>
		private void setpb(string cmeterid)
		{
			int iMinLc=0;

			DataRow oDr;
			// Find with two key values requires dtMeter's primary key to be exactly controller
			// type and meter id.
			oDr=dsSys1.dtMeter.Rows.Find(new object[]{lccontroller_type,cmeterid});
			if(oDr!=null)
			{
                lcTextCn=frmdata.menulanguage.getTypeText("dtMeter_"+cmeterid);
				if(oDr["cMeterType"]!=null)
				{
					lcMeterType = Convert.ToString(oDr["cMeterType"]);
				}
				else
				{
					lcMeterType="";
				}

				// A scale bound of 0 counts as unset and keeps the gauge's current bound; with
				// dMaxLc 0, the MaxLc of 2000 from InitializeComponent stays.
				if(oDr["dMaxLc"]!=System.DBNull.Value)
				{
					if( Convert.ToDecimal(oDr["dMaxLc"])!= (decimal)iMinLc)
					{
						oMeter1.MaxLc= Convert.ToDecimal(oDr["dMaxLc"]);
					}
				}
				if(oDr["dMinLc"]!=System.DBNull.Value)
				{
					if( Convert.ToDecimal(oDr["dMinLc"])!=(decimal)iMinLc)
					{
						oMeter1.MinLc= Convert.ToDecimal(oDr["dMinLc"]);
					}
				}

				if(oDr["cValue"]!=null)
				{
					lcValue= Convert.ToString(oDr["cValue"]);
					// The slot number chooses what setmeter fills: 0 for the reading's limits, 1
					// to 4 for the matching spinner and label.
					setmeter(lcValue,0);
				}
				if(oDr["cAlarm1"]!=null)
				{
					lcAlarm1= Convert.ToString(oDr["cAlarm1"]);
					setmeter(lcAlarm1,1);
				}
				if(oDr["cAlarm2"]!=null)
				{
					lcAlarm2= Convert.ToString(oDr["cAlarm2"]);
					setmeter(lcAlarm2,2);
				}
				if(oDr["cAlarm3"]!=null)
				{
					lcAlarm3= Convert.ToString(oDr["cAlarm3"]);
					setmeter(lcAlarm3,3);
				}
				if(oDr["cAlarm4"]!=null)
				{
					lcAlarm4= Convert.ToString(oDr["cAlarm4"]);
					setmeter(lcAlarm4,4);
				}
			}
		}

		/// <summary>
		/// Reads the dtAdr row for one code and applies it to the part chosen by n; an unknown code
		/// or an n outside 0 to 4 changes nothing.
		/// </summary>
		private void setmeter(string lcCode,int n)
		{			
			// 0 marks an unset limit, and 99999 replaces an unset upper limit or invalid marker.
			int iMinDefine=0;
			int iMaxDefine=99999;

			DataRow oDr;
			string Text;

			oDr=dsSys1.dtAdr.Rows.Find(new object[]{lccontroller_type,lcCode});
			if(oDr!=null)
			{
				switch(n)
				{
					case 0:
						if(oDr["cUnit"]!=null)
						{
							string s = Convert.ToString(oDr["cUnit"]);
							oMeter1.Unit=s;
							lblUnit.Text=s;
						}

						// A null or zero dMax becomes 99999, so a row without an upper limit
						// accepts readings up to 99999.
						if(oDr["dMax"]!=System.DBNull.Value)
						{
							if( Convert.ToDecimal(oDr["dMax"])!=iMinDefine)
							{
								ldMax = Convert.ToDecimal(oDr["dMax"]);
							}
							else
							{
								ldMax = iMaxDefine;
							}
						}
						else
						{
							ldMax = iMaxDefine;
						}

						if(oDr["dMin"]!=System.DBNull.Value)
						{
							ldMin = Convert.ToDecimal(oDr["dMin"]);
						}
						else
						{
							ldMin = iMinDefine;
						}

						// The same rule applies to the invalid marker: null or 0 gives 99999. With
						// both defaults, a reading of exactly 99999 is in range and is then shown
						// as "OPEN".
						if(oDr["dInvalidation"]!=System.DBNull.Value)
						{
							if( Convert.ToDecimal(oDr["dInvalidation"])!=iMinDefine)
							{
								ldInval = Convert.ToDecimal(oDr["dInvalidation"]);
							}
							else
							{
								ldInval = iMaxDefine;
							}
						}
						else
						{
							ldInval = iMaxDefine;
						}

						// Without iPoint, the previous decimal count stays.
						if(oDr["iPoint"]!=System.DBNull.Value)
						{
							liDecimalPlaces =  Convert.ToInt32(oDr["iPoint"]);
						}

						break;
					// Alarm slots share one pattern: label text from menulanguage under "dtAdr_"
					// plus the code, then spinner range and precision from dMax, dMin and iPoint.
					case 1:
						Text=frmdata.menulanguage.getTypeText("dtAdr_"+lcCode);
						lcGbLabel1=Text;
						lcEnLabel1=Text;
						lcBigLabel1=Text;
						// A zero dMax keeps the spinner's current maximum, which starts at 120
						// from InitializeComponent.
						if(oDr["dMax"]!=System.DBNull.Value)
						{
							if( Convert.ToDecimal(oDr["dMax"])!=iMinDefine)
							{
								numericUpDown1.Maximum =Convert.ToDecimal(oDr["dMax"]);
							}
						}
						if(oDr["dMin"]!=System.DBNull.Value)
						{
							// When Minimum or Maximum changes, NumericUpDown pulls its Value into
							// the new range, which can fire ValueChanged and redraw the gauge.
							numericUpDown1.Minimum =Convert.ToDecimal(oDr["dMin"]);
						}
						if(oDr["iPoint"]!=System.DBNull.Value)
						{
							int k=Convert.ToInt32(oDr["iPoint"]);
							numericUpDown1.DecimalPlaces=k;
							// The step is one unit of the last shown digit: iPoint 2 gives 1 /
							// 10^2 = 0.01, and iPoint 0 gives 1.
							decimal dStep=(decimal)(1/Math.Pow(10,k));
							numericUpDown1.Increment=dStep;
						}
						break;
					// Works like slot 1 but for numericUpDown2; only the lcGbLabel2 text is
					// stored.
					case 2:
						Text=frmdata.menulanguage.getTypeText("dtAdr_"+lcCode);
						lcGbLabel2=Text;
						if(oDr["dMax"]!=System.DBNull.Value)
						{
							if( Convert.ToDecimal(oDr["dMax"])!=iMinDefine)
							{
								numericUpDown2.Maximum =Convert.ToDecimal(oDr["dMax"]);
							}
						}
						if(oDr["dMin"]!=System.DBNull.Value)
						{
							numericUpDown2.Minimum =Convert.ToDecimal(oDr["dMin"]);
						}
						if(oDr["iPoint"]!=System.DBNull.Value)
						{
							int k=Convert.ToInt32(oDr["iPoint"]);
							numericUpDown2.DecimalPlaces=k;
							decimal dStep=(decimal)(1/Math.Pow(10,k));
							numericUpDown2.Increment=dStep;
						}
						break;
					// Slot 3 drives numericUpDown3, whose designer maximum is 65535.
					case 3:
						Text=frmdata.menulanguage.getTypeText("dtAdr_"+lcCode);
						lcGbLabel3=Text;
						if(oDr["dMax"]!=System.DBNull.Value)
						{
							if( Convert.ToDecimal(oDr["dMax"])!=iMinDefine)
							{
								numericUpDown3.Maximum =Convert.ToDecimal(oDr["dMax"]);
							}
						}
						if(oDr["dMin"]!=System.DBNull.Value)
						{
							numericUpDown3.Minimum =Convert.ToDecimal(oDr["dMin"]);
						}
						if(oDr["iPoint"]!=System.DBNull.Value)
						{
							int k=Convert.ToInt32(oDr["iPoint"]);
							numericUpDown3.DecimalPlaces=k;
							decimal dStep=(decimal)(1/Math.Pow(10,k));
							numericUpDown3.Increment=dStep;
						}
						break;
					// Slot 4 drives numericUpDown4, also with a designer maximum of 65535.
					case 4:
						Text=frmdata.menulanguage.getTypeText("dtAdr_"+lcCode);
						lcGbLabel4=Text;
						if(oDr["dMax"]!=System.DBNull.Value)
						{
							if( Convert.ToDecimal(oDr["dMax"])!=iMinDefine)
							{
								numericUpDown4.Maximum =Convert.ToDecimal(oDr["dMax"]);
							}
						}
						if(oDr["dMin"]!=System.DBNull.Value)
						{
							numericUpDown4.Minimum =Convert.ToDecimal(oDr["dMin"]);
						}
						if(oDr["iPoint"]!=System.DBNull.Value)
						{
							int k=Convert.ToInt32(oDr["iPoint"]);
							numericUpDown4.DecimalPlaces=k;
							decimal dStep=(decimal)(1/Math.Pow(10,k));
							numericUpDown4.Increment=dStep;
						}
						break;
				}
			}
		}

		/// <summary>
		/// Refreshes the display from live dtAdr values; call it after setpb has stored the codes
		/// and limits. A missing row or a null dValue leaves its control as it was.
		/// </summary>
		public void readdata()
		{
			DataRow oDr;
			oDr=dsSys1.dtAdr.Rows.Find(new object[]{lccontroller_type,lcValue});
			if(oDr!=null)
			{
				if(oDr["dValue"]!=System.DBNull.Value)
				{
					decimal dTemp=Convert.ToDecimal(oDr["dValue"]);
					string sTemp=dTemp.ToString();
					textBox1.BackColor=Color.Blue;
					textBox1.ForeColor=Color.White;
					// Outside [ldMin, ldMax] the text becomes "---" on gray; for example, with
					// limits 0 and 3000, a reading of 3200 shows "---".
					if(dTemp<ldMin || dTemp>ldMax)
					{
						sTemp="---";
						textBox1.BackColor=Color.Gray;
					}
					// Checked after the range test, so "OPEN" replaces "---" for a matching
					// reading, while any gray background set above stays.
					if(dTemp==ldInval)
					{
						sTemp="OPEN";
					}
					// Setting textBox1.Text raises TextChanged, which redraws the gauge.
					oMeter1.Value=sTemp;
					textBox1.Text=sTemp;
				}
			}

			oDr=dsSys1.dtAdr.Rows.Find(new object[]{lccontroller_type,lcAlarm1});
			if(oDr!=null)
			{
				if(oDr["dValue"]!=System.DBNull.Value)
				{
					decimal dTemp=Convert.ToDecimal(oDr["dValue"]);
					// The live value is clamped into the spinner range, because a Value outside
					// Minimum..Maximum throws; for example, with range 0..120 a value of 150 sets
					// 120 and grays the box.
					if(dTemp<numericUpDown1.Minimum)
					{
						numericUpDown1.Value =numericUpDown1.Minimum;
						numericUpDown1.BackColor=Color.Gray;
					}
					else if(dTemp>numericUpDown1.Maximum)
					{
						numericUpDown1.Value =numericUpDown1.Maximum;
						numericUpDown1.BackColor=Color.Gray;
					}
					else
					{
						numericUpDown1.Value =dTemp;
						numericUpDown1.BackColor=Color.White;
					}
					// The gauge gets the clamped spinner value, not the raw one.
					decimal dRtn=numericUpDown1.Value;
					oMeter1.AlarmMax=dRtn;
				}
			}
			// The same clamping applies to the second threshold, which feeds pAlarmMax.
			oDr=dsSys1.dtAdr.Rows.Find(new object[]{lccontroller_type,lcAlarm2});
			if(oDr!=null)
			{
				if(oDr["dValue"]!=System.DBNull.Value)
				{
					decimal dTemp=Convert.ToDecimal(oDr["dValue"]);
					if(dTemp<numericUpDown2.Minimum)
					{
						numericUpDown2.Value =numericUpDown2.Minimum;
						numericUpDown2.BackColor=Color.Gray;
					}
					else if(dTemp>numericUpDown2.Maximum)
					{
						numericUpDown2.Value =numericUpDown2.Maximum;
						numericUpDown2.BackColor=Color.Gray;
					}
					else
					{
						numericUpDown2.Value =dTemp;
						numericUpDown2.BackColor=Color.White;
					}
					decimal dRtn=numericUpDown2.Value;
					oMeter1.pAlarmMax=dRtn;
				}
			}
			// The third threshold feeds pAlarmMin.
			oDr=dsSys1.dtAdr.Rows.Find(new object[]{lccontroller_type,lcAlarm3});
			if(oDr!=null)
			{
				if(oDr["dValue"]!=System.DBNull.Value)
				{
					decimal dTemp=Convert.ToDecimal(oDr["dValue"]);
					if(dTemp<numericUpDown3.Minimum)
					{
						numericUpDown3.Value =numericUpDown3.Minimum;
						numericUpDown3.BackColor=Color.Gray;
					}
					else if(dTemp>numericUpDown3.Maximum)
					{
						numericUpDown3.Value =numericUpDown3.Maximum;
						numericUpDown3.BackColor=Color.Gray;
					}
					else
					{
						numericUpDown3.Value =dTemp;
						numericUpDown3.BackColor=Color.White;
					}
					decimal dRtn=numericUpDown3.Value;
					oMeter1.pAlarmMin=dRtn;
				}
			}
			// The fourth threshold feeds AlarmMin.
			oDr=dsSys1.dtAdr.Rows.Find(new object[]{lccontroller_type,lcAlarm4});
			if(oDr!=null)
			{
				if(oDr["dValue"]!=System.DBNull.Value)
				{
					decimal dTemp=Convert.ToDecimal(oDr["dValue"]);
					if(dTemp<numericUpDown4.Minimum)
					{
						numericUpDown4.Value =numericUpDown4.Minimum;
						numericUpDown4.BackColor=Color.Gray;
					}
					else if(dTemp>numericUpDown4.Maximum)
					{
						numericUpDown4.Value =numericUpDown4.Maximum;
						numericUpDown4.BackColor=Color.Gray;
					}
					else
					{
						numericUpDown4.Value =dTemp;
						numericUpDown4.BackColor=Color.White;
					}
					decimal dRtn=numericUpDown4.Value;
					oMeter1.AlarmMin=dRtn;
				}
			}
		}

		/// <summary>
		/// Reapplies the Highlight colour scheme from the gauge's current setting, replacing any
		/// gray marking from readdata.
		/// </summary>
		private void setcolor()
		{
			if(oMeter1.Highlight)
			{
				textBox1.BackColor=Color.Blue;
				textBox1.ForeColor=Color.White;
				numericUpDown1.BackColor=Color.White;
				numericUpDown1.ForeColor=Color.Magenta;

				numericUpDown2.BackColor=Color.White;
				numericUpDown2.ForeColor=Color.FromArgb(192,192,0);

				numericUpDown3.BackColor=Color.White;
				numericUpDown3.ForeColor=Color.FromArgb(192,192,0);

				numericUpDown4.BackColor=Color.White;
				numericUpDown4.ForeColor=Color.Magenta;
			}
			else
			{
				textBox1.BackColor=Color.Black;
				textBox1.ForeColor=Color.White;
				numericUpDown1.BackColor=Color.Black;
				numericUpDown1.ForeColor=Color.White;

				numericUpDown2.BackColor=Color.Black;
				numericUpDown2.ForeColor=Color.White;

				numericUpDown3.BackColor=Color.Black;
				numericUpDown3.ForeColor=Color.White;

				numericUpDown4.BackColor=Color.Black;
				numericUpDown4.ForeColor=Color.White;
			}
		}

		private void gbZs_Resize(object sender, System.EventArgs e)
		{
			// Above 190 pixels of height, the reading box and unit label move 10 pixels lower;
			// otherwise they return to their designer positions.
			if(this.Height>190)
			{
				textBox1.Location=new Point(18,153);
				lblUnit.Location=new Point(72,155);
			}
			else
			{
				textBox1.Location=new Point(18,143);
				lblUnit.Location=new Point(72,145);
			}
		}

		/// <summary>
		/// Reloads configuration for lcMeterId and shows the fetched texts; if no meter row is
		/// found, the labels and caption keep their earlier texts.
		/// </summary>
		public void setlanguage()
		{
			setpb(lcMeterId);
			label1.Text=lcGbLabel1;
			label2.Text=lcGbLabel2;
			label3.Text=lcGbLabel3;
			label4.Text=lcGbLabel4;				
			groupBox1.Text=lcTextCn;
		}

		/// <summary>
		/// Edits the four thresholds in a csZs dialog that works on copies; nothing changes here
		/// unless the dialog ends with OK.
		/// </summary>
		private void oMeter1_Click(object sender, System.EventArgs e)
		{
			csZs dlg=new csZs();
			dlg.label1.Text=lcGbLabel1;
			dlg.label2.Text=lcGbLabel2;
			dlg.label3.Text=lcGbLabel3;
			dlg.label4.Text=lcGbLabel4;
			
			// Decimal places, step and range are copied before Value, because a Value outside the
			// dialog spinner's range would throw.
			dlg.numericUpDown1.DecimalPlaces = numericUpDown1.DecimalPlaces;
			dlg.numericUpDown1.Increment = numericUpDown1.Increment;
			dlg.numericUpDown1.Maximum = numericUpDown1.Maximum;
			dlg.numericUpDown1.Minimum = numericUpDown1.Minimum;
			dlg.numericUpDown1.Value = numericUpDown1.Value;
			dlg.numericUpDown1.BackColor=numericUpDown1.BackColor;
			dlg.numericUpDown1.ForeColor=numericUpDown1.ForeColor;

			dlg.numericUpDown2.DecimalPlaces = numericUpDown2.DecimalPlaces;
			dlg.numericUpDown2.Increment = numericUpDown2.Increment;
			dlg.numericUpDown2.Maximum = numericUpDown2.Maximum;
			dlg.numericUpDown2.Minimum = numericUpDown2.Minimum;
			dlg.numericUpDown2.Value = numericUpDown2.Value;
			dlg.numericUpDown2.BackColor=numericUpDown2.BackColor;
			dlg.numericUpDown2.ForeColor=numericUpDown2.ForeColor;

			dlg.numericUpDown3.DecimalPlaces = numericUpDown3.DecimalPlaces;
			dlg.numericUpDown3.Increment = numericUpDown3.Increment;
			dlg.numericUpDown3.Maximum = numericUpDown3.Maximum;
			dlg.numericUpDown3.Minimum = numericUpDown3.Minimum;
			dlg.numericUpDown3.Value = numericUpDown3.Value;
			dlg.numericUpDown3.BackColor=numericUpDown3.BackColor;
			dlg.numericUpDown3.ForeColor=numericUpDown3.ForeColor;

			dlg.numericUpDown4.DecimalPlaces = numericUpDown4.DecimalPlaces;
			dlg.numericUpDown4.Increment = numericUpDown4.Increment;
			dlg.numericUpDown4.Maximum = numericUpDown4.Maximum;
			dlg.numericUpDown4.Minimum = numericUpDown4.Minimum;
			dlg.numericUpDown4.Value = numericUpDown4.Value;
			dlg.numericUpDown4.BackColor=numericUpDown4.BackColor;
			dlg.numericUpDown4.ForeColor=numericUpDown4.ForeColor;

			dlg.ShowDialog();
			// DialogResult holds the dialog's outcome once ShowDialog returns.
			if(dlg.DialogResult==DialogResult.OK)
			{
				// Each assignment raises ValueChanged, and the final Refresh redraws once more
				// after all four are set.
				numericUpDown1.Value = dlg.numericUpDown1.Value;
				numericUpDown2.Value = dlg.numericUpDown2.Value;
				numericUpDown3.Value = dlg.numericUpDown3.Value;
				numericUpDown4.Value = dlg.numericUpDown4.Value;
				oMeter1.Refresh();
			}
		}
	}
}
