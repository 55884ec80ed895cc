/*
 * Handles the setup buttons of the main form and two of its timers. Each button opens a
 * configuration dialog. The handlers that edit shared data first record whether a recording is
 * playing (Module1.bplaying) and whether a line is open (Module1.bline). They pause that activity,
 * show the dialog modally, refresh the affected views, and then repeat the same calls to restore
 * it. btn_wriwav_Click reads a WAV file chosen in frmWav and queues it to the device in fixed
 * 256-byte blocks. jktimer polls the device over NET, CLIENT or serial lines, and alarmTimer
 * drives the modem dial countdown, record playback stepping and the clock display.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Timers;
using System.IO;
using System.Net.Sockets;
using Meter;
using System.IO.Ports;

namespace elvalia
{
	/// <summary>
	/// Form1 的摘要描述。
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Chooses the help file from two flags. gu/gue become gu1/gue1 when frmdata.bDispLogo is
		/// false, and the "e" variant is used for every language other than the two Chinese ones.
		/// For example, bDispLogo false with English gives gue1.chm. A file named "jamskin" in the
		/// working directory also opens the debug window.
		/// </summary>
		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			string cFilename = "gu.chm";
			string cFilename1 = "gue.chm";
			if(!frmdata.bDispLogo)
			{
				cFilename = "gu1.chm";
				cFilename1 = "gue1.chm";
			}
			if(!cLanguage.Equals("Chinese_Simplified")&& 
                !cLanguage.Equals("Chinese_Traditional"))
			{
				Help.ShowHelp(this, cFilename1);
			}
			else
			{
				Help.ShowHelp(this, cFilename);				
			}
			if(File.Exists("jamskin"))
			{
				frmDebug.Show();
			}
		}
		private void btnSetCom_Click(object sender, System.EventArgs e)
		{
			// Called before the dialog opens, so the dialog starts from the settings currently in
			// effect.
			wsetupini();
			frmSetupCom frmsetupcom = new frmSetupCom();
			frmsetupcom.frmdata = frmdata;
			if(frmsetupcom.ShowDialog(this) == DialogResult.OK)
			{				
				txtStaus.Text = frmdata.menulanguage.getText("txtStausText6");
				typechanged();	
				SetupCom();
			}
			// Runs whether or not the dialog was confirmed, so monitoring restarts whenever a line
			// is open.
			if(Module1.bline)
			{
				gcMonitorOn = "true";
				jktimer.Enabled = true;
				jktimer.Start();
			}
		}
		private void btnSetModem_Click(object sender, System.EventArgs e)
		{
			// Unlike the COM dialog, confirming here does not restart jktimer.
			wsetupini();
			frmModem frmmodem = new frmModem();
			frmmodem.frmdata = frmdata;
			if(frmmodem.ShowDialog(this) == DialogResult.OK)
			{
				SetupCom();
				txtStaus.Text = frmdata.menulanguage.getText("txtStausText7");
			}
		}
		private void btnAbout_Click(object sender, System.EventArgs e)
		{			
			about about1 = new about();
			about1.controller_type = cType;			
			about1.frmdata = frmdata;		
            about1.cLanguage = frmdata.cLanguage;  
            // While the modal About dialog is open, committing a selection in its combo box runs
            // this form's frmabout_button4_Click.
            about1.comboBox1.SelectionChangeCommitted += new System.EventHandler(this.frmabout_button4_Click);
			about1.ShowDialog(this);
		}
		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Passes the link label's text as the browser's command-line argument.
			Process.Start("IExplore.exe",linkLabel1.Text);		
		}
		private void btnBitAdr_Click(object sender, System.EventArgs e)
		{   
			frmController frmcontroller = new frmController();
			frmcontroller.controller_type = cType;
            frmcontroller.frmdata = frmdata;
            frmcontroller.dsSys1 = frmdata.dssys;
            // Both flags are captured before anything is paused. The restore after the dialog then
            // follows the state before the dialog, not whatever the pause calls leave in Module1.
            bool bPlayOk = false;
            bool bLineOk = false;
            bPlayOk = Module1.bplaying;
            bLineOk = Module1.bline;            
            // In play mode, playback is paused only if a record was actually playing. Otherwise an
            // open line is handled through btnLine_Click. The same branch structure repeats after
            // the dialog.
            if (Module1.bplay)
            {
                if (bPlayOk)
                {
                    playrec(false);
                }
            }
            else if (bLineOk)
            {
                btnLine_Click(null, null);
            }
            // Shown without an owner, unlike the COM and modem dialogs.
            frmcontroller.ShowDialog();
			// Marks the address data as changed, and the XML data is reloaded before playback or
			// the line is resumed.
			badrchanged = true;
            loadxmldata();

            if (Module1.bplay)
            {
                if (bPlayOk)
                {
                    playrec(true);
                }
            }
            else if (bLineOk)
            {
                btnLine_Click(null, null);
            }
		}
		
		
		private void btnLampAdr_Click(object sender, System.EventArgs e)
		{
			frmSetLamp setlamp1 = new frmSetLamp();
			setlamp1.controller_type = cType;
			setlamp1.frmdata = frmdata;
			setlamp1.dsSys1 = frmdata.dssys;
            bool bPlayOk = false;
            bool bLineOk = false;
            bPlayOk = Module1.bplaying;
            bLineOk = Module1.bline;
            if (Module1.bplay)
            {
                if (bPlayOk)
                {
                    playrec(false);
                }
            }
            else if (bLineOk)
            {
                btnLine_Click(null, null);
            }
			setlamp1.ShowDialog();
            // Lamp and meter panels are rebuilt from the edited settings before activity resumes.
            setlamp();
            setMeterPanel();
            if (Module1.bplay)
            {
                if (bPlayOk)
                {
                    playrec(true);
                }
            }
            else if (bLineOk)
            {
                btnLine_Click(null, null);
            }
		}
		void btnStausAdr_Click(object sender, System.EventArgs e)
		{
		}

		private void btnSetAdr_Click(object sender, System.EventArgs e)
		{
            frmSetMeter setmeter = new frmSetMeter();
            setmeter.controller_type = cType;
            setmeter.cLanguage = frmdata.cLanguage;
            setmeter.frmdata = frmdata;
            setmeter.dsSys1 = frmdata.dssys;
			bool bPlayOk=false;  bool bLineOk = false;
            bPlayOk = Module1.bplaying;
            bLineOk = Module1.bline;
            if (Module1.bplay)
            {
                if (bPlayOk)
                {
                    playrec(false);
                }
            }
            else if (bLineOk)
            {
                btnLine_Click(null, null);
            }
			// After the meter dialog, the lamp, meter, combo box and wave panels are all rebuilt,
			// because meter settings can affect each of them.
			setmeter.ShowDialog();
			setlamp();
			setMeterPanel();
			setcombobox();
			setpnleWave();
            if (Module1.bplay)
            {
                if (bPlayOk)
                {
                    playrec(true);
                }
            }
            else if (bLineOk)
            {
                btnLine_Click(null, null);
            }
		}
        /// <summary>
        /// Opens no shared data for editing, so playback and the line are not paused here.
        /// </summary>
        private void btnCreateType_Click(object sender, System.EventArgs e)
        {
            frmSeleLanToCreat frm_creat = new frmSeleLanToCreat();
            frm_creat.frmdata = frmdata;
            frm_creat.gcLanguagepath = frmdata.menulanguage.gcLanguagepath;
            frm_creat.ShowDialog();
        }
		void btnSetList_Click(object sender, System.EventArgs e)
		{
			// The list editors only set badrchanged afterwards, and no view is rebuilt here.
			frmComboData setlist = new frmComboData();
			setlist.frmdata = frmdata;
			setlist.dsSys1 = frmdata.dssys;
			setlist.controller_type = cType;
            bool bPlayOk=false; bool bLineOk=false;
            bPlayOk = Module1.bplaying;
            bLineOk = Module1.bline;
            if (Module1.bplay)
            {
                if (bPlayOk)
                {
                    playrec(false);
                }
            }
            else if (bLineOk)
            {
                btnLine_Click(null, null);
            }
			setlist.ShowDialog();
			badrchanged = true;
            if (Module1.bplay)
            {
                if (bPlayOk)
                {
                    playrec(true);
                }
            }
            else if (bLineOk)
            {
                btnLine_Click(null, null);
            }
			
		}
		void btnSetList1_Click(object sender, System.EventArgs e)
		{
			frmSetComboList setlist = new frmSetComboList();
			setlist.frmdata = frmdata;
			setlist.dsSys1 = frmdata.dssys;
			setlist.controller_type = cType;
            bool bPlayOk =false; bool bLineOk=false;
            bPlayOk = Module1.bplaying;
            bLineOk = Module1.bline;
            if (Module1.bplay)
            {
                if (bPlayOk)
                {
                    playrec(false);
                }
            }
            else if (bLineOk)
            {
                btnLine_Click(null, null);
            }
			setlist.ShowDialog();
			badrchanged = true;
            if (Module1.bplay)
            {
                if (bPlayOk)
                {
                    playrec(true);
                }
            }
            else if (bLineOk)
            {
                btnLine_Click(null, null);
            }
		}
		private void btnAlarmAdr_Click(object sender, System.EventArgs e)
		{
		}
		private void btnPowerAdr_Click(object sender, System.EventArgs e)
		{
		}
		private void btnAdjAdr_Click(object sender, System.EventArgs e)
		{
			frmSetSensor setalar = new frmSetSensor();
			setalar.controller_type = cType;			
			setalar.dsSys1 = frmdata.dssys;
			setalar.frmdata = frmdata;
			// Passes the form's own cLanguage field, whereas frmSetMeter receives
			// frmdata.cLanguage.
			setalar.cLanguage = cLanguage;
            bool bPlayOk = false; bool bLineOk = false;
            bPlayOk = Module1.bplaying;
            bLineOk = Module1.bline;
            if (Module1.bplay)
            {
                if (bPlayOk)
                {
                    playrec(false);
                }
            }
            else if (bLineOk)
            {
                btnLine_Click(null, null);
            }
			// No view refresh follows this dialog or the error-code dialog; only the paused
			// activity is resumed.
			setalar.ShowDialog();
            if (Module1.bplay)
            {
                if (bPlayOk)
                {
                    playrec(true);
                }
            }
            else if (bLineOk)
            {
                btnLine_Click(null, null);
            }
		}
		
		private void btnAlcodeAdr_Click(object sender, System.EventArgs e)
		{
			frmSetErrorCode seterrorcodeadr = new frmSetErrorCode();
			seterrorcodeadr.controller_type = cType;
			seterrorcodeadr.frmdata = frmdata;
			seterrorcodeadr.dsSys1 = frmdata.dssys;
            bool bPlayOk = false; bool bLineOk = false;
            bPlayOk = Module1.bplaying;
            bLineOk = Module1.bline;
            if (Module1.bplay)
            {
                if (bPlayOk)
                {
                    playrec(false);
                }
            }
            else if (bLineOk)
            {
                btnLine_Click(null, null);
            }
			seterrorcodeadr.ShowDialog();
            if (Module1.bplay)
            {
                if (bPlayOk)
                {
                    playrec(true);
                }
            }
            else if (bLineOk)
            {
                btnLine_Click(null, null);
            }
		}

		private void btnAdr1_Click(object sender, System.EventArgs e)
		{
			frmSetPage setpage = new frmSetPage();
			setpage.controller_type = cType;
			setpage.frmdata = frmdata;
			setpage.dsSys1 = frmdata.dssys;
            bool bPlayOk = false; bool bLineOk = false;
            bPlayOk = Module1.bplaying;
            bLineOk = Module1.bline;
            if (Module1.bplay)
            {
                if (bPlayOk)
                {
                    playrec(false);
                }
            }
            else if (bLineOk)
            {
                btnLine_Click(null, null);
            }
			setpage.ShowDialog();
			badrchanged = true;
            if (Module1.bplay)
            {
                if (bPlayOk)
                {
                    playrec(true);
                }
            }
            else if (bLineOk)
            {
                btnLine_Click(null, null);
            }
		}
		private void btnAdr2_Click(object sender, System.EventArgs e)//frmSetItem
		{
			frmSetItem frmset = new frmSetItem(); 
			
			frmset.controller_type = cType;
			frmset.frmdata = frmdata;
			frmset.dsSys1 = frmdata.dssys;
			// bEN is true only for the exact string "English".
			if(cLanguage.Equals("English"))
				frmset.bEN = true;
			else
				frmset.bEN = false;
            bool bPlayOk = false; bool bLineOk = false;
            bPlayOk = Module1.bplaying;
            bLineOk = Module1.bline;
            if (Module1.bplay)
            {
                if (bPlayOk)
                {
                    playrec(false);
                }
            }
            else if (bLineOk)
            {
                btnLine_Click(null, null);
            }
			frmset.ShowDialog();
			// Item changes can touch every display, so all panels are rebuilt and defineRecData
			// runs before playback or the line resumes.
			badrchanged = true;		
			setlamp();
			setMeterPanel();
			setcombobox();
			setpnleWave();
			defineRecData();
            if (Module1.bplay)
            {
                if (bPlayOk)
                {
                    playrec(true);
                }
            }
            else if (bLineOk)
            {
                btnLine_Click(null, null);
            }
		}
		private void btnExpansion_Click(object sender, System.EventArgs e)
		{
			frmSetDynamic frmset = new frmSetDynamic(); 
			frmset.controller_type = cType;
			frmset.frmdata = frmdata;
			frmset.dsSys1 = frmdata.dssys;
			if(cLanguage.Equals("English"))
				frmset.bEN = true;
			else
				frmset.bEN = false;
            bool bPlayOk=false,bLineOk=false;
            bPlayOk = Module1.bplaying;
            bLineOk = Module1.bline;
            if (Module1.bplay)
            {
                if (bPlayOk)
                {
                    playrec(false);
                }
            }
            else if (bLineOk)
            {
                btnLine_Click(null, null);
            }
			frmset.ShowDialog();

			// Same refresh sequence as btnAdr2_Click.
			badrchanged = true;		
			setlamp();
			setMeterPanel();
			setcombobox();
			setpnleWave();
			defineRecData();
            if (Module1.bplay)
            {
                if (bPlayOk)
                {
                    playrec(true);
                }
            }
            else if (bLineOk)
            {
                btnLine_Click(null, null);
            }
		}

		private void btnIoData_Click(object sender, System.EventArgs e)
		{            
			frmDataIO frmdt = new frmDataIO();
			frmdt.frmdata = frmdata;
			// Both flags are assigned from Module1 right away, so leaving them uninitialized is
			// harmless.
			bool bPlayOk, bLineOk;
            bPlayOk = Module1.bplaying;
            bLineOk = Module1.bline;
            if (Module1.bplay)
            {
                if (bPlayOk)
                {
                    playrec(false);
                }
            }
            else if (bLineOk)
            {
                btnLine_Click(null, null);
            }
			frmdt.ShowDialog(this);	
			// Data imported or exported by the dialog is reloaded before activity resumes.
			loadxmldata();
            if (Module1.bplay)
            {
                if (bPlayOk)
                {
                    playrec(true);
                }
            }
            else if (bLineOk)
            {
                btnLine_Click(null, null);
            }
		}

		private void btnAdrCos_Click(object sender, System.EventArgs e)
		{

			// Hides the address panel and returns to the normal panel layout.
			pnlAdr.Visible = false;
			setpnlvisible();
			
			frmSetParam frmsetp = frmsetparam;
			// The parameter window is shown again only if it exists, is hidden and is owned by
			// this form.
			if(frmsetp != null && !frmsetp.Visible
				&& this.Equals(frmsetparam.Owner))
				frmsetparam.Show();
			txtStaus.Text = frmdata.menulanguage.getText("txtStausText31");
			// Returning from address setup resumes monitoring when a line is open, as the COM
			// setup does.
			if(Module1.bline)
			{
				gcMonitorOn = "true";
				jktimer.Enabled = true;
				jktimer.Start();
			}
		}		
		private void btnWriWav_Click(object sender, System.EventArgs e)
		{
			// Kept in the frm field because the window is modeless. btn_wriwav_Click later reads
			// the file name, header length, block count and start address from it.
			frm = new frmWav();
			frm.btn_wriwav.Click += new EventHandler(this.btn_wriwav_Click);
			frm.Show();
		}
		private void btn_wriwav_Click(object sender, System.EventArgs e)
		{
			int i, iindex;
		    frmWav wavfrm = frm;
			// Proceeds only when a WAV window exists, a non-zero header length has been set and
			// the file exists.
			if(wavfrm != null && wavfrm.iFmtlen != 0 
				&& File.Exists(wavfrm.cFilename)) 
			{
				byte[] buffer;
                BinaryReader br = new BinaryReader(File.Open(frm.cFilename, FileMode.Open));
 
                if( Path.GetExtension(frm.cFilename).ToLower().Equals(".wav"))
				{
					int readLength	= 256;
					iindex = 0;
					buffer		= new Byte[256];
					// For serial lines, alarm polling stops and the write timeout becomes giRt <<
					// 3 (giRt 50 gives 400). The reply table is sized to iwps + 100 rows of four
					// columns. For network lines only the outgoing list is cleared. The send table
					// is cleared in both cases.
					if(!gcLineType.Equals("NET") &&
						!gcLineType.Equals("CLIENT"))
					{
						alarmTimer.Stop();
						resettimer1();
						giwait = giRt << 3;	
						gcReadType = "Write_Wav";
						sdArray = new string[frm.iwps+100,4];
					}
					else
					{
						alSendData.Clear();
					}
					htSenddata.Clear();
				
					try 
					{	
						
					    // Skips the header, so the block data starts right after the first iFmtlen
					    // bytes.
					    br.ReadBytes(frm.iFmtlen);
					    // Stops at end of file or after iwps blocks, whichever comes first.
					    // BinaryReader.ReadBytes returns a shorter array at the end rather than
					    // throwing.
					    while (br.BaseStream.Position < br.BaseStream.Length
							&& iindex < frm.iwps	) 
					    {
						    Byte[] value = br.ReadBytes(readLength);
						    for(i = 0; i < value.Length; i++)
						    	buffer[i] = value[i];
						    int length = value.Length;
						    // Zero-fills the tail of a short final read. A 100-byte last read
						    // leaves bytes 100 to 255 as zero, so every block sent is exactly 256
						    // bytes.
						    while(length < readLength)
						    {
						    	buffer[length] = 0;
						    	length++;
						    }
						    // Block n is written to address iadrs + n, so the blocks occupy
						    // consecutive addresses.
						    setwriteal2(frm.iadrs+iindex, readLength,
						    	buffer, 0);
						    iindex ++;
					    }
					    // Blocks the file did not fill are written as all zeros. With iwps 10 and
					    // 3.5 blocks of data, blocks 0 to 3 carry data and blocks 4 to 9 are
					    // cleared.
					    if(iindex < frm.iwps)
					    {
						    for(i = 0; i < readLength; i++)
						    	buffer[i] = 0;						    	
						    for(i = iindex; i < frm.iwps; i++)
							    setwriteal2(frm.iadrs+i, readLength,
							    	buffer, 0);
					    }
					    // Starts the transfer only if at least one write was queued. Network lines
					    // then push the queued data through sendtonetNoC.
					    if(giSum > 0)
						    beginsenddata();
					    if(gcLineType.Equals("NET") || gcLineType.Equals("CLIENT"))
						    sendtonetNoC();
				    }
				    catch (EndOfStreamException ex) 
				    {
					    Console.WriteLine("{0} caught and ignored. Using default values.", 
						    ex.GetType().Name);
					    dispexception(ex);
				    }
				    finally 
				    {
					    br.Close();
				    }
				}
			}
		}
		
		private void jktimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			if (!this.jktimer.Enabled)
				return; // a tick queued before jktimer was switched off (e.g. during the modem hang-up) would poll again
			// For NET a local copy of client is checked, so the null test and the poll use the
			// same object. A missing client is reported through connectfail.
			if(gcLineType.Equals("NET"))
			{
			    Meter.tcpConnection myclient = client;
				if( myclient != null)
					askJk(myclient);
				else
					connectfail();
			}
			else if(gcLineType.Equals("CLIENT"))
			{
				// For CLIENT the device is polled only while the user client reports a connection.
				if(Meter.UserClient.blined)
					askJk(Meter.UserClient.tcpserver);
			}
			else
			{
				int i;
				Exception ex=null;
				// For serial lines, opening the port and reading are retried up to 100 times,
				// returning on the first success. Each failure is reported, and the status line
				// changes only if all 100 attempts fail.
				for(i = 0; i < 100; i++)
				{
					try
					{
						if(!serialport1.IsOpen)
							serialport1.Open();	
						readmonitor();	
						return;				
					}
					catch(Exception ex1)
					{
						ex = ex1;
						frmData.dispexception(ex);
					}
				}
				txtStaus.Text = frmdata.menulanguage.getText("txtStausText4");		
			}
		}

		private void alarmTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			string cText;
			string cTip = frmdata.menulanguage.getText("TEXT_SetToolTip_btnLine1");
			string cTip1 = frmdata.menulanguage.getText("TEXT_SetToolTip_btnLine2");
			// Runs only while dialling and not yet online. Each tick shows the remaining wait and
			// decrements it, and a held carrier-detect line switches to online.
			if(Module1.bdail == true && Module1.bline == false )
			{				
				if(Module1.imodemwait>0)
				{  
					cText = frmdata.menulanguage.getText("txtStausText3");
					txtStaus.Text = cText + Convert.ToString(Module1.imodemwait);
					Module1.imodemwait--;
					if(serialport1.IsOpen && serialport1.BytesToRead > 0)
						DataReceviedHandler(serialport1, null); // Mono never raises DataReceived
					if(serialport1.CDHolding)
					{
						txtStaus.Text = frmdata.menulanguage.getText("txtStausText32");
						online();
					}
				}
				else if(idailnumber >0)
				{
					btnLineClick();
				}
				else
				{
					Module1.bdail = false;
					Module1.bline = false;
					closeport1();
					gcMonitorOn = "false";
					jktimer.Enabled = false;
					btnLine.ImageIndex = 5;
					tipWaveplay.SetToolTip(btnLine, cTip);
					btnCont.Enabled = Module1.bline;
					btnAuto.Enabled = Module1.bline;
					btnMan.Enabled = Module1.bline;
					btnTest.Enabled = Module1.bline;
					btnStop.Enabled = Module1.bline;
					btnStart.Enabled = Module1.bline;
					btnMute.Enabled = Module1.bline;  
					txtStaus.Text = frmdata.menulanguage.getText("txtStausText33");
					alarmTimer.Enabled = false;
					this.Refresh();
				}
			}

			// During playback each tick advances one record and moves the track bar, which is
			// expected to be the first toolbar control. After the last record, playback stops and
			// both the position and the track bar return to zero.
			if(Module1.bplaying)
			{
				Module1.iplayrecno++;
				if(Module1.iplayrecno < Module1.irecsum)
				{
					rec_disp(Module1.iplayrecno);
				    ((TrackBar)(toolBar1.Controls[0])).Value = Module1.iplayrecno;
				}
				else
				{
					tbbPlay.ImageIndex = 9;
					Module1.bplaying = false;
					tbbPlay.ToolTipText = frmdata.menulanguage.getText("TEXT_PLAY");
					((TrackBar)(toolBar1.Controls[0])).Value = 0;	
					Module1.iplayrecno = 0;
				}
			}
			else if(!Module1.bplay && toolBar1.Controls.Count>2)
			{
				toolBar1.Controls[1].Text = frmdata.menulanguage.getText("TEXT_NOW");
                DateTime dt = DateTime.Now;
                toolBar1.Controls[2].Text = dt.ToString("yyyy-MM-dd HH:mm:ss",
                    System.Globalization.DateTimeFormatInfo.InvariantInfo);
			}
		}
	}
}
