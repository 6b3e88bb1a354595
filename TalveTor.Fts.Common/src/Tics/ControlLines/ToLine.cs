/*
 * Reads and writes a To line as an optional user name plus an FtsAddress. ParseText splits Text on
 * its last comma, and ComposeText joins the two parts with ", ".
 */
using System;
using TalveTor.Fts.Common.Helpers;
using TalveTor.Fts.Common.Types;

namespace TalveTor.Fts.Common.Tics.ControlLines
{
    public partial class ToLine : KeywordLine
    {
        private string userName;
        private FtsAddress address;

        public ToLine(string value) : this()
        {
            Parse(value);
        }

        public override void Reset()
        {
            base.Reset();

            UserName = string.Empty;
            Address = FtsAddress.Empty;
        }

        protected override bool ParseText()
        {
            // Empty text leaves the values set by Reset and still reports success.
            if (string.IsNullOrEmpty(Text)) return true;

			// The last comma is used, so a name that contains commas stays whole: "A, B, C" gives
			// UserName "A, B" and address text "C".
			int comma = Text.LastIndexOf(',');

            if (comma == -1) {
                Address = new FtsAddress(Text);
            }
            else {
                UserName = Text.Substring(0, comma).Trim();
                Address = new FtsAddress(Text.Substring(comma+1).Trim());
            }

            return true;
        }

        protected override void ComposeText()
        {
            // With no user name only the address is written, so parsing it back takes the
            // comma-free branch.
            if (string.IsNullOrEmpty(UserName)) {
                Text = Address.ToString();
            }
            else {
                Text = string.Format("{0}, {1}", UserName, Address);
            }
        }

        public string UserName {
            get { return userName; }
            set { userName = value; }
        }

        public FtsAddress Address {
            get { return address; }
            set { address = value; }
        }
    }
}
