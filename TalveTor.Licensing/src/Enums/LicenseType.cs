namespace TalveTor.Licensing.Enums
{
    /// <summary>
    /// Provides an enumeration with license types.
    /// </summary>
    public enum LicenseType
    {
        /// <summary>
        /// Trial license.
        /// </summary>
        Trial = 0,

        /// <summary>
        /// Fully working edition.
        /// </summary>
        Full
    }
}
