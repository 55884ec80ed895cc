/*
 * Runs the controller's serial and network polling cycle. timer1_Elapsed fires repeatedly and
 * sends one queued request at a time. It then counts ticks while waiting, retries or abandons the
 * request, and advances one of three queues. Meanwhile DataReceviedHandler collects incoming bytes
 * in a ring buffer, checks each candidate frame's CRC, and passes read replies to rece_read_rtu,
 * which stores register values in frmdata.htRead. Module1.rstat is the handshake between the two:
 * it is set to 0 before every send and to 0x88 once a valid reply is found, while isentmode
 * records which queue (0 sdArray, 1 sdArrayList1, 2 sdArrayList2) the outstanding request came
 * from.
 */
namespace elvalia
{
    using System;
    using System.IO;
    using System.IO.Ports;
    using System.Data;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;
    using System.Timers;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using Microsoft.VisualC;
    using Meter;

    public partial class Form1 : Form
    {
        /// <summary>
        /// Advances the polling state machine by one step per tick. giTimes is 0 when no request is
        /// outstanding; otherwise it counts ticks since the last send. giSent counts attempts for
        /// the current entry and is compared with giresend to decide between resending and giving
        /// up. A reply, an error status or a timeout moves the index of the queue named by
        /// isentmode. When a queue runs out, dowithsentover finishes the batch.
        /// </summary>
        private void timer1_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (!this.timer1.Enabled)
                return; // a tick queued before timer1.Stop() (e.g. during the 2 s modem hang-up) would poll again
            try
            {
                // Requests for NET and CLIENT lines are sent elsewhere, so this branch only waits
                // for bNetSentOver and then closes the round. It always returns, so none of the
                // serial logic below runs for these line types.
                if (this.gcLineType.Equals("NET") || this.gcLineType.Equals("CLIENT"))
                {
                    if (this.bNetSentOver)
                    {
                        if (this.gcReadType.Equals("ReadMonitorBtn"))
                        {
                            // For ReadMonitorBtn, ibtndelay counts ticks while bNetSentOver stays
                            // true. Starting from 0, the count reaches 51 on the 51st tick and the
                            // switch happens on the 52nd. The switch turns the read into a plain
                            // Monitor read and sends it through sendtonetNoC.
                            int num20 = this.ibtndelay;
                            if (num20 > 50)
                            {
                                this.gcReadType = "Monitor";
                                this.ibtndelay = 0;
                                this.alSendData.Clear(); // else the command write is sent again
                                this.getjkadr();
                                this.sendtonetNoC();
                            }
                            else
                            {
                                num20++;
                                this.ibtndelay = num20;
                            }
                        }
                        else
                        {
                            this.bNetSentOver = false; // once per round, not on every 10 ms tick
                            this.txtStaus.Text = frmdata.menulanguage.getText("txtStausText35");
                            // The reply is handled according to gcReadType. The final else branch
                            // refreshes every display and forces gcReadType back to Monitor, so
                            // later rounds are ordinary monitor reads.
                            if (this.gcReadType.Equals("ReadDataRecPointer"))
                            {
                                frmData data = this.frmdata;
                                int num22 = data.giDataRecPointerAdr;
                                if (num22 >= 0)
                                {
                                    this.frmdata.giDataRecPointer = Convert.ToInt32(data.readforaddress(num22, 1));
                                }
                                else
                                {
                                    data.giDataRecPointer = -1;
                                }
                            }
                            else if (this.gcReadType.Equals("ReadAlmRec"))
                            {
                                this.frmdata.savealmrecdata();
                            }
                            else if (this.gcReadType.Equals("ReadDataRec"))
                            {
                                this.frmdata.savedatarecdata();
                            }
                            else if (this.gcReadType.Equals("ReadRec"))
                            {
                                this.frmdata.savealmrecdata();
                                this.frmdata.savedatarecdata();
                            }
                            else
                            {
                                this.getdata();
                                this.gcReadType = "Monitor";
                                this.monitor_disp();
                                this.setup_disp();
                                this.power_alarm_disp();
                                this.adj_disp();
                            }
                            // Record saving and the restart of the monitor timer happen for every
                            // read type, before timer1 is stopped.
                            if (Module1.brec)
                            {
                                this.recdatasave();
                            }
                            if (this.gcMonitorOn.Equals("true"))
                            {
                                this.jktimer.Start();
                            }
                            // The round is over. Polling resumes only when timer1 is started
                            // again.
                            this.timer1.Stop();
                        }
                    }
                    else
                    {
                        this.txtStaus.Text = this.txtStausText;
                    }
                    return;
                }
                if (this.serialport1.IsOpen && (this.serialport1.BytesToRead > 0))
                    this.DataReceviedHandler(this.serialport1, null); // Mono never raises DataReceived
                // This is a local snapshot of the tick counter, and the branches below compare
                // against it. A value of 0 selects the send branch; any other value means a
                // request is outstanding and a reply, error status or timeout is checked.
                int giTimes = this.giTimes;
                // Nothing is outstanding, so the next request is chosen. The queues are tried in
                // this order: sdArrayList1 first, then sdArray while bJk is set, then an alarm
                // poll from sdArrayList2.
                if (giTimes == 0)
                {
                    this.gisentwait = 0;
                    if (this.giNowsend1 < Form1.sdArrayList1.Count)
                    {
                        int giSent = this.giSent;
                        // A giSent of 0 means this is the first attempt for the entry, so the
                        // receive ring buffer starts over. On a resend the pointers are kept, so
                        // bytes of a late reply already buffered can still complete a frame.
                        if (giSent == 0)
                        {
                            this.receive1_point_start = 0;
                            this.receive1_point_now = 0;
                        }
                        // Setting giTimes to 1 starts the wait count. Clearing rstat means only a
                        // reply that arrives after this send can end the wait as a success.
                        this.giTimes = 1;
                        this.giSent = giSent + 1;
                        Module1.rstat = 0;
                        string[] strArray2 = (string[]) Form1.sdArrayList1[this.giNowsend1];
                        // An entry must hold six strings with the first four set. Element 5 is a
                        // numeric code compared below. If an entry fails this check it is not
                        // sent, but giTimes and giSent have already been advanced, so it goes
                        // through the same wait, retry and give-up path as an unanswered request.
                        if (((strArray2.Length == 6) && (strArray2[0] != null)) && ((strArray2[1] != null) && ((strArray2[2] != null) && (strArray2[3] != null))))
                        {
                            if ((this.gcSetType.Length > 0) && (Convert.ToInt32(strArray2[5]) == 230))
                            {
                                this.gcSetType = "";
                                frmMessageBox box2 = new frmMessageBox();
                                box2.label1.Text = frmdata.menulanguage.getText("txtStausText35");
                                box2.ShowDialog();
                            }
                            this.isentmode = 1;
                            this.senddata(strArray2[0], strArray2[1], strArray2[2], strArray2[3], strArray2[4]);
                            // When C:\jamskin exists, the status shows detailed progress. For
                            // example, address "1A" at entry 3 of 10 reads ">>>. 001A (3/10)".
                            if (File.Exists(@"C:\jamskin"))
                            {
                                string str11 = ">>>. " + this.gcAddress.PadLeft(4, '0') + " (" + Convert.ToString(this.giNowsend1);
                                this.txtStaus.Text = str11 + "/" + Convert.ToString(Form1.sdArrayList1.Count) + ")";
                            }
                            else if (Convert.ToInt32(strArray2[5]) != 0xde)
                            {
                                string str3 = this.cstatstxt + "!";
                                this.cstatstxt = str3;
                                if (str3.Length > 0x19)
                                {
                                    this.cstatstxt = "!";
                                }
                                this.txtStaus.Text = this.cstatstxt;
                            }
                        }
                        // On a modem line, more than 10 abandoned requests with idailnumber above
                        // 0 switch back to dialing. bdail true and bline false make
                        // DataReceviedHandler treat incoming bytes as modem text again.
                        // btnLineClick is called only when the number has a '.' after its first
                        // character and a ':' beyond index 6.
                        if ((this.gcLineType.Equals("MODEM") && (this.irecfailenumber > 10)) && (this.idailnumber > 0))
                        {
                            this.alarmTimer.Start();
                            this.giSent = 0;
                            this.giTimes = 0;
                            Module1.bdail = true;
                            Module1.bline = false;
                            Module1.imodemwait = 0;
                            this.alarmTimer.Start();
                            if ((this.gcPhoneNumber.IndexOf(".") > 0) && (this.gcPhoneNumber.IndexOf(":") > 6))
                            {
                                this.btnLineClick();
                            }
                        }
                        // The same threshold of 10 ends the batch on any line type.
                        // irecfailenumber is not cleared here, so each later entry hits this check
                        // again until one of the resets elsewhere clears it.
                        if (this.irecfailenumber > 10)
                        {
                            this.giSent = 0;
                            this.giTimes = 0;
                            this.alarmTimer.Start();
                            this.txtStaus.Text = frmdata.menulanguage.getText("txtStausText50");
                            this.dowithsentover();
                        }
                    }
                    else if (this.bJk)
                    {
                        // sdArray is two-dimensional, and Length counts every element, so Length /
                        // 4 is the row count for four columns. For example, 10 rows of 4 give
                        // Length 40 and 10 rows. The index must stay below both giSum and that row
                        // count.
                        string[,] strArray4 = this.sdArray;
                        if (strArray4 != null)
                        {
                            if ((this.giSum > this.giNowsend) && (this.giNowsend < (strArray4.Length / 4)))
                            {
                                int num12 = this.giSent;
                                if (num12 == 0)
                                {
                                    this.receive1_point_start = 0;
                                    this.receive1_point_now = 0;
                                }
                                this.giTimes = 1;
                                this.giSent = num12 + 1;
                                Module1.rstat = 0;
                                // A row whose column 1 is null is not sent, but its counters were
                                // already advanced, so it times out like an unanswered request.
                                if (this.sdArray.GetValue(this.giNowsend, 1) != null)
                                {
                                    this.isentmode = 0;
                                    this.senddata(this.cID, Convert.ToString(this.sdArray.GetValue(this.giNowsend, 0)), Convert.ToString(this.sdArray.GetValue(this.giNowsend, 1)), Convert.ToString(this.sdArray.GetValue(this.giNowsend, 2)), Convert.ToString(this.sdArray.GetValue(this.giNowsend, 3)));
                                    if (File.Exists(@"C:\jamskin"))
                                    {
                                        string str9 = ">>>. " + this.gcAddress.PadLeft(4, '0') + " (" + Convert.ToString(this.giNowsend);
                                        this.txtStaus.Text = str9 + "/" + Convert.ToString(this.giSum) + ")";
                                    }
                                    else
                                    {
                                        string text = this.cstatstxt + ">";
                                        this.cstatstxt = text;
                                        if (text.Length > 0x19)
                                        {
                                            this.cstatstxt = ">";
                                        }
                                        this.txtStaus.Text = this.cstatstxt;
                                    }
                                }
                                // Here the failure threshold is sdArray.Length - 1, the total
                                // element count minus one. For a 10 by 4 array that means more
                                // than 39 abandoned requests.
                                if ((this.gcLineType.Equals("MODEM") && (this.irecfailenumber > (this.sdArray.Length - 1))) && (this.idailnumber > 0))
                                {
                                    this.alarmTimer.Start();
                                    this.giSent = 0;
                                    this.giTimes = 0;
                                    Module1.bdail = true;
                                    Module1.bline = false;
                                    Module1.imodemwait = 0;
                                    this.alarmTimer.Start();
                                    if ((this.gcPhoneNumber.IndexOf(".") > 0) && (this.gcPhoneNumber.IndexOf(":") > 6))
                                    {
                                        this.btnLineClick();
                                    }
                                }
                                if (this.irecfailenumber > (this.sdArray.Length - 1))
                                {
                                    this.giSent = 0;
                                    this.giTimes = 0;
                                    this.alarmTimer.Start();
                                    this.txtStaus.Text = frmdata.menulanguage.getText("txtStausText50");
                                    this.dowithsentover();
                                }
                            }
                            else
                            {
                                // The queue is exhausted or giSum has been reached. Counters are
                                // reset, bJk is cleared so later idle ticks fall through to alarm
                                // polling, and setting dtalm to now restarts the alarm interval.
                                this.giSent = 0;
                                this.giTimes = 0;
                                this.giSum = 0;
                                this.giNowsend = 0;
                                if (!Module1.bline)
                                {
                                    this.txtStaus.Text = frmdata.menulanguage.getText("txtStausText2");
                                }
                                this.bJk = false;
                                functions.dtalm = DateTime.Now;
                                this.dowithsentover();
                            }
                        }
                    }
                    else if (this.gcMonitorCOMAlarmOn.Equals("true"))
                    {
                        // An alarm item is sent when bAlm says the current sweep still has items,
                        // or when gdMonitorCOMAlarmTime milliseconds have passed since dtalm. For
                        // example, with 5000 a new sweep starts at most every 5 s, and its later
                        // items follow on the next idle ticks.
                        if (this.bAlm || (DateTime.Now.Subtract(functions.dtalm).TotalMilliseconds > ((double) this.gdMonitorCOMAlarmTime)))
                        {
                            functions.dtalm = DateTime.Now;
                            this.bAlm = false;
                            int num18 = this.giNowsend2;
                            if (num18 < Form1.sdArrayList2.Count)
                            {
                                string[] strArray3 = (string[]) Form1.sdArrayList2[num18];
                                if (((strArray3.Length == 6) && (strArray3[0] != null)) && ((strArray3[1] != null) && ((strArray3[2] != null) && (strArray3[3] != null))))
                                {
                                    this.isentmode = 2;
                                    Module1.rstat = 0;
                                    this.giTimes = 1;
                                    // Starting giSent at giresend allows a single attempt: on
                                    // timeout, giSent is already at the limit, so the item is
                                    // abandoned at once instead of being resent.
                                    this.giSent = this.giresend;
                                    this.receive1_point_start = 0;
                                    this.receive1_point_now = 0;
                                    this.senddata(strArray3[0], strArray3[1], strArray3[2], strArray3[3], strArray3[4]);
                                    string str5 = this.cstatstxt + ".";
                                    this.cstatstxt = str5;
                                    if (str5.Length > 0x19)
                                    {
                                        this.cstatstxt = ".";
                                    }
                                    this.txtStaus.Text = this.cstatstxt;
                                }
                            }
                        }
                    }
                }
                else if (Module1.rstat == 0x88)
                {
                    this.giSent = 0;
                    this.giTimes = 0;
                    int isentmode = this.isentmode;
                    if (isentmode == 0)
                    {
                        // Mode 0 moves to the next sdArray row. Reaching giSum ends the bJk batch,
                        // and alarm data is reloaded only when functions.balmchanged reports a
                        // change.
                        int num14 = this.giNowsend + 1;
                        this.giNowsend = num14;
                        if (this.giSum <= num14)
                        {
                            this.giSum = 0;
                            this.dowithsentover();
                            this.txtStaus.Text = frmdata.menulanguage.getText("txtStausText35");
                            if (functions.balmchanged())
                            {
                                functions.getalmdata();
                            }
                            this.bJk = false;
                            functions.dtalm = DateTime.Now;
                        }
                    }
                    else if (isentmode == 1)
                    {
                        // dopertemptask reads the current entry, so it must run before the index
                        // is incremented. The bound check keeps that read inside the list.
                        if (this.giNowsend1 < Form1.sdArrayList1.Count)
                        {
                            this.dopertemptask();
                        }
                        this.giNowsend1++;
                        if (this.giNowsend1 >= Form1.sdArrayList1.Count)
                        {
                            // At the end of the list it is cleared and the index reset, so the
                            // next batch starts at entry 0.
                            this.giNowsend1 = 0;
                            Form1.sdArrayList1.Clear();
                            this.dowithsentover();
                            this.txtStaus.Text = frmdata.menulanguage.getText("txtStausText35");
                            string str6 = this.gcSetType;
                            if (str6.Length > 0)
                            {
                                frmMessageBox box = new frmMessageBox();
                                box.label1.Text = frmdata.menulanguage.getText("txtStausText35");
                                box.ShowDialog();
                                this.gcSetType = "";
                            }
                        }
                    }
                    else if (isentmode == 2)
                    {
                        // Mode 2 moves through the alarm list. At the end of a sweep the displays
                        // are refreshed only if the alarm data changed. Before the end, bAlm stays
                        // true, so the next idle tick sends the following item without waiting for
                        // the interval.
                        this.giNowsend2++;
                        if (this.giNowsend2 >= Form1.sdArrayList2.Count)
                        {
                            this.bAlm = false;
                            if (functions.balmchanged())
                            {
                                functions.getalmdata();
                                this.getdata();
                                this.monitor_disp();
                                if (Module1.brec)
                                {
                                    this.recdatasave();
                                }
                            }
                            this.giNowsend2 = 0;
                            functions.dtalm = DateTime.Now;
                        }
                        else
                        {
                            this.bAlm = true;
                        }
                    }
                    // afterSentOnedata runs after the counters have moved, so it can cut a
                    // date-limited record read short. Setting bline marks the link as answering.
                    this.afterSentOnedata();
                    Module1.bline = true;
                }
                else if ((Module1.rstat == 0x40) || (Module1.rstat == 4))
                {
                    this.giTimes = 0;
                    if (this.giSent >= this.giresend)
                    {
                        int num9 = this.isentmode;
                        if (num9 == 0)
                        {
                            int num3 = this.giNowsend + 1;
                            this.giNowsend = num3;
                            if (this.giSum <= num3)
                            {
                                this.txtStaus.Text = frmdata.menulanguage.getText("txtStausText36");
                                this.dowithsentover();
                                this.giSum = 0;
                                this.bJk = false;
                                functions.dtalm = DateTime.Now;
                            }
                        }
                        else if (num9 == 1)
                        {
                            // A preset running at address "2000" restarts sdArrayList1 from its
                            // first entry and clears the failure count. The list is kept, so it
                            // repeats instead of ending.
                            if (this.frmdata.gbPreSet && this.gcAddress.Equals("2000"))
                            {
                                this.giNowsend1 = 0;
                                this.irecfailenumber = 0;
                                this.txtStaus.Text = frmdata.menulanguage.getText("txtStausText36");
                            }
                            else
                            {
                                this.giNowsend1++;
                                if (this.giNowsend1 >= Form1.sdArrayList1.Count)
                                {
                                    this.txtStaus.Text = frmdata.menulanguage.getText("txtStausText36");
                                    this.dowithsentover();
                                    this.giNowsend1 = 0;
                                    Form1.sdArrayList1.Clear();
                                }
                            }
                        }
                        else if (num9 == 2)
                        {
                            this.giNowsend2++;
                            if (this.giNowsend2 >= Form1.sdArrayList2.Count)
                            {
                                functions.dtalm = DateTime.Now;
                                this.bAlm = false;
                                this.giNowsend2 = 0;
                            }
                        }
                        // Resetting giSent makes the next entry start at attempt 0, which also
                        // resets the receive buffer when it is sent.
                        this.giSent = 0;
                    }
                }
                else if (giTimes < this.giwait)
                {
                    this.giTimes = giTimes + 1;
                }
                else
                {
                    // Timeout. With attempts remaining, only giTimes is cleared, so the next tick
                    // resends the same entry. With giresend = 3, the third timeout finds giSent at
                    // 3 and abandons the entry.
                    this.giTimes = 0;
                    int num11 = this.giSent;
                    if (num11 < this.giresend)
                    {
                        if ((num11 > 1) && (this.frmdata.gbPreSet && this.gcAddress.Equals("2000")))
                        {
                            this.txtStaus.Text = "x";
                        }
                    }
                    else
                    {
                        // irecfailenumber counts abandoned requests and feeds the thresholds in
                        // the send branch. It is cleared in the preset paths, at the end of an
                        // alarm sweep and in online().
                        this.irecfailenumber++;
                        int num16 = this.isentmode;
                        if (num16 == 0)
                        {
                            int num15 = this.giNowsend + 1;
                            this.giNowsend = num15;
                            if (this.giSum <= num15)
                            {
                                this.txtStaus.Text = frmdata.menulanguage.getText("txtStausText34");
                                // When the last sdArray row fails, the port is closed before the
                                // batch is finished.
                                this.closeport1();
                                this.dowithsentover();
                                this.giSum = 0;
                                this.bJk = false;
                                functions.dtalm = DateTime.Now;
                            }
                            else
                            {
                                string str4 = this.cstatstxt + "x";
                                this.cstatstxt = str4;
                                if (str4.Length > 0x19)
                                {
                                    this.cstatstxt = "x";
                                }
                                this.txtStaus.Text = this.cstatstxt;
                            }
                        }
                        else if (num16 == 1)
                        {
                            // The preset at address "2000" restarts its list here too, just as it
                            // does after an error status.
                            if (this.frmdata.gbPreSet && this.gcAddress.Equals("2000"))
                            {
                                this.giNowsend1 = 0;
                                this.irecfailenumber = 0;
                                this.txtStaus.Text = frmdata.menulanguage.getText("txtStausText34");
                            }
                            else
                            {
                                this.giNowsend1++;
                                if (this.giNowsend1 >= Form1.sdArrayList1.Count)
                                {
                                    this.txtStaus.Text = frmdata.menulanguage.getText("txtStausText34");
                                    this.closeport1();
                                    this.dowithsentover();
                                    this.giNowsend1 = 0;
                                    Form1.sdArrayList1.Clear();
                                }
                                else
                                {
                                    string str4 = this.cstatstxt + "x";
                                    this.cstatstxt = str4;
                                    if (str4.Length > 0x19)
                                    {
                                        this.cstatstxt = "x";
                                    }
                                    this.txtStaus.Text = this.cstatstxt;
                                }
                            }
                        }
                        else if (num16 == 2)
                        {
                            // An alarm sweep that ends on a failure also clears irecfailenumber,
                            // so alarm polling alone does not build up toward the redial
                            // threshold.
                            this.giNowsend2++;
                            if (this.giNowsend2 >= Form1.sdArrayList2.Count)
                            {
                                functions.dtalm = DateTime.Now;
                                this.bAlm = false;
                                this.giNowsend2 = 0;
                                this.irecfailenumber = 0;
                            }
                            string str3 = this.cstatstxt + "x";
                            this.cstatstxt = str3;
                            if (str3.Length > 0x19)
                            {
                                this.cstatstxt = "x";
                            }
                            this.txtStaus.Text = this.cstatstxt;
                        }
                        this.giSent = 0;
                    }
                }
            }
            catch (Exception exception1)
            {
                // Any exception is shown and the tick ends. The counters keep their current
                // values, so the next tick continues from that state.
                Exception exc = exception1;
                dispexception(exc);
            }
        }

