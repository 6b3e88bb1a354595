using System.Collections;
using System.Linq;
using TalveTor.Fts.Common.Tics;

namespace TalveTor.ViaView.Panes
{
    /// <summary>
    /// Lists the VIA lines of the TIC file current in TicDataForm: the address of each system and
    /// its note; double-click opens the node.
    /// </summary>
    public class TicDataViaPane : BaseTicPane
    {
        public TicDataViaPane()
            : base("Tic file VIA data", "Address|Address|150", "Information|Information|600")
        {
            Name = "TicDataViaPane";
        }

        protected override IEnumerable ReadItems(object current)
        {
            return ((TicData)current).ViaLines.Select(v => new ViaInfo { Address = v.Address, Information = v.Information }).ToList();
        }
    }
}
