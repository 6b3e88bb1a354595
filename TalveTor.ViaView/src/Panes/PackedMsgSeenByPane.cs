/*
 * Shows the seen-by addresses of the current packed message as a read-only grid of nodelist
 * entries. Activate restores the saved grid layout, subscribes to the binding's CurrentChanged and
 * fills the grid at once; Deactivate saves the layout and unsubscribes, so the two calls must stay
 * paired. Each refill looks the addresses up in one batch and keeps one row per address, adding a
 * placeholder row where no nodelist entry matches. The Address column sorts on a zero-padded key,
 * and double-clicking a row opens that node's details.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TalveTor.ViaView.Helpers;
using TalveTor.Fts.Common.Messages;
using TalveTor.Fts.Common.Types;
using TalveTor.Fts.Nodelist.Models;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.LookAndFeel;

namespace TalveTor.ViaView.Panes
{
    public class PackedMsgSeenByPane : BaseMsgPane
    {
        #region private members
        private System.ComponentModel.IContainer components = null;
        private global::DevExpress.XtraEditors.GroupControl groupControl1;
        protected global::DevExpress.XtraGrid.GridControl gridControl1;
        protected global::DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn addressColumn;
        private DevExpress.XtraGrid.Columns.GridColumn keywordColumn;
        private DevExpress.XtraGrid.Columns.GridColumn nodeNameColumn;
        private DevExpress.XtraGrid.Columns.GridColumn locationColumn;
        private DevExpress.XtraGrid.Columns.GridColumn sysOpNameColumn;
        private DevExpress.XtraGrid.Columns.GridColumn phoneNumberColumn;
        private DevExpress.XtraGrid.Columns.GridColumn baudRateColumn;
        private DevExpress.XtraGrid.Columns.GridColumn flagsColumn;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public PackedMsgSeenByPane()
        {
            InitializeComponent();
        }

        /// <summary>
        /// OnLoad Event
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// Activation of the Pane.  This is triggered when a tab is selected/highlighted.
        /// </summary>
        /// <param name="binding"></param>
        public override void Activate(BindingSource binding)
        {
            base.Activate(binding);
            // Deactivate saves to this same registry path, so a layout the user changes carries
            // over to the next activation.
            gridView1.RestoreLayoutFromRegistry(Path.Combine(ConfigManager.ROOT_REGISTRY_PATH, @"Panes", @"PackedMsgSeenByPane"));
            Binding.CurrentChanged += new EventHandler(Binding_CurrentChanged);
            // Called directly because CurrentChanged fires only on later moves, and the item
            // already current must be shown too.
            Binding_CurrentChanged(Binding, EventArgs.Empty);
        }

        /// <summary>
        /// Populate data from Binding.Current object
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Binding_CurrentChanged(object sender, EventArgs e)
        {
            var message = Binding.Current as PackedMessage;
            // Anything that is not a PackedMessage, null included, leaves an empty grid instead of
            // the previous message's rows.
            if (message == null)
            {
                gridControl1.DataSource = new List<LineItemSimple>();
                return;
            }
            var address = new List<FtsAddress>();

            foreach (var addr in message.ControlLineProcessor.SeenByAddresses.Addresses)
            {
                // Seen-by entries give only net and node, so the zone comes from the packet
                // header's origin address and the point is 0. For example, origin zone 2 and
                // seen-by 250/1 become zone 2, net 250, node 1, point 0.
                address.Add(new FtsAddress(message.Parent.Header.OrigAddress.Zone, addr.Net, addr.Node, 0, string.Empty));
            }

            var oleHelper = new OleDbHelper(Configuration.Logger);
            // All addresses are looked up in one call; the loop below matches results back by
            // zone, net and node.
            var items = oleHelper.FindNodes(address);
            var lines = new List<LineItemSimple>();
            foreach (var addr in address)
            {
                //--Find this item in the results
                var item = items.Find(delegate(LineItemSimple q) { return q.AddressZone == addr.Zone && q.AddressNet == addr.Net && q.AddressNode == addr.Node; });
                //--If not found create a dummy line
                var result = item ?? new LineItemSimple
                {
                    //--Build dummy line and put in the list
                    Address = addr.ToString(),
                    SortableAddress = string.Format("{0}:{1}/{2}.{3}", Convert.ToString(addr.Zone).PadLeft(4, '0'), Convert.ToString(addr.Net).PadLeft(4, '0'), Convert.ToString(addr.Node).PadLeft(4, '0'), Convert.ToString(addr.Point).PadLeft(4, '0'))
                };
                // Each seen-by address adds exactly one row, in seen-by order, whether or not the
                // lookup found it.
                lines.Add(result);
            }
            gridControl1.DataSource = lines;
            gridControl1.RefreshDataSource();
            gridView1.ShowFindPanel();
        }

        /// <summary>
        /// Deactivate the selected Pane;
        /// </summary>
        public override void Deactivate()
        {
            gridView1.SaveLayoutToRegistry(Path.Combine(ConfigManager.ROOT_REGISTRY_PATH, @"Panes", @"PackedMsgSeenByPane"));
            // Activate adds the handler again each time, so without this it would run twice after
            // the next activation.
            Binding.CurrentChanged -= Binding_CurrentChanged;
            base.Deactivate();
        }

        private void gridView1_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            // Only Address has SortMode Custom, so the other columns keep the grid's default sort.
            // A plain string compare would put 2:250/1 before 2:30/1; the padded keys 0002:0030/…
            // and 0002:0250/… sort in numeric order.
            if (e.Column.FieldName == @"Address")
            {
                e.Result = String.Compare((e.RowObject1 as LineItemSimple).SortableAddress, (e.RowObject2 as LineItemSimple).SortableAddress);
                e.Handled = true;
            }
        }

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            // The cursor position is converted to grid coordinates so that only a double-click on
            // a data row opens details.
            var hitInfo = gridView1.CalcHitInfo(gridControl1.PointToClient(Cursor.Position));
            if (hitInfo.InRow)
            {
                var currSelItem = gridView1.GetRow(hitInfo.RowHandle) as LineItemSimple;
                // The row's Address text is parsed back into an address; on placeholder rows it is
                // the text built from the seen-by entry.
                Configuration.LaunchNodeDetails(new FtsAddress(currSelItem.Address));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: Speed and Flags are not visible by default, editing is off, and the
        /// Address column's custom sort mode ties it to gridView1_CustomColumnSort.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupControl1 = new global::DevExpress.XtraEditors.GroupControl();
            this.gridControl1 = new global::DevExpress.XtraGrid.GridControl();
            this.gridView1 = new global::DevExpress.XtraGrid.Views.Grid.GridView();
            this.addressColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.keywordColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.nodeNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.locationColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.sysOpNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.phoneNumberColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.baudRateColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.flagsColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupControl1.AppearanceCaption.Options.UseFont = true;
            this.groupControl1.Controls.Add(this.gridControl1);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(810, 400);
            this.groupControl1.TabIndex = 2;
            this.groupControl1.Text = "SeenBy";
            // 
            // gridControl1
            // 
            this.gridControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(2, 21);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(806, 377);
            this.gridControl1.TabIndex = 2;
            this.gridControl1.ViewCollection.AddRange(new global::DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.addressColumn,
            this.keywordColumn,
            this.nodeNameColumn,
            this.locationColumn,
            this.sysOpNameColumn,
            this.phoneNumberColumn,
            this.baudRateColumn,
            this.flagsColumn});
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFullFocus;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.gridView1_CustomColumnSort);
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            // 
            // addressColumn
            // 
            this.addressColumn.Caption = "Address";
            this.addressColumn.FieldName = "Address";
            this.addressColumn.Name = "addressColumn";
            this.addressColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.addressColumn.Visible = true;
            this.addressColumn.VisibleIndex = 0;
            this.addressColumn.Width = 91;
            // 
            // keywordColumn
            // 
            this.keywordColumn.Caption = "Status";
            this.keywordColumn.FieldName = "Keyword";
            this.keywordColumn.Name = "keywordColumn";
            this.keywordColumn.Visible = true;
            this.keywordColumn.VisibleIndex = 5;
            this.keywordColumn.Width = 59;
            // 
            // nodeNameColumn
            // 
            this.nodeNameColumn.Caption = "Name";
            this.nodeNameColumn.FieldName = "NodeName";
            this.nodeNameColumn.Name = "nodeNameColumn";
            this.nodeNameColumn.Visible = true;
            this.nodeNameColumn.VisibleIndex = 1;
            this.nodeNameColumn.Width = 211;
            // 
            // locationColumn
            // 
            this.locationColumn.Caption = "Location";
            this.locationColumn.FieldName = "Location";
            this.locationColumn.Name = "locationColumn";
            this.locationColumn.Visible = true;
            this.locationColumn.VisibleIndex = 2;
            this.locationColumn.Width = 185;
            // 
            // sysOpNameColumn
            // 
            this.sysOpNameColumn.Caption = "SysOp";
            this.sysOpNameColumn.FieldName = "SysOpName";
            this.sysOpNameColumn.Name = "sysOpNameColumn";
            this.sysOpNameColumn.Visible = true;
            this.sysOpNameColumn.VisibleIndex = 3;
            this.sysOpNameColumn.Width = 143;
            // 
            // phoneNumberColumn
            // 
            this.phoneNumberColumn.Caption = "Phone";
            this.phoneNumberColumn.FieldName = "PhoneNumber";
            this.phoneNumberColumn.Name = "phoneNumberColumn";
            this.phoneNumberColumn.Visible = true;
            this.phoneNumberColumn.VisibleIndex = 4;
            this.phoneNumberColumn.Width = 149;
            // 
            // baudRateColumn
            // 
            this.baudRateColumn.Caption = "Speed";
            this.baudRateColumn.FieldName = "BaudRate";
            this.baudRateColumn.Name = "baudRateColumn";
            this.baudRateColumn.Width = 62;
            // 
            // flagsColumn
            // 
            this.flagsColumn.Caption = "Flags";
            this.flagsColumn.FieldName = "Flags";
            this.flagsColumn.Name = "flagsColumn";
            this.flagsColumn.Width = 273;
            // 
            // PackedMsgSeenByPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl1);
            this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;
            this.Name = "PackedMsgSeenByPane";
            this.Size = new System.Drawing.Size(810, 400);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
