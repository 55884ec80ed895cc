/*
 * Holds the meter application's shared runtime state (readout settings, chart and file statistics,
 * window geometry, connection choices and UI flags) behind get/set pairs that store values without
 * checking them. A few methods do real work. update_chart_data folds each last_display_value into
 * a min/mean/max accumulator and, when asked, commits one datapoint into a 24-column sliding
 * window that get_chart_series reads back. update_file_data keeps similar running statistics for a
 * recording. set_last_display_value must be called before either update, or they fold a stale
 * reading; rotate_display_type and the sig-fig steppers keep their fields within fixed ranges.
 */
using System;
using AppKit;
using Foundation;
using CoreBluetooth;
using CoreFoundation;
using System.IO;

namespace Meter {
	/// <summary>
	/// Fields start at the C# defaults (0, false, null), except the chart buffer, its accumulators
	/// and the label table, which the constructor sets up.
	/// </summary>
	public class globals_class {

        //Interface results (0 = good) and types (0 serial, 2 UDP)
        public const int USB_OK = 0;
        /// <summary>
        /// Both success codes are 0 but the error codes differ (1 for USB, 2 for UDP), so a caller
        /// can tell which link failed from the code alone.
        /// </summary>
        public const int USB_ERROR = 1;
        public const int ETH_OK = 0;
        public const int UDP_ERROR = 2;
        public const int USB_INTERFACE = 0;
        /// <summary>
        /// The interface type values follow the same numbering as the error codes: 0 for USB and 2
        /// for the UDP/Ethernet link.
        /// </summary>
        public const int ETH_INTERFACE = 2;

        //Discovery types (0-USB All, 1-USB First, 2-Wi-Fi All, 3-Wi-Fi First)
        public const int DISCOVERY_ALL = 0;
        public const int DISCOVERY_1_USB = 1;
        public const int DISCOVERY_ALL_ETH = 2;
        public const int DISCOVERY_1_ETH = 3;

        //Friendly name types (0-network name, 1-device friendly name)
        public const int FRIENDLY_BY_ORDER = 0;
        public const int FRIENDLY_BY_NAME = 1;

        //Display modes, the same as monitor_modes_class
        public const int DISPLAY_MODE_INTEGRATED = monitor_modes_class.INTEGRATE_MODE;
        /// <summary>
        /// The DISPLAY_MODE_ constants, including the one above, are aliases of monitor_modes_class
        /// values rather than separate numbers, so a stored display_mode compares equal under
        /// either name.
        /// </summary>
        public const int DISPLAY_MODE_MINIMUM = monitor_modes_class.MIN_MODE;
        public const int DISPLAY_MODE_MAXIMUM = monitor_modes_class.MAX_MODE;
        public const int DISPLAY_MODE_PEAK = monitor_modes_class.PEAK_MODE;

        //number of significant figures in the readout (0-3)
        private int sig_figs;

        //Readout display type (0-current, 1-light level, 2-transmission, 3-optical density)
        private int display_type;

        //Freeze the display
        private bool display_hold;

        //Value updating the display
        private double display_value;

        //integral value - used when performing time integrals
        private double integral;

        //maximum value - reset after every display update
        private double max_value;

        //minimum value - reset after every display update
        private double min_value;

        //Selects the 'integral' function to do something different
        private int integrate_mode;

        //Set to true if integrate mode = INTEGRATE_RESETTABLE_MODE
        private bool flash_integrate_active;

        //Minimum or maximum display mode which overrides the standard 'go number'
        private int min_max_mode;

        /// <summary>
        /// Holds one of the DISPLAY_MODE_ values; set_display_mode accepts any int.
        /// </summary>
        private int display_mode;

        //Sample time of the b_driver in milliseconds
        private int sample_time_ms;

        //The value used to update the display
        private double last_display_value;

        //The string that the display should show
        private string last_display_string;

        //Feedback resistance switching for low-light-levels
        private int feedback_res_number;

        //Home screen index
        private int home_screen_index;

        //Brightness selection. Table in globals
        private int brightness_index;

