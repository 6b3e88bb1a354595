namespace TalveTor.ViaView.Properties
{
    /// <summary>
    /// The texts of the viewer panes' menus and tooltips, and their registry name.
    /// </summary>
    public static class Strings
    {
        /// <summary>
        /// Plays the part of RegistryPaneName for the base pane, as "TicPane" does for TicPane.
        /// </summary>
        public const string ViewerRegistryPaneName = "BaseViewerPane";
        public const string ViewerMenuCaption = "Viewer";
        public const string ViewerMenuNativeCaption = "Native";
        public const string ViewerMenuTextCaption = "Text";
        public const string ViewerMenuHexCaption = "Hexadecimal";
        public const string ViewerReadingPaneMenuCaption = "Reading pane";
        public const string ViewerReadingPaneMenuRightCaption = "Right";
        public const string ViewerReadingPaneMenuBottomCaption = "Bottom";
        public const string ViewerReadingPaneMenuOffCaption = "Off";
        /// <summary>
        /// {0} is the file name, as in TicPane's own tip title.
        /// </summary>
        public const string ViewerTipTitle = "Contents of {0}";
        public const string ViewerTextTip = "The file is shown as text. Choose Viewer > Native or Hexadecimal for the other views.";
        public const string ViewerHexTip = "The file is shown as a hexadecimal dump, 16 bytes a row. Choose Viewer > Native or Text for the other views.";
    }
}
