/*
 * Drives the meter's main window. After the nib loads, it builds the shared globals, the core
 * helper and a device interface, reads the software configuration, creates the settings, info and
 * CLI window controllers, and starts a repeating sampling timer. Each timer tick moves to the main
 * thread, where it announces and then runs a device scan, applies changes flagged on return from
 * settings, or reads the active device's value into the display box. Button actions hand the
 * globals and outlets to core_class, and most return early while no device is held. A null rtgom_c
 * marks that no-device state, set when a scan finds nothing or a read returns "Error".
 */
using AppKit;
using CoreAnimation;
using Foundation;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Timers;




namespace Meter
{
	[Register ("MainWindowController")]
	public class MainWindowController : NSWindowController
	{

		/// <summary>
		/// Created on the first scan and reused by later rescans, which close and reinitialize its
		/// devices.
		/// </summary>
		private Multi_Device md;
		/// <summary>
		/// Active device handle; null means no device, which makes the device buttons return early
		/// and the timer skip reads. It starts as a fresh RTG_Interface, and scan_devices replaces
		/// it.
		/// </summary>
		private RTG_Interface rtgom_c;
		/// <summary>
		/// Shared state passed to core_class, config and the child windows; the timer checks its
		/// rescan, settings-return and hold flags on every tick.
		/// </summary>
		private globals_class g;
		private core_class core_c;
		private SettingsWindowController settings_window;
		private InfoWindowController info_window;
		private CliWindowController cli_window;
		/// <summary>
		/// True until the first scan finishes; decides between creating the Multi_Device and
		/// reinitializing the existing one.
		/// </summary>
		private bool initial_scan;
		/// <summary>
		/// Repeating timer whose interval comes from core_class and is reapplied after returning
		/// from settings.
		/// </summary>
		private System.Timers.Timer timer_RTGOM_sample;

		#region Constructors

		public MainWindowController (IntPtr handle) : base (handle)
		{

		}

		[Export ("initWithCoder:")]
		public MainWindowController (NSCoder coder) : base (coder)
		{
		
		}

		/// <summary>
		/// Loads the nib named MainWindow; its AwakeFromNib then runs the device setup below.
		/// </summary>
		public MainWindowController () : base ("MainWindow")
		{

		}

		#endregion

		//strongly typed window accessor
		public new MainWindow Window {
			get {
				// The cast throws if the nib's window is not a MainWindow.
				return (MainWindow)base.Window;
			}
		}

		public override void AwakeFromNib ()
		{
			base.AwakeFromNib ();
			// The globals and core helper must exist before Initialize_Devices, which uses both;
			// initial_scan makes the first scan create the Multi_Device.
			rtgom_c = new RTG_Interface ();
            g = new globals_class ();
			core_c = new core_class ();
			initial_scan = true;
            Initialize_Devices();
        }

        [Outlet]
        private AppKit.NSTextField data_display_label { get; set; }

        [Outlet]
        private AppKit.NSButton display_button_outlet { get; set; }

        [Outlet]
        private AppKit.NSTextField display_tb { get; set; }

        [Outlet]
        private AppKit.NSTextField factor_number_label { get; set; }

        [Outlet]
        private AppKit.NSTextField friendly_name_tb { get; set; }

        [Outlet]
        private AppKit.NSButton hold_button_outlet { get; set; }

        [Outlet]
        private AppKit.NSTextField info_label { get; set; }

        [Outlet]
        private AppKit.NSButton integrate_button_outlet { get; set; }

        [Outlet]
        private AppKit.NSButton min_max_button_outlet { get; set; }

        [Outlet]
        private AppKit.NSButton one_hundred_percent_button_outlet { get; set; }

        [Outlet]
        private AppKit.NSTextField port_id_tb { get; set; }

        [Outlet]
        private AppKit.NSTextField range_label { get; set; }

        [Outlet]
        private AppKit.NSButton record_button_outlet { get; set; }

        [Outlet]
        private AppKit.NSClipView settings_form { get; set; }

        [Outlet]
        private AppKit.NSButton zero_button_outlet { get; set; }

        [Action("capture_button:")]
        private void capture_button(Foundation.NSObject sender)
        {
            clear_message();
            // Every device action returns early while no device handle is held.
            if (rtgom_c == null) return;
            core_c.process_record_once_button(g, data_display_label);
            Thread.Sleep(250);
        }