        //Selected photopic filter 0=V(l)
        private int factor_index;
        /// <summary>
        /// Text that goes with the selected factor_index; each setter stores its own field, so
        /// changing factor_index does not update these and callers must keep them in step.
        /// </summary>
        private string factor_description;
        private string factor_sensitivity;
        private string factor_units;

        // Record interval
        private int record_interval_secs;

        //Transparency meter variables

        //Set true if we turn on the 5V bias for the photodiode
        private bool five_volt_bias_on;

        //Store charting data here
        private double[,] chart_data;

        //The ms interval between data points using globals chart_layout_choice variable
        private int chart_data_point_ms;

        //The accumulated total of the display values
        private double chart_dp_total;

        //The minimum display value within the time intervel
        private double chart_dp_min;

        //The maximum display value within the time interval
        private double chart_dp_max;

        //The index of the last data point in the chart
        private int chart_dp_index;

        //Flexible maximum number of data points allows storing of large data sets
        private int chart_max_dps;

        //The total number of samples taken within the datapoint
        private int chart_dp_sample_count;

        //The last time stamp of graphing data
        private long last_chart_timestamp;

        //<Summary> Chart Y-Axis Settings <Summary>

        private string y_axis_label_light_level;

        /// <summary>
        /// Stored only: this class does not check that the minimum is below the maximum, and does
        /// not apply them to chart_data.
        /// </summary>
        private bool y_axis_scale_manual;
        private double y_axis_minimum;
        private double y_axis_maximum;

        /// <summary>
        /// Nothing here clears this flag on its own, so it stays true until some caller passes
        /// false to set_y_axis_changed.
        /// </summary>
        private bool y_axis_changed;

        //<Summary> End of Chart Y-Axis Settings <Summary>

        //File statistics for use in F.5.10 Customer Application Software Control Specification
        private double file_dp_total;
        /// <summary>
        /// Running statistics for a recording, kept apart from the chart_dp_ accumulators so chart
        /// datapoint commits never reset them; clear_file_data starts a fresh set.
        /// </summary>
        private double file_dp_min;
        private double file_dp_max;
        private int file_dp_sample_count;

        /// <summary>
        /// Indexed by display_type in get_display_label_text, so its four entries line up with
        /// types 0 to 3.
        /// </summary>
        private string[] display_label_text;
        private int chart_type_index;
        private bool rotate_screens;
        private bool been_to_settings;
        private bool recording;
        private string recording_file_name;
        /// <summary>
        /// Timestamps keep whatever units callers pass; only last_chart_timestamp is written inside
        /// this class, from DateTime.Now.Ticks (100-nanosecond units).
        /// </summary>
        private long last_record_timestamp;
        private string app_ver_string;
        /// <summary>
        /// The three light stack thresholds are stored independently; no order between target,
        /// warning and error level is enforced.
        /// </summary>
        private int light_stack_mode_index;
        private double light_stack_target_level;
        private double light_stack_warning_level;
        private double light_stack_error_level;
        /// <summary>
        /// Stored as given with no 0 to 100 clamp.
        /// </summary>
        private int last_battery_perc;
        private long last_battery_update_timestamp;
        private long last_user_activity_timestamp;
        /// <summary>
        /// Both timeouts are stored only; this class does not compare them with
        /// last_user_activity_timestamp.
        /// </summary>
        private int user_activity_timeout1_secs;
        private int user_activity_timeout2_secs;
        private bool rotate_touch_to_portrait;
        private bool rotate_touch_to_landscape;
        private int power_savings_mode;
        private bool ignore_click;
        private bool in_shut_down;
        private bool use_scientific_notation;
        private bool in_recording_app;
        private bool back_from_locations;
        private string survey_location;
        private bool comm_error;
        private bool back_from_cal_factors;
        private bool cal_factor_super_user;
        private int friendly_name_type;
        private string active_device_friendly_name;
        /// <summary>
        /// The constants above give the values for transport_type (USB_INTERFACE, ETH_INTERFACE),
        /// discovery_type (DISCOVERY_) and friendly_name_type (FRIENDLY_); the setters take any
        /// int.
        /// </summary>
        private int transport_type;
        private int discovery_type;
        private string home_directory;
        private bool chart_active;
        private bool reset_chart_integral;
        private bool reset_chart;
        private int recording_mode;
        private bool rescan_devices;
        /// <summary>
        /// Position and width of the home and settings windows, kept as plain ints with no bounds
        /// check.
        /// </summary>
        private int home_top;
        private int home_left;
        private int home_width;
        private int settings_top;
        private int settings_left;
        private int settings_width;
        private bool update_info;
        private bool cli_open;
        /// <summary>
        /// Zero until set_udp_retries is called.
        /// </summary>
        private int udp_retries;

