/*
 * Binds the settings window's controls to the shared settings in g and pushes some changes to the
 * meter through core_c. AwakeFromNib creates core_c and then calls load_form_data. That method
 * sets each control from g and fills the IP:port field from the network address file; the order
 * matters because load_network_config calls core_c. Each control action writes its new value back
 * into g; several also apply it to the device through md_c or rtgom_c, or mark g as having visited
 * settings. The rescan and save actions store the typed IP:port in the address file, and Close
 * only hides the window.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Foundation;
using AppKit;
using CoreGraphics;

namespace Meter
{
	[Register ("SettingsWindowController")]
	public class SettingsWindowController : NSWindowController
	{
		/// <summary>
		/// Created in AwakeFromNib; every device, file and restore-defaults call from this window
		/// goes through it.
		/// </summary>
		core_class core_c;

		public globals_class g { get; set; }
		public Multi_Device md_c { get; set; }
		public RTG_Interface rtgom_c { get; set; }

		#region Constructors

		// Called when created from unmanaged code
		public SettingsWindowController (IntPtr handle) : base (handle)
		{
			
		}
		
		// Called when created directly from a XIB file
		[Export ("initWithCoder:")]
		public SettingsWindowController (NSCoder coder) : base (coder)
		{

		}
		
		// Call to load from the XIB/NIB file
		public SettingsWindowController () : base ("SettingsWindow")
		{
		}

		//strongly typed window accessor
		public new SettingsWindow Window {
			get {
				return (SettingsWindow)base.Window;
			}
		}

		#endregion

		/// <summary>
		/// Hides the window instead of calling base.Close, so the window and its control state stay
		/// in memory, and records in g that settings were visited.
		/// </summary>
		public override void Close()
		{
		
			Window.IsVisible = false;

			g.set_been_to_settings(true);
		}

		//*******************************************************************************************
		public override void AwakeFromNib()
		//*******************************************************************************************
		{
			base.AwakeFromNib();

			core_c = new core_class();

			// Must come after core_c is created, because load_network_config calls into it.
			load_form_data();

		}

		//*******************************************************************************************
		private void load_form_data()
		//*******************************************************************************************
		{

			//Auto Ranging

			int i = g.get_feedback_res_number();
		
			// Feedback-resistor number 0 means auto ranging: segment 0 is selected and the Rf list
			// is disabled. Otherwise the number is one-based and the list items are zero-based, so
			// number 3 selects item 2.
			if (i == 0)
			{
				settings_auto_ranging_outlet.SelectedSegment = 0;
				settings_rf_outlet.Enabled = false;
			}
			
			else
			{
				settings_auto_ranging_outlet.SelectedSegment = 1;
				settings_rf_outlet.Enabled = true;          
				settings_rf_outlet.SelectItem(i - 1);
			}
			
			//Sample Time
			
			switch (g.get_sample_time_ms())
			{
				
			// Maps milliseconds to list positions 0–8 and must stay the inverse of
			// settings_sample_time_action. A value not in this list leaves the current selection
			// unchanged.
			case 0: 
				settings_sample_time_outlet.SelectItem(0);
				break;
				
			case 20: 
				settings_sample_time_outlet.SelectItem(1);
				break;
				
			case 50: 
				settings_sample_time_outlet.SelectItem(2);
				break;
				
			case 100:
				settings_sample_time_outlet.SelectItem(3);
				break;
				
			case 250: 
				settings_sample_time_outlet.SelectItem(4);
				break;
				
			case 500: 
				settings_sample_time_outlet.SelectItem(5);
				break;
				
			case 1000: 
				settings_sample_time_outlet.SelectItem(6);
				break;
				
			case 2000: 
				settings_sample_time_outlet.SelectItem(7);
				break;
				
			case 5000: 
				settings_sample_time_outlet.SelectItem(8);
				break;
				
			}
			
			//Calibration Factor
				
			settings_factor_number_outlet.StringValue = (g.get_factor_index() + 1).ToString();
			// g holds a zero-based factor index and the combo shows it one-based, so index 0
			// displays "1" while item 0 is selected.
			settings_factor_number_outlet.SelectItem(g.get_factor_index());
			settings_factor_sensitivity_outlet.StringValue = g.get_factor_sensitivity();
			settings_factor_description_outlet.StringValue = g.get_factor_description();
			settings_factor_units_outlet.StringValue = g.get_factor_units();
			
			//Recording Interval
			
			switch (g.get_record_interval_secs())
			{
				
			// Maps seconds to list positions 0–10, the inverse of
			// settings_recording_interval_action. Values not listed leave the selection unchanged.
			case 0:
				settings_recording_interval_outlet.SelectItem(0);
				break;
				
			case 1: 
				settings_recording_interval_outlet.SelectItem(1);
				break;
				
			case 5:
				settings_recording_interval_outlet.SelectItem(2);
				break;
				
			case 10: 
				settings_recording_interval_outlet.SelectItem(3);
				break;
				
			case 30: 
				settings_recording_interval_outlet.SelectItem(4);
				break;
				
			case 60: 
				settings_recording_interval_outlet.SelectItem(5);
				break;
				
			case 300: 
				settings_recording_interval_outlet.SelectItem(6);
				break;
				
			case 600: 
				settings_recording_interval_outlet.SelectItem(7);
				break;
				
			case 900: 
				settings_recording_interval_outlet.SelectItem(8);
				break;
				
			case 1800: 
				settings_recording_interval_outlet.SelectItem(9);
				break;
				
			case 3600: 
				settings_recording_interval_outlet.SelectItem(10);
				break;
				
			}
			
			//5 Volt Bias
		
			bool b = g.get_five_volt_bias_on();
			
			// On the bias control, segment 0 means on and segment 1 means off, matching
			// settings_5V_bias_action.
			if (b)
			{
				settings_5V_bias_outlet.SelectedSegment = 0;
			}
			
			else
			{
				settings_5V_bias_outlet.SelectedSegment = 1;
			}
			
			//Scientific Notation
			
			bool sci_notation = g.get_use_scientific_notation();
			
			// Same convention as the bias control: segment 0 is on, as read back in
			// settings_use_sci_notation_action.
			if (sci_notation)
			{
				settings_use_sci_notation_outlet.SelectedSegment = 0;
			}
			
			else
			{
				settings_use_sci_notation_outlet.SelectedSegment = 1;
			}
			
			//Display Max/Max mode Peak(F) Or Sample Max/Min

			settings_minmaxpeak_outlet.SelectItem(g.get_min_max_mode());
			
			//Integrate Mode
			
			settings_integrate_mode_outlet.SelectItem(g.get_integrate_mode());
			
			// Discovery type 0 shows the scan segment (1). Any other type shows the IP segment
			// (0), which settings_scan_ip_action maps to transport 2 and discovery 3.
			if (g.get_discovery_type() == 0)
			{
				settings_scan_ip_outlet.SelectedSegment = 1;
			}
			
			else
				settings_scan_ip_outlet.SelectedSegment = 0;
			
			//IP ADDRESS and PORT NUMBER
			
			load_network_config();
				
		}

		//*******************************************************************************************
		private void set_feedback_res()
		//*******************************************************************************************
		{
						
			int i;

			// Auto gives number 0. Manual gives the Rf item index plus one, with no selection (-1)
			// treated as the first item; for example, item 4 stores 5.
			if (settings_auto_ranging_outlet.SelectedSegment == 0) //Auto
			{
				i = 0;
			}

			else
			{
				int j = (int) settings_rf_outlet.SelectedIndex; 
				
				if (j == -1)
				{
					j = 0;
				}
				
				i = j + 1;
			}

			g.set_feedback_res_number(i);
			
			// core_c is handed g only after the new number is stored in it, so the device call
			// sees the updated value.
			core_c.usefeedbackrestemp(md_c, g);
			
			g.set_been_to_settings(true);
		}

		//*******************************************************************************************
		private void set_cal_factor_text_boxes()
		//*******************************************************************************************
		{
			// Keeps the previous index so a rejected change can be undone below.
			int i = g.get_factor_index();

			g.set_factor_index((int)settings_factor_number_outlet.SelectedIndex);
			
			// Only a reply of exactly "0\r" counts as accepted; anything else restores the old
			// index. For example, with old index 2 and item 5 picked, a rejection puts the combo
			// text back to "3".
			string response = core_c.usecalfactortemp(rtgom_c, g);
			
			if (response == "0\r")
			{
				// The text boxes are refilled from g, so they show whatever g holds after
				// usecalfactortemp.
				settings_factor_sensitivity_outlet.StringValue = g.get_factor_sensitivity();
				settings_factor_description_outlet.StringValue = g.get_factor_description();
				settings_factor_units_outlet.StringValue = g.get_factor_units();
			}
			
			else
			{
				g.set_factor_index(i);
				settings_factor_number_outlet.StringValue = (g.get_factor_index() + 1).ToString();
			}
		}

		//*******************************************************************************************
		private void save_network_config()
		//*******************************************************************************************
		{
		
			List<string> ip_list = new List<string>();
			List<string> port_list = new List<string>();
			
			string ip_address = null;
			string port_num = null;
			
			try
			{
				// Expects "host:port". Text with no colon gives one part, so indexing [1] throws
				// and the method returns without writing anything. Parts after a second colon are
				// ignored.
				string[] ip_port_separated = settings_ip_port_outlet.StringValue.Split(':');
				
				ip_address = ip_port_separated[0];
				port_num = ip_port_separated[1];
			}
			catch
			{
				return;
				
			}
			
			ip_list.Add(ip_address);
			port_list.Add(port_num);
			
			// Writes single-entry lists; load_network_config shows only the first entry it reads
			// back.
			core_c.write_network_address_file(g, ip_list, port_list);
			
		}

		//*******************************************************************************************
		private void load_network_config()
		//*******************************************************************************************
		{
			List<string> ip_list = new List<string>();
			List<string> port_list = new List<string>();
			
			core_c.read_network_address_file(g, ref ip_list, ref port_list);
			
			// If the file yields no addresses, the field keeps its current text. port_list[0] is
			// read whenever ip_list has an entry, so both lists are expected to be filled
			// together.
			if (ip_list.Count > 0)
			{
				settings_ip_port_outlet.StringValue = ip_list[0] + ":" + port_list[0];
			}
		}



		//*******************************************************************************************
		private bool ping_ip(string ip_address)
		//*******************************************************************************************
		{
			System.Net.NetworkInformation.Ping ping = new System.Net.NetworkInformation.Ping();
			
			// Send blocks the calling UI thread until a reply or a timeout. Failures such as an
			// unresolvable host throw PingException, which the catch in ip_test_button_action
			// turns into "Error".
			System.Net.NetworkInformation.PingReply reply = ping.Send(ip_address);
			
			// Only IPStatus.Success counts; timeouts, unreachable hosts and every other status
			// return false.
			switch (reply.Status)
			{
			case System.Net.NetworkInformation.IPStatus.Success:
				return true;
				
			default:
				return false;
			}
		}

		//*******************************************************************************************
		private string retrieve_data(string ip_address, string port_num, string rtg_cmd)
		//*******************************************************************************************
		{
			int this_port_num;
			
			try
			{
				// A non-numeric or out-of-range port returns "Port Error" instead of throwing, and
				// the caller shows that text in the date/time field.
				this_port_num = Convert.ToInt32(port_num);
			}
			catch
			{
				return "Port Error";
			}
			
			//So we're going to instantiate a RTG_UDP_Transport here, send the command, get the response.
			RTG_UDP_Transport t = new RTG_UDP_Transport(ip_address, this_port_num);
			
			// A new UDP transport is made for each call, and whatever receive_all(250) returns
			// goes to the caller unchanged.
			t.send_text(rtg_cmd);
			
			string text = t.receive_all(250);
			
			return text;
		}

		#region Actions and Outlets
		[Outlet]
		NSTextField ip_getdatetime_outlet { get; set; }

		[Outlet]
		NSTextField ip_ping_outlet { get; set; }

		[Outlet]
		NSSegmentedControl settings_5V_bias_outlet { get; set; }

		[Outlet]
		NSSegmentedControl settings_auto_ranging_outlet { get; set; }

		[Outlet]
		NSTextField settings_factor_description_outlet { get; set; }

		[Outlet]
		NSComboBox settings_factor_number_outlet { get; set; }

		[Outlet]
		NSTextField settings_factor_sensitivity_outlet { get; set; }

		[Outlet]
		NSTextField settings_factor_units_outlet { get; set; }

		[Outlet]
		NSComboBox settings_integrate_mode_outlet { get; set; }

		[Outlet]
		NSTextField settings_ip_port_outlet { get; set; }

		[Outlet]
		NSComboBox settings_minmaxpeak_outlet { get; set; }

		[Outlet]
		NSComboBox settings_recording_interval_outlet { get; set; }

		[Outlet]
		NSComboBox settings_rf_outlet { get; set; }

		[Outlet]
		NSComboBox settings_sample_time_outlet { get; set; }

		[Outlet]
		NSSegmentedControl settings_scan_ip_outlet { get; set; }
		


		[Outlet]
		NSSegmentedControl settings_use_sci_notation_outlet { get; set; }



		[Action ("ip_test_button_action:")]
		void ip_test_button_action (Foundation.NSObject sender) {

			//Pings and does a Test Transaction

			string ip_address = null;
			string port_num = null;
			
			// A missing ":port" part shows "Bad" and "IP:Port" and stops before any network
			// traffic.
			try
			{
				string[] ip_port_separated = settings_ip_port_outlet.StringValue.Split(':');
				
				ip_address = ip_port_separated[0];
				port_num = ip_port_separated[1];
			}
			catch
			{
				ip_ping_outlet.StringValue = "Bad";
				ip_getdatetime_outlet.StringValue = "IP:Port";
				return;
				
			}

			try
			{
				
				// The device is asked for its date/time only after a successful ping. Any
				// exception from the ping or the query lands in the catch and shows "Error".
				if (ping_ip(ip_address))
				{
					ip_ping_outlet.StringValue = "Success";
					ip_getdatetime_outlet.StringValue = retrieve_data(ip_address, port_num, "getdatetime");
				}
				
				else
				{
					ip_ping_outlet.StringValue = "Failure";
				}
				
			}
			catch
			{
				ip_getdatetime_outlet.StringValue = "Error";
			}

		}
		[Action ("restore_defaults_action:")]
		void restore_defaults_action (Foundation.NSObject sender) {
			// Every control is reloaded from g after the defaults are applied, so the window shows
			// the values g now holds.
			core_c.process_restore_defaults(md_c, rtgom_c, g); 
			load_form_data(); 
			g.set_been_to_settings(true);
		}
		[Action ("settings_5V_bias_action:")]
		void settings_5V_bias_action (Foundation.NSObject sender) {
			// Segment 0 means on, matching load_form_data. The new value is passed straight to
			// core_c.set_bias with md_c.
			g.set_five_volt_bias_on((settings_5V_bias_outlet.SelectedSegment == 0));
			
			if (core_c.set_bias(md_c, g) == "Error"){}
		}
		[Action ("settings_auto_ranging_action:")]
		void settings_auto_ranging_action (Foundation.NSObject sender) { 
			// Segment 0 (auto) disables the Rf list and any other segment enables it; the choice
			// is then stored and applied through set_feedback_res.
			int i = (int)settings_auto_ranging_outlet.SelectedSegment;

			switch (i)
			{
			case 0:
				settings_rf_outlet.Enabled = false;
				break;
				
			default:
				settings_rf_outlet.Enabled = true;
				break;
			}
			
			set_feedback_res();
		}
		[Action ("settings_factor_number_action:")]
		void settings_factor_number_action (Foundation.NSObject sender) {			
		
			String factor_index = settings_factor_number_outlet.StringValue;
					
			g.set_been_to_settings(true);
			
			// The visit is flagged before the factor change is tried, so it is recorded even if
			// the device rejects the new factor.
			set_cal_factor_text_boxes();
		}
		/// <summary>
		/// Stores the list position directly as the mode, so the list order must match
		/// load_form_data's SelectItem(g.get_integrate_mode()).
		/// </summary>
		[Action ("settings_integrate_mode_action:")]
		void settings_integrate_mode_action (Foundation.NSObject sender) { g.set_integrate_mode((int)settings_integrate_mode_outlet.SelectedIndex); g.set_been_to_settings(true); }
		[Action ("settings_minmaxpeak_action:")]
		void settings_minmaxpeak_action (Foundation.NSObject sender) { 
			// The position is stored as the mode; the info report treats 0 as Sample Min/Max and
			// anything else as Firmware Peak.
			g.set_min_max_mode((int)settings_minmaxpeak_outlet.SelectedIndex);
			g.set_been_to_settings(true);
		}
		[Action ("settings_recording_interval_action:")]
		void settings_recording_interval_action (Foundation.NSObject sender) {

			int i = 0;
			
			// The inverse of the recording-interval table in load_form_data. Any position outside
			// 0–10, such as -1 with nothing selected, stores 0; for example, position 6 stores 300
			// seconds.
			switch ((int)settings_recording_interval_outlet.SelectedIndex)
			{
				
			case 0:
				i = 0;
				break;
				
			case 1: 
				i = 1;
				break;
				
			case 2: 
				i = 5;
				break;
				
			case 3: 
				i = 10;
				break;
				
			case 4: 
				i = 30;
				break;
				
			case 5: 
				i = 60;
				break;
				
			case 6: 
				i = 300;
				break;
				
			case 7: 
				i = 600;
				break;
				
			case 8: 
				i = 900;
				break;
				
			case 9: 
				i = 1800;
				break;
				
			case 10: 
				i = 3600;
				break;
				
			}
			
			g.set_record_interval_secs(i);
		}
		[Action ("settings_rescan_action:")]
		void settings_rescan_action (Foundation.NSObject sender) {


			// In IP mode, the typed IP:port is written to the address file before the rescan flag
			// is raised and the window is hidden.
			if (settings_scan_ip_outlet.SelectedSegment == 0)
			{
				save_network_config();
			}
			
			g.set_rescan_devices(true);
			g.set_been_to_settings(true);
			// Close here only hides the window and sets the visited flag again.
			Close();
		}
		[Action ("settings_rf_action:")]
		void settings_rf_action (Foundation.NSObject sender) {set_feedback_res();}
		[Action ("settings_sample_time_action:")]
		void settings_sample_time_action (Foundation.NSObject sender) {

			int i = 0;
			
			// Maps the list position to milliseconds, the inverse of load_form_data. -1 or any
			// unlisted position stores 0; for example, position 4 stores 250.
			switch ((int)settings_sample_time_outlet.SelectedIndex)
			{

			case 0:
				i = 0;
				break;
				
			case 1: 
				i = 20;
				break;
				
			case 2: 
				i = 50;
				break;
				
			case 3: 
				i = 100;
				break;
				
			case 4: 
				i = 250;
				break;
				
			case 5: 
				i = 500;
				break;
				
			case 6: 
				i = 1000;
				break;
				
			case 7: 
				i = 2000;
				break;
				
			case 8: 
				i = 5000;
				break;
				
			}
			
			g.set_sample_time_ms(i);
			
			g.set_been_to_settings(true);
			
			// The new time goes to the device only after g holds it, since g is what core_c
			// receives.
			core_c.setsampletimetemp(md_c, g);
			
		}
		[Action ("settings_save_action:")]
		void settings_save_action (Foundation.NSObject sender) {

			// Persists all of g through config and then the network address; the sleep then blocks
			// the UI thread for 250 ms before the action returns.
			config c = new config();

			c.g = g;
			c.write_software_configuration();

			save_network_config();
			
			System.Threading.Thread.Sleep(250);
		}
		[Action ("settings_scan_ip_action:")]
		void settings_scan_ip_action (Foundation.NSObject sender) {

			// IP mode sets transport 2 with discovery 3; scan mode sets transport 0 with discovery
			// 0. The info report calls these two discovery types Wi-Fi First and USB All.
			if (settings_scan_ip_outlet.SelectedSegment == 0) //selected ip
			{
				g.set_transport_type(2);
				g.set_discovery_type(3);
			}
			
			else
			{
				g.set_transport_type(0);
				g.set_discovery_type(0);
			}
		}
		[Action ("settings_use_sci_notation_action:")]
		void settings_use_sci_notation_action (Foundation.NSObject sender) {

			// Segment 0 means on, the same convention load_form_data uses.
			g.set_use_scientific_notation(settings_use_sci_notation_outlet.SelectedSegment == 0);
		}

		/// <summary>
		/// Disposes each outlet wrapper and sets it to null, so a repeated call skips outlets that
		/// are already released.
		/// </summary>
		void ReleaseDesignerOutlets ()
		{
			if (settings_5V_bias_outlet != null) {
				settings_5V_bias_outlet.Dispose ();
				settings_5V_bias_outlet = null;
			}

			if (settings_auto_ranging_outlet != null) {
				settings_auto_ranging_outlet.Dispose ();
				settings_auto_ranging_outlet = null;
			}

			if (settings_factor_description_outlet != null) {
				settings_factor_description_outlet.Dispose ();
				settings_factor_description_outlet = null;
			}

			if (settings_factor_number_outlet != null) {
				settings_factor_number_outlet.Dispose ();
				settings_factor_number_outlet = null;
			}

			if (settings_factor_sensitivity_outlet != null) {
				settings_factor_sensitivity_outlet.Dispose ();
				settings_factor_sensitivity_outlet = null;
			}

			if (settings_factor_units_outlet != null) {
				settings_factor_units_outlet.Dispose ();
				settings_factor_units_outlet = null;
			}

			if (settings_integrate_mode_outlet != null) {
				settings_integrate_mode_outlet.Dispose ();
				settings_integrate_mode_outlet = null;
			}

			if (settings_ip_port_outlet != null) {
				settings_ip_port_outlet.Dispose ();
				settings_ip_port_outlet = null;
			}

			if (settings_minmaxpeak_outlet != null) {
				settings_minmaxpeak_outlet.Dispose ();
				settings_minmaxpeak_outlet = null;
			}

			if (settings_recording_interval_outlet != null) {
				settings_recording_interval_outlet.Dispose ();
				settings_recording_interval_outlet = null;
			}

			if (settings_rf_outlet != null) {
				settings_rf_outlet.Dispose ();
				settings_rf_outlet = null;
			}

			if (settings_sample_time_outlet != null) {
				settings_sample_time_outlet.Dispose ();
				settings_sample_time_outlet = null;
			}

			if (settings_scan_ip_outlet != null) {
				settings_scan_ip_outlet.Dispose ();
				settings_scan_ip_outlet = null;
			}

			if (settings_use_sci_notation_outlet != null) {
				settings_use_sci_notation_outlet.Dispose ();
				settings_use_sci_notation_outlet = null;
			}

			if (ip_ping_outlet != null) {
				ip_ping_outlet.Dispose ();
				ip_ping_outlet = null;
			}

			if (ip_getdatetime_outlet != null) {
				ip_getdatetime_outlet.Dispose ();
				ip_getdatetime_outlet = null;
			}
		}

		#endregion
	}
}
