using System;
using System.Globalization;
using TalveTor.Fts.Common.Helpers;
using TalveTor.Fts.Common.Types;

namespace TalveTor.Fts.Common.Tics.ControlLines
{
    public partial class PathLine : KeywordLine
    {
        public PathLine(string value)
            : this()
        {
            Parse(value);
        }

        public override void Reset()
        {
            base.Reset();
            Address = FtsAddress.Empty;
            Date = DateTime.MinValue;
        }

        protected override bool ParseText()
        {
            var list = SplitText;
            if (list.Count > 0)
            {
                Address = new FtsAddress(list[0]);
            }
            if (list.Count > 1)
            {
                // FTN "Thu, 17 Mar 2011 06:30:13 GMT" or "11/03/17 06:30:13 GMT" or hex timestamp
                if (list[1].StartsWith("Thu, "))
                {
                    // The date pieces are taken from fixed offsets in the token, so a differently
                    // laid out token yields a wrong date or an out-of-range exception.
                    var sdate = string.Format("{0}/{1}/{2} {3}:{4}:{5}{6}", list[1].Substring(3, 2), list[1].Substring(5, 2), list[1].Substring(1, 2), list[1].Substring(7, 2), list[1].Substring(9, 2), list[1].Substring(11, 2), list.Count > 2 ? list[2].Substring(3) : string.Empty);
                    // InvariantCulture parsing keeps the result independent of the machine's
                    // regional settings.
                    Date = DateTime.Parse(sdate, CultureInfo.InvariantCulture);
                }
                else
                {
                    // Any second token that does not start with "Thu, " is handed to the hex
                    // timestamp reader, which may throw on other text.
                    Date = TicHelper.HexToUtcDateTime(list[1]);
                }
            }
            return true;
        }

        protected override void ComposeText()
        {
            // The address is written in Auto form, and the date is always written through
            // DateTimeToPathString, whichever notation was read.
            Text = string.Format("{0} {1}", Address, TicHelper.DateTimeToPathString(Date));
        }

        public FtsAddress Address { get; set; }
        public DateTime Date { get; set; }
    }
}