        /// <summary>
        /// The chart buffer must exist before clear_chart_data runs, because that method writes
        /// every cell; its 24 columns must match the chart_max_dps that clear_chart_data sets.
        /// </summary>
        public globals_class()
        {
            chart_data = new double[3,24];
            // Order matches display_type: 0 current, 1 light level, 2 transmission, 3 optical
            // density.
            display_label_text = new string[] { "Current (A)", "Light Level", "%Transmission", "Optical Density"};

            // Seeds column 0 of every series with 1.0, zeroes the rest, resets the accumulators
            // and stamps last_chart_timestamp with the current time.
            clear_chart_data();
        }

        public void set_y_axis_changed(bool x)
        {
            y_axis_changed = x;
        }

        public bool get_y_axis_changed()
        {
            return y_axis_changed;
        }


        //SET_UDP_RETRIES
        public void set_udp_retries(int x)
        {
            udp_retries = x;
        }

        //GET_UDP_RETRIES
        public int get_udp_retries()
        {
            return udp_retries;
        }



        public void set_y_axis_scale_manual(bool x)
        {
            y_axis_scale_manual = x;
        }
        public bool get_y_axis_scale_manual()
        {
            return y_axis_scale_manual;
        }
        public void set_y_axis_label_light_level(string x)
        {
            y_axis_label_light_level = x;
        }
        public string get_y_axis_label_light_level()
        {
            return y_axis_label_light_level;
        }
        public void set_y_axis_minimum(double x)
        {
            y_axis_minimum = x;
        }
        public double get_y_axis_minimum()
        {
            return y_axis_minimum;
        }
        public void set_y_axis_maximum(double x)
        {
            y_axis_maximum = x;
        }
        public double get_y_axis_maximum()
        {
            return y_axis_maximum;
        }

        //<Summary> CLI Open or Not <Summary>
        public void set_cli_open(bool x)
        {
            cli_open = x;
        }
        public bool get_cli_open()
        {
            return cli_open;
        }

        //<Summary> Update Info Status <Summary>
        public void set_update_info(bool x)
        {
            update_info = x;
        }
        public bool get_update_info()
        {
            return update_info;
        }

        public void set_rescan_devices(bool x)
        {
            rescan_devices = x;
        }
        public bool get_rescan_devices()
        {
            return rescan_devices;
        }


        //SET_CHART_ACTIVE
        public void set_chart_active(bool x)
        {
            chart_active = x;
        }

        //GET_CHART_ACTIVE
        public bool get_chart_active()
        {
            return chart_active;
        }

        /// <summary>
        /// Like reset_chart and rescan_devices, this only records a request: no method in this
        /// class acts on it or clears it after it is read.
        /// </summary>
        public void set_reset_chart_integral(bool x)
        {
            reset_chart_integral = x;
        }

        public bool get_reset_chart_integral()
        {
            return reset_chart_integral;
        }


        //SET_RESET_CHART
        public void set_reset_chart(bool x)
        {
            reset_chart = x;
        }
        //GET_RESET_CHART
        public bool get_reset_chart()
        {
            return reset_chart;
        }

        // HOME DIRECTORY
        public void set_home_directory(string x)
        {
            home_directory = x;
        }
        public string get_home_directory()
        {
            return home_directory;
        }

        // Active Device Friendly Name
        public void set_active_device_friendly_name(string x)
        {
            active_device_friendly_name = x;
        }
        public string get_active_device_friendly_name()
        {
            return active_device_friendly_name;
        }


