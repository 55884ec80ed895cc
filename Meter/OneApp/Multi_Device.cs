/*
 * Connects to a set of RTGOM units over USB or Ethernet, sends one command to all of them at once
 * and collects one reply per unit. initialize_rtgoms must run first. It fills the handle list, one
 * active flag per handle and, through get_friendly_names, one name per handle. These three lists
 * stay index-aligned, so a name lookup selects the matching handle and flag. The bulk query
 * methods skip units whose flag is false and clear the flag when a unit fails or replies with text
 * containing "Error". A failed unit stays out of later queries until set_device_active turns it
 * back on.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

//---------------------------------------------------------------------------------------------------------
// "Multi_Device" class, provides methods that communicate with multiple RTGOM units.
//---------------------------------------------------------------------------------------------------------
namespace Meter
{
	public class Multi_Device {
		/// <summary>
		/// Open unit handles; index i here matches index i in friendly_names and device_active.
		/// </summary>
		private System.Collections.Generic.List<RTG_Interface> rtg;
		private System.Collections.Generic.List<string> friendly_names;
		/// <summary>
		/// Per-unit flag that the bulk query methods read and clear; a cleared unit is skipped and
		/// reported with a placeholder value.
		/// </summary>
		private System.Collections.Generic.List<bool> device_active;
        /// <summary>
        /// Settings object passed to the network address file reader and asked for the UDP retry
        /// count on Ethernet.
        /// </summary>
        public globals_class g { get; set; }

		// ------------------------------------------------------
		public int initialize_rtgoms(int transport, int discovery_type, int friendly_name_type) {
			// Tries units one at a time, adding a handle for each attempt and removing it again
			// when its initialization fails. The first failure ends discovery, and USB_ERROR is
			// returned only when not a single unit connected.
			bool done = false;
			int connected_count = 0;
			rtg = new List<RTG_Interface> ();
			device_active = new List<bool> ();

			List<string> net_names = new List<string> ();
			List<string> net_addrs = new List<string> ();

			// Get the network device list from the network config file.
			if (transport == globals_class.ETH_INTERFACE) {
                core_class core = new core_class();
                core.read_network_address_file(g, ref net_names, ref net_addrs);

				// With Ethernet, an empty address file leaves nothing to try, so this fails before
				// any handle is created.
				if (net_names.Count == 0) {
					return globals_class.USB_ERROR;
				}
			}

			// On USB, each attempt is given the network name of the unit found just before it, and
			// null for the first one.
			string starting_friendly_name = null;
			while (!done) {
				rtg.Add (new RTG_Interface ());
				if (transport == globals_class.USB_INTERFACE) {
					if (rtg [connected_count].initialize_interface (transport, starting_friendly_name) != globals_class.USB_OK) {
						rtg.RemoveAt (connected_count);
						done = true;
						if (connected_count == 0)
							return globals_class.USB_ERROR;
					} else {
						bool new_active = true;

						device_active.Add (new_active);
						starting_friendly_name = rtg [connected_count].get_network_name ();
						connected_count++;
						// DISCOVERY_1_USB stops after the first unit that initializes.
						if (discovery_type == globals_class.DISCOVERY_1_USB ) {
							done = true;
						}
					}
				}
				if (transport == globals_class.ETH_INTERFACE) {
					// The i-th Ethernet attempt uses the i-th name and address from the file. A
					// failing entry ends discovery, so entries after it are not tried.
					if (rtg [connected_count].initialize_interface (transport, net_names [connected_count], net_addrs [connected_count], g.get_udp_retries ()) != globals_class.USB_OK) {
						rtg.RemoveAt (connected_count);
						done = true;
						if (connected_count == 0)
							return globals_class.USB_ERROR;
					} else {
						bool new_active = true;
						device_active.Add (new_active);

						connected_count++;
						// Stops once every listed address is connected, or after the first one
						// under DISCOVERY_1_ETH.
						if (connected_count == net_names.Count || discovery_type == globals_class.DISCOVERY_1_ETH) {
							done = true;
						}
					}
				}
			}
			// Builds the name list that get_rtgom_handle and the active-flag methods match
			// against; the caller only gets the status code.
			List<string> values = new List<string> ();
			get_friendly_names (friendly_name_type, ref values);

			return globals_class.USB_OK;
		}
		//---------------------------------------------------------------------------------------------------------
		public int get_friendly_names(int type, ref List<string> values) {
			// FRIENDLY_BY_ORDER appends each unit's network name to the caller's list.
			// FRIENDLY_BY_NAME asks every unit for its stored name and replaces the caller's list
			// with the replies. Either way, the resulting list is kept as friendly_names.
			int retval = globals_class.USB_OK;
			if (type == globals_class.FRIENDLY_BY_ORDER) {
				for (int i = 0; i < rtg.Count; i++) {
					values.Add (rtg [i].get_network_name ());
				}
			}
			if (type == globals_class.FRIENDLY_BY_NAME) {
				List<string> temp = new List<string> ();

				retval = get_all_strings ("getfriendlyname", ref temp);
				values = temp;
				// values and temp now refer to one list, so a renamed entry is compared against
				// earlier entries that may already carry a suffix. For example, A, A, A becomes A,
				// A-0, A-0-1, and A, A, B, B becomes A, A-0, B, B-2.
				for (int i = 0; i < temp.Count; i++) {
					for (int x = 0; x < i; x++) {
						if( values[i] == temp[x]) {
							values [i] = values [i] + "-" + string.Format ("{0}", x);
						}
					}
				}
			}
			friendly_names = values;
			return retval;
		}
		// ------------------------------------------------------
		public int rtgom_count() {
			return rtg.Count;
		}
		//---------------------------------------------------------------------------------------------------------
		public RTG_Interface get_rtgom_handle(string friendly_name)
		{
			// Returns the first handle whose name matches, or null before initialization or when
			// no name matches.
			if (friendly_names == null || rtg == null) {
				return null;
			}
			for (int i = 0; i < rtg.Count; i++) {
				if (friendly_names [i] == friendly_name) {
					return rtg [i];
				}
			}
			return null;
		}
		//---------------------------------------------------------------------------------------------------------
		public bool is_device_active(string friendly_name) {
			// The first match wins, and an unknown name reads as inactive.
			for (int i = 0; i < rtg.Count; i++) {
				if (friendly_names [i] == friendly_name) {
					return device_active [i];
				}
			}
			return false;
		}
		//---------------------------------------------------------------------------------------------------------
		public void set_device_active(string friendly_name, bool active_level) {
			// Every entry with a matching name is changed, which matters under FRIENDLY_BY_ORDER,
			// where names are not given suffixes.
			for (int i = 0; i < rtg.Count; i++) {
				if (friendly_names [i] == friendly_name) {
					device_active [i] = active_level;
				}
			}
		}
		// ------------------------------------------------------
		public int close_rtgoms() {
			// Nothing open counts as success. If a close throws, UDP_ERROR is returned and the
			// name and flag lists are left as they were. After a full pass those two lists are
			// emptied, while the handle list keeps its entries.
			if (rtg == null || rtg.Count == 0)			return globals_class.ETH_OK;
			try {
				for (int i = 0; i < rtg.Count; i++) {
					rtg [i].close_rtgom_port ();
				}
			}
			catch {
				return globals_class.UDP_ERROR;
			}
			friendly_names.Clear ();
			device_active.Clear ();
			return globals_class.USB_OK;
		}
		//---------------------------------------------------------------------------------------------------------
		public int get_all_vals(string rtg_cmd, ref List<double> values) {
			if (rtg == null || rtg.Count == 0)			return 1;

			// The first unit's transport decides the path for all units. Returns 1 with values
			// untouched when nothing is open. Otherwise values is replaced with one number per
			// unit in handle order, and a unit that is inactive, replies with Error or sends
			// unparsable text contributes 0.
			int transport_type = rtg [0].get_transport_type ();

			List<double> temp = new List<double> ();
			int start = 0;
			int limit = rtg.Count;

			// USB: every command goes out before any reply is read. A unit whose send fails is
			// flagged inactive and so is not read from in the second pass.
			if (transport_type == globals_class.USB_INTERFACE) {

				for (int i = start; i < limit; i++) {
					if (device_active [i]) {
						int retval = rtg [i].send_rtgom_command (rtg_cmd);

						if (retval != globals_class.USB_OK) {
							device_active [i] = false;
						}
					}
				}
				for (int i = start; i < limit; i++) {
					if (device_active [i]) {
						string temp_str = rtg [i].receive_rtgom_response ();
						double return_value = 0;

						// An Error reply still yields a 0 entry to keep positions aligned, while
						// text that does not parse as an invariant-culture number also gives 0
						// without clearing the flag. Example: three units where the second replies
						// Error give [v0, 0, v2], and the second is skipped on later calls.
						if (temp_str.Contains ("Error")) {
							device_active [i] = false;
						}
						else {
							try { 
								return_value = Convert.ToDouble (temp_str, CultureInfo.InvariantCulture);
							}
							catch {;}
						}
						temp.Add (return_value);
					}
					else {
						temp.Add (0);
					}
				}
			} else {

				// Ethernet: send_generic_rtgom_command sends and returns the reply in a single
				// call per unit.
				for (int i = start; i < limit; i++) {
					if (device_active [i]) {
						string temp_str = rtg [i].send_generic_rtgom_command (rtg_cmd);

						if (temp_str.Contains ("Error")) {
							device_active [i] = false;
						}
						if (device_active [i]) {
							double return_value = 0;
							try {
								return_value = Convert.ToDouble (temp_str, CultureInfo.InvariantCulture);
							}
							catch {;}
							temp.Add (return_value);
						}
						else {
							temp.Add (0);
						}
					}
					else {
						temp.Add (0);
					}
				}
			}
			values = temp;
			return globals_class.USB_OK;
		}
		//---------------------------------------------------------------------------------------------------------
		public int get_all_strings(string rtg_cmd, ref List<string> string_values) {
			// Same flow as get_all_vals but keeps the raw reply text, with the placeholder Error
			// for inactive units.
			if (rtg == null || rtg.Count == 0)			return 1;

			int transport_type = rtg [0].get_transport_type ();

			List<string> temp = new List<string> ();
			int start = 0;
			int limit = rtg.Count;

			if (transport_type == globals_class.USB_INTERFACE) {
				for (int i = start; i < limit; i++) {
					if (device_active [i]) {
						int retval = rtg [i].send_rtgom_command (rtg_cmd);

						if (retval != globals_class.USB_OK) {
							device_active [i] = false;
						}
					}
				}
				for (int i = start; i < limit; i++) {
					if (device_active [i]) {
						string temp_str = rtg [i].receive_rtgom_response ();

						if (temp_str.Contains ("Error")) {
							device_active [i] = false;
						}
						// On USB, an Error reply is stored as received, while the Ethernet path
						// below stores the placeholder instead.
						temp.Add (temp_str);
					}
					else {
						temp.Add ("Error");
					}
				}
			} else {
				for (int i = start; i < limit; i++) {
					if (device_active [i]) {
						string temp_str = rtg [i].send_generic_rtgom_command (rtg_cmd);

						if (temp_str.Contains ("Error")) {
							device_active [i] = false;
						}
						if (device_active [i]) {
							temp.Add (temp_str);
						}
						else {
							temp.Add ("Error");
						}
					}
					else {
						temp.Add ("Error");
					}
				}
			}
			string_values = temp;
			return globals_class.USB_OK;
		}
	}
}
