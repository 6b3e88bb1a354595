namespace TalveTor.Licensing.Enums
{
    /// <summary>
    /// Provides a transform mode for licensing router.
    /// </summary>
    public enum TransformMode
    {
        /// <summary>
        /// Use Encrypt mode.
        /// </summary>
        Encrypt = 0,

        /// <summary>
        /// Use decrypt mode. 
        /// </summary>
        Decrypt
    }
}