        //SET_FLASH_INTEGRATE_ACTIVE 
        public void set_flash_integrate_active (bool x)
        {
            flash_integrate_active = x;
        }
        public bool get_flash_integrate_active()
        {
            return flash_integrate_active;
        }
        // RECORDING MODE
        public void set_recording_mode (int x)
        {
            recording_mode = x;
        }
        public int get_recording_mode()
        {
            return recording_mode;
        }

        //HOME TOP
        public void set_home_top(int x)
        {
            home_top = x;
        }
        public int get_home_top()
        {
            return home_top;
        }

        //HOME_LEFT
        public void set_home_left(int x)
        {
            home_left = x;
        }
        public int get_home_left()
        {
            return home_left;
        }

        //HOME_WIDTH
        public void set_home_width(int x)
        {
            home_width = x;
        }
        public int get_home_width()
        {
            return home_width;
        }

        //SETTINGS_TOP
        public void set_settings_top(int x)
        {
            settings_top = x;
        }
        public int get_settings_top()
        {
            return settings_top;
        }


        //SETTINGS_LEFT
        public void set_settings_left(int x)
        {
            settings_left = x;
        }
        public int get_settings_left()
        {
            return settings_left;
        }

        //SETTINGS_WIDTH
        public void set_settings_width(int x)
        {
            settings_width = x;
        }
        public int get_settings_width()
        {
            return settings_width;
        }
        //FRIENDLY_NAME_TYPE
        public void set_friendly_name_type(int x)
        {
            friendly_name_type = x;
        }
        public int get_friendly_name_type()
        {
            return friendly_name_type;
        }

        //DISCOVERY_TYPE
        public void set_discovery_type(int x)
        {
            discovery_type = x;
        }

        public int get_discovery_type()
        {
            return discovery_type;
        }

        //TRANSPORT_TYPE
        public void set_transport_type(int x)
        {
            transport_type = x;
        }
        public int get_transport_type()
        {
            return transport_type;
        }


        // Set Cal Factor Super User
        public void set_cal_factor_super_user(bool x)
        {
            cal_factor_super_user = x;
        }
        public bool get_cal_factor_super_user()
        {
            return cal_factor_super_user;
        }

        // SURVEY_LOCATION
        public void set_survey_location(string x)
        {
            survey_location = x;
        }
        public string get_survey_location()
        {
            return survey_location;
        }

        //Factor Description
        public void set_factor_description(string x)
        {
            factor_description = x;
        }
        public string get_factor_description()
        {
            return factor_description;
        }

        //Factor Sensitivity
        public void set_factor_sensitivity(string x)
        {
            factor_sensitivity = x;
        }
        public string get_factor_sensitivity()
        {
            return factor_sensitivity;
        }

        //Factor Units
        public void set_factor_units(string x)
        {
            factor_units = x;
        }
        public string get_factor_units()
        {
            return factor_units;
        }

        //USE SCIENTIFIC NOTATION
        public void set_use_scientific_notation(bool x)
        {
            use_scientific_notation = x;
        }
        public bool get_use_scientific_notation()
        {
            return use_scientific_notation;
        }

        //COMM_ERROR
        public void set_comm_error(bool x)
        {
            comm_error = x;
        }
        public bool get_comm_error()
        {
            return comm_error;
        }

        // BACK_FROM_LOCATIONS
        public void set_back_from_locations(bool x)
        {
            back_from_locations = x;
        }
        public bool get_back_from_locations()
        {
            return back_from_locations;
        }

        // BACK_FROM_CAL_FACTORS
        public void set_back_from_cal_factors(bool x)
        {
            back_from_cal_factors = x;
        }
        public bool get_back_from_cal_factors()
        {
            return back_from_cal_factors;
        }


        // IN_RECORDING_APP
        public void set_in_recording_app (bool x)
        {
            in_recording_app = x;
        }
        public bool get_in_recording_app()
        {
            return in_recording_app;
        }

        // IN_SHUT_DOWN
        public void set_in_shut_down(bool x)
        {
            in_shut_down = x;
        }
        public bool get_in_shut_down()
        {
            return in_shut_down;
        }

        // IGNORE_CLICK
        public void set_ignore_click(bool x)
        {
            ignore_click = x;
        }
        public bool get_ignore_click()
        {
            return ignore_click;
        }

