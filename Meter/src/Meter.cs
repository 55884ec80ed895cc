/*
 * Draws a quarter-circle analog gauge on a double-buffered panel: a 90° scale from the left of the
 * centre (180°) clockwise up to above it (270°), coloured alarm bands, ticks with labels, a
 * needle, a numeric readout and two caption lines. OnPaintBackground fills white and calls
 * paintbackground, which draws the bands through dlalarmpaint, the ticks through dlkdpaint, and
 * the texts; OnPaint then calls paintvalue to draw the needle on top. All helpers draw through the
 * shared field g and read xwidth/yheight, which are set only inside the paint handlers, so the
 * helpers may only run during painting. Pf switches between a linear 0..MaxLc scale and a fixed
 * scale labelled 1.00 in the middle and 0.5 at both ends.
 */
using System;

namespace Meter
{
	public class Meter : System.Windows.Forms.Panel
	{
		private System.ComponentModel.Container components;
		/// <summary>
		/// Full-scale value shown at the 270° end of the linear scale; both paint methods use
		/// MaxLc/90 value units per degree.
		/// </summary>
		private decimal dmaxlc;
		private decimal dValue;
		/// <summary>
		/// Outer and inner alarm thresholds in value units; dlalarmpaint turns them into degrees
		/// and pulls the inner pair (pAlarmMin, pAlarmMax) inside the outer pair.
		/// </summary>
		private decimal dAlarmMax;
		private decimal dAlarmMin;
		private decimal dpAlarmMax;
		private decimal dpAlarmMin;
		private string cUnit;
		/// <summary>
		/// Caption texts drawn at the left edge, above the dial's left end.
		/// </summary>
		private string cBt1;
		private string cBt2;
		/// <summary>
		/// True draws in colour; false draws the dial in black and grey tones.
		/// </summary>
		private bool bHighlight;
		private bool bPf;

		/// <summary>
		/// Control size copied at the start of paintbackground and paintvalue; dlalarmpaint and
		/// dlkdpaint read it, so they must run after that copy.
		/// </summary>
		private int xwidth, yheight;
		/// <summary>
		/// Graphics of the current paint event, valid only while OnPaint or OnPaintBackground runs.
		/// </summary>
		private System.Drawing.Graphics g;

