// Stand-in for an RTG-OM light meter on UDP ("Wi-Fi"), the device OneApp (Meter/OneApp) talks to.
// Requests arrive on 127.0.0.1:2000 (OneApp sends long commands in two datagrams: the first
// character, then the rest and "\r"); each reply line ("...\r\n") goes to the sender's IP at the
// reply port from OneApp's device list. The readings come from a simulated light falling on a
// photodiode, and from the meter's own state (zero, 100 %, peak, integral, range, factors...).
// Start: mono LightMeter.exe [reply port, default 2001] [friendly name]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace LightMeter
{
	public class RtgOm
	{
		static readonly CultureInfo inv = CultureInfo.InvariantCulture;
		static readonly double[] range_max = { 0, 1e-3, 3e-6, 3e-7, 3e-10 };  // full scale of Rf 1..4 (A)
		static readonly double[] rf_ohms = { 0, 3e3, 1e6, 1e7, 1e10 };

		readonly object gate = new object();
		readonly int reply_port;
		readonly Random noise = new Random();
		readonly DateTime t0 = DateTime.Now;
		readonly Dictionary<int, string> factors = new Dictionary<int, string> { { 1, "Photopic:lux" }, { 2, "UVA:mW/cm2" }, { 3, "Radiometric" } };
		readonly Dictionary<int, double> sensitivity = new Dictionary<int, double> { { 1, 1.0e8 }, { 2, 2.5e5 }, { 3, 4.0e4 } };
		string friendly_name;
		int factor = 1, sample_ms, rf;
		bool five_volt_bias, peak_on, integrating, integral_saturated;
		double ambient, hundred = double.NaN, peak = double.NaN, integral;
		UdpClient udp;

		public RtgOm(int reply_port, string friendly_name)
		{
			this.reply_port = reply_port;
			this.friendly_name = friendly_name;
		}

		public static void Main(string[] args)
		{
			var m = new RtgOm(args.Length > 0 ? int.Parse(args[0]) : 2001, args.Length > 1 ? args[1] : "RTG-OM-1");
			m.Start();
			Console.WriteLine("RTG-OM stand-in on 127.0.0.1:2000, replies to port " + m.reply_port + "; Ctrl-C ends");
			Thread.Sleep(Timeout.Infinite);
		}

		public void Start()
		{
			udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 2000));
			new Thread(serve) { IsBackground = true }.Start();
			new Thread(sample) { IsBackground = true }.Start();
		}

		public void Stop() { udp.Close(); }

		// photodiode current (A): dark current plus a light that drifts slowly and flickers a little
		double current()
		{
			double t = (DateTime.Now - t0).TotalSeconds;
			double light = 2e-6 * (1 + 0.5 * Math.Sin(2 * Math.PI * t / 20)) * (1 + 0.01 * (noise.NextDouble() - 0.5));
			return (five_volt_bias ? 2e-9 : 5e-10) + light;
		}

		int rf_in_use(double i)
		{
			if (rf != 0) return rf;
			for (int r = 4; r > 1; r--) if (i < range_max[r]) return r;
			return 1;
		}

		bool saturated(double i) { return i >= range_max[rf_in_use(i)]; }

		double light_level(double i) { return (i - ambient) * sensitivity[factor]; }

		// the meter samples all the time: peak and integral follow every sample
		void sample()
		{
			DateTime last = DateTime.Now;
			while (true)
			{
				Thread.Sleep(sample_ms == 0 ? 100 : sample_ms);
				lock (gate)
				{
					double i = current(), dt = (DateTime.Now - last).TotalSeconds;
					last = DateTime.Now;
					if (!factors.ContainsKey(factor)) continue;
					if (peak_on && !saturated(i)) peak = double.IsNaN(peak) ? light_level(i) : Math.Max(peak, light_level(i));
					if (integrating) { integral += light_level(i) * dt; integral_saturated |= saturated(i); }
				}
			}
		}

		void serve()
		{
			var pending = new Dictionary<string, string>();
			while (true)
			{
				IPEndPoint from = null;
				byte[] data;
				try { data = udp.Receive(ref from); }
				catch (ObjectDisposedException) { return; }
				catch (SocketException) { continue; }
				string key = from.ToString();
				pending.TryGetValue(key, out string text);
				text += Encoding.ASCII.GetString(data);
				if (!text.Contains("\r")) { pending[key] = text; continue; }
				pending.Remove(key);
				string[] reply;
				lock (gate) reply = answer(text.Substring(0, text.IndexOf('\r')).Trim());
				Thread.Sleep(20);  // turnaround; OneApp listens only after its request is out
				foreach (string line in reply)
				{
					byte[] b = Encoding.ASCII.GetBytes(line + "\r\n");
					udp.Send(b, b.Length, new IPEndPoint(from.Address, reply_port));
				}
			}
		}

		static string sci(double v) { return v.ToString("0.000000e+00", inv); }

		public string[] answer(string command)
		{
			string[] w = command.Split(' ');
			int n = 0;
			if (w.Length > 1 && !int.TryParse(w[1], out n)) return new[] { "-999" };
			double i = current();
			bool sat = saturated(i), has_factor = factors.ContainsKey(factor);
			double transmission = 100 * (i - ambient) / (hundred - ambient);
			switch (w[0])
			{
				case "gc":
				case "getcurrent": return new[] { sat ? "-500" : sci(i) };
				case "gi": return new[] { !has_factor ? "-500" : sat ? "-502" : sci(light_level(i)) };
				case "gt": return new[] { double.IsNaN(hundred) ? "-500" : transmission.ToString("0.000", inv) };
				case "go": return new[] { double.IsNaN(hundred) ? "-500" : (-Math.Log10(Math.Max(transmission, 1e-6) / 100)).ToString("0.0000", inv) };
				case "getpeak": return new[] { !has_factor ? "-500" : sci(double.IsNaN(peak) ? light_level(i) : peak) };
				case "startpeak": peak_on = true; peak = double.NaN; return new[] { "0" };
				case "stoppeak": peak_on = false; return new[] { "0" };
				case "startintegrate": integrating = true; integral = 0; integral_saturated = false; return new[] { "0" };
				case "stopintegrate": integrating = false; return new[] { "0" };
				case "getintegrate": return new[] { integral_saturated ? "-500" : sci(integral) };
				case "clearambientlevel": ambient = 0; return new[] { "0" };
				case "setambientlevel": ambient = i; return new[] { "0" };
				case "getambientlevel": return new[] { sci(ambient) };
				case "set100perc": hundred = i; return new[] { "0" };
				case "usefeedbackrestemp": if (n < 0 || n > 4) return new[] { "-999" }; rf = n; return new[] { "0" };
				case "usefeedbackres": return new[] { rf_in_use(i).ToString() };
				case "getfeedbackres": return new[] { sci(rf_ohms[rf_in_use(i)]) };
				case "setsampletimetemp": sample_ms = n; return new[] { "0" };
				case "getsampletime": return new[] { (sample_ms == 0 ? 100 : sample_ms).ToString() };
				case "set0vbias": five_volt_bias = false; return new[] { "0" };
				case "set5vbias": five_volt_bias = true; return new[] { "0" };
				case "usecalfactortemp": if (!factors.ContainsKey(n)) return new[] { "-502" }; factor = n; return new[] { "0" };
				case "getcalfactor": return new[] { factors.ContainsKey(n) ? factors[n] + " " + sensitivity[n].ToString("0.000e+00", inv) : "-502" };
				case "getdatetime": return new[] { DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", inv) };
				case "getecaldate": return new[] { "1710460800" };
				case "getauxserialno": return new[] { "OM-104233" };
				case "getfwversion": return new[] { "2.1.4" };
				case "getmodelname": return new[] { "RTG-OM" };
				case "getfriendlyname": return new[] { friendly_name };
				case "getambienttemp": return new[] { (72 + (DateTime.Now - t0).TotalMinutes % 2).ToString("0.0", inv) };
				case "gettemp": return new[] { (86 + (five_volt_bias ? 4 : 0) + 1e6 * i).ToString("0.0", inv) };
				case "getall": return new[] { "gc " + answer("gc")[0], "gi " + answer("gi")[0], "gt " + answer("gt")[0], "go " + answer("go")[0] };
				case "getinfo":
					return new[] { "Model: RTG-OM", "Serial: " + answer("getauxserialno")[0], "FW: " + answer("getfwversion")[0], "Name: " + friendly_name,
						"Factor: " + factor, "Sample time (ms): " + answer("getsampletime")[0], "Rf: " + rf_in_use(i) + (rf == 0 ? " (auto)" : ""), "Bias: " + (five_volt_bias ? "5V" : "0V") };
				case "help":
					return new[] { "RTG-OM commands:", "gc gi gt go getcurrent getpeak startpeak stoppeak", "startintegrate stopintegrate getintegrate",
						"clearambientlevel setambientlevel getambientlevel set100perc", "usefeedbackrestemp <0-4> usefeedbackres getfeedbackres",
						"setsampletimetemp <ms> getsampletime set0vbias set5vbias", "usecalfactortemp <1-20> getcalfactor <1-20>",
						"getdatetime getecaldate getauxserialno getfwversion getmodelname getfriendlyname", "getambienttemp gettemp getall getinfo help" };
				default: return new[] { "-999 unknown command" };
			}
		}
	}
}
