/*
 * Pairs an FtsAddress with free-text information in a plain settable holder.
 */
using TalveTor.Fts.Common.Types;

namespace TalveTor.ViaView.Panes
{
    public class ViaInfo
    {
        #region "Public Properties"

        public FtsAddress Address { get; set; }

        public string Information { get; set; }

        #endregion
    }
}
