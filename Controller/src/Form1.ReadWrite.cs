using System;
using System.Windows.Forms;

using System.Threading;
using System.Net.Sockets;

using System.IO;
using System.Net;
using Meter;


namespace elvalia
{
	/// <summary>
	///   Form1 的摘要说明。
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form
	{
#region Methods

        /// <summary>
        /// Splits a register range into read requests of at most frmdata.gisendsum registers and
        /// queues them on alSendData. For example, start 100, length 250 and gisendsum 100 queue
        /// (100,100), (200,100) and (300,50).
        /// </summary>
        private void setreadal(int liid, int iadrs, int ilen, int iwhy)
        {
            // A one-register range at address 0 is skipped, so nothing is queued.
            if ((iadrs == 0) && (ilen == 1)) return;

            // The station address is capped at 247, the highest unicast Modbus address.
            int irnd = Math.Min(247, liid);

            int il;

            // Without this check, the do-while below would still queue one request for a zero or
            // negative length.
            if (ilen <= 0) return;

            Meter.sendingdata sdd;

            int isendsum;
            int it;
            do
            {
                it = iadrs;
                // gisendsum must be positive, because the loop only ends once ilen reaches 0.
                isendsum = frmdata.gisendsum;

                if (ilen > isendsum)
                {
                    il = isendsum;
                    ilen = ilen - isendsum;
                    iadrs = isendsum + iadrs;
                }
                else
                {
                    il = ilen;
                    ilen = 0;
                }
                if (gcModBusType.Equals("TCP"))
                {
                    // The transaction id wraps from 65535 to 0 to stay within 16 bits. The table
                    // maps each id to the chunk's start address, and a reused id overwrites its
                    // old entry.
                    iTcp_tran_id++;
                    if (iTcp_tran_id > 65535) iTcp_tran_id = 0;
                    htTcp_tran_id[Convert.ToString(iTcp_tran_id)] = Convert.ToString(it);
                    sdd = new sendingdata(irnd, it, il, iTcp_tran_id);
                }
                else
                {
                    sdd = new sendingdata(irnd, it, il);
                }

                sdd.Why = iwhy;

                alSendData.Add(sdd);

            } while ((ilen > 0));
        }

        /// <summary>
        /// Queues one read of up to 10 registers from the settings ranges on each call. The
        /// ijksetadr cursor is kept between calls and walks range 0, then 1, then 2, then back to
        /// the start. For example, with base 500 and length 25, successive calls read 500-509,
        /// 510-519 and 520-524.
        /// </summary>
        private void setreadsetal(int liid, int iwhy)
        {
            int irnd = Math.Min(247, liid);

            // A cursor of 0 means the walk has not started yet.
            if (ijksetadr == 0)
                ijksetadr = frmdata.giadrSets;

            if (ijksetadr >= frmdata.giadrSets)
            {
                if (ijksetadr < frmdata.giadrSets + frmdata.giadrSetLen)
                {

                    ijksetadr = setjksetadr1(irnd, ijksetadr, 10, frmdata.giadrSets, frmdata.giadrSetLen, iwhy);

                    if (ijksetadr >= frmdata.giadrSets + frmdata.giadrSetLen)
                    {
                        // A range whose base is 0 is treated as unused and skipped.
                        if (frmdata.giadrSets1 != 0)
                        {
                            ijksetadr = frmdata.giadrSets1;
                            return;
                        }
                        if (frmdata.giadrSets2 != 0)
                        {
                            ijksetadr = frmdata.giadrSets2;
                            return;
                        }
                        ijksetadr = frmdata.giadrSets;
                    }
                    return;
                }
            }
            if (ijksetadr >= frmdata.giadrSets1)
            {
                if (ijksetadr < frmdata.giadrSets1 + frmdata.giadrSetLen1)
                {
                    int iadrs1 = setjksetadr1(irnd, ijksetadr, 10, frmdata.giadrSets1, frmdata.giadrSetLen1, iwhy);
                    ijksetadr = iadrs1;
                    if (iadrs1 >= frmdata.giadrSets1 + frmdata.giadrSetLen1)
                    {
                        if (frmdata.giadrSets2 != 0)
                        {
                            ijksetadr = frmdata.giadrSets2;
                            return;
                        }
                        ijksetadr = frmdata.giadrSets;
                    }
                    return;
                }
            }
            if (ijksetadr >= frmdata.giadrSets2)
            {
                if (ijksetadr < frmdata.giadrSets2 + frmdata.giadrSetLen2)
                {
                    int iadrs1 = setjksetadr1(irnd, ijksetadr, 10, frmdata.giadrSets2, frmdata.giadrSetLen2, iwhy);
                    ijksetadr = iadrs1;
                    if (iadrs1 >= frmdata.giadrSets2 + frmdata.giadrSetLen2)
                    {
                        ijksetadr = frmdata.giadrSets;
                    }
                    return;
                }
            }
            // If the cursor lies outside every range, it is reset to the first range and nothing
            // is queued on this call.
            ijksetadr = frmdata.giadrSets;
        }

        /// <summary>
        /// Queues one read of ilen registers at iadr, clipped to the range end iadrs + iadrlen, and
        /// returns the next address. For example, iadr 520, ilen 10 and range 500+25 read 5
        /// registers and return 525.
        /// </summary>
        private int setjksetadr1(int irtuadr, int iadr, int ilen, int iadrs, int iadrlen, int iwhy)
        {
            int icount;
            int iadr1;

            if ((ilen + iadr) <= (iadrlen + iadrs))
            {
                icount = ilen;
                iadr1 = ilen + iadr;
            }
            else
            {
                icount = iadrs - iadr + iadrlen;
                iadr1 = iadrlen + iadrs;

            }

            sendingdata sdd;

            if (gcModBusType.Equals("TCP"))
            {
                iTcp_tran_id++;
                if (iTcp_tran_id > 65535) iTcp_tran_id = 0;
                htTcp_tran_id[Convert.ToString(iTcp_tran_id)] = Convert.ToString(iadr);
                sdd = new sendingdata(irtuadr, iadr, icount, iTcp_tran_id);
            }
            else
            {
                sdd = new sendingdata(irtuadr, iadr, icount);
            }

            sdd.Why = iwhy;

            alSendData.Add(sdd);

            return iadr1;

        }


        /// <summary>
        /// Splits a byte payload into write requests of at most giwritesum registers, at 2 bytes
        /// per register. It only runs when ilen is positive and the payload holds at least ilen
        /// registers.
        /// </summary>
        private void setwriteal(int liid, int iadrs, int ilen, int iwhy, byte[] sdata)
        {
            int iwritesum;


            int irnd = Math.Min(247, liid);

            byte[] swdata = null;


            int ifrom = 0;

            int isum = sdata.Length;

            if (ilen <= (isum >> 1) && ilen > 0)
            {
                int it, ib;
                int il;


                do
                {
                    int iad = iadrs;

                    iwritesum = frmdata.giwritesum;

                    if (ilen > iwritesum)
                    {
                        il = iwritesum;


                        // The register count is doubled into a byte count, which is capped by the
                        // bytes still unsent.
                        iwritesum = iwritesum << 1;

                        if (isum < iwritesum)
                        {
                            iwritesum = isum;
                        }

                        swdata = new byte[iwritesum];

                        ib = 0;
                        if (0 < iwritesum)
                        {
                            do
                            {
                                swdata[ib] = (sdata[ib + ifrom]);

                                ib = ib + 1;
                            } while (ib < iwritesum);

                        }

                        // The register count is restored after being doubled, so the address
                        // advances in registers.
                        iwritesum = frmdata.giwritesum;

                        ilen = ilen - iwritesum;
                        iadrs = iwritesum + iadrs;

                        // The offset and remaining bytes move on by the bytes actually copied.
                        ifrom = swdata.Length + ifrom;
                        isum = isum - swdata.Length;

                    }
                    else
                    {
                        il = ilen;
                        ilen = 0;

                        // The last chunk takes the rest of the payload, capped at 2 * giwritesum
                        // bytes.
                        it = iwritesum << 1;

                        if (isum < it)
                        {
                            it = isum;
                        }

                        swdata = new byte[it];

                        ib = 0;
                        if (0 < it)
                        {
                            do
                            {
                                swdata[ib] = (sdata[ib + ifrom]);

                                ib = ib + 1;
                            } while (ib < it);

                        }
                    }

                    sendingdata sdd;

                    if (gcModBusType.Equals("TCP"))
                    {
                        iTcp_tran_id++;
                        if (iTcp_tran_id > 65535) iTcp_tran_id = 0;
                        htTcp_tran_id[Convert.ToString(iTcp_tran_id)] = Convert.ToString(iad);
                        sdd = new sendingdata(irnd, iad, il, iTcp_tran_id, swdata);
                    }
                    else
                    {
                        sdd = new sendingdata(irnd, iad, il, swdata);
                    }

                    sdd.Why = iwhy;

                    alSendData.Add(sdd);


                } while ((ilen > 0));

            }


        }

        /// <summary>
        /// Queues reads of the three monitor ranges with Why 201. If cID does not parse, liid stays
        /// 0.
        /// </summary>
        private void getjkadr()
        {
            int liid = 0;

            Int32.TryParse(cID, out liid);

            setreadal(liid,
                       frmdata.giadrJks,
                       frmdata.giadrJkLen,
                       201);

            setreadal(liid,
                       frmdata.giadrJks1,
                       frmdata.giadrJkLen1,
                       201);

            setreadal(liid,
                       frmdata.giadrJks2,
                       frmdata.giadrJkLen2,
                       201);
        }

        /// <summary>
        /// ism selects how setreadal1 builds the requests. The settings read is only added when ism
        /// is 0.
        /// </summary>
        private void getjkadr1(int ism, int iwhy)
        {
            int liid = 0;

            Int32.TryParse(cID, out liid);

            setreadal1(liid,
                    frmdata.giadrJks,
                    frmdata.giadrJkLen,
                    ism,
                    iwhy);

            setreadal1(liid,
                       frmdata.giadrJks1,
                       frmdata.giadrJkLen1, ism, iwhy);

            setreadal1(liid,
                       frmdata.giadrJks2,
                       frmdata.giadrJkLen2, ism, iwhy);

            if (ism == 0)
            {
                setreadsetjk(liid);
            }
        }

        /// <summary>
        /// Besides the three monitor ranges, this adds one settings chunk per call, so the settings
        /// are read a little at a time over repeated calls.
        /// </summary>
        private void getjkadr1()
        {
            int liid = 0;

            Int32.TryParse(cID, out liid);

            setreadal(liid,
                   frmdata.giadrJks,
                   frmdata.giadrJkLen,
                   201);

            setreadal(liid,
                       frmdata.giadrJks1,
                       frmdata.giadrJkLen1,
                       201);

            setreadal(liid,
                       frmdata.giadrJks2,
                       frmdata.giadrJkLen2,
                       201);

            setreadsetal(liid, 201);

        }

        private void getsetadr()
        {
            int liid = 0;

            Int32.TryParse(cID, out liid);

            setreadal(liid,
                       frmdata.giadrSets,
                       frmdata.giadrSetLen,
                       203);

            setreadal(liid,
                       frmdata.giadrSets1,
                       frmdata.giadrSetLen1,
                       203);

            setreadal(liid,
                       frmdata.giadrSets2,
                       frmdata.giadrSetLen2,
                       203);
        }

        private void getadjadr()
        {
            int liid = 0;

            Int32.TryParse(cID, out liid);


            setreadal(liid,
                        frmdata.giadrAdjs,
                        frmdata.giadrAdjLen,
                        206);

            setreadal(liid,
                        frmdata.giadrAdjs1,
                        frmdata.giadrAdjLen1, 206);

            setreadal(liid,
                       frmdata.giadrAdjs2,
                     frmdata.giadrAdjLen2,
                     206);
        }

		/// <summary>
		/// Sends request n of alSendData. If n is past the end, the only effect is that jktimer may
		/// restart. The alarm and monitor timers are stopped while a request is outstanding.
		/// </summary>
		private void sendtonet(tcpConnection sender, int n)
		{
            if (alSendData.Count > n)
            {
                resettimer1();

                alarmTimer.Stop();
                jktimer.Stop();

                this.bNetSentOver = false;

                short shshn = (short)n;

                sender.CurrentSend = shshn;

                txtStausText = ">>>. " + Convert.ToString(sender.Radr).PadLeft(4, '0') + " (" + Convert.ToString(n) + "/" + Convert.ToString(alSendData.Count) + ")";

                if (gcLineType.Equals("CLIENT"))
                {
                    // In client mode, the request fields are copied to UserClient.tcpserver so the
                    // reply can be read against them. timer1 is not started on this path.
                    if (UserClient.blined)
                    {
                        sendingdata sndata = (sendingdata)alSendData[n];
                        UserClient.tcpserver.Rtuadr = (short)sndata.Rtuadr;
                        UserClient.tcpserver.Fc = (short)sndata.Fc;
                        UserClient.tcpserver.Radr = (short)sndata.Radr;
                        UserClient.tcpserver.Rnum = (short)sndata.Rnum;
                        UserClient.tcpserver.Why = (short)sndata.Why;
                        UserClient.tcpserver.CurrentSend = shshn;
                        UserClient.sostate.icmd = 0;
                        UserClient.sostate.idestid = UserClient.isn;

                        UserClient.OnSend(UserClient.sostate, sndata.Data);
                    }
                }
                else if (sender.Sendingdata((sendingdata)alSendData[n]))
                {
                    timer1.Start();
                }
                else
                {
                    // When a send fails while the line is marked up, the connection is torn down:
                    // counters reset, the client thread is aborted, sockets close, the listener is
                    // restarted and the line button handler runs.
                    if (Module1.bline == true)
                    {
                        Module1.bline = false;

                        btnLine.ImageIndex = 5;
                        tipWaveplay.SetToolTip(this.btnLine, frmdata.menulanguage.getText("TEXT_SetToolTip_btnLine1"));

                        // Setting this to "false" stops jktimer from being restarted at the end of
                        // this method.
                        gcMonitorOn = "false";
                        jktimer.Enabled = false;
                        noline();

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

                        if (client != null)
                        {
                            if (client.oThread.IsAlive)
                            {
                                client.oThread.Abort();
                            }

                            if (client.socketclient != null)
                            {
                                client.socketclient.Close();
                                client.socketclient = null;
                            }
                            if (client.client != null)
                            {
                                client.client.Close();
                                client.client = null;
                            }
                            client = null;
                        }
                        Exception ehf = null;
                        Exception ee = null;
                        // Each stop or abort has its own try, so one failure does not skip the
                        // rest of the teardown.
                        try
                        {
                            rtulistener.Stop();
                        }
                        catch (Exception eg)
                        {
                            ee = eg;
                            frmData.dispexception(ee);
                        }

                        try
                        {
                            rtulistenerThread.Abort();
                        }
                        catch (Exception eg)
                        {
                            ehf = eg;
                            frmData.dispexception(ehf);
                        }
                        if (clientController != null)
                        {
                            clientController.Close();
                            clientController = null;
                        }

                        txtStaus.Text = frmdata.menulanguage.getText("txtStausText2");
                        this.runrtulisten();

                        this.Refresh();
                        this.btnLine_Click(null, null);
                    }
                }
            }
            // This runs whether or not a request was sent. With monitoring off, jktimer stays
            // stopped after the Stop above.
            if (gcMonitorOn.Equals("true"))
            {
                jktimer.Start();
            }
		}
		private void debugtext(int n)
		{

		}

        
		        /// <summary>
        /// 将本网口收到的返值随时间记录到报警文本库和数据文本库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="readBuffer"></param>
        /// <param name="datanum"></param>
        private void saverecedata(tcpConnection sender, byte[] readBuffer, int datanum)
        {
            int bytecount;
            int readByteCount;
            string recordvalue;
            int index;
            int readAddr;


            // Only function code 3 (read holding registers) replies are recorded. Any other reply
            // is ignored.
            if (readBuffer[1] == 3)
            {

                bytecount = readBuffer[2];
                // A byte count of 0 is taken as 256.
                readByteCount = (bytecount == 0) ? 256 : bytecount;

                // The reply is placed using the start address of the request last sent on this
                // connection.
                readAddr = sender.Radr;

                //判断记录存储位置
                //告警文件
                if (readAddr >= frmdata.giAlmRecAdrStart
                    && readAddr <= frmdata.giAlmRecAdrEnd)
                {
                    frmdata.readAlmRecdata(readBuffer, 0, ++ialmrecno);
                }
                //数据文件
                else if (readAddr >= frmdata.giDataRecAdrStart
                    && readAddr <= frmdata.giDataRecAdrEnd)
                {
                    frmdata.readDataRecdata(readBuffer, 0);
                }
                //自定义文件
                else
                {
                    bool bchange = false;

                    int datanum2 = readByteCount / 2;
                    // The word count is capped by the bytes present after the 3-byte header
                    // (station, function code, count).
                    datanum2 = Math.Min(datanum2, (readBuffer.Length - 3) / 2);

                    index = 0;

                    if (0 < datanum2)
                    {
                        // Register k has its high byte at 3 + 2k and its low byte at 4 + 2k. For
                        // example, bytes 0x01, 0x2C give "300" stored under readAddr + k.
                        int ipos = 4;


                        do
                        {
                            recordvalue = Convert.ToString(readBuffer[ipos - 1] * 256 + readBuffer[ipos]);

                            string sql1;
                            int iaddr = index + readAddr;
                            sql1 = Convert.ToString(iaddr);

                            if (frmdata.htRead.Contains(sql1))
                            {
                                if (!frmdata.htRead[sql1].Equals(recordvalue))
                                {
                                    frmdata.htRead[sql1] = Convert.ToString(recordvalue);
                                    bchange = true;
                                }
                            }
                            else
                            {
                                frmdata.htRead[sql1] = Convert.ToString(recordvalue);
                                bchange = true;
                            }

                            index++;

                            ipos = ipos + 2;
                        } while (index < datanum2);

                    }
                    // The record is written only when at least one register is new or has changed,
                    // and only while Module1.brec is set.
                    if (Module1.brec && bchange)
                    {
                        frmdata.recdatasave(readAddr.ToString("X4"), readBuffer);
                    }

                    if (sender.Why == 209)
                    {
                        decimal value4;
                        value4 = (decimal)(readBuffer[3] * 256 + readBuffer[4]);
                        nudTestData0.Value = value4;
                    }
                }
            }
        }
        /// <summary>
        /// 将TCP口收到的返值随时间记录到报警文本库和数据文本库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="readBuffer"></param>
        /// <param name="datanum"></param>
        private void saverecedata_tcp(tcpConnection sender, byte[] readBuffer, int datanum)
        {
            int count;
            int readnum;
            string recordvalue;
            int index;

            int ireadnum;

            // The TCP reply has a 7-byte MBAP header, so the function code is at [7], the byte
            // count at [8] and the register data starts at [9]. Only function code 3 replies are
            // handled.
            if (readBuffer[7] == 3)
            {

                count = Convert.ToInt32(readBuffer[8]);
                readnum = (count == 0) ? 256 : count;


                ireadnum = -1;
                try
                {
                   // The reply does not carry the register address. It is found through the
                   // transaction id in bytes 0 and 1, which setreadal and the other queueing
                   // methods stored in htTcp_tran_id. Replies with an unknown id are dropped.
                   ireadnum = readBuffer[0] * 256 + readBuffer[1];
                    
                }
                catch (Exception eg) {
                    frmData.dispexception(eg);
                }

                if (ireadnum >= 0)
                {
                int iradr = ireadnum;


                if (htTcp_tran_id.ContainsKey(Convert.ToString(iradr)))
                {
                    int readAddr =-1;

                    try
                    {
                        readAddr = Convert.ToInt32(htTcp_tran_id[Convert.ToString(iradr)]);
                    }
                    catch (Exception eg) {
                        frmData.dispexception(eg);
                    }

                    if (readAddr >= 0)
                    {
                    //判断记录存储位置
                    //告警文件
                    if (readAddr >= frmdata.giAlmRecAdrStart
                        && readAddr <= frmdata.giAlmRecAdrEnd)
                    {
                        // Offset 6 points at the unit id. From there the layout matches an RTU
                        // reply at offset 0: station, function code, byte count, data.
                        frmdata.readAlmRecdata(readBuffer, 6, ++ialmrecno);
                    }
                    //数据文件
                    else if (readAddr >= frmdata.giDataRecAdrStart
                        && readAddr <= frmdata.giDataRecAdrEnd)
                    {
                        frmdata.readDataRecdata(readBuffer, 6);
                    }
                    //自定义文件
						else
						{
							bool bchange = false;

							int iwords = readnum / 2;
							// The word count is capped by the bytes actually present after the 9
							// header bytes.
							iwords = Math.Min(iwords, (readBuffer.Length - 9) / 2);

							index = 0;
							if (0 < iwords)
							{
								// Register k has its high byte at 9 + 2k and its low byte at 10 +
								// 2k.
								int ipos = 10;


								do
								{
									recordvalue = Convert.ToString(readBuffer[ipos - 1] * 256 + readBuffer[ipos]);

									string sql1;
									int iaddr = index + readAddr;
									sql1 = Convert.ToString(iaddr);

									if (frmdata.htRead.Contains(sql1))
									{
										if (!frmdata.htRead[sql1].Equals(recordvalue))
										{
											frmdata.htRead[sql1] = Convert.ToString(recordvalue);
											bchange = true;
										}
									}
									else
									{
										frmdata.htRead[sql1] = Convert.ToString(recordvalue);
										bchange = true;
									}

									index++;

									ipos = ipos + 2;
								} while (index < iwords);

							}

							if (Module1.brec && bchange)
							{
								// datanum bytes are copied starting at the unit id into a buffer
								// datanum + 3 long, so its last 3 bytes stay zero. Nothing is
								// saved unless the reply buffer is longer than datanum + 5.
								byte[] savedata = new byte[datanum + 3];

								if (readBuffer.Length > datanum + 5)
								{
									Array.Copy(readBuffer, 6, savedata, 0, datanum);

                                    int idsave = readAddr;
                                    frmdata.recdatasave(idsave.ToString("X4"), savedata);
								}
							}

							if (sender.Why == 209)
							{
								decimal value1;

								// Only the first register is shown. Setting a NumericUpDown value
								// outside its Minimum and Maximum throws.
								value1 = readBuffer[9] * 256 + readBuffer[10];

								nudTestData0.Value = value1;
							}
						}
                    }
					}
                }
            }
        }

        /// <summary>
        /// Appends the Modbus RTU CRC to the frame and sends it. Only function codes 3 and 16 are
        /// given a frame length here, and frames of 6 bytes or fewer are not sent. The CRC
        /// overwrites the last two bytes of the frame.
        /// </summary>
        private void SendtoRtu(tcpConnection sender, byte[] bdata)
        {
            short isendlen = 0;

            if (bdata.Length > 6)
            {
                byte bb = bdata[1];

                if (bb == 3)
                {
                    // A read frame is always 8 bytes: station, function code, 2-byte start
                    // address, 2-byte count and 2-byte CRC.
                    isendlen = 8;
                }
                else if (bb == 16)
                {
                    // A write frame has 7 header bytes, then the byte count held in bdata[6], then
                    // 2 CRC bytes. For example, writing 2 registers gives bdata[6] = 4 and a
                    // 13-byte frame.
                    isendlen = (short)(bdata[6] + 9);

                }

                int icrclen = isendlen - 2;
                // This is the table-driven CRC-16. Both bytes start at 0xFF, and every byte before
                // the CRC position is folded in.
                byte crchi = 255;

                byte crclo = 255;

                int i = 0;
                if (0 < icrclen)
                {
                    do
                    {
                        int idx = bdata[i] ^ ((int)crchi);

                        crchi = (byte)(frmData.auchCRCHi[idx] ^ ((int)crclo));
                        crclo = frmData.auchCRCLo[idx];

                        i = i + 1;
                    } while (i < icrclen);

                }

                // crchi is written before crclo. With this table form, that is the byte order the
                // RTU frame expects.
                bdata[icrclen] = crchi;
                bdata[icrclen + 1] = crclo;

                // These fields record the outgoing request so the reply can be read against it.
                // Values are read big-endian from the frame. Addresses above 32767 become negative
                // in the short fields.
                sender.Radr = (short)(bdata[2] * 256 + bdata[3]);
                sender.Rnum = (short)(bdata[4] * 256 + bdata[5]);
                sender.Fc = (short)bdata[1];

                sender.SendByteData(bdata, isendlen);
            }
        }

        /// <summary>
        /// Sends a fixed read of 1 register to station 1 with Why 200. The connection is marked
        /// offline and the reconnect count goes up.
        /// </summary>
        private void askRtuNo(tcpConnection sender)
        {
            byte[] snddata = new byte[8];

            //1203 0 1 ff ff
            //取号
            snddata[0] = 1;
            snddata[1] = 3;
            snddata[2] = Convert.ToByte(0x10);
            snddata[3] = Convert.ToByte(0x22);
            snddata[4] = 0;
            snddata[5] = 1;
            // These two bytes are overwritten by the CRC in SendtoRtu.
            snddata[6] = 255;
            snddata[7] = 255;

            sender.Rtuadr = snddata[0];
            sender.Fc = snddata[1];
            sender.Radr = (short)(snddata[2] * 256 + snddata[3]);
            sender.Rnum = (short)(snddata[4] * 256 + snddata[5]);
            sender.Sentnum = 1;
            sender.Why = 200;
            sender.bOnLined = false;
            sender.iRconnectSum++;
            SendtoRtu(sender, snddata);
        }
        /// <summary>
        /// The read callback re-arms BeginRead after each read so that receiving continues. Reading
        /// 0 bytes means the peer closed the stream, so it returns without re-arming, which ends
        /// the loop.
        /// </summary>
        private void StreamReceiver(IAsyncResult ar)
        {
            string sdata;
            byte[] sdata1;
            int bytesRead;
            String data = null;
            AsyncCallback cbReceive;

            // The dump reads readBuffer1[0] to [41], so the buffer must hold at least 42 bytes.
            if (System.IO.File.Exists(@"C:\torvato"))
            {
                sdata1 = readBuffer1;
                sdata = "[0]" + Convert.ToString(sdata1[0], 16) + " [1]" + Convert.ToString(sdata1[1], 16) + " [2]" + Convert.ToString(sdata1[2], 16) + " [3]" + Convert.ToString(sdata1[3], 16);
                sdata = sdata + " [4]" + Convert.ToString(sdata1[4], 16) + " [5]" + Convert.ToString(sdata1[5], 16) + " [6]" + Convert.ToString(sdata1[6], 16) + " [7]" + Convert.ToString(sdata1[7], 16);
                sdata = sdata + " [8]" + Convert.ToString(sdata1[8], 16) + " [9]" + Convert.ToString(sdata1[9], 16) + " [10]" + Convert.ToString(sdata1[10], 16) + " [11]" + Convert.ToString(sdata1[11], 16);
                sdata = sdata + " [12]" + Convert.ToString(sdata1[12], 16) + " [13]" + Convert.ToString(sdata1[13], 16) + " [14]" + Convert.ToString(sdata1[14], 16) + " [15]" + Convert.ToString(sdata1[15], 16);
                sdata = sdata + " [16]" + Convert.ToString(sdata1[16], 16) + " [17]" + Convert.ToString(sdata1[17], 16) + " [18]" + Convert.ToString(sdata1[18], 16) + " [19]" + Convert.ToString(sdata1[19], 16);
                sdata = sdata + " [20]" + Convert.ToString(sdata1[20], 16) + " [21]" + Convert.ToString(sdata1[21], 16) + " [22]" + Convert.ToString(sdata1[22], 16) + " [23]" + Convert.ToString(sdata1[23], 16);
                sdata = sdata + " [24]" + Convert.ToString(sdata1[24], 16) + " [25]" + Convert.ToString(sdata1[25], 16) + " [26]" + Convert.ToString(sdata1[26], 16) + " [27]" + Convert.ToString(sdata1[27], 16);
                sdata = sdata + " [28]" + Convert.ToString(sdata1[28], 16) + " [29]" + Convert.ToString(sdata1[29], 16) + " [30]" + Convert.ToString(sdata1[30], 16) + " [31]" + Convert.ToString(sdata1[31], 16);
                sdata = sdata + " [32]" + Convert.ToString(sdata1[32], 16) + " [33]" + Convert.ToString(sdata1[33], 16) + " [34]" + Convert.ToString(sdata1[34], 16) + " [35]" + Convert.ToString(sdata1[35], 16);
                sdata = sdata + " [36]" + Convert.ToString(sdata1[36], 16) + " [37]" + Convert.ToString(sdata1[37], 16) + " [38]" + Convert.ToString(sdata1[38], 16) + " [39]" + Convert.ToString(sdata1[39], 16);
                sdata = sdata + " [40]" + Convert.ToString(sdata1[40], 16) + " [41]" + Convert.ToString(sdata1[41], 16);
                frmDebug.textBox2.AppendText(sdata);
                frmDebug.textBox2.AppendText("\n");
            }

            try
            {
                lock (clientController.GetStream())
                {
                    bytesRead = clientController.GetStream().EndRead(ar);
                }

                if (bytesRead > 0)
                {
                    data = System.Text.Encoding.Default.GetString(readBuffer1, 0, bytesRead - 1);
                }
                else
                {
                    data = System.Text.Encoding.Default.GetString(readBuffer1, 0, 0);
                    return;
                }


                Monitor.Enter(clientController.GetStream());
                cbReceive = new AsyncCallback(StreamReceiver);
                clientController.GetStream().BeginRead(
                   readBuffer1, 0, READ_BUFFER_SIZE, cbReceive, null
                );
                Monitor.Exit(clientController.GetStream());
            }
            catch (Exception eg)
            {
                // A new read is attempted after a failure so that one bad callback does not stop
                // receiving. If that attempt also fails, both exceptions are passed on.
                try
                {
                    cbReceive = new AsyncCallback(StreamReceiver);
                    clientController.GetStream().BeginRead(
                        readBuffer1, 0, READ_BUFFER_SIZE, cbReceive, null
                     );
                }
                catch (Exception eg2)
                {
                    dispexception(eg2);
                }
                dispexception(eg);
            }
        }
        /// <summary>
        /// Exceptions are shown only when the marker file exists, and the message box blocks until
        /// it is closed.
        /// </summary>
        private void dispexception(Exception e)
        {
            if (System.IO.File.Exists(@"C:\torvato"))
            {

                string s;

                s = "";

                s += (" __Message:\t\t" + e.Message + "\r\n");
                s += (" __Exception:\t" + e.InnerException + "\r\n");
                s += (" __Site:\t" + e.TargetSite.ToString() + "\r\n");
                s += (" __Trace:\t" + e.StackTrace + "\r\n");
                s += (" __Time:\t" + Convert.ToString(DateTime.Now));

                s += (" rtulistenerThread->ThreadState: " + rtulistenerThread.ThreadState.ToString());

                s = "\r\n" + s;

                MessageBox.Show(s, e.Source, MessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// Tries each resolved address in turn and returns the first connected socket, or null if
        /// none connects. Each failed attempt sets the failure status, even if a later address then
        /// succeeds.
        /// </summary>
        private Socket ConnectSocket(string server, int port)
        {
            Socket sd=null;
                
            foreach (IPAddress address in Dns.Resolve(server).AddressList)
            {
                IPEndPoint ipe = new IPEndPoint(address, port);
                sd = new Socket(ipe.AddressFamily, SocketType.Stream, ProtocolType.Tcp);

                try
                {
                    sd.Connect(ipe);
                }
                catch (Exception eg)
                {
                    frmData.dispexception(eg);
                    connectfail();
                }

                if (sd.Connected)
                    return sd;
            }
            return null;
        }
        private void connectfail()
        {
            txtStaus.Text = frmdata.menulanguage.getText("txtStausText34");
        }

        /// <summary>
        /// Only stops the listener thread. Passing true does nothing.
        /// </summary>
        private void ListenOrNot(bool byn)
        {
           if(byn==false)
           {
                if (rtulistenerThread.IsAlive)
                {
                    rtulistenerThread.Abort();
                }
            }
        }

        /// <summary>
        /// Chunks a read range like setreadal. On lines other than NET or CLIENT, it builds text
        /// requests through setsendarray with a hex start address and hex byte count; 10 registers
        /// at 256 give "100" and "14". An ism outside 0 to 2 queues nothing on those lines.
        /// </summary>
        private void setreadal1(int liid,int iadrs,int ilen,int ism,int iwhy)
        {
            if ((iadrs == 0) && (ilen == 1)) return;

            int iradrs = Math.Min(247, liid);

            string ichk1 = " ";

            int ilens;

            if (ilen <= 0) return;

            Meter.sendingdata sdd;

            int isendsum;
            int iads;

            do
            {
                iads = iadrs;
                isendsum = frmdata.gisendsum;

                if (ilen > isendsum)
                {
                    ilens = isendsum;
                    ilen = ilen - isendsum;
                    iadrs = isendsum + iadrs;
                }
                else
                {
                    ilens = ilen;
                    ilen = 0;
                }
                if ((!gcLineType.Equals("NET")) && (!gcLineType.Equals("CLIENT")))
                {
                    int irad, iread;
                    irad = iads;
                    iread = ilens << 1;
                    string strrad, strread;
                    strrad = Convert.ToString(irad, 16);
                    strread = Convert.ToString(iread, 16);
                    if (ism == 0)
                    {
                        this.setsendarray(cREAD, strrad, strread, ichk1);
                    }
                    else if (ism == 1)
                    {

                        this.setsendarray1(Convert.ToString(liid), cREAD, strrad, strread, ichk1, iwhy);

                    }
                    else if (ism == 2)
                    {
                        this.setsendarray2(Convert.ToString(liid), cREAD, strrad, strread, ichk1, iwhy);

                    }
                }
                else
                {

                    // On NET and CLIENT lines, ism is ignored and requests are queued as in
                    // setreadal.
                    if (gcModBusType.Equals("TCP"))
                    {
                        iTcp_tran_id++;
                        if (iTcp_tran_id > 65535) iTcp_tran_id = 0;
                        htTcp_tran_id[Convert.ToString(iTcp_tran_id)] = Convert.ToString(iads);
                        sdd = new sendingdata(iradrs, iads, ilens, iTcp_tran_id);
                    }
                    else
                    {
                        sdd = new sendingdata(iradrs, iads, ilens);
                    }


                    sdd.Why = iwhy;

                    alSendData.Add(sdd);
                }


            } while ((ilen > 0));
        }

        /// <summary>
        /// Writes one int per register, and ilen must not exceed sdata.Length. Each chunk holds at
        /// most giwritesum registers, and every request uses Why 204.
        /// </summary>
        private void setwriteal1(int liid, int iadrs, int ilen, int[] sdata,int ism)
        {
            int iwritesum;
            string msg = string.Empty;

            byte[] snddata = null;

            int irnd = Math.Min(247, liid);

            int i, m;
            int ifrom = 0;
            int ilens;

            if ((ilen <= sdata.Length) && (ilen > 0))
            {
                do
                {
                    int iad = iadrs;
                    msg = "";

                    iwritesum = frmdata.giwritesum;
                    if (ilen > iwritesum)
                    {
                        ilens = iwritesum;

                        int strhex;

                        if ((!gcLineType.Equals("NET")) && (!gcLineType.Equals("CLIENT")))
                        {
                            int j = 0;
                            if (0 < ilens)
                            {
                                do
                                {
                                    if (msg.Length > 0)
                                    {
                                        msg = msg + ",";
                                    }
                                    // Serial lines send the values as comma-separated decimal
                                    // text.
                                    msg = msg + Convert.ToString(sdata[j + ifrom]);

                                    j = j + 1;
                                } while (j < ilens);

                            }
                        }
                        else
                        {
                            snddata = new byte[ilens << 1];
                            m = 0;
                            if (0 < ilens)
                            {
                                do
                                {
                                    strhex = sdata[m + ifrom];
                                    // Negative values are mapped into 16 bits and sent high byte
                                    // first, so -2 becomes 65534 and is sent as FF FE.
                                    if (strhex < 0) strhex = strhex + 65536;
                                    snddata[m * 2] = (byte)(strhex >> 8);
                                    snddata[m * 2 + 1] = (byte)strhex;
                                    m = m + 1;
                                } while (m < ilens);

                            }
                        }
                        iwritesum = frmdata.giwritesum;

                        ilen = ilen - iwritesum;
                        iadrs = iwritesum + iadrs;

                        // The array index moves with the address, because each int fills one
                        // register.
                        ifrom = iwritesum + ifrom;


                    }
                    else
                    {
                        ilens = ilen;
                        ilen = 0;
                        if ((!gcLineType.Equals("NET")) && (!gcLineType.Equals("CLIENT")))
                        {
                            int k = 0;
                            if (0 < ilens)
                            {
                                do
                                {
                                    if (msg.Length > 0)
                                    {
                                        msg = msg + ",";
                                    }

                                    msg = msg + Convert.ToString(sdata[k + ifrom]);

                                    k = k + 1;
                                } while (k < ilens);

                            }
                        }
                        else
                        {
                            snddata = new byte[ilens << 1];
                            i = 0;
                            if (0 < ilens)
                            {
                                do
                                {
                                    int ival = sdata[i + ifrom];
                                    if (ival < 0) ival = ival + 65536;
                                    snddata[i * 2] = (byte)(ival >> 8);
                                    snddata[i * 2 + 1] = (byte)ival;
                                    i = i + 1;
                                } while (i < ilens);

                            }
                        }

                    }

                    string strh, stlen;
                    strh = Convert.ToString(iad, 16);
                    // The length is the byte count in hex, two bytes per register.
                    stlen = Convert.ToString(ilens << 1, 16);

                    if ((!gcLineType.Equals("NET")) && (!gcLineType.Equals("CLIENT")))
                    {
                        if (ism == 0)
                        {
                            this.setsendarray(cWRITE, strh, stlen, msg);
                        }
                        else
                        {
                            // Any ism other than 0 goes through setsendarray1.
                            this.setsendarray1(Convert.ToString(liid), cWRITE, strh, stlen, msg, 204);
                        }
                    }
                    else
                    {
                        Meter.sendingdata sdd;
                        if (gcModBusType.Equals("TCP"))
                        {
                            iTcp_tran_id++;
                            if (iTcp_tran_id > 65535) iTcp_tran_id = 0;
                            htTcp_tran_id[Convert.ToString(iTcp_tran_id)] = Convert.ToString(iad);
                            sdd = new sendingdata(irnd, iad, ilens, iTcp_tran_id, snddata);
                        }
                        else
                        {
                            sdd = new sendingdata(irnd, iad, ilens, snddata);
                        }

                        sdd.Why = 204;

                        alSendData.Add(sdd);
                    }
                } while ((ilen > 0));

            }

        }
        #endregion Methods
    }
}
