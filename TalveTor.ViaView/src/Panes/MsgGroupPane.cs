/*
 * Shows the stored message files from MainForm.Details.StoredMsgs as cards in a DevExpress layout
 * view. Activate binds the grid, restores the saved view layout and builds the open-file popup
 * item once, and Deactivate saves the layout again. A right-click on a card stores that card's row
 * in the popup item's Tag, and Ribbon_ItemClick later reads the Tag to launch the file. A
 * double-click launches the file directly. The two tooltip overrides work as a pair: one marks the
 * cards area as having a tooltip, and the other fills in its text.
 */
using System;
using DevExpress.XtraBars;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using System.Drawing;
using TalveTor.ViaView.Models;
using TalveTor.ViaView.Properties;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.Utils;
using TalveTor.ViaView.Helpers;
using TalveTor.Logging;

namespace TalveTor.ViaView.Panes
{
    public class MsgGroupPane : TalveTor.ViaView.Panes.BasePane
    {
        /// <summary>
        /// Created once, on the first Activate. Its Tag holds the FileDetailItem of the most
        /// recently right-clicked card, and its caption names that file.
        /// </summary>
        private BarButtonItem msgOpenFile = null;

        public MsgGroupPane()
        {
            InitializeComponent();
            RegistryPaneName = "MsgGroupPane";
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // when loaded, focus on the grid control
            gridControl1.Select();
        }

        public override void Activate(bool wasActive)
        {
            base.Activate(wasActive);

            AppHelp.SetHelpInfo("MsgGroupPane.Activate", gridControl1);

            // Pairs with SaveToRegistry in Deactivate, so the card arrangement the user leaves is
            // the one they return to.
            RestoreFromRegistry(layoutView);

            // find the ribbon manager and link the pane popup menu; ensure that it will be accessible by previously registered events
            BarManager barManager = MainForm.Ribbon.Manager;
            msgPopupMenu.Manager = barManager;


            // Rebinding on every activation picks up whatever list MainForm.Details.StoredMsgs
            // holds at that moment.
            this.gridControl1.DataSource = MainForm.Details.StoredMsgs;
            // The null check keeps repeated activations from adding a second copy of the item to
            // the popup menu.
            if (this.msgOpenFile == null)
            {
                this.msgOpenFile = new BarButtonItem(barManager, FormText.BtnOpen);

                this.msgOpenFile.Name = "msgOpenFile";
                this.msgOpenFile.ImageIndex = 3;
                this.msgPopupMenu.AddItems(new BarItem[] {
                this.msgOpenFile});
            }

            // when activated, focus on the grid control
            gridControl1.Select();

            // assign the correct title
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

            // Items are matched by Name, and "msgOpenFile" is the Name given to the popup item
            // when Activate creates it.
            switch (e.Item.Name)
            {
                case "msgOpenFile":
                         MainForm.LaunchFile ( (msgOpenFile.Tag as FileDetailItem).FileName );
                    break;
            }
        }

        private void gridControl1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only hits inside a card launch a file; clicks on empty card area do nothing. The
            // card's row handle is used directly as the index into StoredMsgs.
            LayoutViewHitInfo hitInfo = layoutView.CalcHitInfo(e.Location);
            if (hitInfo.InCard)
            {
                FileDetailItem row = MainForm.Details.StoredMsgs[hitInfo.HitCard.RowHandle];
                MainForm.LaunchFile(row.FileName);
            }
        }

        private void gridControl1_MouseUp(object sender, MouseEventArgs e)
        {
            // The popup appears only for a right-button release over a card. Before it is shown,
            // the item's caption and Tag are set to that card's row, so the menu always acts on
            // the card that was clicked.
            if(e.Button == MouseButtons.Right)
            {
            LayoutViewHitInfo hitInfo = layoutView.CalcHitInfo(e.Location);
            if (hitInfo.InCard)
            {
                FileDetailItem row = MainForm.Details.StoredMsgs[hitInfo.HitCard.RowHandle];
                msgOpenFile.Caption = String.Format( FormText.OpenFileName, row.JustFileName) ;
                msgOpenFile.Tag = row;
                msgPopupMenu.ShowPopup(Control.MousePosition);
            }
            }
        }

