
namespace TalveTor.IO.Compression.Arc
{
    /// <summary>
    /// ControlHeader has same functionality as a FileHeader
    /// </summary>
    public class ControlHeader : FileHeader
    {
        /// <summary>
        /// Read the same way as a file header, but its data is not skipped.
        /// </summary>
        public ControlHeader(PrefixHeader prefix) : base(prefix)
        {
        }
    }
}
