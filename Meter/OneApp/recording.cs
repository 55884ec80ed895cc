/*
 * Appends measurement rows to CSV files, each row starting with a local timestamp in day,
 * abbreviated month, year and 24-hour time with milliseconds. Single captures go to a fixed report
 * file whose path comes from core_class. The header and record methods append to whatever file the
 * globals object names as the recording file, so that name must be set before recording starts.
 * data_label tags the column name with the current display mode. Each method returns 0 on success
 * and 1 if opening or writing the file throws.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Globalization;

//---------------------------------------------------------------------------------------------------------
// "recording", provides functions to write to data files.
//---------------------------------------------------------------------------------------------------------
namespace Meter {
	public class recording {
		private core_class	core_c;
        public globals_class g {get; set;}

		//---------------------------------------------------------------------------------------------------------
		public		recording() {
            core_c		= new core_class ();
        }
		//---------------------------------------------------------------------------------------------------------
		private string data_label(string data_type) {
			int		display_mode;
			string	return_str;

			// Adds a suffix for the integrated, minimum, maximum or peak display modes; any other
			// mode leaves the name unchanged.
			display_mode = g.get_display_mode ();
			return_str = data_type;

			if (display_mode == globals_class.DISPLAY_MODE_INTEGRATED)
				return_str += " [Integrated]";

			if (display_mode == globals_class.DISPLAY_MODE_MINIMUM)
				return_str += " [Minimum]";

			if (display_mode == globals_class.DISPLAY_MODE_MAXIMUM)
				return_str += " [Maximum]";

			if (display_mode == globals_class.DISPLAY_MODE_PEAK)
				return_str += " [FW Peak]";

			return return_str;
		}
		//-----------------------------------------------------------------------------------
		public int	save_capture_data_point(string data_type, double value) {
			string	file_name;
			string	val;

			file_name = core_c.get_file_name (g, "Reports", "single_capture_file", "csv", false);

			try {
				using (StreamWriter inFile = new System.IO.StreamWriter(file_name, true)) {
					// This value uses the current culture, unlike the record methods below, which
					// format with the invariant culture.
					val = String.Format(value.ToString("G7"));

					inFile.WriteLine (DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss.fff") + "," + data_label(data_type) + "," + val);
					inFile.Close ();
				}
			} catch {
				return 1;
			}

			return 0;
		}
		//---------------------------------------------------------------------------------------------------------
		public int		write_file_header(string data_type) {
			StreamWriter inFile;
			
			try {
				// Opens in append mode, so each call adds another header line even when the file
				// already has one.
				inFile = new System.IO.StreamWriter(g.get_recording_file_name (), true);
				inFile.WriteLine ("Time Stamp," + data_label(data_type) + ",Minimum,Maximum,Average");
				inFile.Close ();
			} catch {
				return 1;
			}

			return 0;
		}
		//---------------------------------------------------------------------------------------------------------
		public int		save_next_record_data_point(double value, double min, double max, double avg) {
			StreamWriter inFile;
			string	save_str;
			string	val, min_val, max_val, avg_val;
			
			try {
				inFile = new System.IO.StreamWriter(g.get_recording_file_name (), true);

				// G7 keeps up to seven significant digits; for example, 0.123456789 is written as
				// 0.1234568.
				val		= String.Format(value.ToString("G7", CultureInfo.InvariantCulture));
				min_val	= String.Format(min.ToString("G7", CultureInfo.InvariantCulture));
				max_val	= String.Format(max.ToString("G7", CultureInfo.InvariantCulture));
				avg_val	= String.Format(avg.ToString("G7", CultureInfo.InvariantCulture));

				save_str = DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss.fff") + "," + val + "," + min_val + "," + max_val + "," + avg_val;
				inFile.WriteLine (save_str);
				inFile.Close ();
			} catch {
				return 1;
			}

			return 0;
		}
		//---------------------------------------------------------------------------------------------------------
		public int		save_next_record_data_list(List<double> values) {
			StreamWriter inFile;
			string	val_str;
			string	save_str;
			
			try {
				inFile = new System.IO.StreamWriter (g.get_recording_file_name (), true);

				// The first value uses full G precision and the rest use G7, all in the current
				// culture. An empty list throws here and the method returns 1.
				val_str = values [0].ToString ("G");
				for (int i = 1; i < values.Count; i++)
					val_str = val_str + "," +values [i].ToString ("G7");

				save_str = DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss.fff") + "," + val_str;
				inFile.WriteLine (save_str);
				inFile.Close ();
			} catch {
				return 1;
			}

			return 0;
		}
		//---------------------------------------------------------------------------------------------------------
	}
}
