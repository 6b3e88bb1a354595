/*
 * Charset control line that parses its raw text as soon as it is constructed.
 */
namespace TalveTor.Fts.Common.Messages.ControlLines
{
    public partial class CharsetLine : ControlLine
    {
        public CharsetLine(string value)
            : this()
        {
            Parse(value);
        }
    }
}
