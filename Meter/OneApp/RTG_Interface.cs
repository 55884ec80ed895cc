using System;
using System.Collections.Concurrent;
using System.IO.Ports;
using System.Linq;
using System.Timers;
using System.Threading;
using System.Linq.Expressions;
using System.Net.Sockets;
using System.Globalization;

namespace Meter
{
    /// <summary>
    /// Talks to one RTGOM over serial (transport 0) or UDP (transport 2). Int methods return 0 on
    /// success, and string results carry "Error" on failure.
    /// </summary>
    public class RTG_Interface
    {
        
        private int transport_type;
        private RTG_Serial_Transport rtg_serial;
        private RTG_UDP_Transport rtg_udp;
        private int udp_receive_time_out;
        private int max_retries;

        public int initialize_interface(int transport, string last_port_found)
        {
            // This is the serial overload. It returns 1 for a transport outside 0 to 2 and 2 when
            // no serial port is found. Retries are fixed at 2.
            if (transport < 0 || transport > 2) return 1;

            transport_type = transport;
            max_retries = 2;

            // Serial port
            if(transport_type == 0)
            {
                rtg_serial = new RTG_Serial_Transport(last_port_found);
                if (rtg_serial.get_class_port_id() == "None")
                {
                    return 2;
                }
                rtg_serial.config_and_open_rtgom_port(rtg_serial.get_class_port_id());
            }
            

            // return good
            return 0;
        }

        

        public int initialize_interface(int transport, string ip_address, string udp_port, int retries)
        {
            // This is the UDP overload. It returns 2 when udp_port is not an integer or the
            // transport cannot be created, and 3 when the port did not open. Transports 0 and 1
            // also get 3, since nothing else sets port_is_open.
            if (transport < 0 || transport > 2) return 1;

            transport_type = transport;
            max_retries = retries;

            // If we are initializing a UDP type of port
            int udp_port_int;
            bool port_is_open = false;
            if (transport_type == 2)
            {
                try
                {
                    // A null udp_port converts to 0 rather than throwing.
                    udp_port_int = Convert.ToInt32(udp_port);
                    rtg_udp = new RTG_UDP_Transport(ip_address, udp_port_int, ref port_is_open);
                }
                catch
                {
                    return 2;
                }
             
            }
            if (port_is_open == false) return 3;
            
            // return good
            return 0;
        }
        

        // Return the serial port name, or IP address
        public string get_network_name()
        {
            // Transport 1 has no port, so it reports "Error".
            if (transport_type == 0)
            {
                return rtg_serial.get_class_port_id();
            }
            else if (transport_type == 2)
            {
                return rtg_udp.get_class_ip_address();
            }
            return "Error";
        }

        // Return the type of transport
        public int get_transport_type()
        {
            return transport_type;
        }

        // Close the port
        public int close_rtgom_port()
        {
            // Only the serial port is closed; every other transport returns 0.
            if (transport_type == 0)
            {
                return rtg_serial.close_serial_port();
            }

            return 0;
        }


        // Get command delay
        private int get_command_delay(string command_str)
        {
            // Builds the receive delay in ms by matching substrings, so text anywhere in the
            // command counts, including a friendly name. For example, "getfwversion" gives 100,
            // "setsampletimetemp 500" 350, "setfriendlyname x" 2350, "wf scan" 10100 and
            // "setfactorydark" 82350.
            int return_delay_time = 100;

            // if setting anything add 250ms
            if (command_str.Contains("set")) return_delay_time += 250;

            // If writing anything add 2 seconds
            if ((command_str.Contains("set") && !command_str.Contains("temp"))
                || command_str.Contains("help")
                || command_str.Contains("getinfo")
                || command_str.Contains("getpeak")
                || command_str.Contains("wf ")
                || command_str.Contains("wf9600 "))
                return_delay_time += 2000;// Add two full seconds for "set" commands

            // If streaming add five seconds for boot up
            if (command_str.Contains("stream")) return_delay_time += 5000;

            // if finding peak add the scan time
            if (command_str.Contains("wf scan")) return_delay_time += 8000;

            if (command_str.Contains("setfactorydark")) return_delay_time += 80000; // 80 second dark
            if (command_str.Contains("setuserdark")) return_delay_time += 80000; // 80 second dark

            return return_delay_time;
        }


        // Set the receive timeout from the command delay
        private void set_command_delay(string command_str)
        {
            // The delay is kept for the next UDP receive, so a read uses the delay of the last
            // command sent.
            udp_receive_time_out = get_command_delay(command_str);
        }




