/*
 * Draws a fixed-scale gauge from 0 to 30 on a PictureBox. It shows a 120-degree arc from 210 to
 * 330 degrees, yellow bands outside a green band between Vl and Vh, seven ticks, the labels 0, 15
 * and 30, the unit V and a needle at Value. Scale, labels and unit are fixed in the code, so only
 * Value, Vl, Vh and Highlight can be set, and none of them triggers a repaint. OnPaint stores the
 * paint Graphics in a field and calls chpaint, which calls kdpaint1 for the ticks; both draw only
 * through that field.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

//命名空间   

namespace Meter
{
    public class chMeter : System.Windows.Forms.PictureBox
    {
        private System.ComponentModel.Container components;
        private string cValue;
        private decimal dVl;
        private decimal dVh;
        private bool bHighlight;
        private int xwidth;
        private int yheight;
        private Graphics g;
        /// <summary>
        /// Turns on user painting inside WM_PAINT with double buffering, then seeds the defaults;
        /// if any step throws, the base control is disposed before the exception leaves.
        /// </summary>
        public chMeter()
        {
            bool bInitDone = false;
            try
            {
                InitializeComponent();
                SetStyle(System.Windows.Forms.ControlStyles.UserPaint // custom Paint
                   | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint // no background paint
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
        /// Vl and Vh stay 0 here, so both green sweeps are zero and the whole arc draws yellow
        /// until the limits are set.
        /// </summary>
        private void initdata()
        {
            cValue = "0.00";
            bHighlight = true;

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

            // This Graphics is valid only during this paint, so chpaint and kdpaint1 can draw only
            // from here; a zero-sized control skips drawing.
            g = e.Graphics;
            if ((this.Width > 0) && (this.Height > 0))
            {

                chpaint();

            }
        }
        /// <summary>
        /// Draws one radial tick at kdangle degrees around the pivot (xwidth/2, yheight-18), from
        /// radius yheight-bl3 inward to that radius times bl1/bl2; with yheight 100, bl3 44 and
        /// 8/9, it spans radius 56 to about 49.8.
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


        /// <summary>
        /// Picks pens and brushes for the Highlight state, draws bands, the inner scale arc, ticks,
        /// labels, needle and hub, then disposes every GDI+ object it created.
        /// </summary>
        private void chpaint()
        {

            int iv = 4;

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
                mypen4green = new Pen(Color.White, 4);
                mypen5yellow = new Pen(Color.Silver, 4);
                mypen6Magenta = new Pen(Color.Gray, 4);
            }


            xwidth = this.Width;
            yheight = this.Height;

            decimal decimal1 = System.Convert.ToInt32(iv);

            // Limits become degrees at 4 per unit, so 30 units fill the 120-degree arc. Vl 10 and
            // Vh 20 give v2 40 and v1 80, so yellow spans 210–250 and 290–330 and green 250–290.
            // Nothing clamps these values, so limits above 30 sweep past the arc end.
            int v1 = System.Convert.ToInt32(this.dVh * decimal1);
            int v2 = System.Convert.ToInt32(this.dVl * iv);

            g.DrawArc(mypen5yellow, 15, 18, xwidth - 30, yheight * 2 - 70, 210, v2);
            g.DrawArc(mypen5yellow, 15, 18, xwidth - 30, yheight * 2 - 70, v1 + 210, 120 - v1);
            // Green is drawn after both yellow sweeps, so it covers them wherever they overlap.
            g.DrawArc(mypen4green, 15, 18, xwidth - 30, yheight * 2 - 70, v2 + 210, v1 - v2);


            g.DrawArc(mypen1, 21, 24, xwidth - 42, yheight * 2 - 82, 210, 120);

            // Seven ticks every 20 degrees, one for each 5 units; the end ticks reach 1/6 of the
            // radius inward and the inner ticks 1/9.
            kdpaint1(mypen1, 210, 5, 6, 45);
            kdpaint1(mypen1, 230, 8, 9, 44);
            kdpaint1(mypen1, 250, 8, 9, 43);
            kdpaint1(mypen1, 270, 8, 9, 43);
            kdpaint1(mypen1, 290, 8, 9, 43);
            kdpaint1(mypen1, 310, 8, 9, 44);
            kdpaint1(mypen1, 330, 5, 6, 45);

            /***************show string*********************/
            Font Myfont = new Font("Arial", 8);
            Font Myfont1 = new Font("Arial", 7);
            string lstr;
            float a1, b1;

            lstr = "V";
            a1 = ((float)Convert.ToDouble((xwidth / 2)) - 6);
            b1 = ((float)Convert.ToDouble((yheight / 2)) + 1);
            g.DrawString(lstr, Myfont, mysolidBrush2, a1, b1);

            // The labels are hard-coded to the 0–30 scale, with 15 at the top centre.
            lstr = "15";
            a1 = ((float)Convert.ToDouble((xwidth / 2)) - 8);
            b1 = ((float)Convert.ToDouble((yheight / 2)) - 10);
            g.DrawString(lstr, Myfont1, mysolidBrush1, a1, b1);

            lstr = "0";
            a1 = ((float)Convert.ToDouble((xwidth / 2)) - 22);
            b1 = ((float)Convert.ToDouble((yheight / 2)) + 4);
            g.DrawString(lstr, Myfont1, mysolidBrush1, a1, b1);

            lstr = "30";
            a1 = (((float)Convert.ToDouble((xwidth / 2)) + 13));
            b1 = ((float)Convert.ToDouble((yheight / 2)) + 4);
            g.DrawString(lstr, Myfont1, mysolidBrush1, a1, b1);

            // The needle uses 4 degrees per unit from 210, matching the bands, so 15 points
            // straight up at 270 degrees and 30 reaches 330.
            double dRad = (Convert.ToDouble(cValue) * 4 + 210) * Math.PI / 180;
            int liv1, liv2;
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
