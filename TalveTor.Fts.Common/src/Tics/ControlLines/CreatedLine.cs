/*
 * Builds a CreatedLine from text and strips an extra keyword prefix after the tag.
 */
using System;
using System.Collections.Generic;

using TalveTor.Fts.Common.Constants;


namespace TalveTor.Fts.Common.Tics.ControlLines
{
	public partial class CreatedLine : KeywordLine
	{
		public CreatedLine(string value)
			: this()
		{
			Parse(value);
		}

		protected override string RemoveTag(string value)
		{
			string result = base.RemoveTag(value);

			// The comparison ignores case using the current culture; on a match the first three
			// characters are dropped, whatever the constant holds.
			if(result.StartsWith(TicsConstants.C_KEYWORD_CREATED, true, null))
			{
				result = result.Remove(0, 3);
			}
			return result;
		}
	}
}
