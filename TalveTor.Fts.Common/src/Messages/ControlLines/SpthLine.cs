/*
 * SPTH control line that parses its raw text as soon as it is constructed.
 */
namespace TalveTor.Fts.Common.Messages.ControlLines
{
    public partial class SpthLine : ControlLine
    {
        public SpthLine(string value)
            : this()
        {
            Parse(value);
        }
    }
}
