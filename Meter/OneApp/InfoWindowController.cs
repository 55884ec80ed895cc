/*
 * Builds a text report of the meter's readings and the app's settings, shows it in the info
 * window, and can save it to a text file. AwakeFromNib creates core_c and starts a timer. On its
 * first tick the timer switches itself off and runs display_info on the main thread; after that
 * the report is rebuilt only by the refresh action. display_info reads settings from g, device
 * values from rtgom_c and connected device names from md_c. The save action writes whatever text
 * the view holds at that moment.
 */
using System;
using System.Collections.Generic;

using Foundation;
using AppKit;
using CoreGraphics;

namespace Meter
{
	[Register ("InfoWindowController")]

	public class InfoWindowController : NSWindowController
	{
		/// <summary>
		/// Helper created in AwakeFromNib; it supplies the timer interval and the name of the file
		/// the report is saved to.
		/// </summary>
		core_class core_c;
		/// <summary>
		/// Drives the single automatic refresh; its Elapsed handler disables it on the first tick.
		/// </summary>
		System.Timers.Timer timer_RTGOM_sample;

		public RTG_Interface rtgom_c { get; set; }		
		public Multi_Device md_c { get; set; }
		public globals_class g { get; set; }

		public InfoWindowController (System.IntPtr handle) : base(handle){}

		[Export ("initWithCoder:")]
		public InfoWindowController (NSCoder coder) : base(coder){}
		
		public InfoWindowController () : base("InfoWindow") {}

		public override void AwakeFromNib()
		{
			base.AwakeFromNib();
			// Must exist before setup_main_form_timer runs, because that method asks it for the
			// interval.
			core_c = new core_class();
			setup_main_form_timer();
		}

		/// <summary>
		/// The override is empty and never calls base.Close, so calling Close on this controller
		/// leaves the window as it is.
		/// </summary>
		public override void Close ()
		{
			
		}

		//strongly typed window accessor
		public new InfoWindow Window {
			get {
				return (InfoWindow)base.Window;
			}
		}

		//*******************************************************************************************
		private void setup_main_form_timer()
		//*******************************************************************************************
		{
			// The interval comes from core_c, which receives the settings in g as they stand when
			// the nib awakes.
			timer_RTGOM_sample = new System.Timers.Timer(core_c.get_display_update_time(g));
			timer_RTGOM_sample.Elapsed += new System.Timers.ElapsedEventHandler(timer_RTGOM_sample_Tick);
			// AutoReset alone would repeat the tick, but the handler sets Enabled to false first,
			// so only one automatic refresh happens.
			timer_RTGOM_sample.AutoReset = true;
			timer_RTGOM_sample.Start();
		}
		
		//*******************************************************************************************
		private void timer_RTGOM_sample_Tick(object source, System.Timers.ElapsedEventArgs e)
		//*******************************************************************************************
		{   
			
			// Turning the timer off before queuing the refresh means later intervals never fire.
			timer_RTGOM_sample.Enabled = false;
			
			//update window
			BeginInvokeOnMainThread (delegate {
						display_info();
			});
	        
        }		
		
		/// <summary>
		/// Turns a Unix-seconds string into a month/day/year date. For example, "86400" is one day
		/// after 1970-01-01 UTC and gives 01/02/1970. Text that is not an unsigned 32-bit number,
		/// including a negative value, yields "N/A". The '/' in the format is the current culture's
		/// date separator.
		/// </summary>
		string epoch_string_to_date_string(string epoch_string)
		{
			string datestring = null;
		
			try
			{
				long e = Convert.ToUInt32(epoch_string);
			
				System.DateTime datetime = new System.DateTime( 1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc );
			
				System.DateTime d = datetime.AddSeconds(e);
			
				datestring = d.ToString("MM/dd/yyyy");
			}
			catch
			{
				datestring = "N/A"; 
			}
	

			return (datestring);
		}