        [Action("cli_button:")]
        private void cli_button(Foundation.NSObject sender)
        {
            // Touching Window on an unloaded controller loads its nib, so cascading is set
            // beforehand and the first showing goes through MakeKeyAndOrderFront; later showings
            // use ShowWindow.
            if (!cli_window.IsWindowLoaded)
            {
                cli_window.ShouldCascadeWindows = true;
                cli_window.Window.MakeKeyAndOrderFront(this);
            }
            else
            {
                cli_window.ShowWindow(this);
            }
        }

        [Action("decrease_sig_figs_button:")]
        private void decrease_sig_figs_button(Foundation.NSObject sender)
        {
            clear_message();
            // No device check here: only the globals and display_tb are passed to core_class.
            core_c.process_less_sig_figs_button(g, display_tb);
        }

        [Action("display_button:")]
        private void display_button(Foundation.NSObject sender)
        {
            if (rtgom_c == null) return;
            clear_message();
            core_c.process_data_display_button(g, data_display_label);
        }

        [Action("hold_button:")]
        private void hold_button(Foundation.NSObject sender)
        {
            clear_message();
            if (rtgom_c == null) return;
            core_c.process_hold_button(g, data_display_label, hold_button_outlet);
        }

        [Action("increase_sig_figs_button:")]
        private void increase_sig_figs_button(Foundation.NSObject sender)
        {
            clear_message();
            core_c.process_more_sig_figs_button(g, display_tb);
        }

        [Action("info_button:")]
        private void info_button(Foundation.NSObject sender)
        {
            // Same load-then-show pattern as cli_button.
            if (!info_window.IsWindowLoaded)
            {
                info_window.ShouldCascadeWindows = true;
                info_window.Window.MakeKeyAndOrderFront(this);
            }
            else
            {
                info_window.ShowWindow(this);
            }
        }

        [Action("integrate_button:")]
        private void integrate_button(Foundation.NSObject sender)
        {
            clear_message();
            if (rtgom_c == null) return;
            string msg_to_display = null;
            // core_class receives the timer and mode buttons and may set msg_to_display, which is
            // shown only when it is non-null.
            core_c.process_integrate_button(rtgom_c, g, data_display_label, display_tb, min_max_button_outlet, integrate_button_outlet, display_button_outlet, one_hundred_percent_button_outlet, zero_button_outlet, hold_button_outlet, timer_RTGOM_sample, ref msg_to_display);
            if (msg_to_display != null)
            {
                display_info_message(msg_to_display);
            }
        }

        [Action("min_max_button:")]
        private void min_max_button(Foundation.NSObject sender)
        {
            clear_message();
            if (rtgom_c == null) return;
            string msg_to_display = null;
            // Same contract as the integrate action, with the Multi_Device passed as well.
            core_c.process_min_max_button(md, rtgom_c, g, data_display_label, display_tb, min_max_button_outlet, 
                integrate_button_outlet, display_button_outlet, one_hundred_percent_button_outlet, zero_button_outlet, 
                hold_button_outlet, timer_RTGOM_sample, ref msg_to_display);
            if(msg_to_display != null)
            {
                display_info_message(msg_to_display);
            }
        }

        [Action("one_hundred_percent_button:")]
        private void one_hundred_percent_button(Foundation.NSObject sender)
        {
            clear_message();
            if (rtgom_c == null) return;
            core_c.process_100perc_button(rtgom_c, g, display_tb);
        }

        [Action("record_button:")]
        private void record_button(Foundation.NSObject sender)
        {
            clear_message();
            if (rtgom_c == null) return;
            string msg_to_display = null;
            core_c.process_record_button(g, record_button_outlet, display_tb, data_display_label, ref msg_to_display);
            if(msg_to_display != null)
            {
                display_info_message(msg_to_display);
            }
        }

        [Action("settings_button:")]
        private void settings_button(Foundation.NSObject sender)
        {
            // Same load-then-show pattern as cli_button.
            if (!settings_window.IsWindowLoaded)
            {
                settings_window.ShouldCascadeWindows = true;
                settings_window.Window.MakeKeyAndOrderFront(this);
            }
            else
            {
                settings_window.ShowWindow(this);
            }
        }

        [Action("zero_button:")]
        private void zero_button(Foundation.NSObject sender)
        {
            clear_message();
            if (rtgom_c == null) return;
            core_c.process_zero_button(rtgom_c, g, display_tb);
        }

