/*
 * Builds a DateLine from text, parsing it after default construction.
 */
namespace TalveTor.Fts.Common.Tics.ControlLines
{
	public partial class DateLine : DateTimeKeywordLine
    {
		public DateLine(string value)
			: this()
		{
			Parse(value);
		}

    }
}
