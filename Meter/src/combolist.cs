/*
 * Holds one list entry: a code string plus three display texts, each exposed as a plain get/set
 * property over its own private field, with no checks on the values.
 */
namespace Meter

{
    public class combolist

    {

        /// <summary>
        /// Takes a separate value for each of the three texts, so TextEn and TextBig can differ
        /// from Text.
        /// </summary>
        public combolist(string cListCode, string cText, string cTextEn, string cTextBig)

        {

            this.lcListCode = cListCode;

            this.lcText = cText;

            this.lcTextEn = cTextEn;

            this.lcTextBig = cTextBig;

        }



        /// <summary>
        /// Copies the one text into Text, TextEn and TextBig, so all three read the same until one
        /// is set on its own; ("A1", "Pump") gives three "Pump" texts.
        /// </summary>
        public combolist(string cListCode, string cText)

        {

            this.lcListCode = cListCode;

            this.lcText = cText;

            this.lcTextEn = cText;

            this.lcTextBig = cText;

        }



        public string ListCode

        {

            get

            {

                return this.lcListCode;

            }

            set

            {

                this.lcListCode = value;

            }

        }



        public string Text

        {

            get

            {

                return this.lcText;

            }

            set

            {

                this.lcText = value;

            }

        }



        public string TextEn

        {

            get

            {

                return this.lcTextEn;

            }

            set

            {

                this.lcTextEn = value;

            }

        }



        public string TextBig

        {

            get

            {

                return this.lcTextBig;

            }

            set

            {

                this.lcTextBig = value;

            }

        }
        private string lcListCode;

        private string lcText;

        private string lcTextEn;

        private string lcTextBig;
    }
}