        /// <summary>
        /// Over a card, the tooltip shows the file name and a reopen hint. Over empty card area, it
        /// names the Details.SourcePath directory. For any other control, the base class handles
        /// the tooltip.
        /// </summary>
        protected override void ToolTip_BeforeShow(object sender, DevExpress.Utils.ToolTipControllerShowEventArgs e)
        {
            LayoutViewHitInfo hitInfo;
            if (e.SelectedControl == this.gridControl1)
            {
                // Control.MousePosition is in screen coordinates, so it is converted to grid
                // client coordinates before the hit test.
                hitInfo = this.layoutView.CalcHitInfo(this.gridControl1.PointToClient(Control.MousePosition));
                if (hitInfo.InCard)
                {
                    FileDetailItem row = MainForm.Details.StoredMsgs[hitInfo.HitCard.RowHandle];
                    e.Title = String.Format(FormText.FileName, row.JustFileName);
                    e.SuperTip = ToolTipHelper.CreateSuperToolTip(e.Title, FormText.ToolTipReopenFile );
                }
                else if (hitInfo.InCardsArea)
                {
                    e.Title = FormText.Msgs ;
                    e.SuperTip = ToolTipHelper.CreateSuperToolTip(e.Title, String.Format("The input MSGs are in the '{0}' directory.\r\nTo open a MSG file, double-click the cards.", (Details.SourcePath))) ;
                }
            }
            else
            {
                base.ToolTip_BeforeShow(sender, e);
            }
        }

