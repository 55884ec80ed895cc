/*
 * Wraps one connection in one of three modes that the chosen constructor fixes in iSocketType: 0
 * reads a TcpClient's stream with chained asynchronous reads, 1 reads a raw Socket on a dedicated
 * thread, and 2 only holds a socket without reading or sending. Each chunk read lands in the
 * shared readBuffer and is passed to onLineReceived subscribers, along with a text copy and the
 * byte count. The send methods switch on the same mode. The many short properties hold protocol
 * state for callers; Sendingdata also fills some of it from each request. StateObject carries the
 * buffers and header fields used by UserClient's socket traffic.
 */
using System;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Collections;
using System.IO.Ports;
using System.IO;

using System.Windows.Forms;

namespace Meter
{
    /// <summary>
    /// 提供TCP链接管理方法和数据接收通知机制
    /// </summary>
    public class tcpConnection
    {
        //定义接收数据委托
        public delegate void LineReceived(tcpConnection sender, string Data, byte[] ReadBuffer, int datanum);

        //定义数据接收事件
        public event LineReceived onLineReceived;

        //定义类私有变量
        public Thread oThread;//接收数据异步线程
        /// <summary>
        /// Each read takes at most 512 bytes, so a longer message reaches subscribers as several
        /// events.
        /// </summary>
        private static int READ_BUFFER_SIZE = 512; //接收数据缓存定义
        /// <summary>
        /// Reused by every read of this instance and handed to handlers as is. The next read
        /// refills it after the handler returns, so a handler that keeps data past its return must
        /// copy it.
        /// </summary>
        private byte[] readBuffer;			 //接收数据缓存
        private string strName;				//名称
        private short iRtuadr;				//终端地址
        private short iFc;					//命令
        private short iRadr;				//发送数据偏移值
        private short iRnum;				//指定读取数据偏移值，或者是通道号
        private short iReadnum;			//接收到的数据内容长度
        private short iSentnum;			//发送的数据内容长度
        private string strModle;			//目标型号    
        private short iWhy;				//1 发送  2 总召唤
        private bool bRjk;				//是否允许接收遥信
        private bool bRset;				//是否允许接收遥控
        private bool bRadj;				//是否允许接收遥调
        private bool bWset;				//是否允许下发遥控
        private bool bWadj;				//是否允许下发遥调
        private bool bLined;				//是否联机
        private short iRnnumbers;			//重联次数
        private string cBtnName;			//tcp控制panel的名称
        private byte[,] sdArray;			//将待发送的项目放在数组中
        private short iSendAll;             //总项目数
        private short iSendNow;             //当前发送数
        private string cIPAddress;          //客户端IP地址
        private int iPort;                  //客户端端口
        /// <summary>
        /// Set only by the constructors. SendData, SendByteData and Sendingdata switch on it, and
        /// value 2 reaches their empty branch, so nothing is sent.
        /// </summary>
        private int iSocketType;            //0 服务器    1 客户端    2 串口

        //定义数据地址
        public int giadrJks, giadrJkLen;
        public int giadrJks1, giadrJkLen1;
        public int giadrJks2, giadrJkLen2;
        public int giadrSets, giadrSetLen;
        public int giadrSets1, giadrSetLen1;
        public int giadrSets2, giadrSetLen2;
        public int giadrAdjs, giadrAdjLen;
        public int giadrAdjs1, giadrAdjLen1;
        public int giadrAdjs2, giadrAdjLen2;
        public TcpClient client;        //服务器socket
        public Socket socketclient;     //客户端socket
        public ArrayList alSendData;
        public string gcReadType;
        public int gierrors;
        /// <summary>
        /// Every constructor sets this to false. It changes only through the bServer property.
        /// </summary>
        private bool bserver;                //是否为服务器方式