        //INTEGRATE_MODE
        public void set_integrate_mode(int x)
        {
            integrate_mode = x;
        }
        public int get_integrate_mode()
        {
            return integrate_mode;
        }

        //POWER_SAVINGS_MODE
        public void set_power_savings_mode(int x)
        {
            power_savings_mode = x;
        }
        public int get_power_savings_mode()
        {
            return power_savings_mode;
        }

        //MIN MAX MODE
        public void set_min_max_mode(int x)
        {
            min_max_mode = x;
        }
        public int get_min_max_mode()
        {
            return min_max_mode;
        }

        //ROTATE_TOUCH_TO_LANDSCAPE
        public void set_rotate_touch_to_landscape(bool x)
        {
            rotate_touch_to_landscape = x;
        }
        public bool get_rotate_touch_to_landscape()
        {
            return rotate_touch_to_landscape;
        }

        //ROTATE_TOUCH_TO_PORTRAIT
        public void set_rotate_touch_to_portrait(bool x)
        {
            rotate_touch_to_portrait = x;
        }
        public bool get_rotate_touch_to_portrait()
        {
            return rotate_touch_to_portrait;
        }

        //USER_ACTIVITY_TIMEOUT1_SECONDS
        public void set_user_activity_timeout1_secs(int x)
        {
            user_activity_timeout1_secs = x;
        }
        public int get_user_activity_timeout1_secs()
        {
            return user_activity_timeout1_secs;
        }

        //USER_ACTIVITY_TIMEOUT2_SECS
        public void set_user_activity_timeout2_secs(int x)
        {
            user_activity_timeout2_secs = x;
        }
        public int get_user_activity_timeout2_secs()
        {
            return user_activity_timeout2_secs;
        }

        //LAST_USER_ACTIVITY_TIMESTAMP
        public void set_last_user_activity_timestamp(long x)
        {
            last_user_activity_timestamp = x;
        }
        public long get_last_user_activity_timestamp()
        {
            return last_user_activity_timestamp;
        }

        //LAST_BATTERY_PERCENTAGE
        public void set_last_battery_perc(int x)
        {
            last_battery_perc = x;
        }
        public int get_last_battery_perc()
        {
            return last_battery_perc;
        }

        //LAST_BATTERY_UPDATE_TIMESTAMP
        public void set_last_battery_update_timestamp(long x)
        {
            last_battery_update_timestamp = x;
        }
        public long get_last_battery_update_timestamp()
        {
            return last_battery_update_timestamp;
        }




        //LIGHT_STACK_MODE_INDEX
        public void set_light_stack_mode_index(int x)
        {
            light_stack_mode_index = x;
        }
        public int get_light_stack_mode_index()
        {
            return light_stack_mode_index;
        }

        //LIGHT_STACK_TARGET_LEVEL
        public void set_light_stack_target_level(double x)
        {
            light_stack_target_level = x;
        }
        public double get_light_stack_target_level()
        {
            return light_stack_target_level;
        }

        //LIGHT_STACK_WARNING_LEVEL
        public void set_light_stack_warning_level(double x)
        {
            light_stack_warning_level = x;
        }
        public double get_light_stack_warning_level()
        {
            return light_stack_warning_level;
        }


        //LIGHT_STACK_ERROR_LEVEL
        public void set_light_stack_error_level(double x)
        {
            light_stack_error_level = x;
        }
        public double get_light_stack_error_level()
        {
            return light_stack_error_level;
        }

        // APP_VER_STRING
        public void set_app_ver_string(string x)
        {
            app_ver_string = x;
        }
        public string get_app_ver_string()
        {
            return app_ver_string;
        }


        //LAST_RECORD_TIMESTAMP
        public void set_last_record_timestamp(long x)
        {
            last_record_timestamp = x;
        }
        public long get_last_record_timestamp()
        {
            return last_record_timestamp;
        }

        // RECORDING_FILE_NAME
        public void set_recording_file_name(string x)
        {
            recording_file_name = x;
        }
        public string get_recording_file_name()
        {
            return recording_file_name;
        }


