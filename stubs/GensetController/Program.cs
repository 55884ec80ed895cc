// Stand-in for the generator-set controller (a device, controller type "GU331A") and for the
// relay server of CLIENT mode, neither of which can be had here. It holds the controller's
// Modbus register map, moves the engine and generator values over time, answers Modbus
// FC03/FC06/FC16 as RTU (CRC-16, low byte first) and as Modbus TCP (MBAP), on a TCP port,
// by dialling in to the Controller's listener, on a pseudo-terminal (with Hayes dialling)
// and behind the relay-server protocol of Meter.UserClient (Relay.cs).
//
// Register map of "GU331A" (word addresses, hex; data/setupdata.xml matches these):
//   0000-003F monitor block (adrJks..adrJke), also the data-record snapshot
//     0000 engine speed rpm          0001 water temperature C     0002 oil temperature C
//     0003 oil pressure kPa          0004 fuel level %            0005 battery voltage 0.1 V
//     0006 charger (D+) voltage 0.1 V 0007 generator frequency 0.1 Hz
//     0008-000A generator voltage L1-N, L2-N, L3-N V   000B-000D generator voltage L1-L2, L2-L3, L3-L1 V
//     000E-0010 generator current L1, L2, L3 A         0011 total active power kW
//     0012-0014 active power L1, L2, L3 kW             0015 apparent power kVA
//     0016 reactive power kvar       0017 power factor 0.01
//     0018-001A mains voltage L1-N, L2-N, L3-N V       001B mains frequency 0.1 Hz
//     001C-001D running hours h (high word, low word)  001E start count
//     001F-0020 energy kWh (high word, low word)       0021-002F, 0033-003F spare (0)
//     0030-0032 date/time (adrDateTime), BCD: 0030 = YY|MM, 0031 = DD|hh, 0032 = mm|ss
//               (writing these three words sets the controller clock)
//   0040 alarm (shutdown) code: 0 none, 11 high water temperature, 12 low oil pressure, 13 overspeed
//   0041 pre-alarm code:        0 none, 1 high water temperature, 2 low oil pressure, 3 low battery voltage
//   0042 lamp bits: 0 load switch closed (Cont), 1 Auto, 2 Man, 3 Test, 4 running (Start),
//        5 stopped (Stop), 6 horn muted (Mute), 7 mains normal, 8 generator normal, 9 pre-alarm, 10 alarm
//   0043 alarm-record pointer (iAlmRecPointer): next slot 0..127
//   0044 data-record pointer (iDataRecPointer): next slot 0..31
//   0050 command register written by btnCont..btnMute, one bit per command (kept as written):
//        bit 0 Cont (toggle load switch), 1 Auto, 2 Man, 3 Test (mode + start), 4 Start,
//        5 Stop (also resets a shutdown alarm), 6 Mute
//   0100-013F settings (adrSets..adrSete): 0100 rated speed 1500 rpm, 0101 rated voltage 230 V,
//        0102 rated frequency 500 (0.1 Hz), 0103 rated current 200 A, 0104 water temp pre-alarm 95 C,
//        0105 water temp shutdown 98 C, 0106 oil pressure pre-alarm 150 kPa, 0107 oil pressure
//        shutdown 100 kPa, 0108 overspeed 1710 rpm, 0109 low battery 220 (0.1 V), 010A load 60 %;
//        the rest 0
//   0200-021F calibration (adrAdjs..adrAdje), gains in 1/1000 (1000 = x1.000):
//        0200-0202 generator voltage L1..L3, 0203-0205 generator current L1..L3,
//        0206-0208 mains voltage L1..L3, 0209 battery voltage, 020A oil pressure, 020B water temperature;
//        the rest 0
//   0400-05FF alarm records (iAlmRecAdrStart..iAlmRecAdrEnd): 8 pages of 64 words (iAlmRecPageSize),
//        8-byte records (iAlmRecAdrLength) YY MM DD hh mm ss alarm pre-alarm (binary, cAlmRecIDtype DateTime)
//   0800-0FFF data records (iDataRecAdrStart..iDataRecAdrEnd): 32 pages of 64 words (iDataRecPageSize),
//        one 128-byte record per page (iDataRecAdrLength) = copy of 0000-003F (iDataRecToAdrStart1..End1),
//        date/time inside at 0030 (BCD, cDtFormat BCD); one record every --rec seconds
//   1022 RTU number (= --sn)      2000 preset register of the broadcast preset (kept as written)
using System;
using System.Collections.Generic;
using System.Threading;

