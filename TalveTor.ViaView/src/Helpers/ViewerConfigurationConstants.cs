namespace TalveTor.ViaView.Helpers
{
    /// <summary>
    /// Formats of the viewer panes' captions.
    /// </summary>
    public static class ViewerConfigurationConstants
    {
        /// <summary>A text followed directly by a second one, which is blank or brings its own separator.</summary>
        public const string TextBlankBracketed = "{0}{1}";
    }
}
