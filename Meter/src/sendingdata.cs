/*
 * Builds outgoing Modbus request frames and keeps the request fields beside them. The four
 * constructors cover read holding registers (function 3) and write multiple registers (function
 * 16). Each comes either in TCP form, led by a 7-byte header carrying the transaction id, or in
 * serial form, ending with a two-byte check value computed through the frmData.auchCRCHi and
 * auchCRCLo tables. Data and Count expose the finished frame and its length, and no constructor
 * sets Why.
 */
namespace Meter
{
    public class sendingdata
    {
        private byte[] sddata;
        private int iRtuadr;
        private int iFc;
        private int iRadr;
        private int iRnum;
        private int icount;
        private int iWhy;


        public int Rtuadr
        {
            get { return iRtuadr; }
            set { iRtuadr = value; }
        }

        public int Fc
        {
            get { return iFc; }
            set { iFc = value; }
        }

        public int Radr
        {
            get { return iRadr; }
            set { iRadr = value; }
        }

        public int Rnum
        {
            get { return iRnum; }
            set { iRnum = value; }
        }

        public byte[] Data
        {
            get { return sddata; }

        }

        public int Count
        {
            get { return icount; }

        }

        public int Why
        {
            get { return iWhy; }
            set { iWhy = value; }
        }

        /// <summary>
        /// TCP write request; the length field counts the bytes after itself, which is the total
        /// minus 6. Four data bytes give a 17-byte frame with length 11, and ab[12] keeps only the
        /// low 8 bits of sdata.Length.
        /// </summary>
        public sendingdata(int irtuadr, int iradr, int irnum, int itran_id, byte[] sdata)
        {
            iRtuadr = irtuadr;
            iRadr = iradr;
            iRnum = irnum;




            int lreadlen = sdata.Length;
            this.icount = lreadlen + 13;
            byte[] ab = new byte[lreadlen + 13];
            this.sddata = ab;
            iFc = 16;

            ab[0] = (byte)(itran_id >> 8);
            ab[1] = (byte)(itran_id);
            ab[2] = 0;
            ab[3] = 0;
            int lread = lreadlen + 13 - 6;
            ab[4] = (byte)(lread >> 8);
            ab[5] = (byte)lread;
            ab[6] = (byte)irtuadr;
            ab[7] = 0x10;
            ab[8] = (byte)(iradr >> 8);
            ab[9] = (byte)iradr;
            ab[10] = (byte)(irnum >> 8);
            ab[11] = (byte)(irnum);
            ab[12] = (byte)lreadlen;

            int i, j;
            // Copies the data two bytes at a time with each pair swapped, so sdata {0x34, 0x12}
            // goes out as 0x12 0x34; an odd final byte is not copied and stays 0.
            int l3 = lreadlen / 2;
            if (0 < l3)
            {
                i = 13;
                j = 0;
                do
                {
                    ab[i + j] = (byte)sdata[j + 1];
                    ab[i + j + 1] = (byte)sdata[j];
                    j = j + 2;
                    l3 = l3 - 1;
                } while (0 < l3);
            }

        }
        /// <summary>
        /// TCP read request: a fixed 12-byte frame whose length field is always 6, covering the
        /// unit id, the function code and four address and count bytes.
        /// </summary>
        public sendingdata(int irtuadr, int iradr, int irnum, int itran_id)
        {
            iRtuadr = irtuadr;
            iRadr = iradr;
            iRnum = irnum;
            iFc = 3;
            this.icount = 12;
            byte[] ab = new byte[12];
            this.sddata = ab;

            ab[0] = (byte)(itran_id >> 8);
            ab[1] = (byte)itran_id;
            ab[2] = 0;
            ab[3] = 0;
            ab[4] = 0;
            ab[5] = 6;
            ab[6] = (byte)irtuadr;
            ab[7] = 3;
            ab[8] = (byte)(iradr >> 8);
            ab[9] = (byte)iradr;
            ab[10] = (byte)(irnum >> 8);
            ab[11] = (byte)irnum;


        }

        /// <summary>
        /// Serial write request of sdata.Length + 9 bytes, with the last two holding the check
        /// value; four data bytes give 13 bytes, checked over the first 11.
        /// </summary>
        public sendingdata(int irtuadr, int iradr, int irnum, byte[] sdata)
        {
            byte sechi = 0xFF;
            byte seclo = 0xFF;
            int i, j;
            int ld;
            int iirr;








            iRtuadr = irtuadr;
            iRadr = iradr;
            iRnum = irnum;

            int lreadlen = sdata.Length;
            this.icount = lreadlen + 9;
            byte[] ab = new byte[lreadlen + 9];
            this.sddata = ab;
            iFc = 16;

            ab[0] = (byte)irtuadr;
            ab[1] = 0x10;
            ab[2] = (byte)(iradr >> 8);
            ab[3] = (byte)iradr;
            ab[4] = (byte)(irnum >> 8);
            ab[5] = (byte)irnum;

            ab[6] = (byte)lreadlen;
            // Same pair-swapped copy as the TCP write, starting after the 7-byte serial header.
            int l3 = lreadlen / 2;
            if (0 < l3)
            {
                i = 7;
                j = 0;
                do
                {
                    ab[i + j] = (byte)sdata[j + 1];
                    ab[i + j + 1] = (byte)sdata[j];
                    j = j + 2;
                    l3 = l3 - 1;
                } while (0 < l3);
            }
            // Table-driven check over every byte before the last two, with both halves seeded with
            // 0xFF; each byte is XORed with the running high half to index the tables, and the
            // high half is stored first.
            j = 0;
            ld = lreadlen + 9 - 2;
            if (0 < ld)
            {
                do
                {



                    iirr = (ab[j] ^ sechi) & 0xFF;
                    sechi = (byte)(frmData.auchCRCHi[iirr] ^ seclo);
                    seclo = (byte)frmData.auchCRCLo[iirr];
                    j = j + 1;
                } while (j < ld);
            }

            ab[ld] = sechi;
            ab[lreadlen + 9 - 1] = seclo;

        }
        /// <summary>
        /// Serial read request: a fixed 8-byte frame whose check value covers the first six bytes,
        /// stored with the high half first.
        /// </summary>
        public sendingdata(int irtuadr, int iradr, int irnum)
        {
            byte sechi = 0xFF;
            byte seclo = 0xFF;
            int j;
            int iirr;

            iRtuadr = irtuadr;
            iFc = 3;
            iRadr = iradr;
            iRnum = irnum;

            this.icount = 8;
            byte[] ab = new byte[8];
            this.sddata = ab;


            ab[0] = (byte)irtuadr;
            ab[1] = 3;
            ab[2] = (byte)(iradr >> 8);
            ab[3] = (byte)iradr;
            ab[4] = (byte)(irnum >> 8);
            ab[5] = (byte)irnum;


            j = 0;

            do
            {
                iirr = (ab[j] ^ sechi) & 0xFF;

                sechi = (byte)(frmData.auchCRCHi[iirr] ^ seclo);
                seclo = (byte)frmData.auchCRCLo[iirr];
                j = j + 1;
            } while (j < 6);

            ab[6] = sechi;
            ab[7] = seclo;

        }
    }

}