namespace GensetController
{
	static class Program
	{
		// monitor block
		public const int AdrSpeed = 0x0000, AdrWaterT = 0x0001, AdrOilT = 0x0002, AdrOilP = 0x0003, AdrFuel = 0x0004;
		public const int AdrBattery = 0x0005, AdrCharger = 0x0006, AdrGenFreq = 0x0007, AdrGenULN = 0x0008, AdrGenULL = 0x000B;
		public const int AdrGenI = 0x000E, AdrKW = 0x0011, AdrKWPhase = 0x0012, AdrKVA = 0x0015, AdrKvar = 0x0016, AdrPF = 0x0017;
		public const int AdrMainsU = 0x0018, AdrMainsFreq = 0x001B, AdrHours = 0x001C, AdrStarts = 0x001E, AdrKWh = 0x001F;
		public const int AdrMonitor = 0x0000, MonitorWords = 0x40, AdrDateTime = 0x0030;
		// status and command
		public const int AdrAlarm = 0x0040, AdrPreAlarm = 0x0041, AdrLamps = 0x0042, AdrAlmRecPointer = 0x0043, AdrDataRecPointer = 0x0044;
		public const int AdrCommand = 0x0050;
		// settings
		public const int AdrSettings = 0x0100, SetRatedSpeed = 0x0100, SetRatedVolt = 0x0101, SetRatedFreq = 0x0102, SetRatedCurr = 0x0103;
		public const int SetWaterPre = 0x0104, SetWaterShut = 0x0105, SetOilPre = 0x0106, SetOilShut = 0x0107, SetOverspeed = 0x0108;
		public const int SetBattLow = 0x0109, SetLoad = 0x010A;
		// calibration
		public const int AdrCalib = 0x0200, CalGenU = 0x0200, CalGenI = 0x0203, CalMainsU = 0x0206, CalBattery = 0x0209, CalOilP = 0x020A, CalWaterT = 0x020B;
		// records
		public const int AlmRecStart = 0x0400, AlmRecPageWords = 64, AlmRecBytes = 8, AlmRecSlots = 128;
		public const int DataRecStart = 0x0800, DataRecPageWords = 64, DataRecSlots = 32;
		public const int AdrRtuNumber = 0x1022;
		// lamp / command bits
		public const int BitCont = 0, BitAuto = 1, BitMan = 2, BitTest = 3, BitStart = 4, BitStop = 5, BitMute = 6;
		public const int BitMains = 7, BitGen = 8, BitPreAlarm = 9, BitAlarm = 10;

		public static readonly ushort[] Reg = new ushort[65536];
		public static readonly object Lock = new object();
		public static int SlaveId = 1;
		public static int Sn = 10010;
		static int giRecSeconds = 60;

		static bool bRunning = true, bLoad = true, bMuted;
		static int giMode = BitAuto, giRunSeconds, giSinceStart;
		static double gdWaterT = 60, gdOilT = 60, gdSpeed = 1500, gdRunHours, gdKWh;
		static TimeSpan gtClockOffset = TimeSpan.Zero;
		static double gdNextRec;
		static readonly Random rnd = new Random();
		static readonly DateTime gtStart = DateTime.Now;

