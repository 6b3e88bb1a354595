using TalveTor.Fts.Common.Consts;

namespace TalveTor.Fts.Common.Messages.ControlLines
{
    /// <summary>
    /// Gate ControlLine.
    /// </summary>
    public partial class GateLine : ControlLine
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="value">Value to parse. Can be null.</param>
        public GateLine(string value)
            : this()
        {
            // Runs the base parse on the raw value once the parameterless constructor has
            // initialised the line.
            Parse(value);
        }
    }
}
