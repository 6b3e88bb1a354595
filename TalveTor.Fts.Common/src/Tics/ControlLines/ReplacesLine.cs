/*
 * Replaces keyword line that parses its raw text as soon as it is constructed.
 */
using TalveTor.Fts.Common.Tics.ControlLines;

namespace TalveTor.Fts.Common.Tics.ControlLines
{
    public partial class ReplacesLine : KeywordLine
    {
        public ReplacesLine(string value)
            : this()
        {
            Parse(value);
        }
    }
}
