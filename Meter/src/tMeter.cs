/*
 * Paints a vertical temperature-style gauge on a PictureBox, with a scale from 20 to 120, a
 * magenta alarm band, a yellow warning band and a red needle for the current reading. The Value,
 * AlarmMax and pAlarmMax properties only store data. OnPaint hands its Graphics to wtpaint, which
 * redraws the whole gauge from those fields on every paint. A scale value v is drawn at y = 130 -
 * v pixels, so the drawing assumes the control's fixed pixel layout rather than scaling to its
 * size. Highlight switches between a coloured palette and a grey one.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Drawing.Imaging;


namespace Meter
{
	public class tMeter : PictureBox
	{
		private Container components;

		/// <summary>
		/// Reading kept as text and only parsed to decimal when painted, so it must hold decimal
		/// text by then.
		/// </summary>
		private string cValue;

		private string cUnit;

		private decimal dAlarmMax;

		private decimal dpAlarmMax;

		private bool bHighlight;

		private int xwidth;

		private int yheight;

		/// <summary>
		/// Set from each paint event and used by wtpaint during that same paint.
		/// </summary>
		private Graphics g;

		public tMeter()
		{
			// Stays false if any setup step throws, so the finally block can dispose the
			// half-built control before the exception continues.
			bool flag = false;
			try
			{
				this.InitializeComponent();
				// Double buffering with all painting done in OnPaint keeps the repaint on each
				// value change from flickering.
				this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
				base.UpdateStyles();
				this.initdata();
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Releases the designer component container, if one was created; called from
		/// Dispose(true).
		/// </summary>
		private void hb()
		{
			IDisposable disposable = this.components;
			if (disposable != null)
			{
				disposable.Dispose();
			}
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(tMeter));
			base.Image = (Image)resources.GetObject("$this.Image");
		}

		private void initdata()
		{
			this.cValue = "0.00";
			this.bHighlight = true;
			this.cUnit = "℃";
		}

		public string Unit
		{
			get
			{
				return this.cUnit;
			}
			set
			{
				this.cUnit = value;
			}
		}

		public string Value
		{
			get
			{
				return this.cValue;
			}
			set
			{
				this.cValue = value;
				// Empty text and the sensor markers "OPEN" and "---" are stored as "0", which puts
				// the needle at its lowest, clamped position.
				if (value.Length == 0 || this.cValue.Equals("OPEN") || this.cValue.Equals("---"))
				{
					this.cValue = "0";
				}
			}
		}

		public decimal AlarmMax
		{
			get
			{
				return this.dAlarmMax;
			}
			set
			{
				this.dAlarmMax = value;
			}
		}

		public decimal pAlarmMax
		{
			get
			{
				return this.dpAlarmMax;
			}
			set
			{
				this.dpAlarmMax = value;
			}
		}

		public bool Highlight
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.bHighlight;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.bHighlight = value;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			this.g = e.Graphics;
			// Skips drawing while the control has no area, for example while it is minimised or
			// being laid out.
			if (base.Width > 0 && base.Height > 0)
			{
				this.wtpaint();
			}
		}

		private void wtpaint()
		{
			Pen pen = new Pen(Color.Red, 3f);
			Pen linePen;
			SolidBrush textBrush;
			SolidBrush unitBrush;
			SolidBrush warningBrush = new SolidBrush(Color.Yellow);
			SolidBrush alarmBrush = new SolidBrush(Color.Magenta);
			if (this.bHighlight)
			{
				linePen = new Pen(Color.Blue, 1f);
				textBrush = new SolidBrush(Color.Blue);
				unitBrush = new SolidBrush(Color.Green);
			}
			else
			{
				linePen = new Pen(Color.Black, 1f);
				textBrush = new SolidBrush(Color.Black);
				unitBrush = new SolidBrush(Color.Black);
				// The default brushes and pen are disposed before the grey ones replace them, so
				// no GDI objects are leaked.
				warningBrush.Dispose();
				alarmBrush.Dispose();
				pen.Dispose();
				warningBrush = new SolidBrush(Color.Silver);
				alarmBrush = new SolidBrush(Color.Gray);
				pen = new Pen(Color.Gray, 3f);
			}
			this.xwidth = base.Width;
			this.yheight = base.Height;
			// Maps thresholds to pixel rows. AlarmMax 90 gives y 40, pAlarmMax 80 gives y 50.
			// Convert.ToInt32 rounds the decimal to the nearest integer, with halves going to the
			// even number.
			int alarmTop = 130 - Convert.ToInt32(this.dAlarmMax);
			int warningTop = 130 - Convert.ToInt32(this.dpAlarmMax);
			// Rows below 115, which are values under 15, are held at the bottom of the scale.
			if (alarmTop > 115)
			{
				alarmTop = 115;
			}
			if (warningTop > 115)
			{
				warningTop = 115;
			}
			// The alarm band runs from the top margin at y 7 down to the alarm row; with AlarmMax
			// 90 it is 33 pixels tall.
			this.g.FillRectangle(alarmBrush, 7, 7, 36, alarmTop - 7);
			// The warning band fills the space between the alarm row and the warning row, which is
			// 10 pixels in the example above.
			this.g.FillRectangle(warningBrush, 7, alarmTop, 36, warningTop - alarmTop);
			// Spine, then long ticks every 10 pixels at values 20 to 120, then short ticks at the
			// values ending in 5.
			this.g.DrawLine(linePen, 24, 8, 24, 115);
			this.g.DrawLine(linePen, 15, 110, 31, 110);
			this.g.DrawLine(linePen, 15, 100, 31, 100);
			this.g.DrawLine(linePen, 15, 90, 31, 90);
			this.g.DrawLine(linePen, 15, 80, 31, 80);
			this.g.DrawLine(linePen, 15, 70, 31, 70);
			this.g.DrawLine(linePen, 15, 60, 31, 60);
			this.g.DrawLine(linePen, 15, 50, 31, 50);
			this.g.DrawLine(linePen, 15, 40, 31, 40);
			this.g.DrawLine(linePen, 15, 30, 31, 30);
			this.g.DrawLine(linePen, 15, 20, 31, 20);
			this.g.DrawLine(linePen, 15, 10, 29, 10);
			this.g.DrawLine(linePen, 20, 105, 28, 105);
			this.g.DrawLine(linePen, 20, 95, 28, 95);
			this.g.DrawLine(linePen, 20, 85, 28, 85);
			this.g.DrawLine(linePen, 20, 75, 28, 75);
			this.g.DrawLine(linePen, 20, 65, 28, 65);
			this.g.DrawLine(linePen, 20, 55, 28, 55);
			this.g.DrawLine(linePen, 20, 45, 28, 45);
			this.g.DrawLine(linePen, 20, 35, 28, 35);
			this.g.DrawLine(linePen, 20, 25, 28, 25);
			this.g.DrawLine(linePen, 20, 15, 28, 15);
			Font font = new Font("Arial", 6f);
			this.g.DrawString("20", font, textBrush, 32f, 105f);
			this.g.DrawString("30", font, textBrush, 32f, 95f);
			this.g.DrawString("40", font, textBrush, 32f, 85f);
			this.g.DrawString("50", font, textBrush, 32f, 75f);
			this.g.DrawString("60", font, textBrush, 32f, 65f);
			this.g.DrawString("70", font, textBrush, 32f, 55f);
			this.g.DrawString("80", font, textBrush, 32f, 45f);
			this.g.DrawString("90", font, textBrush, 32f, 35f);
			// Three-digit labels start 3 pixels further left so they stay inside the scale.
			this.g.DrawString("100", font, textBrush, 29f, 25f);
			this.g.DrawString("110", font, textBrush, 29f, 15f);
			this.g.DrawString("120", font, textBrush, 29f, 5f);
			Font font2 = new Font("Arial", 8f);
			this.g.DrawString(this.cUnit, font2, unitBrush, 29f, 115f);
			// A short stub below the 20 mark, drawn for every reading.
			this.g.DrawLine(pen, 24, 110, 24, 117);
			// The needle follows the same mapping: a Value of "75" draws from y 110 up to y 55.
			int needleTop = 130 - Convert.ToInt32(Convert.ToDecimal(this.cValue));
			if (needleTop > 115)
			{
				needleTop = 115;
			}
			this.g.DrawLine(pen, 24, 110, 24, needleTop);
			pen.Dispose();
			linePen.Dispose();
			textBrush.Dispose();
			unitBrush.Dispose();
			warningBrush.Dispose();
			alarmBrush.Dispose();
			font.Dispose();
			font2.Dispose();
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			// When disposing is true, the components are released first and the base dispose runs
			// in the finally block even if that release throws; otherwise only the base dispose
			// runs.
			if (A_0)
			{
				try
				{
					this.hb();
					return;
				}
				finally
				{
					base.Dispose(true);
				}
			}
			base.Dispose(false);
		}
	}
}
