
/*
 * Builds a ReplyToLine from text, parsing it after default construction.
 */
namespace TalveTor.Fts.Common.Messages.ControlLines
{
	public partial class ReplyToLine : ControlLine
	{
		public ReplyToLine(string value)
			: this()
		{
			Parse(value);
		}

    }
}
