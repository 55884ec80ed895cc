using Meter;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;
namespace elvalia
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Builds and sends one request frame in the form chosen by gcModBusType: "RTU" (binary
		/// with CRC), "TCP" (MBAP header, no checksum) or any other value as the ASCII form with an
		/// LRC. cRD is the function code in hex, cAddress the start address in hex and cLen a
		/// length in hex. cData is read only for function "10" (comma-separated decimal values)
		/// and, in the ASCII form, for "06" (hex text).
		/// </summary>
		private void senddata(string lcid, string cRD, string cAddress, string cLen, string cData)
		{
			int num = 0;
			int num2 = 0;
			int num3 = 0;
			byte[] array;
			int num4;
			byte[] array2;
			int num5;
			byte b;
			int num6;
			int i;
			byte b4;
			byte b6;
			byte[] array5;
			int n;
			StringBuilder stringBuilder;
			ASCIIEncoding aSCIIEncoding;
			byte[] bytes;
			int m;
			int length;
			string[] array17 = null;
			// alarmTimer is stopped on every send, and nothing in this method starts it again.
			this.alarmTimer.Stop();
			if (this.gcModBusType.Equals("RTU"))
			{
				// Read frame: unit, function, address (2), count (2), CRC (2) = 8 bytes.
				num4 = 8;
				this.gcAddress = cAddress;
				b = byte.MaxValue;
				b6 = byte.MaxValue;
				char[] separator = new char[]
				{
					','
				};
				if (cRD.Equals("10"))
				{
					array17 = cData.Split(separator);
					// Write-multiple frame: 7 header bytes, 2 per value and 2 CRC bytes, so three
					// values give 3*2+9 = 15.
					num4 = array17.Length * 2 + 9;
				}
				array2 = new byte[num4];
				// In RTU and TCP the unit id is parsed as decimal, so "10" means unit 10.
				array2[0] = Convert.ToByte(lcid, 10);
				array2[1] = Convert.ToByte(cRD, 16);
				array2[2] = (byte)(Convert.ToInt32(cAddress, 16) >> 8);
				array2[3] = (byte)Convert.ToInt32(cAddress, 16);
				num = Convert.ToInt32(cLen, 16);
				this.giReadBytesLen = num;
				// cLen is a byte count rounded up to 16-bit registers: "5" gives (5+1)>>1 = 3
				// registers.
				num2 = (num + 1 >> 1);
				array2[4] = (byte)(num2 >> 8);
				array2[5] = (byte)num2;
				if (cRD.Equals("10"))
				{
					// The byte-count field is twice the register count from cLen, not the number
					// of values in cData. The frame length follows cData, so the two have to
					// agree.
					array2[6] = (byte)(num2 << 1);
					num = 0;
					if (0 < array17.Length)
					{
						// Values go out big-endian from offset 7, and num2 points at the low byte
						// of each pair.
						num2 = 8;
						do
						{
							i = Convert.ToInt32(array17[num]);
							// Negative inputs take their 16-bit two's-complement form: -2 becomes
							// 65534, sent as FF FE. Above 65535 only the low 16 bits are kept.
							if (i < 0)
							{
								i += 65536;
							}
							array2[num2 - 1] = (byte)(i >> 8);
							array2[num2] = (byte)i;
							num++;
							num2 += 2;
						}
						while (num < array17.Length);
					}
				}
				// Modbus CRC-16 over every byte before the two trailing slots, using the lookup
				// tables in frmData, with both running bytes starting at 0xFF. Changing any byte
				// after this loop invalidates the checksum.
				num2 = 0;
				if (0 < num4 - 2)
				{
					do
					{
						int num7 = (int)(array2[num2] ^ b6);
						b6 = (byte)(Meter.frmData.auchCRCHi[num7] ^ (uint)b);
						b = Meter.frmData.auchCRCLo[num7];
						num2++;
					}
					while (num2 < num4 - 2);
				}
				// b6 goes out first and b second. Swapping them makes the checksum fail on the
				// device.
				array2[num4 - 2] = b6;
				array2[num4 - 1] = b;
				// The hex dump is written only when a file named "jamskin" exists in the working
				// directory. Bytes are not zero-padded, so 0x0A prints as "a".
				if (this.comwrite(array2) && System.IO.File.Exists("jamskin"))
				{
					this.frmDebug.textBox2.AppendText("\n");
					this.frmDebug.textBox2.AppendText("\n");
					stringBuilder = new StringBuilder(" Send " + num4.ToString() + ":  ");
					num2 = 0;
					if (0 < num4)
					{
						do
						{
							stringBuilder.Append(" " + Convert.ToString(array2[num2], 16));
							num2++;
						}
						while (num2 < num4);
					}
					this.frmDebug.textBox2.AppendText(stringBuilder.ToString());
					this.frmDebug.textBox2.AppendText("\n");
					return;
				}
			}
			else if (this.gcModBusType.Equals("TCP"))
			{
				// The transaction id counts 1..65535 and then wraps to 0, fitting the two-byte
				// MBAP field.
				this.iTcp_tran_id++;
				if (this.iTcp_tran_id > 65535)
				{
					this.iTcp_tran_id = 0;
				}
				// Read frame: 7-byte MBAP header plus 5 PDU bytes, with no CRC.
				num4 = 12;
				this.gcAddress = cAddress;
				char[] separator2 = new char[]
				{
					','
				};
				if (cRD.Equals("10"))
				{
					array17 = cData.Split(separator2);
					// Write-multiple frame: 13 fixed bytes plus 2 per value.
					num4 = array17.Length * 2 + 13;
				}
				array = new byte[num4];
				array[0] = Convert.ToByte(this.iTcp_tran_id >> 8 & 255);
				array[1] = Convert.ToByte(this.iTcp_tran_id & 255);
				array[2] = 0;
				array[3] = 0;
				// The MBAP length counts the bytes after itself: 12 - 6 = 6 for a read.
				array[4] = Convert.ToByte(num4 - 6 >> 8 & 255);
				array[5] = Convert.ToByte(num4 - 6 & 255);
				array[6] = Convert.ToByte(lcid, 10);
				array[7] = Convert.ToByte(cRD, 16);
				num3 = Convert.ToInt32(cAddress, 16);
				array[8] = (byte)(num3 >> 8);
				array[9] = (byte)num3;
				num = Convert.ToInt32(cLen, 16);
				this.giReadBytesLen = num;
				num5 = (num + 1 >> 1);
				array[10] = (byte)(num5 >> 8);
				array[11] = (byte)num5;
				if (cRD.Equals("10"))
				{
					array[12] = (byte)(num5 << 1);
					num2 = 0;
					if (0 < array17.Length)
					{
						// Values start at offset 13, and num5 points at the low byte of each pair.
						num5 = 14;
						do
						{
							i = Convert.ToInt32(array17[num2]);
							if (i < 0)
							{
								i += 65536;
							}
							array[num5 - 1] = (byte)(i >> 8);
							array[num5] = (byte)i;
							num2++;
							num5 += 2;
						}
						while (num2 < array17.Length);
					}
				}
				if (this.comwrite(array))
				{
					// Only frames that were written are recorded. The transaction id (as a decimal
					// string) maps to the start address (as a decimal string), so a reply can be
					// tied back to its address. An id reused after wrap-around overwrites the
					// older entry.
					int key = num3;
					int key2 = this.iTcp_tran_id;
					this.htTcp_tran_id[key2.ToString()] = key.ToString();
					if (System.IO.File.Exists("jamskin"))
					{
						this.frmDebug.textBox2.AppendText("\n");
						this.frmDebug.textBox2.AppendText("\n");
						stringBuilder = new StringBuilder(" Send " + num4.ToString() + ":  ");
						num5 = 0;
						if (0 < num4)
						{
							do
							{
								stringBuilder.Append(" " + Convert.ToString(array[num5], 16));
								num5++;
							}
							while (num5 < num4);
						}
						this.frmDebug.textBox2.AppendText(stringBuilder.ToString());
						this.frmDebug.textBox2.AppendText("\n");
						return;
					}
				}
			}
			else
			{
				// Gives up after 17 failed availability checks, with no delay between them.
				// Nothing is sent in that case.
				int num8 = 0;
				while (!this.IsPortAvailable())
				{
					if (num8 > 15)
					{
						this.txtStaus.Text = this.frmdata.menulanguage.getText("txtStausText4");
						return;
					}
					num8++;
					if (num8 >= 100)
					{
						break;
					}
				}
				// The ASCII frame is written field by field: ":" then unit, function, address,
				// length, optional data, LRC and CR LF. A write that fails part-way leaves a
				// partial frame on the line.
				aSCIIEncoding = new ASCIIEncoding();
				array5 = new byte[4];
				bytes = aSCIIEncoding.GetBytes(":");
				this.serialport1.Write(bytes, 0, bytes.Length);
				// The unit id is padded to two characters and sent as typed, each character read
				// as a hex digit, so "10" here addresses unit 0x10.
				if (lcid.Length < 2)
				{
					lcid = "0" + lcid;
				}
				byte[] array6 = aSCIIEncoding.GetBytes(lcid.ToUpper());
				this.serialport1.Write(array6, 0, array6.Length);
				// Subtracting '0' gives 0..9 for digits, while 'A'..'F' land at 17..22 and lose 7
				// more to reach 10..15. This only works for uppercase, hence ToUpper. Example: 'C'
				// is 67-48-7 = 12.
				b4 = (byte)((int)array6[0] - 48);
				if (b4 > 9)
				{
					b4 -= 7;
				}
				// n sums the decoded bytes for the LRC. Only the first two characters of a field
				// are summed, even if the field is longer.
				n = (int)(b4 * 16);
				b4 = (byte)((int)array6[1] - 48);
				if (b4 > 9)
				{
					b4 -= 7;
				}
				n += (int)b4;
				if (cRD.Length < 2)
				{
					cRD = "0" + cRD;
				}
				byte[] array7 = aSCIIEncoding.GetBytes(cRD.ToUpper());
				this.serialport1.Write(array7, 0, array7.Length);
				b4 = (byte)((int)array7[0] - 48);
				if (b4 > 9)
				{
					b4 -= 7;
				}
				n = (int)(b4 * 16) + n;
				b4 = (byte)((int)array7[1] - 48);
				if (b4 > 9)
				{
					b4 -= 7;
				}
				n += (int)b4;
				// The address is left-padded to four hex characters and summed as two bytes.
				int num9 = 4 - cAddress.Length;
				if (0 < num9)
				{
					uint num10 = (uint)num9;
					do
					{
						cAddress = "0" + cAddress;
						num10 -= 1u;
					}
					while (num10 > 0u);
				}
				byte[] array8 = aSCIIEncoding.GetBytes(cAddress.ToUpper());
				this.serialport1.Write(array8, 0, array8.Length);
				b4 = (byte)((int)array8[0] - 48);
				if (b4 > 9)
				{
					b4 -= 7;
				}
				n = (int)(b4 * 16) + n;
				b4 = (byte)((int)array8[1] - 48);
				if (b4 > 9)
				{
					b4 -= 7;
				}
				n += (int)b4;
				b4 = (byte)((int)array8[2] - 48);
				if (b4 > 9)
				{
					b4 -= 7;
				}
				n = (int)(b4 * 16) + n;
				b4 = (byte)((int)array8[3] - 48);
				if (b4 > 9)
				{
					b4 -= 7;
				}
				n += (int)b4;
				// cLen goes out as one two-character byte, without the register halving used by
				// RTU and TCP.
				if (cLen.Length < 2)
				{
					cLen = "0" + cLen;
				}
				byte[] array9 = aSCIIEncoding.GetBytes(cLen.ToUpper());
				this.serialport1.Write(array9, 0, array9.Length);
				b4 = (byte)((int)array9[0] - 48);
				if (b4 > 9)
				{
					b4 -= 7;
				}
				n = (int)(b4 * 16) + n;
				b4 = (byte)((int)array9[1] - 48);
				if (b4 > 9)
				{
					b4 -= 7;
				}
				n += (int)b4;
				// Only function "06" carries data here, and cData must be hex text. An odd
				// trailing character is sent but left out of the sum.
				if (cRD.Equals("06"))
				{
					byte[] array10 = aSCIIEncoding.GetBytes(cData.ToUpper());
					this.serialport1.Write(array10, 0, array10.Length);
					num2 = 0;
					length = array10.Length / 2;
					if (0 < length)
					{
						do
						{
							b4 = (byte)((int)array10[num2 * 2] - 48);
							if (b4 > 9)
							{
								b4 -= 7;
							}
							n = (int)(b4 * 16) + n;
							b4 = (byte)((int)array10[num2 * 2 + 1] - 48);
							if (b4 > 9)
							{
								b4 -= 7;
							}
							n += (int)b4;
							num2++;
						}
						while (num2 < length);
					}
				}
				// The LRC is the two's complement of the sum's low byte. For 01 03 0000 0A the sum
				// is 14, and 256-14 = 242 is sent as "F2". A low byte of 0 gives 256, whose
				// nibbles both mask to 0, so "00" is sent.
				n = 256 - (n & 255);
				m = (n >> 4 & 15);
				// +55 turns 10..15 into 'A'..'F', and +48 turns 0..9 into '0'..'9'.
				if (m > 9)
				{
					array5[0] = (byte)(m + 55);
				}
				else
				{
					array5[0] = (byte)(m + 48);
				}
				num6 = (n & 15);
				if (num6 > 9)
				{
					array5[1] = (byte)(num6 + 55);
				}
				else
				{
					array5[1] = (byte)(num6 + 48);
				}
				// CR LF ends the ASCII frame.
				array5[2] = 13;
				array5[3] = 10;
				this.serialport1.Write(array5, 0, array5.Length);
				return;
			}
		}
		/// <summary>
		/// Appends one row at giSum to the fixed-size sdArray. sdArray has four columns, so
		/// Length/4 is its row count. A row is dropped without notice when lcsc is empty or the
		/// array is full.
		/// </summary>
		private void setsendarray(string lcrw, string lcsc, string lclen, string lccommand)
		{
			if (lcsc.Length >= 1 && this.giSum < this.sdArray.Length / 4)
			{
				this.sdArray.SetValue(lcrw, this.giSum, 0);
				this.sdArray.SetValue(lcsc, this.giSum, 1);
				this.sdArray.SetValue(lclen, this.giSum, 2);
				this.sdArray.SetValue(lccommand, this.giSum, 3);
				this.giSum++;
			}
		}
		/// <summary>
		/// Queues a six-field request in sdArrayList1, with liType stored as a decimal string.
		/// Entries with an empty lcsc are dropped, and the list has no size limit.
		/// </summary>
		private void setsendarray1(string lcid, string lcrw, string lcsc, string lclen, string lccommand, int liType)
		{
			string[] value;
			if (lcsc.Length >= 1)
			{
				value = new string[]
				{
					lcid,
					lcrw,
					lcsc,
					lclen,
					lccommand,
					liType.ToString()
				};
				sdArrayList1.Add(value);
			}
		}
		/// <summary>
		/// Same as setsendarray1, but into sdArrayList2.
		/// </summary>
		private void setsendarray2(string lcid, string lcrw, string lcsc, string lclen, string lccommand, int liType)
		{
			string[] value;
			if (lcsc.Length >= 1)
			{
				value = new string[]
				{
					lcid,
					lcrw,
					lcsc,
					lclen,
					lccommand,
					liType.ToString()
				};
				sdArrayList2.Add(value);
			}
		}
		/// <summary>
		/// Adds the trackbar, the caption label and the time label to toolBar1 in that order.
		/// alarmTimer_Elapsed reaches them as Controls[0], [1] and [2], so the order must not
		/// change.
		/// </summary>
		private void toolbaraddcombobox()
		{
			Label label = new Label();
			string str = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.DateTimeFormatInfo.InvariantInfo);
			TrackBar trackBar = new TrackBar();
			trackBar.Size = new Size(120, this.tbbReturn.Rectangle.Height);
			trackBar.Location = new Point(this.tbbReturn.Rectangle.X + 30, this.tbbReturn.Rectangle.Y - 4);
			trackBar.BackColor = SystemColors.Control;
			trackBar.ForeColor = Color.Magenta;
			trackBar.Name = "tbrRec";
			trackBar.Scroll += new EventHandler(this.tbrRec_Scroll);
			this.toolBar1.Controls.Add(trackBar);
			Label label2 = new Label();
			label2.Text = this.frmdata.menulanguage.getText("TEXT_RecordTime");
			label2.Size = new Size(70, this.tbbReturn.Rectangle.Height - 4);
			label2.Location = new Point(trackBar.Location.X + trackBar.Width + 5, this.tbbReturn.Rectangle.Y + 4);
			label2.Name = "lblCombobox";
			label2.BackColor = SystemColors.Control;
			label2.ForeColor = Color.Blue;
			// Mouse events go to the toolbar handlers, so the labels act like the toolbar surface.
			label2.MouseUp += new MouseEventHandler(this.toolBar1_MouseUp);
			label2.MouseMove += new MouseEventHandler(this.toolBar1_MouseMove);
			label2.MouseDown += new MouseEventHandler(this.toolBar1_MouseDown);
			this.toolBar1.Controls.Add(label2);
			label.Text = str;
			label.Size = new Size(145, this.tbbReturn.Rectangle.Height);
			label.Location = new Point(label2.Width + label2.Location.X, this.tbbReturn.Rectangle.Y + 2);
			label.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, FontStyle.Bold, GraphicsUnit.Point, 134);
			label.Name = "lblRectime";
			label.BackColor = SystemColors.Control;
			label.ForeColor = Color.Magenta;
			label.MouseUp += new MouseEventHandler(this.toolBar1_MouseUp);
			label.MouseMove += new MouseEventHandler(this.toolBar1_MouseMove);
			label.MouseDown += new MouseEventHandler(this.toolBar1_MouseDown);
			this.toolBar1.Controls.Add(label);
			// The toolbar is widened to end 10 pixels past the time label.
			this.toolBar1.Width = label.Location.X + label.Width + 10;
		}
		/// <summary>
		/// Reads serial, monitor, modem and client settings from the setup INI over built-in
		/// defaults, then applies them to serialport1, the UI and the jktimer interval. A missing
		/// file or a blank value sets Module1.bchange, which rewrites the INI at the end.
		/// </summary>
		private void SetupCom()
		{
			int num = 10;
			int num2 = 500;
			int num3 = 1;
			Module1.bchange = false;
			this.cDataBits = "8";
			this.cBaudRate = "9600";
			this.cParily = "n";
			this.cStopBits = "1";
			this.cComPort = "1";
			this.cFlowControl = "comXonXoff";
			this.gdMonitorTime = num;
			this.gcMonitorOn = "true";
			this.gdMonitorCOMAlarmTime = num2;
			this.gcMonitorCOMAlarmOn = "true";
			this.gcModBusType = "RTU";
			this.cID = "1";
			string text = "GU331A";
			this.cType = text;
			this.frmdata.controller_type = text;
			this.frmdata.menulanguage.controller_type = this.frmdata.controller_type;
			this.gcLineType = "COM";
			this.gcPreDial = "ATE0DT";
			this.gcSufDial = "";
			this.gcPreHangup = "+++";
			this.gcSufHangup = "ATH";
			this.gcOriginate = "";
			this.cLanguage = this.frmdata.cLanguage;
			this.gcPhoneNumber = "";
			this.gcDescription = "";
			this.gcProductName = "Controller";
			string text2 = this.frmdata.menulanguage.getText("TEXT_SetToolTip_btnLine1");
			string text3 = this.frmdata.menulanguage.getText("TEXT_SetToolTip_btnLine2");
			// Values read here may come back empty. The Length checks after this block replace
			// blanks with defaults and flag a rewrite.
			if (System.IO.File.Exists(this.frmdata.gcSetupiniFile))
			{
				StringBuilder stringBuilder = new StringBuilder(256);
				frmData.GetPrivateProfileString("Com Setup", "ComPort", this.cComPort, stringBuilder, stringBuilder.Capacity, this.frmdata.gcSetupiniFile);
				this.cComPort = stringBuilder.ToString().Trim();
				frmData.GetPrivateProfileString("Com Setup", "BaudRate", this.cBaudRate, stringBuilder, stringBuilder.Capacity, this.frmdata.gcSetupiniFile);
				this.cBaudRate = stringBuilder.ToString().Trim();
				frmData.GetPrivateProfileString("Com Setup", "DataBits", this.cDataBits, stringBuilder, stringBuilder.Capacity, this.frmdata.gcSetupiniFile);
				this.cDataBits = stringBuilder.ToString().Trim();
				frmData.GetPrivateProfileString("Com Setup", "Parily", this.cParily, stringBuilder, stringBuilder.Capacity, this.frmdata.gcSetupiniFile);
				this.cParily = stringBuilder.ToString().Trim();
				frmData.GetPrivateProfileString("Com Setup", "StopBits", this.cStopBits, stringBuilder, stringBuilder.Capacity, this.frmdata.gcSetupiniFile);
				this.cStopBits = stringBuilder.ToString().Trim();
				frmData.GetPrivateProfileString("Com Setup", "FlowControl", this.cFlowControl, stringBuilder, stringBuilder.Capacity, this.frmdata.gcSetupiniFile);
				this.cFlowControl = stringBuilder.ToString().Trim();
				frmData.GetPrivateProfileString("Com Setup", "Language", this.frmdata.cLanguage, stringBuilder, stringBuilder.Capacity, this.frmdata.gcSetupiniFile);
				this.frmdata.cLanguage = stringBuilder.ToString().Trim();
				this.cLanguage = this.frmdata.cLanguage;
				frmData.GetPrivateProfileString("Controller", "ControllerType", this.cType, stringBuilder, stringBuilder.Capacity, this.frmdata.gcSetupiniFile);
				this.cType = stringBuilder.ToString().Trim();
				frmData.GetPrivateProfileString("Controller", "ID", this.cID, stringBuilder, stringBuilder.Capacity, this.frmdata.gcSetupiniFile);
				this.cID = stringBuilder.ToString().Trim();
				frmData.GetPrivateProfileString("Controller", "RecordData", "NO", stringBuilder, stringBuilder.Capacity, this.frmdata.gcSetupiniFile);
				bool @checked;
				if (stringBuilder.ToString().Trim().Equals("YES"))
				{
					@checked = true;
				}
				else
				{
					@checked = false;
				}
				Module1.brec = @checked;
				this.chkRec.Checked = Module1.brec;
				frmData.GetPrivateProfileString("Monitor", "MonitorOn", this.gcMonitorOn, stringBuilder, stringBuilder.Capacity, this.frmdata.gcSetupiniFile);
				this.gcMonitorOn = stringBuilder.ToString().Trim();
				frmData.GetPrivateProfileString("Monitor", "MonitorTime", "1", stringBuilder, stringBuilder.Capacity, this.frmdata.gcSetupiniFile);
				try
				{
					decimal num4 = Convert.ToDecimal(stringBuilder.ToString().Trim());
					this.gdMonitorTime = num4;
				}
				catch (Exception ex)
				{
					frmData.dispexception(ex);
					this.gdMonitorTime = num3;
				}
				// Monitor time is at least 1 second, and unparsable text also falls back to 1.
				if (this.gdMonitorTime < num3)
				{
					this.gdMonitorTime = num3;
				}
				frmData.GetPrivateProfileString("Monitor", "MonitorCOMAlarmOn", this.gcMonitorCOMAlarmOn, stringBuilder, stringBuilder.Capacity, this.frmdata.gcSetupiniFile);
				this.gcMonitorCOMAlarmOn = stringBuilder.ToString().Trim();
				frmData.GetPrivateProfileString("Monitor", "MonitorCOMAlarmTime", "500", stringBuilder, stringBuilder.Capacity, this.frmdata.gcSetupiniFile);
				try
				{
					decimal num5 = Convert.ToDecimal(stringBuilder.ToString().Trim());
					this.gdMonitorCOMAlarmTime = num5;
				}
				catch (Exception ex2)
				{
					frmData.dispexception(ex2);
					this.gdMonitorCOMAlarmTime = num2;
				}
				// An alarm time below 10 is reset to 500, not raised to 10.
				if (this.gdMonitorCOMAlarmTime < num)
				{
					this.gdMonitorCOMAlarmTime = num2;
				}
				frmData.GetPrivateProfileString("Modem", "PreDial", this.gcPreDial, stringBuilder, stringBuilder.Capacity, this.frmdata.gcSetupiniFile);
				this.gcPreDial = stringBuilder.ToString().Trim();
				frmData.GetPrivateProfileString("Modem", "SufDial", this.gcSufDial, stringBuilder, stringBuilder.Capacity, this.frmdata.gcSetupiniFile);
				this.gcSufDial = stringBuilder.ToString().Trim();
				frmData.GetPrivateProfileString("Modem", "PreHangup", this.gcPreHangup, stringBuilder, stringBuilder.Capacity, this.frmdata.gcSetupiniFile);
				this.gcPreHangup = stringBuilder.ToString().Trim();
				frmData.GetPrivateProfileString("Modem", "SufHangup", this.gcSufHangup, stringBuilder, stringBuilder.Capacity, this.frmdata.gcSetupiniFile);
				this.gcSufHangup = stringBuilder.ToString().Trim();
				frmData.GetPrivateProfileString("Modem", "Originate", this.gcOriginate, stringBuilder, stringBuilder.Capacity, this.frmdata.gcSetupiniFile);
				this.gcOriginate = stringBuilder.ToString().Trim();
				frmData.GetPrivateProfileString("Modem", "LineMode", this.gcLineType, stringBuilder, stringBuilder.Capacity, this.frmdata.gcSetupiniFile);
				this.gcLineType = stringBuilder.ToString().Trim();
				frmData.GetPrivateProfileString("Modem", "PhoneNumber", this.gcPhoneNumber, stringBuilder, stringBuilder.Capacity, this.frmdata.gcSetupiniFile);
				this.gcPhoneNumber = stringBuilder.ToString().Trim();
				frmData.GetPrivateProfileString("Modem", "Description", this.gcDescription, stringBuilder, stringBuilder.Capacity, this.frmdata.gcSetupiniFile);
				this.gcDescription = stringBuilder.ToString().Trim();
				frmData.GetPrivateProfileString("Modem", "ModBusType", this.gcModBusType, stringBuilder, stringBuilder.Capacity, this.frmdata.gcSetupiniFile);
				this.gcModBusType = stringBuilder.ToString().Trim();
				frmData.GetPrivateProfileString("Modem", "ResponseTime", "450", stringBuilder, stringBuilder.Capacity, this.frmdata.gcSetupiniFile);
				try
				{
					this.iResponseTime = Convert.ToInt32(stringBuilder.ToString().Trim());
				}
				catch (Exception ex3)
				{
					frmData.dispexception(ex3);
					this.iResponseTime = 450;
				}
				// Response time is kept within 450..19980 ms. giRt is a tenth of it, so 450 gives
				// 45.
				if (this.iResponseTime < 450)
				{
					this.iResponseTime = 450;
				}
				if (this.iResponseTime > 19980)
				{
					this.iResponseTime = 19980;
				}
				this.giRt = this.iResponseTime / 10;
				frmData.GetPrivateProfileString("INSTALL", "ProductName", this.gcProductName, stringBuilder, stringBuilder.Capacity, this.frmdata.gcSetupiniFile);
				this.gcProductName = stringBuilder.ToString().Trim();
				frmData.GetPrivateProfileString("CLIENT", "ServerIP", "192.168.8.8", stringBuilder, stringBuilder.Capacity, this.frmdata.gcSetupiniFile);
				UserClient.cServer = stringBuilder.ToString().Trim();
				frmData.GetPrivateProfileString("CLIENT", "ServerPort", "5002", stringBuilder, stringBuilder.Capacity, this.frmdata.gcSetupiniFile);
				try
				{
					UserClient.iport = Convert.ToInt32(stringBuilder.ToString().Trim());
				}
				catch (Exception ex4)
				{
					frmData.dispexception(ex4);
					UserClient.iport = 5002;
				}
				frmData.GetPrivateProfileString("CLIENT", "ConnectCode", "1193046", stringBuilder, stringBuilder.Capacity, this.frmdata.gcSetupiniFile);
				try
				{
					UserClient.ilinecode = Convert.ToInt32(stringBuilder.ToString().Trim());
				}
				catch (Exception ex5)
				{
					frmData.dispexception(ex5);
					UserClient.ilinecode = 1193046;
				}
				frmData.GetPrivateProfileString("CLIENT", "Customer", "1", stringBuilder, stringBuilder.Capacity, this.frmdata.gcSetupiniFile);
				try
				{
					UserClient.icustomer = Convert.ToInt32(stringBuilder.ToString().Trim());
				}
				catch (Exception ex6)
				{
					frmData.dispexception(ex6);
					UserClient.icustomer = 1;
				}
				frmData.GetPrivateProfileString("CLIENT", "ClientID", "1", stringBuilder, stringBuilder.Capacity, this.frmdata.gcSetupiniFile);
				try
				{
					UserClient.iclientid = Convert.ToInt32(stringBuilder.ToString().Trim());
				}
				catch (Exception ex7)
				{
					frmData.dispexception(ex7);
					UserClient.iclientid = 1;
				}
				frmData.GetPrivateProfileString("CLIENT", "RTUsn", "10010", stringBuilder, stringBuilder.Capacity, this.frmdata.gcSetupiniFile);
				try
				{
					UserClient.isn = Convert.ToInt32(stringBuilder.ToString().Trim());
				}
				catch (Exception ex8)
				{
					frmData.dispexception(ex8);
					UserClient.isn = 10010;
				}
			}
			else
			{
				Module1.bchange = true;
			}
			if (this.cComPort.Length == 0)
			{
				Module1.bchange = true;
				this.cComPort = "1";
			}
			if (this.cID.Length == 0)
			{
				Module1.bchange = true;
				this.cID = "1";
			}
			if (this.gcModBusType.Length == 0)
			{
				Module1.bchange = true;
				this.gcModBusType = "RTU";
			}
			if (this.cDataBits.Length == 0)
			{
				Module1.bchange = true;
				this.cDataBits = "8";
			}
			if (this.cFlowControl.Length == 0)
			{
				Module1.bchange = true;
				this.cFlowControl = "comXonXoff";
			}
			if (this.cBaudRate.Length == 0)
			{
				Module1.bchange = true;
				this.cBaudRate = "9600";
			}
			if (this.cParily.Length == 0)
			{
				Module1.bchange = true;
				this.cParily = "n";
			}
			if (this.cStopBits.Length == 0)
			{
				Module1.bchange = true;
				this.cStopBits = "1";
			}
			// A blank controller type becomes "GU320", not the "GU331A" set before the INI was
			// read.
			if (this.cType.Length == 0)
			{
				Module1.bchange = true;
				this.cType = "GU320";
			}
			// Builds a string such as "9600,n,8,1".
			string str = this.cBaudRate + "," + this.cParily;
			this.cSetting = str;
			string text4 = str + "," + this.cDataBits;
			this.cSetting = text4;
			this.cSetting = text4 + "," + this.cStopBits;
			this.intComPort = Convert.ToUInt16(this.cComPort);
			// timer1 is paused while the port is reconfigured and restarted only if it had been
			// running.
			bool timerRunning = this.timer1.Enabled;
			if (timerRunning)
			{
				this.timer1.Stop();
			}
			bool flag;
			// The port is closed for reconfiguration. It is reopened below only if it had been
			// open and is still available.
			if (this.serialport1.IsOpen)
			{
				flag = true;
				this.closeport1();
			}
			else
			{
				flag = false;
			}
			this.serialport1.PortName = "COM" + this.cComPort;
			try
			{
				this.serialport1.BaudRate = (int)Convert.ToUInt32(this.cBaudRate);
			}
			catch (Exception ex9)
			{
				frmData.dispexception(ex9);
				this.serialport1.BaudRate = 9600;
			}
			if (this.cParily.Equals("n"))
			{
				this.serialport1.Parity = Parity.None;
			}
			else if (this.cParily.Equals("o"))
			{
				this.serialport1.Parity = Parity.Odd;
			}
			else if (this.cParily.Equals("e"))
			{
				this.serialport1.Parity = Parity.Even;
			}
			else if (this.cParily.Equals("m"))
			{
				this.serialport1.Parity = Parity.Mark;
			}
			else if (this.cParily.Equals("s"))
			{
				this.serialport1.Parity = Parity.Space;
			}
			else
			{
				this.serialport1.Parity = Parity.None;
			}
			try
			{
				this.serialport1.DataBits = (int)Convert.ToUInt32(this.cDataBits);
			}
			catch (Exception ex10)
			{
				frmData.dispexception(ex10);
				this.serialport1.DataBits = 8;
			}
			// "0" maps to One because SerialPort rejects StopBits.None.
			if (this.cStopBits.Equals("0"))
			{
				this.serialport1.StopBits = StopBits.One;
			}
			else if (this.cStopBits.Equals("1"))
			{
				this.serialport1.StopBits = StopBits.One;
			}
			else if (this.cStopBits.Equals("2"))
			{
				this.serialport1.StopBits = StopBits.Two;
			}
			else if (this.cStopBits.Equals("1.5"))
			{
				this.serialport1.StopBits = StopBits.OnePointFive;
			}
			else
			{
				this.serialport1.StopBits = StopBits.One;
			}
			// The response time also serves as the read timeout in milliseconds.
			this.serialport1.ReadTimeout = this.iResponseTime;
			if (this.IsPortAvailable())
			{
				this.cmbComPort.BackColor = Color.White;
				this.cmbComPort.Text = "COM" + this.cComPort;
				if (flag && !this.serialport1.IsOpen)
				{
					this.serialport1.Open();
				}
			}
			else
			{
				this.cmbComPort.BackColor = Color.Magenta;
				this.cmbComPort.Text = "";
				this.txtStaus.Text = this.frmdata.menulanguage.getText("txtStausText4");
				// If the port is missing while online, the line is dropped so polling stops.
				if (Module1.bline)
				{
					this.btnLine.ImageIndex = 5;
					this.tipWaveplay.SetToolTip(this.btnLine, text2);
					this.gcMonitorOn = "false";
					this.jktimer.Enabled = false;
					this.noline();
					Module1.bline = !Module1.bline;
				}
			}
			this.nudjk1.Value = this.gdMonitorTime;
			this.nudID.Value = Convert.ToUInt16(this.cID);
			this.cmbcontroller.SelectedValue = this.cType;
			this.cmbModbus.Text = this.gcModBusType;
			this.txtPhoneNumber.Text = this.gcPhoneNumber;
			this.setbtnNet();
			if (this.gcLineType.Equals("MODEM"))
			{
				this.rbnModem.Checked = true;
				this.label30.Text = this.frmdata.menulanguage.getText("TEXT_label30_Text");
			}
			else if (this.gcLineType.Equals("NET"))
			{
				// NET is kept only when its radio button is enabled; otherwise the line falls back
				// to COM.
				if (this.rbnNet.Enabled)
				{
					this.rbnNet.Checked = true;
					this.txbNo.Visible = false;
					this.label30.Text = this.frmdata.menulanguage.getText("TEXT_label30_1_Text");
				}
				else
				{
					this.gcLineType = "COM";
					this.rbnCom.Checked = true;
				}
			}
			else if (this.gcLineType.Equals("CLIENT"))
			{
				this.rbnClient.Checked = true;
				this.txbNo.Visible = true;
				this.label30.Text = this.frmdata.menulanguage.getText("TEXT_label30_1_Text");
			}
			else
			{
				this.gcLineType = "COM";
				this.rbnCom.Checked = true;
			}
			this.cREAD = "03";
			// The Modbus type can be chosen only for NET. Every other line type is forced to RTU,
			// whatever the INI holds.
			if (this.gcLineType.Equals("NET"))
			{
				this.cmbModbus.Enabled = true;
			}
			else
			{
				this.cmbModbus.Text = "RTU";
				this.gcModBusType = this.cmbModbus.Text;
				this.cmbModbus.Enabled = false;
			}
			if (timerRunning)
			{
				this.timer1.Start();
			}
			// Monitoring is left off here; btnSetCom_Click switches it back on when online.
			this.gcMonitorOn = "false";
			// Poll interval in ms: seconds*1000, plus 2500 for NET, minus 500 when above 800. 1 s
			// gives 500 ms on COM and 3000 ms on NET.
			double num6 = Convert.ToDouble(this.gdMonitorTime) * 1000.0;
			if (this.gcLineType.Equals("NET"))
			{
				num6 += 2500.0;
			}
			if (num6 > 800.0)
			{
				num6 -= 500.0;
			}
			this.jktimer.Interval = num6;
			if (Module1.bchange)
			{
				this.wsetupini();
				Module1.bchange = !Module1.bchange;
			}
			this.frmdata.cLanguage = this.cLanguage;
			this.frmdata.controller_type = this.cType;
			this.frmdata.menulanguage.controller_type = this.frmdata.controller_type;
			this.frmdata.cID = this.cID;
		}
	}
}
