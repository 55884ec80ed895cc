using System;
using System.Collections.Concurrent;
using System.IO.Ports;
using System.Linq;
using System.Timers;
using System.Threading;
using System.Linq.Expressions;
using System.Net.Sockets;
using static System.Net.Mime.MediaTypeNames;
using System.ComponentModel.Design;



namespace Meter
{
    /// <summary>
    /// Holds one serial connection; the constructor picks the next matching port after the one
    /// previously discovered.
    /// </summary>
    public class RTG_Serial_Transport
    {

        private string class_port_id;
        private string last_port_found;
        private SerialPort serial_port = new SerialPort();

        // Constructor
        public RTG_Serial_Transport(string last_discovered_port)
        {
            last_port_found = last_discovered_port;
            // "None" when no further port answers the probe.
            class_port_id = find_next_rtgom();
        }

        // Get port identifier
        public string get_class_port_id()
        {
            return class_port_id;
        }

        // Find serial port
        private string find_next_rtgom()
        {
            bool saw_port = false;
            // A null last port starts the search at the first name; otherwise names are skipped up
            // to and including that port, and if it is no longer listed nothing is found.
            if(last_port_found == null)
            {
                saw_port = true;
            }
            string[] port_id_list = SerialPort.GetPortNames();
            for (int i = 0; i < port_id_list.Length; i++)
            {
                if(saw_port == false && last_port_found != null)
                {
                    if(port_id_list[i] == last_port_found)
                    {
                        saw_port = true;
                        continue;
                    }
                }
                // Contains("usbserial") is checked first, so the name is non-empty before its last
                // character is taken. Only names ending in "B" are probed.
                if (saw_port == true && port_id_list[i].Contains("usbserial") && 
                    port_id_list[i].Substring(port_id_list[i].Length-1, 1) == "B")
                {
                    if(look_for_rtgom(port_id_list[i]) == true)
                    {
                        return port_id_list[i];
                    }
                }
            }
            return "None";
        }

        // Look for an RTG serial port or not
        private bool look_for_rtgom(string port_id)
        {
            // Probe timeouts are short (20 ms read, 10 ms write) so ports that do not answer fail
            // quickly.
            SerialPort tmp_serial_port = new SerialPort();
            int lbaudrate = 115200;
            int lbits = 8;
            Handshake lhandshake = Handshake.None;
            Parity lparity = Parity.None;
            string lport_id = port_id;
            StopBits lstop_bits = StopBits.One;
            string lnewLine = "\n";

            try
            {
                tmp_serial_port.BaudRate = lbaudrate;
                tmp_serial_port.DataBits = lbits;
                tmp_serial_port.Handshake = lhandshake;
                tmp_serial_port.Parity = lparity;
                tmp_serial_port.PortName = lport_id;
                tmp_serial_port.StopBits = lstop_bits;
                tmp_serial_port.NewLine = lnewLine;
                tmp_serial_port.ReadTimeout = 20;
                tmp_serial_port.WriteTimeout = 10;
                tmp_serial_port.Open();
            }
            catch(Exception e)
            {
                return false;
            }

            // We had a valid serial port so lets send a command to it see what we get
            try
            {
                // ssmake sure we are not in stream mode and make sure no junk
                // is in the input and output queues
                tmp_serial_port.DiscardOutBuffer();
                tmp_serial_port.DiscardInBuffer();
                // Send the escape character to stop the streaming
                tmp_serial_port.Write("b");
                // The device gets 50 ms after "b" before the identifying command is sent.
                Thread.Sleep(50);
                // send the termination too
                tmp_serial_port.Write("adcmd\r");

                // This will be an error since a valid commant is not passed
                // It is only used for identifying our RTGOM

            }
            catch(Exception e)
            {
                tmp_serial_port.Close();
                return false;
            }

            // check the response
            string response_line;
            // read back using readline (possible failure)
            try
            {
                response_line = tmp_serial_port.ReadLine();
            }
            catch(Exception e)
            {
                tmp_serial_port.Close();
                return false;
            }

            // The command is not a valid one; a reply containing "999" or "unknown" identifies the
            // device.
            if(response_line.Contains("999") || response_line.Contains("unknown"))
            {
                tmp_serial_port.Close();
                return true;
            }
            else
            {
                tmp_serial_port.Close();
                return false;
            }

        }

