/*
 * Draws a round dial gauge over a stretched background image. The dial has a 250-degree arc split
 * into alarm, warning and normal color bands, tick marks, numeric scale labels, a unit and caption
 * text, and a needle pointing at the current reading. The public properties only store values in
 * fields, and nothing is drawn until Windows Forms raises a paint. OnPaint puts that paint's
 * Graphics into the shared field g and calls paintbackground, which recomputes all geometry from
 * the current size and calls kdpaint once per tick, both drawing through g. Property changes made
 * without a repaint appear on the next paint.
 */
namespace Meter
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public class zsMeter : PictureBox
    {
        private string cCompany;
        private string cUnit;
        private string cValue;
        private Container components;
        /// <summary>
        /// The outer band limits are dAlarmMin and dAlarmMax, and the inner ones are dpAlarmMin and
        /// dpAlarmMax. The bands only lie in order when dMinLC &lt;= dAlarmMin &lt;= dpAlarmMin
        /// &lt;= dpAlarmMax &lt;= dAlarmMax &lt;= dMaxLC; otherwise some arc sweeps come out
        /// negative.
        /// </summary>
        private decimal dAlarmMax;
        private decimal dAlarmMin;
        private decimal dLC;
        private decimal dMaxLC;
        private decimal dMinLC;
        private decimal dpAlarmMax;
        private decimal dpAlarmMin;
        /// <summary>
        /// This is the Graphics of the paint in progress, assigned in OnPaint. It is only valid
        /// during that paint, so kdpaint and paintbackground can only run from inside OnPaint.
        /// </summary>
        private Graphics g;
        private bool bHighlight;
        /// <summary>
        /// These cache the control size, refreshed at the start of each paintbackground and read by
        /// kdpaint.
        /// </summary>
        private int xwidth;
        private int yheight;

        public zsMeter()
        {
            // If any setup step throws, the finally block disposes the base control before the
            // exception leaves the constructor, so the partly built control releases what it
            // holds.
            bool initialized = false;
            try
            {
                this.InitializeComponent();
                this.initdata();
                // All drawing happens in OnPaint into a double buffer, so the full redraw on every
                // paint does not flicker. UpdateStyles applies the new styles at once.
                this.SetStyle(ControlStyles.DoubleBuffer | (ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint), true);
                this.UpdateStyles();
                initialized = true;
            }
            finally
            {
                if (!initialized)
                {
                    base.Dispose(true);
                }
            }
        }

        private void DisposeComponents()
        {
            Container container = this.components;
            if (container != null)
            {
                container.Dispose();
            }
        }

        /// <summary>
        /// Loads the background image stored under this type's resources and stretches it over the
        /// whole control. The default size is 110 by 110.
        /// </summary>
        private void InitializeComponent()
        {
            ResourceManager resources = new ResourceManager(typeof(zsMeter));
            this.Image = (Image) resources.GetObject("$this.Image");
            this.Size = new Size(110, 110);
            this.SizeMode = PictureBoxSizeMode.StretchImage;
        }

        /// <summary>
        /// Sets the default range 0 to 2000, an outer band of 180 to 250 and an inner band of 210
        /// to 230. With these, painting gives band angles 22, 26, 29 and 31 degrees after the
        /// 145-degree start.
        /// </summary>
        private void initdata()
        {
            int alarmMax = 250;
            int alarmMin = 180;
            int warnMax = 230;
            int warnMin = 210;
            int scaleMax = 2000;
            int scaleMin = 0;
            this.cValue = "0";
            this.dAlarmMax = alarmMax;
            this.dAlarmMin = alarmMin;
            this.dpAlarmMax = warnMax;
            this.dpAlarmMin = warnMin;
            this.dLC = scaleMax;
            this.dMinLC = scaleMin;
            this.dMaxLC = scaleMax;
            this.bHighlight = true;
            this.cUnit = "RPM";
            this.cCompany = "Torledor";
        }

        /// <summary>
        /// Draws one radial tick at kdangle degrees, measured clockwise from the positive x axis
        /// because screen y grows downward. The tick runs from the full tick radius inward to
        /// bl1/bl2 of that radius, so a larger ratio gives a shorter tick.
        /// </summary>
        private void kdpaint(Pen kdpen, double kdangle, int bl1, int bl2)
        {
            double radians = (kdangle * 3.1415926535897931) / 180.0;
            // The radius uses yheight for both axes, so ticks lie on a circle of radius h/2-20
            // centered at (w/2, h/2). A 110 by 110 control gives radius 35 around (55,55).
            int outerX = (int) ((Math.Cos(radians) * ((double) ((this.yheight / 2) - 20))) + ((double) (this.xwidth / 2)));
            int outerY = (int) ((Math.Sin(radians) * ((double) ((this.yheight / 2) - 20))) + ((double) (this.yheight / 2)));
            // This is the inner end at bl1/bl2 of the radius. With 6/7 and radius 35 the tick runs
            // from 35 to 30, which is 5 pixels long.
            int innerX = (int) (((Math.Cos(radians) * ((double) ((this.yheight / 2) - 20))) * bl1) / ((double) bl2) + ((double) (this.xwidth / 2)));
            int innerY = (int) (((Math.Sin(radians) * ((double) ((this.yheight / 2) - 20))) * bl1) / ((double) bl2) + ((double) (this.yheight / 2)));
            // These clamps keep endpoints non-negative when a small control makes the radius
            // negative or pushes a point past the left or top edge. The inner x is kept at 1 or
            // more.
            if (outerX < 0)
            {
                outerX = 0;
            }
            if (outerY < 0)
            {
                outerY = 0;
            }
            if (innerX < 1)
            {
                innerX = 1;
            }
            if (innerY < 0)
            {
                innerY = 0;
            }
            this.g.DrawLine(kdpen, outerX, outerY, innerX, innerY);
        }

        /// <summary>
        /// This is the standard dispose pattern. On an explicit dispose, the component container is
        /// released, and the base control is disposed even if that release throws. A finalizer call
        /// only reaches the base.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
                return;
            }
            base.Dispose(false);
        }

        /// <summary>
        /// Redraws the whole face from the current fields on every paint. It draws the color bands,
        /// the scale arc, the ticks, the text and labels, then the needle and the hub, in that
        /// order, so later items paint over earlier ones. It disposes every pen, brush and font it
        /// creates.
        /// </summary>
        private void paintbackground()
        {
            Pen needlePen = new Pen(Color.Red, 1f);
            Pen thickNeedlePen = new Pen(Color.Red, 3f);
            Pen normalPen = new Pen(Color.Lime, 4f);
            Pen warnPen = new Pen(Color.Yellow, 4f);
            Pen alarmPen = new Pen(Color.Magenta, 4f);
            Pen scalePen = null;
            SolidBrush companyBrush = null;
            SolidBrush unitBrush = null;
            SolidBrush labelBrush = null;
            // Highlight selects a colored palette. Without it, the face uses white, silver, gray
            // and black.
            if (this.bHighlight)
            {
                scalePen = new Pen(Color.Aqua, 1f);
                unitBrush = new SolidBrush(Color.GreenYellow);
                companyBrush = new SolidBrush(Color.Pink);
                labelBrush = new SolidBrush(Color.Aqua);
            }
            else
            {
                scalePen = new Pen(Color.White, 1f);
                labelBrush = new SolidBrush(Color.White);
                unitBrush = new SolidBrush(Color.White);
                companyBrush = new SolidBrush(Color.White);
                // The colored pens made above are disposed before they are replaced, so they are
                // not left undisposed.
                needlePen.Dispose();
                thickNeedlePen.Dispose();
                normalPen.Dispose();
                warnPen.Dispose();
                alarmPen.Dispose();
                needlePen = new Pen(Color.Black, 1f);
                thickNeedlePen = new Pen(Color.Black, 3f);
                normalPen = new Pen(Color.White, 4f);
                warnPen = new Pen(Color.Silver, 4f);
                alarmPen = new Pen(Color.Gray, 4f);
            }
            this.xwidth = base.Width;
            this.yheight = base.Height;
            // This is the value step between labels, truncated to an integer. A range of 0 to 1005
            // gives 100.5, then 100, so the top label reads 1000 rather than 1005.
            int scaleStep = (int) ((((double) this.dMaxLC) - ((double) this.dMinLC)) / 10.0);
            // Maps a limit to degrees along the 250-degree sweep, rounded to even by
            // Convert.ToInt32. With the defaults, 180*250/2000 = 22.5 becomes 22. If MaxLc equals
            // MinLc, the division gives NaN or infinity and Convert.ToInt32 throws
            // OverflowException.
            int alarmMinAngle = Convert.ToInt32(((((double) this.dAlarmMin) - ((double) this.dMinLC)) * 250.0) / (((double) this.dMaxLC) - ((double) this.dMinLC)));
            int warnMinAngle = Convert.ToInt32(((((double) this.dpAlarmMin) - ((double) this.dMinLC)) * 250.0) / (((double) this.dMaxLC) - ((double) this.dMinLC)));
            int warnMaxAngle = Convert.ToInt32(((((double) this.dpAlarmMax) - ((double) this.dMinLC)) * 250.0) / (((double) this.dMaxLC) - ((double) this.dMinLC)));
            int alarmMaxAngle = Convert.ToInt32(((((double) this.dAlarmMax) - ((double) this.dMinLC)) * 250.0) / (((double) this.dMaxLC) - ((double) this.dMinLC)));
            // All five bands share one ellipse inset 15 pixels. Each band starts where the
            // previous one ended, counted from 145 degrees, and together they cover exactly 250
            // degrees. The defaults give sweeps of 22, 4, 3, 2 and 219.
            this.g.DrawArc(alarmPen, 15, 15, this.xwidth - 0x1f, this.yheight - 0x20, 0x91, alarmMinAngle);
            this.g.DrawArc(warnPen, 15, 15, this.xwidth - 0x1f, this.yheight - 0x20, 0x91 + alarmMinAngle, warnMinAngle - alarmMinAngle);
            this.g.DrawArc(normalPen, 15, 15, this.xwidth - 0x1f, this.yheight - 0x20, 0x91 + warnMinAngle, warnMaxAngle - warnMinAngle);
            this.g.DrawArc(warnPen, 15, 15, this.xwidth - 0x1f, this.yheight - 0x20, 0x91 + warnMaxAngle, alarmMaxAngle - warnMaxAngle);
            this.g.DrawArc(alarmPen, 15, 15, this.xwidth - 0x1f, this.yheight - 0x20, 0x91 + alarmMaxAngle, 250 - alarmMaxAngle);
            // The thin scale arc sits 5 pixels inside the bands, over the same 145-to-395 degree
            // sweep.
            this.g.DrawArc(scalePen, 20, 20, this.xwidth - 0x29, this.yheight - 0x2a, 0x91, 250);
            // These are the major ticks every 25 degrees, matching the ten label steps of 25
            // degrees each. The first two use a 4/5 ratio, making them longer than the 6/7 ticks
            // after them.
            this.kdpaint(scalePen, 145.0, 4, 5);
            this.kdpaint(scalePen, 170.0, 4, 5);
            this.kdpaint(scalePen, 195.0, 6, 7);
            this.kdpaint(scalePen, 220.0, 6, 7);
            this.kdpaint(scalePen, 245.0, 6, 7);
            this.kdpaint(scalePen, 270.0, 6, 7);
            this.kdpaint(scalePen, 295.0, 6, 7);
            this.kdpaint(scalePen, 320.0, 6, 7);
            this.kdpaint(scalePen, 345.0, 6, 7);
            this.kdpaint(scalePen, 370.0, 6, 7);
            this.kdpaint(scalePen, 395.0, 6, 7);
            // These are the minor ticks halfway between the major ones, made shortest by the 11/12
            // ratio.
            this.kdpaint(scalePen, 157.5, 11, 12);
            this.kdpaint(scalePen, 182.5, 11, 12);
            this.kdpaint(scalePen, 207.5, 11, 12);
            this.kdpaint(scalePen, 232.5, 11, 12);
            this.kdpaint(scalePen, 257.5, 11, 12);
            this.kdpaint(scalePen, 282.5, 11, 12);
            this.kdpaint(scalePen, 307.5, 11, 12);
            this.kdpaint(scalePen, 332.5, 11, 12);
            this.kdpaint(scalePen, 357.5, 11, 12);
            this.kdpaint(scalePen, 382.5, 11, 12);
            Font smallFont = new Font("Arial", 6f);
            Font largeFont = new Font("Arial", 8f);
            // The unit and caption text are placed at fixed offsets from the center and the upper
            // quarter of the height, so they do not scale with the font or the text length.
            float x = Convert.ToSingle((double) (this.xwidth / 2)) - 10f;
            float y = Convert.ToSingle((double) (this.yheight / 4)) + 10f;
            this.g.DrawString(this.cUnit, largeFont, unitBrush, x, y);
            x = Convert.ToSingle((double) (this.xwidth / 2)) - 18f;
            y = Convert.ToSingle((double) ((Convert.ToSingle((double) (this.yheight / 4)) + 52f) * 1f));
            this.g.DrawString(this.cCompany, largeFont, companyBrush, x, y);
            // Labels are drawn for steps 0, 1, 2, 3, 5, 7, 8, 9 and 10 only, at hand-placed
            // offsets that follow the arc. With the defaults they read 0, 200, 400, 600, 1000,
            // 1400, 1600, 1800 and 2000.
            int labelValue = (int) this.dMinLC;
            x = Convert.ToSingle((double) (this.xwidth / 2)) - 21f;
            y = Convert.ToSingle((double) ((Convert.ToSingle((double) (this.yheight / 4)) + 40f) * 1f));
            this.g.DrawString(Convert.ToString(labelValue), smallFont, labelBrush, x, y);
            labelValue = ((int) this.dMinLC) + scaleStep;
            x = Convert.ToSingle((double) ((Convert.ToSingle((double) (this.xwidth / 2)) - 28f) * 1f));
            y = Convert.ToSingle((double) ((Convert.ToSingle((double) (this.yheight / 4)) + 28f) * 1f));
            this.g.DrawString(Convert.ToString(labelValue), smallFont, labelBrush, x, y);
            labelValue = (scaleStep * 2) + ((int) this.dMinLC);
            x = Convert.ToSingle((double) ((Convert.ToSingle((double) (this.xwidth / 2)) - 27f) * 1f));
            y = Convert.ToSingle((double) ((Convert.ToSingle((double) (this.yheight / 4)) + 17f) * 1f));
            this.g.DrawString(Convert.ToString(labelValue), smallFont, labelBrush, x, y);
            labelValue = ((int) this.dMinLC) + (scaleStep * 3);
            x = Convert.ToSingle((double) (this.xwidth / 2)) - 23f;
            y = Convert.ToSingle((double) ((Convert.ToSingle((double) (this.yheight / 4)) + 5f) * 1f));
            this.g.DrawString(Convert.ToString(labelValue), smallFont, labelBrush, x, y);
            // The x offset depends on the label's digit count, so longer numbers shift left to
            // stay centered. The default 1000 has four digits, which gives w/2-11.
            labelValue = ((int) this.dMinLC) + (scaleStep * 5);
            x = Convert.ToSingle((double) (this.xwidth / 2)) - 5f;
            if (Convert.ToString(labelValue).Length > 3)
            {
                x = Convert.ToSingle((double) (this.xwidth / 2)) - 11f;
            }
            else if (Convert.ToString(labelValue).Length == 3)
            {
                x = Convert.ToSingle((double) (this.xwidth / 2)) - 9f;
            }
            else if (Convert.ToString(labelValue).Length == 2)
            {
                x = Convert.ToSingle((double) ((Convert.ToSingle((double) (this.xwidth / 2)) - 7f) * 1f));
            }
            else if (Convert.ToString(labelValue).Length == 1)
            {
                x = Convert.ToSingle((double) (this.xwidth / 2)) - 5f;
            }
            y = Convert.ToSingle((double) ((Convert.ToSingle((double) (this.yheight / 4)) - 1f) * 1f));
            this.g.DrawString(Convert.ToString(labelValue), smallFont, labelBrush, x, y);
            // On the right side, a longer label also moves left, so its right edge stays near the
            // arc.
            labelValue = ((int) this.dMinLC) + (scaleStep * 7);
            x = Convert.ToSingle((double) ((Convert.ToSingle((double) (this.xwidth / 2)) + 8f) * 1f));
            if (Convert.ToString(labelValue).Length > 3)
            {
                x = Convert.ToSingle((double) (this.xwidth / 2)) + 4f;
            }
            else if (Convert.ToString(labelValue).Length == 3)
            {
                x = Convert.ToSingle((double) (this.xwidth / 2)) + 6f;
            }
            else if (Convert.ToString(labelValue).Length == 2)
            {
                x = Convert.ToSingle((double) ((Convert.ToSingle((double) (this.xwidth / 2)) + 8f) * 1f));
            }
            else if (Convert.ToString(labelValue).Length == 1)
            {
                x = Convert.ToSingle((double) (this.xwidth / 2)) + 10f;
            }
            y = Convert.ToSingle((double) ((Convert.ToSingle((double) (this.yheight / 4)) + 5f) * 1f));
            this.g.DrawString(Convert.ToString(labelValue), smallFont, labelBrush, x, y);
            labelValue = ((int) this.dMinLC) + (scaleStep * 8);
            x = Convert.ToSingle((double) ((Convert.ToSingle((double) (this.xwidth / 2)) + 17f) * 1f));
            if (Convert.ToString(labelValue).Length > 3)
            {
                x = Convert.ToSingle((double) (this.xwidth / 2)) + 11f;
            }
            else if (Convert.ToString(labelValue).Length == 3)
            {
                x = Convert.ToSingle((double) (this.xwidth / 2)) + 13f;
            }
            else if (Convert.ToString(labelValue).Length == 2)
            {
                x = Convert.ToSingle((double) ((Convert.ToSingle((double) (this.xwidth / 2)) + 15f) * 1f));
            }
            else if (Convert.ToString(labelValue).Length == 1)
            {
                x = Convert.ToSingle((double) (this.xwidth / 2)) + 17f;
            }
            y = Convert.ToSingle((double) ((Convert.ToSingle((double) (this.yheight / 4)) + 17f) * 1f));
            this.g.DrawString(Convert.ToString(labelValue), smallFont, labelBrush, x, y);
            labelValue = ((int) this.dMinLC) + (scaleStep * 9);
            x = Convert.ToSingle((double) ((Convert.ToSingle((double) (this.xwidth / 2)) + 18f) * 1f));
            if (Convert.ToString(labelValue).Length > 3)
            {
                x = Convert.ToSingle((double) (this.xwidth / 2)) + 12f;
            }
            else if (Convert.ToString(labelValue).Length == 3)
            {
                x = Convert.ToSingle((double) (this.xwidth / 2)) + 14f;
            }
            else if (Convert.ToString(labelValue).Length == 2)
            {
                x = Convert.ToSingle((double) ((Convert.ToSingle((double) (this.xwidth / 2)) + 16f) * 1f));
            }
            else if (Convert.ToString(labelValue).Length == 1)
            {
                x = Convert.ToSingle((double) (this.xwidth / 2)) + 18f;
            }
            y = Convert.ToSingle((double) ((Convert.ToSingle((double) (this.yheight / 4)) + 28f) * 1f));
            this.g.DrawString(Convert.ToString(labelValue), smallFont, labelBrush, x, y);
            // The top label is min plus ten truncated steps, which can fall short of MaxLc.
            labelValue = ((int) this.dMinLC) + (scaleStep * 10);
            x = Convert.ToSingle((double) ((Convert.ToSingle((double) (this.xwidth / 2)) + 12f) * 1f));
            if (Convert.ToString(labelValue).Length > 3)
            {
                x = Convert.ToSingle((double) (this.xwidth / 2)) + 6f;
            }
            else if (Convert.ToString(labelValue).Length == 3)
            {
                x = Convert.ToSingle((double) (this.xwidth / 2)) + 8f;
            }
            else if (Convert.ToString(labelValue).Length == 2)
            {
                x = Convert.ToSingle((double) ((Convert.ToSingle((double) (this.xwidth / 2)) + 10f) * 1f));
            }
            else if (Convert.ToString(labelValue).Length == 1)
            {
                x = Convert.ToSingle((double) (this.xwidth / 2)) + 12f;
            }
            y = Convert.ToSingle((double) ((Convert.ToSingle((double) (this.yheight / 4)) + 40f) * 1f));
            this.g.DrawString(Convert.ToString(labelValue), smallFont, labelBrush, x, y);
            // The reading is turned into an angle with the same mapping as the bands, plus the
            // 145-degree start, then converted to radians. With the defaults, 1000 gives 125+145 =
            // 270 degrees, which points straight up.
            double angle = Convert.ToDouble(this.cValue) - Convert.ToDouble(this.dMinLC);
            angle = (((angle * 250.0) / (((double) this.dMaxLC) - ((double) this.dMinLC))) + 145.0) * 3.1415926535897931 / 180.0;
            // The needle tip lies on radius h/2-15, 5 pixels beyond the tick circle.
            int tipX = (int) ((Math.Cos(angle) * ((double) ((this.yheight / 2) - 15))) + ((double) (this.xwidth / 2)));
            int halfHeight = this.yheight / 2;
            int tipY = (int) ((Math.Sin(angle) * ((double) (halfHeight - 15))) + ((double) halfHeight));
            // The thick part covers the inner half of the needle radius and is drawn 1 pixel left
            // of the thin line.
            int tailX = (int) ((Math.Cos(angle) * ((double) ((this.yheight / 2) - 15))) * 0.5 + ((double) (this.xwidth / 2)));
            halfHeight = this.yheight / 2;
            int tailY = (int) ((Math.Sin(angle) * ((double) (halfHeight - 15))) * 0.5 + ((double) halfHeight));
            if (tipX < 0)
            {
                tipX = 0;
            }
            if (tipY < 0)
            {
                tipY = 0;
            }
            if (tailX < 1)
            {
                tailX = 1;
            }
            if (tailY < 0)
            {
                tailY = 0;
            }
            // The thin line runs from the tip to the center, and the thick line from the midpoint
            // to the center.
            this.g.DrawLine(needlePen, tipX, tipY, this.xwidth / 2, halfHeight);
            this.g.DrawLine(thickNeedlePen, tailX - 1, tailY, (this.xwidth / 2) - 1, this.yheight / 2);
            // The hub is a 10-pixel black disc drawn last, so it covers where the needle lines
            // meet.
            SolidBrush hubBrush = new SolidBrush(Color.Black);
            this.g.FillEllipse(hubBrush, (this.xwidth / 2) - 5, (this.yheight / 2) - 5, 10, 10);
            hubBrush.Dispose();
            smallFont.Dispose();
            largeFont.Dispose();
            unitBrush.Dispose();
            companyBrush.Dispose();
            labelBrush.Dispose();
            scalePen.Dispose();
            needlePen.Dispose();
            thickNeedlePen.Dispose();
            normalPen.Dispose();
            warnPen.Dispose();
            alarmPen.Dispose();
        }

        /// <summary>
        /// The base draws the stretched image first, so the gauge is painted over it.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            this.g = e.Graphics;
            // Painting is skipped for a zero-sized control.
            if ((base.Width > 0) && (base.Height > 0))
            {
                this.paintbackground();
            }
        }

        /// <summary>
        /// Setting the value does not trigger a repaint. A null value throws on Length before
        /// anything is stored.
        /// </summary>
        public string Value
        {
            get
            {
                return this.cValue;
            }
            set
            {
                this.cValue = value;
                // An empty string, "OPEN" and "---" are stored as "0", so the needle rests at the
                // position of zero.
                if ((value.Length == 0) || this.cValue.Equals("OPEN") || this.cValue.Equals("---"))
                {
                    this.cValue = "0";
                }
            }
        }

        /// <summary>
        /// Setting LC also sets the maximum, and setting MaxLc also sets LC, so both fields stay
        /// equal. Painting reads the maximum.
        /// </summary>
        public decimal LC
        {
            get
            {
                return this.dLC;
            }
            set
            {
                this.dLC = value;
                this.dMaxLC = value;
            }
        }

        public decimal MaxLc
        {
            get
            {
                return this.dMaxLC;
            }
            set
            {
                this.dMaxLC = value;
                this.dLC = value;
            }
        }

        /// <summary>
        /// The minimum is the value at the 145-degree start of the arc and must differ from the
        /// maximum for painting to succeed.
        /// </summary>
        public decimal MinLc
        {
            get
            {
                return this.dMinLC;
            }
            set
            {
                this.dMinLC = value;
            }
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

        /// <summary>
        /// This is the upper outer band edge. Values above it are drawn with the alarm pen.
        /// </summary>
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

        /// <summary>
        /// This is the lower outer band edge. Values below it are drawn with the alarm pen.
        /// </summary>
        public decimal AlarmMin
        {
            get
            {
                return this.dAlarmMin;
            }
            set
            {
                this.dAlarmMin = value;
            }
        }

        /// <summary>
        /// Highlight switches between the colored and the gray palette on the next paint.
        /// </summary>
        public bool Highlight
        {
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

        /// <summary>
        /// This is the upper inner edge. Between it and AlarmMax the warning pen is used.
        /// </summary>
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

        /// <summary>
        /// This is the lower inner edge. Between AlarmMin and it the warning pen is used.
        /// </summary>
        public decimal pAlarmMin
        {
            get
            {
                return this.dpAlarmMin;
            }
            set
            {
                this.dpAlarmMin = value;
            }
        }

        /// <summary>
        /// This is the caption text drawn below the center.
        /// </summary>
        public string Company
        {
            get
            {
                return this.cCompany;
            }
            set
            {
                this.cCompany = value;
            }
        }
    }
}
