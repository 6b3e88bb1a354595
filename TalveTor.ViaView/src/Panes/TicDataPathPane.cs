using System.Collections;
using TalveTor.Fts.Common.Tics;

namespace TalveTor.ViaView.Panes
{
    /// <summary>
    /// Lists the PATH lines of the TIC file current in TicDataForm: each system the file passed and
    /// when; double-click opens the node.
    /// </summary>
    public class TicDataPathPane : BaseTicPane
    {
        public TicDataPathPane()
            : base("Tic file PATH data", "Address|Address|150", "Date|Date|200")
        {
            Name = "TicDataPathPane";
        }

        protected override IEnumerable ReadItems(object current)
        {
            return ((TicData)current).PathLines;
        }
    }
}
