namespace TalveTor.Fts.Common.Tics.ControlLines
{
    /// <summary>
    /// Represents the File name line, which includes the full path. 
    /// </summary>
    public partial class FileLine : KeywordLine
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="value">Raw line of text containing file information.</param>
        public FileLine(string value) : this()
        {
            // The parameterless constructor runs first, and only then is the raw line parsed.
            Parse(value);
        }
    }
}
