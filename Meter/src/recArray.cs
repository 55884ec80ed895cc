/*
 * Keeps recorded register snapshots in the order they were added. Each entry gets the htRead table
 * that is set on the recArray when the entry is added. Its readdata writes the entry's words back
 * into that table, keyed by decimal address.
 */
using System;
using System.Collections;

namespace Meter
{
	/// <summary>
	/// 记录数据回放: 按顺序保存的寄存器快照
	/// </summary>
	public class recArray
	{
		public dsSys dsSys1;
		public Hashtable htRead;
		private ArrayList alData = new ArrayList();

		public int Count
		{
			get { return alData.Count; }
		}

		/// <summary>
		/// 报头 [0..6] 世纪, 年, 月, 日, 时, 分, 秒; [7..8] 起始地址; [9] 字节数
		/// </summary>
		public void AddData(byte[] bhead, byte[] bdata)
		{
			readrecdata data1 = new readrecdata();
			data1.htRead = htRead;
			data1.bhead = bhead;
			data1.bdata = bdata;
			alData.Add(data1);
		}

		public readrecdata get_Itemindex(int index)
		{
			return (readrecdata)alData[index];
		}
	}

	/// <summary>
	/// 一条记录: 把保存的寄存器值写回 htRead
	/// </summary>
	public class readrecdata
	{
		public Hashtable htRead;
		public byte[] bhead;
		public byte[] bdata;

		public String cDateTime
		{
			get
			{
				// Century and year are printed as two two-digit fields with nothing between them,
				// so together they form a four-digit year.
				return String.Format("{0:00}{1:00}-{2:00}-{3:00} {4:00}:{5:00}:{6:00}", bhead[0], bhead[1], bhead[2], bhead[3], bhead[4], bhead[5], bhead[6]);
			}
		}

		public void readdata()
		{
			// The start address is big-endian: bhead[7]=0x08 and bhead[8]=0x00 give 2048. The
			// bytes 0x01 0x2C at i=2 then set htRead["2049"] to "300", and an odd last byte is
			// skipped.
			int iadr = (bhead[7] << 8) + bhead[8];
			for (int i = 0; i + 1 < bdata.Length; i = i + 2) {
				htRead[Convert.ToString(iadr + i / 2)] = Convert.ToString((bdata[i] << 8) + bdata[i + 1]);
			}
		}
	}
}