        /// <summary>
        /// Returns the file statistics to their empty state; min starts at positive infinity so the
        /// first sample always replaces it, while max starts at 0 and only moves for larger
        /// samples.
        /// </summary>
        public void clear_file_data()
        {
            file_dp_total = 0;
            file_dp_min = Double.PositiveInfinity;
            file_dp_max = 0;
            file_dp_sample_count = 0;
        }

        /// <summary>
        /// Folds the current last_display_value into the file totals, so set_last_display_value
        /// must come first; for example samples 2, 5, 3 give total 10, count 3, min 2, max 5.
        /// </summary>
        public void update_file_data()
        {
            double x;
            x = last_display_value;
            file_dp_total = file_dp_total + x;
            file_dp_sample_count += 1;
            if (x < file_dp_min) file_dp_min = x;
            if (x > file_dp_max) file_dp_max = x;
        }

        /// <summary>
        /// Returns positive infinity if no sample has been added since clear_file_data.
        /// </summary>
        public double get_file_dp_min()
        {
            return file_dp_min;
        }
        public double get_file_dp_max()
        {
            return file_dp_max;
        }
        /// <summary>
        /// Mean since the last clear_file_data: total 10 over 3 samples returns 3.333…; with no
        /// samples this is 0.0/0, which in floating point gives NaN instead of throwing.
        /// </summary>
        public double get_file_dp_avg()
        {
            return file_dp_total / file_dp_sample_count;
        }

        public void clear_chart_data()
        {
            //This should clear the datapoints arrays and reset all the accumulators

            //First datapoint should always be 1, so good for log plot
            chart_dp_index = 0;
            chart_dp_total = 0;
            chart_dp_min = Double.PositiveInfinity;
            chart_dp_max = 0;
            // Neither this loop nor the shift in update_chart_data nor get_chart_series checks
            // against the array size, so chart_max_dps must not exceed the 24 columns allocated in
            // the constructor.
            chart_max_dps = 24;
            chart_dp_sample_count = 0;
            // Resets the chart clock in DateTime ticks, so any caller comparing against
            // get_last_chart_timestamp must use the same clock.
            last_chart_timestamp = System.DateTime.Now.Ticks;

            for (int i = 0; i < 3 ; i++)
            {
                // The 1.0 in column 0 lasts only until the first commit, because update_chart_data
                // writes the first datapoint into column 0.
                chart_data[i,0] = 1.0;
                for (int j = 1; j < chart_max_dps; j++)
                {
                    chart_data[i, j] = 0.0;
                }
            }
        }


        // UPDATE_CHART_DATA
        public void update_chart_data(bool set_next_datapoint)
        {
            //This updates the latest values (mean, min, max) each sample period

            double x;
            // Every call adds one sample of last_display_value to the running total, count, min
            // and max; only calls with set_next_datapoint true turn those into a stored datapoint.
            x = last_display_value;
            chart_dp_total = chart_dp_total + x;
            chart_dp_sample_count += 1;
            if (x < chart_dp_min) chart_dp_min = x;
            if (x > chart_dp_max) chart_dp_max = x;

            // Example: samples 4, 6, 8 and then a commit store min 4, mean 6, max 8 in the next
            // column. Committing on the first sample after a reset gives a datapoint whose min,
            // mean and max all equal that sample.
            if (set_next_datapoint)
            {
                // Calculate the mean
                double chart_dp_mean = chart_dp_total / chart_dp_sample_count;

                // chart_dp_index counts stored datapoints, from 0 up to chart_max_dps, and the new
                // one goes at chart_dp_index - 1; while fewer than 24 are stored the index just
                // grows, so the first commit lands in column 0.
                if (chart_dp_index < chart_max_dps)
                {
                    chart_dp_index += 1;
                }
                else
                {
                    //Shift all the data points by 1 array element
                    for (int i = 0; i < (chart_dp_index - 1); i++)
                    {
                        // Once all 24 columns are full, each commit copies columns 1 to 23 one
                        // place left, dropping the oldest in column 0. The new datapoint then
                        // overwrites column 23, so the window always holds the latest 24
                        // datapoints in time order.
                        chart_data[0, i] = chart_data[0, (i + 1)];
                        chart_data[1, i] = chart_data[1, (i + 1)];
                        chart_data[2, i] = chart_data[2, (i + 1)];
                    }
                }

                //Do a record of the calculates statistics
                chart_data[0, (chart_dp_index - 1)] = chart_dp_min;
                // Row layout is fixed (0 min, 1 mean, 2 max); get_chart_series reads these rows
                // back with a 1-based selector.
                chart_data[1, (chart_dp_index - 1)] = chart_dp_mean;
                chart_data[2, (chart_dp_index - 1)] = chart_dp_max;

                //Reset the accumulators
                chart_dp_total = 0;
                // Min goes back to positive infinity so the next interval's first sample replaces
                // it; max goes back to 0.
                chart_dp_min = Double.PositiveInfinity;
                chart_dp_max = 0;
                chart_dp_sample_count = 0;
            }
        }

