namespace TalveTor.Fts.Common.Messages.ControlLines
{
    public partial class TidLine : ControlLine
    {
        /// <summary>
        /// Initialize the Tid line.
        /// </summary>
        /// <param name="value">The kludge content.</param>
        public TidLine(string value)
            : this()
        {
            // Chains to the default constructor so the line starts reset, then parses the given
            // kludge text.
            Parse(value);
        }
    }
}
