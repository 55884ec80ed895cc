using System;
using System.Collections;
using System.IO;
using System.Text;

namespace Meter
{
	/// <summary>
	/// 简体转繁体: 对照表 data/GBtoBIG5.txt, 每行 "简体字 繁体字"
	/// </summary>
	public class GBtoBIG5
	{
		public String gcurrentpath;
		private Hashtable htChar = new Hashtable();

		public void ReadText()
		{
			// Each line maps its first character to its third, and lines shorter than three
			// characters are skipped. A repeated first character keeps the last mapping.
			foreach (String line in File.ReadAllLines(gcurrentpath + "/data/GBtoBIG5.txt", Encoding.UTF8)) {
				if (line.Length >= 3) {
					htChar[line[0]] = line[2];
				}
			}
		}

		public String getUfUString(String ctext)
		{
			// Replaces one UTF-16 unit at a time, so the length never changes.
			StringBuilder sb = new StringBuilder(ctext);
			for (int i = 0; i < sb.Length; i++) {
				if (htChar.ContainsKey(sb[i])) {
					sb[i] = (char)htChar[sb[i]];
				}
			}
			return sb.ToString();
		}
	}
}
