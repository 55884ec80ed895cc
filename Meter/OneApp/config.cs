/*
 * Saves the settings held in the shared globals object to a text file of name,value lines and
 * loads them back. read_software_configuration feeds each line in file order to
 * interpret_configuration_line, which matches the name against known keys and calls the matching
 * setter, so a key that appears twice ends with its last value. read_config_entry and the three
 * get_ methods at the end read single entries straight from the file without changing the globals
 * object. They fall back to fixed defaults when the file or entry is missing. g must be set before
 * any method here is called, because every method builds the file name from it.
 */
using System;
using System.Globalization;
using System.IO;

//---------------------------------------------------------------------------------------------------------
// "config", provides functions to write and read configuration settings
//---------------------------------------------------------------------------------------------------------
namespace Meter {
	public class config {

		/// <summary>
		/// Helper used to build the config file path.
		/// </summary>
		private core_class	core_c;
        public globals_class g { get; set; }

		//---------------------------------------------------------------------------------------------------------
		public config() {
			core_c = new core_class ();
		}
		//---------------------------------------------------------------------------------------------------------
		public void	interpret_configuration_line(string cfg_line) {
			// Only the first two comma-separated fields are used, the key and its value, so a
			// value containing a comma is cut at that comma. When a matching key has no value
			// field, split_str[1] throws inside the key's try, and that key's default is applied.
			string[] split_str = cfg_line.Split (',');

			// ----------------------------------------------
			if (split_str [0].Equals ("Significant Figures")) {
				// Significant figures default to 3 when the value is missing or not an integer,
				// unlike most keys below, which default to 0.
				int results = 3;

				try {
					results = Convert.ToInt32 (split_str [1]);
				}
				catch {;}

				g.set_sig_figs (results);
			}
			// ----------------------------------------------
			if (split_str [0].Equals ("Display Type")) {
				int results = 0;

				try {
					results = Convert.ToInt32 (split_str [1]);
				}
				catch {;}

				g.set_display_type (results);
			}
			// ----------------------------------------------
			if (split_str [0].Equals ("Sample Time(ms)")) {
				int results = 0;

				try {
					results = Convert.ToInt32 (split_str [1]);
				}
				catch {;}

				g.set_sample_time_ms (results);
			}
			// ----------------------------------------------
			if (split_str [0].Equals ("Feedback Resistor Number")) {
				int results = 0;

				try {
					results = Convert.ToInt32 (split_str [1]);
				}
				catch {;}

				g.set_feedback_res_number (results);
			}
			// ----------------------------------------------
			if (split_str [0].Equals ("Home Screen Index")) {
				int results = 0;

				try {
					results = Convert.ToInt32 (split_str [1]);
				}
				catch {;}

				g.set_home_screen_index (results);
			}
			// ----------------------------------------------
			if (split_str [0].Equals ("Factor Number")) {
				int results = 0;
				try {
					results = Convert.ToInt32 (split_str [1]);
				}
				catch {;}

				// The file stores the factor as 1-based while the globals keep a 0-based index, so
				// 1 becomes 0, and a missing or bad value gives -1.
				g.set_factor_index (results-1);
			}
			// ----------------------------------------------
			if (split_str [0].Equals ("Smart Detector Factor Number")) {
				int results = 0;
				try {
					results = Convert.ToInt32 (split_str [1]);
				}
				catch {;}
			}
			if (split_str [0].Equals ("Record Interval (secs)")) {
				int results = 0;
				try {
					results = Convert.ToInt32 (split_str [1]);
				}
				catch {;}

				g.set_record_interval_secs (results);
			}
			// ----------------------------------------------
			if (split_str [0].Equals ("Five Volt Bias")) {
				int results = 0;
				try {
					results = Convert.ToInt32 (split_str [1]);
				}
				catch {;}
				// Only 1 turns the bias on; 0, any other number or an unparsable value turns it
				// off.
				g.set_five_volt_bias_on (results == 1 ? true : false);
			}
			// ----------------------------------------------
			if (split_str [0].Equals ("Trend Chart Type")) {
				int results = 0;
				try {
					results = Convert.ToInt32 (split_str [1]);
				}
				catch {;}

				g.set_chart_type_index (results);
			}
			// ----------------------------------------------
			if (split_str [0].Equals ("Chart Data Point (ms)")) {
				int results = 0;

				try {
					results = Convert.ToInt32 (split_str [1]);
				}
				catch {;}

				g.set_chart_datapoint_ms (results);
			}
			// ----------------------------------------------
			if (split_str [0].Equals ("Light Stack Mode")) {
				int results = 0;

				try {
					results = Convert.ToInt32 (split_str [1]);
				}
				catch {;}

				g.set_light_stack_mode_index (results);
			}
			// ----------------------------------------------
			if (split_str [0].Equals ("Light Stack Target Level")) {
				// The three light stack levels are parsed with the current culture, whereas the
				// Y-axis limits below use the invariant culture.
				double results = 0;

				try {
					results = Convert.ToDouble (split_str [1]);
				}
				catch {;}

				g.set_light_stack_target_level (results);
			}
			// ----------------------------------------------
			if (split_str [0].Equals ("Light Stack Warning Level")) {
				double results = 0;

				try {
					results = Convert.ToDouble (split_str [1]);
				}
				catch {;}

				g.set_light_stack_warning_level (results);
			}
			// ----------------------------------------------
			if (split_str [0].Equals ("Light Stack Error Level")) {
				double results = 0;

				try {
					results = Convert.ToDouble (split_str [1]);
				}
				catch {;}

				g.set_light_stack_error_level (results);
			}
			// ----------------------------------------------
			if (split_str [0].Equals ("Brightness Index")) {
				int results = 0;

				try {
					results = Convert.ToInt32 (split_str [1]);
				}
				catch {;}
			}
			// ----------------------------------------------
			if (split_str [0].Equals ("Power Save Timeout1 (secs)")) {
				int results = 0;

				try {
					results = Convert.ToInt32 (split_str [1]);
				}
				catch {;}
			}
			// ----------------------------------------------
			if (split_str [0].Equals ("Power Save Timeout2 (secs)")) {
				int results = 0;

				try {
					results = Convert.ToInt32 (split_str [1]);
				}
				catch {;}
			}
			// ----------------------------------------------
			if (split_str [0].Equals ("Use Scientific Notation")) {
				int results = 0;

				try {
					results = Convert.ToInt32 (split_str [1]);
				}
				catch {;}
				// As with the other on/off keys, only 1 means true.
				g.set_use_scientific_notation (results == 1 ? true : false);
			}
			// ----------------------------------------------
			if (split_str [0].Equals ("Min-Max Mode")) {
				int results = 0;

				try {
					results = Convert.ToInt32 (split_str [1]);
				}
				catch {;}

				g.set_min_max_mode (results);
			}
			// ----------------------------------------------
			if (split_str [0].Equals ("Use Smart Detector")) {
				int results = 0;

				try {
					results = Convert.ToInt32 (split_str [1]);
				}
				catch {;}
			}
			// ----------------------------------------------
			if (split_str [0].Equals ("Only Allow Smart Detector")) {
				int results = 0;

				try {
					results = Convert.ToInt32 (split_str [1]);
				}
				catch {;}
			}
			// ----------------------------------------------
			if (split_str [0].Equals ("Integrate Mode")) {
				int results = 0;

				try {
					results = Convert.ToInt32 (split_str [1]);
				}
				catch {;}
				
				g.set_integrate_mode (results);
			}
			// ----------------------------------------------
			if (split_str [0].Equals ("Friendly Name Type")) {
				int results = 0;

				try {
					results = Convert.ToInt32 (split_str [1]);
				}
				catch {;}

				g.set_friendly_name_type (results);
			}
			// ----------------------------------------------
			if (split_str [0].Equals ("Discovery Type")) {
				int results = 0;

				try {
					results = Convert.ToInt32 (split_str [1]);
				}
				catch {;}
				g.set_discovery_type (results);
				// The discovery type also sets the transport: the two USB discovery modes select
				// USB and the two Ethernet modes select Ethernet. Any other number leaves the
				// transport as it was.
				if (g.get_discovery_type () == globals_class.DISCOVERY_ALL)		g.set_transport_type (globals_class.USB_INTERFACE);
				if (g.get_discovery_type () == globals_class.DISCOVERY_1_USB)	g.set_transport_type (globals_class.USB_INTERFACE);
				if (g.get_discovery_type () == globals_class.DISCOVERY_ALL_ETH)	g.set_transport_type (globals_class.ETH_INTERFACE);
				if (g.get_discovery_type () == globals_class.DISCOVERY_1_ETH)	g.set_transport_type (globals_class.ETH_INTERFACE);
			}
			// ----------------------------------------------
			if (split_str [0].Equals ("Recording Mode")) {
				int results = 0;

				try {
					results = Convert.ToInt32 (split_str [1]);
				}
				catch {;}
				g.set_recording_mode (results);
			}
			// ----------------------------------------------
			if (split_str [0].Equals ("UDP Retries")) {
				int results = 0;

				try {
					results = Convert.ToInt32 (split_str [1]);
				}
				catch {;}
				g.set_udp_retries (results);
			}
			// ----------------------------------------------
			if (split_str [0].Equals ("Y-Axis Label Light Level")) {
				string results = null;

				try {
					// When the value field is absent the label is set to null.
					results = split_str [1];
				}
				catch {;}

				g.set_y_axis_label_light_level (results);
			}
			// ----------------------------------------------
			if (split_str [0].Equals ("Y-Axis Manual")) {
				int results = 0;

				try {
					results = Convert.ToInt32 (split_str [1]);
				}
				catch {;}
				g.set_y_axis_scale_manual (results == 1 ? true : false);
			}
			// ----------------------------------------------
			if (split_str [0].Equals ("Y-Axis Minimum")) {
				double results = 0;

				try {
					results = Convert.ToDouble (split_str [1], CultureInfo.InvariantCulture);
				}
				catch {;}

				g.set_y_axis_minimum (results);
			}
			// ----------------------------------------------
			if (split_str [0].Equals ("Y-Axis Maximum")) {
				// The maximum falls back to 10 while the minimum falls back to 0.
				double results = 10;

				try {
					results = Convert.ToDouble (split_str [1], CultureInfo.InvariantCulture);
				}
				catch {;}

				g.set_y_axis_maximum (results);
			}
		}
		//---------------------------------------------------------------------------------------------------------
		public int		write_software_configuration() {
		    // Overwrites the config file with the current settings and returns 0 on success or 1
		    // on any exception. N0 formatting can insert the current culture's group separator.
		    // The lines passed through Replace strip commas so the entry stays a single field that
		    // Convert.ToInt32 can read back; for example, 1500 becomes 1,500 and then 1500.
		    StreamWriter inFile;

			try {
				string temp_file_name = core_c.get_file_name (g, "Inventory", "OneApp_config", "txt", false);
				inFile = new System.IO.StreamWriter(temp_file_name, false);

				inFile.WriteLine ("Significant Figures," + string.Format ("{0:N0}", g.get_sig_figs ()));
				inFile.WriteLine ("Display Type," + string.Format ("{0:N0}", g.get_display_type ()));

				string temp_str = string.Format ("{0:N0}", g.get_sample_time_ms ()).Replace (",", "");
				inFile.WriteLine ("Sample Time(ms)," + temp_str);

				inFile.WriteLine ("Feedback Resistor Number," + string.Format ("{0:N0}", g.get_feedback_res_number ()));

				// Written back 1-based to match the minus one applied when reading.
				inFile.WriteLine ("Factor Number," + string.Format ("{0:N0}", g.get_factor_index () + 1));

				temp_str = string.Format ("{0:N0}", g.get_record_interval_secs ()).Replace (",", "");
				inFile.WriteLine ("Record Interval (secs)," + temp_str);

				if (g.get_five_volt_bias_on ()) {
					inFile.WriteLine ("Five Volt Bias,1");
				} else {
					inFile.WriteLine ("Five Volt Bias,0");
				}
				inFile.WriteLine ("Trend Chart Type," + string.Format ("{0:N0}", g.get_chart_type_index ()));
				temp_str = string.Format ("{0:N0}", g.get_chart_datapoint_ms ()).Replace (",", "");
				inFile.WriteLine ("Chart Data Point (ms)," + temp_str);

				if (g.get_use_scientific_notation ()) {
					inFile.WriteLine ("Use Scientific Notation,1");
				} else {
					inFile.WriteLine ("Use Scientific Notation,0");
				}
				inFile.WriteLine ("Min-Max Mode," + string.Format ("{0:N0}", g.get_min_max_mode ()));
				inFile.WriteLine ("Integrate Mode," + string.Format ("{0:N0}", g.get_integrate_mode ()));
				inFile.WriteLine ("Friendly Name Type," + string.Format ("{0:N0}", g.get_friendly_name_type ()));
				inFile.WriteLine ("Discovery Type," + string.Format ("{0:N0}", g.get_discovery_type ()));
				inFile.WriteLine ("Recording Mode," + string.Format ("{0:N0}", g.get_recording_mode ()));
				inFile.WriteLine ("UDP Retries," + string.Format ("{0:N0}", g.get_udp_retries ()));
				inFile.WriteLine ("Y-Axis Label Light Level," + g.get_y_axis_label_light_level ());
				if (g.get_y_axis_scale_manual ())
					inFile.WriteLine ("Y-Axis Manual,1");
				else
					inFile.WriteLine ("Y-Axis Manual,0");
				// Y-axis limits use six fixed decimals in the invariant culture, matching the
				// invariant parse used when reading.
				inFile.WriteLine ("Y-Axis Minimum," + string.Format (CultureInfo.InvariantCulture, "{0:F6}", g.get_y_axis_minimum ()));
				inFile.WriteLine ("Y-Axis Maximum," + string.Format (CultureInfo.InvariantCulture, "{0:F6}", g.get_y_axis_maximum ()));

				inFile.Close ();
			}
			catch {
				return 1;
			}
			return 0;
		}
		//---------------------------------------------------------------------------------------------------------
	    public int		read_software_configuration() {
		    // Returns 0 after applying every line, or 1 when the file cannot be opened or handling
		    // any line throws. Lines applied before the exception stay applied.
		    StreamReader 	inFile;
		    string temp_file_name;
		    string	textIN;

			try {
				temp_file_name = core_c.get_file_name (g, "Inventory", "OneApp_config", "txt", false);
				inFile = new System.IO.StreamReader(temp_file_name);

				while ((textIN = inFile.ReadLine()) != null) {
					interpret_configuration_line (textIN);
				}
				inFile.Close ();
			}
			catch {
				return 1;
			}
			return 0;
		}
		//---------------------------------------------------------------------------------------------------------
		public int		read_config_entry(string config_string) {
			// Returns the integer value of the first line whose key equals config_string, or 0 if
			// that value does not parse. It returns -1 on a file error and -2 when no line
			// matches. The callers below treat any negative result as no entry.
			StreamReader 	inFile;
			string			textIN;

			try {
				string	temp_file_name = core_c.get_file_name (g, "Inventory", "OneApp_config", "txt", false);
				inFile = new System.IO.StreamReader(temp_file_name);

				while ((textIN = inFile.ReadLine()) != null) {
					string[] split_str = textIN.Split (',');

					if (split_str [0].Equals (config_string)) {
						int results = 0;

						try {
							results = Convert.ToInt32 (split_str [1]);
						}
						catch {;}
						inFile.Close ();
						return results;
					}
				}
				inFile.Close ();
			}
			catch {
				return -1;
			}
			return -2;
		}
		//---------------------------------------------------------------------------------------------------------
		public int get_transport_type() {
			// Maps the stored discovery type to a transport the same way
			// interpret_configuration_line does. It falls back to USB when the file or entry is
			// missing or holds an unknown value.
			int type = read_config_entry ("Discovery Type");

			if (type >= 0 ) {
				if (type == globals_class.DISCOVERY_ALL)		return globals_class.USB_INTERFACE;
				if (type == globals_class.DISCOVERY_1_USB)		return globals_class.USB_INTERFACE;
				if (type == globals_class.DISCOVERY_ALL_ETH)	return globals_class.ETH_INTERFACE;
				if (type == globals_class.DISCOVERY_1_ETH)		return globals_class.ETH_INTERFACE;
			}
			return globals_class.USB_INTERFACE;
		}
		//---------------------------------------------------------------------------------------------------------
		public int get_friendly_name_type() {
			// A missing file or entry gives FRIENDLY_BY_ORDER; any non-negative stored number is
			// returned as is.
			int type = read_config_entry ("Friendly Name Type");

			if (type >= 0 ) {
				return type;
			}
			return globals_class.FRIENDLY_BY_ORDER;
		}
		//---------------------------------------------------------------------------------------------------------
		public int get_discovery_type() {
			// A missing file or entry gives DISCOVERY_ALL.
			int type = read_config_entry ("Discovery Type");

			if (type >= 0 ) {
				return type;
			}
			return globals_class.DISCOVERY_ALL;
		}
		//---------------------------------------------------------------------------------------------------------
	}
}
