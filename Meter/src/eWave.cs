/*
 * Draws a time trace on a black panel with a grid and four horizontal level lines. Each assignment
 * to Value runs setvalue, which stores the sample and its screen point in a ring of slots and
 * repaints. vtp rebuilds the stored points from the kept values when the size or the VL/VH range
 * changes. Both paint passes draw through the shared g field.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Meter
{
	public class eWave : System.Windows.Forms.Panel
	{
		private System.ComponentModel.Container components;
		private string cValue;
		/// <summary>
		/// A value equal to iVh maps to y 0, and a value equal to iVl maps to the panel's bottom
		/// edge.
		/// </summary>
		private decimal iVl=0,iVh=100;
		private decimal dAlarmMax=100, dAlarmMin=0;
		private decimal dpAlarmMax=100, dpAlarmMin=0;
		private bool bHighlight=false;
		private int xwidth,yheight;
		private Graphics g;

		private decimal dValue = 0;
		private string cUnit;
		private string cBt1;
		private string cBt2;

		/// <summary>
		/// Samples per vertical division; the ring then holds n = 5*20 = 100 points across the
		/// width.
		/// </summary>
		private int giPpunit=5;
		private int liVlineCount=20;
		private int liHlineCount=6;

		/// <summary>
		/// giWaven counts stored samples and stops at n; giWavewn is the next slot to write and
		/// returns to 0 only after passing n.
		/// </summary>
		private int giWaven=0,giWavewn=0;
		private Point[] pointWave=new Point[110];
		private decimal[] iaWave=new decimal[110];
		public int VlineCount
		{
			set
			{
				liVlineCount=value;
				// Grows both buffers to n+1 entries, since setvalue can write slot n; they never
				// shrink here.
				if(pointWave.Length<giPpunit*value+1)
				{
					Array.Resize(ref pointWave,giPpunit*value+1);
					Array.Resize(ref iaWave,giPpunit*value+1);
				}
			}
		}

		public int HlineCount
		{
			set
			{
				liHlineCount=value;
			}
		}

		public decimal Value
		{
			get
			{
				return dValue;
			}
			set
			{
				dValue = value;
				setvalue();
			}
		}

		public decimal VL
		{
			get
			{
				return iVl;
			}

			set
			{
				iVl = value;
				vtp();
			}
		}

		public decimal VH
		{
			get
			{
				return iVh;
			}

			set
			{
				iVh = value;
				vtp();
			}
		}

		/// <summary>
		/// Same fields as VH and VL under other names.
		/// </summary>
		public decimal MaxLc
		{
			get{return iVh;}
			set{
				iVh=value;
				vtp();
			}
		}
		public decimal MinLc
		{
			get{return iVl;}
			set{
				iVl=value;
				vtp();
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
				dAlarmMax=value;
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
				dpAlarmMax=value;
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
			set
			{
				cUnit=value;
			}
		}

		public string Bt1
		{
			set
			{
				cBt1=value;
			}
		}

		public string Bt2
		{
			set
			{
				cBt2=value;
			}
		}

		public bool Highlight
		{
			set
			{
				bHighlight=value;
				this.Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// wavepaint draws through this field, so it must be set from the current event first.
			g=e.Graphics;
			if ( this.Width > 0 && this.Height>0 )
			{
				wavepaint();
			}
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			g=e.Graphics;
			base.OnPaintBackground(e);
			if ( this.Width > 0 && this.Height>0 )
			{
				waveBackgroundpaint();
			}
		}

		protected override void OnResize(EventArgs eventargs)
		{
			base.OnResize (eventargs);
			if ( this.Width > 0 && this.Height>0 )
			{
				vtp();
			}
		}

		public eWave()
		{
			initdata();
			InitializeComponent();
			SetStyle(ControlStyles.UserPaint|ControlStyles.AllPaintingInWmPaint|ControlStyles.DoubleBuffer,true);
			UpdateStyles();
		}

		#region Default Init & other method
		/// <summary>
		/// Replaces the buffers with fresh 110-entry arrays, dropping samples and any size set by
		/// VlineCount, so set VlineCount after this.
		/// </summary>
		public void initdata()				//初始化数值
		{
			giPpunit=5;
			liVlineCount=20;
			liHlineCount=6;
			giWaven=0;
			giWavewn=0;
			pointWave=new Point[110];
			iaWave=new decimal[110];

			dAlarmMax=100;
			dAlarmMin=0;
			dpAlarmMax=100;
			dpAlarmMin=0;
			bHighlight=false;
			iVl=0;
			iVh=100;
		}

		void waveBackgroundpaint()	//	背景
		{
			int i,divw;
			Pen p=new Pen(Color.LimeGreen,1);
			Pen p1=new Pen(Color.Black,1);
			if(!bHighlight)
			{
				p.Dispose();
				p=new Pen(Color.Silver,1);
			}

			xwidth=this.Width;
			yheight=this.Height;

			Color bkclr=new Color();
			bkclr=Color.Black;
			g.FillRectangle(new SolidBrush(bkclr),0,0,xwidth,yheight);	//	背景黑
			g.DrawRectangle(p1,0,0,xwidth,yheight);						//	外边框

			for(i=1;i<this.liVlineCount;i++)
			{								//	垂直分割线
				divw=xwidth *i / this.liVlineCount;
				g.DrawLine(p,divw,0,divw,yheight);
			}

			for(i=1;i<this.liHlineCount;i++)
			{								//	水平分割线
				divw=yheight * i / this.liHlineCount;
				g.DrawLine(p,0,divw,xwidth,divw);
			}
			p.Dispose();
			p1.Dispose();
		}

		void wavepaint()			//	波形
		{
			// Levels are scaled by vw before integer math, keeping two decimal places.
			int vw=100;

			int n=this.liVlineCount*this.giPpunit;
			Pen wavepen1;

			int u2dw,u2up;
			int y,ey,u1up,u1dw,waveat1=0,waveat2=0;

			Pen uppen=new Pen(Color.Magenta,1);
			Pen dwpen=new Pen(Color.Aqua,1);
			Pen pUHalarm=new Pen(Color.Red,1);
			Pen pULalarm=new Pen(Color.DodgerBlue,1);

			u2dw=Convert.ToInt32((decimal)vw*this.iVl);
			u2up=Convert.ToInt32((decimal)vw*this.iVh);
			// Unless VH exceeds VL only the grid shows, which also keeps waveat2 above zero.
			if(u2up>u2dw)	//i_MaxLc>i_MinLc
			{
				this.xwidth=this.Width;
				this.yheight=this.Height;

				int i_AlarmMax1=decimal.ToInt32((decimal)vw*this.dAlarmMax);
				int i_AlarmMin1=decimal.ToInt32((decimal)vw*this.dAlarmMin);

				waveat1=this.yheight;
				waveat2=u2up-u2dw;
				// With VL 0, VH 100, height 200 and AlarmMax 80, ey = (10000-8000)*200/10000 = 40.
				ey=(u2up-i_AlarmMax1)*waveat1/waveat2;
				y=(u2up-i_AlarmMin1)*waveat1/waveat2;

				int i_AlarmMax=decimal.ToInt32((decimal)vw*this.dpAlarmMax);
				int i_AlarmMin=decimal.ToInt32((decimal)vw*this.dpAlarmMin);

				waveat1=yheight;
				u1up=(u2up-i_AlarmMax)*waveat1/waveat2;
				u1dw=(u2up-i_AlarmMin)*waveat1/waveat2;

				g.DrawLine(pUHalarm,0,ey,xwidth,ey);
				g.DrawLine(dwpen,0,y,xwidth,y);
				g.DrawLine(uppen,0,u1up,xwidth,u1up);
				g.DrawLine(pULalarm,0,u1dw,xwidth,u1dw);

				wavepen1=new Pen(Color.Yellow,2);
				Pen pen_red=new Pen(Color.Red,2);
				int w,ws;
				// ws is the slot written last; when w is 0, the newest sample sits in slot n.
				w=this.giWavewn;
				if(w>0) ws=w-1;
				else 	ws=n;
				if(ws>=0)
				{
					if(w>1)
					{
						// Joins points 0 to w-1 with straight segments (tension 0), the part
						// written since the last wrap.
						this.g.DrawCurve(wavepen1,this.pointWave,0,w-1,0);
					}
					// When full, slots w to n-1 hold older samples and are drawn as a second
					// curve, leaving a gap at the write position.
					if(this.giWaven>=n)		//	Buffer OVER
					{
						w=this.giWavewn;
						if(w<n-1)
							this.g.DrawCurve(wavepen1,this.pointWave,w,(n-w-1),0);
					}
					if(this.giWaven>0)
					{
						this.g.DrawPie(pen_red,pointWave[ws].X-1,pointWave[ws].Y-1,2,2,0,360);
					}
				}				
				wavepen1.Dispose();
				pen_red.Dispose();
			}
			uppen.Dispose();
			dwpen.Dispose();
			pUHalarm.Dispose();
			pULalarm.Dispose();
		}

		private void setvalue()					//	形成波形
		{
			int i,n=this.giPpunit*this.liVlineCount;
			int ww,hw;
			decimal ydif,yv;

			int ru_eh;
			Point point1=new Point();
			// The count is raised before the write and held at n once the ring is full.
			i=this.giWaven;
			if(i>=n) this.giWaven=n;
			else this.giWaven=i+1;	

			this.xwidth=this.Width;
			this.yheight=this.Height;

			// Slot 50 of 100 on a 400-pixel panel gives x 200.
			ru_eh=this.giWavewn*this.xwidth/n;
			hw=0;
			if(this.iVh>this.iVl)
			{
				ydif=decimal.Subtract(this.iVh,this.iVl);
				yv=decimal.Subtract(this.iVh,this.dValue);
				// VL 0, VH 100, height 200 and value 25 give (100-25)*200/100 = 150; if VH is not
				// above VL, y stays 0.
				hw=Convert.ToInt32((decimal)this.yheight*yv/ydif);
			}

			// The raw value is kept so vtp can rebuild this point after a resize or range change.
			this.iaWave[this.giWavewn]=this.dValue;
			point1=new Point(ru_eh,hw);
			this.pointWave[this.giWavewn]=point1;
			ww=this.giWavewn+1;this.giWavewn=ww;
			if(ww>n) this.giWavewn=0;
			this.Refresh();
		}

		private void vtp()
		{
			int i,n=this.giPpunit*this.liVlineCount;
			int hw;
			decimal ydif,yv;
			int xv;
			this.xwidth=this.Width;
			this.yheight=this.Height;

			if(this.iVh>this.iVl)
			{
				// Only the first giWaven slots are rebuilt, with the same x spacing setvalue uses.
				for(i=0;i<this.giWaven;i++)
				{
					xv=this.xwidth*i/n;
					ydif=decimal.Subtract(this.iVh,this.iVl);
					yv=decimal.Subtract(this.iVh,this.iaWave[i]);
					hw=Convert.ToInt32((decimal)this.yheight*yv/ydif);
					pointWave[i]=new Point(xv, hw);
				}
			}

			this.Refresh();
		}
		#endregion //	Default Init & other method

		/// <summary>
		/// Pens are disposed inside each paint method; only the designer container is released
		/// here.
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
			this.SuspendLayout();
			// 
			// eWave
			// 
			this.ResumeLayout(false);
		}
		#endregion
	}
}