        /// <summary>
        /// 建立TCP客户端
        /// </summary>
        /// <param name="socketclient"></param>
        /// <param name="itype"></param>
        public tcpConnection(Socket socketclient1, int itype)
        {
            // Mode 2: no reader is started and every send method does nothing, so the socket is
            // only carried as a reference. The itype argument is not read.
            socketclient = socketclient1;
            iSocketType = 2; //UART
            bserver = false;
            cIPAddress = "";

            readBuffer = new byte[READ_BUFFER_SIZE];

        }
        /// <summary>
        /// 建立TCP客户端
        /// </summary>
        /// <param name="socketclient"></param>
        public tcpConnection(Socket socketclient)
        {
            this.socketclient = socketclient;
            iSocketType = 1;
            bserver = false;
            cIPAddress = "";

            readBuffer = new byte[READ_BUFFER_SIZE];

            // The reader thread starts before the constructor returns, so a chunk that arrives
            // before anyone subscribes to onLineReceived is dropped by raise_onLineReceived's null
            // check.
            Thread thtcp = new Thread(new ThreadStart(asyread));//创建线程
            oThread = thtcp;//线程名
            oThread.Start();//线程开始

        }

        /// <summary>
        /// 建立服务器
        /// </summary>
        /// <param name="client"></param>
        public tcpConnection(TcpClient client)
        {
            iSocketType = 0;
            bserver = false;
            cIPAddress = "";

            this.client = client;

            readBuffer = new byte[READ_BUFFER_SIZE];
            // Starts the first read now. StreamReceiver starts each following one, so a single
            // read is outstanding at a time and each chunk reaches subscribers in order.
            this.client.GetStream().BeginRead(readBuffer, 0, READ_BUFFER_SIZE, new
                AsyncCallback(StreamReceiver), null);//客户端写入数据，异步读取
        }
        /// <summary>
        /// 读取通信报文数据
        /// </summary>
        private void asyread()
        {
            // Blocks in Receive until data arrives. The loop ends on a 0-byte result, meaning the
            // peer closed, or on any exception, and subscribers get no event in either case.
            int brcvnumber;
            while (true)
            {
                try
                {
                    brcvnumber = socketclient.Receive(readBuffer);
                    if (brcvnumber > 0)
                    {
                        // The text leaves out the last received byte. For example, 10 bytes give a
                        // string of bytes 0 to 8, while the handler still gets the full buffer and
                        // datanum 10.
                        string strMessage = Encoding.ASCII.GetString(readBuffer, 0, brcvnumber - 1);

                        raise_onLineReceived(this, strMessage, readBuffer, brcvnumber);
                    }
                    else
                    {
                        break;
                    }
                }
                catch (System.Exception er1)
                {
                    break;
                }
            }
        }

        #region 属性
        public string Name
        {
            get { return strName; }
            set { strName = value; }
        }
        public string BtnName
        {
            get { return cBtnName; }
            set { cBtnName = value; }
        }
        public short Fc
        {
            get { return iFc; }
            set { iFc = value; }
        }
        public short Radr
        {
            get { return iRadr; }
            set { iRadr = value; }
        }
        public short Rnum
        {
            get { return iRnum; }
            set { iRnum = value; }
        }
        public short Readnum
        {
            get { return iReadnum; }
            set { iReadnum = value; }
        }
        public short Rtuadr
        {
            get { return iRtuadr; }
            set { iRtuadr = value; }
        }

        public short Sentnum
        {
            get { return iSentnum; }
            set { iSentnum = value; }
        }

        public short Why
        {
            get { return iWhy; }
            set { iWhy = value; }
        }
        public string Modle
        {
            get { return strModle; }
            set { strModle = value; }
        }
        public bool Rjk
        {
            get { return bRjk; }
            set { bRjk = value; }
        }
        public bool Rset
        {
            get { return bRset; }
            set { bRset = value; }
        }
        public bool Radj
        {
            get { return bRadj; }
            set { bRadj = value; }
        }
        public bool Wset
        {
            get { return bWset; }
            set { bWset = value; }
        }
        public bool Wadj
        {
            get { return bWadj; }
            set { bWadj = value; }
        }

        /// <summary>
        /// DataLength and intSendAll both read and write iSendAll, and CurrentSend and intSendNow
        /// both use iSendNow, so either name changes the same value.
        /// </summary>
        public short DataLength
        {
            get { return iSendAll; }
            set { iSendAll = value; }
        }
        public short CurrentSend
        {
            get { return iSendNow; }
            set { iSendNow = value; }
        }
        public byte[,] arySDArray
        {
            get { return sdArray; }
            set { sdArray = value; }
        }

