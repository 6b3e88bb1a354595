namespace TalveTor.Fts.Common.Messages.ControlLines
{
    /// <summary>
    /// Represents a Sot ControlLine.
    /// </summary>
    public partial class SotLine : ControlLine
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="value">Value to parse. Can be null.</param>
        public SotLine(string value)
            : this()
        {
            // Runs the base parse on the value once the parameterless constructor has initialised
            // the line.
            Parse(value);
        }
    }
}
