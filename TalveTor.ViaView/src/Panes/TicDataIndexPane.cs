using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TalveTor.Fts.Common.Tics;

namespace TalveTor.ViaView.Panes
{
    /// <summary>
    /// Lists the TIC file current in TicDataForm as name and value pairs: its file, then each
    /// single keyword line (Area, File, Crc, ...) with its value, in file order.
    /// </summary>
    public class TicDataIndexPane : BaseTicPane
    {
        public TicDataIndexPane()
            : base("Tic file index", "Name|Name|150", "Value|Value|600")
        {
            Name = "TicDataIndexPane";
        }

        protected override IEnumerable ReadItems(object current)
        {
            var ticData = (TicData)current;
            var items = new List<MessageDetailItem>
            {
                Detail("Tic file", ticData.FileName), Detail("ID", ticData.ID), Detail("Size", ticData.ReadDetails.Size),
                Detail("Status", ticData.ReadDetails.IsCorrupt ? ticData.ReadDetails.StatusMessage : "OK")
            };
            items.AddRange(ticData.Lines.Select(l => Detail(l.TagSegment.Trim(), l.Text)));
            return items;
        }
    }
}
