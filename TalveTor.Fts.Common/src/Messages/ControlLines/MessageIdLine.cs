

/*
 * Builds a MessageIdLine from text, parsing it after default construction.
 */
namespace TalveTor.Fts.Common.Messages.ControlLines
{
	public partial class MessageIdLine : ControlLine
	{
		public MessageIdLine(string value)
			: this()
		{
			Parse(value);
		}
    }
}
