using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OneAppTests
{
	// OneApp as a person runs it: `mono OneApp.exe` with its home folder in a temp folder, driven by
	// lines on standard input, against the stand-in meter of stubs/LightMeter on 127.0.0.1.
	sealed class App : IDisposable
	{
		readonly LightMeter.RtgOm meter = new LightMeter.RtgOm(2001, "RTG-OM-1");
		public readonly string Home = Path.Combine(Path.GetTempPath(), "oneapp-" + Guid.NewGuid().ToString("N"));
		readonly Process p;

		/// <summary>
		/// devices is written as the wireless device list, one ip,port per line, and config as
		/// OneApp_config.txt; both are written before the app starts and reads them.
		/// </summary>
		public App(string devices = "127.0.0.1,2001\n", string config = "Discovery Type,3\n")
		{
			meter.Start();
			Directory.CreateDirectory(Inventory);
			File.WriteAllText(Path.Combine(Inventory, "wireless device list.csv"), devices);
			File.WriteAllText(Path.Combine(Inventory, "OneApp_config.txt"), config);
			// The app is the assembly holding Meter.MainWindowController, started under mono with
			// HOME moved into the temp folder so that its TALDERIX folders are created there.
			var si = new ProcessStartInfo("mono", "\"" + typeof(Meter.MainWindowController).Assembly.Location + "\"")
			{ UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
			si.EnvironmentVariables["HOME"] = Home;
			p = Process.Start(si);
			// The first scan is over once the main window reports no device or shows a numeric
			// reading.
			Until(() => Get("MainWindow", "info_label") == "No Device Found." || IsNumber(Get("MainWindow", "display_tb")));
		}

		public string Inventory => Path.Combine(Home, "TALDERIX", "Inventory");
		public string Reports => Path.Combine(Home, "TALDERIX", "Reports");

		public string Send(string line)
		{
			p.StandardInput.WriteLine(line);
			var s = new StringBuilder();
			string l;
			while ((l = p.StandardOutput.ReadLine()) != null && l != ".") s.Append(l + "\n");
			return s.ToString();
		}

		public void Do(params string[] lines)
		{
			foreach (string l in lines) Assert.Equal("ok\n", Send(l));
		}

		// an outlet's value as `show` prints it, without quotes
		public string Get(string window, string outlet)
		{
			// An outlet's value runs, possibly over several lines, up to the next indented outlet
			// line or the end of the output. The lazy match under Singleline keeps it from
			// swallowing later outlets. The result is null when the outlet is not listed.
			Match m = Regex.Match(Send("show " + window), "^  " + outlet + ": (.*?)\n(?=  \\w+: |\\z)", RegexOptions.Multiline | RegexOptions.Singleline);
			return m.Success ? m.Groups[1].Value.Trim('"', '\n') : null;
		}

		public string Until(Func<bool> ok, int ms = 15000)
		{
			// Polls every 200 ms and fails the test once the elapsed count reaches ms, 15 s by
			// default.
			for (int t = 0; !ok(); t += 200)
			{
				Assert.True(t < ms, "timed out");
				Thread.Sleep(200);
			}
			return "";
		}

		/// <summary>
		/// Readings are printed with a dot, so parsing uses the invariant culture; texts such as
		/// Error or Set 100%! are not numbers.
		/// </summary>
		public static bool IsNumber(string s) { return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out _); }
		public static double Number(string s) { return double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture); }

		public void Dispose()
		{
			// quit is sent without reading its reply. An app still running after 10 s is killed,
			// and then the meter stops and the home folder is deleted.
			p.StandardInput.WriteLine("quit");
			if (!p.WaitForExit(10000)) p.Kill();
			meter.Stop();
			Directory.Delete(Home, true);
		}
	}

	public class OneAppJobs
	{
		[Fact]
		public void Scan_finds_the_meter_and_the_reading_changes()
		{
			using var app = new App();
			Assert.Equal("RTG-OM-1\\r", app.Get("MainWindow", "friendly_name_tb"));
			Assert.Equal("127.0.0.1:2001", app.Get("MainWindow", "port_id_tb"));
			Assert.Equal("Current (A)", app.Get("MainWindow", "data_display_label"));
			string first = app.Get("MainWindow", "display_tb");
			app.Until(() => app.Get("MainWindow", "display_tb") != first);
			Assert.InRange(App.Number(app.Get("MainWindow", "display_tb")), 5e-7, 4e-6);
		}

		[Fact]
		public void Hundred_percent_zero_and_hold()
		{
			using var app = new App();
			// Two presses step from Current (A) through lux to %Transmission, which asks for a
			// 100% reference first.
			app.Do("MainWindow display_button:", "MainWindow display_button:");
			app.Until(() => app.Get("MainWindow", "display_tb") == "Set 100%!");
			app.Do("MainWindow hold_button:", "MainWindow one_hundred_percent_button:");
			Assert.Equal("[] (on)", app.Get("MainWindow", "hold_button_outlet"));
			Assert.Equal("100% Set!", app.Get("MainWindow", "display_tb"));
			app.Do("MainWindow hold_button:");
			app.Until(() => App.IsNumber(app.Get("MainWindow", "display_tb")));
			// Once hold is released, the reading is relative to the reference, so it lies near
			// 100.
			Assert.InRange(App.Number(app.Get("MainWindow", "display_tb")), 60, 140);

			// Three presses go through Optical Density and Current (A) back to lux, and zero is
			// set while holding.
			app.Do("MainWindow display_button:", "MainWindow display_button:", "MainWindow display_button:", "MainWindow hold_button:", "MainWindow zero_button:");
			Assert.Equal("lux", app.Get("MainWindow", "data_display_label"));
			Assert.Equal("Zero Set!", app.Get("MainWindow", "display_tb"));
			Thread.Sleep(1000);
			Assert.Equal("Zero Set!", app.Get("MainWindow", "display_tb"));
			app.Do("MainWindow hold_button:");
			app.Until(() => App.IsNumber(app.Get("MainWindow", "display_tb")));
			Assert.InRange(App.Number(app.Get("MainWindow", "display_tb")), -60, 60);
		}

		[Fact]
		public void Min_max_and_firmware_peak()
		{
			using var app = new App();
			app.Do("MainWindow min_max_button:");
			Assert.Equal("[Min]", app.Get("MainWindow", "min_max_button_outlet"));
			Assert.Equal("Tracking Min", app.Get("MainWindow", "info_label"));
			Thread.Sleep(1500);
			// Capturing in Min mode writes a row labelled Current (A) [Minimum] to
			// single_capture_file.csv; the button then cycles through Min, Max and Min/Max.
			app.Do("MainWindow capture_button:", "MainWindow min_max_button:");
			Assert.Equal("[Max]", app.Get("MainWindow", "min_max_button_outlet"));
			app.Do("MainWindow min_max_button:");
			Assert.Equal("[Min/Max]", app.Get("MainWindow", "min_max_button_outlet"));
			Assert.Contains(",Current (A) [Minimum],", File.ReadAllText(Path.Combine(app.Reports, "single_capture_file.csv")));

			app.Do("MainWindow settings_button:", "SettingsWindow settings_minmaxpeak_outlet = 1", "SettingsWindow settings_minmaxpeak_action:", "MainWindow display_button:", "MainWindow min_max_button:");
			Assert.Equal("Tracking FW Peak", app.Get("MainWindow", "info_label"));
			app.Until(() => App.IsNumber(app.Get("MainWindow", "display_tb")));
			app.Do("MainWindow min_max_button:");
			Assert.Equal("[FW Peak]", app.Get("MainWindow", "min_max_button_outlet"));
			Assert.Equal("", app.Get("MainWindow", "info_label").Trim());
		}

		[Fact]
		public void Integrate_standard_and_flash()
		{
			using var app = new App();
			app.Do("MainWindow integrate_button:");
			// Integration refuses to start in Current (A).
			Assert.Equal("Switch to Light Level for Integration", app.Get("MainWindow", "info_label"));
			app.Do("MainWindow display_button:", "MainWindow integrate_button:");
			Assert.Equal("lux * sec", app.Get("MainWindow", "data_display_label"));
			// One press moves to lux; integration then shows lux * sec, and the test waits for a
			// positive total.
			app.Until(() => App.IsNumber(app.Get("MainWindow", "display_tb")) && App.Number(app.Get("MainWindow", "display_tb")) > 0);
			app.Do("MainWindow integrate_button:");
			Assert.Equal("lux", app.Get("MainWindow", "data_display_label"));

			// With integrate mode 1, the first press shows Integrate and the second ends it. It
			// shows the total, 100 to 1000 after about 1.5 s, with hold on.
			app.Do("MainWindow settings_button:", "SettingsWindow settings_integrate_mode_outlet = 1", "SettingsWindow settings_integrate_mode_action:", "MainWindow integrate_button:");
			Assert.Equal("Integrate", app.Get("MainWindow", "display_tb"));
			Thread.Sleep(1500);
			app.Do("MainWindow integrate_button:");
			Assert.InRange(App.Number(app.Get("MainWindow", "display_tb")), 100, 1000);
			Assert.Equal("[] (on)", app.Get("MainWindow", "hold_button_outlet"));
		}

		[Fact]
		public void Display_type_significant_figures_and_scientific_notation()
		{
			using var app = new App();
			foreach (string label in new[] { "lux", "%Transmission", "Optical Density", "Current (A)" })
			{
				app.Do("MainWindow display_button:");
				Assert.Equal(label, app.Get("MainWindow", "data_display_label"));
			}
			app.Do("MainWindow decrease_sig_figs_button:", "MainWindow decrease_sig_figs_button:");
			// Currents between 5e-7 and 4e-6 give exponents -07 or -06, hence the pattern's e-0\d.
			app.Until(() => Regex.IsMatch(app.Get("MainWindow", "display_tb"), @"^\d\.\de-0\d$"));
			app.Do("MainWindow display_button:", "MainWindow settings_button:", "SettingsWindow settings_use_sci_notation_outlet = 1", "SettingsWindow settings_use_sci_notation_action:");
			app.Until(() => Regex.IsMatch(app.Get("MainWindow", "display_tb"), @"^\d+\.\d$"));
		}

		[Fact]
		public void Scientific_notation_of_negative_and_rounded_up_values()
		{
			// core_class is built, and get_scientific_notation is called by reflection with 3
			// digits after the point.
			object core = Activator.CreateInstance(typeof(Meter.MainWindowController).Assembly.GetType("Meter.core_class"));
			Func<double, string> sci = v => (string)core.GetType().GetMethod("get_scientific_notation").Invoke(core, new object[] { v, 3 });
			Assert.Equal("-1.200e-03", sci(-0.0012));
			// 9.9996 rounds to 10.000, so the mantissa becomes 1.000 and the exponent moves up to
			// 01.
			Assert.Equal("1.000e01", sci(9.9996));
			// Positive exponents carry no plus sign, while negative ones keep two digits, as in
			// e-03.
			Assert.Equal("2.500e05", sci(2.5e5));
		}

		[Fact]
		public void Record_and_capture()
		{
			using var app = new App();
			// The recording interval setting is 1 before record starts; about 3 s of recording
			// yields the header plus at least two rows.
			app.Do("MainWindow settings_button:", "SettingsWindow settings_recording_interval_outlet = 1", "SettingsWindow settings_recording_interval_action:", "MainWindow record_button:");
			Assert.Equal("[Stop Record]", app.Get("MainWindow", "record_button_outlet"));
			Thread.Sleep(3000);
			app.Do("MainWindow record_button:", "MainWindow capture_button:");
			Assert.Equal("[Record]", app.Get("MainWindow", "record_button_outlet"));
			string[] rows = File.ReadAllLines(Directory.GetFiles(app.Reports, "TALDERIX  *.csv").Single());
			Assert.Equal("Time Stamp,Current (A),Minimum,Maximum,Average", rows[0]);
			Assert.True(rows.Length >= 3);
			Assert.All(rows.Skip(1), r => Assert.True(r.Split(',').Skip(1).All(App.IsNumber)));
			string capture = File.ReadAllLines(Path.Combine(app.Reports, "single_capture_file.csv")).Last();
			Assert.Matches(@",Current \(A\),\d\.\d+E-0\d$", capture);
		}

		[Fact]
		public void Settings_change_the_meter_and_save_and_restore_the_config()
		{
			// The extra config line is kept through a save and written back as 1000.000000.
			using var app = new App(config: "Discovery Type,3\nY-Axis Maximum,1000\n");
			app.Do("MainWindow settings_button:",
				"SettingsWindow settings_auto_ranging_outlet = 1", "SettingsWindow settings_rf_outlet = 1", "SettingsWindow settings_auto_ranging_action:",
				"SettingsWindow settings_sample_time_outlet = 6", "SettingsWindow settings_sample_time_action:",
				"SettingsWindow settings_5V_bias_outlet = 0", "SettingsWindow settings_5V_bias_action:",
				"SettingsWindow settings_factor_number_outlet = 1", "SettingsWindow settings_factor_number_action:");
			// Factor index 1 selects the meter's second factor, UVA, which the main window shows
			// as #02.
			Assert.Equal("UVA", app.Get("SettingsWindow", "settings_factor_description_outlet"));
			Assert.Equal("mW/cm2", app.Get("SettingsWindow", "settings_factor_units_outlet"));
			app.Do("SettingsWindow settings_factor_number_outlet = 7", "SettingsWindow settings_factor_number_action:");
			Assert.Equal("UVA", app.Get("SettingsWindow", "settings_factor_description_outlet"));
			// The main window picks the changes up on a later reading, hence the wait for range
			// 3uA and #02.
			app.Until(() => app.Get("MainWindow", "range_label") == "3uA" && app.Get("MainWindow", "factor_number_label") == "#02");

			app.Do("MainWindow cli_button:", "CliWindow cli_command_outlet = getinfo", "CliWindow send_command_action:");
			string info = app.Get("CliWindow", "cli_results_text_view_outlet");
			Assert.Contains("Factor: 2\nSample time (ms): 1000\nRf: 2\nBias: 5V", info);

			string config = Path.Combine(app.Inventory, "OneApp_config.txt");
			app.Do("SettingsWindow settings_save_action:");
			string saved = File.ReadAllText(config);
			Assert.Contains("Sample Time(ms),1000" + Environment.NewLine + "Feedback Resistor Number,2" + Environment.NewLine + "Factor Number,2", saved);
			Assert.Contains("Discovery Type,3", saved);
			Assert.Contains("Y-Axis Maximum,1000.000000", saved);
			app.Do("SettingsWindow restore_defaults_action:");
			string restored = File.ReadAllText(config);
			// Restore defaults writes sample time 0, resistor 0 and factor 1, and resets the bias
			// outlet.
			Assert.Contains("Sample Time(ms),0" + Environment.NewLine + "Feedback Resistor Number,0" + Environment.NewLine + "Factor Number,1", restored);
			Assert.Equal("segment 1", app.Get("SettingsWindow", "settings_5V_bias_outlet"));
		}

		[Fact]
		public void No_device_then_ip_test_and_rescan_from_settings()
		{
			using var app = new App("");
			Assert.Equal("No Device Found.", app.Get("MainWindow", "info_label"));
			Assert.Equal("Error", app.Get("MainWindow", "display_tb"));
			app.Do("MainWindow settings_button:", "SettingsWindow settings_ip_port_outlet = 127.0.0.1", "SettingsWindow ip_test_button_action:");
			// An address without a port makes the ping check report Bad. With :2001 it succeeds,
			// and the meter's date and time arrive ending in \r\n, shown escaped.
			Assert.Equal("Bad", app.Get("SettingsWindow", "ip_ping_outlet"));
			app.Do("SettingsWindow settings_ip_port_outlet = 127.0.0.1:2001", "SettingsWindow ip_test_button_action:");
			Assert.Equal("Success", app.Get("SettingsWindow", "ip_ping_outlet"));
			Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\\r\\n$", app.Get("SettingsWindow", "ip_getdatetime_outlet"));

			app.Do("SettingsWindow settings_rescan_action:");
			Assert.Equal("127.0.0.1,2001", File.ReadAllText(Path.Combine(app.Inventory, "wireless device list.csv")).Trim());
			app.Until(() => App.IsNumber(app.Get("MainWindow", "display_tb")));
			Assert.Equal("RTG-OM-1\\r", app.Get("MainWindow", "friendly_name_tb"));
			Assert.Equal("", app.Get("MainWindow", "info_label"));
		}

		[Fact]
		public void Info_window_refresh_and_save()
		{
			using var app = new App();
			app.Do("MainWindow info_button:");
			app.Until(() => app.Get("InfoWindow", "main_text_view_outlet").Contains("Connected Devices"));
			string text = app.Get("InfoWindow", "main_text_view_outlet");
			Assert.Contains("01:Serial Number: OM-104233", text);
			Assert.Contains("06:Radiometer Last eCal: 03/15/2024", text);
			// Each of the meter's factors is listed with its unit and a plus-signed exponent,
			// unlike the output of get_scientific_notation.
			Assert.Contains("1: Photopic:lux 1.000e+08\n2: UVA:mW/cm2 2.500e+05\n3: Radiometric 4.000e+04\n\nConnected", text);
			Assert.Contains("27:Discovery Type: Wi-Fi First", text);
			app.Do("MainWindow decrease_sig_figs_button:", "InfoWindow refresh_action:");
			Assert.Contains("22:Significant Figures: 2", app.Get("InfoWindow", "main_text_view_outlet"));
			app.Do("InfoWindow save_action:");
			string saved = File.ReadAllText(Directory.GetFiles(app.Inventory, "OneApp Info  *.txt").Single());
			Assert.StartsWith("00:App Version: 1.3.2\r\n01:Serial Number: OM-104233\r02:", saved);
		}

		[Fact]
		public void Cli_send_and_save()
		{
			using var app = new App();
			app.Do("MainWindow cli_button:");
			Assert.Equal("127.0.0.1:2001", app.Get("CliWindow", "friendly_name_label_outlet"));
			app.Do("CliWindow cli_command_outlet = help", "CliWindow send_command_action:");
			Assert.Equal("", app.Get("CliWindow", "cli_command_outlet"));
			app.Do("CliWindow cli_command_outlet = gc", "CliWindow cli_command_action:");
			string[] lines = app.Get("CliWindow", "cli_results_text_view_outlet").Split('\n');
			// help's reply opens the results and gc's numeric reply ends them, so results
			// accumulate across commands.
			Assert.Equal("RTG-OM commands:", lines[0]);
			Assert.True(App.IsNumber(lines.Last()));
			app.Do("CliWindow results_save_action:");
			Assert.StartsWith("RTG-OM commands:\r\n", File.ReadAllText(Directory.GetFiles(app.Inventory, "OneApp CLI  *.txt").Single()));
			app.Do("CliWindow clear_results_action:");
			Assert.Equal("", app.Get("CliWindow", "cli_results_text_view_outlet"));
		}
	}
}
