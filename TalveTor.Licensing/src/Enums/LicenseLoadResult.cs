namespace TalveTor.Licensing.Enums
{
    /// <summary>
    /// Provides a possible load result results.
    /// </summary>
    public enum LicenseLoadResult
    {
        /// <summary>
        /// File not found.
        /// </summary>
        FileNotFound = 0,

        /// <summary>
        /// File invalid. Cannot be parsed.
        /// </summary>
        FileInvalid,

        /// <summary>
        /// The product ID does not match with actual product ID.
        /// </summary>
        WrongProductID,

        /// <summary>
        /// Some other error.
        /// </summary>
        Error,

        /// <summary>
        /// Success.
        /// </summary>
        Success
    }
}
