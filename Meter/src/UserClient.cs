/*
 * Runs a static TCP client that connects to one server, frames each outgoing request with a
 * 16-byte header, and splits incoming bytes into header-plus-payload messages passed to
 * subscribers through static events. runconnect starts StartClient on a new thread, which begins
 * an asynchronous connect and waits up to five seconds; ConnectCallback sets blined and starts the
 * receive loop on the shared sostate buffer. ReceiveCallback reassembles messages from the length
 * in header bytes 14–15 and carries incomplete bytes over in ircvsum. The up_* methods fill
 * sostate and send through OnSend on a BackgroundWorker, and a one-minute timer sends a link test
 * after 60 idle seconds. All state is static, so a process holds one connection.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using System.Net;
using System.Text;

namespace Meter
{
    public class UserClient
    {
        /// <summary>
        /// Handlers get the connection wrapper, the payload decoded as ASCII, a copy of the payload
        /// bytes and that copy's length.
        /// </summary>
        public delegate void LineReceived(tcpConnection sender, string Data, byte[] ReadBuffer, int datanum);
        /// <summary>
        /// Same arguments as LineReceived plus the command code from header bytes 3–4, so one
        /// handler can tell list replies apart.
        /// </summary>
        public delegate void LineTcpReceived(int icmd, tcpConnection sender, string Data, byte[] ReadBuffer, int datanum);
        /// <summary>
        /// Raised both when a connect times out and when it succeeds, so handlers must read blined
        /// to know which happened.
        /// </summary>
        public delegate void Noline();
        //定义数据接收事件

        public static event LineReceived onLineReceived;
        /// <summary>
        /// The null check skips the call when nothing is subscribed, which would otherwise throw a
        /// NullReferenceException.
        /// </summary>
        protected static void raise_onLineReceived(tcpConnection value0, String value1, byte[] value2, int value3)
        {
            if (onLineReceived != null)
                onLineReceived(value0, value1, value2, value3);
        }

        public static event LineTcpReceived onLineTcpReceived;
        protected static void raise_onLineTcpReceived(int value0, tcpConnection value1, String value2, byte[] value3, int value4)
        {
            if (onLineTcpReceived != null)
                onLineTcpReceived(value0, value1, value2, value3, value4);
        }

        public static event Noline onNoline;
        protected static void raise_onNoline()
        {
            if (onNoline != null)
                onNoline();
        }

        // ManualResetEvent instances signal completion.
        public static ManualResetEvent connectDone = new ManualResetEvent(false);
        /// <summary>
        /// Reset and set around each synchronous write in SendByteArray.
        /// </summary>
        public static ManualResetEvent sendDone = new ManualResetEvent(false);
        public static ManualResetEvent receiveDone = new ManualResetEvent(false);

        // The response from the remote device.
        private static String response = String.Empty;
        //网络数据参数
        public static string cServer = "192.168.88.126";
        public static int iport = 5002;
        /// <summary>
        /// These values go into every outgoing header: ilinecode fills bytes 0–2, icustomer bytes
        /// 5–6 and iclientid bytes 7–9, each truncated to that many low-order bytes.
        /// </summary>
        public static int ilinecode = 0x123456;
        public static int icustomer = 0x1234;
        public static int iclientid = 0x112233;
        public static int isn = 10010;

        /// <summary>
        /// True once ConnectCallback completes the connect, false after close or a connect timeout;
        /// the link-test timer does nothing while it is false.
        /// </summary>
        public static bool blined = false;
        /// <summary>
        /// Set by up_disconnect_req so the next idle timer tick closes the connection instead of
        /// sending a link test.
        /// </summary>
        public static bool bup_disconnect_req = false;

        public static Thread listenerThread;
        public static Socket socketclient;
        public static tcpConnection tcpserver;
        /// <summary>
        /// Shared by both directions: the receive loop uses its buffer and workSocket, while every
        /// send request overwrites its icmd, idestid, issum and sendbuffer.
        /// </summary>
        public static StateObject sostate = new StateObject();
        public static int ilinktest = 60;
        /// <summary>
        /// Refreshed on every send; the timer compares it with the current time to decide whether
        /// the link has been idle for 60 seconds.
        /// </summary>
        public static DateTime tlastlink = new DateTime();
        /// <summary>
        /// Count of bytes of an incomplete message kept at the start of sostate.buffer between
        /// reads.
        /// </summary>
        private static int ircvsum = 0;
        private static System.Timers.Timer linktestTimer;
 
        /// <summary>
        /// Called by the user, by the timer after a disconnect request, and from the receive
        /// callback when the server closes or sends command 0x0140.
        /// </summary>
        public static void close()
        {
            if (socketclient != null)
            {
                try
                {
                    // Shutdown can throw when the socket is already disconnected or disposed;
                    // those cases are ignored so Close and the flag resets still run.
                    socketclient.Shutdown(SocketShutdown.Both);
                }
                catch (SocketException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
                socketclient.Close(2000);
            }
            if (listenerThread != null)
            {
                listenerThread.Abort();
            }
            blined = false;
            bup_disconnect_req = false;
            if (linktestTimer != null)
            {
                linktestTimer.Stop();
            }
        }

        /// <summary>
        /// The timer is created once and reused on later calls, so its Elapsed handler is never
        /// attached twice.
        /// </summary>
        public static void runconnect()
        {

            listenerThread = new Thread(new ThreadStart(StartClient));
            listenerThread.Start();
            if (linktestTimer == null)
            {
                linktestTimer = new System.Timers.Timer();
                linktestTimer.Elapsed += new System.Timers.ElapsedEventHandler(linktestTimer_Elapsed); // timer elapse event 
            }
            linktestTimer.Interval = 60000;                          // every 1 minutes
            // Resetting tlastlink delays the first link test; e.g. if the last send was 30 s
            // before a tick, the check fails and the test goes out at the next tick, about 90 s
            // after that send.
            tlastlink = DateTime.Now;
            linktestTimer.AutoReset = true;
            linktestTimer.Start();         // start timer

        }

        private static void StartClient()
        {
            // Connect to a remote device.
            Exception exp = null;

            IPHostEntry ipHostInfo = null;
            IPAddress ipAddress = null;
            IPEndPoint remoteEP = null;
            try
            {
                ipHostInfo = Dns.Resolve(cServer);
                ipAddress = ipHostInfo.AddressList[0];
                // The endpoint is built with IPAddress.Parse, so cServer must be a numeric
                // address; any other text throws and is caught and printed below.
                remoteEP = new IPEndPoint(IPAddress.Parse(cServer), iport);

                // Create a TCP/IP socket.
                socketclient = new Socket(AddressFamily.InterNetwork,
                    SocketType.Stream, ProtocolType.Tcp);
                // Storing the socket in sostate lets Receive and ReceiveCallback reach it through
                // the async state object.
                sostate.workSocket = socketclient;
                // This wrapper is passed as the sender argument to every receive event handler.
                tcpserver = new tcpConnection(socketclient, 2);
                // Cleared before connecting so a signal left from an earlier connection cannot
                // satisfy the wait below.
                connectDone.Reset();
                // Connect to the remote endpoint.
                socketclient.BeginConnect(remoteEP,
                    new AsyncCallback(ConnectCallback), socketclient);
                // If no connect completes within 5000 ms, the connection is marked down and
                // onNoline tells subscribers before the thread aborts itself.
                if (connectDone.WaitOne(5000) == false)
                {
                    blined = false;
                    raise_onNoline();
                    listenerThread.Abort();
                    if (socketclient != null)
                    {
                        socketclient.Shutdown(SocketShutdown.Both);
                        socketclient.Close();
                    }
                }

                // Write the response to the console.
                Console.WriteLine("Response received : {0}", response);

            }
            catch (Exception e)
            {
                exp = e;
                Console.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Runs on an I/O thread; a failed connect makes EndConnect throw, so connectDone stays
        /// unset and StartClient's wait times out.
        /// </summary>
        private static void ConnectCallback(IAsyncResult ar)
        {
            Socket client;
            Exception exp = null;
            try
            {
                // Retrieve the socket from the state object.
                client = (Socket)ar.AsyncState;
                // Complete the connection.
                client.EndConnect(ar);
                blined = true;
                // Receiving starts before connectDone is signalled, so data arriving right after
                // the connect is not missed.
                Receive(sostate);
                Console.WriteLine("Socket connected to {0}",
                    client.RemoteEndPoint.ToString());
                // Signal that the connection has been made.
                connectDone.Set();
                raise_onNoline();
            }
            catch (Exception e)
            {
                exp = e;
                Console.WriteLine(exp.ToString());
            }
        }

        /// <summary>
        /// ircvsum is cleared because a new connection starts with no carried bytes; the first read
        /// fills at most 300 bytes from index 0.
        /// </summary>
        private static void Receive(StateObject state)
        {
            try
            {
                // Begin receiving the data from the remote device.
                ircvsum = 0;
                state.workSocket.BeginReceive(state.buffer, 0, 300, 0, new AsyncCallback(ReceiveCallback), state);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
        }
        /// <summary>
        /// Example: nothing carried, 40 bytes arrive, and bytes 14–15 hold 0x0010 (16). Since 40 ≥
        /// 32, ircvsum becomes 8 and brcvnumber 32, bytes 16–31 go to the handler, the last 8 bytes
        /// move to the front, and the next read starts at offset 8 with room for 292.
        /// </summary>
        private static void ReceiveCallback(IAsyncResult ar)
        {
            try
            {
                //取出数据
                StateObject state = (StateObject)ar.AsyncState;
                Socket client = state.workSocket;
                int brcvnumber = 0, ihead = 0;

                // Read data from the remote device.
                brcvnumber = client.EndReceive(ar);
                // Zero bytes means the server closed its side, so the connection is closed and no
                // new read is started.
                if (brcvnumber == 0)
                {
                    close();
                    return;
                }
                ihead = 16;
                // Carried bytes already sit at the start of the buffer, so the new count is added
                // to them.
                brcvnumber = brcvnumber + ircvsum;  //加上上次未完的报文
                // The && short-circuit reads the length bytes only after at least a full 16-byte
                // header is present.
                while (brcvnumber >= ihead && brcvnumber >= ihead + state.buffer[14] * 256 + state.buffer[15])
                {
                    ircvsum = brcvnumber - ihead - (state.buffer[14] * 256 + state.buffer[15]);
                    brcvnumber = brcvnumber - ircvsum;
                    // Bytes above 127 have no ASCII form, so the string is only reliable for text
                    // payloads; handlers also get the raw bytes.
                    string strMessage = Encoding.ASCII.GetString(state.buffer, ihead, brcvnumber - ihead);
                    byte[] bxxx = state.buffer;
                    // The command is big-endian in bytes 3–4, the same position SendByteArray
                    // writes it.
                    int icmd = bxxx[3] * 256 + bxxx[4];
                    switch (icmd)
                    {
                        //rectu list
                        case 0x0112:
                            onrrce_list(0x0112, state, brcvnumber, ihead, strMessage);
                            break;
                        case 0:    //modbus 
                            onrece_modbus(state, brcvnumber, ihead, strMessage);
                            break;
                        case 0x0111:  //user list
                           onrrce_list(0x0111, state, brcvnumber, ihead, strMessage);
                            break;
                        case 0x0140:        //服务器终止连接
                            close();
                            break;
                        default:
                            break;
                    }
                    // Moving leftover bytes to index 0 is required because the loop reads the
                    // header at fixed offsets from the start.
                    Array.Copy(state.buffer, brcvnumber, state.buffer, 0, ircvsum);
                    brcvnumber = ircvsum;
                }
                // Whatever remains is less than a full message and is kept for the next read.
                ircvsum = brcvnumber;
                // Get the rest of the data.
                client.BeginReceive(state.buffer, ircvsum, 300 - ircvsum, 0,
                    new AsyncCallback(ReceiveCallback), state);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
        }

        private static void Send(Socket client, String data)
        {
            // Convert the string data to byte data using ASCII encoding.
            byte[] byteData = Encoding.ASCII.GetBytes(data);

            // Begin sending the data to the remote device.
            client.BeginSend(byteData, 0, byteData.Length, 0,
                new AsyncCallback(SendCallback), client);
            // tlastlink is updated when the send starts, not when it completes.
            tlastlink = DateTime.Now;
        }

        private static void SendCallback(IAsyncResult ar)
        {
            Exception exp = null;
            try
            {
                // Retrieve the socket from the state object.
                Socket client = (Socket)ar.AsyncState;

                // Complete sending the data to the remote device.
                int bytesSent = client.EndSend(ar);
                Console.WriteLine("Sent {0} bytes to server.", bytesSent);
                // Signal that all bytes have been sent.
                sendDone.Set();
                tlastlink = DateTime.Now;
            }
            catch (Exception e) 
            {
                exp= e;
                Console.WriteLine(e.ToString());
            }
        }


        /// <summary>
        /// The payload is copied into state.sendbuffer and issum is set from the array length,
        /// overriding any issum the caller set; the write runs on a BackgroundWorker so the caller
        /// does not block.
        /// </summary>
        public static void OnSend(StateObject state, byte[] bdata)
        {
            System.ComponentModel.BackgroundWorker bgWorker = new System.ComponentModel.BackgroundWorker();
            bgWorker.WorkerSupportsCancellation = true;
            bgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(send_DoWork1);

            int ilen = bdata.Length;
            if (ilen > 0)
            {
                Array.Copy(bdata, 0, state.sendbuffer, 0, ilen);
                state.issum = bdata.Length;
            }
            else
            {
                state.issum = 0;
            }
            state.bsendok = false;
            bgWorker.RunWorkerAsync(state);
        }

        private static void send_DoWork1(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            SendByteArray((StateObject)e.Argument);
        }

        /// <summary>
        /// 发送: 16字节报头 (线路码3, 命令2, 客户2, 客户端号3, 目的号4, 长度2) + 数据
        /// </summary>
        private static void SendByteArray(StateObject state)
        {
            // All fields are big-endian and the casts keep only the low bytes, e.g. ilinecode
            // 0x123456 gives 0x12, 0x34, 0x56; payload lengths above 65535 keep only their low 16
            // bits in bytes 14–15.
            byte[] bhead = { (byte)(ilinecode >> 16), (byte)(ilinecode >> 8), (byte)ilinecode, (byte)(state.icmd >> 8), (byte)state.icmd,
                (byte)(icustomer >> 8), (byte)icustomer, (byte)(iclientid >> 16), (byte)(iclientid >> 8), (byte)iclientid,
                (byte)(state.idestid >> 24), (byte)(state.idestid >> 16), (byte)(state.idestid >> 8), (byte)state.idestid,
                (byte)(state.issum >> 8), (byte)state.issum };
            byte[] bsend = new byte[16 + state.issum];
            Array.Copy(bhead, bsend, 16);
            Array.Copy(state.sendbuffer, 0, bsend, 16, state.issum);
            try
            {
                sendDone.Reset();
                // Synchronous Send blocks the worker thread; bsendok and tlastlink change only
                // when it returns without throwing.
                socketclient.Send(bsend);
                state.bsendok = true;
                sendDone.Set();
                tlastlink = DateTime.Now;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Acts only while connected and only after more than 60 seconds with no send.
        /// </summary>
        private static void linktestTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (blined == true)
            {
                
                DateTime ttt = DateTime.Now;
                if (tlastlink.AddSeconds(60) < ttt)
                {
                    if (bup_disconnect_req == true)
                    {
                        close();
                    }
                    else
                    {
                        up_linktest();
                    }

                }
            }

        }
        /// <summary>
        /// The payload is copied out of the shared buffer because the loop compacts it and the next
        /// read overwrites it; handlers run on the receive thread, so a slow handler delays the
        /// next read.
        /// </summary>
        private static void onrece_modbus(StateObject state, int bytesRead, int ihead, string strMessage)
        {
            byte[] bmsg = new byte[(bytesRead - ihead)];
            Array.Copy(state.buffer, ihead, bmsg, 0, bmsg.Length);
            if (onLineReceived != null)
            {
                
                int iotherlen =bmsg.Length;
                tcpConnection sender1 = tcpserver;
                onLineReceived(sender1, strMessage, bmsg, iotherlen);
            }
        }
        private static void onrece_disconnect()
        {
            close();
            
        }
        /// <summary>
        /// 发送链路测试
        /// </summary>
        private static void up_linktest()
        {
            // Command 1 with no payload and destination 0; the empty array is what makes issum
            // zero, since OnSend sets it again from the array length.
            sostate.icmd = 1;
            sostate.issum = 0;
            sostate.idestid = 0;
            byte[] bt = new byte[sostate.issum];
            OnSend(sostate, bt);
        }
        /// <summary>
        /// Same empty-payload request form as the link test, with command 17.
        /// </summary>
        public static void up_userlist_req()
        {
            sostate.icmd = 17;
            sostate.issum = 0;
            sostate.idestid = 0;
            byte[] bt = new byte[sostate.issum];
            OnSend(sostate, bt);
        }
        /// <summary>
        /// Same empty-payload request form, with command 18.
        /// </summary>
        public static void up_rtulist_req()
        {
            sostate.icmd = 18;
            sostate.issum = 0;
            sostate.idestid = 0;
            byte[] bt = new byte[sostate.issum];
            OnSend(sostate, bt);
        }
        /// <summary>
        /// The send refreshes tlastlink, so the close triggered by the flag waits until a timer
        /// tick finds 60 idle seconds after this request.
        /// </summary>
        public static void up_disconnect_req()
        {
            sostate.icmd = 64;
            sostate.issum = 0;
            sostate.idestid = 0;
            byte[] bt = new byte[sostate.issum];
            OnSend(sostate, bt);
            bup_disconnect_req = true;
        }
        /// <summary>
        /// Works like onrece_modbus but raises onLineTcpReceived and passes the command code so
        /// list replies can be told apart.
        /// </summary>
        private static void onrrce_list(int icmd, StateObject state, int bytesRead, int ihead, string strMessage)
        {
            byte[] bmsg = new byte[(bytesRead - ihead)];
            Array.Copy(state.buffer, ihead, bmsg, 0, bmsg.Length);
            if (onLineTcpReceived != null)
            {
                int iotherlen = bmsg.Length;
                tcpConnection sender1 = tcpserver;
                onLineTcpReceived(icmd, sender1, strMessage, bmsg, iotherlen);
            }
        }
        private static void usrlist(int icmd, StateObject state, int bytesRead, int ihead, string strMessage)
        {
        }
    }
}
