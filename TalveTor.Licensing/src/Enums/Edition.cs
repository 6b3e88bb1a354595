namespace TalveTor.Licensing.Enums
{
    /// <summary>
    /// Provides information about edition of solution with corresponds to license.
    /// </summary>
    public enum Edition
    {
        /// <summary>
        /// Standard edition.
        /// </summary>
        Standard = 0,

        /// <summary>
        /// Professional.
        /// </summary>
        Professional,

        /// <summary>
        /// Enterprise edition.
        /// </summary>
        Enterprise,

        /// <summary>
        /// Ultimate edition.
        /// </summary>
        Ultimate
    }
}
