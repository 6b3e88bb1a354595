using System.Collections;
using System.Linq;
using TalveTor.Fts.Common.Tics;

namespace TalveTor.ViaView.Panes
{
    /// <summary>
    /// Lists the long description (LDESC lines) of the TIC file current in TicDataForm, a row a
    /// line.
    /// </summary>
    public class TicDataLDescPane : BaseTicPane
    {
        public TicDataLDescPane()
            : base("Tic file long description", "Line|Description|750")
        {
            Name = "TicDataLDescPane";
        }

        protected override IEnumerable ReadItems(object current)
        {
            return ((TicData)current).LDescLines.Select(l => new LineInfo { Line = l.Text }).ToList();
        }
    }
}
