using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Meter;

namespace elvalia
{
	/// <summary>
	/// Form1 的状态字段与辅助方法
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form
	{
		#region 字段
		private frmData frmdata;							//读数据的窗体
		private frmSetParam frmsetparam;					//参数设置
		private frmSetCalib frmadjust;						//传感器修正
		private frmdebug frmDebug;
		private frmWav frm;
		private tcpConnection client;						//网络连接
		private SerialPort serialport1;
		private TcpClient clientController;
		private TcpListener rtulistener;
		private Thread rtulistenerThread;
		private ArrayList alSendData;
		private ArrayList alSendData1;
		private ArrayList alSendData2;
		private bool bAlm;
		private bool bJk;
		private bool bNetSentOver;
		private bool bReceing;
		private bool badrchanged;
		private bool bcomio;
		private bool bfirstdisp;
		private bool bhighlight;
		private byte[] breceive;
		private byte[] breceive1;
		private byte[] breceive2;
		private byte[] readBuffer1 = new byte[READ_BUFFER_SIZE];
		private string cBaudRate;
		private string cComPort;
		private string cDataBits;
		private string cFlowControl;
		private string cID;
		private string cLanguage;
		private string cParily;
		private string cREAD;
		private string cSetting;
		private string cStopBits;
		private string cType;
		private string cWRITE;
		private string cstatstxt = "";
		private string txtStausText = "";
		private string gcAddress = "";
		private string gcDescription;
		private string gcLineType;
		private string gcModBusType;
		private string gcModemrece = "";
		private string gcMonitorCOMAlarmOn;
		private string gcMonitorOn;
		private string gcOriginate;
		private string gcPhoneNumber;
		private string gcPreDial;
		private string gcPreHangup;
		private string gcProductName;
		private string gcReadType;
		private string gcSetType;
		private string gcSufDial;
		private string gcSufHangup;
		private string gcurrentpath;
		private decimal gdMonitorTime;
		private decimal gdMonitorCOMAlarmTime;
		private int giNowsend;
		private int giNowsend1;
		private int giNowsend2;
		private int giReadBytesLen;
		private int giRt;
		private int giSent;
		private int giSentErrors;
		private int giSum;
		private int giTimes;
		private int giresend;
		private int gisentwait;
		private int giwait;
		private int iResponseTime;
		private int iTcp_tran_id;
		private int ialmrecno;
		private int ibtndelay;
		private int idailnumber;
		private int ijksetadr;
		private int irecfailenumber;
		private int isentmode;
		private int mousepx;
		private int mousepy;
		private int toolbarpx;
		private int toolbarpy;
		private int receive1_point_now;
		private int receive1_point_start;
		private int intComPort;
		private Hashtable htMeters;
		private Hashtable htSenddata;
		private Hashtable htTcp_tran_id;
		private Hashtable htbtn;
		private Hashtable htbtnCode;
		private Hashtable htbtnImage1;
		private Hashtable htbtnImage2;
		private Hashtable htlbl;
		private DataView data_address_view;
		private DataRow datarow;
		private Graphics g;
		private Rectangle dragBoxFromMouseDown;
		private string[] saddress;
		private string[,] sdArray;
		#endregion

		public Form1()
		{
			// frmdata is created before InitializeComponent, so it already exists for anything
			// that runs while the designer code sets up the form.
			frmdata = new frmData();
			InitializeComponent();
		}

		private bool bclosing;

		/// <summary>
		/// Form1_Closing 只执行一次: 它调用 Application.Exit, Mono 的 Exit 又触发 Closing (.NET 不会)
		/// </summary>
		private void Form1_Closing1(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The flag is set before the call, so a Closing raised again from inside Form1_Closing
			// returns here instead of re-entering it. Nothing in this file clears the flag, so any
			// later Closing skips Form1_Closing as well.
			if (!bclosing)
			{
				bclosing = true;
				Form1_Closing(sender, e);
			}
		}

		private void df()
		{
			if (components != null)
			{
				components.Dispose();
			}
		}

		#region 线程安全的控件访问
		private void SetEnabled(object osender, bool ben)
		{
			// osender must be a Control, or this cast fails. Off the control's own thread, the
			// call re-enters itself through Invoke, which waits until the UI thread has applied
			// the value.
			Control c = (Control)osender;
			if (c.InvokeRequired)
			{
				c.Invoke(new SetEnabledCallback(SetEnabled), new object[] { osender, ben });
			}
			else
			{
				c.Enabled = ben;
			}
		}

		private void SetText(object osender, string text)
		{
			Control c = (Control)osender;
			if (c.InvokeRequired)
			{
				c.Invoke(new SetTextCallback(SetText), new object[] { osender, text });
			}
			else
			{
				c.Text = text;
			}
		}

		private void SetTips(object osender, string text)
		{
			// Checks the form's thread rather than the target control's, so the tooltip is always
			// set on the form's thread.
			if (InvokeRequired)
			{
				Invoke(new SetTextCallback(SetTips), new object[] { osender, text });
			}
			else
			{
				tipWaveplay.SetToolTip((Control)osender, text);
			}
		}

		private void refreshdisp()
		{
			if (InvokeRequired)
			{
				Invoke(new RefreshCallback(refreshdisp));
			}
			else
			{
				Refresh();
			}
		}
		#endregion

		/// <summary>
		/// RTU tcp监听 (TCP 502)
		/// </summary>
		private void runrtulisten()
		{
			rtulistenerThread = new Thread(new ThreadStart(DoRtuListen));
			// This is a background thread, so the listener does not keep the process alive after
			// the main form has closed.
			rtulistenerThread.IsBackground = true;
			rtulistenerThread.Start();
		}

		#region 仪表面板
		/// <summary>
		/// iact 0 readdata, 1 Highlight, 2 language
		/// </summary>
		private void setmeters(int iact, bool b)
		{
			// Any iact other than 0 or 1 takes the language branch, and b is only used for iact 1.
			// Values in htMeters that are none of the seven listed types are skipped.
			foreach (object o in htMeters.Values)
			{
				switch (o)
				{
					case gbLamp m: if (iact == 0) m.readdata(); else if (iact == 1) m.Highlight = b; else { m.cLanguage = cLanguage; m.setlanguage(); } break;
					case gbOp m: if (iact == 0) m.readdata(); else if (iact == 1) m.Highlight = b; else { m.cLanguage = cLanguage; m.setlanguage(); } break;
					case gbZs m: if (iact == 0) m.readdata(); else if (iact == 1) m.Highlight = b; else { m.cLanguage = cLanguage; m.setlanguage(); } break;
					case gbAlarmCode m: if (iact == 0) m.readdata(); else if (iact == 1) m.Highlight = b; else { m.cLanguage = cLanguage; m.setlanguage(); } break;
					case gbT m: if (iact == 0) m.readdata(); else if (iact == 1) m.Highlight = b; else { m.cLanguage = cLanguage; m.setlanguage(); } break;
					case gbV m: if (iact == 0) m.readdata(); else if (iact == 1) m.Highlight = b; else { m.cLanguage = cLanguage; m.setlanguage(); } break;
					case gbOl m: if (iact == 0) m.readdata(); else if (iact == 1) m.Highlight = b; else { m.cLanguage = cLanguage; m.setlanguage(); } break;
				}
			}
		}

		private void disppb()
		{
			setmeters(0, bhighlight);
		}

		private void setPbHighlight(bool bhigh)
		{
			setmeters(1, bhigh);
		}

		private void setPbLanguage()
		{
			setmeters(2, bhighlight);
		}
		#endregion

		#region 记录定义
		private int recvalue(string ccolumn, int idefault)
		{
			// datarow must be set and must have the column. Only DBNull falls back to idefault.
			return Convert.IsDBNull(datarow[ccolumn]) ? idefault : Convert.ToInt32(datarow[ccolumn]);
		}

		/// <summary>
		/// 故障记录/数据记录的地址定义 (data_address)
		/// </summary>
		private void defineRecData()
		{
			// Without a data_address row, the record layout from the previous controller type
			// stays in frmdata.
			if (datarow == null)
			{
				return;
			}
			frmData d = frmdata;
			// -1 marks an address as not configured. readrecord refuses to read when there is
			// neither a pointer nor a start with a positive page size.
			d.giAlmRecPointerAdr = recvalue("iAlmRecPointer", -1);
			d.giAlmRecAdrStart = recvalue("iAlmRecAdrStart", -1);
			d.giAlmRecAdrEnd = recvalue("iAlmRecAdrEnd", -1);
			d.giAlmRecPageSize = recvalue("iAlmRecPageSize", 0);
			d.giAlmRecAdrLength = recvalue("iAlmRecAdrLength", 8);
			d.giAlmRecIDlen = recvalue("iAlmRecIDlen", 0);
			d.gcAlmRecIDtype = Convert.IsDBNull(datarow["cAlmRecIDtype"]) ? "DateTime" : Convert.ToString(datarow["cAlmRecIDtype"]);
			// Span from the first page start to the end of the last page. For example, start 1000,
			// end 1120 and page 40 give 160. With all three unset (-1, -1, 0) the result is 0.
			d.giAlmarraylen = Math.Max(0, d.giAlmRecAdrEnd - d.giAlmRecAdrStart + d.giAlmRecPageSize);
			d.giDataRecPointerAdr = recvalue("iDataRecPointer", -1);
			d.giDataRecAdrStart = recvalue("iDataRecAdrStart", -1);
			d.giDataRecAdrEnd = recvalue("iDataRecAdrEnd", -1);
			d.giDataRecPageSize = recvalue("iDataRecPageSize", 0);
			// The default is twice giDataRecPageSize, so this line must stay after the one that
			// sets it. A page size of 32 gives 64.
			d.giDataRecAdrLength = recvalue("iDataRecAdrLength", d.giDataRecPageSize << 1);
			d.giDataRecToAdrStart1 = recvalue("iDataRecToAdrStart1", -1);
			d.giDataRecToAdrEnd1 = recvalue("iDataRecToAdrEnd1", -1);
			d.giDataRecAdrStart2 = recvalue("iDataRecAdrStart2", -1);
			d.giDataRecToAdrStart2 = recvalue("iDataRecToAdrStart2", -1);
			d.giDataRecToAdrEnd2 = recvalue("iDataRecToAdrEnd2", -1);
			d.giAddressDatetime = recvalue("adrDateTime", -1);
			d.giDataarraylen = Math.Max(0, d.giDataRecAdrEnd - d.giDataRecAdrStart + d.giDataRecPageSize);
			//记录带日期: 读到已有的最早日期为止
			d.giReadDataRecMode = (d.giAddressDatetime >= d.giDataRecToAdrStart1 && d.giAddressDatetime <= d.giDataRecToAdrEnd1) ? 2 : 1;
			// Both buffers are created together on the first call only, sized like birecdata. A
			// later controller type keeps the same arrays.
			if (d.biAlmrecdata == null)
			{
				d.biAlmrecdata = new byte[d.birecdata.Length];
				d.biDatarecdata = new byte[d.birecdata.Length];
			}
			if (d.recarray == null)
			{
				d.recarray = new recArray();
				d.recarray.dsSys1 = d.dssys;
				d.recarray.htRead = d.htRead;
			}
			d.definedtdatarec();
		}

		/// <summary>
		/// 读故障记录/数据记录: 指针, 然后逐页 (list 1 或网络)
		/// </summary>
		private void readrecord(string creadtype, int ipointer, int iadrs, int iadre, int ipage)
		{
			// A read needs either a pointer address or a start address with a positive page size.
			// Otherwise only the status text changes, and jktimer keeps running.
			if (ipointer < 0 && (iadrs < 0 || ipage <= 0))
			{
				txtStaus.Text = frmdata.menulanguage.getText("txtStausText5");
				return;
			}
			jktimer.Stop();
			txtStaus.Text = frmdata.menulanguage.getText("txtStausText1");
			gcReadType = creadtype;
			int liid = 0;
			// A cID that is not a number gives station id 0.
			int.TryParse(cID, out liid);
			// Every line type other than NET and CLIENT is handled as a serial port.
			bool bcom = !gcLineType.Equals("NET") && !gcLineType.Equals("CLIENT");
			if (bcom)
			{
				alarmTimer.Stop();
				if (!resettimer1_1())
				{
					txtStaus.Text = frmdata.menulanguage.getText("TEXT_ErrorOpenCom");
					return;
				}
				// This is set after resettimer1_1 because its settime1 call resets giwait to giRt.
				// Swapping the order loses the doubling.
				giwait = giRt << 1;
			}
			else
			{
				// For serial lines, sdArrayList1 is cleared inside resettimer1_1 instead.
				alSendData.Clear();
			}
			if (ipointer >= 0)
			{
				// The pointer is requested first, so it comes before the pages.
				setreadal1(liid, ipointer, 1, 1, 232);
			}
			int isendsum = frmdata.gisendsum;
			frmdata.gisendsum = ipage;	//一页一次
			// iadre is the start of the last page and is included. Start 1000, end 1120 and page
			// 40 request 1000, 1040, 1080 and 1120. A negative start or a page size of 0 skips the
			// loop, which is how a pointer-only read is made.
			for (int iadr = iadrs; iadr >= 0 && ipage > 0 && iadr <= iadre; iadr += ipage)
			{
				setreadal1(liid, iadr, ipage, 1, 232);
			}
			// The saved value is restored at once, so later reads keep the configured request
			// size.
			frmdata.gisendsum = isendsum;
			if (bcom)
			{
				beginsenddata();
			}
			else
			{
				sendtonetNoC();
			}
		}

		private void button1_Click(object sender, EventArgs e)
		{
			frmData d = frmdata;
			readrecord("ReadAlmRec", d.giAlmRecPointerAdr, d.giAlmRecAdrStart, d.giAlmRecAdrEnd, d.giAlmRecPageSize);
		}

		private void button2_Click(object sender, EventArgs e)
		{
			frmData d = frmdata;
			if (d.giDataRecPointerAdr >= 0)
			{
				// -2 marks the pointer as not received yet. The loop below waits for any other
				// value.
				d.giDataRecPointer = -2;
				readrecord("ReadDataRecPointer", d.giDataRecPointerAdr, -1, -1, 0);
				// Waits up to eight response times plus one second, e.g. 2600 ms for iResponseTime
				// 200. DoEvents keeps the form processing messages while it waits.
				DateTime dtend = DateTime.Now.AddMilliseconds(iResponseTime * 8 + 1000);
				while (d.giDataRecPointer == -2 && DateTime.Now < dtend)
				{
					Application.DoEvents();
					Thread.Sleep(10);
				}
			}
			// This runs whether or not the pointer arrived before the deadline.
			readrecord("ReadDataRec", -1, d.giDataRecAdrStart, d.giDataRecAdrEnd, d.giDataRecPageSize);
		}

		private void button3_Click(object sender, EventArgs e)
		{
			displayAlarmRecord();
		}

		private void button4_Click(object sender, EventArgs e)
		{
			displayRunRecord();
		}
		#endregion

		#region 读地址 (COM list)
		private void getsetadr1(int ism, int iwhy)
		{
			int liid = 0;
			Int32.TryParse(cID, out liid);
			// Ranges 0, 1 and 2 are passed in that order under one station id, the same as in
			// getadjadr1 and getAlmadr1.
			setreadal1(liid, frmdata.giadrSets, frmdata.giadrSetLen, ism, iwhy);
			setreadal1(liid, frmdata.giadrSets1, frmdata.giadrSetLen1, ism, iwhy);
			setreadal1(liid, frmdata.giadrSets2, frmdata.giadrSetLen2, ism, iwhy);
		}

		private void getadjadr1(int ism, int iwhy)
		{
			int liid = 0;
			Int32.TryParse(cID, out liid);
			setreadal1(liid, frmdata.giadrAdjs, frmdata.giadrAdjLen, ism, iwhy);
			setreadal1(liid, frmdata.giadrAdjs1, frmdata.giadrAdjLen1, ism, iwhy);
			setreadal1(liid, frmdata.giadrAdjs2, frmdata.giadrAdjLen2, ism, iwhy);
		}

		private void getAlmadr1(int ism, int iwhy)
		{
			int liid = 0;
			Int32.TryParse(cID, out liid);
			setreadal1(liid, frmdata.giadrAlms, frmdata.giadrAlmLen, ism, iwhy);
			setreadal1(liid, frmdata.giadrAlms1, frmdata.giadrAlmLen1, ism, iwhy);
			setreadal1(liid, frmdata.giadrAlms2, frmdata.giadrAlmLen2, ism, iwhy);
		}

		/// <summary>
		/// 监控时顺带读 10 个设置地址 (COM 版的 setreadsetal)
		/// </summary>
		private void setreadsetjk(int liid)
		{
			// ijksetadr is a cursor kept across calls. Each call requests at most 10 words of the
			// set ranges and then moves on, so repeated calls walk all three ranges.
			int[] iadrs = { frmdata.giadrSets, frmdata.giadrSets1, frmdata.giadrSets2 };
			int[] ilens = { frmdata.giadrSetLen, frmdata.giadrSetLen1, frmdata.giadrSetLen2 };
			if (ijksetadr == 0)
				ijksetadr = iadrs[0];
			for (int k = 0; k < 3; k++)
			{
				// A range with start 0 and length 1 (start and end both 0 in data_address) is
				// skipped, as is any range of length 0.
				if (ilens[k] > 0 && !(iadrs[k] == 0 && ilens[k] == 1) && ijksetadr >= iadrs[k] && ijksetadr < iadrs[k] + ilens[k])
				{
					// Example: range 100 to 124 (length 25), starting from cursor 100, requests
					// 10, 10 and then 5 words. The length goes out as bytes in hex, so 10 words is
					// "14".
					int il = Math.Min(10, iadrs[k] + ilens[k] - ijksetadr);
					setsendarray(cREAD, Convert.ToString(ijksetadr, 16), Convert.ToString(il << 1, 16), " ");
					ijksetadr += il;
					// Past the end of this range, the cursor jumps to the next range with a
					// non-zero start, or else back to range 0.
					if (ijksetadr >= iadrs[k] + ilens[k])
					{
						ijksetadr = iadrs[0];
						for (int k1 = k + 1; k1 < 3; k1++)
						{
							if (iadrs[k1] != 0)
							{
								ijksetadr = iadrs[k1];
								break;
							}
						}
					}
					return;
				}
			}
			// A cursor outside every range, e.g. after a controller type change, is reset, and
			// nothing is requested on this call.
			ijksetadr = iadrs[0];
		}

		/// <summary>
		/// List-based counterpart of resettimer1. It clears sdArrayList1 and giNowsend1 but leaves
		/// giSum, giNowsend and bJk alone. Network lines always count as open.
		/// </summary>
		private bool resettimer1_1()
		{
			bool isopen = true;
			if (!gcLineType.Equals("NET") && !gcLineType.Equals("CLIENT"))
			{
				try
				{
					if (!serialport1.IsOpen)
					{
						serialport1.Open();
					}
					isopen = serialport1.IsOpen;
				}
				catch (Exception exception)
				{
					frmData.dispexception(exception);
					isopen = false;
				}
			}
			if (isopen)
			{
				giNowsend1 = 0;
				sdArrayList1.Clear();
				// settime1 also enables timer1, so the timer ticks from here on.
				settime1();
			}
			return isopen;
		}
		#endregion

		#region 写地址
		/// <summary>
		/// 写 ilen 个字 (高字在前) 并读回
		/// </summary>
		private void writewords(int iadr, int ilen, string cdata)
		{
			// Both forms give the length in bytes, but setsarraynet reads it as decimal and the
			// serial path as hex. ilen 8 gives "16" on network and "10" on serial.
			bool bnet = gcLineType.Equals("NET") || gcLineType.Equals("CLIENT");
			string clen = bnet ? Convert.ToString(ilen << 1) : Convert.ToString(ilen << 1, 16);
			// On network lines, cdata must hold exactly ilen comma-separated numbers; otherwise
			// setsarraynet queues nothing.
			setsarray(cID, iadr.ToString("X4"), clen, cdata, 1, 204);
			int liid = 0;
			// With a non-numeric cID, the network write still goes out under id 0, but no
			// read-back is requested.
			if (bnet && Int32.TryParse(cID, out liid))
				setreadal(liid, iadr, ilen, 204); //读回, 如 COM 的 setsarray
		}

		/// <summary>
		/// Words are written high word first, in decimal, comma-separated: lvalue 0x12345 with ilen
		/// 2 gives "1,9029". Negative values come out as two's complement words (-1 gives
		/// "65535,65535"), and bits above 16 * ilen are dropped.
		/// </summary>
		private void writevalue(int iadr, int ilen, long lvalue)
		{
			string cdata = "";
			for (int i = ilen - 1; i >= 0; i--)
			{
				if (cdata.Length > 0)
				{
					cdata = cdata + ",";
				}
				cdata = cdata + Convert.ToString((lvalue >> (16 * i)) & 0xFFFF);
			}
			writewords(iadr, ilen, cdata);
		}

		/// <summary>
		/// 位掩码参数: 只改掩码内的位
		/// </summary>
		private long markvalue(DataRow dr, int iadr, int ilen, long lvalue)
		{
			// The mask applies only when bMarkValue is true and iMarkValue is set; otherwise
			// lvalue is returned unchanged.
			if (!Convert.IsDBNull(dr["bMarkValue"]) && Convert.ToBoolean(dr["bMarkValue"]) && !Convert.IsDBNull(dr["iMarkValue"]))
			{
				int imask = Convert.ToInt32(dr["iMarkValue"]);
				// Bits outside the mask come from frmdata.readforaddress. For example, if
				// getmarkunit returns 16 for mask 0x00F0, a held value of 0x1234 and lvalue 5 give
				// 0x1204 | 0x50 = 0x1254.
				lvalue = (frmdata.readforaddress(iadr, ilen) & ~imask) | ((lvalue * frmdata.getmarkunit(imask)) & imask);
			}
			return lvalue;
		}

		/// <summary>
		/// Returns false only when the serial port cannot be opened. Callers then skip the write
		/// and endwrite.
		/// </summary>
		private bool beginwrite()
		{
			jktimer.Stop();
			txtStaus.Text = frmdata.menulanguage.getText("txtStausText1");
			gcReadType = "Setup";
			if (gcLineType.Equals("NET") || gcLineType.Equals("CLIENT"))
			{
				alSendData.Clear();
				return true;
			}
			alarmTimer.Stop();
			if (resettimer1_1())
			{
				// Set after resettimer1_1 for the same reason as in readrecord.
				giwait = giRt << 1;
				return true;
			}
			txtStaus.Text = frmdata.menulanguage.getText("TEXT_ErrorOpenCom");
			return false;
		}

		private void endwrite()
		{
			// On serial lines, beginsenddata starts timer1 only if something was queued.
			if (gcLineType.Equals("NET") || gcLineType.Equals("CLIENT"))
			{
				sendtonetNoC();
			}
			else
			{
				beginsenddata();
			}
		}

		/// <summary>
		/// 写全部设置参数 (dtAdr 的 iValue)
		/// </summary>
		private void setallset()
		{
			// Rows go out in ascending iAdress order. The caller prepares the line (see
			// setall_write), and the endwrite at the end sends.
			foreach (DataRow dr in frmdata.dssys.dtAdr.Select("controller_type = '" + cType + "' AND (cJkType = 'SETUP' OR cJkType = 'SETUP-ComboBox')", "iAdress"))
			{
				// Skips rows without an address or value, rows whose cReadonly is exactly "true",
				// and bTotal rows.
				if (Convert.IsDBNull(dr["iAdress"]) || Convert.IsDBNull(dr["iValue"]) || Convert.ToString(dr["cReadonly"]).Equals("true")
					|| (!Convert.IsDBNull(dr["bTotal"]) && Convert.ToBoolean(dr["bTotal"])))
				{
					continue;
				}
				int iadr = Convert.ToInt32(dr["iAdress"]);
				// An iLenght that is null or below 1 counts as one word.
				int ilen = Convert.IsDBNull(dr["iLenght"]) ? 1 : Math.Max(1, Convert.ToInt32(dr["iLenght"]));
				writevalue(iadr, ilen, markvalue(dr, iadr, ilen, Convert.ToInt64(dr["iValue"])));
			}
			endwrite();
		}

		private void writeparameter(parameter p)
		{
			// Find uses dtAdr's primary key, which must be controller type followed by code. An
			// unknown code writes nothing.
			DataRow dr = frmdata.dssys.dtAdr.Rows.Find(new object[] { cType, p.cCode });
			if (dr == null)
			{
				return;
			}
			// The scale is dDispRate if positive, else 10^-iPoint, else 1. iPoint 2 gives 0.01, so
			// 12.34 is sent as 1234.
			decimal drate = Convert.IsDBNull(dr["dDispRate"]) ? 0m : Convert.ToDecimal(dr["dDispRate"]);
			if (drate <= 0m)
			{
				drate = Convert.IsDBNull(dr["iPoint"]) ? 1m : Convert.ToDecimal(1d / Math.Pow(10.0, Convert.ToDouble(dr["iPoint"])));
			}
			// cLen is in bytes: "4" gives 2 words, and "1" or "0" is raised to 1.
			int ilen = Math.Max(1, Convert.ToInt32(p.cLen) >> 1);
			// Math.Round without a mode rounds halves to even, e.g. 2.5 to 2.
			writevalue(p.iAddress, ilen, markvalue(dr, p.iAddress, ilen, (long)Math.Round(p.dValue / drate)));
		}

		private void itemparam_write(parameter p)
		{
			if (beginwrite())
			{
				writeparameter(p);
				endwrite();
			}
		}

		private void itempsw_write(itemSetPsw p)
		{
			if (beginwrite())
			{
				writevalue(p.iAddress, Math.Max(1, Convert.ToInt32(p.cLen) >> 1), p.iValue);
				endwrite();
			}
		}

		private void itemdatetime_write(itemDatetime p)
		{
			if (beginwrite())
			{
				// Always three words. On network lines, cValue must split into exactly three
				// numbers.
				writewords(p.iAddress, 3, p.cValue);
				endwrite();
			}
		}

		private void itemtext_write(itemText p)
		{
			if (beginwrite())
			{
				//ASCII: 每字两个字符, 高字节在前
				byte[] b = System.Text.Encoding.ASCII.GetBytes(p.cValue);
				string cdata = "";
				for (int i = 0; i < p.iLen; i++)
				{
					// Pads with zero bytes up to iLen words and drops text beyond 2 * iLen
					// characters: "ABC" with iLen 2 gives "16706,17152". Non-ASCII characters
					// become '?'.
					int ih = (i * 2 < b.Length) ? b[i * 2] : 0;
					int il = (i * 2 + 1 < b.Length) ? b[i * 2 + 1] : 0;
					cdata = cdata + (i > 0 ? "," : "") + Convert.ToString(ih * 256 + il);
				}
				writewords(p.iAddress, p.iLen, cdata);
				endwrite();
			}
		}

		/// <summary>
		/// 写本页全部参数
		/// </summary>
		private void itembutton_write(itemButton p)
		{
			if (beginwrite())
			{
				writepage(p.Parent);
				endwrite();
			}
		}

		/// <summary>
		/// 参数窗体的"写全部": 写各页中可设置的参数 (如各页按钮)
		/// </summary>
		private void itemtab_write(itemTabControl tab)
		{
			if (beginwrite())
			{
				foreach (TabPage page in tab.tabControl1.TabPages)
				{
					writepage(page);
				}
				endwrite();
			}
		}

		private void writepage(Control page)
		{
			// Only direct children of the page are written, and only when bSET is set and
			// oReadonly is not "true".
			foreach (Control c in page.Controls)
			{
				if (c is parameter && ((parameter)c).bSET && !Convert.ToString(((parameter)c).oReadonly).Equals("true"))
				{
					writeparameter((parameter)c);
				}
			}
		}

		/// <summary>
		/// 写波形文件: 一块 ilen 字节写到块地址 iadrs
		/// </summary>
		private void setwriteal2(int iadrs, int ilen, byte[] sdata, int ism)
		{
			if (!gcLineType.Equals("NET") && !gcLineType.Equals("CLIENT"))
			{
				string msg = "";
				// Each pair of bytes becomes one word, first byte high. An odd last byte is not
				// sent, and the length is passed as bytes in hex.
				for (int i = 0; i + 1 < ilen; i += 2)
				{
					msg = msg + (i > 0 ? "," : "") + Convert.ToString(sdata[i] * 256 + sdata[i + 1]);
				}
				if (ism == 0)
					setsendarray(cWRITE, Convert.ToString(iadrs, 16), Convert.ToString(ilen, 16), msg);
				else
					setsendarray1(cID, cWRITE, Convert.ToString(iadrs, 16), Convert.ToString(ilen, 16), msg, 205);
			}
			else
			{
				//sendingdata 交换字节 (低字节在前)
				byte[] swdata = new byte[ilen];
				// This leaves the low byte at the even index, the same layout setsarraynet builds.
				// With an odd ilen, the last byte stays 0.
				for (int i = 0; i + 1 < ilen; i += 2)
				{
					swdata[i] = sdata[i + 1];
					swdata[i + 1] = sdata[i];
				}
				int liid = 0;
				int.TryParse(cID, out liid);
				//一块一帧 (块地址相隔 1, 不按 giwritesum 分帧)
				int iwritesum = frmdata.giwritesum;
				// For example, ilen 128 sets giwritesum to 64 words for this one call.
				frmdata.giwritesum = ilen >> 1;
				setwriteal(liid, iadrs, ilen >> 1, 205, swdata);
				frmdata.giwritesum = iwritesum;
			}
		}
		#endregion

		#region 参数窗体
		private void dispParam()
		{
			frmsetparam.itemTabControl1.readdata();
		}

		private void dispAdjustValue()
		{
			frmadjust.itemTabControl1.readdata();
		}

		/// <summary>
		/// 参数窗体的按钮与行按钮接到本窗体的读写
		/// </summary>
		private void setparamform(itemTabControl tab, Button btnRead1, Button btnSetup1)
		{
			// Each call adds another set of handlers, so call it once per form instance; otherwise
			// every click is handled twice.
			btnRead1.Click += new EventHandler(btnRead_Click);
			btnSetup1.Click += delegate { itemtab_write(tab); };
			tab.onLineButtonClicked += new LineButtonClicked(itemparam_write);
			tab.onLineButtonClicked1 += new LineButtonClicked1(itempsw_write);
			tab.onLineButtonClicked2 += new LineButtonClicked2(itemdatetime_write);
			tab.onLineButtonClicked3 += new LineButtonClicked3(itembutton_write);
			tab.onLineButtonClicked7 += new LineButtonClicked7(itemtext_write);
		}

		private void setfrmSetParam()
		{
			frmSetParam f = frmsetparam;
			setparamform(f.itemTabControl1, f.btnRead, f.btnSetup);
		}

		private void setfrmadjust()
		{
			frmSetCalib f = frmadjust;
			setparamform(f.itemTabControl1, f.btnRead, f.btnSetup);
		}
		#endregion
	}
}
