using System.Collections;
using TalveTor.Fts.Common.Tics;

namespace TalveTor.ViaView.Panes
{
    /// <summary>
    /// Lists the APP lines of the TIC file current in TicDataForm: the application each names and
    /// the information it gives.
    /// </summary>
    public class TicDataAppPane : BaseTicPane
    {
        public TicDataAppPane()
            : base("Tic file APP data", "Application|Application|150", "Information|Information|600")
        {
            Name = "TicDataAppPane";
        }

        protected override IEnumerable ReadItems(object current)
        {
            return ((TicData)current).AppLines;
        }
    }
}
