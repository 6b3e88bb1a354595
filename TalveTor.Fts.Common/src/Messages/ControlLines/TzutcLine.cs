/*
 * Builds a TzutcLine from text, parsing it after default construction.
 */
namespace TalveTor.Fts.Common.Messages.ControlLines
{
	public partial class TzutcLine : ControlLine
	{
		public TzutcLine(string value)
			: this()
		{
			Parse(value);
		}
	}
}
