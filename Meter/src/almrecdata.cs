/*
 * Holds one alarm or warning record: a date-time string, numeric alarm and warning codes with
 * their texts, the raw received bytes and a dsSys reference, each behind a plain get/set with no
 * checks.
 */
namespace Meter
{
    public class almrecdata
    {
        public unsafe almrecdata(byte* bdata1)
        {
        }

        public almrecdata()
        {
        }

        /// <summary>
        /// Public field rather than a property, so callers assign the dsSys instance directly.
        /// </summary>
        public dsSys dsSys1;

        private string lcDateTime;

        public string cDateTime
        {
            get { return lcDateTime; }
            set { lcDateTime = value; }
        }

        private int liAlmCode;

        public int iAlmCode
        {
            get { return liAlmCode; }
            set { liAlmCode = value; }
        }

        private int liWarnCode;

        public int iWarnCode
        {
            get { return liWarnCode; }
            set { liWarnCode = value; }
        }

        private string lcAlmText;

        public string cAlmText
        {
            get { return lcAlmText; }
            set { lcAlmText = value; }
        }

        private string lcWarnText;

        public string cWarnText
        {
            get { return lcWarnText; }
            set { lcWarnText = value; }
        }

        private byte[] breceive;
        /// <summary>
        /// The array is stored by reference, so later changes to the caller's array show up in this
        /// record.
        /// </summary>
        public byte[] bReceive
        {
            get { return breceive; }
            set { breceive = value; }
        }
    }
}