        // Send a string including \n terminator to the port  (Note this is 1 way, not send and receive)
        public int send_rtgom_command(string rtg_cmd)
        {

            // The delay is set before sending so that the matching receive waits long enough for
            // this command.
            set_command_delay(rtg_cmd);

            
            // Serial Transport
            if (transport_type == 0)
            {
                return rtg_serial.send_text(rtg_cmd);
            }
            // UDP Transport
            else if (transport_type == 2)
            {
                return rtg_udp.send_text(rtg_cmd);
            }
            return 0;
        }




        // Read a line from the port (Note this is send read, not by itself)
        public string receive_rtgom_response()
        {

            if (transport_type == 0)
            {
                // Run the logic to read the data back
                return rtg_serial.receive_line();
            }
            else if (transport_type == 2)
            {
                // UDP waits for the delay of the last send. The serial read takes no timeout here.
                return rtg_udp.receive_line(udp_receive_time_out);
            }
            
            return "Error";
        }

        // send rtgom command
        public string send_generic_rtgom_command(string command_str)
        {
            string local_received_str = null;
            int local_num_retries = 0;
            bool command_succeeded = false;

            // max_retries is the total number of attempts, not extra ones, so 2 means at most two
            // sends. With 0 or less nothing is sent and null is returned.
            while (command_succeeded == false && local_num_retries < max_retries)
            {

                //Send command
                if (send_rtgom_command(command_str) == 0)
                {
                    //Receive response
                    local_received_str = receive_rtgom_response();
                }
                else
                {
                    // This contains "Error", so it counts as a failure and is what the caller gets
                    // if every attempt fails.
                    local_received_str = "Send Error";
                }

                // if a failure count up
                if (local_received_str.Contains("Error") || local_received_str.Contains("-999"))
                {
                    // Any reply containing "Error" or "-999" is a failure. The last reply is
                    // returned even then, so callers must check it.
                    local_num_retries++;
                    // Sleeps 100 ms after failures beyond max_retries - 5. With max_retries 2 that
                    // means every failure; with 10, from the sixth failure on, including after the
                    // last attempt.
                    if(local_num_retries > max_retries - 5)
                    {
                        // take a break
                        Thread.Sleep(100);
                    }
                }
                else
                {
                    command_succeeded = true;
                }
            }

            return local_received_str;
            
        }

        // Receive intire port response
        public string receive_rtgom_response_all()
        {
            if (transport_type == 0)
            {
                // Run the logic to read the data back
                return rtg_serial.receive_all();
            }
            else if (transport_type == 2)
            {
                return rtg_udp.receive_all(udp_receive_time_out);
            }

            return "Error";
        }

        // Check whether the command returns multiple lines
        private bool multi_line_response(string command_str)
        {
            // "wf" also matches "wf scan" and "wf9600", and a match anywhere in the string counts.
            if (command_str.Contains("getlogdata")
                || command_str.Contains("getall")
                || command_str.Contains("getinfo")
                || command_str.Contains("help")
                || command_str.Contains("getpeak")
                || command_str.Contains("wf")
                || command_str.Contains("stream"))
            {
                return true;
            }
            return false;
        }


        // send Read all rtgom command
        // This version reads all lines in the buffer instead of just the line read
        public string send_generic_rtgom_command_receive_all(string command_str)
        {
            string local_received_str = null;
            int local_num_retries = 0;
            bool command_succeeded = false;
            // Multi-line commands read everything buffered instead of a single line.
            bool read_all_lines = multi_line_response(command_str);

            while (command_succeeded == false && local_num_retries < max_retries)
            {

                //Send command
                if (send_rtgom_command(command_str) == 0)
                {
                    if (transport_type == 0)
                    {
                        if (read_all_lines)
                        {
                            // Serial waits the full command delay before collecting all lines,
                            // e.g. 2100 ms for "getinfo". UDP passes the same delay as its receive
                            // timeout instead.
                            Thread.Sleep(get_command_delay(command_str)); // command timeout
                        }
                    }
                    //Receive response
                    if (read_all_lines)
                    {
                        local_received_str = receive_rtgom_response_all();
                    }
                    else
                    {
                        local_received_str = receive_rtgom_response();
                    }
                }
                else
                {
                    local_received_str = "Send Error";
                }

                // if a failure count up
                if (local_received_str.Contains("Error") || local_received_str.Contains("-999"))
                {
                    local_num_retries++;
                    if (local_num_retries > max_retries - 5)
                    {
                        // take a break
                        Thread.Sleep(100);
                    }
                }
                else
                {
                    command_succeeded = true;
                }
            }

            return local_received_str;

        }