		static int Main(string[] args)
		{
			var listen = new List<int>();
			var dial = new List<string>();
			var serial = new List<string>();
			var relay = new List<int>();
			try
			{
				for (int i = 0; i < args.Length; i++)
				{
					switch (args[i])
					{
						case "--listen": listen.Add(int.Parse(args[++i])); break;
						case "--dial": dial.Add(args[++i]); break;
						case "--serial": serial.Add(args[++i]); break;
						case "--relay": relay.Add(int.Parse(args[++i])); break;
						case "--id": SlaveId = int.Parse(args[++i]); break;
						case "--sn": Sn = int.Parse(args[++i]); break;
						case "--rec": giRecSeconds = Math.Max(1, int.Parse(args[++i])); break;
						case "--help": case "-h": Help(); return 0;
						default: throw new ArgumentException("unknown option " + args[i]);
					}
				}
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
			{
				Console.Error.WriteLine(e.Message == null ? "bad arguments" : e.Message);
				Help();
				return 2;
			}
			if (listen.Count + dial.Count + serial.Count + relay.Count == 0)
			{
				Help();
				return 2;
			}
			InitMap();
			try
			{
				foreach (int p in listen) Links.Listen(p);
				foreach (string d in dial) Links.Dial(d);
				foreach (string s in serial) Links.Serial(s);
				foreach (int p in relay) Relay.Start(p);
			}
			catch (Exception e) when (e is System.IO.IOException || e is System.Net.Sockets.SocketException)
			{
				Console.Error.WriteLine(e.Message);
				return 1;
			}
			while (true)
			{
				Thread.Sleep(1000);
				lock (Lock) Tick();
			}
		}

		static void Help()
		{
			Console.WriteLine(@"GensetController - stand-in for the generator-set controller GU331A and the relay server
usage: mono GensetController.exe [options]   (options can be combined)
  --listen PORT     NET mode: Modbus RTU or Modbus TCP (MBAP) on 127.0.0.1:PORT
                    (Controller setup.ini [Modem] PhoneNumber=127.0.0.1:PORT)
  --dial HOST:PORT  NET mode, Controller listening: connect to its listener (port 502) and answer there
  --serial PATH     COM and MODEM mode: make PATH a symlink to a new pseudo-terminal and answer Modbus RTU
                    and Hayes commands (ATD.. -> CONNECT 9600, +++ / ATH hang up) on it; start the
                    Controller with LD_PRELOAD=<this folder>/libptyshim.so so Mono's SerialPort opens it
  --relay PORT      CLIENT mode: relay server of Meter.UserClient on 127.0.0.1:PORT
                    (setup.ini [CLIENT] ServerIP=127.0.0.1, ServerPort=PORT, RTUsn=the --sn value)
  --id N            Modbus slave id (default 1, setup.ini [Controller] ID)
  --sn N            RTU serial number behind the relay (default 10010)
  --rec SECONDS     interval of the data records (default 60)
One line per request is printed on stdout.");
		}

		static void InitMap()
		{
			ushort[] settings = { 1500, 230, 500, 200, 95, 98, 150, 100, 1710, 220, 60 };
			Array.Copy(settings, 0, Reg, AdrSettings, settings.Length);
			for (int i = 0; i < 12; i++) Reg[AdrCalib + i] = 1000;
			Reg[AdrRtuNumber] = (ushort)Sn;
			Reg[AdrStarts] = 1;
			Tick();
			DataRecord();
		}

		public static DateTime Now() { return DateTime.Now + gtClockOffset; }

		static byte Bcd(int v) { return (byte)((v / 10 << 4) | (v % 10)); }
		static int FromBcd(int b) { return (b >> 4) * 10 + (b & 0xF); }
		static double Jitter(double a) { return (rnd.NextDouble() * 2 - 1) * a; }
		static ushort W(double v) { return (ushort)Math.Max(0, Math.Min(65535, Math.Round(v))); }
		static double Cal(int adr) { return Reg[adr] / 1000.0; }

		/// <summary>Called after a Modbus write (lock held): commands and the clock act at once.</summary>
		public static void Written(int adr, int n)
		{
			if (adr <= AdrCommand && AdrCommand < adr + n) Command(Reg[AdrCommand]);
			if (adr <= AdrDateTime + 2 && AdrDateTime < adr + n)
			{
				try
				{
					var t = new DateTime(2000 + FromBcd(Reg[AdrDateTime] >> 8), FromBcd(Reg[AdrDateTime] & 0xFF), FromBcd(Reg[AdrDateTime + 1] >> 8),
						FromBcd(Reg[AdrDateTime + 1] & 0xFF), FromBcd(Reg[AdrDateTime + 2] >> 8), FromBcd(Reg[AdrDateTime + 2] & 0xFF));
					gtClockOffset = t - DateTime.Now;
					Log("clock", "clock set to " + t.ToString("yyyy-MM-dd HH:mm:ss"));
				}
				catch (ArgumentException) { Log("clock", "invalid date/time written, clock kept"); }
			}
		}

		static void Command(int v)
		{
			var done = new List<string>();
			if ((v & 1 << BitCont) != 0) { bLoad = !bLoad && bRunning; done.Add(bLoad ? "load on" : "load off"); }
			if ((v & 1 << BitAuto) != 0) { giMode = BitAuto; done.Add("auto"); }
			if ((v & 1 << BitMan) != 0) { giMode = BitMan; done.Add("manual"); }
			if ((v & 1 << BitTest) != 0) { giMode = BitTest; StartEngine(); done.Add("test"); }
			if ((v & 1 << BitStart) != 0) { StartEngine(); done.Add("start"); }
			if ((v & 1 << BitStop) != 0)
			{
				bRunning = false; bLoad = false; Reg[AdrAlarm] = 0;
				done.Add("stop");
			}
			if ((v & 1 << BitMute) != 0) { bMuted = true; done.Add("mute"); }
			Log("command", "command register = 0x" + v.ToString("X4") + " (" + string.Join(", ", done) + ")");
			Lamps();
		}

		static void StartEngine()
		{
			if (bRunning || Reg[AdrAlarm] != 0) return;
			bRunning = true;
			giSinceStart = 0;
			Reg[AdrStarts]++;
		}

		/// <summary>One second of the engine and generator (lock held).</summary>
		static void Tick()
		{
			double t = (DateTime.Now - gtStart).TotalSeconds;
			double rated = Math.Max(1, (int)Reg[SetRatedSpeed]);
			gdSpeed += ((bRunning ? rated : 0) - gdSpeed) * 0.6;
			if (gdSpeed < 5) gdSpeed = 0;
			double speed = bRunning ? gdSpeed + Jitter(3) : gdSpeed;
			double k = speed / rated;
			if (bRunning) { giSinceStart++; giRunSeconds++; }
			gdWaterT += ((bRunning ? 82 + 15 * Math.Sin(2 * Math.PI * t / 300) : 25) - gdWaterT) * 0.2;
			gdOilT += ((bRunning ? gdWaterT + 6 : 25) - gdOilT) * 0.2;
			double oilp = bRunning ? (350 + 20 * Math.Sin(t / 7)) * Math.Min(1, k) : 0;
			Reg[AdrSpeed] = W(speed);
			Reg[AdrWaterT] = W(gdWaterT * Cal(CalWaterT));
			Reg[AdrOilT] = W(gdOilT);
			Reg[AdrOilP] = W(oilp * Cal(CalOilP));
			Reg[AdrFuel] = W(Math.Max(5, 90 - giRunSeconds / 600.0));
			Reg[AdrBattery] = W(((bRunning ? 276 : 245) + Jitter(2)) * Cal(CalBattery));
			Reg[AdrCharger] = W(bRunning ? 275 + Jitter(2) : 0);
			Reg[AdrGenFreq] = W(Reg[SetRatedFreq] * k);
			double pf = 0.85 + 0.05 * Math.Sin(t / 30), kw = 0, kva = 0;
			double[] u = new double[3];
			for (int p = 0; p < 3; p++)
			{
				u[p] = bRunning ? (Reg[SetRatedVolt] * Math.Min(1.05, k) + Jitter(2)) * Cal(CalGenU + p) : 0;
				double i = bRunning && bLoad ? (Reg[SetRatedCurr] * Reg[SetLoad] / 100.0 * (1 + 0.1 * Math.Sin(t / 20 + p)) + Jitter(1)) * Cal(CalGenI + p) : 0;
				Reg[AdrGenULN + p] = W(u[p]);
				Reg[AdrGenI + p] = W(i);
				Reg[AdrKWPhase + p] = W(u[p] * i * pf / 1000);
				kw += u[p] * i * pf / 1000;
				kva += u[p] * i / 1000;
				Reg[AdrMainsU + p] = W((230 + Jitter(2)) * Cal(CalMainsU + p));
			}
			for (int p = 0; p < 3; p++) Reg[AdrGenULL + p] = W(Math.Sqrt(u[p] * u[p] + u[(p + 1) % 3] * u[(p + 1) % 3] + u[p] * u[(p + 1) % 3]));
			Reg[AdrKW] = W(kw);
			Reg[AdrKVA] = W(kva);
			Reg[AdrKvar] = W(Math.Sqrt(Math.Max(0, kva * kva - kw * kw)));
			Reg[AdrPF] = W(kva > 0 ? pf * 100 : 0);
			Reg[AdrMainsFreq] = W(500 + Jitter(1));
			gdRunHours = giRunSeconds / 3600.0;
			gdKWh += kw / 3600;
			Reg[AdrHours] = (ushort)((int)gdRunHours >> 16); Reg[AdrHours + 1] = (ushort)(int)gdRunHours;
			Reg[AdrKWh] = (ushort)((int)gdKWh >> 16); Reg[AdrKWh + 1] = (ushort)(int)gdKWh;
			DateTime now = Now();
			Reg[AdrDateTime] = (ushort)(Bcd(now.Year % 100) << 8 | Bcd(now.Month));
			Reg[AdrDateTime + 1] = (ushort)(Bcd(now.Day) << 8 | Bcd(now.Hour));
			Reg[AdrDateTime + 2] = (ushort)(Bcd(now.Minute) << 8 | Bcd(now.Second));

			int alarm = Reg[AdrAlarm], pre = 0;
			if (bRunning)
			{
				if (gdWaterT >= Reg[SetWaterShut]) alarm = 11;
				else if (giSinceStart > 5 && oilp < Reg[SetOilShut]) alarm = 12;
				else if (speed >= Reg[SetOverspeed]) alarm = 13;
				if (gdWaterT >= Reg[SetWaterPre]) pre = 1;
				else if (giSinceStart > 5 && oilp < Reg[SetOilPre]) pre = 2;
			}
			if (pre == 0 && Reg[AdrBattery] < Reg[SetBattLow]) pre = 3;
			if (alarm != 0) { bRunning = false; bLoad = false; }
			if ((alarm != 0 && alarm != Reg[AdrAlarm]) || (pre != 0 && pre != Reg[AdrPreAlarm]))
			{
				bMuted = false;
				AlarmRecord(now, alarm, pre);
			}
			Reg[AdrAlarm] = (ushort)alarm;
			Reg[AdrPreAlarm] = (ushort)pre;
			Lamps();
			if (gdNextRec == 0) gdNextRec = giRecSeconds;
			if (t >= gdNextRec) { gdNextRec += giRecSeconds; DataRecord(); }
		}

		static void Lamps()
		{
			int v = 1 << giMode;
			if (bLoad) v |= 1 << BitCont;
			v |= bRunning ? 1 << BitStart : 1 << BitStop;
			if (bMuted) v |= 1 << BitMute;
			v |= 1 << BitMains;
			if (bRunning && Reg[AdrGenULN] > Reg[SetRatedVolt] * 0.9) v |= 1 << BitGen;
			if (Reg[AdrPreAlarm] != 0) v |= 1 << BitPreAlarm;
			if (Reg[AdrAlarm] != 0) v |= 1 << BitAlarm;
			Reg[AdrLamps] = (ushort)v;
		}

		static void AlarmRecord(DateTime now, int alarm, int pre)
		{
			int slot = Reg[AdrAlmRecPointer] % AlmRecSlots;
			int a = AlmRecStart + slot * AlmRecBytes / 2;
			Reg[a] = (ushort)((now.Year % 100) << 8 | now.Month);
			Reg[a + 1] = (ushort)(now.Day << 8 | now.Hour);
			Reg[a + 2] = (ushort)(now.Minute << 8 | now.Second);
			Reg[a + 3] = (ushort)((alarm & 0xFF) << 8 | (pre & 0xFF));
			Reg[AdrAlmRecPointer] = (ushort)((slot + 1) % AlmRecSlots);
			Log("record", "alarm record " + slot + " at " + a.ToString("X4") + ": alarm " + alarm + ", pre-alarm " + pre);
		}

		static void DataRecord()
		{
			int slot = Reg[AdrDataRecPointer] % DataRecSlots;
			int a = DataRecStart + slot * DataRecPageWords;
			Array.Copy(Reg, AdrMonitor, Reg, a, MonitorWords);
			Reg[AdrDataRecPointer] = (ushort)((slot + 1) % DataRecSlots);
			Log("record", "data record " + slot + " at " + a.ToString("X4"));
		}

		public static void Log(string via, string text)
		{
			Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + via + " " + text);
		}
	}
}
