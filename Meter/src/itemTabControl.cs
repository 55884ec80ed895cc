/*
 * Builds and runs a tabbed editor of item rows from the tables in dsSys1. definetab clears the
 * tabs. For each dtType row of the current controller type, in iDispNumber order, it makes a
 * TabPage that createpage fills with a button bar, one row control per dtAdr row chosen by
 * cJkType, and a heading row. Later calls find these controls again only by substrings of their
 * Name, such as "tabPage", "parameter" or "setuptext", so the names set in createpage must keep
 * those prefixes. Row button clicks are passed on through the onLineButtonClicked events, with the
 * row control as the argument. dsSys1, frmdata, controller_type and the display flags must be set
 * before definetab, because new rows copy them only once.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace Meter
{
	/// <summary>
	/// itemTabControl のクライアントのサマリの説明です。
	/// </summary>
	public class itemTabControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Holds one TabPage per dtType row; every walk in this class enumerates its Controls and
		/// keeps only children whose Name contains "tabPage".
		/// </summary>
		public TabControl tabControl1;

		/// <summary>
		/// 必要なデザイナ変数。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Source of the dtType, dtAdr and dtList tables read by definetab, createpage, bSetSetup,
		/// bSetCalib and setlanguage, so it must be assigned before any of them runs.
		/// </summary>
		public dsSys dsSys1;
		/// <summary>
		/// Row button icons: parameter rows use index 0 and itemText rows use index 1.
		/// </summary>
		private System.Windows.Forms.ImageList imageList1;
		/// <summary>
		/// Show/hide icons for sub-item rows: button1_Click_5 and button1_Click_6 read ImageIndex
		/// to decide what to do, where index 1 goes with sub-items shown and index 0 with them
		/// hidden, and then flip it.
		/// </summary>
		private System.Windows.Forms.ImageList imageList2;
		/// <summary>
		/// Host form handed to every row control; this class uses its menulanguage for all
		/// captions, its datarow for the date format, its dssys and controller_type in readdata,
		/// and readforaddress for date values.
		/// </summary>
		public frmData frmdata;

		public itemTabControl()
		{
			// この呼び出しは、Windows.Forms フォーム デザイナで必要です。
			InitializeComponent();
		}

		/// <summary>
		/// Disposes the designer container, and with it both image lists, only on an explicit
		/// Dispose call, then lets the base class dispose the tab control and its pages.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Flags copied into each row as createpage creates it; changing bDispAddress, bDispMemo or
		/// bEditAddress later leaves existing rows as they were, while bSet also updates them.
		/// </summary>
		private bool gbEn = false;
		private bool gbDispAddress = false;
		private bool gbDispMemo = false;
		private bool gbSet = false;
		private bool gbSetSetup = false;
		private bool gbSetCalib = false;
		private bool gbEditAddress = false;
		/// <summary>
		/// Controller type used as the first key and as a filter term for dtType, dtAdr and dtList;
		/// it is inserted between single quotes into the RowFilter strings built below.
		/// </summary>
		private string lccontroller_type;
		/// <summary>
		/// Language code handed to itemButton, itemText, itemDatetime and itemSetPsw rows when they
		/// are created; setlanguage replaces it.
		/// </summary>
		private string lcLanguage;
		/// <summary>
		/// View over dtList sorted by iComboDataId, then iListCode; its RowFilter is swapped for
		/// each combo-box parameter to select that parameter's list entries.
		/// </summary>
		private System.Data.DataView dr9;



		#region buttonClicked ハンドル

		/// <summary>
		/// Raised by button1_Click with the parameter row whose button was clicked; the events
		/// below follow the same pattern for password, date-time, button-bar, group and text rows.
		/// </summary>
		public event LineButtonClicked onLineButtonClicked;
		/// <summary>
		/// Calls handlers only when at least one is attached, so a click with no subscriber does
		/// nothing further.
		/// </summary>
		protected void raise_onLineButtonClicked(parameter value0)
		{
			if (onLineButtonClicked != null)
				onLineButtonClicked(value0);
		}
		public event LineButtonClicked1 onLineButtonClicked1;
		protected void raise_onLineButtonClicked1(itemSetPsw value0)
		{
			if (onLineButtonClicked1 != null)
				onLineButtonClicked1(value0);
		}
		public event LineButtonClicked2 onLineButtonClicked2;
		protected void raise_onLineButtonClicked2(itemDatetime value0)
		{
			if (onLineButtonClicked2 != null)
				onLineButtonClicked2(value0);
		}
		public event LineButtonClicked3 onLineButtonClicked3;
		protected void raise_onLineButtonClicked3(itemButton value0)
		{
			if (onLineButtonClicked3 != null)
				onLineButtonClicked3(value0);
		}
		/// <summary>
		/// Raised only after button1_Click_5 has shown or hidden the group's sub-items and
		/// refreshed the page, so handlers see the new visibility.
		/// </summary>
		public event LineButtonClicked5 onLineButtonClicked5;
		protected void raise_onLineButtonClicked5(itemGroup value0)
		{
			if (onLineButtonClicked5 != null)
				onLineButtonClicked5(value0);
		}
		public event LineButtonClicked7 onLineButtonClicked7;
		protected void raise_onLineButtonClicked7(itemText value0)
		{
			if (onLineButtonClicked7 != null)
				onLineButtonClicked7(value0);
		}
		#endregion
		#region プロパティ

		/// <summary>
		/// Setting this does not rebuild the tabs: definetab must run again to get pages for the
		/// new type, and bSetSetup and bSetCalib look up page types with the current value.
		/// </summary>
		public string controller_type
		{
			get
			{
				return lccontroller_type;
			}
			set
			{
				lccontroller_type = value;
			}
		}

		public bool bEN
		{
			get
			{
				return gbEn;
			}
			set
			{
				gbEn = value;
			}
		}
		/// <summary>
		/// Write-only; the value reaches only rows that createpage builds afterwards, while
		/// setlanguage both stores a new code and relabels the existing rows.
		/// </summary>
		public string cLanguage
		{
			set
			{
				lcLanguage = value;
			}
		}


		public bool bDispAddress
		{
			get
			{
				return gbDispAddress;
			}
			set
			{
				gbDispAddress = value;
			}
		}

		/// <summary>
		/// Copied into parameter and itemText rows only; it is the one flag that
		/// itemTabControl_Load does not reset to true.
		/// </summary>
		public bool bEditAddress
		{
			get
			{
				return gbEditAddress;
			}
			set
			{
				gbEditAddress = value;
			}
		}
		public bool bDispMemo
		{
			get
			{
				return gbDispMemo;
			}
			set
			{
				gbDispMemo = value;
			}
		}
		/// <summary>
		/// Setting stores the flag and pushes it at once to every editable row on every page,
		/// choosing the cast from the Name prefix; group and header rows match no branch and are
		/// skipped.
		/// </summary>
		public bool bSet
		{
			set
			{
				gbSet = value;
				IEnumerator ienum = tabControl1.Controls.GetEnumerator();
				while (ienum.MoveNext())
				{
					if (((System.Windows.Forms.Control)ienum.Current).Name.IndexOf("tabPage") >= 0)
					{
						IEnumerator ienum1 = ((TabPage)ienum.Current).Controls.GetEnumerator();
						while (ienum1.MoveNext())
						{
							Control cntl1 = (Control)ienum1.Current;
							// The tests run in this order, so a row's cCode must not contain an
							// earlier prefix such as "parameter"; otherwise the row is cast to the
							// wrong type.
							if (cntl1.Name.IndexOf("parameter") >= 0)
							{
								((parameter)ienum1.Current).bSET = gbSet;
							}
							else if (cntl1.Name.IndexOf("password") >= 0)
							{
								((itemSetPsw)ienum1.Current).bSET = gbSet;
							}
							else if (cntl1.Name.IndexOf("datetime") >= 0)
							{
								((itemDatetime)ienum1.Current).bSET = gbSet;
							}
							else if (cntl1.Name.IndexOf("itembutton") >= 0)
							{
								((itemButton)ienum1.Current).bSET = gbSet;
							}
							else if (cntl1.Name.IndexOf("setuptext") >= 0)
							{
								((itemText)ienum1.Current).bSET = gbSet;
							}
						}
					}
				}
			}
			get
			{
				return gbSet;
			}
		}

		/// <summary>
		/// Applies the value only to pages whose dtType row has cPageType "SETUP". The page's cType
		/// is recovered from its Name and looked up together with the current controller_type, so
		/// the dtType primary key must be (controller_type, cType) in that order. gbSet is left
		/// unchanged.
		/// </summary>
		public bool bSetSetup
		{
			set
			{
				gbSetSetup = value;
				IEnumerator ienum = tabControl1.Controls.GetEnumerator();
				while (ienum.MoveNext())
				{
					Control cntl = (Control)ienum.Current;
					int index = cntl.Name.IndexOf("tabPage");
					if (index >= 0)
					{
						object[] keyValues = new object[2];
						keyValues[0] = lccontroller_type;
						// Skips the 7 characters of "tabPage": a page named "tabPageA1" gives the
						// key "A1".
						keyValues[1] = cntl.Name.Substring(index + 7).Trim();

						// Rows.Find returns null when no row matches, and such a page is left as
						// it is.
						DataRow dr1 = dsSys1.dtType.Rows.Find(keyValues);
						if (dr1 != null && dr1["cPageType"].Equals("SETUP"))
						{
							IEnumerator ienum1 = ((TabPage)ienum.Current).Controls.GetEnumerator();
							while (ienum1.MoveNext())
							{
								Control cntl1 = (Control)ienum1.Current;
								if (cntl1.Name.IndexOf("parameter") >= 0)
								{
									((parameter)ienum1.Current).bSET = value;
								}
								else if (cntl1.Name.IndexOf("password") >= 0)
								{
									((itemSetPsw)ienum1.Current).bSET = value;
								}
								else if (cntl1.Name.IndexOf("datetime") >= 0)
								{
									((itemDatetime)ienum1.Current).bSET = value;
								}
								else if (cntl1.Name.IndexOf("itembutton") >= 0)
								{
									((itemButton)ienum1.Current).bSET = value;
								}
								else if (cntl1.Name.IndexOf("setuptext") >= 0)
								{
									((itemText)ienum1.Current).bSET = value;
								}
							}

						}
					}
				}
			}
		}

		/// <summary>
		/// Same walk as bSetSetup, but limited to pages whose dtType row has cPageType
		/// "CALIBRATION".
		/// </summary>
		public bool bSetCalib
		{
			set
			{
				gbSetCalib = value;
				IEnumerator ienum = tabControl1.Controls.GetEnumerator();
				while (ienum.MoveNext())
				{
					Control cntl = (Control)ienum.Current;
					int index = cntl.Name.IndexOf("tabPage");
					if (index >= 0)
					{
						object[] keyValues = new object[2];
						keyValues[0] = lccontroller_type;
						keyValues[1] = cntl.Name.Substring(index + 7).Trim();

						DataRow dr1 = dsSys1.dtType.Rows.Find(keyValues);
						if (dr1 != null && dr1["cPageType"].Equals("CALIBRATION"))
						{
							IEnumerator ienum1 = ((TabPage)ienum.Current).Controls.GetEnumerator();
							while (ienum1.MoveNext())
							{
								Control cntl1 = (Control)ienum1.Current;
								if (cntl1.Name.IndexOf("parameter") >= 0)
								{
									((parameter)ienum1.Current).bSET = value;
								}
								else if (cntl1.Name.IndexOf("password") >= 0)
								{
									((itemSetPsw)ienum1.Current).bSET = value;
								}
								else if (cntl1.Name.IndexOf("datetime") >= 0)
								{
									((itemDatetime)ienum1.Current).bSET = value;
								}
								else if (cntl1.Name.IndexOf("itembutton") >= 0)
								{
									((itemButton)ienum1.Current).bSET = value;
								}
								else if (cntl1.Name.IndexOf("setuptext") >= 0)
								{
									((itemText)ienum1.Current).bSET = value;
								}
							}
						}
					}
				}
			}
		}

		#endregion

        /// <summary>
        /// Resets four flags to true when the control first loads, overwriting values assigned
        /// through the properties before that; pages built after Load take these values.
        /// </summary>
        private void itemTabControl_Load(object sender, System.EventArgs e)
		{
			gbEn = true;
			gbDispAddress = true;
			gbDispMemo = true;
			gbSet = true;
		}

		/// <summary>
		/// Rebuilds every page: old pages are removed, then one page per dtType row of
		/// lccontroller_type is created, sized and filled by createpage before it is added, so tab
		/// order follows iDispNumber.
		/// </summary>
		public void definetab()
		{
			try
			{
				// Removes from the last index down so each index stays valid as the collection
				// shrinks; with 3 pages it removes 2, then 1, then 0.
				int lccount = tabControl1.TabPages.Count;
				while (lccount > 0)
				{
					lccount = lccount - 1;
					tabControl1.TabPages.RemoveAt(lccount);
				}
			}
			catch (System.ComponentModel.Win32Exception ex)
			{
				// A Win32Exception during removal is reported through frmData.dispexception, and
				// the new pages are still built afterwards.
				frmData.dispexception(ex);
			}
			IEnumerator ienum = new DataView(dsSys1.dtType, "controller_type = '" + lccontroller_type + "'", "iDispNumber", DataViewRowState.CurrentRows).GetEnumerator();
			while (ienum.MoveNext())
			{
				DataRowView dr = (DataRowView)ienum.Current;
				// Default column widths, used whenever the matching iSize column of the dtType row
				// is DBNull.
				int lcSize1 = 56;
				int lcSize2 = 158;
				int lcSize4 = 70;
				int lcSize5 = 100;
				int lcSize6 = 70;
				int lcSize7 = 88;
				int lcSize8 = 88;
				int lcSize3 = 118;
				TabPage tabPage1 = new TabPage();
				// The caption comes from the language table under "dtType_" plus cType;
				// setlanguage rebuilds it the same way from the page Name.
				tabPage1.Text = frmdata.menulanguage.getTypeText("dtType_" + System.Convert.ToString(dr["cType"]));
				tabPage1.DockPadding.Top = 10;
				tabPage1.AutoScroll = true;
				String lctype = "";
				if (dr["cType"] != null)
					lctype = System.Convert.ToString(dr["cType"]);
				// This Name is the only link back to the dtType row: bSetSetup, bSetCalib and
				// setlanguage treat everything after "tabPage" as the cType.
				tabPage1.Name = "tabPage" + lctype;
				if (dr["iSize1"] != System.DBNull.Value)
				{
					lcSize1 = System.Convert.ToInt32(dr["iSize1"]);
				}
				if (dr["iSize2"] != System.DBNull.Value)
				{
					lcSize2 = System.Convert.ToInt32(dr["iSize2"]);
				}
				if (dr["iSize4"] != System.DBNull.Value)
				{
					lcSize4 = System.Convert.ToInt32(dr["iSize4"]);
				}
				if (dr["iSize5"] != System.DBNull.Value)
				{
					lcSize5 = System.Convert.ToInt32(dr["iSize5"]);
				}
				if (dr["iSize6"] != System.DBNull.Value)
				{
					lcSize6 = System.Convert.ToInt32(dr["iSize6"]);
				}
				if (dr["iSize7"] != System.DBNull.Value)
				{
					lcSize7 = System.Convert.ToInt32(dr["iSize7"]);
				}
				if (dr["iSize3"] != System.DBNull.Value)
				{
					lcSize3 = System.Convert.ToInt32(dr["iSize3"]);
				}
				if (dr["iSize8"] != System.DBNull.Value)
				{
					lcSize8 = System.Convert.ToInt32(dr["iSize8"]);
				}
				// Mind the argument order: iSize3 becomes iw7, and iSize4 to iSize7 become iw3 to
				// iw6. With all defaults, iw1 to iw8 are 56, 158, 70, 100, 70, 88, 118 and 88.
				createpage(tabPage1,lctype, lcSize1, lcSize2, lcSize4, lcSize5, lcSize6, lcSize7, lcSize3, lcSize8);

				tabControl1.TabPages.Add(tabPage1);
			}
		}
		/// <summary>
		/// Fills one page with Top-docked controls. WinForms docks the last-added control first, at
		/// the very top. So the itemButton added first ends at the bottom, dtAdr rows read in
		/// descending iDispNumber, iDispNumber1 and cCode order appear ascending from the top, and
		/// itemname, added last, becomes the header above them.
		/// </summary>
		private void createpage(TabPage tabPage1,string cType, int iw1,int iw2,int iw3,int iw4, int iw5, int iw6, int iw7, int iw8)
		{
			itemButton itemButton1 = new itemButton();
			// The view starts with a blank filter and is narrowed only for SETUP-ComboBox rows; a
			// new one is created on every call.
			dr9 = new DataView(dsSys1.dtList," ","iComboDataId,iListCode",DataViewRowState.CurrentRows);
			itemButton1.Name = "itembutton" + cType;
			itemButton1.frmdata = frmdata;

			itemButton1.tabPage1_Text = tabPage1.Text;
			itemButton1.cLanguage = lcLanguage;
			itemButton1.cCode = cType;
			itemButton1.Dock = System.Windows.Forms.DockStyle.Top;
			// button1 forwards the click through onLineButtonClicked3; button2 starts at image 1
			// and shares button1_Click_6 with the header, toggling all sub-items on this page.
			itemButton1.button1.Click += new System.EventHandler(button1_Click_3);
			itemButton1.button2.ImageList = this.imageList2;
			itemButton1.button2.ImageIndex = 1;
			itemButton1.button2.Click += new System.EventHandler(button1_Click_6);
			tabPage1.Controls.Add(itemButton1);
			// Fallback values: dUndMax becomes 65535 and dUndMin becomes -65535 when dMax or dMin
			// is null or cannot be converted; lcerrrorzero seeds dValue and a null dPreValue, and
			// lcmax scales iListCode into combo codes.
			int lcdog = 65535;
			int lcdog1 = -65535;
			int lcerrrorzero = 0;
			int lcmax = System.Convert.ToInt32(100);

			// Header row; it gets the same eight widths as the data rows, and its eight labels are
			// filled from the language table.
			itemname itemname1 = new itemname();
			int loopcount = 0;
			itemname1.frmdata = frmdata;
			itemname1.bDispAddress = gbDispAddress;
			itemname1.bDispMemo = gbDispMemo;
			itemname1.W1 = iw1;
			itemname1.W2 = iw2;
			itemname1.W3 = iw3;
			itemname1.W4 = iw4;
			itemname1.W5 = iw5;
			itemname1.W6 = iw6;
			itemname1.W7 = iw7;
			itemname1.W8 = iw8;

			itemname1.label1.Text = frmdata.menulanguage.getText("itemname_label1_Text");
			itemname1.label2.Text = frmdata.menulanguage.getText("itemname_label2_Text");
			itemname1.label3.Text = frmdata.menulanguage.getText("itemname_label3_Text");
			itemname1.label4.Text = frmdata.menulanguage.getText("itemname_label4_Text");
			itemname1.label5.Text = frmdata.menulanguage.getText("itemname_label5_Text");
			itemname1.label6.Text = frmdata.menulanguage.getText("itemname_label6_Text");
			itemname1.label7.Text = frmdata.menulanguage.getText("itemname_label7_Text");
			itemname1.label8.Text = frmdata.menulanguage.getText("itemname_label8_Text");

			itemname1.Dock = System.Windows.Forms.DockStyle.Top;
			itemname1.Name = "itemname1";
			itemname1.button1.ImageList = this.imageList2;
			itemname1.button1.ImageIndex = 1;
			itemname1.button1.Click += new System.EventHandler(button1_Click_6);

			// The filter becomes, for example, "controller_type = 'X' AND cType = 'A1'"; lcfilter1
			// keeps only the controller term and a trailing AND so that a dtList clause can be
			// appended.
			String lcfilter = "cType = '" + cType + "'";
			lcfilter = "controller_type = '" + lccontroller_type + "' AND " + lcfilter;
			String lcfilter1 = "controller_type = '" + lccontroller_type + "' AND ";
			IEnumerator ienum = new DataView(dsSys1.dtAdr, lcfilter, "iDispNumber DESC,iDispNumber1  DESC,cCode DESC", DataViewRowState.CurrentRows).GetEnumerator();
			while (ienum.MoveNext())
			{
				loopcount = loopcount + 1;
				DataRowView dr1 = (DataRowView)ienum.Current;
				// A null or DBNull cJkType counts as "SETUP"; a value that matches none of the
				// branches below produces no row control.
				string lcjk = "SETUP";
				if (dr1["cJkType"] != null && dr1["cJkType"] != System.DBNull.Value)
				{
					lcjk = System.Convert.ToString(dr1["cJkType"]);
				}
				if (dr1["cType1"] != null)
				{
					String lctype1 = System.Convert.ToString(dr1["cType1"]);
				}
				if (lcjk.Equals("GROUP"))
				{
					itemGroup itemGroup1 = new itemGroup();
					itemGroup1.frmdata = frmdata;
					itemGroup1.W1 = iw1;
					// A group header spans columns 2 to 8; with default widths that is
					// 158+70+100+70+88+118+88 = 692.
					itemGroup1.W2 = iw2 + iw3 + iw4 + iw5 + iw6 + iw7 + iw8;
					itemGroup1.Dock = System.Windows.Forms.DockStyle.Top;
					itemGroup1.button1.ImageList = this.imageList2;
					itemGroup1.button1.ImageIndex = 1;
					itemGroup1.bTotal = false;
					itemGroup1.cJk = lcjk;
					itemGroup1.Text1 = System.Convert.ToString(dr1["cCode"]);
					itemGroup1.cCode = itemGroup1.Text1;
					itemGroup1.label2.Text = frmdata.menulanguage.getTypeText("dtAdr_" + itemGroup1.cCode);
					// The Name "group" plus cCode lets button1_Click_6 find the header, and cCode
					// is the value that sub-item rows hold in their cGroup column.
					itemGroup1.Name = "group" + itemGroup1.Text1;
					itemGroup1.button1.Click += new System.EventHandler(button1_Click_5);
					tabPage1.Controls.Add(itemGroup1);
				}
				else if (lcjk.Equals("SETUP") || lcjk.Equals("MONITOR") || lcjk.Equals("CALIBRATION") || lcjk.Equals("SETUP-ComboBox"))
				{
					parameter parameter1 = new parameter(iw1,iw2,iw3,iw4,iw5,iw6,iw7,iw8);
					parameter1.frmdata = frmdata;
					parameter1.Dock = System.Windows.Forms.DockStyle.Top;
					parameter1.Text3 = System.Convert.ToString(dr1["dPreValue"]).Trim();
					parameter1.Text4 = System.Convert.ToString(dr1["cRange"]);
					parameter1.Text5 = System.Convert.ToString(dr1["cUnit"]);
					parameter1.button1.ImageList = this.imageList1;
					parameter1.button1.ImageIndex = 0;
					parameter1.cJk = lcjk;
					// A row with cSubItem "true" hides its code and sets Text1 to "", so its cCode
					// differs from Text1; button1_Click_6 picks rows to hide by that difference,
					// and button1_Click_5 picks them by the cGroup match.
					if ( dr1["cSubItem"] != null && dr1["cGroup"] != null && System.Convert.ToString(dr1["cSubItem"]).Equals("true"))
					{
						parameter1.bDispCode = false;
						parameter1.Text1 = "";
						parameter1.cSubItem = System.Convert.ToString(dr1["cSubItem"]);
						parameter1.cGroup = System.Convert.ToString(dr1["cGroup"]);
					}
					else
					{
						parameter1.Text1 = System.Convert.ToString(dr1["cCode"]);
						parameter1.bDispCode = true;
						parameter1.cSubItem = "false";
						parameter1.cGroup = "";
					}
					// dDispRate is converted without a DBNull test, unlike the columns below, so
					// every row of this kind needs a value there.
					decimal lcdispRate = System.Convert.ToDecimal(dr1["dDispRate"]);
					parameter1.dDisprate = lcdispRate;
                    try
                    {
					    // If dInvalidation fails to convert, the error is reported and dOpenValue
					    // is not assigned here.
					    if (dr1["dInvalidation"] != System.DBNull.Value)
					    {
						    decimal lcinvalidata = System.Convert.ToDecimal(dr1["dInvalidation"]);
						    parameter1.dOpenValue = lcinvalidata;
					    }
				    }
					catch (Exception e)
					{
						frmData.dispexception(e);
					}

                    // dMax: a null gives 65535 silently, and an unconvertible value gives 65535
                    // plus an error report; dMin below mirrors this with -65535.
                    if (dr1["dMax"] != System.DBNull.Value)
                    {
                        try
                        {
                            decimal lcundmax = System.Convert.ToDecimal(dr1["dMax"]);
                            parameter1.dUndMax = lcundmax;
                        }
                        catch (Exception e)
                        {
                            decimal lcundmax = (decimal)lcdog;
                            parameter1.dUndMax = lcundmax;
                            frmData.dispexception(e);
                        }
                    }
                    else
                    {
                        decimal lcundmax = (decimal)lcdog;
                        parameter1.dUndMax = lcundmax;
                    }

                    if (dr1["dMin"] != System.DBNull.Value)
                    {
                        try
                        {
                            decimal lcundmin = System.Convert.ToDecimal(dr1["dMin"]);
                            parameter1.dUndMin = lcundmin;
                        }
                        catch (Exception e)
                        {
                            decimal lcundmin = (decimal)lcdog1;
                            parameter1.dUndMin = lcundmin;
                            frmData.dispexception(e);
                        }
                    }
                    else
                    {
                        decimal lcundmin = (decimal)lcdog1;
                        parameter1.dUndMin = lcundmin;
                    }
					// The current value starts at 0; readdata later loads it from the dValue
					// column of dtAdr.
					decimal lcvalue = (decimal)lcerrrorzero;
					parameter1.dValue = lcvalue;
					if (dr1["dPreValue"] != System.DBNull.Value)
					{
						decimal lcpreundmax = System.Convert.ToDecimal(dr1["dPreValue"]);
						parameter1.dPreValue = lcpreundmax;
					}
					else
					{
						decimal lcpreundmax = (decimal)lcerrrorzero;
						parameter1.dPreValue = lcpreundmax;
					}
					// iAdress and iPoint are converted without a null test, so each row needs
					// them.
					parameter1.iAddress = System.Convert.ToInt32(dr1["iAdress"]);
					parameter1.iPoint = System.Convert.ToInt32(dr1["iPoint"]);

					// cLen is twice iLenght, as text: iLenght 4 gives "8". Text, date-time and
					// password rows use the same doubling.
					int sbuf = System.Convert.ToInt32(dr1["iLenght"]) << 1;
					parameter1.cLen = sbuf.ToString();
					parameter1.cCode = System.Convert.ToString(dr1["cCode"]);

					parameter1.bEditAddress = gbEditAddress;
					parameter1.bDispAddress = gbDispAddress;
					parameter1.bDispMemo = gbDispMemo;
					parameter1.bSET = gbSet;
					// These three are passed as raw column values, DBNull included, for parameter
					// to interpret.
					parameter1.obMarkValue = dr1["bMarkValue"];
					parameter1.oiMarkValue = dr1["iMarkValue"];
					parameter1.oReadonly = dr1["cReadonly"];

					// A null bTotal is taken as false.
					if ( dr1["bTotal"] != System.DBNull.Value)
					{
						parameter1.bTotal =	System.Convert.ToBoolean(dr1["bTotal"]);
					}
					else
					{
						parameter1.bTotal =	false;
					}
					// For a combo row, dr9 is narrowed to this controller's dtList entries with
					// the same iComboDataId, for example "controller_type = 'X' AND iComboDataId =
					// 3 ". Each entry becomes a combolist, and ValueMode 1 marks the row for
					// hidecombobox and label6_MouseEnter.
					if (lcjk.Equals("SETUP-ComboBox"))
					{
						if (dr1["iComboDataId"] != System.DBNull.Value)
						{
							dr9.RowFilter = lcfilter1 + "iComboDataId = " + System.Convert.ToString(dr1["iComboDataId"]) + " ";
							parameter1.iComboDataId = System.Convert.ToInt32(dr1["iComboDataId"]);
							IEnumerator ienum1 = dr9.GetEnumerator();
							while (ienum1.MoveNext())
							{
								DataRowView dr2 = (DataRowView)ienum1.Current;
								string lclistcode = "0";
								if (dr2["iListCode"] != System.Convert.DBNull)
								{
									decimal lcmax1 = lcmax;
									// The list code is iListCode times 100, truncated to int: 1.5
									// gives "150" and 0.07 gives "7", while a null iListCode gives
									// "0". For list 3 the caption key is then "dtList_3_150".
									lclistcode = System.Convert.ToString((int)(System.Convert.ToDecimal(dr2["iListCode"]) * lcmax1));
								}
								String lcdtId = System.Convert.ToString(dr2["iComboDataId"]);
								parameter1.combolists.Add(new combolist(lclistcode, frmdata.menulanguage.getTypeText("dtList_" + lcdtId + "_" + lclistcode)));
							}
						}
						parameter1.ValueMode = 1;
					}
					// Captions come from the keys "dtAdr_" plus cCode and "dtAdr_Note_" plus
					// cCode.
					parameter1.Text2 = frmdata.menulanguage.getTypeText("dtAdr_" + parameter1.cCode);
					parameter1.Text6 = frmdata.menulanguage.getTypeText("dtAdr_Note_" + parameter1.cCode);
					// Sub-item rows have Text1 "", so they all share the Name "parameter"; the
					// walks in this class test only substrings, so they still find them.
					parameter1.Name = "parameter" + parameter1.Text1;
					parameter1.button1.Click += new System.EventHandler(button1_Click);
					// Hovering over label6 shows this row's combo box and hides the others on the
					// page.
					parameter1.label6.MouseEnter += new System.EventHandler(label6_MouseEnter);
					
					tabPage1.Controls.Add(parameter1);
				}
				else if ( lcjk.Equals("SETUP-TEXT") )
				{
					itemText itemText1 = new itemText();
					itemText1.frmdata = frmdata;
					itemText1.W1 = iw1;
					itemText1.W2 = iw2;
					// Text rows merge columns 3 to 7 into W7; with default widths that is
					// 70+100+70+88+118 = 446.
					itemText1.W7 = iw3 + iw4 + iw5 + iw6 + iw7;
					itemText1.W8 = iw8;
					itemText1.Dock = System.Windows.Forms.DockStyle.Top;
					itemText1.button1.ImageList = this.imageList1;
					itemText1.button1.ImageIndex = 1;
					itemText1.cJk = lcjk;
					itemText1.iAddress = System.Convert.ToInt32(dr1["iAdress"]);
					int lcbufflen = System.Convert.ToInt32(dr1["iLenght"])<<1;
					itemText1.cLen = lcbufflen.ToString();
					// iLen keeps the raw iLenght, while cLen holds the doubled value.
					itemText1.iLen = System.Convert.ToInt32(dr1["iLenght"]);
					itemText1.cEncoding = System.Convert.ToString(dr1["cEncoding"]);
					itemText1.cCode = System.Convert.ToString(dr1["cCode"]);
					itemText1.oReadonly = dr1["cReadonly"];
					itemText1.bEditAddress = gbEditAddress;
					itemText1.bDispAddress = gbDispAddress;
					itemText1.bDispMemo = gbDispMemo;
					itemText1.bSET = gbSet;
					itemText1.cLanguage = lcLanguage;
					itemText1.bTotal = false;

					if ( dr1["cSubItem"] != null && dr1["cGroup"] != null && System.Convert.ToString(dr1["cSubItem"]).Equals("true"))
					{
						itemText1.bDispCode = false;
						itemText1.Text1 = "";
						itemText1.cSubItem = System.Convert.ToString(dr1["cSubItem"]);
						itemText1.cGroup = System.Convert.ToString(dr1["cGroup"]);
					}
					else
					{
						itemText1.bDispCode = true;
						itemText1.Text1 = System.Convert.ToString(dr1["cCode"]);
						itemText1.cSubItem = "false";
						itemText1.cGroup = "";
					}
					// Named with cCode rather than Text1, so sub-item text rows still get distinct
					// names.
					itemText1.Name = "setuptext" + System.Convert.ToString(dr1["cCode"]);
					itemText1.button1.Click += new System.EventHandler(button1_Click_7);
					tabPage1.Controls.Add(itemText1);
				}
				else if ( lcjk.Equals("DATETIME") )
				{
					itemDatetime itemDatetime1 = new itemDatetime();
					itemDatetime1.frmdata = frmdata;
					itemDatetime1.W1 = iw1;
					itemDatetime1.W2 = iw2;
					itemDatetime1.W8 = iw8;
					// The date-time value field takes the same merged width as a text row, 446
					// with defaults.
					itemDatetime1.W9 = iw3 + iw4 + iw5 + iw6 + iw7;

					itemDatetime1.Dock = System.Windows.Forms.DockStyle.Top;
					itemDatetime1.Text1 = "";
					itemDatetime1.cJk = lcjk;
					// The format is BCD unless the host's datarow has cDtFormat "HEX"; a null
					// datarow or a DBNull column keeps BCD.
					itemDatetime1.cType1 = "DATETIME-BCD";
					DataRow lcdr = frmdata.datarow;
					if (lcdr != null && lcdr["cDtFormat"] != System.DBNull.Value)
					{
						if (System.Convert.ToString(frmdata.datarow["cDtFormat"]).Equals("HEX"))
						{
							itemDatetime1.cType1 = "DATETIME-HEX";
						}
					}

					itemDatetime1.iAddress = System.Convert.ToInt32(dr1["iAdress"]);

					int lcbufflen = System.Convert.ToInt32(dr1["iLenght"])<<1;
					itemDatetime1.cLen = lcbufflen.ToString();
					itemDatetime1.cCode = System.Convert.ToString(dr1["cCode"]);
					itemDatetime1.bSET = gbSet;
					itemDatetime1.cLanguage = lcLanguage;
					itemDatetime1.bTotal = false;
					itemDatetime1.Name = "datetime" + System.Convert.ToString(dr1["cCode"]);
					// Both buttons go to button1_Click_2, which tells them apart by Tag.
					itemDatetime1.button1.Click += new System.EventHandler(button1_Click_2);
					itemDatetime1.button2.Click += new System.EventHandler(button1_Click_2);
					tabPage1.Controls.Add(itemDatetime1);
				}
				else if ( lcjk.Equals("PASSWORD") )
				{
					itemSetPsw itemSetPsw1 = new itemSetPsw();
					itemSetPsw1.frmdata = frmdata;
					itemSetPsw1.W1 = iw1;
					itemSetPsw1.W2 = iw2;
					// Password rows use only columns 1, 2 and 7; with defaults W7 is 118, the
					// width taken from iSize3.
					itemSetPsw1.W7 = iw7;
					itemSetPsw1.Dock = System.Windows.Forms.DockStyle.Top;
					itemSetPsw1.Text1 = "";
					itemSetPsw1.cJk = lcjk;
					itemSetPsw1.iAddress = System.Convert.ToInt32(dr1["iAdress"]);
					int lcbufflen = System.Convert.ToInt32(dr1["iLenght"])<<1;
					itemSetPsw1.cLen = lcbufflen.ToString();
					itemSetPsw1.cCode = System.Convert.ToString(dr1["cCode"]);
					itemSetPsw1.bSET = gbSet;
					itemSetPsw1.cLanguage = lcLanguage;
					itemSetPsw1.bTotal = false;
					itemSetPsw1.Name = "password" + System.Convert.ToString(dr1["cCode"]);
					itemSetPsw1.button1.Click += new System.EventHandler(button1_Click_1);
					tabPage1.Controls.Add(itemSetPsw1);
				}
			}
			// Added last so that Top docking places the header above every row.
			tabPage1.Controls.Add(itemname1);
		}

		/// <summary>
		/// Refreshes parameter rows on every page, not only the page just selected.
		/// </summary>
		private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			tabControl1.Refresh();
			IEnumerator ienum = tabControl1.Controls.GetEnumerator();
			while (ienum.MoveNext())
			{
				if (((System.Windows.Forms.Control)ienum.Current).Name.IndexOf("tabPage") >= 0)
				{
					IEnumerator ienum1 = ((TabPage)ienum.Current).Controls.GetEnumerator();
					while (ienum1.MoveNext())
					{
						if (((System.Windows.Forms.Control)ienum1.Current).Name.IndexOf("parameter") >= 0)
						{
							((parameter)ienum1.Current).Refresh();
						}
					}
				}
			}
		}

        #region button event
        /// <summary>
        /// The clicked button sits two levels below its parameter row; if that chain does not end
        /// at a parameter, the event carries null.
        /// </summary>
        public void button1_Click(object sender, System.EventArgs e)
		{
            Button sdr = (Button)sender;
			parameter parameter1 = sdr.Parent.Parent as parameter;
			raise_onLineButtonClicked(parameter1);
		}

		public void button1_Click_1(object sender, System.EventArgs e)
		{
            Button sdr = (Button)sender;
			itemSetPsw itemSetPsw1 = sdr.Parent.Parent as itemSetPsw;
			raise_onLineButtonClicked1(itemSetPsw1);
		}

		public void button1_Click_2(object sender, System.EventArgs e)
		{
			Button sdr = (Button)sender;

			itemDatetime lcitemDatetime1 = sdr.Parent.Parent as itemDatetime;
			// Every wired button needs a Tag, because Equals is called on it. Only the button
			// tagged "2" calls setsystime on the row first; both buttons then raise the event.
			if (sdr.Tag.Equals("2"))
			{
				lcitemDatetime1.setsystime();
			}

			raise_onLineButtonClicked2(lcitemDatetime1);
		}

		public void button1_Click_3(object sender, System.EventArgs e)
		{
			Button sdr = (Button)sender;
			// The button-bar button is a direct child of itemButton, so one Parent step is enough
			// here.
			itemButton itemButton1 = sdr.Parent as itemButton;
			raise_onLineButtonClicked3(itemButton1);
		}
		/// <summary>
		/// Toggles one group. Image 0 means its sub-items are hidden, so a click shows them and
		/// switches to 1, and the other way round. Only rows on the same page whose cGroup equals
		/// the group's cCode and whose cSubItem is "true" follow; other groups stay as they are.
		/// </summary>
		public void button1_Click_5(object sender, System.EventArgs e)
		{
			Button sdr = (Button)sender;
			bool bc;
			if (sdr.ImageIndex == 0)
			{
				bc = true;
				sdr.ImageIndex = 1;		
			}
			else
			{
				bc = false;
				sdr.ImageIndex = 0;		
			}
			itemGroup itemGroup1 = sdr.Parent.Parent as itemGroup;
			TabPage cntl1 = itemGroup1.Parent as TabPage;

			IEnumerator ienum = cntl1.Controls.GetEnumerator();
			while (ienum.MoveNext())
			{
				Control cntl2z = (Control)ienum.Current;
				if (cntl2z.Name.IndexOf("parameter") >= 0)
				{
					parameter lcparameter = (parameter)ienum.Current;
					if (lcparameter.cGroup.Equals(itemGroup1.cCode) && lcparameter.cSubItem.Equals("true"))
					{
						cntl2z.Visible = bc;
					}
				}
				else if (cntl2z.Name.IndexOf("setuptext") >= 0)
				{
					itemText lcitemText = (itemText)ienum.Current;
					if (lcitemText.cGroup.Equals(itemGroup1.cCode) && lcitemText.cSubItem.Equals("true"))
					{
						cntl2z.Visible = bc;
					}
				}
			}

			cntl1.Refresh();
			raise_onLineButtonClicked5(itemGroup1);
		}
		/// <summary>
		/// Page-wide toggle from the header or the button bar. Image 1 hides every sub-item row
		/// (cCode differs from Text1) on the page, and image 0 shows them. The new image is then
		/// copied to all group, header and button-bar buttons so they agree afterwards.
		/// </summary>
		public void button1_Click_6(object sender, System.EventArgs e)
		{
			Button sdr = (Button)sender;
			bool bc;
			if (sdr.ImageIndex == 1)
			{
				sdr.ImageIndex = 0;
				bc = false;
			}
			else
			{
				sdr.ImageIndex = 1;
				bc = true;
			}
			// Both wired senders sit directly in a row control that is itself on the TabPage,
			// hence two Parent steps.
			TabPage cntl1 = sdr.Parent.Parent as TabPage;

			IEnumerator ienum = cntl1.Controls.GetEnumerator();
			while (ienum.MoveNext())
			{
				Control cntl2z = (Control)ienum.Current;
				if (cntl2z.Name.IndexOf("parameter") >= 0)
				{
					parameter lcparameter = (parameter)ienum.Current;
					if (!lcparameter.cCode.Equals(lcparameter.Text1))
					{
						cntl2z.Visible = bc;
					}
				}
				else if (cntl2z.Name.IndexOf("setuptext") >= 0)
				{
					itemText lcitemText = (itemText)ienum.Current;
					if (!lcitemText.cCode.Equals(lcitemText.Text1))
					{
						cntl2z.Visible = bc;
					}
				}
				else if (cntl2z.Name.IndexOf("group") >= 0)
				{
					itemGroup itemGroup1 = (itemGroup)ienum.Current;
					itemGroup1.button1.ImageIndex = sdr.ImageIndex;
				}
					else if (cntl2z.Name.IndexOf("itemname") >= 0)
				{
					itemname itemname1 = (itemname)ienum.Current;
					itemname1.button1.ImageIndex = sdr.ImageIndex;
				}
			
				else if (cntl2z.Name.IndexOf("itembutton") >= 0)
				{
					itemButton itembt1 = (itemButton)ienum.Current;
					itembt1.button2.ImageIndex = sdr.ImageIndex;
				}
			}

			cntl1.Refresh();
		}

		public void button1_Click_7(object sender, System.EventArgs e)
		{
			Button sdr = (Button)sender;
			itemText itemText1 = sdr.Parent.Parent as itemText;
			raise_onLineButtonClicked7(itemText1);
		}

		#endregion

		/// <summary>
		/// Calls setdefault on every parameter row of every page; text, date-time and password rows
		/// are left alone.
		/// </summary>
		public void setdefault()
		{
			IEnumerator ienum = tabControl1.Controls.GetEnumerator();
			while (ienum.MoveNext())
			{
				if (((System.Windows.Forms.Control)ienum.Current).Name.IndexOf("tabPage") >= 0)
				{
					IEnumerator ienum1 = ((TabPage)ienum.Current).Controls.GetEnumerator();
					while (ienum1.MoveNext())
					{
						if (((System.Windows.Forms.Control)ienum1.Current).Name.IndexOf("parameter") >= 0)
						{
							((parameter)ienum1.Current).setdefault();
						}
					}
				}
			}
		}

		/// <summary>
		/// Copies stored values into existing rows. Parameters need a dtAdr row in frmdata.dssys,
		/// keyed by (frmdata.controller_type, cCode), with a non-null iValue, and then take dValue
		/// and iValue. Text rows take cValue. Rows without a matching dtAdr row keep their current
		/// values.
		/// </summary>
		public void readdata()
		{
			IEnumerator ienum = tabControl1.Controls.GetEnumerator();
			while (ienum.MoveNext())
			{
				if (((System.Windows.Forms.Control)ienum.Current).Name.IndexOf("tabPage") >= 0)
				{
					IEnumerator ienum1 = ((TabPage)ienum.Current).Controls.GetEnumerator();
					while (ienum1.MoveNext())
					{
						Control lcl1 = (Control)ienum1.Current;
						if (lcl1.Name.IndexOf("parameter") >= 0)
						{
							parameter lcitem = (parameter)ienum1.Current;
            				object[] keyValues = new object[2];
							keyValues[0] = frmdata.controller_type;
							keyValues[1] = lcitem.cCode;

							DataRow dr1 = frmdata.dssys.dtAdr.Rows.Find(keyValues);
							if (dr1 != null && dr1["iValue"] != System.DBNull.Value)
							{
								decimal bc = System.Convert.ToDecimal(dr1["dValue"]);
								lcitem.dValue = bc;					
								lcitem.iValueOld =System.Convert.ToInt64(dr1["iValue"]);
							}
						}
						else if (lcl1.Name.IndexOf("datetime") >= 0)
						{
							itemDatetime lctime1 = (itemDatetime)ienum1.Current;
							// Fills iValue1 to iValue3 from three consecutive addresses, one unit
							// each: iAddress 100 reads 100, 101 and 102.
							lctime1.iValue1 = (int)frmdata.readforaddress(lctime1.iAddress, 1);
							lctime1.iValue2 = (int)frmdata.readforaddress(lctime1.iAddress + 1, 1);
							lctime1.iValue3 = (int)frmdata.readforaddress(lctime1.iAddress + 2, 1);
						}
						else if (lcl1.Name.IndexOf("setuptext") >= 0)
						{
							itemText itemTexts1 = (itemText)ienum1.Current;
							object[] keyValues = new object[2];
							keyValues[0] = frmdata.controller_type;
							keyValues[1] = itemTexts1.cCode;

							DataRow dr1 = frmdata.dssys.dtAdr.Rows.Find(keyValues);

							if (dr1 != null && dr1["cValue"] != System.DBNull.Value)
							{
								String lctext1 = System.Convert.ToString(dr1["cValue"]);					
								itemTexts1.cValue =lctext1;
							}
						}
					}
				}
			}
		}

		#region 格納

		/// <summary>
		/// Expects the sender three levels below its TabPage and hides every combo box on that
		/// page.
		/// </summary>
		private void parameter_MouseEnter(object sender, System.EventArgs e)
		{
			Control cntl1 = (Control)sender;
			TabPage tabPage1 = (TabPage)cntl1.Parent.Parent.Parent;
			hidecombobox(tabPage1);
		}

		/// <summary>
		/// Hides the combo box of each combo-mode parameter, meaning ValueMode 1, on the given
		/// page.
		/// </summary>
		private void hidecombobox( TabPage tabPage1)
		{
			IEnumerator ienum1 = tabPage1.Controls.GetEnumerator();
			while (ienum1.MoveNext())
			{
				if (((System.Windows.Forms.Control)ienum1.Current).Name.IndexOf("parameter") >= 0)
				{
					parameter parameter1 = (parameter)ienum1.Current;
					if (parameter1.ValueMode == 1)
					{
						parameter1.comboBox1.Visible = false;
					}
				}
			}
		}
		/// <summary>
		/// Hides all combos on the page first, so at most one combo box is visible per page, then
		/// shows this row's combo if it is a combo row.
		/// </summary>
		private void label6_MouseEnter(object sender, System.EventArgs e)
		{
			Control cntl1 = ((Control)sender).Parent.Parent;
			TabPage tabPage1 = (TabPage)cntl1.Parent;
			hidecombobox(tabPage1);

			parameter lcparameter1 = (parameter)cntl1;
			if (lcparameter1.ValueMode == 1)
			{
				lcparameter1.comboBox1.Visible = true;
				lcparameter1.comboBox1.SelectionStart = 100;
			}		
		}
		#endregion
		/// <summary>
		/// Relabels everything after a language change. Each page caption is rebuilt from its Name,
		/// combo lists are rebuilt from dtList with translated texts, and every row's setlanguage
		/// runs.
		/// </summary>
		public void setlanguage(String lclang)
		{
			int lcInt1 = 100;
			lcLanguage = lclang;
			IEnumerator ienum = tabControl1.Controls.GetEnumerator();
			String lcfilter1 = "controller_type = '" + lccontroller_type + "' AND ";
			while (ienum.MoveNext())
			{
				if (((System.Windows.Forms.Control)ienum.Current).Name.IndexOf("tabPage") >= 0)
				{

					TabPage lctabpage1;
					lctabpage1 = (TabPage)ienum.Current;
					// Substring(7) drops "tabPage": a page named "tabPageA1" gives the key
					// "dtType_A1".
					lctabpage1.Text = frmdata.menulanguage.getTypeText("dtType_" + lctabpage1.Name.Substring(7));
					IEnumerator ienum1 = lctabpage1.Controls.GetEnumerator();
					while (ienum1.MoveNext())
					{
						Control lcl1 = (Control)ienum1.Current;
						if (lcl1.Name.IndexOf("parameter") >= 0)
						{
							parameter lcparameter1 = (parameter)ienum1.Current;
							if (lcparameter1.cJk.Equals("SETUP-ComboBox"))
							{
								dr9 = new DataView(dsSys1.dtList, " ", "iComboDataId,iListCode", DataViewRowState.CurrentRows);
								dr9.RowFilter = lcfilter1 + "iComboDataId = " + System.Convert.ToString(lcparameter1.iComboDataId) + " ";

								IEnumerator ienum2 = dr9.GetEnumerator();
								// setlists is called before the entries for the new language are
								// added, and the codes follow the same times-100 rule as
								// createpage.
								lcparameter1.setlists();
								while (ienum2.MoveNext())
								{
									DataRowView dr7 = (DataRowView)ienum2.Current;
									decimal lcmax = lcInt1;
									string lclistcode1 = System.Convert.ToString((int)(System.Convert.ToDecimal(dr7["iListCode"]) * lcmax));
									String lcdtId1 = System.Convert.ToString(dr7["iComboDataId"]);
									lcparameter1.combolists.Add(new combolist(lclistcode1, frmdata.menulanguage.getTypeText("dtList_" + lcdtId1 + "_" + lclistcode1)));
								}
							}
							lcparameter1.setlanguage();
						}
						else if (lcl1.Name.IndexOf("group") >= 0)
						{
							((itemGroup)ienum1.Current).setlanguage();
						}
						else if (lcl1.Name.IndexOf("itemname") >= 0)
						{
							((itemname)ienum1.Current).setlanguage();
						}
						else if (lcl1.Name.IndexOf("itembutton") >= 0)
						{
							// The button bar gets the freshly translated page caption before its
							// own setlanguage runs.
							itemButton lcib1 = ((itemButton)ienum1.Current);
							lcib1.tabPage1_Text = lctabpage1.Text;
							lcib1.setlanguage();
						}
						else if (lcl1.Name.IndexOf("datetime") >= 0)
						{
							((itemDatetime)ienum1.Current).setlanguage();
						}
						else if (lcl1.Name.IndexOf("password") >= 0)
						{
							((itemSetPsw)ienum1.Current).setlanguage();
						}
						else if (lcl1.Name.IndexOf("setuptext") >= 0)
						{
							((itemText)ienum1.Current).setlanguage();
						}
					}
				}
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// 設計者サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(itemTabControl));
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(528, 400);
			this.tabControl1.TabIndex = 0;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			// 
			// imageList2
			// 
			this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
			this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList2.Images.SetKeyName(0, "");
			this.imageList2.Images.SetKeyName(1, "");
			// 
			// itemTabControl
			// 
			this.Controls.Add(this.tabControl1);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.Name = "itemTabControl";
			this.Size = new System.Drawing.Size(528, 400);
			this.Load += new System.EventHandler(this.itemTabControl_Load);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
