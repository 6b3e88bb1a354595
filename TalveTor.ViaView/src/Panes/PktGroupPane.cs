/*
 * Shows the packet files in MainForm.Details.PackedMsgs as cards in a DevExpress layout grid, one
 * card per PktDetailItem, and offers a right-click menu for acting on the clicked packet. Activate
 * binds the list, restores the saved card layout and builds the menu items once on the ribbon's
 * bar manager; Deactivate saves the layout again. A right-click stores the clicked item in every
 * menu item's Tag and sets the captions and conversion targets. Ribbon_ItemClick then routes by
 * item Name to open the file, show node details, edit the header or convert it. Editing and
 * converting reload the item from disk and redraw its card. The menu and double-click do nothing
 * while Details.SourcePath is a temporary file.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using TalveTor.ViaView.Controls;
using TalveTor.ViaView.Enums;
using TalveTor.ViaView.Helpers;
using TalveTor.ViaView.Models;
using TalveTor.ViaView.Properties;

namespace TalveTor.ViaView.Panes
{
    /// <summary>
    /// All controls come from InitializeComponent except the popup menu's items, which Activate
    /// creates. The right-click handler writes to those items, so it depends on Activate having run
    /// first.
    /// </summary>
    public class PktGroupPane : BasePane
    {
        /// <summary>
        /// Indexed by (int)ConvertToFormat in the right-click handler, so entry order must follow
        /// that enum's values; the names are the header names a card's TypeName holds.
        /// Reordering either side mislabels the convert captions.
        /// </summary>
        private readonly string[] TypeNames = { "Type2", "Type22", "Type2+" };
        private DevExpress.XtraBars.BarButtonItem pktOpenFile;
        private DevExpress.XtraBars.BarButtonItem pktFmDetails;
        private DevExpress.XtraBars.BarButtonItem pktToDetails;
        private DevExpress.XtraBars.BarSubItem pktConvert;
        private DevExpress.XtraBars.BarButtonItem pktProperties;
        /// <summary>
        /// Each convert item stores the target format chosen at right-click time, which
        /// Ribbon_ItemClick later passes to ProcessConversion.
        /// </summary>
        private BarButtonItemEx pktConvert1;
        private BarButtonItemEx pktConvert2;
        private IContainer components = null;
        protected GridControl gridControl1;
        protected LayoutView layoutView;
        private LayoutViewColumn colFileName;
        private LayoutViewColumn colDateTime;
        private LayoutViewColumn colFileSize;
        private LayoutViewColumn colTypeName;
        private LayoutViewColumn colOrigAddress;
        private LayoutViewColumn colDestAddress;
        private LayoutViewColumn colHeaderDT;
        private LayoutViewColumn colProductCode;
        private LayoutViewColumn colPassword;
        private DevExpress.XtraBars.PopupMenu pktPopupMenu;
        private LayoutViewColumn colImage;
        private LayoutViewField layoutViewField_colImage;
        private LayoutViewField layoutViewField_colFileName;
        private LayoutViewField layoutViewField_colDateTime;
        private LayoutViewField layoutViewField_colFileSize;
        private LayoutViewField layoutViewField_colTypeName;
        private LayoutViewField layoutViewField_colOrigAddress;
        private LayoutViewField layoutViewField_colDestAddress;
        private LayoutViewField layoutViewField_colHeaderDT;
        private LayoutViewField layoutViewField_colProductCode;
        private LayoutViewField layoutViewField_colPassword;
        private LayoutViewCard layoutViewCard1;
        private LayoutControlGroup Group2;
        private LayoutControlGroup Group1;
        #region Constructors and Destructor

        public PktGroupPane()
        {
            InitializeComponent();

            RegistryPaneName = "PktBatches";
        }

        #endregion

        #region BasePane Overrides

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Gives the card grid keyboard focus as soon as the pane loads.
            gridControl1.Select();
        }

        public override void Activate(bool wasActive)
        {
            base.Activate(wasActive);

            AppHelp.SetHelpInfo("Packed.Messages.TypeA", gridControl1);

            // Paired with SaveToRegistry in Deactivate, so layout changes made while the pane is
            // active are restored on the next activation.
            RestoreFromRegistry(layoutView);

            var manager = MainForm.Ribbon.Manager;

            // The menu items below are created with this same manager, and the menu must share it
            // to host them.
            pktPopupMenu.Manager = manager;

            // Rebound on every activation, so the grid shows whatever list Details holds at that
            // moment.
            gridControl1.DataSource = MainForm.Details.PackedMsgs;

            // Items are built only on the first activation and reused afterwards. Captions and
            // Tags from the last right-click stay until the next right-click overwrites them.
            if (pktOpenFile == null)
            {
                pktOpenFile = new DevExpress.XtraBars.BarButtonItem(manager, "O&pen File");
                this.pktOpenFile.Name = "pktOpenFile";
                this.pktOpenFile.ImageIndex = 3;
                pktFmDetails = new DevExpress.XtraBars.BarButtonItem(manager, "P&acket From Node Details");
                this.pktFmDetails.Name = "pktFmDetails";
                this.pktFmDetails.ImageIndex = -1;

                pktToDetails = new DevExpress.XtraBars.BarButtonItem(manager, "Pa&cket To Node Details");
                this.pktToDetails.Name = "pktToDetails";
                this.pktToDetails.ImageIndex = -1;
                pktProperties = new DevExpress.XtraBars.BarButtonItem(manager, "P&ropertieshead&er");
                this.pktProperties.Name = "pktProperties";
                this.pktProperties.ImageIndex = 4;
                pktConvert = new DevExpress.XtraBars.BarSubItem(manager, "&Convert Packet Type");
                this.pktConvert.Name = "pktConvert";
                pktConvert1 = new BarButtonItemEx(manager, "Convert from X to Y");
                this.pktConvert1.Name = "pktConvert1";
                this.pktConvert1.ImageIndex = -1;
                pktConvert2 = new BarButtonItemEx(manager, "Convert from X to Y");
                this.pktConvert2.Name = "pktConvert2";
                this.pktConvert2.ImageIndex = -1;
                pktConvert.AddItems(new DevExpress.XtraBars.BarItem[] {
                this.pktConvert1,
                this.pktConvert2});

                pktPopupMenu.AddItems(new DevExpress.XtraBars.BarItem[] {
                this.pktOpenFile,
                this.pktFmDetails,
                this.pktToDetails,
                this.pktConvert,
                this.pktProperties});
                // Links[0] exists only after AddItems has placed the item in the menu, so these
                // lines must come after that call. BeginGroup draws a separator above each of
                // these three entries.
                this.pktFmDetails.Links[0].BeginGroup = true;
                this.pktProperties.Links[0].BeginGroup = true;
                this.pktConvert.Links[0].BeginGroup = true;
            }

            gridControl1.Select();

            AssignTitle();
        }

        public override void Deactivate()
        {
            AppHelp.ResetShowHelp(gridControl1);

            SaveToRegistry(layoutView);
            base.Deactivate();
        }

        protected void ProcessProperties(PktDetailItem detailItem)
        {
            // EditPacketHeader returning false leaves the item and its card unchanged. Only a true
            // result reloads the header from disk.
            using (var helper = new HeaderHelper(Configuration.Logger, null))
            {
                if (helper.EditPacketHeader(detailItem.FileName))
                {
                    detailItem.Load(Configuration.Logger, new FileInfo(detailItem.FileName));

                    // IndexOf gives a position in the data list, and GetRowHandle maps it to the
                    // view's row handle, so the right card is refreshed even when the view is
                    // sorted.
                    layoutView.RefreshRow(layoutView.GetRowHandle(Details.PackedMsgs.IndexOf(detailItem)));
                }
            }
        }

        protected void ProcessConversion(PktDetailItem detailItem, ConvertToFormat format)
        {
            using (var helper = new HeaderHelper(Configuration.Logger, null))
            {
                // Same reload-and-refresh path as ProcessProperties. The converted header is read
                // back from the file, so the card's Type field shows the new type.
                if (helper.ConvertPacketHeader(detailItem.FileName, format))
                {
                    detailItem.Load(Configuration.Logger, new FileInfo(detailItem.FileName));

                    layoutView.RefreshRow(layoutView.GetRowHandle(Details.PackedMsgs.IndexOf(detailItem)));
                }
            }
        }

        protected override void Ribbon_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The base handler runs first; this pane then handles only its own items, matched by
            // the Name strings set in Activate. Renaming an item there means changing the matching
            // case here.
            base.Ribbon_ItemClick(sender, e);

            if (e.Item == null) return;

            switch (e.Item.Name)
            {
                case "pktOpenFile":
                    // Tag holds the PktDetailItem stored by the right-click handler just before
                    // the menu was shown.
                    MainForm.LaunchFile((e.Item.Tag as PktDetailItem).FileName, false);
                    break;
                case "pktFmDetails":
                    Configuration.LaunchNodeDetails((e.Item.Tag as PktDetailItem).OrigAddress);
                    break;
                case "pktToDetails":
                    Configuration.LaunchNodeDetails((e.Item.Tag as PktDetailItem).DestAddress);
                    break;
                case "pktProperties":
                    ProcessProperties((e.Item.Tag as PktDetailItem));
                    break;
                case "pktConvert1":
                    // The target format was fixed when the menu opened, not when the item is
                    // clicked.
                    ProcessConversion((e.Item.Tag as PktDetailItem), pktConvert1.ConvertFormat);
                    break;
                case "pktConvert2":
                    ProcessConversion((e.Item.Tag as PktDetailItem), pktConvert2.ConvertFormat);
                    break;
            }
        }

        private void gridControl1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            LayoutViewHitInfo hi = layoutView.CalcHitInfo(e.Location);

            // A double-click outside any card, such as on empty space, does nothing.
            if (hi.InCard)
            {
                if (!Configuration.IsTemporaryFile(Details.SourcePath))
                {
                    PktDetailItem detailItem = layoutView.GetRow(hi.RowHandle) as PktDetailItem;

                    MainForm.LaunchFile(detailItem.FileName, false);
                }
            }
        }

        private void gridControl1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Checked before the hit test, so no menu appears anywhere in the grid for a
                // temporary archive.
                if (Configuration.IsTemporaryFile(Details.SourcePath)) return;

                LayoutViewHitInfo hi = layoutView.CalcHitInfo(e.Location);

                if (hi.InCard)
                {
                    PktDetailItem detailItem = layoutView.GetRow(hi.RowHandle) as PktDetailItem;

                    // The & before the file name makes its first character the menu item's access
                    // key.
                    pktOpenFile.Caption = String.Format("Open &{0}", detailItem.JustFileName);
                    pktOpenFile.Tag = detailItem;
                    pktFmDetails.Tag = detailItem;
                    pktToDetails.Tag = detailItem;
                    pktProperties.Tag = detailItem;

                    // Each packet type gets the other two types as conversion targets. For
                    // "Type2", pktConvert1 becomes Type22 and pktConvert2 becomes Type2Plus, so
                    // the captions read "from Type2 to Type22" and "from Type2 to Type2+". A type
                    // name outside these three cases leaves the formats set by the previous
                    // right-click.
                    switch (detailItem.TypeName)
                    {
                        case "Type2":
                            pktConvert1.ConvertFormat = ConvertToFormat.Type22;
                            pktConvert2.ConvertFormat = ConvertToFormat.Type2Plus;
                            break;
                        case "Type22":
                            pktConvert1.ConvertFormat = ConvertToFormat.Type2;
                            pktConvert2.ConvertFormat = ConvertToFormat.Type2Plus;
                            break;
                        case "Type2+":
                            pktConvert1.ConvertFormat = ConvertToFormat.Type2;
                            pktConvert2.ConvertFormat = ConvertToFormat.Type22;
                            break;
                    }

                    pktFmDetails.Caption = String.Format("P&acket From Node Details ({0})", detailItem.OrigAddress);
                    pktToDetails.Caption = String.Format("Pa&cket To Node Details ({0})", detailItem.DestAddress);
                    pktConvert1.Caption = String.Format("&Convert from {0} to {1}", detailItem.TypeName, TypeNames[(int)pktConvert1.ConvertFormat]);
                    pktConvert1.Tag = detailItem;
                    pktConvert2.Caption = String.Format("&Convert from {0} to {1}", detailItem.TypeName, TypeNames[(int)pktConvert2.ConvertFormat]);
                    pktConvert2.Tag = detailItem;

                    // Control.MousePosition is in screen coordinates, which ShowPopup expects.
                    // e.Location is relative to the grid.
                    pktPopupMenu.ShowPopup(Control.MousePosition);
                }
            }
        }

        protected override void ToolTip_BeforeShow(object sender, ToolTipControllerShowEventArgs e)
        {
            if (e.SelectedControl == gridControl1)
            {
                // The tooltip event carries no location, so the screen cursor position is
                // converted to grid client coordinates before the hit test.
                LayoutViewHitInfo hi = layoutView.CalcHitInfo(this.gridControl1.PointToClient(Control.MousePosition));

                if (hi.InCard)
                {
                    PktDetailItem detailItem = layoutView.GetRow(hi.RowHandle) as PktDetailItem;

                    // Over a card, the tip names that card's file. Over empty card area, it shows
                    // the archive path instead. Anywhere else in the grid, the tip is left as it
                    // is.
                    e.Title = String.Format("{0} Double Click to open", detailItem.JustFileName);
                    e.SuperTip = ToolTipHelper.CreateSuperToolTip(e.Title, "Right-click for more options");
                }
                else if (hi.InCardsArea)
                {
                    e.Title = "Packed Message Details";
                    e.SuperTip = ToolTipHelper.CreateSuperToolTip(e.Title, String.Format("Archive: {0}", Details.SourcePath));
                }
            }
            else
                base.ToolTip_BeforeShow(sender, e);
        }

        protected override void ToolTip_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl == gridControl1)
            {
                // Uses the same screen-to-client hit test as ToolTip_BeforeShow, so both handlers
                // agree on what lies under the cursor.
                LayoutViewHitInfo hi = layoutView.CalcHitInfo(this.gridControl1.PointToClient(Control.MousePosition));

                if (hi.InCardsArea || hi.InCard)
                {
                    // A non-null Info tells the controller a tip exists here. ToolTip_BeforeShow
                    // then fills in the real title and text. The early return keeps the base
                    // handler from replacing it.
                    e.Info = new ToolTipControlInfo(sender, "Packed Message Details");
                    return;
                }
            }

            base.ToolTip_GetActiveObjectInfo(sender, e);
        }

        private void layoutView_CustomDrawCardFieldValue(object sender, RowCellCustomDrawEventArgs e)
        {
            // colImage has no matching data field, so its cell would be blank without this
            // handler. Every card gets the same packet icon, drawn at its native size in the
            // cell's top-left corner.
            if (e.Column.Name == "colImage")
            {
                PktDetailItem detailItem = layoutView.GetRow(e.RowHandle) as PktDetailItem;

                Image img = Resources.PKT_32x32;
                e.Graphics.DrawImage(img, new Rectangle(e.Bounds.Location, img.Size));
                // Setting Handled stops the grid from drawing its default content over the icon.
                e.Handled = true;
            }
        }

        #endregion
        #region Properties

        /// <summary>
        /// The caption is built each time it is read, so it always follows the current
        /// Details.SourcePath.
        /// </summary>
        protected override string PaneCaption
        {
            get { return ComposeCaption("Packed Message Details", Details.SourcePath); }
        }

        #endregion 
        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the popup menu created in InitializeComponent. It is disposed only
            // on an explicit Dispose call, and the base class cleans up after it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.layoutView = new DevExpress.XtraGrid.Views.Layout.LayoutView();
            this.colImage = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_colImage = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colFileName = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_colFileName = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colDateTime = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_colDateTime = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colFileSize = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_colFileSize = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colTypeName = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_colTypeName = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colOrigAddress = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_colOrigAddress = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colDestAddress = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_colDestAddress = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colHeaderDT = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_colHeaderDT = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colProductCode = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_colProductCode = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colPassword = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_colPassword = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.layoutViewCard1 = new DevExpress.XtraGrid.Views.Layout.LayoutViewCard();
            this.Group2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.Group1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.pktPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colFileName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colDateTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colFileSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colTypeName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colOrigAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colDestAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colHeaderDT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colProductCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Group2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Group1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pktPopupMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.layoutView;
            this.gridControl1.Name = "gridControl";
            this.gridControl1.Size = new System.Drawing.Size(771, 450);
            this.gridControl1.TabIndex = 1;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.layoutView});
            this.gridControl1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.gridControl1_MouseDoubleClick);
            this.gridControl1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridControl1_MouseUp);
            // 
            // layoutView
            // 
            this.layoutView.Appearance.Card.Options.UseTextOptions = true;
            this.layoutView.Appearance.Card.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.layoutView.Appearance.FieldCaption.Options.UseTextOptions = true;
            this.layoutView.Appearance.FieldCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.layoutView.CardCaptionFormat = "{3} ({1})";
            this.layoutView.CardMinSize = new System.Drawing.Size(235, 246);
            this.layoutView.Columns.AddRange(new DevExpress.XtraGrid.Columns.LayoutViewColumn[] {
            this.colImage,
            this.colFileName,
            this.colDateTime,
            this.colFileSize,
            this.colTypeName,
            this.colOrigAddress,
            this.colDestAddress,
            this.colHeaderDT,
            this.colProductCode,
            this.colPassword});
            this.layoutView.GridControl = this.gridControl1;
            this.layoutView.Name = "gridView";
            this.layoutView.OptionsBehavior.Editable = false;
            this.layoutView.OptionsItemText.TextToControlDistance = 3;
            this.layoutView.OptionsSingleRecordMode.StretchCardToViewHeight = true;
            this.layoutView.OptionsSingleRecordMode.StretchCardToViewWidth = true;
            this.layoutView.OptionsView.FocusRectStyle = DevExpress.XtraGrid.Views.Layout.FocusRectStyle.None;
            this.layoutView.OptionsView.ViewMode = DevExpress.XtraGrid.Views.Layout.LayoutViewMode.MultiRow;
            this.layoutView.TemplateCard = this.layoutViewCard1;
            this.layoutView.CustomDrawCardFieldValue += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.layoutView_CustomDrawCardFieldValue);
            // 
            // colImage
            // 
            this.colImage.CustomizationCaption = "Type Image";
            this.colImage.FieldName = "colImage";
            this.colImage.LayoutViewField = this.layoutViewField_colImage;
            this.colImage.Name = "colImage";
            this.colImage.OptionsColumn.AllowFocus = false;
            this.colImage.OptionsField.SortFilterButtonShowMode = DevExpress.XtraGrid.Views.Layout.SortFilterButtonShowMode.Glyphs;
            // 
            // layoutViewField_colImage
            // 
            this.layoutViewField_colImage.EditorPreferredWidth = 35;
            this.layoutViewField_colImage.ImageToTextDistance = 0;
            this.layoutViewField_colImage.Location = new System.Drawing.Point(0, 0);
            this.layoutViewField_colImage.Name = "layoutViewField_colName";
            this.layoutViewField_colImage.Size = new System.Drawing.Size(39, 48);
            this.layoutViewField_colImage.TextLocation = DevExpress.Utils.Locations.Default;
            this.layoutViewField_colImage.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField_colImage.TextToControlDistance = 0;
            this.layoutViewField_colImage.TextVisible = false;
            // 
            // colFileName
            // 
            this.colFileName.Caption = "File Name";
            this.colFileName.CustomizationCaption = "File Name";
            this.colFileName.FieldName = "JustFileName";
            this.colFileName.LayoutViewField = this.layoutViewField_colFileName;
            this.colFileName.Name = "colFileName";
            this.colFileName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colFileName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colFileName.OptionsColumn.ReadOnly = true;
            this.colFileName.OptionsField.SortFilterButtonShowMode = DevExpress.XtraGrid.Views.Layout.SortFilterButtonShowMode.Glyphs;
            this.colFileName.OptionsFilter.AllowFilter = false;
            // 
            // layoutViewField_colFileName
            // 
            this.layoutViewField_colFileName.EditorPreferredWidth = 108;
            this.layoutViewField_colFileName.Location = new System.Drawing.Point(39, 0);
            this.layoutViewField_colFileName.Name = "layoutViewField_colFileName";
            this.layoutViewField_colFileName.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 0, 0);
            this.layoutViewField_colFileName.Size = new System.Drawing.Size(174, 16);
            this.layoutViewField_colFileName.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.layoutViewField_colFileName.TextSize = new System.Drawing.Size(53, 13);
            // 
            // colDateTime
            // 
            this.colDateTime.Caption = "Date & time";
            this.colDateTime.CustomizationCaption = "Date & time";
            this.colDateTime.DisplayFormat.FormatString = "g";
            this.colDateTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colDateTime.FieldName = "HeaderDT";
            this.colDateTime.LayoutViewField = this.layoutViewField_colDateTime;
            this.colDateTime.Name = "colDateTime";
            this.colDateTime.OptionsColumn.ReadOnly = true;
            this.colDateTime.OptionsField.SortFilterButtonShowMode = DevExpress.XtraGrid.Views.Layout.SortFilterButtonShowMode.Glyphs;
            this.colDateTime.OptionsFilter.AllowFilter = false;
            this.colDateTime.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.CheckedList;
            // 
            // layoutViewField_colDateTime
            // 
            this.layoutViewField_colDateTime.EditorPreferredWidth = 108;
            this.layoutViewField_colDateTime.Location = new System.Drawing.Point(39, 16);
            this.layoutViewField_colDateTime.Name = "layoutViewField_colDateTime";
            this.layoutViewField_colDateTime.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 0, 0);
            this.layoutViewField_colDateTime.Size = new System.Drawing.Size(174, 16);
            this.layoutViewField_colDateTime.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.layoutViewField_colDateTime.TextSize = new System.Drawing.Size(53, 13);
            // 
            // colFileSize
            // 
            this.colFileSize.AppearanceCell.Options.UseTextOptions = true;
            this.colFileSize.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colFileSize.Caption = "File Size";
            this.colFileSize.CustomizationCaption = "File Size";
            this.colFileSize.DisplayFormat.FormatString = "#,#0";
            this.colFileSize.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colFileSize.FieldName = "FileSize";
            this.colFileSize.LayoutViewField = this.layoutViewField_colFileSize;
            this.colFileSize.Name = "colFileSize";
            this.colFileSize.OptionsColumn.ReadOnly = true;
            this.colFileSize.OptionsField.SortFilterButtonShowMode = DevExpress.XtraGrid.Views.Layout.SortFilterButtonShowMode.Glyphs;
            this.colFileSize.OptionsFilter.AllowFilter = false;
            // 
            // layoutViewField_colFileSize
            // 
            this.layoutViewField_colFileSize.EditorPreferredWidth = 108;
            this.layoutViewField_colFileSize.Location = new System.Drawing.Point(39, 32);
            this.layoutViewField_colFileSize.Name = "layoutViewField_colFileSize";
            this.layoutViewField_colFileSize.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 0, 0);
            this.layoutViewField_colFileSize.Size = new System.Drawing.Size(174, 16);
            this.layoutViewField_colFileSize.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.layoutViewField_colFileSize.TextSize = new System.Drawing.Size(53, 13);
            // 
            // colTypeName
            // 
            this.colTypeName.Caption = "Type";
            this.colTypeName.CustomizationCaption = "Type";
            this.colTypeName.FieldName = "TypeName";
            this.colTypeName.LayoutViewField = this.layoutViewField_colTypeName;
            this.colTypeName.Name = "colTypeName";
            this.colTypeName.OptionsColumn.ReadOnly = true;
            this.colTypeName.OptionsField.SortFilterButtonShowMode = DevExpress.XtraGrid.Views.Layout.SortFilterButtonShowMode.Glyphs;
            this.colTypeName.OptionsFilter.AllowFilter = false;
            // 
            // layoutViewField_colTypeName
            // 
            this.layoutViewField_colTypeName.EditorPreferredWidth = 131;
            this.layoutViewField_colTypeName.Location = new System.Drawing.Point(0, 0);
            this.layoutViewField_colTypeName.Name = "layoutViewField_colTypeName";
            this.layoutViewField_colTypeName.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 0, 0);
            this.layoutViewField_colTypeName.Size = new System.Drawing.Size(213, 16);
            this.layoutViewField_colTypeName.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.layoutViewField_colTypeName.TextSize = new System.Drawing.Size(69, 13);
            // 
            // colOrigAddress
            // 
            this.colOrigAddress.Caption = "Originator";
            this.colOrigAddress.CustomizationCaption = "Originator";
            this.colOrigAddress.FieldName = "OrigAddress";
            this.colOrigAddress.LayoutViewField = this.layoutViewField_colOrigAddress;
            this.colOrigAddress.Name = "colOrigAddress";
            this.colOrigAddress.OptionsColumn.ReadOnly = true;
            this.colOrigAddress.OptionsField.SortFilterButtonShowMode = DevExpress.XtraGrid.Views.Layout.SortFilterButtonShowMode.Glyphs;
            this.colOrigAddress.OptionsFilter.AllowFilter = false;
            // 
            // layoutViewField_colOrigAddress
            // 
            this.layoutViewField_colOrigAddress.EditorPreferredWidth = 131;
            this.layoutViewField_colOrigAddress.Location = new System.Drawing.Point(0, 16);
            this.layoutViewField_colOrigAddress.Name = "layoutViewField_colOrigAddress";
            this.layoutViewField_colOrigAddress.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 0, 0);
            this.layoutViewField_colOrigAddress.Size = new System.Drawing.Size(213, 16);
            this.layoutViewField_colOrigAddress.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.layoutViewField_colOrigAddress.TextSize = new System.Drawing.Size(69, 13);
            // 
            // colDestAddress
            // 
            this.colDestAddress.Caption = "Destination";
            this.colDestAddress.CustomizationCaption = "Destination";
            this.colDestAddress.FieldName = "DestAddress";
            this.colDestAddress.LayoutViewField = this.layoutViewField_colDestAddress;
            this.colDestAddress.Name = "colDestAddress";
            this.colDestAddress.OptionsColumn.ReadOnly = true;
            this.colDestAddress.OptionsField.SortFilterButtonShowMode = DevExpress.XtraGrid.Views.Layout.SortFilterButtonShowMode.Glyphs;
            this.colDestAddress.OptionsFilter.AllowFilter = false;
            // 
            // layoutViewField_colDestAddress
            // 
            this.layoutViewField_colDestAddress.EditorPreferredWidth = 131;
            this.layoutViewField_colDestAddress.Location = new System.Drawing.Point(0, 32);
            this.layoutViewField_colDestAddress.Name = "layoutViewField_colDestAddress";
            this.layoutViewField_colDestAddress.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 0, 0);
            this.layoutViewField_colDestAddress.Size = new System.Drawing.Size(213, 16);
            this.layoutViewField_colDestAddress.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.layoutViewField_colDestAddress.TextSize = new System.Drawing.Size(69, 13);
            // 
            // colHeaderDT
            // 
            this.colHeaderDT.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colHeaderDT.AppearanceCell.Options.UseTextOptions = true;
            this.colHeaderDT.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.colHeaderDT.Caption = "Date & time";
            this.colHeaderDT.CustomizationCaption = "Date & time";
            this.colHeaderDT.DisplayFormat.FormatString = "g";
            this.colHeaderDT.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colHeaderDT.FieldName = "HeaderDT";
            this.colHeaderDT.LayoutViewField = this.layoutViewField_colHeaderDT;
            this.colHeaderDT.Name = "colHeaderDT";
            this.colHeaderDT.OptionsColumn.ReadOnly = true;
            this.colHeaderDT.OptionsField.SortFilterButtonShowMode = DevExpress.XtraGrid.Views.Layout.SortFilterButtonShowMode.Glyphs;
            this.colHeaderDT.OptionsFilter.AllowFilter = false;
            // 
            // layoutViewField_colHeaderDT
            // 
            this.layoutViewField_colHeaderDT.EditorPreferredWidth = 131;
            this.layoutViewField_colHeaderDT.Location = new System.Drawing.Point(0, 64);
            this.layoutViewField_colHeaderDT.Name = "layoutViewField_colHeaderDT";
            this.layoutViewField_colHeaderDT.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 0, 0);
            this.layoutViewField_colHeaderDT.Size = new System.Drawing.Size(213, 16);
            this.layoutViewField_colHeaderDT.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.layoutViewField_colHeaderDT.TextSize = new System.Drawing.Size(69, 13);
            // 
            // colProductCode
            // 
            this.colProductCode.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colProductCode.AppearanceCell.Options.UseTextOptions = true;
            this.colProductCode.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colProductCode.Caption = "Product";
            this.colProductCode.CustomizationCaption = "Product";
            this.colProductCode.DisplayFormat.FormatString = "X4";
            this.colProductCode.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colProductCode.FieldName = "ProductCode";
            this.colProductCode.LayoutViewField = this.layoutViewField_colProductCode;
            this.colProductCode.Name = "colProductCode";
            this.colProductCode.OptionsColumn.ReadOnly = true;
            this.colProductCode.OptionsField.SortFilterButtonShowMode = DevExpress.XtraGrid.Views.Layout.SortFilterButtonShowMode.Glyphs;
            this.colProductCode.OptionsFilter.AllowFilter = false;
            // 
            // layoutViewField_colProductCode
            // 
            this.layoutViewField_colProductCode.EditorPreferredWidth = 131;
            this.layoutViewField_colProductCode.Location = new System.Drawing.Point(0, 80);
            this.layoutViewField_colProductCode.Name = "layoutViewField_colProductCode";
            this.layoutViewField_colProductCode.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 0, 0);
            this.layoutViewField_colProductCode.Size = new System.Drawing.Size(213, 16);
            this.layoutViewField_colProductCode.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.layoutViewField_colProductCode.TextSize = new System.Drawing.Size(69, 13);
            // 
            // colPassword
            // 
            this.colPassword.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colPassword.Caption = "Password";
            this.colPassword.CustomizationCaption = "Password";
            this.colPassword.FieldName = "Password";
            this.colPassword.LayoutViewField = this.layoutViewField_colPassword;
            this.colPassword.Name = "colPassword";
            this.colPassword.OptionsColumn.ReadOnly = true;
            this.colPassword.OptionsField.SortFilterButtonShowMode = DevExpress.XtraGrid.Views.Layout.SortFilterButtonShowMode.Glyphs;
            this.colPassword.OptionsFilter.AllowFilter = false;
            // 
            // layoutViewField_colPassword
            // 
            this.layoutViewField_colPassword.EditorPreferredWidth = 131;
            this.layoutViewField_colPassword.Location = new System.Drawing.Point(0, 48);
            this.layoutViewField_colPassword.Name = "layoutViewField_colPassword";
            this.layoutViewField_colPassword.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 0, 0);
            this.layoutViewField_colPassword.Size = new System.Drawing.Size(213, 16);
            this.layoutViewField_colPassword.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.layoutViewField_colPassword.TextSize = new System.Drawing.Size(69, 13);
            // 
            // layoutViewCard1
            // 
            this.layoutViewCard1.CustomizationFormText = "Template card";
            this.layoutViewCard1.ExpandButtonLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.layoutViewCard1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.Group2,
            this.Group1});
            this.layoutViewCard1.Name = "Card";
            this.layoutViewCard1.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutViewCard1.Text = "Card";
            this.layoutViewCard1.TextLocation = DevExpress.Utils.Locations.Default;
            // 
            // Group2
            // 
            this.Group2.CustomizationFormText = "Header";
            this.Group2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutViewField_colFileName,
            this.layoutViewField_colDateTime,
            this.layoutViewField_colFileSize,
            this.layoutViewField_colImage});
            this.Group2.Location = new System.Drawing.Point(0, 0);
            this.Group2.Name = "AutoGeneratedGroup0";
            this.Group2.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.Group2.Size = new System.Drawing.Size(227, 85);
            this.Group2.Spacing = new DevExpress.XtraLayout.Utils.Padding(3, 3, 5, 5);
            this.Group2.Text = "Header";
            // 
            // Group1
            // 
            this.Group1.CustomizationFormText = "Network";
            this.Group1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutViewField_colTypeName,
            this.layoutViewField_colOrigAddress,
            this.layoutViewField_colDestAddress,
            this.layoutViewField_colPassword,
            this.layoutViewField_colHeaderDT,
            this.layoutViewField_colProductCode});
            this.Group1.Location = new System.Drawing.Point(0, 85);
            this.Group1.Name = "Group1";
            this.Group1.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.Group1.Size = new System.Drawing.Size(227, 133);
            this.Group1.Spacing = new DevExpress.XtraLayout.Utils.Padding(3, 3, 5, 5);
            this.Group1.Text = "Network";
            // 
            // pktPopupMenu
            // 
            this.pktPopupMenu.Name = "PopupMenu";
            // 
            // PktGroupPane
            // 
            this.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl1);
            this.Name = "PktGroupPane";
            this.Size = new System.Drawing.Size(771, 450);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colFileName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colDateTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colFileSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colTypeName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colOrigAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colDestAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colHeaderDT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colProductCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Group2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Group1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pktPopupMenu)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
