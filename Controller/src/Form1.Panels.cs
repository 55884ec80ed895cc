/*
 * Drives the main form's test panel, mode buttons, record playback toolbar and wave panels. A test
 * read or write goes one of two ways, chosen by gcLineType. "NET" and "CLIENT" build alSendData
 * with setreadal/setwriteal and send it through sendtonetNoC. Any other value goes through
 * resettimer1, setsendarray1 and beginsenddata. Playback loads frmdata.recarray into the trackbar
 * on toolBar1 and steps records through Module1.iplayrecno and rec_disp. The wave panels fill
 * combo boxes from frmdata's meter and item lists, and the selection handlers copy indexes across
 * to the gbWave1-6 combo boxes (1-3 to 4-6 and 4-6 to 1-3).
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Meter;

using System.Text;

namespace elvalia
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Reads nudTestLen units starting at nudTestAdr. On the serial path the length goes out as
		/// hex text, so 20 becomes "14". On the network path the decimal length is halved with
		/// integer division, so 20 gives 10 and 7 gives 3.
		/// </summary>
		private void btnTestRead_Click(object sender, System.EventArgs e)
		{
			string  sAdr,sLen;
			int     idxId , idxLen , idxAdr ;
			decimal dAdr ;
			string  sTail = " " ;
			jktimer.Stop() ;
			txtStaus.Text = frmdata.menulanguage.getText("txtStausText1") ;
			sLen = Convert.ToString(nudTestLen.Value) ;
			dAdr = nudTestAdr.Value ;
			sAdr=frmdata.StrtoHexStr(Convert.ToString(dAdr),4);
			
			// Any line type other than exactly "NET" or "CLIENT" takes the serial path, and the
			// comparison is case-sensitive.
			if(!gcLineType.Equals("NET") && !gcLineType.Equals("CLIENT"))
			{
				alarmTimer.Stop();
				if(resettimer1())
				{
					// Shifting left one bit doubles the wait, so giRt 300 gives giwait 600.
					giwait=giRt<<1;
					// The send table is replaced with an empty 10x4 array before setsendarray1
					// queues the read, so no earlier entries go out with it.
					sdArray=new string[10,4];
					gcReadType="test";
					setsendarray1(cID,cREAD,sAdr,Convert.ToString((int)nudTestLen.Value,16),sTail,0xd6);
					beginsenddata();
				}
				else
				{
					// resettimer1 returned false, so nothing is queued and only the error text is
					// shown.
					txtStaus.Text= frmdata.menulanguage.getText("TEXT_ErrorOpenCom") ;
				}
			}
			else
			{
				// The list is cleared so that only this request is sent. sendtonetNoC is called
				// only if setreadal actually added an entry.
				alSendData.Clear();
				// sAdr is parsed back as hexadecimal, so StrtoHexStr must have produced hex text.
				idxAdr  = Convert.ToInt32(sAdr,16) ;
				idxLen  = Convert.ToInt16(sLen)/2 ;
				idxId   = 0 ;
				// If cID is not an integer, TryParse sets idxId to 0 and that id is used.
				int.TryParse(cID, out idxId);

				setreadal(idxId,idxAdr,idxLen,0xd1) ;

				if(alSendData.Count>0)
				{
					sendtonetNoC();
				}
			}
		}

		/// <summary>
		/// Writes the nudTestData0 value to nudTestAdr and then reads the same range back. Both
		/// paths queue the write before the read.
		/// </summary>
		private void btnWrite_Click(object sender, System.EventArgs e)
		{
			txtStaus.Text = frmdata.menulanguage.getText("txtStausText1") ;
			jktimer.Stop() ;
			sdArray=new string[10,4];
			gcReadType="test";
			string sAdr, sData, sLen;
			byte[] Datebuf;
			int lLen,lDlen,nLen,x ;
			int     idxId , idxLen , idxAdr ;
			byte[]  wBuf ;

			// sLen is the length as hex text, so 16 becomes "10". The network branch uses lLen
			// instead.
			sLen = Convert.ToString((int)nudTestLen.Value,16) ;
			
			lLen= Convert.ToUInt16(nudTestLen.Value );
			decimal dAdr, dData;
			dData= nudTestData0.Value ;
			// In the network branch sData is passed to Convert.ToInt32, so it must be decimal
			// integer text there or an exception is thrown.
			sData=frmdata.texttoString(dData, lLen);
			dAdr= nudTestAdr.Value ;
			sAdr=frmdata.StrtoHexStr(Convert.ToString(dAdr),4);
	
			if(!gcLineType.Equals("NET") && !gcLineType.Equals("CLIENT"))
			{
				alarmTimer.Stop();
				if(resettimer1())
				{
					// Five times giRt, the wait for the write and read-back frames queued just
					// below.
					giwait=giRt*5 ;
					setsendarray1(cID,cWRITE,sAdr,sLen,sData,0xd6);
					setsendarray1(cID,cREAD,sAdr,sLen,sData,0xd6);
					beginsenddata();
				}
				else
				{
					txtStaus.Text= frmdata.menulanguage.getText("TEXT_ErrorOpenCom") ;
				}
			}
			else
			{
				alSendData.Clear();
				// nLen is half the length but never below 1, so lLen 4 gives 2 and lLen 1 gives 1.
				// wBuf holds nLen<<1 bytes, so 2 gives 4 bytes.
				nLen  = Math.Max( 1 , lLen>>1 ) ;
				wBuf  = new byte[nLen<<1] ;
				idxAdr  = Convert.ToInt32(sAdr,16) ;
				// BitConverter.GetBytes of an int returns 4 bytes in machine byte order. Only the
				// first lDlen of them fit in wBuf: with lLen 2, wBuf is 2 bytes, so only the two
				// low-order bytes on a little-endian machine are copied.
				Datebuf = BitConverter.GetBytes(Convert.ToInt32(sData));
				lDlen = Math.Min(Datebuf.Length, wBuf.Length);
				// With lLen 1, nLen is 1, wBuf is 2 bytes and lDlen is 2. Then 1>=2 fails, nothing
				// is queued, and the Count check below sends nothing.
				if (lDlen > 0 && lLen>=lDlen)
				{
					int x1;
					//write para to w-buf
					for(x1=0;x1<lDlen;x1++) wBuf[x1] = Datebuf[x1];
					// x1 is reused as the device id, parsed from cID. It is 0 when cID is not an
					// integer.
					x1 = 0 ;
					int.TryParse(cID, out x1);
					//write
					setwriteal(x1,idxAdr,nLen,0xd1,wBuf) ; 
					//read 
					setreadal(x1,idxAdr,nLen,0xd1) ;
				}

				if(alSendData.Count>0)
				{
					sendtonetNoC();
				}
			}
		}

        /// <summary>
        /// Copies the value into nudTestData1. NumericUpDown throws ArgumentOutOfRangeException if
        /// the value lies outside nudTestData1's Minimum and Maximum.
        /// </summary>
        private void nudTestData0_ValueChanged(object sender, EventArgs e)
        {
			decimal dData0 ;
			dData0 = nudTestData0.Value ;
			nudTestData1.Value = dData0 ;

        }

		/// <summary>
		/// The address is formatted to width 2 here but to width 4 when sending. Setting
		/// nudTestData0 raises its ValueChanged handler when the value differs, which copies it
		/// into nudTestData1.
		/// </summary>
		private void testdisp()
		{
			decimal dData0 ;
			string sAdr;
			decimal dAdr ;
			dAdr = nudTestAdr.Value ;
			sAdr=frmdata.StrtoHexStr(Convert.ToString(dAdr),2);
			dData0 =frmdata.readTestValue(sAdr);
			nudTestData0.Value = dData0 ;
		}

		/// <summary>
		/// Each of the seven mode buttons passes its own fixed code string, "00" to "06", to
		/// btncommand.
		/// </summary>
		private void btnCont_Click(object sender, System.EventArgs e)
		{
			btncommand("00");
		}

		private void btnAuto_Click(object sender, System.EventArgs e)
		{
			btncommand("01");
		}

		private void btnMan_Click(object sender, System.EventArgs e)
		{
			btncommand("02");
		}

		private void btnTest_Click(object sender, System.EventArgs e)
		{
			btncommand("03");
		}

		private void btnStart_Click(object sender, System.EventArgs e)
		{
			btncommand("04");
		}

		private void btnStop_Click(object sender, System.EventArgs e)
		{
			btncommand("05");
		}

		private void btnMute_Click(object sender, System.EventArgs e)
		{
			btncommand("06");
		}

		
		/// <summary>
		/// saverecdata runs only after frmdata.irecno exceeds 1048576. Below that the call does
		/// nothing.
		/// </summary>
		private void recdatasave()
		{
		
			if (frmdata.irecno > 1048576)
			{
				frmdata.saverecdata();
			}
		}


		/// <summary>
		/// A result of 1 from frmdata.loadrec(3) opens the alarm record list. Any other result sets
		/// up playback, but only if recarray exists and has entries.
		/// </summary>
		private void loadrec()
		{	int i ;
			i=frmdata.loadrec(3);
			if( i==1 )   // display alarm record 
			{
				displayAlarmRecord();
			}
			else
			{
				if(frmdata.recarray!=null )
				{	if(frmdata.recarray.Count>0 )   
					{   loadrec1() ;
					}
				}			
			}			
		}
		/// <summary>
		/// Assumes the trackbar is toolBar1.Controls[0] and the time label is Controls[1]; the
		/// casts throw if that order changes. Maximum is count-1, so 50 records give trackbar
		/// values 0 to 49. Each value indexes a record directly.
		/// </summary>
		private void loadrec1()
		{   
			Module1.irecsum=frmdata.recarray.Count;
			if(Module1.irecsum>0)
			{
				((TrackBar)this.toolBar1.Controls[0]).Maximum=Module1.irecsum-1;
			}
			else
			{
				((TrackBar)this.toolBar1.Controls[0]).Maximum=0;
			}
			((TrackBar)this.toolBar1.Controls[0]).Minimum=0;
			((TrackBar)this.toolBar1.Controls[0]).Value=0;
			// lineorplay enables the command buttons and highlighting, and bline is then cleared.
			// ImageIndex 9 is the value toolBar1_ButtonClick tests to decide between play and
			// pause.
			lineorplay();
			Module1.bline=false;
			rec_disp(0);
			tbbPlay.Enabled=true;
			tbbTop.Enabled=true;
			tbbBottom.Enabled=true;
			tbbStop.Enabled=true;
			tbbPlay.ImageIndex=9;
			Module1.bplaying=false;			
			tbbPlay.ToolTipText=frmdata.menulanguage.getText("TEXT_PLAY");
			// The flag is set on both Module1 and frmdata. The exit case in toolBar1_ButtonClick
			// clears both together.
			Module1.bplay=true;
			frmdata.bplay=true;
			toolBar1.Controls[1].Text = frmdata.menulanguage.getText("TEXT_RecordTime");
		}

		/// <summary>
		/// Shows the toolbar at (54,0) in front of other controls and starts alarmTimer before
		/// loading any records.
		/// </summary>
		private void btnPlay_Click(object sender, System.EventArgs e)
		{
			Point p=new Point(54,0);
			this.toolBar1.Location =p;
			this.toolBar1.Visible=true;
			toolBar1.BringToFront();
			alarmTimer.Enabled=true;
			alarmTimer.Start();
		
			if(frmdata.recarray!=null)
			{	
				if(frmdata.recarray.Count>0)   
				{   loadrec1();}
			}
		}

		private void chkRec_CheckedChanged(object sender, System.EventArgs e)
		{
			// Mirrors the checkbox into Module1.brec and raises bchange to mark that the setting
			// changed.
			Module1.brec=chkRec.Checked;
			Module1.bchange=true;
		}

		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			string sPlay = frmdata.menulanguage.getText("TEXT_PLAY") ;
			string sStop = frmdata.menulanguage.getText("TEXT_PAUSE");

			// sw is the button index minus one. The first button gives -1, matches no case and
			// does nothing. Index 1 gives case 0, the reload.
			int sw=this.toolBar1.Buttons.IndexOf(e.Button) - 1;
			switch(sw)
			{
				case 0://reload
					loadrec();
					break;
				case 1:
					break;
				case 2://play
					// Image 9 means playback is not running, so clicking starts it with
					// playrec(true). Any other image pauses it.
					byte ib = (byte)((tbbPlay.ImageIndex==9)?1:0);
					playrec(ib!=0);
					break;
				case 3:
					// Case 3 jumps to the first record. Case 4 jumps to the last, so 50 records
					// give index 49.
					Module1.iplayrecno=0;
					rec_disp(0);
					break;
				case 4:
					Module1.iplayrecno=Module1.irecsum-1;
					rec_disp(Module1.iplayrecno);
					break;
				// Stop pauses playback and rewinds to record 0.
				case 5://stop
					Module1.bplaying=false;
					tbbPlay.ImageIndex=9;
					Module1.bplaying=false;
					tbbPlay.ToolTipText=sPlay;
					Module1.iplayrecno=0;
					rec_disp(0);
					break;
				case 6:
					break;
				case 7:// display record
					displayAlarmRecord();
					break;
				// Exit hides the toolbar. If playback mode was on, it clears both bplay flags,
				// disables the playback buttons and reloads data. btnLine.ImageIndex 4 then
				// decides between restarting live monitoring with jktimer and the offline noline
				// state.
				case 8://exit
					tbbPlay.ImageIndex=9;
					Module1.bplaying=false;			
					tbbPlay.ToolTipText=sPlay;
					this.toolBar1.Visible=false;
					if(Module1.bplay)
					{
						Module1.bplay=false;
						frmdata.bplay=false;
						Module1.bplaying=false;			
						tbbPlay.Enabled=false;
						tbbTop.Enabled=false;
						tbbBottom.Enabled=false;
						tbbStop.Enabled=false;
						cleardatarin();
						loadxmldata();
						if(btnLine.ImageIndex==4)
						{
							Module1.bline=true;
							lineorplay();
							gcMonitorOn="true";
							jktimer.Enabled=true;
							jktimer.Start();
						}
						else
						{
							Module1.bline=false;
							noline();
						}
					}
					break;
			}
		}
		
		/// <summary>
		/// When gcAlmRecIDtype is "Number", frmAlmRecList1 is used, otherwise frmAlmRecList. Both
		/// share frmdata and are shown modally.
		/// </summary>
		private void displayAlarmRecord()
		{
			if(frmdata.gcAlmRecIDtype.Equals("Number"))
			{
				frmAlmRecList1 frmAlmRecList=new frmAlmRecList1();
				frmAlmRecList.frmdata=frmdata;
				frmAlmRecList.ShowDialog();
			}
			else
			{
				frmAlmRecList frmAlmRecList=new frmAlmRecList();
				frmAlmRecList.frmdata=frmdata;
				frmAlmRecList.ShowDialog();
			}
		}
		
		private void displayRunRecord()
		{
			frmRunRecList frmRunRecList=new frmRunRecList();
			frmRunRecList.frmdata=frmdata;
			frmRunRecList.ShowDialog();
		}

		/// <summary>
		/// An empty drag box ends the drag, because MouseMove moves the toolbar only while the box
		/// is non-empty.
		/// </summary>
		private void toolBar1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			dragBoxFromMouseDown = Rectangle.Empty;
			Refresh();
		}

		/// <summary>
		/// Moves the toolbar while the left button is held and the pointer has left the drag box.
		/// e.X is relative to the toolbar, so each move adds the pointer's offset from the press
		/// point: pressing at (10,5) and moving to (30,5) shifts the toolbar 20 pixels right.
		/// </summary>
		private void toolBar1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		    Size  dragSize      = (Size)SystemInformation.DragSize ;
			int x ,y ,dx,dy;
			
			if ((e.Button & MouseButtons.Left) != 0 &&
				dragBoxFromMouseDown != Rectangle.Empty &&
				!dragBoxFromMouseDown.Contains(e.X, e.Y) )
			{

				dy= e.Y - mousepy;
				dx= e.X - mousepx;
				x=this.toolBar1.Location.X+dx ;
				y=this.toolBar1.Location.Y+dy ;
				int wt = this.toolBar1.Width;
				int ht = this.toolBar1.Height;
				// The first time this runs, toolBar1 goes to z-order index 0 and panel1 to index
				// 4. Dock is set to None so that the new Location takes effect.
				if(this.Controls.IndexOf(toolBar1)!=0)
				{
					this.SuspendLayout();
					this.Controls.SetChildIndex(toolBar1,0);
					this.Controls.SetChildIndex(panel1,4);
					this.ResumeLayout();
				}
				this.toolBar1.Dock=DockStyle.None;
				Point p=new Point(x,y);
				toolBar1.Location= p;
			}
		}

		private void toolBar1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The drag box is centred on the press point and twice the system drag size. A 4x4
			// DragSize and a press at (10,5) give the rectangle (6,1,8,8).
			Size  dragSize      = (Size)SystemInformation.DragSize ;
    		dragBoxFromMouseDown = new Rectangle( e.X - dragSize.Width,   e.Y - dragSize.Height,
                dragSize.Width<<1, dragSize.Height<<1);
			mousepx=e.X;
			mousepy=e.Y;
			toolbarpx=this.toolBar1.Location.X;
			toolbarpy=this.toolBar1.Location.Y;
		}

		/// <summary>
		/// Scrolling has an effect only while tbbPlay is enabled, which loadrec1 sets. The trackbar
		/// value is used directly as the record index.
		/// </summary>
		private void tbrRec_Scroll(object sender, System.EventArgs e)
		{
			if(tbbPlay.Enabled)
			{
				Module1.iplayrecno=((TrackBar)this.toolBar1.Controls[0]).Value;
				rec_disp(Module1.iplayrecno);
			}
		}			
		/// <summary>
		/// true switches to the pause image, stops timer1 and resets giSent and giTimes. It then
		/// closes the port for serial lines, and for MODEM when gcPhoneNumber has a dot after its
		/// first character and a colon after its seventh. NET and CLIENT keep their connection.
		/// false restores the play image and restarts timer1.
		/// </summary>
		private void playrec(bool bp)
		{	
			string sPlay ,sStop ;
			sPlay= frmdata.menulanguage.getText("TEXT_PLAY")      ; 
			sStop= frmdata.menulanguage.getText("TEXT_PAUSE") ;
			
			if(bp==true)
			{
				tbbPlay.ImageIndex=10;
				tbbPlay.ToolTipText=sStop;
				Module1.bplaying=true;
				giSent=0;
				giTimes=0;
				timer1.Stop();
				timer1.Enabled=false;
				if(!gcLineType.Equals("NET") &&
					!gcLineType.Equals("CLIENT")  &&
					!gcLineType.Equals("MODEM"))
				{
					closeport1();
				}
				else if(gcLineType.Equals("MODEM") &&
					gcPhoneNumber.IndexOf(".")>0 &&
					gcPhoneNumber.IndexOf(":")>6)
				{
					closeport1();
				}
				txtStaus.Text= frmdata.menulanguage.getText("txtStausText47") ;
				rec_disp(Module1.iplayrecno);
				alarmTimer.Start();
			}
			else
			{
				tbbPlay.ImageIndex=9;
				Module1.bplaying=false;			
				tbbPlay.ToolTipText=sPlay;
				timer1.Enabled=true;
				timer1.Start();
			}
		}
		/// <summary>
		/// Enables the seven command buttons through SetEnabled and turns highlighting on. noline
		/// and noline1 reverse this by setting Enabled directly and calling ListenOrNot(true).
		/// </summary>
		private void lineorplay()
		{
			SetEnabled(btnCont,true);
			SetEnabled(btnAuto,true);
			SetEnabled(btnMan,true);
			SetEnabled(btnTest,true);
			SetEnabled(btnStop,true);
			SetEnabled(btnStart,true);
			SetEnabled(btnMute,true);
			bhighlight=true;
			setPbHighlight(true) ;
			wavehighlight();

		}
		private void noline()
		{
			ListenOrNot(true);
			bhighlight=false;
			setPbHighlight(false) ;
			wavehighlight();
			btnCont.Enabled=false;
			btnAuto.Enabled=false;
			btnMan.Enabled=false;
			btnTest.Enabled=false;
			btnStop.Enabled=false;
			btnStart.Enabled=false;
			btnMute.Enabled=false;
		}
		private void noline1()
		{
			ListenOrNot(true);
			bhighlight=false;
			setPbHighlight(false) ;
			wavehighlight();

			btnCont.Enabled=false;
			btnAuto.Enabled=false;
			btnMan.Enabled=false;
			btnTest.Enabled=false;
			btnStop.Enabled=false;
			btnStart.Enabled=false;
			btnMute.Enabled=false;
		}
		/// <summary>
		/// Refills the wave and range combo boxes. All six cmbLc boxes get the same twelve range
		/// strings, and index 0 is the empty entry. If geteMeter leaves both name lists empty,
		/// frmsetparam is embedded over pnlDl0 as an owned, chromeless window. Otherwise a
		/// frmsetparam embedded by this form is turned back into a normal hidden window. Meter 0 is
		/// then selected for panel 1, and meter 2 for panel 2 if it exists.
		/// </summary>
		private void setcombobox()
		{
			
			cmbWave.Items.Clear();
			cmbYb.Items.Clear();
			cmbWave1.Items.Clear();
			cmbWave2.Items.Clear();
			cmbWave3.Items.Clear();
			cmbWave4.Items.Clear();
			cmbWave5.Items.Clear();
			cmbWave6.Items.Clear();
			cmbWave1.Text = "";
			cmbWave2.Text = "";
			cmbWave3.Text = "";
			cmbWave4.Text = "";
			cmbWave5.Text = "";
			cmbWave6.Text = "";
			cmbWave.Text="";
			cmbYb.Text="";
			string[] s={"",
				"-1.0～1.0",
				"0～60",
				"0～300",
				"0～450",
				"0～600",
				"0～1500",
				"0～3000",
				"0～4500",
				"0～6000",
				"0～7500",
				"0～9000"};
				
			cmbLc1.Items.Clear();
			cmbLc2.Items.Clear();
			cmbLc3.Items.Clear();
			cmbLc4.Items.Clear();
			cmbLc5.Items.Clear();
			cmbLc6.Items.Clear();
			
			cmbLc1.Items.AddRange(s);
			cmbLc2.Items.AddRange(s);
			cmbLc3.Items.AddRange(s);
			cmbLc4.Items.AddRange(s);
			cmbLc5.Items.AddRange(s);
			cmbLc6.Items.AddRange(s);

			frmdata.geteMeter() ;

			if(frmdata.aceMeterName.Count<1 && frmdata.aceItemName.Count<1)
			{
				if(frmsetparam!=null)
				{
					// A visible frmsetparam owned by another form is hidden first, so the check
					// below can take it over.
					if(frmsetparam.Visible && !this.Equals(frmsetparam.Owner))
					{
						frmsetparam.Hide();
					}
					if((!frmsetparam.Visible))
					{
						this.AddOwnedForm(frmsetparam);
						frmsetparam.MinimizeBox = false;
						frmsetparam.MaximizeBox = false;
						frmsetparam.ControlBox=false;
						frmsetparam.ShowInTaskbar=false;
						frmsetparam.btnClose.Enabled=false;
						frmsetparam.Text="";
						frmsetparam.WindowState = FormWindowState.Normal;
						// The form is shown before being placed, and pnlDl0's location is
						// converted to screen coordinates with this form's PointToScreen.
						frmsetparam.Show();
						Point p=new Point(pnlDl0.Location.X,pnlDl0.Location.Y);
						Point ptt=this.PointToScreen(p);
						frmsetparam.Location=ptt;	
						frmsetparam.Width=pnlDl0.Width;
						frmsetparam.Height=pnlDl0.Height;
					}
				}
			}
			else
			{
				// Undoes the embedding only when this form is the owner, so a frmsetparam opened
				// elsewhere is left alone.
				if(frmsetparam!=null && frmsetparam.Visible && this.Equals(frmsetparam.Owner))
				{
					this.RemoveOwnedForm(frmsetparam);
					frmsetparam.MinimizeBox = true;
					frmsetparam.MaximizeBox = true;
					frmsetparam.ControlBox=true;
					frmsetparam.ShowInTaskbar=true;
					frmsetparam.btnClose.Enabled=true;
					frmsetparam.Hide();
					frmsetparam.StartPosition =FormStartPosition.Manual;
				}
			}
			if(frmdata.aceMeterName.Count>0)
			{
				object[] str=new object[frmdata.aceMeterName.Count];
				frmdata.aceMeterName.CopyTo(str);
				cmbWave.Items.AddRange(str);
				cmbYb.Items.AddRange(str);
			}
			if(frmdata.aceItemName.Count>0)
			{
				object[] str=new object[frmdata.aceItemName.Count];
				frmdata.aceItemName.CopyTo(str);
				cmbWave1.Items.AddRange(str);
				cmbWave2.Items.AddRange(str);
				cmbWave3.Items.AddRange(str);
				cmbWave4.Items.AddRange(str);
				cmbWave5.Items.AddRange(str);
				cmbWave6.Items.AddRange(str);
				// These selections run only when item names exist, even though cmbWave and cmbYb
				// are filled from the meter list.
				if(cmbWave.Items.Count>0)
				{
					cmbWave.SelectedIndex=0;
					setcmbWaveSelect(1,cmbWave.SelectedIndex) ;
				}
				// Panel 2 defaults to the third meter, index 2, and only when at least three
				// meters exist.
				if(cmbYb.Items.Count>2)
				{
					cmbYb.SelectedIndex=2;
					setcmbWaveSelect(2,cmbYb.SelectedIndex) ;
				}
			}
		}
		private void btnD0l_Click(object sender, System.EventArgs e)
		{
			pnlDl0.Visible=false ;
			pnleWave.Visible=true ;
		}

		private void dispyb()
		{
			dlanypaint(1);
			dlanypaint(2);
			dlanypaint(3);
			dlanypaint(4);
			dlanypaint(5);
			dlanypaint(6);
			setcmbWaveSelect(1,cmbWave.SelectedIndex) ;
			setcmbWaveSelect(2,cmbYb.SelectedIndex) ;
		}
		/// <summary>
		/// The index must lie within aceMeterId. The row is found by the composite key
		/// (controller_type, meter id). ipnl 1 fills cmbWave1-3 and the *1 alarm controls, and any
		/// other value fills the second set. An index out of range or a missing row hides all eight
		/// alarm controls of that panel.
		/// </summary>
		private void setcmbWaveSelect(int ipnl,int iSelectedIndex)
		{
			if(iSelectedIndex>=0 && iSelectedIndex<frmdata.aceMeterId.Count)
			{
				DataRow dr=frmdata.dssys.dtMeter.Rows.Find(new object[] {frmdata.controller_type,frmdata.aceMeterId[iSelectedIndex]});
				if(dr!=null)
				{
					if(ipnl==1)
					{
						// frmdata.ilcindex is read right after each getNameFromdtMeter call, so
						// each range box gets the value current after its own lookup. Keep each
						// call paired with its read.
						cmbWave1.SelectedItem =frmdata.getNameFromdtMeter(dr["cPhaseAItem"]) ;
						cmbLc1.SelectedIndex = frmdata.ilcindex ;
						cmbWave2.SelectedItem =frmdata.getNameFromdtMeter(dr["cPhaseBItem"]) ;
						cmbLc2.SelectedIndex = frmdata.ilcindex ;
						cmbWave3.SelectedItem =frmdata.getNameFromdtMeter(dr["cPhaseCItem"]) ;
						cmbLc3.SelectedIndex = frmdata.ilcindex ;
						// bnull and dParamValue are read right after each getNameFromdtAdr call,
						// so each alarm's visibility and value come from that lookup. Reordering
						// the lines would mix alarms.
						lblYbh1.Text= frmdata.shortname(frmdata.getNameFromdtAdr(dr["cAlarm1"])) ;
						lblYbh1.Visible=frmdata.bnull ;
						nudYbh1.Visible=frmdata.bnull ;
						nudYbh1.Text= frmdata.dParamValue.ToString() ;
						lblYbph1.Text= frmdata.shortname(frmdata.getNameFromdtAdr(dr["cAlarm2"])) ;
						lblYbph1.Visible=frmdata.bnull ;
						nudYbph1.Visible=frmdata.bnull ;
						nudYbph1.Text= frmdata.dParamValue.ToString() ;
						lblYbpl1.Text= frmdata.shortname(frmdata.getNameFromdtAdr(dr["cAlarm3"])) ;
						lblYbpl1.Visible=frmdata.bnull ;
						nudYbpl1.Visible=frmdata.bnull ;
						nudYbpl1.Text= frmdata.dParamValue.ToString() ;
						lblYbl1.Text= frmdata.shortname(frmdata.getNameFromdtAdr(dr["cAlarm4"])) ;
						lblYbl1.Visible=frmdata.bnull ;
						nudYbl1.Visible=frmdata.bnull ;
						nudYbl1.Text= frmdata.dParamValue.ToString() ;
					}
					else
					{
						cmbWave4.SelectedItem =frmdata.getNameFromdtMeter(dr["cPhaseAItem"]) ;
						cmbLc4.SelectedIndex = frmdata.ilcindex ;
						cmbWave5.SelectedItem =frmdata.getNameFromdtMeter(dr["cPhaseBItem"]) ;
						cmbLc5.SelectedIndex = frmdata.ilcindex ;
						cmbWave6.SelectedItem =frmdata.getNameFromdtMeter(dr["cPhaseCItem"]) ;
						cmbLc6.SelectedIndex = frmdata.ilcindex ;
						lblYbh2.Text= frmdata.shortname(frmdata.getNameFromdtAdr(dr["cAlarm1"])) ;
						lblYbh2.Visible=frmdata.bnull ;
						nudYbh2.Visible=frmdata.bnull ;
						nudYbh2.Text= frmdata.dParamValue.ToString() ;
						lblYbph2.Text= frmdata.shortname(frmdata.getNameFromdtAdr(dr["cAlarm2"])) ;
						lblYbph2.Visible=frmdata.bnull ;
						nudYbph2.Visible=frmdata.bnull ;
						nudYbph2.Text= frmdata.dParamValue.ToString() ;
						lblYbpl2.Text= frmdata.shortname(frmdata.getNameFromdtAdr(dr["cAlarm3"])) ;
						lblYbpl2.Visible=frmdata.bnull ;
						nudYbpl2.Visible=frmdata.bnull ;
						nudYbpl2.Text= frmdata.dParamValue.ToString() ;
						lblYbl2.Text= frmdata.shortname(frmdata.getNameFromdtAdr(dr["cAlarm4"])) ;
						lblYbl2.Visible=frmdata.bnull ;
						nudYbl2.Visible=frmdata.bnull ;
						nudYbl2.Text= frmdata.dParamValue.ToString() ;
					}
				}
				else
				{
					if(ipnl==1)
					{
						lblYbh1.Visible=false ;
						nudYbh1.Visible=false ;
						lblYbph1.Visible=false ;
						nudYbph1.Visible=false ;
						lblYbpl1.Visible=false ;
						nudYbpl1.Visible=false ;
						lblYbl1.Visible=false ;
						nudYbl1.Visible=false ;
					}
					else
					{
						lblYbh2.Visible=false ;
						nudYbh2.Visible=false ;
						lblYbph2.Visible=false ;
						nudYbph2.Visible=false ;
						lblYbpl2.Visible=false ;
						nudYbpl2.Visible=false ;
						lblYbl2.Visible=false ;
						nudYbl2.Visible=false ;
					}
				}
			}
			else
			{
				if(ipnl==1)
				{
					lblYbh1.Visible=false ;
					nudYbh1.Visible=false ;
					lblYbph1.Visible=false ;
					nudYbph1.Visible=false ;
					lblYbpl1.Visible=false ;
					nudYbpl1.Visible=false ;
					lblYbl1.Visible=false ;
					nudYbl1.Visible=false ;
				}
				else
				{
					lblYbh2.Visible=false ;
					nudYbh2.Visible=false ;
					lblYbph2.Visible=false ;
					nudYbph2.Visible=false ;
					lblYbpl2.Visible=false ;
					nudYbpl2.Visible=false ;
					lblYbl2.Visible=false ;
					nudYbl2.Visible=false ;
				}
			}
		}

		/// <summary>
		/// Choosing a meter for panel 1 refills cmbWave1-3, repaints curves 1-3 and copies their
		/// indexes into gbWave4-6.
		/// </summary>
		private void cmbWave_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			setcmbWaveSelect(1,cmbWave.SelectedIndex) ;
			dlanypaint(1);
			dlanypaint(2);
			dlanypaint(3);
			gbWave4.comboBox1.SelectedIndex=cmbWave1.SelectedIndex ;
			gbWave5.comboBox1.SelectedIndex=cmbWave2.SelectedIndex ;
			gbWave6.comboBox1.SelectedIndex=cmbWave3.SelectedIndex ;
		}

		/// <summary>
		/// Choosing a meter for panel 2 refills cmbWave4-6, repaints curves 4-6 and copies their
		/// indexes into gbWave1-3.
		/// </summary>
		private void cmbYb_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			setcmbWaveSelect(2,cmbYb.SelectedIndex) ;
			dlanypaint(4);
			dlanypaint(5);
			dlanypaint(6);
			gbWave1.comboBox1.SelectedIndex=cmbWave4.SelectedIndex ;
			gbWave2.comboBox1.SelectedIndex=cmbWave5.SelectedIndex ;
			gbWave3.comboBox1.SelectedIndex=cmbWave6.SelectedIndex ;
									
		}

		#region cmbWave1-6
		/// <summary>
		/// Picking a single item looks up its range index, repaints that curve and clears the
		/// panel's meter choice to -1. The guard copies the index only when gbWave4 has enough
		/// items; -1 always passes and clears the selection there.
		/// </summary>
		private void cmbWave1_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			cmbLc1.SelectedIndex=frmdata.getlcindex1(cmbWave1.SelectedIndex) ;
			dlanypaint(1);
			if(gbWave4.comboBox1.Items.Count>cmbWave1.SelectedIndex)
			{
				gbWave4.comboBox1.SelectedIndex=cmbWave1.SelectedIndex ;
			}
			cmbWave.SelectedIndex=-1 ;
		}

		private void cmbWave2_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			cmbLc2.SelectedIndex=frmdata.getlcindex1(cmbWave2.SelectedIndex) ;
			dlanypaint(2);
			if(gbWave5.comboBox1.Items.Count>cmbWave2.SelectedIndex)
			{
				gbWave5.comboBox1.SelectedIndex=cmbWave2.SelectedIndex ;
			}
			cmbWave.SelectedIndex=-1 ;
		}

		private void cmbWave3_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			cmbLc3.SelectedIndex=frmdata.getlcindex1(cmbWave3.SelectedIndex) ;
			dlanypaint(3);
			if(gbWave6.comboBox1.Items.Count>cmbWave3.SelectedIndex)
			{
				gbWave6.comboBox1.SelectedIndex=cmbWave3.SelectedIndex ;
			}
			cmbWave.SelectedIndex=-1 ;
		}

		private void cmbWave4_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			cmbLc4.SelectedIndex=frmdata.getlcindex1(cmbWave4.SelectedIndex) ;
			dlanypaint(4);
			if(gbWave1.comboBox1.Items.Count>cmbWave4.SelectedIndex)
			{
				gbWave1.comboBox1.SelectedIndex=cmbWave4.SelectedIndex ;
			}
			cmbYb.SelectedIndex=-1 ;
		}

		private void cmbWave5_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			cmbLc5.SelectedIndex=frmdata.getlcindex1(cmbWave5.SelectedIndex) ;
			dlanypaint(5);
			if(gbWave2.comboBox1.Items.Count>cmbWave5.SelectedIndex)
			{
				gbWave2.comboBox1.SelectedIndex=cmbWave5.SelectedIndex ;
			}
			cmbYb.SelectedIndex=-1 ;
		}

		private void cmbWave6_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			cmbLc6.SelectedIndex=frmdata.getlcindex1(cmbWave6.SelectedIndex) ;
			dlanypaint(6);
			if(gbWave3.comboBox1.Items.Count>cmbWave6.SelectedIndex)
			{
				gbWave3.comboBox1.SelectedIndex=cmbWave6.SelectedIndex ;
			}
			cmbYb.SelectedIndex=-1 ;
		}		
		#endregion

		#region cmbLc1-6
		/// <summary>
		/// Stores the chosen range index for the selected item through setlcindex1, then repaints
		/// only that curve.
		/// </summary>
		private void cmbLc1_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			frmdata.setlcindex1(cmbWave1.SelectedIndex,cmbLc1.SelectedIndex) ;
			dlanypaint(1);
		}

		private void cmbLc2_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			frmdata.setlcindex1(cmbWave2.SelectedIndex,cmbLc2.SelectedIndex) ;
			dlanypaint(2);
		}


		private void cmbLc3_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			frmdata.setlcindex1(cmbWave3.SelectedIndex,cmbLc3.SelectedIndex) ;
			dlanypaint(3);
		}

		private void cmbLc4_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			frmdata.setlcindex1(cmbWave4.SelectedIndex,cmbLc4.SelectedIndex) ;
			dlanypaint(4);
		}

		private void cmbLc5_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			frmdata.setlcindex1(cmbWave5.SelectedIndex,cmbLc5.SelectedIndex) ;
			dlanypaint(5);
		}

		private void cmbLc6_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			frmdata.setlcindex1(cmbWave6.SelectedIndex,cmbLc6.SelectedIndex) ;
			dlanypaint(6);
		}
		#endregion
		#region pnl01_04
		/// <summary>
		/// The panel turns Aqua while focus is inside it and Silver when focus leaves.
		/// </summary>
		private void pnl01_Enter(object sender, EventArgs e)
		{
			Color c=Color.Aqua ;
			pnl01.BackColor =c;
		}

		private void pnl01_Leave(object sender, EventArgs e)
		{
			Color c=Color.FromKnownColor(KnownColor.Silver) ;
			pnl01.BackColor =c;
		}

		private void pnl04_Enter(object sender, EventArgs e)
		{
			Color c=Color.Aqua ;
			pnl04.BackColor =c;
		}

		private void pnl04_Leave(object sender, EventArgs e)
		{
			Color c=Color.FromKnownColor(KnownColor.Silver) ;
			pnl04.BackColor =c;
		}
		#endregion
		#region
		/// <summary>
		/// Uses the same cross mapping and item-count guards as the cmbWave1-6 handlers, for all
		/// six curves at once.
		/// </summary>
		private void setwaveindex()
		{
			if(gbWave4.comboBox1.Items.Count>cmbWave1.SelectedIndex)
			{
				gbWave4.comboBox1.SelectedIndex=cmbWave1.SelectedIndex ;
			}
			if(gbWave5.comboBox1.Items.Count>cmbWave2.SelectedIndex)
			{
				gbWave5.comboBox1.SelectedIndex=cmbWave2.SelectedIndex ;
			}

			if(gbWave6.comboBox1.Items.Count>cmbWave3.SelectedIndex)
			{
				gbWave6.comboBox1.SelectedIndex=cmbWave3.SelectedIndex ;
			}
			if(gbWave1.comboBox1.Items.Count>cmbWave4.SelectedIndex)
			{
				gbWave1.comboBox1.SelectedIndex=cmbWave4.SelectedIndex ;
			}
			if(gbWave2.comboBox1.Items.Count>cmbWave5.SelectedIndex)
			{
				gbWave2.comboBox1.SelectedIndex=cmbWave5.SelectedIndex ;
			}
			if(gbWave3.comboBox1.Items.Count>cmbWave6.SelectedIndex)
			{
				gbWave3.comboBox1.SelectedIndex=cmbWave6.SelectedIndex ;
			}
		}

		/// <summary>
		/// Every gbWave gets frmdata first. Only then are their item lists filled and the indexes
		/// copied from cmbWave1-6.
		/// </summary>
		private void setpnleWave()
		{
			gbWave1.frmdata=frmdata ;
			gbWave2.frmdata=frmdata ;
			gbWave3.frmdata=frmdata ;
			gbWave4.frmdata=frmdata ;
			gbWave5.frmdata=frmdata ;
			gbWave6.frmdata=frmdata ;
			setwaveItems() ;
			setwaveindex() ;
		}
		#endregion
	}
}
