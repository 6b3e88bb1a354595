namespace TalveTor.Licensing.Enums
{
    /// <summary>
    /// Provides an algorithm hash for right hash generation.
    /// </summary>
    public enum AlgorithmHash
    {
        /// <summary>
        /// None hash. Wrong hash. This is mostly used when you need to check something that has invalid hash.
        /// </summary>
        None = 0,

        /// <summary>
        /// Use SHA1 hash.
        /// </summary>
        SHA1,

        /// <summary>
        /// Use SHA256 hash.
        /// </summary>
        SHA256,

        /// <summary>
        /// Use SHA384 hash.
        /// </summary>
        SHA384,

        /// <summary>
        /// Use SHA512 hash.
        /// </summary>
        SHA512,

        /// <summary>
        /// MD5 hash
        /// </summary>
        MD5
    }
}
