
/*
 * Builds an ErrorsToLine from text, parsing it after default construction.
 */
namespace TalveTor.Fts.Common.Messages.ControlLines
{
	public partial class ErrorsToLine : ControlLine
	{
		public ErrorsToLine(string value)
			: this()
		{
			Parse(value);
		}
	}
}
