namespace TalveTor.Fts.Nodelist.Enums
{
    /// <summary>
    /// The keyword of a nodelist line. Names are the nodelist words (KeywordField parses them
    /// case-sensitively) and values index KeywordField's text table; the viewer stores the value, so the
    /// numbering stays fixed.
    /// </summary>
    public enum Keyword
    {
        Empty = 0,
        Hold = 1,
        Pvt = 2,
        Down = 3,
        Drk = 4,
        Host = 5,
        Hub = 6,
        Point = 7,
        Pop = 8,
        Region = 9,
        Zone = 10,
        Boss = 11
    }
}
