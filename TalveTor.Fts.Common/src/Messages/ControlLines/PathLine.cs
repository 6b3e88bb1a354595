/*
 * Gives this line a constructor that chains to the parameterless one and then parses the value.
 */
using TalveTor.Fts.Common.Types;

namespace TalveTor.Fts.Common.Messages.ControlLines
{
    public partial class PathLine : ControlLine
    {
        public PathLine(string value) :
            this()
        {
            Parse(value);
        }
    }
}