        /// <summary>
        /// After a successful reply to a queued entry whose code is 0xd7, shows the completion
        /// message once, provided gcSetType is set. Clearing gcSetType first keeps later entries
        /// from showing it again.
        /// </summary>
        private void dopertemptask()
        {
            string[] array = (string[]) Form1.sdArrayList1[this.giNowsend1];
            if ((((array.Length == 6) && (array[5] != null)) && (Convert.ToInt32(array[5]) == 0xd7)) && (this.gcSetType.Length > 0))
            {
                this.gcSetType = "";
                frmMessageBox box = new frmMessageBox();
                box.label1.Text = frmdata.menulanguage.getText("txtStausText35");
                box.ShowDialog();
            }
        }

        /// <summary>
        /// For ReadDataRec in giReadDataRecMode 2 with a date flag set, jumps the active queue's
        /// index to its end after each success. The next idle tick then finds nothing left: for
        /// mode 0 it takes the finish branch, and for mode 1 it skips sdArrayList1.
        /// </summary>
        private void afterSentOnedata()
        {
            if (this.gcReadType.Equals("ReadDataRec"))
            {
                frmData data = this.frmdata;
                if ((data.giReadDataRecMode == 2) && (data.giReadRecdataDateflag > 0))
                {
                    if (this.isentmode == 0)
                    {
                        this.giNowsend = this.giSum;
                    }
                    else
                    {
                        this.giNowsend1 = Form1.sdArrayList1.Count;
                    }
                }
            }
        }

