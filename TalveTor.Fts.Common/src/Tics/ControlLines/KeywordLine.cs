/*
 * Recognises a keyword line only when its tag stands as a whole word.
 */
using System;
using TalveTor.Fts.Common.Interfaces;

namespace TalveTor.Fts.Common.Tics.ControlLines
{
    public partial class KeywordLine : Types.TagValueLine, IKeywordLine
    {
        public override bool TagMatches(string value)
        {
            bool result = base.TagMatches(value);

            if (result)
            {
                // Only the first space counts: for a four-character tag it must sit at index 4, or
                // the value must be exactly four characters long.
                result = value.IndexOf(' ') == this.Tag.Length || value.Length == this.Tag.Length;
            }

            return result;
        }

        public bool Required { get; private set; }

        public bool CanPassThru { get; private set; }
    }
}
