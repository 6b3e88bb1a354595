/*
 * Represents a message-ID control line: an origin address and a serial number that is written in
 * hexadecimal. The line can be built from raw text, where Parse fills the fields through
 * ParseText, or from the two values, where ComposeText builds the text.
 */
using System.Collections.Generic;

namespace TalveTor.Fts.Common.Messages.ControlLines
{
    public partial class MsgidLine : ControlLine
    {
        public string OriginAddress { get; set; }
        public int SerialNumber { get; set; }

        /// <summary>
        /// Runs the parameterless constructor first, so that Parse starts from a reset line.
        /// </summary>
        public MsgidLine(string value) :
            this()
        {
            Parse(value);
        }

        /// <summary>
        /// The values are stored first so that ComposeText can format them into Text.
        /// </summary>
        public MsgidLine(string origAddress, int serialNumber) :
            this()
        {
            OriginAddress = origAddress;
            SerialNumber = serialNumber;

            ComposeText();
        }


        public override void Reset()
        {
            base.Reset();

            OriginAddress = string.Empty;
            SerialNumber = 0;
        }

        /// <summary>
        /// Reads the first token as the address and the second token as the serial. It returns true
        /// only when both tokens exist. For example, "2:5020/1 1A2B" gives a serial of 6699. A
        /// token that is not hexadecimal throws a FormatException.
        /// </summary>
        protected override bool ParseText()
        {
            bool booRet = false;

            List<string> slstStr = SplitText;
            if (slstStr.Count > 0)
            {
                OriginAddress = slstStr[0];
            }

            if (slstStr.Count > 1)
            {
                SerialNumber = int.Parse(slstStr[1], System.Globalization.NumberStyles.HexNumber);
                booRet = true;
            }
            
            return booRet;
        }

        protected override void ComposeText()
        {
            // The serial is padded to eight uppercase hex digits, so 255 becomes "000000FF".
            Text = $"msgid {OriginAddress} {SerialNumber:X08}";
        }

    }
}
