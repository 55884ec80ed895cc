// Stand-in for the relay server of CLIENT mode (and, behind it, the generator-set controller):
// Meter.UserClient connects to [CLIENT] ServerIP:ServerPort and exchanges messages of a 16-byte
// header and a payload, the same layout both ways (all numbers big-endian):
//   bytes 0-2   ilinecode (connect code)      bytes 3-4   command
//   bytes 5-6   icustomer                     bytes 7-9   iclientid
//   bytes 10-13 idestid (RTU serial number)   bytes 14-15 payload length
// Commands (reply = request | 0x0100):
//   0x0000 Modbus frame (Modbus TCP ADU, or RTU) for RTU idestid -> answered from the register map
//          with command 0x0000, idestid = the RTU, payload = the Modbus reply
//   0x0001 link test -> 0x0101          0x0011 user list -> 0x0111 (payload: lines "clientid,customer,address")
//   0x0012 RTU list -> 0x0112 (payload: lines "serial,GU331A,online")
//   0x0040 disconnect request -> 0x0140 (payload "BYE"), then the server closes the connection
// Each reply goes out in one send; the client splits what it reads into messages by bytes 14-15.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GensetController
{
	static class Relay
	{
		static readonly List<string> users = new List<string>();

		public static void Start(int port)
		{
			var listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Program.Log("relay", "listening on " + listener.LocalEndpoint + ", RTU " + Program.Sn);
			new Thread(() =>
			{
				while (true)
				{
					Socket s = listener.AcceptSocket();
					new Thread(() => Client(s)) { IsBackground = true }.Start();
				}
			}) { IsBackground = true }.Start();
		}

		static void Client(Socket s)
		{
			string via = "relay " + s.RemoteEndPoint;
			string user = null;
			Program.Log(via, "connected");
			byte[] buf = new byte[70000];
			int len = 0;
			try
			{
				while (true)
				{
					int n = s.Receive(buf, len, buf.Length - len, SocketFlags.None);
					if (n <= 0) break;
					len += n;
					while (len >= 16 && len >= 16 + (buf[14] << 8 | buf[15]))
					{
						int plen = buf[14] << 8 | buf[15];
						int cmd = buf[3] << 8 | buf[4];
						int dest = buf[10] << 24 | buf[11] << 16 | buf[12] << 8 | buf[13];
						if (user == null)
						{
							user = (buf[7] << 16 | buf[8] << 8 | buf[9]) + "," + (buf[5] << 8 | buf[6]) + "," + s.RemoteEndPoint;
							lock (users) users.Add(user);
						}
						byte[] head = new byte[16];
						Array.Copy(buf, head, 16);
						byte[] payload = new byte[plen];
						Array.Copy(buf, 16, payload, 0, plen);
						Array.Copy(buf, 16 + plen, buf, 0, len - 16 - plen);
						len -= 16 + plen;
						if (!Answer(s, via, head, cmd, dest, payload)) { s.Shutdown(SocketShutdown.Both); len = -1; break; }
					}
					if (len < 0) break;
				}
			}
			catch (SocketException) { }
			catch (ObjectDisposedException) { }
			if (user != null) lock (users) users.Remove(user);
			s.Close();
			Program.Log(via, "closed");
		}

		/// <summary>Answers one message; false when the connection is to be closed.</summary>
		static bool Answer(Socket s, string via, byte[] head, int cmd, int dest, byte[] payload)
		{
			switch (cmd)
			{
				case 0x0000:
					if (dest != Program.Sn)
					{
						Program.Log(via, "Modbus frame for RTU " + dest + ": no such RTU here (" + Program.Sn + ")");
						return true;
					}
					byte[] reply;
					int used = Modbus.Take(payload, payload.Length, true, via + " RTU " + dest, out reply);
					if (used <= 0) Program.Log(via, "Modbus frame for RTU " + dest + " not understood (" + payload.Length + " bytes)");
					if (reply != null) Send(s, head, 0x0000, dest, reply);
					return true;
				case 0x0001:
					Program.Log(via, "link test");
					Send(s, head, 0x0101, 0, new byte[0]);
					return true;
				case 0x0011:
					string list;
					lock (users) list = string.Join("", users.ConvertAll(u => u + "\r\n"));
					Program.Log(via, "user list: " + list.Replace("\r\n", "; "));
					Send(s, head, 0x0111, 0, Encoding.ASCII.GetBytes(list));
					return true;
				case 0x0012:
					Program.Log(via, "RTU list: " + Program.Sn);
					Send(s, head, 0x0112, 0, Encoding.ASCII.GetBytes(Program.Sn + ",GU331A,online\r\n"));
					return true;
				case 0x0040:
					Program.Log(via, "disconnect request");
					Send(s, head, 0x0140, 0, Encoding.ASCII.GetBytes("BYE"));
					Thread.Sleep(200);
					return false;
				default:
					Program.Log(via, "unknown command 0x" + cmd.ToString("X4") + " (" + payload.Length + " bytes)");
					return true;
			}
		}

		static void Send(Socket s, byte[] head, int cmd, int dest, byte[] payload)
		{
			byte[] m = new byte[16 + payload.Length];
			Array.Copy(head, m, 16);
			m[3] = (byte)(cmd >> 8);
			m[4] = (byte)cmd;
			m[10] = (byte)(dest >> 24);
			m[11] = (byte)(dest >> 16);
			m[12] = (byte)(dest >> 8);
			m[13] = (byte)dest;
			m[14] = (byte)(payload.Length >> 8);
			m[15] = (byte)payload.Length;
			Array.Copy(payload, 0, m, 16, payload.Length);
			s.Send(m);
		}
	}
}
