/*
 * Prints or previews a report of up to two pages. The first is a landscape form of labelled rows
 * with unit suffixes for electrical, engine, sensor and alarm fields. The second is a portrait
 * page of small line charts plotted from sample buffers held by frmdata. printclick shows a
 * settings dialog, chooses the starting page from frmdata's flags, then prints the shared
 * PrintDocument or shows it in a preview dialog. Each page request raises printout, which fills
 * the label tables for the chosen language, draws the page that currentPage selects and decides
 * whether another page follows; drawqx draws one chart box and plots the samples inside it.
 * currentPage is the state carried between printclick, the QueryPageSettings handler and
 * successive printout calls, and printout restores it when a run ends so the same document can be
 * printed again.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Meter
{
	/// <summary>
	/// Owns one PrintDocument and one preview dialog for its whole life, with its own handlers
	/// attached once. All report content and every switch that shapes the output are read from the
	/// frmdata object it is given.
	/// </summary>
	public class printOut
	{
		/// <summary>
		/// Source of every flag, label language, header text and sample buffer used here. It must
		/// be assigned before printclick runs or before any page is rendered, because printclick,
		/// printout and drawqx all dereference it with no null check.
		/// </summary>
		public frmData frmdata;
		// Create PrintDocument object
		public PrintDocument printDoc;

		// preview dialog object
		public PrintPreviewDialog printPreviewDialog1;
		
		/// <summary>
		/// Page to draw next: 0 is the landscape form page and 1 is the portrait chart page.
		/// printclick sets it, printout advances it and then restores it, and the QueryPageSettings
		/// handler reads it to choose the orientation.
		/// </summary>
		private int currentPage;

        /// <summary>
        /// Builds the print objects once. Every later print or preview reuses the same
        /// PrintDocument, so its PrintPage and QueryPageSettings handlers are attached only here.
        /// </summary>
        public printOut()
        {
            // Without this call printDoc and printPreviewDialog1 stay null, and both printclick
            // and the handlers they rely on would have nothing to act on.
            InitializeComponent();
        }
        //初始化组件
        public void InitializeComponent()
        {

            this.printDoc = new PrintDocument();

            this.printPreviewDialog1 = new PrintPreviewDialog();
            this.printDoc.PrintPage += new PrintPageEventHandler(printout);
            this.printDoc.QueryPageSettings += (s, e) => e.PageSettings.Landscape = currentPage == 0; // 每页的方向在打印前设定
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Location = new System.Drawing.Point(237, 16);
            this.printPreviewDialog1.MinimumSize = new System.Drawing.Size(375, 250);
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.TransparencyKey = System.Drawing.Color.Empty;
            this.printPreviewDialog1.Visible = false;
        }
		
		// draw the Action coordinator system.

		public void drawqx(PrintPageEventArgs ev, float wx, float wy, int maxkd, int minkd, int iord, string line)
		{
			// js scales each decimal sample by 100 before it is compared with maxkd, and jt is the
			// 100-unit box height used to map the sample range onto the box.
			int js=100;
			float jt=100f;
			// Black outline for the box, a thin dashed gray pen for the grid, and 2-wide black
			// pens for the curve and the end marker.
			Pen penBlack=new Pen(Color.Black,1);
			Pen penGray=new Pen(Color.Gray,0.5f);
			
			float jx,jy,jz,xr;
			double yb;
			Pen penGreen=new Pen(Color.Black,2);
			penGray.DashStyle=System.Drawing.Drawing2D.DashStyle.Dash;
			Pen penBlue=new Pen(Color.Black,2);
			// Font for the caption drawn under the box.
			Font fnt=new Font("宋体",10);
			frmData fr;
			int i,j,k,m,ww,jj,yy,y,by;
			float wwx;
			Point[] ap;
			
			// ww is the number of sample slots one box holds, giPpunit times 20; ap is sized ww+10
			// so the marker index by, which can equal ww, still fits. For example giPpunit 3 gives
			// ww 60 and 70 points.
			ww=frmdata.giPpunit*20;
			jj=ww;
			// yy is the vertical value range. When it is zero or negative nothing is plotted and
			// only the empty grid and caption are drawn.
			yy=maxkd-minkd;
			ap=new Point[ww+10];

			//  绘制动作轴坐标系
			ev.Graphics.DrawRectangle(penBlack,wx,wy,200f,100f);
			// The box runs from wy to wy+100 and from wx to wx+200. The caption sits 50 units in
			// from the left and 3 units below the bottom edge.
			yb=wy+100d;
			wwx=(float)(wx+50d);
			ev.Graphics.DrawString(line,fnt,Brushes.Black,wwx,(float)(yb+3d),new StringFormat());
            //绘制方格
			jz=(float)(wy+50d);
			xr=(float)(wx+200d);
			ev.Graphics.DrawLine(penGray,wx,jz,xr,jz);
			jz=(float)(wy+16.666666f);
			ev.Graphics.DrawLine(penGray,wx,jz,xr,jz);
			jz=(float)(wy+33.3333333f);
			ev.Graphics.DrawLine(penGray,wx,jz,xr,jz);
			jz=(float)(wy+66.6666666f);
			ev.Graphics.DrawLine(penGray,wx,jz,xr,jz);
			jz=(float)(wy+83.3333333f);
			ev.Graphics.DrawLine(penGray,wx,jz,xr,jz);
			// Nineteen dashed vertical lines, one every 10 units from wx+10 to wx+190, split the
			// width into 20 columns and span the full height. wwx, already wx+50, is reused for
			// the middle line.
			jy=(float)yb;
			jx=wx+100f/10;
			ev.Graphics.DrawLine(penGray,jx,wy,jx,jy); 
			jx=wx+20f;
			ev.Graphics.DrawLine(penGray,jx,wy,jx,jy); 
			jx=(float)(wx+30.0);
			ev.Graphics.DrawLine(penGray,jx,wy,jx,jy); 
			jx=wx+40f;
			ev.Graphics.DrawLine(penGray,jx,wy,jx,jy); 
			jx=wwx;
			ev.Graphics.DrawLine(penGray,jx,wy,jx,jy); 
			jx=(float)(wx+60.0);
			ev.Graphics.DrawLine(penGray,jx,wy,jx,jy); 
			jx=wx+70f;
			ev.Graphics.DrawLine(penGray,jx,wy,jx,jy); 
			jx=wx+80f;
			ev.Graphics.DrawLine(penGray,jx,wy,jx,jy); 
			jx=wx+90f;
			ev.Graphics.DrawLine(penGray,jx,wy,jx,jy); 
			jx=(float)(wx + 100.0);
			ev.Graphics.DrawLine(penGray,jx,wy,jx,jy); 
			jx=(float)(wx+110.0);
			ev.Graphics.DrawLine(penGray,jx,wy,jx,jy); 
			jx=(float)(wx+120.0);
			ev.Graphics.DrawLine(penGray,jx,wy,jx,jy); 
			jx=wx+130f;
			ev.Graphics.DrawLine(penGray,jx,wy,jx,jy); 
			jx=wx+140f;
			ev.Graphics.DrawLine(penGray,jx,wy,jx,jy); 
			jx=wx+150f;
			ev.Graphics.DrawLine(penGray,jx,wy,jx,jy); 
			jx=wx+160f;
			ev.Graphics.DrawLine(penGray,jx,wy,jx,jy); 
			jx=wx+170f;
			ev.Graphics.DrawLine(penGray,jx,wy,jx,jy); 
			jx=wx+180f;
			ev.Graphics.DrawLine(penGray,jx,wy,jx,jy); 
			jx=wx+190f;
			ev.Graphics.DrawLine(penGray,jx,wy,jx,jy);

			// by is the index of the point that gets the end marker. It is giWavewn-1 when
			// giWavewn is positive; otherwise it is giPpunit*20, the slot just past one full box
			// of samples.
			fr=frmdata;
			k=fr.giWavewn;
			if (k>0)
			{
                by = k - 1;
			}
			else
			{
				by=fr.giPpunit*20;
			}
			if (yy>0)
			{
				// j indexes both the sample buffer and ap. Plotting only starts when giWaven, the
				// number of samples to draw, is positive.
				j=0;
				if (0<fr.giWaven)
				{
                    // m is the whole-unit horizontal step between samples, (int)(200/jj), and i is
                    // the x offset, starting at 1. For giPpunit 1, jj is 20 and m is 10, so 20
                    // samples land at x offsets 1, 11, …, 191. For giPpunit 3, 200/60 truncates to
                    // 3.
                    m = (int)(200d / jj);
                    i = 1;
					do
					{
						// -2 is kept when a sample lies above maxkd, which puts that point 2 units
						// above the top edge of the box.
						y=-2;
						// iord 1 reads the short buffer iWave and scales with integer arithmetic
						// that truncates: y = (maxkd − v)·100 / yy. With maxkd 1 and minkd 0, as
						// printout passes, a v of 1 gives 0 (top), a v of 0 gives 100 (bottom),
						// and a v of −1 gives 200, which is clamped below.
						if (iord==1)
						{
							short tempWave = fr.iWave[j];
							if (maxkd>=tempWave)
							{
								y=(maxkd-tempWave)*100/yy;
							}
						}
						else
						{
                            // Any other iord reads the decimal buffer dWave scaled by js, so y =
                            // 100·(maxkd − 100·d)/yy. For maxkd 100, minkd 0 and d 0.25: kn is 25,
                            // kl is 75 and y is 75. Convert.ToInt16 rounds to the nearest integer
                            // and throws OverflowException outside the short range.
                            decimal ko = (decimal)js * fr.dWave[j];
							if (maxkd>=ko)
							{
								decimal km = yy;
                                decimal kn = (decimal)js * fr.dWave[j];
                                decimal kl = (decimal)maxkd - kn;
								y = Convert.ToInt16(((decimal)jt*kl / km));
							}
						}
						// Only the lower side is clamped, so points below the range sit on the
						// bottom edge. Points above the range never rise higher than the −2
						// default.
						if (y>100d)
						{
							y=100;
						}
						// Points are absolute page coordinates: the box's top-left corner plus the
						// x offset and the scaled y.
						Point pt=new Point((int)((double)i+wx),(int)((double)y+wy));
                        ap[j] = pt;
                        j = j + 1;
                        i = m + i;
						// frmdata is read again on every pass, and the loop condition reads
						// giWaven afresh each time.
						fr=frmdata;
					}while(j<fr.giWaven);
				}
				// First run: points 0 to giWavewn−1 are joined. DrawCurve's arguments are offset
				// 0, giWavewn−1 segments and tension 0, which gives straight lines. At least two
				// points are needed for one segment, hence k>1.
				if (by>=0)
				{
					k=frmdata.giWavewn;
					if (k>1)
					{
						ev.Graphics.DrawCurve(penGreen,ap,0,k-1,0f);
					}
					
					fr=frmdata;
					ww=fr.giPpunit*20;
					// Second run, only once at least ww samples exist: it starts at index
					// giWavewn+1 and has ww−2−giWavewn segments, so it ends at index ww−1. For ww
					// 20 and giWavewn 5, the first run joins points 0–4 and this one joins points
					// 6–19.
					if (fr.giWaven >= ww)
					{
						m=ww-2;
						k=fr.giWavewn;
						if (k<m)
						{
							ev.Graphics.DrawCurve(penGreen,ap,k+1,m-k,0f);
						}
					}
					// The marker is a 2×2 full-circle pie centred on ap[by], drawn only when there
					// are samples.
					if (frmdata.giWaven>0)
					{
						ev.Graphics.DrawPie(penBlue,ap[by].X-1,ap[by].Y-1,2,2,0,360);
					}
				}
			}
		}

		//-----------------开始打印----------------
		public void printout(Object sender,PrintPageEventArgs ev)
		{
			// yy is a fixed 100 that scales maxG and minG into the chart range for the last two
			// chart rows: 100·1 gives 100 and 100·0 gives 0.
			int yy=100;

            // Defaults to no more pages; only the form-page branch sets it to true.
            ev.HasMorePages = false;
            if (frmdata.bPrintFormPage)
            {
                ev.PageSettings.Landscape = true;
            }
            else
            {
                ev.PageSettings.Landscape = false;
            }
            float x0,fj,fk,fl,fq,ft,cx,zc,cc,cxx,cyy,cz,zz,kk;
            float fy, fz, zka;
            float currentY, nowDy;

			// line holds the form-page labels at indexes 1–91 and zqx the chart-page labels at
			// 1–60. Index 0 of each is never filled, and any slot a branch doesn't set stays null.
			string[] line=new string[100];
            string[] zqx = new string[80];
            int kd1, kd2, kd3;
            // The language test is an exact match on "English", and every other value takes the
            // second table. kd1, kd2 and kd3 are per-character widths used to place a unit suffix
            // right after its label. For example, "Voltage L1-N" has 12 characters, times 8 gives
            // 96, so its suffix starts 96 units right of the label.
            if (frmdata.cLanguage.Equals("English"))
            {
                kd1 = 8; kd2 = 8; kd3 = 8;
                // The index is the only link between these tables and the drawing code below: 1 is
                // the title, 2–4 the header, 5–16 three phase rows of four, and 17, 30–38, 43, 56,
                // 64, 71, 80 and 82 start sections or stand alone. Both language branches must
                // keep the same numbering.
                line.SetValue("Genset Report", 1);
                line.SetValue("ID :", 2);
                line.SetValue("State:", 3);
                line.SetValue(" ", 4);
                line.SetValue("Voltage L1-N", 5);
                line.SetValue("Voltage L1-L2", 6);
                line.SetValue("Power Factor L1：", 7);
                line.SetValue("Active Power L1", 8);
                line.SetValue("Voltage L2-N", 9);
                line.SetValue("Voltage L2-L3", 10);
                line.SetValue("Power Factor L2：", 11);
                line.SetValue("Active Power L2", 12);
                line.SetValue("Voltage L3-N", 13);
                line.SetValue("Voltage L3-L1", 14);
                line.SetValue("Power Factor L3：", 15);
                line.SetValue("Active Power L3", 16);
                line.SetValue("POWER", 17);
                line.SetValue("Current Ia", 18);
                line.SetValue("Frequency", 19);
                line.SetValue("Apparent P1", 20);
                line.SetValue("Reactive P1", 21);
                line.SetValue("Current Ib", 22);
                line.SetValue("KWH", 23);
                line.SetValue("Apparent P2", 24);
                line.SetValue("Reactive P2", 25);
                line.SetValue("Current Ic", 26);
                line.SetValue("KVArH", 27);
                line.SetValue("Apparent P3", 28);
                line.SetValue("Reactive P3", 29);
                line.SetValue("Genset Speed", 30);
                line.SetValue("Oil Pressure", 31);
                line.SetValue("Water Temp.", 32);
                line.SetValue("VAI", 33);
                line.SetValue("STAUS", 34);
                line.SetValue("Battery", 35);
                line.SetValue("Charge", 36);
                line.SetValue("Run Times", 37);
                line.SetValue("Ext. Analog mode", 38);
                line.SetValue("Nominal speed", 39);
                line.SetValue("Crank speed", 40);
                line.SetValue("Crank attempt:", 41);
                line.SetValue("Safelty-on delay", 42);
                line.SetValue("ENGINE", 43);
                line.SetValue("Start delay", 44);
                line.SetValue("Cooling delay", 45);
                line.SetValue("Stop delay", 46);
                line.SetValue("Idle delay", 47);
                line.SetValue("Crank time", 48);
                line.SetValue("Crank reset", 49);
                line.SetValue("Alarm delay", 50);
                line.SetValue("Ext. Alarm mode:", 51);
                line.SetValue("Pickup freq.", 52);
                line.SetValue("Pair of Poles", 53);
                line.SetValue("Fuel mode:", 54);
                line.SetValue("VT:", 55);
                line.SetValue("SENSOR", 56);
                line.SetValue("Temperature Sensor:", 57);
                line.SetValue("Oil Press Sensor:", 58);
                line.SetValue("Speed Sensor:", 59);
                line.SetValue("CT", 60);
                line.SetValue("Low Voltage", 61);
                line.SetValue("High Voltage", 62);
                line.SetValue("High Current", 63);
                line.SetValue("GENSET PREALARM", 64);
                line.SetValue("Low Freq.", 65);
                line.SetValue("High Freq.", 66);
                line.SetValue("High Power", 67);
                line.SetValue("Low Voltage", 68);
                line.SetValue("High Voltage", 69);
                line.SetValue("High Current", 70);
                line.SetValue("GENSET ALARM", 71);
                line.SetValue("Low Freq.", 72);
                line.SetValue("High Freq.", 73);
                line.SetValue("High Power", 74);
                line.SetValue("Low Power", 75);
                line.SetValue("Under speed", 76);
                line.SetValue("Over speed", 77);
                line.SetValue("Low oil press", 78);
                line.SetValue("High Temperature", 79);
                line.SetValue("GEGINE PREALARM", 80);
                line.SetValue("Low Battery", 81);
                line.SetValue("GEGINE ALARM", 82);
                line.SetValue("Under speed", 83);
                line.SetValue("Over speed", 84);
                line.SetValue("Low oil press", 85);
                line.SetValue("High Temperature", 86);
                line.SetValue("On duty:", 87);
                line.SetValue("Director:", 88);
                line.SetValue("Rec. time:", 89);
                line.SetValue("Print time:", 90);
                line.SetValue("Contoso Power Co.  Tel:86 000-55500100 Fax:86 000-55500101", 91);

            }
            else
            {
                // The other language uses wider character widths: 15 for the first and last
                // columns of the phase rows, 12 for the second column, and 16 for every row from
                // engine speed on.
                kd1 = 15; kd2 = 12; kd3 = 16;
                line.SetValue("发电机监控记录", 1);
                line.SetValue("控制器ID：", 2);
                line.SetValue("运行状态：", 3);
                line.SetValue(" ", 4);
                line.SetValue("A相电压", 5);
                line.SetValue("L1-L2线电压", 6);
                line.SetValue("A相功率因数：", 7);
                line.SetValue("A相有功功率", 8);
                line.SetValue("B相电压", 9);
                line.SetValue("L2-L3线电压", 10);
                line.SetValue("B相功率因数：", 11);
                line.SetValue("B相有功功率", 12);
                line.SetValue("C相电压", 13);
                line.SetValue("L3-L1线电压", 14);
                line.SetValue("C相功率因数：", 15);
                line.SetValue("C相有功功率", 16);
                line.SetValue("发电输出", 17);
                line.SetValue("A相电流", 18);
                line.SetValue("发电频率", 19);
                line.SetValue("A相视在功率", 20);
                line.SetValue("A相无功功率", 21);
                line.SetValue("B相电流", 22);
                line.SetValue("有功电度", 23);
                line.SetValue("B相视在功率", 24);
                line.SetValue("B相无功功率", 25);
                line.SetValue("C相电流", 26);
                line.SetValue("无功电度", 27);
                line.SetValue("C相视在功率", 28);
                line.SetValue("C相无功功率", 29);
                line.SetValue("油机转速", 30);
                line.SetValue("机油压力", 31);
                line.SetValue("冷却水温", 32);
                line.SetValue("辅助输入电压", 33);
                line.SetValue("运行状态", 34);
                line.SetValue("电池电压", 35);
                line.SetValue("充电电压", 36);
                line.SetValue("运行时间", 37);
                line.SetValue("模拟辅助输入类型", 38);
                line.SetValue("额定转速", 39);
                line.SetValue("盘车速度", 40);
                line.SetValue("启动次数：", 41);
                line.SetValue("安全监测延时", 42);
                line.SetValue("发动机参数", 43);
                line.SetValue("开机延时", 44);
                line.SetValue("冷却时间", 45);
                line.SetValue("停机延时", 46);
                line.SetValue("怠速时间", 47);
                line.SetValue("盘车时间", 48);
                line.SetValue("盘车间歇时间", 49);
                line.SetValue("故障延时", 50);
                line.SetValue("开关辅助输入类型：", 51);
                line.SetValue("频率输入值", 52);
                line.SetValue("极对数", 53);
                line.SetValue("供油阀种类：", 54);
                line.SetValue("电压变比：", 55);
                line.SetValue("传感器参数", 56);
                line.SetValue("水温传感器种类：", 57);
                line.SetValue("油压传感器种类：", 58);
                line.SetValue("速度传感器种类：", 59);
                line.SetValue("电流互感器比率", 60);
                line.SetValue("低电压值", 61);
                line.SetValue("高电压值", 62);
                line.SetValue("超电流值", 63);
                line.SetValue("发电预警参数", 64);
                line.SetValue("发电频率低", 65);
                line.SetValue("发电频率高", 66);
                line.SetValue("超功率预警", 67);
                line.SetValue("低电压值", 68);
                line.SetValue("高电压值", 69);
                line.SetValue("超电流值", 70);
                line.SetValue("发电故障参数", 71);
                line.SetValue("发电频率低", 72);
                line.SetValue("发电频率高", 73);
                line.SetValue("超功率故障", 74);
                line.SetValue("逆功率故障", 75);
                line.SetValue("低速预警值", 76);
                line.SetValue("超速预警值", 77);
                line.SetValue("低油压值", 78);
                line.SetValue("高水温预警值", 79);
                line.SetValue("发动机预警参数", 80);
                line.SetValue("电池电压低值", 81);
                line.SetValue("发动机故障参数", 82);
                line.SetValue("低速故障值", 83);
                line.SetValue("超速故障值", 84);
                line.SetValue("低油压值", 85);
                line.SetValue("高水温故障值", 86);
                line.SetValue("值班签名：", 87);
                line.SetValue("主管签名：", 88);
                line.SetValue("记录时间：", 89);
                line.SetValue("打印时间：", 90);
                line.SetValue("示例动力公司  电话：0000-55500100 传真：0000-55500101", 91);

            }

			// zqx layout: 1 is the page title, 3 and 2 wrap the axis note, 7–9, 14–16, 20–22,
			// 27–29, 34–36, 41–43, 48–50 and 55 are chart captions, and 56–60 are the footer
			// labels.
			if (frmdata.cLanguage.Equals("English"))
			{
                zqx.SetValue("Curve", 1);
                zqx.SetValue("S)", 2);
                zqx.SetValue("(abscissa: ", 3);
                zqx.SetValue("L1-N Voltage", 7);
                zqx.SetValue("L2-N Voltage", 8);
                zqx.SetValue("L3-N Voltage", 9);
                zqx.SetValue("Ia Current", 14);
                zqx.SetValue("Ib Current", 15);
                zqx.SetValue("Ic Current", 16);
                zqx.SetValue("L1-L2 Voltage", 20);
                zqx.SetValue("L2-L3 Voltage", 21);
                zqx.SetValue("L3-L1 Voltage", 22);
                zqx.SetValue("L1 Apparent Power", 27);
                zqx.SetValue("L2 Apparent Power", 28);
                zqx.SetValue("L3 Apparent Power", 29);
                zqx.SetValue("L1 Active Power", 34);
                zqx.SetValue("L2 Active Power", 35);
                zqx.SetValue("L3 Active Power", 36);
                zqx.SetValue("L1 Reactive Power", 41);
                zqx.SetValue("L2 Reactive Power", 42);
                zqx.SetValue("L3 Reactive Power", 43);
                zqx.SetValue("L1 Power Factor", 48);
                zqx.SetValue("L2 Power Factor", 49);
                zqx.SetValue("L3 Power Factor", 50);
                zqx.SetValue("Frequency", 55);
                zqx.SetValue("Remark:", 56);
                zqx.SetValue("Rec. time:", 57);
                zqx.SetValue("On duty:", 58);
                zqx.SetValue("Director:", 59);
                zqx.SetValue("Print time:", 60);
			}
			else
			{
                // Only this branch fills 4–6, 10–13, 17–19, 23–26, 30–33, 37–40, 44–47 and 51–54.
                // Each holds a single character, so a row label can be stacked down the left side
                // of a chart row.
                zqx.SetValue("发电参数实时监控曲线", 1);
                zqx.SetValue("秒)", 2);
                zqx.SetValue("(横坐标每格", 3);
                zqx.SetValue("相", 4);
                zqx.SetValue("电", 5);
                zqx.SetValue("压", 6);
                zqx.SetValue("L1-N 相电压", 7);
                zqx.SetValue("L2-N 相电压", 8);
                zqx.SetValue("L3-N 相电压", 9);
                zqx.SetValue("负", 10);
                zqx.SetValue("载", 11);
                zqx.SetValue("电", 12);
                zqx.SetValue("流", 13);
                zqx.SetValue("Ia 负载电流", 14);
                zqx.SetValue("Ib 负载电流", 15);
                zqx.SetValue("Ic 负载电流", 16);
                zqx.SetValue("线", 17);
                zqx.SetValue("电", 18);
                zqx.SetValue("压", 19);
                zqx.SetValue("L1-L2 线电压", 20);
                zqx.SetValue("L2-L3 线电压", 21);
                zqx.SetValue("L3-L1 线电压", 22);
                zqx.SetValue("视", 23);
                zqx.SetValue("在", 24);
                zqx.SetValue("功", 25);
                zqx.SetValue("率", 26);
                zqx.SetValue("L1 视在功率", 27);
                zqx.SetValue("L2 视在功率", 28);
                zqx.SetValue("L3 视在功率", 29);
                zqx.SetValue("有", 30);
                zqx.SetValue("功", 31);
                zqx.SetValue("功", 32);
                zqx.SetValue("率", 33);
                zqx.SetValue("L1 有功功率", 34);
                zqx.SetValue("L2 有功功率", 35);
                zqx.SetValue("L3 有功功率", 36);
                zqx.SetValue("无", 37);
                zqx.SetValue("功", 38);
                zqx.SetValue("功", 39);
                zqx.SetValue("率", 40);
                zqx.SetValue("L1 无功功率", 41);
                zqx.SetValue("L2 无功功率", 42);
                zqx.SetValue("L3 无功功率", 43);
                zqx.SetValue("功", 44);
                zqx.SetValue("率", 45);
                zqx.SetValue("因", 46);
                zqx.SetValue("数", 47);
                zqx.SetValue("L1 功率因数", 48);
                zqx.SetValue("L2 功率因数", 49);
                zqx.SetValue("L3 功率因数", 50);
                zqx.SetValue("发", 51);
                zqx.SetValue("电", 52);
                zqx.SetValue("频", 53);
                zqx.SetValue("率", 54);
                zqx.SetValue("发电频率", 55);
                zqx.SetValue("备   注:", 56);
                zqx.SetValue("记录时间:", 57);
                zqx.SetValue("值班签名:", 58);
                zqx.SetValue("主管签名:", 59);
                zqx.SetValue("打印时间:", 60);
			}
			// title is scratch space reused for every string drawn. Each call starts it empty, and
			// the chart page depends on that when it builds the axis note.
			string title="";

			//-----绘制打印数据-----
            float leftMargin = ev.MarginBounds.Left - 35;
            float topMargin = ev.MarginBounds.Top - 75;
			// Regular text, bold for unit suffixes, italic for section headings, underline for
			// signature blanks, two small fonts for the footer, a large font for page titles and a
			// 10-point font for the chart notes.
			Font fnt=new Font("宋体",12);
            Font fnt1 = new Font("宋体", 12, FontStyle.Bold);
            Font fnt2 = new Font("宋体", 12, FontStyle.Italic);
            Font fnt3 = new Font("宋体", 12, FontStyle.Underline);
            Font fu1 = new Font("宋体", 8.5f, FontStyle.Underline);
            Font fu2 = new Font("宋体", 8.5f);
            Font f20 = new Font("黑体", 18);
            Font fimp = new Font("宋体", 10);
            // penr draws the thin dashed separators between sections; penhelp draws the heavier
            // solid frame lines.
            Pen penr = new Pen(Color.Black, 0.5f);
            Pen penhelp = new Pen(Color.Black, 1.5f);
            penr.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            // Form-page columns with L as leftMargin: fj = L+150, ft = L+312, fl = L+372, fq =
            // L+534, fz = L+614, cx = L+777, cc = L+834, cxx = L+1007. The label columns fj, fl,
            // fz and cc are each paired with a second column ft, fq, cx and cxx.
            fk = (float)(leftMargin + 140.0);
            fy = (float)fk;
            fj = fy + 10;
            ft = fj + 162;
            fl = (float)(ft + 60d);
            fq = fl + 162;
            fz = fq + 80;
            cx = fz + 163;
            cc = (float)(cx + 57d);
            cxx = cc + 173;
            x0 = leftMargin + 0;

            // Chart-page positions: the form page's rules run from L to dr = L+1055; the chart
            // page's rules run from dg = L−20 to ar = L+730. The three 200-wide charts start at ri
            // = L+85, df = L+300 and dk = L+515, leaving 15-unit gaps.
            float ed = x0;
            float de = ed;
            float dr, dg, ar, ri, df, dk;
            dr = de + 1055;
            dg = de - 20;
            ar = de + 730;
            ri = de + 85;
            df = (float)(ri + 200d + 15d);
            dk = (float)(df + 200d + 15d);

			// Fixed scale factors for the power-factor and frequency charts, giving kt = 100 and
			// ks = 0 below.
			decimal maxG=new decimal(1);
			decimal minG=new decimal();
            int kt, ks;

            // The form page is drawn only when the page counter is 0 and the form page was
            // requested.
            if (currentPage == 0 && frmdata.bPrintFormPage)
            {
                ev.PageSettings.Landscape = true;
                title = line[1];
                // Page title at L+400, on the top line.
                ev.Graphics.DrawString(title, f20, Brushes.Black, (float)(leftMargin + 400.0)  - 0, (float)topMargin, new StringFormat());

                title = line[2];
                x0 = ed;
                currentY = (float)(topMargin + 25.0);
                // Header row 25 below the title: the ID label, frmdata.cID in bold at L+100,
                // frmdata.cNo at column fy, then the state label at L+850 and line[4], a single
                // space, in bold at L+950.
                ev.Graphics.DrawString(title, fnt, Brushes.Black, x0, currentY, new StringFormat());
                title = frmdata.cID;

                ev.Graphics.DrawString(title, fnt1, Brushes.Black, (float)(leftMargin + 100), currentY, new StringFormat());
                title = frmdata.cNo;

                x0 = fy;
                ev.Graphics.DrawString(title, fnt, Brushes.Black, x0, currentY, new StringFormat());

                title = line[3];

                ev.Graphics.DrawString(title, fnt, Brushes.Black, (float)(leftMargin + 850), currentY, new StringFormat());
                title = line[4];

                ev.Graphics.DrawString(title, fnt1, Brushes.Black, (float)(leftMargin + 950), currentY, new StringFormat());

                currentY = currentY + 20;

                // Top frame rule across the page. nowDy keeps its y so the vertical divider at fy
                // can be drawn later from here down to the bottom rule.
                ev.Graphics.DrawLine(penhelp, de, currentY, dr, currentY);

                nowDy = currentY;

                title = line[5];
                // Row pattern used throughout: the label in regular text at a label column, then
                // the bold suffix at label length times the character width, then the same suffix
                // again at the paired second column. Phase rows are 28 units apart.
                currentY = (float)(currentY + 15);
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fj, currentY, new StringFormat());
                x0 = (float)(title.Length * kd1 + fj);
                title = " (V):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, ft, currentY, new StringFormat());

                title = line[6];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fl, currentY, new StringFormat());
                x0 = (float)(title.Length * kd2 + fl);
                title = " (V):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, fq, currentY, new StringFormat());

                // The power-factor labels carry their own colon and no unit, so the label itself
                // is drawn again in bold at the second column.
                title = line[7];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fz, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, cx, currentY, new StringFormat());

                title = line[8];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, cc, currentY, new StringFormat());
                x0 = (float)(title.Length * kd1 + cc);
                title = " (kW):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, cxx, currentY, new StringFormat());

                title = line[9];
                currentY = (float)(currentY + 28d);
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fj, currentY, new StringFormat());
                x0 = (float)(title.Length * kd1 + fj);
                title = " (V):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, ft, currentY, new StringFormat());

                title = line[10];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fl, currentY, new StringFormat());
                x0 = (float)(title.Length * kd2 + fl);
                title = " (V):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, fq, currentY, new StringFormat());

                title = line[11];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fz, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, cx, currentY, new StringFormat());

                title = line[12];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, cc, currentY, new StringFormat());
                x0 = (float)(title.Length * kd1 + cc);
                title = " (kW):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, cxx, currentY, new StringFormat());

                title = line[13];
                currentY = (float)(currentY + 28d);
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fj, currentY, new StringFormat());
                x0 = (float)(title.Length * kd1 + fj);
                title = " (V):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, ft, currentY, new StringFormat());

                title = line[14];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fl, currentY, new StringFormat());
                x0 = (float)(title.Length * kd2 + fl);
                title = " (V):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, fq, currentY, new StringFormat());

                title = line[15];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fz, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, cx, currentY, new StringFormat());

                title = line[16];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, cc, currentY, new StringFormat());
                x0 = (float)(title.Length * kd1 + cc);
                title = " (kW):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, cxx, currentY, new StringFormat());

                //--Power
                title = line[17];
                // Section heading in italic at the left margin, 15 below the last phase row; the
                // first current row follows 20 further down.
                currentY = (float)(currentY + 15);
                ev.Graphics.DrawString(title, fnt2, Brushes.Black, leftMargin, currentY, new StringFormat());

                title = line[18];
                currentY = currentY + 20;
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fj, currentY, new StringFormat());
                x0 = (float)(title.Length * kd1 + fj);
                title = " (A):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, ft, currentY, new StringFormat());

                title = line[19];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fl, currentY, new StringFormat());
                title = " (Hz):";
                // In this block the frequency and energy suffixes sit at the fixed offset fl+70,
                // the kVA suffixes at fz+85 and the kVAr suffixes at cc+85, not after the label's
                // length, so the three rows in each column line up.
                zka = fl + 70;
                x0 = zka;
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, fq, currentY, new StringFormat());

                title = line[20];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fz, currentY, new StringFormat());
                title = " (kVA):";
                zz = fz + 85;
                x0 = zz;
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, cx, currentY, new StringFormat());

                title = line[21];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, cc, currentY, new StringFormat());
                title = " (kVAr):";
                zc = cc + 85;
                x0 = zc;
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, cxx, currentY, new StringFormat());

                title = line[22];
                currentY = (float)(currentY + 28d);
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fj, currentY, new StringFormat());
                x0 = (float)(title.Length * kd1 + fj);
                title = " (A):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, ft, currentY, new StringFormat());

                title = line[23];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fl, currentY, new StringFormat());
                title = " (kWh):";
                x0 = zka;
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, fq, currentY, new StringFormat());

                title = line[24];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fz, currentY, new StringFormat());
                title = " (kVA):";
                x0 = zz;
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, cx, currentY, new StringFormat());

                title = line[25];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, cc, currentY, new StringFormat());
                title = " (kVAr):";
                x0 = zc;
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, cxx, currentY, new StringFormat());

                title = line[26];
                currentY = (float)(currentY + 28d);
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fj, currentY, new StringFormat());
                x0 = (float)(title.Length * kd1 + fj);
                title = " (A):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, ft, currentY, new StringFormat());

                title = line[27];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fl, currentY, new StringFormat());
                title = " (kVArh):";
                x0 = zka;
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, fq, currentY, new StringFormat());

                title = line[28];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fz, currentY, new StringFormat());
                title = " (kVA):";
                x0 = zz;
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, cx, currentY, new StringFormat());

                title = line[29];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, cc, currentY, new StringFormat());
                title = " (kVAr):";
                x0 = zc;
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, cxx, currentY, new StringFormat());

                // A dashed separator 30 below the last current row closes the electrical block.
                currentY = (float)(currentY + 30d);
                ev.Graphics.DrawLine(penr, de, currentY, dr, currentY);

                title = line[30];
                currentY = (float)(currentY + 15);
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fj, currentY, new StringFormat());
                // kd3 sets the suffix offset for every row from here to the end of the form.
                x0 = (float)(title.Length * kd3 + fj);
                title = " (RPM):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());

                title = line[31];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fl, currentY, new StringFormat());
                x0 = (float)(title.Length * kd3 + fl);
                title = " (kPa):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());

                title = line[32];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fz, currentY, new StringFormat());
                x0 = (float)(title.Length * kd3 + fz);
                title = " (℃):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());

                title = line[33];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, cc, currentY, new StringFormat());
                x0 = (float)(title.Length * kd3 + cc);
                title = " (V):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());

                // The status heading sits 10 below the engine-speed row, and the battery row
                // follows 15 further down.
                title = line[34];
                x0 = ed;
                currentY = currentY + 10;
                ev.Graphics.DrawString(title, fnt2, Brushes.Black, x0, currentY, new StringFormat());

                title = line[35];
                currentY = (float)(currentY + 15);
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fj, currentY, new StringFormat());
                x0 = (float)(title.Length * kd3 + fj);
                title = " (V):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                title = line[36];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fl, currentY, new StringFormat());
                x0 = (float)(title.Length * kd3 + fl);
                title = " (V):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());

                title = line[37];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fz, currentY, new StringFormat());
                x0 = (float)(title.Length * kd3 + fz);
                // The hours suffix uses full-width brackets and a full-width colon, unlike the
                // other suffixes.
                title = "（h）：";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, cx, currentY, new StringFormat());

                title = line[38];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, cc, currentY, new StringFormat());
                x0 = (float)(title.Length * kd3 + cc);
                title = " :";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, cxx, currentY, new StringFormat());

                currentY = (float)(currentY + 25d);
                ev.Graphics.DrawLine(penr, de, currentY, dr, currentY);

                title = line[39];
                currentY = (float)(currentY + 15);
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fj, currentY, new StringFormat());
                x0 = (float)(title.Length * kd3 + fj);
                // In English, the leading space before the RPM suffix is dropped on this row.
                if (frmdata.cLanguage.Equals("English"))
                {
                    title = "(RPM):";
                }
                else
                {
                    title = " (RPM):";
                }
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, ft, currentY, new StringFormat());

                title = line[40];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fl, currentY, new StringFormat());
                x0 = (float)(title.Length * kd3 + fl);
                title = " (RPM):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, fq, currentY, new StringFormat());

                // The crank-attempt label carries its own colon, so it is repeated in bold at the
                // second column instead of taking a unit.
                title = line[41];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fz, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, cx, currentY, new StringFormat());

                title = line[42];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, cc, currentY, new StringFormat());
                x0 = (float)(title.Length * kd3 + cc);
                title = " (S):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, cxx, currentY, new StringFormat());

                // The engine heading and the first engine row share one y: the heading is at the
                // left margin and the row starts at fj.
                title = line[43];
                x0 = ed;
                currentY = (float)(currentY + 25d);
                ev.Graphics.DrawString(title, fnt2, Brushes.Black, x0, currentY, new StringFormat());

                title = line[44];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fj, currentY, new StringFormat());
                x0 = (float)(title.Length * kd3 + fj);
                title = " (S):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, ft, currentY, new StringFormat());

                title = line[45];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fl, currentY, new StringFormat());
                x0 = (float)(title.Length * kd3 + fl);
                title = " (S):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, fq, currentY, new StringFormat());

                title = line[46];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fz, currentY, new StringFormat());
                x0 = (float)(title.Length * kd3 + fz);
                title = " (S):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, cx, currentY, new StringFormat());

                title = line[47];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, cc, currentY, new StringFormat());
                x0 = (float)(title.Length * kd3 + cc);
                title = " (S):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, cxx, currentY, new StringFormat());

                title = line[48];
                currentY = (float)(currentY + 25d);
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fj, currentY, new StringFormat());
                x0 = (float)(title.Length * kd3 + fj);
                title = " (S):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, ft, currentY, new StringFormat());

                title = line[49];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fl, currentY, new StringFormat());
                x0 = (float)(title.Length * kd3 + fl);
                title = " (S):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, fq, currentY, new StringFormat());

                title = line[50];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fz, currentY, new StringFormat());
                x0 = (float)(title.Length * kd3 + fz);
                title = " (S):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, cx, currentY, new StringFormat());

                title = line[51];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, cc, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, cxx, currentY, new StringFormat());

                currentY = (float)(currentY + 25d);
                ev.Graphics.DrawLine(penr, de, currentY, dr, currentY);

                title = line[52];
                currentY = (float)(currentY + 15);
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fj, currentY, new StringFormat());
                x0 = (float)(title.Length * kd3 + fj);
                title = " (RPM):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, ft, currentY, new StringFormat());

                title = line[53];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fl, currentY, new StringFormat());
                x0 = (float)(title.Length * kd3 + fl);
                title = " :";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, fq, currentY, new StringFormat());

                title = line[54];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fz, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, cx, currentY, new StringFormat());

                // The VT label has no unit and is repeated at the fourth column like the other
                // colon-ended labels.
                title = line[55];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, cc, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, cxx, currentY, new StringFormat());

                title = line[56];
                x0 = ed;
                currentY = currentY + 10;
                ev.Graphics.DrawString(title, fnt2, Brushes.Black, x0, currentY, new StringFormat());

                title = line[57];
                currentY = (float)(currentY + 15);
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fj, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, ft, currentY, new StringFormat());

                title = line[58];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fl, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, fq, currentY, new StringFormat());

                title = line[59];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fz, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, cx, currentY, new StringFormat());

                title = line[60];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, cc, currentY, new StringFormat());
                // The CT suffix is placed at the fixed offset cc+120, not after the label's
                // length.
                title = "(/5):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, (float)(cc + 120d), currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, cxx, currentY, new StringFormat());

                currentY = (float)(currentY + 25d);
                ev.Graphics.DrawLine(penr, de, currentY, dr, currentY);

                title = line[61];
                currentY = (float)(currentY + 15);
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fj, currentY, new StringFormat());
                x0 = (float)(title.Length * kd3 + fj);
                title = " (V):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, ft, currentY, new StringFormat());

                title = line[62];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fl, currentY, new StringFormat());
                x0 = (float)(title.Length * kd3 + fl);
                title = " (V):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, fq, currentY, new StringFormat());

                title = line[63];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fz, currentY, new StringFormat());
                x0 = (float)(title.Length * kd3 + fz);
                title = " (A):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, cx, currentY, new StringFormat());

                title = line[64];
                x0 = ed;
                currentY = currentY + 10;
                ev.Graphics.DrawString(title, fnt2, Brushes.Black, x0, currentY, new StringFormat());

                title = line[65];
                currentY = (float)(currentY + 15);
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fj, currentY, new StringFormat());
                x0 = (float)(title.Length * kd3 + fj);
                title = " (Hz):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, ft, currentY, new StringFormat());

                title = line[66];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fl, currentY, new StringFormat());
                x0 = (float)(title.Length * kd3 + fl);
                title = " (Hz):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, fq, currentY, new StringFormat());

                title = line[67];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fz, currentY, new StringFormat());
                x0 = (float)(title.Length * kd3 + fz);
                title = " (kW):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, cx, currentY, new StringFormat());

                currentY = (float)(currentY + 25d);
                ev.Graphics.DrawLine(penr, de, currentY, dr, currentY);

                title = line[68];
                currentY = (float)(currentY + 15);
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fj, currentY, new StringFormat());
                x0 = (float)(title.Length * kd3 + fj);
                title = " (V):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, ft, currentY, new StringFormat());

                title = line[69];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fl, currentY, new StringFormat());
                x0 = (float)(title.Length * kd3 + fl);
                title = " (V):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, fq, currentY, new StringFormat());

                title = line[70];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fz, currentY, new StringFormat());
                x0 = (float)(title.Length * kd3 + fz);
                title = " (A):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, cx, currentY, new StringFormat());

                title = line[71];
                x0 = ed;
                currentY = currentY + 10;
                ev.Graphics.DrawString(title, fnt2, Brushes.Black, x0, currentY, new StringFormat());

                title = line[72];
                currentY = (float)(currentY + 15);
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fj, currentY, new StringFormat());
                x0 = (float)(title.Length * kd3 + fj);
                title = " (Hz):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, ft, currentY, new StringFormat());

                title = line[73];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fl, currentY, new StringFormat());
                x0 = (float)(title.Length * kd3 + fl);
                title = " (Hz):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, fq, currentY, new StringFormat());

                title = line[74];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fz, currentY, new StringFormat());
                x0 = (float)(title.Length * kd3 + fz);
                title = " (kW):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, cx, currentY, new StringFormat());

                title = line[75];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, cc, currentY, new StringFormat());
                x0 = (float)(title.Length * kd3 + cc);
                title = " (kW):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, cxx, currentY, new StringFormat());

                currentY = (float)(currentY + 25d);
                ev.Graphics.DrawLine(penr, de, currentY, dr, currentY);

                title = line[76];
                currentY = (float)(currentY + 15);
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fj, currentY, new StringFormat());
                x0 = (float)(title.Length * kd3 + fj);
                title = " (RPM):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());

                title = line[77];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fl, currentY, new StringFormat());
                x0 = (float)(title.Length * kd3 + fl);
                title = " (RPM):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());

                title = line[78];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fz, currentY, new StringFormat());
                x0 = (float)(title.Length * kd3 + fz);
                // For English, these alarm rows drop the leading space before the pressure and
                // temperature suffixes, as the nominal-speed row does.
                if (frmdata.cLanguage.Equals("English"))
                {
                    title = "(kPa):";
                }
                else
                {
                    title = " (kPa):";
                }
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());

                title = line[79];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, cc, currentY, new StringFormat());
                x0 = (float)(title.Length * kd3 + cc);
                if (frmdata.cLanguage.Equals("English"))
                {
                    title = "(℃):";
                }
                else
                {
                    title = " (℃):";
                }
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());

                title = line[80];
                x0 = ed;
                currentY = currentY + 10;
                ev.Graphics.DrawString(title, fnt2, Brushes.Black, x0, currentY, new StringFormat());

                title = line[81];
                currentY = (float)(currentY + 15);
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fj, currentY, new StringFormat());
                x0 = (float)(title.Length * kd3 + fj);
                title = " (V):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, ft, currentY, new StringFormat());

                currentY = (float)(currentY + 25d);
                ev.Graphics.DrawLine(penr, de, currentY, dr, currentY);

                // The alarm heading is 17 below the dashed rule and shares its y with the first
                // alarm row.
                title = line[82];
                x0 = ed;
                currentY = currentY + 17;
                ev.Graphics.DrawString(title, fnt2, Brushes.Black, x0, currentY, new StringFormat());

                title = line[83];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fj, currentY, new StringFormat());
                x0 = (float)(title.Length * kd3 + fj);
                title = " (RPM):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());

                title = line[84];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fl, currentY, new StringFormat());
                x0 = (float)(title.Length * kd3 + fl);
                title = " (RPM):";
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());

                title = line[85];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, fz, currentY, new StringFormat());
                x0 = (float)(title.Length * kd3 + fz);
                if (frmdata.cLanguage.Equals("English"))
                {
                    title = "(kPa):";
                }
                else
                {
                    title = " (kPa):";
                }
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());

                title = line[86];
                ev.Graphics.DrawString(title, fnt, Brushes.Black, cc, currentY, new StringFormat());
                x0 = (float)(title.Length * kd3 + cc);
                if (frmdata.cLanguage.Equals("English"))
                {
                    title = "(℃):";
                }
                else
                {
                    title = " (℃):";
                }
                ev.Graphics.DrawString(title, fnt1, Brushes.Black, x0, currentY, new StringFormat());

                // Bottom frame rule 30 below the last row. The vertical divider at fy then joins
                // the top rule, at nowDy, to this one, separating the heading column from the
                // rows.
                currentY = (float)(currentY + 30d);
                ev.Graphics.DrawLine(penhelp, de, currentY, dr, currentY);
                ev.Graphics.DrawLine(penhelp, fy, nowDy, fy, currentY);

                // Signature footer: the on-duty label at the left margin, an underlined run of
                // spaces 60 to its right as a blank to sign on, the director label 180 further
                // right, and a second blank.
                title = line[87];
                x0 = ed;
                currentY = (float)(currentY + 13d);
                ev.Graphics.DrawString(title, fnt, Brushes.Black, x0, currentY, new StringFormat());

                title = "        ";
                x0 = (float)(x0 + 60d);
                ev.Graphics.DrawString(title, fnt3, Brushes.Black, x0, currentY, new StringFormat());

                title = line[88];
                x0 = x0 + 180;
                ev.Graphics.DrawString(title, fnt, Brushes.Black, x0, currentY, new StringFormat());

                title = "       ";
                ev.Graphics.DrawString(title, fnt3, Brushes.Black, (float)(x0 + 60d), currentY, new StringFormat());

                // The record-time label and frmdata.cRecTime are drawn only when bplay is set, at
                // L+500, with the time 90 units right of the label.
                if (frmdata.bplay)
                {
                    title = line[89];
                    x0 = (float)(leftMargin + 500);
                    ev.Graphics.DrawString(title, fnt, Brushes.Black, x0, currentY, new StringFormat());

                    title = frmdata.cRecTime;
                    x0 = x0 + 90;
                    ev.Graphics.DrawString(title, fnt, Brushes.Black, x0, currentY, new StringFormat());
                }

                title = line[90];
                x0 = (float)(leftMargin + 800);
                ev.Graphics.DrawString(title, fnt, Brushes.Black, x0, currentY, new StringFormat());

                // The print time is the current local time, converted to a string with the current
                // culture's format.
                title = Convert.ToString(DateTime.Now);
                x0 = x0 + 90;
                ev.Graphics.DrawString(title, fnt, Brushes.Black, x0, currentY, new StringFormat());

                title = "http://www.contoso-power.example";
                x0 = ed;
                currentY = (float)(currentY + 30d);
                ev.Graphics.DrawString(title, fu1, Brushes.Black, x0, currentY, new StringFormat());

                title = line[91];
                if (frmdata.cLanguage.Equals("English"))
                {
                    x0 = (float)(leftMargin + 630);
                }
                else
                {
                    x0 = (float)(leftMargin + 700);
                }
                ev.Graphics.DrawString(title, fu2, Brushes.Black, x0, currentY, new StringFormat());

                // Asking for another page makes the printing system raise this handler again. By
                // then currentPage has been advanced below, so the chart branch runs.
                if(frmdata.bPrintToPage)
                {
                    ev.HasMorePages = true;
                }
            }

            // The chart page is drawn only when the page counter is 1 and the chart page was
            // requested.
            if (currentPage == 1 && frmdata.bPrintToPage)
            {
                ev.PageSettings.Landscape = false;

                ev.Graphics.DrawString(zqx[1], f20, Brushes.Black, (float)(leftMargin + 200)  - 0, (float)topMargin, new StringFormat());

                // The axis note is zqx[3] + title + zqx[2], with title still empty from the start
                // of this call; in English it reads "(abscissa: S)". It is drawn at L+590, 10
                // below the top.
                title = title + zqx[2];
                title = zqx[3] + title;
                x0 = leftMargin + 590;
                currentY = topMargin + 10;
                ev.Graphics.DrawString(title, fimp, Brushes.Black, x0, currentY, new StringFormat());
                cyy = currentY + 20;
                ev.Graphics.DrawLine(penhelp, dg, cyy, ar, cyy);
                // nowDy keeps the top rule's y for the vertical divider drawn at the end of the
                // page.
                nowDy = cyy;

                // From here fj is reused as the top y of the current chart row. The first row's
                // top is topMargin+40, and each row below adds 130.
                fj = cyy + 10;
                // cz = L+45 is where the axis note is repeated beside each row at fj−3, fj+42 and
                // fj+88. cc is reused as L−10, the column for the stacked row-label characters.
                cz = ri - 40;
                x0 = cz;
                ev.Graphics.DrawString(title, fimp, Brushes.Black, x0, fj - 3, new StringFormat());
                ev.Graphics.DrawString(title, fimp, Brushes.Black, x0, fj + 42, new StringFormat());
                ev.Graphics.DrawString(title, fimp, Brushes.Black, x0, fj + 88, new StringFormat());

                title = zqx[4];
                cc = ri - 95;
                x0 = cc;
                ev.Graphics.DrawString(title, fnt2, Brushes.Black, x0, fj + 8, new StringFormat());
                title = zqx[5];
                ev.Graphics.DrawString(title, fnt2, Brushes.Black, x0, fj + 45, new StringFormat());
                title = zqx[6];
                ev.Graphics.DrawString(title, fnt2, Brushes.Black, x0, fj + 80, new StringFormat());

                // The voltage rows use iord 1, the short iWave buffer, with range 0–1. The
                // current, apparent-power, active-power and reactive-power rows use iord 2, the
                // decimal dWave buffer, with the same range.
                drawqx(ev, ri, fj, 1, 0, 1, zqx[7]);
                drawqx(ev, df, fj, 1, 0, 1, zqx[8]);
                drawqx(ev, dk, fj, 1, 0, 1, zqx[9]);

                // Each row ends with a dashed rule 120 below its top, which is 20 below the
                // 100-high charts. The next row's top is 10 below that rule.
                cyy = (float)(fj + 20d + 100d);
                ev.Graphics.DrawLine(penr, dg, cyy, ar, cyy);
                fj = cyy + 10;
                x0 = cz;
                ev.Graphics.DrawString(title, fimp, Brushes.Black, x0, fj - 3, new StringFormat());
                ev.Graphics.DrawString(title, fimp, Brushes.Black, x0, fj + 42, new StringFormat());
                ev.Graphics.DrawString(title, fimp, Brushes.Black, x0, fj + 88, new StringFormat());

                title = zqx[10];
                x0 = cc;
                ev.Graphics.DrawString(title, fnt2, Brushes.Black, x0, fj + 8, new StringFormat());
                title = zqx[11];
                // Four-character row labels are spaced 24 apart, at fj+8, +32, +56 and +80;
                // three-character labels use fj+8, +45 and +80.
                ev.Graphics.DrawString(title, fnt2, Brushes.Black, x0, fj + 32, new StringFormat());
                title = zqx[12];
                ev.Graphics.DrawString(title, fnt2, Brushes.Black, x0, (float)(fj + 56d), new StringFormat());
                title = zqx[13];
                ev.Graphics.DrawString(title, fnt2, Brushes.Black, x0, fj + 80, new StringFormat());

                drawqx(ev, ri, fj, 1, 0, 2, zqx[14]);
                drawqx(ev, df, fj, 1, 0, 2, zqx[15]);
                drawqx(ev, dk, fj, 1, 0, 2, zqx[16]);

                cyy = (float)(fj + 20d + 100d);
                ev.Graphics.DrawLine(penr, dg, cyy, ar, cyy);
                fj = cyy + 10;
                x0 = cz;
                ev.Graphics.DrawString(title, fimp, Brushes.Black, x0, fj - 3, new StringFormat());
                ev.Graphics.DrawString(title, fimp, Brushes.Black, x0, fj + 42, new StringFormat());
                ev.Graphics.DrawString(title, fimp, Brushes.Black, x0, fj + 88, new StringFormat());

                title = zqx[17];
                x0 = cc;
                ev.Graphics.DrawString(title, fnt2, Brushes.Black, x0, fj + 8, new StringFormat());
                title = zqx[18];
                ev.Graphics.DrawString(title, fnt2, Brushes.Black, x0, fj + 45, new StringFormat());
                title = zqx[19];
                ev.Graphics.DrawString(title, fnt2, Brushes.Black, x0, fj + 80, new StringFormat());

                drawqx(ev, ri, fj, 1, 0, 1, zqx[20]);
                drawqx(ev, df, fj, 1, 0, 1, zqx[21]);
                drawqx(ev, dk, fj, 1, 0, 1, zqx[22]);

                cyy = (float)(fj + 20d + 100d);
                ev.Graphics.DrawLine(penr, dg, cyy, ar, cyy);
                fj = cyy + 10;
                x0 = cz;
                ev.Graphics.DrawString(title, fimp, Brushes.Black, x0, fj - 3, new StringFormat());
                ev.Graphics.DrawString(title, fimp, Brushes.Black, x0, fj + 42, new StringFormat());
                ev.Graphics.DrawString(title, fimp, Brushes.Black, x0, fj + 88, new StringFormat());

                title = zqx[23];
                x0 = cc;
                ev.Graphics.DrawString(title, fnt2, Brushes.Black, x0, fj + 8, new StringFormat());
                title = zqx[24];
                ev.Graphics.DrawString(title, fnt2, Brushes.Black, x0, fj + 32, new StringFormat());
                title = zqx[25];
                ev.Graphics.DrawString(title, fnt2, Brushes.Black, x0, (float)(fj + 56d), new StringFormat());
                title = zqx[26];
                ev.Graphics.DrawString(title, fnt2, Brushes.Black, x0, fj + 80, new StringFormat());

                drawqx(ev, ri, fj, 1, 0, 2, zqx[27]);
                drawqx(ev, df, fj, 1, 0, 2, zqx[28]);
                drawqx(ev, dk, fj, 1, 0, 2, zqx[29]);

                cyy = (float)(fj + 20d + 100d);
                ev.Graphics.DrawLine(penr, dg, cyy, ar, cyy);
                fj = cyy + 10;
                x0 = cz;
                ev.Graphics.DrawString(title, fimp, Brushes.Black, x0, fj - 3, new StringFormat());
                ev.Graphics.DrawString(title, fimp, Brushes.Black, x0, fj + 42, new StringFormat());
                ev.Graphics.DrawString(title, fimp, Brushes.Black, x0, fj + 88, new StringFormat());

                title = zqx[30];
                x0 = cc;
                ev.Graphics.DrawString(title, fnt2, Brushes.Black, x0, fj + 8, new StringFormat());
                title = zqx[31];
                ev.Graphics.DrawString(title, fnt2, Brushes.Black, x0, fj + 32, new StringFormat());
                title = zqx[32];
                ev.Graphics.DrawString(title, fnt2, Brushes.Black, x0, (float)(fj + 56d), new StringFormat());
                title = zqx[33];
                ev.Graphics.DrawString(title, fnt2, Brushes.Black, x0, fj + 80, new StringFormat());

                drawqx(ev, ri, fj, 1, 0, 2, zqx[34]);
                drawqx(ev, df, fj, 1, 0, 2, zqx[35]);
                drawqx(ev, dk, fj, 1, 0, 2, zqx[36]);

                cyy = (float)(fj + 20d + 100d);
                ev.Graphics.DrawLine(penr, dg, cyy, ar, cyy);
                fj = cyy + 10;
                x0 = cz;
                ev.Graphics.DrawString(title, fimp, Brushes.Black, x0, fj - 3, new StringFormat());
                ev.Graphics.DrawString(title, fimp, Brushes.Black, x0, fj + 42, new StringFormat());
                ev.Graphics.DrawString(title, fimp, Brushes.Black, x0, fj + 88, new StringFormat());

                title = zqx[37];
                x0 = cc;
                ev.Graphics.DrawString(title, fnt2, Brushes.Black, x0, fj + 8, new StringFormat());
                title = zqx[38];
                ev.Graphics.DrawString(title, fnt2, Brushes.Black, x0, fj + 32, new StringFormat());
                title = zqx[39];
                ev.Graphics.DrawString(title, fnt2, Brushes.Black, x0, (float)(fj + 56d), new StringFormat());
                title = zqx[40];
                ev.Graphics.DrawString(title, fnt2, Brushes.Black, x0, fj + 80, new StringFormat());

                drawqx(ev, ri, fj, 1, 0, 2, zqx[41]);
                drawqx(ev, df, fj, 1, 0, 2, zqx[42]);
                drawqx(ev, dk, fj, 1, 0, 2, zqx[43]);

                cyy = (float)(fj + 20d + 100d);
                ev.Graphics.DrawLine(penr, dg, cyy, ar, cyy);
                fj = cyy + 10;
                x0 = cz;
                ev.Graphics.DrawString(title, fimp, Brushes.Black, x0, fj - 3, new StringFormat());
                ev.Graphics.DrawString(title, fimp, Brushes.Black, x0, fj + 42, new StringFormat());
                ev.Graphics.DrawString(title, fimp, Brushes.Black, x0, fj + 88, new StringFormat());

                title = zqx[44];
                x0 = cc;
                ev.Graphics.DrawString(title, fnt2, Brushes.Black, x0, fj + 8, new StringFormat());
                title = zqx[45];
                ev.Graphics.DrawString(title, fnt2, Brushes.Black, x0, fj + 32, new StringFormat());
                title = zqx[46];
                ev.Graphics.DrawString(title, fnt2, Brushes.Black, x0, (float)(fj + 56d), new StringFormat());
                title = zqx[47];
                ev.Graphics.DrawString(title, fnt2, Brushes.Black, x0, fj + 80, new StringFormat());

                // kt = 100·maxG = 100 and ks = 100·minG = 0 are passed as maxkd and minkd. With
                // drawqx's ×100 scaling, a sample of 1 maps to the top and 0 to the bottom; a
                // sample of 0.9 gives kn 90, kl 10 and y 10.
                kt = Convert.ToInt16((decimal)yy * maxG);
                ks = Convert.ToInt16((decimal)yy * minG);
                drawqx(ev, ri, fj, kt, ks, 2, zqx[48]);
                drawqx(ev, df, fj, kt, ks, 2, zqx[49]);
                drawqx(ev, dk, fj, kt, ks, 2, zqx[50]);

                cyy = (float)(fj + 20d + 100d);
                ev.Graphics.DrawLine(penr, dg, cyy, ar, cyy);
                fj = cyy + 10;
                x0 = cz;
                ev.Graphics.DrawString(title, fimp, Brushes.Black, x0, fj - 3, new StringFormat());
                ev.Graphics.DrawString(title, fimp, Brushes.Black, x0, fj + 42, new StringFormat());
                ev.Graphics.DrawString(title, fimp, Brushes.Black, x0, fj + 88, new StringFormat());

                title = zqx[51];
                x0 = cc;
                ev.Graphics.DrawString(title, fnt2, Brushes.Black, x0, fj + 8, new StringFormat());
                title = zqx[52];
                ev.Graphics.DrawString(title, fnt2, Brushes.Black, x0, fj + 32, new StringFormat());
                title = zqx[53];
                ev.Graphics.DrawString(title, fnt2, Brushes.Black, x0, (float)(fj + 56d), new StringFormat());
                title = zqx[54];
                ev.Graphics.DrawString(title, fnt2, Brushes.Black, x0, fj + 80, new StringFormat());

                kt = Convert.ToInt16((decimal)yy * maxG);
                ks = Convert.ToInt16((decimal)yy * minG);
                // The frequency row has a single chart, at ri.
                drawqx(ev, ri, fj, kt, ks, 2, zqx[55]);

                // The remark label sits to the right of the frequency chart at df, 10 below the
                // row top. The record time, when bplay is set, goes 100 right of it and 15 lower.
                title = zqx[56];
                x0 = df + 0;
                currentY = fj + 10;
                ev.Graphics.DrawString(title, fnt2, Brushes.Black, x0, currentY, new StringFormat());

                if (frmdata.bplay)
                {
                    title = zqx[57];
                    x0 = (float)(x0 + 100d);
                    currentY = (float)(currentY + 15d);
                    ev.Graphics.DrawString(title, fnt, Brushes.Black, x0, currentY, new StringFormat());

                    title = frmdata.cRecTime;
                    x0 = x0 + 90;
                    ev.Graphics.DrawString(title, fnt, Brushes.Black, x0, currentY, new StringFormat());
                }

                // Bottom frame rule 125 below the last row's top. The vertical divider at ri−55
                // joins it to the top rule, separating the row labels from the charts.
                currentY = (float)((float)(fj + 100d) + 25d);
                ev.Graphics.DrawLine(penhelp, dg, currentY, ar, currentY);
                kk = (float)(ri - 55d);
                ev.Graphics.DrawLine(penhelp, kk, nowDy, kk, currentY);

                // Same signature footer as the form page, with the print time at L+480 instead of
                // L+800.
                title = zqx[58];
                x0 = ed;
                currentY = (float)(currentY + 13d);
                ev.Graphics.DrawString(title, fnt, Brushes.Black, x0, currentY, new StringFormat());

                title = "        ";
                x0 = (float)(x0 + 60d);
                ev.Graphics.DrawString(title, fnt3, Brushes.Black, x0, currentY, new StringFormat());

                title = zqx[59];
                x0 = x0 + 180f;
                ev.Graphics.DrawString(title, fnt, Brushes.Black, x0, currentY, new StringFormat());

                title = "       ";
                ev.Graphics.DrawString(title, fnt3, Brushes.Black, (float)(x0 + 60d), currentY, new StringFormat());

                title = zqx[60];
                x0 = (float)(leftMargin + 480d);
                ev.Graphics.DrawString(title, fnt, Brushes.Black, x0, currentY, new StringFormat());

                title = Convert.ToString(DateTime.Now);
                x0 = x0 + 90f;
                ev.Graphics.DrawString(title, fnt, Brushes.Black, x0, currentY, new StringFormat());
            }

            // Advances by 1 when the chart page is wanted and by 2 otherwise, so a form-only run
            // goes straight from 0 past the chart page.
            if (frmdata.bPrintToPage)
            {
                currentPage += 1;
            }
            else
            {
                currentPage += 2;
            }
            // Only a form page that is followed by a chart page leaves the counter below 2.
            // Traces: both pages, 0→1 (more pages), then 1→2, which ends the run; form only, 0→2,
            // ends; charts only, 1→2, ends.
            if (currentPage < 2)
            {
                // Portrait is written here for the next page; the QueryPageSettings handler also
                // sets the orientation from currentPage before that page is drawn.
                ev.PageSettings.Landscape = false;
            }
            else
            {
                // Ending the run clears HasMorePages and restores the start page that printclick
                // chose, so a preview followed by a print from the preview window starts again at
                // the same page.
                ev.HasMorePages = false;
                ev.PageSettings.Landscape = true;
                currentPage = frmdata.bPrintFormPage ? 0 : 1;
            }
		}

        /// <summary>
        /// Shows the print-settings dialog, sets the start page and default orientation from
        /// frmdata's flags, then prints or previews the shared document according to
        /// intPrintOrView.
        /// </summary>
        public void printclick()
        {
            frmData fr;
            int ir = 0;
            // The settings dialog works on the same frmdata instance; the flags below are read
            // after it closes.
            frmPrintSet fr1 = new frmPrintSet();
            //---------------------------设置打印参数
            fr1.frmdata = frmdata;
            fr1.ShowDialog();

            // The run starts at the form page, in landscape, when that page is requested, and
            // otherwise at the chart page in portrait. printout later restores the same start
            // value.
            if (frmdata.bPrintFormPage)
            {
                currentPage = 0;

                printDoc.DefaultPageSettings.Landscape = true;
            }
            else
            {
                currentPage = 1;
                printDoc.DefaultPageSettings.Landscape = false;
            }
            //----------------------------选打印查看还是直接打印
            ir = frmdata.intPrintOrView;

            // 1 sends the document straight to the printer and 2 opens the preview; any other
            // value does nothing.
            switch (ir)
            {
                case 1:
                    printDoc.Print();
                    break;
                case 2:
                    printPreviewDialog1.Document = printDoc;

                    // The preview is sized to the full bounds of the screen it is on.
                    printPreviewDialog1.Width = System.Windows.Forms.Screen.GetBounds(this.printPreviewDialog1).Width;
                    printPreviewDialog1.Height = System.Windows.Forms.Screen.GetBounds(this.printPreviewDialog1).Height;
                    int width = 0;
                    int height = 0;
                    height = System.Windows.Forms.Screen.GetBounds(this.printPreviewDialog1).Height;
                    width = System.Windows.Forms.Screen.GetBounds(this.printPreviewDialog1).Width;

                    // x is half the dialog's height and y half its width, so the location is the
                    // screen centre minus half the dialog size. With a 1920×1080 screen the dialog
                    // is the same size and lands at (960−960, 540−540) = (0, 0).
                    // BoundsSpecified.Location makes SetBounds change only the position.
                    int x = this.printPreviewDialog1.Height / 2;
                    int y = this.printPreviewDialog1.Width / 2;
                    this.printPreviewDialog1.SetBounds(width / 2 - y, height / 2 - x
                    , this.printPreviewDialog1.Width, this.printPreviewDialog1.Height
                    , (BoundsSpecified.Location));
                    fr = frmdata;

                    // Two preview columns show both pages side by side when both are requested;
                    // otherwise a single column is used.
                    if (fr.bPrintFormPage && fr.bPrintToPage)
                    {
                        this.printPreviewDialog1.PrintPreviewControl.Columns = 2;
                    }
                    else
                    {
                        this.printPreviewDialog1.PrintPreviewControl.Columns = 1;
                    }
                    this.printPreviewDialog1.PrintPreviewControl.StartPage = 0;
                    this.printPreviewDialog1.Visible = false;
                    // The preview renders its pages by raising PrintPage, which advances and then
                    // restores currentPage, so printing from the preview window starts from the
                    // same page.
                    this.printPreviewDialog1.ShowDialog();
                    this.printPreviewDialog1.Visible = false;
                    break;
            }
        }
    }
}
