namespace TalveTor.Fts.Common.Messages.ControlLines
{
    /// <summary>
    /// Note control line
    /// </summary>
    public partial class NoteLine : ControlLine
    {
        /// <summary>
        /// New a note control line
        /// </summary>
        public NoteLine(string value)
            : this()
        {
            // The base constructor runs first, so parsing fills a line already set to its
            // defaults.
            Parse(value);
        }
    }
}