        public bool bOnLined
        {
            get { return bLined; }
            set { bLined = value; }
        }

        public short iRconnectSum
        {
            get { return iRnnumbers; }
            set { iRnnumbers = value; }
        }

        /// <summary>
        /// Runs on the reader thread or the I/O callback thread that received the data. Handlers
        /// that update Windows Forms controls must marshal to the UI thread themselves.
        /// </summary>
        protected void raise_onLineReceived(tcpConnection value0, String value1, byte[] value2, int value3)
        {
            if (this.onLineReceived != null)
                this.onLineReceived(value0, value1, value2, value3);
        }
        /// <summary>
        /// 当前传送数据项目
        /// </summary>
        public short intSendNow
        {
            get { return iSendNow; }
            set { iSendNow = value; }
        }

        /// <summary>
        /// 传送数据总项数
        /// </summary>
        public short intSendAll
        {
            get { return iSendAll; }
            set { iSendAll = value; }
        }

        /// <summary>
        /// IP地址
        /// </summary>
        public string IPAddress
        {
            get { return cIPAddress; }
            set { cIPAddress = value; }
        }

        /// <summary>
        /// 端口
        /// </summary>
        public int Port
        {
            get { return iPort; }
            set { iPort = value; }
        }

        /// <summary>
        /// 是否为服务器方式
        /// </summary>
        public bool bServer
        {
            get { return bserver; }
            set { bserver = value; }
        }
        #endregion
        //统一发送数据
        public void SendData(string Data)
        {
            byte[] buffer;
            // Mode 0 writes the text in the system default encoding with CRLF appended, mode 1
            // sends it as UTF-8 with no terminator, and mode 2 sends nothing.
            switch (iSocketType)
            {
                case 0:
                    // Locks the same stream object that StreamReceiver, pointisalive and
                    // userisconnect lock, so writes from different threads don't interleave within
                    // one message.
                    lock (client.GetStream()) //检查锁定
                    {
                        // The writer is flushed but not disposed, because disposing a StreamWriter
                        // also closes the stream it wraps, and that would drop the connection.
                        StreamWriter writer1 = new StreamWriter(client.GetStream(), Encoding.Default);
                        writer1.Write(Data + "\r\n");
                        writer1.Flush();
                    }
                    break;
                case 1:
                    buffer = System.Text.Encoding.UTF8.GetBytes(Data);
                    // Send the data.
                    socketclient.Send(buffer, 0, buffer.Length, 0);

                    break;
                case 2:

                    break;

            }

        }

