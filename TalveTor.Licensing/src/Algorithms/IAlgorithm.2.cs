namespace TalveTor.Licensing.Algorithms
{
    using Enums;

    /// <summary>
    /// Provides a main algorithm interface.
    /// </summary>
    public interface IAlgorithm
    {
        #region Methods
        /// <summary>
        /// Decrypts the specified source.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns>Decrypted string.</returns>
        string Decrypt(string source);

        /// <summary>
        /// Encrypts the specified source.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns>Encrypted string</returns>
        string Encrypt(string source);

        /// <summary>
        /// Transforms the specified data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="mode">The transform mode.</param>
        /// <returns>Transformed data.</returns>
        byte[] Transform(byte[] data, TransformMode mode);
        #endregion
    }
}
