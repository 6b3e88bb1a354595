namespace TalveTor.Fts.Nodelist.Models
{
    /// <summary>
    /// Text shared by the nodelist writers.
    /// </summary>
    public static class NodelistString
    {
        /// <summary>Separates the fields and flags of a nodelist line.</summary>
        public const string ITEM_SEPARATOR = ",";
    }
}
