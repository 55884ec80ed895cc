/*
 * Handles the main form's event handlers for choosing the link type (COM, MODEM, NET or CLIENT),
 * the serial port, the controller type, the monitor period and the station ID, and for the buttons
 * that connect, disconnect, open setting and calibration dialogs, save, load and print. Most
 * setting handlers write the new value straight into the setup INI file through
 * WritePrivateProfileString and report the result in txtStaus, using localized text from
 * frmdata.menulanguage. Link state is shared through the static flags Module1.bline and
 * Module1.bdail together with gcLineType, gcMonitorOn and the timers timer1, jktimer and
 * alarmTimer, and the disconnect paths reset these as a group. Modem links are driven by writing
 * command strings, each followed by a carriage return byte, to serialport1, with one-second sleeps
 * between hangup steps. NET links stop rtulistener and its thread before connecting out and call
 * runrtulisten again after a failed connect or a disconnect.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.IO.Ports;
using Meter;
using System.Net.Sockets;
using System.Text;

namespace elvalia
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        #region 程序方法
        /// <summary>
        /// Reads all four link-type radio buttons, so the same logic serves whichever one becomes
        /// checked. It first tears down the client, the listener, the listener thread and
        /// clientController. It then records the new gcLineType and ModBus mode, and closes any
        /// live link according to the previous type. It always ends in the disconnected state and
        /// persists the setup through wsetupini.
        /// </summary>
        private void rbnCom_CheckedChanged(object sender, System.EventArgs e)
        {
            string LineType;

            Exception exception = null;
            Exception exception1 = null;

            // timer1 is stopped here and not restarted by this handler; only btnLine_Click and a
            // port change that found it running start it again.
            timer1.Stop();
            timer1.Enabled = false;
            // client owns a worker thread and two sockets. The thread is aborted before its
            // sockets are closed, and each reference is set to null so later null checks treat it
            // as gone.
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
            // Each teardown step has its own try, so a failure stopping the listener still lets
            // the thread abort and clientController close. Errors here only go to the debug
            // output.
            try
            {
                if (rtulistener != null)
                {
                    rtulistener.Stop();
                }
            }
            catch (Exception exception11)
            {
                exception = exception11;
                frmData.showdebug("Form1 rbnCom_CheckedChanged:" + exception.Message);
            }
            try
            {
                if (rtulistenerThread != null)
                {
                    rtulistenerThread.Abort();
                }
            }
            catch (Exception exception12)
            {
                exception1 = exception12;
                frmData.showdebug("Form1 rbnCom_CheckedChanged1:" + exception1.Message);
            }
            if (clientController != null)
            {
                clientController.Close();
                clientController = null;
            }

            // LineType keeps the type that was active before this change, so the hangup code below
            // closes the link that was actually open rather than the newly chosen one.
            LineType = gcLineType;
            if (rbnCom.Checked == true)
            {
                // Serial and modem links force RTU framing and disable cmbModbus, so TCP cannot be
                // chosen on them.
                gcLineType = "COM";
                cmbModbus.Text = "RTU";
                gcModBusType = cmbModbus.Text;
                cmbModbus.Enabled = false;
            }
            else if (rbnModem.Checked == true)
            {
                gcLineType = "MODEM";
                label30.Text = frmdata.menulanguage.getText("TEXT_label30_Text");
                cmbModbus.Text = "RTU";
                gcModBusType = cmbModbus.Text;
                cmbModbus.Enabled = false;
            }
            else if (rbnNet.Checked == true)
            {
                cmbModbus.Enabled = true;
                cmbModbus.Text = "TCP";

                // jktimer interval in milliseconds is gdMonitorTime seconds times 1000, plus 2000
                // when the line was already NET (gcLineType still holds the old type here).
                // Example: 3 seconds gives 3000 ms, or 5000 ms when NET is selected again.
                double ddu = Convert.ToDouble(gdMonitorTime) * 1000;
                if (gcLineType.Equals("NET"))
                {
                    ddu = ddu + 2000;
                }
                jktimer.Interval = ddu;
                gcLineType = "NET";
                label30.Text = frmdata.menulanguage.getText("TEXT_label30_1_Text");
                // gcPhoneNumber is split as host:port only when it holds a dot after the first
                // character and a colon past index 6. For a colon at index 9, characters 0 to 8
                // become gcIp and the rest is parsed into giPort; Convert.ToInt32 throws if that
                // rest is not a number. Any other text leaves the earlier gcIp and giPort in
                // place.
                if (gcPhoneNumber.IndexOf(".") > 0
                    && gcPhoneNumber.IndexOf(":") > 6)
                {
                    frmdata.gcIp = gcPhoneNumber.Substring(0, gcPhoneNumber.IndexOf(":"));
                    frmdata.giPort = Convert.ToInt32(gcPhoneNumber.Substring(gcPhoneNumber.IndexOf(":") + 1));
                }
                // The listener stopped at the top of this handler is started again through
                // runrtulisten once NET is selected.
                runrtulisten();
            }
            else if (rbnClient.Checked == true)
            {
                // CLIENT keeps TCP but locks the combo, unlike NET, which leaves the ModBus type
                // open to change.
                cmbModbus.Enabled = false;
                cmbModbus.Text = "TCP";
                gcLineType = "CLIENT";
                label30.Text = frmdata.menulanguage.getText("TEXT_label30_1_Text");
            }
            setbtnNet();  
            // The old link needs closing only if one was up. The send counters reset, and
            // giNowsend becomes a quarter of sdArray's length, so 40 entries give 10; a null
            // sdArray gives 0.
            if (Module1.bline == true)
            {
                giSent = 0;
                giTimes = 0;

                if (sdArray != null)
                {
                    giNowsend = sdArray.Length / 4;
                }
                else giNowsend = 0;

                if (LineType.Equals("COM"))
                {
                    txtStaus.Text = frmdata.menulanguage.getText("txtStausText2");
                }
                else if (LineType.Equals("MODEM"))
                {
                    // Modem hangup sequence: wait one second, send gcPreHangup, wait another
                    // second, send gcSufHangup, then the carriage return byte 13. The UI thread
                    // blocks for about two seconds while this runs.
                    byte[] cr = new byte[1];
                    cr[0] = 13;
                    System.Threading.Thread.Sleep(1000);
                    serialport1.Write(gcPreHangup);
                    System.Threading.Thread.Sleep(1000);
                    serialport1.Write(gcSufHangup);
                    serialport1.Write(cr, 0, 1);

                    Module1.bline = false;
                    Module1.bdail = false;
                    txtStaus.Text = frmdata.menulanguage.getText("txtStausText2");
                    alarmTimer.Start();
                }
                else if (LineType.Equals("CLIENT"))
                {
                    // A CLIENT link is closed only while UserClient still reports blined;
                    // otherwise nothing is sent.
                    if (Meter.UserClient.blined == true)
                    {
                        Meter.UserClient.close();
                        txtStaus.Text = frmdata.menulanguage.getText("txtStausText2");
                        Module1.bline = false;
                        btnLine.ImageIndex = 5;
                        tipWaveplay.SetToolTip(btnLine, frmdata.menulanguage.getText("TEXT_SetToolTip_btnLine1"));
                    }
                }
            }
            // These resets run whether or not a link was up. After any change of link type the
            // line button shows disconnected, monitoring is off and Module1.imodemwait is back to
            // 1.
            btnLine.ImageIndex = 5;
            tipWaveplay.SetToolTip(btnLine, frmdata.menulanguage.getText("TEXT_SetToolTip_btnLine1"));
            Module1.bline = false;
            Module1.bdail = false;
            Module1.imodemwait = 1;

            gcMonitorOn = "false";
            jktimer.Enabled = false;
            noline();
            this.Refresh();
            wsetupini();
            txtStaus.Text = frmdata.menulanguage.getText("txtStausText8");
        }

        /// <summary>
        /// Shows btnNet and txbNo only for the CLIENT link and moves the side buttons to match.
        /// With btnNet, the buttons sit at y 55, 91, 127 and 163, 36 pixels apart. Without it,
        /// btnAlleft, btnAlup and btnAlright move up to y 62, 108 and 152.
        /// </summary>
        private void setbtnNet()
        {
            if (rbnClient.Checked == true)
            {
                btnNet.Visible = true;
                btnNet.Enabled = true;
                txbNo.Visible = true;

                Point ptbtnNet = new Point(6, 55);
                btnNet.Location = ptbtnNet;
                Point ptDel = new Point(6, 91);
                btnAlleft.Location = ptDel;
                Point ptup = new Point(6, 127);
                btnAlup.Location = ptup;
                Point ptright = new Point(6, 163);
                btnAlright.Location = ptright;
            }
            else
            {
                btnNet.Visible = false;
                btnNet.Enabled = false;
                txbNo.Visible = false;
                Point ptDel = new Point(6, 62);
                btnAlleft.Location = ptDel;
                Point ptup = new Point(6, 108);
                btnAlup.Location = ptup;
                Point ptright = new Point(6, 152);
                btnAlright.Location = ptright;
            }
        }

        /// <summary>
        /// Saves the number or address text to the Modem section of the INI on every text change.
        /// If a modem link is live, it hangs up and resets link, send and monitor state the same
        /// way rbnCom_CheckedChanged does.
        /// </summary>
        private void txtPhoneNumber_TextChanged(object sender, System.EventArgs e)
        {
            string gcItemid = txtPhoneNumber.Text;
            gcPhoneNumber = gcItemid;
            frmData.WritePrivateProfileString("Modem", "PhoneNumber", gcItemid, frmdata.gcSetupiniFile);
            string larm1 = frmdata.menulanguage.getText("TEXT_SetToolTip_btnLine1");
            // timer1 is stopped even when no modem link is up, and this handler never restarts it.
            timer1.Stop();
            timer1.Enabled = false;
            if (Module1.bline == true && gcLineType.Equals("MODEM"))
            {
                byte[] cr = new byte[1];
                cr[0] = 13;

                System.Threading.Thread.Sleep(1000);
                serialport1.Write(gcPreHangup);
                System.Threading.Thread.Sleep(1000);
                serialport1.Write(gcSufHangup);
                serialport1.Write(cr, 0, 1);

                Module1.bline = false;
                Module1.bdail = false;
                txtStaus.Text = frmdata.menulanguage.getText("txtStausText2");

                giSent = 0;
                giTimes = 0;

                // Same quarter-of-length rule as elsewhere: sdArray with 40 entries gives
                // giNowsend 10, and a null array gives 0.
                if (sdArray != null)
                {
                    giNowsend = sdArray.Length / 4;
                }
                else giNowsend = 0;

                alarmTimer.Start();

                btnLine.ImageIndex = 5;
                tipWaveplay.SetToolTip(btnLine, larm1);
                Module1.bline = false;
                Module1.bdail = false;
                Module1.imodemwait = 1;

                gcMonitorOn = "false";
                jktimer.Enabled = false;
                noline();
                this.Refresh();
            }
            // This final status text replaces the disconnect text set above, so only the
            // saved-number message remains visible.
            txtStaus.Text = frmdata.menulanguage.getText("txtStausText9");
        }

        /// <summary>
        /// Moves serialport1 to the chosen port. An open port is closed first, renamed, checked
        /// with IsPortAvailable and reopened only if this handler closed it. The INI stores only
        /// the text after "COM", so "COM3" is saved as "3".
        /// </summary>
        private void cmbComPort_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string gcItemi;
            int num;
            string cComPort1 = cComPort;
            gcItemi = cmbComPort.Text.Trim();
            bool flag = false;
            // Remembers whether timer1 was running, so it is restarted at the end only in that
            // case and ticks do not fire while the port is closed.
            bool timerRunning = timer1.Enabled;
            if (timerRunning)
            {
                timer1.Stop();
            }
            if (serialport1.IsOpen)
            {
                flag = true;
                closeport1();
            }
            // Text without "COM" leaves PortName unchanged but still goes through the availability
            // check below.
            num = gcItemi.IndexOf("COM");
            if (num >= 0)
            {
                cComPort = gcItemi.Substring(num + 3);
                // A PortName setter error is shown through dispexception and does not stop the
                // handler.
                try
                {
                    serialport1.PortName = gcItemi;
                }
                catch (Exception ivptexception)
                {
                    dispexception(ivptexception);
                }
            }
            if (this.IsPortAvailable())
            {
                frmData.WritePrivateProfileString("Com Setup", "ComPort", cComPort, frmdata.gcSetupiniFile);
                txtStaus.Text = frmdata.menulanguage.getText("txtStausText10");
                Color bcolor = Color.White;
                cmbComPort.BackColor = bcolor;
            }
            else
            {
                // On an unavailable port the previous number is restored to cComPort and PortName.
                // The combo text is cleared and painted magenta as a visible warning, and nothing
                // is written to the INI.
                txtStaus.Text = frmdata.menulanguage.getText("txtStausText4");
                cComPort = cComPort1;
                serialport1.PortName = "COM" + cComPort1;
                cmbComPort.Text = "";
                Color bcolor = Color.Magenta;
                cmbComPort.BackColor = bcolor;
            }
            // The port is reopened only if it was open before this handler closed it, so a port
            // the user left closed stays closed.
            if ((flag) && (!serialport1.IsOpen))
            {
                serialport1.Open();
            }

            // While linked, monitoring resumes through jktimer after the port switch.
            if (Module1.bline)
            {
                gcMonitorOn = "true";
                jktimer.Enabled = true;
                jktimer.Start();
            }
            if (timerRunning)
            {
                timer1.Start();
            }
        }

        /// <summary>
        /// Refills the list from SerialPort.GetPortNames on every drop-down, so the list matches
        /// the ports present at that moment. The length check keeps the do-while from reading index
        /// 0 of an empty array.
        /// </summary>
        private void cmbComPort_DropDown(object sender, System.EventArgs e)
        {
            int num;
            string[] portNames = SerialPort.GetPortNames();
            cmbComPort.Items.Clear();
            if (0 < portNames.Length)
            {
                num = 0;
                do
                {
                    cmbComPort.Items.Add(portNames[num]);
                    num = (num + 1);
                }
                while (num < portNames.Length);
            }
        }


        /// <summary>
        /// Stores the monitor period in seconds to the INI and derives jktimer's interval from it.
        /// The interval is seconds times 1000, plus 2500 on NET, then minus 500 when the result is
        /// above 800. Example: 2 s on NET gives 2000 + 2500 - 500 = 4000 ms; 0.5 s on COM gives 500
        /// ms, left unchanged.
        /// </summary>
        private void nudjk1_ValueChanged(object sender, System.EventArgs e)
        {
            decimal num = nudjk1.Value;
            gdMonitorTime = num;
            frmData.WritePrivateProfileString("Monitor", "MonitorTime", Convert.ToString(gdMonitorTime), frmdata.gcSetupiniFile);
            txtStaus.Text = frmdata.menulanguage.getText("txtStausText11");

            double ddu = Convert.ToDouble(gdMonitorTime) * 1000;
            if (gcLineType.Equals("NET"))
            {
                ddu = ddu + 2500;
            }
            if (ddu > 800)
                ddu = ddu - 500;

            jktimer.Interval = ddu;
        }

        /// <summary>
        /// The ModBus type is stored under the Modem section of the INI, next to the phone number.
        /// </summary>
        private void cmbModbus_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string gcItemid = cmbModbus.Text;
            gcModBusType = gcItemid;
            Meter.frmData.WritePrivateProfileString("Modem", "ModBusType", gcItemid, frmdata.gcSetupiniFile);
        }

        /// <summary>
        /// Applies a new controller type. It passes the type to frmdata and its language table,
        /// reloads the list data, and hides both groups of Ybh/Ybph/Ybpl/Ybl label and box pairs.
        /// It then rebuilds the XML data, combo boxes, wave panel, lamps and record layout.
        /// </summary>
        private void cmbcontroller_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // cType1 keeps the previous type, so the meter panel and parameter form are rebuilt
            // only when the type actually changes.
            string cType1 = cType;
            string ctype = cmbcontroller.Text;
            cType = ctype;
            frmdata.controller_type = ctype;
            // The local named frmData refers to the same object as this.frmdata.
            frmData frmData = this.frmdata;
            frmData.menulanguage.controller_type = frmData.controller_type;

            frmdata.setlistdata(cType);
            frmData.WritePrivateProfileString("Controller", "ControllerType", cType, frmdata.gcSetupiniFile);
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

            loadxmldata();
            setcombobox();
            setpnleWave();
            setlamp();
            defineRecData();
            txtStaus.Text = frmdata.menulanguage.getText("txtStausText12");

            // inifrmsetparam runs only if the parameter form already exists, because it
            // dereferences frmsetparam directly.
            if (!cType.Equals(cType1))
            {
                setMeterPanel();
                if (frmsetparam != null)
                {
                    inifrmsetparam();
                }
            }
            // Invalidate makes panel1 repaint with the new layout.
            panel1.Invalidate();
        }

        private void nudID_ValueChanged(object sender, System.EventArgs e)
        {
            // The station ID is stored as the text of the decimal value, so 5 becomes "5". It is
            // kept both on this form and in frmdata, and saved under the Controller section of the
            // INI.
            string itemid = Convert.ToString(nudID.Value);
            cID = itemid;
            frmData frmData = this.frmdata;
            frmData.cID = itemid;
            frmData.WritePrivateProfileString("Controller", "ID", cID, frmdata.gcSetupiniFile);
            txtStaus.Text = frmdata.menulanguage.getText("txtStausText13");
        }

        /// <summary>
        /// Toggles between pnleWave and pnlDl0. ImageIndex 2 is used while the data panel shows and
        /// 3 while the wave shows. If neither panel is visible, nothing changes.
        /// </summary>
        private void btnAlleft_Click(object sender, System.EventArgs e)
        {
            if (pnleWave.Visible == true)
            {
                pnleWave.Visible = false;
                pnlDl0.Visible = true;
                btnAlleft.ImageIndex = 2;
            }
            else if (pnlDl0.Visible == true)
            {
                btnAlleft.ImageIndex = 3;
                pnleWave.Visible = true;
                pnlDl0.Visible = false;
            }
        }

        private void btnAlright_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// When ImageIndex is 1, panel1 grows to the form height minus 43 minus its top. Otherwise
        /// it ends 6 pixels above pnlBtn. Example: with panel1 at y 40, a form height of 600 gives
        /// 517, and pnlBtn at y 450 gives 404.
        /// </summary>
        private void btnAlup_Click(object sender, System.EventArgs e)
        {
            if (btnAlup.ImageIndex == 1)
            {
                int num = -43 - panel1.Location.Y;
                panel1.Height = Height + num;
                btnAlup.ImageIndex = 0;
                tipWaveplay.SetToolTip(btnAlup, frmdata.menulanguage.getText("TEXT_SetToolTip_btnAlup"));
            }
            else
            {
                int num = -6 - panel1.Location.Y;
                panel1.Height = pnlBtn.Location.Y + num;
                btnAlup.ImageIndex = 1;
                tipWaveplay.SetToolTip(btnAlup, frmdata.menulanguage.getText("TEXT_SetToolTip_btnAlup1"));
            }
        }

        /// <summary>
        /// Toggles the link for the current line type. NET connects through linetocontroller or
        /// tears down and listens again. CLIENT asks UserClient to connect or disconnect. MODEM
        /// dials or hangs up over serialport1, and COM only flips Module1.bline. Playback or a null
        /// datarow ends the click early, and every disconnect saves the three record sets through
        /// frmdata.
        /// </summary>
        private void btnLine_Click(object sender, System.EventArgs e)
        {
            byte[] cr = { 13 };
            System.Text.Encoding encoder = System.Text.Encoding.ASCII;
            string gcOrigin = gcOriginate;
            // The dial string is gcPreDial, then the number, then gcSufDial, encoded as ASCII, so
            // any non-ASCII character is sent as '?'.
            string gcNmberNoPreHang = gcPreDial + gcPhoneNumber + gcSufDial;

            string larm;
            string larm1;
            byte[] originBuf = encoder.GetBytes(gcOrigin);
            byte[] dialBuf = encoder.GetBytes(gcNmberNoPreHang);

            Exception exception = null;
            Exception exception1 = null;
            Exception exception2 = null;
            Exception exception3 = null;

            larm = frmdata.menulanguage.getText("TEXT_SetToolTip_btnLine1");
            larm1 = frmdata.menulanguage.getText("TEXT_SetToolTip_btnLine2");
            if (Module1.bplay == true)
            {
                return;
            }

            if (datarow == null)
            {
                txtStaus.Text = frmdata.menulanguage.getText("txtStausText5");
                return;
            }

            ////////////////// 预广播

            preBroadcast();
            // preBroadcast has just switched monitoring off, so each branch below turns it on
            // again only after a link is made.
            if (gcLineType.Equals("NET"))
            {
                if (Module1.bline != true)
                {
                    txtStaus.Text = frmdata.menulanguage.getText("txtStausText1");
                    // The incoming listener is stopped before connecting out. If linetocontroller
                    // fails, runrtulisten restarts it.
                    try
                    {
                        rtulistener.Stop();
                    }
                    catch (Exception eexception1)
                    {
                        exception1 = eexception1;
                        frmData.dispexception(exception1);
                    }
                    try
                    {
                        rtulistenerThread.Abort();
                    }
                    catch (Exception eexception)
                    {
                        exception = eexception;
                        frmData.dispexception(exception);
                    }
                    
                    if (linetocontroller())
                    {
                        // Module1.bline == false inverts the flag; it was false on this path, so
                        // it becomes true.
                        Module1.bline = Module1.bline == false;
                        btnLine.ImageIndex = 4;
                        tipWaveplay.SetToolTip(btnLine, larm1);
                        lineorplay();
                        gcMonitorOn = "true";
                        jktimer.Enabled = true;
                        Module1.bplay = false;
                        frmdata.bplay = false;
                        this.Refresh();
                    }
                    else
                    {
                        runrtulisten();
                    }
                }
                else
                {
                    Module1.bline = false;
                    btnLine.ImageIndex = 5;
                    tipWaveplay.SetToolTip(btnLine, larm);

                    gcMonitorOn = "false";
                    jktimer.Enabled = false;
                    noline1();
                    giSent = 0;
                    giTimes = 0;
                    if (sdArray != null)
                    {
                        giNowsend = sdArray.Length / 4;
                    }
                    else giNowsend = 0;

                    // Clears the second send queue and its counters so the next link starts with
                    // nothing pending.
                    giNowsend1 = 0;
                    sdArrayList1.Clear();
                    giSum = 0;
                    giNowsend = 0;

                    

                    // Same client teardown as in rbnCom_CheckedChanged: abort the thread, close
                    // both sockets and drop the references.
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
                    try
                    {
                        rtulistener.Stop();
                    }
                    catch (Exception eexception3)
                    {
                        exception3 = eexception3;
                        frmData.dispexception(exception3);
                    }
                    try
                    {
                        rtulistenerThread.Abort();
                    }
                    catch (Exception eexception2)
                    {
                        exception2 = eexception2;
                        frmData.dispexception(exception2);
                    }
                    if (clientController != null)
                    {
                        clientController.Close();
                        clientController = null;
                    }
                    txtStaus.Text = frmdata.menulanguage.getText("txtStausText2");
                    frmdata.saverecdata();
                    frmdata.savealmrecdata();
                    frmdata.savedatarecdata();

                    // After the outgoing link is closed, the form listens for incoming connections
                    // again.
                    runrtulisten();
                }
            }
            else if (gcLineType.Equals("CLIENT"))
            {
                if (Module1.bline != true)
                {
                    txtStaus.Text = frmdata.menulanguage.getText("txtStausText1");
                    try
                    {
                        rtulistener.Stop();
                    }
                    catch (Exception eexception5)
                    {
                        exception3 = eexception5;
                        frmData.dispexception(exception3);
                    }
                    try
                    {
                        rtulistenerThread.Abort();
                    }
                    catch (Exception eexception4)
                    {
                        exception2 = eexception4;
                        frmData.dispexception(exception2);
                    }
                   
                    // Only a connect is started here. Module1.bline and the button state are not
                    // changed in this branch.
                    if (Meter.UserClient.blined != true)
                    {
                        Meter.UserClient.runconnect();
                    }
                }
                else
                {
                    // The disconnect request goes to UserClient before local link, monitor and
                    // send state is reset.
                    Meter.UserClient.up_disconnect_req();
                    Module1.bline = false;
                    btnLine.ImageIndex = 5;
                    tipWaveplay.SetToolTip(btnLine, larm);

                    gcMonitorOn = "false";
                    jktimer.Enabled = false;
                    noline1();
                    giSent = 0;
                    giTimes = 0;
                    if (sdArray != null)
                    {
                        giNowsend = sdArray.Length / 4;
                    }
                    else giNowsend = 0;

                    giNowsend1 = 0;
                    sdArrayList1.Clear();
                    giSum = 0;
                    giNowsend = 0;

                    txtStaus.Text = frmdata.menulanguage.getText("txtStausText2");
                    frmdata.saverecdata();
                    frmdata.savealmrecdata();
                    frmdata.savedatarecdata();
                }
            }
            else if (IsPortAvailable())
            {
                if (gcLineType.Equals("MODEM"))
                {
                    if (!serialport1.IsOpen)
                    {
                        serialport1.Open();
                    }
                    // Three modem states: idle (neither bline nor bdail) starts dialing, dialing
                    // without a link hangs up and cancels, and a live link hangs up and closes the
                    // port.
                    if (!(Module1.bline))
                    {
                        if (!(Module1.bdail))
                        {
                            txtStaus.Text = frmdata.menulanguage.getText("txtStausText3");
                            gcModemrece = string.Empty;

                            // The originate string is sent first, with a carriage return and a
                            // one-second wait, and only when it is not empty.
                            if (gcOrigin.Length > 0)
                            {
                                serialport1.Write(originBuf, 0, originBuf.Length);
                                serialport1.Write(cr, 0, cr.Length);
                                System.Threading.Thread.Sleep(1000);
                            }

                            // imodemwait is 120 by default and is lowered to 20 when the number is
                            // in host:port form.
                            Module1.imodemwait = 120;

                            if (gcNmberNoPreHang.Length > 0)
                            {
                                // Same host:port test as in rbnCom_CheckedChanged. Only that form
                                // waits one second after the dial string.
                                if (gcPhoneNumber.IndexOf(".") > 0
                                    && gcPhoneNumber.IndexOf(":") > 6)
                                {
                                    serialport1.Write(dialBuf, 0, dialBuf.Length);
                                    serialport1.Write(cr, 0, cr.Length);
                                    System.Threading.Thread.Sleep(1000);
                                    Module1.imodemwait = 20;
                                }
                                else
                                {
                                    serialport1.Write(dialBuf, 0, dialBuf.Length);
                                    serialport1.Write(cr, 0, cr.Length);
                                }
                            }
                            // btnLineClick redials only while idailnumber is above 0 and
                            // decrements it once per attempt, so at most 8 redials follow this
                            // dial.
                            idailnumber = 8;
                            Module1.bdail = true;
                            alarmTimer.Enabled = true;
                        }
                        else
                        {
                            System.Threading.Thread.Sleep(1000);
                            serialport1.Write(gcPreHangup);
                            System.Threading.Thread.Sleep(1000);
                            serialport1.Write(gcSufHangup);
                            serialport1.Write(cr, 0, cr.Length);

                            Module1.bline = false;
                            Module1.bdail = false;
                            idailnumber = 0;

                            giSent = 0;
                            giTimes = 0;

                            if (sdArray != null)
                            {
                                giNowsend = sdArray.Length / 4;
                            }
                            else giNowsend = 0;

                            txtStaus.Text = frmdata.menulanguage.getText("txtStausText2");
                        }
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(1000);
                        serialport1.Write(gcPreHangup);
                        System.Threading.Thread.Sleep(1000);
                        serialport1.Write(gcSufHangup);
                        serialport1.Write(cr, 0, cr.Length);

                        Module1.bline = false;
                        Module1.bdail = false;
                        txtStaus.Text = frmdata.menulanguage.getText("txtStausText2");

                        closeport1();
                        giSent = 0;
                        giTimes = 0;

                        if (sdArray != null)
                        {
                            giNowsend = sdArray.Length / 4;
                        }
                        else giNowsend = 0;
                    }
                }
                else
                {
                    // COM sends nothing on the line; it only flips the link flag.
                    Module1.bline = Module1.bline == false;
                }
                // Right after a modem dial starts, bline is still false, so the dialing case also
                // takes the else branch below.
                if ((Module1.bline))
                {
                    readmonitor_alarm();
                    btnLine.ImageIndex = 4;
                    System.Windows.Forms.ToolTip toolTip = tipWaveplay;
                    toolTip.SetToolTip(btnLine, larm1);
                    lineorplay();
                    gcMonitorOn = "true";
                    jktimer.Enabled = true;
                    jktimer.Stop();
                    Module1.bplay = false;
                    frmdata.bplay = false;
                    // timer1 is started only on this connected path; the else branch stops it.
                    timer1.Enabled = true;
                    timer1.Start();
                }
                else
                {
                    btnLine.ImageIndex = 5;
                    System.Windows.Forms.ToolTip toolTip = tipWaveplay;
                    toolTip.SetToolTip(btnLine, larm);
                    giNowsend1 = 0;
                    sdArrayList1.Clear();
                    giSum = 0;
                    giNowsend = 0;

                    gcMonitorOn = "false";
                    timer1.Stop();
                    timer1.Enabled = false;
                    jktimer.Enabled = false;
                    noline();
                    // For MODEM the port is not closed here; a dial in progress keeps its serial
                    // line, and a hung-up live link was already closed above.
                    if (!gcLineType.Equals("MODEM"))
                    {
                        giSent = 0;
                        giTimes = 0;

                        if (sdArray != null)
                        {
                            giNowsend = sdArray.Length / 4;
                        }
                        else giNowsend = 0;
                        
                        closeport1();
                        txtStaus.Text = frmdata.menulanguage.getText("txtStausText2");
                    }
                    frmdata.saverecdata();
                    frmdata.savealmrecdata();
                    frmdata.savedatarecdata();
                }
            }
            else
            {
                giSent = 0;
                giTimes = 0;
                timer1.Stop();
                timer1.Enabled = false;
                alarmTimer.Start();
                btnLine.ImageIndex = 5;
                tipWaveplay.SetToolTip(btnLine, larm);

                gcMonitorOn = "false";
                jktimer.Enabled = false;
                noline();
                txtStaus.Text = frmdata.menulanguage.getText("txtStausText4");
            }

            this.Refresh();
        }


        /// <summary>
        /// Redial step for a modem that is dialing but not linked. It runs only when playback is
        /// off, the port is available, the line is MODEM and idailnumber is above 0, and it
        /// decrements idailnumber once per call. It repeats the originate and dial writes of
        /// btnLine_Click, but uses a wait value of 30 instead of 20 for host:port numbers.
        /// </summary>
        private void btnLineClick()
        {
            byte[] cr = { 13 };
            System.Text.Encoding encoder = System.Text.Encoding.ASCII;
            string gcOrigin = gcOriginate;
            string gcNmberNoPreHang = gcPreDial + gcPhoneNumber + gcSufDial;

            byte[] originBuf = encoder.GetBytes(gcOrigin);
            byte[] dialBuf = encoder.GetBytes(gcNmberNoPreHang);

            if (
                Module1.bplay != true
                && IsPortAvailable()
                && gcLineType.Equals("MODEM")
                )
            {
                if (!serialport1.IsOpen)
                {
                    serialport1.Open();
                }
                if ((Module1.bline != true)
                    && Module1.bdail == true
                    && idailnumber > 0)
                {
                    txtStaus.Text = frmdata.menulanguage.getText("txtStausText3");
                    gcModemrece = string.Empty;

                    // For a host:port number, the modem is hung up before it is asked to dial
                    // again.
                    if (gcPhoneNumber.IndexOf(".") > 0
                        && gcPhoneNumber.IndexOf(":") > 6)
                    {
                        System.Threading.Thread.Sleep(1000);
                        serialport1.Write(gcPreHangup);
                        System.Threading.Thread.Sleep(1000);
                        serialport1.Write(gcSufHangup);
                        serialport1.Write(cr, 0, cr.Length);
                    }

                    if (gcOrigin.Length > 0)
                    {
                        serialport1.Write(originBuf, 0, originBuf.Length);
                        serialport1.Write(cr, 0, cr.Length);
                        System.Threading.Thread.Sleep(1000);
                    }

                    Module1.imodemwait = 120;

                    if (gcNmberNoPreHang.Length > 0)
                    {
                        if (gcPhoneNumber.IndexOf(".") > 0
                            && gcPhoneNumber.IndexOf(":") > 6)
                        {
                            serialport1.Write(dialBuf, 0, dialBuf.Length);
                            serialport1.Write(cr, 0, cr.Length);
                            System.Threading.Thread.Sleep(1000);
                            Module1.imodemwait = 30;
                        }
                        else
                        {
                            serialport1.Write(dialBuf, 0, dialBuf.Length);
                            serialport1.Write(cr, 0, cr.Length);
                        }
                    }

                    idailnumber = idailnumber - 1;
                }
            }
        }

        /// <summary>
        /// Turns monitoring off before any link change. When frmdata.gbPreSet is set, it also
        /// queues one frame through setsendarray1 with fixed arguments.
        /// </summary>
        private void preBroadcast()
        {
            gcMonitorOn = "false";
            jktimer.Enabled = false;

            if (frmdata.gbPreSet)
            {
                setsendarray1("00", "10", "2000", "01", "1200", 222);
            }

        }

        /// <summary>
        /// Passes the controller type and language to frmsetparam and reinitialises it. frmsetparam
        /// must not be null when this is called.
        /// </summary>
        private void inifrmsetparam()
        {
            frmsetparam.controller_type = cType;
            frmsetparam.cLanguage = cLanguage;
            frmsetparam.initfrmSetParam();
        }

        /// <summary>
        /// Shows the parameter form modally. When frmdata holds no meter or item names, frmsetparam
        /// is kept as an owned, borderless window over pnlDl0. Before the dialog it is detached and
        /// given window controls. When the dialog returns, it is owned and shown in place again.
        /// frmsetparam must exist before ShowDialog.
        /// </summary>
        private void btnSet_Click(object sender, System.EventArgs e)
        {
            txtStaus.Text = frmdata.menulanguage.getText("txtStausText14");
            // The parameter form is rebuilt only when badrchanged is set, and the flag is cleared
            // once the dialog closes.
            if (badrchanged)
            { inifrmsetparam(); }
            if (frmdata.aceMeterName.Count < 1 && frmdata.aceItemName.Count < 1)
            {
                if (frmsetparam != null && this.Equals(frmsetparam.Owner))
                {
                    this.RemoveOwnedForm(frmsetparam);
                    frmsetparam.MinimizeBox = true;
                    frmsetparam.MaximizeBox = true;
                    frmsetparam.ControlBox = true;
                    frmsetparam.ShowInTaskbar = true;
                    frmsetparam.btnClose.Enabled = true;

                    Point ptText2 = new Point(this.pnlDl0.Location.X, this.pnlDl0.Location.Y);
                    // Owned-form Location is in screen coordinates, so pnlDl0's client position is
                    // converted with PointToScreen.
                    Point ptScreen = this.PointToScreen(ptText2);
                    frmsetparam.Location = ptScreen;
                    frmsetparam.Width = this.pnlDl0.Width - this.panel5.Width;
                    frmsetparam.Height = this.pnlDl0.Height + this.pnlMeter.Height + 5;
                    if (frmsetparam.Visible == true)
                    {
                        // ShowDialog throws if the form is already visible, so the embedded form
                        // is hidden first.
                        frmsetparam.Hide();
                    }
                }
            }
            frmsetparam.ShowDialog();
            badrchanged = false;
            if (frmdata.aceMeterName.Count < 1 && frmdata.aceItemName.Count < 1)
            {
                // Owning the form again keeps it above this form; with no caption, controls or
                // taskbar entry, it sits over pnlDl0 at that panel's size.
                this.AddOwnedForm(frmsetparam);
                frmsetparam.MinimizeBox = false;
                frmsetparam.MaximizeBox = false;
                frmsetparam.ControlBox = false;
                frmsetparam.ShowInTaskbar = false;
                frmsetparam.btnClose.Enabled = false;
                frmsetparam.Text = "";
                frmsetparam.WindowState = FormWindowState.Normal;

                Point ptText2 = new Point(this.pnlDl0.Location.X, this.pnlDl0.Location.Y);
                Point ptScreen = this.PointToScreen(ptText2);
                frmsetparam.Location = ptScreen;
                frmsetparam.Width = this.pnlDl0.Width;
                frmsetparam.Height = this.pnlDl0.Height;
                frmsetparam.Show();
            }
        }

        private void btnAdj_Click(object sender, System.EventArgs e)
        {
            txtStaus.Text = frmdata.menulanguage.getText("txtStausText16");
            // A new calibration form is created on each click and receives the controller type,
            // frmdata and language before setfrmadjust fills it.
            frmSetCalib frmadjust1 = new frmSetCalib();
            frmadjust = frmadjust1;
            frmadjust1.controller_type = cType;
            frmadjust.frmdata = frmdata;
            frmadjust.cLanguage = cLanguage;
            setfrmadjust();
            frmadjust.ShowDialog();
        }

        private void btnAdr_Click(object sender, System.EventArgs e)
        {
            frmPwd u_frmPwd = new frmPwd();
            u_frmPwd.frmdata = frmdata;
            u_frmPwd.ShowDialog(this);
            // Only a confirmed password shows pnlAdr. An embedded frmsetparam owned by this form
            // is hidden first.
            if (u_frmPwd.DialogResult == DialogResult.OK)
            {
                getpnlvisible();
                if (frmsetparam != null)
                {
                    if (frmsetparam.Visible && this.Equals(frmsetparam.Owner))
                    {
                        frmsetparam.Hide();
                    }
                }
                pnlAdr.Visible = true;
                txtStaus.Text = frmdata.menulanguage.getText("txtStausText17");
            }
            else
            {
                txtStaus.Text = frmdata.menulanguage.getText("txtStausText18");
            }
        }

        private void btnRead_Click(object sender, System.EventArgs e)
        {
            // readsetall is called with 1 and the status text is set right after the call returns.
            readsetall(1);
            txtStaus.Text = frmdata.menulanguage.getText("txtStausText19");
        }

        private void btnWri_Click(object sender, System.EventArgs e)
        {
            frmCanshuPsw frmorder = new frmCanshuPsw();
            frmorder.frmdata = frmdata;
            frmorder.ShowDialog(this);
            // Writing happens only after an OK result. A No result shows the password message, and
            // any other result does nothing.
            if (frmorder.DialogResult != DialogResult.OK)
            {
                ///出现提示，不正确使用密码. 
                if (frmorder.DialogResult == DialogResult.No)
                {
                    txtStaus.Text = frmdata.menulanguage.getText("txtStausText21");
                }
            }
            else
            {
                setall_write();
                txtStaus.Text = frmdata.menulanguage.getText("txtStausText20");
            }
        }

        private void btnSave_Click(object sender, System.EventArgs e)
        {
            // The file dialog offers hsn, xml and all-files filters, with "hsn" as the extension
            // argument.
            frmdata.savevalue("hsn",
                "hsn file (*.hsn)|*.hsn|xml file (*.xml)|*.xml|All files (*.*)|*.*", 0);
        }

        private void btnLoad_Click(object sender, System.EventArgs e)
        {
            frmdata.loadvalue("hsn",
                "hsn file (*.hsn)|*.hsn|xml file (*.xml)|*.xml|All files (*.*)|*.*", 0);

            // After loading, the monitor, setup, power alarm and adjustment displays are refreshed
            // to show the loaded values.
            monitor_disp();
            setup_disp();
            power_alarm_disp();
            adj_disp();
        }

        private void btnPrn_Click(object sender, System.EventArgs e)
        {
            // Printing needs a live link or playback; otherwise only a status message is shown.
            if (Module1.bline != true && Module1.bplay != true)
            {
                txtStaus.Text = frmdata.menulanguage.getText("txtStausText23");
                return;
            }
            printOut framePdf = new printOut();
            framePdf.frmdata = frmdata;
            framePdf.printclick();
        }
        #endregion
    }
}
