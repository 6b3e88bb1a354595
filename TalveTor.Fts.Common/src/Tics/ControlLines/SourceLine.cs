/*
 * Runs the parameterless constructor, then parses value into this keyword line.
 */
using TalveTor.Fts.Common.Types;

namespace TalveTor.Fts.Common.Tics.ControlLines
{
    public partial class SourceLine : KeywordLine
    {
        public SourceLine(string value): this()
        {
            this.Parse(value);
        }
    }
}
