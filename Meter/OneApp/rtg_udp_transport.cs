/*
 * Talks to a meter over UDP. send_text writes a command to port 2000 at the meter's address, then
 * receive_line or receive_all listen on the local port meter_udp_port and gather datagrams until
 * none are waiting. Each call opens and closes its own UdpClient, so nothing stays bound between
 * calls. send_text also picks a per-command pause that the next receive sleeps between packets, so
 * send and then receive should run on the same instance.
 */
using System;
using AppKit;
using Foundation;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;


namespace Meter
{
    class RTG_UDP_Transport
    {
        /// <summary>
        /// Receive overwrites this endpoint with each datagram's sender; its starting value, with
        /// port 0, does not restrict which packets are read.
        /// </summary>
        IPEndPoint remote_udp_ep;
        private string meter_ip;
        private int meter_udp_port;
        private int between_packet_delay;

        /// <summary>
        /// IPAddress.Parse throws FormatException for a malformed address, so no transport is built
        /// from it; this overload also pings once and reports reachability through ping_pass.
        /// </summary>
        public RTG_UDP_Transport(string ip_address, int udp_port, ref bool ping_pass)
        {
            remote_udp_ep = new IPEndPoint(IPAddress.Parse(ip_address), 0);
            meter_ip = ip_address;
            meter_udp_port = udp_port;
            between_packet_delay = 0;
            //Ping to see if we are connected.
            ping_pass = ping_successful(ip_address);
        }

        public RTG_UDP_Transport(string ip_address, int udp_port)
        {
            remote_udp_ep = new IPEndPoint(IPAddress.Parse(ip_address), 0);
            meter_ip = ip_address;
            meter_udp_port = udp_port;
            between_packet_delay = 0;
        }

        public string get_class_ip_address()
        {
            return meter_ip + ":" + meter_udp_port;
        }


        /// <summary>
        /// One synchronous echo with Ping's default timeout; any status other than Success, such as
        /// TimedOut, gives false, and exceptions from Send are not caught here.
        /// </summary>
        private bool ping_successful(string ip_address)
        {
            bool ping_works;
            Ping ping_sender = new Ping();
            PingReply ping_reply_object = ping_sender.Send(ip_address);
            if (ping_reply_object.Status == IPStatus.Success)
            {
                ping_works = true;
            }
            else
            {
                ping_works = false;
            }
            return ping_works;
        }

        

        /// <summary>
        /// Compares the whole command text exactly, so "getinfo" gets 300 ms but "getinfo 1" or any
        /// other command falls back to 0.
        /// </summary>
        private void set_between_packet_delay(string command)
        {
            // Sets the required delay between UDP packets for different commands
            between_packet_delay = 0;
            if (command == "getinfo") between_packet_delay = 300;
            if (command == "help") between_packet_delay = 50;
            if (command == "getlogdata") between_packet_delay = 50;
        }


        /// <summary>
        /// Sends the text.
        /// </summary>
        /// <returns>0 if send successful</returns>
        /// <param name="text_out">Text out.</param>
        public int send_text(string text_out)
        {
            int send_result = 0;  
            // Always targets port 2000; meter_udp_port is only the local port the receive methods
            // bind.
            UdpClient udp_client = new UdpClient(meter_ip,2000);
            udp_client.Client.SendTimeout = 500;
            try
            {
                // For longer commands the first character is sent separately
                if (text_out.Length > 2)
                {
                    // Example: "getinfo" goes out as "g", then after 50 ms as "etinfo\r"; commands
                    // of one or two characters go in a single packet with "\r" appended.
                    Byte[] send_bytes = Encoding.ASCII.GetBytes(text_out.Substring(0,1));
                    udp_client.Send(send_bytes,send_bytes.Length);
                    Thread.Sleep(50);
                    send_bytes = Encoding.ASCII.GetBytes(text_out.Substring(1, text_out.Length-1) + "\r");
                    udp_client.Send(send_bytes, send_bytes.Length);
                }
                else
                {
                    Byte[] send_bytes = Encoding.ASCII.GetBytes(text_out + "\r");
                    udp_client.Send(send_bytes, send_bytes.Length);
                }
            }
            catch
            {
                // Any send exception yields 1; the client is still closed and the delay still
                // chosen afterwards.
                send_result = 1; //Error sending
            }
            udp_client.Close();
            set_between_packet_delay(text_out);
            return send_result;
        }

        /// <summary>
        /// Receives a line from UDP server
        /// </summary>
        /// <returns>The response.</returns>
        /// <param name="rcv_to_msecs">Receive timeout ms.</param>
        public string receive_line(int rcv_to_msecs)
        {
            string udp_packet_string = null;
            int still_waiting = 1;
            // Binds meter_udp_port only for this call, so a reply that arrives before this line or
            // after Close is not read.
            UdpClient udpClient = new UdpClient(meter_udp_port);
            udpClient.Client.ReceiveTimeout = rcv_to_msecs;
            try
            {
                udp_packet_string = "";
                while (still_waiting > 0)
                {
                    // Blocks up to rcv_to_msecs for the first packet, then after each packet
                    // sleeps between_packet_delay and loops while bytes are waiting. A timeout or
                    // any socket error replaces the text with "Error".
                    byte[] receiveBytes = udpClient.Receive(ref remote_udp_ep);
                    udp_packet_string = udp_packet_string + Encoding.ASCII.GetString(receiveBytes);
                    Thread.Sleep(between_packet_delay);
                    still_waiting = udpClient.Client.Available;
                }
            }
            catch
            {
                udp_packet_string = "Error";
            }
            udpClient.Close();
            // Newlines are stripped but "\r" is kept.
            return udp_packet_string.Replace("\n", "");
        }

        public string receive_all(int rcv_to_msecs)
        {
            string udp_packet_string = null;
            int still_waiting = 1;
            UdpClient udpClient = new UdpClient(meter_udp_port);
            udpClient.Client.ReceiveTimeout = rcv_to_msecs;
            try
            {
                udp_packet_string = "";
                while (still_waiting > 0)
                {
                    byte[] receiveBytes = udpClient.Receive(ref remote_udp_ep);
                    udp_packet_string = udp_packet_string + Encoding.ASCII.GetString(receiveBytes);
                    Thread.Sleep(between_packet_delay);
                    still_waiting = udpClient.Client.Available;
                }
            }
            catch
            {
                udp_packet_string = "Error";
            }
            udpClient.Close();
            // Unlike receive_line, newlines are kept, so multi-line replies stay split.
            return udp_packet_string;
        }

    }
}
