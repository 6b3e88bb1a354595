using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using TalveTor.Fts.Common.Types;
using TalveTor.Fts.Nodelist.Models;
using TalveTor.ViaView.Enums;
using TalveTor.ViaView.Helpers;

namespace TalveTor.ViaView.Panes
{
    /// <summary>
    /// The nodes of the selected network, as imported from its nodelist: a tree of zones, regions,
    /// hosts and hubs with their nodes (each row under the row its ParentID names), or the same rows
    /// as a flat list sorted by address. Double-clicking a row shows the node's details. Text and
    /// Hex show the nodelist file itself.
    /// </summary>
    public class NodeListPane : RawPane
    {
        // Field, caption and width of each column; the tree and the flat grid show the same ones.
        private static readonly string[,] ListColumns = {
            { "Address", "Address", "110" }, { "Keyword", "Keyword", "70" }, { "NodeName", "Node/System Name", "200" },
            { "Location", "Location", "160" }, { "SysOpName", "SysOp Name", "140" }, { "PhoneNumber", "Phone Number", "120" },
            { "BaudRate", "Baud Rate", "70" }, { "Flags", "Flags", "260" } };

        private System.ComponentModel.IContainer components;
        private TreeList treeList;
        private GridControl gridControl;
        private GridView gridView;
        private BarSubItem layoutMenu;
        /// <summary>
        /// Tree layout until RestoreFromRegistry reads the saved choice.
        /// </summary>
        private bool isHierarchical = true;

        public NodeListPane()
        {
            components = null;
            InitializeComponent();
            RegistryPaneName = "NodeListPane";
        }

        public override void Activate(bool wasActive)
        {
            // The rows are read again on every activation, since the same pane serves every network.
            new OleDbHelper(Configuration.Logger).Load(Items, Details.ActiveParameters.NetworkItem.NetworkID, FromNodelist);
            if (!wasActive)
            {
                // Restores the column layouts and the tree-or-flat choice. isHierarchical must be
                // set before base.Activate, whose DetermineProtection uses it to decide which
                // control shows.
                RestoreFromRegistry(treeList, gridView, out isHierarchical);
            }
            // Both controls are bound to the same list, so switching layout needs no reload.
            treeList.DataSource = Items;
            treeList.RefreshDataSource();
            gridControl.DataSource = Items;
            gridControl.RefreshDataSource();

            // The layout menu must exist before base.Activate sets the viewer mode, which runs
            // DetermineProtection.
            if (layoutMenu == null)
            {
                RibbonBarManager manager = MainForm.Ribbon.Manager;
                // GroupIndex 3 makes the two check items exclusive, so only one layout is checked
                // at a time.
                layoutMenu = new BarSubItem(manager, "List layout", new BarItem[] {
                        new BarCheckItem(manager) { Name = "iListHierarchical", Caption = "Hierarchical tree", GroupIndex = 3, Checked = true },
                        new BarCheckItem(manager) { Name = "iListFlat", Caption = "Flat list sorted by address", GroupIndex = 3 } })
                {
                    Name = "iListLayout", ImageIndex = 14, LargeImageIndex = 16
                };
                MainForm.displayPageGroup.ItemLinks.Add(layoutMenu);
                // Starts a new group in the ribbon page group, separating the menu from the items
                // before it.
                layoutMenu.Links[0].BeginGroup = true;
            }

            base.Activate(wasActive);
            AppHelp.SetHelpInfo(HelpKeyword, treeList, gridControl);
            // Counted after the load above, so it reflects the selected network.
            MainForm.siStatus.Caption = string.Format("{0} entries", Items.Count);
        }

        public override void Deactivate()
        {
            AppHelp.ResetShowHelp(treeList, gridControl);
            // The menu belongs to this pane alone. It is taken off the ribbon and disposed here,
            // then built again on the next activation.
            if (layoutMenu != null)
            {
                MainForm.displayPageGroup.ItemLinks.Remove(layoutMenu);
                layoutMenu.Dispose();
                layoutMenu = null;
            }
            // The layout choice is saved with the column layouts so RestoreFromRegistry can bring
            // it back.
            SaveToRegistry(treeList, gridView, isHierarchical);
            base.Deactivate();
        }

        public override void DetermineProtection()
        {
            // The base shows the active view (GetMainControl) in Native mode; the other one stays hidden.
            base.DetermineProtection();
            (isHierarchical ? (Control)gridControl : treeList).Visible = false;

            // Switching layout applies only in Native mode, where the tree or grid is shown.
            // layoutMenu must exist whenever this runs.
            layoutMenu.Visibility = ViewerMode == ViewerMode.Native ? BarItemVisibility.Always : BarItemVisibility.Never;
            ((BarCheckItem)layoutMenu.ItemLinks[0].Item).Checked = isHierarchical;
            ((BarCheckItem)layoutMenu.ItemLinks[1].Item).Checked = !isHierarchical;
        }

