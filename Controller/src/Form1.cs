/*
 * Part of a form class that switches the UI between connected and disconnected states, sends data
 * over TCP, and cleans up on dispose. onnoline reads the shared Meter.UserClient.blined flag and
 * mirrors it into Module1.bline, the monitor timer and the send counters. sendtonetNoC picks the
 * target connection from gcLineType, which onnoline sets to "CLIENT" when the link comes up.
 */
using System;
using System.Timers;
using System.Collections;
using System.Windows.Forms;
using Meter;

namespace elvalia
{
    public partial class Form1 : Form
    {
        private static ArrayList sdArrayList1 = new ArrayList(); //选中的播放的channel列表
        private static ArrayList sdArrayList2 = new ArrayList(); //选中的显示的channel列表
        private static int READ_BUFFER_SIZE = 512;

        private delegate void RefreshCallback();
        /// <summary>
        /// onnoline 上线 or 下线
        /// </summary>
        private void onnoline()
        {
            if (Meter.UserClient.blined)
            {
                Module1.bline = true;
                #region 读安装信息
                // iisn starts as the current number, but TryParse overwrites it even on failure,
                // so isn is only reassigned on success: "12" sets isn to 12, "abc" leaves it
                // unchanged.
                int iisn = UserClient.isn;
                if (Int32.TryParse(txbNo.Text, out iisn))
                {
                    UserClient.isn = iisn;
                }
                txbNo.Visible = true;
                #endregion
                // Being connected forces TCP client mode before the net buttons are refreshed.
                rbnClient.Checked = true;
                gcModBusType = "TCP";
                gcLineType = "CLIENT";
                setbtnNet();
                btnLine.ImageIndex = 4;
                tipWaveplay.SetToolTip(btnLine, frmdata.menulanguage.getText("TEXT_SetToolTip_btnLine2"));
                lineorplay();
                gcMonitorOn = "true";
                jktimer.Enabled = true;
                Module1.bplay = false;
                frmdata.bplay = false;
                Refresh();
                // Runs only after the UI is updated and playback is off, asking the server
                // connection for all data.
                askAllData(Meter.UserClient.tcpserver);
            }
            else
            {
                Module1.bline = false;
                btnLine.ImageIndex = 5;
                tipWaveplay.SetToolTip(btnLine, frmdata.menulanguage.getText("TEXT_SetToolTip_btnLine1"));
                gcMonitorOn = "false";
                jktimer.Enabled = false;
                noline1();
                // Resets the send progress; giNowsend becomes a quarter of sdArray's length, so 40
                // elements give 10, and a null array gives 0.
                giSent = 0;
                giTimes = 0;
                if (sdArray != null)
                {
                    giNowsend = sdArray.Length / 4;
                }
                else
                {
                    giNowsend = 0;
                }
                txtStaus.Text = frmdata.menulanguage.getText("txtStausText2");
            }
        }

        private delegate void SetEnabledCallback(object osender, bool ben);
        private delegate void SetTextCallback(object osender, string text);
        
        /// <summary>
        /// 发数据方法1
        /// </summary>
        private void sendtonetNoC()
        {
            // Only "CLIENT" and "NET" modes send anything; any other value returns without
            // sending, and gcLineType must not be null.
            if (gcLineType.Equals("CLIENT")) //网络模式
            {
                if (Meter.UserClient.blined) //已连接
                {
                    sendtonet(Meter.UserClient.tcpserver, 0);
                }
            }
            else if (gcLineType.Equals("NET")) //GPRS模式 或者 
            {

                // In "NET" mode, a missing client is reported through connectfail instead of
                // sending.
                if (client != null)
                {
                    sendtonet(client, 0);
                }
                else
                {
                    connectfail();
                }
            }
        }

        private void OnTcpReceived(int icmd, tcpConnection sender, string data, byte[] readBuffer, int datanum)
        {
        }

        /// <summary>
        /// 窗口关闭事件
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The finally block makes base.Dispose run even if df throws; df runs only when
                // disposing is true.
                try
                {
                    df();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
                base.Dispose(disposing);
        }

    }
}