        /// <summary>
        /// Closes the port after a batch on direct serial lines (any line type other than NET or
        /// MODEM) unless monitoring is on or a single address is being read. On a modem line it
        /// closes only when the phone number has the '.' and ':' pattern also checked before
        /// btnLineClick.
        /// </summary>
        private void sentoverstoptime1()
        {
            if (!this.gcLineType.Equals("NET") && !this.gcLineType.Equals("MODEM"))
            {
                if (!this.gcMonitorOn.Equals("true") && !this.gcReadType.Equals("ReadOneAdr"))
                {
                    this.closeport1();
                }
            }
            else if ((this.gcLineType.Equals("MODEM") && (this.gcPhoneNumber.IndexOf(".") > 0)) && (this.gcPhoneNumber.IndexOf(":") > 6))
            {
                this.closeport1();
            }
        }

        /// <summary>
        /// Finishes a batch: restarts alarmTimer, then refreshes or saves according to gcReadType,
        /// saves the record when recording, clears gcSetType and restarts jktimer if monitoring is
        /// on. An unmatched gcReadType skips the refresh but still gets the steps after it.
        /// </summary>
        private void dowithsentover()
        {
            this.alarmTimer.Start();
            if (this.gcReadType.Equals("Monitor"))
            {
                this.getdata();
                this.monitor_disp();
            }
            else if (this.gcReadType.Equals("Monitor_Alarm"))
            {
                this.getdata();
                this.monitor_disp();
                this.setup_disp();
                this.power_alarm_disp();
                this.adj_disp();
            }
            else if (this.gcReadType.Equals("ReadAlarmAll"))
            {
                this.getdata();
                this.setup_disp();
                this.power_alarm_disp();
            }
            else if (this.gcReadType.Equals("ReadMonitorBtn"))
            {
                // Thread.Sleep blocks the calling thread for 500 ms before readmonitor1 starts the
                // next read.
                this.getdata();
                this.monitor_disp();
                Thread.Sleep(500);
                this.readmonitor1();
            }
            else if (this.gcReadType.Equals("Setup"))
            {
                this.getdata();
                this.setup_disp();
            }
            else if (this.gcReadType.Equals("SetupAdj"))
            {
                this.getdata();
                this.adj_disp();
            }
            else if (this.gcReadType.Equals("ReadOneAdr"))
            {
                this.getdata();
                this.frmdata.breadok = "true";
            }
            else if (this.gcReadType.Equals("test"))
            {
                this.getdata();
                this.testdisp();
            }
            else if (this.gcReadType.Equals("ReadAlmRec"))
            {
                this.frmdata.savealmrecdata();
            }
            else if (this.gcReadType.Equals("ReadDataRec"))
            {
                this.frmdata.savedatarecdata();
            }
            else if (this.gcReadType.Equals("ReadRec"))
            {
                this.frmdata.savealmrecdata();
                this.frmdata.savedatarecdata();
            }
            else if (this.gcReadType.Equals("ReadDataRecPointer"))
            {
                // A negative giDataRecPointerAdr means no pointer address is configured, so the
                // pointer is set to -1 instead of being read.
                frmData data = this.frmdata;
                int giDataRecPointerAdr = data.giDataRecPointerAdr;
                if (giDataRecPointerAdr >= 0)
                {
                    this.frmdata.giDataRecPointer = Convert.ToInt32(data.readforaddress(giDataRecPointerAdr, 1));
                }
                else
                {
                    data.giDataRecPointer = -1;
                }
            }
            if (Module1.brec)
            {
                this.recdatasave();
            }
            this.gcSetType = "";
            if (this.gcMonitorOn.Equals("true"))
            {
                this.jktimer.Start();
            }
        }

