/*
 * Builds an EidLine from text, parsing it after default construction.
 */
namespace TalveTor.Fts.Common.Messages.ControlLines
{
    public partial class EidLine : ControlLine
    {
        public EidLine(string value)
            : this()
        {
            Parse(value);
        }
    }
}
