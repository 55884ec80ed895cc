// Stand-in for the generator-set controller (a device) and the relay server: its lines.
// NET: a TCP listener on 127.0.0.1 (the Controller connects to [Modem] PhoneNumber "127.0.0.1:PORT"),
// or dialling in to the Controller's own listener (port 502), like a GPRS controller does.
// COM/MODEM: a pseudo-terminal whose slave end is linked at PATH (Mono's SerialPort opens "COM1" as
// a path). On it the stand-in is a Hayes modem and the controller behind it: "AT..D.." answers
// "CONNECT 9600", other "AT.." "OK"; "+++" (answered "OK") then "ATH" hangs up ("NO CARRIER").
// Modbus RTU frames are answered whether a call is up (MODEM) or not (COM, a direct cable).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace GensetController
{
	static class Links
	{
		public static void Listen(int port)
		{
			var listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Program.Log("net", "listening on " + listener.LocalEndpoint);
			Run(() =>
			{
				while (true)
				{
					Socket s = listener.AcceptSocket();
					Run(() => ServeSocket(s, "net " + s.RemoteEndPoint));
				}
			});
		}

		public static void Dial(string target)
		{
			int colon = target.LastIndexOf(':');
			string host = target.Substring(0, colon);
			int port = int.Parse(target.Substring(colon + 1));
			Run(() =>
			{
				while (true)
				{
					try
					{
						var s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
						s.Connect(host, port);
						Program.Log("dial", "connected to " + target);
						ServeSocket(s, "dial " + target);
					}
					catch (SocketException) { }
					Thread.Sleep(2000);
				}
			});
		}

		static void ServeSocket(Socket s, string via)
		{
			Program.Log(via, "connected");
			try
			{
				Serve(buf => s.Receive(buf), data => s.Send(data), via, true, false);
			}
			catch (Exception e) when (e is SocketException || e is ObjectDisposedException) { }
			s.Close();
			Program.Log(via, "closed");
		}

		/// <summary>Reads the line until it ends (read returns 0) and answers every frame.</summary>
		static void Serve(Func<byte[], int> read, Action<byte[]> write, string via, bool allowMbap, bool hayes)
		{
			byte[] chunk = new byte[1024];
			byte[] buf = new byte[4096];
			int len = 0;
			bool call = false;
			DateTime last = DateTime.MinValue;
			while (true)
			{
				int n = read(chunk);
				if (n <= 0) return;
				// a pause of 300 ms ends a frame: a broken one is dropped (an AT command line waits for its CR)
				if (((DateTime.Now - last).TotalMilliseconds > 300 && !(hayes && len > 0 && (buf[0] == 'A' || buf[0] == 'a'))) || len + n > buf.Length) len = 0;
				last = DateTime.Now;
				Array.Copy(chunk, 0, buf, len, n);
				len += n;
				while (len > 0)
				{
					int used;
					byte[] reply = null;
					if (hayes && buf[0] == '+')
					{
						used = 1;
						while (used < len && buf[used] == '+') used++;
						if (used >= 3 && call) { Send(write, "OK"); Program.Log(via, "+++ escape to command mode"); }
					}
					else if (hayes && (buf[0] == 'A' || buf[0] == 'a') && (len == 1 || buf[1] == 'T' || buf[1] == 't'))
					{
						int cr = Array.IndexOf(buf, (byte)'\r', 0, len);
						if (cr < 0) used = len > 120 ? len : 0;
						else
						{
							used = cr + 1;
							string at = Encoding.ASCII.GetString(buf, 0, cr).Trim().ToUpperInvariant();
							Program.Log(via, "modem <- " + at);
							int d = DialAt(at);
							if (d > 0)
							{
								call = true;
								Send(write, "CONNECT 9600");
								Program.Log(via, "modem -> CONNECT 9600 (dialled " + at.Substring(d + 1).TrimStart('T', 'P') + ")");
							}
							else if (at.StartsWith("ATH") && call)
							{
								call = false;
								Send(write, "NO CARRIER");
								Program.Log(via, "modem -> NO CARRIER (hung up)");
							}
							else Send(write, "OK");
						}
					}
					else used = Modbus.Take(buf, len, allowMbap, via, out reply);
					if (used == 0) break;
					if (used < 0) used = 1;
					if (reply != null) write(reply);
					Array.Copy(buf, used, buf, 0, len - used);
					len -= used;
				}
			}
		}

		/// <summary>Index of the dial command D in an AT command line (not &amp;D and the like), or -1.</summary>
		static int DialAt(string at)
		{
			for (int i = 2; i < at.Length; i++)
			{
				if (at[i] == '&' || at[i] == '\\' || at[i] == '%') i++;
				else if (at[i] == 'D') return i;
			}
			return -1;
		}

		static void Send(Action<byte[]> write, string text)
		{
			write(Encoding.ASCII.GetBytes("\r\n" + text + "\r\n"));
		}

		// --- pseudo-terminal ---
		[DllImport("libc", SetLastError = true)] static extern int posix_openpt(int flags);
		[DllImport("libc", SetLastError = true)] static extern int grantpt(int fd);
		[DllImport("libc", SetLastError = true)] static extern int unlockpt(int fd);
		[DllImport("libc")] static extern IntPtr ptsname(int fd);
		[DllImport("libc", SetLastError = true)] static extern int open(string path, int flags);
		[DllImport("libc", SetLastError = true)] static extern IntPtr read(int fd, byte[] buf, IntPtr n);
		[DllImport("libc", SetLastError = true)] static extern IntPtr write(int fd, byte[] buf, IntPtr n);
		[DllImport("libc")] static extern int tcgetattr(int fd, byte[] termios);
		[DllImport("libc")] static extern void cfmakeraw(byte[] termios);
		[DllImport("libc")] static extern int tcsetattr(int fd, int when, byte[] termios);
		[DllImport("libc", SetLastError = true)] static extern int symlink(string target, string link);
		const int O_RDWR = 2, O_NOCTTY = 0x100;

		public static void Serial(string path)
		{
			int master = posix_openpt(O_RDWR | O_NOCTTY);
			if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0)
				throw new IOException("no pseudo-terminal: errno " + Marshal.GetLastWin32Error());
			string slave = Marshal.PtrToStringAnsi(ptsname(master));
			// keep the slave open here (raw, no echo) so the master stays readable while the Controller has it closed
			int keep = open(slave, O_RDWR | O_NOCTTY);
			var tio = new byte[256];
			tcgetattr(keep, tio);
			cfmakeraw(tio);
			tcsetattr(keep, 0, tio);
			var fi = new FileInfo(path);
			if (fi.Exists && (fi.Attributes & FileAttributes.ReparsePoint) == 0) throw new IOException(path + " exists and is no symlink");
			if (fi.Exists) File.Delete(path);
			if (symlink(slave, path) != 0) throw new IOException("cannot link " + path + ": errno " + Marshal.GetLastWin32Error());
			Program.Log("serial", path + " -> " + slave);
			string via = "serial " + path;
			Run(() => Serve(buf =>
			{
				while (true)
				{
					int n = (int)read(master, buf, (IntPtr)buf.Length);
					if (n > 0) return n;
					Thread.Sleep(50);
				}
			}, data => write(master, data, (IntPtr)data.Length), via, false, true));
		}

		static void Run(ThreadStart f)
		{
			new Thread(f) { IsBackground = true }.Start();
		}
	}
}
