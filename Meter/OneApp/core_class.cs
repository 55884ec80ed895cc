/*
 * Formats readings from a measuring device into display text and runs the button logic for a macOS
 * (AppKit) view. The read methods call RTG_Interface, which returns a status code and a value.
 * Some negative values (-500, -502) act as sentinels and become messages instead of numbers.
 * get_display_value picks a read method by display type, then folds good readings into the
 * integral, minimum or maximum kept in globals_class, depending on the display mode. The button
 * handlers change that shared mode, enable or disable related buttons and send commands to one
 * device through RTG_Interface or to every device through Multi_Device. Recording, chart timing
 * and defaults also keep all their state between calls in globals_class.
 */
using AppKit;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Timers;

namespace Meter
{
	class core_class
	{
		public core_class()
		{
		}

		/// <summary>
		/// Splits value into a mantissa and a base-10 exponent and prints them as "mantissa e
		/// exponent". sig_figs picks how many decimals the mantissa shows. Only 0 to 3 are handled;
		/// any other value leaves s null, unless the value is near zero. The exponent format "0#"
		/// pads to two digits, so 5 prints as "05" and -3 as "-03".
		/// </summary>
		public string get_scientific_notation(double value, int sig_figs)
		{
			string s = null;
			int value_exp = 0;
			double value_manit = 0;

			// For zero, Log10 would give negative infinity. Skipping it leaves mantissa and
			// exponent at 0, and the near-zero check below replaces the text anyway.
			if (value != 0)
			{
				// Determine exponent in scientific notation
				value_exp = (int)(Math.Floor(Math.Log10(Math.Abs(value)) / 1) * 1);

				// Determine mantissa in scientific notation
				value_manit = value * (float)Math.Pow(10, -value_exp);

				// Without this step, a mantissa that rounds up to 10 would print as "10.000".
				// Example with 99.996 and sig_figs 3: the exponent is 1 and the mantissa is
				// 9.9996, which rounds to 10.000. So the mantissa becomes 0.99996 and the exponent
				// becomes 2.
				if (Math.Round(Math.Abs(value_manit), sig_figs) >= 10)
				{
					value_manit = value_manit / 10;
					value_exp++;
				}
			}
			switch (sig_figs)
			{
				case 0:
					s = string.Format("{0:0}e{1:0#}", value_manit, value_exp);
					break;
				case 1:
					s = string.Format("{0:0.0}e{1:0#}", value_manit, value_exp);
					break;
				case 2:
					s = string.Format("{0:0.#0}e{1:0#}", value_manit, value_exp);
					break;
				case 3:
					s = string.Format("{0:0.##0}e{1:0#}", value_manit, value_exp);
					break;
			}

			// Any magnitude below 1e-15, zero included, is shown as this fixed zero text whatever
			// sig_figs is.
			if (Math.Abs(value) < 1e-15) s = "0.000e00";
			return s;
		}

		/// <summary>
		/// Plain fixed-point formatting with 0 to 3 decimals. Any other sig_figs returns an empty
		/// string.
		/// </summary>
		public string get_number(double value, int sig_figs)
		{
			string s = "";
			switch (sig_figs)
			{
				case 0:
					s = string.Format("{0:0}", value);
					break;
				case 1:
					s = string.Format("{0:0.0}", value);
					break;
				case 2:
					s = string.Format("{0:0.#0}", value);
					break;
				case 3:
					s = string.Format("{0:0.##0}", value);
					break;
			}
			return s;
		}

		/// <summary>
		/// Chooses between the two formatters on the user's notation setting. The integral, min and
		/// max displays use it for light level.
		/// </summary>
		public string get_formated_number(double value, bool use_scientific, int sig_figs)
		{
			if (use_scientific)
			{
				return get_scientific_notation(value, sig_figs);
			}
			else
			{
				return get_number(value, sig_figs);
			}
		}

		/// <summary>
		/// Reads the current. It returns "Error" on a nonzero status, "Saturated" on the -500
		/// sentinel, and otherwise scientific text. value is written only when the status is 0, and
		/// then it carries the raw reading, sentinel included.
		/// </summary>
		public string getcurrent(RTG_Interface rtg, int sig_figs, ref double value)
		{
			double val = 0;
			string _s = "None";
			int r = rtg.getcurrent(ref val);
			if (r != 0)
			{
				_s = "Error";
			}
			else
			{
				value = val;
				// The (int) cast truncates toward zero, so any reading in (-501, -500] matches the
				// sentinel.
				if ((int)value == -500)
					_s = "Saturated";
				else
					_s = get_scientific_notation(value, sig_figs);
			}
			return _s;
		}

		/// <summary>
		/// In PEAK_MODE it reads the device's peak instead of the live level. Both replies share
		/// the same sentinels: -500 means no usable factor ("Set Factor") and -502 means
		/// "Saturated". On success value gets the raw reading even when it is a sentinel, so
		/// callers must use the returned text to tell them apart.
		/// </summary>
		public string getlightlevel(RTG_Interface rtg, int display_mode, int sig_figs, bool use_scientific_notation, ref double value)
		{
			double val = 0;
			string _s = "None";
			int r;

			if (display_mode == monitor_modes_class.PEAK_MODE)
			{
				r= rtg.getpeak(ref val);
			}
			else
			{
				r  = rtg.getlightlevel(ref val);
			}

			if (r != 0)
			{
				return "Error";
			}
			else
			{
				value = val;
				if ((int)value == -500 || (int)value == -502)
				{
					if((int)value == -500)
						_s = "Set Factor";
					if ((int)value == -502)
						_s = "Saturated";
				}
				else
				{
					if (use_scientific_notation) { 
						_s = get_scientific_notation(value, sig_figs);
					}
					else
					{
						_s = get_number(value, sig_figs);
					}
				}
				return _s;
			}
		}

