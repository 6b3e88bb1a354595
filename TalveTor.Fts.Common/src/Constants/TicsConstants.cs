namespace TalveTor.Fts.Common.Constants
{
    /// <summary>
    /// Fixed words of the TIC file keywords.
    /// </summary>
    public static class TicsConstants
    {
        /// <summary>Follows the keyword in "Created by &lt;program&gt;".</summary>
        public const string C_KEYWORD_CREATED = "by ";
    }
}
