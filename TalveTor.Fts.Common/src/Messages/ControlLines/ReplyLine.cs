/*
 * Reply control line holding an origin address and a serial number; ParseText reads them from the
 * first two segments of SplitText, and ComposeText writes them back separated by one space.
 */
using System;
using System.Collections.Generic;
using TalveTor.Fts.Common.Types;
using System.Globalization;

namespace TalveTor.Fts.Common.Messages.ControlLines
{
    public partial class ReplyLine : ControlLine
    {
        public ReplyLine(string value)
            : this()
        {
            Parse(value);
        }
        public override void Reset()
        {
            base.Reset();
            OriginAddress = FtsAddress.Empty;
            SerialNumber = 0;
        }

        protected override bool ParseText()
        {
            bool result = false;
            List<string> segments = SplitText;
            if (segments.Count > 0)
            {
                OriginAddress = new FtsAddress(segments[0]);
            }
            if (segments.Count > 1)
            {
                // The serial is hex, so "1a2b" gives 6699 and "FFFFFFFF" gives -1; invalid hex
                // throws FormatException, and true is returned only when this second segment
                // exists.
                SerialNumber = Int32.Parse(segments[1], NumberStyles.HexNumber);
                result = true;
            }
            return result;
        }

        protected override void ComposeText()
        {
            Text = string.Format("{0} {1}".ToString(), 
                OriginAddress.ToString(FtsAddressFormat.FullyQualifiedDomain), SerialNumber);
        }
        public FtsAddress OriginAddress { get; protected set; }

        public int SerialNumber { get; protected set; }
    }
}
