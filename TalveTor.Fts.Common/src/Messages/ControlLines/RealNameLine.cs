using TalveTor.Fts.Common.Consts;

namespace TalveTor.Fts.Common.Messages.ControlLines
{
    /// <summary>
    /// RealName ControlLine.
    /// </summary>
    public partial class RealNameLine : ControlLine
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="value">Value to parse. Can be null.</param>
        public RealNameLine(string value)
            : this()
        {
            // Runs the base parse on the raw value once the parameterless constructor has
            // initialised the line.
            Parse(value);
        }
    }
}
