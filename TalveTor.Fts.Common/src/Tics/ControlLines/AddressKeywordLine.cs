/*
 * Serves as the base for keyword lines whose text is a single network address. The text is kept in
 * sync with an FtsAddress Value, and lines are ordered by comparing those addresses.
 */
using System;
using TalveTor.Fts.Common.Types;

namespace TalveTor.Fts.Common.Tics.ControlLines
{
    public class AddressKeywordLine : KeywordLine, IComparable
    {
        public FtsAddress Value { get; private set; }

        public AddressKeywordLine(string tag, int maxLength, bool required, bool canPassThru) :
            base(tag, maxLength, required, canPassThru)
        {
            Value = new FtsAddress();
        }


        public override void Reset()
        {
            base.Reset();

            Value = new FtsAddress();
        }


        /// <summary>
        /// Always returns true. Empty text leaves Value freshly reset, and any other text replaces
        /// Value with the address parsed from it.
        /// </summary>
        protected override bool ParseText()
        {
            Value.Reset();

            if (!string.IsNullOrEmpty(Text))
            {
                Value = new FtsAddress(Text);
            }

            return true;
        }

        protected override void ComposeText()
        {
            Text = Value.ToString();
        }

        /// <summary>
        /// Orders lines by their address Values alone, so the tag and other line fields are
        /// ignored.
        /// </summary>
        public int CompareTo(object obj)
        {
            return Value.CompareTo((obj as AddressKeywordLine).Value);
        }
    }
}
