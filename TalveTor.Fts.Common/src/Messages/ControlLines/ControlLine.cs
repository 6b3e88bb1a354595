using TalveTor.Fts.Common.Interfaces;
using System;

namespace TalveTor.Fts.Common.Messages.ControlLines
{
    public partial class ControlLine : Types.TagValueLine, IControlLine
    {
        /// <summary>
        /// Tries the configured segment first, then the same tag without the colon.
        /// </summary>
        public override bool TagMatches(string value)
        {
            bool result = base.TagMatches(value);

            // If the this.TagSegment (func) does not match then try not using a colon
            if(!result && UseColonSeparator)
            {
                // Only when a colon is configured; the start-of-header and space settings stay as
                // configured.
                result = value.StartsWith(GetTagSegment(UseStartOfHeader, Tag, !UseColonSeparator, SpaceBeforeText), true, null);
            }

            return result;
        }

        protected string GetTagSegment(bool useStartOfHeader, string tag, bool useColonSeparator, bool spaceBeforeText)
        {
            // Order is start-of-header marker, tag, optional colon, optional space.
            return string.Format("{0}{1}{2}{3}", useStartOfHeader ? FidoMessage.ASCII_CTRL_A : string.Empty, tag, useColonSeparator ? ":" : string.Empty,
                                                spaceBeforeText ? " " : string.Empty);
        }

        /// <summary>
        /// Returns back the tag. This can be overridden if the output tag needs to be formated
        /// differently that it is stored in memory. Result should be like this:  " TAG: " etc.
        /// </summary>
        public override string TagSegment
        {
            get
            {
                return this.GetTagSegment(UseStartOfHeader, Tag, UseColonSeparator, SpaceBeforeText);
            }
        }

        protected bool UseStartOfHeader { get; private set; }

        protected bool UseColonSeparator { get; private set; }

        protected bool SpaceBeforeText { get; private set; }
    }
}
