/*
 * Shows each entry of MainForm.Details.OtherFiles as a card in a multi-row layout view. Each card
 * has a shell icon painted beside the file name, date/time and size. Activate restores the view's
 * saved layout, binds the list and, on the first activation only, creates the Open and Properties
 * items of the right-click menu; Deactivate saves the layout back. A right-click on a card stores
 * that file on the Open item's Tag, which Ribbon_ItemClick later reads to launch it, while a
 * double-click launches the card's file directly. The tooltip handlers find the card under the
 * cursor the same way to build their text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using TalveTor.ViaView.Models;
using TalveTor.ViaView.Helpers;

namespace TalveTor.ViaView.Panes
{
    /// <summary>
    /// Displays a list of all other files in a Detailed Project which includes
    /// image files and any other random junk
    /// </summary>
    public class RawGroupPane : BasePane
    {
        #region Private Components
        /// <summary>
        /// Created in Activate, not by the designer, and null until the first activation, which the
        /// null test there relies on. Its Caption and Tag are rewritten on every right-click on a
        /// card.
        /// </summary>
        private BarButtonItem rawOpenFile;
        private BarButtonItem rawProperties;
        /// <summary>
        /// Container for designer components; the popup menu is created into it, so Dispose
        /// releases the menu through it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Underlying Grid Control
        /// </summary>
        protected GridControl gridControl1;
        /// <summary>
        /// The grid's only view; its layout is what the registry save and restore act on, and every
        /// hit test and row lookup goes through it.
        /// </summary>
        protected DevExpress.XtraGrid.Views.Layout.LayoutView layoutView;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colFileName;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colDateTime;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colFileSize;
        private PopupMenu rawPopupMenu;
        /// <summary>
        /// Bound to FileName but never shows that text: layoutView_CustomDrawCardFieldValue paints
        /// the file's icon in its place.
        /// </summary>
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colImage;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colImage;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colFileName;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colDateTime;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colFileSize;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewCard layoutViewCard1;
        private DevExpress.XtraLayout.LayoutControlGroup Group2; 
        #endregion
        /// <summary>
        /// Default constructor. Registers to load configuration from registry.
        /// </summary>
        public RawGroupPane()
        {
            rawOpenFile = null;
            rawProperties = null;
            components = null;
           
            InitializeComponent();
            RegistryPaneName = "RawGroupPane";
        }
        #region Form Events
        /// <summary>
        /// Overriden to select the grid on load
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Gives the grid keyboard focus once the pane has loaded.
            gridControl1.Select();
        }

        #region Activation Stuff
        /// <summary>
        /// Overridden to restore the view, bind the other files and build the popup menu
        /// </summary>
        /// <param name="wasActive"></param>
        public override void Activate(bool wasActive)
        {
            base.Activate(wasActive);
            AppHelp.SetHelpInfo("View_Details", gridControl1);
            
            
            // Runs on every activation, so the layout that Deactivate saved comes back each time
            // the pane is shown again.
            RestoreFromRegistry(layoutView); //restore previous view config
            
            var manager = MainForm.Ribbon.Manager;
            // The popup menu shares the ribbon's bar manager, and the menu items below are created
            // on that same manager.
            rawPopupMenu.Manager = manager;

            // Set up bindings
            gridControl1.DataSource = MainForm.Details.OtherFiles;

            // Activate can run many times; this test makes sure the two menu items are created and
            // added to the popup only once, otherwise each activation would append another pair.
            if (rawOpenFile == null)
            {
                // Empty caption at first: gridControl1_MouseUp sets it to "Open" plus the file
                // name before each showing.
                rawOpenFile = new BarButtonItem(manager, "");
                rawOpenFile.Name = "rawOpenFile";
                rawOpenFile.ImageIndex = 1;

                rawProperties = new BarButtonItem(manager, "Properties...");
                rawProperties.Name = "rawProperties";
                rawProperties.ImageIndex = 3;

                rawPopupMenu.AddItems(new BarItem[]{
                    rawOpenFile,
                    rawProperties
                });

                // Links[0] is the link just added to the popup by AddItems; BeginGroup draws a
                // separator above Properties.
                rawProperties.Links[0].BeginGroup = true;
            }
            AssignTitle();
        }
        /// <summary>
        /// Overriden to save state
        /// </summary>
        public override void Deactivate()
        {
            // Saves the layout before the base pane deactivates, mirroring Activate, which
            // restores it after the base call.
            AppHelp.ResetShowHelp(gridControl1);
            SaveToRegistry(layoutView); //save view config to registry
            base.Deactivate();
        }
        /// <summary>
        /// Called when a ribbon item is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void Ribbon_ItemClick(object sender, ItemClickEventArgs e)
        {
            base.Ribbon_ItemClick(sender, e);
            // Clicks that carry no item are ignored once the base handler has run.
            if (e.Item == null)
                return;
            // Dispatch is by item Name, which must match the names assigned in Activate.
            switch (e.Item.Name)
            {
                case "rawOpenFile": //open
                    // The file comes from the Tag set by the last right-click on a card, not from
                    // the focused card.
                    MainForm.LaunchFile((rawOpenFile.Tag as FileDetailItem).FileName, false);
                    break;

                case "rawProperties": //properties
                    break;

                default:
                    break;
            }
        } 
        #endregion
        #endregion
        #region Form Control Events
        private void gridControl1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DevExpress.XtraGrid.Views.Layout.ViewInfo.LayoutViewHitInfo hi = layoutView.CalcHitInfo(e.Location);
            // A double-click outside any card, such as on empty space between cards, launches
            // nothing.
            if(hi.InCard)
            {
                // The card's RowHandle is resolved through the view, so the file stays correct
                // whatever order the view shows the cards in.
                FileDetailItem f = layoutView.GetRow(hi.HitCard.RowHandle) as FileDetailItem;
                MainForm.LaunchFile(f.FileName, false);
            }
        }
        /// <summary>
        /// show the popup menu for the file under the mouse on right click
        /// </summary>
        private void gridControl1_MouseUp(object sender, MouseEventArgs e)
        {
            // Only a right-button release opens the menu, and only over a card.
            if (e.Button == MouseButtons.Right)
            {
                DevExpress.XtraGrid.Views.Layout.ViewInfo.LayoutViewHitInfo hi = layoutView.CalcHitInfo(e.Location);
                if (hi.InCard)
                {
                    // Same RowHandle lookup as the double-click handler; the hit file is
                    // stored on the menu item's Tag so the Open command knows which file to launch
                    // after the menu closes.
                    FileDetailItem f = layoutView.GetRow(hi.HitCard.RowHandle) as FileDetailItem;
                    rawOpenFile.Caption = string.Format("Open {0}", f.JustFileName);
                    rawOpenFile.Tag = f;
                    // MousePosition is in screen coordinates, which is what ShowPopup is given,
                    // whereas the hit test above uses the event's client-relative location.
                    rawPopupMenu.ShowPopup(MousePosition);
                }
            }
        }

        #region Tooltips
        /// <summary>
        /// Implemented
        /// </summary>
        protected override void ToolTip_BeforeShow(object sender, ToolTipControllerShowEventArgs e)
        {
            if (e.SelectedControl == gridControl1)
            {
                // MousePosition is in screen coordinates, so it is converted to the grid's client
                // space before the hit test.
                DevExpress.XtraGrid.Views.Layout.ViewInfo.LayoutViewHitInfo grp = layoutView.CalcHitInfo(gridControl1.PointToClient(MousePosition));
                // A card gets a per-file tip and the space between cards a general one; any other
                // point over the grid leaves e unchanged.
                if (grp.InCard)
                {
                    FileDetailItem f = layoutView.GetRow(grp.HitCard.RowHandle) as FileDetailItem;
                    e.Title = string.Format("File : {0}", f.JustFileName);
                    e.SuperTip = ToolTipHelper.CreateSuperToolTip(e.Title, "Double-click to open file.");
                }
                else if (grp.InCardsArea)
                {
                    e.Title = "Raw Files";
                    e.SuperTip = ToolTipHelper.CreateSuperToolTip(e.Title, string.Format("{0} other files were found.", Details.SourcePath));
                }
            }
            else
                base.ToolTip_BeforeShow(sender, e);
        }

        /// <summary>
        /// Implemented
        /// </summary>
        protected override void ToolTip_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl == gridControl1)
            {
                DevExpress.XtraGrid.Views.Layout.ViewInfo.LayoutViewHitInfo grp = layoutView.CalcHitInfo(gridControl1.PointToClient(MousePosition));
                // Cards and the space around them get the same info object here;
                // ToolTip_BeforeShow then picks the text by what is under the cursor.
                if (grp.InCardsArea || grp.InCard)
                {
                    e.Info = new ToolTipControlInfo(sender, "Raw Files");
                    return;
                }
            }
            // Other controls, and points of the grid outside the card area, fall through to the
            // base pane.
            base.ToolTip_GetActiveObjectInfo(sender, e);
        }
        #endregion

        #endregion
        #region Drawing
        private void layoutView_CustomDrawCardFieldValue(object sender,  DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e) {
            // Only the icon column is painted by hand; the name, date and size fields keep their
            // default drawing.
            if (e.Column.Name == "colImage")
            {
                FileDetailItem f = layoutView.GetRow(e.RowHandle) as FileDetailItem;
                // Looked up by full path through the shared icon cache, at large shell icon size.
                Icon icon = Configuration.CachedIcons.GetIcon(f.FileName, TalveTor.Shared.Helpers.ShellIconSize.LargeIcon);
                if (icon != null)
                    e.Graphics.DrawIcon(icon, new Rectangle(e.Bounds.Location, icon.Size));
                // Set even when no icon was found, so the cell stays blank rather than showing the
                // FileName text the column is bound to.
                e.Handled = true;
            }
        } 
        #endregion

        #region Pane Caption
        /// <summary>
        /// Returns "Other Files" composed with the source path
        /// </summary>
        protected override string PaneCaption
        {
            get
            {
                // Computed on each read, so the caption follows Details.SourcePath whenever it
                // changes.
                return ComposeCaption("Other Files", Details.SourcePath);
            }
        } 
        #endregion

        #region Dispose and InitializeComponents

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Disposes the popup menu, which InitializeComponent created into this container.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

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
            this.layoutViewCard1 = new DevExpress.XtraGrid.Views.Layout.LayoutViewCard();
            this.Group2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.rawPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colFileName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colDateTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colFileSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Group2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rawPopupMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.layoutView;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(771, 450);
            this.gridControl1.TabIndex = 1;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.layoutView});
            this.gridControl1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.gridControl1_MouseDoubleClick);
            this.gridControl1.MouseUp += new MouseEventHandler(this.gridControl1_MouseUp);
            // 
            // layoutView
            // 
            this.layoutView.Appearance.Card.Options.UseTextOptions = true;
            this.layoutView.Appearance.Card.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.layoutView.Appearance.FieldCaption.Options.UseTextOptions = true;
            this.layoutView.Appearance.FieldCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.layoutView.CardCaptionFormat = "Raw File";
            this.layoutView.CardMinSize = new System.Drawing.Size(362, 112);
            this.layoutView.Columns.AddRange(new DevExpress.XtraGrid.Columns.LayoutViewColumn[] {
            this.colImage,
            this.colFileName,
            this.colDateTime,
            this.colFileSize});
            this.layoutView.GridControl = this.gridControl1;
            this.layoutView.Name = "layoutView";
            this.layoutView.OptionsBehavior.Editable = false;
            this.layoutView.OptionsItemText.TextToControlDistance = 3;
            this.layoutView.OptionsSingleRecordMode.StretchCardToViewHeight = true;
            this.layoutView.OptionsSingleRecordMode.StretchCardToViewWidth = true;
            this.layoutView.OptionsView.FocusRectStyle = DevExpress.XtraGrid.Views.Layout.FocusRectStyle.CardFocusRectFilled;
            this.layoutView.OptionsView.ViewMode = DevExpress.XtraGrid.Views.Layout.LayoutViewMode.MultiRow;
            this.layoutView.TemplateCard = this.layoutViewCard1;
            this.layoutView.CustomDrawCardFieldValue += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.layoutView_CustomDrawCardFieldValue);
            // 
            // colImage
            // 
            this.colImage.CustomizationCaption = "Icon";
            this.colImage.FieldName = "FileName";
            this.colImage.LayoutViewField = this.layoutViewField_colImage;
            this.colImage.Name = "colImage";
            this.colImage.OptionsField.SortFilterButtonShowMode = DevExpress.XtraGrid.Views.Layout.SortFilterButtonShowMode.DevExpressButton;
            this.colImage.OptionsFilter.AllowFilter = false;
            // 
            // layoutViewField_colImage
            // 
            this.layoutViewField_colImage.EditorPreferredWidth = 35;
            this.layoutViewField_colImage.ImageToTextDistance = 0;
            this.layoutViewField_colImage.Location = new System.Drawing.Point(0, 0);
            this.layoutViewField_colImage.Name = "layoutViewField_colImage";
            this.layoutViewField_colImage.Size = new System.Drawing.Size(39, 48);
            this.layoutViewField_colImage.TextLocation = DevExpress.Utils.Locations.Default;
            this.layoutViewField_colImage.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField_colImage.TextToControlDistance = 0;
            this.layoutViewField_colImage.TextVisible = false;
            // 
            // colFileName
            // 
            this.colFileName.Caption = "File Name:";
            this.colFileName.CustomizationCaption = "File Name:";
            this.colFileName.FieldName = "JustFileName";
            this.colFileName.LayoutViewField = this.layoutViewField_colFileName;
            this.colFileName.Name = "colFileName";
            this.colFileName.OptionsColumn.AllowGroup = DefaultBoolean.False;
            this.colFileName.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.colFileName.OptionsColumn.ReadOnly = true;
            this.colFileName.OptionsField.SortFilterButtonShowMode = DevExpress.XtraGrid.Views.Layout.SortFilterButtonShowMode.DevExpressButton;
            this.colFileName.OptionsFilter.AllowFilter = false;
            // 
            // layoutViewField_colFileName
            // 
            this.layoutViewField_colFileName.EditorPreferredWidth = 235;
            this.layoutViewField_colFileName.Location = new System.Drawing.Point(39, 0);
            this.layoutViewField_colFileName.Name = "layoutViewField_colFileName";
            this.layoutViewField_colFileName.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 0, 0);
            this.layoutViewField_colFileName.Size = new System.Drawing.Size(301, 16);
            this.layoutViewField_colFileName.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.layoutViewField_colFileName.TextSize = new System.Drawing.Size(53, 13);
            // 
            // colDateTime
            // 
            this.colDateTime.Caption = "Date/Time:";
            this.colDateTime.CustomizationCaption = "Date/Time:";
            this.colDateTime.DisplayFormat.FormatString = "d MMM yyyy HH:mm:ss";
            this.colDateTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colDateTime.FieldName = "DateTime";
            this.colDateTime.LayoutViewField = this.layoutViewField_colDateTime;
            this.colDateTime.Name = "colDateTime";
            this.colDateTime.OptionsColumn.ReadOnly = true;
            this.colDateTime.OptionsField.SortFilterButtonShowMode = DevExpress.XtraGrid.Views.Layout.SortFilterButtonShowMode.DevExpressButton;
            this.colDateTime.OptionsFilter.AllowFilter = false;
            this.colDateTime.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.DateSmart;
            // 
            // layoutViewField_colDateTime
            // 
            this.layoutViewField_colDateTime.EditorPreferredWidth = 235;
            this.layoutViewField_colDateTime.Location = new System.Drawing.Point(39, 16);
            this.layoutViewField_colDateTime.Name = "layoutViewField_colDateTime";
            this.layoutViewField_colDateTime.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 0, 0);
            this.layoutViewField_colDateTime.Size = new System.Drawing.Size(301, 16);
            this.layoutViewField_colDateTime.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.layoutViewField_colDateTime.TextSize = new System.Drawing.Size(53, 13);
            // 
            // colFileSize
            // 
            this.colFileSize.AppearanceCell.Options.UseTextOptions = true;
            this.colFileSize.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colFileSize.Caption = "File Size:";
            this.colFileSize.CustomizationCaption = "File Size:";
            this.colFileSize.DisplayFormat.FormatString = "n0";
            this.colFileSize.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colFileSize.FieldName = "FileSize";
            this.colFileSize.LayoutViewField = this.layoutViewField_colFileSize;
            this.colFileSize.Name = "colFileSize";
            this.colFileSize.OptionsColumn.ReadOnly = true;
            this.colFileSize.OptionsField.SortFilterButtonShowMode = DevExpress.XtraGrid.Views.Layout.SortFilterButtonShowMode.DevExpressButton;
            this.colFileSize.OptionsFilter.AllowFilter = false;
            // 
            // layoutViewField_colFileSize
            // 
            this.layoutViewField_colFileSize.EditorPreferredWidth = 235;
            this.layoutViewField_colFileSize.Location = new System.Drawing.Point(39, 32);
            this.layoutViewField_colFileSize.Name = "layoutViewField_colFileSize";
            this.layoutViewField_colFileSize.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 0, 0);
            this.layoutViewField_colFileSize.Size = new System.Drawing.Size(301, 16);
            this.layoutViewField_colFileSize.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.layoutViewField_colFileSize.TextSize = new System.Drawing.Size(53, 13);
            // 
            // layoutViewCard1
            // 
            this.layoutViewCard1.CustomizationFormText = "mainCard";
            this.layoutViewCard1.ExpandButtonLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.layoutViewCard1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.Group2});
            this.layoutViewCard1.Name = "layoutViewCard1";
            this.layoutViewCard1.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutViewCard1.Text = "Raw Files";
            this.layoutViewCard1.TextLocation = DevExpress.Utils.Locations.Default;
            // 
            // Group2
            // 
            this.Group2.CustomizationFormText = "Group2";
            this.Group2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutViewField_colFileName,
            this.layoutViewField_colDateTime,
            this.layoutViewField_colFileSize,
            this.layoutViewField_colImage});
            this.Group2.Location = new System.Drawing.Point(0, 0);
            this.Group2.Name = "Group2";
            this.Group2.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.Group2.Size = new System.Drawing.Size(354, 85);
            this.Group2.Spacing = new DevExpress.XtraLayout.Utils.Padding(3, 3, 5, 5);
            this.Group2.Text = "Group2";
            // 
            // rawPopupMenu
            // 
            this.rawPopupMenu.Name = "rawPopupMenu";
            // 
            // RawGroupPane
            // 
            this.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl1);
            this.Name = "RawGroupPane";
            this.Size = new System.Drawing.Size(771, 450);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colFileName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colDateTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colFileSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Group2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rawPopupMenu)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
