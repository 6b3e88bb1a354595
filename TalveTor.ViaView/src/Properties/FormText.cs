namespace TalveTor.ViaView.Properties
{
    /// <summary>
    /// The texts of the stored messages group pane.
    /// </summary>
    public static class FormText
    {
        public const string BtnOpen = "&Open";
        public const string OpenFileName = "&Open {0}";
        public const string FileName = "Message {0}";
        public const string ToolTipReopenFile = "Double-click to open the message.";
        public const string Msgs = "Stored messages";
    }
}
