namespace TalveTor.ViaView.Common
{
    /// <summary>
    /// The texts of the TIC files group pane.
    /// </summary>
    public static class Constants
    {
        public const string TIC_OPEN_STR = "TIC files";
        /// <summary>
        /// The ampersand marks the next letter as the menu access key. {0} is filled by
        /// String.Format.
        /// </summary>
        public const string TIC_OPEN_F_STR = "&Open {0}";
        public const string TIC_FILE_TITLE_F = "TIC file {0}";
        public const string TIC_FILE_TEXT = "Double-click to open the TIC file.";
        /// <summary>
        /// The \r\n splits the text into two lines.
        /// </summary>
        public const string TIC_FILE_CLICK_TO_VIEW_TEXT_F = "The TIC files are in the '{0}' directory.\r\nTo open a TIC file, double-click its card.";
    }
}
