using TalveTor.Fts.Common.Consts;
using TalveTor.Fts.Common.Tics;

namespace TalveTor.Fts.Common.Tics.ControlLines
{
    /// <summary>
    /// Magic ControlLine.
    /// <example>
    /// Magic FMTOOLS
    /// </example>
    /// </summary>
    public partial class MagicLine : KeywordLine
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="value">Value to parse. Can be null.</param>
        public MagicLine(string value)
            : this()
        {
            // The value passes through unchanged. The MagicLine is built first and then parsed, so
            // a null value is allowed.
            Parse(value);
        }
    }
}
