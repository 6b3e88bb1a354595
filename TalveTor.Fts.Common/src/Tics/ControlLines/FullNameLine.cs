namespace TalveTor.Fts.Common.Tics.ControlLines
{
    /// <summary>
    /// This is NOT a valid control line.
    /// However, it is contained in the TIC file.
    /// The Full Name of the file would have been PROGRAMNAME:actual-file-name.
    /// </summary>
    public partial class FullNameLine : KeywordLine
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="value">Raw line of text.</param>
        public FullNameLine(string value) : this()
        {
            // Parsing runs after the parameterless constructor has set up the keyword state.
            Parse(value);
        }
    }
}
