using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using TalveTor.ViaView.Helpers;

namespace TalveTor.ViaView.Panes
{
    /// <summary>
    /// Pane of the "Network listings" group: one row per configured network with its list files and
    /// when each was last imported.
    /// </summary>
    public class NetworkGroupPane : BasePane
    {
        private System.ComponentModel.IContainer components;
        protected GridControl gridControl1;
        protected GridView gridView1;

        public NetworkGroupPane()
        {
            components = null;
            InitializeComponent();
            RegistryPaneName = "NetworkGroupPane";
        }

        public override void Activate(bool wasActive)
        {
            base.Activate(wasActive);
            AppHelp.SetHelpInfo(AppHelpHelper.HTML_NETWORKDEFS, gridControl1);
            // Bound again and refreshed on each activation, so changes to the network settings
            // since the last visit show up.
            gridControl1.DataSource = Configuration.Settings.Networks;
            gridControl1.RefreshDataSource();
            if (!wasActive)
            {
                // The saved column layout is applied only when the pane was not already active;
                // Deactivate saves it back.
                RestoreFromRegistry(gridView1);
            }
            MainForm.siStatus.Caption = string.Format("{0} networks", Configuration.Settings.Networks.Count);
        }

        public override void Deactivate()
        {
            AppHelp.ResetShowHelp(gridControl1);
            SaveToRegistry(gridView1);
            base.Deactivate();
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
            this.gridControl1 = new GridControl();
            this.gridView1 = new GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new GridColumn[] {
                new GridColumn { Caption = "Network", FieldName = "NetworkName", Name = "networkNameColumn", Visible = true, VisibleIndex = 0, Width = 110 },
                new GridColumn { Caption = "Description", FieldName = "Description", Name = "descriptionColumn", Visible = true, VisibleIndex = 1, Width = 200 },
                new GridColumn { Caption = "Domain", FieldName = "DomainName", Name = "domainNameColumn", Visible = true, VisibleIndex = 2, Width = 80 },
                new GridColumn { Caption = "Zones", FieldName = "IncludeZones", Name = "includeZonesColumn", Visible = true, VisibleIndex = 3, Width = 70 },
                new GridColumn { Caption = "Node list", FieldName = "JustNodeListFile", Name = "nodeListColumn", Visible = true, VisibleIndex = 4, Width = 100 },
                new GridColumn { Caption = "Compiled", FieldName = "CompiledDate", Name = "compiledDateColumn", Visible = true, VisibleIndex = 5, Width = 120 },
                new GridColumn { Caption = "Point list", FieldName = "JustPointListFile", Name = "pointListColumn", Visible = true, VisibleIndex = 6, Width = 100 },
                new GridColumn { Caption = "Echo list", FieldName = "JustEchoListFile", Name = "echoListColumn", Visible = true, VisibleIndex = 7, Width = 100 },
                new GridColumn { Caption = "File list", FieldName = "JustFileListFile", Name = "fileListColumn", Visible = true, VisibleIndex = 8, Width = 100 },
                new GridColumn { Caption = "Node list imported", FieldName = "NodelistDT", Name = "nodelistDTColumn", Width = 120 },
                new GridColumn { Caption = "Point list imported", FieldName = "PointlistDT", Name = "pointlistDTColumn", Width = 120 },
                new GridColumn { Caption = "Echo list imported", FieldName = "EcholistDT", Name = "echolistDTColumn", Width = 120 },
                new GridColumn { Caption = "File list imported", FieldName = "FilelistDT", Name = "filelistDTColumn", Width = 120 } });
            this.gridView1.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = DockStyle.Fill;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView1 });
            // 
            // NetworkGroupPane
            // 
            this.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gridControl1);
            this.Name = "NetworkGroupPane";
            this.Size = new System.Drawing.Size(771, 450);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
