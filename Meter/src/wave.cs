/*
 * Provides a panel that paints an oscilloscope-style grid: a black field with 19 vertical lines at
 * twentieths of the width and 5 horizontal lines at sixths of the height. Painting happens in the
 * background pass, which stores the event's Graphics in a shared field before the grid routine
 * draws through it. The value and alarm properties only store what callers set, and the grid
 * routine reads only Highlight and the current size.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Meter
{
	/// <summary>
	/// Summary description for wave.
	/// </summary>
	public class Wave : System.Windows.Forms.Panel
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Wave()
		{
			// This call is required by the Windows.Forms Designer.
			//
			InitializeComponent();

        	// User paint plus AllPaintingInWmPaint and double buffering make the background and
        	// the grid draw together off screen, so resizing and repainting do not flicker;
        	// UpdateStyles applies the new styles.
        	this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			this.UpdateStyles();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}
		#endregion
		
		private string cValue;
		private int iVl;
		private int iVh;
		private decimal dAlarmMax;
		private decimal dAlarmMin;
		private decimal dpAlarmMax;
		private decimal dpAlarmMin;
		/// <summary>
		/// Defaults to false, so the grid starts lime green.
		/// </summary>
		private bool bHighlight = false;
		private int xwidth, yheight;
		
		
		/// <summary>
		/// Holds the Graphics of the paint event in progress and is valid only during that event;
		/// waveBackgroundpaint draws through it, so it must be set first.
		/// </summary>
		private Graphics g;
		
		public string Value
		{
			get
			{
				return cValue;
			}
			set
			{
				cValue = value;
			}
		}

		public int VL
		{
			get
			{
				return iVl;
			}
			set
			{
				iVl = value;
			}
		}
		public int VH
		{
			get
			{
				return iVh;
			}
			set
			{
				iVh = value;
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
		
		public bool Highlight
		{
			get
			{
				return bHighlight;
			}
			set
			{
				bHighlight = value;
			}
		}
		
		/// <summary>
		/// Event-handler method for the paint events of the wave object.
		/// Handle your custom drawing in this method.
		/// </summary>
		/// <param name="e">A PaintEventArgs that contains the event data.</param>
		protected override void OnPaint(PaintEventArgs e) 
		{
			base.OnPaint(e);
			// Only records the Graphics, because the whole grid is drawn in the background pass.
			g = e.Graphics;
		}
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			g = e.Graphics;

			base.OnPaintBackground(e);
			// A zero-size panel, such as one collapsed by its layout, has nothing to draw, so the
			// grid routine is skipped.
			if (this.Width > 0 && this.Height > 0)
			{
			waveBackgroundpaint();
			}

		}

		private void waveBackgroundpaint()
		{
			Pen linepen = new Pen(Color.LimeGreen, 1);
			Pen brdpen = new Pen(Color.Black, 1);
			if (bHighlight)
			{
				// Highlight changes only the grid line colour to silver; the fill stays black.
				linepen = new Pen(Color.Silver, 1);
			}
			// Size is read on every paint, so a resized panel redraws its grid at the new
			// proportions.
			xwidth = this.Width;
			yheight = this.Height;
			
			Color cbrush = Color.Black;

			g.FillRectangle(new SolidBrush(cbrush),0,0,xwidth,yheight);
			g.DrawRectangle(brdpen,0,0,xwidth,yheight);
				
			// draw the vertical lines.
			g.DrawLine(linepen,xwidth*1/20,0,xwidth*1/20, yheight);
			// Multiplying before the integer division keeps positions exact: at width 310,
			// 310*3/20 = 46, whereas 3*(310/20) would give 45.
			g.DrawLine(linepen,xwidth*2/20,0,xwidth*2/20, yheight);
			g.DrawLine(linepen,xwidth*3/20,0,xwidth*3/20, yheight);
			g.DrawLine(linepen,xwidth*4/20,0,xwidth*4/20, yheight);
			g.DrawLine(linepen,xwidth*5/20,0,xwidth*5/20, yheight);
			g.DrawLine(linepen,xwidth*6/20,0,xwidth*6/20, yheight);
			g.DrawLine(linepen,xwidth*7/20,0,xwidth*7/20, yheight);
			g.DrawLine(linepen,xwidth*8/20,0,xwidth*8/20, yheight);
			g.DrawLine(linepen,xwidth*9/20,0,xwidth*9/20, yheight);
			g.DrawLine(linepen,xwidth*10/20,0,xwidth*10/20, yheight);
			g.DrawLine(linepen,xwidth*11/20,0,xwidth*11/20, yheight);	
			g.DrawLine(linepen,xwidth*12/20,0,xwidth*12/20, yheight);
			g.DrawLine(linepen,xwidth*13/20,0,xwidth*13/20, yheight);
			g.DrawLine(linepen,xwidth*14/20,0,xwidth*14/20, yheight);
			g.DrawLine(linepen,xwidth*15/20,0,xwidth*15/20, yheight);
			g.DrawLine(linepen,xwidth*16/20,0,xwidth*16/20, yheight);
			g.DrawLine(linepen,xwidth*17/20,0,xwidth*17/20, yheight);
			g.DrawLine(linepen,xwidth*18/20,0,xwidth*18/20, yheight);
			g.DrawLine(linepen,xwidth*19/20,0,xwidth*19/20, yheight);

			//draw the horizontal lines.
			g.DrawLine(linepen,0,yheight*1/6,xwidth,yheight*1/6);
			// At height 120 the lines fall at 20, 40, 60, 80 and 100; the top and bottom edges get
			// no grid line.
			g.DrawLine(linepen,0,yheight*2/6,xwidth,yheight*2/6);
			g.DrawLine(linepen,0,yheight*3/6,xwidth,yheight*3/6);
			g.DrawLine(linepen,0,yheight*4/6,xwidth,yheight*4/6);
			g.DrawLine(linepen,0,yheight*5/6,xwidth,yheight*5/6);
		}

        
	}
}