        protected override void Ribbon_ItemClick(object sender, ItemClickEventArgs e)
        {
            base.Ribbon_ItemClick(sender, e);
            // The base handles its own items first; only the two layout items are handled here.
            switch (e.Item.Name)
            {
                case "iListHierarchical":
                    // DetermineProtection swaps the visible control and updates the check marks.
                    isHierarchical = true;
                    DetermineProtection();
                    break;
                case "iListFlat":
                    isHierarchical = false;
                    DetermineProtection();
                    break;
            }
        }

        protected override Control GetMainControl()
        {
            return isHierarchical ? (Control)treeList : gridControl;
        }

        /// <summary>The list in ConfigManager that holds this pane's rows.</summary>
        protected virtual List<LineItemSimple> Items
        {
            get { return Configuration.NodeListItems; }
        }

        /// <summary>True for the nodelist (NodelistView), false for the point list (PointlistView).</summary>
        protected virtual bool FromNodelist
        {
            get { return true; }
        }

        protected override string HelpKeyword
        {
            get { return AppHelpHelper.HTML_NETWORKDEFS_NODELIST; }
        }

        protected override string ListCaption
        {
            get { return "Node list"; }
        }

        private void treeList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // node.Id is the row's index in Items, the list the tree is bound to.
            TreeListNode node = treeList.CalcHitInfo(e.Location).Node;
            if (node != null)
            {
                LaunchNodeDetails(Items[node.Id]);
            }
        }

        private void gridView_DoubleClick(object sender, EventArgs e)
        {
            // DoubleClick carries no position, so the cursor's screen position is converted to
            // grid coordinates to find the row.
            GridHitInfo hitInfo = gridView.CalcHitInfo(gridControl.PointToClient(Cursor.Position));
            if (hitInfo.InRow)
            {
                LaunchNodeDetails(gridView.GetRow(hitInfo.RowHandle) as LineItemSimple);
            }
        }

        private void LaunchNodeDetails(LineItemSimple item)
        {
            Configuration.LaunchNodeDetails(new FtsAddress(item.Address));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.treeList = new TreeList();
            this.gridControl = new GridControl();
            this.gridView = new GridView();
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.SuspendLayout();
            TreeListColumn[] treeColumns = new TreeListColumn[ListColumns.GetLength(0)];
            GridColumn[] gridColumns = new GridColumn[treeColumns.Length];
            for (int i = 0; i < treeColumns.Length; i++)
            {
                string field = ListColumns[i, 0];
                int width = int.Parse(ListColumns[i, 2]);
                treeColumns[i] = new TreeListColumn { Caption = ListColumns[i, 1], FieldName = field, Name = field + "TreeColumn", Visible = true, VisibleIndex = i, Width = width };
                gridColumns[i] = new GridColumn { Caption = ListColumns[i, 1], FieldName = field, Name = field + "GridColumn", Visible = true, VisibleIndex = i, Width = width };
            }
            // 
            // treeList
            // 
            this.treeList.Columns.AddRange(treeColumns);
            this.treeList.Dock = DockStyle.Fill;
            this.treeList.KeyFieldName = "ReferenceID";
            this.treeList.ParentFieldName = "ParentID";
            this.treeList.Name = "treeList";
            this.treeList.OptionsBehavior.Editable = false;
            this.treeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeList.OptionsView.AutoWidth = false;
            this.treeList.OptionsView.ShowFocusedFrame = false;
            this.treeList.OptionsView.ShowIndicator = false;
            this.treeList.OptionsView.ShowRoot = true;
            this.treeList.TabIndex = 0;
            this.treeList.MouseDoubleClick += new MouseEventHandler(this.treeList_MouseDoubleClick);
            // 
            // gridView
            // 
            // Addresses sort by their zero-padded form, so 2:5020/52 comes before 2:5020/100.
            gridColumns[0].FieldNameSortGroup = "SortableAddress";
            gridColumns[0].SortMode = ColumnSortMode.Value;
            this.gridView.Columns.AddRange(gridColumns);
            this.gridView.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.Editable = false;
            this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView.OptionsView.ColumnAutoWidth = false;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowIndicator = false;
            this.gridView.SortInfo.AddRange(new GridColumnSortInfo[] { new GridColumnSortInfo(gridColumns[0], ColumnSortOrder.Ascending) });
            this.gridView.DoubleClick += new EventHandler(this.gridView_DoubleClick);
            // 
            // gridControl
            // 
            this.gridControl.Dock = DockStyle.Fill;
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.TabIndex = 1;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView });
            // 
            // NodeListPane
            // 
            this.Controls.Add(this.treeList);
            this.Controls.Add(this.gridControl);
            this.Name = "NodeListPane";
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
