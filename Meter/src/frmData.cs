/*
 * Holds the shared state of the meter program and the helpers that act on it. It loads the setup
 * dataset from data/setupdata.xml and the language texts, then looks up meters, addresses and
 * alarm limits for the current controller_type. It turns raw register values kept in htRead
 * (decimal address text to value) into scaled numbers stored back into dtAdr and dtSensor. Record
 * bytes received from the device are appended to three large byte buffers, parsed into alarm rows
 * in dsrecords and into the dtDatarec table of dsDataRec, and flushed to .rec, .alm and .sta files
 * under a yyyyMM folder. controller_type must be set before the lookup and record methods run,
 * because nearly every filter and two-part key search uses it. Passwords live in an XML file named
 * psw as salted SHA1 values written as four-digit groups, and a set of DataGridTableStyle builders
 * gives column layouts for editing each setup table.
 */
using System;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;


namespace Meter
{
	/// <summary>
	/// A plain class of public fields that other code reads and writes directly. Constructing it
	/// reads setupdata.xml and setup.ini at once, so both must be reachable from the process
	/// current directory when the object is created.
	/// </summary>
	public class frmData
	{
		public bool bPrintFormPage;
		public bool bPrintToPage;
		public bool bDispLogo;

		public short intPrintOrView;
		/// <summary>
		/// Language names filled by initdata, 37 entries in alphabetical order with English at
		/// index 11.
		/// </summary>
		public Object[ ] oaLanguage;
		/// <summary>
		/// Language read from setup.ini by getlanguagename; it is the prefix of both language text
		/// file names.
		/// </summary>
		public String cLanguage;
		/// <summary>
		/// Process current directory captured at construction. It is the base for the data folder,
		/// the psw file, the yyyyMM record folders and the start folder of every file dialog here.
		/// </summary>
		public String gcurrentpath;
		public String gsystempath;
		public String gwindowspath;
		/// <summary>
		/// Path of setupdata.xml. The constructor reads it into dssys, and savedata and setdynamic
		/// write dssys back to it.
		/// </summary>
		public String gcSetupFile;
		/// <summary>
		/// Path of setup.ini, read and written only through the Win32 profile-string calls declared
		/// below.
		/// </summary>
		public String gcSetupiniFile;
		public String gcProductName;
		public String gcIp;
		public int giPort;

		public short iAdrSnHi;
		public short iAdrSnLo;

		public decimal IchangeValue;
		public int gisendsum;
		public int giwritesum;
		public int giOpMode;
		public String gcPreeUnit;
		public int gipAlarm;
		public int giAlarm;


		public int giadrJks;
		public int giadrJkLen;
		public int giadrJks1;
		public int giadrJkLen1;
		public int giadrJks2;
		public int giadrJkLen2;

		public int giadrSets;
		public int giadrSetLen;
		public int giadrSets1;
		public int giadrSetLen1;
		public int giadrSets2;
		public int giadrSetLen2;

		public int giadrAdjs;
		public int giadrAdjLen;
		public int giadrAdjs1;
		public int giadrAdjLen1;
		public int giadrAdjs2;
		public int giadrAdjLen2;

		public int giadrAlms;
		public int giadrAlmLen;
		public int giadrAlms1;
		public int giadrAlmLen1;
		public int giadrAlms2;
		public int giadrAlmLen2;

		public String gcID;
		public String breadok;

		public bool bMask;

		/// <summary>
		/// Setup dataset. Its tables are keyed by controller_type plus a code, so the Rows.Find
		/// calls in this class pass a two-element key {controller_type, code}.
		/// </summary>
		public dsSys dssys;
		/// <summary>
		/// Alarm tables built from records: dtAlarm is searched by timestamp, dtAlarm1 by the
		/// three-part key {id, position, time}.
		/// </summary>
		public dsRecords  dsrecords;

		public MenuLanguage menulanguage;
		/// <summary>
		/// Two 256-entry byte lookup tables, filled once by the static constructor before the class
		/// is first used.
		/// </summary>
		public static byte[] auchCRCHi;
		public static byte[] auchCRCLo;
		/// <summary>
		/// Latest register values by address. Keys are decimal address text and values are parsed
		/// with int.TryParse, so most readers below return 0 when a key is missing or its value
		/// does not parse.
		/// </summary>
		public Hashtable htRead;
		public String cType1;
		public String cType2;
		/// <summary>
		/// Current settings row. readvalue, readvalue3, readvalue4 and readintvalue9999 treat their
		/// cAddress argument as a column of this row holding a hex address, and readDataRecdata
		/// reads its cDtFormat column.
		/// </summary>
		public DataRow datarow;
		/// <summary>
		/// Set to RTU by initdata; texttoString writes decimal text for RTU or TCP and hex text
		/// otherwise.
		/// </summary>
		public String gcModBusType;

		/// <summary>
		/// Controller model used as the first key part and as the filter of nearly every lookup; it
		/// stays null until other code assigns it.
		/// </summary>
		public String controller_type;
		/// <summary>
		/// Parallel lists: aceMeterId/aceMeterName are filled by geteMeter, aceItem/aceItemName by
		/// getWaveItemArray. The same index gives an id and its display text, and the methods
		/// ending in 1 take an index into aceItem.
		/// </summary>
		public ArrayList aceMeterId;
		public ArrayList aceItem;
		public ArrayList aceMeterName;
		public ArrayList aceItemName;

		/// <summary>
		/// Result of menulanguage.getTypeTextAll from the last getlanguagename call.
		/// </summary>
		public bool breadTypeText;

		public int giPpunit;


		public short[] iWave ;
		public decimal[] dWave ;
		public int giWavewn;
		public int giWaven;
		public bool bplay;

		public String cID;
		public String cNo;
		public String cRecTime;
		/// <summary>
		/// Alarm record layout. readAlmRecdata accepts a block of at most 2 * giAlmRecPageSize
		/// bytes and steps through it giAlmRecAdrLength bytes at a time; adddatatodt1 uses
		/// giAlmarraylen / giAlmRecPageSize when it rebases a record position.
		/// </summary>
		public int giAlmarraylen;
		public int giAlmRecAdrStart;
		public int giAlmRecAdrEnd;
		public int giAlmRecPageSize;
		public int giAlmRecAdrLength;
		/// <summary>
		/// Number of leading bytes that form the big-endian record id in adddatatodt1; records are
		/// used only when this is at most 4 and shorter than a whole record.
		/// </summary>
		public int giAlmRecIDlen;
		/// <summary>
		/// Chooses how alarm records are parsed: Number goes to adddatatodt1, DateTime and any
		/// other text go to adddatatodt.
		/// </summary>
		public String gcAlmRecIDtype;


		public bool gbPreSet;
		public int giDataarraylen;
		public int giDataRecAdrStart;
		public int giDataRecAdrEnd;
		public int giDataRecPageSize;
		public int giDataRecAdrLength;
		/// <summary>
		/// Register range held by a data record. definedtdatarec and adddatarec select the MONITOR
		/// items whose iAdress lies in giDataRecToAdrStart1..giDataRecToAdrEnd1.
		/// </summary>
		public int giDataRecToAdrStart1;
		public int giDataRecToAdrEnd1;
		public int giDataRecAdrStart2;
		public int giDataRecToAdrStart2;
		public int giDataRecToAdrEnd2;
		/// <summary>
		/// Address of the date register inside a data record. readDataRecdata needs it inside the
		/// range above and uses its word offset from giDataRecToAdrStart1 to find the six date
		/// bytes.
		/// </summary>
		public int giAddressDatetime;

		public int giDataRecPointerAdr;
		public int giAlmRecPointerAdr;
		/// <summary>
		/// When above 0, adddatatodt1 rebases each record position so that this pointer becomes
		/// position 0.
		/// </summary>
		public int giAlmRecPointer;
		public int giDataRecPointer;
		public int giReadDataRecMode;
		public int giReadDataRecCount;
		public int giReadDataRecCount1;
		public int giReadDataRecCount2;
		/// <summary>
		/// readDataRecdata returns flag 1 once it meets a record dated at or before this time.
		/// </summary>
		public DateTime gtReadDataRecEarliest;
		/// <summary>
		/// Last status of readDataRecdata: 0 normal, 1 earliest time reached, 2 date address out of
		/// range, 3 a record date could not be used.
		/// </summary>
		public int giReadRecdataDateflag;

		/// <summary>
		/// Holds the dtDatarec table; definedtdatarec replaces the whole DataSet.
		/// </summary>
		public DataSet dsDataRec;

		public String lansetupfile;
		/// <summary>
		/// Outputs of the last getNameFromdtAdr, getNameFromdtMeter or getNameFromdtMeter1 call.
		/// Each call resets them before the lookup, so callers must read them right after the call
		/// and before another one overwrites them.
		/// </summary>
		public bool bnull;
		public decimal dParams;
		public int iParamp;
		public decimal dParamValue;
		public int ilcindex;
		public String cshortname;
		public String cUnit;
		/// <summary>
		/// Alarm limits set by getalarmvalue: low error, low warning, high warning and high error.
		/// </summary>
		public decimal ivaluel;
		public decimal ivaluepl;
		public decimal ivalueph;
		public decimal ivalueh;
		/// <summary>
		/// Code and SHA1 of the password last passed to Credentials.
		/// </summary>
		private String m_usercode;
		private byte[] m_password;

		/// <summary>
		/// Receive buffers of 1073152 bytes each: raw frames, alarm records and data records.
		/// </summary>
		public byte[] birecdata;
		public byte[] biAlmrecdata;
		public byte[] biDatarecdata;
		/// <summary>
		/// Bytes filled so far in each buffer; the matching save method writes exactly that many
		/// bytes, clears them and resets the count to 0.
		/// </summary>
		public int irecno;
		public int ialmrecno;
		public int idatarecno;
		/// <summary>
		/// Receives every data record next to adddatarec; loadrec and loadrecfile replace it with a
		/// fresh instance sharing this dssys and htRead.
		/// </summary>
		public recArray recarray;
		/// <summary>
		/// Back colour of the lamp last looked up by getlamp, Blue when the row gives none.
		/// </summary>
		public String lcBackColor;

