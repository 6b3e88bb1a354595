/*
 * Builds a ReceiptRequestLine from text, parsing it after default construction.
 */
namespace TalveTor.Fts.Common.Tics.ControlLines
{
    public partial class ReceiptRequestLine : KeywordLine
    {
        public ReceiptRequestLine(string value)
            : this()
        {
            Parse(value);
        }

    }
}
