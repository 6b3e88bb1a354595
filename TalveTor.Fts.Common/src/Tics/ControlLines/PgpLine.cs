/*
 * Builds a PgpLine from text, parsing it after default construction.
 */
using TalveTor.Fts.Common.Constants;

namespace TalveTor.Fts.Common.Tics.ControlLines
{
	public partial class PgpLine : KeywordLine
	{
		public PgpLine(string value)
			: this()
		{
			Parse(value);
		}
	}
}
