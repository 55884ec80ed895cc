/*
 * Saves the communication settings to the setup ini file, opens the link, loads the address ranges
 * for the chosen controller type, queues read and write requests, and redraws the screen from the
 * values read back. Serial line types queue through setsendarray or setsendarray1. Once a queue is
 * filled, beginsenddata pauses alarmTimer and jktimer and starts timer1. NET and CLIENT queue into
 * alSendData with setwriteal or setreadal and send through sendtonetNoC. Every serial request path
 * opens the port and resets timer1's counters before it queues anything. gcLineType picks the
 * path, and gcReadType, sdArray and giwait are shared with whatever handles timer1's ticks.
 */
namespace elvalia
{
    using System;
    using System.Text;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Drawing;
    using System.Data;
    using System.IO.Ports;
    using System.Threading;
    using System.Resources;

    using Meter;

    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Writes each setting as a string key into frmdata.gcSetupiniFile, grouped under the
        /// sections Com Setup, Controller, Monitor, Modem, INSTALL and CLIENT. It reads no values
        /// back, so it only records the current field values and does not check them.
        /// </summary>
        private void wsetupini()
        {
            int sn;
            int clientid;
            int customer;
            int linecode;
            int iport;

            frmData.WritePrivateProfileString("Com Setup", "ComPort", cComPort, frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Com Setup", "BaudRate", cBaudRate, frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Com Setup", "DataBits", cDataBits, frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Com Setup", "Parily", cParily, frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Com Setup", "StopBits", cStopBits, frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Com Setup", "FlowControl", cFlowControl, frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Com Setup", "Language", cLanguage, frmdata.gcSetupiniFile);

            frmData.WritePrivateProfileString("Controller", "ID", cID, frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Controller", "ControllerType", cType, frmdata.gcSetupiniFile);
            // Module1.brec is stored as the text "YES" or "NO", not as a number.
            if (Module1.brec)
                frmData.WritePrivateProfileString("Controller", "RecordData", "YES", frmdata.gcSetupiniFile);
            else
                frmData.WritePrivateProfileString("Controller", "RecordData", "NO", frmdata.gcSetupiniFile);

            frmData.WritePrivateProfileString("Monitor", "MonitorOn", gcMonitorOn, frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Monitor", "MonitorTime", Convert.ToString(gdMonitorTime), frmdata.gcSetupiniFile);

            frmData.WritePrivateProfileString("Modem", "PreDial", gcPreDial, frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Modem", "SufDial", gcSufDial, frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Modem", "PreHangup", gcPreHangup, frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Modem", "SufHangup", gcSufHangup, frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Modem", "Originate", gcOriginate, frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Modem", "LineMode", gcLineType, frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Modem", "PhoneNumber", gcPhoneNumber, frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Modem", "Description", gcDescription, frmdata.gcSetupiniFile);
            frmData.WritePrivateProfileString("Modem", "ModBusType", gcModBusType, frmdata.gcSetupiniFile);
            // The ini holds ten times giRt. For example, giRt 30 is written as "300". A value read
            // back from this key must be divided by ten to give the same giRt.
            frmData.WritePrivateProfileString("Modem", "ResponseTime", Convert.ToString(giRt * 10), frmdata.gcSetupiniFile);

            frmData.WritePrivateProfileString("INSTALL", "ProductName", gcProductName, frmdata.gcSetupiniFile);

            frmData.WritePrivateProfileString("CLIENT", "ServerIP", UserClient.cServer, frmdata.gcSetupiniFile);
            // The numeric UserClient fields go through a local and ToString because the ini writer
            // only takes strings.
            iport = UserClient.iport;
            frmData.WritePrivateProfileString("CLIENT", "ServerPort", iport.ToString(), frmdata.gcSetupiniFile);
            linecode = UserClient.ilinecode;
            frmData.WritePrivateProfileString("CLIENT", "ConnectCode", linecode.ToString(), frmdata.gcSetupiniFile);
            customer = UserClient.icustomer;
            frmData.WritePrivateProfileString("CLIENT", "Customer", customer.ToString(), frmdata.gcSetupiniFile);
            clientid = UserClient.iclientid;
            frmData.WritePrivateProfileString("CLIENT", "ClientID", clientid.ToString(), frmdata.gcSetupiniFile);
            sn = UserClient.isn;
            frmData.WritePrivateProfileString("CLIENT", "RTUsn", sn.ToString(), frmdata.gcSetupiniFile);
        }

        /// <summary>
        /// Makes the link ready for a serial poll and returns whether it can be used. For serial
        /// line types it opens serialport1 if it is closed. Any exception is shown through
        /// dispexception and the result is false. NET and CLIENT never touch the port and always
        /// count as open. Only on success does it clear the send counters, re-arm timer1 through
        /// settime1 and set bJk. Callers show TEXT_ErrorOpenCom when this returns false.
        /// </summary>
        private bool resettimer1()
        {
            bool isopen = false;
            // Any gcLineType other than "NET" or "CLIENT" is treated as a serial link, whether the
            // COM or the Modem choice.
            if (!gcLineType.Equals("NET") && !gcLineType.Equals("CLIENT"))
            {
                try
                {
                    isopen = serialport1.IsOpen;
                    if (isopen == false)
                    {
                        serialport1.Open();
                        isopen = serialport1.IsOpen;
                    }
                }
                catch (System.Exception exception)
                {
                    frmData.dispexception(exception);
                    isopen = false;
                }
            }
            else
            {
                isopen = true;
            }
            if (isopen)
            {
                // The counters are cleared before settime1 enables timer1. timer1's Elapsed runs
                // on the form's thread through SynchronizingObject, so its first tick already sees
                // the zeroed giSum and giNowsend.
                giSum = 0;
                giNowsend = 0;
                this.settime1();
                bJk = true;
            }
            return isopen;
        }

        /// <summary>
        /// Resets the retry and receive bookkeeping and enables timer1 at a 10 ms repeating
        /// interval. giresend starts at 3 and giwait starts at giRt. Several callers then overwrite
        /// giwait with giRt &lt;&lt; 1, so this method must run before that doubling or the
        /// doubling is lost.
        /// </summary>
        private void settime1()
        {
            giSent = 0;
            giTimes = 0;
            giresend = 3;
            giwait = giRt;
            irecfailenumber = 0;
            giSentErrors = 0;
            receive1_point_now = 0;
            receive1_point_start = 0;
            timer1.Interval = 10D;
            timer1.AutoReset = true;
            timer1.Enabled = true;
            cstatstxt = "";
        }

        /// <summary>
        /// Opens serialport1 only when breturn is false, and returns the port's IsOpen state
        /// afterwards. If breturn is already true it returns true without touching the port. An
        /// exception while opening is shown and turned into false.
        /// </summary>
        private bool reconnect(bool breturn)
        {
            try
            {
                if (breturn == false)
                {
                    serialport1.Open();
                    breturn = serialport1.IsOpen;
                }
            }
            catch (Exception exception)
            {
                frmData.dispexception(exception);
                breturn = false;
            }
            return breturn;
        }

        /// <summary>
        /// Loads the data_address row for cType and copies its lengths, preset flag and address
        /// ranges into frmdata. It also selects the write function code and combo index that match
        /// gcModBusType.
        /// </summary>
        private void loadxmldata()
        {
            DataRow row;
            frmData data1;
            string text1;
            DataRow row2;

            // Every range is zeroed first, so a type whose row lacks a range keeps an empty range
            // instead of the previous type's range.
            frmdata.giadrJks = 0;
            frmdata.giadrJkLen = 0;
            frmdata.giadrJks1 = 0;
            frmdata.giadrJkLen1 = 0;
            frmdata.giadrJks2 = 0;
            frmdata.giadrJkLen2 = 0;

            frmdata.giadrSets = 0;
            frmdata.giadrSetLen = 0;
            frmdata.giadrSets1 = 0;
            frmdata.giadrSetLen1 = 0;
            frmdata.giadrSets2 = 0;
            frmdata.giadrSetLen2 = 0;

            frmdata.giadrAdjs = 0;
            frmdata.giadrAdjLen = 0;
            frmdata.giadrAdjs1 = 0;
            frmdata.giadrAdjLen1 = 0;
            frmdata.giadrAdjs2 = 0;
            frmdata.giadrAdjLen2 = 0;

            frmdata.giadrAlms = 0;
            frmdata.giadrAlmLen = 0;
            frmdata.giadrAlms1 = 0;
            frmdata.giadrAlmLen1 = 0;
            frmdata.giadrAlms2 = 0;
            frmdata.giadrAlmLen2 = 0;

            frmdata.gbPreSet = false;
            // Rows.Find looks the row up by the table's primary key, which has to be the
            // controller type for this to match cType.
            row2 = this.frmdata.dssys.data_address.Rows.Find(cType);
            datarow = row2;
            // If cType is not in the table, the first row is used instead. Its type is adopted and
            // written back to the ini so the next start picks it. If the table is empty, datarow
            // stays null and the else branch below shows a status text.
            if ((datarow == null) && (frmdata.dssys.data_address.Rows.Count > 0))
            {
                row = frmdata.dssys.data_address.Rows[0];
                datarow = row;
                text1 = Convert.ToString(row["controller_type"]);
                cType = text1;
                frmData.WritePrivateProfileString("Controller", "ControllerType", text1, frmdata.gcSetupiniFile);
            }
            cmbcontroller.SelectedIndex = -1;
            cmbcontroller.SelectedValue = cType;
            frmdata.controller_type = cType;
            data1 = frmdata;
            data1.menulanguage.controller_type = data1.controller_type;
            data1.setlistdata(cType);
            frmdata.datarow = datarow;
            // Each range length below is end minus start plus one, with negatives clamped to zero.
            // For example, adrJks 100 and adrJke 131 give 32. An end of 99 with a start of 100
            // gives 0.
            int len;
            row = this.datarow;
            if (row != null)
            {
                // A missing iRlen falls back to 16 and a missing iWlen to 8. These values land in
                // frmdata.gisendsum and frmdata.giwritesum.
                if (Convert.IsDBNull(row["iRlen"]))
                {
                    frmdata.gisendsum = 16;
                }
                else
                {
                    frmdata.gisendsum = Convert.ToInt32(this.datarow["iRlen"]);
                }

                if (Convert.IsDBNull(row["iWlen"]))
                    frmdata.giwritesum = 8;
                else
                {
                    frmdata.giwritesum = Convert.ToInt32(this.datarow["iWlen"]);
                }

                // bPreSet stays false from the reset above when the column is null.
                if (!Convert.IsDBNull(row["bPreSet"]))
                {
                    frmdata.gbPreSet = Convert.ToBoolean(this.datarow["bPreSet"]);
                }
                // Only the first start and end pair is tested for null. Within this block the 1
                // and 2 suffixed columns are converted directly, so a row that fills the first
                // pair also needs the other four filled, because Convert.ToInt32 throws on DBNull.
                // The set and adjust blocks below follow the same rule.
                if ((!Convert.IsDBNull(row["adrJks"]) && !Convert.IsDBNull(row["adrJke"])))
                {
                    frmdata.giadrJks = Convert.ToInt32(this.datarow["adrJks"]);
                    len = Convert.ToInt32(this.datarow["adrJke"]);
                    frmdata.giadrJkLen = System.Math.Max(0, len - frmdata.giadrJks + 1);
                    frmdata.giadrJks1 = Convert.ToInt32(this.datarow["adrJks1"]);
                    len = Convert.ToInt32(this.datarow["adrJke1"]);
                    frmdata.giadrJkLen1 = System.Math.Max(0, len - frmdata.giadrJks1 + 1);
                    frmdata.giadrJks2 = Convert.ToInt32(this.datarow["adrJks2"]);
                    len = Convert.ToInt32(this.datarow["adrJke2"]);
                    frmdata.giadrJkLen2 = System.Math.Max(0, len - frmdata.giadrJks2 + 1);
                }
                if ((!Convert.IsDBNull(row["adrSets"]) && !Convert.IsDBNull(row["adrSete"])))
                {
                    frmdata.giadrSets = Convert.ToInt32(this.datarow["adrSets"]);
                    len = Convert.ToInt32(this.datarow["adrSete"]);
                    frmdata.giadrSetLen = System.Math.Max(0, len - frmdata.giadrSets + 1);
                    frmdata.giadrSets1 = Convert.ToInt32(this.datarow["adrSets1"]);
                    len = Convert.ToInt32(this.datarow["adrSete1"]);
                    frmdata.giadrSetLen1 = System.Math.Max(0, len - frmdata.giadrSets1 + 1);
                    frmdata.giadrSets2 = Convert.ToInt32(this.datarow["adrSets2"]);
                    len = Convert.ToInt32(this.datarow["adrSete2"]);
                    frmdata.giadrSetLen2 = System.Math.Max(0, len - frmdata.giadrSets2 + 1);
                }
                if ((!Convert.IsDBNull(row["adrAdjs"]) && !Convert.IsDBNull(row["adrAdje"])))
                {
                    frmdata.giadrAdjs = Convert.ToInt32(this.datarow["adrAdjs"]);
                    len = Convert.ToInt32(this.datarow["adrAdje"]);
                    frmdata.giadrAdjLen = System.Math.Max(0, len - frmdata.giadrAdjs + 1);
                    frmdata.giadrAdjs1 = Convert.ToInt32(this.datarow["adrAdjs1"]);
                    len = Convert.ToInt32(this.datarow["adrAdje1"]);
                    frmdata.giadrAdjLen1 = System.Math.Max(0, len - frmdata.giadrAdjs1 + 1);
                    frmdata.giadrAdjs2 = Convert.ToInt32(this.datarow["adrAdjs2"]);
                    len = Convert.ToInt32(this.datarow["adrAdje2"]);
                    frmdata.giadrAdjLen2 = System.Math.Max(0, len - frmdata.giadrAdjs2 + 1);
                }
                // Unlike the three blocks above, the alarm ranges test each start and end pair on
                // its own, so any one of them may be absent.
                if ((!Convert.IsDBNull(row["adrAlms"]) && !Convert.IsDBNull(row["adrAlme"])))
                {
                    frmdata.giadrAlms = Convert.ToInt32(this.datarow["adrAlms"]);
                    len = Convert.ToInt32(this.datarow["adrAlme"]);
                    frmdata.giadrAlmLen = System.Math.Max(0, len - frmdata.giadrAlms + 1);
                }
                if ((!Convert.IsDBNull(row["adrAlms1"]) && !Convert.IsDBNull(row["adrAlme1"])))
                {
                    frmdata.giadrAlms1 = Convert.ToInt32(this.datarow["adrAlms1"]);
                    len = Convert.ToInt32(this.datarow["adrAlme1"]);
                    frmdata.giadrAlmLen1 = System.Math.Max(0, len - frmdata.giadrAlms1 + 1);
                }
                if ((!Convert.IsDBNull(row["adrAlms2"]) && !Convert.IsDBNull(row["adrAlme2"])))
                {
                    frmdata.giadrAlms2 = Convert.ToInt32(this.datarow["adrAlms2"]);
                    len = Convert.ToInt32(this.datarow["adrAlme2"]);
                    frmdata.giadrAlmLen2 = System.Math.Max(0, len - frmdata.giadrAlms2 + 1);
                }
            }
            else
            {
                // With no row at all, every range stays zero and gisendsum, giwritesum keep their
                // earlier values.
                txtStaus.Text = frmdata.menulanguage.getText("txtStausText5");
            }
            // RTU and TCP use write function "10", which is Write Multiple Registers in Modbus.
            // Any other value, ASCII included, uses "06", Write Single Register. The combo indexes
            // 0, 2 and 1 follow the designer's item order RTU, ASCII, TCP.
            if (this.gcModBusType.Equals("RTU"))
            {
                this.cWRITE = "10";
                cmbModbus.SelectedIndex = 0;
            }
            else if (this.gcModBusType.Equals("TCP"))
            {
                this.cWRITE = "10";
                cmbModbus.SelectedIndex = 2;
            }
            else
            {
                this.cWRITE = "06";
                cmbModbus.SelectedIndex = 1;
            }
            frmdata.gcModBusType = gcModBusType;
        }

        /// <summary>
        /// Empties the cached read values in frmdata.htRead and reselects the current controller
        /// type in the combo.
        /// </summary>
        private void cleardatarin()
        {
            if (frmdata.htRead.Count > 0)
            {
                frmdata.htRead.Clear();
            }
            cmbcontroller.SelectedValue = cType;
        }

        /// <summary>
        /// Restarts alarmTimer as a repeating 500 ms timer. Its Elapsed handler runs on the form's
        /// thread.
        /// </summary>
        private void timerstart()
        {
            alarmTimer.Interval = 500.0;
            alarmTimer.AutoReset = true;
            alarmTimer.Enabled = true;
            alarmTimer.Start();
        }

        private void typechanged()
        {
            // Nothing happens when the type is unchanged. When it changes, loadxmldata runs first
            // so the controls rebuilt afterwards see the new ranges.
            if (!cType.Equals(frmdata.controller_type))
            {
                this.cType = frmdata.controller_type;
                loadxmldata();
                // Hides all sixteen label and up-down pairs of both panels, eight in pnl01 and
                // eight in pnl04, before the combo boxes and panels are rebuilt.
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
                setcombobox();
                setpnleWave();
                setlamp();
                defineRecData();
                txtStaus.Text = frmdata.menulanguage.getText("txtStausText12");
                setMeterPanel();
                // The parameter form is only refreshed when it exists. The Invalidate below makes
                // panel1 repaint for the new type.
                if (frmsetparam != null)
                {
                    inifrmsetparam();
                }
                panel1.Invalidate();
            }
        }

        /// <summary>
        /// Starts timer1 only when something is queued, either a non-zero giSum or entries in
        /// sdArrayList1. Before that it stops alarmTimer and jktimer so their handlers do not run
        /// during the send cycle. With an empty queue no timer is changed, so timers that a caller
        /// stopped earlier stay stopped.
        /// </summary>
        private void beginsenddata()
        {
            if ((giSum > 0) || (sdArrayList1.Count > 0))
            {
                alarmTimer.Stop();
                jktimer.Stop();
                timer1.Start();
            }
        }

        /// <summary>
        /// Runs one lamp button. The button's code gives a dtLamp row keyed by type and code. From
        /// that row it queues a write of the first command, an optional second command, and a read
        /// of the state address. Serial requests carry the tags 218, 220 and 219, and NET/CLIENT
        /// requests carry the same tags through setwriteal and setreadal.
        /// </summary>
        private void btncommand(string cbtnname)
        {
            DataRow row;
            int num1;
            int num2;
            byte[] buffer;
            byte[] bytes;
            string text1;
            string text2;
            string text3;
            string text4;

            this.jktimer.Stop();
            text3 = "";
            text4 = text3;
            text1 = text3;
            text2 = text3;
            num2 = 0;
            num1 = 0;
            ibtndelay = 0;
            object[] objArray1;
            int num3;
            int num4;
            int num5;
            int num6;
            int num7;
            bool flag;

            // gcReadType tells the rest of the cycle that these replies come from a monitor
            // button.
            gcReadType = "ReadMonitorBtn";
            flag = true;
            // flag stays true for NET and CLIENT. For serial links it holds the port check, which
            // decides at the end whether to send or to show the open error.
            if (!gcLineType.Equals("NET") && !gcLineType.Equals("CLIENT"))
            {
                flag = resettimer1_1();
            }
            // An unknown button name or a missing dtLamp row queues nothing. The serial path still
            // calls beginsenddata, which starts only if something else is queued.
            if (htbtnCode.Contains(cbtnname))
            {
                objArray1 = new object[] { cType, htbtnCode[cbtnname] };
                row = frmdata.dssys.dtLamp.Rows.Find(objArray1);
                if (row != null)
                {
                    // For network links the pending list is cleared, so only this button's
                    // requests are sent.
                    if (gcLineType.Equals("NET") || gcLineType.Equals("CLIENT"))
                    {
                        alSendData.Clear();
                    }
                    // The address is formatted as four hex digits, so 300 becomes "012C". The bit
                    // value is kept as decimal text and used as the value to write.
                    if ((!Convert.IsDBNull(row["iAdress1"]) && !Convert.IsDBNull(row["iBit1"])))
                    {
                        num1 = Convert.ToInt32(row["iAdress1"]);
                        text2 = num1.ToString("X4");
                        text1 = Convert.ToString(row["iBit1"]);
                    }
                    // An optional condition can swap the first command. The value at ibcConAdr1 is
                    // masked with ibcAdrMask1 and divided by the mask. With a single-bit mask
                    // 0x0008, a register of 0x000C gives 1 and 0x0004 gives 0.
                    if (((!Convert.IsDBNull(row["bbcCon1"]) && Convert.ToBoolean(row["bbcCon1"])) && (!Convert.IsDBNull(row["ibcConAdr1"]) && !Convert.IsDBNull(row["ibcAdrMask1"]))))
                    {
                        num5 = Convert.ToInt32(row["ibcConAdr1"]);
                        num7 = Convert.ToInt32(row["ibcAdrMask1"]);
                        num6 = (this.frmdata.readintvalue(num5) & num7) / num7;
                        // The swap to ibcAdr11 and ibcCode11 happens only when that state differs
                        // from ibcConVal10 and equals ibcConVal11, and both replacement columns
                        // are filled.
                        if ((((!Convert.IsDBNull(row["ibcConVal10"]) && !Convert.IsDBNull(row["ibcConVal11"])) && (num6 != Convert.ToInt32(row["ibcConVal10"]))) && ((num6 == Convert.ToInt32(row["ibcConVal11"])) && (!Convert.IsDBNull(row["ibcAdr11"]) && !Convert.IsDBNull(row["ibcCode11"])))))
                        {
                            num1 = Convert.ToInt32(row["ibcAdr11"]);
                            num3 = num1;
                            text2 = num3.ToString("X4");
                            text1 = Convert.ToString(row["ibcCode11"]);
                        }
                    }
                    // An address of 0, including the case where the columns were null, means no
                    // first write is queued.
                    if (num1 > 0)
                    {
                        if (!gcLineType.Equals("NET") && !gcLineType.Equals("CLIENT"))
                        {
                            this.setsendarray1(cID, cWRITE, text2, "01", text1, 218);
                        }
                        else
                        {
                            // For network links the hex address is parsed back, so "012C" gives
                            // 300. The code goes into two bytes, low byte first on a little-endian
                            // machine. A code of 258 gives {0x02, 0x01}.
                            bytes = new byte[1 + 1];
                            num5 = Convert.ToInt32(text2, 16);
                            buffer = BitConverter.GetBytes(Convert.ToInt32(text1));
                            if (buffer.Length > 0)
                            {
                                bytes[0] = buffer[0];
                                if (buffer.Length >= 2)
                                {
                                    bytes[1] = buffer[1];
                                }
                                else
                                {
                                    bytes[1] = 0;
                                }
                                num7 = 0;
                                // int.TryParse leaves 0 when cID is not numeric, so the request
                                // then goes to unit 0.
                                int.TryParse(cID, out num7);
                                setwriteal(num7, num5, 1, 218, bytes);
                            }
                        }
                    }
                    // The second command is used only when bCodeAble2 is true. Its optional swap
                    // uses the same mask and value rules with the 2 suffixed columns.
                    if (!Convert.IsDBNull(row["bCodeAble2"]) && Convert.ToBoolean(row["bCodeAble2"]))
                    {
                        if ((!Convert.IsDBNull(row["iAdress2"]) && !Convert.IsDBNull(row["iBit2"])))
                        {
                            num2 = Convert.ToInt32(row["iAdress2"]);
                            num4 = num2;
                            text4 = num4.ToString("X4");
                            text3 = Convert.ToString(row["iBit2"]);
                        }
                        if (((!Convert.IsDBNull(row["bbcCon2"]) && Convert.ToBoolean(row["bbcCon2"])) && (!Convert.IsDBNull(row["ibcConAdr2"]) && !Convert.IsDBNull(row["ibcAdrMask2"]))))
                        {
                            num5 = Convert.ToInt32(row["ibcConAdr2"]);
                            num7 = Convert.ToInt32(row["ibcAdrMask2"]);
                            num6 = (this.frmdata.readintvalue(num5) & num7) / num7;
                            if ((((!Convert.IsDBNull(row["ibcConVal20"]) && !Convert.IsDBNull(row["ibcConVal21"])) && (num6 != Convert.ToInt32(row["ibcConVal20"]))) && ((num6 == Convert.ToInt32(row["ibcConVal21"])) && (!Convert.IsDBNull(row["ibcAdr21"]) && !Convert.IsDBNull(row["ibcCode21"])))))
                            {
                                num2 = Convert.ToInt32(row["ibcAdr21"]);
                                num4 = num2;
                                text4 = num4.ToString("X4");
                                text3 = Convert.ToString(row["ibcCode21"]);
                            }
                        }
                        if (num2 > 0)
                        {
                            if (!gcLineType.Equals("NET") && !gcLineType.Equals("CLIENT"))
                            {
                                this.setsendarray1(cID, cWRITE, text4, "01", text3, 220);
                            }
                            else
                            {
                                bytes = new byte[1 + 1];
                                num5 = Convert.ToInt32(text4, 16);
                                buffer = BitConverter.GetBytes(Convert.ToInt32(text3));
                                if (buffer.Length > 0)
                                {
                                    bytes[0] = buffer[0];
                                    if (buffer.Length >= 2)
                                    {
                                        bytes[1] = buffer[1];
                                    }
                                    else
                                    {
                                        bytes[1] = 0;
                                    }
                                    num7 = 0;
                                    int.TryParse(cID, out num7);
                                    this.setwriteal(num7, num5, 1, 220, bytes);
                                }
                            }
                        }
                    }
                    // Queues a one-register read of iAdress so the lamp state is read back after
                    // the writes.
                    if (!Convert.IsDBNull(row["iAdress"]))
                    {
                        num3 = Convert.ToInt32(row["iAdress"]);
                        if (!gcLineType.Equals("NET") && !gcLineType.Equals("CLIENT"))
                        {
                            num6 = num3;
                            this.setsendarray1(cID, cREAD, num6.ToString("X4"), "01", "", 219);
                        }
                        else
                        {
                            num7 = 0;
                            int.TryParse(cID, out num7);
                            this.setreadal(num7, num3, 1, 219);
                        }
                    }
                }
            }
            if (!gcLineType.Equals("NET") && !gcLineType.Equals("CLIENT"))
            {
                if (flag)
                {
                    beginsenddata();
                }
                else
                {
                    txtStaus.Text = frmdata.menulanguage.getText("TEXT_ErrorOpenCom");
                }
            }
            else if (alSendData.Count > 0)
            {
                // For network links getjkadr is called before the single send.
                getjkadr();
                sendtonetNoC();
            }
        }

        /// <summary>
        /// Reads the jk, set and adjust ranges in one serial cycle under gcReadType
        /// "Monitor_Alarm". It uses a fresh 1000-row sdArray, while readmonitor uses 500 rows for
        /// the jk range only.
        /// </summary>
        private void readmonitor_alarm()
        {
            bool isok;
            this.jktimer.Stop();
            this.txtStaus.Text = this.frmdata.menulanguage.getText("txtStausText1");
            alarmTimer.Stop();
            isok = resettimer1();
            if (isok)
            {
                // giwait is doubled only after resettimer1, whose settime1 sets it to giRt. For
                // example, giRt 30 gives a giwait of 60.
                giwait = giRt << 1;
                gcReadType = "Monitor_Alarm";
                // Each call replaces sdArray, so requests queued in it earlier are discarded.
                sdArray = new string[1000, 4];
                getjkadr1(0, 300);
                getsetadr1(0, 300);
                getadjadr1(0, 300);
                beginsenddata();
            }
            else
            {
                txtStaus.Text = frmdata.menulanguage.getText("TEXT_ErrorOpenCom");
            }
        }

        private void readmonitor()
        {
            bool isok;

            this.jktimer.Stop();
            txtStaus.Text = frmdata.menulanguage.getText("txtStausText1");
            alarmTimer.Stop();
            isok = resettimer1();
            if (isok)
            {
                giwait = giRt << 1;
                gcReadType = "Monitor";
                sdArray = new string[500, 4];
                getjkadr1(0, 300);
                beginsenddata();
            }
            else
            {
                txtStaus.Text = frmdata.menulanguage.getText("TEXT_ErrorOpenCom");
            }
        }

        /// <summary>
        /// Queues reads for the first 20 entries of saddress only. Entries that are null or not
        /// exactly four characters, such as anything other than a form like "012C", are skipped.
        /// saddress must hold at least 20 elements. giwait keeps the single giRt set by settime1.
        /// </summary>
        private void readmonitor1()
        {
            int num1;
            string text1;
            string text2;
            bool isok;

            jktimer.Stop();
            txtStaus.Text = frmdata.menulanguage.getText("txtStausText1");
            alarmTimer.Stop();

            text1 = " ";
            isok = resettimer1();
            if (isok)
            {
                gcReadType = "Monitor";
                sdArray = new string[200, 4];

                num1 = 0;
                do
                {
                    text2 = saddress[num1];
                    if (text2 != null)
                    {
                        if (text2.Length == 4)
                        {
                            // The data argument is a single space, used only as filler text on a
                            // read request.
                            setsendarray(cREAD, text2, "01", text1);
                        }
                    }
                    num1++;
                }
                while (num1 < 20);
                beginsenddata();
            }
            else
            {
                txtStaus.Text = frmdata.menulanguage.getText("TEXT_ErrorOpenCom");
            }
        }

        /// <summary>
        /// Reads the set, adjust and jk ranges. On serial links, ism 0 uses resettimer1 and a fresh
        /// 1000-row sdArray. A non-zero ism uses resettimer1_1, passes ism into each range builder
        /// and keeps the current sdArray. On NET or CLIENT, ism is ignored and alarmTimer is left
        /// running.
        /// </summary>
        private void readsetall(int ism)
        {
            jktimer.Stop();
            txtStaus.Text = frmdata.menulanguage.getText("txtStausText1");
            if (!(gcLineType.Equals("NET") || gcLineType.Equals("CLIENT")))
            {
                alarmTimer.Stop();
                if (ism == 0)
                {
                    if (resettimer1())
                    {
                        giwait = giRt << 1;
                        gcReadType = "ReadAlarmAll";
                        sdArray = new string[1000, 4];
                        getsetadr1(0, 300);
                        getadjadr1(0, 300);
                        getjkadr1(0, 300);
                        beginsenddata();
                    }
                    else
                    {
                        txtStaus.Text = frmdata.menulanguage.getText("TEXT_ErrorOpenCom");
                    }
                }
                else if (resettimer1_1())
                {
                    giwait = giRt << 1;
                    gcReadType = "ReadAlarmAll";
                    getsetadr1(ism, 300);
                    getadjadr1(ism, 300);
                    getjkadr1(ism, 300);
                    beginsenddata();
                }
                else
                {
                    txtStaus.Text = frmdata.menulanguage.getText("TEXT_ErrorOpenCom");
                }
            }
            else
            {
                alSendData.Clear();
                getsetadr();
                getadjadr();
                getjkadr();
                this.sendtonetNoC();
            }
        }

        /// <summary>
        /// Turns a write request given as text into register bytes for setwriteal. conadd is a hex
        /// address and concommand is a list of comma-separated decimal values. If the address fails
        /// to parse, the error is shown and nothing is queued.
        /// </summary>
        private void setsarraynet(string lcID, string conadd, string clen, string concommand, int iwhy)
        {
            int adr;
            int num1;
            int num2;
            int num3;
            byte[] buffers;
            int num5;
            string[] textArray1;
            char[] chArray1;
            int num7;

            num3 = 1;
            try
            {
                num1 = Convert.ToInt32(conadd, 16);
            }
            catch (Exception exception1)
            {
                num1 = -1;
                dispexception(exception1);
            }
            if (num1 >= 0)
            {
                try
                {
                    // clen is halved, rounding up, to give the register count: "1" or "2" gives 1,
                    // and "3" or "4" gives 2. A value that cannot be parsed falls back to 1.
                    num3 = (Convert.ToInt32(clen) + 1) >> 1;
                }
                catch (Exception exception2)
                {
                    num3 = 1;
                    dispexception(exception2);
                }
                chArray1 = new char[1];
                chArray1[0] = ',';
                textArray1 = concommand.Split(chArray1);
                // The number of listed values must equal the register count, or nothing is queued.
                // For example, clen "4" needs exactly two values. A count of 0 never matches,
                // because Split returns at least one item.
                if (num3 == textArray1.Length)
                {
                    buffers = new byte[(num3 << 1) - 1 + 1];
                    num2 = 0;
                    if (num2 < num3)
                    {
                        do
                        {
                            num5 = Convert.ToInt32(textArray1[num2]);
                            // Negative values are taken as 16-bit two's complement, so -1 becomes
                            // 0xFFFF and is sent as FF FF.
                            if (num5 < 0)
                            {
                                num5 += 0x10000;
                            }
                            // Each register takes two bytes, low byte first. The value 0x1234 at
                            // index 1 stores 0x34 in byte 2 and 0x12 in byte 3.
                            adr = num2 << 1;
                            buffers[adr + 1] = (byte)(num5 >> 8);
                            buffers[adr] = (byte)num5;
                            num2++;
                        }
                        while (num2 < num3);
                    }
                    num7 = 0;
                    int.TryParse(lcID, out num7);
                    setwriteal(num7, num1, num3, iwhy, buffers);
                }
            }
        }

        private void setsarray(string lcID, string conadd, string clen, string concommand, int ism, int iwhy)
        {
            if (!(gcLineType.Equals("NET") || gcLineType.Equals("CLIENT")))
            {
                // On serial links each write is followed by a read of the same range so the result
                // is read back. With ism 0 the request carries no unit or tag. Otherwise it goes
                // to lcID, with iwhy on the write and 215 on the read.
                if (ism == 0)
                {
                    setsendarray(cWRITE, conadd, clen, concommand);
                    setsendarray(cREAD, conadd, clen, concommand);
                }
                else
                {
                    setsendarray1(lcID, cWRITE, conadd, clen, concommand,iwhy);
                    setsendarray1(lcID, cREAD, conadd, clen, concommand,215);
                }
            }
            else
            {
                // Network links get only the write, with no read back.
                setsarraynet(lcID, conadd, clen, concommand,iwhy);
            }
        }

        private void setsarray1(string lcID, string conadd, string clen, string concommand, int ism, int iwhy)
        {
            if (!(gcLineType.Equals("NET") || gcLineType.Equals("CLIENT")))
            {
                if (ism == 0)
                {
                    // Same as setsarray but without the read back on serial links.
                    setsendarray(cWRITE, conadd, clen, concommand);
                }
                else
                {
                    setsendarray1(lcID, cWRITE, conadd, clen, concommand,iwhy);
                }
            }
            else
            {
                setsarraynet(lcID, conadd, clen, concommand,iwhy);
            }
        }

        private void setall_write()
        {
            jktimer.Stop();
            txtStaus.Text = frmdata.menulanguage.getText("txtStausText1");
            gcReadType = "ReadAlarmAll";
            // Network links clear alSendData before setallset refills it. Serial links first stop
            // alarmTimer, check the port and double giwait. This method itself does not call
            // beginsenddata or sendtonetNoC.
            if (gcLineType.Equals("NET") || gcLineType.Equals("CLIENT"))
            {
                alSendData.Clear();
                setallset();

            }
            else
            {
                alarmTimer.Stop();
                if (resettimer1_1())
                {
                    giwait = giRt << 1;
                    setallset();
                }
                else
                {
                    txtStaus.Text = frmdata.menulanguage.getText("TEXT_ErrorOpenCom");
                }
            }
        }

        /// <summary>
        /// Refreshes the parameter and adjust forms only when each one is open.
        /// </summary>
        private void adj_disp()
        {
            if (frmsetparam != null)
            {
                dispParam();
            }
            if (frmadjust != null)
            {
                dispAdjustValue();
            }
        }

        private void setup_disp()
        {
            string text1;
            if (frmsetparam != null)
            {
                dispParam();
            }
            if (frmadjust != null)
            {
                dispAdjustValue();
            }
            // The serial number comes from the "csno" value and is also kept in frmdata.cNo.
            text1 = frmdata.readvalue("csno");
            lblSn.Text = frmdata.menulanguage.getText("TEXT_lblSn_Text");
            lblNo.Text = text1;
            frmdata.cNo = lblNo.Text;
        }

        private void getdata()
        {
            // The meter panel is rebuilt only when frmdata.getdata reports success.
            if (frmdata.getdata())
            {
                setMeterPanel();
            }
        }

        /// <summary>
        /// Updates only lblNo and frmdata.cNo from "csno". lblSn's caption is left as it is.
        /// </summary>
        private void power_alarm_disp()
        {
            String text1;

            text1 = frmdata.readvalue("csno");
            lblNo.Text = text1;
            frmdata.cNo = lblNo.Text;
        }

        /// <summary>
        /// Repaints button and lamp states from frmdata's values, restarts alarmTimer and redraws
        /// the bars, waves and meters.
        /// </summary>
        private void monitor_disp()
        {
            string idx;
            Label label1;
            string skey;
            int num3;
            int num4;
            Button bnAction;
            Color color1;
            Color color2;
            Color color3;
            string text4;
            Color white = Color.White;

            // Keys "00" to "06" cover seven buttons. Each one shows htbtnImage2 when the lamp
            // behind its htbtnCode code is on, and htbtnImage1 when it is off. A key missing from
            // htbtnCode leaves its image unchanged.
            num4 = 0;
            do
            {
                int temp14 = num4;
                // Keys are two-digit, zero-padded text, so 3 becomes "03".
                idx = temp14.ToString().PadLeft(2, '0');
                if (htbtn.Contains(idx))
                {
                    bnAction = (Button)htbtn[idx];
                    Image image2 = (Image)htbtnImage1[idx];
                    if (htbtnCode.Contains(idx))
                    {
                        text4 = Convert.ToString(htbtnCode[idx]);
                        if (frmdata.getlamp(text4))
                        {
                            if (htbtnImage2.Contains(idx))
                            {
                                bnAction.BackgroundImage = (Image)htbtnImage2[idx];
                            }
                        }
                        else if (htbtnImage1.Contains(idx))
                        {
                            bnAction.BackgroundImage = (Image)htbtnImage1[idx];
                        }
                    }
                }
                num4++;
            }
            while (num4 < 0x07);
            // Lamps are painted only after a plain "Monitor" read. Keys run from "10" to "98"
            // because the loop stops before 0x63, which is 99. Here the key itself is the lamp
            // code.
            if (gcReadType.Equals("Monitor"))
            {
                num3 = 0x0A;
                do
                {
                    int temp15 = num3;
                    skey = temp15.ToString().PadLeft(2, '0');
                    if (htbtn.Contains(skey) && htlbl.Contains(skey))
                    {
                        bnAction = (Button)htbtn[skey];
                        label1 = (Label)htlbl[skey];
                        if (frmdata.getlamp(skey))
                        {
                            // An on lamp uses image 1 with a red label when lcBackColor is "Red",
                            // and image 2 with a blue label otherwise, always with white text.
                            if (frmdata.lcBackColor.Equals("Red"))
                            {
                                bnAction.ImageIndex = 1;
                                color1 = Color.Red;
                                label1.BackColor = color1;
                            }
                            else
                            {
                                bnAction.ImageIndex = 2;
                                color2 = Color.Blue;
                                label1.BackColor = color2;
                            }
                            label1.ForeColor = white;
                        }
                        else
                        {
                            // An off lamp uses image 0 with silver text on black.
                            bnAction.ImageIndex = 0;
                            color3 = Color.Black;
                            label1.BackColor = color3;
                            label1.ForeColor = Color.Silver;
                        }
                    }
                    num3 = num3 + 1;
                }
                while (num3 < 0x063);
            }
            // The read paths stop alarmTimer before queueing, and it is started again here.
            alarmTimer.Start();
            disppb();
            dispwave();
            dispyb();
        }

        private void rec_disp(int irecno)
        {
            readrecdata data1;
            string text1;
            string text2;


            // irecno is zero-based. A valid record is loaded with readdata and the whole screen is
            // refreshed from it.
            if (irecno < frmdata.recarray.Count)
            {
                data1 = frmdata.recarray.get_Itemindex(irecno);
                data1.readdata();
                refreshdata();
                string text3,text4;
                text4 = frmdata.menulanguage.getText("txtStausText41");
                text3 = frmdata.menulanguage.getText("txtStausText42");
                // The status shows the record number plus one, so irecno 0 reads as record 1.
                txtStaus.Text = text4 + Convert.ToString(irecno + 1) + text3;
                // The record time goes into the third child control of toolBar1, or "???" when the
                // record has none. That same text becomes frmdata.cRecTime.
                if(data1.cDateTime!=null)
                {
                    toolBar1.Controls[2].Text = data1.cDateTime;
                }
                else
                {
                    toolBar1.Controls[2].Text = "???";
                }
                frmdata.cRecTime = toolBar1.Controls[2].Text;
            }
            else
            {
                text2 = frmdata.menulanguage.getText("txtStausText43");
                text1 = frmdata.menulanguage.getText("txtStausText44");
                // When out of range, the status shows irecno without the shift.
                txtStaus.Text = text2 + Convert.ToString(irecno) + text1;
            }
        }

        private void refreshdata()
        {
            // getdata runs first so the display methods after it draw from fresh values.
            getdata();
            monitor_disp();
            setup_disp();
            power_alarm_disp();
            adj_disp();
        }
    }
}
