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
                if (list[1].Length == 4 && list[1].EndsWith(","))
                {
                    // The textual date, led by any weekday name, is parsed as a whole from the
                    // tokens that follow the address.
                    var sdate = string.Join(" ", list.GetRange(1, list.Count - 1));
                    // InvariantCulture parsing keeps the result independent of the machine's
                    // regional settings.
                    Date = DateTime.Parse(sdate, CultureInfo.InvariantCulture);
                }
                else
                {
                    // Any second token that does not start with a weekday name is handed to the hex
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