		/// <summary>
		/// Optical density reading. -500 becomes "Set 100%!", which asks for a 100% reference.
		/// value is assigned before the check, so the sentinel is passed out too.
		/// </summary>
		public string getod(RTG_Interface rtg, int sig_figs, ref double value)
		{
			double val = 0;
			string _s = "None";
			int r = rtg.getod(ref val);

			if (r != 0)
			{
				return "Error";
			}
			else
			{
				value = val;
				if ((int)value == -500)
				{
					if ((int)value == -500)
						_s = "Set 100%!";
				}
				else
				{
					_s = get_number(value, sig_figs);
				}
				return _s;
			}
		}
		/// <summary>
		/// Transmission reading with the same "Set 100%!" sentinel as getod. value is assigned only
		/// for a real reading, so on the sentinel or on an error the caller's value is left
		/// unchanged.
		/// </summary>
		public string gettrans(RTG_Interface rtg, int sig_figs, ref double value)
		{
			double val = 0;
			string _s = "None";
			int r = rtg.gettrans(ref val);

			if (r != 0)
			{
				return "Error";
			}
			else
			{
				if ((int)val == -500)
				{
					if ((int)val == -500)
						_s = "Set 100%!";
				}
				else
				{
					value = val;
					_s = get_number(value, sig_figs);
				}
				return _s;
			}
		}

		/// <summary>
		/// Peak reading with the light-level sentinels. Real values always go through get_number,
		/// so they come out as fixed-point text.
		/// </summary>
		public string getpeak(RTG_Interface rtg, int sig_figs, bool use_scientific_notation, ref double value)

		{
			double val = 0;
			string _s = "None";
			int r = rtg.getpeak(ref val);

			if (r != 0)
			{
				return "Error";
			}
			else
			{
				if ((int)val == -500 || (int)val == -502)
				{
					if ((int)val == -500)
						_s = "Set Factor";
					if ((int)val == -502)
						_s = "Saturated";
				}
				else
				{
					value = val;
					_s = get_number(value, sig_figs);
				}
				return _s;
			}
		}

		/// <summary>
		/// Called for each display update. It reads the value for the current display type, then
		/// decides what the display shows based on the mode. new_val stays 0 when the read fails or
		/// no display type matches. Integrate, min and max only take in good readings, so sentinels
		/// never enter the integral or the extremes.
		/// </summary>
		public string get_display_value(RTG_Interface rtg, globals_class glb)
		{ 
			int mode = glb.get_display_mode();
			int display_type= glb.get_display_type();
			int sig_figs= glb.get_sig_figs();
			bool use_scientific_notation = glb.get_use_scientific_notation();
			string dv = "";
			double new_val= 0;
			if (display_type == display_type_class.CURRENT)
				dv = getcurrent(rtg, sig_figs, ref new_val);
			if (display_type == display_type_class.LIGHT_LEVEL)
				dv = getlightlevel(rtg,mode, sig_figs, use_scientific_notation, ref new_val);
			if (display_type == display_type_class.TRANSMISSION)
				dv = gettrans(rtg, sig_figs, ref new_val);
			if (display_type == display_type_class.OPTIC_DENSITY)
				dv = getod(rtg, sig_figs, ref new_val);

			// A failed read raises the shared comm-error flag. Clearing it is left to other code.
			if (dv == "Error") glb.set_comm_error(true);
			// These strings are exactly what the read methods return for failures and sentinels,
			// so a new sentinel message must be added here as well.
			bool good_reading = dv != "Error" && dv != "Saturated" && dv != "Set Factor" && dv != "Set 100%!" && dv != "None";

			if (mode == monitor_modes_class.NORMAL_MODE || mode==monitor_modes_class.PEAK_MODE)
			{
				// The numeric value is updated even while hold is on; hold freezes only the text.
				// Recording reads this value.
				glb.set_last_display_value(new_val);
				if (!glb.get_display_hold()){ 
					glb.set_last_display_string(dv); 
				}
				return glb.get_last_display_string();
			}
			else if (mode == monitor_modes_class.INTEGRATE_MODE)
			{
				// Each good reading is added as is. With a 1000 ms update interval in this mode
				// (see get_display_update_time), the sum works as reading × seconds.
				if (good_reading) glb.increment_integral(new_val);
				glb.set_last_display_value(glb.get_integral());
				string s = get_formated_number(glb.get_integral(), use_scientific_notation, sig_figs);
				if (!glb.get_display_hold())
				{
					glb.set_last_display_string(s); 
				}	
				return glb.get_last_display_string();
			}
			else if (mode == monitor_modes_class.MIN_MODE)
			{
				// Min and max are always shown from the stored extreme, not from the latest
				// reading. If no display type matches, s stays null.
				if (good_reading) glb.check_for_min(new_val);
				glb.set_last_display_value(glb.get_min_value());
				string s = null;
				if (display_type == display_type_class.LIGHT_LEVEL)
				{
					s = get_formated_number(glb.get_min_value(), use_scientific_notation, sig_figs);
				}
				if (display_type == display_type_class.CURRENT)
				{
					s = get_scientific_notation(glb.get_min_value(), sig_figs);
				}
				if ((display_type == display_type_class.TRANSMISSION) || (display_type == display_type_class.OPTIC_DENSITY))
				{
					s = get_number(glb.get_min_value(), sig_figs);
				}

				if (!glb.get_display_hold()) {
					glb.set_last_display_string(s); 
				}
		
				return glb.get_last_display_string();
			}
			else if (mode == monitor_modes_class.MAX_MODE)
			{
				if (good_reading) glb.check_for_max(new_val);
				glb.set_last_display_value(glb.get_max_value());
				string s = null;
				if (display_type == display_type_class.LIGHT_LEVEL)
				{
					s = get_formated_number(glb.get_max_value(), use_scientific_notation, sig_figs);
				}
				if (display_type == display_type_class.CURRENT)
				{
					s = get_scientific_notation(glb.get_max_value(), sig_figs);
				}
				if ((display_type == display_type_class.TRANSMISSION) || (display_type == display_type_class.OPTIC_DENSITY))
				{
					s = get_number(glb.get_max_value(), sig_figs);
				}

				if (!glb.get_display_hold()) {
					glb.set_last_display_string(s); 
				}
					return glb.get_last_display_string();
			}
			else
				return "Error";
		}

		/// <summary>
		/// Sends the sample time to the single device, and the device's reply string is returned
		/// unchanged.
		/// </summary>
		public string setsampletimetemp(RTG_Interface rtg, globals_class glb)
		{
			return rtg.setsampletimetemp(glb.get_sample_time_ms());
		}

		/// <summary>
		/// Broadcast form of the sample time command. N0 adds group separators, so the commas are
		/// stripped first: 1500 ms becomes "setsampletimetemp 1500" and not "1,500". It returns
		/// "0\r", the same form as a device success reply, so callers can treat both overloads the
		/// same way.
		/// </summary>
		public string setsampletimetemp(Multi_Device md, globals_class glb)
		{
			List<double> val = new List<double>();
			string  s = "setsampletimetemp " + string.Format("{0:N0}",glb.get_sample_time_ms());
			string s_strip = s.Replace(",", "");
			int r = md.get_all_vals(s_strip, ref val);
			string ans = "0\r";
			if(r!=0)
				ans = "Error";
			return ans;
		}

