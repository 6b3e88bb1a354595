/*
 * Lets a XFtnToLine be built from text: the parameterless constructor runs, then Parse fills it.
 */
using TalveTor.Fts.Common.Helpers;
using TalveTor.Fts.Common.Types;

namespace TalveTor.Fts.Common.Messages.ControlLines
{
    public partial class XFtnToLine : ControlLine
    {
        public XFtnToLine(string value) : this()
        {
            Parse(value);
        }
    }
}