        //----------------------------------------------
        // These are the actual commands transceiver
        //----------------------------------------------

        // Return Firmware Version
        public string getfwversion()
        {
            return send_generic_rtgom_command("getfwversion");
        }

        // Return Model
        public string getmodelname()
        {
            return send_generic_rtgom_command("getmodelname");
        }

        // Set 100% 
        public string set100perc()
        {
            return send_generic_rtgom_command("set100perc");
        }


        // Return Friendly Name
        public string getfriendlyname()
        {
            return send_generic_rtgom_command("getfriendlyname");
        }


        // Get Serial Number
        public string getauxserialno()
        {
            return send_generic_rtgom_command("getauxserialno");
        }

        // Get datetime
        public string getdatetime()
        {
            return send_generic_rtgom_command("getdatetime");
        }

        // Get Date of Last Calibration
        public string getecaldate()
        {
            return send_generic_rtgom_command("getecaldate");
        }

        // Get Last Stored Ambient Level
        public string getambientlevel()
        {
            return send_generic_rtgom_command("getambientlevel");
        }

        // Use Standard Feedback Register
        public string usefeedbackres()
        {
            return send_generic_rtgom_command("usefeedbackres");
        }

        // Get Feedback Register
        public string getfeedbackres()
        {
            return send_generic_rtgom_command("getfeedbackres");
        }

        // Get Sample Tine
        public string getsampletime()
        {
            return send_generic_rtgom_command("getsampletime");
        }

        // Get Current for Troubleshooting
        public string getcurrent()
        {
            return send_generic_rtgom_command("getcurrent");
        }



        //----------------------------------------------
        // Sets
        //----------------------------------------------

        // Set Calibration Factor as Number Temporary 
        public string usecalfactortemp(int cal_factor_num)
        {
            string cmd_str = "usecalfactortemp " + string.Format("{0}", cal_factor_num);
            return send_generic_rtgom_command(cmd_str);
        }

        // Set Sample Time as Number Temporary
        public string setsampletimetemp(int sampletime_ms)
        {
            string cmd_str = "setsampletimetemp " + string.Format("{0:N0}", sampletime_ms);
            // N0 inserts the current culture's group separator, and only commas are removed. Under
            // en-US, 12000 becomes "12,000" and then "12000".
            string cmd_str_no_commas = cmd_str.Replace(",", "");
            return send_generic_rtgom_command(cmd_str_no_commas);
        }

        // Set Mac Friendy Name
        public string setfriendlyname(string friendly_name)
        {
            string cmd_str = "setfriendlyname " + friendly_name;
            return send_generic_rtgom_command(cmd_str);
        }

        // Set the feedback resistor that will be used
        public string usefeedbackrestemp(int rf_num)
        {
            // N0 adds the current culture's group separator with nothing removing it, e.g. 1000 is
            // sent as "1,000" under en-US. erasecalfactor and getcalfactor format their numbers
            // the same way.
            string cmd_str = "usefeedbackrestemp " + string.Format("{0:N0}", rf_num);
            return send_generic_rtgom_command(cmd_str);
        }

        // erasecalfactir
        public string erasecalfactor(int factor_no)
        {
            string cmd_str = "erasecalfactor " + string.Format("{0:N0}", factor_no);
            return send_generic_rtgom_command(cmd_str);
        }

        // Set datetime from PC
        public string setdatetime(string dt_str)
        {
            string cmd_str = "setdatetime " + dt_str;
            return send_generic_rtgom_command(cmd_str);
        }

        // Get Calibration Factor
        public string getcalfactor(int factor_no)
        {
            string cmd_str = "getcalfactor "  + string.Format("{0:N0}", factor_no);
            return send_generic_rtgom_command(cmd_str);
        }

        // Set Bias to 0V
        public string set0vbias()
        {
            return send_generic_rtgom_command("set0vbias");
        }

        // Set Bias to 5V
        public string set5vbias()
        {
            return send_generic_rtgom_command("set5vbias");
        }

        // Clear Ambient Level
        public string clearambientlevel()
        {
            return send_generic_rtgom_command("clearambientlevel");
        }

        // Set Ambient Level
        public string setambientlevel()
        {
            return send_generic_rtgom_command("setambientlevel");
        }

        // Start Logging Peak
        public string startpeak()
        {
            return send_generic_rtgom_command("startpeak");
        }

