/*
 * Loads and generates the UTF-16 key=value text files that supply interface strings and
 * per-controller-type names. getTextAll and getTypeTextAll build a path from gcLanguagepath and a
 * file name. When the file is missing they write a default one, then parse it with ReadText into
 * ghtText or ghtTypeText. getText and getTypeText then look strings up, returning an empty string
 * on a miss. Default menu text comes from two built-in lists, Chinese or English, picked by the
 * file name. Type text is built from rows of the dssys tables, so dssys must be assigned before a
 * type file is generated.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Globalization;
namespace Meter
{
    /// <summary>
    /// Holds one loaded language at a time. Each call to getTextAll or getTypeTextAll clears and
    /// refills its table, so switching language means setting the file-name field and calling the
    /// loader again. Configuration is plain public fields with no validation; the loaders check
    /// nothing before using them.
    /// </summary>
    public class MenuLanguage
    {

        /// <summary>
        /// Source of controller-type text. saveAlltypeText walks its data_address table, and
        /// readtable opens dtType, dtAdr, dtMeter, dtSensor, dtLamp, dtErrorCode, dtComboData and
        /// dtList through dssys.Tables. The constructor does not set it, so it must be assigned
        /// before getTypeTextAll or any type save runs, or those calls throw
        /// NullReferenceException.
        /// </summary>
        public dsSys dssys;
        /// <summary>
        /// Used only when a save method gets the exact code "BIG5". Every BIG5 path calls its
        /// ReadText before writing, and each value then goes through getUfUString; keep that order
        /// when adding another BIG5 path.
        /// </summary>
        public GBtoBIG5 gbtobig5;
        public String gcurrentpath = "";
        /// <summary>
        /// Folder of the language files, joined to file names with "/" and no check: "lang" plus
        /// "English_sysmenu.ini" gives "lang/English_sysmenu.ini". If the folder is left empty, the
        /// path starts with "/" and points at the root of the current drive, not the working
        /// folder.
        /// </summary>
        public String gcLanguagepath = "";
        /// <summary>
        /// Menu text keyed by the trimmed name left of the first "=" in each line; getTextAll fills
        /// it and getText reads it. It is one flat table, so a key that appears in two sections
        /// keeps the value from the later line.
        /// </summary>
        public Hashtable ghtText;
        /// <summary>
        /// Name of the menu text file. Besides forming the path, its exact, case-sensitive value
        /// picks the default content written when the file is missing. For example,
        /// "chinese_simplified_sysmenu.ini" matches no Chinese branch and gets the English list. If
        /// it is null while the file is missing, the first Equals throws.
        /// </summary>
        public String gcTextFile;
        /// <summary>
        /// 转换菜单类型的hashable
        /// </summary>
         public Hashtable ghtTypeText;
        /// <summary>
        /// 转换菜单类型的文件名
        /// </summary>
        public String gcTypeTextFile;
        /// <summary>
        /// Prefix that getTypeText puts before each requested name, joined with "_". Type-file keys
        /// begin with the controller_type value of the data_address row they were written for, so
        /// the two must match exactly for a lookup to hit.
        /// </summary>
        public string controller_type;
        /// <summary>
        /// When true, each of the three save methods copies an existing target file to a
        /// timestamped name before truncating it. When false, the old file is replaced with no copy
        /// kept.
        /// </summary>
        public bool bBackup = true;
        /// <summary>
        /// Only the two tables and the converter are created here. Paths, file names, dssys and
        /// controller_type start empty or null and must be set by the caller. Because the tables
        /// exist from the start, getText and getTypeText return "" instead of failing when nothing
        /// has been loaded yet.
        /// </summary>
        public MenuLanguage()
        {
            ghtText = new Hashtable();
            ghtTypeText = new Hashtable();
            // The converter is built once and reused; its ReadText is only invoked on the BIG5
            // paths below, never here.
            gbtobig5 = new GBtoBIG5();
        }
        //读懂所有菜单的语言清
        public void getTextAll()
        {
            // Concatenation tolerates a null gcTextFile, but the Equals calls below do not. So a
            // null name only works when a file literally named "<folder>/" already exists, which
            // it cannot; set gcTextFile first.
            String ctextfilename = gcLanguagepath + "/" + gcTextFile;
            // A missing file is generated from the built-in lists and then read back, so ghtText
            // is always filled from disk, never straight from the lists. An existing file is read
            // as is, which lets hand edits survive. Keys added to saveDefaultText appear in an
            // existing file only after saveSysMenuAny rewrites it.
            if (System.IO.File.Exists(ctextfilename) == false)
            {
                // "GB" only means "no conversion" to Streamwriteline; the Chinese values are
                // written unchanged. The backup step in saveDefaultText never fires on this path,
                // because the file has just been found missing.
                if (gcTextFile.Equals("Chinese_Simplified_sysmenu.ini"))
                {
                    saveDefaultText(ctextfilename, "GB");
                    ReadText(ctextfilename, ghtText);
                }
                else if (gcTextFile.Equals("Chinese_Traditional_sysmenu.ini"))
                {
                    // Traditional Chinese runs gbtobig5.ReadText first, then writes the same
                    // Chinese list with every value passed through getUfUString.
                    gbtobig5.ReadText();
                    saveDefaultText(ctextfilename, "BIG5");
                    ReadText(ctextfilename, ghtText);
                }
                else if (gcTextFile.Equals("Japanese_sysmenu.ini"))
                {

                    // Japanese and Korean have no list of their own. They receive the same Chinese
                    // text as the Simplified file, saved under their own file name, and can then
                    // be edited by hand.
                    saveDefaultText(ctextfilename, "GB");
                    ReadText(ctextfilename, ghtText);
                }
                else if (gcTextFile.Equals("Korean_sysmenu.ini"))
                {

                    saveDefaultText(ctextfilename, "GB");
                    ReadText(ctextfilename, ghtText);
                }
                else if (gcTextFile.Equals("English_sysmenu.ini"))
                {
                    // English and every unrecognised name fall back to saveDefaultEnText, so even
                    // a misspelt file name produces a complete, readable file rather than an
                    // exception.
                    saveDefaultEnText(ctextfilename, "English");
                    ReadText(ctextfilename, ghtText);
                }
                else
                {
                    saveDefaultEnText(ctextfilename, "English");
                    ReadText(ctextfilename, ghtText);
                }
            }
            else
            {
                // An existing file is parsed without comparing it to the built-in lists. Keys it
                // lacks simply come back as "" from getText.
                ReadText(ctextfilename, ghtText);
            }
        }
        /// <summary>
        /// Type-text counterpart of getTextAll. If the file is missing it is generated through
        /// saveAlltypeTextAny, then it is read into ghtTypeText. The return value is always true;
        /// failures surface as exceptions from file or DataView access, not as false.
        /// </summary>
        public Boolean getTypeTextAll()
        {
            String ctextfilename = gcLanguagepath + "/" + gcTypeTextFile;
            if (System.IO.File.Exists(ctextfilename) == false)
            {

                // Generation depends on dssys. If data_address has no rows, the file is created
                // empty and ghtTypeText ends up empty, so every getTypeText call returns "".
                saveAlltypeTextAny(ctextfilename);
            }
            // Runs whether the file was just written or already existed, and clears any earlier
            // type text first.
            ReadText(ctextfilename, ghtTypeText);
            return true;
        }
        /// <summary>
        /// Rewrites a menu text file on demand. ctextfilename is where to write; lcSysMenuFile only
        /// chooses the language, so one language's defaults can be saved under any path. Unlike
        /// getTextAll it does not reload ghtText. Because the target may already exist, the
        /// timestamped backup in saveDefaultText can apply here.
        /// </summary>
        public void saveSysMenuAny(string ctextfilename, String lcSysMenuFile)
        {
            if (lcSysMenuFile.Equals("Chinese_Simplified_sysmenu.ini"))
            {
                saveDefaultText(ctextfilename, "GB");
            }
            else if (lcSysMenuFile.Equals("Chinese_Traditional_sysmenu.ini"))
            {
                // Same order as in getTextAll: load the converter, then write with "BIG5".
                gbtobig5.ReadText();
                saveDefaultText(ctextfilename, "BIG5");
            }
            else if (lcSysMenuFile.Equals("Japanese_sysmenu.ini"))
            {
                // Japanese and Korean reuse the Chinese list here too; any name not matched at all
                // ends up with the English list.
                saveDefaultText(ctextfilename, "GB");
            }
            else if (lcSysMenuFile.Equals("Korean_sysmenu.ini"))
            {
                saveDefaultText(ctextfilename, "GB");
            }
            else if (lcSysMenuFile.Equals("English_sysmenu.ini"))
            {
                saveDefaultEnText(ctextfilename, "English");
            }
            else
            {
                saveDefaultEnText(ctextfilename, "English");
            }
        }
        /// <summary>
        /// Type-file counterpart of saveSysMenuAny. The language comes from lcTypeMenuFile and the
        /// output path from ctextfilename, and ghtTypeText is not reloaded. "GB" and "BIG5" both
        /// select the Chinese columns in savetypetext; only "English" selects the English ones.
        /// </summary>
        public void saveTypeTextAny(string ctextfilename, String lcTypeMenuFile)
        {
            if (lcTypeMenuFile.Equals("Chinese_Simplified_typestext.ini"))
            {
                saveAlltypeText(ctextfilename, "GB");
            }
            else if (lcTypeMenuFile.Equals("Chinese_Traditional_typestext.ini"))
            {
                // The converter must be loaded before saveAlltypeText, because readtable converts
                // each value as it writes it.
                gbtobig5.ReadText();
                saveAlltypeText(ctextfilename, "BIG5");
            }
            else if (lcTypeMenuFile.Equals("Japanese_typestext.ini"))
            {
                saveAlltypeText(ctextfilename, "GB");
            }
            else if (lcTypeMenuFile.Equals("Korean_typestext.ini"))
            {
                saveAlltypeText(ctextfilename, "GB");
            }
            else if (lcTypeMenuFile.Equals("English_typestext.ini"))
            {
                saveAlltypeText(ctextfilename, "English");
            }
            else
            {
                saveAlltypeText(ctextfilename, "English");
            }
        }
        /// <summary>
        /// Same mapping as saveTypeTextAny, but the language comes from the gcTypeTextFile field,
        /// the same field getTypeTextAll used to build ctextfilename. If that field is null, the
        /// first Equals throws.
        /// </summary>
        public void saveAlltypeTextAny(string ctextfilename)
        {
            if (gcTypeTextFile.Equals("Chinese_Simplified_typestext.ini"))
            {
                saveAlltypeText(ctextfilename, "GB");
            }
            else if (gcTypeTextFile.Equals("Chinese_Traditional_typestext.ini"))
            {
                gbtobig5.ReadText();
                saveAlltypeText(ctextfilename, "BIG5");
            }
            else if (gcTypeTextFile.Equals("Japanese_typestext.ini"))
            {
                saveAlltypeText(ctextfilename, "GB");
            }
            else if (gcTypeTextFile.Equals("Korean_typestext.ini"))
            {
                saveAlltypeText(ctextfilename, "GB");
            }
            else if (gcTypeTextFile.Equals("English_typestext.ini"))
            {
                saveAlltypeText(ctextfilename, "English");
            }
            else
            {
                saveAlltypeText(ctextfilename, "English");
            }
        }

        /// <summary>
        /// Looks up a menu string by its trimmed key. The default file writes "frmSetCalib_Text "
        /// with a trailing space, but it is found as "frmSetCalib_Text". A missing key and a key
        /// stored with an empty value both give "", so callers cannot tell the two apart. A null
        /// cname throws from Hashtable.Contains.
        /// </summary>
        public String getText(String cname)
        {
            String ctext = "";
            if (ghtText.Contains(cname))
            {
                // Convert.ToString turns a null stored value into "". ReadText only stores
                // strings, so in practice the value is returned unchanged.
                ctext = Convert.ToString(ghtText[cname]);
            }
            return ctext;
        }
        /// <summary>
        /// Prefixes controller_type to the name. With controller_type "A1",
        /// getTypeText("dtMeter_3") looks up "A1_dtMeter_3", the key readtable writes for a dtMeter
        /// row of type A1 whose cMeterId is 3. Notes sit under "dtAdr_Note_" plus the code. Rows
        /// with empty text were never written, so they also return "".
        /// </summary>
        public String getTypeText(String cname)
        {
            String ctext = "";

            // A null controller_type concatenates as empty, so the lookup key then starts with
            // "_". That matches only rows whose controller_type was itself empty or DBNull.
            String lcname = controller_type + "_" + cname;
            if (ghtTypeText.Contains(lcname))
            {
                ctext = Convert.ToString(ghtTypeText[lcname]);

            }

            return ctext;
        }
        //读取文本
        private void ReadText(String cfile, Hashtable htText)
        {

            // Clearing first makes a reload replace the previous language completely; entries from
            // two files are never merged.
            htText.Clear();
            // Opened as UTF-16, the encoding every writer in this class uses. FileMode.Open throws
            // FileNotFoundException if the file is gone. Requesting ReadWrite access means the
            // file must also be writable and not held by an open writer; that is why the save
            // methods close their writers before getTextAll reads back.
            StreamReader datatmpr = new StreamReader(new FileStream(cfile, System.IO.FileMode.Open, FileAccess.ReadWrite), System.Text.Encoding.Unicode);
            datatmpr.BaseStream.Seek(0, SeekOrigin.Begin);
            // The first line is discarded unparsed. Generated files start with a section header or
            // a blank line, so nothing is lost for them. A hand-edited file whose first line is a
            // key=value pair loses that one entry.
            datatmpr.ReadLine();
            // Peek returns -1 at end of stream. An empty file, or one holding a single line,
            // therefore leaves the table empty; the do-while runs only when a second line exists,
            // and each iteration is guaranteed a non-null line.
            if (datatmpr.Peek() > -1)
            {
                do
                {
                    int lini;
                    String cline = datatmpr.ReadLine();
                    // Only the first "=" splits the line, so values may themselves contain "=".
                    // Lines without one, such as section headers and blank lines, are skipped,
                    // which is why sections cost nothing at lookup time.
                    lini = cline.IndexOf("=");
                    if (lini > -1)
                    {

                        // Both sides are trimmed, removing spaces and tabs. "frmSetCalib_Text
                        // =Sensor Parameter Settings" becomes key "frmSetCalib_Text" and value
                        // "Sensor Parameter Settings". "TEXT_btnAdr2_Text\t=..." loses its tab,
                        // and a key written as "=x" becomes the empty-string key.
                        String ckey = cline.Substring(0, lini).Trim();
                        String cvalue = cline.Substring(lini + 1).Trim();
                        // Indexer assignment rather than Add, so a duplicate key overwrites
                        // silently instead of throwing. The last occurrence in the file wins.
                        htText[ckey] = cvalue;
                    }
                } while (datatmpr.Peek() > -1);


            }

            datatmpr.Close();
        }
        //保存默认语言文件
        public void saveDefaultText(String cfile, String cCode)
        {
            // The backup runs before FileMode.Create truncates the file. The yyyyMMddHHmmss stamp
            // is inserted just before the first ".ini" in the whole path, so "English_sysmenu.ini"
            // becomes "English_sysmenu" plus 14 digits plus ".ini". A folder whose name contains
            // ".ini" gets the stamp instead. A path without ".ini", or starting with it, is not
            // backed up.
            if (bBackup)
            {
                if (System.IO.File.Exists(cfile))
                {
                    int lini;
                    String ldate;
                    // InvariantInfo fixes the digits and the Gregorian calendar regardless of the
                    // user's culture, so backup names sort by time.
                    ldate = DateTime.Now.ToString("yyyyMMddHHmmss", DateTimeFormatInfo.InvariantInfo);
                    lini = cfile.IndexOf(".ini");
                    if (lini > 0)
                    {
                        // File.Copy without the overwrite flag throws IOException if that name
                        // already exists, so two saves of the same file within one second fail on
                        // the second copy, before anything is written.
                        System.IO.File.Copy(cfile, cfile.Insert(lini, ldate));
                    }
                }
            }
            // FileMode.Create makes a new file or empties an existing one. Encoding.Unicode writes
            // UTF-16 with a byte order mark, the format ReadText opens.
            StreamWriter sw = new StreamWriter(new FileStream(cfile, System.IO.FileMode.Create, FileAccess.ReadWrite), Encoding.Unicode);

            // Section headers are only for people editing the file. ReadText ignores them and
            // keeps every key in one table, so a key must be unique across all sections. Each
            // entry goes through Streamwriteline, which converts the value only when cCode is
            // "BIG5".
            sw.WriteLine("[Button]");
            Streamwriteline(sw, "TEXT_btnAdj_Text", "参数修正", cCode);/*    参数校正*/
            Streamwriteline(sw, "TEXT_btnAdjAdr_Text", "传感器数据", cCode);/*   传感器地址表*/
            Streamwriteline(sw, "TEXT_btnAdr_Text", "地址设置", cCode);/*      地址表*/
            Streamwriteline(sw, "TEXT_btnAdr1_Text", "参数分类表", cCode);
            // The tab after the key name is written to the file but removed by Trim on reading, so
            // the key is looked up as "TEXT_btnAdr2_Text".
            Streamwriteline(sw, "TEXT_btnAdr2_Text\t", "参数项目表", cCode);/*  参数项目表*/
            Streamwriteline(sw, "TEXT_btnAdrCos_Text", "关   闭", cCode);/*     关闭*/
            Streamwriteline(sw, "TEXT_btnAlarmAdr_Text", "报警限制值地址表", cCode);/*    报警值地址表*/
            Streamwriteline(sw, "TEXT_btnAlcodeAdr_Text", "报警代码表", cCode);
            Streamwriteline(sw, "TEXT_btnBitAdr_Text", "控制器资料", cCode);
            Streamwriteline(sw, "TEXT_btnCreateTypeText", "生成参数文本", cCode);
            Streamwriteline(sw, "TEXT_btnExpansion_Text", "动态参数设置", cCode);
            Streamwriteline(sw, "TEXT_btnHelp_Text", "帮助", cCode);/*          帮助*/
            Streamwriteline(sw, "TEXT_btnIoData_Text", "系统数据维护", cCode);/*    数据导入导出*/
            Streamwriteline(sw, "TEXT_btnLoad_Text", "调用", cCode);/*          调用*/
            Streamwriteline(sw, "TEXT_btnLampAdr_Text", "指示灯设置", cCode);/*    指示灯地址表*/
            Streamwriteline(sw, "TEXT_btnPowerAdr_Text", "供电参量地址表", cCode);/*   供电数据地址表*/
            Streamwriteline(sw, "TEXT_btnPrn_Text", "打印", cCode);/*          打印*/
            Streamwriteline(sw, "TEXT_btnRead_Text", "读参数", cCode);/*          读出*/
            Streamwriteline(sw, "TEXT_btnSave_Text", "保存", cCode);/*         保存*/
            Streamwriteline(sw, "TEXT_btnSetList_Text", "代码列表项目", cCode);/*    代码列表项目*/
            Streamwriteline(sw, "TEXT_btnSet_Text", "参数设置", cCode);/*       参数设置*/
            Streamwriteline(sw, "TEXT_btnSetAdr_Text", "仪表板设置", cCode);
            Streamwriteline(sw, "TEXT_btnStausAdr_Text", "远程按键命令代码", cCode);
            Streamwriteline(sw, "TEXT_btnSetList1_Text", "代码列表数据", cCode);/*    代码列表数据*/
            Streamwriteline(sw, "TEXT_btnWri_Text", "写参数", cCode);/*        写入*/
            Streamwriteline(sw, "TEXT_button1_Text", "读报警", cCode);/*        读报警记录*/
            Streamwriteline(sw, "TEXT_button2_Text", "读记录", cCode);/*        读运行记录*/
            Streamwriteline(sw, "TEXT_button3_Text", "报警记录", cCode);/*     报警记录*/
            Streamwriteline(sw, "TEXT_button4_Text", "运行记录", cCode);/*     运行记录*/
            Streamwriteline(sw, "TEXT_PAUSE", "暂停", cCode);/*   播放暂停*/
            Streamwriteline(sw, "TEXT_PLAY", "播放", cCode);/*   播放*/
            Streamwriteline(sw, "TEXT_tbbBottom_ToolTipText", "最后记录", cCode);/*    到最后一条记录*/
            Streamwriteline(sw, "TEXT_rbnCom_Text", "串行口", cCode);
            Streamwriteline(sw, "TEXT_tbbOpen_ToolTipText", "调入已记录资料", cCode);/*    调入已记录资料*/
            Streamwriteline(sw, "TEXT_tbbPlay_ToolTipText", "回放", cCode);/*    回放*/
            Streamwriteline(sw, "TEXT_tbbReturn_ToolTipText", "关闭回放", cCode);/*    关闭回放*/
            Streamwriteline(sw, "TEXT_tbbStop_ToolTipText", "停止", cCode);/*    停止*/
            Streamwriteline(sw, "TEXT_tbbSetup_ToolTipText", "设置", cCode);/*    设置*/
            Streamwriteline(sw, "TEXT_tbbTop_ToolTipText", "开始位置", cCode);/*    开始位置*/


            sw.WriteLine("[label]");
            Streamwriteline(sw, "TEXT_label10_Text", "仪表1-3 :", cCode);/*仪表1-3*/
            Streamwriteline(sw, "TEXT_label27_Text", "监控间隔:", cCode);/*监控间隔*/
            Streamwriteline(sw, "TEXT_label28_Text", "秒", cCode);
            Streamwriteline(sw, "TEXT_label29_Text", "通讯端口:", cCode);/*通讯端口*/
            Streamwriteline(sw, "TEXT_label30_Text", "电话号码:", cCode);/*电话号码*/
            Streamwriteline(sw, "TEXT_label30_1_Text", "IP地址:", cCode);/*IP地址*/
            Streamwriteline(sw, "TEXT_label31_Text", "控制器型号:", cCode);/*控制器型号*/
            Streamwriteline(sw, "TEXT_label32_Text", "控制器ID:", cCode);/*控制器i*/
            Streamwriteline(sw, "TEXT_label33_Text", "通讯状态:", cCode);/*通讯状i*/
            Streamwriteline(sw, "TEXT_label34_Text", "通讯协议:", cCode);/*通讯协议i*/
            Streamwriteline(sw, "TEXT_label70_Text", "仪表4-6 :", cCode);/*仪表4-6*/
            Streamwriteline(sw, "TEXT_label71_Text", "仪表1:", cCode);/*仪表1#*/
            Streamwriteline(sw, "TEXT_label83_Text", "仪表6:", cCode);/*仪表6#*/
            Streamwriteline(sw, "TEXT_label86_Text", "仪表5:", cCode);/*仪表5#*/
            Streamwriteline(sw, "TEXT_label92_Text", "仪表2:", cCode);/*仪表2#*/
            Streamwriteline(sw, "TEXT_label95_Text", "仪表3:", cCode);/*仪表3#*/
            Streamwriteline(sw, "TEXT_label98_Text", "量程:", cCode);/*量程*/
            Streamwriteline(sw, "TEXT_label99_Text", "仪表4:", cCode);/*仪表4#*/
            Streamwriteline(sw, "TEXT_lblSn_Text", "编号:", cCode);/*编号*/
            // Values are stored as fixed text; the number in this label is written as part of the
            // string, not filled in by this class.
            Streamwriteline(sw, "TEXT_lblNo_Text", "编号: 12345", cCode);/*编号*/
            Streamwriteline(sw, "TEXT_lblYbl2_Text", "低电压故障值:", cCode);/*低电压故障值*/
            Streamwriteline(sw, "TEXT_lblYbpl2_Text", "低电压预警值:", cCode);/*低电压预警值*/
            Streamwriteline(sw, "TEXT_lblYbph2_Text", "高电流预警值:", cCode);/*高电流预警值*/
            Streamwriteline(sw, "TEXT_lblYbh2_Text", "高电流故障值:", cCode);/*高电流故障值*/
            Streamwriteline(sw, "TEXT_lblYbl1_Text", "低电压故障值:", cCode);/*低电压故障值*/
            Streamwriteline(sw, "TEXT_lblYbpl1_Text", "低电压预警值:", cCode);/*低电压预警值*/
            Streamwriteline(sw, "TEXT_lblYbph1_Text", "高电压预警值:", cCode);/*高电压预警值*/
            Streamwriteline(sw, "TEXT_lblYbh1_Text", "高电压故障值:", cCode);/*高电压故障值*/
            Streamwriteline(sw, "TEXT_chkRec_Text", "记录", cCode);/*记录*/
            Streamwriteline(sw, "TEXT_txtCode1_Text", "没有故障", cCode);/*没有故障*/
            Streamwriteline(sw, "TEXT_txtPcode1_Text", "没有预警", cCode);/*没有预警*/
            Streamwriteline(sw, "TEXT_txtReceData_Text", "通信正常", cCode);/*通信正常*/
            Streamwriteline(sw, "TEXT_txtStaus_Text", "通信正常", cCode);/*通信正常*/
            sw.WriteLine("[ToolTip]");
            Streamwriteline(sw, "TEXT_SetToolTip_btnPrn", "打印监控记录", cCode);
            Streamwriteline(sw, "TEXT_SetToolTip_btnWri", "把报警设置值写入控制器", cCode);
            Streamwriteline(sw, "TEXT_SetToolTip_btnLine", "连接", cCode);
            Streamwriteline(sw, "TEXT_SetToolTip_btnLine1", "打开连接", cCode);
            Streamwriteline(sw, "TEXT_SetToolTip_btnLine2", "断开连接", cCode);
            Streamwriteline(sw, "TEXT_SetToolTip_btnAlright", "关闭退出", cCode);
            Streamwriteline(sw, "TEXT_SetToolTip_btnAlleft", "其它状态切换", cCode);
            Streamwriteline(sw, "TEXT_SetToolTip_btnSave", "保存参数和修正值、报警值", cCode);
            Streamwriteline(sw, "TEXT_SetToolTip_btnLoad", "调用已保存的参数和修正值、报警值", cCode);
            Streamwriteline(sw, "TEXT_SetToolTip_btnSetCom", "端口配置", cCode);
            Streamwriteline(sw, "TEXT_SetToolTip_btnSetModem", "MODEM配置", cCode);
            Streamwriteline(sw, "TEXT_SetToolTip_btnRead", "从控制器读取报警设置值", cCode);
            Streamwriteline(sw, "TEXT_SetToolTip_button1", "端口配置", cCode);
            Streamwriteline(sw, "TEXT_SetToolTip_btnAlup", "打开按键面板", cCode);
            Streamwriteline(sw, "TEXT_SetToolTip_btnAlup1", "关闭按键面板", cCode);
            Streamwriteline(sw, "TEXT_SetToolTip_btnAbout", "关于...", cCode);
            Streamwriteline(sw, "TEXT_SetToolTip_btnPlay", "记录回放", cCode);
            Streamwriteline(sw, "TEXT_SetToolTip_Form1_button1", "从控制器读取报警记录", cCode);
            Streamwriteline(sw, "TEXT_SetToolTip_Form1_button2", "从控制器读取运行记录", cCode);

            sw.WriteLine("[StausText]");
            Streamwriteline(sw, "TEXT_ErrorOpenCom", "通讯端口未打开，请检查连线，重试一次", cCode);/*错误信息*/
            Streamwriteline(sw, "TEXT_NOW", "当前时间：", cCode);/*当前时间*/
            Streamwriteline(sw, "TEXT_RecordTime", "记录时间: ", cCode);/*记录时间*/
            /************************状态条消息************/
            Streamwriteline(sw, "txtStausText1", "正在连接......", cCode);/*正在连接...*/
            Streamwriteline(sw, "txtStausText2", "已断开通讯连接！", cCode);/*已断开通讯连接！*/
            Streamwriteline(sw, "txtStausText3", "正在拨号......", cCode);/*正在拨号...*/
            Streamwriteline(sw, "txtStausText4", "端口不存在或不能使用！", cCode);/*端口不存在或不能使用！*/
            Streamwriteline(sw, "txtStausText5", "请选择地址表中正确的控制器！！！", cCode);/*请选择地址表中正确的控制器！！！*/
            Streamwriteline(sw, "txtStausText6", "已更改端口设置", cCode);/*已更改端口设置*/
            Streamwriteline(sw, "txtStausText7", "已更改Modem设置", cCode);/*已更改Modem设置*/
            Streamwriteline(sw, "txtStausText8", "已修改传输途径", cCode);/*已修改传输途径*/
            Streamwriteline(sw, "txtStausText9", "已修改电话号码", cCode);/*已修改电话号码*/
            Streamwriteline(sw, "txtStausText10", "已改通讯端口", cCode);/*已改通讯端口*/
            Streamwriteline(sw, "txtStausText11", "已修改监控时间间隔", cCode);/*已修改监控时间间隔*/
            Streamwriteline(sw, "txtStausText12", "已改变控制器型号", cCode);/*已改变控制器型号*/
            Streamwriteline(sw, "txtStausText13", "已修改控制器识别ID", cCode);/*已修改控制器识别ID*/
            Streamwriteline(sw, "txtStausText14", "进入参数设置", cCode);/*进入参数设置*/
            Streamwriteline(sw, "txtStausText15", "还没连接，无法读取参数设置", cCode);/*还没连接，无法读取参数设置*/
            Streamwriteline(sw, "txtStausText16", "进入参数校正", cCode);/*进入参数校正*/
            Streamwriteline(sw, "txtStausText17", "已修改控制器地址", cCode);/*已修改控制器地址*/
            Streamwriteline(sw, "txtStausText18", "密码不正确，无法修改控制器地址。", cCode);/*密码不正确，无法修改控制器地址。*/
            Streamwriteline(sw, "txtStausText19", "读入控制器设置值", cCode);/*读入控制器设置值*/
            Streamwriteline(sw, "txtStausText20", "读写控制器设置值", cCode);/*读写控制器设置值*/
            Streamwriteline(sw, "txtStausText21", "密码不正确", cCode);/*密码不正确*/
            Streamwriteline(sw, "txtStausText22", "打印监控记录", cCode);/*打印监控记录*/
            Streamwriteline(sw, "txtStausText23", "未连接！无法打印记录", cCode);/*未连接！无法打印记录*/
            Streamwriteline(sw, "txtStausText24", "关闭参数校正", cCode);/*关闭参数校正*/
            Streamwriteline(sw, "txtStausText25", "读校正参数", cCode);/*读校正参数*/
            Streamwriteline(sw, "txtStausText26", "未连接！无法读校正参数。", cCode);/*未连接！无法读校正参数。*/
            Streamwriteline(sw, "txtStausText27", "已读控制器设置。", cCode);/*已读控制器设置。*/
            Streamwriteline(sw, "txtStausText28", "已修改控制器设置。", cCode);/*已修改控制器设置。*/
            Streamwriteline(sw, "txtStausText29", "未连接！", cCode);/*未连接！*/
            Streamwriteline(sw, "txtStausText30", "已关闭设置面板", cCode);/*已关闭设置面板*/
            Streamwriteline(sw, "txtStausText31", "已关闭地址面板", cCode);/*已关闭地址面板*/
            Streamwriteline(sw, "txtStausText32", "检测到载波信号", cCode);/*检测到载波信号*/
            Streamwriteline(sw, "txtStausText33", "Modem 无法和控制器连接!", cCode);/*Modem 无法和控制器连接!*/
            Streamwriteline(sw, "txtStausText34", "通信状态：通信出错!", cCode);/*通信状态：通信出错!*/
            Streamwriteline(sw, "txtStausText35", "通信状态：连接成功!", cCode);/*通信状态：连接成功!*/
            Streamwriteline(sw, "txtStausText36", "通信状态：接收校验码错!", cCode);/*通信状态：接收校验码错!*/
            Streamwriteline(sw, "txtStausText37", "发送第", cCode);/*发送第*/
            Streamwriteline(sw, "txtStausText38", "组数据失败!", cCode);/*组数据失败!*/
            Streamwriteline(sw, "txtStausText39", "监控记录第", cCode);/*监控记录第*/
            Streamwriteline(sw, "txtStausText40", "条数据乱！", cCode);/*条数据乱！*/
            Streamwriteline(sw, "txtStausText41", "第 ", cCode);/*第 */
            Streamwriteline(sw, "txtStausText42", "条记录数据", cCode);/*条记录数据*/
            Streamwriteline(sw, "txtStausText43", "找不到第", cCode);/*找不到第*/
            Streamwriteline(sw, "txtStausText44", "条监控记录数据！", cCode);/*条监控记录数据！*/
            Streamwriteline(sw, "txtStausText45", "监控记录回放", cCode);/*监控记录回放*/
            Streamwriteline(sw, "txtStausText46", "显示报警预设值", cCode);/*显示报警预设值*/
            Streamwriteline(sw, "txtStausText47", "打开记录文件", cCode);/*打开记录文件*/
            Streamwriteline(sw, "txtStausText48", "更改控制器密码", cCode);/*更改控制器密码*/
            Streamwriteline(sw, "txtStausText49", "发现终端连接!", cCode);/*发现终端连接!*/
            Streamwriteline(sw, "txtStausText50", "控制器多次没返回数据!", cCode);/*控制器多次没返回数据!*/
            Streamwriteline(sw, "txtStausText51", "已修改设置", cCode);/*已修改设置*/
            Streamwriteline(sw, "txtStausText52", "密码更改成功", cCode);/*密码更改成功*/
            Streamwriteline(sw, "txtStausText53", "更改密码失败", cCode);/*更改密码失败*/
            Streamwriteline(sw, "txtStausText54", "重复密码错误,请重输", cCode);/*重复密码错误,请重输*/

            sw.WriteLine("[frmReadRecDailog]");
            Streamwriteline(sw, "frmReadRecDailog_radioButton1_Text", "全部记录", cCode);/*全部记录*/
            Streamwriteline(sw, "frmReadRecDailog_radioButton1_toolTip", "读全部记录", cCode);/*选择后，读取全部记录*/
            Streamwriteline(sw, "frmReadRecDailog_radioButton2_toolTip", "将读取记录数量", cCode);/*输入需要读取记录的条数*/
            Streamwriteline(sw, "frmReadRecDailog_radioButton3_toolTip", "最早记录时间", cCode);/*输入需要读取记录的最早日期，格式：YYMMDD*/
            Streamwriteline(sw, "frmReadRecDailog_button1_toolTip", "从控制器读取数据记录", cCode);/*是  读数据*/
            Streamwriteline(sw, "frmReadRecDailog_button2_toolTip", "取消读数据，返回主界面。", cCode);/*否   取消读数据，返回主界面*/
            sw.WriteLine("[frmSetCalib]");
            // Several keys in the frmSetCalib, frmSetParam, frmPwd, frmAlmRecList, frmAlmRecList1
            // and frmRunRecList groups carry a trailing space, and some values a leading one. Both
            // are stripped on reading, so lookups use the bare names.
            Streamwriteline(sw, "frmSetCalib_Text ", " 传感器参数修正", cCode);/*传感器参数修正*/
            Streamwriteline(sw, "frmSetCalib_btnRead_Text ", " 读出参数(&R)", cCode);/*读出参数(&R)*/
            Streamwriteline(sw, "frmSetCalib_btnSetup_Text ", " 设置全部参数(&A)", cCode);/*设置全部参数(&A)*/
            Streamwriteline(sw, "frmSetCalib_btnPreset_Text ", " 恢复默认值(&P)", cCode);/* 恢复默认值(&P)*/
            Streamwriteline(sw, "frmSetCalib_btnClose_Text ", " 关闭(&C)", cCode);
            Streamwriteline(sw, "frmSetCalib_btnSave_Text ", " 保存(&S)", cCode);/*保存(&S)*/
            Streamwriteline(sw, "frmSetCalib_btnLoad_Text ", " 导入(&L)", cCode);/*导入(&L)*/
            Streamwriteline(sw, "frmSetCalib_btnPsw_Text ", " 参数设置授权(&W)", cCode);/*参数设置授权(&W)*/
            sw.WriteLine("[frmSetParam]");
            Streamwriteline(sw, "frmSetParam_Text ", "参数设置", cCode);
            Streamwriteline(sw, "frmSetParam_btnRead_Text ", "读出参数(&R)", cCode);/*读出参数(&R)*/
            Streamwriteline(sw, "frmSetParam_btnSetup_Text ", "设置全部(&S)", cCode);/*设置全部(&S)*/
            Streamwriteline(sw, "frmSetParam_btnPreset_Text ", "恢复默认值(&P)", cCode);/*恢复默认值(&P)*/
            Streamwriteline(sw, "frmSetParam_btnClose_Text ", "关闭(&C)", cCode);/*关闭(&C)*/
            Streamwriteline(sw, "frmSetParam_btnSave_Text ", "保存(&S)", cCode);/*保存(&S)*/
            Streamwriteline(sw, "frmSetParam_btnLoad_Text ", "导入(&L)", cCode);/*导入(&L)*/
            Streamwriteline(sw, "frmSetParam_button1_Text ", "校准授权(&J)", cCode);/*校准授权(&J)*/
            Streamwriteline(sw, "frmSetParam_btnPsw_Text ", "设置授权(&W)", cCode);/*设置授权(&W)*/
            sw.WriteLine("[frmPwd]");
            Streamwriteline(sw, "frmPwd_Text", "参数设置授权", cCode);
            Streamwriteline(sw, "frmPwd_btnOk_Text ", "确定(&Y)", cCode);/*确定(&Y)*/
            Streamwriteline(sw, "frmPwd_btnCancel_Text ", "取消(&N)", cCode);/*取消(&N)*/
            Streamwriteline(sw, "frmPwd_label1_Text ", "请输入授权密码：", cCode);/*请输入授权密码*/
            Streamwriteline(sw, "frmPwd_lbl1_Text ", "请输入新密码：", cCode);/*请输入新密码*/
            Streamwriteline(sw, "frmPwd_lbl2_Text ", "重输入新密码：", cCode);/*重输入新密码*/
            Streamwriteline(sw, "frmPwd_btnCpws_Text ", "更改密码", cCode);/*更改密码*/
            sw.WriteLine("[frmModem]");
            Streamwriteline(sw, "frmModem_label1_Text", "前缀", cCode);/*前缀*/
            Streamwriteline(sw, "frmModem_label2_Text", "后缀", cCode);/*后缀*/
            Streamwriteline(sw, "frmModem_label3_Text", "拨号：", cCode);/*拨号*/
            Streamwriteline(sw, "frmModem_label4_Text", "挂断：", cCode);/*挂断*/
            Streamwriteline(sw, "frmModem_label5_Text", "发起命令：", cCode);/*发起命令*/
            Streamwriteline(sw, "frmModem_button1_Text", "预设值(&S)", cCode);/*预设值*/
            Streamwriteline(sw, "frmModem_Text", "modem 设置", cCode);
            sw.WriteLine("[frmSetupCom]");
            Streamwriteline(sw, "frmSetupCom_label2_Text", "控制器型号:", cCode);
            Streamwriteline(sw, "frmSetupCom_label3_Text", "秒", cCode);/*秒*/
            Streamwriteline(sw, "frmSetupCom_label4_Text", "监控时间间隔:", cCode);/*监控时间间隔*/
            Streamwriteline(sw, "frmSetupCom_label5_Text", "电话号码:", cCode);/*电话号码*/
            Streamwriteline(sw, "frmSetupCom_label6_Text", "说    明:", cCode);/*说    明*/
            Streamwriteline(sw, "frmSetupCom_label8_Text", "应答时间:", cCode);/*应答时间*/
            Streamwriteline(sw, "frmSetupCom_label10_Text", "报警监控间隔:", cCode);/*报警监控间隔*/
            Streamwriteline(sw, "frmSetupCom_chkMoniAlarm_Text", "启动监控", cCode);/*启动监控*/
            Streamwriteline(sw, "frmSetupCom_groupBox1_Text", "控制器", cCode);/*控制器*/
            Streamwriteline(sw, "frmSetupCom_groupBox3_Text", "监控定时", cCode);/*监控定时*/
            Streamwriteline(sw, "frmSetupCom_groupBox4_Text", "监控", cCode);/*监控*/
            Streamwriteline(sw, "frmSetupCom_groupBox5_Text", "通信", cCode);/*通讯*/
            Streamwriteline(sw, "frmSetupCom_gbxMoniAlarm_Text", "报警监控", cCode);/*报警监控*/
            Streamwriteline(sw, "frmSetupCom_gbxBaudRate_Text", "波特率", cCode);/*波特率*/
            Streamwriteline(sw, "frmSetupCom_gbxDataBits_Text", "数据位", cCode);/*数据位*/
            Streamwriteline(sw, "frmSetupCom_gbxStopBit_Text", "停止位", cCode);/*停止位*/
            Streamwriteline(sw, "frmSetupCom_gbxParity_Text", "校验", cCode);/*校验*/
            Streamwriteline(sw, "frmSetupCom_gbxComPort_Text", "端口", cCode);/*端口*/
            Streamwriteline(sw, "frmSetupCom_gbxFlowControl_Text", "数据流", cCode);/*数据流*/
            Streamwriteline(sw, "frmSetupCom_gbxLineType_Text", "连接类型", cCode);/*连接类型*/
            Streamwriteline(sw, "frmSetupCom_gbxPhone_Text", "电话号码", cCode);/*电话号码*/
            Streamwriteline(sw, "frmSetupCom_rbnCom_Text", "串行端口", cCode);/*串行端口*/
            Streamwriteline(sw, "frmSetupCom_Text", "通信设置", cCode);
            sw.WriteLine("[itemname]");
            Streamwriteline(sw, "itemname_label1_Text", "序号", cCode);/*序号*/
            Streamwriteline(sw, "itemname_label2_Text", "项目", cCode);/*项目*/
            Streamwriteline(sw, "itemname_label3_Text", "预设值", cCode);/*预设值*/
            Streamwriteline(sw, "itemname_label4_Text", "数值范围", cCode);/*数值范围*/
            Streamwriteline(sw, "itemname_label5_Text", "单位", cCode);/*单位*/
            Streamwriteline(sw, "itemname_label6_Text", "说明", cCode);/*说明*/
            Streamwriteline(sw, "itemname_label7_Text", "参数值", cCode);/*参数值*/
            Streamwriteline(sw, "itemname_label8_Text", "地址", cCode);/*地址*/
            sw.WriteLine("[frmAlmRecList]");
            Streamwriteline(sw, "frmAlmRecList_Text", "报警记录", cCode);/*报警记录*/
            Streamwriteline(sw, "frmAlmRecList_dataGrid1_CaptionText", "报警记录列表", cCode);/*报警记录列表*/
            Streamwriteline(sw, "frmAlmRecList_dataGrid2_CaptionText", "报警统计", cCode);/*报警统计*/
            Streamwriteline(sw, "frmAlmRecList_button1_Text", "导出", cCode);/*导出*/
            Streamwriteline(sw, "frmAlmRecList_button5_Text", "打开记录文件", cCode);/*打开记录文件*/
            Streamwriteline(sw, "frmAlmRecList_button6_Text", "查  询", cCode);/*查  询*/
            Streamwriteline(sw, "frmAlmRecList_button7_Text", "关闭", cCode);/*关闭*/
            Streamwriteline(sw, "frmAlmRecList_button8_Text", "统  计", cCode);/*统  计*/
            Streamwriteline(sw, "frmAlmRecList_button9_Text", "打开该时间段文件", cCode);/*打开该时间段文件*/
            Streamwriteline(sw, "frmAlmRecList_button10_Text", "导入", cCode);/*导入*/
            Streamwriteline(sw, "frmAlmRecList_groupBox1_Text", "日期：", cCode);/*日期：*/
            Streamwriteline(sw, "frmAlmRecList_groupBox2_Text", "预警：", cCode);/*预警：*/
            Streamwriteline(sw, "frmAlmRecList_groupBox3_Text", "故障：", cCode);/*故障：*/
            Streamwriteline(sw, "frmAlmRecList_groupBox4_Text", "统计:", cCode);/*统计:*/
            Streamwriteline(sw, "frmAlmRecList_dataGridTextBoxColumn1_HeaderText ", "编号", cCode);/*编号*/
            Streamwriteline(sw, "frmAlmRecList_dataGridTextBoxColumn2_HeaderText ", "报警时间", cCode);/*报警时间*/
            Streamwriteline(sw, "frmAlmRecList_dataGridTextBoxColumn3_HeaderText ", "预警代码", cCode);/*预警代码*/
            Streamwriteline(sw, "frmAlmRecList_dataGridTextBoxColumn4_HeaderText ", "预警详细", cCode);/*预警详细:*/
            Streamwriteline(sw, "frmAlmRecList_dataGridTextBoxColumn5_HeaderText ", "故障代码", cCode);/*故障代码*/
            Streamwriteline(sw, "frmAlmRecList_dataGridTextBoxColumn6_HeaderText ", "故障详细", cCode);/*故障详细:*/
            Streamwriteline(sw, "frmAlmRecList_comboBox3_Items_0 ", "年", cCode);/*年*/
            Streamwriteline(sw, "frmAlmRecList_comboBox3_Items_1 ", "月", cCode);/*月*/
            Streamwriteline(sw, "frmAlmRecList_comboBox3_Items_2 ", "日", cCode);/*日*/
            Streamwriteline(sw, "frmAlmRecList_comboBox3_Items_3 ", "事件", cCode);/*事件*/
            Streamwriteline(sw, "frmAlmRecList_Column1_HeaderText", "统计", cCode);/*统计*/
            Streamwriteline(sw, "frmAlmRecList_Column5_HeaderText", "统计1", cCode);/*统计1*/
            Streamwriteline(sw, "frmAlmRecList_Column3_HeaderText", "预警数", cCode);
            Streamwriteline(sw, "frmAlmRecList_Column4_HeaderText ", "故障数", cCode);/*故障数*/
            Streamwriteline(sw, "frmAlmRecList_Column2_HeaderText ", "总数", cCode);/*总数*/
            Streamwriteline(sw, "frmAlmRecList_total", "总计", cCode);/*总计*/
            Streamwriteline(sw, "frmAlmRecList_saveAlarmfile", "xml格式文件", cCode);/*xml格式文件*/

            sw.WriteLine("[frmAlmRecList1]");
            Streamwriteline(sw, "frmAlmRecList1_dataGridTextBoxColumn2_HeaderText ", "采集时间", cCode);/*采集时间*/
            Streamwriteline(sw, "frmAlmRecList1_dataGridTextBoxColumn7_HeaderText ", "运行时间", cCode);/*运行时间*/
            sw.WriteLine("[frmRunRecList]");
            Streamwriteline(sw, "frmRunRecList_Text", "运行状态记录", cCode);/*运行状态记录*/
            Streamwriteline(sw, "frmRunRecList_dataGrid1_CaptionText", "状态记录列表", cCode);/*状态记录列表*/
            Streamwriteline(sw, "frmRunRecList_dataGrid2_CaptionText", "运行统计", cCode);/*运行统计*/
            Streamwriteline(sw, "frmRunRecList_dataGridTextBoxColumn1_HeaderText", "记录时间", cCode);/*记录时间*/
            Streamwriteline(sw, "frmRunRecList_groupBox12_Text", "时间：", cCode);/*时间：*/
            Streamwriteline(sw, "frmRunRecList_comboBox3_Items_3 ", "时", cCode);/*时*/

            sw.WriteLine("[OTHER]");
            Streamwriteline(sw, "TEXT_Write", "写", cCode);/*写*/
            Streamwriteline(sw, "TEXT_Delete", "删除", cCode);/*删除*/
            Streamwriteline(sw, "TEXT_Clear_YN", "是否清除数据？", cCode);/*是否清除数据*/
            Streamwriteline(sw, "TEXT_Parameter", "参数", cCode);/*参数*/
            Streamwriteline(sw, "TEXT_PreAlarmCode", "故障预警代码", cCode);/*故障预警代码*/
            Streamwriteline(sw, "TEXT_ErrorCode", "故障代码", cCode);/*故障代码*/
            Streamwriteline(sw, "TEXT_FileBakup", "文件已存在，覆盖前是否备份原文件？", cCode);/*文件已存在，覆盖前是否备份原文件？*/
            Streamwriteline(sw, "TEXT_Average", "平均值", cCode);
            Streamwriteline(sw, "TEXT_Max", "最大值", cCode);/*最大值*/
            Streamwriteline(sw, "TEXT_Min", "最小值", cCode);/*最小值*/
            // The order of sections and keys does not affect lookup; a new key can be added in any
            // section as long as its name is not already used.
            Streamwriteline(sw, "MESSAGE_001", "文件已生成", cCode);

            // The writer must be closed before returning, because getTextAll reads the file back
            // immediately. The ReadWrite open in ReadText would fail with a sharing violation
            // while this writer still held the file.
            sw.Flush();
            sw.Close();
        }
        //保存默认语言文件
        public void saveDefaultEnText(String cfile, String cCode)
        {
            // Same backup rule as saveDefaultText, including the one-copy-per-second limit imposed
            // by File.Copy.
            if (bBackup)
            {
                if (System.IO.File.Exists(cfile))
                {
                    int lini;
                    String ldate;
                    ldate = DateTime.Now.ToString("yyyyMMddHHmmss", DateTimeFormatInfo.InvariantInfo);
                    lini = cfile.IndexOf(".ini");
                    if (lini > 0)
                    {
                        System.IO.File.Copy(cfile, cfile.Insert(lini, ldate));
                    }
                }
            }
            // Callers pass "English", which Streamwriteline treats like any code other than
            // "BIG5", so the values are written unchanged.
            StreamWriter sw = new StreamWriter(new FileStream(cfile, System.IO.FileMode.Create, FileAccess.ReadWrite), Encoding.Unicode);

            // getText uses the same key names whichever list wrote the file. A key written by only
            // one of saveDefaultText and saveDefaultEnText returns "" in the other language. The
            // Chinese comments after many lines give the matching Chinese default.
            sw.WriteLine("[Button]");
            Streamwriteline(sw, "TEXT_btnAdj_Text", "Adjust", cCode);/*    参数校正*/
            Streamwriteline(sw, "TEXT_btnAdjAdr_Text", "Sensor", cCode);
            Streamwriteline(sw, "TEXT_btnAdr_Text", "Address", cCode);
            Streamwriteline(sw, "TEXT_btnAdr2_Text", "Parameter list", cCode);
            Streamwriteline(sw, "TEXT_btnAdrCos_Text", "Close", cCode);
            Streamwriteline(sw, "TEXT_btnAlarmAdr_Text", "Address of Alarm Value", cCode);
            Streamwriteline(sw, "TEXT_btnAlcodeAdr_Text", "Alarm Code Table", cCode);
            Streamwriteline(sw, "TEXT_btnBitAdr_Text", "Controller", cCode);
            Streamwriteline(sw, "TEXT_btnExpansion_Text", "Setp Dynamic Unit", cCode);
            Streamwriteline(sw, "TEXT_btnHelp_Text", "Help", cCode);
            Streamwriteline(sw, "TEXT_btnIoData_Text", "Import And Export", cCode);
            Streamwriteline(sw, "TEXT_btnLoad_Text", "Load", cCode);
            Streamwriteline(sw, "TEXT_btnLampAdr_Text", "Address Table of Lamp", cCode);
            Streamwriteline(sw, "TEXT_btnPowerAdr_Text", "Address Table of Power", cCode);
            Streamwriteline(sw, "TEXT_btnPrn_Text", "Print", cCode);
            Streamwriteline(sw, "TEXT_btnRead_Text", "Read", cCode);
            Streamwriteline(sw, "TEXT_btnSave_Text", "Save", cCode);
            Streamwriteline(sw, "TEXT_btnSet_Text", "Setup", cCode);
            Streamwriteline(sw, "TEXT_btnSetAdr_Text", "Meter Panel", cCode);
            Streamwriteline(sw, "TEXT_btnStausAdr_Text", "Address Table of Control", cCode);
            Streamwriteline(sw, "TEXT_btnWri_Text", "Write", cCode);
            Streamwriteline(sw, "TEXT_button1_Text", "Alarm", cCode);
            Streamwriteline(sw, "TEXT_button2_Text", "Data", cCode);
            Streamwriteline(sw, "TEXT_button3_Text", "Alarm Records", cCode);
            Streamwriteline(sw, "TEXT_button4_Text", "Data Records", cCode);
            Streamwriteline(sw, "TEXT_btnAdr1_Text", "Parameter Categories", cCode);
            Streamwriteline(sw, "TEXT_btnCreateTypeText", "Generation Parameters Text", cCode);
            Streamwriteline(sw, "TEXT_btnSetList_Text", "Code List Items", cCode);
            Streamwriteline(sw, "TEXT_btnSetList1_Text", "Code List Data", cCode);
            Streamwriteline(sw, "TEXT_PAUSE", "Pause", cCode);
            Streamwriteline(sw, "TEXT_PLAY", "Play", cCode);
            Streamwriteline(sw, "TEXT_tbbBottom_ToolTipText", "Bottom", cCode);
            Streamwriteline(sw, "TEXT_rbnCom_Text", "Serial", cCode);
            Streamwriteline(sw, "TEXT_tbbOpen_ToolTipText", "Load", cCode);
            Streamwriteline(sw, "TEXT_tbbPlay_ToolTipText", "Play", cCode);
            Streamwriteline(sw, "TEXT_tbbReturn_ToolTipText", "Close", cCode);
            Streamwriteline(sw, "TEXT_tbbStop_ToolTipText", "Stop", cCode);
            Streamwriteline(sw, "TEXT_tbbSetup_ToolTipText", "Setup", cCode);
            Streamwriteline(sw, "TEXT_tbbTop_ToolTipText", "Top", cCode);

            sw.WriteLine("[label]");
            Streamwriteline(sw, "TEXT_label10_Text", "Meter 1-3:", cCode);/*仪表1-3*/
            Streamwriteline(sw, "TEXT_label27_Text", "Interval:", cCode);/*监控间隔*/
            // Values such as "s" and "Meter1:" are whole label texts; any spacing or colon the
            // interface shows must be part of the value here.
            Streamwriteline(sw, "TEXT_label28_Text", "s", cCode);
            Streamwriteline(sw, "TEXT_label29_Text", "Com Port:", cCode);/*通讯端口*/
            Streamwriteline(sw, "TEXT_label30_Text", "Telephone:", cCode);/*电话号码*/
            Streamwriteline(sw, "TEXT_label30_1_Text", "IP Address:", cCode);/*IP地址*/
            Streamwriteline(sw, "TEXT_label31_Text", "Type:", cCode);/*控制器型号*/
            Streamwriteline(sw, "TEXT_label32_Text", "ID:", cCode);/*控制器i*/
            Streamwriteline(sw, "TEXT_label33_Text", "Message:", cCode);/*通讯状i*/
            Streamwriteline(sw, "TEXT_label34_Text", "Protocol:", cCode);/*通讯协议i*/
            Streamwriteline(sw, "TEXT_label70_Text", "Meter 4-6:", cCode);/*仪表4-6*/
            Streamwriteline(sw, "TEXT_label71_Text", "Meter1:", cCode);/*仪表1#*/
            Streamwriteline(sw, "TEXT_label83_Text", "Meter6:", cCode);/*仪表6#*/
            Streamwriteline(sw, "TEXT_label86_Text", "Meter5:", cCode);/*仪表5#*/
            Streamwriteline(sw, "TEXT_label92_Text", "Meter2:", cCode);/*仪表2#*/
            Streamwriteline(sw, "TEXT_label95_Text", "Meter3:", cCode);/*仪表3#*/
            Streamwriteline(sw, "TEXT_label98_Text", "Range:", cCode);/*量程*/
            Streamwriteline(sw, "TEXT_label99_Text", "Meter4:", cCode);/*仪表4#*/
            Streamwriteline(sw, "TEXT_lblSn_Text", "SN:", cCode);/*编号*/
            Streamwriteline(sw, "TEXT_lblNo_Text", "SN: 12345", cCode);/*编号*/
            Streamwriteline(sw, "TEXT_lblYbl2_Text", "V Low Alarm:", cCode);/*低电压故障值*/
            Streamwriteline(sw, "TEXT_lblYbpl2_Text", "V Low preALM:", cCode);/*低电压预警值*/
            Streamwriteline(sw, "TEXT_lblYbph2_Text", "I High preALM:", cCode);/*高电流预警值*/
            Streamwriteline(sw, "TEXT_lblYbh2_Text", "I High Alarm:", cCode);/*高电流故障值*/
            Streamwriteline(sw, "TEXT_lblYbl1_Text", "V Low Alarm:", cCode);/*低电压故障值*/
            Streamwriteline(sw, "TEXT_lblYbpl1_Text", "V Low preALM:", cCode);/*低电压预警值*/
            Streamwriteline(sw, "TEXT_lblYbph1_Text", "V High preALM:", cCode);/*高电压预警值*/
            Streamwriteline(sw, "TEXT_lblYbh1_Text", "V High preALM:", cCode);/*高电压故障值*/
            Streamwriteline(sw, "TEXT_chkRec_Text", "Record", cCode);/*记录*/
            Streamwriteline(sw, "TEXT_txtCode1_Text", "NO ERROR", cCode);/*没有故障*/
            Streamwriteline(sw, "TEXT_txtPcode1_Text", "NO ALARM", cCode);/*没有预警*/
            Streamwriteline(sw, "TEXT_txtReceData_Text", "Receive Data OK", cCode);/*通信正常*/
            Streamwriteline(sw, "TEXT_txtStaus_Text", "Communicate OK", cCode);/*通信正常*/
            sw.WriteLine("[ToolTip]");
            Streamwriteline(sw, "TEXT_SetToolTip_btnPrn", "Print Records", cCode);
            Streamwriteline(sw, "TEXT_SetToolTip_btnWri", "Upload Config Data of Alarm To Controller", cCode);
            // The trailing space in this value is lost when ReadText trims it, so it reaches
            // getText as "Link To".
            Streamwriteline(sw, "TEXT_SetToolTip_btnLine", "Link To ", cCode);
            Streamwriteline(sw, "TEXT_SetToolTip_btnLine1", "Connect", cCode);
            Streamwriteline(sw, "TEXT_SetToolTip_btnLine2", "Disconnect", cCode);
            Streamwriteline(sw, "TEXT_SetToolTip_btnAlright", "Exit", cCode);
            Streamwriteline(sw, "TEXT_SetToolTip_btnAlleft", "Switch to the Other ", cCode);
            Streamwriteline(sw, "TEXT_SetToolTip_btnSave", "Save Data for config、adjust and Config Data of Alarm", cCode);
            Streamwriteline(sw, "TEXT_SetToolTip_btnLoad", "Load Data for config、adjust and Config Data of Alarm", cCode);
            Streamwriteline(sw, "TEXT_SetToolTip_btnSetCom", "Port Config", cCode);
            Streamwriteline(sw, "TEXT_SetToolTip_btnSetModem", "MODEM Setup", cCode);
            Streamwriteline(sw, "TEXT_SetToolTip_btnRead", "Download Config Data of Alarm from Controller", cCode);
            Streamwriteline(sw, "TEXT_SetToolTip_button1", "Port Config", cCode);
            Streamwriteline(sw, "TEXT_SetToolTip_btnAlup", "Open Button Panel", cCode);
            Streamwriteline(sw, "TEXT_SetToolTip_btnAlup1", "Close  Button Panel", cCode);
            Streamwriteline(sw, "TEXT_SetToolTip_btnAbout", "About...", cCode);
            Streamwriteline(sw, "TEXT_SetToolTip_btnPlay", "Play the records", cCode);
            Streamwriteline(sw, "TEXT_SetToolTip_Form1_button1", "To read alarm records from the controller.", cCode);
            Streamwriteline(sw, "TEXT_SetToolTip_Form1_button2", "To read data record from the controller.", cCode);
            sw.WriteLine("[StausText]");
            Streamwriteline(sw, "TEXT_ErrorOpenCom", "communication port is not open, check the connection and try again", cCode);/*错误信息*/
            Streamwriteline(sw, "TEXT_NOW", "Time:", cCode);/*当前时间*/
            Streamwriteline(sw, "TEXT_RecordTime", "Record Time: ", cCode);/*记录时间*/
            /************************状态条消息************/
            Streamwriteline(sw, "txtStausText1", "linking to Controller...", cCode);/*正在连接...*/
            Streamwriteline(sw, "txtStausText2", "Disconnect", cCode);/*已断开通讯连接！*/
            Streamwriteline(sw, "txtStausText3", "Dialing up......", cCode);/*正在拨号...*/
            Streamwriteline(sw, "txtStausText4", "Port could not be opened or written to", cCode);/*端口不存在或不能使用！*/
            Streamwriteline(sw, "txtStausText5", "Select a controller Please!!!", cCode);/*请选择地址表中正确的控制器！！！*/
            Streamwriteline(sw, "txtStausText6", "he config of port has changed", cCode);/*已更改端口设置*/
            Streamwriteline(sw, "txtStausText7", "The config of modem has changed", cCode);/*已更改Modem设置*/
            Streamwriteline(sw, "txtStausText8", "Communication protocols has changed", cCode);/*已修改传输途径*/
            Streamwriteline(sw, "txtStausText9", "Telephone number has changed", cCode);/*已修改电话号码*/
            Streamwriteline(sw, "txtStausText10", "Communication port has changed", cCode);/*已改通讯端口*/
            Streamwriteline(sw, "txtStausText11", "Interval of the timer  has changed", cCode);/*已修改监控时间间隔*/
            Streamwriteline(sw, "txtStausText12", "Changed Controller Model", cCode);/*已改变控制器型号*/
            Streamwriteline(sw, "txtStausText13", "The Controller Id has Changed", cCode);/*已修改控制器识别ID*/
            Streamwriteline(sw, "txtStausText14", "Setup", cCode);/*进入参数设置*/
            Streamwriteline(sw, "txtStausText15", "Not connected, parameter settings can not be read.", cCode);/*还没连接，无法读取参数设置*/
            Streamwriteline(sw, "txtStausText16", "Adjust", cCode);/*进入参数校正*/
            Streamwriteline(sw, "txtStausText17", "Controller' data has changed ", cCode);/*已修改控制器地址*/
            Streamwriteline(sw, "txtStausText18", "Invalid Password", cCode);/*密码不正确，无法修改控制器地址。*/
            Streamwriteline(sw, "txtStausText19", "Read controller' Config", cCode);/*读入控制器设置值*/
            Streamwriteline(sw, "txtStausText20", "Setup config the controller", cCode);/*读写控制器设置值*/
            Streamwriteline(sw, "txtStausText21", "Invalid Password", cCode);/*密码不正确*/
            Streamwriteline(sw, "txtStausText22", "Print Monitor Records", cCode);/*打印监控记录*/
            Streamwriteline(sw, "txtStausText23", "Could not Print for Disconnect", cCode);/*未连接！无法打印记录*/
            Streamwriteline(sw, "txtStausText24", "Close Adjust", cCode);/*关闭参数校正*/
            Streamwriteline(sw, "txtStausText25", "Read correction parameters", cCode);/*读校正参数*/
            Streamwriteline(sw, "txtStausText26", "Not connected! Can not read the calibration parameters.", cCode);/*未连接！无法读校正参数。*/
            Streamwriteline(sw, "txtStausText27", "Read controller settings.", cCode);/*已读控制器设置。*/
            Streamwriteline(sw, "txtStausText28", "Modify controller settings.", cCode);/*已修改控制器设置。*/
            Streamwriteline(sw, "txtStausText29", "Disconnect", cCode);/*未连接！*/
            Streamwriteline(sw, "txtStausText30", "Close Setup Panel", cCode);/*已关闭设置面板*/
            Streamwriteline(sw, "txtStausText31", "Close Address Panel", cCode);/*已关闭地址面板*/
            Streamwriteline(sw, "txtStausText32", "Carrier Signal", cCode);/*检测到载波信号*/
            Streamwriteline(sw, "txtStausText33", "Fail to connect with modem !", cCode);/*Modem 无法和控制器连接!*/
            Streamwriteline(sw, "txtStausText34", "Fail to connect !", cCode);/*通信状态：通信出错!*/
            Streamwriteline(sw, "txtStausText35", "Connect OK!", cCode);/*通信状态：连接成功!*/
            Streamwriteline(sw, "txtStausText36", "Check Code Error!", cCode);/*通信状态：接收校验码错!*/
            Streamwriteline(sw, "txtStausText37", "Send No.", cCode);/*发送第*/
            Streamwriteline(sw, "txtStausText38", "set of data failed!", cCode);/*组数据失败!*/
            Streamwriteline(sw, "txtStausText39", "Monitor records No.", cCode);/*监控记录第*/
            Streamwriteline(sw, "txtStausText40", "data is a mess!", cCode);/*条数据乱！*/
            // An empty value still writes "txtStausText41=", so the key exists and getText returns
            // "". The same holds for txtStausText43 below.
            Streamwriteline(sw, "txtStausText41", "", cCode);/*第 */
            Streamwriteline(sw, "txtStausText42", "Record data No.  ", cCode);/*条记录数据*/
            Streamwriteline(sw, "txtStausText43", "", cCode);/*找不到第*/
            Streamwriteline(sw, "txtStausText44", "Could't Found Record data No. ", cCode);/*条监控记录数据！*/
            Streamwriteline(sw, "txtStausText45", "Records Playback", cCode);/*监控记录回放*/
            Streamwriteline(sw, "txtStausText46", "Display default alarm value.", cCode);/*显示报警预设值*/
            Streamwriteline(sw, "txtStausText47", "Load Record Data", cCode);/*打开记录文件*/
            Streamwriteline(sw, "txtStausText48", "Change Password", cCode);/*更改控制器密码*/
            Streamwriteline(sw, "txtStausText49", "Terminal Connection!", cCode);/*发现终端连接!*/
            Streamwriteline(sw, "txtStausText50", "Controller repeatedly did not return data!", cCode);/*控制器多次没返回数据!*/
            Streamwriteline(sw, "txtStausText51", "Modify settings", cCode);/*已修改设置*/

            // Gaps between groups of calls have no effect on the file; only the calls themselves
            // produce lines.
            Streamwriteline(sw, "txtStausText52", "Password be changed.", cCode);/*密码更改成功*/
            Streamwriteline(sw, "txtStausText53", "Failed to change the password", cCode);/*更改密码失败*/
            Streamwriteline(sw, "txtStausText54", "Repeat password error, please re-input", cCode);/*重复密码错误,请重输*/
            sw.WriteLine("[frmReadRecDailog]");
            Streamwriteline(sw, "frmReadRecDailog_radioButton1_Text", "All Records", cCode);/*全部记录*/
            Streamwriteline(sw, "frmReadRecDailog_radioButton1_toolTip", "Read all records.", cCode);/*选择后，读取全部记录*/
            Streamwriteline(sw, "frmReadRecDailog_radioButton2_toolTip", "Number of records that will be read.", cCode);/*输入需要读取记录的条数*/
            Streamwriteline(sw, "frmReadRecDailog_radioButton3_toolTip", "The earliest record.", cCode);/*输入需要读取记录的最早日期，格式：YYMMDD*/
            Streamwriteline(sw, "frmReadRecDailog_button1_toolTip", "Read data records from the controller.", cCode);/*是  读数据*/
            Streamwriteline(sw, "frmReadRecDailog_button2_toolTip", "Cancel read data, and return to the main interface.", cCode);/*否   取消读数据，返回主界面*/
            sw.WriteLine("[frmSetCalib]");
            // As in saveDefaultText, the trailing spaces in these keys are stripped on reading.
            Streamwriteline(sw, "frmSetCalib_Text ", "Sensor Parameter Settings", cCode);/*传感器参数修正*/
            Streamwriteline(sw, "frmSetCalib_btnRead_Text ", "&Read   All", cCode);/*读出参数(&R)*/
            Streamwriteline(sw, "frmSetCalib_btnSetup_Text ", "&Write  All", cCode);/*设置全部参数(&A)*/
            Streamwriteline(sw, "frmSetCalib_btnPreset_Text ", "Set &Default", cCode);/* 恢复默认值(&P)*/
            Streamwriteline(sw, "frmSetCalib_btnClose_Text ", "&Close", cCode);
            Streamwriteline(sw, "frmSetCalib_btnSave_Text ", "&Save", cCode);/*保存(&S)*/
            Streamwriteline(sw, "frmSetCalib_btnLoad_Text ", "&Load", cCode);/*导入(&L)*/
            Streamwriteline(sw, "frmSetCalib_btnPsw_Text ", "&Authorized", cCode);/*参数设置授权(&W)*/
            sw.WriteLine("[frmSetParam]");
            Streamwriteline(sw, "frmSetParam_Text ", "Parameter Settings", cCode);
            Streamwriteline(sw, "frmSetParam_btnRead_Text ", "&Read All", cCode);/*读出参数(&R)*/
            Streamwriteline(sw, "frmSetParam_btnSetup_Text ", "&Write All", cCode);/*设置全部参数(&A)*/
            Streamwriteline(sw, "frmSetParam_btnPreset_Text ", "&Default", cCode);/* 恢复默认值(&P)*/
            Streamwriteline(sw, "frmSetParam_btnClose_Text ", "&Close", cCode);
            Streamwriteline(sw, "frmSetParam_btnSave_Text ", "&Save", cCode);/*保存(&S)*/
            Streamwriteline(sw, "frmSetParam_btnLoad_Text ", "&Load", cCode);/*导入(&L)*/
            Streamwriteline(sw, "frmSetParam_button1_Text ", "&Calibration", cCode);/*校准授权(&J)*/
            Streamwriteline(sw, "frmSetParam_btnPsw_Text ", "&Authorized", cCode);/*设置授权(&W)*/
            sw.WriteLine("[frmPwd]");
            Streamwriteline(sw, "frmPwd_Text", "Parameter Setting Authorization", cCode);/*参数设置授权*/
            Streamwriteline(sw, "frmPwd_btnOk_Text ", "&OK", cCode);/*确定(&Y)*/
            Streamwriteline(sw, "frmPwd_btnCancel_Text ", "&Cancel", cCode);/*取消(&N)*/
            Streamwriteline(sw, "frmPwd_label1_Text ", "Enter Password:", cCode);/*请输入授权密码*/
            Streamwriteline(sw, "frmPwd_lbl1_Text ", "New Password:", cCode);/*请输入新密码*/
            Streamwriteline(sw, "frmPwd_lbl2_Text ", "Re-Enter New Password:", cCode);/*重输入新密码*/
            Streamwriteline(sw, "frmPwd_btnCpws_Text ", "Change Password", cCode);/*更改密码*/
            sw.WriteLine("[frmModem]");
            Streamwriteline(sw, "frmModem_label1_Text", "Prefix", cCode);/*前缀*/
            Streamwriteline(sw, "frmModem_label2_Text", "Suffix", cCode);/*后缀*/
            Streamwriteline(sw, "frmModem_label3_Text", "Dial:", cCode);/*拨号*/
            Streamwriteline(sw, "frmModem_label4_Text", "Hangup:", cCode);/*挂断*/
            Streamwriteline(sw, "frmModem_label5_Text", "Originate:", cCode);/*发起命令*/
            Streamwriteline(sw, "frmModem_button1_Text", "&Default", cCode);/*预设值*/
            Streamwriteline(sw, "frmModem_Text", "Modem Settings", cCode);
            sw.WriteLine("[frmSetupCom]");
            Streamwriteline(sw, "frmSetupCom_label2_Text", "Type:", cCode);
            Streamwriteline(sw, "frmSetupCom_label3_Text", "s", cCode);/*秒*/
            Streamwriteline(sw, "frmSetupCom_label4_Text", "Interval:", cCode);/*监控时间间隔*/
            Streamwriteline(sw, "frmSetupCom_label5_Text", "Number:", cCode);/*电话号码*/
            Streamwriteline(sw, "frmSetupCom_label6_Text", "Description:", cCode);/*说    明*/
            Streamwriteline(sw, "frmSetupCom_label8_Text", "Response Time:", cCode);/*应答时间*/
            Streamwriteline(sw, "frmSetupCom_label10_Text", "Alarm Interval:", cCode);/*报警监控间隔*/
            Streamwriteline(sw, "frmSetupCom_chkMoniAlarm_Text", "Startup", cCode);/*启动监控*/
            Streamwriteline(sw, "frmSetupCom_groupBox1_Text", "Controller", cCode);/*控制器*/
            Streamwriteline(sw, "frmSetupCom_groupBox3_Text", "Monitor Timing", cCode);/*监控定时*/
            Streamwriteline(sw, "frmSetupCom_groupBox4_Text", "Monitor", cCode);/*监控*/
            Streamwriteline(sw, "frmSetupCom_groupBox5_Text", "Communication", cCode);/*通讯*/
            Streamwriteline(sw, "frmSetupCom_gbxMoniAlarm_Text", "Alarm Monitor", cCode);/*报警监控*/
            Streamwriteline(sw, "frmSetupCom_gbxBaudRate_Text", "&Baud Rate", cCode);/*波特率*/
            Streamwriteline(sw, "frmSetupCom_gbxDataBits_Text", "&Data Bits", cCode);/*数据位*/
            Streamwriteline(sw, "frmSetupCom_gbxStopBit_Text", "&Stop Bits", cCode);/*停止位*/
            Streamwriteline(sw, "frmSetupCom_gbxParity_Text", "&Parity", cCode);/*校验*/
            Streamwriteline(sw, "frmSetupCom_gbxComPort_Text", "&Port", cCode);/*端口*/
            Streamwriteline(sw, "frmSetupCom_gbxFlowControl_Text", "&Flow Control", cCode);/*数据流*/
            Streamwriteline(sw, "frmSetupCom_gbxLineType_Text", "Connection type", cCode);/*连接类型*/
            Streamwriteline(sw, "frmSetupCom_gbxPhone_Text", "Phone Number", cCode);/*电话号码*/
            Streamwriteline(sw, "frmSetupCom_rbnCom_Text", "Serial port", cCode);/*串行端口*/
            Streamwriteline(sw, "frmSetupCom_Text", "Communication Settings", cCode);
            sw.WriteLine("[itemname]");
            Streamwriteline(sw, "itemname_label1_Text", "Number", cCode);/*序号*/
            Streamwriteline(sw, "itemname_label2_Text", "Items", cCode);/*项目*/
            Streamwriteline(sw, "itemname_label3_Text", "Default", cCode);/*预设值*/
            Streamwriteline(sw, "itemname_label4_Text", "Range", cCode);/*数值范围*/
            Streamwriteline(sw, "itemname_label5_Text", "Unit", cCode);/*单位*/
            Streamwriteline(sw, "itemname_label6_Text", "Note", cCode);/*说明*/
            Streamwriteline(sw, "itemname_label7_Text", "Value", cCode);/*参数值*/
            Streamwriteline(sw, "itemname_label8_Text", "Address", cCode);/*地址*/
            sw.WriteLine("[frmAlmRecList]");
            Streamwriteline(sw, "frmAlmRecList_Text", "Alarm Records", cCode);/*报警记录*/
            Streamwriteline(sw, "frmAlmRecList_dataGrid1_CaptionText", "List of Alarm Records", cCode);/*报警记录列表*/
            Streamwriteline(sw, "frmAlmRecList_dataGrid2_CaptionText", "Alarm Total", cCode);/*报警统计*/
            Streamwriteline(sw, "frmAlmRecList_button1_Text", "Save As", cCode);/*导出*/
            Streamwriteline(sw, "frmAlmRecList_button5_Text", "Open Files", cCode);/*打开记录文件*/
            Streamwriteline(sw, "frmAlmRecList_button6_Text", "Browse", cCode);/*查  询*/
            Streamwriteline(sw, "frmAlmRecList_button7_Text", "Close", cCode);/*关闭*/
            Streamwriteline(sw, "frmAlmRecList_button8_Text", "Total", cCode);/*统  计*/
            Streamwriteline(sw, "frmAlmRecList_button9_Text", "Open this Period", cCode);/*打开该时间段文件*/
            Streamwriteline(sw, "frmAlmRecList_button10_Text", "Load", cCode);/*导入*/
            Streamwriteline(sw, "frmAlmRecList_groupBox1_Text", "Date：", cCode);/*日期：*/
            Streamwriteline(sw, "frmAlmRecList_groupBox2_Text", "Alarm：", cCode);/*预警：*/
            Streamwriteline(sw, "frmAlmRecList_groupBox3_Text", "Error：", cCode);/*故障：*/
            Streamwriteline(sw, "frmAlmRecList_groupBox4_Text", "Total:", cCode);/*统计:*/
            Streamwriteline(sw, "frmAlmRecList_dataGridTextBoxColumn1_HeaderText ", "Number", cCode);/*编号*/
            Streamwriteline(sw, "frmAlmRecList_dataGridTextBoxColumn2_HeaderText ", "Alarm time", cCode);/*报警时间*/
            Streamwriteline(sw, "frmAlmRecList_dataGridTextBoxColumn3_HeaderText ", "Alarm Code", cCode);/*预警代码*/
            Streamwriteline(sw, "frmAlmRecList_dataGridTextBoxColumn4_HeaderText ", "Warning details", cCode);/*预警详细:*/
            Streamwriteline(sw, "frmAlmRecList_dataGridTextBoxColumn5_HeaderText ", "Error Code", cCode);/*故障代码*/
            Streamwriteline(sw, "frmAlmRecList_dataGridTextBoxColumn6_HeaderText ", "Error details", cCode);/*故障详细:*/
            Streamwriteline(sw, "frmAlmRecList_comboBox3_Items_0 ", "Year", cCode);/*年*/
            Streamwriteline(sw, "frmAlmRecList_comboBox3_Items_1 ", "Month", cCode);/*月*/
            Streamwriteline(sw, "frmAlmRecList_comboBox3_Items_2 ", "Day", cCode);/*日*/
            Streamwriteline(sw, "frmAlmRecList_comboBox3_Items_3 ", "Event", cCode);/*事件*/
            Streamwriteline(sw, "frmAlmRecList_Column1_HeaderText", "Total", cCode);/*统计*/
            Streamwriteline(sw, "frmAlmRecList_Column5_HeaderText", "Total1", cCode);/*统计1*/
            Streamwriteline(sw, "frmAlmRecList_Column3_HeaderText", "Alarm", cCode);
            Streamwriteline(sw, "frmAlmRecList_Column4_HeaderText ", "Error", cCode);/*故障数*/
            Streamwriteline(sw, "frmAlmRecList_Column2_HeaderText ", "Sum", cCode);/*总数*/
            Streamwriteline(sw, "frmAlmRecList_total", "Total All", cCode);/*总计*/
            Streamwriteline(sw, "frmAlmRecList_saveAlarmfile", "xml format file", cCode);/*xml格式文件*/

            sw.WriteLine("[frmAlmRecList1]");
            Streamwriteline(sw, "frmAlmRecList1_dataGridTextBoxColumn2_HeaderText ", "Upload Time", cCode);/*采集时间*/
            Streamwriteline(sw, "frmAlmRecList1_dataGridTextBoxColumn7_HeaderText ", "Running Time", cCode);/*运行时间*/
            sw.WriteLine("[frmRunRecList]");
            Streamwriteline(sw, "frmRunRecList_Text", "Running Record", cCode);/*运行状态记录*/
            Streamwriteline(sw, "frmRunRecList_dataGrid1_CaptionText", "Records list", cCode);/*状态记录列表*/
            Streamwriteline(sw, "frmRunRecList_dataGrid2_CaptionText", "Data Total", cCode);/*运行统计*/
            Streamwriteline(sw, "frmRunRecList_dataGridTextBoxColumn1_HeaderText", "Record Time", cCode);/*记录时间*/
            Streamwriteline(sw, "frmRunRecList_groupBox12_Text", "Time：", cCode);/*时间：*/
            Streamwriteline(sw, "frmRunRecList_comboBox3_Items_3 ", "Hour", cCode);/*时*/
            sw.WriteLine("[OTHER]");
            Streamwriteline(sw, "TEXT_Write", "Write", cCode);/*写*/
            Streamwriteline(sw, "TEXT_Delete", "Delete", cCode);/*删除*/
            Streamwriteline(sw, "TEXT_Clear_YN", "Delete Data?", cCode);/*是否清除数据*/
            Streamwriteline(sw, "TEXT_Parameter", "Parameter", cCode);/*参数*/
            Streamwriteline(sw, "TEXT_PreAlarmCode", "Alarm Code", cCode);/*故障预警代码*/
            Streamwriteline(sw, "TEXT_ErrorCode", "Error Code", cCode);/*故障代码*/
            Streamwriteline(sw, "TEXT_FileBakup", "File already exists, overwrite the previous backup of the original file?", cCode);/*文件已存在，覆盖前是否备份原文件？*/
            Streamwriteline(sw, "TEXT_Average", "Average", cCode);
            Streamwriteline(sw, "TEXT_Max", "Maximum", cCode);/*最大值*/
            Streamwriteline(sw, "TEXT_Min", "Minimum", cCode);/*最小值*/
            Streamwriteline(sw, "MESSAGE_001", "File has been generated.", cCode);

            // Closing here releases the file for the ReadText call that getTextAll makes right
            // after.
            sw.Flush();
            sw.Close();
        }
        /// <summary>
        /// Writes one name=text line. Only the exact code "BIG5" triggers getUfUString; "GB",
        /// "English" and any other code leave the text as is. The name is not trimmed here, only on
        /// reading. Neither part is escaped, so a name containing "=" would split at the wrong
        /// place when read back.
        /// </summary>
        private void Streamwriteline(StreamWriter datatmpw, String cname, String ctext, String cCode)
        {

            if (cCode.Equals("BIG5"))
            {
                ctext = gbtobig5.getUfUString(ctext);
            }
            // Example: name "TEXT_Max" and text "Maximum" give the line "TEXT_Max=Maximum".
            String cdata = cname + "=" + ctext;
            datatmpw.WriteLine(cdata);
        }
        private void Ascriteline(StreamWriter datatmpw, String ctext)
        {

            datatmpw.WriteLine(ctext);
        }
        private void writetypeline(StreamWriter datatmpw, String ctext)
        {
            datatmpw.WriteLine(ctext);
        }

        private void savemenudata()
        {


        }
        private void savetypedata()
        {

        }

        /// <summary>
        /// Regenerates the whole type file from dssys. For each row of data_address it writes two
        /// blank lines and a "[type]" header, then the sections from savetypetext. cCode then
        /// decides, inside savetypetext and readtable, which text columns are used and whether BIG5
        /// conversion applies.
        /// </summary>
        public void saveAlltypeText(String ctextfilename, String cCode)
        {

            String lcuserini;
            // Same timestamped backup as saveDefaultText, subject to the same same-second
            // collision from File.Copy.
            if (bBackup)
            {
                if (System.IO.File.Exists(ctextfilename))
                {
                    int lini;
                    String ldate;
                    ldate = DateTime.Now.ToString("yyyyMMddHHmmss", DateTimeFormatInfo.InvariantInfo);
                    lini = ctextfilename.IndexOf(".ini");
                    if (lini > 0)
                    {
                        System.IO.File.Copy(ctextfilename, ctextfilename.Insert(lini, ldate));
                    }
                }
            }

            // FileMode.Create empties any existing file, so a failure partway through the loop
            // leaves a truncated type file.
            FileStream lcMyFileStream = new FileStream(ctextfilename, System.IO.FileMode.Create, FileAccess.ReadWrite);
            StreamWriter datatmpw;
            // Both branches give a UTF-16 writer, the encoding ReadText opens with. BIG5
            // conversion happens per value in readtable, not through the file encoding.
            if (cCode.Equals("BIG5"))
            {
                datatmpw = new StreamWriter(lcMyFileStream, Encoding.Unicode);
            }
            else
            {
                datatmpw = new StreamWriter(lcMyFileStream, Encoding.Unicode);
            }
            int i;
            i = 0;
            // The if guards the do-while, so an empty data_address writes nothing. A type listed
            // in several rows gets its sections written once per row; on reading, the repeated
            // keys overwrite each other with identical values.
            if (i < dssys.data_address.Rows.Count)
            {
                do
                {
                    // Convert.ToString turns a DBNull type into "". That gives a "[]" header, a
                    // "[_dtType]" section and keys beginning with "_".
                    String ctype = Convert.ToString(dssys.data_address.Rows[i]["controller_type"]);
                    // These blank lines also make the first line of the file blank, which is
                    // exactly the line ReadText discards.
                    datatmpw.WriteLine("");

                    datatmpw.WriteLine("");

                    lcuserini = "[" + ctype + "]";
                    datatmpw.WriteLine(lcuserini);
                    // Everything written by savetypetext sits under this header only visually; the
                    // keys carry the type themselves.
                    savetypetext(datatmpw, ctype, cCode);
                    i = i + 1;

                } while (i < dssys.data_address.Rows.Count);

            }
            datatmpw.Flush();
            datatmpw.Close();
        }
        /// <summary>
        /// Writes every section for one controller type, calling readtable once per source table
        /// and text column. The filter is a DataView row-filter expression. Single quotes in the
        /// type are doubled, so a type named O'B becomes 'O''B' and does not break the expression;
        /// a null type filters on an empty string.
        /// </summary>
        public void savetypetext(StreamWriter datatmpw, String lctype, String cCode)
        {
            String cfilter = "controller_type = '" + (lctype == null ? "" : lctype.Replace("'", "''")) + "'";
            String cmfilt;
            string lcname;
            string lcmeter;
            string lcsensor;
            string lclamp;
            string lcalarm;
            string lcproble;
            string lclist;
            // Only the exact code "English" selects the *En columns. "GB", "BIG5" and any other
            // code use the Chinese columns, with BIG5 conversion applied per value inside
            // readtable.
            if (cCode.Equals("English"))
            {
                // Passing "" as the second id and flag means the key is just the type code, and
                // the section is "[<type>_dtType]".
                readtable(lctype, "dtType", cfilter, datatmpw, "cType", "", "cTypenameEn", "", cCode);
                lcname = "";
                readtable(lctype, "dtAdr", cfilter, datatmpw, "cCode", lcname, "cNameEn", lcname, cCode);
                // dtAdr is read twice, once for names and once for notes. The "_Note" flag goes
                // into both the section header and every key, for example "A1_dtAdr_Note_V01", so
                // a note never shares a key with a name.
                readtable(lctype, "dtAdr", cfilter, datatmpw, "cCode", "", "cNoteEn", "_Note", cCode);
                lcmeter = "";
                readtable(lctype, "dtMeter", cfilter, datatmpw, "cMeterId", lcmeter, "cNameEn", lcmeter, cCode);
                lcsensor = "";
                readtable(lctype, "dtSensor", cfilter, datatmpw, "cSensorId", lcsensor, "cNameEn", lcsensor, cCode);

                lclamp = "";
                readtable(lctype, "dtLamp", cfilter, datatmpw, "cLampId", lclamp, "cTxtEn", lclamp, cCode);

                lcalarm = "";
                // dtErrorCode is keyed by iCode, so each error code's text sits under
                // "<type>_dtErrorCode_<code>".
                readtable(lctype, "dtErrorCode", cfilter, datatmpw, "iCode", lcalarm, "cTextEn", lcalarm, cCode);

                // Here dtComboData and dtList get an empty filter, which DataView treats as no
                // filter. Every row of those tables, whatever its controller type, is written
                // under each type's section. The Chinese branch below filters them by type
                // instead.
                cmfilt = "";
                readtable(lctype, "dtComboData", cmfilt, datatmpw, "iComboDataId", cmfilt, "cTextEn", cmfilt, cCode);

                lclist = "";
                // dtList keys combine iComboDataId and iListCode and are sorted on both; readtable
                // scales iListCode before it enters the key.
                readtable(lctype, "dtList", lclist, datatmpw, "iComboDataId", "iListCode", "cTextEn", lclist, cCode);
            }
            else
            {

                lcname = "";
                readtable(lctype, "dtType", cfilter, datatmpw, "cType", lcname, "cTypeNameCn", lcname, cCode);
                lcname = "";
                readtable(lctype, "dtAdr", cfilter, datatmpw, "cCode", lcname, "cNameCn", lcname, cCode);
                // Same two-pass read of dtAdr as in the English branch, using the Chinese name and
                // note columns.
                readtable(lctype, "dtAdr", cfilter, datatmpw, "cCode", "", "cNoteCn", "_Note", cCode);
                lcmeter = "";
                readtable(lctype, "dtMeter", cfilter, datatmpw, "cMeterId", lcmeter, "cNameCn", lcmeter, cCode);
                lcsensor = "";
                readtable(lctype, "dtSensor", cfilter, datatmpw, "cSensorId", lcsensor, "cNameCn", lcsensor, cCode);
                lclamp = "";
                readtable(lctype, "dtLamp", cfilter, datatmpw, "cLampId", lclamp, "cTxtCn", lclamp, cCode);
                lcalarm = "";
                // In this branch the error-code, combo and list texts come from a column named
                // cText, not a *Cn column; that column must exist in each of those tables.
                readtable(lctype, "dtErrorCode", cfilter, datatmpw, "iCode", lcalarm, "cText", lcalarm, cCode);
                lcproble = "";
                readtable(lctype, "dtComboData", cfilter, datatmpw, "iComboDataId", lcproble, "cText", lcproble, cCode);
                readtable(lctype, "dtList", cfilter, datatmpw, "iComboDataId", "iListCode", "cText", "", cCode);
            }

        }
        /// <summary>
        /// Writes one section: a header "[&lt;type&gt;_&lt;table&gt;&lt;flag&gt;]", then one
        /// key=text line per matching row, sorted by the id column or columns. Each key is the
        /// header text without brackets plus "_" and the id. For type "A1", table "dtMeter", no
        /// flag, cMeterId 3 and text "Oil", the line is "A1_dtMeter_3=Oil". Rows whose text is
        /// empty or DBNull are left out.
        /// </summary>
        private void readtable(string lctype, string cdt, string cfilter, StreamWriter datatmpw, string cdtid, String cdtid1, string cdttext, String ctextflag, String cCode)
        {

            // Factor applied to iListCode when it becomes part of a key: 1.5 becomes 150 and 2
            // becomes 200.
            int li100 = 100;
            string lctypemeternameen = null;
            String ltext;
            string ltable = lctype + "_" + cdt;
            IEnumerator myEnumerator;
            String tablename = "[" + ltable + ctextflag + "]";
            datatmpw.WriteLine(tablename);
            // The sort string is the id column, plus ",cdtid1" only when a second column is given,
            // for example "iComboDataId,iListCode" for dtList. CurrentRows includes added and
            // modified rows and leaves out deleted ones, so unsaved edits in dssys already reach
            // the file.
            DataView dvMyData = new DataView(dssys.Tables[cdt], cfilter, cdtid + (((cdtid1.Trim()).Length > 0) ? ("," + cdtid1) : ""), DataViewRowState.CurrentRows);
            myEnumerator = dvMyData.GetEnumerator();
            decimal l100;
            int i100;
            // MoveNext before the do-while means an empty view writes only the header, which
            // ReadText skips.
            if (myEnumerator.MoveNext())
            {
                DataRowView rowView;
                do
                {
                    rowView = (DataRowView)myEnumerator.Current;
                    // For an empty cell the indexer returns DBNull.Value, not null, so this check
                    // passes and Convert.ToString gives "", producing a key that ends in "_". The
                    // id is reassigned on every row because every caller passes a non-empty cdtid.
                    // An empty one would keep the previous row's finished key and prefix it again.
                    if (cdtid.Length > 0 && rowView[cdtid] != null)
                    {
                        lctypemeternameen = Convert.ToString(rowView[cdtid]);
                    }
                    if (cdtid1.Length > 0 && rowView[cdtid1] != null)
                    {
                        if (cdtid1.Equals("iListCode"))
                        {
                            // Example: iListCode 2.5 gives 250, so a row with iComboDataId 7
                            // becomes "A1_dtList_7_250". The cast truncates toward zero, so 0.255
                            // gives 25, and codes differing only past the second decimal share a
                            // key; the later row wins on read. Values above 21,474,836.47 throw
                            // OverflowException, and a DBNull iListCode makes Convert.ToDecimal
                            // throw InvalidCastException.
                            l100 = li100;
                            i100 = (int)(Convert.ToDecimal(rowView["iListCode"]) * l100);
                            lctypemeternameen = lctypemeternameen + "_" + Convert.ToString(i100);
                        }
                        else
                        {
                            // Any other second id column is appended as text, without scaling.
                            lctypemeternameen = lctypemeternameen + "_" + Convert.ToString(rowView[cdtid1]);
                        }
                    }
                    // Prefixing type, table and flag produces the full key that getTypeText
                    // rebuilds from controller_type and its argument.
                    lctypemeternameen = ltable + ctextflag + "_" + lctypemeternameen;
                    lctypemeternameen = lctypemeternameen + "=";
                    if (rowView[cdttext] != null)
                    {
                        ltext = Convert.ToString(rowView[cdttext]);
                        // Conversion runs before the emptiness check. The value is written
                        // untrimmed, and ReadText trims it when reading.
                        if (cCode.Equals("BIG5"))
                        {
                            ltext = gbtobig5.getUfUString(ltext);
                        }
                        // Skipping empty text keeps blank entries out of the file; getTypeText
                        // returns "" for the missing key anyway. Values are not escaped, so a line
                        // break inside a text splits the entry, and the part after the break is
                        // dropped on reading unless it contains "=".
                        if (ltext.Length > 0)
                        {
                            lctypemeternameen = lctypemeternameen + ltext;
                            datatmpw.WriteLine(lctypemeternameen);
                        }
                    }

                } while (myEnumerator.MoveNext());
            }
        }
    }
}