        /// <summary>
        /// Supplying a ToolTipControlInfo with empty text over cards or the cards area makes the
        /// controller show a tooltip there. The title and SuperTip are then filled in by
        /// ToolTip_BeforeShow.
        /// </summary>
        protected override void ToolTip_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            LayoutViewHitInfo hitInfo;
            if (e.SelectedControl == this.gridControl1)
            {
                hitInfo = layoutView.CalcHitInfo(this.gridControl1.PointToClient(Control.MousePosition));
                if (hitInfo.InCardsArea || hitInfo.InCard)
                {
                    e.Info = new ToolTipControlInfo(sender, string.Empty);
                    return;
                }
            }
            base.ToolTip_GetActiveObjectInfo(sender, e);
        }

        /// <summary>
        /// Every card gets the same MSG icon in its image field. It is drawn at its own size from
        /// the field's top-left corner, and setting Handled stops the default cell drawing.
        /// </summary>
        private void layoutView_CustomDrawCardFieldValue(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.Column.Name == "colImage")
            {
                FileDetailItem row = Details.StoredMsgs[e.RowHandle];

                Image image = Resources.MSG_32x32 ;
                e.Graphics.DrawImage(image, new Rectangle(e.Bounds.Location, image.Size));
                e.Handled = true;
            }
        }

        protected override string PaneCaption
        {
            get
            {
                // The caption joins the Msgs label with the current source path, which is also the
                // directory named in the cards-area tooltip.
                return ComposeCaption(FormText.Msgs , Details.SourcePath);
            }
        }

        #region Designer
        private System.ComponentModel.IContainer components;
        protected DevExpress.XtraGrid.GridControl gridControl1;
        protected DevExpress.XtraGrid.Views.Layout.LayoutView layoutView;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colFileName;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colDateTime;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colFileSize;
        private DevExpress.XtraBars.PopupMenu msgPopupMenu;


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Cards are laid out in MultiRow mode and cannot be edited. In the template, the icon
        /// field sits at (0,0) with size 41x48, and three 16-pixel text fields are stacked at x=41,
        /// y=0, 16 and 32. The date column uses the "g" format, which gives short date plus short
        /// time.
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
            this.msgPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colFileName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colDateTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colFileSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Group2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.msgPopupMenu)).BeginInit();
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
            this.layoutView.CardCaptionFormat = "{0}";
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
            this.layoutView.OptionsView.FocusRectStyle = DevExpress.XtraGrid.Views.Layout.FocusRectStyle.DottedCardFieldRectRow;
            this.layoutView.OptionsView.ViewMode = DevExpress.XtraGrid.Views.Layout.LayoutViewMode.MultiRow;
            this.layoutView.TemplateCard = this.layoutViewCard1;
            this.layoutView.CustomDrawCardFieldValue += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.layoutView_CustomDrawCardFieldValue);
            // 
            // colImage
            // 
            this.colImage.CustomizationCaption = "Image";
            this.colImage.FieldName = "Image";
            this.colImage.LayoutViewField = this.layoutViewField_colImage;
            this.colImage.Name = "colImage";
            this.colImage.OptionsField.SortFilterButtonShowMode = DevExpress.XtraGrid.Views.Layout.SortFilterButtonShowMode.Nowhere;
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
            this.colFileName.Caption = "File Name";
            this.colFileName.CustomizationCaption = "File Name";
            this.colFileName.FieldName = "FileName";
            this.colFileName.LayoutViewField = this.layoutViewField_colFileName;
            this.colFileName.Name = "colFileName";
            this.colFileName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colFileName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colFileName.OptionsColumn.ReadOnly = true;
            this.colFileName.OptionsField.SortFilterButtonShowMode = DevExpress.XtraGrid.Views.Layout.SortFilterButtonShowMode.Nowhere;
            this.colFileName.OptionsFilter.AllowFilter = false;
            // 
            // layoutViewField_colFileName
            // 
            this.layoutViewField_colFileName.EditorPreferredWidth = 114;
            this.layoutViewField_colFileName.Location = new System.Drawing.Point(41, 0);
            this.layoutViewField_colFileName.Name = "layoutViewField_colFileName";
            this.layoutViewField_colFileName.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 0, 0);
            this.layoutViewField_colFileName.Size = new System.Drawing.Size(180, 16);
            this.layoutViewField_colFileName.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.layoutViewField_colFileName.TextSize = new System.Drawing.Size(53, 13);
            // 
            // colDateTime
            // 
            this.colDateTime.Caption = "Date";
            this.colDateTime.CustomizationCaption = "Date";
            this.colDateTime.DisplayFormat.FormatString = "g";
            this.colDateTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colDateTime.FieldName = "DateTime";
            this.colDateTime.LayoutViewField = this.layoutViewField_colDateTime;
            this.colDateTime.Name = "colDateTime";
            this.colDateTime.OptionsColumn.ReadOnly = true;
            this.colDateTime.OptionsField.SortFilterButtonShowMode = DevExpress.XtraGrid.Views.Layout.SortFilterButtonShowMode.Nowhere;
            this.colDateTime.OptionsFilter.AllowFilter = false;
            this.colDateTime.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.CheckedList;
            // 
            // layoutViewField_colDateTime
            // 
            this.layoutViewField_colDateTime.EditorPreferredWidth = 114;
            this.layoutViewField_colDateTime.Location = new System.Drawing.Point(41, 16);
            this.layoutViewField_colDateTime.Name = "layoutViewField_colDateTime";
            this.layoutViewField_colDateTime.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 0, 0);
            this.layoutViewField_colDateTime.Size = new System.Drawing.Size(180, 16);
            this.layoutViewField_colDateTime.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.layoutViewField_colDateTime.TextSize = new System.Drawing.Size(53, 13);
            // 
            // colFileSize
            // 
            this.colFileSize.AppearanceCell.Options.UseTextOptions = true;
            this.colFileSize.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colFileSize.Caption = "File Size";
            this.colFileSize.CustomizationCaption = "File Size";
            this.colFileSize.DisplayFormat.FormatString = "{0:0,0}&nbsp;KB";
            this.colFileSize.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colFileSize.FieldName = "FileSize";
            this.colFileSize.LayoutViewField = this.layoutViewField_colFileSize;
            this.colFileSize.Name = "colFileSize";
            this.colFileSize.OptionsColumn.ReadOnly = true;
            this.colFileSize.OptionsField.SortFilterButtonShowMode = DevExpress.XtraGrid.Views.Layout.SortFilterButtonShowMode.Nowhere;
            this.colFileSize.OptionsFilter.AllowFilter = false;
            // 
            // layoutViewField_colFileSize
            // 
            this.layoutViewField_colFileSize.EditorPreferredWidth = 114;
            this.layoutViewField_colFileSize.Location = new System.Drawing.Point(41, 32);
            this.layoutViewField_colFileSize.Name = "layoutViewField_colFileSize";
            this.layoutViewField_colFileSize.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 0, 0);
            this.layoutViewField_colFileSize.Size = new System.Drawing.Size(180, 16);
            this.layoutViewField_colFileSize.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.layoutViewField_colFileSize.TextSize = new System.Drawing.Size(53, 13);
            // 
            // layoutViewCard1
            // 
            this.layoutViewCard1.CustomizationFormText = "layoutViewTemplateCard";
            this.layoutViewCard1.ExpandButtonLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.layoutViewCard1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.Group2});
            this.layoutViewCard1.Name = "card";
            this.layoutViewCard1.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutViewCard1.Text = "card";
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
            this.Group2.Size = new System.Drawing.Size(235, 85);
            this.Group2.Spacing = new DevExpress.XtraLayout.Utils.Padding(3, 3, 5, 5);
            this.Group2.Text = "Group2";
            // 
            // msgPopupMenu
            // 
            this.msgPopupMenu.Name = "msgPopupMenu";
            // 
            // MsgGroupPane
            // 
            this.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl1);
            this.Name = "MsgGroupPane";
            this.Size = new System.Drawing.Size(771, 450);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colFileName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colDateTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colFileSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Group2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.msgPopupMenu)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraGrid.Views.Layout.LayoutViewCard layoutViewCard1;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colImage;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colImage;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colFileName;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colDateTime;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colFileSize;
        private DevExpress.XtraLayout.LayoutControlGroup Group2;

        #endregion
    }


}