		/// <summary>
		/// Win32 profile-string calls used to read and write setup.ini.
		/// </summary>
		[DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
		public static extern int GetPrivateProfileString(string lpAppplicationName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, int nSize, string lpFileName);

		[DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
		public static extern bool WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName);

		[DllImport("kernel32", EntryPoint = "WritePrivateProfileSection")]
		public static extern bool WritePrivateProfileSection(string lpAppName, string lpString, string lpFileName);

		/// <summary>
		/// Loads setupdata.xml into dssys, sets up language handling and buffers, then resets
		/// defaults and builds dtDatarec. A missing or unreadable setup file makes ReadXml throw
		/// here.
		/// </summary>
		public frmData()
		{
			// All paths below are built from the process current directory, not from the folder of
			// the executable.
			gcurrentpath = System.IO.Directory.GetCurrentDirectory();
			gsystempath = Environment.SystemDirectory;
			gcSetupFile = gcurrentpath + "/data/setupdata.xml";
			dssys = new dsSys();
			dssys.DataSetName = "dssys";
			// Locale fixes how the dataset compares and sorts strings in filters and views,
			// whatever the system culture is.
			dssys.Locale = new System.Globalization.CultureInfo("en-US");
			// With constraints off, rows that break keys or relations in the XML still load.
			dssys.EnforceConstraints = false;
			dssys.ReadXml (gcSetupFile);
			// Marks the loaded rows unchanged so later edits start from a clean state.
			dssys.AcceptChanges();

			// menulanguage must exist before initdata, because initdata calls getlanguagename,
			// which loads the texts through it; it shares this dssys.
			menulanguage = new MenuLanguage();
			menulanguage.dssys = dssys;
			menulanguage.gcLanguagepath = gcurrentpath  + "/Language";
			menulanguage.gcurrentpath = gcurrentpath;
			menulanguage.gbtobig5.gcurrentpath = gcurrentpath;
			gcSetupiniFile = gcurrentpath + "/data/setup.ini";
			// The three buffers are allocated once here; the save methods clear and reuse them
			// instead of reallocating.
			birecdata = new Byte [1073152];
			irecno = 0;
			biAlmrecdata = new Byte [1073152];
			biDatarecdata = new Byte [1073152];

			ialmrecno = 0;
			idatarecno = 0;

			bDispLogo = true;

			// definedtdatarec runs before controller_type and the record range are set, so its
			// filter uses an empty type and the range 0 to 0; adddatarec adds any missing code
			// column when records arrive.
			initdata();
			definedtdatarec();
		}

		/// <summary>
		/// Resets working defaults, empties the meter lists and creates new dsrecords, htRead and
		/// recarray, then reloads the language. recarray is given the same dssys and htRead objects
		/// as this class.
		/// </summary>
		public void initdata()
		{
			gisendsum = 40;
			giwritesum = 38;
			giOpMode = 1;
			gcPreeUnit = "kPa";
			gcModBusType = "RTU";
			aceMeterName = new ArrayList();
			aceMeterId = new ArrayList();

			aceItem = new ArrayList();
			aceItemName = new ArrayList();

			giPpunit = 5;
			iWave  = new short[110];
			dWave  = new decimal[110];
			bplay = false;
			breadTypeText = false;
			giWavewn = 0;
			giWaven = 0;
			cID = "1";
			cNo = "000000";
			cRecTime = "";
			gipAlarm = 0;
			giAlarm = 0;

			dsrecords = new dsRecords();
			htRead = new Hashtable();
			recarray = new recArray();
			recarray.dsSys1 = dssys;
			recarray.htRead = htRead;

			// English names are set first and then replaced by getlanguagename with the language
			// from setup.ini, which itself falls back to English.
			menulanguage.gcTextFile = "English_sysmenu.ini";
			menulanguage.gcTypeTextFile = "English_typestext.ini";
			cLanguage = "English";
			getlanguagename();

			oaLanguage = new Object [37];
			oaLanguage[0] = "Albanian";
			oaLanguage[1] = "Arabic";
			oaLanguage[2] = "Bengali";
			oaLanguage[3] = "Bosanski";
			oaLanguage[4] = "Bulgarian";
			oaLanguage[5] = "Chinese_Simplified";
			oaLanguage[6] = "Chinese_Traditional";
			oaLanguage[7] = "Croatian";
			oaLanguage[8] = "Czech";
			oaLanguage[9] = "Danish";
			oaLanguage[10] = "Dutch";
			oaLanguage[11] = "English";
			oaLanguage[12] = "Estonian";
			oaLanguage[13] = "Farsi";
			oaLanguage[14] = "Finnish";
			oaLanguage[15] = "French";
			oaLanguage[16] = "German";
			oaLanguage[17] = "Greek";
			oaLanguage[18] = "Hebrew";
			oaLanguage[19] = "Hungarian";
			oaLanguage[20] = "Icelandic";
			oaLanguage[21] = "Italian";
			oaLanguage[22] = "Japanese";
			oaLanguage[23] = "Korean";
			oaLanguage[24] = "Malayalam";
			oaLanguage[25] = "Norwegian";
			oaLanguage[26] = "Polish";
			oaLanguage[27] = "Portuguese_Brazilian";
			oaLanguage[28] = "Portuguese_Portugal";
			oaLanguage[29] = "Romanian";
			oaLanguage[30] = "Russian";
			oaLanguage[31] = "Spanish";
			oaLanguage[32] = "Swedish";
			oaLanguage[33] = "Thai";
			oaLanguage[34] = "Turkish";
			oaLanguage[35] = "Ukrainian";
			oaLanguage[36] = "Vietnamese";
		
		}  

		/// <summary>
		/// Reads the language from setup.ini, derives both text file names from it and reloads the
		/// menu and type texts.
		/// </summary>
		public void getlanguagename()
		{
			String str;
			StringBuilder buffer = new StringBuilder(256);
			// Reads key Language in section Com Setup into a 256-character buffer; when the file
			// or key is missing the default English is copied in. The returned count is not used.
			long temp = GetPrivateProfileString("Com Setup", "Language","English",buffer,buffer.Capacity,gcSetupiniFile);
			str = buffer.ToString().Trim();
			cLanguage = str;
			// Both files are named after the language, for example French gives French_sysmenu.ini
			// and French_typestext.ini.
			menulanguage.gcTextFile = str + "_sysmenu.ini";
			menulanguage.gcTypeTextFile = cLanguage + "_typestext.ini";
			menulanguage.getTextAll();
			breadTypeText = menulanguage.getTypeTextAll();
		}

		/// <summary>
		/// Writes the controller types to section controller types of setup.ini: key count holds
		/// the number of data_address rows, and keys 1..count each hold one row's controller_type.
		/// With no rows only count=0 is written.
		/// </summary>
		public void savetypename()
		{
			int icount;
			int i;
			int I;

			icount = dssys.data_address.Rows.Count;
			WritePrivateProfileString("controller types","count", icount.ToString(),gcSetupiniFile);

			i = 0;
			if (i < icount) {
				do {
					String str;
					str = Convert.ToString (dssys.data_address.Rows[i]["controller_type"]);
					// Keys are numbered from 1, so row i is written under key i + 1.
					I = i + 1;
					WritePrivateProfileString("controller types",I.ToString(),str,gcSetupiniFile);
					i = I;
				} while (i < icount);
			}
		}

		/// <summary>
		/// Rebuilds aceItem and aceItemName from the dtMeter rows of the current controller whose
		/// cMeterType is Electric or kilowatt-hour, in iDispNumber order. The lists are new
		/// objects, so references taken earlier keep the old contents.
		/// </summary>
		public void getWaveItemArray()
		{
			aceItem = new ArrayList();
			aceItemName = new ArrayList();
			aceItemName.Clear();
			aceItem.Clear();
			// controller_type is pasted into the filter between single quotes.
			String cfilter = "controller_type = '" + controller_type + "' AND (cMeterType = 'Electric' OR cMeterType = 'kilowatt-hour')";
			String cSort = "iDispNumber";
			String lcName;
			foreach (DataRowView dr in new DataView (dssys.dtMeter, cfilter, cSort, DataViewRowState.CurrentRows)) {
				// Display names come from type text dtMeter_<cMeterId>, so each name lines up with
				// its id at the same index.
				lcName = menulanguage.getTypeText ("dtMeter_" + Convert.ToString (dr["cMeterId"]));
				aceItemName.Add (lcName);
				aceItem.Add (dr["cMeterId"]);
			}		
		}

		/// <summary>
		/// Fills aceMeterId/aceMeterName with the SetofMeter rows of the current controller in
		/// iDispNumber order, then rebuilds the Electric item lists. The two pairs come from
		/// different meter types, so their indexes do not refer to the same meters.
		/// </summary>
		public void geteMeter()
		{
			aceMeterName.Clear();
			aceMeterId.Clear();

			aceItemName.Clear();
			aceItem.Clear();
			String cfilter = "controller_type = '" + controller_type + "' AND cMeterType='SetofMeter'";
			String cSort = "iDispNumber";
			String lcName;
			foreach (DataRowView dr in new DataView (dssys.dtMeter, cfilter, cSort, DataViewRowState.CurrentRows)) {
				lcName = menulanguage.getTypeText ("dtMeter_" + Convert.ToString (dr["cMeterId"]));
				aceMeterName.Add (lcName);
				aceMeterId.Add (dr["cMeterId"]);
			}		
			// getWaveItemArray replaces aceItem and aceItemName with new lists right after they
			// were cleared above.
			getWaveItemArray();
		}

		/// <summary>
		/// Sets cMeterId on the dtAdr row keyed {controller_type, cCode}; an unknown code changes
		/// nothing. The change is neither accepted nor saved here.
		/// </summary>
		public void setMeterId(String cCode,String cMeterId)
		{
			Object[] key = {controller_type, cCode};
			DataRow	upRow = dssys.dtAdr.Rows.Find (key);
			if (upRow != null) {
				upRow["cMeterId"] = cMeterId;
			}
		}

		/// <summary>
		/// Stores a range-combo index in iLcCmbindex of the dtMeter row keyed {controller_type,
		/// cCode}; a missing row leaves the table unchanged.
		/// </summary>
		public void setlcindex(String cCode,int iindex)
		{
			Object[] key = {controller_type, cCode};
			DataRow	dr = dssys.dtMeter.Rows.Find (key);

			if (dr != null) {
				dr["iLcCmbindex"] = iindex;
			}
			dssys.dtAdr.AcceptChanges();
		}
 
		/// <summary>
		/// Index form over aceItem: a negative index is ignored, and an index past the end of the
		/// list makes the ArrayList indexer throw.
		/// </summary>
		public void setlcindex1(int iwave,int iindex)
		{
			if (iwave < 0) {
				return;
			}
			setlcindex(Convert.ToString (aceItem [iwave]), iindex);

		}
 
		/// <summary>
		/// Returns iLcCmbindex of the dtMeter row keyed {controller_type, cCode}, or -1 when the
		/// row is missing or the column is DBNull.
		/// </summary>
		public int getlcindex(String cCode)
		{
			int icode = -1;
			
			Object[] key = {controller_type, cCode};
			DataRow	dr = dssys.dtMeter.Rows.Find (key);

			if (dr != null) {
				if (dr["iLcCmbindex"] != System.DBNull.Value) {
					icode = Convert.ToInt32 (dr["iLcCmbindex"]);
				}
			}
			return icode;
		}


		/// <summary>
		/// Index form over aceItem; a negative index returns -1 without a lookup.
		/// </summary>
		public int getlcindex1(int iwave)
		{

			if (iwave < 0) {
				return -1;
			}

			return getlcindex(Convert.ToString (aceItem [iwave]));
		}

		/// <summary>
		/// Resolves the dtAdr value named by oCode, scaled as a percentage when cBfb is the text
		/// true: result = dValue * (dValue of the cBfbBzItem row) / 100. Example: 80 with a
		/// reference value of 250 gives 80 * 250 / 100 = 200. Returns dmax when oCode is null, the
		/// row is missing or dValue is DBNull.
		/// </summary>
		public decimal getBfbValue(Object oCode,decimal dmax)
		{
			decimal dR;
			int I = 100;

			dR = dmax;

			decimal dpoint;
			decimal dvalue;
			decimal drs;
			DataRow dtadr;
			// drs becomes 100 by parsing the text of I.
			decimal.TryParse(I.ToString(), out drs);
			Object[] key = {controller_type, oCode};

			if (oCode != null) {
				dtadr = dssys.dtAdr.Rows.Find (key);

				// From here the unscaled dValue is the fallback result, used when the percentage
				// rule does not apply or the reference row has no value.
				if (dtadr != null && dtadr["dValue"] != System.DBNull.Value) {
					dvalue = Convert.ToDecimal (dtadr["dValue"]);
					dR = dvalue;
					//invalidation value
					if (dtadr["dValue"].Equals(dtadr["dInvalidation"]) == true) {
						return dvalue;
					}
//bfb
					if (dtadr["cBfb"] != null && dtadr["cBfbBzItem"] != null) {
						// cBfb is compared with the string true, so a boolean column value would
						// not match.
						if (dtadr["cBfb"].Equals("true")) {
							// The same key array is reused with its second part swapped to the
							// reference item code.
							key[1] = dtadr["cBfbBzItem"];
							dtadr = dssys.dtAdr.Rows.Find (key);
							if (dtadr != null && dtadr["dValue"] != System.DBNull.Value) {

								dpoint = Convert.ToDecimal (dtadr["dValue"]);
								dR = dvalue * dpoint/drs;

							}
						}
					}


				}
			}
			return dR;
		}

		/// <summary>
		/// Same percentage rule as getBfbValue for a row already at hand, with no fallback default.
		/// </summary>
		public decimal getBfbfromDr(DataRow dr)
		{
			int I = 100;
			decimal dPoint = 0m;
			decimal drs;
			decimal.TryParse(I.ToString(), out drs);
			DataRow dtadr;
			decimal dvalue;
			Object[] key = {controller_type, null};

			// Convert.ToDecimal throws on DBNull, so callers check dValue first, as
			// getNameFromdtAdr does.
			dvalue = Convert.ToDecimal (dr["dValue"]);
			decimal dR = dvalue;

			//invalidation value
			if (dr["dValue"].Equals(dr["dInvalidation"]) == true) {
				return dvalue;
			}
			
			if (dr["cBfb"] != null && dr["cBfbBzItem"] != null) {
				if (dr["cBfb"].Equals("true")) {
					key[1] = dr["cBfbBzItem"];
					// The reference item is looked up within the current controller_type, not the
					// controller of dr.
					dtadr = dssys.dtAdr.Rows.Find (key);
					if (dtadr != null && dtadr["dValue"] != System.DBNull.Value) {

						dPoint = Convert.ToDecimal (dtadr["dValue"]);
						dR = dvalue * dPoint/drs;
					}
				}
			}


			return dR;
		}

		/// <summary>
		/// Looks up a dtAdr row by code and returns its translated name (type text
		/// dtAdr_&lt;code&gt;), filling the shared outputs: bnull true when the row exists, iParamp
		/// and dParams from iPoint, dParamValue through the percentage rule, and cUnit. With a null
		/// code or missing row it returns an empty string and the defaults 1 and 0.
		/// </summary>
		public String getNameFromdtAdr(Object oCode)
		{
			decimal dpoint = 1m;
			decimal dvalue = 0m;
			DataRow dtadr;

			// Outputs are reset first so values from an earlier lookup never leak into this
			// result.
			bnull = false;

			iParamp = 0;

			String rt; //return value

			dpoint = 1;
			dParams = dpoint;
			dvalue = 0;
			dParamValue = dvalue;
			ilcindex = 0;
			cshortname = "";
			cUnit = "";
			rt = "";

			Object[] key = {controller_type, null};
			if (oCode != null) {
				key[1] = oCode;
				dtadr = dssys.dtAdr.Rows.Find (key);
				if (dtadr != null) {
					// The name is looked up before iPoint and value, so a found row returns its
					// name even when those columns are DBNull.
					rt = menulanguage.getTypeText ("dtAdr_" + Convert.ToString (oCode));
					bnull = true;
					if (dtadr["iPoint"] != System.DBNull.Value) {
						int ipoint = Convert.ToInt32 (dtadr["iPoint"]);
						iParamp = ipoint;
						// The step is computed in double and cast to decimal: iPoint 2 gives 1 /
						// 10^2 = 0.01, iPoint 0 gives 1.
						dpoint = (decimal)(1.0/Math.Pow (10.0, (double)ipoint));
						dParams = dpoint;
					}
					
					if (dtadr["dValue"] != System.DBNull.Value) {
						// dParamValue takes the percentage-scaled value, unlike
						// getNameFromdtMeter, which stores the raw dValue.
						dvalue = getBfbfromDr(dtadr);
						dParamValue = dvalue;
					}
					if (dtadr["cUnit"] != null) {
						cUnit = Convert.ToString (dtadr["cUnit"]);
					}
				}
			}
			return rt;
		}

		/// <summary>
		/// Two-step lookup: the dtMeter row gives ilcindex, cshortname and the translated meter
		/// name, and its cValue names the dtAdr row that supplies iPoint, value and unit. bnull is
		/// set only when that second row is found, so a meter without an address row returns its
		/// name with bnull false.
		/// </summary>
		public String getNameFromdtMeter(Object oCode)
		{
			decimal dpoint = 1m;
			decimal dvalue = 0m;

			DataRow dtmeter;
			DataRow dtadr;

			bnull = false;
			iParamp = 0;


			String rt; //return value

			dpoint = 1m;
			dParams = dpoint;
			dvalue = 0m;
			dParamValue = dvalue;
			ilcindex = 0;
			cshortname = "";
			cUnit = "";
			rt = "";

			Object[] key = {controller_type, null};

			if (oCode != null) {
				key[1] = oCode;
				dtmeter = dssys.dtMeter.Rows.Find(key);

				if (dtmeter != null && dtmeter["cValue"] != null ) {
					// A DBNull range index leaves ilcindex at its reset value 0.
					if (dtmeter["iLcCmbindex"] != System.DBNull.Value) {
						ilcindex = Convert.ToInt32 (dtmeter["iLcCmbindex"]);
					}
					if (dtmeter["cSname"] != null) {
						cshortname = Convert.ToString (dtmeter["cSname"]);

					}

					// The name is taken from dtMeter_<code> even when the linked address row is
					// missing.
					rt = menulanguage.getTypeText ("dtMeter_" + Convert.ToString (oCode));
					// The meter's cValue holds the code of the dtAdr row to read.
					key[1] = dtmeter["cValue"];

					dtadr = dssys.dtAdr.Rows.Find(key);

					if (dtadr != null) {
						bnull = true;
						if (dtadr["iPoint"] != System.DBNull.Value) {
							int ipoint = Convert.ToInt32 (dtadr["iPoint"]);
							iParamp = ipoint;
							dpoint = (decimal)(1.0 / Math.Pow(10.0, (double)ipoint));
							dParams = dpoint;

						}
						
						if (dtadr["dValue"] != System.DBNull.Value) {
							// The raw dValue is stored here, with no percentage scaling.
							dvalue = Convert.ToDecimal (dtadr["dValue"]);

							dParamValue = dvalue;
						}
						if (dtadr["cUnit"] != null) {
							cUnit = Convert.ToString (dtadr["cUnit"]);

						}
					}
				}
			}

			return rt;
		}

		/// <summary>
		/// Index form over aceItem; a negative index resets the same outputs as the lookup methods
		/// and returns an empty string.
		/// </summary>
		public String getNameFromdtMeter1(int iwave)
		{

			if (iwave < 0) {
				bnull = false;
				iParamp = 0;
				decimal dpoint = 1m;
				dParams = dpoint;
				decimal dvalue = 0m;

				dParamValue = dvalue;
				ilcindex = 0;
				cshortname = "";
				cUnit = "";
				return "";
			}
			return getNameFromdtMeter(Convert.ToString (aceItem[iwave]));
		}

		/// <summary>
		/// Sets the four alarm limits for the meter at index iwave in aceItem through getBfbValue:
		/// cAlarm1 (high error) and cAlarm2 (high warning) default to dmax, cAlarm3 (low warning)
		/// and cAlarm4 (low error) default to 0. With a negative index or missing row the limits
		/// stay 0, 0, dmax and dmax.
		/// </summary>
		public void getalarmvalue(int iwave,decimal dmax)
		{
			DataRow dtmeter;
			
			decimal dvalue;
			decimal dR;
			decimal dP;
			decimal dn;
			ivaluel = 0m;
			ivaluepl = 0m;
			ivalueph = dmax;
			ivalueh = dmax;
			if (iwave < 0) {
				return;
			}
			Object[] key = {controller_type, null};
			// The key uses the meter id from aceItem, so an index past the list end throws before
			// the lookup.
			key[1] = aceItem[iwave];
			dtmeter = dssys.dtMeter.Rows.Find(key);

			if (dtmeter != null) {
//high error
				dR = getBfbValue (dtmeter["cAlarm1"], dmax);
				ivalueh = dR;
//high warning
				dP = getBfbValue (dtmeter["cAlarm2"], dmax);
				ivalueph = dP;
//low warning
				dn = getBfbValue (dtmeter["cAlarm3"], 0);
				ivaluepl = dn;
//low error
				dvalue = getBfbValue (dtmeter["cAlarm4"], 0);
				ivaluel = dvalue;
				// If the high warning ends up below the low error it takes the high error value.
				// Example: dmax 100, cAlarm2 resolving to 5 and cAlarm4 to 10 give 5 < 10, so
				// ivalueph becomes ivalueh.
				if (ivalueph < ivaluel) {
					ivalueph = ivalueh;
				}			
			}
		}

		/// <summary>
		/// Strips a leading two-character prefix when the name starts with one of the first two
		/// literals, then does the same for the next two literals, so at most two prefixes are
		/// removed. Names without such a prefix return unchanged.
		/// </summary>
		public String shortname(String lcname)
		{
			String lctem = lcname;
			if (lcname.IndexOf("市电") == 0 || lcname.IndexOf("发电") == 0) {
				lctem = lcname.Substring(2);
			}
			if (lctem.IndexOf("市電") == 0 || lctem.IndexOf("發電") == 0) {
				lctem = lctem.Substring(2);
			}
			return lctem;
		}

		/// <summary>
		/// Writes dssys to setupdata.xml and then rewrites the controller type list in setup.ini.
		/// </summary>
		public void savedata()
		{
			dssys.WriteXml(gcSetupFile);
			savetypename();
		}
		
		public bool TryParse(string lcip)
		{
			return true;
		}
		
		/// <summary>
		/// Opens a blocking TCP connection to text of the form address:port held in gcPhoneNumber.
		/// </summary>
		public System.Net.Sockets.Socket ConnectSocket(String gcPhoneNumber)
		{
			Socket s;
			IPEndPoint ipEndPoint;
			Socket lsocket = null;
			String ipaddress;
			int iport;
			iport = 0;
			ipaddress = null;
			// The text is split only when a dot follows position 0 and the colon sits after
			// position 6. Otherwise ipaddress stays null and IPAddress.Parse throws, and a
			// non-numeric port makes Convert.ToInt32 throw.
			if (gcPhoneNumber.IndexOf(".") > 0 && gcPhoneNumber.IndexOf(":") > 6) {
				ipaddress = gcPhoneNumber.Substring (0, gcPhoneNumber.IndexOf (":"));
				iport = Convert.ToInt32 (gcPhoneNumber.Substring (gcPhoneNumber.IndexOf (":") + 1));
			}
			// The address family of the parsed address picks IPv4 or IPv6 for the socket.
			ipEndPoint = new IPEndPoint (IPAddress.Parse (ipaddress), iport);
			s = new Socket (ipEndPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
			// Connect throws when the connection fails, so callers get an exception rather than
			// the null return.
			s.Connect (ipEndPoint);
			if (s.Connected){
				lsocket = s;
			}
			return lsocket;
		}

		public void savepsw1(String password)
		{
		}

		/// <summary>
		/// Checks a password against the psw file entry for pswcode. The password's UTF-16 bytes
		/// are hashed with SHA1 into m_password; the stored text is decoded into bytes, and
		/// HashHelper compares the two using the salt kept at the end of the stored bytes. Returns
		/// false when the file is missing, the code is absent, or the text length is not a multiple
		/// of 4.
		/// </summary>
		public bool Credentials(string pswcode,String password)
		{
			DataTable dt;
			int i;
			int j;
			int k;
			DataRow dr;
			DataSet newds;
			bool bolsuccess = false;
			m_usercode = pswcode;
			UnicodeEncoding UE = new UnicodeEncoding();
			SHA1 sha1 = SHA1.Create();
			// SHA1 over UTF-16 bytes must match getpswStr, or stored entries would never compare
			// equal.
			m_password = sha1.ComputeHash (UE.GetBytes (password));

			String lcfilename;
			lcfilename = gcurrentpath + "/psw";
			// No psw file means no stored passwords, so every check fails.
			if (System.IO.File.Exists (lcfilename) == false){
				return false;
			}
			newds = new DataSet ("myDataSet");
			newds.Namespace = "pswDs";

			dt = new DataTable ("myTable");
			DataColumn column;
			DataColumn column1;
			column = new DataColumn("item");

			dt.Columns.Add (column);
			column1 = new DataColumn("value");
			column1.DataType = System.Type.GetType ("System.String");
			dt.Columns.Add (column1);

			// item is the primary key so Rows.Find can look an entry up by code.
			DataColumn[] PrimaryKeyColumns = new DataColumn[1];
			PrimaryKeyColumns[0] = dt.Columns["item"];
			dt.PrimaryKey = PrimaryKeyColumns;	

			newds.Tables.Add (dt);

			System.IO.StreamReader  reader = new System.IO.StreamReader(lcfilename);
			newds.ReadXml (reader);
			// Rows.Find searches the item column for the code as given.
			dr = dt.Rows.Find(pswcode);
			if (dr != null) {
				if (dr["value"] != null) {
					String gbpsw = Convert.ToString (dr["value"]);
					k = gbpsw.Length;

					// Each four-digit group stores one byte plus 1000; for example 10651200
					// decodes to bytes 65 and 200.
					if ((k % 4) == 0 && k > 1) {
						i = k / 4;
						byte[] obytes;
						obytes = new byte[i];
						j = 0;
						if (j < i) {
							do {
								// Convert.ToInt16 throws on a group that is not a number.
								int I = Convert.ToInt16 (gbpsw.Substring (j * 4, 4));
								// Groups outside 1000..1255 leave that byte at 0.
								if (I >= 1000 && I <= 1255) {
									obytes [j] = Convert.ToByte (Convert.ToInt16 (I -1000));
								}
								j = j + 1;
							} while ((j < i) );
						}

						// ComparePasswords takes the last 4 decoded bytes as salt and expects a
						// 20-byte hash before them, matching what getpswStr writes.
						HashHelper hh = new HashHelper(); 
						if (hh.ComparePasswords (obytes, m_password)) {
							bolsuccess = true;
						}
					}

				}
			}
			reader.Close();			
			return bolsuccess;
		}

		/// <summary>
		/// Sets or adds the password entry for pswcode in the psw file. Any exception returns
		/// false, and its message is shown only when a file named jamskin exists in the current
		/// directory.
		/// </summary>
		public bool cPsw(String pswcode,String password)
		{
			DataTable dt;
			DataTable dt1;
			DataSet newds;
			DataSet newds1;
			String filename =gcurrentpath + "/psw";
			DataRow dr;
			DataRow dr1;

			try
			{
				// Existing file: it is read into a table keyed by item, the entry is updated or
				// added, and the whole dataset is written back over the file.
				if (System.IO.File.Exists(filename) == true){
					newds = new DataSet ("myDataSet");
					newds.Namespace = "pswDs";
					dt = new DataTable ("myTable");
					DataColumn column;
					DataColumn column1;
					column = new DataColumn("item");

					dt.Columns.Add (column);
					column1 = new DataColumn("value");
					column1.DataType = System.Type.GetType ("System.String");
					dt.Columns.Add (column1);

					DataColumn[] PrimaryKeyColumns = new DataColumn[1];
					PrimaryKeyColumns[0] = dt.Columns["item"];
					dt.PrimaryKey = PrimaryKeyColumns;	

					newds.Tables.Add (dt);

					System.IO.StreamReader  reader = new System.IO.StreamReader(filename);
					newds.ReadXml (reader);
					reader.Close();
					// An existing code gets a new value; a new code gets a new row.
					dr = dt.Rows.Find(pswcode);
					if (dr != null) {
						dr["value"] = getpswStr(password);
					}
					else {
						dr1 = dt.NewRow();
						dr1["item"] = pswcode;
						dr1["value"] = getpswStr(password);
						dt.Rows.Add(dr1);
					}
			
					// Accepting the changes before WriteXml writes plain current rows rather than
					// a change list.
					newds.AcceptChanges();
					System.IO.StreamWriter writer = new System.IO.StreamWriter(filename);
					newds.WriteXml (writer);
					writer.Close();
				}else {
					// No file yet: a new file is created holding only this one entry.
					newds1 = new DataSet ("myDataSet");
					newds1.Namespace = "pswDs";
					dt1 = new DataTable ("myTable");
					DataColumn column2;
					DataColumn column3;
					column2 = new DataColumn("item");

					dt1.Columns.Add (column2);
					column3 = new DataColumn("value");
					column3.DataType = System.Type.GetType ("System.String");
					dt1.Columns.Add (column3);

					newds1.Tables.Add (dt1);

					dr = dt1.NewRow();
					dr["item"] = pswcode;

					dr["value"] = getpswStr(password);
					dt1.Rows.Add(dr);
					newds1.AcceptChanges();
					System.IO.StreamWriter writer = new System.IO.StreamWriter(filename);
					newds1.WriteXml (writer);
					writer.Close();
					return true;
				}

				return true;
			} catch (Exception e){
				String str;
				str = "frmdata cpsw:" + e.Message;
				if (System.IO.File.Exists("jamskin") == true) {
					System.Windows.Forms.MessageBox.Show (str);
				}
				return false;
			}
		}

		/// <summary>
		/// Encodes a new salted hash as text. SHA1 of the UTF-16 password is salted with 4 random
		/// bytes and hashed again, giving 20 + 4 = 24 bytes; each byte b is written as the decimal
		/// of b + 1000, always four digits, so the text is 96 characters. A fresh salt is drawn on
		/// each call, so two calls for one password give different texts.
		/// </summary>
		public String getpswStr(String password)
		{
			UnicodeEncoding UE = new UnicodeEncoding();
			SHA1 sha1 = SHA1.Create();
			byte[] ary;
			ary = sha1.ComputeHash(UE.GetBytes(password));
			HashHelper hh= new HashHelper();
			// CreateDbPassword returns the salted hash followed by its salt.
			byte[] ob= hh.CreateDbPassword(ary);
			
			
			int i;

			String str = null;
			int j = ob.Length;
			i = 0;
			if (i < j) {
				do {
					// Adding 1000 keeps every byte at four digits (1000..1255), which lets
					// Credentials split the text into fixed groups.
					str = str + Convert.ToString (Convert.ToInt16 (ob [i] + 1000));
					i = i + 1;
				} while (i < j);
			}
			return str;
		}

		/// <summary>
		/// Same salted bytes as getpswStr, returned without the text encoding.
		/// </summary>
		public Object getpsw(String password)
		{
			UnicodeEncoding UE = new UnicodeEncoding();
			SHA1 sha1 = SHA1.Create();
			byte[] ary;
			ary = sha1.ComputeHash(UE.GetBytes(password));
			HashHelper hh= new HashHelper();
			return hh.CreateDbPassword(ary);
		}

		/// <summary>
		/// Gives a new row the controller_type text gcnew.
		/// </summary>
		public void addnewrow(DataRow newrow)
		{
			newrow["controller_type"] = "gcnew";
		}

		/// <summary>
		/// Returns the value stored in htRead under the decimal text of iaddress, or 0 when it is
		/// absent or not an integer, so a stored 0 and a missing entry look the same.
		/// </summary>
		public int readintvalue(int iaddress)
		{
			int iv = 0;
			if (htRead.ContainsKey(Convert.ToString(iaddress))){
				if (int.TryParse(Convert.ToString(htRead[Convert.ToString(iaddress)]),out iv)){
					return iv;
				}
			}	
			return 0;
		}

		/// <summary>
		/// Reads the word at iaddress as four packed decimal digits of 4 bits each: 0x1234 (4660)
		/// gives 1*1000 + 2*100 + 3*10 + 4 = 1234. Any digit of 10 or more gives 0, as does a
		/// missing or unparsable entry; bits above the low 16 are ignored.
		/// </summary>
		public int readoctfromaddress(int iaddress)
		{
			int iv = 0;
			int iv1, iv4, iv3, iv2;
			if (htRead.ContainsKey(Convert.ToString(iaddress))){
				if (int.TryParse(Convert.ToString(htRead[Convert.ToString(iaddress)]),out iv)){
					iv2 = (iv >> 12) & 0xF;
					iv3 = (iv >> 8) & 0xF;
					iv4 = (iv >> 4) & 0xF;
					iv1 = iv & 0xF;
					if (iv2 < 10 && iv3 < 10 && iv4 < 10 && iv1 < 10 ){
						return (iv2 * 1000) + (iv3 * 100) + (iv4 * 10) + iv1;
					}else {
						return 0;
					}
				}
			}	
			return 0;
		}

		/// <summary>
		/// Indirect read: column cAddress of datarow holds a hex address, for example 1A gives 26,
		/// and the value in htRead under 26 is returned. Text that is not hex leaves the address 0,
		/// so the entry under 0 is read; a null cAddress returns 0.
		/// </summary>
		public int readintvalue9999(String cAddress)
		{
			int ix = 0;
			int iv = 0;
			if (cAddress != null){
				// datarow must be set and contain the column, or the indexer throws.
				int.TryParse(Convert.ToString(datarow[cAddress]), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out ix);
				if (htRead.ContainsKey(Convert.ToString(ix))){
					if (int.TryParse(Convert.ToString(htRead[Convert.ToString(ix)]),out iv)){
						return iv;
					}
				}
			}
			return 0;
		}

		/// <summary>
		/// Same indirect read as readintvalue9999, returned as text and as 0 when nothing is found.
		/// </summary>
		public String readvalue(String cAddress)
		{
			int ix = 0;
			int iv = 0;
			if (cAddress != null){
				int.TryParse(Convert.ToString(datarow[cAddress]), NumberStyles.AllowHexSpecifier,CultureInfo.InvariantCulture, out ix);
				if (htRead.ContainsKey(Convert.ToString(ix))) {
					if (int.TryParse(Convert.ToString(htRead[Convert.ToString(ix)]),out iv)) {
						return Convert.ToString (iv);
					}

				}
			}
			return "0";

		}

		/// <summary>
		/// Here cAddress itself is the hex address text, not a column name of datarow.
		/// </summary>
		public decimal readTestValue(String cAddress)
		{
			decimal ret = 0m;
			int ix = 0;
			int iv = 0;
			if (cAddress != null) {
				int.TryParse(cAddress, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out ix);
				if (htRead.ContainsKey(Convert.ToString(ix))){
					if (int.TryParse(Convert.ToString(htRead[Convert.ToString(ix)]),out iv)) {
						return Convert.ToDecimal(iv);
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Combines iwordlen consecutive 16-bit registers from iAddress, high word first, into one
		/// number. Lengths outside 1..4 return 0. For 1 to 3 words the total is read as two's
		/// complement: one word of 65535 gives 65535 - 65536 = -1, while 32767 stays 32767; four
		/// words get no sign step.
		/// </summary>
		public long readforaddress(int iAddress, int iwordlen)
		{
			long ic = 0;

			int i;
			int j;
			long ix;
			int I = 0;
			ic = 0;
			if ((iwordlen >= 1) && (iwordlen <= 4)) {
				if(0 < iwordlen ){
					i = iAddress;
					j = iwordlen;
					do{
						// A missing or unparsable word is skipped without the 16-bit shift, so
						// later words move up into its place.
						if (htRead.ContainsKey(Convert.ToString(i))){
							if (int.TryParse(Convert.ToString(htRead[Convert.ToString(i)]),out I)){
								// Each word shifts the running total left by 16 bits; words 0x0001
								// and 0x0002 give 65536 + 2 = 65538.
								ic = ic * 65536 + I;
							}
						}
						++i;
						--j;
					} while ((j > 0) );
				}
				// The sign limit is half the range: for 2 words 65536^2 / 2 - 1 = 2147483647.
				if (iwordlen < 4 ) {
					ix = (Convert.ToInt64 (Math.Pow (65536.0, (double)iwordlen)));
					if (ic > (ix / 2 - 1)) {
						ic = ic - ix;
					}
				}
				return ic;
			}else {
				return 0;
			}
		}

		/// <summary>
		/// For ASCII, unpacks iwordlen registers into two bytes each, high byte first, and decodes
		/// them; word 0x4142 gives AB.
		/// </summary>
		public String readforAddrEnc(int iAddress, int iwordlen,String cEncoding)
		{
			int i;
			int j;
			byte[] b;
			int I = 0;
			String str = "";
			I = 0;
			if (cEncoding.Equals ("ASCII")) {
				b = new byte[iwordlen * 2];
				Encoding aaa = Encoding.ASCII;
				i = 0;
				if(0 < iwordlen ){
					j = iAddress;
					do{
						if (htRead.ContainsKey(Convert.ToString(j))){
							if (int.TryParse(Convert.ToString(htRead[Convert.ToString(j)]),out I)){
								// Missing words leave zero bytes, which decode as NUL characters
								// in the result.
								b[i * 2] = (byte)(I >> 8);
								b[i * 2 + 1] = (byte)I;
							}
						}
						++i;
						++j;
					} while ((i < iwordlen) );
				}
				str = aaa.GetString (b);
			}else if (cEncoding.Equals ("UNICODE")) {
				Encoding bbb = Encoding.Unicode;

			}else if (cEncoding.Equals ("DEFAULT")) {
				Encoding ccc = Encoding.Default;

			}else if (cEncoding.Equals ("HEX")) {

			}else if (cEncoding.Equals ("BCD")) {

			}
			return str;
		}

		/// <summary>
		/// Turns a register value into text for writing to the device: for RTU or TCP a decimal
		/// number, otherwise uppercase hex padded to at least ilen * 2 digits, so 300 with ilen 2
		/// gives 012C.
		/// </summary>
		public String texttoString(decimal decvalue,int ilen)
		{
			int lj = 0;
			String  ipstr;
			// decimal.ToInt32 drops the fraction, so 12.9 becomes 12.
			Int32 ij = decimal.ToInt32(decvalue);

			if (gcModBusType.Equals("RTU") || gcModBusType.Equals("TCP")) {

				// Negative values are wrapped into 16 bits: -1 becomes -1 + 65536 = 65535.
				if(ij < 0){
					ij = ij + 0x10000;
				}
				ipstr = Convert.ToString (ij);

			}else {
				ipstr = ij.ToString("X" + Convert.ToString(ilen * 2));
				if (decvalue < lj){
					ipstr = ipstr.Remove(1, 2);
				}
			}
			return ipstr;
		}

		/// <summary>
		/// Parses strvalue as a 16-bit integer and writes it in hex padded to at least ilen * 2
		/// digits: 300 with ilen 2 gives 012C. Text outside the Int16 range makes Convert.ToInt16
		/// throw.
		/// </summary>
		public String StrtoHexStr(String strvalue,int ilen)
		{	
			String ipstr;
			Int16 lj = 0;
			Int16 li = Convert.ToInt16 (strvalue);
			ipstr = li.ToString("X" + Convert.ToString(ilen * 2));

			// Int16 hex of a negative value is four digits and the first two are dropped, so -1
			// gives FFFF, then FF.
			if (li < lj){
				ipstr = ipstr.Remove(0, 2);
			}
			return ipstr;
		}

		/// <summary>
		/// Indirect signed read scaled by 10^-infi and formatted with infi decimals in en-US style.
		/// Values of 32768 and above become negative as 16-bit two's complement: 65526 gives -10,
		/// and with infi 1 that is -10 * 0.1, written -1.0. Missing or unparsable values give 0
		/// with infi decimals.
		/// </summary>
		public String readvalue4(String cAddress, int infi)
		{
			int ix = 0;
			int iv = 0;
			decimal lb = 0m;
			double la = 0;
			double lc = 0.1;
			decimal ld;
			int I;
			lb = (decimal)la;
			NumberFormatInfo nfi = new CultureInfo("en-US", false).NumberFormat;
			nfi.NumberDecimalDigits = infi;
			if (cAddress != null) {
				int.TryParse(Convert.ToString(datarow[cAddress]), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out ix);
				if (htRead.ContainsKey(Convert.ToString(ix))) {
					if (int.TryParse(Convert.ToString(htRead[Convert.ToString(ix)]), out iv)) {
						// Values at or above 32768 are treated as negative 16-bit numbers.
						if (iv >= 32768) {
							lb = Convert.ToDecimal (iv - 65536);
						}else {
							lb = Convert.ToDecimal (iv);
						}
						// Each pass multiplies by the double 0.1 converted to decimal, which is
						// exactly 0.1, so infi 2 gives 1234 -> 12.34.
						if (infi > 0) {
							I = infi;
							do {
							ld = (decimal)lc;
							lb = ld * lb;
							--I;
							} while (I > 0);
						}
					}
				}
			}
			// F without a precision uses NumberDecimalDigits, set above to infi.
			return lb.ToString("F", nfi);

		}

		/// <summary>
		/// Like readvalue4 but unsigned: 65526 with infi 1 gives 6552.6.
		/// </summary>
		public String readvalue3(String cAddress, int infi)
		{
			int ix;
			int iv;
			decimal ld;
			int I;
			double la = 0d;
			double lc = 0.1d;
			decimal lb;
			iv = 0;

			lb = (decimal)la;
			NumberFormatInfo nfi = new CultureInfo("en-US", false).NumberFormat;
			nfi.NumberDecimalDigits = infi;
			if (cAddress != null) {
				int.TryParse(Convert.ToString(datarow[cAddress]), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out ix);
				if (htRead.ContainsKey(Convert.ToString(ix))){
					if (int.TryParse(Convert.ToString(htRead[Convert.ToString(ix)]),out iv)){
						lb = Convert.ToDecimal(iv);
						if (infi > 0) {
							I = infi;
							do {
							ld = (decimal)lc;
							lb = ld * lb;
							--I;
							} while (I > 0);
						}
					}
				}
			}
			return lb.ToString("F", nfi);
		}

		/// <summary>
		/// Appends one received frame to birecdata as a record of 10 header bytes plus data: 7 time
		/// bytes, 2 address bytes, the count byte, then count data bytes. This is the layout
		/// loadrecfile reads back from .rec files.
		/// </summary>
		public void recdatasave(String cAddress,byte[] breceive)
		{
			int i;
			int len;
			int ix;
			String cdate;
			DateTime dt = DateTime.Now;
			cdate = dt.ToString ("yyyyMMddHHmmss", DateTimeFormatInfo.InvariantInfo);
			// breceive[2] is the count of data bytes after the 3-byte frame header; 0 stands for
			// 256.
			len = breceive[2];
			if (len == 0) {
				len = 256;
			}

			i = 0;
			// Time bytes come from yyyyMMddHHmmss two digits at a time, so the first byte holds
			// the century digits and the second the two-digit year, matching the year rule byte0 *
			// 100 + byte1 in adddatarec.
			do {
				birecdata[irecno + i] = Convert.ToByte (cdate.Substring (i * 2, 2));
				++i;
			} while ((i < 7) );

			// cAddress is hex text padded to four digits: 1F becomes 001F, stored as bytes 0x00
			// and 0x1F.
			cAddress = cAddress.PadLeft (4, '0');

			birecdata[irecno + 7] = Convert.ToByte (cAddress.Substring (0, 2), 16);

			birecdata[irecno + 8] = Convert.ToByte (cAddress.Substring (2, 2), 16);


			// Copying from index 2 puts the count byte at header byte 9 and the data right after
			// it, len + 1 bytes in all.
			Array.Copy (breceive, 2, birecdata, (irecno + 9), (len + 1));
			ix = (len + irecno + 10);
			irecno = ix;
			// When fewer than 300 bytes would remain after the next start, the write position
			// wraps to 0.
			if ((ix + 300) > birecdata.Length) {
				irecno = 0;
			}
		}

		/// <summary>
		/// Appends a marker record with address 0 and a count of 2, giving the 10-byte header plus
		/// two zero data bytes.
		/// </summary>
		public void recdatasave1()
		{
			int i;
			int len;
			int ix;
			String cdate;
			DateTime dt = DateTime.Now;
			// Only the bytes from index 2 are stored: the count 2 and two zeros.
			Byte[] breceive1 = { 1,3, 2, 0, 0,0, 0 };
			len = breceive1[2];
			cdate = dt.ToString ("yyyyMMddHHmmss", DateTimeFormatInfo.InvariantInfo);
			i = 0;
			do {
				birecdata[irecno + i] = Convert.ToByte (cdate.Substring (i * 2, 2));
				++i;
			} while ((i < 7) );
			birecdata[irecno + 7] = 0;

			birecdata[irecno + 8] = 0;


			Array.Copy (breceive1, 2, birecdata, (irecno + 9), (len + 1));
			ix = (len + irecno + 10);
			irecno = ix;
			if ((ix + 300) > birecdata.Length) {
				irecno = 0;
			}
		}

		/// <summary>
		/// Writes the filled part of birecdata to &lt;current
		/// dir&gt;/&lt;yyyyMM&gt;/&lt;yyMMddHHmmss&gt;.rec, creating the folders as needed, then
		/// clears those bytes and resets irecno. Nothing is written when irecno is 0.
		/// </summary>
		public void saverecdata()
		{
			if (irecno > 0 && birecdata != null) {
				String cdate;
				String fileName;

				DirectoryInfo lodi2;
				DateTime dt = DateTime.Now;
				String cPath;
				cdate = dt.ToString ("yyyyMM", DateTimeFormatInfo.InvariantInfo);
				lodi2 = new DirectoryInfo (gcurrentpath);
				if (lodi2.Exists == false) {
					lodi2.Create();
				}

				// Files are grouped in one folder per month of the save time.
				cPath = gcurrentpath + "/" + cdate;

				DirectoryInfo Dir = new DirectoryInfo (cPath);
				if (Dir.Exists == false) {
					lodi2.CreateSubdirectory (cdate);
				}

				// The name is the save time to the second, so a second save within the same second
				// replaces the first (FileMode.Create).
				cdate = dt.ToString ("yyMMddHHmmss", DateTimeFormatInfo.InvariantInfo);
				cdate = cdate + ".rec";
				fileName = cPath + "/" + cdate;

				using (BinaryWriter writer = new BinaryWriter(File.Open(fileName, FileMode.Create))) {
					writer.Write (birecdata, 0, irecno);
				}
				// Clearing only the used bytes keeps the rest of the buffer as it was.
				Array.Clear (birecdata, 0, irecno);
				irecno = 0;

			}
		}
		/// <summary>
		/// Parses one read reply of alarm records and adds them to the alarm tables with record
		/// number ino.
		/// </summary>
		public void readAlmRecdata(byte[] breceive, int ibegin, int ino)
		{
			int i ;
			int len;
			
			// breceive[ibegin + 2] is the byte count of the reply; 0 stands for 256.
			len = breceive[ibegin + 2];


			if (len == 0) {
				len = 256;
			}
			// The block is used only when the count is at most 2 * giAlmRecPageSize bytes and the
			// array extends past ibegin + count + 3.
			if ((len <= ((giAlmRecPageSize << 1))) && breceive.Length > (ibegin + len + 3)) {
				i = 0;
				if(0 <= (len - giAlmRecAdrLength) ){

					do{
						// Records start at ibegin + 3. Count 32 and record length 8 give offsets
						// 0, 8, 16 and 24; a count shorter than one record parses nothing.
						if (gcAlmRecIDtype.Equals("DateTime")){
							adddatatodt(breceive,ibegin + 3 + i, ino);
						}else if (gcAlmRecIDtype.Equals("Number")){
							adddatatodt1(breceive,ibegin + 3 + i, ino);
						}else {
							adddatatodt(breceive,ibegin + 3 + i, ino);
						}
						// Steps one whole record; a trailing part shorter than a record is not
						// parsed.
						i = i + giAlmRecAdrLength;
					} while ((i <= (len - giAlmRecAdrLength)) );
				}
				// New rows are accepted so they count as unchanged rows.
				dsrecords.dtAlarm.AcceptChanges();
				dsrecords.dtAlarm1.AcceptChanges();
			}
		}

		/// <summary>
		/// Parses one page of data records, stores each in biDatarecdata, recarray and dtDatarec,
		/// and returns the status also kept in giReadRecdataDateflag. A later record can overwrite
		/// the flag set by an earlier one, and a good record does not reset it to 0.
		/// </summary>
		public int readDataRecdata(byte[] breceive, int ibegin)
		{
			int len;
			int ix;
			int i;
			int j;
			byte r;
			byte r1;
			byte r2;
			byte d;
			byte d1;
			byte d2;
			int iyear;

			byte[] bim;
			byte[] bim1;
			int ilen;
			DateTime dt2;
			Exception E;
			bool bdate;
			int iflag = 0;

			len = breceive[ibegin + 2];

			if (len == 0) {
				len = 256;
			}

			// Without the date register inside the record range no record can be dated, so the
			// method stops with status 2.
			if ((((giAddressDatetime >= giDataRecToAdrStart1) && (giAddressDatetime <= giDataRecToAdrEnd1))
				) == false) {
				giReadRecdataDateflag = 2;
				return 2;
			}

			// i points at the date bytes of the first record: the date register's word offset
			// times 2 plus the 3-byte reply header. Start 100, date address 104 and ibegin 0 give
			// i = 4 * 2 + 0 + 3 = 11.
			i = (giAddressDatetime - giDataRecToAdrStart1) * 2 + ibegin + 3;
			// Only a full page is parsed: the count must be exactly 2 * giDataRecPageSize bytes.
			// Otherwise nothing is parsed and the status is 0.
			if (len == (giDataRecPageSize << 1) && (breceive.Length > (ibegin + len + 3))) {
				j = 0;
				while (j <= (len - giDataRecAdrLength )) {
					// The first header byte is 20 so that adddatarec, which builds the year as
					// byte0 * 100 + byte1, gets 2000 plus the two-digit year.
					Byte ih1 = 0x14;
					// cDtFormat HEX means the six date bytes are plain binary numbers; anything
					// else is treated as packed BCD.
					if (datarow["cDtFormat"] != System.DBNull.Value && Convert.ToString(datarow["cDtFormat"]).Equals("HEX")){
						d = breceive [i];
						d1 = breceive [i + 1];
						d2 = breceive [i + 2];
						r = breceive [i + 3];
						r1 = breceive [i + 4];
						r2 = breceive [i + 5];

					}else {
						// BCD to binary: 0x59 gives 5 * 10 + 9 = 59.
						ix = (byte)(breceive [i]);
						d = Convert.ToByte ((ix >> 4) * 10 + (ix & 0xF));
						ix = (byte)(breceive [i + 1]);
						d1 = Convert.ToByte ((ix >> 4) * 10 + (ix & 0xF));
						ix = (byte)(breceive [i + 2]);
						d2 = Convert.ToByte ((ix >> 4) * 10 + (ix & 0xF));

						ix = (byte)(breceive [i + 3]);
						r = Convert.ToByte ((ix >> 4) * 10 + (ix & 0xF));
						ix = (byte)(breceive [i + 4]);
						r1 = Convert.ToByte ((ix >> 4) * 10 + (ix & 0xF));
						ix = (byte)(breceive [i + 5]);
						r2 = Convert.ToByte ((ix >> 4) * 10 + (ix & 0xF));
					}
					// The first date byte is the year within the century.
					iyear = Convert.ToInt32 (d) + 2000;
					// The uint cast keeps only years 2000 to 2100; other years give status 3 and
					// the record is skipped.
					if ((uint)(iyear - 2000) <= 100) {
						dt2 = new DateTime();
						bdate = true;
						// An impossible date such as month 13 throws; the record is then skipped
						// with status 3, and the message is shown only when jamskin exists.
						try {
							DateTime dt1 = new DateTime (iyear, Convert.ToInt32 (d1), Convert.ToInt32 (d2),
							Convert.ToInt32 (r), Convert.ToInt32 (r1), Convert.ToInt32 (r2));
							dt2 = dt1;
						}catch(Exception ex){
							E = ex;
							String str;
							str = "frmdata readDtaRecdata:" + E.Message;
							if (System.IO.File.Exists("jamskin") == true) {
								System.Windows.Forms.MessageBox.Show (str);
							}
							iflag = 3;
							bdate = false;
						}
						if (bdate) {
							// Status 1 tells the caller it has reached records at or before
							// gtReadDataRecEarliest; the record itself is still stored.
							if (DateTime.Compare (dt2, gtReadDataRecEarliest) <= 0) {
								iflag = 1;
							}

							// Header layout: 20, six date bytes, start address high and low byte,
							// length byte; the same layout adddatarec and loadrecfile expect.
							biDatarecdata [idatarecno]= ih1;
							biDatarecdata [idatarecno + 1]= d;
							biDatarecdata [idatarecno + 2]= d1;
							biDatarecdata [idatarecno + 3]= d2;
							biDatarecdata [idatarecno + 4]= r;
							biDatarecdata [idatarecno + 5]= r1;
							biDatarecdata [idatarecno + 6]= r2;
							// Convert.ToByte throws if giDataRecToAdrStart1 is 65536 or more.
							biDatarecdata [idatarecno + 7]= Convert.ToByte (giDataRecToAdrStart1 >> 8);

							biDatarecdata [idatarecno + 8]= Convert.ToByte (giDataRecToAdrStart1 & 0xFF);

							// Only the low 8 bits of the length are kept; readers treat 0 there as
							// 256.
							biDatarecdata [idatarecno + 9]= Convert.ToByte (giDataRecAdrLength & 0xFF);

							// Record data are copied from the record start at offset j, while the
							// date was read from offset i inside the record.
							Array.Copy (breceive, ibegin + 3 + j, biDatarecdata, (idatarecno + 10), giDataRecAdrLength);

							bim1 = new byte[10];
							Array.Copy (biDatarecdata, idatarecno, bim1, 0, 10);
							ilen = giDataRecAdrLength;

							bim = new byte[ilen];
							Array.Copy (biDatarecdata, (idatarecno + 10), bim, 0, (ilen));
							// recarray and dtDatarec receive separate copies of the header and
							// data.
							recarray.AddData (bim1, bim);
							adddatarec (bim1, bim);

							// The write position advances by 10 header bytes plus one record.
							idatarecno = idatarecno + giDataRecAdrLength + 10;
						}
					}else {
						iflag = 3;
					}
					// i and j move together, so i always stays at the date bytes of record j.
					j = j + giDataRecAdrLength;
					i = i + giDataRecAdrLength;
				}
			}
			giReadRecdataDateflag = iflag;
			return iflag;
		}

		/// <summary>
		/// Same as saverecdata for the alarm buffer, with extension .alm.
		/// </summary>
		public void savealmrecdata()
		{
			if (ialmrecno > 0 && biAlmrecdata != null) {
				String cdate;
				String fileName;
				DirectoryInfo lodi2;
				DateTime dt = DateTime.Now;
				String cPath;
				cdate = dt.ToString ("yyyyMM", DateTimeFormatInfo.InvariantInfo);
				lodi2 = new DirectoryInfo (gcurrentpath);
				if (lodi2.Exists == false) {
					lodi2.Create();
				}

				cPath = gcurrentpath + "/" + cdate;

				DirectoryInfo Dir = new DirectoryInfo (cPath);
				if (Dir.Exists == false) {
					lodi2.CreateSubdirectory (cdate);
				}

				cdate = dt.ToString ("yyMMddHHmmss", DateTimeFormatInfo.InvariantInfo);
				cdate = cdate + ".alm";
				fileName = cPath + "/" + cdate;

				using (BinaryWriter writer = new BinaryWriter(File.Open(fileName, FileMode.Create))) {
					writer.Write (biAlmrecdata, 0, ialmrecno);
				}
				Array.Clear (biAlmrecdata, 0, ialmrecno);
				ialmrecno = 0;

			}
		}

		/// <summary>
		/// Same as saverecdata for the data-record buffer, with extension .sta.
		/// </summary>
		public void savedatarecdata()
		{
			if (idatarecno > 0 && biDatarecdata != null) {
				String cdate;
				String fileName;
				DirectoryInfo lodi2;
				DateTime dt = DateTime.Now;
				String cPath;
				cdate = dt.ToString ("yyyyMM", DateTimeFormatInfo.InvariantInfo);
				lodi2 = new DirectoryInfo (gcurrentpath);
				if (lodi2.Exists == false) {
					lodi2.Create();
				}

				cPath = gcurrentpath + "/" + cdate;

				DirectoryInfo Dir = new DirectoryInfo (cPath);
				if (Dir.Exists == false) {
					lodi2.CreateSubdirectory (cdate);
				}

				cdate = dt.ToString ("yyMMddHHmmss", DateTimeFormatInfo.InvariantInfo);
				cdate = cdate + ".sta";
				fileName = cPath + "/" + cdate;

				using (BinaryWriter writer = new BinaryWriter(File.Open(fileName, FileMode.Create))) {
					writer.Write (biDatarecdata, 0, idatarecno);
				}
				Array.Clear (biDatarecdata, 0, idatarecno);
				idatarecno = 0;

			}
		}
			
		/// <summary>
		/// Turns one DateTime-type alarm record at istart into a dtAlarm row. Bytes 0..5 are year -
		/// 2000, month, day, hour, minute and second in binary, byte 6 is the alarm code and byte 7
		/// the pre-alarm code. The row keyed by that time is updated if present, else added, so a
		/// repeated time keeps only the latest codes.
		/// </summary>
		private void adddatatodt(byte[] breceive, int istart, int ino)
		{
			DataRow datarow;
			DataRow drdt;
			Object[] key;
			int iPreAlarm;
			int iAlarm;
			// The year is 2000 plus the first byte.
			int I = Convert.ToInt32(breceive[istart]) + 2000;
			String lc1;
			String lc2;
			int j = Convert.ToInt32(breceive[istart + 1]);
			int ibd = Convert.ToInt32(breceive[istart + 2]);
			String lc3;
			String lc4;
			String lc5;
			DateTime iDate;
			int ib = Convert.ToInt32(breceive[istart + 3]);
			int id = Convert.ToInt32(breceive[istart + 4]);
			int imd = Convert.ToInt32(breceive[istart + 5]);
			int I3;
			int I4;

			// y is the four-digit year text, ym adds the two-digit month and ymd the two-digit
			// day, all zero-padded.
			I4 = I;
			lc1 = I4.ToString().PadLeft(4,'0');
			I3 = j;
			lc2 = lc1 + I3.ToString().PadLeft(2,'0');
			I3 = ibd;
			lc3 = lc2 + I3.ToString().PadLeft(2,'0');
//		the year is ok
			if ((uint)(I - 2000) <= 100) {
				iDate = new DateTime();
				try {
					DateTime dt1 = new DateTime (I, j, ibd, ib, id, imd);
					iDate = dt1;
				}catch(Exception E){
					String str;
					str = "frmdata adddatatodt:" + E.Message;
					if (System.IO.File.Exists("jamskin") == true) {
						System.Windows.Forms.MessageBox.Show (str);
					}
					return;
				}
				// Records taken from a reply (istart above 0) are also appended to biAlmrecdata
				// for saving; file loads pass 0 and are not appended again.
				if(0 < istart){
					Array.Copy (breceive, istart, biAlmrecdata, ialmrecno, giAlmRecAdrLength);
					ialmrecno = ialmrecno + giAlmRecAdrLength;
				}
				// The pre-alarm code follows the alarm code.
				iPreAlarm = Convert.ToInt32(breceive[istart + 7]);
				iAlarm = Convert.ToInt32(breceive[istart + 6]);
				lc4 = "";
				lc5 = lc4;
				key = new Object[2];
				key[0] = controller_type;
				key[1] = iPreAlarm;
				// Codes found in dtErrorCode for this controller get type text dtErrorCode_<code>;
				// unknown codes keep an empty text.
				if (dssys.dtErrorCode.Rows.Find (key) != null) {
					lc4 = menulanguage.getTypeText ("dtErrorCode_" + Convert.ToString (iPreAlarm));
				}
				key[1] = iAlarm;
				if (dssys.dtErrorCode.Rows.Find (key) != null) {
					lc5 = menulanguage.getTypeText ("dtErrorCode_" + Convert.ToString (iAlarm));
				}
				// dtAlarm is searched by the timestamp alone.
				drdt = dsrecords.dtAlarm.Rows.Find(iDate);
				if (drdt != null) {
					drdt["PreAlarmCode"] = iPreAlarm;
					drdt["AlarmCode"] = iAlarm;
					drdt["PreAlarm"] = lc4;
					drdt["Alarm"] = lc5;
					drdt["y"] = lc1;
					drdt["ym"] = lc2;
					drdt["ymd"] = lc3;
					// File loads pass -1, which leaves iAlarmNumber as it is.
					if (ino >= 0) {
						drdt["iAlarmNumber"] = ino;
					}
				}else {
					datarow = dsrecords.dtAlarm.NewRow();
					datarow["Datetime"] = iDate;
					datarow["PreAlarmCode"] = iPreAlarm;
					datarow["AlarmCode"] = iAlarm;
					datarow["PreAlarm"] = lc4;
					datarow["Alarm"] = lc5;
					datarow["y"] = lc1;
					datarow["ym"] = lc2;
					datarow["ymd"] = lc3;
					if (ino >= 0) {
						datarow["iAlarmNumber"] = ino;
					}
					dsrecords.dtAlarm.Rows.Add(datarow);
				}
			}
		}

		/// <summary>
		/// Handles Number-type alarm records: the first giAlmRecIDlen bytes form a big-endian id,
		/// followed by the alarm code and then the pre-alarm code. The row's time and date texts
		/// use the current time, not a time from the record.
		/// </summary>
		private void adddatatodt1(byte[] breceive, int istart,int ino1)
		{
			DataRow datarow;
			DataRow drdt;
			Object[] key;
			int iPreAlarm;
			int iAlarm;
			int ID;
			String lc1;
			String lc2;
			int j;
			String lc3;
			String lc4;
			String lc5;
			// The current time is taken once, so all fields of this row share it.
			DateTime ct = System.DateTime.Now;
			int I1 = ct.Year;
			int I2 = ct.Month;
			int I3 = ct.Day;
			lc1 = I1.ToString().PadLeft(4,'0');
			lc2 = lc1 + I2.ToString().PadLeft(2,'0');
			lc3 = lc2 + I3.ToString().PadLeft(2,'0');
			ID = 0;
			I1 = ino1;
			// The position is rebased on giAlmRecPointer: with pointer 5, ino 7 gives 2, while ino
			// 3 gives giAlmarraylen / giAlmRecPageSize - 5 + 3.
			j = giAlmRecPointer;
			if (j > 0) {
				if (ino1 >= j){
					I1 = ino1 - j;
				}else {
					I1 = giAlmarraylen / giAlmRecPageSize - j + ino1;
				}
			}

			int ix = giAlmRecIDlen;
			// The record is used only when the id fits in 4 bytes and leaves at least one byte
			// after it; otherwise nothing happens.
			if (ix <= (giAlmRecAdrLength - 1) && ix <= 4) {
				j = 0;
				if(0 < ix){
					do {
						// Each byte shifts the id left by 8 bits: bytes 0x01 0x02 give 258.
						ID = Convert.ToInt32(breceive[j + istart]) + (ID << 8);
						++j;
					} while ((j < giAlmRecIDlen) );
				}

				// As in adddatatodt, only records from a reply are copied into the alarm buffer.
				if(0 < istart){
					Array.Copy (breceive, istart, biAlmrecdata, ialmrecno, giAlmRecAdrLength);
					ialmrecno = ialmrecno + giAlmRecAdrLength;
				}
				// The alarm code comes right after the id and the pre-alarm code after it.
				iPreAlarm = Convert.ToInt32(breceive[istart + giAlmRecIDlen + 1]);
				iAlarm = Convert.ToInt32(breceive[giAlmRecIDlen + istart]);
				lc4  = "";
				lc5 = lc4;
				key = new Object[2];
				key[0] = controller_type;
				key[1] = iPreAlarm;
				if (dssys.dtErrorCode.Rows.Find (key) != null) {
					lc4 = menulanguage.getTypeText ("dtErrorCode_" + Convert.ToString (iPreAlarm));
				}
				key[1] = iAlarm;
				if (dssys.dtErrorCode.Rows.Find (key) != null) {
					lc5 = menulanguage.getTypeText ("dtErrorCode_" + Convert.ToString (iAlarm));
				}
				// dtAlarm1 is searched with {id, rebased position, current time}.
				key = new Object[3];
				key[0] = ID;
				key[1] = I1;
				key[2] = ct;
				drdt = dsrecords.dtAlarm1.Rows.Find(key);
				if (drdt != null) {
					drdt["PreAlarmCode"] = iPreAlarm;
					drdt["AlarmCode"] = iAlarm;
					drdt["PreAlarm"] = lc4;
					drdt["Alarm"] = lc5;
					drdt["y"] = lc1;
					drdt["ym"] = lc2;
					drdt["ymd"] = lc3;
					drdt["iAlarmNumber"] = ID;
					if (I1 >= 0) {
						drdt["iNo"] = I1;
					}
				}else {
					datarow = dsrecords.dtAlarm1.NewRow();
					datarow["alarmID"] = ID;
					datarow["Datetime"] = ct;
					datarow["PreAlarmCode"] = iPreAlarm;
					datarow["AlarmCode"] = iAlarm;
					datarow["PreAlarm"] = lc4;
					datarow["Alarm"] = lc5;
					datarow["y"] = lc1;
					datarow["ym"] = lc2;
					datarow["ymd"] = lc3;
					datarow["iAlarmNumber"] = ID;
					if (I1 >= 0) {
						datarow["iNo"] = I1;
					}
					dsrecords.dtAlarm1.Rows.Add(datarow);
				}
			}
		}

		/// <summary>
		/// Lets the user pick record files and loads them. iopenfile sets the filter order: 0 all
		/// types, 1 alarms only, 2 .rec first, 3 .sta first, others .alm first; cases 0, 1 and 3
		/// allow several files. Returns 1 when any chosen file loads as an alarm file, else the
		/// single-file result, else 0.
		/// </summary>
		public int loadrec(int iopenfile)
		{
			int i;
			int j;
			String[] afile;
			j = 0;
			// A fresh recarray replaces the old one and shares this dssys and htRead.
			recArray r = new recArray();
			recarray = r;
			r.dsSys1 = dssys;
			recarray.htRead = htRead;

			// Pending received frames are flushed to a .rec file before anything is loaded.
			saverecdata();
			String lstr;
			DateTime dt1 = System.DateTime.Now;
			lstr = dt1.ToString ("yyyyMM", DateTimeFormatInfo.InvariantInfo);
			String fpath;

			fpath = gcurrentpath + "/" + lstr;
			System.IO.DirectoryInfo Dir = new System.IO.DirectoryInfo (fpath);

			OpenFileDialog dlg;
			dlg = new OpenFileDialog();
			// The dialog starts in this month's record folder when it exists.
			if (Dir.Exists == true) {
				dlg.InitialDirectory = fpath;
			}else {
				dlg.InitialDirectory = gcurrentpath;
			}
			dlg.Multiselect = false;
			// FilterIndex 1 picks the first filter of each list, so the first file type listed is
			// the one shown.
			switch (iopenfile){
			case 0:
				dlg.DefaultExt = "alm";
				dlg.Filter = "Alarm Record (*.alm)|*.alm|Log Data(*.sta)|*.sta|Record Data (*.rec)|*.rec|All files (*.*)|*.*";
				dlg.FilterIndex = 1;
				dlg.Multiselect = true;
				break;
			case 1:
				dlg.DefaultExt = "alm";
				dlg.Filter = "Alarm Record (*.alm)|*.alm|All files (*.*)|*.*";
				dlg.FilterIndex = 1;
				dlg.Multiselect = true;
				break;
			case 2:
				dlg.DefaultExt = "rec";
				dlg.Filter = "Record Data (*.rec)|*.rec|Log Data(*.sta)|*.sta|Alarm Record (*.alm)|*.alm|All files (*.*)|*.*";
				dlg.FilterIndex = 1;
				break;
			case 3:
				dlg.DefaultExt = "sta";
				dlg.Filter = "Log Data(*.sta)|*.sta|Record Data (*.rec)|*.rec|Alarm Record (*.alm)|*.alm|All files (*.*)|*.*";
				dlg.FilterIndex = 1;
				dlg.Multiselect = true;
				break;
			default:
				dlg.DefaultExt = "rec";
				dlg.Filter = "Alarm Record (*.alm)|*.alm|Log Data(*.sta)|*.sta|Record Data (*.rec)|*.rec|All files (*.*)|*.*";
				dlg.FilterIndex = 1;
				break;
			}
			
			dlg.RestoreDirectory = true;

			if (dlg.ShowDialog() == DialogResult.OK)	{
				// The selected stream is opened and closed only as a check; the files are then
				// reopened by name.
				System.IO.Stream a = dlg.OpenFile();
				if (a != null) {
					a.Close();
					// With several files selected, any one alarm file loaded sets the result to 1.
					if (dlg.Multiselect == true) {
						afile = dlg.FileNames;
						i = 0;
						if (0 < afile.Length) {
							do {
								if (loadrecfile(afile[i]) == 1) {
									j = 1;
								}
								i = i + 1;
							} while (i < afile.Length);
						}

					} else {
						j = loadrecfile(dlg.FileName);

					}
				}
			}
			return j;
		}

		/// <summary>
		/// Reads one saved file, chosen by extension. .alm files return 1 once fully read; other
		/// files are read as data records and return 0. A missing file returns 0.
		/// </summary>
		public int loadrecfile(String openfile)
		{
			int j;
			byte[] breceive;
			byte[] bdata;
			int ix;
			int icount;
			j = 0;
			if (System.IO.File.Exists(openfile) == true) {
				System.IO.BinaryReader reader = new System.IO.BinaryReader(System.IO.File.Open(openfile, FileMode.Open));
				// The extension test ignores case.
				if (System.IO.Path.GetExtension(openfile).ToLower().Equals(".alm")) {
					try{

						while (reader.BaseStream.Position < reader.BaseStream.Length) {
							byte[] breceive2;
							byte[] breceive3;
							byte[] breceive4;
							if (gcAlmRecIDtype.Equals("DateTime")){
								// Alarm files hold fixed-size records of giAlmRecAdrLength bytes,
								// passed with istart 0 and ino -1 so they are neither copied to
								// the buffer again nor numbered.
								breceive2 = reader.ReadBytes(giAlmRecAdrLength);
								adddatatodt(breceive2,0, -1);
							}else if (gcAlmRecIDtype.Equals("Number")){
								breceive4 = reader.ReadBytes(giAlmRecAdrLength);
								adddatatodt1(breceive4,0, -1);
							}else {
								breceive3 = reader.ReadBytes(giAlmRecAdrLength);
								adddatatodt(breceive3,0, -1);
							}		
						}
						dsrecords.dtAlarm.AcceptChanges();
						dsrecords.dtAlarm1.AcceptChanges();
						// Both alarm tables have been accepted, so the loaded rows count as
						// unchanged.
						j = 1;
					}catch(EndOfStreamException E){
						showdebug("frmdata loadrecfile:" + E.Message);
					}finally {
						reader.Close();
					}
				}else {
					// Other files replace recarray, so only this file's records end up in it.
					recArray r1 = new recArray ();
					recarray = r1;
					r1.dsSys1 = dssys;
					recarray.htRead = htRead;
					try{
						while (reader.BaseStream.Position < reader.BaseStream.Length) {
							breceive = reader.ReadBytes (10);
							// A short header at the end of the file is skipped; the loop then ends
							// because the position has reached the end.
							if (breceive.Length < 10) {
								continue;
							}
							// Header byte 9 is the number of data bytes that follow; 0 stands for
							// 256.
							ix = breceive [9];
							if (ix == 0) {
								ix = 256;
							}
							icount = ix;
							bdata = reader.ReadBytes (icount);
							recarray.AddData (breceive, bdata);
							adddatarec (breceive, bdata);
						}
					}catch(EndOfStreamException E1){
						showdebug("frmdata loadrecfile1:" + E1.Message);
					}finally {
						reader.Close();
					}
				}
			}
			return j;
		}

		/// <summary>
		/// Builds dsDataRec with one table dtDatarec: a DateTime key column tDatetime, one decimal
		/// column per MONITOR dtAdr row of the current controller whose iAdress lies in the record
		/// range, and five integer date columns for grouping. A new DataSet replaces the old one,
		/// so earlier rows are dropped.
		/// </summary>
		public void definedtdatarec()
		{
			DataTable dttem;
			String filter = "[controller_type] = '" + controller_type +
			                "' AND [cJkType]= 'MONITOR'";
			DataColumn col;
			DataColumn col1;
			DataColumn col2;
			DataColumn col3;
			DataColumn col4;
			DataColumn col5;
			DataSet dscz;
			DataColumn[] PrimaryKeyColumns;
			int ix = 0;
//set table
			decimal dL;
			int id = giDataRecToAdrStart1;
			// The range is built from giDataRecToAdrStart1..giDataRecToAdrEnd1, the same range
			// adddatarec uses later.
			filter = filter + " AND [iAdress] >=" + Convert.ToString(id);
			int id1 = giDataRecToAdrEnd1;
			filter = filter + " AND [iAdress] <=" + Convert.ToString(id1);
			String sortKey = "cCode,iDispNumber";
			DataView datarec;
			datarec = new DataView (dssys.dtAdr, filter,
					sortKey, DataViewRowState.CurrentRows);
			dttem = new DataTable ("dtDatarec");
			col = new DataColumn();
			col.DataType = System.Type.GetType("System.DateTime");
			col.ColumnName = "tDatetime";
			dttem.Columns.Add(col);
			// Item columns are named by cCode and added in cCode, iDispNumber order with default
			// 0.
			foreach (DataRowView dvr in datarec) {
				col = new DataColumn();
				col.DataType = System.Type.GetType("System.Decimal");
				col.ColumnName = Convert.ToString(dvr["cCode"]);
				dL = (decimal)ix;
				col.DefaultValue = dL;
				dttem.Columns.Add(col);
			}
			// Year, year-month, year-month-day, year-month-day-hour and hour-minute-second numbers
			// let rows be grouped by period without date functions.
			col2 = new DataColumn();
			col2.DataType = System.Type.GetType("System.Int32");
			col2.ColumnName = "Datetime_Year";
			dL = (decimal)ix;
			col2.DefaultValue = dL;
			dttem.Columns.Add(col2);
			col3 = new DataColumn();
			col3.DataType = System.Type.GetType("System.Int32");
			col3.ColumnName = "Datetime_YM";
			col3.DefaultValue = 0;
			dttem.Columns.Add(col3);
			col4 = new DataColumn();
			col4.DataType = System.Type.GetType("System.Int32");
			col4.ColumnName = "Datetime_YMD";
			col4.DefaultValue = 0;
			dttem.Columns.Add(col4);
			col1 = new DataColumn();
			col1.DataType = System.Type.GetType("System.Int32");
			col1.ColumnName = "Datetime_YMDh";
			col1.DefaultValue = 0;
			dttem.Columns.Add(col1);
			col5 = new DataColumn();
			col5.DataType = System.Type.GetType("System.Int32");
			col5.ColumnName = "Datetime_hms";
			col5.DefaultValue = 0;
			dttem.Columns.Add(col5);
			// tDatetime is the key, so adddatarec keeps one row per record time.
			PrimaryKeyColumns = new DataColumn[1];
			PrimaryKeyColumns[0] = dttem.Columns["tDatetime"];
			dttem.PrimaryKey = PrimaryKeyColumns;
			dscz = new DataSet();
			dsDataRec = dscz;
			dscz.Tables.Add(dttem);

		}

		public void readdatarectodt()
		{

		}

		/// <summary>
		/// Adds or updates the dtDatarec row for one stored record. Headers not exactly 10 bytes
		/// long are ignored, as is data shorter than the length given in the header.
		/// </summary>
		public void adddatarec(byte[] bdata1, byte[] bdata2)
		{
			if (bdata1.Length == 10) {
				DataRow datarow;
				String filter;
				DataTable dttem;
				int i;
				String sortKey;
				DateTime iDate = new DateTime();
				// year = byte0 * 100 + byte1, so header bytes 20 and 24 give year 2024, followed
				// by month, day, hour, minute and second.
				try {
					DateTime dt1 = new DateTime (
							bdata1[0] * 100 + bdata1[1], bdata1[2], bdata1[3],bdata1[4], bdata1[5], bdata1[6]);
					iDate = dt1;
				} catch (Exception E){
					String str;
					str = "frmdata adddatarec:" + E.Message;
					if (System.IO.File.Exists("jamskin") == true) {
						System.Windows.Forms.MessageBox.Show (str);
					}
					return;
				}
				int iy = iDate.Year;
				int ibIm = iDate.Month + iy * 100;
				int ibId = iDate.Day + ibIm * 100;
				int iH = iDate.Hour;
				int im = iDate.Minute;
				// Packed numbers: 14:05:09 gives ims = 9 + (14 * 100 + 5) * 100 = 140509; ibIm is
				// year * 100 + month and ibHi appends the hour to the year-month-day number.
				int ims = iDate.Second + (iH * 100 + im) * 100;
				int ibHi  = ibId *100 + iH;
				// The record's start address is byte7 * 256 + byte8; item offsets are measured
				// from it.
				int ibAdrStart = bdata1[7] * 256 + bdata1[8];
				i = bdata1[9];
				if (i == 0) {
					i = 256;
				}
				// The header's length with 0 read as 256 must fit in the data array.
				if (bdata2.Length >= i) {
					dttem = dsDataRec.Tables["dtDatarec"];
					// A record with an existing time updates that row rather than adding a second
					// one.
					datarow = dttem.Rows.Find(iDate);
					if (datarow == null) {
						datarow = dttem.NewRow();
						datarow["tDatetime"] = iDate;
						dttem.Rows.Add(datarow);
					}
					filter = "[controller_type] = '" + controller_type + "' AND [cJkType]= 'MONITOR'";
					int idad = giDataRecToAdrStart1;
					filter = filter + " AND [iAdress] >=" + Convert.ToString(idad);
					int idad1 = giDataRecToAdrEnd1;
					filter = filter + " AND [iAdress] <=" + Convert.ToString(idad1);
					sortKey = "cCode,iDispNumber";

					foreach (DataRowView dvr in new DataView(dssys.dtAdr, filter, sortKey, DataViewRowState.CurrentRows)) {
						String cCode = Convert.ToString(dvr["cCode"]);
						// Items missing from the table, such as when it was built before
						// controller_type was set, get a decimal column on the fly.
						if (dttem.Columns.Contains(cCode) == false) {
							DataColumn col = new DataColumn();
							col.DataType = System.Type.GetType("System.Decimal");
							col.ColumnName = cCode;
							col.DefaultValue = 0;
							dttem.Columns.Add(col);
						}
						datarow[cCode] = getdatafromlogarray(dvr, bdata2, ibAdrStart );

					}
					datarow["Datetime_Year"] = iy;
					datarow["Datetime_YM"] = ibIm;
					datarow["Datetime_YMD"] = ibId;
					datarow["Datetime_YMDh"] = ibHi;
					datarow["Datetime_hms"] = ims;
				}
			}
		}

		/// <summary>
		/// Extracts one item's value from record data and scales it for display. Example: iAdress
		/// 105, start 100, one word 0x00FA (250), no mask and iPoint 1 give offset 5 and 250 * 0.1
		/// = 25.0. Returns 0 when iAdress is DBNull.
		/// </summary>
		public decimal getdatafromlogarray(DataRowView r, byte[] bdata2, int liAddress)
		{
			decimal dValue;
			int I = 0;
			int j = 0;
			long ix;
			double dia;
			int ij;
			dValue = (decimal)j;

			if (r["iAdress"] != System.DBNull.Value) {
				decimal dL;

				int ianow = Convert.ToInt32 (r["iAdress"]);
				j = 1;
				// Length in words is clamped to 1..4; DBNull means one word.
				if (r["iLenght"] != System.DBNull.Value) {
					j = Convert.ToInt32 (r["iLenght"]);
					if (j < 1) {
						j = 1;
					} else {
						j = System.Math.Min (j, 4);
					}
				}
				// The item's word offset is its address minus the record start; a negative offset
				// reads 0.
				ix = readfromlogarray (bdata2, (ianow - liAddress), j);
				if (r["bMarkValue"] != System.DBNull.Value && r["iMarkValue"] != System.DBNull.Value) {
					if (Convert.ToBoolean (r["bMarkValue"])) {
						ij = Convert.ToInt32 (r["iMarkValue"]);
						// Masking keeps the mask bits and divides by the mask's lowest set bit:
						// mask 0x30 on 0x25 gives 0x20 / 16 = 2.
						ix = (ij & ix) / getmarkunit (ij);
					}
				}
				j = 0;
				dValue = (decimal)j;
				// dDispRate wins when it is above 0.
				if (r["dDispRate"] != System.DBNull.Value) {
					dValue = Convert.ToDecimal (r["dDispRate"]);
				}
				dL = (decimal)j;
				// With no usable rate the scale is 10^-iPoint, or 1 when iPoint is missing or not
				// positive.
				if (dValue <= dL) {
					I = 1;
					dValue = (decimal)I;
					if (r["iPoint"] != System.DBNull.Value) {
						dia = Convert.ToDouble (r["iPoint"]);
						if (dia > 0d) {
							dValue = Convert.ToDecimal (1d/Math.Pow (10.0,(double)dia));
						}
					}
				}
				dValue = (decimal)ix * dValue;
			}
			return dValue;
		}

		/// <summary>
		/// Reads iwordlen words (2 bytes each, high byte first) from byte liAddress * 2 of bdata2
		/// and sign-extends 1 to 3 words as readforaddress does. Negative offsets and lengths
		/// outside 1..4 return 0.
		/// </summary>
		public long readfromlogarray(byte[] bdata2,int liAddress,int iwordlen)
		{
			if (liAddress < 0) {
				return 0;
			}

			long ix = 0;
			if ((iwordlen >= 1) && (iwordlen <= 4)) {
				int i = 0;
				long il;
				if(0 < (iwordlen * 2)){
					int j = bdata2.Length;
					// Reading stops at the end of the array, so a value cut off there is built
					// from fewer bytes.
					int im = liAddress * 2;
					while (im < j){
						ix = (ix << 8) + (uint)bdata2[im];
						++i;
						++im;
						if (i >= (iwordlen * 2)){
							break;
						}
					}
				}
				// One word of 0xFFFF gives 65535 - 65536 = -1; four words get no sign step.
				if (iwordlen < 4) {
					il = Convert.ToInt64(Math.Pow(65536.0, (double)iwordlen));
					if (ix > (il / 2 - 1)){
						ix = ix - il;
					}
				}
				return ix;
			}
			return 0;
		}

		/// <summary>
		/// Applies dtDynamic rules for the current controller. For each controlling code cCodeS it
		/// takes that code's current dValue from dtAdr and picks the first rule, lowest dValueMin,
		/// whose dValueMin..dValueMax range holds it. The rule's set flags push unit, display rate
		/// and decimals, meter type, display flag or range limits onto the rows that name this code
		/// as their controller. Returns true and rewrites setupdata.xml only when a compared value
		/// changed.
		/// </summary>
		public bool  setdynamic()
		{
			DataRow dr;
			DataRow dr1;
			DataRow dr3;
			String lcfilter;
			object[] key;
			object[] key1;
			bool bchanged;

			bchanged = false;
			String cfilter;
			cfilter = "controller_type = '" + controller_type + "'";

			String sortKey;
			DataView dview;
			sortKey = "cCodeS,dValueMin";

			// Rules are sorted by cCodeS, so each code's rules come together.
			dview =  new DataView (dssys.dtDynamic, cfilter, sortKey, DataViewRowState.CurrentRows);

			String lccode;

			lccode = "";
			key = new Object[2];
			key1 = new Object[3];
			key[0] = controller_type;
			key1[0] = controller_type;
			foreach(DataRowView dvr in dview){
				if (dvr["cCodeS"] != null) {
					String lcstr = Convert.ToString (dvr["cCodeS"]);

					// Each code is handled once, when its first rule is met.
					if (lcstr.Equals(lccode) == false) {
						lccode = lcstr;
						key[1] = lccode;
						dr = dssys.dtAdr.Rows.Find(key);
						if (dr != null) {
							// A code with no address or no current value applies no rule.
							if (dr["iAdress"] != System.DBNull.Value && dr["dValue"] != System.DBNull.Value) {
								decimal dtmpa = Convert.ToDecimal(dr["dValue"]);
								// Invariant culture keeps a dot as the decimal point in the filter
								// whatever the system culture is; the range test includes both
								// ends.
								lcfilter = cfilter +  " AND cCodeS ='" + lccode + "'"
								+ " AND dValueMin<=" + dtmpa.ToString(CultureInfo.InvariantCulture)
								+ " AND dValueMax>=" + dtmpa.ToString(CultureInfo.InvariantCulture);
								sortKey = "cCodeS,dValueMin";
								DataView dview1;
								dview1 = new DataView (dssys.dtDynamic, lcfilter, sortKey, DataViewRowState.CurrentRows);

								// Only the matching rule with the lowest dValueMin is applied.
								if (dview1.Count > 0) {
									dr1 = dview1[0].Row;

									// bSetUnit: dtAdr rows whose unit follows this code
									// (bControlUnit set, cDynamicUnit equal to the code) take the
									// rule's cUnit.
									if (dr1["bSetUnit"] != DBNull.Value && Convert.ToBoolean (dr1["bSetUnit"])) {
										lcfilter = "controller_type = '" + controller_type + "' AND bControlUnit=TRUE" +
											" AND cDynamicUnit='" + lccode + "'";
										foreach (DataRow dr2lc in dssys.dtAdr.Select(lcfilter)) {
											if (dr2lc["cUnit"].Equals(dr1["cUnit"])== false) {
												dr2lc["cUnit"] = dr1["cUnit"];
												bchanged = true;
											}
										}
									}
									// bSetDispRate: dtAdr rows whose display follows this code
									// take the rule's dDispRate and iPoint when the rate differs.
									if (dr1["bSetDispRate"] != DBNull.Value && Convert.ToBoolean (dr1["bSetDispRate"])){
										lcfilter = "controller_type = '" + controller_type + "' AND bControlValue=TRUE" +
											" AND cDynamicValue='" + lccode + "'";
										foreach (DataRow dr2lc in dssys.dtAdr.Select(lcfilter)) {
											if (dr2lc["dDispRate"].Equals(dr1["dDispRate"])==false) {
												dr2lc["dDispRate"] = dr1["dDispRate"];
												dr2lc["iPoint"] = dr1["iPoint"];
												bchanged = true;
											}
										}
									}
									// bSetMeterType: meters whose type follows this code take the
									// rule's type and display flags, and the dtAdr rows named by
									// their cValue, cAlarm1 and cAlarm4 take the rule's control
									// settings and limits.
									if (dr1["bSetMeterType"] != DBNull.Value && Convert.ToBoolean(dr1["bSetMeterType"])){
										lcfilter = "controller_type = '" + controller_type + "' AND bDynamicType=TRUE" +
											" AND cTypeControl='" + lccode + "'";
										// The rule's control settings are read once and copied to
										// each linked address row below.
										object blobj = dr1["bControlUnit"];
										object bvobj = dr1["bControlValue"];
										object uobj = dr1["cDynamicUnit"];
										object vobj = dr1["cDynamicValue"];
										foreach (DataRow dr2lc in dssys.dtMeter.Select(lcfilter)) {
											if (dr2lc["cMeterType"].Equals(dr1["cMeterType"]) == false) {
												dr2lc["cMeterType"] = dr1["cMeterType"];
												bchanged = true;
											}
											if (dr2lc["bTypeControlDisplay"].Equals(dr1["bSetDisplay"]) == false || 
												dr2lc["bDisplay1"].Equals(dr1["bDisplay"])== false) {
												dr2lc["bTypeControlDisplay"] = dr1["bSetDisplay"];
												dr2lc["bDisplay1"] = dr1["bDisplay"];
												bchanged = true;
											}
											if (dr1["bControlLc"] == DBNull.Value){
												dr1["bControlLc"] = false;
											}
											// Range limits are copied only when the rule does not
											// hand range control to another item.
											if (Convert.ToBoolean(dr1["bControlLc"]) == false) {
												dr2lc["dMaxLc"] = dr1["dMaxLc"];
												dr2lc["dMinLc"] = dr1["dMinLc"];
											}
											dr2lc["bSetLc"] = dr1["bControlLc"];
											dr2lc["cLcControl"] = dr1["cLcControl"];
											// key keeps controller_type at index 0, so only its
											// second part is swapped for each linked row.
											key[1] = dr2lc["cValue"];
											dr3 = dssys.dtAdr.Rows.Find(key);
											if (dr3 != null) {
												dr3["bControlUnit"] = blobj;
												dr3["bControlValue"] = bvobj;
												dr3["cDynamicUnit"] = uobj;
												dr3["cDynamicValue"] = vobj;
												//also change the dispRate and point and unit
												if (blobj == DBNull.Value || Convert.ToBoolean(blobj) == false) {
													dr3["cUnit"] = dr1["cUnit"];
												}
												if (bvobj == DBNull.Value || Convert.ToBoolean(bvobj) == false){
													dr3["dDispRate"] = dr1["dDispRate"];
													dr3["iPoint"] = dr1["iPoint"];
												}
												dr3["dMax"] =  dr1["dMax"];
												dr3["dMin"] =  dr1["dMin"];
												dr3["dInvalidation"] = dr1["dInvalidation"];
											}

											key[1] = dr2lc["cAlarm1"];
											dr3 = dssys.dtAdr.Rows.Find(key);
											if (dr3 != null) {
												dr3["bControlUnit"] = blobj;
												dr3["bControlValue"] = bvobj;
												dr3["cDynamicUnit"] = uobj;
												dr3["cDynamicValue"] = vobj;
												//also change the dispRate and point and unit
												if (blobj == DBNull.Value || Convert.ToBoolean(blobj) == false) {
													dr3["cUnit"] = dr1["cUnit"];
												}
												if (bvobj == DBNull.Value || Convert.ToBoolean(bvobj) == false){
													dr3["dDispRate"] = dr1["dDispRate"];
													dr3["iPoint"] = dr1["iPoint"];
												}
												dr3["dMax"] =  dr1["dMax"];
												dr3["dMin"] =  dr1["dMin"];
												dr3["dInvalidation"] = dr1["dInvalidation"];
											}
											key[1] = dr2lc["cAlarm4"];
											dr3 = dssys.dtAdr.Rows.Find(key);
											if (dr3 != null) {
												dr3["bControlUnit"] = blobj;
												dr3["bControlValue"] = bvobj;
												dr3["cDynamicUnit"] = uobj;
												dr3["cDynamicValue"] = vobj;
												//also change the dispRate and point and unit
												if (blobj == DBNull.Value || Convert.ToBoolean(blobj) == false) {
													dr3["cUnit"] = dr1["cUnit"];
												}
												if (bvobj == DBNull.Value || Convert.ToBoolean(bvobj) == false){
													dr3["dDispRate"] = dr1["dDispRate"];
													dr3["iPoint"] = dr1["iPoint"];
												}
												dr3["dMax"] =  dr1["dMax"];
												dr3["dMin"] =  dr1["dMin"];
												dr3["dInvalidation"] = dr1["dInvalidation"];
											}
										}
									}
									// bSetDisplay: meters whose visibility follows this code take
									// the rule's bDisplay.
									if (dr1["bSetDisplay"] != DBNull.Value && Convert.ToBoolean (dr1["bSetDisplay"])){
										lcfilter = "controller_type = '" + controller_type + "' AND bDynamicDisplay=TRUE" +
											" AND cDisplayControl='" + lccode + "'";
										foreach (DataRow dr2lc in dssys.dtMeter.Select(lcfilter)) {
											if (dr2lc["bDisplay"].Equals(dr1["bDisplay"])==false) {
												dr2lc["bDisplay"] = dr1["bDisplay"];
												bchanged = true;
											}
										}
									}
									// bSetLc: meters whose range follows this code take the rule's
									// dMaxLc and dMinLc when dMaxLc differs.
									if (dr1["bSetLc"] != DBNull.Value && Convert.ToBoolean(dr1["bSetLc"])) {
										lcfilter = "controller_type = '" + controller_type + "' AND bSetLc=TRUE" +
											" AND cLcControl='" + lccode + "'";
										foreach (DataRow dr2lc in dssys.dtMeter.Select(lcfilter)) {
											if (dr2lc["dMaxLc"].Equals(dr1["dMaxLc"]) == false) {
												dr2lc["dMaxLc"] = dr1["dMaxLc"];
												dr2lc["dMinLc"] = dr1["dMinLc"];
												bchanged = true;
											}
										}
									}
								}
							}
						}
					}

				}

			}
			// setupdata.xml is rewritten only when bchanged was set above.
			if (bchanged == false) {
				return false;
			}else {
				dssys.WriteXml(gcSetupFile);
				return true;
			}
		}

		/// <summary>
		/// Returns the lowest set bit among the low 16 bits of the mask, for example 0x0C gives 4;
		/// a mask with none of those bits set gives 1.
		/// </summary>
		public int getmarkunit(int limarkvalue)
		{
			int j = 1;
			if ((limarkvalue & 1) > 0) {
				j = 1;
			} else if ((limarkvalue & 2) > 0) {
				j =  2;
			} else if ((limarkvalue & 4) > 0){
				j = 4;
			} else if ((limarkvalue & 8) > 0){
				j = 8;
			} else if ((limarkvalue & 0x10) > 0){
				j = 16;
			} else if ((limarkvalue & 0x20) > 0){
				j = 32;
			} else if ((limarkvalue & 0x40) > 0){
				j = 64;
			} else if ((limarkvalue & 0x80) > 0){
				j = 128;
			} else if ((limarkvalue & 0x100) > 0){
				j = 256;
			} else if ((limarkvalue & 0x200) > 0){
				j = 512;
			} else if ((limarkvalue & 0x400) > 0){
				j = 1024;
			} else if ((limarkvalue & 0x800) > 0){
				j = 2048;
			} else if ((limarkvalue & 0x1000) > 0){
				j = 4096;
			} else if ((limarkvalue & 0x2000) > 0){
				j = 8192;
			} else if ((limarkvalue & 0x4000) > 0){
				j = 16384;
			} else {
				j = (limarkvalue & 0x8000) > 0 ? 32768 : j;
			}
			return j;
		}

		/// <summary>
		/// Replaces placeholder ctem1 in a formula with the signed one-word value at the address in
		/// column ctem2: V0+V1 with iAdr0 = 10 holding 5 becomes 5+V1. The text is unchanged when
		/// it lacks the placeholder or the column is DBNull.
		/// </summary>
		private String rpadrdata(String ctem,DataRow r,String ctem1, String ctem2)
		{
			if (ctem.Length > 0 && ctem.Contains(ctem1) && r[ctem2] != System.DBNull.Value ) {
				String lctem3;
				int ixadress = Convert.ToInt32 (r[ctem2]);
				lctem3 = Convert.ToString (readforaddress (ixadress, 1));
				ctem = ctem.Replace (ctem1, lctem3);
			}
			return ctem;
		}
		/// <summary>
		/// Refreshes all computed values of the current controller from htRead, then applies
		/// setdynamic and returns its result, true when a rule changed the setup.
		/// </summary>
		public bool getdata()
		{
			int i = 0;
			int j = 1;
			String lctem;
			int k;
			decimal dvalue1;
			decimal dRate;
			String cdata;
			int ix;
			int iadress;
			int iuintCount;
			long ix1;
			uint udiv;
			foreach (DataRow dtadr in dssys.dtAdr.Select ("controller_type = '" + controller_type + "'" )) {
				if (dtadr["cJkType"] != null){
					lctem = Convert.ToString (dtadr["cJkType"]);
				}
				// bTotal rows are formulas: cCal with V0..V9 replaced by register values is
				// evaluated, and they skip the address reading below.
				if (dtadr["bTotal"] != System.DBNull.Value && Convert.ToBoolean(dtadr["bTotal"])) {
					dtadr["iValue"] = 0;
					dtadr["dValue"] = 0;
					dtadr["cValue"] = "";
					if (dtadr["cCal"] != System.DBNull.Value) {
						lctem = Convert.ToString (dtadr["cCal"]).Trim().ToUpper();
						// Placeholders are replaced in order V0 to V9 on the upper-case formula.
						lctem = rpadrdata(lctem,dtadr,"V0","iAdr0");
						lctem = rpadrdata(lctem,dtadr,"V1","iAdr1");
						lctem = rpadrdata(lctem,dtadr,"V2","iAdr2");
						lctem = rpadrdata(lctem,dtadr,"V3","iAdr3");
						lctem = rpadrdata(lctem,dtadr,"V4","iAdr4");
						lctem = rpadrdata(lctem,dtadr,"V5","iAdr5");
						lctem = rpadrdata(lctem,dtadr,"V6","iAdr6");
						lctem = rpadrdata(lctem,dtadr,"V7","iAdr7");
						lctem = rpadrdata(lctem,dtadr,"V8","iAdr8");
						lctem = rpadrdata(lctem,dtadr,"V9","iAdr9");

						double k1;
						// calculator.jsq evaluates the substituted formula and returns a double.
						k1 = calculator.jsq(lctem);
						if (dtadr["iPoint"] != System.DBNull.Value) {
							int iv = Convert.ToInt32 (dtadr["iPoint"]);
							if (iv > 0) {
								// Decimals are cut through the number's text, not rounded: 3.14159
								// with iPoint 2 gives 3.14.
								cdata = Convert.ToString (k1);
								k = cdata.IndexOf (".");
								if (k >= 0) {
									ix = k + iv + 1;
									if (ix < cdata.Length) {
										cdata = cdata.Remove (ix);
										k1 = Convert.ToDouble (cdata);
									}
								}
							}

						}
						dtadr["dValue"] = k1;
					}
					continue;
				}
				// Rows without an address keep their previous values.
				if (dtadr["iAdress"] != System.DBNull.Value) {
					ix = Convert.ToInt32 (dtadr["iAdress"]);
					// HEX is the default encoding when cEncoding is DBNull or empty.
					cdata ="HEX";
					if (dtadr["cEncoding"] != System.DBNull.Value) {
						cdata = Convert.ToString (dtadr["cEncoding"]);
						if (cdata.Length < 1) {
							cdata = "HEX";
						}
					}
					dtadr["iValue"] = 0;
					dtadr["dValue"] = 0;
					dtadr["cValue"] = "";
					// Length defaults to 1 and is raised to 1 when smaller.
					iuintCount = 1;
					if (dtadr["iLenght"] != System.DBNull.Value) {
						iuintCount = Convert.ToInt32 (dtadr["iLenght"]);
						if (iuintCount < 1) {
							iuintCount = 1;
						}
					}
					// HEX length is capped at 3 words, so the sign step of readforaddress always
					// applies.
					if (cdata.Equals("HEX")){
						iuintCount = Math.Min (iuintCount, 3);
						ix1 = readforaddress (ix, iuintCount);
						dtadr["iValue"] = ix1;
						if (dtadr["bMarkValue"] != System.DBNull.Value && dtadr["iMarkValue"] != System.DBNull.Value) {
							if (Convert.ToBoolean (dtadr["bMarkValue"])) {
								int buis = Convert.ToInt32 (dtadr["iMarkValue"]);
								// iValue keeps the unmasked number; dValue gets the masked and
								// scaled one.
								ix1 = (buis & ix1) / getmarkunit (buis);
							}
						}
						// The rate starts at 0 so that a missing dDispRate falls through to the
						// iPoint rule.
						dRate = (decimal)i;
						if (dtadr["dDispRate"] != System.DBNull.Value) {
							dRate = Convert.ToDecimal (dtadr["dDispRate"]);
						}
						if (dRate <= 0m) {
							dRate = (decimal)j;
							if (dtadr["iPoint"] != System.DBNull.Value) {
								double il = Convert.ToDouble (dtadr["iPoint"]);
								if (il > 0d) {
									dRate = Convert.ToDecimal (1d/Math.Pow (10.0,(double)il));
								}
							}
						}
						dvalue1 = (decimal)ix1 * dRate;
						dtadr["dValue"] = dvalue1;
					}else if (cdata.Equals ("BCD")) {
						dtadr["cValue"] = readforAddrEnc (ix, iuintCount, "BCD");
					}else if (cdata.Equals ("ASCII")) {
						dtadr["cValue"] = readforAddrEnc (ix, iuintCount, "ASCII");
					}else if (cdata.Equals ("UNICODE")) {
						dtadr["cValue"] = readforAddrEnc (ix, iuintCount, "UNICODE");
					}else if (cdata.Equals ("default")) {
						dtadr["cValue"] = readforAddrEnc (ix, iuintCount, "default");
					}
				}
			}
			// Each sensor reads ten pairs of words: step k reads the resistance word at iAdress +
			// 2(k - 1) into dRk and the next word into dVk. iAdress 200 gives pairs 200/201 up to
			// 218/219.
			foreach (DataRow dr2 in dssys.dtSensor.Select ("controller_type = '" + controller_type + "'")) {
				if (dr2["iAdress"] != System.DBNull.Value) {
					int iA = Convert.ToInt32 (dr2["iAdress"]);
					// Each word is scaled by its own rate, or by 10^-point when the rate is
					// missing or not positive.
					k = 1;
					iadress = iA;
					udiv = 10;
					do{
						ix1 = readforaddress (iadress, 1);
						dRate = (decimal)i;
						if (dr2["dRDispRate"] != System.DBNull.Value) {
							dRate = Convert.ToDecimal (dr2["dRDispRate"]);
						}
						if (dRate <= 0m) {
							dRate = (decimal)j;
							if (dr2["iRPoint"] != System.DBNull.Value) {
								double id = Convert.ToDouble (dr2["iRPoint"]);
								if (id > 0d) {
									dRate = Convert.ToDecimal (1d/Math.Pow (10.0,(double)id));
								}
							}
						}
						dvalue1 = (decimal)ix1 * dRate;
						lctem = "dR" + Convert.ToString (k);
						dr2[lctem] = dvalue1;
						ix1 = readforaddress (iadress + 1, 1);
						dRate = (decimal)i;
						if (dr2["dVDispRate"] != System.DBNull.Value) {
							dRate = Convert.ToDecimal (dr2["dVDispRate"]);
						}
						if (dRate <= 0m) {
							dRate = (decimal)j;
							if (dr2["iVPoint"] != System.DBNull.Value) {
								double id1 = Convert.ToDouble (dr2["iVPoint"]);
								if (id1 > 0d) {
									dRate = Convert.ToDecimal (1d/Math.Pow (10.0,(double)id1));
								}
							}
						}
						dvalue1 = (decimal)ix1 * dRate;
						lctem = "dV" + Convert.ToString (k);
						dr2[lctem] = dvalue1;
						iadress = iadress + 2;
						k = k + 1;
						udiv = udiv - 1;
					} while (udiv > 0);
				}
			}

			// Accepting dtAdr marks the refreshed values as unchanged before the rules run.
			dssys.dtAdr.AcceptChanges();
			return setdynamic();
		}

		/// <summary>
		/// Returns whether lamp lcn of the current controller shows its active state: the dtLamp
		/// row gives a register iAdress and bit iBit, and the result is bH (default true) when the
		/// bit is set and !bH when it is clear. Also sets lcBackColor from the row, or Blue.
		/// </summary>
		public bool getlamp(String lcn)
		{
			DataRowView dvr;
			int iv = 0;
			int iA;
			int ib;
			bool dlb = false;
			int iex;
			DataView dv;
			dlb = false;
			lcBackColor = "Blue";
			dv = new DataView (dssys.dtLamp, "controller_type = '" + controller_type + "'",
				"cLampId", DataViewRowState.CurrentRows);
			// Find searches the cLampId sort key and returns -1 when no lamp matches.
			iex = dv.Find(lcn);
			if (iex >= 0){
				dvr = dv[iex];
				if (dvr["iAdress"] != System.DBNull.Value && dvr["iBit"] != System.DBNull.Value) {
					iA = Convert.ToInt32 (dvr["iAdress"]);
					ib = Convert.ToInt32 (dvr["iBit"]);
					dlb = true;
					if (dvr["bH"] != System.DBNull.Value) {
						dlb = Convert.ToBoolean (dvr["bH"]);
					}
					if (dvr["cBackColor"] != null) {
						lcBackColor = Convert.ToString (dvr["cBackColor"]);
					}
					if (htRead.ContainsKey(Convert.ToString(iA))) {
						if (int.TryParse (Convert.ToString (htRead [Convert.ToString (iA)]), out iv)) {
							// The shift binds before the and: bit 3 with value 0x0008 gives 8, so
							// the bit counts as set.
							if ((1 << ib & iv) > 0) {
								return dlb;
							}else {
								return !dlb;
							}
						}else {
							return !dlb;
						}
					}
				}
			}
			// With no row or a DBNull address or bit, dlb is still false, so true is returned;
			// with no register value the result is !bH.
			return !dlb;
		}

		/// <summary>
		/// Exports current values to an XML file chosen by the user through a dsSaveData dataset.
		/// isave 0 or 1 exports dtAdr values with names and page names; isave 0 or 2 exports
		/// sensors with their values turned back into raw words; isave 3 exports sensors with raw
		/// words i1..i20 turned into scaled values.
		/// </summary>
		public void savevalue(String cDefaultExt,String cFilter, int isave)
		{
			DataRow dr;
			DataRow dr4;
			decimal dr2;
			decimal dr3;
			dsSaveData dss;

			SaveFileDialog dlg;

			dlg = new SaveFileDialog();
			dlg.InitialDirectory = gcurrentpath;
			dlg.Filter = cFilter;
			dlg.FilterIndex = 1;
			dlg.RestoreDirectory = true;
			dlg.DefaultExt = cDefaultExt;
			string lls1;
			string lls2;

			Object[] key = {controller_type, null};
			if (dlg.ShowDialog() == DialogResult.OK)	{
				// The chosen file is opened and closed first; the writer below then overwrites it.
				System.IO.Stream a = dlg.OpenFile();
				if (a != null) {
					a.Close();
					String cfile = dlg.FileName;
					dss = new dsSaveData ();
					String cfilter = "controller_type = '" + controller_type + "'";
					// Each dtAdr row of the controller becomes a row with its code, values,
					// translated name, type and page.
					if (isave == 0 || isave == 1) {
						foreach (DataRow dtadr in dssys.dtAdr.Select (cfilter)) {
							dr = dss.Tables ["dtAdr"].NewRow ();
							dr ["cCode"] = dtadr ["cCode"];
							dr ["dValue"] = dtadr ["dValue"];
							dr ["iValue"] = dtadr ["iValue"];
							dr ["Name"] = menulanguage.getTypeText ("dtAdr_" + Convert.ToString (dtadr ["cCode"]));
							dr ["Type"] = dtadr ["cJkType"];
							// The page name is looked up only when the dtType row for cType
							// exists.
							key[1] = dtadr["cType"];
							if (dssys.dtType.Rows.Find (key) != null) {
								dr ["Page"] = menulanguage.getTypeText ("dtType_" + Convert.ToString (dtadr ["cType"]));
							}
							dss.Tables ["dtAdr"].Rows.Add (dr);
						}
					}
					// Sensor rows are visited for every isave, but only modes 0, 2 and 3 write
					// them.
					foreach (DataRow dr5lc in dssys.dtSensor.Select(cfilter)) {
						if ((isave == 0) || (isave == 2)) {
							decimal dL = 0m;
							decimal dL1 = 1m;
							// Raw export factor is the inverse rate or 10^point: dRDispRate 0.1
							// gives 10, so dR1 = 2.5 is written to i1 as 25.
							if (dr5lc["dRDispRate"] != System.DBNull.Value && (Convert.ToDecimal (dr5lc["dRDispRate"]) > dL )) { 
								dr2 = dL1 / Convert.ToDecimal (dr5lc["dRDispRate"]);
							} else {
								dr2 = dL1;
								if (dr5lc["iRPoint"] != System.DBNull.Value) {
									double iv1 = Convert.ToDouble (dr5lc["iRPoint"]);
									if (iv1 > 0d) {
										dr2 = Convert.ToDecimal (Math.Pow (10.0, (double)iv1));
									}
								}
							}							
							if (dr5lc["dVDispRate"] != System.DBNull.Value && Convert.ToDecimal (dr5lc["dVDispRate"]) > dL) {
								dr3 = dL1 / Convert.ToDecimal (dr5lc["dVDispRate"]);
							} else {
								dr3 = dL1;
								if (dr5lc["iVPoint"] != System.DBNull.Value) {
									double iv1 = Convert.ToDouble (dr5lc["iVPoint"]);
									if (iv1 > 0d) {
										dr3 = Convert.ToDecimal (Math.Pow (10.0, (double)iv1));
									}
								}
							}
							dr4 = dss.Tables ["dtSensor"].NewRow ();
							dr4["cSensorId"] = dr5lc["cSensorId"];
							dr4["dR1"] = dr5lc["dR1"];
							dr4["dR2"] = dr5lc["dR2"];
							dr4["dR3"] = dr5lc["dR3"];
							dr4["dR4"] = dr5lc["dR4"];
							dr4["dR5"] = dr5lc["dR5"];
							dr4["dR6"] = dr5lc["dR6"];
							dr4["dR7"] = dr5lc["dR7"];
							dr4["dR8"] = dr5lc["dR8"];
							dr4["dR9"] = dr5lc["dR9"];
							dr4["dR10"] = dr5lc["dR10"];
							dr4["dV1"] = dr5lc["dV1"];
							dr4["dV2"] = dr5lc["dV2"];
							dr4["dV3"] = dr5lc["dV3"];
							dr4["dV4"] = dr5lc["dV4"];
							dr4["dV5"] = dr5lc["dV5"];
							dr4["dV6"] = dr5lc["dV6"];
							dr4["dV7"] = dr5lc["dV7"];
							dr4["dV8"] = dr5lc["dV8"];
							dr4["dV9"] = dr5lc["dV9"];
							dr4["dV10"] = dr5lc["dV10"];
							dr4["Name"] = menulanguage.getTypeText ("dtSensor_" + Convert.ToString (dr5lc["cSensorId"]));
							int ix = 1;
							int iend = ix + 1;
							String cs1;
							String cs2;
							uint ia;
							ia = 10;
							// Raw columns alternate resistance and value: step ix writes dR<ix> to
							// i<2ix-1> and dV<ix> to i<2ix>.
							do {    
								cs1 = "i" + Convert.ToString (iend - 1); 
								cs2 = "i" + Convert.ToString (iend);
								lls1 = "dR" + Convert.ToString (ix);
								lls2 = "dV" + Convert.ToString (ix);

								dr4[cs1] = getintdata (dr2,dr5lc [lls1]);
								dr4[cs2] = getintdata (dr3,dr5lc [lls2]);
								iend = iend + 2;
								ix = ix + 1;
								ia = ia - 1;
							} while (ia > 0);
							dss.Tables ["dtSensor"].Rows.Add (dr4);
						}
						// Scaled export: the factor is the rate itself or 10^-point, and getvalue
						// reads each raw word as signed.
						if (isave == 3) {
							decimal dL = 0m;
							decimal dL1 = 1m;
							if (dr5lc["dRDispRate"] != System.DBNull.Value && Convert.ToDecimal(dr5lc["dRDispRate"]) > dL) {
								dr2 = Convert.ToDecimal (dr5lc["dRDispRate"]);
							} else {
								dr2 = dL1;
								if (dr5lc["iRPoint"] != System.DBNull.Value) {
									double iv1 = Convert.ToDouble (dr5lc["iRPoint"]);
									if (iv1 > 0d) {
										dr2 = Convert.ToDecimal (Math.Pow (10.0, (double)iv1));
										dr2 = dL1/dr2;
									}
								}

							}
							if (dr5lc["dVDispRate"] != System.DBNull.Value && Convert.ToDecimal (dr5lc["dVDispRate"]) > dL ) {
								dr3 = Convert.ToDecimal (dr5lc["dVDispRate"]);
							} else {
								dr3 = dL1;
								if (dr5lc["iVPoint"] != System.DBNull.Value) {
									double iv1 = Convert.ToDouble (dr5lc["iVPoint"]);
									if (iv1 > 0d) {
										dr3 = Convert.ToDecimal (Math.Pow (10.0, (double)iv1));
										dr3 = dL1/dr3;
									}
								}
							}
							dr4 = dss.Tables ["dtSensor"].NewRow ();
							dr4["cSensorId"] = dr5lc["cSensorId"];
							dr4["dR1"] = getvalue (dr2,dr5lc["i1"]);
							dr4["dV1"] = getvalue (dr3,dr5lc["i2"]);
							dr4["dR2"] = getvalue (dr2,dr5lc["i3"]);
							dr4["dV2"] = getvalue (dr3,dr5lc["i4"]);
							dr4["dR3"] = getvalue (dr2,dr5lc["i5"]);
							dr4["dV3"] = getvalue (dr3,dr5lc["i6"]);
							dr4["dR4"] = getvalue (dr2,dr5lc["i7"]);
							dr4["dV4"] = getvalue (dr3,dr5lc["i8"]);
							dr4["dR5"] = getvalue (dr2,dr5lc["i9"]);
							dr4["dV5"] = getvalue (dr3,dr5lc["i10"]);

							dr4["dR6"] = getvalue (dr2,dr5lc["i11"]);
							dr4["dV6"] = getvalue (dr3,dr5lc["i12"]);
							dr4["dR7"] = getvalue (dr2,dr5lc["i13"]);
							dr4["dV7"] = getvalue (dr3,dr5lc["i14"]);
							dr4["dR8"] = getvalue (dr2,dr5lc["i15"]);
							dr4["dV8"] = getvalue (dr3,dr5lc["i16"]);
							dr4["dR9"] = getvalue (dr2,dr5lc["i17"]);
							dr4["dV9"] = getvalue (dr3,dr5lc["i18"]);
							dr4["dR10"] = getvalue (dr2,dr5lc["i19"]);
							dr4["dV10"] = getvalue (dr3,dr5lc["i20"]);
							// The raw words i1..i20 are copied unchanged next to the scaled
							// values.
							int iw = 1;
							int iq;
							do {
								iq = iw;
								lls1 = "i" + Convert.ToString (iq);
								dr4[lls1] = dr5lc[lls1];
								iw = iw + 1;
							}while (iw < 21);
							dr4["Name"] = menulanguage.getTypeText ("dtSensor_" + Convert.ToString (dr5lc["cSensorId"]));
							dss.Tables ["dtSensor"].Rows.Add (dr4);
						}
					}
					dss.AcceptChanges ();
					// The dataset is written over the chosen file as XML.
					System.IO.StreamWriter writer = new System.IO.StreamWriter(cfile);
					dss.WriteXml (writer);
					writer.Close();
				}
			}
		}

		/// <summary>
		/// Reads an exported file back into dssys: dtAdr dValue and iValue by code for isave 0 or
		/// 1, and sensor dR, dV and i columns for isave 0, 2 or 3, matching rows by
		/// {controller_type, code}. Rows absent from the current setup are ignored, and nothing is
		/// written to setupdata.xml here.
		/// </summary>
		public void loadvalue(String cDefaultExt,String cFilter, int isave)
		{
			DataRow dr;
			DataSet dss;
			String cfile;
			String lls1;
			int i ;
			Object[] key = {controller_type, null};

			OpenFileDialog dlg;
			dlg = new OpenFileDialog();
			dlg.InitialDirectory = gcurrentpath;
			dlg.DefaultExt = cDefaultExt;

			dlg.Filter = cFilter;
			dlg.FilterIndex = 1; 

			dlg.RestoreDirectory = true;
			if (dlg.ShowDialog() == DialogResult.OK)	{
				System.IO.Stream a = dlg.OpenFile();
				if (a != null) {
					a.Close();
					cfile = dlg.FileName;
					dss = new dsSaveData ();

					System.IO.StreamReader  reader = new System.IO.StreamReader(cfile);
					dss.ReadXml (reader);
					// Mode 0 restores both address values and sensors.
					if (isave == 0 || isave == 1) {
						foreach (DataRow newrow in dss.Tables["dtAdr"].Rows) {
							key[1] = newrow["cCode"];
							dr = dssys.dtAdr.Rows.Find (key);
							if (dr != null) {
								dr["dValue"] = newrow["dValue"];
								dr["iValue"] = newrow["iValue"];
							}
						}
					}
					// Sensor columns are copied back as stored, whatever mode wrote the file.
					if (isave == 0 || isave == 2 || isave == 3) {
						foreach (DataRow newrow in dss.Tables["dtSensor"].Rows) {
							key[1] = newrow["cSensorId"];
							dr = dssys.dtSensor.Rows.Find (key);
							if (dr != null) {
								dr["dR1"] = newrow["dR1"];
								dr["dR2"] = newrow["dR2"];
								dr["dR3"] = newrow["dR3"];
								dr["dR4"] = newrow["dR4"];
								dr["dR5"] = newrow["dR5"];
								dr["dR6"] = newrow["dR6"];
								dr["dR7"] = newrow["dR7"];
								dr["dR8"] = newrow["dR8"];
								dr["dR9"] = newrow["dR9"];
								dr["dR10"] = newrow["dR10"];
								dr["dV1"] = newrow["dV1"];
								dr["dV2"] = newrow["dV2"];
								dr["dV3"] = newrow["dV3"];
								dr["dV4"] = newrow["dV4"];
								dr["dV5"] = newrow["dV5"];
								dr["dV6"] = newrow["dV6"];
								dr["dV7"] = newrow["dV7"];
								dr["dV8"] = newrow["dV8"];
								dr["dV9"] = newrow["dV9"];
								dr["dV10"] = newrow["dV10"];
								i = 1;
								int ix;
								do{
									ix = i;
									lls1 = "i" + Convert.ToString (ix);
									dr[lls1] = newrow [lls1];
									i = i + 1;
								} while(i < 21);

							}
						}
					}
					// Accepting marks the imported values as unchanged rows.
					dssys.AcceptChanges();
					reader.Close();
				}
			}
		}


		/// <summary>
		/// Reads a raw word as signed 16-bit and multiplies by the factor: 65526 with 0.1 gives -10
		/// * 0.1 = -1.0. Returns null for DBNull.
		/// </summary>
		public Object getvalue(decimal ix,Object ox){
			int i;
			Object ix1 = null;
			if (ox != System.DBNull.Value) {
				i = Convert.ToInt32 (ox);
				if (i > 32767) {
					i = i - 65536;
				}
				decimal d2 = (decimal)i;
				ix1 = ix * d2;
			}
			return ix1;
		}

		/// <summary>
		/// Inverse of getvalue: the value times the factor, rounded to an integer, with negatives
		/// wrapped into 16 bits: -1.0 * 10 gives -10, then 65526. DBNull gives 0.
		/// </summary>
		public Object getintdata(decimal ix,Object ox){
			int i = 0;
			if (ox != System.DBNull.Value) {
				i = Convert.ToInt32 (Convert.ToDecimal (ox) * ix);
				if (i < 0) {
					i = i + 65536;
				}
			}
			return i;
		}

		/// <summary>
		/// Gives controller lctype its own copy of the shared combo data: only when it has no
		/// dtComboData rows, each row with an empty controller_type is copied under lctype. Its
		/// shared dtList rows of the same iComboDataId are then copied, or updated where the key
		/// {lctype, id, code} already exists.
		/// </summary>
		public void setlistdata(String lctype)
		{
			if (dssys.dtComboData.Select("controller_type = '" + lctype  + "'").Length < 1) {
				DataRow dr;
				DataRow dr1;
				DataRow dr2;
				object[] key;
				key = new object[3];
				// ISNULL treats a DBNull controller_type like an empty one, so both count as
				// shared rows.
				DataRow[] drs =  dssys.dtComboData.Select("ISNULL(controller_type,'')=''");
				DataRow[] drs1;
				key[0] = lctype;
				int i = 0;
				int ix;

				if (0 < drs.Length) {
					do {
						dr = drs[i];
						// System.Convert.DBNull is the same DBNull.Value used elsewhere, so rows
						// without an id are skipped.
						if(dr["iComboDataId"] != System.Convert.DBNull ){
							dr2 = dssys.dtComboData.NewRow();

							dr2["controller_type"] = lctype;
							dr2["iComboDataId"] = dr["iComboDataId"];
							dr2["cText"] = dr["cText"];
							dr2["cTextEn"] = dr["cTextEn"];
							dssys.dtComboData.Rows.Add (dr2);
							dr2.EndEdit();

							key[1] = dr["iComboDataId"];
							String cstr1 = "ISNULL(controller_type,'')=''" + 
							" AND iComboDataId=" + Convert.ToString(dr["iComboDataId"]);
							drs1 = dssys.dtList.Select(cstr1);
							ix = 0;
							if (0 < drs1.Length) {
								do {
									dr1 = drs1[ix];
									if (dr1["iListCode"] != System.Convert.DBNull){
										key[2] = dr1["iListCode"];
										// An existing list row for this controller is updated
										// instead of duplicated.
										dr = dssys.dtList.Rows.Find(key);
										if (dr == null ) {
											dr2 = dssys.dtList.NewRow();
											dr2["controller_type"] = lctype;
											dr2["iComboDataId"] = dr1["iComboDataId"];
											dr2["iListCode"] = dr1["iListCode"];
											dr2["cText"] = dr1["cText"];
											dr2["cTextEn"] = dr1["cTextEn"];
											dr2["dValue"] = dr1["dValue"];
											dssys.dtList.Rows.Add (dr2);
											dr2.EndEdit();
										}else {
											dr["cText"] = dr1["cText"];
											dr["cTextEn"] = dr1["cTextEn"];
											dr["dValue"] = dr1["dValue"];
										}

									}
									ix = ix + 1;
								} while (ix < drs1.Length);
							}

						}

						i = i + 1;
					}while (i < drs.Length);
				}
				// Both tables are accepted, so the copies count as unchanged rows.
				dssys.dtList.AcceptChanges();
				dssys.dtComboData.AcceptChanges();
			}
		}

		/// <summary>
		/// Deletes the rows of controller type ctype from ten setup tables of dsdele, one table at
		/// a time.
		/// </summary>
		public void deletedata(DataSet dsdele,String ctype)
		{
			String cfilter;
			cfilter = "controller_type = '" + ctype + "'";
			deletedt (dsdele,"data_address",cfilter);
			deletedt (dsdele,"dtType",cfilter);
			deletedt (dsdele,"dtDynamic",cfilter);
			deletedt (dsdele,"dtSensor",cfilter);
			deletedt (dsdele,"dtLamp",cfilter);
			deletedt (dsdele,"dtMeter",cfilter);
			deletedt (dsdele,"dtAdr",cfilter);
			deletedt (dsdele,"dtErrorCode",cfilter);
			deletedt (dsdele,"dtComboData",cfilter);
			deletedt (dsdele,"dtList",cfilter);

		}
		/// <summary>
		/// Deletes the rows of one table matching the filter and accepts at once, so they are
		/// removed from the table rather than left marked as deleted.
		/// </summary>
		public void deletedt(DataSet dsdele,String cdt,String cfilter){
			int i;
			i = 0;
			DataRow[] drs;
			drs = dsdele.Tables[cdt].Select (cfilter);
			if (0 < drs.Length) {
				do {
					drs[i].Delete();
					i = i + 1;
				}while (i < drs.Length);
			}
			// Accepting here also accepts any other pending edits in this table.
			dsdele.Tables[cdt].AcceptChanges ();
		}

		/// <summary>
		/// Column layout for editing data_address in a DataGrid: controller_type is read-only, the
		/// other columns are text or check-box columns with literal header texts and widths.
		/// </summary>
		public System.Windows.Forms.DataGridTableStyle define_data_address_gcs()
		{
			System.Windows.Forms.DataGridTableStyle ts1 = new System.Windows.Forms.DataGridTableStyle();
			ts1.MappingName = "data_address";
			defineGcs_readonly(ts1,"controller_type","控制器型号",100);
			defineGCStyles(ts1,"adrJks","监控始地址",80);
			defineGCStyles(ts1,"adrJke","监控末地址",80);
			defineGCStyles(ts1,"adrJks1","监控始地址1",80);
			defineGCStyles(ts1,"adrJke1","监控末地址1",80);
			defineGCStyles(ts1,"adrJks2","监控始地址2",80);
			defineGCStyles(ts1,"adrJke2","监控末地址2",80);
			defineGCStyles(ts1,"adrSets","设置始地址",80);
			defineGCStyles(ts1,"adrSete","设置末地址",80);
			defineGCStyles(ts1,"adrSets1","设置始地址1",80);
			defineGCStyles(ts1,"adrSete1","设置末地址1",80);
			defineGCStyles(ts1,"adrSets2","设置始地址2",80);
			defineGCStyles(ts1,"adrSete2","设置末地址2",80);
			defineGCStyles(ts1,"adrAdjs","校正始地址",80);
			defineGCStyles(ts1,"adrAdje","校正末地址",80);
			defineGCStyles(ts1,"adrAdjs1","校正始地址1",80);
			defineGCStyles(ts1,"adrAdje1","校正末地址1",80);
			defineGCStyles(ts1,"adrAdjs2","校正始地址2",80);
			defineGCStyles(ts1,"adrAdje2","校正末地址2",80);
			defineGCStyles(ts1,"adrAlms","即时监控始地址",80);
			defineGCStyles(ts1,"adrAlme","即时监控末地址",80);
			defineGCStyles(ts1,"adrAlms1","即时监控始地址1",80);
			defineGCStyles(ts1,"adrAlme1","即时监控末地址1",80);
			defineGCStyles(ts1,"adrAlms2","即时监控始地址2",80);
			defineGCStyles(ts1,"adrAlme2","即时监控末地址2",80);
			defineGCStyles(ts1,"idaddress","通信Id 地址",80);
			defineGCStyles(ts1,"csno","序列号",80);
			defineGCStyles(ts1,"iRlen","连续读字数",80);
			defineGCStyles(ts1,"iWlen","连续写字数",80);
			defineGCStyles(ts1,"adrDateTime","日期时间地址",80);
			defineBoolGcs(ts1,"bPreSet","设置广播地址",80);
			defineGCStyles(ts1,"iAlmRecPointer","故障记录指针地址",100);
			defineGCStyles(ts1,"iAlmRecAdrStart","故障记录起始页地址",100);
			defineGCStyles(ts1,"iAlmRecAdrEnd","故障记录结束页地址",100);
			defineGCStyles(ts1,"iAlmRecPageSize","故障记录每页大小",100);
			defineGCStyles(ts1,"iAlmRecAdrLength","每条故障记录长度",100);
			defineGCStyles(ts1,"iDataRecPointer","数据记录指针地址",100);
			defineGCStyles(ts1,"iDataRecAdrStart","数据记录起始页地址",100);
			defineGCStyles(ts1,"iDataRecAdrEnd","数据记录结束页地址",100);
			defineGCStyles(ts1,"iDataRecPageSize","数据记录每页大小",100);
			defineGCStyles(ts1,"iDataRecAdrLength","每条数据记录长度",100);
			defineGCStyles(ts1,"iDataRecToAdrStart1","记录数据起始地址1",100);
			defineGCStyles(ts1,"iDataRecToAdrEnd1","记录数据结束地址1",100);
			defineGCStyles(ts1,"iDataRecAdrStart2","数据记录起始页地址2",100);
			defineGCStyles(ts1,"iDataRecToAdrStart2","记录数据起始地址2",100);
			defineGCStyles(ts1,"iDataRecToAdrEnd2","记录数据结束地址2",100);
			defineGCStyles(ts1,"iAlmRecIDlen","故障记录标识长度",100);
			defineGCStyles(ts1,"cmodbus","协议类型",80);
			defineGCStyles(ts1,"cDtFormat","日期时间格式",80);
			defineGCStyles(ts1,"cAlmRecIDtype","故障记录标识",80);
			return ts1;
		}

		/// <summary>
		/// Column layout for dtErrorCode with a read-only controller_type.
		/// </summary>
		public System.Windows.Forms.DataGridTableStyle define_dtErrorCode_gcs()
		{
			System.Windows.Forms.DataGridTableStyle ts1 = new System.Windows.Forms.DataGridTableStyle();
			ts1.MappingName = "dtErrorCode";
			defineGcs_readonly(ts1,"controller_type","控制器型号",80);
			defineGCStyles(ts1,"iCode","报警代码",80);
			defineGCStyles(ts1,"cText","中文说明",120);
			defineGCStyles(ts1,"cTextEn","英文说明",120);
			defineGCStyles(ts1,"Memo","备注",150);
			return ts1;
		}
		/// <summary>
		/// Column layout for dtType, including the widths of the grid columns it configures.
		/// </summary>
		public System.Windows.Forms.DataGridTableStyle define_dtType_gcs()
		{
			System.Windows.Forms.DataGridTableStyle ts1 = new System.Windows.Forms.DataGridTableStyle();
			ts1.MappingName = "dtType";
			defineGcs_readonly(ts1,"controller_type","控制器型号",80);
			defineGCStyles(ts1,"cType","参数代码",80);
			defineGCStyles(ts1,"cPageType","菜单页参数类型",80);
			defineGCStyles(ts1,"cTypeNameCn","参数中文名称",120);
			defineGCStyles(ts1,"cTypenameEn","参数英文名称",120);
			defineGCStyles(ts1,"iDispNumber","显示顺序",75);
			defineGCStyles(ts1,"iSize1","代码栏宽度",75);
			defineGCStyles(ts1,"iSize2","参数项目栏宽度",75);
			defineGCStyles(ts1,"iSize3","参数值栏宽度",75);
			defineGCStyles(ts1,"iSize4","预设值栏宽度",75);
			defineGCStyles(ts1,"iSize5","数值范围栏宽度",75);
			defineGCStyles(ts1,"iSize6","单位栏宽度",75);
			defineGCStyles(ts1,"iSize7","说明栏宽度",75);
			defineGCStyles(ts1,"iSize8","地址栏宽度",75);
			return ts1;
		}
		public System.Windows.Forms.DataGridTableStyle define_dtAdr_gcs()
		{
			System.Windows.Forms.DataGridTableStyle ts1 = new System.Windows.Forms.DataGridTableStyle();
			ts1.MappingName = "dtAdr";
			defineGcs_readonly(ts1,"controller_type","控制器型号",80);
			defineGCStyles(ts1,"cCode","参数代码",80);
			defineGCStyles(ts1,"cNameCn","参数中文名称",80);
			defineGCStyles(ts1,"cNameEn","参数英文名称",80);
			defineGCStyles(ts1,"cJkType","参数类型",80);
			defineGCStyles(ts1,"cType1","参数类别",80);
			defineGCStyles(ts1,"cRange","数值范围",80);
			defineGCStyles(ts1,"cUnit","参数单位",80);
			defineGCStyles(ts1,"cReadonly","只读",80);
			defineGCStyles(ts1,"cEncoding","数值编码",80);
			defineGCStyles(ts1,"iAdress","数据地址",80);
			defineGCStyles(ts1,"dPreValue","预设值",80);
			defineGCStyles(ts1,"iPoint","小数位",80);
			defineGCStyles(ts1,"iLenght","数据长度",80);
			defineGCStyles(ts1,"iDispNumber","显示顺序",80);
			defineGCStyles(ts1,"dValue","参数值",80);
			defineGCStyles(ts1,"dDispRate","显示系数",80);
			defineGCStyles(ts1,"dMax","最大值",80);
			defineGCStyles(ts1,"dMin","最小值",80);
			defineGCStyles(ts1,"dInvalidation","开路OPEN值",80);
			defineGCStyles(ts1,"iDispNumber1","组中显示顺序",80);
			defineGCStyles(ts1,"iMarkValue","参数有效位掩模值",80);
			defineBoolGcs(ts1,"bControlUnit","参数单位是否可变",80);
			defineBoolGcs(ts1,"bControlValue","显示系数和小数点可变",80);
			defineBoolGcs(ts1,"bMarkValue","是否有效地址位掩模",80);
			defineGCStyles(ts1,"cType","菜单页",80);
			defineGCStyles(ts1,"cDynamicUnit","控制参数单位的项目",120);
			defineGCStyles(ts1,"cDynamicValue","控制显示值的项目",120);
			defineGCStyles(ts1,"cBfbBzItem","表示额定值的项目",120);
			defineGCStyles(ts1,"iComboDataId","参数列表名称",80);
			defineGCStyles(ts1,"cGroup","所属组项目",80);
			defineGCStyles(ts1,"cBfb","是否百分比",80);
			defineGCStyles(ts1,"cSubItem","是否组成员",80);
			defineBoolGcs(ts1,"bControlInput","是否定义输入类型",80);
			defineGCStyles(ts1,"cDynamicInput","定义输入项目",120);
			defineGCStyles(ts1,"cNoteCn","中文说明",120);
			defineGCStyles(ts1,"cNoteEn","英文说明",120);
			return ts1;
		}

		/// <summary>
		/// Column layout for dtMeter; check-box columns for the boolean fields and text columns for
		/// the rest.
		/// </summary>
		public System.Windows.Forms.DataGridTableStyle define_dtMeter_gcs()
		{
			System.Windows.Forms.DataGridTableStyle ts1 = new System.Windows.Forms.DataGridTableStyle();
			ts1.MappingName = "dtMeter";
			defineGcs_readonly(ts1,"controller_type","控制器型号",80);
			defineGCStyles(ts1,"cMeterId","仪表代码",80);
			defineGCStyles(ts1,"cNameCn","仪表中文名称",120);
			defineGCStyles(ts1,"cNameEn","仪表英文名称",120);
			defineGCStyles(ts1,"cMeterType","仪表类型",80);
			defineBoolGcs(ts1,"bDynamicType","仪表类型可变",80);
			defineGCStyles(ts1,"cTypeControl","控制仪表类型的参数",120);
			defineGCStyles(ts1,"iDispNumber","显示顺序",80);
			defineGCStyles(ts1,"cValue","仪表显示参数",80);
			defineGCStyles(ts1,"cAlarm1","高故障值",80);
			defineGCStyles(ts1,"cAlarm2","高预警值",80);
			defineGCStyles(ts1,"cAlarm3","低预警值",80);
			defineGCStyles(ts1,"cAlarm4","低故障值",80);
			defineGCStyles(ts1,"dMaxLc","最大量程",80);
			defineGCStyles(ts1,"dMinLc","最小量程",80);
			defineGCStyles(ts1,"cItem1","第1行指示灯参数",120);
			defineGCStyles(ts1,"cItem2","第2行指示灯参数",120);
			defineGCStyles(ts1,"cItem3","第3行指示灯参数",120);
			defineGCStyles(ts1,"cItem4","第4行指示灯参数",120);
			defineGCStyles(ts1,"cItem5","第5行指示灯参数",120);
			defineGCStyles(ts1,"cItem6","第6行指示灯参数",120);
			defineGCStyles(ts1,"cItem7","第7行指示灯参数",120);
			defineGCStyles(ts1,"cItem8","第8行指示灯参数",120);
			defineGCStyles(ts1,"cItem11","第1行参数",80);
			defineGCStyles(ts1,"cItem12","第2行参数",80);
			defineGCStyles(ts1,"cItem13","第3行参数",80);
			defineGCStyles(ts1,"cItem14","第4行参数",80);
			defineGCStyles(ts1,"cItem15","第5行参数",80);
			defineGCStyles(ts1,"cItem16","第6行参数",80);
			defineGCStyles(ts1,"cItem17","第7行参数",80);
			defineGCStyles(ts1,"cItem18","第8行参数",80);
			defineBoolGcs(ts1,"bWave","波形图",80);
			defineBoolGcs(ts1,"bDisplay","显示仪表",80);
			defineBoolGcs(ts1,"bDynamicDisplay","仪表是否可见受控",80);
			defineGCStyles(ts1,"cDisplayControl","控制显示的参数",120);
			defineBoolGcs(ts1,"bSetLc","量程是否可变",80);
			defineGCStyles(ts1,"cLcControl","控制量程的参数",120);
			defineGCStyles(ts1,"cPhaseAItem","参数项目1",80);
			defineGCStyles(ts1,"cPhaseBItem","参数项目2",80);
			defineGCStyles(ts1,"cPhaseCItem","参数项目3",80);
			defineGCStyles(ts1,"cSname","参数简称",80);
			defineGCStyles(ts1,"iLcCmbindex","量程",80);
			defineBoolGcs(ts1,"bState","状态监控仪表",80);
			defineBoolGcs(ts1,"bElect","指针式电量仪表",120);
			defineGCStyles(ts1,"cMemo","备注",150);
			return ts1;
		}
		/// <summary>
		/// Column layout for dtLamp, including the button and condition columns.
		/// </summary>
		public System.Windows.Forms.DataGridTableStyle define_dtLamp_gcs()
		{
			System.Windows.Forms.DataGridTableStyle ts1 = new System.Windows.Forms.DataGridTableStyle();
			ts1.MappingName = "dtLamp";
			defineGcs_readonly(ts1,"controller_type","控制器型号",80);
			defineGCStyles(ts1,"cLampId","指示灯代码",80);
			defineGCStyles(ts1,"cTxtCn","显示中文说明",120);
			defineGCStyles(ts1,"cTxtEn","显示英文说明",120);
			defineBoolGcs(ts1,"bH","高电平有效",80);
			defineGCStyles(ts1,"iAdress","数据地址",80);
			defineGCStyles(ts1,"iBit","对应位地址",80);
			defineBoolGcs(ts1,"bDisp","是否显示",80);
			defineGCStyles(ts1,"cBackColor","背景颜色",80);
			defineBoolGcs(ts1,"bButton","是否按键",80);
			defineGCStyles(ts1,"iDispNumber","按键排列顺序",100);
			defineGCStyles(ts1,"iHeight","按键高",80);
			defineGCStyles(ts1,"iWidth","按键宽",80);
			defineGCStyles(ts1,"cBackgroundImage","背景图片",80);
			defineGCStyles(ts1,"cImageLight","背景指示灯亮图片",100);
			defineGCStyles(ts1,"iAdress1","按键地址1",80);
			defineGCStyles(ts1,"iBit1","按键命令码1",80);
			defineGCStyles(ts1,"iAdress2","按键地址2",80);
			defineGCStyles(ts1,"iBit2","按键命令码2",80);
			defineBoolGcs(ts1,"bbcCon1","条件调用1？",80);
			defineGCStyles(ts1,"ibcConAdr1","条件地址1",80);
			defineGCStyles(ts1,"ibcAdrMask1","控制掩模1",80);
			defineGCStyles(ts1,"ibcConVal10","控制值10",80);
			defineGCStyles(ts1,"ibcConVal11","控制值11",80);
			defineGCStyles(ts1,"ibcAdr11","按键地址11",80);
			defineGCStyles(ts1,"ibcCode11","命令码11",80);
			defineBoolGcs(ts1,"bCodeAble2","执行按键2？",80);
			defineBoolGcs(ts1,"bbcCon2","条件调用2？",80);
			defineGCStyles(ts1,"ibcConAdr2","条件地址2",80);
			defineGCStyles(ts1,"ibcAdrMask2","控制掩模2",80);
			defineGCStyles(ts1,"ibcConVal20","控制值20",80);
			defineGCStyles(ts1,"ibcConVal21","控制值21",80);
			defineGCStyles(ts1,"ibcAdr21","按键地址20",80);
			defineGCStyles(ts1,"ibcCode21","命令码21",80);
			defineGCStyles(ts1,"cMemo","备注",150);
			return ts1;
		}

		/// <summary>
		/// Column layout for dtDynamic, the rules setdynamic applies.
		/// </summary>
		public System.Windows.Forms.DataGridTableStyle define_dtDynamic_gcs()
		{
			System.Windows.Forms.DataGridTableStyle ts1 = new System.Windows.Forms.DataGridTableStyle();
			ts1.MappingName = "dtDynamic";
			defineGcs_readonly(ts1,"controller_type","控制器型号",80);
			defineGCStyles(ts1,"cCodeS","参数项目",80);
			defineGCStyles(ts1,"dValueMin","最小控制数值",80);
			defineGCStyles(ts1,"dValueMax","最大控制数值",80);
			defineBoolGcs(ts1,"bSetUnit","是否控制测量单位",80);
			defineGCStyles(ts1,"cUnit","参数值对应单位",80);
			defineBoolGcs(ts1,"bSetDispRate","是否控制显示比率",80);
			defineGCStyles(ts1,"dDispRate","显示比例系数",80);
			defineGCStyles(ts1,"iPoint","小数位",80);
			defineBoolGcs(ts1,"bSetMeterType","是否控制仪表类型",100);
			defineGCStyles(ts1,"cMeterType","参数值对应仪表类型",120);
			defineBoolGcs(ts1,"bControlUnit","参数单位是否可变",80);
			defineGCStyles(ts1,"cDynamicUnit","控制参数单位的项目",120);
			defineBoolGcs(ts1,"bControlValue","显示系数是否可变",100);
			defineGCStyles(ts1,"cDynamicValue","控制显示值的项目",100);
			defineBoolGcs(ts1,"bSetDisplay","控制是否显示",80);
			defineBoolGcs(ts1,"bDisplay","是否显示",80);
			defineBoolGcs(ts1,"bSetLc","是否控制数值量程",100);
			defineGCStyles(ts1,"dMaxLc","量程最大值",80);
			defineGCStyles(ts1,"dMinLc","量程最小值",80);
			defineGCStyles(ts1,"dMax","最大值有效值",80);
			defineGCStyles(ts1,"dMin","最小值有效值",80);
			defineGCStyles(ts1,"dInvalidation","开路值",80);
			defineBoolGcs(ts1,"bControlLc","仪表量程是否可变",100);
			defineGCStyles(ts1,"cLcControl","控制仪表量程的项目",100);
			defineBoolGcs(ts1,"bControlCombo","是否控制下拉列表",100);
			defineGCStyles(ts1,"iComboDataId","下拉列表id",100);
			return ts1;
		}
		/// <summary>
		/// Column layout for dtSensor, including the ten value and preset pairs.
		/// </summary>
		public System.Windows.Forms.DataGridTableStyle define_dtSensor_gcs()
		{
			System.Windows.Forms.DataGridTableStyle ts1 = new System.Windows.Forms.DataGridTableStyle();
			ts1.MappingName = "dtSensor";
			defineGcs_readonly(ts1,"controller_type","控制器型号",80);
			defineGCStyles(ts1,"cSensorId","传感器编号",80);
			defineGCStyles(ts1,"cNameCn","传感器中文名称",120);
			defineGCStyles(ts1,"cNameEn","传感器英文名称",120);
			defineGCStyles(ts1,"iAdress","机器地址",80);
			defineGCStyles(ts1,"iLenght","数据长度",80);
			defineGCStyles(ts1,"cVUnit","传感器测量单位",80);
			defineBoolGcs(ts1,"bControlVUnit","测量单位是否可变",80);
			defineGCStyles(ts1,"cDynamicVUnit","测量单位控制参数",80);
			defineGCStyles(ts1,"cRUnit","电阻值单位",80);
			defineGCStyles(ts1,"dVmax","显示最大量程",80);
			defineGCStyles(ts1,"iDispNumber","传感器显示顺序",80);
			defineGCStyles(ts1,"dVDispRate","传感器测量值显示比例",80);
			defineGCStyles(ts1,"iVPoint","传感器测量值小数位数",80);
			defineBoolGcs(ts1,"bControlVValue","测量值显示比例是否可变",80);
			defineGCStyles(ts1,"cDynamicRValue","控制测量值显示的参数",80);
			defineGCStyles(ts1,"dRDispRate","电阻值显示比例",80);
			defineGCStyles(ts1,"iRPoint","电阻值小数位",80);
			defineBoolGcs(ts1,"bControlRValue","电阻值显示比例是否可变",80);
			defineGCStyles(ts1,"cDynamicVValue","控制电阻值显示的参数",80);
			defineGCStyles(ts1,"dV_V1","传感器参数特征值1",80);
			defineGCStyles(ts1,"dV_R1","电阻预设值1",80);
			defineGCStyles(ts1,"dV_V2","传感器参数特征值2",80);
			defineGCStyles(ts1,"dV_R2","电阻预设值2",80);
			defineGCStyles(ts1,"dV_V3","传感器参数特征值3",80);
			defineGCStyles(ts1,"dV_R3","电阻预设值3",80);
			defineGCStyles(ts1,"dV_V4","传感器参数特征值4",80);
			defineGCStyles(ts1,"dV_R4","电阻预设值4",80);
			defineGCStyles(ts1,"dV_V5","传感器参数特征值5",80);
			defineGCStyles(ts1,"dV_R5","电阻预设值5",80);
			defineGCStyles(ts1,"dV_V6","传感器参数特征值6",80);
			defineGCStyles(ts1,"dV_R6","电阻预设值6",80);
			defineGCStyles(ts1,"dV_V7","传感器参数特征值7",80);
			defineGCStyles(ts1,"dV_R7","电阻预设值7",80);
			defineGCStyles(ts1,"dV_V8","传感器参数特征值8",80);
			defineGCStyles(ts1,"dV_R8","电阻预设值8",80);
			defineGCStyles(ts1,"dV_V9","传感器参数特征值9",80);
			defineGCStyles(ts1,"dV_R9","电阻预设值9",80);
			defineGCStyles(ts1,"dV_V10","传感器参数特征值10",80);
			defineGCStyles(ts1,"dV_R10","电阻预设值10",80);
			return ts1;
		}
		/// <summary>
		/// Column layout for dtComboData.
		/// </summary>
		public System.Windows.Forms.DataGridTableStyle define_dtComboData_gcs()
		{
			System.Windows.Forms.DataGridTableStyle ts1 = new System.Windows.Forms.DataGridTableStyle();
			ts1.MappingName = "dtComboData";
			defineGcs_readonly(ts1,"controller_type","控制器型号",80);
			defineGCStyles(ts1,"iComboDataId","项目代码",80);
			defineGCStyles(ts1,"cText","中文名称",120);
			defineGCStyles(ts1,"cTextEn","英文名称",120);
			return ts1;
		}

		/// <summary>
		/// Column layout for dtList.
		/// </summary>
		public System.Windows.Forms.DataGridTableStyle define_dtList_gcs()
		{
			System.Windows.Forms.DataGridTableStyle ts1 = new System.Windows.Forms.DataGridTableStyle();
			ts1.MappingName = "dtList";
			defineGcs_readonly(ts1,"controller_type","控制器型号",80);
			defineGCStyles(ts1,"iComboDataId","列表代码",80);
			defineGCStyles(ts1,"iListCode","数值",80);
			defineGCStyles(ts1,"cText","中文选项",120);
			defineGCStyles(ts1,"cTextEn","英文选项",120);
			return ts1;
		}

		/// <summary>
		/// Adds a text column bound to mname; NullText is empty so DBNull cells show blank.
		/// </summary>
		public void defineGCStyles(System.Windows.Forms.DataGridTableStyle ts,String mname,String htext,int iwidth)
		{
			System.Windows.Forms.DataGridColumnStyle lccol;

			lccol = new System.Windows.Forms.DataGridTextBoxColumn();
			lccol.MappingName = mname;
			lccol.HeaderText = htext;
			lccol.Width = iwidth;
			lccol.NullText = "";
			ts.GridColumnStyles.Add(lccol);

		}
		/// <summary>
		/// Adds a check-box column; AllowNull false lets it toggle only between true and false.
		/// </summary>
		public void defineBoolGcs(System.Windows.Forms.DataGridTableStyle ts,String mname,String htext,int iwidth)
		{
			System.Windows.Forms.DataGridBoolColumn lccol;

			lccol = new System.Windows.Forms.DataGridBoolColumn();
			lccol.MappingName = mname;
			lccol.HeaderText = htext;
			lccol.Width = iwidth;
			lccol.AllowNull = false;
			ts.GridColumnStyles.Add(lccol);

		}
		/// <summary>
		/// Adds a read-only text column bound to mname.
		/// </summary>
		public void defineGcs_readonly(System.Windows.Forms.DataGridTableStyle ts,String mname,String htext,int iwidth)
		{
			System.Windows.Forms.DataGridColumnStyle lccol;

			lccol = new System.Windows.Forms.DataGridTextBoxColumn();
			lccol.MappingName = mname;
			lccol.HeaderText = htext;
			lccol.Width = iwidth;
			lccol.ReadOnly = true;
			ts.GridColumnStyles.Add(lccol);
		}

		/// <summary>
		/// Shows the text only when a file named jamskin exists in the current directory; the error
		/// messages in this class use the same check.
		/// </summary>
		public static void showdebug(String ctext)
		{
			if (System.IO.File.Exists("jamskin") == true) {
				System.Windows.Forms.MessageBox.Show (ctext);
			}
		}

		/// <summary>
		/// When jamskin exists, appends the text followed by three spaces and CRLF to debug.txt, in
		/// the system default encoding.
		/// </summary>
		public static void debugout(String ctext)
		{
			if (System.IO.File.Exists("jamskin") == true) {
				System.IO.FileStream fs = new System.IO.FileStream ("debug.txt", System.IO.FileMode.Append);
				byte[] buffer;
				String filext;
				filext = ctext + "   " + "\r\n";
				buffer = System.Text.Encoding.Default.GetBytes (filext);
				fs.Write (buffer, 0, buffer.Length);
				fs.Close ();
			}
		}

		/// <summary>
		/// When jamskin exists, shows the exception's message, inner exception, target site, stack
		/// trace and the current time in one box, captioned with its source.
		/// </summary>
		public static void dispexception(System.Exception e)
		{
			if (System.IO.File.Exists("jamskin") == true) {
				String cText;
				DateTime time;
				cText = " __Message:\t\t" + e.Message + "\r\n" +
					" __Exception:\t" + e.InnerException;
				cText = cText + "\r\n" +
					" __Site:\t" + e.TargetSite.ToString();
				cText = cText + "\r\n" +
					" __Trace:\t" + e.StackTrace;
				String caption;
				time = DateTime.Now;
				cText = cText + "\r\n" +
					" __Time:\t" + Convert.ToString (time);
				caption = e.Source;
				cText = "\r\n" + cText;

				System.Windows.Forms.MessageBox.Show (cText, caption, MessageBoxButtons.OK);
			}
		}
		/// <summary>
		/// Asks OK or Cancel with Cancel as the default button; returns true only when OK is
		/// chosen.
		/// </summary>
		public static bool showMessage(System.Windows.Forms.IWin32Window ithis, String message, String caption)
		{
			bool bMbox = false;
			if (System.Windows.Forms.MessageBox.Show (ithis, message, caption, 
				MessageBoxButtons.OKCancel , MessageBoxIcon.Exclamation , 
				MessageBoxDefaultButton.Button2, MessageBoxOptions.RightAlign) != DialogResult.OK) {
				bMbox = false;
			}else{
				bMbox = true;
			}
			return bMbox;
		}
		/// <summary>
		/// Fills the two 256-entry lookup tables once, before the class is first used.
		/// </summary>
		static frmData(){
			auchCRCHi = new byte[256];
			auchCRCHi[0] =  0;
			auchCRCHi[1] = 0xC1;
			auchCRCHi[2] = 0x81;
			auchCRCHi[3] = 0x40;
			auchCRCHi[4] =  0x1;
			auchCRCHi[5] = 0xC0;
			auchCRCHi[6] = 0x80;
			auchCRCHi[7] = 0x41;
			auchCRCHi[8] =  0x1;
			auchCRCHi[9] = 0xC0;
			auchCRCHi[10] = 0x80;
			auchCRCHi[11] = 0x41;
			auchCRCHi[12] =  0x0;
			auchCRCHi[13] = 0xC1;
			auchCRCHi[14] = 0x81;
			auchCRCHi[15] = 0x40;
			auchCRCHi[16] =  0x1;
			auchCRCHi[17] = 0xC0;
			auchCRCHi[18] = 0x80;
			auchCRCHi[19] = 0x41;
			auchCRCHi[20] =  0x0;
			auchCRCHi[21] = 0xC1;
			auchCRCHi[22] = 0x81;
			auchCRCHi[23] = 0x40;
			auchCRCHi[24] =  0x0;
			auchCRCHi[25] = 0xC1;
			auchCRCHi[26] = 0x81;
			auchCRCHi[27] = 0x40;
			auchCRCHi[28] =  0x1;
			auchCRCHi[29] = 0xC0;
			auchCRCHi[30] = 0x80;
			auchCRCHi[31] = 0x41;
			auchCRCHi[32] =  0x1;
			auchCRCHi[33] = 0xC0;
			auchCRCHi[34] = 0x80;
			auchCRCHi[35] = 0x41;
			auchCRCHi[36] =  0x0;
			auchCRCHi[37] = 0xC1;
			auchCRCHi[38] = 0x81;
			auchCRCHi[39] = 0x40;
			auchCRCHi[40] =  0x0;
			auchCRCHi[41] = 0xC1;
			auchCRCHi[42] = 0x81;
			auchCRCHi[43] = 0x40;
			auchCRCHi[44] =  0x1;
			auchCRCHi[45] = 0xC0;
			auchCRCHi[46] = 0x80;
			auchCRCHi[47] = 0x41;
			auchCRCHi[48] =  0x0;
			auchCRCHi[49] = 0xC1;
			auchCRCHi[50] = 0x81;
			auchCRCHi[51] = 0x40;
			auchCRCHi[52] =  0x1;
			auchCRCHi[53] = 0xC0;
			auchCRCHi[54] = 0x80;
			auchCRCHi[55] = 0x41;
			auchCRCHi[56] =  0x1;
			auchCRCHi[57] = 0xC0;
			auchCRCHi[58] = 0x80;
			auchCRCHi[59] = 0x41;
			auchCRCHi[60] =  0x0;
			auchCRCHi[61] = 0xC1;
			auchCRCHi[62] = 0x81;
			auchCRCHi[63] = 0x40;
			auchCRCHi[64] =  0x1;
			auchCRCHi[65] = 0xC0;
			auchCRCHi[66] = 0x80;
			auchCRCHi[67] = 0x41;
			auchCRCHi[68] =  0x0;
			auchCRCHi[69] = 0xC1;
			auchCRCHi[70] = 0x81;
			auchCRCHi[71] = 0x40;
			auchCRCHi[72] =  0x0;
			auchCRCHi[73] = 0xC1;
			auchCRCHi[74] = 0x81;
			auchCRCHi[75] = 0x40;
			auchCRCHi[76] =  0x1;
			auchCRCHi[77] = 0xC0;
			auchCRCHi[78] = 0x80;
			auchCRCHi[79] = 0x41;
			auchCRCHi[80] =  0x0;
			auchCRCHi[81] = 0xC1;
			auchCRCHi[82] = 0x81;
			auchCRCHi[83] = 0x40;
			auchCRCHi[84] =  0x1;
			auchCRCHi[85] = 0xC0;
			auchCRCHi[86] = 0x80;
			auchCRCHi[87] = 0x41;
			auchCRCHi[88] =  0x1;
			auchCRCHi[89] = 0xC0;
			auchCRCHi[90] = 0x80;
			auchCRCHi[91] = 0x41;
			auchCRCHi[92] =  0x0;
			auchCRCHi[93] = 0xC1;
			auchCRCHi[94] = 0x81;
			auchCRCHi[95] = 0x40;
			auchCRCHi[96] =  0x0;
			auchCRCHi[97] = 0xC1;
			auchCRCHi[98] = 0x81;
			auchCRCHi[99] = 0x40;
			auchCRCHi[100] =  0x1;
			auchCRCHi[101] = 0xC0;
			auchCRCHi[102] = 0x80;
			auchCRCHi[103] = 0x41;
			auchCRCHi[104] =  0x1;
			auchCRCHi[105] = 0xC0;
			auchCRCHi[106] = 0x80;
			auchCRCHi[107] = 0x41;
			auchCRCHi[108] =  0x0;
			auchCRCHi[109] = 0xC1;
			auchCRCHi[110] = 0x81;
			auchCRCHi[111] = 0x40;
			auchCRCHi[112] =  0x1;
			auchCRCHi[113] = 0xC0;
			auchCRCHi[114] = 0x80;
			auchCRCHi[115] = 0x41;
			auchCRCHi[116] =  0x0;
			auchCRCHi[117] = 0xC1;
			auchCRCHi[118] = 0x81;
			auchCRCHi[119] = 0x40;
			auchCRCHi[120] =  0x0;
			auchCRCHi[121] = 0xC1;
			auchCRCHi[122] = 0x81;
			auchCRCHi[123] = 0x40;
			auchCRCHi[124] =  0x1;
			auchCRCHi[125] = 0xC0;
			auchCRCHi[126] = 0x80;
			auchCRCHi[127] = 0x41;
			auchCRCHi[128] =  0x1;
			auchCRCHi[129] = 0xC0;
			auchCRCHi[130] = 0x80;
			auchCRCHi[131] = 0x41;
			auchCRCHi[132] =  0x0;
			auchCRCHi[133] = 0xC1;
			auchCRCHi[134] = 0x81;
			auchCRCHi[135] = 0x40;
			auchCRCHi[136] =  0x0;
			auchCRCHi[137] = 0xC1;
			auchCRCHi[138] = 0x81;
			auchCRCHi[139] = 0x40;
			auchCRCHi[140] =  0x1;
			auchCRCHi[141] = 0xC0;
			auchCRCHi[142] = 0x80;
			auchCRCHi[143] = 0x41;
			auchCRCHi[144] =  0x0;
			auchCRCHi[145] = 0xC1;
			auchCRCHi[146] = 0x81;
			auchCRCHi[147] = 0x40;
			auchCRCHi[148] =  0x1;
			auchCRCHi[149] = 0xC0;
			auchCRCHi[150] = 0x80;
			auchCRCHi[151] = 0x41;
			auchCRCHi[152] =  0x1;
			auchCRCHi[153] = 0xC0;
			auchCRCHi[154] = 0x80;
			auchCRCHi[155] = 0x41;
			auchCRCHi[156] =  0x0;
			auchCRCHi[157] = 0xC1;
			auchCRCHi[158] = 0x81;
			auchCRCHi[159] = 0x40;
			auchCRCHi[160] =  0x0;
			auchCRCHi[161] = 0xC1;
			auchCRCHi[162] = 0x81;
			auchCRCHi[163] = 0x40;
			auchCRCHi[164] =  0x1;
			auchCRCHi[165] = 0xC0;
			auchCRCHi[166] = 0x80;
			auchCRCHi[167] = 0x41;
			auchCRCHi[168] =  0x1;
			auchCRCHi[169] = 0xC0;
			auchCRCHi[170] = 0x80;
			auchCRCHi[171] = 0x41;
			auchCRCHi[172] =  0x0;
			auchCRCHi[173] = 0xC1;
			auchCRCHi[174] = 0x81;
			auchCRCHi[175] = 0x40;
			auchCRCHi[176] =  0x1;
			auchCRCHi[177] = 0xC0;
			auchCRCHi[178] = 0x80;
			auchCRCHi[179] = 0x41;
			auchCRCHi[180] =  0x0;
			auchCRCHi[181] = 0xC1;
			auchCRCHi[182] = 0x81;
			auchCRCHi[183] = 0x40;
			auchCRCHi[184] =  0x0;
			auchCRCHi[185] = 0xC1;
			auchCRCHi[186] = 0x81;
			auchCRCHi[187] = 0x40;
			auchCRCHi[188] =  0x1;
			auchCRCHi[189] = 0xC0;
			auchCRCHi[190] = 0x80;
			auchCRCHi[191] = 0x41;
			auchCRCHi[192] =  0x0;
			auchCRCHi[193] = 0xC1;
			auchCRCHi[194] = 0x81;
			auchCRCHi[195] = 0x40;
			auchCRCHi[196] =  0x1;
			auchCRCHi[197] = 0xC0;
			auchCRCHi[198] = 0x80;
			auchCRCHi[199] = 0x41;
			auchCRCHi[200] =  0x1;
			auchCRCHi[201] = 0xC0;
			auchCRCHi[202] = 0x80;
			auchCRCHi[203] = 0x41;
			auchCRCHi[204] =  0x0;
			auchCRCHi[205] = 0xC1;
			auchCRCHi[206] = 0x81;
			auchCRCHi[207] = 0x40;
			auchCRCHi[208] =  0x1;
			auchCRCHi[209] = 0xC0;
			auchCRCHi[210] = 0x80;
			auchCRCHi[211] = 0x41;
			auchCRCHi[212] =  0x0;
			auchCRCHi[213] = 0xC1;
			auchCRCHi[214] = 0x81;
			auchCRCHi[215] = 0x40;
			auchCRCHi[216] =  0x0;
			auchCRCHi[217] = 0xC1;
			auchCRCHi[218] = 0x81;
			auchCRCHi[219] = 0x40;
			auchCRCHi[220] =  0x1;
			auchCRCHi[221] = 0xC0;
			auchCRCHi[222] = 0x80;
			auchCRCHi[223] = 0x41;
			auchCRCHi[224] =  0x1;
			auchCRCHi[225] = 0xC0;
			auchCRCHi[226] = 0x80;
			auchCRCHi[227] = 0x41;
			auchCRCHi[228] =  0x0;
			auchCRCHi[229] = 0xC1;
			auchCRCHi[230] = 0x81;
			auchCRCHi[231] = 0x40;
			auchCRCHi[232] =  0x0;
			auchCRCHi[233] = 0xC1;
			auchCRCHi[234] = 0x81;
			auchCRCHi[235] = 0x40;
			auchCRCHi[236] =  0x1;
			auchCRCHi[237] = 0xC0;
			auchCRCHi[238] = 0x80;
			auchCRCHi[239] = 0x41;
			auchCRCHi[240] =  0x0;
			auchCRCHi[241] = 0xC1;
			auchCRCHi[242] = 0x81;
			auchCRCHi[243] = 0x40;
			auchCRCHi[244] =  0x1;
			auchCRCHi[245] = 0xC0;
			auchCRCHi[246] = 0x80;
			auchCRCHi[247] = 0x41;
			auchCRCHi[248] =  0x1;
			auchCRCHi[249] = 0xC0;
			auchCRCHi[250] = 0x80;
			auchCRCHi[251] = 0x41;
			auchCRCHi[252] =  0x0;
			auchCRCHi[253] = 0xC1;
			auchCRCHi[254] = 0x81;
			auchCRCHi[255] = 0x40;
			auchCRCLo = new byte[256];


			auchCRCLo[0] = 0x00;
			auchCRCLo[1] = 0xC0;
			auchCRCLo[2] = 0xC1;
			auchCRCLo[3] = 0x01;
			auchCRCLo[4] = 0xC3;
			auchCRCLo[5] = 0x03;
			auchCRCLo[6] = 0x02;
			auchCRCLo[7] = 0xC2;
			auchCRCLo[8] = 0xC6;
			auchCRCLo[9] = 0x06;
			auchCRCLo[10] = 0x07;
			auchCRCLo[11] = 0xC7;
			auchCRCLo[12] = 0x05;
			auchCRCLo[13] = 0xC5;
			auchCRCLo[14] = 0xC4;
			auchCRCLo[15] = 0x04;
			auchCRCLo[16] = 0xCC;
			auchCRCLo[17] = 0x0C;
			auchCRCLo[18] = 0x0D;
			auchCRCLo[19] = 0xCD;
			auchCRCLo[20] = 0x0F;
			auchCRCLo[21] = 0xCF;
			auchCRCLo[22] = 0xCE;
			auchCRCLo[23] = 0x0E;
			auchCRCLo[24] = 0x0A;
			auchCRCLo[25] = 0xCA;
			auchCRCLo[26] = 0xCB;
			auchCRCLo[27] = 0x0B;
			auchCRCLo[28] = 0xC9;
			auchCRCLo[29] = 0x09;
			auchCRCLo[30] = 0x08;
			auchCRCLo[31] = 0xC8;
			auchCRCLo[32] = 0xD8;
			auchCRCLo[33] = 0x18;
			auchCRCLo[34] = 0x19;
			auchCRCLo[35] = 0xD9;
			auchCRCLo[36] = 0x1B;
			auchCRCLo[37] = 0xDB;
			auchCRCLo[38] = 0xDA;
			auchCRCLo[39] = 0x1A;
			auchCRCLo[40] = 0x1E;
			auchCRCLo[41] = 0xDE;
			auchCRCLo[42] = 0xDF;
			auchCRCLo[43] = 0x1F;
			auchCRCLo[44] = 0xDD;
			auchCRCLo[45] = 0x1D;
			auchCRCLo[46] = 0x1C;
			auchCRCLo[47] = 0xDC;
			auchCRCLo[48] = 0x14;
			auchCRCLo[49] = 0xD4;
			auchCRCLo[50] = 0xD5;
			auchCRCLo[51] = 0x15;
			auchCRCLo[52] = 0xD7;
			auchCRCLo[53] = 0x17;
			auchCRCLo[54] = 0x16;
			auchCRCLo[55] = 0xD6;
			auchCRCLo[56] = 0xD2;
			auchCRCLo[57] = 0x12;
			auchCRCLo[58] = 0x13;
			auchCRCLo[59] = 0xD3;
			auchCRCLo[60] = 0x11;
			auchCRCLo[61] = 0xD1;
			auchCRCLo[62] = 0xD0;
			auchCRCLo[63] = 0x10;
			auchCRCLo[64] = 0xF0;
			auchCRCLo[65] = 0x30;
			auchCRCLo[66] = 0x31;
			auchCRCLo[67] = 0xF1;
			auchCRCLo[68] = 0x33;
			auchCRCLo[69] = 0xF3;
			auchCRCLo[70] = 0xF2;
			auchCRCLo[71] = 0x32;
			auchCRCLo[72] = 0x36;
			auchCRCLo[73] = 0xF6;
			auchCRCLo[74] = 0xF7;
			auchCRCLo[75] = 0x37;
			auchCRCLo[76] = 0xF5;
			auchCRCLo[77] = 0x35;
			auchCRCLo[78] = 0x34;
			auchCRCLo[79] = 0xF4;
			auchCRCLo[80] = 0x3C;
			auchCRCLo[81] = 0xFC;
			auchCRCLo[82] = 0xFD;
			auchCRCLo[83] = 0x3D;
			auchCRCLo[84] = 0xFF;
			auchCRCLo[85] = 0x3F;
			auchCRCLo[86] = 0x3E;
			auchCRCLo[87] = 0xFE;
			auchCRCLo[88] = 0xFA;
			auchCRCLo[89] = 0x3A;
			auchCRCLo[90] = 0x3B;
			auchCRCLo[91] = 0xFB;
			auchCRCLo[92] = 0x39;
			auchCRCLo[93] = 0xF9;
			auchCRCLo[94] = 0xF8;
			auchCRCLo[95] = 0x38;
			auchCRCLo[96] = 0x28;
			auchCRCLo[97] = 0xE8;
			auchCRCLo[98] = 0xE9;
			auchCRCLo[99] = 0x29;
			auchCRCLo[100] = 0xEB;
			auchCRCLo[101] = 0x2B;
			auchCRCLo[102] = 0x2A;
			auchCRCLo[103] = 0xEA;
			auchCRCLo[104] = 0xEE;
			auchCRCLo[105] = 0x2E;
			auchCRCLo[106] = 0x2F;
			auchCRCLo[107] = 0xEF;
			auchCRCLo[108] = 0x2D;
			auchCRCLo[109] = 0xED;
			auchCRCLo[110] = 0xEC;
			auchCRCLo[111] = 0x2C;
			auchCRCLo[112] = 0xE4;
			auchCRCLo[113] = 0x24;
			auchCRCLo[114] = 0x25;
			auchCRCLo[115] = 0xE5;
			auchCRCLo[116] = 0x27;
			auchCRCLo[117] = 0xE7;
			auchCRCLo[118] = 0xE6;
			auchCRCLo[119] = 0x26;
			auchCRCLo[120] = 0x22;
			auchCRCLo[121] = 0xE2;
			auchCRCLo[122] = 0xE3;
			auchCRCLo[123] = 0x23;
			auchCRCLo[124] = 0xE1;
			auchCRCLo[125] = 0x21;
			auchCRCLo[126] = 0x20;
			auchCRCLo[127] = 0xE0;
			auchCRCLo[128] = 0xA0;
			auchCRCLo[129] = 0x60;
			auchCRCLo[130] = 0x61;
			auchCRCLo[131] = 0xA1;
			auchCRCLo[132] = 0x63;
			auchCRCLo[133] = 0xA3;
			auchCRCLo[134] = 0xA2;
			auchCRCLo[135] = 0x62;
			auchCRCLo[136] = 0x66;
			auchCRCLo[137] = 0xA6;
			auchCRCLo[138] = 0xA7;
			auchCRCLo[139] = 0x67;
			auchCRCLo[140] = 0xA5;
			auchCRCLo[141] = 0x65;
			auchCRCLo[142] = 0x64;
			auchCRCLo[143] = 0xA4;
			auchCRCLo[144] = 0x6C;
			auchCRCLo[145] = 0xAC;
			auchCRCLo[146] = 0xAD;
			auchCRCLo[147] = 0x6D;
			auchCRCLo[148] = 0xAF;
			auchCRCLo[149] = 0x6F;
			auchCRCLo[150] = 0x6E;
			auchCRCLo[151] = 0xAE;
			auchCRCLo[152] = 0xAA;
			auchCRCLo[153] = 0x6A;
			auchCRCLo[154] = 0x6B;
			auchCRCLo[155] = 0xAB;
			auchCRCLo[156] = 0x69;
			auchCRCLo[157] = 0xA9;
			auchCRCLo[158] = 0xA8;
			auchCRCLo[159] = 0x68;
			auchCRCLo[160] = 0x78;
			auchCRCLo[161] = 0xB8;
			auchCRCLo[162] = 0xB9;
			auchCRCLo[163] = 0x79;
			auchCRCLo[164] = 0xBB;
			auchCRCLo[165] = 0x7B;
			auchCRCLo[166] = 0x7A;
			auchCRCLo[167] = 0xBA;
			auchCRCLo[168] = 0xBE;
			auchCRCLo[169] = 0x7E;
			auchCRCLo[170] = 0x7F;
			auchCRCLo[171] = 0xBF;
			auchCRCLo[172] = 0x7D;
			auchCRCLo[173] = 0xBD;
			auchCRCLo[174] = 0xBC;
			auchCRCLo[175] = 0x7C;
			auchCRCLo[176] = 0xB4;
			auchCRCLo[177] = 0x74;
			auchCRCLo[178] = 0x75;
			auchCRCLo[179] = 0xB5;
			auchCRCLo[180] = 0x77;
			auchCRCLo[181] = 0xB7;
			auchCRCLo[182] = 0xB6;
			auchCRCLo[183] = 0x76;
			auchCRCLo[184] = 0x72;
			auchCRCLo[185] = 0xB2;
			auchCRCLo[186] = 0xB3;
			auchCRCLo[187] = 0x73;
			auchCRCLo[188] = 0xB1;
			auchCRCLo[189] = 0x71;
			auchCRCLo[190] = 0x70;
			auchCRCLo[191] = 0xB0;
			auchCRCLo[192] = 0x50;
			auchCRCLo[193] = 0x90;
			auchCRCLo[194] = 0x91;
			auchCRCLo[195] = 0x51;
			auchCRCLo[196] = 0x93;
			auchCRCLo[197] = 0x53;
			auchCRCLo[198] = 0x52;
			auchCRCLo[199] = 0x92;
			auchCRCLo[200] = 0x96;
			auchCRCLo[201] = 0x56;
			auchCRCLo[202] = 0x57;
			auchCRCLo[203] = 0x97;
			auchCRCLo[204] = 0x55;
			auchCRCLo[205] = 0x95;
			auchCRCLo[206] = 0x94;
			auchCRCLo[207] = 0x54;
			auchCRCLo[208] = 0x9C;
			auchCRCLo[209] = 0x5C;
			auchCRCLo[210] = 0x5D;
			auchCRCLo[211] = 0x9D;
			auchCRCLo[212] = 0x5F;
			auchCRCLo[213] = 0x9F;
			auchCRCLo[214] = 0x9E;
			auchCRCLo[215] = 0x5E;
			auchCRCLo[216] = 0x5A;
			auchCRCLo[217] = 0x9A;
			auchCRCLo[218] = 0x9B;
			auchCRCLo[219] = 0x5B;
			auchCRCLo[220] = 0x99;
			auchCRCLo[221] = 0x59;
			auchCRCLo[222] = 0x58;
			auchCRCLo[223] = 0x98;
			auchCRCLo[224] = 0x88;
			auchCRCLo[225] = 0x48;
			auchCRCLo[226] = 0x49;
			auchCRCLo[227] = 0x89;
			auchCRCLo[228] = 0x4B;
			auchCRCLo[229] = 0x8B;
			auchCRCLo[230] = 0x8A;
			auchCRCLo[231] = 0x4A;
			auchCRCLo[232] = 0x4E;
			auchCRCLo[233] = 0x8E;
			auchCRCLo[234] = 0x8F;
			auchCRCLo[235] = 0x4F;
			auchCRCLo[236] = 0x8D;
			auchCRCLo[237] = 0x4D;
			auchCRCLo[238] = 0x4C;
			auchCRCLo[239] = 0x8C;
			auchCRCLo[240] = 0x44;
			auchCRCLo[241] = 0x84;
			auchCRCLo[242] = 0x85;
			auchCRCLo[243] = 0x45;
			auchCRCLo[244] = 0x87;
			auchCRCLo[245] = 0x47;
			auchCRCLo[246] = 0x46;
			auchCRCLo[247] = 0x86;
			auchCRCLo[248] = 0x82;
			auchCRCLo[249] = 0x42;
			auchCRCLo[250] = 0x43;
			auchCRCLo[251] = 0x83;
			auchCRCLo[252] = 0x41;
			auchCRCLo[253] = 0x81;
			auchCRCLo[254] = 0x80;
			auchCRCLo[255] = 0x40;
		}

		/// <summary>
		/// Salted SHA1 helper for the psw file: a stored password is SHA1(hash + salt) followed by
		/// the 4-byte salt.
		/// </summary>
		public class HashHelper {

			/// <summary>
			/// Set to 4 at the start of each method rather than in a constructor.
			/// </summary>
			private int saltLength;                    // length of the salt to generate

			/// <summary>
			/// Creates the db password.
			/// </summary>
			/// <param name="unsaltedPassword">The unsalted password.</param>
			/// <returns></returns>
			public byte[] CreateDbPassword(byte[] unsaltedPassword)
			{
				// first, build the salt
				saltLength = 4;
				byte[] saltValue = new byte[saltLength];
				// The salt is drawn from the cryptographic random generator, so each call gives a
				// new salt.
				RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
				rng.GetBytes(saltValue);

				// build the salted password
				return CreateSaltedPassword(saltValue, unsaltedPassword);
			}

			/// <summary>
			/// Creates the salted password.
			/// </summary>
			/// <param name="saltValue">The salt value.</param>
			/// <param name="unsaltedPassword">The unsalted password.</param>
			/// <returns></returns>
			private byte[] CreateSaltedPassword(byte[] saltValue, byte[] unsaltedPassword)
			{
				// The hash input is the password hash followed by the salt.
				saltLength = 4;

				byte[] rawSalted = new byte[unsaltedPassword.Length + saltValue.Length];
				unsaltedPassword.CopyTo(rawSalted, 0);
				saltValue.CopyTo(rawSalted, unsaltedPassword.Length);

				// hash the salted password
				SHA1 sha1 = SHA1.Create();
				byte[] hashedSalted = sha1.ComputeHash(rawSalted);

				// save the salted hashed password with the salt appended
				byte[] dbPassword = new byte[hashedSalted.Length + saltValue.Length];
				// The result is the 20-byte SHA1 followed by the salt, 24 bytes in all.
				hashedSalted.CopyTo(dbPassword, 0);
				saltValue.CopyTo(dbPassword, hashedSalted.Length);

				return dbPassword;
			}

			/// <summary>
			/// Compares the passwords.
			/// </summary>
			/// <param name="storedPassword">The stored password.</param>
			/// <param name="hashedPassword">The hashed password.</param>
			/// <returns></returns>
			public bool ComparePasswords(byte[] storedPassword, byte[] hashedPassword)
			{
				// Recomputes the salted hash with the salt taken from the last 4 stored bytes and
				// compares it with the stored bytes. With 24 stored bytes and a 20-byte hash the
				// salt is stored[20..23]; a hash of any other length or a null argument returns
				// false.
				saltLength = 4;

				if (storedPassword != null && hashedPassword != null)
				{
					// the length of stored password without the salt
					int unsaltedLength = storedPassword.Length - saltLength;

					// if the unsalted pwd is the same length as the salted pwd..
					// then compare, otherwise don't bother.
					if (hashedPassword.Length == unsaltedLength ) {
						// pull out the salt from the end of the db pwd
						byte[] saltValue = new byte[saltLength];

						// Copies the 4 trailing salt bytes out of the stored value.
						for (int i = unsaltedLength, j = 0; j < saltLength; ++i, ++j)
							saltValue[j] = storedPassword[i];


						// add the salt value to the unsalted password..
						byte[] hashedSalted = CreateSaltedPassword(saltValue, hashedPassword);

						// binary comparison of the salted hash + salt.
						return CompareByteArray(storedPassword, hashedSalted);
					}
				}

				return false;
			}
			/// <summary>
			/// True only when both arrays have the same length and every byte matches; it returns
			/// at the first difference.
			/// </summary>
			private bool CompareByteArray(byte[] array1, byte[] array2) {
				bool rt;
				int j = array1.Length;
				if((j == array2.Length)== false){
					return false;
				}
				int i = 0;
				int l = j;
				if (0<l){
					do{
						rt = array1[i] == array2[i];
						rt = !rt;
						if (rt){
							return false;
						}
						++i;
					}while (i<l);
				}

				return true;
			}

		}

	}

}