		private void display_info()
		{
			main_text_view_outlet.Value = "Collecting...";
		
			string five_volt = null;
			if (g.get_five_volt_bias_on()) five_volt = ("On"); else five_volt = ("Off");
		
			string recording_to_file = null;
			if (g.get_recording()) recording_to_file = ("True"); else recording_to_file = ("False");
		
			string sci = null;
			if (g.get_use_scientific_notation()) sci = ("On"); else sci = ("Off");
		
			string minmaxpeakmode = null;
			// Mode 0 is sample min/max; any other value is reported as Firmware Peak. The
			// integrate and friendly-name lines below follow the same zero-or-other rule.
			if (g.get_min_max_mode() == 0) minmaxpeakmode = ("Sample Min/Max"); else minmaxpeakmode = ("Firmware Peak");
		
			string integratemode = null;
			if (g.get_integrate_mode() == 0) integratemode = ("Standard (1/s)"); else integratemode = ("Flash");
		
			string friendlynametype = null;
			if (g.get_friendly_name_type() == 0) friendlynametype = ("Network"); else friendlynametype = ("Device");
		
			string discoverytype = null;
			// A discovery type outside 0–3 leaves discoverytype null, so its report line ends
			// empty; recording modes other than 0 and 1 behave the same.
			if (g.get_discovery_type() == 0) discoverytype = ("USB All");
			if (g.get_discovery_type() == 1) discoverytype = ("USB First");
			if (g.get_discovery_type() == 2) discoverytype = ("Wi-Fi All");
			if (g.get_discovery_type() == 3) discoverytype = ("Wi-Fi First");
		
			string recordingmode = null;
			if (g.get_recording_mode() == 0) recordingmode = ("Active Device");
			if (g.get_recording_mode() == 1) recordingmode = ("Chart Data");
		
			string calibrationfactors = null;
		
			// Queries factor slots 1 to 20 and lists only those whose reply is not exactly
			// "-502\r". For example, if only slots 1 and 4 answer, the section has lines "1: …"
			// and "4: …". If every slot is skipped, the string stays null and the section is
			// blank.
			for (int i = 1; i <= 20; i++)
			{
				string result = rtgom_c.getcalfactor(i);
				if (result != "-502\r")
				{
					calibrationfactors += i.ToString("N0") + ": " + result + "\n";
				}
			}
		
			double amb_value = 0;
			string ambienttemp = null;
		
			// A nonzero return means the read failed, and the report shows Error instead of a
			// number.
			int success = rtgom_c.getambienttemp(ref amb_value);
			if ((success != 0))
			{
				ambienttemp = "Error";
			}
			else
			{
				// Converts Fahrenheit to Celsius with 0.5556 standing for 5/9. For example, 77 F
				// gives 0.5556 × 45 = 25.002, shown as "25 C" because the format keeps at most one
				// decimal.
				ambienttemp = string.Format("{0:0.#}", amb_value) + " F, " + string.Format("{0:0.#}", (0.5556 * (amb_value - 32))) + " C";
			}
		
			// Seeded with the ambient reading; gettemp then overwrites it through ref.
			double temp_value = amb_value;
			string sensortemp = null;
		
			success = rtgom_c.gettemp(ref temp_value);
			if ((success != 0))
			{
				sensortemp = "Error";
			}
			else
			{
				sensortemp = string.Format("{0:0.#}", temp_value) + " F, " + string.Format("{0:0.#}", (0.5556 * (temp_value - 32))) + " C";
			}
		
			List<string> friendly_name_array = new List<string>();
		
			md_c.get_friendly_names(g.get_friendly_name_type(),ref friendly_name_array);
		
			string connected_devices = null;
		
			for (int j = 0; j < friendly_name_array.Count; j++)
			{
				connected_devices = connected_devices + friendly_name_array[j] + "\n";
			}
		
			string textoutput = "00:App Version: " + g.get_app_ver_string() + "\r\n" + "01:Serial Number: " + rtgom_c.getauxserialno() + "02:Radiometer FW Version: " + rtgom_c.getfwversion() + "03:Radiometer Model Name: " + rtgom_c.getmodelname() + "04:Radiometer Friendly Name: " + rtgom_c.getfriendlyname() + "05:Radiometer Date/Time: " + rtgom_c.getdatetime() + "06:Radiometer Last eCal: " + epoch_string_to_date_string(rtgom_c.getecaldate()) + "\r\n" + "07:Ambient/Zero Level: " + rtgom_c.getambientlevel() + "08:Rf number in use: " + rtgom_c.usefeedbackres() + "09:Rf value in use: " + rtgom_c.getfeedbackres() + "10:Sample Time Setting (ms): " + rtgom_c.getsampletime() + "11:Current: " + rtgom_c.getcurrent() + "12:Ambient Temp: " + ambienttemp + "\r\n" + "13:IC Temp: " + sensortemp + "\r\n" + "14:Calibration Factor Setting: " + (g.get_factor_index() + 1).ToString("N0") + "\r\n" + "15:Calibration Factor Description: " + g.get_factor_description() + "\r\n" + "16:Calibration Factor Sensitivity: " + g.get_factor_sensitivity() + "\r\n" + "17:Calibration Factor Units: " + g.get_factor_units() + "\r\n" + "18:Five Volt Bias Setting: " + five_volt + "\r\n" + "19:Recording to File: " + recording_to_file + "\r\n" + "20:Record Interval (secs): " + g.get_record_interval_secs().ToString("N0") + "\r\n" + "21:Min Max Display Mode: " + minmaxpeakmode + "\r\n" + "22:Significant Figures: " + g.get_sig_figs().ToString("N0") + "\r\n" + "23:Integrate Mode: " + integratemode + "\r\n" + "24:Scientific Notation: " + sci + "\r\n" + "25:Friendly Name Type: " + friendlynametype + "\r\n" + "26:Recording Mode: " + recordingmode + "\r\n" + "27:Discovery Type: " + discoverytype + "\r\n" + "\r\nCalibration Factors: \r\n" + calibrationfactors + "\r\nConnected Devices: \r\n" + connected_devices + "\r\n\r\n";

			main_text_view_outlet.Value = textoutput;
		}

		//*******************************************************************************************
		public int write_info_to_disk()
		//*******************************************************************************************
		{

			// Saves the text now in the view, not a fresh reading, and overwrites any existing
			// file. Returns 0 on success and 1 if getting the name, opening or writing throws.
			try
			{
				System.IO.StreamWriter f;
				
				string file_name = core_c.get_file_name(g, "Inventory", "OneApp Info ", "txt", true);
				
				f = new System.IO.StreamWriter(file_name, false);
				
				f.Write(main_text_view_outlet.Value);
				
				f.Close();

			}

			catch
			{
				return 1;
			}

			return 0;

		}
		#region Actions and Outlets

		[Outlet]
		NSTextView main_text_view_outlet { get; set; }

		/// <summary>
		/// Rebuilds the report on demand; after the timer's single tick, this is the only way it
		/// refreshes.
		/// </summary>
		[Action ("refresh_action:")]
		void refresh_action (Foundation.NSObject sender) { display_info(); }

		[Action ("save_action:")]
		void save_action (Foundation.NSObject sender) {	write_info_to_disk(); }

		/// <summary>
		/// Disposes the native text-view wrapper and clears the reference, so a second call does
		/// nothing.
		/// </summary>
		void ReleaseDesignerOutlets ()
		{
			if (main_text_view_outlet != null) {
				main_text_view_outlet.Dispose ();
				main_text_view_outlet = null;
			}
		}

		#endregion
	}
}