        public void SendByteData(byte[] WritedBuffer, int datalen)
        {
            // Sends the first datalen bytes unchanged. Exceptions from either mode reach the
            // caller, and mode 2 sends nothing.
            switch (iSocketType)
            {
                //发送遥控、遥调命令
                case 0:
                    NetworkStream nStream1 = client.GetStream();
                    lock (nStream1) //检查锁定
                    {
                        nStream1.Write(WritedBuffer, 0, datalen);
                        nStream1.Flush();
                    }
                    break;
                case 1:
                    socketclient.Send(WritedBuffer, 0, datalen, SocketFlags.None);
                    break;
                case 2:

                    break;
            }
        }
        /// <summary>
        /// 写数据
        /// </summary>
        /// <param name="tosend"></param>
        public bool Sendingdata(sendingdata senddata)
        {
            // Copies the request's address and function fields into this connection and clears
            // iReadnum before sending. Readers of Fc, Radr, Rnum and Why then see the last request
            // sent.
            int ssum;   //数组个数
            byte[] ldata;
            NetworkStream nStream;
            ldata = senddata.Data;
            ssum = senddata.Count;
            iRtuadr = (short)senddata.Rtuadr;
            iFc = (short)senddata.Fc;
            iRadr = (short)senddata.Radr;
            iRnum = (short)senddata.Rnum;
            iWhy = (short)senddata.Why;
            iReadnum = 0;
            // Only a mode 1 send failure returns false. A mode 0 write exception reaches the
            // caller, and mode 2 returns true without sending anything.
            switch (iSocketType)
            {
                //发送遥控、遥调命令
                case 0:
                    nStream = client.GetStream();
                    lock (nStream) //检查锁定
                    {
                        nStream.Write(ldata, 0, ssum);
                        nStream.Flush();
                    }
                    break;
                case 1:

                    try
                    {
                        socketclient.Send(ldata, 0, ssum, SocketFlags.None);
                    }
                    catch (System.Exception er1)
                    {
                        return false;
                    }
                    break;
                case 2:

                    break;
            }

            return true;
        }
        /// <summary>
        /// 异步发送
        /// </summary>
        /// <param name="ar"></param>
        public void SendCallback(IAsyncResult ar)
        {
            // Completes a BeginSend on socketclient. A failure is shown in a message box only when
            // a fixed marker file exists on disk, and is otherwise ignored.
            try
            {
                int bytesSend = socketclient.EndSend(ar);
            }
            catch (System.Exception er)
            {
                if (File.Exists(@"C:\torvato"))
                {
                    string strerr = er.Message + "\r\n  " + er.InnerException + "\r\n  ";
                    strerr += er.TargetSite.ToString() + "\r\n  ";
                    strerr += er.StackTrace + "\r\n    __Time:" + (Convert.ToString(DateTime.Now));
                    string caption = er.Source;
                    strerr = strName + "\r\n" + strerr;
                    System.Windows.Forms.MessageBox.Show(strerr, caption, MessageBoxButtons.OK);
                }
            }
        }
        /// <summary>
        /// 异步读取
        /// </summary>
        /// <param name="ar"></param>
        public void StreamReceiver(IAsyncResult ar)
        {
            // Handles each completed mode 0 read, raises the event, and then starts the next read
            // into the same buffer.
            string strMessage = null;
            int bytesRead;
            Exception exp = null;
            try
            {
                lock (client.GetStream())
                {
                    // EndRead runs under the stream lock shared with the writers.
                    bytesRead = client.GetStream().EndRead(ar);
                }
                if (bytesRead > 0)
                {
                    strMessage = Encoding.Default.GetString(readBuffer, 0, bytesRead - 1);
                }
                else
                {
                    // A 0-byte read means the peer closed the stream. Subscribers still get an
                    // event, with an empty string and count 0, so they can tell the connection
                    // ended.
                    strMessage = Encoding.Default.GetString(readBuffer, 0, 0);
                }
            // raise data received event
            raise_onLineReceived(this, strMessage, readBuffer, bytesRead);
                // After a close no new read is started, so this connection receives nothing more.
                if (bytesRead == 0)
                {
                    return;
                }

                // start reading again
                Monitor.Enter(client.GetStream());
                AsyncCallback asyncCB = new AsyncCallback(StreamReceiver);
                client.GetStream().BeginRead(readBuffer, 0, READ_BUFFER_SIZE, asyncCB, null);
                Monitor.Exit(client.GetStream());
            }
            catch (Exception ex)
            {
                exp = ex;
                // On any failure one more read is attempted. If that also throws, reading stops
                // without any event to subscribers.
                try
                {
                    AsyncCallback asyncCB = new AsyncCallback(StreamReceiver);
                    client.GetStream().BeginRead(readBuffer, 0, READ_BUFFER_SIZE, asyncCB, null);
                }
                catch (Exception)
                {
                }
                if (File.Exists(@"C:\torvato"))
                {
                    string strerr = exp.Message + "\r\n  " + exp.InnerException + "\r\n  ";
                    strerr += exp.TargetSite.ToString() + "\r\n  ";
                    strerr += exp.StackTrace + "\r\n    __Time:" + (Convert.ToString(DateTime.Now));
                    string caption = exp.Source;
                    strerr = strName + "\r\n" + strerr;
                    System.Windows.Forms.MessageBox.Show(strerr, caption,
                        MessageBoxButtons.OK);
                }
            }
        }
        /// <summary>
        /// 异步读取
        /// </summary>
        /// <param name="ar"></param>
        public void StreamReceiver1(IAsyncResult ar)
        {
            // Socket version of StreamReceiver: it decodes as ASCII, passes the socket as the
            // async state, and, unlike StreamReceiver, raises no event on a 0-byte read.
            string strMessage = null;
            int bytesRead;
            Exception exp = null;
            strMessage = String.Empty;

            try
            {
                bytesRead = socketclient.EndReceive(ar);
                if (bytesRead > 0)
                {
                    strMessage = Encoding.ASCII.GetString(readBuffer, 0, bytesRead - 1);
                    raise_onLineReceived(this, strMessage, readBuffer, bytesRead);
                }
                else
                {
                    strMessage = Encoding.Default.GetString(readBuffer, 0, 0);
                    return;
                }

                // start reading again

                AsyncCallback asyncCB = new AsyncCallback(StreamReceiver1);
                // Re-arms the receive only after the handler has returned, so readBuffer holds one
                // chunk at a time.
                socketclient.BeginReceive(readBuffer, 0, READ_BUFFER_SIZE, 0, asyncCB, socketclient);
            }
            catch (Exception ex)
            {
                exp = ex;
                try
                {
                    AsyncCallback asyncCB = new AsyncCallback(StreamReceiver1);
                    socketclient.BeginReceive(readBuffer, 0, READ_BUFFER_SIZE, 0, asyncCB, socketclient);
                }
                catch (Exception)
                {
                }
                if (File.Exists(@"C:\torvato"))
                {
                    string strerr = exp.Message + "\r\n  " + exp.InnerException + "\r\n  ";
                    strerr += exp.TargetSite.ToString() + "\r\n  ";
                    strerr += exp.StackTrace + "\r\n    __Time:" + (Convert.ToString(DateTime.Now));
                    string caption = exp.Source;
                    strerr = strName + "\r\n" + strerr;
                    System.Windows.Forms.MessageBox.Show(strerr, caption,
                        MessageBoxButtons.OK);
                }
            }
        }