        // configure port
        public int config_and_open_rtgom_port(string port_id)
        {

            // Returns 0 on success, 1 on any failure. Same line settings as the probe, with 5 s
            // timeouts and a 300000-byte read buffer.
            int lbaudrate = 115200;
            int lbits = 8;
            Handshake lhandshake = Handshake.None;
            Parity lparity = Parity.None;
            string lport_id = port_id;
            StopBits lstop_bits = StopBits.One;
            string lnewLine = "\n";

            try
            {
                serial_port.BaudRate = lbaudrate;
                serial_port.DataBits = lbits;
                serial_port.Handshake = lhandshake;
                serial_port.Parity = lparity;
                serial_port.PortName = lport_id;
                serial_port.StopBits = lstop_bits;
                serial_port.NewLine = lnewLine;
                serial_port.ReadTimeout = 5000;
                serial_port.WriteTimeout = 5000;
                serial_port.ReadBufferSize = 300000;
                serial_port.Open();
            }
            catch(Exception e)
            {
                return 1;
            }
            return 0;
        }

        // close the serial port
        public int close_serial_port()
        {
            try
            {
                serial_port.Close();
            }
            catch(Exception e)
            {
                return 1;
            }
            return 0;
        }

        // Send a line of text to RTGOM
        public int send_text(string text_out)
        {
            try
            {
                // make sure no junk is in the input and output queues
                serial_port.DiscardOutBuffer();
                serial_port.DiscardInBuffer();

                // change timeout for factory calibration.
                if (text_out.Contains("setfactorydark") || text_out.Contains("setuserdark"))
                {
                    // Only the dark commands get the 80 s read timeout; every other send resets it
                    // to 5 s, so it never carries over.
                    serial_port.ReadTimeout = 80000;
                }
                else
                {
                    serial_port.ReadTimeout = 5000;
                }

                // send the command one character at a time with pauses to give the RTGOM a chance
                // to keep up since it doesn't have a command buffer
                if(text_out.Length > 2 )
                {
                    // Put an initial pause to let the MPU get ready
                        serial_port.Write(text_out.Substring(0, 1));
                        Thread.Sleep(50);

                    // Put a one millisecond delay in between each byte being sent
                    for (int i = 1; i < text_out.Length; i++)
                    {
                        serial_port.Write(text_out.Substring(i, 1));
                        Thread.Sleep(1);
                    }
                    serial_port.Write("\r");
                    Thread.Sleep(5);
                }
                else  // Command string length is at most 2
                {
                    // A two-character command is sent without the initial 50 ms pause. A shorter
                    // string makes Substring throw, which is caught and returns 1.
                    serial_port.Write(text_out.Substring(0, 1));
                    Thread.Sleep(1);
                    serial_port.Write(text_out.Substring(1, 1));
                    Thread.Sleep(1);
                    serial_port.Write("\r");
                    Thread.Sleep(1);
                }
    
            }
            catch(Exception e)
            {
                return 1;
            }
            return 0;
        }


        // Receive a line from RTGOM
        public string receive_line()
        {
            string return_str = null;
            
            try
            {
                // Read the line and return it
                return_str = serial_port.ReadLine();
            }
            catch(System.TimeoutException e)
            {
                // Errors come back as the text "Timeout Error" or "Misc Error" in place of a line,
                // so callers tell them from data only by these strings.
                return_str = "Timeout Error"; 
            }
            catch(Exception e)
            {
                return_str = "Misc Error";
            }
            return return_str;
        }

        // Receive all lines from RTGOM
        public string receive_all()
        {
            // Returns null when no bytes are waiting; otherwise everything that arrives while
            // bytes remain is concatenated.
            string return_str = null;
            
            while(serial_port.BytesToRead > 0)
            {
                try
                {
                    // Read all of the data and return it in a string
                    return_str += serial_port.ReadExisting();
                }
                catch (System.TimeoutException e)
                {
                    return_str = "Timeout Error";
                }
                catch (Exception e)
                {
                    return_str = "Misc Error";
                }
            }
            return return_str;
        }

    }
}