        /// <summary>
        /// Handles bytes from serialport1. While dialing, the bytes are treated as modem text.
        /// Otherwise they are appended to the ring buffer breceive1, which is then scanned for a
        /// frame that starts with the device ID and passes the CRC check. Function 0x10 replies are
        /// only acknowledged; function 3 replies are copied to breceive and decoded.
        /// </summary>
        private void DataReceviedHandler(object sender, SerialDataReceivedEventArgs e)
        {
            this.bReceing = true;
            SerialPort port = (SerialPort) sender;
            if (port.IsOpen)
            {
                // Every byte pending at this moment is read in one call. Bytes arriving later are
                // picked up on the next call or tick.
                int bytesToRead = port.BytesToRead;
                byte[] buffer = new byte[bytesToRead];
                port.Read(buffer, 0, buffer.Length);
                if (Module1.bdail && !Module1.bline)
                {
                    string gcModemrece;
                    gcModemrece = new string(Encoding.ASCII.GetChars(buffer));
                    gcModemrece = gcModemrece.ToUpper();
                    this.txtStaus.Text = gcModemrece;
                    // The accumulated modem text is capped near 256 characters: below 0x100 new
                    // text is appended, otherwise it is replaced by the latest chunk.
                    if (this.gcModemrece.Length < 0x100)
                    {
                        this.gcModemrece = this.gcModemrece + gcModemrece;
                    }
                    else
                    {
                        this.gcModemrece = gcModemrece;
                    }
                    if (this.gcModemrece.IndexOf("CONNECT") >= 0)
                    {
                        this.online();
                    }
                }
                else if (bytesToRead > 0)
                {
                    int receive1_point_now;
                    int num4 = 0;
                    // Copies into the ring buffer, wrapping receive1_point_now to 0 when it
                    // reaches the end of breceive1.
                    if (0 < bytesToRead)
                    {
                        do
                        {
                            this.breceive1[this.receive1_point_now] = buffer[num4];
                            receive1_point_now = this.receive1_point_now + 1;
                            this.receive1_point_now = receive1_point_now;
                            if (receive1_point_now >= this.breceive1.Length)
                            {
                                this.receive1_point_now = 0;
                            }
                            num4++;
                        }
                        while (num4 < bytesToRead);
                    }
                    Convert.ToInt32(this.gcAddress, 0x10);
                    // cID is a decimal string, for example "1", and the first byte of a reply must
                    // equal it.
                    byte num6 = Convert.ToByte(this.cID, 10);
                    receive1_point_now = this.receive1_point_now;
                    int receive1_point_start = this.receive1_point_start;
                    if ((receive1_point_now - receive1_point_start) >= 6)
                    {
                        int num2 = receive1_point_start;
                        // Each candidate that does not match moves receive1_point_start forward by
                        // one byte, so later calls do not rescan it. A break for an incomplete
                        // frame leaves the start on that frame, so the next call resumes there.
                        while (num2 < (this.receive1_point_now - 6))
                        {
                            receive1_point_start = this.receive1_point_start;
                            if (this.breceive1[receive1_point_start] == num6)
                            {
                                byte num8 = this.breceive1[receive1_point_start + 1];
                                // A 0x10 reply has a fixed length of 8 bytes: ID, function, two
                                // address bytes, two count bytes and two CRC bytes. At least 8
                                // bytes must be buffered from the start.
                                if (num8 == 0x10)
                                {
                                    if ((this.receive1_point_now - receive1_point_start) <= 7)
                                    {
                                        break;
                                    }
                                    // The CRC starts with both bytes at 0xFF and runs through the
                                    // whole frame, including its own CRC bytes. The frame is
                                    // accepted when both bytes end at zero. A valid 0x10 reply
                                    // only sets rstat; no data is decoded.
                                    byte crcHi = 0xff;
                                    byte crcLo = 0xff;
                                    for (int i = 0; i < 8; i++)
                                    {
                                        byte index = (byte) (this.breceive1[receive1_point_start + i] ^ crcHi);
                                        crcHi = (byte) (frmData.auchCRCHi[index] ^ crcLo);
                                        crcLo = frmData.auchCRCLo[index];
                                    }
                                    if ((crcLo == 0) && (crcHi == 0))
                                    {
                                        Module1.rstat = 0x88;
                                        this.receive1_point_now = 0;
                                        this.receive1_point_start = 0;
                                        break;
                                    }
                                }
                                else if (num8 == 3)
                                {
                                    int num10 = this.breceive1[receive1_point_start + 2];
                                    // A byte count of 0 stands for 256 data bytes when
                                    // giReadBytesLen is 0x100, since one byte cannot hold 256.
                                    if (num10 == 0)
                                    {
                                        int num7;
                                        if (this.giReadBytesLen != 0x100)
                                        {
                                            num7 = num10;
                                        }
                                        else
                                        {
                                            num7 = 0x100;
                                        }
                                        num10 = num7;
                                    }
                                    // The frame length is the ID, function and count bytes, plus
                                    // the data, plus two CRC bytes, i.e. count + 5. For example, a
                                    // count of 4 gives 9 bytes. The frame must also fit in
                                    // breceive.
                                    int num5 = num10 + 5;
                                    if (num5 <= this.breceive.Length)
                                    {
                                        if (this.receive1_point_now < (receive1_point_start + num5))
                                        {
                                            break;
                                        }
                                        byte crcHi = 0xff;
                                        byte crcLo = 0xff;
                                        for (int i = 0; i < num5; i++)
                                        {
                                            // The frame is copied into breceive while the CRC is
                                            // computed, so rece_read_rtu can decode it from offset
                                            // 0.
                                            this.breceive[i] = this.breceive1[receive1_point_start + i];
                                            byte index = (byte) (this.breceive1[receive1_point_start + i] ^ crcHi);
                                            crcHi = (byte) (frmData.auchCRCHi[index] ^ crcLo);
                                            crcLo = frmData.auchCRCLo[index];
                                        }
                                        if ((crcLo == 0) && (crcHi == 0))
                                        {
                                            Module1.rstat = 0x88;
                                            // The ring buffer restarts after a valid frame, so the
                                            // next request's reply is collected from position 0.
                                            this.receive1_point_now = 0;
                                            this.receive1_point_start = 0;
                                            this.rece_read_rtu();
                                            break;
                                        }
                                    }
                                }
                            }
                            this.receive1_point_start++;
                            num2++;
                        }
                    }
                }
                this.bReceing = false;
            }
        }

