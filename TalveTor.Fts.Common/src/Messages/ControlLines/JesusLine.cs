/*
 * Lets a JesusLine be built from text: the parameterless constructor runs, then Parse fills it.
 */
using TalveTor.Fts.Common.Helpers;
using TalveTor.Fts.Common.Types;

namespace TalveTor.Fts.Common.Messages.ControlLines
{
    public partial class JesusLine : ControlLine
    {
        public JesusLine(string value) : this()
        {
            Parse(value);
        }
    }
}
