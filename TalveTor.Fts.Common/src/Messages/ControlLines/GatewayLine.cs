namespace TalveTor.Fts.Common.Messages.ControlLines
{
    public partial class GatewayLine : ControlLine
    {
        /// <summary>
        /// Initialize the Gateway line.
        /// </summary>
        /// <param name="value">The kludge content.</param>
        public GatewayLine(string value)
            : this()
        {
            // Chains to the default constructor so the line starts reset, then parses the given
            // kludge text.
            Parse(value);
        }
    }
}
