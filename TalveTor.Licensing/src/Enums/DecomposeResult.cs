namespace TalveTor.Licensing.Enums
{
    /// <summary>
    /// Provides an enumeration for end result of the license decomposing.
    /// </summary>
    public enum DecomposeResult
    {
        /// <summary>
        /// Invalid length of serial key
        /// </summary>
        InvalidLength = 0,

        /// <summary>
        /// Some other error.
        /// </summary>
        Error,

        /// <summary>
        /// Success result of decomposition.
        /// </summary>
        Success
    }
}
