using TalveTor.Fts.Common.Consts;

namespace TalveTor.Fts.Common.Messages.ControlLines
{
    /// <summary>
    /// Domain ControlLine.
    /// </summary>
    public partial class DomainLine : ControlLine
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="value">Value to parse. Can be null.</param>
        public DomainLine(string value)
            : this()
        {
            // Runs the base parse on the raw value once the parameterless constructor has
            // initialised the line.
            Parse(value);
        }
    }
}