		public string usefeedbackrestemp(RTG_Interface rtg, globals_class glb)
		{
			return rtg.usefeedbackrestemp(glb.get_feedback_res_number());
		}

		/// <summary>
		/// Broadcasts the feedback resistor number (see get_range_text for the meanings of 0 to 4).
		/// Any nonzero result from get_all_vals becomes "Error".
		/// </summary>
		public string usefeedbackrestemp(Multi_Device md, globals_class glb)
		{
			List<double> val = new List<double>();
			string s = "usefeedbackrestemp " + string.Format("{0:N0}", glb.get_feedback_res_number());

			int r = md.get_all_vals(s, ref val);
			string ans = "0\r";
			if (r != 0)
				ans = "Error";
			return ans;
		}

		/// <summary>
		/// Selects the calibration factor on the device. globals_class keeps a 0-based index, while
		/// device factors are numbered from 1, hence the + 1. Only when the device accepts it
		/// ("0\r") does it fetch the factor and store its description, units and sensitivity for
		/// display.
		/// </summary>
		public string usecalfactortemp(RTG_Interface rtg, globals_class glb)
		{
			string ss = rtg.usecalfactortemp(glb.get_factor_index() + 1);
			if (ss == "0\r")
			{
				try
				{
					string s = rtg.getcalfactor(glb.get_factor_index() + 1);
					// The reply is expected as "description sensitivity", where the description
					// may be "name:units". Example: "Lux:lx 0.0015" gives description "Lux", units
					// "lx" and sensitivity from get_scientific_notation(0.0015, 3).
					string[] sr = s.Split(' ');
					glb.set_factor_description(sr[0]);
					double val = Convert.ToDouble(sr[1]);
					string s_exp = get_scientific_notation(val, 3);
					glb.set_factor_sensitivity(s_exp);
					// Units stay "N/A" when there is no colon. get_data_display_label_text checks
					// for that exact text to keep the generic "Light Level" label.
					glb.set_factor_units("N/A");
					string[] sd = sr[0].Split(':');
					if (sd.Length > 1)
					{
						glb.set_factor_description(sd[0]);
						glb.set_factor_units(sd[1]);
					}
				}
				catch
				{
					// A reply with too few parts or a number that won't parse resets all three
					// fields. The device reply is still returned.
					glb.set_factor_description("N/A");
					glb.set_factor_sensitivity("N/A");
					glb.set_factor_units("N/A");
				}
			}
			return ss;
		}

