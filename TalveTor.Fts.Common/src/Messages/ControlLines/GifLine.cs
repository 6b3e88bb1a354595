namespace TalveTor.Fts.Common.Messages.ControlLines
{
    public partial class GifLine : ControlLine
    {    
        /// <summary>
        /// Initialize the Gif line.
        /// </summary>
        /// <param name="value">The kludge content.</param>
        public GifLine(string value) : this()
        {
            // Runs the default constructor first, so the line is reset before the text is parsed.
            Parse(value);
        }
    }
}
