/*
 * Draws a gauge on a PictureBox whose default unit label is V. The gauge is a 120-degree arc from
 * 210 to 330 degrees, split into yellow, green and yellow bands by the Vl and Vh limits, with
 * ticks, scale labels, a unit label and a needle pointing at Value. Callers set MaxLc, Unit, Vl,
 * Vh, Value and Highlight, and none of these setters repaints, so a change shows only at the next
 * paint. OnPaint stores the paint Graphics in a field and calls batvpaint, which calls kdpaint1
 * for each tick; both draw through that field. Turning Highlight off swaps every colour for black
 * or greys.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Meter
{
    public class batvMeter : System.Windows.Forms.PictureBox
    {
        private System.ComponentModel.Container components;
        private string cValue;
        private decimal dVl;
        private decimal dVh;
        private bool bHighlight;
        private int xwidth;
        private int yheight;
        private Graphics g;
        private decimal dmaxlc;
        private string cUnit;


        /// <summary>
        /// Turns on user painting inside WM_PAINT with double buffering, then seeds the defaults;
        /// if any step throws, the finally block disposes the base control before the exception
        /// leaves.
        /// </summary>
        public batvMeter()
        {
            bool bInitDone = false;
            try
            {
                InitializeComponent();
                SetStyle( System.Windows.Forms.ControlStyles.UserPaint // custom Paint
                   |  System.Windows.Forms.ControlStyles.AllPaintingInWmPaint // no background paint
                    | System.Windows.Forms.ControlStyles.DoubleBuffer,  // double buffering
                   true
                   );
               UpdateStyles();
                initdata();
                bInitDone = true;
            }
            finally
            {
                if (!bInitDone)
                {
                    base.Dispose(true);
                }
            }
        }
        private void ReleaseComponents()
        {
            IContainer container = this.components;
            if (container != null)
            {
                container.Dispose();
            }
        }

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();

            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// The default full scale of 40 matches the needle's fixed 3 degrees per unit to the
        /// 120-degree arc (40 × 3 = 120).
        /// </summary>
        private void initdata()
        {
            int i;

            cValue = "0.00";
            bHighlight = true;

            cUnit = "V";

            i = 40;

            decimal decimal1 = new decimal(i);
            this.dmaxlc = decimal1;

        }


        /// <summary>
        /// Full-scale value that sets the band angles and the middle and right labels; each paint
        /// trims it to two decimals in place, and a value of zero makes the band division throw.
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


        public string Unit
        {
            get
            {
                return cUnit;
            }
            set
            {
                cUnit = value;
            }
        }

        public string Value
        {
            get
            {
                return cValue;
            }
            set
            {
                cValue = value;
                if ((value.Length == 0) || cValue.Equals("OPEN") || cValue.Equals("---"))
                {
                    cValue = "0";
                }
            }
        }
        public decimal Vl
        {
            get
            {
                return dVl;
            }
            set
            {
                dVl = value;
            }
        }
        public decimal Vh
        {
            get
            {
                return dVh;
            }
            set
            {
                dVh = value;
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
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // This Graphics is valid only during this paint call, and batvpaint and kdpaint1 read
            // it from the field, so neither can draw outside OnPaint; a zero-sized control skips
            // drawing.
            g = e.Graphics;
            if ((this.Width > 0) && (this.Height > 0))
            {

                batvpaint();

            }
        }
        /// <summary>
        /// Picks pens and brushes for the Highlight state, draws bands, the inner scale arc, ticks,
        /// labels, needle and hub, then disposes every GDI+ object it created.
        /// </summary>
        private void batvpaint()
        {

            int iv = 120;
            int iw = 100;
            int ix = 2;

            Pen myPen = new Pen(Color.Black, 3);

            Pen mypen1;
            Pen mypen2LC = new Pen(Color.Red, 1);
            Pen mypen3 = new Pen(Color.Red, 3);
            Pen mypen4green = new Pen(Color.Lime, 4);
            Pen mypen5yellow = new Pen(Color.Yellow, 4);
            Pen mypen6Magenta = new Pen(Color.Magenta, 4);
            SolidBrush mysolidBrush1;
            SolidBrush mysolidBrush2;
            if (bHighlight)
            {
                mypen1 = new Pen(Color.Blue, 1);
                mysolidBrush1 = new SolidBrush(Color.Blue);
                mysolidBrush2 = new SolidBrush(Color.Green);
            }
            else
            {
                mypen1 = new Pen(Color.Black, 1);
                mysolidBrush1 = new SolidBrush(Color.Black);
                mysolidBrush2 = new SolidBrush(Color.Black);

                mypen2LC.Dispose();
                mypen3.Dispose();
                mypen4green.Dispose();
                mypen5yellow.Dispose();
                mypen6Magenta.Dispose();
                mypen2LC = new Pen(Color.Black, 1);
                mypen3 = new Pen(Color.Black, 3);
                mypen4green = new Pen(Color.Gainsboro, 4);
                mypen5yellow = new Pen(Color.Silver, 4);
                mypen6Magenta = new Pen(Color.Gray, 4);

            }


            int liv1, liv2, v1, v2;
            xwidth = this.Width;
            yheight = this.Height;
            // Band limits become degrees at 120/MaxLc per unit, rounded by Convert.ToInt32. With
            // MaxLc 40, Vh 30 and Vl 10, v1 is 90 and v2 is 30, so yellow spans 210–240, green
            // 240–300 and yellow 300–330.
            v1 = (Convert.ToInt32(iv * dVh / dmaxlc));
            v2 = (Convert.ToInt32(iv * dVl / dmaxlc));
            // Truncates MaxLc to two decimals in the field itself, so 40.456 becomes 40.45; this
            // runs after v1 and v2, so the first paint scales the bands with the untrimmed value
            // while the labels use the trimmed one.
            int imaxlc = (int)(dmaxlc * iw);
            dmaxlc = imaxlc / (decimal)iw;
            // The bounding box is about twice the control height, which puts the ellipse centre
            // near the needle pivot at (xwidth/2, yheight-18), so the arc curves over the pivot.
            g.DrawArc(mypen5yellow, 15, 18, xwidth - 30, yheight * 2 - 70, 210, v2);
            // If Vh maps below Vl, green runs to the end of the arc; otherwise v1 is capped at 120
            // so the last yellow sweep never turns negative.
            if (v1 < v2) v1 = 120; else if (v1 > 120) v1 = 120;
            g.DrawArc(mypen4green, 15, 18, xwidth - 30, yheight * 2 - 70, 210 + v2, v1 - v2);
            g.DrawArc(mypen5yellow, 15, 18, xwidth - 30, yheight * 2 - 70, 210 + v1, 120 - v1);
            g.DrawArc(mypen1, 21, 24, xwidth - 42, yheight * 2 - 82, 210, 120);




            // Nine ticks every 15 degrees; the ratio bl1/bl2 sets the length, giving long end and
            // centre ticks at 5/6, medium ticks at 7/8 and short ticks at 15/16.
            kdpaint1(mypen1, 210, 5, 6, 45);
            kdpaint1(mypen1, 225, 15, 16, 45);

            kdpaint1(mypen1, 240, 7, 8, 44);
            kdpaint1(mypen1, 255, 15, 16, 44);
            kdpaint1(mypen1, 270, 5, 6, 43);
            kdpaint1(mypen1, 285, 15, 16, 44);
            kdpaint1(mypen1, 300, 7, 8, 44);
            kdpaint1(mypen1, 315, 15, 16, 45);
            kdpaint1(mypen1, 330, 5, 6, 45);






            Font Myfont = new Font("Arial", 8);
            Font Myfont1 = new Font("Arial", 7);
            string vstr;
            float a1, b1;
            vstr = cUnit;
            // 写入单位
            a1 = ((float)Convert.ToDouble((xwidth / 2)) - 6);
            b1 = ((float)Convert.ToDouble((yheight / 2)) + 1);
            g.DrawString(vstr, Myfont, mysolidBrush2, a1, b1);

            // 写入字符




            decimal decimal1 = ix;
            // The middle label is half of MaxLc because ix is 2, so 40 gives 20; the left label is
            // always 0 and the right one is MaxLc.
            string lstr = Convert.ToString(dmaxlc / decimal1);
            a1 = ((float)Convert.ToDouble((xwidth / 2)) - 8);
            b1 = ((float)Convert.ToDouble((yheight / 2)) - 9);
            g.DrawString(lstr, Myfont1, mysolidBrush1, a1, b1);
            vstr = "0";
            a1 = ((float)Convert.ToDouble((xwidth / 2)) - 22);
            b1 = ((float)Convert.ToDouble((yheight / 2)) + 4);
            g.DrawString(vstr, Myfont1, mysolidBrush1, a1, b1);

            vstr = Convert.ToString(dmaxlc);
            a1 = (((float)Convert.ToDouble((xwidth / 2)) + 12));
            b1 = ((float)Convert.ToDouble((yheight / 2)) + 4);
            g.DrawString(vstr, Myfont1, mysolidBrush1, a1, b1);

            // The needle turns a fixed 3 degrees per unit from 210, whatever MaxLc is, so a value
            // of 20 gives 270 degrees and points straight up. It runs from radius yheight-35 to
            // the pivot and is then covered by a 10-pixel black hub.
            double dRad = (Convert.ToDouble(cValue) * 3 + 210) * Math.PI / 180;
            liv1 = (int)((Math.Cos(dRad)) * (yheight - 35) + xwidth / 2);
            liv2 = (int)((Math.Sin(dRad)) * (yheight - 35) + (yheight - 18));
            double d1, d2;
            d1 = Math.Cos(dRad) * 25 + xwidth / 2;
            d2 = Math.Sin(dRad) * 25 + (yheight - 18);

            g.DrawLine(mypen2LC, liv1, liv2, xwidth / 2, yheight - 18);


            SolidBrush mysolidBrush = new SolidBrush(Color.Black);

            g.FillEllipse(mysolidBrush, xwidth / 2 - 5, yheight - 23, 10, 10);
            mysolidBrush.Dispose();
            Myfont.Dispose();
            Myfont1.Dispose();
            mysolidBrush1.Dispose();
            mysolidBrush2.Dispose();
            myPen.Dispose();
            mypen1.Dispose();
            mypen2LC.Dispose();
            mypen3.Dispose();
            mypen4green.Dispose();
            mypen5yellow.Dispose();
            mypen6Magenta.Dispose();

        }

        /// <summary>
        /// Draws one radial tick at kdangle degrees around the pivot (xwidth/2, yheight-18), with
        /// the outer end at radius yheight-bl3 and the inner end at that radius times bl1/bl2. For
        /// a control 100 pixels high, bl3 45 and 5/6, the tick runs from radius 55 to about 45.8.
        /// </summary>
        private void kdpaint1(Pen kdpen, double kdangle, int bl1, int bl2, int bl3)
        {

            double dRad = (kdangle) * Math.PI / 180;

            int liv1, liv2;

            liv1 = (int)((Math.Cos(dRad)) * (yheight - bl3) + xwidth / 2);
            liv2 = (int)((Math.Sin(dRad)) * (yheight - bl3) + (yheight - 18));

            double d1, d2;

            d1 = bl1; d2 = bl2;

            int liv11, liv22;

            liv11 = (int)((Math.Cos(dRad)) * (yheight - bl3) * d1 / d2 + xwidth / 2);
            liv22 = (int)((Math.Sin(dRad)) * (yheight - bl3) * d1 / d2 + (yheight - 18));





            g.DrawLine(kdpen, liv1, liv2, liv11, liv22);



        }

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            // Releases the components container if there is one, and lets the base control dispose
            // even if that release throws.
            if (disposing)
            {
                try
                {
                    this.ReleaseComponents();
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
    }
}
