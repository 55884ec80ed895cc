/*
 * Sets up, lays out and shuts down the main window. On load it fixes default flags, allocates the
 * send and receive collections and buffers, and configures the serial port. It also binds the
 * controller list to the data_address table, builds the parameter form, and starts the RTU
 * listener and client events. Closing saves data through frmdata, stops the timer, port and
 * listener, then exits; the closed handler also writes settings and releases the client sockets.
 * Resize, move and paint keep frmsetparam aligned over pnlDl0, draw a gold frame, and push current
 * values into the six meter panels.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Net.Sockets;
using System.IO.Ports;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Data;
using System.IO;
using System.Xml.Serialization;
using Meter;
 
namespace elvalia
{
	public partial class Form1 : Form
	{
		private void Form1_Load(object sender, EventArgs e)
		{
			// Both flags are set before anything below reads them, so pictureBox2, the mask branch
			// and the logo branch all follow these values.
			frmdata.bMask = false;
			frmdata.bDispLogo = false;
			btnEC.Visible = false;
			cmbcontroller.Enabled = false;
			bcomio = true;
			iResponseTime = 450;
			badrchanged = false;
			btnPowerAdr.Enabled = false;
			btnAlarmAdr.Enabled = false;
			pictureBox2.Visible = frmdata.bDispLogo;
			if (frmdata.bMask)
			{
				btnAlleft.Visible = false;
				// Inside this branch bMask is true, so each of these expressions yields false and
				// hides or disables its control.
				btnAlup.Visible = (!frmdata.bMask) ? true : false;
				btnSet.Enabled = (!frmdata.bMask) ? true : false;
				btnPrn.Visible = (!frmdata.bMask) ? true : false;
				btnPlay.Visible = (!frmdata.bMask) ? true : false;
				chkRec.Visible = (!frmdata.bMask) ? true : false;
				pnleWave1.Visible = (!frmdata.bMask) ? true : false;
				pnleWave2.Visible = (!frmdata.bMask) ? true : false;
				pnl0a.Visible = (!frmdata.bMask) ? true : false;
				pnl0b.Visible = (!frmdata.bMask) ? true : false;
				pnl0c.Visible = (!frmdata.bMask) ? true : false;
				pnl0d.Visible = (!frmdata.bMask) ? true : false;
				pnl0e.Visible = (!frmdata.bMask) ? true : false;
				pnl0f.Visible = (!frmdata.bMask) ? true : false;
				pnl00.Visible = (!frmdata.bMask) ? true : false;
				pnl04.Visible = (!frmdata.bMask) ? true : false;
				pnl01.Visible = (!frmdata.bMask) ? true : false;
			}
			chkRec.Checked = false;
			iTcp_tran_id = 0;
			// The chained assignment gives cType and frmdata.controller_type the same string,
			// which the next line copies into the language object as well.
			cType = (frmdata.controller_type = "GU331A");
			frmdata.menulanguage.controller_type = frmdata.controller_type;
			gcLineType = "NET";
			frmdata.breadok = "blank";
			htMeters = new Hashtable();
			htSenddata = new Hashtable();
			htTcp_tran_id = new Hashtable();
			functions.frmdata = frmdata;
			// Receive buffers of 520, 1024 and 1024 bytes; the receive1 start and current indices
			// are reset to zero to match.
			breceive = new byte[520];
			breceive1 = new byte[1024];
			breceive2 = new byte[1024];
			receive1_point_now = 0;
			receive1_point_start = 0;
			giNowsend1 = 0;
			alSendData = new ArrayList();
			alSendData1 = new ArrayList();
			alSendData2 = new ArrayList();
			Module1.giPpunit = 5;
			gcReadType = "";
			gcMonitorOn = "false";
			gcSetType = "";
			bhighlight = false;
			frmdata.gcPreeUnit = "";
			giRt = 15;
			checked
			{
				gcurrentpath = frmdata.gcurrentpath;
				cLanguage = frmdata.cLanguage;
				setlampht();
				// An empty filter keeps every current row of data_address, sorted by
				// controller_type; edit, add and delete are turned off so the bound combo box
				// cannot change the table.
				data_address_view = new DataView(frmdata.dssys.Tables["data_address"], "", "controller_type", DataViewRowState.CurrentRows);
				data_address_view.AllowEdit = false;
				data_address_view.AllowNew = false;
				data_address_view.AllowDelete = false;
				cmbcontroller.DataSource = data_address_view;
				cmbcontroller.DisplayMember = "controller_type";
				cmbcontroller.ValueMember = "controller_type";
				bNetSentOver = false;
				timer1.Enabled = false;
                alarmTimer.Enabled = false;
                jktimer.Enabled = false;
				bJk = false;
				bAlm = false;
				// The port is set to 9600 baud, 8 data bits, no parity, one stop bit, no handshake
				// and 600 ms timeouts. It is not opened here; the debug handlers open it when
				// needed.
				serialport1 = new SerialPort();
				serialport1.BaudRate = 9600;
				serialport1.Parity = Parity.None;
				serialport1.StopBits = StopBits.One;
				serialport1.DataBits = 8;
				serialport1.Handshake = Handshake.None;
				serialport1.ReadTimeout = 600;
				serialport1.WriteTimeout = 600;
				bReceing = false;
				// The receive handler is attached before any open, so data arriving on the first
				// open is already routed to it.
				serialport1.DataReceived += new SerialDataReceivedEventHandler(DataReceviedHandler);
				pnlDl0.Visible = true;
				pnleWave.Visible = false;
				pnlAdr.Visible = false;
				// Runs after pnlDl0 is made visible so the meter panels get sized from the current
				// form bounds.
				DoSizechange();
				toolBar1.Visible = false;
				toolbaraddcombobox();
				tbbPlay.Enabled = false;
				tbbTop.Enabled = false;
				tbbBottom.Enabled = false;
				tbbStop.Enabled = false;
				lblYbh1.Visible = false;
				nudYbh1.Visible = false;
				lblYbph1.Visible = false;
				nudYbph1.Visible = false;
				lblYbpl1.Visible = false;
				nudYbpl1.Visible = false;
				lblYbl1.Visible = false;
				nudYbl1.Visible = false;
				lblYbh2.Visible = false;
				nudYbh2.Visible = false;
				lblYbph2.Visible = false;
				nudYbph2.Visible = false;
				lblYbpl2.Visible = false;
				nudYbpl2.Visible = false;
				lblYbl2.Visible = false;
				nudYbl2.Visible = false;
				SetupCom();
				setlanguage1();
				cleardatarin();
				loadxmldata();
				btnCont.Visible = false;
				btnAuto.Visible = false;
				btnMan.Visible = false;
				btnTest.Visible = false;
				btnStart.Visible = false;
				btnStop.Visible = false;
				btnMute.Visible = false;
				// The new form gets the shared frmdata before setfrmSetParam and inifrmsetparam
				// run. Manual start position lets Paint, Move and panel1_Paint place it over
				// pnlDl0.
				frmsetparam = new frmSetParam();
				frmsetparam.frmdata = frmdata;
				setfrmSetParam();
				inifrmsetparam();
				frmsetparam.StartPosition = FormStartPosition.Manual;
				setlamp();
				setMeterPanel();
				setcombobox();
				setpnleWave();
				defineRecData();
				ibtndelay = 0;
				frmdata.bPrintFormPage = true;
				frmdata.bPrintToPage = true;
				frmdata.intPrintOrView = 1;
				if (frmdata.bDispLogo)
				{
					linkLabel1.Text = "http://www.vendor.example";
				}
				else
				{
					linkLabel1.Text = "";
					this.Text = gcProductName;
					frmdata.gcProductName = gcProductName;
				}
				// The debug window exists only when a file named jamskin is in the working
				// directory; the three frmDebug click handlers below rely on it.
				if (File.Exists("jamskin"))
				{
					frmDebug = new frmdebug();
					frmDebug.button2.Click += new EventHandler(frmDebug_button2_Click);
					frmDebug.button1.Click += new EventHandler(frmDebug_button1_Click);
					frmDebug.button5.Click += new EventHandler(frmDebug_button5_Click);
					frmDebug.Text = "OS:" + Environment.OSVersion.ToString();
				}
				// The listener is started before the UserClient line and no-line events are
				// subscribed.
				runrtulisten();
				bfirstdisp = true;
				toolBar1.Visible = false;
				toolBar1.Location = new Point(54, -29);
				txbNo.Text = Convert.ToString(UserClient.isn);
				UserClient.onLineReceived += new UserClient.LineReceived(OnRtuLineReceived);
				UserClient.onNoline += new UserClient.Noline(onnoline);
				frmdata.gcID = "0";
				getAlmadr1(2, 231);
				// A repeating timer with an interval of 10; it stays disabled here, since it was
				// switched off above.
				timer1.Interval = 10.0;
				timer1.AutoReset = true;
				functions.dtalm = DateTime.Now;
				ijksetadr = frmdata.giadrSets;
			}
		}
		
		/// <summary>
		/// Debug send: opens the port if it is closed, then issues one senddata request with the
		/// fixed arguments below.
		/// </summary>
		private void frmDebug_button1_Click(object sender, EventArgs e)
		{
			if (!serialport1.IsOpen)
			{
				serialport1.Open();
			}
			senddata(cID, "03", "1000", "50", "");
		}
		
		private void frmDebug_button2_Click(object sender, EventArgs e)
		{
			// The repeated sends sleep between calls, so they run on a separate thread instead of
			// blocking the window.
			new Thread(rsenddata).Start();
		}
		
		/// <summary>
		/// Dumps every byte waiting on the port into the debug text box, one line per read. The
		/// jamskin check repeats the condition under which frmDebug was created.
		/// </summary>
		private void frmDebug_button5_Click(object sender, EventArgs e)
		{
			if (!serialport1.IsOpen)
			{
				serialport1.Open();
			}
			if (File.Exists("jamskin"))
			{
				// BytesToRead is read again after each chunk, so bytes that arrive during a read
				// are dumped in the next pass. Convert.ToString(b, 16) drops leading zeros, for
				// example 0x0A shows as "a".
				int intBytesToRead = serialport1.BytesToRead;
				if (intBytesToRead > 0)
				{
					do
					{
						byte[] inBuffer = new byte[intBytesToRead];
						serialport1.Read(inBuffer, 0, inBuffer.Length);
						string s = " ++  " + intBytesToRead.ToString() + ":  ";
						s = "R3: " + s;
						for (int i = 0; i < inBuffer.Length; i++)
						{
							s = s + " " + Convert.ToString(inBuffer[i], 16);
						}
						frmDebug.textBox2.AppendText(s);
						frmDebug.textBox2.AppendText("\n");
						intBytesToRead = serialport1.BytesToRead;
					}
					while (intBytesToRead > 0);
				}
			}
		}
		
		/// <summary>
		/// Sends the same request exactly 20 times: the uint counter starts at 20 and the do-while
		/// stops when it reaches 0. The pause between sends is the number typed in textBox4, in
		/// milliseconds; non-numeric text makes Convert.ToInt32 throw.
		/// </summary>
		private void rsenddata()
		{
			if (!serialport1.IsOpen)
			{
				serialport1.Open();
			}
			uint count = 20u;
			do
			{
				senddata(cID, "03", "1000", "50", "");
				Thread.Sleep(Convert.ToInt32(frmDebug.textBox4.Text));
				count--;
			}
			while (count > 0);
		}
		
		/// <summary>
		/// Empties both port buffers before closing. When bReceing is set, one DoEvents pass runs
		/// before Close.
		/// </summary>
		private void closeport1()
		{
			if (serialport1.IsOpen)
			{
				serialport1.DiscardInBuffer();
				serialport1.DiscardOutBuffer();
				if (bReceing)
				{
					Application.DoEvents();
				}
				serialport1.Close();
			}
		}
		
		/// <summary>
		/// Saves the four data sets first, then stops the timer, closes the port and disconnects
		/// the client if it is linked. A failure while stopping the listener is shown through
		/// dispexception and does not stop the exit.
		/// </summary>
		private void Form1_Closing(object sender, CancelEventArgs e)
		{
			frmdata.savedata();
			frmdata.saverecdata();
			frmdata.savealmrecdata();
			frmdata.savedatarecdata();
			timer1.Stop();
			timer1.Enabled = false;
			closeport1();
			if (UserClient.blined)
			{
				UserClient.up_disconnect_req();
			}
			try
			{
				rtulistener.Stop();
				rtulistenerThread.Abort();
			}
			catch (Exception ex)
			{
				frmData.dispexception(ex);
			}
			Application.Exit();
		}
		
		/// <summary>
		/// Writes the setup file only when Module1.bchange is set. It then aborts the client thread
		/// if it is alive, closes and clears both of the client's sockets, and closes the
		/// controller connection. The listener stop is repeated under its own try.
		/// </summary>
		private void Form1_Closed(object sender, EventArgs e)
		{
			if (Module1.bchange)
			{
				wsetupini();
			}
			if (client != null)
			{
				if (client.oThread.IsAlive)
				{
					client.oThread.Abort();
				}
				if (client.socketclient != null)
				{
					client.socketclient.Close();
					client.socketclient = null;
				}
				if (client.client != null)
				{
					client.client.Close();
					client.client = null;
				}
				client = null;
			}
			if (clientController != null)
			{
				clientController.Close();
				clientController = null;
			}
			try
			{
				rtulistener.Stop();
				rtulistenerThread.Abort();
			}
			catch (Exception ex)
			{
				frmData.dispexception(ex);
			}
			Application.Exit();
		}
		
		/// <summary>
		/// Redraws the frame, then re-places frmsetparam. When it is owned by this form and not
		/// masked, it matches pnlDl0 exactly. Otherwise it is narrower by panel5 and taller by
		/// pnlMeter plus 5, for example 800x400 with panel5 100 and pnlMeter 150 gives 700x555.
		/// </summary>
		private void Form1_Paint(object sender, PaintEventArgs e)
		{
			drawForm();
			if (frmsetparam == null)
			{
				return;
			}
			if (this.Equals(frmsetparam.Owner) && !frmdata.bMask)
			{
				frmsetparam.Location = PointToScreen(new Point(pnlDl0.Location.X, pnlDl0.Location.Y));
				frmsetparam.Width = pnlDl0.Width;
				frmsetparam.Height = pnlDl0.Height;
			}
			else
			{
				frmsetparam.Location = PointToScreen(new Point(pnlDl0.Location.X, pnlDl0.Location.Y));
				frmsetparam.Width = checked(pnlDl0.Width - panel5.Width);
				frmsetparam.Height = checked(pnlDl0.Height + pnlMeter.Height + 5);
			}
		}
		
		/// <summary>
		/// Each call disposes the previous Graphics kept in g before creating a new one. The pen is
		/// disposed at the end.
		/// </summary>
		private void drawForm()
		{
			Pen myPen = new Pen(Color.Gold, 2f);
			if (g != null)
			{
				g.Dispose();
			}
			Graphics graphics = (g = CreateGraphics());
			checked
			{
				// With a 1000x700 form, frameRight is 980 and frameBottom is 660. The four 20x20
				// quarter arcs round the corners, and the lines start and end about 9 pixels in so
				// they meet each arc.
				int frameRight = Width - 20;
				int frameBottom = Height - 40;
				Rectangle rect = new Rectangle(10, 10, 20, 20);
				graphics.DrawArc(myPen, rect, 180f, 90f);
				Rectangle rect2 = new Rectangle(frameRight - 20, 10, 20, 20);
				graphics.DrawArc(myPen, rect2, 270f, 90f);
				Rectangle rect3 = new Rectangle(10, frameBottom - 20, 20, 20);
				graphics.DrawArc(myPen, rect3, 90f, 90f);
				Rectangle rect4 = new Rectangle(frameRight - 20, frameBottom - 20, 20, 20);
				graphics.DrawArc(myPen, rect4, 0f, 90f);
				graphics.DrawLine(myPen, 19, 10, frameRight - 9, 10);
				graphics.DrawLine(myPen, 10, 19, 10, frameBottom - 9);
				graphics.DrawLine(myPen, 19, frameBottom, frameRight - 9, frameBottom);
				graphics.DrawLine(myPen, frameRight, 19, frameRight, frameBottom - 9);
			}
			myPen.Dispose();
		}
		
		/// <summary>
		/// Applies the same two placement cases as Form1_Paint, so frmsetparam follows the window
		/// while it is dragged.
		/// </summary>
		private void Form1_Move(object sender, EventArgs e)
		{
			if (frmsetparam == null)
			{
				return;
			}
			if (this.Equals(frmsetparam.Owner) && !frmdata.bMask)
			{
				frmsetparam.Location = PointToScreen(new Point(pnlDl0.Location.X, pnlDl0.Location.Y));
				frmsetparam.Width = pnlDl0.Width;
				frmsetparam.Height = pnlDl0.Height;
			}
			else
			{
				frmsetparam.Location = PointToScreen(new Point(pnlDl0.Location.X, pnlDl0.Location.Y));
				frmsetparam.Width = checked(pnlDl0.Width - panel5.Width);
				frmsetparam.Height = checked(pnlDl0.Height + pnlMeter.Height + 5);
			}
		}
		
		/// <summary>
		/// Shows frmsetparam as an owned window without title-bar controls only on the first paint
		/// and only when masked. bfirstdisp is cleared after every paint, so this runs at most
		/// once.
		/// </summary>
		private void panel1_Paint(object sender, PaintEventArgs e)
		{
			if (bfirstdisp && frmdata.bMask)
			{
				AddOwnedForm(frmsetparam);
				frmsetparam.MinimizeBox = false;
				frmsetparam.MaximizeBox = false;
				frmsetparam.ControlBox = false;
				frmsetparam.ShowInTaskbar = false;
				frmsetparam.btnClose.Enabled = false;
				frmsetparam.Text = "";
				frmsetparam.Show();
				frmsetparam.Location = PointToScreen(new Point(pnlDl0.Location.X, pnlDl0.Location.Y));
				frmsetparam.Width = checked(pnlDl0.Width - panel5.Width);
				frmsetparam.Height = checked(pnlDl0.Height + pnlMeter.Height + 5);
			}
			bfirstdisp = false;
		}
		
		private void pnlDl0_Paint(object sender, PaintEventArgs e)
		{
			dlanypaint(1);
			dlanypaint(2);
			dlanypaint(3);
			dlanypaint(4);
			dlanypaint(5);
			dlanypaint(6);
		}
		
		/// <summary>
		/// Fills one meter panel (ipnl 1 to 6) from its wave combo and range combo. Any other ipnl
		/// leaves both indices at 0.
		/// </summary>
		private void dlanypaint(int ipnl)
		{
			int lc1500 = 1500;
			int lc1 = 1;
			int lc60 = 60;
			int lc300 = 300;
			int lc450 = 450;
			int lc600 = 600;
			int lc3000 = 3000;
			int lc4500 = 4500;
			int lc6000 = 6000;
			int lc7500 = 7500;
			int lc9000 = 9000;
			int meterIndex = 0;
			int lcIndex = 0;
			// The panels are highlighted while Module1.bline or Module1.bplay is set.
			bool highlight = Module1.bline || Module1.bplay;
			bool pF = false;
			// Every meter panel is sized the same in pnlDl0sizechange, so pnl0a's size stands for
			// all six.
			Module1.xwidth = pnl0a.Width;
			Module1.yheight = pnl0a.Height;
			switch (ipnl - 1)
			{
			case 0:
				meterIndex = cmbWave1.SelectedIndex;
				lcIndex = cmbLc1.SelectedIndex;
				break;
			case 1:
				meterIndex = cmbWave2.SelectedIndex;
				lcIndex = cmbLc2.SelectedIndex;
				break;
			case 2:
				meterIndex = cmbWave3.SelectedIndex;
				lcIndex = cmbLc3.SelectedIndex;
				break;
			case 3:
				meterIndex = cmbWave4.SelectedIndex;
				lcIndex = cmbLc4.SelectedIndex;
				break;
			case 4:
				meterIndex = cmbWave5.SelectedIndex;
				lcIndex = cmbLc5.SelectedIndex;
				break;
			case 5:
				meterIndex = cmbWave6.SelectedIndex;
				lcIndex = cmbLc6.SelectedIndex;
				break;
			}
			// The range index picks the full scale: index 1 gives 1 and sets pF, indices 2 to 11
			// give 60 up to 9000, and 0 or any other index keeps 1500. For example, range index 4
			// reaches case 3 and gives 450.
			decimal maxLc = lc1500;
			switch (lcIndex - 1)
			{
			case 0:
				maxLc = lc1;
				pF = true;
				break;
			case 1:
				maxLc = lc60;
				break;
			case 2:
				maxLc = lc300;
				break;
			case 3:
				maxLc = lc450;
				break;
			case 4:
				maxLc = lc600;
				break;
			case 5:
				maxLc = lc1500;
				break;
			case 6:
				maxLc = lc3000;
				break;
			case 7:
				maxLc = lc4500;
				break;
			case 8:
				maxLc = lc6000;
				break;
			case 9:
				maxLc = lc7500;
				break;
			case 10:
				maxLc = lc9000;
				break;
			}
			// The short name, unit, value and alarm limits are read from frmdata after these two
			// calls, so the calls must stay ahead of the reads.
			string cName = frmdata.getNameFromdtMeter1(meterIndex);
			string cshortname = frmdata.cshortname;
			string cUnit = frmdata.cUnit;
			decimal paramValue = frmdata.dParamValue;
			frmdata.getalarmvalue(meterIndex, maxLc);
			decimal valuel = frmdata.ivaluel;
			decimal ivaluepl = frmdata.ivaluepl;
			decimal ivalueph = frmdata.ivalueph;
			decimal ivalueh = frmdata.ivalueh;
			switch (ipnl - 1)
			{
			case 0:
				pnl0a.Bt1 = cName;
				pnl0a.Bt2 = cshortname;
				pnl0a.MaxLc = maxLc;
				pnl0a.Unit = cUnit;
				pnl0a.Value = paramValue;
				pnl0a.AlarmMax = ivalueh;
				pnl0a.pAlarmMax = ivalueph;
				pnl0a.AlarmMin = valuel;
				pnl0a.pAlarmMin = ivaluepl;
				pnl0a.Highlight = highlight;
				pnl0a.Pf = pF;
				// Refresh redraws the panel immediately with the values just set.
				pnl0a.Refresh();
				break;
			case 1:
				pnl0b.Bt1 = cName;
				pnl0b.Bt2 = cshortname;
				pnl0b.MaxLc = maxLc;
				pnl0b.Unit = cUnit;
				pnl0b.Value = paramValue;
				pnl0b.AlarmMax = ivalueh;
				pnl0b.pAlarmMax = ivalueph;
				pnl0b.AlarmMin = valuel;
				pnl0b.pAlarmMin = ivaluepl;
				pnl0b.Highlight = highlight;
				pnl0b.Pf = pF;
				pnl0b.Refresh();
				break;
			case 2:
				pnl0c.Bt1 = cName;
				pnl0c.Bt2 = cshortname;
				pnl0c.MaxLc = maxLc;
				pnl0c.Unit = cUnit;
				pnl0c.Value = paramValue;
				pnl0c.AlarmMax = ivalueh;
				pnl0c.pAlarmMax = ivalueph;
				pnl0c.AlarmMin = valuel;
				pnl0c.pAlarmMin = ivaluepl;
				pnl0c.Highlight = highlight;
				pnl0c.Pf = pF;
				pnl0c.Refresh();
				break;
			case 3:
				pnl0d.Bt1 = cName;
				pnl0d.Bt2 = cshortname;
				pnl0d.MaxLc = maxLc;
				pnl0d.Unit = cUnit;
				pnl0d.Value = paramValue;
				pnl0d.AlarmMax = ivalueh;
				pnl0d.pAlarmMax = ivalueph;
				pnl0d.AlarmMin = valuel;
				pnl0d.pAlarmMin = ivaluepl;
				pnl0d.Highlight = highlight;
				pnl0d.Pf = pF;
				pnl0d.Refresh();
				break;
			case 4:
				pnl0e.Bt1 = cName;
				pnl0e.Bt2 = cshortname;
				pnl0e.MaxLc = maxLc;
				pnl0e.Unit = cUnit;
				pnl0e.Value = paramValue;
				pnl0e.AlarmMax = ivalueh;
				pnl0e.pAlarmMax = ivalueph;
				pnl0e.AlarmMin = valuel;
				pnl0e.pAlarmMin = ivaluepl;
				pnl0e.Highlight = highlight;
				pnl0e.Pf = pF;
				pnl0e.Refresh();
				break;
			case 5:
				pnl0f.Bt1 = cName;
				pnl0f.Bt2 = cshortname;
				pnl0f.MaxLc = maxLc;
				pnl0f.Unit = cUnit;
				pnl0f.Value = paramValue;
				pnl0f.AlarmMax = ivalueh;
				pnl0f.pAlarmMax = ivalueph;
				pnl0f.AlarmMin = valuel;
				pnl0f.pAlarmMin = ivaluepl;
				pnl0f.Highlight = highlight;
				pnl0f.Pf = pF;
				pnl0f.Refresh();
				break;
			}
		}
		
		private void Form1_SizeChanged(object sender, EventArgs e)
		{
			DoSizechange();
		}
		
		/// <summary>
		/// Anchors pnlBtn near the bottom and panel1 above it, then resizes the inner panels from
		/// panel1. With a form height of 700 and a 40-pixel pnlBtn, pnlBtn's top is 700 - 43 - 40 =
		/// 617.
		/// </summary>
		private void DoSizechange()
		{
			checked
			{
				Point location = pnlBtn.Location;
				int panelOffset = -6 - panel1.Location.Y;
				// This first height uses pnlBtn's old position; panel1's height is set again below
				// once its new top is known.
				panel1.Height = location.Y + panelOffset;
				int btnOffset = -43 - pnlBtn.Height;
				pnlBtn.Location = new Point((Width - pnlBtn.Width) / 2, Height + btnOffset);
				panel1.Width = Width - 50;
				int panelTopOffset = -6 - panel1.Height;
				panel1.Location = new Point(20, pnlBtn.Location.Y + panelTopOffset);
				int x = panel1.Width - pnlSetup.Width;
				pnlSetup.Location = new Point(x / 2, pnlSetup.Location.Y);
				gbxContro.Location = new Point(gbxContro.Location.X, -6);
				gbxLine.Location = new Point(gbxLine.Location.X, -6);
				int heightOffset = -43 - panel1.Location.Y;
				// The final panel1 height reaches from its top to 43 pixels above the form's
				// bottom edge.
				panel1.Height = Height + heightOffset;
				btnAlup.ImageIndex = 0;
				tipWaveplay.SetToolTip(btnAlup, frmdata.menulanguage.getText("TEXT_SetToolTip_btnAlup"));
				int adrOffset = 10 - pnlAdr.Height;
				// pnlAdr is centred horizontally and placed halfway between the top and panel1,
				// less its own height plus 10.
				pnlAdr.Location = new Point((Width - pnlAdr.Width) / 2, (panel1.Location.Y + adrOffset) / 2);
				pnlDl0sizechange();
				pnleWavesizechange();
				Refresh();
			}
		}
		
		/// <summary>
		/// Lays the six meters out in two rows of three, right of pnl01. For example, pnlDl0 at
		/// 1222x416 gives 300-wide, 200-high meters with the second row at y = 210.
		/// </summary>
		private void pnlDl0sizechange()
		{
			pnlDl0.Width = panel1.Width;
			int heightOffset = -6 - pnlDl0.Location.Y;
			pnlDl0.Height = panel1.Location.Y + heightOffset;
			int meterHeight = (pnlDl0.Height - 16) / 2;
			int meterWidth = (pnlDl0.Width - 322) / 3;
			pnl0a.Width = meterWidth;
			pnl0a.Height = meterHeight;
			pnl01.Height = meterHeight;
			pnl04.Height = meterHeight;
			pnl0b.Width = meterWidth;
			pnl0b.Height = meterHeight;
			pnl0c.Width = meterWidth;
			pnl0c.Height = meterHeight;
			pnl0d.Width = meterWidth;
			pnl0d.Height = meterHeight;
			pnl0e.Width = meterWidth;
			pnl0e.Height = meterHeight;
			pnl0f.Width = meterWidth;
			pnl0f.Height = meterHeight;
			Point location = pnl01.Location;
			pnl0a.Location = new Point(location.X + pnl01.Width + 6, 6);
			Point location2 = pnl0a.Location;
			// Each column starts one meter width plus a 4-pixel gap after the previous one; the
			// first starts 6 pixels right of pnl01.
			pnl0b.Location = new Point(meterWidth + location2.X + 4, 6);
			Point location3 = pnl0b.Location;
			pnl0c.Location = new Point(meterWidth + location3.X + 4, 6);
			Point location4 = pnl0a.Location;
			int secondRowY = meterHeight + 10;
			pnl0d.Location = new Point(location4.X, secondRowY);
			Point location5 = pnl0b.Location;
			pnl0e.Location = new Point(location5.X, secondRowY);
			Point location6 = pnl0c.Location;
			pnl0f.Location = new Point(location6.X, secondRowY);
			Point location7 = pnl0d.Location;
			Point location8 = pnl01.Location;
			pnl04.Location = new Point(location8.X, location7.Y);
			Point location9 = pnl0d.Location;
			Point location10 = pnl00.Location;
			// pnl00 is placed so its top sits 22 pixels above the bottom of the second meter row.
			pnl00.Location = new Point(location10.X, meterHeight + location9.Y - 22);
		}
		
		/// <summary>
		/// Gives the wave view the same size pnlDl0 gets, with the upper wave panel at half that
		/// height, each group box a third of the width, and btneWave 28 pixels above the bottom.
		/// </summary>
		private void pnleWavesizechange()
		{
			pnleWave.Width = panel1.Width;
			int heightOffset = -6 - pnlDl0.Location.Y;
			pnleWave.Height = panel1.Location.Y + heightOffset;
			pnleWave1.Height = pnleWave.Height / 2;
			gbWave1.Width = pnleWave.Width / 3;
			gbWave2.Width = pnleWave.Width / 3;
			gbWave4.Width = pnleWave.Width / 3;
			gbWave5.Width = pnleWave.Width / 3;
			checked
			{
				btneWave.Location = new Point(2, pnleWave.Height - 28);
			}
		}
	}
}
