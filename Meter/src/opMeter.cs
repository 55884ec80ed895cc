/*
 * Draws a circular dial gauge on top of a stretched background image. Public properties hold the
 * scale range, two alarm thresholds, a unit label, a caption, the current reading as a string and
 * a highlight flag. OnPaint stores the paint Graphics in a field and calls oppaint, which draws
 * three coloured bands, tick marks through kdpaint, the scale numbers, the texts and the needle.
 * kdpaint reads g, xwidth and yheight, which oppaint sets first, so it only works while a paint is
 * in progress.
 */
namespace Meter
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Resources;

	public class opMeter : System.Windows.Forms.PictureBox
	{
		private System.ComponentModel.Container components = null;
		private String cValue = "";
		private decimal dMinLC = 0;
		private decimal dMaxLC = 0;

		private String cUnit = "";
		private decimal dAlarmMin = 0;
		private decimal dpAlarmMin = 0;
		private bool bHighlight = false;
		private int xwidth;
		private int yheight;
		/// <summary>
		/// Holds the Graphics of the paint in progress; it is valid only during OnPaint and is
		/// replaced on every paint.
		/// </summary>
		private Graphics g;
		private System.String cCompany;

		public opMeter()
		{
			// Defaults are set before InitializeComponent, which loads the background image and
			// fixes the size at 110 by 110.
			initdata();
			InitializeComponent();
			// User painting with double buffering lets oppaint draw the whole dial each time
			// without flicker.
			base.SetStyle(
			  ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
			  ControlStyles.DoubleBuffer, true);
			base.UpdateStyles();
		}

		private void InitializeComponent()
		{
			ResourceManager manager = new ResourceManager(
			  typeof(opMeter));
			this.Image = (Image)manager.GetObject("$this.Image");
			this.Size = new Size(110, 110);
			this.SizeMode = PictureBoxSizeMode.StretchImage;
		}

		public decimal MaxLc
		{
			set
			{
				dMaxLC = value;
			}
			get
			{
				return dMaxLC;
			}
		}

		public decimal MinLc
		{
			set
			{
				dMinLC = value;
			}
			get
			{
				return dMinLC;
			}
		}

		public String Unit
		{
			set
			{
				cUnit = value;
			}
			get
			{
				return cUnit;
			}
		}

		public String Value
		{
			set
			{
				cValue = value;

				if(value.Length == 0 || cValue.Equals("OPEN") || cValue.Equals("---"))
				 {
					cValue = "0";
				 }
			}
			get
			{
				return cValue;
			}
		}

		public decimal AlarmMin
		{
			set
			{
				dAlarmMin = value;
			}
			get
			{
				return dAlarmMin;
			}
		}

		public decimal pAlarmMin
		{
			set
			{
				dpAlarmMin = value;
			}
			get
			{
				return dpAlarmMin;
			}
		}

		public Boolean Highlight
		{
			set
			{
				bHighlight = value;
			}
			get
			{
				return bHighlight;
			}
		}

		public System.String Company
		{
			get
			{
				return cCompany;
			}
			set
			{
				cCompany = value;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			this.g = e.Graphics;
			// Painting is skipped for a zero-sized control, because the dial geometry uses the
			// width and height.
			if((this.Width > 0) && (this.Height > 0))
			{
				oppaint();
			}
		}

		private void oppaint()
		{
			int	k1 = 1;
			int	k2 = 2;
			int	k3 = 3;
			int	k4 = 5;
			int	k5 = 7;
			int	k6 = 8;
			int	k7 = 9;
			int	k8 = 10;

			Pen	objPen1 = new Pen(System.Drawing.Color.Red,1.0f);
			Pen	objPen2 = new Pen(System.Drawing.Color.Red,3.0f);
			Pen	objPen3 = new Pen(System.Drawing.Color.Lime,4.0f);
			Pen	objPen4 = new Pen(System.Drawing.Color.Yellow,4.0f);
			Pen	objPen5 = new Pen(System.Drawing.Color.Magenta,4.0f);
			Pen	objPen6;
			SolidBrush objBrush1;
			SolidBrush objBrush2;
			SolidBrush objBrush3;
			xwidth = this.Width;
			yheight = this.Height;
			// Highlight uses coloured pens and brushes. Otherwise the text and ticks are white and
			// the bands and needle are grey and black. The red and coloured pens made above are
			// disposed before they are replaced.
			if (bHighlight == true)
			{
				objPen6 = new Pen(System.Drawing.Color.Aqua,1.0f);
				objBrush1 = new SolidBrush(System.Drawing.Color.GreenYellow);
				objBrush3 = new SolidBrush(System.Drawing.Color.Pink);
				objBrush2 = new SolidBrush(System.Drawing.Color.Aqua);
			}
			else
			{
				objPen6 = new Pen(System.Drawing.Color.White,1.0f);
				objBrush2 = new SolidBrush(System.Drawing.Color.White);
				objBrush1 = new SolidBrush(System.Drawing.Color.White);
				objBrush3 = new SolidBrush(System.Drawing.Color.White);
				objPen1.Dispose();
				objPen2.Dispose();
				objPen3.Dispose();
				objPen4.Dispose();
				objPen5.Dispose();
				objPen1 = new Pen(System.Drawing.Color.Black,1.0f);
				objPen2 = new Pen(System.Drawing.Color.Black,3.0f);
				objPen3 = new Pen(System.Drawing.Color.Gainsboro,4.0f);
				objPen4 = new Pen(System.Drawing.Color.Silver,4.0f);
				objPen5 = new Pen(System.Drawing.Color.Gray,4.0f);
			}

			// The dial sweeps 250 degrees, starting at 145 degrees, measured clockwise from the
			// positive x axis as GDI+ does. A value maps to (v - min) * 250 / (max - min) degrees.
			// With the defaults 0 to 1000, pAlarmMin 210 gives 52.5, and Convert.ToInt32 rounds
			// half to even, so this gives 52. AlarmMin 180 gives 45.
			double yy2	= (System.Convert.ToDouble(dpAlarmMin) - System.Convert.ToDouble(dMinLC)) * 250;
			int	intj	= System.Convert.ToInt32(yy2 / (System.Convert.ToDouble(dMaxLC) - System.Convert.ToDouble(dMinLC)));
			double yy1	= (System.Convert.ToDouble(dAlarmMin) - System.Convert.ToDouble(dMinLC)) * 250;
			int	inti	= System.Convert.ToInt32(yy1 / (System.Convert.ToDouble(dMaxLC) - System.Convert.ToDouble(dMinLC)));

			// k is the range rounded to a whole number and then divided by ten, so it is the value
			// of one tenth of the scale. For example, 1000 gives 100.
			decimal k	= System.Convert.ToDecimal(System.Convert.ToInt32((System.Convert.ToDouble(dMaxLC) - System.Convert.ToDouble(dMinLC)) * 10.0 / 10.00)) / System.Convert.ToDecimal(10);
			// The bands run from the start to AlarmMin, from AlarmMin to pAlarmMin, and from
			// pAlarmMin to the end, on a rectangle inset 15 pixels. The sweeps assume min <=
			// AlarmMin <= pAlarmMin <= max.
			g.DrawArc(objPen5, 15,15,xwidth-31,yheight - 32,(145),inti  ); 
			g.DrawArc(objPen4, 15,15,xwidth-31,yheight - 32,(145) + inti,intj-inti );
			g.DrawArc(objPen3, 15,15,xwidth-31,yheight - 32,(145) + intj,250-intj ); 
			// The scale arc is inset 20 pixels, which is close to the radius that kdpaint uses for
			// the outer end of each tick.
			g.DrawArc(objPen6, 20,20,xwidth-41,yheight - 42,(145),250); 
			// Major ticks are 25 degrees apart, eleven in all, from 145 to 395 (that is, 145 +
			// 250). The first two stop at 4/5 of the radius, so they are longer than the rest,
			// which stop at 6/7.
			kdpaint(objPen6,145.0 ,4,5);
			kdpaint(objPen6,170.0 ,4,5);
			kdpaint(objPen6,195.0 ,6,7);
			kdpaint(objPen6,220.0 ,6,7);
			kdpaint(objPen6,245.0 ,6,7);
			kdpaint(objPen6,270.0 ,6,7);
			kdpaint(objPen6,295.0 ,6,7);
			kdpaint(objPen6,320.0 ,6,7);
			kdpaint(objPen6,345.0 ,6,7);
			kdpaint(objPen6,370.0 ,6,7);
			kdpaint(objPen6,395.0 ,6,7);


			// Minor ticks fall midway between major ticks and reach only to 11/12 of the radius.
			kdpaint(objPen6,157.5 ,11,12);
			kdpaint(objPen6,182.5 ,11,12);
			kdpaint(objPen6,207.5 ,11,12);
			kdpaint(objPen6,232.5 ,11,12);
			kdpaint(objPen6,257.5 ,11,12);
			kdpaint(objPen6,282.5 ,11,12);
			kdpaint(objPen6,307.5 ,11,12);
			kdpaint(objPen6,332.5 ,11,12);
			kdpaint(objPen6,357.5 ,11,12);
			kdpaint(objPen6,382.5 ,11,12);

			Font drawFont = new Font("Arial", (float)6); 
			Font drawFonta = new Font("Arial", (float)8); 


			// Text positions are fixed pixel offsets from the centre and from a quarter of the
			// height. Because xwidth/2 uses integer division, an odd width drops half a pixel.
			float x = (float)System.Convert.ToDouble(xwidth/2)-9;
			float y = (float)System.Convert.ToDouble(yheight/4)+10;
			g.DrawString(cUnit, drawFonta,objBrush1,x, y);



			x = (float)System.Convert.ToDouble(xwidth/2)-18;
			y = (float)System.Convert.ToDouble(yheight/4)+52;
			g.DrawString(cCompany, drawFonta,objBrush3,x, y);

			// The scale numbers are min + k*n for n = 0, 1, 2, 3, 5, 7, 8, 9 and 10, each
			// truncated to an integer. With the defaults they read 0, 100, 200, 300, 500, 700,
			// 800, 900 and 1000.
			int	inta = (int)dMinLC;
			String	st1 = inta.ToString();

			x = (float)System.Convert.ToDouble(xwidth/2)-21;
			y = (float)System.Convert.ToDouble(yheight/4)+40;
			g.DrawString(st1, drawFont,objBrush2,x, y);
			decimal	m1 = k * System.Convert.ToDecimal(k1);
			int	intb = (int)dMinLC + (int)m1;
			String	st2 = intb.ToString();
			x = (float)System.Convert.ToDouble(xwidth/2)-28;
			y = (float)System.Convert.ToDouble(yheight/4)+28;
			g.DrawString(st2, drawFont,objBrush2,x, y);

			m1 = k * System.Convert.ToDecimal(k2);
			int	intc = (int)dMinLC + (int)m1;
			String	st3 = intc.ToString();
			x = (float)System.Convert.ToDouble(xwidth/2)-27;
			y = (float)System.Convert.ToDouble(yheight/4)+17;
			g.DrawString(st3, drawFont,objBrush2,x, y);

			m1 = k *System.Convert.ToDecimal(k3);
			int	intd = (int)dMinLC + (int)m1;
			String	st4 = intd.ToString();
			x = (float)System.Convert.ToDouble(xwidth/2)-23;
			y = (float)System.Convert.ToDouble(yheight/4)+5;
			g.DrawString(st4, drawFont,objBrush2,x, y);

			m1 = k * System.Convert.ToDecimal(k4);
			int	inte = (int)dMinLC + (int)m1;
			String	st5 = inte.ToString();
			// The x offset depends on the digit count, so labels of one, two or three or more
			// characters line up near the top of the dial.
			if (st5.Length > 2)
				x = (float)System.Convert.ToDouble(xwidth/2)-8;
			else
				if (st5.Length== 2)
					x = (float)System.Convert.ToDouble(xwidth/2)-6;
				else
					if (st5.Length == 1)
					x = (float)System.Convert.ToDouble(xwidth/2)-4;
			y = (float)System.Convert.ToDouble(yheight/4)-1;
			g.DrawString(st5, drawFont,objBrush2,x, y);

			m1 = k * System.Convert.ToDecimal(k5);
			int	intf = (int)dMinLC + (int)m1;
			String	st6 = intf.ToString();
			if (st6.Length > 2)
				x = (float)System.Convert.ToDouble(xwidth/2)+7;
			else
				if (st6.Length == 2)
					x = (float)System.Convert.ToDouble(xwidth/2)+11;
				else
					if (st6.Length == 1)
					x = (float)System.Convert.ToDouble(xwidth/2)+15;
			y = (float)System.Convert.ToDouble(yheight/4)+5;
			g.DrawString(st6, drawFont,objBrush2,x, y);

			m1 = k * System.Convert.ToDecimal(k6);
			int	intg = (int)dMinLC + (int)m1;
			String	st7 = intg.ToString();
			if (st7.Length > 2)
				x = (float)System.Convert.ToDouble(xwidth/2)+14;
			else
				if (st7.Length== 2)
					x = (float)System.Convert.ToDouble(xwidth/2)+17;
				else
					if (st7.Length == 1)
					x = (float)System.Convert.ToDouble(xwidth/2)+20;
			y = (float)System.Convert.ToDouble(yheight/4)+17;
			g.DrawString(st7, drawFont,objBrush2,x, y);

			m1 = k * System.Convert.ToDecimal(k7);
			int	inth = (int)dMinLC + (int)m1;
			String	st8 = inth.ToString();
			if (st8.Length > 2)
				x = (float)System.Convert.ToDouble(xwidth/2)+15;
			else
				if (st8.Length== 2)
					x = (float)System.Convert.ToDouble(xwidth/2)+18;
				else
					if (st8.Length == 1)
					x = (float)System.Convert.ToDouble(xwidth/2)+21;
			y = (float)System.Convert.ToDouble(yheight/4)+28;
			g.DrawString(st8, drawFont,objBrush2,x, y);

			m1 = k * System.Convert.ToDecimal(k8);
			int	inti1 = (int)dMinLC + (int)m1;
			String	st9 = inti1.ToString();
			if (st9.Length > 2)
				x = (float)System.Convert.ToDouble(xwidth/2)+6;
			else
				if (st9.Length== 2)
					x = (float)System.Convert.ToDouble(xwidth/2)+10;
				else
					if (st9.Length == 1)
					x = (float)System.Convert.ToDouble(xwidth/2)+14;
			y = (float)System.Convert.ToDouble(yheight/4)+40;
			g.DrawString(st9, drawFont,objBrush2,x, y);

			// The reading is mapped to an angle with the same 250-degree formula and then
			// converted to radians. For example, "500" with range 0 to 1000 gives 125 + 145 = 270
			// degrees, which points straight up because screen y grows downward.
			double yyy = System.Convert.ToDouble(cValue) - System.Convert.ToDouble(dMinLC);
			double radx	= (yyy * 250/(System.Convert.ToDouble(dMaxLC)-System.Convert.ToDouble(dMinLC)) + 145) * Math.PI / 180; 
			// Both needle ends use yheight/2 - 15 as the radius on both axes, so on a non-square
			// control the needle keeps a fixed length while the arcs become ellipses.
			int	x1	= (int)(Math.Cos(radx) * ((yheight/2-15)) +xwidth/2 );
			int	y1	= (int)(Math.Sin(radx) * ((yheight/2-15)) +yheight/2); 
			int	x2	= (int)(Math.Cos(radx) * ((yheight/2-15)*0.5) +xwidth/2 );
			int	y2	= (int)(Math.Sin(radx) * ((yheight/2-15)*0.5) +yheight/2); 
			// A thin line runs from the tip to the centre, and a thicker line, shifted one pixel
			// left, covers the inner half.
			g.DrawLine(objPen1, x1, y1,xwidth/2,yheight/2 ); 
			g.DrawLine(objPen2,x2-1,y2,xwidth/2-1,yheight/2); 
			SolidBrush objBrush4	= new SolidBrush(System.Drawing.Color.Black);
			// A 10-pixel hub is drawn last so that it covers where the needle lines meet.
			g.FillEllipse(objBrush4, (xwidth/2-5),(yheight/2-5),10,10);
			// Every pen, brush and font is created anew on each paint and disposed here, after all
			// drawing is done.
			objBrush4.Dispose();
			drawFont.Dispose();
			drawFonta.Dispose();
			objBrush1.Dispose();
			objBrush2.Dispose();
			objBrush3.Dispose();
			objPen1.Dispose();
			objPen2.Dispose();
			objPen3.Dispose();
			objPen4.Dispose();
			objPen5.Dispose();
			objPen6.Dispose();

		}

		/// <summary>
		/// Draws one radial tick at kdangle degrees. It runs from radius yheight/2 - 20 inward to
		/// that radius times bl1/bl2. For a height of 110, the radius is 35, and 6/7 puts the inner
		/// end at 30, giving a 5-pixel tick.
		/// </summary>
		private void kdpaint(Pen kdpen,double kdangle,int bl1,int bl2)
		{
			double	radx	= (kdangle) * Math.PI / 180; 
			int	x1	= (int)(Math.Cos(radx) * ((yheight/2-20)) +xwidth/2 );
			int	y1	= (int)(Math.Sin(radx) * ((yheight/2-20)) +yheight/2); 
			double a	= System.Convert.ToDouble(bl1);
			double b	= System.Convert.ToDouble(bl2);
			int	x2	= (int)(Math.Cos(radx) * ((yheight/2-20))*a/b +xwidth/2 );
			int	y2	= (int)(Math.Sin(radx) * ((yheight/2-20))*a/b +yheight/2); 
			g.DrawLine(kdpen, x1, y1,x2,y2);
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose( bool disposing )
		{
			// The finally block calls base.Dispose(true) even if ReleaseComponents throws. The
			// return inside try still runs the finally block, so base.Dispose(false) is reached
			// only when disposing is false.
			if ( disposing )
			{
				try
				{
					ReleaseComponents();
					return;
				}
				finally
				{
					base.Dispose( true );
				}
			}
			base.Dispose( false );
		}
		private void ReleaseComponents()
		{
			if ( this.components != null )
			{
				this.components.Dispose();
			}
		}



		/// <summary>
		/// Sets the defaults: a 0 to 1000 range, alarm thresholds at 180 and 210, the unit "kPa",
		/// highlight on, a caption, and a reading of "0.00".
		/// </summary>
		private void initdata()
		{
		  	cValue			     = "0.00";
			dAlarmMin		   = System.Convert.ToDecimal(180);
			dpAlarmMin		   = System.Convert.ToDecimal(210);
			bHighlight		   = true;
			cUnit			       = "kPa";
			dMaxLC			     = System.Convert.ToDecimal(1000);
			dMinLC			     = System.Convert.ToDecimal(0);
			cCompany = "Torledor";

		}
	}
}
