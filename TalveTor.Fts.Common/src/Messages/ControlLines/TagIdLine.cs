/*
 * Chains to the parameterless constructor before parsing, so tag settings exist when Parse matches
 * value.
 */
using TalveTor.Fts.Common.Types;

namespace TalveTor.Fts.Common.Messages.ControlLines
{
    public partial class TagIdLine : ControlLine
    {
        public TagIdLine(string value)
            : this()
        {
            this.Parse(value);
        }
    }
}