		public Meter()
			: base()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			try
			{
				InitializeComponent();
				initdata();
				// UserPaint with AllPaintingInWmPaint and DoubleBuffer paints background and
				// needle together into an off-screen buffer, so the white fill does not flicker on
				// each Value change.
				this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint |
					System.Windows.Forms.ControlStyles.AllPaintingInWmPaint |
					System.Windows.Forms.ControlStyles.DoubleBuffer,true);
				this.UpdateStyles();
			}
			catch
			{
				// If setup throws, the half-built control is disposed before the exception
				// propagates.
				base.Dispose(true);
				throw;
			}
		}


		#region 组件设计器生成的代码

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.ResumeLayout(false);

		}


		#endregion

		/// <summary>
		/// Called once from the constructor before any paint. With these defaults one degree is
		/// 300/90 = 3.333 V, so the alarm thresholds land at 54°, 63°, 69° and 75° past the left
		/// end.
		/// </summary>
		private void initdata()
		{
			int iValue = 0;
			int iMaxLc = 300;
			int iAlarmMax = 250;
			int iAlarmMin = 180;
			int ipAlarmMax = 230;
			int ipAlarmMin = 210;
			cUnit ="V";
			cBt1 = "相电压";
			cBt2 = "L1-N";

			dValue = iValue;
			dmaxlc=iMaxLc;
			dAlarmMax = iAlarmMax;
			dAlarmMin = iAlarmMin;
			dpAlarmMax = ipAlarmMax;
			dpAlarmMin = ipAlarmMin;
			bHighlight = true;
			bPf = false;
		}
				

		/// <summary>
		/// Like every setter here except Value, this one does not call Invalidate, so the new value
		/// appears only at the next repaint.
		/// </summary>
		public decimal MaxLc
		{
			get
			{
				return dmaxlc;
			}
			set
			{			
				dmaxlc = value;				
			}

		}
		public decimal Value
		{
			get
			{
				return  dValue;
			}
			set
			{
				// Repaints only on a real change. In Pf mode the paint code writes adjusted
				// numbers back into dValue (0 becomes 1, magnitudes below 0.5 become ±0.5), so the
				// getter can return the adjusted value.
				if (dValue != value)
				{
					dValue = value;
					this.Invalidate();
				}
				
			}

		}

		public decimal AlarmMax
		{
			get
			{
				return dAlarmMax;
			}
			set
			{			
				dAlarmMax = value;				
			}

		}

		public decimal AlarmMin
		{
			get
			{
				return dAlarmMin;
			}
			set
			{			
				dAlarmMin = value;				
			}

		}

		/// <summary>
		/// Inner alarm band limits; they share value units and degree conversion with
		/// AlarmMin/AlarmMax.
		/// </summary>
		public decimal pAlarmMax
		{
			get
			{
				return dpAlarmMax;
			}
			set
			{			
				dpAlarmMax = value;				
			}

		}

		public decimal pAlarmMin
		{
			get
			{
				return dpAlarmMin;
			}
			set
			{			
				dpAlarmMin = value;				
			}

		}

		public string Unit
		{
			get
			{
				return cUnit;
			}
			set
			{
				cUnit = value ;
			}
		}

		public string Bt1
		{
			get
			{
				return cBt1;
			}
			set
			{
				cBt1 = value ;
			}
		}

		public string Bt2
		{
			get
			{
				return cBt2;
			}
			set
			{
				cBt2 = value ;
			}
		}

		public bool Highlight
		{
			get
			{
				return bHighlight;
			}
			set
			{
				bHighlight = value ;
			}
		}

		/// <summary>
		/// True selects the fixed 1.00/0.5 scale and the acos needle mapping instead of the linear
		/// 0..MaxLc mapping.
		/// </summary>
		public bool Pf
		{
			get
			{
				return bPf;
			}
			set
			{
				bPf = value ;
			}
		}



		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			base.OnPaint(e);
			g = e.Graphics;
			// WinForms runs OnPaintBackground before OnPaint in the same pass, so the needle is
			// drawn over the finished dial; a zero-sized control draws nothing.
			if (this.Width > 0 && this.Height > 0)            
			{
				paintvalue();
			}
		}

		
		protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
		{
			g = e.Graphics; 
						
			if (this.Width > 0 && this.Height > 0)
			{
				System.Drawing.Color color0 = System.Drawing.Color .White;
				// The whole dial is redrawn from scratch each pass, starting from a white fill
				// over the full client area.
				e.Graphics.FillRectangle(new System.Drawing.SolidBrush(color0), 0, 0, this.Width, this.Height);							
				this.paintbackground();
			}
          
		}


		
		/// <summary>
		/// Draws the alarm bands as five consecutive 6 px arcs on a circle of radius iDlen+ixl
		/// around the dial centre, converting each threshold to degrees past 180° by dividing by
		/// iHsz (value units per degree). Defaults (MaxLc 300, iHsz 3.333): 180→54, 210→63, 230→69,
		/// 250→75, giving outer colour 180–234°, middle 234–243°, inner 243–249°, middle 249–255°,
		/// outer 255–270°.
		/// </summary>
		private void dlalarmpaint(string cBt1, int iDlen, decimal iHsz, float kdhd, int ixl,int iyl)
		{
			int iAlarmMax, ipAlarmMax, ipAlarmMin, iAlarmMin;
			System.Drawing.Pen bluePen1, bluePen2, bluePen;
			int iEllipseLength, iEllipseWidth, iAngle1, iAngle2, iAngle;
			int iAngle21, iAngle22;
			
			// Colours by band: bluePen is the outer band, bluePen1 the middle band, bluePen2 the
			// inner band.
			if (bHighlight == true)
			{
				bluePen2 = new System.Drawing.Pen(System.Drawing.Color.Lime, kdhd);
				bluePen1 = new System.Drawing.Pen(System.Drawing.Color.Yellow, kdhd);
				bluePen = new System.Drawing.Pen(System.Drawing.Color.Magenta, kdhd);
			}
			else
			{
				bluePen2 = new System.Drawing.Pen(System.Drawing.Color.Gainsboro, kdhd);
				bluePen1 = new System.Drawing.Pen(System.Drawing.Color.Silver, kdhd);
				bluePen = new System.Drawing.Pen(System.Drawing.Color.Gray, kdhd);
			}


			
			iAlarmMin = Convert.ToInt32(dAlarmMin / iHsz);
			ipAlarmMin = Convert.ToInt32(dpAlarmMin / iHsz);
			ipAlarmMax = Convert.ToInt32(dpAlarmMax / iHsz);
			iAlarmMax = Convert.ToInt32(dAlarmMax / iHsz);
			// Only the lower thresholds are clamped at 0° and only the upper ones at 90°; the
			// inner pair is then pulled inside the outer pair.
			if (iAlarmMin < 0) { iAlarmMin = 0; };
			if (ipAlarmMin < 0) { ipAlarmMin = 0; };
			if (ipAlarmMax > 90) { ipAlarmMax = 90; };
			if (iAlarmMax > 90) { iAlarmMax = 90; };
			if (ipAlarmMin < iAlarmMin) { ipAlarmMin = iAlarmMin; };

			if (ipAlarmMax > iAlarmMax) { ipAlarmMax = iAlarmMax; };
            			

			// The box grows by ixl/iyl on each side, so its centre stays at (xwidth+iDlen)/2, the
			// same centre as the scale arc and needle.
			iEllipseLength = (iDlen + iyl) * 2;
			iEllipseWidth = (iDlen + ixl) * 2;
			iAngle = 180;
			iAngle1 = iAlarmMin;
			iAngle2 = ipAlarmMin;

			iAngle21 = ipAlarmMax;
			iAngle22 = iAlarmMax;
			
			// Each arc starts where the previous one ends, so with ordered thresholds the five
			// sweeps together cover 180°–270°.
			g.DrawArc(bluePen, (xwidth - iDlen) / 2 - ixl, (yheight - iDlen) / 2 -iyl+2, iEllipseWidth, iEllipseLength, iAngle, iAngle1);
			g.DrawArc(bluePen1, (xwidth - iDlen) / 2 - ixl, (yheight - iDlen) / 2 -iyl+2, iEllipseWidth, iEllipseLength, iAngle + iAngle1, iAngle2 - iAngle1);
			g.DrawArc(bluePen2, (xwidth - iDlen) / 2 - ixl, (yheight - iDlen) / 2 -iyl+2, iEllipseWidth, iEllipseLength, iAngle + iAngle2, iAngle21 - iAngle2);

			g.DrawArc(bluePen1, (xwidth - iDlen) / 2 - ixl, (yheight - iDlen) / 2 -iyl+2, iEllipseWidth, iEllipseLength, iAngle + iAngle21, iAngle22 - iAngle21);
			g.DrawArc(bluePen, (xwidth - iDlen) / 2 - ixl, (yheight - iDlen) / 2 -iyl+2, iEllipseWidth, iEllipseLength, iAngle + iAngle22, 90 - iAngle22);

		}


		/// <summary>
		/// Builds the static dial: units-per-degree step, alarm bands, scale arc, ticks and labels,
		/// readout, captions. The radius iSs is 4/5 of the smaller side and the centre is
		/// ((xwidth+iSs)/2, (iSs+yheight+4)/2); a 200×150 panel gives iSs 120 and centre (160,137),
		/// so the arc runs from (40,137) up to (160,17).
		/// </summary>
		private void paintbackground()
		{	
			int iMaxValue = 90;
			int iMinValue = 0;
			int iCosValue = -1;
			double dlstep = 0.0222;
			int iScaleCount = 10;
            
			int iyscount1,iyscount2,iyscount3,iyscount4,iyscount5,iyscount6;

			iyscount1=6;
			iyscount2=1;
			iyscount3=2;
			iyscount4=3;
			iyscount5=4;
			iyscount6=5;

			int iDlen, iDlen2;
			int iSs, iyScount1, iyScount2, iyScount3;
			int iYsZ, iYsY;
			int ixzb, iyZb;
			int ixOffset, iyOffset1, iyOffset2;
			int iysCount;
			decimal dys, dHsz, dAngle3, decYs;
			decimal dnum90, dhszCount2, dhszCount3, dhszCount4, dhszCount5;
			string cHszs, cWz, cHszs1;
			double dYs, dPh;
			float fxzb, fyzb;

			string cValue = Convert.ToString(dValue);  

			// In Pf mode a zero value is shown as "1.00" and stored back as 1, so paintvalue,
			// which runs afterwards, also points the needle at the middle.
			if (bPf == true)
			{
				dhszCount3 = (decimal)iMinValue;
			    if (dValue == dhszCount3)
				{
					dhszCount2 = (decimal)iyscount2;
					dValue = dhszCount2;
					cValue = "1.00";
				}
			}

			dnum90 =(decimal) iMaxValue;
			
			dHsz = new decimal();
			// Linear step, e.g. 300/90 = 3.333 per degree. In Pf mode the step becomes 0.0222 and
			// the scale offset dAngle3 becomes -1; both feed the alarm bands and the readout
			// threshold.
			dHsz = dmaxlc/dnum90;
			dAngle3 = (decimal)iMinValue;

			cHszs = "0";

			xwidth = this.Width;
			yheight = this.Height;
			
			if (bPf == true)
			{   
				dAngle3 = (decimal)iCosValue;
				dHsz = (decimal)(dlstep);
			}

			System.Drawing.Pen herdPen, sredPen, slimePen; 
			System.Drawing.Pen oyellowPen, magentaPen;
			System.Drawing.Pen bluePen;
			System.Drawing.Pen bluePen1, bluePen2, bluePen4, bluePen6, bluePen8;
            
			System.Drawing.SolidBrush solidBrush, solidBrush1, solidBrush2, drawBrush;
            System.Drawing.Font drawFont;
			
			System.Drawing.Pen kdpen1, kdpen2, kdpen3;
			
			kdpen2 = new System.Drawing.Pen(System.Drawing.Color.Black, 3); 
			kdpen1 = new System.Drawing.Pen(System.Drawing.Color.Red, 1);
			kdpen3 = new System.Drawing.Pen(System.Drawing.Color.Red, 4);
			slimePen = new System.Drawing.Pen(System.Drawing.Color.Lime, 6);
			oyellowPen = new System.Drawing.Pen(System.Drawing.Color.Yellow, 6);
			magentaPen = new System.Drawing.Pen(System.Drawing.Color.Magenta, 6);

			// Highlighted: blue ticks and labels, green first caption, red readout and second
			// caption; otherwise all black.
			if (bHighlight == true)
			{
				bluePen = new System.Drawing.Pen(System.Drawing.Color.Blue, 1);
				bluePen1 = new System.Drawing.Pen(System.Drawing.Color.Blue, 2);
				bluePen2 = new System.Drawing.Pen(System.Drawing.Color.Blue, 1);

				solidBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Blue);
				solidBrush1 = new System.Drawing.SolidBrush(System.Drawing.Color.Green);
				solidBrush2 = new System.Drawing.SolidBrush(System.Drawing.Color.Red);
			}
			else
			{   
				bluePen = new System.Drawing.Pen(System.Drawing.Color.Black, 1);
				bluePen1 = new System.Drawing.Pen(System.Drawing.Color.Black, 2);
				bluePen2 = new System.Drawing.Pen(System.Drawing.Color.Black, 1);
				
				solidBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
				solidBrush2 = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
				solidBrush1 = new System.Drawing.SolidBrush(System.Drawing.Color.Black);

				bluePen4 = new System.Drawing.Pen(System.Drawing.Color.Black, 1);
				bluePen6 = new System.Drawing.Pen(System.Drawing.Color.Black, 3);
				bluePen8 = new System.Drawing.Pen(System.Drawing.Color.Gainsboro, 6);
				sredPen = new System.Drawing.Pen(System.Drawing.Color.Silver, 6);
				herdPen = new System.Drawing.Pen(System.Drawing.Color.Gray, 6);
			}

			if (xwidth > yheight)
			{ iSs = (yheight * 4) / 5; }
			else
			{ iSs = (xwidth * 4) / 5; }
			iYsZ = (xwidth + iSs) / 2;
			iYsY = (iSs + yheight + 4) / 2;

			
			// Bands are drawn first so the thin scale arc and ticks are painted over them.
			dlalarmpaint(cBt1,iSs,dHsz,6,8,8);
			
			// Scale arc of radius iSs starting at 180° and sweeping 90° clockwise to 270°.
			g.DrawArc(bluePen, (xwidth - iSs) / 2, (yheight - iSs) / 2+2, iSs*2, iSs*2, 180, 90);
			if (bPf == true)
			{
				// Fixed Pf ticks: each angle is 225° ± 0.75·acos(label), the same mapping
				// paintvalue uses for the needle; 0.5 gives acos 60°, offset 45°, so 180° or 270°.
				// The first list covers 180°–225°, the second 225°–270°; text is drawn only where
				// bDs is true.
				iyScount1 = iSs / 10;
				dlkdpaint(bluePen1, 180 + 45, iSs, iyScount1, true, solidBrush,"1.00",3,1);
				iyScount2 = iSs / 20;
				dlkdpaint(bluePen1, 180 + 38.9175, iSs, iyScount2, false, solidBrush,"0.99",0,0);
				dlkdpaint(bluePen1, 180 + 36.39, iSs, iyScount2, false, solidBrush,"0.98",0,0);
				dlkdpaint(bluePen1, 180 + 34.4475, iSs, iyScount2, false, solidBrush,"0.97",0,0);
				dlkdpaint(bluePen1, 180 + 32.805, iSs, iyScount2, false, solidBrush,"0.96",0,0);
				iyScount3 = iSs / 15;
				dlkdpaint(bluePen1, 180 + 31.3575, iSs, iyScount3, false, solidBrush,"0.95",0,0);
				dlkdpaint(bluePen1, 180 + 30.0375, iSs, iyScount2, false, solidBrush,"0.94",0,0);
				dlkdpaint(bluePen1, 180 + 28.8225, iSs, iyScount2, false, solidBrush,"0.93",0,0);
				dlkdpaint(bluePen1, 180 + 27.6975, iSs, iyScount2, false, solidBrush,"0.92",0,0);
				dlkdpaint(bluePen1, 180 + 26.6325, iSs, iyScount2, false, solidBrush,"0.91",0,0);
				dlkdpaint(bluePen1, 180 + 25.62, iSs, iyScount1, true, solidBrush,"0.9",0,0);
				dlkdpaint(bluePen1, 180 + 21.1575, iSs, iyScount3, false, solidBrush,"085",0,0);
				dlkdpaint(bluePen1, 180 + 17.3475, iSs, iyScount1, true, solidBrush,"0.8",0,0);
				dlkdpaint(bluePen1, 180 + 13.9425, iSs, iyScount3, false, solidBrush,"075",0,0);
				dlkdpaint(bluePen1, 180 + 10.8225, iSs, iyScount1, true, solidBrush,"0.7",0,0);
				dlkdpaint(bluePen1, 180 + 7.905, iSs, iyScount3, false, solidBrush,"0.65",0,0);
				dlkdpaint(bluePen1, 180 + 5.1525, iSs, iyScount1, false, solidBrush,"0.6",0,0);
				dlkdpaint(bluePen1, 180 + 2.5275, iSs, iyScount3, false, solidBrush,"0.55",0,0);
				dlkdpaint(bluePen1, 180 + 0, iSs, iyScount1, true, solidBrush,"0.5   CAP",0,0);


				dlkdpaint(bluePen1, 180 + 51.0825, iSs, iyScount2, false, solidBrush,"0.99",0,0);
				dlkdpaint(bluePen1, 180 + 53.61, iSs, iyScount2, false, solidBrush,"0.98",0,0);
				dlkdpaint(bluePen1, 180 + 55.5525, iSs, iyScount2, false, solidBrush,"0.97",0,0);
				dlkdpaint(bluePen1, 180 + 57.195, iSs, iyScount2, false, solidBrush,"0.96",0,0);
				dlkdpaint(bluePen1, 180 + 58.6425, iSs, iyScount3, false, solidBrush,"0.95",0,0);
				dlkdpaint(bluePen1, 180 + 59.9625, iSs, iyScount2, false, solidBrush,"0.94",0,0);
				dlkdpaint(bluePen1, 180 + 61.1775, iSs, iyScount2, false, solidBrush,"0.93",0,0);
				dlkdpaint(bluePen1, 180 + 62.3025, iSs, iyScount2, false, solidBrush,"0.92",0,0);
				dlkdpaint(bluePen1, 180 + 63.3675, iSs, iyScount2, false, solidBrush,"0.91",0,0);
				dlkdpaint(bluePen1, 180 + 64.38, iSs, iyScount1, true, solidBrush,"0.9",0,0);
				dlkdpaint(bluePen1, 180 + 68.8425, iSs, iyScount3, false, solidBrush,"0.85",0,0);
				dlkdpaint(bluePen1, 180 + 72.6525, iSs, iyScount1, true, solidBrush,"0.8",0,0);
				dlkdpaint(bluePen1, 180 + 76.0575, iSs, iyScount3, false, solidBrush,"0.75",0,0);
				dlkdpaint(bluePen1, 180 + 79.1775, iSs, iyScount1, true, solidBrush,"0.7",0,0);
				dlkdpaint(bluePen1, 180 + 82.095, iSs, iyScount3, false, solidBrush,"0.65",0,0);
				dlkdpaint(bluePen1, 180 + 84.8475, iSs, iyScount1, false, solidBrush,"0.6",0,0);
				dlkdpaint(bluePen1, 180 + 87.4725, iSs, iyScount3, false, solidBrush,"0.55",0,0);
				dlkdpaint(bluePen1, 180 + 90, iSs, iyScount1, true, solidBrush,"0.5",0,0);
				dYs = iSs*9/10;
				// IND is placed near the 270° end at 0.9·iSs from the centre, shifted left by
				// iSs/30 and down by iyScount3.
				ixzb = (int)(Math.Cos(270.0 * Math.PI/180) * dYs + (xwidth + iSs) / 2 - iSs / 30);
				iyZb = (int)(Math.Sin(270.0 * Math.PI/180) * dYs + (iSs + yheight + 4) / 2 + iyScount3);
		
				drawFont = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Bold);
				g.DrawString ("IND", drawFont, drawBrush = solidBrush2, ixzb, iyZb);
			}
			else
			{
				dhszCount4 = (decimal)iScaleCount;
				dhszCount5 = (decimal)iyscount1;				
				// Major step is one sixth of MaxLc rounded to one decimal (×10, Convert.ToInt32
				// with banker's rounding, ÷10). MaxLc 300: 3000/6 = 500 → 50, labels 0…250. MaxLc
				// 100: 166.67 → 167 → 16.7, labels 16.7…83.5, and the last major tick shows MaxLc
				// itself.
				decYs = Convert.ToDecimal(Convert.ToInt32(dhszCount4 * dmaxlc/dhszCount5))/dhszCount4;		
				
				iyScount1 = iSs/10;
				// Linear scale: a short tick every 3° and a long labelled tick every 15°; minor
				// ticks pass "0" but bDs is false, so no text appears. ix/iy shift each label away
				// from its tick.
				dlkdpaint(bluePen1, 180, iSs, iyScount1, true, solidBrush,cHszs,4,-6);

				iyScount2 = iSs/20;
				
				dlkdpaint(bluePen2, 183, iSs, iyScount2, false, solidBrush,"0",0,0);
				dlkdpaint(bluePen2, 186, iSs, iyScount2, false, solidBrush,"0",0,0);
				dlkdpaint(bluePen2, 189, iSs, iyScount2, false, solidBrush,"0",0,0);
				dlkdpaint(bluePen2, 192, iSs, iyScount2, false, solidBrush,"0",0,0);
				cWz = Convert.ToString(decYs);

				dlkdpaint(bluePen1, 195, iSs, iyScount1, true, solidBrush,cWz,4,-3);
				dlkdpaint(bluePen2, 198, iSs, iyScount2, false, solidBrush,"0",0,0);
				dlkdpaint(bluePen2, 201, iSs, iyScount2, false, solidBrush,"0",0,0);
				dlkdpaint(bluePen2, 204, iSs, iyScount2, false, solidBrush,"0",0,0);
				dlkdpaint(bluePen2, 207, iSs, iyScount2, false, solidBrush,"0",0,0);
				// Labels at 210°, 225°, 240° and 255° are 2 to 5 times the rounded step, formatted
				// by decimal's ToString.
				cHszs1 = Convert.ToString((decimal)iyscount3 * decYs);
				dlkdpaint(bluePen1, 210, iSs, iyScount1, true, solidBrush,cHszs1,2,-1);
				dlkdpaint(bluePen2, 213, iSs, iyScount2, false, solidBrush,"0",0,0);
				dlkdpaint(bluePen2, 216, iSs, iyScount2, false, solidBrush,"0",0,0);
				dlkdpaint(bluePen2, 219, iSs, iyScount2, false, solidBrush,"0",0,0);
				dlkdpaint(bluePen2, 222, iSs, iyScount2, false, solidBrush,"0",0,0);
				cHszs1 = Convert.ToString((decimal)iyscount4 * decYs);
				dlkdpaint(bluePen1, 225, iSs, iyScount1, true, solidBrush,cHszs1,0,1);
				dlkdpaint(bluePen2, 228, iSs, iyScount2, false, solidBrush,"0",0,0);
				dlkdpaint(bluePen2, 231, iSs, iyScount2, false, solidBrush,"0",0,0);
				dlkdpaint(bluePen2, 234, iSs, iyScount2, false, solidBrush,"0",0,0);
				dlkdpaint(bluePen2, 237, iSs, iyScount2, false, solidBrush,"0",0,0);
				cHszs1 = Convert.ToString((decimal)iyscount5 * decYs);
				dlkdpaint(bluePen1, 240, iSs, iyScount1, true, solidBrush,cHszs1,-4,3);
				dlkdpaint(bluePen2, 243, iSs, iyScount2, false, solidBrush,"0",0,0);
				dlkdpaint(bluePen2, 246, iSs, iyScount2, false, solidBrush,"0",0,0);
				dlkdpaint(bluePen2, 249, iSs, iyScount2, false, solidBrush,"0",0,0);
				dlkdpaint(bluePen2, 252, iSs, iyScount2, false, solidBrush,"0",0,0);				
				cHszs1 = Convert.ToString((decimal)iyscount6 * decYs);
				dlkdpaint(bluePen1, 255, iSs, iyScount1, true, solidBrush,cHszs1,-6,3);
				dlkdpaint(bluePen2, 258, iSs, iyScount2, false, solidBrush,"0",0,0);				
				dlkdpaint(bluePen2, 261, iSs, iyScount2, false, solidBrush,"0",0,0);
				dlkdpaint(bluePen2, 264, iSs, iyScount2, false, solidBrush,"0",0,0);
				dlkdpaint(bluePen2, 267, iSs, iyScount2, false, solidBrush,"0",0,0);
				cWz = Convert.ToString(dmaxlc);
				
				dlkdpaint(bluePen1, 270, iSs, iyScount1, true, solidBrush,cWz,-7,2);
			}

			
			//以上为表盘的刻度之说

			if (yheight > 160)
			{
				// Controls taller than 160 px get a 16 pt readout and larger offsets, shorter ones
				// 12 pt; only the second font assignment in each branch is used.
				drawFont = new System.Drawing.Font("Arial", 12, System.Drawing.FontStyle.Bold);    
				drawFont = new System.Drawing.Font("Arial", 16, System.Drawing.FontStyle.Bold);
				ixOffset = -35;
				iyOffset1 = 10;
				iyOffset2 = -40;
				if (cBt1.Length > 10)
				{
					iysCount = cBt1.Length;
				}
				
				// Vertical offset added to the caption position below.
				iDlen2 = 15;

			}
			else
			{
				drawFont = new System.Drawing.Font("Arial", 10, System.Drawing.FontStyle.Bold);    
				drawFont = new System.Drawing.Font("Arial", 12, System.Drawing.FontStyle.Bold);
				ixOffset = -15;
				iyOffset1 = -2;
				iyOffset2 = -25;

				iDlen2 = 5;

			}
			
			// Readout anchor: 202.5° at half of radius iSs+8 from the centre, i.e. left of the
			// centre and a little above it.
			iDlen = iSs + 8;
			fxzb = (float)(Math.Cos(202.5*Math.PI /180) * (iDlen * 0.5) + iYsZ);
			dPh = iYsY;
			fyzb = (float)(Math.Sin(202.5*Math.PI /180) * (iDlen * 0.5) + dPh);
			cWz = Convert.ToString(cValue) + cUnit;  
			
			if (bPf == true)
			{
				cWz = "   " + cWz;
			}   

			dHsz = (decimal) (2);
			// Threshold is the scale midpoint (MaxLc + offset)/2: 150 for MaxLc 300, or
			// (MaxLc-1)/2 in Pf mode. Above it the text goes iyOffset1 below the anchor and
			// ixOffset to the left; otherwise iyOffset2 above it, padded with two spaces when
			// shorter than 6 characters.
			dys = (decimal.Add(dmaxlc,dAngle3))/(decimal)(dHsz);
			if (dValue > dys)
			{
				g.DrawString(cWz, drawFont, drawBrush = solidBrush2, (float)(ixOffset + (double)fxzb), (float)(iyOffset1 + (double)fyzb));
			}
			else
			{
				if (cWz.Length < 6)
					cWz = "  " + cWz;
				g.DrawString(cWz, drawFont, drawBrush = solidBrush2, fxzb - 5, (float)(iyOffset2 + (double)fyzb));
			}
            
			
			if (yheight > 160)
			{				
				drawFont = new System.Drawing.Font("Arial", 10, System.Drawing.FontStyle.Bold);
			}
			else
			{				
				drawFont = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Bold);    
			}
			// Captions are placed from the point at 225° and 1.5·(iSs+8) from the centre, about
			// 1.06·(iSs+8) above it; cBt2 sits 20 px lower and 25 px further right than cBt1.
			fyzb = (float)(Math.Sin(225.0*Math.PI /180) * (iDlen * 1.5) + dPh);
			
			g.DrawString(cBt1, drawFont, drawBrush = solidBrush1, 5, (float)((iDlen2 -0)+ (double)fyzb));
			g.DrawString(cBt2, drawFont, drawBrush = solidBrush2, 30, (float)((iDlen2+20) + (double)fyzb));            
		}
		

		/// <summary>
		/// Draws the needle: turns dValue into an angle, then draws a thin line from radius iSs+8
		/// to the centre, a thicker line over the inner half, and a 10 px black hub. iSs and the
		/// centre are recomputed with paintbackground's formulas so needle and dial share a centre.
		/// </summary>
		private void paintvalue()
		{
			int iMaxValue = 90;
			int iMinValue = 0;
			int iCosValue = -1;
			double dlstep = 0.0222;
			int iOneValue = 1;
			double dPfMin = 0.5;
			double dPfMinNeg = -0.5;
			
			decimal dMaxValue = (decimal)(iMaxValue);

			double dAngle;
			double dDx;
			decimal dYs;
			decimal dys;

			dys = new decimal();
			dys = dmaxlc/dMaxValue;
			dYs = (decimal)(iMinValue);
			
			
			xwidth = this.Width;
			yheight = this.Height;

			// Same Pf step and offset as paintbackground.
			if (bPf == true)
			{
				dYs = (decimal)(iCosValue);
				dys = (decimal)(dlstep);
			}

			System.Drawing.Pen redPen = new System.Drawing.Pen(System.Drawing.Color.Red, 1);
			System.Drawing.Pen redPen1 = new System.Drawing.Pen(System.Drawing.Color.Red, 4);
			if (bHighlight == false)
			{
				redPen = new System.Drawing.Pen(System.Drawing.Color.Black, 1);
				redPen1 = new System.Drawing.Pen(System.Drawing.Color.Black, 3);
			}

			// 画指针
			int iy1, iy2, iSs, iys, iyscount3;
			iy1 = xwidth;
			iy2 = yheight;
			if (iy1 > iy2)
			{ iSs = (iy2 * 4) / 5; }
			else
			{ iSs = (iy1 * 4) / 5; }
			iys = (iy1 + iSs) / 2;
			iyscount3=(iSs + iy2 + 4) / 2;
			
			// Pf mapping: 0 becomes 1; positive values are raised to at least 0.5 and swing from
			// 225° toward 270°, negative ones are held at or below -0.5 and swing toward 180°, by
			// 0.75·acos(|v|). Example 0.8: acos 36.87°, ×0.75 = 27.65°, needle at 252.65°, on the
			// 0.8 tick. The adjusted value is stored in dValue.
			if (bPf == true)
			{
				if (dValue == (decimal)iMinValue)
				{
					dValue = (decimal)iOneValue;
				}
				if (dValue > (decimal)iMinValue)
				{
					if (dValue < (decimal)dPfMin)
					{
						dValue = (decimal)dPfMin;
					}
					dAngle = Math.Acos(Convert.ToDouble(Math.Abs(dValue))) * 135 / 180 + 225 * Math.PI / 180;
				}
				else
				{
					if (dValue > (decimal)dPfMinNeg)
					{
						dValue = (decimal)dPfMinNeg;
					}
					dDx = Convert.ToDouble(Math.Abs(dValue));
					dAngle = 225 * Math.PI / 180 - Math.Acos(dDx) * 135 / 180;
				}

			}
			else
			{
				// Linear mapping: degrees past 180 = value/(MaxLc/90); MaxLc 300, value 150 → 45 →
				// 225°. No clamping happens, so values below 0 or above MaxLc point outside the
				// 180°–270° arc.
				dDx = (Convert.ToDouble(dValue) - Convert.ToDouble(dYs));
				dAngle = ((dDx / Convert.ToDouble(dys) + 180) * Math.PI / 180);
			}

			double dysvalue, dysCount;
			int iax, ibx, iayCount, ibxzb;

			// Needle length iSs+8 equals the alarm band radius, so the tip reaches the bands.
			iSs += 8;
			dysvalue = iys;
			iax = (int)(Math.Cos(dAngle) * iSs + dysvalue);
			dysCount = iyscount3;
			ibx = (int)(Math.Sin(dAngle) * iSs + dysCount);
			iayCount = (int)(Math.Cos(dAngle) * iSs * 0.5 + dysvalue);
			ibxzb = (int)(Math.Sin(dAngle) * iSs * 0.5 + dysCount);
			g.DrawLine(redPen, iax, ibx, iys, iyscount3);
			g.DrawLine(redPen1, iayCount, ibxzb, iys, iyscount3);
			System.Drawing.SolidBrush blackBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
			g.FillEllipse(blackBrush, iys - 5, iyscount3 - 5, 10, 10);
            
		}

		
		/// <summary>
		/// Draws one radial tick at kdangle degrees from radius irlen inward by irlen1 px and, when
		/// bDs is true, writes drawString at the inner end shifted by ix, iy. It uses
		/// paintbackground's centre formula, so irlen must be that method's iSs and xwidth/yheight
		/// must already be set. Labels use 8 pt above 160 px height, else 6 pt.
		/// </summary>
		private void dlkdpaint(System.Drawing.Pen kdpen,double kdangle, int irlen, int irlen1, bool bDs, System.Drawing.SolidBrush drawBrush2,string drawString,int ix,int iy)
		{
	        
			double dAngle;
			int x2, y2, x1, y1;
			double dlength2,dlength1;
			float fxzb2, fyzb2;
			System.Drawing.Font kddrawFont;
			
			if (yheight > 160)
			{
				kddrawFont = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Bold);
			}
			else
			{				
				kddrawFont = new System.Drawing.Font("Arial", 6, System.Drawing.FontStyle.Bold);
			}
			
			dAngle = kdangle * Math.PI/180;
	        
			dlength1 = irlen;
			x1 = (int)(Math.Cos(dAngle) * dlength1 + (xwidth + irlen) / 2);
			y1 = (int)(Math.Sin(dAngle) * dlength1 + (irlen + yheight + 4)/ 2);
			dlength2 = irlen - irlen1;	           
			x2 = (int)(Math.Cos(dAngle) * dlength2 + (xwidth + irlen) / 2);
			y2 = (int)(Math.Sin(dAngle) * dlength2 + (irlen + yheight + 4) / 2);
			g.DrawLine(kdpen, x1,y1, x2,y2);
			
			if (bDs)
			{
				fyzb2 = (float)(Convert.ToDouble(x2)+ix);
				fxzb2 = (float)(Convert.ToDouble(y2) + iy);
				g.DrawString(drawString, kddrawFont, drawBrush2, fyzb2, fxzb2);
			}
		}




		/// <summary>
		/// Disposes the designer container when present; base.Dispose runs in finally so the
		/// control is released even if that throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{

			try
			{
				if( disposing )
				{
					if(components != null)
					{
						components.Dispose();
					}
				}
			}
			finally
			{
				base.Dispose( disposing );
			}

		}
	}
}
