namespace TalveTor.Licensing.Properties
{
    /// <summary>
    /// The texts of the licensing library.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Each text is a fixed English string and is not looked up through a ResourceManager, so
        /// the current UI culture has no effect.
        /// </summary>
        internal static string lbl_TS_Section { get { return "Licensing settings:"; } }
        /// <summary>
        /// There are six placeholders, so String.Format needs six arguments here or it throws a
        /// FormatException.
        /// </summary>
        internal static string lblProductKeyMask { get { return "{0}-{1}-{2}-{3}-{4}-{5}"; } }
        internal static string lblDateFormat { get { return "yyyy-MM-dd"; } }
        internal static string lblEx30000 { get { return "The product key could not be composed."; } }
        /// <summary>
        /// {0} receives the product key text exactly as it was given.
        /// </summary>
        internal static string lblEx30001 { get { return "The product key '{0}' has an invalid length."; } }
        internal static string lblEx30002 { get { return "The product key could not be decomposed."; } }
        internal static string lblEx30004 { get { return "The product key is not valid."; } }
        internal static string lblProductKeyToStrinType { get { return "Type: {0}"; } }
        internal static string lblProductKeyToStrinHeader { get { return "Header: {0}"; } }
        internal static string lblProductKeyToStrinCode { get { return "Product code: {0}"; } }
        internal static string lblProductKeyToStrinEdition { get { return "Edition: {0}"; } }
        internal static string lblProductKeyToStrinVersion { get { return "Version: {0}"; } }
        internal static string lblProductKeyToStrinCreated { get { return "Created: {0}"; } }
        internal static string lblProductKeyToStrinTrial { get { return "Trial days: {0}"; } }
        internal static string lblProductKeyToStrinRemaining { get { return "Days remaining: {0}"; } }
        internal static string lblProductKeyToStrinReference { get { return "Reference: {0}"; } }
    }
}