        /// <summary>
        /// When a file named jamskin exists in the working directory, dumps the pending serial
        /// bytes to the debug window as hex. For example, bytes 0x0A 0x1F give " a 1f". The bytes
        /// are read off the port, so they are no longer available to DataReceviedHandler.
        /// </summary>
        private void dispdebug(int ievent, string crn)
        {
            if (File.Exists("jamskin"))
            {
                int num;
                int length = this.serialport1.BytesToRead;
                if (length > 0)
                {
                    byte[] buffer;
                    int num3 = length;
                    string str = " ++  " + num3.ToString() + ":  ";
                    str = crn + str;
                    buffer = new byte[length];
                    this.serialport1.Read(buffer, 0, buffer.Length);
                    int num2 = 0;
                    if (0 < buffer.Length)
                    {
                        do
                        {
                            str = str + " " + Convert.ToString(buffer[num2], 0x10);
                            num2++;
                        }
                        while (num2 < buffer.Length);
                    }
                    this.frmDebug.textBox2.AppendText(str);
                    this.frmDebug.textBox2.AppendText("\n");
                    num = this.serialport1.BytesToRead;
                }
            }
        }

        /// <summary>
        /// Opens serialport1 if needed and writes "AT\r", then waits 200 ms while pumping messages.
        /// The result only reports whether the port was open; no reply to the command is read. A
        /// port this method opened is closed again, and on an exception the status shows
        /// txtStausText4 and the method returns false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool IsModemAvailable()
        {
            byte[] buffer;
            bool flag = this.serialport1.IsOpen;
            try
            {
                if (!flag)
                {
                    this.serialport1.Open();
                }
                bool flag3 = this.serialport1.IsOpen;
                buffer = Encoding.ASCII.GetBytes("AT\r");
                this.serialport1.Write(buffer, 0, buffer.Length);
                Thread.Sleep(200);
                Application.DoEvents();
                try
                {
                    if (!flag)
                    {
                        this.closeport1();
                    }
                    return flag3;
                }
                catch (Exception exception1)
                {
                    Exception exc = exception1;
                    if (!flag)
                    {
                        this.closeport1();
                    }
                    dispexception(exc);
                    return false;
                }
            }
            catch (Exception exception2)
            {
                Exception exception = exception2;
                this.txtStaus.Text = this.frmdata.menulanguage.getText("txtStausText4");
                if (!flag)
                {
                    this.closeport1();
                }
                dispexception(exception);
                return false;
            }
        }

