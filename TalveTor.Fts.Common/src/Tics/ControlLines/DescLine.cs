using TalveTor.Fts.Common.Tics;
using TalveTor.Fts.Common.Consts;

namespace TalveTor.Fts.Common.Tics.ControlLines
{
    /// <summary>
    /// Desc ControlLine.
    /// <example>
    /// Desc FMTOOLS File manager utilities and update tool
    /// </example>
    /// </summary>
    public partial class DescLine : KeywordLine
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="value">Value to parse. Can be null.</param>
        public DescLine(string value)
            : this()
        {
            // Parses the given text into the DescLine after the parameterless constructor has run.
            // The value may be null.
            Parse(value);
        }
    }
}
