/*
 * Shows the SEEN-BY addresses of the TIC record currently selected in the shared binding as rows
 * in a read-only grid. Activate restores the saved grid layout and subscribes to selection
 * changes; Deactivate saves the layout to the same registry key and unsubscribes. On each
 * selection change the addresses are looked up through OleDbHelper, and addresses with no matching
 * node still get a row that carries only the address. The Address column sorts by a zero-padded
 * key, and double-clicking a row opens node details for its address.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using TalveTor.Fts.Common;
using TalveTor.Fts.Common.Tics;
using TalveTor.Fts.Common.Types;
using TalveTor.Fts.Nodelist.Models;
using TalveTor.ViaView.Helpers;

namespace TalveTor.ViaView.Panes
{
    public partial class TicDataSeenByPane : BaseTicPane
    {
        public TicDataSeenByPane()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        public override void Activate(BindingSource binding)
        {
            base.Activate(binding);

            gridView1.RestoreLayoutFromRegistry(
                Path.Combine(ConfigManager.ROOT_REGISTRY_PATH, "Preferences", "TicDataSeenByPane"));

            Binding.CurrentChanged += Binding_CurrentChanged;
            // Runs the handler once by hand so the grid shows the record already current when the
            // pane is activated, not only after the next change.
            Binding_CurrentChanged(Binding, EventArgs.Empty);
        }

	    void Binding_CurrentChanged(object sender, EventArgs e)
	    {
            var ticData = Binding.Current as TicData;
            // Anything that is not a TicData, including no current item, clears the grid with an
            // empty list.
            if (ticData == null)
            {
                gridControl1.DataSource = new List<LineItemSimple>();
                return;
            }

            var items = new List<FtsAddress>();
            foreach (var item in ticData.SeenbyLines)
                items.Add(item.Value);

            var helper = new OleDbHelper(Configuration.Logger);
            var nodes = helper.FindNodes(items);

            var newItems = new List<LineItemSimple>();
            foreach (var address in items)
            {
                // Matching uses zone, net and node only, so a point address takes the row of its
                // boss node when one is found.
                var item = nodes.Find(x => (x.AddressZone == address.Zone)
                                        && (x.AddressNet == address.Net)
                                        && (x.AddressNode == address.Node));
                if (item == null)
                {
                    item = new LineItemSimple();
                    item.Address = address.ToString();
                    // Padding each part to four digits makes string order follow numeric order,
                    // e.g. 2:5020/42.0 becomes "0002:5020/0042.0000".
                    item.SortableAddress = string.Format("{0}:{1}/{2}.{3}",
                                                            Convert.ToString(address.Zone).PadLeft(4, '0'),
                                                            Convert.ToString(address.Net).PadLeft(4, '0'),
                                                            Convert.ToString(address.Node).PadLeft(4, '0'),
                                                            Convert.ToString(address.Point).PadLeft(4, '0'));
                }
                newItems.Add(item);
            }

            gridControl1.DataSource = newItems;
            gridControl1.RefreshDataSource();
            gridView1.ShowFindPanel();
        }

        public override void Deactivate()
        {
            gridView1.SaveLayoutToRegistry(
                Path.Combine(ConfigManager.ROOT_REGISTRY_PATH, "Preferences", "TicDataSeenByPane"));
            // Unsubscribing keeps a deactivated pane from refilling its grid when the shared
            // binding moves.
            Binding.CurrentChanged -= Binding_CurrentChanged;
            base.Deactivate();
        }


	    void gridView1_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
		{
            if (e.Column.FieldName == "Address")
            {
                // Runs only for the Address column, whose SortMode is Custom; other columns keep
                // the grid's default sorting.
                e.Result = String.Compare((e.RowObject1 as LineItemSimple).SortableAddress,
                                          (e.RowObject2 as LineItemSimple).SortableAddress);
                e.Handled = true;
            }
		}

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
		    // The cursor position is mapped into grid coordinates, so double-clicks on headers or
		    // empty space are ignored by the InRow test.
		    GridHitInfo downHitInfo = gridView1.CalcHitInfo(gridControl1.PointToClient(Cursor.Position));
            if (downHitInfo.InRow)
            {
                var item = gridView1.GetRow(downHitInfo.RowHandle) as LineItemSimple;
                Configuration.LaunchNodeDetails(new FtsAddress(item.Address));
            }
        }
	}
}
