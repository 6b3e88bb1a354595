/*
 * Gives this line a constructor that chains to the parameterless one and then parses the value.
 */
using TalveTor.Fts.Common.Types;

namespace TalveTor.Fts.Common.Tics.ControlLines
{
    public partial class AreaDescLine : KeywordLine
    {
        public AreaDescLine(string value) :
            this()
        {
            Parse(value);
        }
    }
}