        /// <summary>
        /// Returns true at once for an open port. Otherwise it tries to open it and closes it again
        /// unless monitoring is on. An open failure is shown and returns false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool IsPortAvailable()
        {
            bool isOpen = this.serialport1.IsOpen;
            if (isOpen)
            {
                return true;
            }
            try
            {
                this.serialport1.Open();
                bool flag = this.serialport1.IsOpen;
                if (!this.gcMonitorOn.Equals("true"))
                {
                    this.closeport1();
                }
                isOpen = flag;
            }
            catch (Exception exception1)
            {
                Exception exc = exception1;
                frmData.dispexception(exc);
                isOpen = false;
            }
            return isOpen;
        }

        /// <summary>
        /// Called once "CONNECT" is seen: clears the dialing and playback flags and the failure
        /// count, marks the line up and enables the control buttons. It then starts a monitor/alarm
        /// read and turns monitoring on.
        /// </summary>
        private void online()
        {
            Module1.bdail = false;
            Module1.bline = true;
            Module1.bplay = false;
            this.frmdata.bplay = false;
            this.irecfailenumber = 0;
            this.frmdata.menulanguage.getText("TEXT_SetToolTip_btnLine1");
            string text = this.frmdata.menulanguage.getText("TEXT_SetToolTip_btnLine2");
            // Image index 4 and the TEXT_SetToolTip_btnLine2 tooltip mark the line button as
            // connected.
            this.btnLine.ImageIndex = 4;
            this.tipWaveplay.SetToolTip(this.btnLine, text);
            this.btnCont.Enabled = Module1.bline;
            this.btnAuto.Enabled = Module1.bline;
            this.btnMan.Enabled = Module1.bline;
            this.btnTest.Enabled = Module1.bline;
            this.btnStop.Enabled = Module1.bline;
            this.btnStart.Enabled = Module1.bline;
            this.btnMute.Enabled = Module1.bline;
            this.readmonitor_alarm();
            this.Refresh();
            this.gcMonitorOn = "true";
            // Setting Enabled and then calling Stop leaves jktimer stopped.
            this.jktimer.Enabled = true;
            this.jktimer.Stop();
        }

