using System;
using System.Runtime.CompilerServices;

using TalveTor.Fts.Common.Interfaces;

namespace TalveTor.Fts.Common.Messages.ControlLines
{
    /// <summary>
    /// This class represents a tear line control line.
    /// </summary>
    public partial class TearLine : ControlLine
    {
        #region public constructors

        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TearLine(string value)
            : this()
        {
            this.Parse(value);
        }

        #endregion
        #region public methods

        /// <summary>
        /// Determines whether the value matches the base tag or starts with the tag segment
        /// without a trailing separator, and returns true, then.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool TagMatches(string value)
        {
            // The base comparison is tried first; the looser prefix test only runs when it fails.
            bool match = base.TagMatches(value);
            if (!match)
            {
                // The segment is built without its trailing separator, so a tear line that carries
                // text right after the tag still matches.
                match = (!string.IsNullOrEmpty(value)
                    && value.StartsWith(this.GetTagSegment(this.UseStartOfHeader, this.Tag, this.UseColonSeparator, false)));
            }
            return match;
        }

        #endregion
    }
}
