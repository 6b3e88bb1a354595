using System.Collections;
using TalveTor.Fts.Common.Tics;

namespace TalveTor.ViaView.Panes
{
    /// <summary>
    /// Shows the text of the TIC file current in TicDataForm as it stands in the file.
    /// </summary>
    public class TicDataBodyPane : BaseTicPane
    {
        public TicDataBodyPane()
            : base("Tic file contents")
        {
            Name = "TicDataBodyPane";
        }

        protected override IEnumerable ReadItems(object current)
        {
            var ticData = (TicData)current;
            return ticData.Parent.ReadLinesAll(ticData.FileName);
        }
    }
}
