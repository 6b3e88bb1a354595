namespace TalveTor.IO.Compression.Rar4
{
    /// <summary>
    /// The order runs from least to most parsing, with Complete reading everything.
    /// </summary>
    public enum ReadMode
    {
        HeaderOnly,     // only header is parsed, data blocks are skipped
        PackSizeOnly,   // only pack size is read, data not parsed at all
        PackSizeToEnd,  // packsize there is read, the rest is parsed
        Complete
    }
}
