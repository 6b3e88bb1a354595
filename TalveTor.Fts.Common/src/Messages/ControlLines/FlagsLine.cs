/*
 * Builds a FlagsLine from text and loosens tag matching so prefixed values are still recognized.
 */
using System;

using TalveTor.Fts.Common.Interfaces;

namespace TalveTor.Fts.Common.Messages.ControlLines
{
	public partial class FlagsLine : ControlLine
	{
		public FlagsLine(string value)
			: this()
		{
			Parse(value);
		}

		public override bool TagMatches(string value)
		{
			bool result = base.TagMatches(value);

			if(!result)
			{
				// If the base match fails, any non-empty value starting with the tag segment built
				// with the final flag false is accepted.
				result = !string.IsNullOrEmpty(value) && value.StartsWith(GetTagSegment(UseStartOfHeader, Tag, UseColonSeparator, false));
			}
			return result;
		}

	}
}
