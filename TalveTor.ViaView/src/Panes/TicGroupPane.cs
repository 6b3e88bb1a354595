/*
 * Shows the tic file list of the current details as cards in a DevExpress layout grid, and opens a
 * file when its card is double-clicked or chosen from a right-click popup menu. Activate binds the
 * grid to MainForm.Details.TicFiles, restores the view layout from the registry and creates the
 * popup button on first use; Deactivate saves the layout back. The mouse and tooltip handlers find
 * the card under the pointer with CalcHitInfo and use the card's row handle as an index into
 * TicFiles. The right-click handler stores the clicked item in the button's Tag, and
 * Ribbon_ItemClick reads it from there.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraNavBar;
using TalveTor.Licensing;
using TalveTor.ViaView.Common;
using TalveTor.ViaView.Models;
using TalveTor.Logging;

namespace TalveTor.ViaView.Panes
{
	/// <summary>
	/// Shows a tic group in a simple grid.
	/// </summary>
	public class TicGroupPane : Panes.BasePane
	{
		#region FIELDS ****************************************************************

		#region user interface fields

		/// <summary>
		/// Stays null until the first Activate; its Tag holds the FileDetailItem from the most
		/// recent right-click on a card.
		/// </summary>
		private BarButtonItem ticOpenFile;
		private System.ComponentModel.IContainer components = null;

		#endregion

		#endregion

		#region CONSTRUCTORS **********************************************************

		public TicGroupPane()
		{
			InitializeComponent();

			this.RegistryPaneName = "TicGroupPane";
		}

		#endregion

		#region PUBLIC METHODS ********************************************************

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			gridControl1.Select();
		}

		public override void Activate(bool wasActive)
		{
			base.Activate(wasActive);

			AppHelp.SetHelpInfo("GLOBAL_TIC_FILE_LIST", gridControl1);
			// Paired with SaveToRegistry in Deactivate, so layout changes made while the pane is
			// active carry over to the next activation.
			RestoreFromRegistry(layoutView);

			// create popup bar button
			DevExpress.XtraBars.BarManager mainBarManager = this.MainForm.Ribbon.Manager;
			// The popup menu borrows the main form's bar manager, and the button below is created
			// with that same manager so it can be placed in the menu.
			this.ticPopupMenu.Manager = mainBarManager;

			// The grid is rebound on every activation, so it always shows the list held by the
			// current Details.
			this.gridControl1.DataSource = this.MainForm.Details.TicFiles;

			// create bar button for node popup menu
			if (this.ticOpenFile == null)
			{
				// Created only once, so activating the pane again never adds a second item to the
				// menu; its Name is what Ribbon_ItemClick matches on.
				this.ticOpenFile = new BarButtonItem(mainBarManager, Constants.TIC_OPEN_STR);
				this.ticOpenFile.Name = "ticOpenFile";
				this.ticOpenFile.ImageIndex = 1;

				this.ticPopupMenu.AddItems(ticOpenFile);
			}

			this.gridControl1.Select();

			this.AssignTitle();
		}

		public override void Deactivate()
		{
			AppHelp.ResetShowHelp(gridControl1);
			SaveToRegistry(layoutView);
			base.Deactivate();
		}

		#endregion

		#region EVENT HANDLERS ********************************************************

		#endregion

		#region protected methods

		protected override void Ribbon_ItemClick(object sender, ItemClickEventArgs e)
		{
			base.Ribbon_ItemClick(sender, e);

			// Items other than ticOpenFile are handled only by the base call above.
			if (e.Item == null) return;

			switch (e.Item.Name)
			{
				case "ticOpenFile": // open file
					// The file comes from the Tag set in gridControl1_MouseUp just before the
					// popup was shown, not from the focused card.
					MainForm.LaunchFile((this.ticOpenFile.Tag as FileDetailItem).FileName, false);
					break;
			}
		}

		#endregion

		#region private event handler methods

		private void gridControl1_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// Double-clicks that land outside a card, such as on empty space between cards, do
			// nothing.
			DevExpress.XtraGrid.Views.Layout.ViewInfo.LayoutViewHitInfo hitInfo = this.layoutView.CalcHitInfo(e.Location);

			if (hitInfo.InCard)
			{
				FileDetailItem item = this.MainForm.Details.TicFiles[hitInfo.HitCard.RowHandle];
				MainForm.LaunchFile(item.FileName, false);
			}
		}

		private void gridControl1_MouseUp(object sender, MouseEventArgs e)
		{
			// detect right clicks
			if (e.Button == MouseButtons.Right)
			{
				DevExpress.XtraGrid.Views.Layout.ViewInfo.LayoutViewHitInfo hitInfo = this.layoutView.CalcHitInfo(e.Location);

				if (hitInfo.InCard)
				{
					// retrieve the item for this node
					FileDetailItem item = this.MainForm.Details.TicFiles[hitInfo.HitCard.RowHandle];

					// assign item for popup action
					this.ticOpenFile.Caption = string.Format(Constants.TIC_OPEN_F_STR, item.JustFileName);
					// The caption and Tag are set before ShowPopup, so the menu always names and
					// opens the card that was right-clicked.
					this.ticOpenFile.Tag = item;

					// Control.MousePosition is in screen coordinates, which is what ShowPopup
					// takes.
					ticPopupMenu.ShowPopup(Control.MousePosition);
				}
			}
		}

		protected override void ToolTip_BeforeShow(object sender, ToolTipControllerShowEventArgs e)
		{
			if (e.SelectedControl == gridControl1)
			{
				// MousePosition is in screen coordinates, and CalcHitInfo needs a point in the
				// grid's client coordinates, so it is converted first.
				DevExpress.XtraGrid.Views.Layout.ViewInfo.LayoutViewHitInfo hitInfo = this.layoutView.CalcHitInfo(this.gridControl1.PointToClient(MousePosition));

				if (hitInfo.InCard)
				{
					FileDetailItem item = this.MainForm.Details.TicFiles[hitInfo.HitCard.RowHandle];
					e.Title = string.Format(Constants.TIC_FILE_TITLE_F, item.JustFileName);
					e.SuperTip = Helpers.ToolTipHelper.CreateSuperToolTip(e.Title, Constants.TIC_FILE_TEXT);
				}

				else if (hitInfo.InCardsArea)
				{
					// Over empty space between cards, the tip names the source path instead of a
					// single file.
					e.Title = Constants.TIC_OPEN_STR;
					e.SuperTip = Helpers.ToolTipHelper.CreateSuperToolTip(e.Title, string.Format(Constants.TIC_FILE_CLICK_TO_VIEW_TEXT_F, Details.SourcePath));
				}
			}

			else
			{
				base.ToolTip_BeforeShow(sender, e);
			}
		}

		protected override void ToolTip_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
		{
			if (e.SelectedControl == gridControl1)
			{
				DevExpress.XtraGrid.Views.Layout.ViewInfo.LayoutViewHitInfo hitInfo = this.layoutView.CalcHitInfo(this.gridControl1.PointToClient(MousePosition));

				// remove card tooltips
				if (hitInfo.InCardsArea || hitInfo.InCard)
				{
					// Over cards or the space between them, a fixed object is supplied so the
					// controller shows a tip, and ToolTip_BeforeShow fills in its text; all other
					// points go to the base handler.
					e.Info = new ToolTipControlInfo(sender, "OBJECT");
					return;
				}
			}

			base.ToolTip_GetActiveObjectInfo(sender, e);
		}

		private void layoutView_CustomDrawCardFieldValue(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
		{
			// The image cell is always drawn with the fixed tic icon at its natural size, placed
			// at the cell's top-left. The bound FileTypeGroup.Image value is not used, and setting
			// Handled stops the default painting.
			if (e.Column.Name == "colImage")
			{
				Image image = global::TalveTor.ViaView.Properties.Resources.TIC_32x32;
				e.Graphics.DrawImage(image, new Rectangle(e.Bounds.Location, image.Size));
				e.Handled = true;
			}
		}

		#endregion

		#region override methods

		/// <summary>
		/// Combines the open-tic text with the source path of the current details; Activate shows
		/// it through AssignTitle.
		/// </summary>
		protected override string PaneCaption { get { return ComposeCaption(Constants.TIC_OPEN_STR, this.Details.SourcePath); } }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			// The components container owns ticPopupMenu, which was created with it, so disposing
			// the container also disposes the menu.
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion

		#region NON-PUBLIC METHODS ****************************************************

		#region UI ------------------

		#endregion

		#endregion

		#region CODE REGION MENUS ******************************************************

		#region Custom Menu Action Methods ------------

		#endregion

		#endregion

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
            this.ticPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colFileName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colDateTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colFileSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Group2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ticPopupMenu)).BeginInit();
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
            this.layoutView.CardCaptionFormat = "File Name";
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
            this.layoutView.OptionsView.FocusRectStyle = DevExpress.XtraGrid.Views.Layout.FocusRectStyle.DottedCardRow;
            this.layoutView.OptionsView.ViewMode = DevExpress.XtraGrid.Views.Layout.LayoutViewMode.MultiRow;
            this.layoutView.TemplateCard = this.layoutViewCard1;
            this.layoutView.CustomDrawCardFieldValue += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.layoutView_CustomDrawCardFieldValue);
            // 
            // colImage
            // 
            this.colImage.CustomizationCaption = "File Image";
            this.colImage.FieldName = "FileTypeGroup.Image";
            this.colImage.LayoutViewField = this.layoutViewField_colImage;
            this.colImage.Name = "colImage";
            this.colImage.OptionsField.SortFilterButtonShowMode = DevExpress.XtraGrid.Views.Layout.SortFilterButtonShowMode.HideAll;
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
            this.colFileName.Caption = "Filename";
            this.colFileName.CustomizationCaption = "Filename";
            this.colFileName.FieldName = "JustFileName";
            this.colFileName.LayoutViewField = this.layoutViewField_colFileName;
            this.colFileName.Name = "colFileName";
            this.colFileName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colFileName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colFileName.OptionsColumn.ReadOnly = true;
            this.colFileName.OptionsField.SortFilterButtonShowMode = DevExpress.XtraGrid.Views.Layout.SortFilterButtonShowMode.HideAll;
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
            this.colDateTime.Caption = "Last Modified";
            this.colDateTime.CustomizationCaption = "Last Modified";
            this.colDateTime.DisplayFormat.FormatString = "g";
            this.colDateTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colDateTime.FieldName = "DateTime";
            this.colDateTime.LayoutViewField = this.layoutViewField_colDateTime;
            this.colDateTime.Name = "colDateTime";
            this.colDateTime.OptionsColumn.ReadOnly = true;
            this.colDateTime.OptionsField.SortFilterButtonShowMode = DevExpress.XtraGrid.Views.Layout.SortFilterButtonShowMode.HideAll;
            this.colDateTime.OptionsFilter.AllowFilter = false;
            this.colDateTime.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.DateRanges;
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
            this.colFileSize.Caption = "Size";
            this.colFileSize.CustomizationCaption = "Size";
            this.colFileSize.DisplayFormat.FormatString = "n0";
            this.colFileSize.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colFileSize.FieldName = "FileSize";
            this.colFileSize.LayoutViewField = this.layoutViewField_colFileSize;
            this.colFileSize.Name = "colFileSize";
            this.colFileSize.OptionsColumn.ReadOnly = true;
            this.colFileSize.OptionsField.SortFilterButtonShowMode = DevExpress.XtraGrid.Views.Layout.SortFilterButtonShowMode.HideAll;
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
            this.layoutViewCard1.CustomizationFormText = "layoutViewCard1";
            this.layoutViewCard1.ExpandButtonLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.layoutViewCard1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.Group2});
            this.layoutViewCard1.Name = "layoutViewCard1";
            this.layoutViewCard1.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutViewCard1.Text = "layoutViewCard1";
            this.layoutViewCard1.TextLocation = DevExpress.Utils.Locations.Default;
            // 
            // Group2
            // 
            this.Group2.CustomizationFormText = "autoGeneratedGroup0";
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
            this.Group2.Text = "autoGeneratedGroup0";
            // 
            // ticPopupMenu
            // 
            this.ticPopupMenu.Name = "ticPopupMenu";
            // 
            // TicGroupPane
            // 
            this.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl1);
            this.Name = "TicGroupPane";
            this.Size = new System.Drawing.Size(771, 450);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colFileName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colDateTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colFileSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Group2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ticPopupMenu)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
        protected DevExpress.XtraGrid.GridControl gridControl1;
        protected DevExpress.XtraGrid.Views.Layout.LayoutView layoutView;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colFileName;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colDateTime;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colFileSize;
        private PopupMenu ticPopupMenu;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colImage;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colImage;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colFileName;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colDateTime;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colFileSize;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewCard layoutViewCard1;
        private DevExpress.XtraLayout.LayoutControlGroup Group2;
	}
}