        /// <summary>
        /// Decodes a CRC-checked function 3 frame in breceive. gcAddress, parsed as hex, is the
        /// first register requested and decides where the data goes: the alarm-record pointer,
        /// alarm records, data records, or plain register values in frmdata.htRead. rstat is set to
        /// 0x88 at the end.
        /// </summary>
        private void rece_read_rtu()
        {
            string str = Convert.ToString(this.breceive[0]);
            this.frmdata.gcID = str;
            string function = Convert.ToString(this.breceive[1]);
            int address = -1;
            try
            {
                // If gcAddress is not valid hex, address stays -1 and no data is stored.
                address = Convert.ToInt32(this.gcAddress, 0x10);
            }
            catch (Exception exception)
            {
                frmData.showdebug("Form1 rece_read_rtu:" + exception.Message);
                address = -1;
            }
            int length = this.breceive[2];
            if (length == 0)
            {
                int num;
                if (this.giReadBytesLen != 0x100)
                {
                    num = length;
                }
                else
                {
                    num = 0x100;
                }
                length = num;
            }
            if (function.Equals("3") && (address >= 0))
            {
                frmData data = this.frmdata;
                int giAlmRecPointerAdr = data.giAlmRecPointerAdr;
                // The alarm-record pointer is the first register read big-endian. For example,
                // bytes 01 2C give 300. This check is independent of the range checks that follow.
                if ((address == giAlmRecPointerAdr) && (giAlmRecPointerAdr >= 0))
                {
                    this.frmdata.giAlmRecPointer = (this.breceive[3] << 8) + this.breceive[4];
                }
                data = this.frmdata;
                if ((address >= data.giAlmRecAdrStart) && (address <= data.giAlmRecAdrEnd))
                {
                    // ialmrecno is incremented for each alarm-record frame, and the new value is
                    // passed along.
                    int recno = this.ialmrecno + 1;
                    this.ialmrecno = recno;
                    data.readAlmRecdata(this.breceive, 0, recno);
                }
                else if ((address >= data.giDataRecAdrStart) && (address <= data.giDataRecAdrEnd))
                {
                    data.readDataRecdata(this.breceive, 0);
                }
                else
                {
                    // Registers are stored two bytes each, big-endian, starting at byte 3, and
                    // keyed by the decimal register number. For example, gcAddress "0100" with
                    // data 00 2A 01 00 sets htRead["256"] = "42" and htRead["257"] = "256".
                    bool changed = false;
                    int count = length / 2;
                    int index = 4;
                    for (int i = 0; i < count; i++)
                    {
                        string value = Convert.ToString((this.breceive[index - 1] * 0x100) + this.breceive[index]);
                        string key = (i + address).ToString();
                        if (this.frmdata.htRead.Contains(key))
                        {
                            if (!this.frmdata.htRead[key].Equals(value))
                            {
                                this.frmdata.htRead[key] = value;
                                changed = true;
                            }
                        }
                        else
                        {
                            this.frmdata.htRead[key] = value;
                            changed = true;
                        }
                        index += 2;
                    }
                    // A record is saved only when at least one stored value is new or different.
                    if (Module1.brec && changed)
                    {
                        this.frmdata.recdatasave(this.gcAddress, this.breceive);
                    }
                }
            }
            Module1.rstat = 0x88;
        }

