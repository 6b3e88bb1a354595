namespace TalveTor.ViaView.Helpers
{
    /// <summary>
    /// Application-wide constants.
    /// </summary>
    public static class AppConstants
    {
        /// <summary>The Open dialog's filter: the kinds of file ViaView knows, then all files.</summary>
        public const string DIALOG_FILTER = "Packets (*.$$$)|*.$$$|Mail bundles (*.mo?;*.tu?;*.we?;*.th?;*.fr?;*.sa?;*.su?)|*.mo?;*.tu?;*.we?;*.th?;*.fr?;*.sa?;*.su?|"
            + "Stored messages (*.$mo)|*.$mo|TIC files (*.tic)|*.tic|All files (*.*)|*.*";
    }
}