        //GET_CHART_SERIES

        public double[] get_chart_series(int x)
        {
            // x is 1-based (1 min, 2 mean, 3 max, read from row x - 1), and any other value throws
            // IndexOutOfRangeException. The copy always has chart_max_dps entries, so columns not
            // yet filled come back as 0, or as the seeded 1.0 in column 0 before the first commit.
            double[] data_series = new double[chart_max_dps];
            for (int i = 0; i < chart_max_dps; i++)
            {
                data_series[i] = chart_data[(x - 1), i];
            }
            return data_series;
        }



        public string get_display_label_text()
        {
            // set_display_type does no range check, so a display_type outside 0 to 3 makes this
            // throw IndexOutOfRangeException.
            return display_label_text[display_type];
        }

        //CHART_DATA_POINT_MS
        public void set_chart_datapoint_ms(int x)
        {
            chart_data_point_ms = x;
        }

        public int get_chart_datapoint_ms()
        {
            return chart_data_point_ms;
        }

        //LAST_CHART_TIMESTAMP
        public void set_last_chart_timestamp(long x)
        {
            last_chart_timestamp = x;
        }
        public long get_last_chart_timestamp()
        {
            return last_chart_timestamp;
        }

        // FEEDBACK_RES_NUMBER
        public void set_feedback_res_number(int x)
        {
            feedback_res_number = x;
        }
        public int get_feedback_res_number()
        {
            return feedback_res_number;
        }

        // CHART_TYPE_INDEX
        public void set_chart_type_index (int x)
        {
            chart_type_index = x;
        }
        public int get_chart_type_index()
        {
            return chart_type_index;
        }


        // Record Interval
        public void set_record_interval_secs(int x)
        {
            record_interval_secs = x;
        }
        public int get_record_interval_secs()
        {
            return record_interval_secs;
        }
        // BRIGHTNESS_INDEX
        public void set_brightness_index (int x) 
		{
			brightness_index = x;
		}
        public int get_brightness_index()
        {
            return brightness_index;
        }
        //FACTOR_INDEX
        public void set_factor_index (int x)
		{
			factor_index = x;
		}
        public int get_factor_index()
        {
            return factor_index;
        }

        //BEEN_TO_SETTINGS
        public void set_been_to_settings(bool x)
        {
            been_to_settings = x;
        }
        public bool get_been_to_settings()
        {
            return been_to_settings;
        }

        //RECORDING
        public void set_recording(bool x)
        {
            this.recording = x;
        }
        public bool get_recording()
        {
            return this.recording;
        }

        //DISPLAY_HOLD
        public void set_display_hold(bool x)
        {
            display_hold = x;
        }
        public bool get_display_hold()
        {
            return display_hold;
        }

        //ROTATE SCREENS
        public void set_rotate_screens (bool x)
        {
            rotate_screens = x;
        }
        public bool get_rotate_screens()
        {
            return rotate_screens;
        }

        //FIVE_VOLT_BIAS_ON
        public void set_five_volt_bias_on (bool x) {
			five_volt_bias_on = x;
		}
        public bool get_five_volt_bias_on()
        {
            return five_volt_bias_on;
        }

