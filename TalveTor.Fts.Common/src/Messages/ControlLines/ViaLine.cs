/*
 * Builds a ViaLine from text, parsing it after default construction.
 */
namespace TalveTor.Fts.Common.Messages.ControlLines
{
	public partial class ViaLine : ControlLine
	{
		public ViaLine(string value)
			: this()
		{
			Parse(value);
		}
	}
}