        /// <summary>
        /// Disposes each designer outlet and nulls its reference; the null checks make a second
        /// call do nothing.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            if (data_display_label != null)
            {
                data_display_label.Dispose();
                data_display_label = null;
            }
            if (display_button_outlet != null)
            {
                display_button_outlet.Dispose();
                display_button_outlet = null;
            }
            if (display_tb != null)
            {
                display_tb.Dispose();
                display_tb = null;
            }
            if (factor_number_label != null)
            {
                factor_number_label.Dispose();
                factor_number_label = null;
            }
            if (friendly_name_tb != null)
            {
                friendly_name_tb.Dispose();
                friendly_name_tb = null;
            }
            if (hold_button_outlet != null)
            {
                hold_button_outlet.Dispose();
                hold_button_outlet = null;
            }
            if (info_label != null)
            {
                info_label.Dispose();
                info_label = null;
            }
            if (integrate_button_outlet != null)
            {
                integrate_button_outlet.Dispose();
                integrate_button_outlet = null;
            }
            if (min_max_button_outlet != null)
            {
                min_max_button_outlet.Dispose();
                min_max_button_outlet = null;
            }
            if (one_hundred_percent_button_outlet != null)
            {
                one_hundred_percent_button_outlet.Dispose();
                one_hundred_percent_button_outlet = null;
            }
            if (port_id_tb != null)
            {
                port_id_tb.Dispose();
                port_id_tb = null;
            }
            if (record_button_outlet != null)
            {
                record_button_outlet.Dispose();
                record_button_outlet = null;
            }
            if (settings_form != null)
            {
                settings_form.Dispose();
                settings_form = null;
            }
            if (zero_button_outlet != null)
            {
                zero_button_outlet.Dispose();
                zero_button_outlet = null;
            }
            if (range_label != null)
            {
                range_label.Dispose();
                range_label = null;
            }
        }

        private void Initialize_Devices()
		{
			// config writes into the shared globals through c.g, so that field must be assigned
			// before the configuration is read.
			config c = new config ();

            c.g = g;
            g.set_app_ver_string("1.3.2");
            g.set_home_directory("TALDERIX");

            core_c.set_global_defaults(g);

            // Read Software configuration settings
            c.read_software_configuration();

            // The child controllers are created here, but scan_devices later hands them the
            // globals, device handle and Multi_Device through set_form_structures.
            settings_window = new SettingsWindowController();
            info_window = new InfoWindowController();		
			cli_window = new CliWindowController ();

			
            // Scan for instruments
            g.set_rescan_devices(true);
            
			// The rescan flag is already set when the timer starts, so the scan comes from the
			// timer: one tick posts the scanning message, and the next tick scans.
			setup_main_form_timer ();
		}

		private void set_form_structures()
		{
			settings_window.g = g;
			settings_window.rtgom_c = rtgom_c;
			settings_window.md_c = md;
			info_window.g = g;
			info_window.rtgom_c = rtgom_c;
			info_window.md_c = md;
			cli_window.g = g;
			cli_window.rtgom_c = rtgom_c;
			cli_window.md_c = md;
		}

		private void hide_all_forms()
		{
			settings_window.Close ();
			info_window.Close ();
			cli_window.Close ();
		}

		private void scan_devices()
		{
			// Transport, friendly-name and discovery types are copied from config only on the
			// first scan; later rescans keep the values already held in the globals.
			config c = new config ();
			c.g = g;

			// Scan for instruments
			if (initial_scan)
			{
				g.set_transport_type (c.get_transport_type());
                g.set_friendly_name_type(c.get_friendly_name_type());
				g.set_discovery_type(c.get_discovery_type());
				md = new Multi_Device();
				
				md.g = g;
			}
			else
			{
				// Rescans close the open device connections before initializing again on the same
				// Multi_Device.
				md.close_rtgoms();
			}
			
			md.initialize_rtgoms(g.get_transport_type(), g.get_discovery_type(), g.get_friendly_name_type());
			List<string> fn = new List<string>();
			// The first friendly name returned becomes the active device.
			md.get_friendly_names(g.get_friendly_name_type(), ref fn);
			if(fn.Count == 0)
			{
				g.set_rescan_devices(false);
                display_tb.StringValue = "Error";
                display_info_message("No Device Found.");
                // A null handle disables the device buttons and timer reads until a later rescan.
                rtgom_c = null;
            }
			else
			{

				rtgom_c = md.get_rtgom_handle(fn[0]);
				core_c.apply_device_settings(md, rtgom_c, g);
                friendly_name_tb.StringValue = rtgom_c.getfriendlyname();
                port_id_tb.StringValue = rtgom_c.get_network_name();
                // The active-device name in the globals is taken from the port or IP text just
                // shown, not from the friendly name.
                g.set_active_device_friendly_name(port_id_tb.StringValue);

				core_c.apply_device_settings(md, rtgom_c, g);

				clear_message();
            }
			// Child windows get the new handle, which may be null, and are then closed.
			set_form_structures();
			hide_all_forms();

			// Initialize the gui
			g.set_reset_chart(true);
			// Clearing the flag ends this scan; another scan needs the flag set again in the
			// globals.
			g.set_rescan_devices(false);
			initial_scan = false;
		}

