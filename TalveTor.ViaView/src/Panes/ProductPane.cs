using System.IO;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using TalveTor.ViaView.Helpers;

namespace TalveTor.ViaView.Panes
{
    /// <summary>
    /// "About the product": the product codes of the FTSC product list (FTSKEYS), as the last full
    /// import stored them, in a searchable grid; its column layout is saved when the pane
    /// deactivates and restored on first activation.
    /// </summary>
    public class ProductPane : BasePane
    {
        private System.ComponentModel.IContainer components;
        protected GridControl gridControl1;
        protected GridView gridView1;
        private GridColumn codeColumn;
        private GridColumn productNameColumn;
        private GridColumn platformColumn;
        private GridColumn typeColumn;
        private GridColumn contactColumn;
        private GridColumn addressColumn;
        private GridColumn assignedColumn;
        private GridColumn updatedColumn;

        public ProductPane()
        {
            components = null;
            InitializeComponent();
            RegistryPaneName = "ProductPane";
        }

        public override void Activate(bool wasActive)
        {
            base.Activate(wasActive);
            AppHelp.SetHelpInfo(AppHelpHelper.HTML_ADMININFO_PRODUCTS, gridControl1);
            // Read again on each activation, so codes imported since the start are listed.
            new OleDbHelper(Configuration.Logger).Load(Configuration.Products);
            // Load refills the same Products object the grid may already hold, so the grid is told
            // to re-read it rather than relying on the assignment alone.
            gridControl1.DataSource = Configuration.Products;
            gridControl1.RefreshDataSource();
            gridView1.ShowFindPanel();
            // Only a pane that wasn't active gets the saved layout back; a repeat activation keeps
            // the current column arrangement.
            if (!wasActive)
            {
                RestoreFromRegistry(gridView1);
            }
            // The count is taken after the reload, so it matches the rows just bound.
            MainForm.siStatus.Caption = string.Format("{0} products", Configuration.Products.Count);
            MainForm.siInfo.Caption = Configuration.Settings.ImportedProductFileName;
            AssignTitle();
        }

        public override void Deactivate()
        {
            AppHelp.ResetShowHelp(gridControl1);
            SaveToRegistry(gridView1);
            base.Deactivate();
        }

        protected override string PaneCaption
        {
            get { return ComposeCaption("Product codes", Path.GetFileName(Configuration.Settings.ImportedProductFileName)); }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is read-only and sorted by Code ascending. With ColumnAutoWidth off, the set
        /// widths hold: 880 pixels in all, wider than the 771-pixel pane, so the grid scrolls
        /// sideways.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridControl1 = new GridControl();
            this.gridView1 = new GridView();
            this.codeColumn = new GridColumn { Caption = "Code", FieldName = "Code", Name = "codeColumn", Visible = true, VisibleIndex = 0, Width = 50 };
            this.productNameColumn = new GridColumn { Caption = "Product", FieldName = "ProductName", Name = "productNameColumn", Visible = true, VisibleIndex = 1, Width = 200 };
            this.platformColumn = new GridColumn { Caption = "Platform", FieldName = "Platform", Name = "platformColumn", Visible = true, VisibleIndex = 2, Width = 100 };
            this.typeColumn = new GridColumn { Caption = "Type", FieldName = "Type", Name = "typeColumn", Visible = true, VisibleIndex = 3, Width = 100 };
            this.contactColumn = new GridColumn { Caption = "Contact", FieldName = "Contact", Name = "contactColumn", Visible = true, VisibleIndex = 4, Width = 160 };
            this.addressColumn = new GridColumn { Caption = "Address", FieldName = "Address", Name = "addressColumn", Visible = true, VisibleIndex = 5, Width = 110 };
            this.assignedColumn = new GridColumn { Caption = "Assigned", FieldName = "Assigned", Name = "assignedColumn", Visible = true, VisibleIndex = 6, Width = 80 };
            this.updatedColumn = new GridColumn { Caption = "Updated", FieldName = "Updated", Name = "updatedColumn", Visible = true, VisibleIndex = 7, Width = 80 };
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new GridColumn[] {
                this.codeColumn, this.productNameColumn, this.platformColumn, this.typeColumn,
                this.contactColumn, this.addressColumn, this.assignedColumn, this.updatedColumn });
            this.gridView1.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.SortInfo.AddRange(new GridColumnSortInfo[] { new GridColumnSortInfo(this.codeColumn, ColumnSortOrder.Ascending) });
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = DockStyle.Fill;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView1 });
            // 
            // ProductPane
            // 
            this.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gridControl1);
            this.Name = "ProductPane";
            this.Size = new System.Drawing.Size(771, 450);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
