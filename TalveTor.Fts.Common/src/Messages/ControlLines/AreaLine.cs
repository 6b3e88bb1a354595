/*
 * Area control line that parses its raw text on construction and accepts more tag forms than the
 * base class when matching.
 */
using System;

namespace TalveTor.Fts.Common.Messages.ControlLines
{
    public partial class AreaLine : ControlLine
    {
        public AreaLine(string value)
            : this()
        {
            Parse(value);
        }

        /// <summary>
        /// When the base match fails, falls back to a prefix test against the segment GetTagSegment
        /// builds.
        /// </summary>
        public override bool TagMatches(string value)
        {
            bool result = base.TagMatches(value);
            if (!result && !string.IsNullOrEmpty(value))
            {
                result = value.StartsWith(GetTagSegment(true, Tag, UseColonSeparator, SpaceBeforeText));
            }
            return result;
        }
    }
}