		/// <summary>
		/// Same parsing as usecalfactortemp, but the results go into the ref strings and are not
		/// stored. It returns 0 on success and 1 on any exception.
		/// </summary>
		public int getcalfactor_details(RTG_Interface rtg, int factor_no, ref string desc, ref string units, ref string sensitivity)
		{
			desc = "N/A";
			units = "N/A";
			sensitivity = "N/A";

			try
			{
				string s = rtg.getcalfactor(factor_no);
				string[] sr = s.Split(' ');
				desc = sr[0];
				// An undefined factor replies with just "-502\r". The description becomes
				// "Not-Defined", then sr[1] throws, so the method returns 1 with desc already set
				// and units and sensitivity left at "N/A".
				if (desc == "-502\r")
				{
					desc = "Not-Defined";
				}
				double val = Convert.ToDouble(sr[1]);
				sensitivity = get_scientific_notation(val, 3);
				string[] sd = sr[0].Split(':');
				if(sd.Length>1)
				{
					desc = sd[0];
					units = sd[1];
				}
			}
			catch
			{
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// Scans factor numbers from min_factor up to 20 and returns the first one the device
		/// reports as undefined. If none are free it returns 21, and if min_factor is above 20 it
		/// returns min_factor without asking the device.
		/// </summary>
		public  int get_first_free_factor(RTG_Interface rtg, int min_factor)
		{
			int factor_no = min_factor;
			while(factor_no<=20)
			{
				if (rtg.getcalfactor(factor_no) == "-502\r")
				{
					break;
				}
				factor_no++;
			}
			return factor_no;
		}
		
		/// <summary>
		/// Picks the 5 V or 0 V bias command from the saved setting and returns the single device's
		/// reply.
		/// </summary>
		public string set_bias(RTG_Interface rtg, globals_class glb)
		{
			if (glb.get_five_volt_bias_on())
			{
				return rtg.set5vbias();
			}
			else
			{
				return rtg.set0vbias();
			}
		}

		/// <summary>
		/// Broadcast form. It fails if the transfer fails or if any device's value is the -500
		/// sentinel, so one failing device makes the whole result "Error".
		/// </summary>
		public string set_bias(Multi_Device md, globals_class glb)
		{
			string s;
			if (glb.get_five_volt_bias_on())
			{
				s= "set5vbias";
			}
			else
			{
				s = "set0vbias";
			}
			List<double> val = new List<double>();
			int r = md.get_all_vals(s, ref val);
			string ans = "0\r";
			if (r != 0)
			{
				ans = "Error";
			}
			else
			{
				foreach (var v in val)
				{
					if ((int)v == -500)
					{
						ans = "Error";
					}
				}
			}
			return ans;
		}

		/// <summary>
		/// Update interval in ms. Integrate mode uses a fixed 1000 so each added reading stands for
		/// one second. Otherwise it matches the sample time, and a sample time of 0 falls back to
		/// 500.
		/// </summary>
		public int get_display_update_time(globals_class glb)
		{
			int display_update=500;
			if (glb.get_display_mode() == monitor_modes_class.INTEGRATE_MODE)
				return 1000;
			else{
				int sample_time= glb.get_sample_time_ms();
				if (sample_time == 0)
				{ 
					display_update= 500;
				}	
				else
				{ 
					display_update = sample_time;
				}
				return display_update;
			}
		}

		/// <summary>
		/// The label follows the display type. For light level it shows the factor's units when
		/// known, and in integrate mode it appends " * sec": units "lx" become "lx * sec".
		/// </summary>
		string get_data_display_label_text(globals_class glb)
		{
			string data_display_label_text = glb.get_display_label_text();		
			if (data_display_label_text == "Light Level")
			{
				if (glb.get_factor_units() != "N/A")	
				{ 
					data_display_label_text = glb.get_factor_units();
				}
				if (glb.get_display_mode() == monitor_modes_class.INTEGRATE_MODE)
				{
					data_display_label_text = data_display_label_text + " * sec";
				}
			}
			return data_display_label_text;
		}
	
		public void update_data_display_label(globals_class glb, NSTextField data_display_label)
		{
			data_display_label.StringValue = get_data_display_label_text(glb);
		}

		/// <summary>
		/// Cycles the display type only in NORMAL_MODE, because integrate, min/max and peak hold
		/// values whose meaning depends on the type. The chart is flagged for reset so readings of
		/// different types don't share an axis.
		/// </summary>
		public void process_data_display_button(globals_class glb, NSTextField data_display_label)
		{
			if (glb.get_ignore_click()) return;
			int mode = glb.get_display_mode();
			if(mode!= monitor_modes_class.NORMAL_MODE) return;
			glb.rotate_display_type();
			glb.set_reset_chart(true);
			data_display_label.StringValue = get_data_display_label_text(glb);
			glb.set_last_user_activity_timestamp(DateTime.Now.Ticks);
		}

		/// <summary>
		/// Re-formats the text already shown instead of waiting for the next reading. If the
		/// display holds a message such as "Saturated", Convert throws, the text is left as is, and
		/// the new sig_figs still takes effect.
		/// </summary>
		public void process_more_sig_figs_button(globals_class glb, NSTextField data_display_tb)
		{
			if (glb.get_ignore_click()) return;
			glb.set_last_user_activity_timestamp(DateTime.Now.Ticks);
			glb.increase_sig_figs();
			double value;
			try
			{
				value = Convert.ToDouble(data_display_tb.StringValue);
				switch (glb.get_display_type())
				{
					case display_type_class.CURRENT:
					case display_type_class.LIGHT_LEVEL:
						data_display_tb.StringValue = get_scientific_notation(value, glb.get_sig_figs());
						break;
					case display_type_class.TRANSMISSION:
					case display_type_class.OPTIC_DENSITY:
						data_display_tb.StringValue = get_number(value, glb.get_sig_figs());
						break;
				}
			}
			catch 
			{ }
		}

		/// <summary>
		/// Mirror of process_more_sig_figs_button with fewer figures. The same parse-failure
		/// behaviour applies.
		/// </summary>
		public void process_less_sig_figs_button(globals_class glb, NSTextField data_display_tb)
		{
			if (glb.get_ignore_click()) return;
			glb.set_last_user_activity_timestamp(DateTime.Now.Ticks);
			glb.decrease_sig_figs();
			double value;
			try
			{
				value = Convert.ToDouble(data_display_tb.StringValue);
				switch (glb.get_display_type())
				{
					case display_type_class.CURRENT:
					case display_type_class.LIGHT_LEVEL:
						data_display_tb.StringValue = get_scientific_notation(value, glb.get_sig_figs());
						break;
					case display_type_class.TRANSMISSION:
					case display_type_class.OPTIC_DENSITY:
						data_display_tb.StringValue = get_number(value, glb.get_sig_figs());
						break;
				}
			}
			catch
			{ }
		}

		/// <summary>
		/// Toggles hold and keeps the button state in step. While hold is on, get_display_value
		/// stops replacing the shown text.
		/// </summary>
		public void process_hold_button(globals_class glb, NSTextField data_display_label, NSButton hold_button)
		{
			if (glb.get_ignore_click()) return;
			glb.set_last_user_activity_timestamp(DateTime.Now.Ticks);
			if (glb.get_display_hold())
			{ 
				glb.set_display_hold(false);
				hold_button.State = NSCellStateValue.Off;
			}
			else
			{ 
				glb.set_display_hold(true);
				hold_button.State = NSCellStateValue.On;
			}
			data_display_label.StringValue = get_data_display_label_text(glb);

		}
		/// <summary>
		/// Takes the ambient (zero) reference in NORMAL_MODE only. It first clears the old ambient
		/// level, waits one second, then stores a new one, and stops without storing if clearing
		/// fails. Together with the final sleep it blocks the calling thread for about two seconds.
		/// </summary>
		public void process_zero_button(RTG_Interface rtg, globals_class glb, NSTextField data_display_tb)
		{
			if (glb.get_ignore_click()) return;
			if (glb.get_display_mode() != monitor_modes_class.NORMAL_MODE) return;
			glb.set_last_user_activity_timestamp(DateTime.Now.Ticks);	
			data_display_tb.StringValue = "Setting";
			string s;
			string result = rtg.clearambientlevel();
			if (result == "Error")
			{
				s = "Error";
			}
			else { 
				Thread.Sleep(1000);		// allows for turn on delay
				result = rtg.setambientlevel();
				if (result == "Error")
				{
					s = "Error";
				}
				else
				{
					s = "Zero Set!";
				}
			}
			data_display_tb.StringValue = s;
			// Holds the calling thread one more second after the result text is shown.
			Thread.Sleep(1000);
		}

		/// <summary>
		/// Takes the 100% reference used by transmission and optical density readings, only in
		/// NORMAL_MODE, then blocks one second after showing the result.
		/// </summary>
		public void process_100perc_button(RTG_Interface rtg, globals_class glb, NSTextField data_display_tb)
		{
			if (glb.get_ignore_click()) return;
			if (glb.get_display_mode() != monitor_modes_class.NORMAL_MODE) return;
			glb.set_last_user_activity_timestamp(DateTime.Now.Ticks);			
			string s;
			string result = rtg.set100perc ();
			if (result == "Error")
			{
				s = "Error";
			}
			else { 
				s = "100% Set!";
			}
			data_display_tb.StringValue = s;
			Thread.Sleep(1000);
		}

		/// <summary>
		/// Toggles integration, which needs the light-level display and is refused in min, max and
		/// peak modes. On entry it disables buttons whose actions would change the meaning of the
		/// integral. In flash mode the device integrates by itself while the poll timer is stopped.
		/// In standard mode the software integral restarts at 0. On exit it restores NORMAL_MODE,
		/// the buttons and the timer interval.
		/// </summary>
		public void process_integrate_button (RTG_Interface rtg, globals_class glb, NSTextField data_display_label, NSTextField data_display_tb, NSButton min_max_button, NSButton integrate_button, NSButton display_units_button, NSButton set_100_button, NSButton zero_button, NSButton hold_button, System.Timers.Timer rtg_timer, ref string error_msg)
		{
			if (glb.get_ignore_click()) return;
			if (glb.get_display_mode()==monitor_modes_class.MIN_MODE || glb.get_display_mode() == monitor_modes_class.MAX_MODE  || glb.get_display_mode() == monitor_modes_class.PEAK_MODE) return;

		    glb.set_last_user_activity_timestamp(DateTime.Now.Ticks);
				if (glb.get_display_type() != display_type_class.LIGHT_LEVEL)
				{
					error_msg = "Switch to Light Level for Integration";
				}
				else
				{
					// Either integrate mode counts as "already integrating", so a second click
					// always stops it.
					if ((glb.get_display_mode() != monitor_modes_class.INTEGRATE_MODE) && (glb.get_display_mode() != monitor_modes_class.FLASH_INTEGRATE_MODE))
					{
						glb.set_display_mode(monitor_modes_class.INTEGRATE_MODE);
						glb.set_reset_chart_integral(true);
						min_max_button.Enabled = false;
						display_units_button.Enabled = false;
						if (set_100_button != null) set_100_button.Enabled = false;
						if (zero_button != null) zero_button.Enabled = false;
						turn_button_gradient_red(integrate_button);
						turn_button_control_dark(min_max_button);

						if (glb.get_integrate_mode() == integrate_mode_class.INTEGRATE_MODE_FLASH)
						{
							// Polling stops while the device integrates, and it is enabled again
							// only in the stop branch below.
							rtg_timer.Enabled = false;
							rtg.startintegrate();
							glb.set_flash_integrate_active(true);
							data_display_tb.StringValue = "Integrate";
						}
						else
						{
							rtg_timer.Interval = get_display_update_time(glb);
							glb.set_integral(0);
							data_display_tb.StringValue = get_formated_number(0, glb.get_use_scientific_notation(), glb.get_sig_figs());
						}
						glb.set_display_hold(false);
						hold_button.State = NSCellStateValue.Off;
						if (hold_button != null) turn_button_control_dark(hold_button);
						error_msg = "Integrating";
						data_display_label.StringValue = get_data_display_label_text(glb);	
					}
					else
					{
						if (glb.get_integrate_mode() == integrate_mode_class.INTEGRATE_MODE_FLASH)
						{
							rtg.stopintegrate();
							glb.set_flash_integrate_active(false);

							double value = 0;
							int r = rtg.getintegrate(ref value);
							// A flash integral equal to the -500 sentinel is shown as "Saturation"
							// instead of a number.
							if ((int)value == -500)
							{
								data_display_tb.StringValue = "Saturation";
							}
							else
							{
								data_display_tb.StringValue = get_formated_number(value, glb.get_use_scientific_notation(), glb.get_sig_figs());
							}
							// The flash result is put on hold so the display keeps the frozen
							// result once polling restarts.
							glb.set_display_hold(true);
							hold_button.State = NSCellStateValue.On;
							turn_button_gradient_red(hold_button);
							rtg_timer.Enabled = true;
						}
						else
						{
							glb.set_display_hold(false);
							hold_button.State = NSCellStateValue.Off;
						}
						glb.set_display_mode(monitor_modes_class.NORMAL_MODE);
						min_max_button.Enabled = true;
						display_units_button.Enabled = true;
						if (set_100_button != null) set_100_button.Enabled = true;
						if (zero_button != null) zero_button.Enabled = true;
						turn_button_control_dark(integrate_button);
						rtg_timer.Interval = get_display_update_time(glb);
						error_msg = " ";
						if (glb.get_integrate_mode() == integrate_mode_class.INTEGRATE_MODE_STANDARD)
						{
							data_display_label.StringValue = get_data_display_label_text(glb);
						}
					}
				}
		}

		/// <summary>
		/// In MIN_MAX_MODE each click steps Normal → Min → Max → Normal. Otherwise each click
		/// toggles the device's firmware peak mode, which needs the light-level display. Integrate
		/// mode blocks the button entirely.
		/// </summary>
		public void process_min_max_button(Multi_Device md, RTG_Interface rtg, globals_class glb, NSTextField data_display_label, NSTextField data_display_tb, NSButton min_max_button, NSButton integrate_button, NSButton display_units_button, NSButton set_100_button, NSButton zero_button, NSButton hold_button, System.Timers.Timer rtg_timer, ref string info_msg)
		{
			if (glb.get_ignore_click()) return;
			int mode = glb.get_display_mode();
			if (mode == monitor_modes_class.INTEGRATE_MODE) return;
			glb.set_last_user_activity_timestamp(DateTime.Now.Ticks);

			if (glb.get_min_max_mode() == min_max_mode_class.MIN_MAX_MODE)
			{
				// The three checks below all test mode as read at entry, not the mode just set, so
				// exactly one step happens per click.
				if ((mode != monitor_modes_class.MIN_MODE && mode != monitor_modes_class.MAX_MODE) || mode == monitor_modes_class.PEAK_MODE)
				{
					glb.set_display_mode(monitor_modes_class.MIN_MODE);
					integrate_button.Enabled = false;
					display_units_button.Enabled = false;
					if (set_100_button != null) set_100_button.Enabled = false;
					if (zero_button != null) zero_button.Enabled = false;
					turn_button_control_dark(integrate_button);
					turn_button_gradient_red(min_max_button);
					min_max_button.Title = "Min";
					info_msg = "Tracking Min";
					rtg_timer.Interval = get_display_update_time(glb);
					// Min starts at positive infinity so any finite reading is lower, while max
					// restarts at 0.
					glb.set_min_value(Double.PositiveInfinity);
					glb.set_display_hold(false);
					hold_button.State = NSCellStateValue.Off;
					if (hold_button != null) turn_button_control_dark(hold_button);
				}

				if (mode == monitor_modes_class.MIN_MODE)
				{
					glb.set_display_mode(monitor_modes_class.MAX_MODE);
					turn_button_control_dark(integrate_button);
					turn_button_gradient_red(min_max_button);
					min_max_button.Title = "Max";
					info_msg = "Tracking Max";
					rtg_timer.Interval = get_display_update_time(glb);
					glb.set_max_value(0);
					glb.set_display_hold(false);
					hold_button.State = NSCellStateValue.Off;
					if (hold_button != null) turn_button_control_dark(hold_button);
				}

				if (mode == monitor_modes_class.MAX_MODE)
				{
					glb.set_display_mode(monitor_modes_class.NORMAL_MODE);
					integrate_button.Enabled = true;
					display_units_button.Enabled = true;
					if (set_100_button != null) set_100_button.Enabled = true;
					if (zero_button != null) zero_button.Enabled = true;
					turn_button_control_dark(min_max_button);
					min_max_button.Title = "Min/Max";
					info_msg = " ";
				}
			}
			else
			{
				if (glb.get_display_type()!= display_type_class.LIGHT_LEVEL)
				{
					info_msg = "Switch to Light Level for Firmware Peak Mode";
					return;
				}
				else {
					if (mode!= monitor_modes_class.PEAK_MODE)
					{
						glb.set_display_mode(monitor_modes_class.PEAK_MODE);
						integrate_button.Enabled = false;
						display_units_button.Enabled = false;
						if (set_100_button != null) set_100_button.Enabled = false;
						if (zero_button != null) zero_button.Enabled = false;
						turn_button_control_dark(integrate_button);
						turn_button_gradient_red(min_max_button);
						min_max_button.Title = "FW Peak";
						info_msg = "Tracking FW Peak";
						rtg_timer.Interval = get_display_update_time(glb);
						glb.set_display_hold(false);
						hold_button.State = NSCellStateValue.Off;
						if (hold_button != null) turn_button_control_dark(hold_button);
						List<double> pret_vals = new List<double>();
						// Tells every device to start peak tracking. From then on getlightlevel
						// reads peak values because the mode is PEAK_MODE.
						md.get_all_vals("startpeak", ref pret_vals);
					}
					else
					{
						glb.set_display_mode(monitor_modes_class.NORMAL_MODE);
						integrate_button.Enabled = true;
						display_units_button.Enabled = true;
						if (set_100_button != null) set_100_button.Enabled = true;
						if (zero_button != null) zero_button.Enabled = true;
						turn_button_control_dark(min_max_button);
						min_max_button.Title = "FW Peak";
						List<double> pret_vals = new List<double>();
						// Tells every device to stop peak tracking when returning to NORMAL_MODE.
						md.get_all_vals("stoppeak", ref pret_vals);
						info_msg = " ";
					}
				}
			}

			data_display_label.StringValue = get_data_display_label_text(glb);
		}

		public void turn_button_gradient_red(NSButton button)
		{
		}
		public void turn_button_control_dark(NSButton button)
		{
		}	

		/// <summary>
		/// Saves one data point using the current label text and the last numeric value kept by
		/// get_display_value.
		/// </summary>
		public void process_record_once_button(globals_class glb, NSTextField data_display_label_tb)
		{
			if (glb.get_ignore_click()) return;
			recording rec = new recording();
			rec.g = glb;
			rec.save_capture_data_point(data_display_label_tb.StringValue, glb.get_last_display_value());
		}

		/// <summary>
		/// Toggles recording. Starting it clears the per-interval statistics, creates a
		/// time-stamped CSV in the Reports folder, writes a header from the label text and sets the
		/// last record time to now, so the first periodic point comes one interval later.
		/// </summary>
		public void process_record_button(globals_class glb, NSButton record_button, NSTextField data_display_tb, NSTextField data_display_label_tb, ref string error_msg)
		{
			recording rec = new recording();
			rec.g = glb;
			if (glb.get_recording())
			{
				record_button.Title = "Record";
				turn_button_control_dark(record_button);
				glb.set_recording(false);
			}
			else
			{
				try
				{
					record_button.Title = "Stop Record";
					turn_button_gradient_red(record_button);
					glb.set_recording(true);
					glb.clear_file_data();		// this is done regardless of whether we are doing a single datapoint capture, or a range of datapoint
					string file_name = get_file_name(glb, "Reports", "TALDERIX ", "csv", true);
					glb.set_recording_file_name(file_name);

					rec.write_file_header(data_display_label_tb.StringValue);

					glb.set_last_record_timestamp(DateTime.Now.Ticks);
				}
				catch
				{ 
					error_msg = "Error saving to file";
				}
			}
		}

		/// <summary>
		/// Restores button titles and enabled states from the saved mode, for example when the view
		/// is loaded again during integration or min/max tracking. Titles for the min/max and
		/// integrate buttons are set from the sub-modes only in NORMAL_MODE.
		/// </summary>
		public void update_buttons_upon_load(globals_class glb, NSButton min_max_button, NSButton integrate_button, NSButton display_units_button, NSButton set_100_button, NSButton zero_button, NSButton hold_button, NSButton record_button)
		{
			int mode = glb.get_display_mode();

			if (mode == monitor_modes_class.NORMAL_MODE)
			{
				if (glb.get_min_max_mode() == min_max_mode_class.MIN_MAX_MODE)
				{
					min_max_button.Title = "Min/Max";
				}
				else
				{
					min_max_button.Title = "FW Peak";
				}

				if (glb.get_integrate_mode() == integrate_mode_class.INTEGRATE_MODE_STANDARD)
				{ 
					integrate_button.Title = "Integrate\r\n(1/s)";
				}
				else
				{
					integrate_button.Title = "Integrate\r\n(Flash)";
				}
			}

			// Every mode whose constant is above NORMAL_MODE disables the buttons that would
			// change units or references.
			if (mode > monitor_modes_class.NORMAL_MODE)
			{
				display_units_button.Enabled = false;
				if (set_100_button != null) set_100_button.Enabled = false;
				if (zero_button != null) zero_button.Enabled = false;
			}

			if (mode == monitor_modes_class.INTEGRATE_MODE)
			{
				min_max_button.Enabled = false;
				turn_button_gradient_red(integrate_button);
			}

			if (mode == monitor_modes_class.MIN_MODE)
			{
				integrate_button.Enabled = false;
				turn_button_gradient_red(min_max_button);
				min_max_button.Title = "Min";
			}
			if (mode == monitor_modes_class.MAX_MODE)
			{
				integrate_button.Enabled = false;
				turn_button_gradient_red(min_max_button);
				min_max_button.Title = "Max";
			}

			if (mode == monitor_modes_class.FLASH_INTEGRATE_MODE)
			{
				min_max_button.Enabled = false;
				  turn_button_gradient_red(integrate_button);
			}
			if (mode == monitor_modes_class.PEAK_MODE)
			{
				integrate_button.Enabled = false;
				turn_button_gradient_red(min_max_button);
				min_max_button.Title = "FW Peak";
			}

			if (glb.get_recording())
			{
				if (record_button != null)
				{
					turn_button_gradient_red(record_button);
					record_button.Title = "Stop Record";
				}
			}
		}

		/// <summary>
		/// Ticks are 100 ns, so dividing by 10000 gives ms. An interval of 60 s needs 60000 ms. An
		/// interval of 0 means one record per sample: with a 1000 ms sample time it fires after 950
		/// ms, and with a sample time of 0 the threshold is -50, so it fires on every call.
		/// </summary>
		public bool record_period_elapsed(globals_class glb, DateTime dt)
		{
			long ticks = dt.Ticks;
			long ticksdiff = (ticks - glb.get_last_record_timestamp()) / 10000L;
			int time_secs = glb.get_record_interval_secs();
			long time_msec = (time_secs == 0) ? glb.get_sample_time_ms() - 50 : time_secs * 1000;
			if (ticksdiff >= time_msec)
			{ 
				return true;
			}
			return false;

		}
			
		/// <summary>
		/// Single-device recording. Every call feeds the current reading into the interval's min,
		/// max and average. When the period has elapsed it saves them with the last value and
		/// clears them for the next interval.
		/// </summary>
		public void record_datapoint_if_needed(globals_class glb)
		{
			if (glb.get_recording() && glb.get_recording_mode() == record_mode_class.SINGLE_DEVICE)
			{ 
				// here we are dealing with the settings in the global class which can be from the wireless device
				glb.update_file_data();		// always update the file data

				DateTime dt = DateTime.Now;
				if (record_period_elapsed(glb, dt))
				{
					recording rec = new recording();
					rec.g = glb;
					glb.set_last_record_timestamp(dt.Ticks);
					rec.save_next_record_data_point(glb.get_last_display_value(), glb.get_file_dp_min(), glb.get_file_dp_max(), glb.get_file_dp_avg());
					glb.clear_file_data();
				}
			}
		}

		/// <summary>
		/// Multi-device recording. The given values are saved as they are when the period elapses,
		/// without interval statistics.
		/// </summary>
		public void record_all_datapoints_if_needed(globals_class glb, List<double> values)
		{
			if (glb.get_recording() && glb.get_recording_mode() == record_mode_class.MULTI_DEVICE)
			{
				// here we are dealing with the settings in the global class which can be from the wireless device
				DateTime dt = DateTime.Now;
				if (record_period_elapsed(glb, dt))
				{
					recording rec = new recording();
					rec.g = glb;
					glb.set_last_record_timestamp(dt.Ticks);
					rec.save_next_record_data_list(values);
				}
			}
		}
		/// <summary>
		/// Checks light-stack thresholds typed as text. Any field that fails to parse makes the
		/// result false, and the target is parsed only for LS_MAX_TARGET. Example with warning 10
		/// and error 20: descending and max-target pass, while ascending fails because its error
		/// must be below its warning.
		/// </summary>
		public bool good_light_stack_levels(int ls_type, string ls_target_str, string ls_warning_str, string ls_error_str)
		{
			if (ls_type == light_stack_type_class.LS_NONE)
				return true;
			bool good = true;
			double ls_target = 0;
			double ls_warning=0;
			double ls_error=0;
			try
			{
				if (ls_type == light_stack_type_class.LS_MAX_TARGET)
				{
					ls_target = Convert.ToDouble(ls_target_str);
				}
				ls_warning=Convert.ToDouble(ls_warning_str);
				ls_error = Convert.ToDouble(ls_error_str);
			}
			catch 
			{ 
				return false; 
			}
			if (ls_type == light_stack_type_class.LS_WARNING_ERROR_ASC)	// warning and error must be recorded and the error less than the warning
			{
				if (ls_error >= ls_warning) good = false;
			}

			if (ls_type == light_stack_type_class.LS_WARNING_ERROR_DESC)	// warning and error must be recorded and the error greater than the warning
			{
				if (ls_error <= ls_warning) good = false;
			}
			if (ls_type == light_stack_type_class.LS_MAX_TARGET)
			{
				if (ls_error <= ls_warning) good = false;
			}
			return good;
		}

		/// <summary>
		/// Each call that returns true also restarts the period. So a caller must act on every true
		/// result, and two checks within one period give true only once.
		/// </summary>
		public bool chart_period_elapsed(globals_class glb)
		{
			long ticks = DateTime.Now.Ticks;
			long ticksdiff = (ticks - glb.get_last_chart_timestamp()) / 10000L;
			if (ticksdiff >= glb.get_chart_datapoint_ms())
			{
				glb.set_last_chart_timestamp(ticks);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Resets the user settings used by restore defaults. The chart type is changed and the
		/// chart reset only when it differs from the default, so an unchanged chart keeps its data.
		/// </summary>
		void set_default_values(globals_class glb)
		{
			glb.set_sig_figs(3);
			glb.set_display_type(display_type_class.CURRENT);
			glb.set_sample_time_ms(0);
			glb.set_feedback_res_number(0);
			glb.set_factor_index(0);
			glb.set_record_interval_secs(60);
			glb.set_five_volt_bias_on(false);
			glb.set_chart_datapoint_ms(1000);
			if (glb.get_chart_type_index() != chart_type_class.RTG_GRAPH)
			{
				glb.set_chart_type_index(chart_type_class.RTG_GRAPH);		// this will have to be setup later
				glb.set_reset_chart(true);
			}
			glb.set_use_scientific_notation(true);
			glb.set_min_max_mode(min_max_mode_class.MIN_MAX_MODE);
			glb.set_friendly_name_type(friendly_name_class.NAME);
			glb.set_transport_type(transport_type_class.USB);
			glb.set_integrate_mode(integrate_mode_class.INTEGRATE_MODE_STANDARD);
			glb.set_discovery_type(device_discovery_class.USB);
			glb.set_recording_mode(record_mode_class.SINGLE_DEVICE);
		}

		/// <summary>
		/// Order matters: the defaults are set in globals_class, saved to the configuration and
		/// then pushed to the devices, so the device settings match what was saved.
		/// </summary>
		public void process_restore_defaults(Multi_Device md, RTG_Interface rtg, globals_class g)
		{
			if (g.get_ignore_click()) return;
			set_default_values(g);
			config cfg = new config();
			cfg.g = g;
			cfg.write_software_configuration();
			apply_device_settings(md, rtg, g);
		}

		/// <summary>
		/// Builds a path under the user's Documents folder, the app home directory and sub_folder,
		/// creating the folder if needed. With auto_file_name a timestamp such as "prefix
		/// 05-Mar-2024 141530.csv" is added. Any exception returns the text "Error" instead of a
		/// path.
		/// </summary>
		public string get_file_name(globals_class glb, string sub_folder, string prefix, string extension, bool auto_file_name)
		{
			try
			{
				string userFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
				string apppath = Path.Combine(userFolderPath, glb.get_home_directory());
				string apppath2 = Path.Combine(apppath, sub_folder);
				if (!Directory.Exists(apppath2)) Directory.CreateDirectory(apppath2);
				string file_and_ext;
				if (auto_file_name)
				{
					file_and_ext = prefix + " " +DateTime.Now.ToString("dd-MMM-yyyy HHmmss")+ "." + extension;
				}
				else
				{
					file_and_ext = prefix + "." + extension;
				}
				string prefAndPath = Path.Combine(apppath2, file_and_ext);

				return prefAndPath;
			}
			catch
			{
				return "Error";
			}
		}

		/// <summary>
		/// Startup state: runtime values such as hold, integral, extremes, chart data and flags,
		/// followed by the same user settings as set_default_values. Here the chart type index is
		/// set directly without the chart reset flag.
		/// </summary>
		public void set_global_defaults(globals_class g)
		{
			// globals which for instance don't rely on device at startup

			g.set_display_hold(false);
			g.set_display_value(0);
			g.set_integral(0);
			g.set_max_value(0);
			// Positive infinity, as in the min/max button, lets the first reading become the
			// minimum.
			g.set_min_value(Double.PositiveInfinity);
			g.set_display_mode(monitor_modes_class.NORMAL_MODE);
			g.set_last_display_string("0.000e+00");
			g.set_last_display_value(0);
			g.clear_chart_data();
			g.set_been_to_settings(false);
			g.set_recording(false);
			g.set_in_recording_app(false);
			g.set_back_from_cal_factors(false);
			g.set_cal_factor_super_user(false);
			g.set_flash_integrate_active(false);
			g.set_rescan_devices(false);
			g.set_update_info(false);
			g.set_cli_open(false);
			g.set_udp_retries(50);
			g.set_y_axis_label_light_level("Light Level");
			g.set_y_axis_maximum(0);
			g.set_y_axis_maximum(10);
			g.set_factor_units("N/A");
			g.set_factor_description("N/A");
			g.set_factor_sensitivity("N/A");
			g.set_y_axis_scale_manual(false);
			g.set_y_axis_changed(true);

			g.set_sig_figs(3);
			g.set_display_type(display_type_class.CURRENT);
			g.set_sample_time_ms(0);
			g.set_feedback_res_number(0);
			g.set_factor_index(0);
			g.set_record_interval_secs(60);
			g.set_five_volt_bias_on(false);
			g.set_chart_datapoint_ms(1000);
			g.set_chart_type_index(1);		// this will have to be setup later
			g.set_use_scientific_notation(true);
			g.set_min_max_mode(min_max_mode_class.MIN_MAX_MODE);
			g.set_friendly_name_type(friendly_name_class.NAME);
			g.set_transport_type(transport_type_class.USB);
			g.set_integrate_mode(integrate_mode_class.INTEGRATE_MODE_STANDARD);
			g.set_discovery_type(device_discovery_class.USB);
			g.set_recording_mode(record_mode_class.SINGLE_DEVICE);
		}

		/// <summary>
		/// Pushes the saved settings to the hardware. The calibration factor goes to the single
		/// device, and the sample time, feedback resistor and bias go to every device.
		/// </summary>
		public void apply_device_settings(Multi_Device md, RTG_Interface rtg, globals_class g)
		{
			string ss = usecalfactortemp(rtg, g);
			// "-502\r" means the selected factor is not defined on the device, so it falls back to
			// index 0, which is device factor 1, and selects again.
			if (ss == "-502\r")					// not using valid factodr
			{
				g.set_factor_index(0);			// should not happen but just in case.
				usecalfactortemp(rtg, g);
			}
			setsampletimetemp(md, g);
			usefeedbackrestemp(md, g);
			set_bias(md, g);
		}

		/// <summary>
		/// Reads "address,port" lines from the inventory CSV. A line without a comma throws and
		/// returns 1. The ref lists are replaced only after the whole file is read, so on failure
		/// the caller's lists are left unchanged.
		/// </summary>
		public int read_network_address_file(globals_class g, ref List<string> IP_address, ref List<string> udp_port)
		{
			List<string> ia = new List<string>();
			List<string> up = new List<string>();
			try
			{
				string file_name = get_file_name(g, "Inventory", "wireless device list", "csv", false);
				StreamReader sr = new StreamReader(file_name);
				string line;
				while ((line = sr.ReadLine()) != null)
				{
					string[] pair = line.Split(',');
					ia.Add(pair[0]);
					up.Add(pair[1]);
				}
				sr.Close();
			}
			catch
			{
				return 1;
			}
			IP_address = ia;
			udp_port = up;
			return 0;
		}

		/// <summary>
		/// Overwrites the inventory CSV with one "address,port" line per entry. The two lists are
		/// matched by index, and any exception, including a shorter port list, returns 1.
		/// </summary>
		public int write_network_address_file(globals_class g, List<string> IP_address, List<string> udp_port)
		{
			List<string> ia = new List<string>();
			List<string> up = new List<string>();
			try
			{
				string file_name = get_file_name(g, "Inventory", "wireless device list", "csv", false);
				StreamWriter sw = new StreamWriter(file_name, false);
				for (int i=0; i < IP_address.Count; i++)
				{
					sw.WriteLine(IP_address[i] + "," + udp_port[i]);
				}
				sw.Close();
			}
			catch
			{
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// Maps the feedback resistor number to its range label. 0 means automatic range, and any
		/// number outside 0 to 4 gives "Err".
		/// </summary>
		public string get_range_text(globals_class glb)
		{
			if (glb.get_feedback_res_number() == 0) return "AUTO";
			if (glb.get_feedback_res_number() == 1) return "1mA";
			if (glb.get_feedback_res_number() == 2) return "3uA";
			if (glb.get_feedback_res_number() == 3) return "300nA";
			if (glb.get_feedback_res_number() == 4) return "300pA";
			return "Err";
		}
	}
}
