namespace TalveTor.Fts.Common.Messages.ControlLines
{
    /// <summary>
    /// Mood control line
    /// </summary>
    public partial class MoodLine : ControlLine
    {
        /// <summary>
        /// New a mood control line
        /// </summary>
        public MoodLine(string value)
            : this()
        {
            // The base constructor runs first, so parsing fills a line already set to its
            // defaults.
            Parse(value);
        }
    }
}
