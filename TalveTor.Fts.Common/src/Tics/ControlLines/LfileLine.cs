namespace TalveTor.Fts.Common.Tics.ControlLines
{
    /// <summary>
    /// File keyword line
    /// </summary>
    public partial class LfileLine : KeywordLine
    {
        /// <summary>
        /// New a file control line
        /// </summary>
        public LfileLine(string value)
            : this()
        {
            Parse(value);
        }
    }
}
