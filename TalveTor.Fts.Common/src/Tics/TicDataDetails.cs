using System.Linq;
using System.Text;

namespace TalveTor.Fts.Common.Tics
{
    /// <summary>
    /// TIC Details information.
    /// This is extra information appended to specific control lines at the very end
    /// of pre-TIC-2012 TIC files.
    /// TIC 2012 onwards may have this data in a different location.
    /// </summary>
    public class TicDataDetails
    {
        /// <summary>
        /// Container TicData.
        /// </summary>
        public TicData Parent { get; private set; }

        /// <summary>
        /// Flag if details are set as corrupt or inconsistent with the rest of the TIC.
        /// This is a possibility since the Details are actually quite arbitrary,
        /// and its creation from NDCBDS may not be perfect.
        /// </summary>
        public bool IsCorrupt { get; internal set; }

        /// <summary>
        /// Total size of the (non-detail) measured lines in TIC data.
        /// </summary>
        public long Size { get; set; }

        /// <summary>
        /// Status message indicating any discrepancies in the Detail control lines.
        /// </summary>
        public string StatusMessage { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">Container TicData.</param>
        public TicDataDetails(TicData parent)
        {
            // Init must run after Parent is set, so every new instance starts flagged corrupt with
            // an empty status until something clears the flag.
            Parent = parent;
            Init();
        }

        /// <summary>
        /// Reset point: puts the details back to corrupt with no status message. Size is not
        /// touched here and keeps its last value.
        /// </summary>
        internal void Init()
        {
            IsCorrupt = true;
            StatusMessage = string.Empty;
        }

        /// <summary>
        /// Creates a human-readable text output of the details.
        /// </summary>
        /// <returns>Human-readable details text.</returns>
        /// <remarks>
        /// MAINTAINER NOTE: the output text is significant because it supports NDCBDS.
        /// </remarks>
        public override string ToString()
        {
            // The exact label text and line order matter because NDCBDS reads this output, so keep
            // each label unchanged.
            var sb = new StringBuilder();

            sb.AppendLine(string.Format("TIC Details Valid: {0}", !IsCorrupt));
            sb.AppendLine(string.Format("TIC Details Total Size: {0}", Size));
            sb.AppendLine(string.Format("TIC Details Status Message: {0}", StatusMessage));

            return sb.ToString();
        }
    }
}
