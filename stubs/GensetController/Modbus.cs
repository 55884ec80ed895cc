// Stand-in for the generator-set controller (a device) and the relay server: the Modbus slave.
// Frames: RTU [id][fc][data..][CRC lo][CRC hi] (CRC-16 Modbus, polynomial 0xA001, start 0xFFFF)
// and Modbus TCP [tid hi][tid lo][0][0][len hi][len lo][unit][fc][data..]; which one a frame is,
// is found per frame (a TCP link carries either, as the Controller's ModBusType says).
// FC03 reads 1..128 words (byte count 2n, sent as 0 for 256 bytes), FC06 writes one word,
// FC16 writes 1..128 words (byte count 2n, 0 for 256 bytes, as the Controller writes a wave-file block);
// anything else gets a Modbus exception.
using System;

namespace GensetController
{
	static class Modbus
	{
		public static int Crc(byte[] b, int off, int n)
		{
			int crc = 0xFFFF;
			for (int i = off; i < off + n; i++)
			{
				crc ^= b[i];
				for (int j = 0; j < 8; j++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1;
			}
			return crc;
		}

		/// <summary>Takes one frame from the front of b[0..len). Returns the bytes used (reply set, null when
		/// there is none to send), 0 when more bytes are needed, -1 when b[0] starts no frame.</summary>
		public static int Take(byte[] b, int len, bool allowMbap, string via, out byte[] reply)
		{
			reply = null;
			if (len < 2) return 0;
			int rtuLen = b[1] == 3 || b[1] == 6 ? 8 : b[1] == 16 ? (len >= 7 ? 9 + (b[6] == 0 ? 256 : b[6]) : -2) : 0;
			if (rtuLen > 0 && len >= rtuLen && Crc(b, 0, rtuLen - 2) == (b[rtuLen - 2] | b[rtuLen - 1] << 8))
			{
				byte[] pdu = Serve(b[0], b, 1, rtuLen - 3, via + " RTU", true);
				if (pdu != null)
				{
					reply = new byte[pdu.Length + 3];
					reply[0] = b[0];
					Array.Copy(pdu, 0, reply, 1, pdu.Length);
					int crc = Crc(reply, 0, reply.Length - 2);
					reply[reply.Length - 2] = (byte)crc;
					reply[reply.Length - 1] = (byte)(crc >> 8);
				}
				return rtuLen;
			}
			if (allowMbap && len >= 6 && b[2] == 0 && b[3] == 0 && (b[4] << 8 | b[5]) >= 2 && (b[4] << 8 | b[5]) <= 263)
			{
				int mbLen = 6 + (b[4] << 8 | b[5]);
				if (len < mbLen) return 0;
				byte[] pdu = Serve(b[6], b, 7, mbLen - 7, via + " MBAP", false);
				reply = new byte[pdu.Length + 7];
				Array.Copy(b, 0, reply, 0, 4);
				reply[4] = (byte)((pdu.Length + 1) >> 8);
				reply[5] = (byte)(pdu.Length + 1);
				reply[6] = b[6];
				Array.Copy(pdu, 0, reply, 7, pdu.Length);
				return mbLen;
			}
			if (rtuLen == -2 || (rtuLen > 0 && len < rtuLen) || (allowMbap && len < 6)) return 0;
			return -1;
		}

		/// <summary>Answers one request PDU b[off..off+n) addressed to unit; null = no reply (RTU broadcast or other id).</summary>
		static byte[] Serve(int unit, byte[] b, int off, int n, string via, bool rtu)
		{
			if (unit != Program.SlaveId && unit != 0 && (rtu || unit != 255))
			{
				Program.Log(via, "unit " + unit + " is not this controller (id " + Program.SlaveId + ")");
				return rtu ? null : new byte[] { (byte)(b[off] | 0x80), 0x0B };
			}
			int fc = b[off];
			int adr = n >= 3 ? b[off + 1] << 8 | b[off + 2] : 0;
			int cnt = n >= 5 ? b[off + 3] << 8 | b[off + 4] : 0;
			byte[] res;
			lock (Program.Lock)
			{
				if (fc == 3 && n == 5)
				{
					if (cnt < 1 || cnt > 128) res = Exception(fc, 3, via, "FC03 count " + cnt);
					else if (adr + cnt > 65536) res = Exception(fc, 2, via, "FC03 beyond the map");
					else
					{
						res = new byte[2 + cnt * 2];
						res[0] = 3;
						res[1] = (byte)(cnt * 2);
						for (int i = 0; i < cnt; i++)
						{
							res[2 + i * 2] = (byte)(Program.Reg[adr + i] >> 8);
							res[3 + i * 2] = (byte)Program.Reg[adr + i];
						}
						Program.Log(via, "FC03 read " + adr.ToString("X4") + " x" + cnt + " -> " + Words(adr, Math.Min(cnt, 8)) + (cnt > 8 ? " .." : ""));
					}
				}
				else if (fc == 6 && n == 5)
				{
					Program.Reg[adr] = (ushort)cnt;
					Program.Log(via, "FC06 write " + adr.ToString("X4") + " = " + Words(adr, 1));
					Program.Written(adr, 1);
					res = new byte[5];
					Array.Copy(b, off, res, 0, 5);
				}
				else if (fc == 16 && n >= 6)
				{
					if (cnt < 1 || cnt > 128 || (b[off + 5] == 0 ? 256 : b[off + 5]) != cnt * 2 || n != 6 + cnt * 2) res = Exception(fc, 3, via, "FC16 count " + cnt);
					else if (adr + cnt > 65536) res = Exception(fc, 2, via, "FC16 beyond the map");
					else
					{
						for (int i = 0; i < cnt; i++) Program.Reg[adr + i] = (ushort)(b[off + 6 + i * 2] << 8 | b[off + 7 + i * 2]);
						Program.Log(via, "FC16 write " + adr.ToString("X4") + " x" + cnt + " = " + Words(adr, Math.Min(cnt, 8)) + (cnt > 8 ? " .." : "")
							+ (unit == 0 ? " (broadcast)" : ""));
						Program.Written(adr, cnt);
						res = new byte[5];
						Array.Copy(b, off, res, 0, 5);
					}
				}
				else res = Exception(fc, 1, via, "function " + fc + " (" + n + " bytes)");
			}
			return rtu && unit == 0 ? null : res;
		}

		static byte[] Exception(int fc, int code, string via, string why)
		{
			Program.Log(via, "exception " + code + ": " + why);
			return new byte[] { (byte)(fc | 0x80), (byte)code };
		}

		static string Words(int adr, int n)
		{
			var s = new string[n];
			for (int i = 0; i < n; i++) s[i] = Program.Reg[adr + i].ToString("X4");
			return string.Join(" ", s);
		}
	}
}
