/*
 * Keeps a snapshot of fault readings copied from the shared data form's htRead table and reports
 * when current readings differ from it. Three address ranges on frmdata are handled alike:
 * balmchanged compares them with the snapshot and getalmdata copies them in, so calling getalmdata
 * after a change sets the new baseline.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace elvalia
{
	public class functions
	{
		public static Meter.frmData frmdata;					//读数据的窗体

		/// <summary>
		/// Keyed by address string; addresses absent from htRead are stored as "0".
		/// </summary>
		public static Hashtable htAlm = new Hashtable();		//故障信息
		public static DateTime dtalm = new DateTime();

        #region 故障信息
        public static void getalmdata()
        {
            getalm(frmdata.giadrAlms, frmdata.giadrAlmLen);     //故障
			getalm(frmdata.giadrAlms1, frmdata.giadrAlmLen1);   //故障
			getalm(frmdata.giadrAlms2, frmdata.giadrAlmLen2);		//故障
        }

        /// <summary>
        /// 故障地址的读数与上次记下的 htAlm 不同
        /// </summary>
        public static bool balmchanged()
        {
            return almchanged(frmdata.giadrAlms, frmdata.giadrAlmLen)
                | almchanged(frmdata.giadrAlms1, frmdata.giadrAlmLen1)
                | almchanged(frmdata.giadrAlms2, frmdata.giadrAlmLen2);
        }

        private static bool almchanged(int iadr0, int ilen)
        {
            // A range of length 1 at address 0 counts as unset and is skipped; for example, start
            // 100 with length 3 checks 100 to 102.
            if (ilen != 1 || iadr0 != 0)
            {
                for (int iadr = iadr0; iadr < iadr0 + ilen; iadr++)
                {
                    object o = frmdata.htRead.Contains(iadr.ToString()) ? frmdata.htRead[iadr.ToString()] : "0";
                    // Before the first snapshot the stored value converts to an empty string, so
                    // every address in a set range reports a change.
                    if (!Convert.ToString(o).Equals(Convert.ToString(htAlm[iadr.ToString()])))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private static void getalm(int iadr0, int ilen)
        {
            if (ilen != 1 || iadr0 != 0)
            {
                for (int iadr = iadr0; iadr < iadr0 + ilen; iadr++)
                {
                    if (frmdata.htRead.Contains(iadr.ToString()))
                    {
                        htAlm[iadr.ToString()] = frmdata.htRead[iadr.ToString()];
                    }
                    else
                    {
                        htAlm[iadr.ToString()] = "0";
                    }
                }
            }
        }
        #endregion
    }
}