        /// <summary>
        /// //判断客户端连接状态
        /// </summary>
        /// <returns></returns>
        public bool pointisalive()
        {
            // Writes a single zero byte and returns false only if the write throws. True only
            // means the byte was accepted locally, and the peer receives the zero byte as ordinary
            // data.
            byte[] bt1;
            bool bok1 = true;
            try
            {
                lock (client.GetStream())
                {
                    bt1 = new byte[1];
                    bt1[0] = 0;
                    client.GetStream().Write(bt1, 0, 1);
                }

            }
            catch (System.Exception e)
            {

                 bok1 = false;
            }
            return bok1;
        }

        /// <summary>
        /// //判断客户端连接状态
        /// </summary>
        /// <returns></returns>
        public bool userisconnect()
        {
            // Sends the text line with CRLF in the default encoding, as SendData does in mode 0.
            // The result has the same meaning as in pointisalive: false only when the write
            // throws.
            string strdata = "TEST|ONLINE";
            bool bok1 = true;
            try
            {
                lock (client.GetStream()) //检查锁定
                {
                    StreamWriter writer1 = new StreamWriter(client.GetStream(), Encoding.Default);
                    writer1.Write(strdata + "\r\n");
                    writer1.Flush();
                }
            }
            catch (System.Exception e)
            {
                bok1 = false;
            }
            return bok1;
        }
    }	//结束类
    /// <summary>
      /// State object for reading client data asynchronously
      /// </summary>
    public class StateObject
    {
        // Client socket.
        public Socket workSocket = null;
        // Size of receive buffer.
        public static int BufferSize = 300;
        // Receive buffer.
        public byte[] buffer = new byte[BufferSize];
        // Received data string.
        public StringBuilder sb = new StringBuilder();
        /// <summary>
        /// Has the same fixed size as the receive buffer, so an outgoing payload longer than
        /// BufferSize makes UserClient.OnSend's Array.Copy throw.
        /// </summary>
        public byte[] sendbuffer = new byte[BufferSize];
        /// <summary>
        /// Payload length. SendByteArray writes it into the last two header bytes and uses it to
        /// size the frame.
        /// </summary>
        public int issum = 0;
        /// <summary>
        /// icmd and idestid are copied into the header by SendByteArray. icmd takes 2 bytes and
        /// idestid takes 4.
        /// </summary>
        public int icmd = 0;
        public int idestid = 0;
        /// <summary>
        /// Cleared before each send and set only after the socket Send completes without an
        /// exception.
        /// </summary>
        public bool bsendok = false;

    }
}//结束空间
