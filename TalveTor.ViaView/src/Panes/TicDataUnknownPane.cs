using System.Collections;
using System.Linq;
using TalveTor.Fts.Common.Tics;

namespace TalveTor.ViaView.Panes
{
    /// <summary>
    /// Lists the lines of the TIC file current in TicDataForm that name no known keyword, as they
    /// stand in the file.
    /// </summary>
    public class TicDataUnknownPane : BaseTicPane
    {
        public TicDataUnknownPane()
            : base("Tic file unknown lines", "Line|Line|750")
        {
            Name = "TicDataUnknownPane";
        }

        protected override IEnumerable ReadItems(object current)
        {
            return ((TicData)current).UnknownLines.Select(l => new LineInfo { Line = l }).ToList();
        }
    }
}
