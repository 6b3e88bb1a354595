namespace TalveTor.Licensing.Enums
{
    /// <summary>
    /// Provides a list of all supported algorithms.
    /// </summary>
    public enum AlgorithmType
    {
        /// <summary>
        /// None algorithm, used in error processing
        /// </summary>
        None = 0,

        /// <summary>
        /// Use Rijndael algorithm.
        /// </summary>
        Rijndael,

        /// <summary>
        /// Use TripleDES algorithm.
        /// </summary>
        TripleDES,

        /// <summary>
        /// Use DES algorithm.
        /// </summary>
        DES
    }
}
