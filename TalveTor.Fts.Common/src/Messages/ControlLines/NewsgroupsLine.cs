namespace TalveTor.Fts.Common.Messages.ControlLines
{
    /// <summary>
    /// Newsgroups control line
    /// </summary>
    public partial class NewsgroupsLine : ControlLine
    {
        /// <summary>
        /// New a newsgroups control line
        /// </summary>
        public NewsgroupsLine(string value)
            : this()
        {
            // Runs after the parameterless constructor so the parsed value overwrites the defaults
            // it set.
            Parse(value);
        }
    }
}
