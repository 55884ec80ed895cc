/*
 * Builds this form's display from the controller definitions in frmdata.dssys: wave selectors,
 * lamp labels and buttons, the meter panel and the polled lamp addresses, each filtered by cType.
 * It also relabels the UI when the language changes. The network half connects to a controller,
 * either by accepting one inbound TCP connection or by dialing the "ip:port" held in
 * gcPhoneNumber. It then drives a request chain: askAllData or askJk queue requests in alSendData
 * and send entry 0, and OnRtuLineReceived reassembles each reply in breceive2, validates and
 * stores it, then sends the next entry until the list is exhausted. setlampht must run before
 * setlamp, since setlamp only clears and reads the hashtables and saddress array it creates.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Net.Sockets;
using System.Windows.Forms;

namespace elvalia
{
	/// <summary>
	/// Form1 的摘要说明。
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form
	{
		//设置wave combobox的items
		void setwaveItems()
		{
			// Refreshes frmdata before aceItemName is copied, so the six wave selectors are
			// rebuilt from its current contents.
			this.frmdata.getWaveItemArray();
			gbWave1.comboBox1.Items.Clear();
			gbWave2.comboBox1.Items.Clear();
			gbWave3.comboBox1.Items.Clear();
			gbWave4.comboBox1.Items.Clear();
			gbWave5.comboBox1.Items.Clear();
			gbWave6.comboBox1.Items.Clear();
			// One array is shared by all six combo boxes; each AddRange adds the same item
			// objects, so the selectors always offer identical lists.
			Object[] obj=new Object[this.frmdata.aceItemName.Count];
			this.frmdata.aceItemName.CopyTo(obj);
			
			gbWave1.comboBox1.Items.AddRange(obj);
			gbWave2.comboBox1.Items.AddRange(obj);
			gbWave3.comboBox1.Items.AddRange(obj);
			gbWave4.comboBox1.Items.AddRange(obj);
			gbWave5.comboBox1.Items.AddRange(obj);
			gbWave6.comboBox1.Items.AddRange(obj);
		}
		// wave的maintain
		private void btneWave_Click(object sender, System.EventArgs e)
		{
			// Leaves the wave maintenance panel and returns to pnlDl0, the same panel
			// setpnlvisible falls back to.
			pnlDl0.Visible=true;
			pnleWave.Visible=false;
		}
		private void dispwave()
		{
			gbWave1.readdata();
			gbWave2.readdata();
			gbWave3.readdata();
			gbWave4.readdata();
			gbWave5.readdata();
			gbWave6.readdata();
		}
		private void wavehighlight()
		{
			gbWave1.Highlight=bhighlight;
			gbWave2.Highlight=bhighlight;
			gbWave3.Highlight=bhighlight;
			gbWave4.Highlight=bhighlight;
			gbWave5.Highlight=bhighlight;
			gbWave6.Highlight=bhighlight;
		}
		void setlampht()
		{
			// The lookup tables are recreated from scratch, so this must run before setlamp, which
			// only clears and reads them.
			htbtn=new Hashtable();
			htlbl=new Hashtable();	
			htbtnImage1=new Hashtable();
			htbtnImage2=new Hashtable();
			htbtnCode=new Hashtable();
			// Button keys are two-digit strings so they match the zero-padded iDispNumber values
			// setlamp builds, e.g. display number 4 becomes "04" and selects btnStart.
			htbtn.Add("00",btnCont);
			htbtn.Add("01",btnAuto);
			htbtn.Add("02",btnMan);
			htbtn.Add("03",btnTest);
			htbtn.Add("04",btnStart);
			htbtn.Add("05",btnStop);
			htbtn.Add("06",btnMute);
			// Holds up to 20 lamp addresses that setlamp fills as 4-digit hex strings.
			saddress=new string[20];
		}
		void setlamp()
		{
			// First pass covers non-button lamps for the current controller type, in cLampId
			// order; only labels already present in htlbl are updated.
			DataView dvlamp=new DataView(this.frmdata.dssys.dtLamp,"controller_type = '"+cType+"' AND bButton=FALSE",
			"cLampId", DataViewRowState.CurrentRows);

			// The image and code tables are cleared because the button pass below refills them for
			// the current controller type.
			htbtnImage1.Clear();
			htbtnImage2.Clear();
			htbtnCode.Clear();
				 
			System.Collections.IEnumerator enumerator=dvlamp.GetEnumerator();
			if(enumerator.MoveNext())
			{
				do
				{
					DataRowView dresult=(DataRowView)enumerator.Current;
					if(dresult["cLampId"]!=null)
					{
						string temp=Convert.ToString(dresult["cLampId"]);
						bool bdisp=false;
						if(dresult["bDisp"]!=DBNull.Value)bdisp=Convert.ToBoolean(dresult["bDisp"]);
						if(htlbl.Contains(temp))
						{
							Label lbl2=(Label)htlbl[temp];
							lbl2.Text=this.frmdata.menulanguage.getTypeText("dtLamp_"+temp);
							// Label visibility follows bDisp, and a null bDisp keeps the label
							// hidden.
							lbl2.Visible=bdisp;
						}
					}
					 
				}while(enumerator.MoveNext());
			}
			// Second pass covers lamps shown as buttons, keyed by their display number rather than
			// their lamp id.
			System.Collections.IEnumerator enumerator2=new DataView(this.frmdata.dssys.dtLamp,"controller_type = '"+cType+"' AND bButton=TRUE",
			"iDispNumber", DataViewRowState.CurrentRows).GetEnumerator();
			if(enumerator2.MoveNext())
			{
				do
				{
					DataRowView dresult=(DataRowView)enumerator2.Current;  
					

					if(dresult["iDispNumber"]!=DBNull.Value)
					{ 
 
						// PadLeft turns e.g. "3" into "03" to match the htbtn keys; a display
						// number with no matching button is skipped.
						string temp=Convert.ToString(dresult["iDispNumber"]).PadLeft(2,'0');
						bool bdisp=false;
						if(dresult["bDisp"]!=DBNull.Value)bdisp=Convert.ToBoolean(dresult["bDisp"]);
						// Defaults used when the row has no size: 72 wide by 112 high.
						int iHeight=112;
						int iWidth=72;
						if(dresult["iHeight"]!=DBNull.Value)iHeight=Convert.ToInt32(dresult["iHeight"]);
						if(dresult["iWidth"]!=DBNull.Value)iWidth=Convert.ToInt32(dresult["iWidth"]);
						if(htbtn.Contains(temp))
						{ 
							Button btn=(Button)htbtn[temp];
							btn.Visible=bdisp;
							System.Drawing.Size btnsize=new System.Drawing.Size(iWidth,iHeight); 
							btn.Size=btnsize;
							Point btnplace=btn.Location;
							// Centres the button vertically on y = 55 but never above 0: height 72
							// gives y = 55 - 36 = 19, while the default 112 gives 55 - 56 = -1,
							// clamped to 0.
							System.Drawing.Point point_pic1=new System.Drawing.Point(btnplace.X,Math.Max(55-iHeight/2,0));
							btn.Location=point_pic1;
							 
							if(dresult["cBackgroundImage"]!=null)
							{
								string fn=this.gcurrentpath+"/"+Convert.ToString(dresult["cBackgroundImage"]);
								if(System.IO.File.Exists(fn))
								{
									System.Drawing.Image img =System.Drawing.Image.FromFile(fn);
									btn.BackgroundImage=img;
									// The normal image is kept in htbtnImage1 and the lit image in
									// htbtnImage2, both under the same two-digit key, so a button
									// can be switched between them later.
									htbtnImage1[temp]=img;
								}
							}
							if(dresult["cImageLight"]!=null)
							{
								string fn=this.gcurrentpath+"/"+Convert.ToString(dresult["cImageLight"]);
								if(System.IO.File.Exists(fn))
								{
									System.Drawing.Image img =System.Drawing.Image.FromFile(fn);
									htbtnImage2[temp]=img;
								}
							}
							// Records which cLampId the button represents, under the same key as
							// its images.
							htbtnCode[temp]=dresult["cLampId"];
						}
					}
				}while(enumerator2.MoveNext());
			}

			// Third pass reuses the view over every lamp of this controller type, sorted by
			// address, to build the list of addresses to poll.
			dvlamp.RowFilter="controller_type = '"+cType+"'";
			dvlamp.Sort="iAdress";
			int tempadress=-1;
			int lampnum=0;
			System.Collections.IEnumerator enumerator1=dvlamp.GetEnumerator();
			if(enumerator1.MoveNext())
			{
				do
				{
					DataRowView dresult=(DataRowView)enumerator1.Current;
					if(dresult["iAdress"]!=DBNull.Value)
					{ 
						int temp=Convert.ToInt32(dresult["iAdress"]); 
						// Only consecutive duplicates are skipped, which removes all duplicates
						// because the view is sorted by iAdress; zero or negative addresses are
						// ignored and at most 20 are kept.
						if(temp!=tempadress  && temp>0 && lampnum<20)
						{ 
							// Stored as 4-digit uppercase hex, e.g. address 300 becomes "012C".
							saddress[lampnum]=temp.ToString("X4");
							lampnum++;
							tempadress=temp;
						}
					}
				}while(enumerator1.MoveNext());
			}
		}
		void setMeterPanel()
		{
			// The panel is hidden and emptied while its meters are rebuilt, and htMeters is
			// cleared with it so the table only references the new controls.
			this.pnlMeter.Visible=false;
			this.pnlMeter.Controls.Clear();
			this.htMeters.Clear();
			string sfilter="controller_type = '"+cType+"'";
			// Meters are taken in descending display number, and each is docked to the left as it
			// is added.
			DataView dvmeter=new DataView(this.frmdata.dssys.dtMeter,sfilter,"iDispNumber DESC", 	DataViewRowState.CurrentRows);
			
			int metersnum=0;
			System.Collections.IEnumerator enumerator=dvmeter.GetEnumerator();
			if(enumerator.MoveNext())
			{
				do
				{
					DataRowView dresult=(DataRowView)enumerator.Current;
					if(dresult["cMeterType"]!=null)
					{
						string meterType=Convert.ToString(dresult["cMeterType"]);
						bool bDisp=true;
						// Visibility defaults to true; bDisplay overrides it, and for dynamic-type
						// meters bDisplay1 overrides again when bTypeControlDisplay is set.
						if(dresult["bDisplay"]!=DBNull.Value)bDisp=Convert.ToBoolean(dresult["bDisplay"]);
						if(dresult["bDynamicType"]!=DBNull.Value && Convert.ToBoolean(dresult["bDynamicType"])==true)
						{
						  if(dresult["bTypeControlDisplay"]!=DBNull.Value 
							&& Convert.ToBoolean(dresult["bTypeControlDisplay"])==true 
							&& dresult["bDisplay1"]!=DBNull.Value)
							bDisp=Convert.ToBoolean(dresult["bDisplay1"]);
						}
						// The key joins type and row position, e.g. the third meter row of type
						// "Oil" gives "Oil2"; metersnum counts every row with a type, including
						// types no branch below handles.
						string key=meterType+metersnum;
						if(meterType.Equals("Lamp"))
						{
							Meter.gbLamp gbl=new Meter.gbLamp();
							gbl.controller_type=cType;
							gbl.dsSys1=this.frmdata.dssys;
							gbl.frmdata=this.frmdata;
							gbl.cMeterId=Convert.ToString(dresult["cMeterId"]);
							gbl.cLanguage=this.frmdata.cLanguage;
							gbl.Highlight=bhighlight;
							gbl.Dock=DockStyle.Left;
							gbl.Visible=bDisp;
							this.pnlMeter.Controls.Add(gbl);
							htMeters[key]=gbl;

						}
						if(meterType.Equals("Pressure"))
						{ 
							Meter.gbOp gbl=new Meter.gbOp();
							gbl.controller_type=cType;
							gbl.dsSys1=this.frmdata.dssys;
							gbl.frmdata=this.frmdata;
							gbl.cMeterId=Convert.ToString(dresult["cMeterId"]);
							gbl.cLanguage=this.frmdata.cLanguage;
							gbl.Highlight=bhighlight;
							gbl.Dock=DockStyle.Left;
							// The Company caption depends on frmdata.bDispLogo: a fixed name when
							// it is set, otherwise the meter type.
							if(this.frmdata.bDispLogo)
							{
								gbl.Company="Torledor";
							}
							else  gbl.Company="Pressure";
							gbl.Visible=bDisp;
							this.pnlMeter.Controls.Add(gbl);
							htMeters[key]=gbl;
						}
						if(meterType.Equals("Speed"))
						{ 
                            Meter.gbZs gbl = new Meter.gbZs();
							gbl.controller_type=cType;
							gbl.dsSys1=this.frmdata.dssys;
							gbl.frmdata=this.frmdata;
							gbl.cMeterId=Convert.ToString(dresult["cMeterId"]);
							gbl.cLanguage=this.frmdata.cLanguage;
							gbl.Highlight=bhighlight;
							gbl.Dock=DockStyle.Left;
							if(this.frmdata.bDispLogo)
							{
								gbl.Company="Torledor";
							}
							else  gbl.Company="Speed";
							gbl.Visible=bDisp;
							this.pnlMeter.Controls.Add(gbl);
							htMeters[key]=gbl;
						}
						if(meterType.Equals("Alarm"))
						{ 
							Meter.gbAlarmCode gbl=new Meter.gbAlarmCode();
							gbl.controller_type=cType;
							gbl.dsSys1=this.frmdata.dssys;
							gbl.frmdata=this.frmdata;
							gbl.cMeterId=Convert.ToString(dresult["cMeterId"]);
							gbl.cLanguage=this.frmdata.cLanguage;
							gbl.Highlight=bhighlight;
							gbl.Dock=DockStyle.Left;
							gbl.Visible=bDisp;
							this.pnlMeter.Controls.Add(gbl);
							htMeters[key]=gbl;
						}
						if(meterType.Equals("Tempearture"))
						{ 
							Meter.gbT gbl=new Meter.gbT();
							gbl.controller_type=cType;
							gbl.dsSys1=this.frmdata.dssys;
							gbl.frmdata=this.frmdata;
							gbl.cMeterId=Convert.ToString(dresult["cMeterId"]);
							gbl.cLanguage=this.frmdata.cLanguage;
							gbl.Highlight=bhighlight;
							gbl.Dock=DockStyle.Left;
							gbl.Visible=bDisp;
							this.pnlMeter.Controls.Add(gbl);
							htMeters[key]=gbl;
						}
						if(meterType.Equals("Voltage"))
						{ 
							Meter.gbV gbl=new Meter.gbV();
							gbl.controller_type=cType;
							gbl.dsSys1=this.frmdata.dssys;
							gbl.frmdata=this.frmdata;
							gbl.cMeterId=Convert.ToString(dresult["cMeterId"]);
							gbl.cLanguage=this.frmdata.cLanguage;
							gbl.Highlight=bhighlight;
							gbl.Dock=DockStyle.Left;
							gbl.Visible=bDisp;
							this.pnlMeter.Controls.Add(gbl);
							htMeters[key]=gbl;
						}
						if(meterType.Equals("Oil"))
						{ 
							Meter.gbOl gbl=new Meter.gbOl();
							gbl.controller_type=cType;
							gbl.dsSys1=this.frmdata.dssys;
							gbl.frmdata=this.frmdata;
							gbl.cMeterId=Convert.ToString(dresult["cMeterId"]);
							gbl.cLanguage=this.frmdata.cLanguage;
							gbl.Highlight=bhighlight;
							gbl.Dock=DockStyle.Left;
							gbl.Visible=bDisp;
							this.pnlMeter.Controls.Add(gbl);
							htMeters[key]=gbl;

						} 
						if(meterType.Equals("List"))
						{ 
							Meter.gbList gbl=new Meter.gbList();
							gbl.controller_type=cType;
							gbl.dsSys1=this.frmdata.dssys;
							gbl.frmdata=this.frmdata;
							gbl.cMeterId=Convert.ToString(dresult["cMeterId"]);
							gbl.cLanguage=this.frmdata.cLanguage;
							gbl.Highlight=bhighlight;
							gbl.Dock=DockStyle.Left;
							gbl.Visible=bDisp;
							this.pnlMeter.Controls.Add(gbl);
							htMeters[key]=gbl;
						}
						metersnum++;
					}
				}while(enumerator.MoveNext());
			}
			this.pnlMeter.Visible=true;
			// The panel is shown again after the rebuild unless frmdata.bMask keeps it hidden.
			if(this.frmdata.bMask)pnlMeter.Visible=false;
 
			DataView dvSensor=new DataView(this.frmdata.dssys.dtSensor,sfilter,"iDispNumber DESC", 	DataViewRowState.CurrentRows);
			// The adjust button is enabled only when dtSensor has at least one row for this
			// controller type.
			if(dvSensor.Count>0)
			{
				this.btnAdj.Enabled=true;
			}
			else this.btnAdj.Enabled=false;
		}

		void getpnlvisible()
		{
		 	// Records which panel is open before all three are hidden. The checks run in order, so
		 	// a later visible panel wins (eWave 9 over Adr 8 over Dl0 7), and if none is visible
		 	// the previous value is kept.
		 	int pnl=Module1.pnlvisible;
			if(pnlDl0.Visible)pnl=7;
			Module1.pnlvisible=pnl;
			int pnl1=Module1.pnlvisible;
			if(pnlAdr.Visible)pnl1=8;
			Module1.pnlvisible=pnl1;
			int pnl2=Module1.pnlvisible;
			if(pnleWave.Visible)pnl2=9;
			Module1.pnlvisible=pnl2;
 
			this.pnlDl0.Visible=false;
			this.pnlAdr.Visible=false;
			this.pnleWave.Visible=false;
		}
		void setpnlvisible()
		{
			this.pnlDl0.Visible=false;
			this.pnlAdr.Visible=false;
			this.pnleWave.Visible=false;
			// Shows only the panel recorded by getpnlvisible; any value other than 8 or 9 falls
			// back to pnlDl0.
			switch(Module1.pnlvisible)
			{
				case 7:
					this.pnlDl0.Visible=true;
	 				break;
				case 8:
					this.pnlAdr.Visible=true;
					break;
				case 9:
					pnleWave.Visible=true;
					break;
				default:
					this.pnlDl0.Visible=true;
					break;
			}
 
		}

		private void btnEC_Click(object sender, System.EventArgs e)
		{

		}
		private void frmabout_button4_Click(object sender, System.EventArgs e)//////select language
		{
			setlanguage();
		}
		/// <summary>
		/// The language name is refreshed in frmdata first so setlanguage1 and any open child forms
		/// read the new text.
		/// </summary>
		private void setlanguage()
		{
			this.frmdata.getlanguagename();
			cLanguage=frmdata.cLanguage;
			setlanguage1();
			setPbLanguage();
			if(this.frmsetparam!=null)frmsetparam.setlanguage(cLanguage);
			if(this.frmadjust!=null)frmadjust.setlanguage();
		}
		private void setlanguage1()
		{ 
			this.button1.Text=this.frmdata.menulanguage.getText("TEXT_button1_Text");	
			this.button2.Text=this.frmdata.menulanguage.getText("TEXT_button2_Text");	
			this.button3.Text=this.frmdata.menulanguage.getText("TEXT_button3_Text");	
			this.button4.Text=this.frmdata.menulanguage.getText("TEXT_button4_Text");		
			this.tipWaveplay.SetToolTip(this.button1,this.frmdata.menulanguage.getText("TEXT_SetToolTip_Form1_button1"));
			this.tipWaveplay.SetToolTip(this.button2,this.frmdata.menulanguage.getText("TEXT_SetToolTip_Form1_button2"));
			this.btnAdr1.Text=this.frmdata.menulanguage.getText("TEXT_btnAdr1_Text");		
			this.btnAdr2.Text=this.frmdata.menulanguage.getText("TEXT_btnAdr2_Text");		
			this.btnAdj.Text=this.frmdata.menulanguage.getText("TEXT_btnAdj_Text");		
			this.btnSet.Text=this.frmdata.menulanguage.getText("TEXT_btnSet_Text");		
			this.btnAdr.Text=this.frmdata.menulanguage.getText("TEXT_btnAdr_Text");		
			this.btnSave.Text=this.frmdata.menulanguage.getText("TEXT_btnSave_Text");		
			this.btnHelp.Text=this.frmdata.menulanguage.getText("TEXT_btnHelp_Text");		
			this.btnLoad.Text=this.frmdata.menulanguage.getText("TEXT_btnLoad_Text");		
			this.btnRead.Text=this.frmdata.menulanguage.getText("TEXT_btnRead_Text");		
			this.btnIoData.Text=this.frmdata.menulanguage.getText("TEXT_btnIoData_Text");		
			this.btnAlcodeAdr.Text=this.frmdata.menulanguage.getText("TEXT_btnAlcodeAdr_Text");		
			this.btnAdjAdr.Text=this.frmdata.menulanguage.getText("TEXT_btnAdjAdr_Text");		
			this.btnPowerAdr.Text=this.frmdata.menulanguage.getText("TEXT_btnPowerAdr_Text");		
			this.btnAlarmAdr.Text=this.frmdata.menulanguage.getText("TEXT_btnAlarmAdr_Text");	 
			this.btnSetAdr.Text=this.frmdata.menulanguage.getText("TEXT_btnSetAdr_Text");		
			this.btnLampAdr.Text=this.frmdata.menulanguage.getText("TEXT_btnLampAdr_Text");		
			this.btnBitAdr.Text=this.frmdata.menulanguage.getText("TEXT_btnBitAdr_Text");		
			this.btnAdrCos.Text=this.frmdata.menulanguage.getText("TEXT_btnAdrCos_Text");		
			this.btnWri.Text=this.frmdata.menulanguage.getText("TEXT_btnWri_Text");		
			this.btnPrn.Text=this.frmdata.menulanguage.getText("TEXT_btnPrn_Text");		
			this.btnExpansion.Text=this.frmdata.menulanguage.getText("TEXT_btnExpansion_Text");		
			this.btnSetList.Text=this.frmdata.menulanguage.getText("TEXT_btnSetList_Text");		
			this.btnSetList1.Text=this.frmdata.menulanguage.getText("TEXT_btnSetList1_Text");		
 
			this.btnCreateType.Text=this.frmdata.menulanguage.getText("TEXT_btnCreateTypeText");
		  
			label34.Text=this.frmdata.menulanguage.getText("TEXT_label34_Text");	
			label31.Text=this.frmdata.menulanguage.getText("TEXT_label31_Text");	
			label32.Text=this.frmdata.menulanguage.getText("TEXT_label32_Text");	
			label30.Text=this.frmdata.menulanguage.getText("TEXT_label30_Text");	
			label28.Text=this.frmdata.menulanguage.getText("TEXT_label28_Text");	
			label29.Text=this.frmdata.menulanguage.getText("TEXT_label29_Text");	
			label27.Text=this.frmdata.menulanguage.getText("TEXT_label27_Text");	
			label33.Text=this.frmdata.menulanguage.getText("TEXT_label33_Text");	
			// Several labels share the TEXT_label98_Text entry, so they always show the same
			// caption.
			label96.Text=this.frmdata.menulanguage.getText("TEXT_label98_Text");	
			label98.Text=this.frmdata.menulanguage.getText("TEXT_label98_Text");	
			label97.Text=this.frmdata.menulanguage.getText("TEXT_label98_Text");	
			label81.Text=this.frmdata.menulanguage.getText("TEXT_label98_Text");	
			label80.Text=this.frmdata.menulanguage.getText("TEXT_label98_Text");	
			label77.Text=this.frmdata.menulanguage.getText("TEXT_label98_Text");	
			this.lblSn.Text=this.frmdata.menulanguage.getText("TEXT_lblSn_Text");
			this.tbbOpen.ToolTipText=this.frmdata.menulanguage.getText("TEXT_tbbOpen_ToolTipText");
			this.tbbPlay.ToolTipText=this.frmdata.menulanguage.getText("TEXT_tbbPlay_ToolTipText");
			this.tbbTop.ToolTipText=this.frmdata.menulanguage.getText("TEXT_tbbTop_ToolTipText");
			this.tbbBottom.ToolTipText=this.frmdata.menulanguage.getText("TEXT_tbbBottom_ToolTipText");
			this.tbbStop.ToolTipText=this.frmdata.menulanguage.getText("TEXT_tbbStop_ToolTipText");
			this.tbbSetup.ToolTipText=this.frmdata.menulanguage.getText("TEXT_tbbSetup_ToolTipText");
			this.tbbReturn.ToolTipText=this.frmdata.menulanguage.getText("TEXT_tbbReturn_ToolTipText");

			rbnCom.Text=this.frmdata.menulanguage.getText("TEXT_rbnCom_Text");
			this.txtStaus.Text=this.frmdata.menulanguage.getText("TEXT_txtStaus_Text");
			chkRec.Text=this.frmdata.menulanguage.getText("TEXT_chkRec_Text");

			tipWaveplay.SetToolTip(this.btnPrn,this.frmdata.menulanguage.getText("TEXT_SetToolTip_btnPrn"));
			this.tipWaveplay.SetToolTip(this.btnWri,this.frmdata.menulanguage.getText("TEXT_SetToolTip_btnWri"));
			this.tipWaveplay.SetToolTip(this.btnLine,this.frmdata.menulanguage.getText("TEXT_SetToolTip_btnLine"));
			this.tipWaveplay.SetToolTip(this.btnAlright,this.frmdata.menulanguage.getText("TEXT_SetToolTip_btnAlright"));
			this.tipWaveplay.SetToolTip(this.btnSave,this.frmdata.menulanguage.getText("TEXT_SetToolTip_btnSave"));
			this.tipWaveplay.SetToolTip(this.btnLoad,this.frmdata.menulanguage.getText("TEXT_SetToolTip_btnLoad"));
			this.tipWaveplay.SetToolTip(this.btnSetCom,this.frmdata.menulanguage.getText("TEXT_SetToolTip_btnSetCom"));
			this.tipWaveplay.SetToolTip(this.btnSetModem,this.frmdata.menulanguage.getText("TEXT_SetToolTip_btnSetModem"));
			this.tipWaveplay.SetToolTip(this.btnRead,this.frmdata.menulanguage.getText("TEXT_SetToolTip_btnRead"));
			this.tipWaveplay.SetToolTip(this.btnAlup,this.frmdata.menulanguage.getText("TEXT_SetToolTip_btnAlup"));
			this.tipWaveplay.SetToolTip(this.btnAbout,this.frmdata.menulanguage.getText("TEXT_SetToolTip_btnAbout"));
			this.tipWaveplay.SetToolTip(this.btnPlay,this.frmdata.menulanguage.getText("TEXT_SetToolTip_btnPlay"));

			if(pnlDl0.Visible)pnlDl0.Invalidate();
			// In NET and CLIENT line modes label30 gets a different caption, overwriting the one
			// set above.
			if(gcLineType.Equals("NET") || gcLineType.Equals("CLIENT"))
			{ 
				label30.Text=this.frmdata.menulanguage.getText("TEXT_label30_1_Text");	
			}
			// Relabelling also rebuilds the combo boxes, the wave panel and the lamps, because
			// their texts come from the language tables; setlamp here relies on setlampht having
			// run.
			setcombobox();
			setpnleWave();
			setlamp();			
			this.panel1.Invalidate();
		}

		/// <summary>
		/// RTU tcp监听线程
		/// </summary>
		private void DoRtuListen()
		{
			/* 线程设定sleep的时间 */
			System.Threading.Thread.Sleep(1000);
			// Any failure in listening, accepting or setting up the connection is passed to
			// dispexception instead of ending the thread.
			try
			{
				TcpListener listener = new TcpListener(502);
				listener.Start();
				rtulistener = listener; // only the listener that got 502 (Load and rbnNet both start one)
				
				// Blocks this thread until one client connects; only that single socket is
				// accepted, after which the method returns.
				Socket rtusocket = rtulistener.AcceptSocket();
				// The connection and all UI state are set up through Invoke so the controls and
				// timer are touched on the UI thread, not the listener thread.
				this.Invoke((MethodInvoker)delegate
				{
				client = new Meter.tcpConnection(rtusocket);
				SetText(txtStaus, frmdata.menulanguage.getText("txtStausText49"));
				btnLine.ImageIndex = 4;
				SetTips(btnLine, this.frmdata.menulanguage.getText("TEXT_SetToolTip_btnLine2"));
				Module1.bline = true;

				gcMonitorOn = "true";
				jktimer.Enabled = true;
				Module1.bplay = false;
				frmdata.bplay = false;
				lineorplay();
				refreshdisp();
				// The handler is attached before askAllData sends the first request, so the first
				// reply is processed.
				client.onLineReceived += new Meter.tcpConnection.LineReceived(OnRtuLineReceived);
				askAllData(client);
				});
			}
			catch (Exception e)
			{
				dispexception(e);
			}
		}

		private bool linetocontroller()
		{
			string ipAddress=null;
			Int32 port=0;
			if(gcPhoneNumber.IndexOf(".")>0 && gcPhoneNumber.IndexOf(":")>6)
			{
				ipAddress=gcPhoneNumber.Substring(0,gcPhoneNumber.IndexOf(":"));
				port=Convert.ToInt32(gcPhoneNumber.Substring(gcPhoneNumber.IndexOf(":")+1));
				System.Net.Sockets.Socket sc=ConnectSocket(ipAddress,port);
				if(sc!=null)
				{
					client=new Meter.tcpConnection(sc);
					txtStaus.Text=this.frmdata.menulanguage.getText("txtStausText35");
					client.onLineReceived += new Meter.tcpConnection.LineReceived(OnRtuLineReceived);
					// A successful connection starts the full read cycle at once and returns true.
					askAllData(client);
					return true;
				}
				else 
				{ 
					txtStaus.Text=this.frmdata.menulanguage.getText("txtStausText34");
					return false;
				}
			}
			else 
			{ 
				txtStaus.Text=this.frmdata.menulanguage.getText("txtStausText34");
				return false;
			}
		}
		
		private void OnRtuLineReceived(Meter.tcpConnection sender, string data, byte[] readBuffer, Int32 datanum)
		{
			// Rejects a chunk that would not fit in breceive2 after the bytes already buffered,
			// and resets the buffer so the next reply starts at offset 0.
			if (datanum < 0 || sender.Readnum < 0 || sender.Readnum + datanum > this.breceive2.Length)
			{
				sender.Readnum = 0;
				return;
			}
			// Chunks are appended at sender.Readnum, so a reply split over several receives is
			// reassembled before it is parsed.
			Array.Copy(readBuffer, 0, this.breceive2, sender.Readnum, datanum);
			sender.Readnum = (short)(sender.Readnum + datanum);
			// A register count of 0 is treated as 256.
			if (sender.Rnum == 0) { sender.Rnum = 256; }
			if (gcModBusType.Equals("TCP")) //TCP集散系统
			{
				// Expected TCP reply length: 12 bytes for function 16, otherwise Rnum*2+9, e.g.
				// Rnum 10 gives 29. Until that many bytes arrive the method returns and nothing
				// further is sent.
				int num = (sender.Fc == 16) ? 12 : (sender.Rnum * 2 + 9);
				if (sender.Readnum >= num)
				{
					// The function code is checked at byte 7; a mismatched frame is dropped but
					// still ends this request.
					if (num > 8 && breceive2[7] == sender.Fc)
					{
						saverecedata_tcp(sender, this.breceive2, num); //TCP集散系统
					}
					sender.Readnum = 0;
				}
				else return;
			}
			else //RTU集散系统
			{
				// Expected RTU reply length: 8 bytes for function 16, otherwise Rnum*2+5, e.g.
				// Rnum 10 gives 25.
				int num = (sender.Fc == 16) ? 8 : (sender.Rnum * 2 + 5);
				if (sender.Readnum >= num)
				{
					if (breceive2[1] == sender.Fc)
					{
						byte num4 = 0xff;
						byte num3 = 0xff;
						int num2 = Convert.ToInt32(breceive2[2]);
						// The byte count in byte 2 of the reply follows the same rule, so 0 means
						// 256.
						if (num2 == 0) { num2 = 256; }
						byte num5 = breceive2[1];

						if (num5 == 3)
						{
							// For function 3 the length is recomputed from the reply's own byte
							// count, e.g. byte count 20 gives 25 bytes.
							if ((num2 + 5) == num) { num = num; }
							else { num = (num2 + 5); }
						}
						if (num5 == 0x10)
						{
							// For function 0x10 the frame is capped at 8 bytes.
							if (num <= 8) { num = num; }
							else { num = 8; }
						}
						// The range check keeps the checksum loop and the two trailing-byte reads
						// inside both the received data and the buffer.
						if (num >= 2 && num <= sender.Readnum && num <= this.breceive2.Length)
						{
							// Runs a table-driven checksum over all bytes except the last two,
							// starting from 0xFF in both halves.
							for (int i = 0; i < (num - 2); i++)
							{
								int index = breceive2[i] ^ num4;
								num4 = (byte)(Meter.frmData.auchCRCHi[index] ^ num3);
								num3 = Meter.frmData.auchCRCLo[index];
							}
							byte[] buffer = this.breceive2;
							// The frame is stored only when the two trailing bytes equal the
							// computed high and low checksum bytes; otherwise it is discarded.
							if (buffer[num - 2] == num4 && buffer[num - 1] == num3)
							{
								saverecedata(sender, buffer, num);
							}
						}
					}
					// Buffered data is discarded after a complete frame whether or not it was
					// valid, and the chain moves on to the next request.
					sender.Readnum = 0;
				}
				else return;
			}

			if (gcReadType.Equals("ReadDataRec"))
			{
				Meter.frmData fdata = this.frmdata;
				// In this record-reading mode, setting CurrentSend to the list count makes the
				// test below fail, so the request chain stops after this reply.
				if (fdata.giReadDataRecMode == 2 && fdata.giReadRecdataDateflag > 0) 
				{ 
					sender.CurrentSend = (short)alSendData.Count;
				}
			}

			// Each processed reply triggers the next queued request; once the list is exhausted
			// bNetSentOver marks the chain finished.
			Int32 SendNu = sender.CurrentSend + 1;
			if (alSendData.Count > SendNu)
			{
				this.sendtonet(sender, SendNu);
			}
			else
			{
				bNetSentOver = true;
			}
		}

		private void askJk(Meter.tcpConnection sender)
		{
			// Stops the polling timer while the request list is rebuilt; askJk queues only the
			// addresses from getjkadr1 and flags only Rjk.
			jktimer.Stop();
			txtStaus.Text = this.frmdata.menulanguage.getText("txtStausText1");
			alSendData.Clear();
			getjkadr1();
			// In CLIENT mode requests go through Meter.UserClient.tcpserver instead of sender, and
			// nothing is sent unless it reports blined.
			if (gcLineType.Equals("CLIENT"))
			{
				if (Meter.UserClient.blined)
				{
					Meter.UserClient.tcpserver.Rjk = true;
					Meter.UserClient.tcpserver.Radj = false;
					Meter.UserClient.tcpserver.Rset = false;
					Meter.UserClient.tcpserver.Wadj = false;
					Meter.UserClient.tcpserver.Wset = false;
					sendtonet(Meter.UserClient.tcpserver, 0);
				}
			}
			else
			{
				sender.Rjk = true;
				sender.Radj = false;
				sender.Rset = false;
				sender.Wadj = false;
				sender.Wset = false;
				sendtonet(sender, 0);
			}
		}

		private void askAllData(Meter.tcpConnection sender)
		{
			// Unlike askJk, this sets gcReadType to "Monitor_Alarm" and queues the addresses from
			// getjkadr, getsetadr and getadjadr in that order. It flags Rjk, Radj and Rset, and
			// sends entry 0; OnRtuLineReceived sends the rest.
			jktimer.Stop();
			gcReadType = "Monitor_Alarm";
			alSendData.Clear();
			this.getjkadr();
			this.getsetadr();
			this.getadjadr();
			// The same CLIENT-mode routing as askJk applies: requests go through
			// Meter.UserClient.tcpserver only when it reports blined.
			if (gcLineType.Equals("CLIENT"))
			{
				if (Meter.UserClient.blined)
				{
					Meter.UserClient.tcpserver.Rjk = true;
					Meter.UserClient.tcpserver.Radj = true;
					Meter.UserClient.tcpserver.Rset = true;
					Meter.UserClient.tcpserver.Wadj = false;
					Meter.UserClient.tcpserver.Wset = false;
					sendtonet(Meter.UserClient.tcpserver, 0);
				}
			}
			else
			{
				sender.Rjk = true;
				sender.Radj = true;
				sender.Rset = true;
				sender.Wadj = false;
				sender.Wset = false;
				sendtonet(sender, 0);
			}
		}
	}
}