        // DISPLAY_VALUE
        public void set_display_value(double x)
        {
            // display_value is stored apart from last_display_value; none of the statistics
            // methods here read it.
            display_value = x;
        }
        public double get_display_value()
        {
            return display_value;
        }

        //LAST_DISPLAY_VALUE
        public void set_last_display_value (double x)
		{
			// This is the value that update_chart_data and update_file_data fold in, so it must be
			// set before either is called for a new reading.
			last_display_value = x;
		}
        public double get_last_display_value()
        {
            return last_display_value;
        }

        //LAST_DISPLAY_STRING
        public void set_last_display_string (string x) 
		{
			last_display_string = x;
		}
        public string get_last_display_string()
        {
            return last_display_string;
        }

        //HOME_SCREEN_INDEX
        public void set_home_screen_index(int x)
        {
            home_screen_index = x;
        }
        public int get_home_screen_index()
        {
            return home_screen_index;
        }

        //INTEGRAL
        public void set_integral (double x)
		{
			integral = x;
		}
        public double get_integral()
        {
            return integral;
        }

        /// <summary>
        /// Adds whatever increment the caller passes: 0.5 and then 0.25 on an integral of 1 leaves
        /// 1.75; set_integral is the only way to reset it.
        /// </summary>
        public void increment_integral(double x)
        {
            integral = integral + x;
        }

        //MAX_VALUE 
        public void set_max_value (double x)
		{
			max_value = x;
		}

        public double get_max_value()
        {
            return max_value;
        }

        /// <summary>
        /// Running maximum that only rises; it is never reset here, so callers start a new span
        /// with set_max_value.
        /// </summary>
        public void check_for_max(double x)
        {
            if (x > max_value) max_value = x;
        }

        //MIN_VALUE
        public void set_min_value (double x)
		{
			min_value = x;
		}

        public double get_min_value()
        {
            return min_value;
        }

        /// <summary>
        /// Running minimum that only falls; since min_value defaults to 0, non-negative readings
        /// leave it at 0 until set_min_value seeds it with a higher starting value.
        /// </summary>
        public void check_for_min(double x)
        {
            if (x < min_value) min_value = x;
        }

        //DISPLAY_MODE
        public void set_display_mode (int x)
		{
			display_mode = x;
		}
        public int get_display_mode()
        {
            return display_mode;
        }	

        //SAMPLE_TIME
        public void set_sample_time_ms (int x) 
		{
			sample_time_ms = x;
		}
        public int get_sample_time_ms()
        {
            return sample_time_ms;
        }	

        //SIG_FIGS
        public void set_sig_figs (int x) {
			sig_figs = x;
		}
        public int get_sig_figs()
        {
            return sig_figs;
        }
		/// <summary>
		/// Steps sig_figs up within 0 to 3: from 2 it becomes 3 and returns 0, and at 3 it stays
		/// put and returns 1. A value above 3 stored through set_sig_figs also returns 1 unchanged.
		/// </summary>
		public int increase_sig_figs()
        {
			if (sig_figs < 3) {
				sig_figs = sig_figs + 1;
				return 0;
			} else return 1;
		
		}
		
		/// <summary>
		/// Mirror of increase_sig_figs at the lower bound: from 1 it becomes 0 and returns 0, and
		/// at 0 or below it returns 1 without change.
		/// </summary>
		public int decrease_sig_figs() 
		{
			if (sig_figs > 0) {
				sig_figs = sig_figs - 1;
				return 0;
			} else return 1;
		}
		

		public void set_display_type(int x) 
		{
			display_type = x;
		}
        public int get_display_type()
        {
            return display_type;
        }	

		/// <summary>
		/// Cycles display_type 0, 1, 2, 3, then back to 0, returning the new value; any value of 3
		/// or more goes to 0 and a negative value steps up by one.
		/// </summary>
		public int rotate_display_type()
        {
			if (display_type < 3)
            {
				display_type = display_type + 1; 
			} else {
				display_type = 0;
			}
			// Clearing means chart datapoints from the previous readout type are not shown under
			// the new one; it also restamps last_chart_timestamp, restarting the interval timing.
			clear_chart_data ();
			return display_type;
		}
	}

}
