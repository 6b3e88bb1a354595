namespace TalveTor.Fts.Common.Messages.ControlLines
{
    public partial class ControlLine
    {
        /// <summary>
        /// Message body lines end with a bare CR. The flags shape the tag segment: "^ATAG: ",
        /// "AREA:", "SEEN-BY: ", "--- " and so on.
        /// </summary>
        protected ControlLine(string tag, int maxLength, bool useStartOfHeader, bool useColonSeparator, bool spaceBeforeText)
            : base(tag, maxLength, TERM_CR)
        {
            UseStartOfHeader = useStartOfHeader;
            UseColonSeparator = useColonSeparator;
            SpaceBeforeText = spaceBeforeText;
            Reset();
        }

        /// <summary>
        /// A kludge line, "^ATAG: text", or "^ATAG text" when colon is false.
        /// </summary>
        protected ControlLine(string tag, bool colon = true)
            : this(tag, 80, true, colon, true)
        {
        }
    }
}