        /// <summary>
        /// Decodes a reply held as ASCII text in breceive. Characters 3-4 give the function and
        /// characters 5-8 the key, and two hex characters at 9-10 give the data length. The data
        /// characters are stored unconverted in htRead under those four characters.
        /// </summary>
        private void rece_read_asc()
        {
            ASCIIEncoding encoding = new ASCIIEncoding();
            char[] numArray2 = new char[2];
            encoding.GetChars(this.breceive, 3, 2, numArray2, 0);
            string str2 = new string(numArray2);
            char[] numArray3 = new char[4];
            encoding.GetChars(this.breceive, 5, 4, numArray3, 0);
            string temp = new string(numArray3);
            // Hex digits are converted by subtracting '0', and then 7 more for 'A' to 'F'. For
            // example, "1A" gives 1 * 16 + 10 = 26, which means 52 data characters from offset 11.
            int num = this.breceive[9] - 0x30;
            if (num > 9)
            {
                num -= 7;
            }
            num *= 0x10;
            int num2 = this.breceive[10] - 0x30;
            if (num2 > 9)
            {
                num2 -= 7;
            }
            int num3 = num2 + num;
            if (str2.Equals("03") && (temp.Length > 1) && (num3 >= 0) && ((11 + (num3 * 2)) <= this.breceive.Length))
            {
                int num4 = num3 * 2;
                char[] numArray4 = new char[num4];
                encoding.GetChars(this.breceive, 11, num4, numArray4, 0);
                string data = new string(numArray4);
                this.frmdata.htRead[temp] = data;
            }
            Module1.rstat = 0x88;
        }

        /// <summary>
        /// Writes WriteBytes to serialport1 and opens the port first if it is closed. It returns
        /// true once the write succeeds. Any exception is shown, and all failures end at the
        /// txtStausText4 status and a false result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool comwrite(byte[] WriteBytes)
        {
            if (this.serialport1.IsOpen)
            {
                try
                {
                    this.serialport1.Write(WriteBytes, 0, WriteBytes.Length);
                    return true;
                }
                catch (Exception exception1)
                {
                    Exception exc = exception1;
                    frmData.dispexception(exc);
                }
            }
            else
            {
                try
                {
                    this.serialport1.Open();
                    this.serialport1.Write(WriteBytes, 0, WriteBytes.Length);
                    return true;
                }
                catch (Exception exception2)
                {
                    Exception exception = exception2;
                    frmData.dispexception(exception);
                }
            }
            this.txtStaus.Text = this.frmdata.menulanguage.getText("txtStausText4");
            return false;
        }
    }
}