        // Stop Logging Peak
        public string stoppeak()
        {
            return send_generic_rtgom_command("stoppeak");
        }

        // Start Integrating
        public string startintegrate()
        {
            return send_generic_rtgom_command("startintegrate");
        }

        // Stop Integrating
        public string stopintegrate()
        {
            return send_generic_rtgom_command("stopintegrate");
        }


        //----------------------------------------------
        // Block Reads
        //----------------------------------------------

        // Get Log Data
        public int getlogdata(ref double[][] getlogdata_results)
        {
            // Sends once, with no retry. Returns 1 if the send fails and 2 if any line is missing
            // or malformed, leaving getlogdata_results unchanged; otherwise returns 0.
            if(send_rtgom_command("getlogdata") != 0)
            {
                return 1;
            }

                // Get number of packets, convert from a string to a 16 bit integer
                try
                {
                    string respond_string;

                    // The reply order is packet count, sample count, sample time in ms, then one
                    // line per packet whose second comma field is the value.
                    respond_string = receive_rtgom_response();
                    // A count above 32767 overflows Int16, and a negative count fails the array
                    // allocation; both end in a return of 2.
                    Int16 num_packets = Convert.ToInt16(respond_string);

                    // Get number of samples, convert from a string to a 16 bit integer
                    respond_string = receive_rtgom_response();
                    Int16 num_samples = Convert.ToInt16(respond_string);

                    // Get sample time as a double!
                    respond_string = receive_rtgom_response();
                    double sample_time_ms = Convert.ToDouble(respond_string, CultureInfo.InvariantCulture);

                    // Create return result as num_packets X 2 array
                    double[][] result = new double[num_packets][];

                    // Receive the log data from the RTG-OM
                    for (int i = 0; i < num_packets; i++)
                    {
                        result[i] = new double[2];
                        //convert result to array
                        respond_string = receive_rtgom_response();
                        string[] split_result = respond_string.Split(',');

                        // convert the string to a number
                        result[i][0] = sample_time_ms * i;
                        // A line without a comma throws here, and the call returns 2.
                        result[i][1] = Convert.ToDouble(split_result[1], CultureInfo.InvariantCulture);

                    }
                    getlogdata_results = result;
                }
                catch (Exception ex)
                {
                    return 2;
                }
                return 0;
        }


        // Function to test and retry a result
        public int get_value(string cmd_str, ref double result_val)
        {
            // Each attempt is a full send_generic_rtgom_command, so up to max_retries squared
            // sends can happen. A reply containing "Error" also fails to parse and uses two
            // attempts, so with max_retries 2 one such reply ends the loop.
            int local_num_retries = 0;
            bool value_returned = false;

            while (local_num_retries < max_retries && value_returned == false)
            {
                string response = send_generic_rtgom_command(cmd_str);
                if (response.Contains("Error"))
                {
                    local_num_retries++;
                }

                // result_val is reset before each parse, so a failed call leaves it at 0.
                result_val = 0;
                // Perform the conversion
                try
                {
                    result_val = Convert.ToDouble(response, CultureInfo.InvariantCulture);
                    value_returned = true;
                }
                catch (Exception ex)
                {
                    local_num_retries++;
                }
            }

            if (!value_returned) return 1;

            return 0;
        }

        

        // Get Current (uA)
        public int getcurrent(ref double return_val)
        {
            // "gc" is a different command from the "getcurrent" sent by the string overload.
            return get_value("gc", ref return_val);
        }


        // Get Light Level (uA)
        public int getlightlevel(ref double return_val)
        {
            return get_value("gi", ref return_val);
        }

        // Get OD (OD)
        public int getod(ref double return_val)
        {
            return get_value("go", ref return_val);
        }

        // Get % Transmission (0-100)
        public int gettrans(ref double return_val)
        {
            return get_value("gt", ref return_val);
        }

        // Get Peak Level
        public int getpeak(ref double return_val)
        {
            return get_value("getpeak", ref return_val);
        }

        // Get Integrate Value
        public int getintegrate(ref double return_val)
        {
            return get_value("getintegrate", ref return_val);
        }

        // Get Ambient Temperature
        public int getambienttemp(ref double return_val)
        {
            return get_value("getambienttemp", ref return_val);
        }

        // Get sensore Temperature
        public int gettemp(ref double return_val)
        {
            return get_value("gettemp", ref return_val);
        }

    } // End of RTG_Interface class

} // End of namespace
