using System.Collections;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using TalveTor.ViaView.Helpers;

namespace TalveTor.ViaView.Panes
{
    /// <summary>
    /// The echo areas of the selected network, as imported from its echo list into the database.
    /// Text and Hex show the echo list file itself.
    /// </summary>
    public class EchoListPane : RawPane
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Protected so FileListPane can add its columns to this same grid after this constructor
        /// has run.
        /// </summary>
        protected GridControl gridControl;
        protected GridView gridView;
        private GridColumn areaNameColumn;
        private GridColumn descriptionColumn;

        public EchoListPane()
        {
            components = null;
            InitializeComponent();
            // Key for the saved grid layout. A subclass sets its own key after this constructor
            // runs.
            RegistryPaneName = "EchoListPane";
        }

        public override void Activate(bool wasActive)
        {
            // The list is read again on every activation, since the same pane serves every network.
            IList items = LoadItems(new OleDbHelper(Configuration.Logger), Details.ActiveParameters.NetworkItem.NetworkID);
            gridControl.DataSource = items;
            // LoadItems refills and returns the same list object every time, so the grid is
            // refreshed explicitly.
            gridControl.RefreshDataSource();
            if (!wasActive)
            {
                RestoreFromRegistry(gridView);
            }
            base.Activate(wasActive);

            AppHelp.SetHelpInfo(HelpKeyword, gridControl);
            gridView.ShowFindPanel();
            // Counts only the rows loaded for the active network.
            MainForm.siStatus.Caption = string.Format("{0} areas", items.Count);
        }

        public override void Deactivate()
        {
            AppHelp.ResetShowHelp(gridControl);
            SaveToRegistry(gridView);
            base.Deactivate();
        }

        /// <summary>Loads the network's rows into the list that ConfigManager holds for them.</summary>
        protected virtual IList LoadItems(OleDbHelper helper, int networkID)
        {
            // Fills the shared Configuration list in place. The return value is that same object.
            helper.Load(Configuration.EchoListItems, networkID);
            return Configuration.EchoListItems;
        }

        protected override Control GetMainControl()
        {
            return gridControl;
        }

        protected override string HelpKeyword
        {
            get { return AppHelpHelper.HTML_NETWORKDEFS_ECHOLIST; }
        }

        protected override string ListCaption
        {
            get { return "Echo list"; }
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
            this.gridControl = new GridControl();
            this.gridView = new GridView();
            this.areaNameColumn = new GridColumn { Caption = "Area", FieldName = "AreaName", Name = "areaNameColumn", Visible = true, VisibleIndex = 0, Width = 220 };
            this.descriptionColumn = new GridColumn { Caption = "Description", FieldName = "Description", Name = "descriptionColumn", Visible = true, VisibleIndex = 1, Width = 480 };
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.SuspendLayout();
            // 
            // gridView
            // 
            this.gridView.Columns.AddRange(new GridColumn[] { this.areaNameColumn, this.descriptionColumn });
            this.gridView.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.Editable = false;
            this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView.OptionsView.ColumnAutoWidth = false;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowIndicator = false;
            this.gridView.SortInfo.AddRange(new GridColumnSortInfo[] { new GridColumnSortInfo(this.areaNameColumn, ColumnSortOrder.Ascending) });
            // 
            // gridControl
            // 
            this.gridControl.Dock = DockStyle.Fill;
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.TabIndex = 0;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView });
            // 
            // EchoListPane
            // 
            this.Controls.Add(this.gridControl);
            this.Name = "EchoListPane";
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
