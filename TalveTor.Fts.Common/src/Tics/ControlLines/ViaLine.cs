/*
 * Holds a keyword line whose text is an address, optionally followed by free text. Parsing splits
 * the text into Address and Information, and composing joins them with a space.
 */
using System;
using TalveTor.Fts.Common.Messages;
using TalveTor.Fts.Common.Types;
using TalveTor.Fts.Common.Helpers;
using System.Runtime.CompilerServices;

namespace TalveTor.Fts.Common.Tics.ControlLines {
    public partial class ViaLine : KeywordLine {
        private FtsAddress _Address;
        private string _Information;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ViaLine(string value)
            : this() {
            Parse(value); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Reset() {
            base.Reset();
            Address = Types.FtsAddress.Empty;
            Information = string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool ParseText() {
            // An empty text leaves Address and Information as they were.
            if (string.IsNullOrEmpty(Text)) return true;
            int pos = Text.IndexOf(' ');
            // Without a space the whole text is the address, and Information is not changed.
            if (pos == -1) {
                Address = new FtsAddress(Text);
            } else {
                // Only the first space splits: for "X some info" the address is parsed from "X"
                // and Information becomes "some info", trimmed of the leading space.
                Address = new FtsAddress(Text.Substring(0, pos).Trim());
                Information = Text.Substring(pos).Trim();
            }
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ComposeText() {
            // A space is always written, so an empty Information leaves the text ending in a
            // space.
            Text = String.Format("{0} {1}", Address, Information);
        }

        public FtsAddress Address {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Address; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _Address = value; }
        }

        public string Information {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Information; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _Information = value; }
        }
    }
}
