/*
 * Sends typed commands through rtgom_c and shows each reply in a scrolling results view. When the
 * nib loads, the controller sets the defaults of the two auto-clear switches, focuses the command
 * field and fills the name label. The command-field action and the send action both run
 * display_results, which may clear the pane first and shows a temporary "Sending command..."
 * notice until the reply replaces it. The save action writes the whole pane to a text file whose
 * path comes from core_c, and every action hands keyboard focus back to the command field.
 */
using System;

using Foundation;
using AppKit;
using CoreGraphics;

using System.IO;

namespace Meter
{
	[Register ("CliWindowController")]
	public class CliWindowController : NSWindowController
	{
        /// <summary>
        /// display_results dereferences this without a null check, so it must be assigned before
        /// any command is sent.
        /// </summary>
        public RTG_Interface rtgom_c { get; set; }
        public Multi_Device md_c { get; set; }

        /// <summary>
        /// AwakeFromNib reads this, so it must be assigned before the nib loads.
        /// </summary>
        public globals_class g { get; set; }
        /// <summary>
        /// Created only in AwakeFromNib, so saving depends on the nib having loaded.
        /// </summary>
        core_class core_c;

		public CliWindowController (IntPtr handle) : base (handle)
		{
		}

        [Export ("initWithCoder:")] 
        public CliWindowController (NSCoder coder) : base (coder)
		{
		}

        public CliWindowController() : base("CliWindow")
        {
        }

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();

            core_c = new core_class();

            // For both switches, segment 0 means clear in display_results, so by default the
            // results are kept and the command text is cleared after each send.
            auto_clear_previous_results_outlet.SelectedSegment = 1;
            auto_clear_command_outlet.SelectedSegment = 0;

            cli_command_outlet.BecomeFirstResponder();

            friendly_name_label_outlet.StringValue = g.get_active_device_friendly_name();
        }

		//strongly typed window accessor
		public new CliWindow Window {
			get {
				return (CliWindow)base.Window;
			}
		}

        /// <summary>
        /// Treats the string as seconds since 1970-01-01 UTC: "86400" becomes "01/02/1970". Text
        /// that is not a number, is negative or exceeds the UInt32 range gives "N/A".
        /// </summary>
        private String epoch_string_to_date_string(String epoch_string)
        {
            String date_string = null;

            try
            {
                DateTime theDate;
                UInt32 epoch = Convert.ToUInt32(epoch_string);
                DateTime time = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                theDate = time.AddSeconds(epoch);
                date_string = theDate.ToString("MM/dd/yyyy");
            }
            catch
            {
                date_string = "N/A";
            }

            return date_string;
        }

        private void display_results()
        {
            // clear results pane
            if (auto_clear_previous_results_outlet.SelectedSegment == 0)
            {
                cli_results_text_view_outlet.Value = "";
            }

            // The snapshot is taken after the optional clear, so restoring it below removes the
            // placeholder and leaves earlier output in place.
            String results_save = cli_results_text_view_outlet.Value;

            cli_results_text_view_outlet.Value += "Sending command...";

            // The reply is returned as one string and appended whole, followed by a newline.
            String results = rtgom_c.send_generic_rtgom_command_receive_all(cli_command_outlet.StringValue);

            cli_results_text_view_outlet.Value = results_save;
            cli_results_text_view_outlet.Value += results;
            cli_results_text_view_outlet.Value += "\n";

            if (auto_clear_command_outlet.SelectedSegment == 0)
            {
                cli_command_outlet.StringValue = "";
            }
        }

        /// <summary>
        /// Returns 0 on success and 1 if building the path or writing throws; the false argument
        /// overwrites any existing file of that name.
        /// </summary>
        public Int32 write_info_to_disk()
        {
            try
            {
                string file_path_and_name = core_c.get_file_name(g, "Inventory", "OneApp CLI ", "txt", true);

                StreamWriter file = new StreamWriter(file_path_and_name, false);
                file.Write(cli_results_text_view_outlet.Value);
                file.Close();
            }
            catch
            {
                return 1;
            }
            return 0;
        }

		#region Designer Outlets
        [Outlet]
        NSSegmentedControl auto_clear_command_outlet { get; set; }


        [Outlet]
        NSSegmentedControl auto_clear_previous_results_outlet { get; set; }


        [Outlet]
        NSTextField cli_command_outlet { get; set; }


        [Outlet]
        NSTextView cli_results_text_view_outlet { get; set; }


        [Outlet]
        NSTextField friendly_name_label_outlet { get; set; }
		#endregion

		#region Designer Actions
        /// <summary>
        /// Empties only the results pane and leaves the command text as it is.
        /// </summary>
        [Action ("clear_results_action:")]
        void clear_results_action(NSObject sender)
        {
            cli_results_text_view_outlet.Value = "";
            cli_command_outlet.BecomeFirstResponder();
        }


        [Action ("cli_command_action:")]
        void cli_command_action(NSObject sender)
        {
            display_results();
            cli_command_outlet.BecomeFirstResponder();
        }


        [Action ("results_save_action:")]
        void results_save_action(NSObject sender)
        {
            write_info_to_disk();
            cli_command_outlet.BecomeFirstResponder();
        }


        /// <summary>
        /// Runs the same path as cli_command_action, so both controls behave alike.
        /// </summary>
        [Action ("send_command_action:")]
        void send_command_action(NSObject sender)
        {
            display_results();
            cli_command_outlet.BecomeFirstResponder();
        }



        #endregion

        /// <summary>
        /// Each outlet is disposed and then set to null, so a repeated call skips outlets that are
        /// already released.
        /// </summary>
        private void ReleaseDesignerOutlets()
		{
            if (auto_clear_command_outlet != null) {
                auto_clear_command_outlet.Dispose ();
                auto_clear_command_outlet = null;
            }

            if (auto_clear_previous_results_outlet != null) {
                auto_clear_previous_results_outlet.Dispose ();
                auto_clear_previous_results_outlet = null;
            }

            if (cli_command_outlet != null) {
                cli_command_outlet.Dispose ();
                cli_command_outlet = null;
            }

            if (cli_results_text_view_outlet != null) {
                cli_results_text_view_outlet.Dispose ();
                cli_results_text_view_outlet = null;
            }

            if (friendly_name_label_outlet != null) {
                friendly_name_label_outlet.Dispose ();
                friendly_name_label_outlet = null;
            }
        }
	}
}