		private void setup_main_form_timer()
		{
			timer_RTGOM_sample = new System.Timers.Timer (core_c.get_display_update_time (g));
            timer_RTGOM_sample.Elapsed += new ElapsedEventHandler(timer_RTGOM_sample_Tick);
            // AutoReset makes Elapsed fire repeatedly on a thread-pool thread, so the handler
            // moves all control updates onto the main thread.
            timer_RTGOM_sample.AutoReset = true;
            timer_RTGOM_sample.Start();
		}

        private void display_info_message(string msg)
        {
            // Forces an immediate redraw, so the message appears even if the main thread stays
            // busy afterwards.
            info_label.StringValue = msg;
            info_label.SetNeedsDisplay();
            info_label.DisplayIfNeeded();
        }

        private void clear_message()
        {
            // Messages about an ongoing integration or tracking run survive button presses; any
            // other text is cleared.
            if(!info_label.StringValue.Contains("Integrating") && !info_label.StringValue.Contains("Tracking"))
            {
                info_label.StringValue = "";
            }
        }

        private void timer_RTGOM_sample_Tick(Object source, ElapsedEventArgs e)
		{
			// Enabled is switched back on right after the UI work is queued, without waiting for
			// that work to run.
			timer_RTGOM_sample.Enabled = false;

            BeginInvokeOnMainThread(() =>
            {
                // Rescan for devices
                if (g.get_rescan_devices() && info_label.StringValue != "Scanning for devices...")
                {
                    // The first tick with the rescan flag set only changes the label; the next
                    // tick, seeing this text, takes the branch below and scans, so the message is
                    // drawn before the scan occupies the main thread.
                    info_label.StringValue = "Scanning for devices...";
                }
                else
                {
                    if (g.get_rescan_devices())
                    {
                        scan_devices();
                    }
                    // Settings changes are applied once, then the flag is cleared.
                    if (g.get_been_to_settings())
                    {
                        back_from_settings_actions();
                        g.set_been_to_settings(false);
                    }
                    if (rtgom_c != null)
                    {
                        string display_value = core_c.get_display_value(rtgom_c, g);
                        // The value is read and the record helper is called on every tick, even
                        // while hold keeps display_tb frozen.
                        core_c.record_datapoint_if_needed(g);

                        if (!g.get_display_hold())
                        {
                            display_tb.StringValue = display_value;
                        }
                        if (display_value == "Error")
                        {
                            // An "Error" reading enters the no-device state and marks the device
                            // inactive in Multi_Device by the port or IP shown in port_id_tb.
                            rtgom_c = null;
                            md.set_device_active(port_id_tb.StringValue, false);
                        }
                    }
                }
            });

			timer_RTGOM_sample.Enabled = true;
		}

		private void back_from_settings_actions()
		{
			// Reapplies the update period, which settings may have changed.
			timer_RTGOM_sample.Interval = core_c.get_display_update_time (g);
            // The factor index is zero-based and shown one-based with at least two digits: index 0
            // gives "#01", and index 11 gives "#12".
            factor_number_label.StringValue = string.Format("#{0:0#}", g.get_factor_index() + 1);

			core_c.update_data_display_label (g, data_display_label);
			core_c.update_buttons_upon_load (g, min_max_button_outlet, integrate_button_outlet, display_button_outlet,
				one_hundred_percent_button_outlet, zero_button_outlet, hold_button_outlet, record_button_outlet);

            min_max_button_outlet.DisplayIfNeeded();
            range_label.StringValue = core_c.get_range_text(g);
        }
   
	}
}
