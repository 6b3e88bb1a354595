/*
 * Gives this line a constructor that chains to the parameterless one and parses the value.
 */
using TalveTor.Fts.Common.Types;

namespace TalveTor.Fts.Common.Tics.ControlLines
{
    public partial class LDescLine : KeywordLine
    {
        public LDescLine(string value) :
            this()
        {
            Parse(value);
        }
    }
}
