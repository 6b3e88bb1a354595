namespace TalveTor.ViaView.Panes
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using DevExpress.XtraBars;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Views.Layout;

    /// <summary>
    /// Pane that shows MainForm.Details.PackedArcs as cards, with a right-click menu and a
    /// double-click that open the archive under the pointer.
    /// </summary>
    public class ArcGroupPane : BasePane
    {
        private BarButtonItem arcOpenFile;
        private IContainer components = null;
        protected GridControl gridControl1;
        protected LayoutView layoutView;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colFileName;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colDateTime;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colFileSize;
        private DevExpress.XtraBars.PopupMenu arcPopupMenu;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colImage;
        private LayoutViewField layoutViewField_colImage;
        private LayoutViewField layoutViewField_colFileName;
        private LayoutViewField layoutViewField_colDateTime;
        private LayoutViewField layoutViewField_colFileSize;
        private LayoutViewCard layoutViewCard1;
        private DevExpress.XtraLayout.LayoutControlGroup Group2;

        public ArcGroupPane() : base()
        {
            InitializeComponent();
            RegistryPaneName = "ArcGroupPane";
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            gridControl1.Select();
        }

        public override void Activate(bool wasActive)
        {
            base.Activate(wasActive);
            AppHelp.SetHelpInfo("ViaView.Panes.ArcGroupPane",
                gridControl1);
            // Layout is restored on every activation and saved on deactivation under
            // RegistryPaneName.
            RestoreFromRegistry(layoutView);

            BarManager manager = MainForm.Ribbon.Manager;
            // The menu gets the ribbon's manager before the item is built with that same manager,
            // so both share one manager.
            this.arcPopupMenu.Manager = manager;
            gridControl1.DataSource = MainForm.Details.PackedArcs;

            // The Open item is built only on the first activation. Building it again would add a
            // duplicate entry to the popup menu each time the pane is activated.
            if (arcOpenFile == null)
            {
                arcOpenFile = new BarButtonItem(manager, "&Open");
                arcOpenFile.Name = "arcOpenFile";
                arcOpenFile.ImageIndex = 3;
                
                // Put other items into popup menu
                arcPopupMenu.AddItems(new BarItem[] { 
                    arcOpenFile
                });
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

        protected override void Ribbon_ItemClick(object sender, ItemClickEventArgs e)
        {
            base.Ribbon_ItemClick(sender, e);

            if (e.Item == null) return;
            switch (e.Item.Name)
            {
                // This name must match the Name given to arcOpenFile when it is built.
                case "arcOpenFile":
                    // Tag is set by the right-click handler just before it shows this menu, so it
                    // names the card that was clicked.
                    MainForm.LaunchFile((arcOpenFile.Tag as Models.FileDetailItem).FileName, false);
                    break;
            }
        }

        private void gridControl1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DevExpress.XtraGrid.Views.Layout.ViewInfo.LayoutViewHitInfo info = layoutView.CalcHitInfo(e.Location);
            if (info.InCard)
            {
                // The row handle is used directly as an index into PackedArcs. This holds only
                // while the view keeps rows in list order, which is why the columns have filtering
                // and their sort buttons turned off.
                Models.FileDetailItem f = MainForm.Details.PackedArcs[info.HitCard.RowHandle];
                MainForm.LaunchFile(f.FileName, false);
            }
        }

        private void gridControl1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                DevExpress.XtraGrid.Views.Layout.ViewInfo.LayoutViewHitInfo info = layoutView.CalcHitInfo(e.Location);
                if (info.InCard)
                {
                    Models.FileDetailItem f = MainForm.Details.PackedArcs[info.HitCard.RowHandle];
                    arcOpenFile.Caption = string.Format("&Open {0}", f.JustFileName);
                    arcOpenFile.Tag = f;
                    // ShowPopup takes screen coordinates, so this uses MousePosition rather than
                    // e.Location, which is relative to the grid.
                    arcPopupMenu.ShowPopup(Control.MousePosition);
                }
            }
        }

        protected override void ToolTip_BeforeShow(object sender, DevExpress.Utils.ToolTipControllerShowEventArgs e)
        {
            if (e.SelectedControl == gridControl1)
            {
                // MousePosition is in screen coordinates, and CalcHitInfo needs grid client
                // coordinates.
                DevExpress.XtraGrid.Views.Layout.ViewInfo.LayoutViewHitInfo info = layoutView.CalcHitInfo(gridControl1.PointToClient(Control.MousePosition));
                if (info.InCard)
                {
                    Models.FileDetailItem f = MainForm.Details.PackedArcs[info.HitCard.RowHandle];
                    e.Title = string.Format("Archive {0}", f.JustFileName);
                    e.SuperTip = Helpers.ToolTipHelper.CreateSuperToolTip(e.Title,
                    "LeftClick to select " + 
                    "RightClick for more");
                }
                else if (info.InCardsArea)
                {
                    e.Title = "Archive group";
                    e.SuperTip = Helpers.ToolTipHelper.CreateSuperToolTip(e.Title,
                        string.Format("Archives that have infomation files within {0} and may contain children.",
                        Details.SourcePath));
                    
                }
            }
            else
            {
                base.ToolTip_BeforeShow(sender, e);
            }
        }

        protected override void ToolTip_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl == gridControl1)
            {
                DevExpress.XtraGrid.Views.Layout.ViewInfo.LayoutViewHitInfo info = layoutView.CalcHitInfo(gridControl1.PointToClient(Control.MousePosition));
                // Both the cards and the empty area between them get a tip, and BeforeShow picks
                // the text.
                if (info.InCardsArea || info.InCard)
                {
                    e.Info = new DevExpress.Utils.ToolTipControlInfo(sender, "Archive group");
                    return;
                }
            }
            base.ToolTip_GetActiveObjectInfo(sender, e);
        }

        private void layoutView_CustomDrawCardFieldValue(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (e.Column.Name == "colImage")
            {
                Models.FileDetailItem f = Details.PackedArcs[e.RowHandle];

                Icon icon = Configuration.CachedIcons.GetIcon(f.FileName, Shared.Helpers.ShellIconSize.HugeIcon);

                if (icon != null)
                {
                    e.Graphics.DrawIcon(icon, new Rectangle(e.Bounds.Location, icon.Size));
                }
                // The event is marked handled even when no icon is found, so the LargeImage value
                // is never drawn and the cell stays blank.
                e.Handled = true;
            }
        }

        protected override string PaneCaption
        {
            get
            {
                return ComposeCaption("Master &archive", Details.SourcePath);
            }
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
            this.arcPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colFileName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colDateTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colFileSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Group2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcPopupMenu)).BeginInit();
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
            this.gridControl1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridControl1_MouseUp);
            // 
            // layoutView
            // 
            this.layoutView.Appearance.Card.Options.UseTextOptions = true;
            this.layoutView.Appearance.Card.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.layoutView.Appearance.FieldCaption.Options.UseTextOptions = true;
            this.layoutView.Appearance.FieldCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.layoutView.CardCaptionFormat = "Archive group";
            this.layoutView.CardMinSize = new System.Drawing.Size(243, 114);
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
            this.layoutView.OptionsView.FocusRectStyle = DevExpress.XtraGrid.Views.Layout.FocusRectStyle.DottedCardRuleFocused;
            this.layoutView.OptionsView.ViewMode = DevExpress.XtraGrid.Views.Layout.LayoutViewMode.MultiRow;
            this.layoutView.TemplateCard = this.layoutViewCard1;
            this.layoutView.CustomDrawCardFieldValue += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.layoutView_CustomDrawCardFieldValue);
            // 
            // colImage
            // 
            this.colImage.CustomizationCaption = "Image";
            this.colImage.FieldName = "LargeImage";
            this.colImage.LayoutViewField = this.layoutViewField_colImage;
            this.colImage.Name = "colImage";
            this.colImage.OptionsField.SortFilterButtonShowMode = DevExpress.XtraGrid.Views.Layout.SortFilterButtonShowMode.None;
            this.colImage.OptionsFilter.AllowFilter = false;
            // 
            // layoutViewField_colImage
            // 
            this.layoutViewField_colImage.EditorPreferredWidth = 37;
            this.layoutViewField_colImage.ImageToTextDistance = 0;
            this.layoutViewField_colImage.Location = new System.Drawing.Point(0, 0);
            this.layoutViewField_colImage.Name = "layoutViewField_colImage";
            this.layoutViewField_colImage.Size = new System.Drawing.Size(41, 48);
            this.layoutViewField_colImage.TextLocation = DevExpress.Utils.Locations.Default;
            this.layoutViewField_colImage.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField_colImage.TextToControlDistance = 0;
            this.layoutViewField_colImage.TextVisible = false;
            // 
            // colFileName
            // 
            this.colFileName.Caption = "File name";
            this.colFileName.CustomizationCaption = "File name";
            this.colFileName.FieldName = "FileName";
            this.colFileName.LayoutViewField = this.layoutViewField_colFileName;
            this.colFileName.Name = "colFileName";
            this.colFileName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colFileName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colFileName.OptionsColumn.ReadOnly = true;
            this.colFileName.OptionsField.SortFilterButtonShowMode = DevExpress.XtraGrid.Views.Layout.SortFilterButtonShowMode.None;
            this.colFileName.OptionsFilter.AllowFilter = false;
            // 
            // layoutViewField_colFileName
            // 
            this.layoutViewField_colFileName.EditorPreferredWidth = 114;
            this.layoutViewField_colFileName.Location = new System.Drawing.Point(41, 0);
            this.layoutViewField_colFileName.Name = "LayoutViewField_colFileName";
            this.layoutViewField_colFileName.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 0, 0);
            this.layoutViewField_colFileName.Size = new System.Drawing.Size(180, 16);
            this.layoutViewField_colFileName.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.layoutViewField_colFileName.TextSize = new System.Drawing.Size(53, 13);
            // 
            // colDateTime
            // 
            this.colDateTime.Caption = "Date time";
            this.colDateTime.CustomizationCaption = "Date time";
            this.colDateTime.DisplayFormat.FormatString = "yyyy/MM/dd HH:mm:ss";
            this.colDateTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colDateTime.FieldName = "DateTime";
            this.colDateTime.LayoutViewField = this.layoutViewField_colDateTime;
            this.colDateTime.Name = "colDateTime";
            this.colDateTime.OptionsColumn.ReadOnly = true;
            this.colDateTime.OptionsField.SortFilterButtonShowMode = DevExpress.XtraGrid.Views.Layout.SortFilterButtonShowMode.None;
            this.colDateTime.OptionsFilter.AllowFilter = false;
            this.colDateTime.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.CheckedList;
            // 
            // layoutViewField_colDateTime
            // 
            this.layoutViewField_colDateTime.EditorPreferredWidth = 114;
            this.layoutViewField_colDateTime.Location = new System.Drawing.Point(41, 16);
            this.layoutViewField_colDateTime.Name = "LayoutViewField_colDateTime";
            this.layoutViewField_colDateTime.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 0, 0);
            this.layoutViewField_colDateTime.Size = new System.Drawing.Size(180, 16);
            this.layoutViewField_colDateTime.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.layoutViewField_colDateTime.TextSize = new System.Drawing.Size(53, 13);
            // 
            // colFileSize
            // 
            this.colFileSize.AppearanceCell.Options.UseTextOptions = true;
            this.colFileSize.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colFileSize.Caption = "File size";
            this.colFileSize.CustomizationCaption = "File size";
            this.colFileSize.DisplayFormat.FormatString = "n0";
            this.colFileSize.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colFileSize.FieldName = "FileSize";
            this.colFileSize.LayoutViewField = this.layoutViewField_colFileSize;
            this.colFileSize.Name = "colFileSize";
            this.colFileSize.OptionsColumn.ReadOnly = true;
            this.colFileSize.OptionsField.SortFilterButtonShowMode = DevExpress.XtraGrid.Views.Layout.SortFilterButtonShowMode.None;
            this.colFileSize.OptionsFilter.AllowFilter = false;
            // 
            // layoutViewField_colFileSize
            // 
            this.layoutViewField_colFileSize.EditorPreferredWidth = 114;
            this.layoutViewField_colFileSize.Location = new System.Drawing.Point(41, 32);
            this.layoutViewField_colFileSize.Name = "LayoutViewField_colFileSize";
            this.layoutViewField_colFileSize.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 0, 0);
            this.layoutViewField_colFileSize.Size = new System.Drawing.Size(180, 16);
            this.layoutViewField_colFileSize.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.layoutViewField_colFileSize.TextSize = new System.Drawing.Size(53, 13);
            // 
            // layoutViewCard1
            // 
            this.layoutViewCard1.CustomizationFormText = "TemplateCard";
            this.layoutViewCard1.ExpandButtonLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.layoutViewCard1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.Group2});
            this.layoutViewCard1.Name = "layoutViewCard1";
            this.layoutViewCard1.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutViewCard1.Text = "TemplateCard";
            this.layoutViewCard1.TextLocation = DevExpress.Utils.Locations.Default;
            // 
            // Group2
            // 
            this.Group2.CustomizationFormText = "root";
            this.Group2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutViewField_colFileName,
            this.layoutViewField_colDateTime,
            this.layoutViewField_colFileSize,
            this.layoutViewField_colImage});
            this.Group2.Location = new System.Drawing.Point(0, 0);
            this.Group2.Name = "root";
            this.Group2.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.Group2.Size = new System.Drawing.Size(235, 85);
            this.Group2.Spacing = new DevExpress.XtraLayout.Utils.Padding(3, 3, 5, 5);
            this.Group2.Text = "root";
            // 
            // arcPopupMenu
            // 
            this.arcPopupMenu.Name = "arcPopupMenu";
            // 
            // ArcGroupPane
            // 
            this.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl1);
            this.Name = "ArcGroupPane";
            this.Size = new System.Drawing.Size(771, 450);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colFileName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colDateTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colFileSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Group2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcPopupMenu)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
