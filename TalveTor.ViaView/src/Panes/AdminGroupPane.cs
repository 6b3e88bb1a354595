/*
 * Shows admin file items as cards in a DevExpress layout view, each card with an icon, a caption
 * and a description, and lets a double-click open the matching navigation link. Activate restores
 * the saved view layout, binds the grid to Configuration.AdminFileItems and sets the title.
 * Deactivate saves the layout back. The icon field is painted by hand, and the icon is chosen from
 * each item's caption.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using TalveTor.ViaView.Models;
using TalveTor.ViaView.Controls;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;

namespace TalveTor.ViaView.Panes
{
	public class AdminGroupPane : BasePane
	{
		private System.ComponentModel.IContainer components;


		protected DevExpress.XtraGrid.GridControl gridControl1;
		protected DevExpress.XtraGrid.Views.Layout.LayoutView layoutView;
		private DevExpress.XtraGrid.Columns.LayoutViewColumn captionColumn;
		private DevExpress.XtraGrid.Columns.LayoutViewColumn descriptionColumn;
		private DevExpress.XtraBars.PopupMenu arcPopupMenu;
		private DevExpress.XtraGrid.Columns.LayoutViewColumn imageIndexColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_imageIndexColumn;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colFileName;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colDateTime;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewCard layoutViewCard1;
        private DevExpress.XtraLayout.LayoutControlGroup Group2;
        private DevExpress.XtraLayout.SimpleSeparator item1;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.layoutView = new DevExpress.XtraGrid.Views.Layout.LayoutView();
            this.imageIndexColumn = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_imageIndexColumn = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.captionColumn = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_colFileName = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.descriptionColumn = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.layoutViewField_colDateTime = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.layoutViewCard1 = new DevExpress.XtraGrid.Views.Layout.LayoutViewCard();
            this.Group2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.item1 = new DevExpress.XtraLayout.SimpleSeparator();
            this.arcPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_imageIndexColumn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colFileName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colDateTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Group2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.item1)).BeginInit();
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
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoEdit1});
            this.gridControl1.Size = new System.Drawing.Size(771, 450);
            this.gridControl1.TabIndex = 1;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.layoutView});
            this.gridControl1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.gridControl1_MouseDoubleClick);
            // 
            // layoutView
            // 
            this.layoutView.Appearance.Card.Options.UseTextOptions = true;
            this.layoutView.Appearance.Card.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.layoutView.Appearance.FieldCaption.Options.UseTextOptions = true;
            this.layoutView.Appearance.FieldCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.layoutView.CardCaptionFormat = "#{1}: {0}";
            this.layoutView.CardMinSize = new System.Drawing.Size(344, 73);
            this.layoutView.Columns.AddRange(new DevExpress.XtraGrid.Columns.LayoutViewColumn[] {
            this.imageIndexColumn,
            this.captionColumn,
            this.descriptionColumn});
            this.layoutView.GridControl = this.gridControl1;
            this.layoutView.Name = "layoutView";
            this.layoutView.OptionsBehavior.Editable = false;
            this.layoutView.OptionsItemText.TextToControlDistance = 3;
            this.layoutView.OptionsSingleRecordMode.StretchCardToViewHeight = true;
            this.layoutView.OptionsSingleRecordMode.StretchCardToViewWidth = true;
            this.layoutView.OptionsView.FocusRectStyle = DevExpress.XtraGrid.Views.Layout.FocusRectStyle.Card;
            this.layoutView.OptionsView.ShowCardCaption = false;
            this.layoutView.OptionsView.ViewMode = DevExpress.XtraGrid.Views.Layout.LayoutViewMode.MultiRow;
            this.layoutView.TemplateCard = this.layoutViewCard1;
            this.layoutView.CustomDrawCardFieldValue += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.layoutView_CustomDrawCardFieldValue);
            // 
            // imageIndexColumn
            // 
            this.imageIndexColumn.CustomizationCaption = "Image Index Column";
            this.imageIndexColumn.FieldName = "ImageIndex";
            this.imageIndexColumn.LayoutViewField = this.layoutViewField_imageIndexColumn;
            this.imageIndexColumn.Name = "imageIndexColumn";
            this.imageIndexColumn.OptionsField.SortFilterButtonShowMode = DevExpress.XtraGrid.Views.Layout.SortFilterButtonShowMode.None;
            this.imageIndexColumn.OptionsFilter.AllowFilter = false;
            // 
            // layoutViewField_imageIndexColumn
            // 
            this.layoutViewField_imageIndexColumn.EditorPreferredWidth = 42;
            this.layoutViewField_imageIndexColumn.ImageToTextDistance = 0;
            this.layoutViewField_imageIndexColumn.Location = new System.Drawing.Point(0, 0);
            this.layoutViewField_imageIndexColumn.Name = "layoutViewField_imageIndexColumn";
            this.layoutViewField_imageIndexColumn.Size = new System.Drawing.Size(46, 35);
            this.layoutViewField_imageIndexColumn.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutViewField_imageIndexColumn.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField_imageIndexColumn.TextToControlDistance = 0;
            this.layoutViewField_imageIndexColumn.TextVisible = false;
            // 
            // captionColumn
            // 
            this.captionColumn.Caption = "FileName";
            this.captionColumn.CustomizationCaption = "Caption Column";
            this.captionColumn.FieldName = "Caption";
            this.captionColumn.LayoutViewField = this.layoutViewField_colFileName;
            this.captionColumn.Name = "captionColumn";
            this.captionColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.captionColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.captionColumn.OptionsColumn.ReadOnly = true;
            this.captionColumn.OptionsField.SortFilterButtonShowMode = DevExpress.XtraGrid.Views.Layout.SortFilterButtonShowMode.None;
            this.captionColumn.OptionsFilter.AllowFilter = false;
            // 
            // layoutViewField_colFileName
            // 
            this.layoutViewField_colFileName.EditorPreferredWidth = 280;
            this.layoutViewField_colFileName.Location = new System.Drawing.Point(46, 0);
            this.layoutViewField_colFileName.Name = "layoutViewField_colFileName";
            this.layoutViewField_colFileName.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 0, 0);
            this.layoutViewField_colFileName.Size = new System.Drawing.Size(290, 16);
            this.layoutViewField_colFileName.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.layoutViewField_colFileName.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField_colFileName.TextToControlDistance = 0;
            this.layoutViewField_colFileName.TextVisible = false;
            // 
            // descriptionColumn
            // 
            this.descriptionColumn.Caption = "DateTime";
            this.descriptionColumn.ColumnEdit = this.repositoryItemMemoEdit1;
            this.descriptionColumn.FieldName = "Description";
            this.descriptionColumn.LayoutViewField = this.layoutViewField_colDateTime;
            this.descriptionColumn.Name = "descriptionColumn";
            this.descriptionColumn.OptionsColumn.ReadOnly = true;
            this.descriptionColumn.OptionsField.SortFilterButtonShowMode = DevExpress.XtraGrid.Views.Layout.SortFilterButtonShowMode.None;
            this.descriptionColumn.OptionsFilter.AllowFilter = false;
            this.descriptionColumn.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.CheckedList;
            // 
            // repositoryItemMemoEdit1
            // 
            this.repositoryItemMemoEdit1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            this.repositoryItemMemoEdit1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            // 
            // layoutViewField_colDateTime
            // 
            this.layoutViewField_colDateTime.EditorPreferredWidth = 280;
            this.layoutViewField_colDateTime.Location = new System.Drawing.Point(46, 18);
            this.layoutViewField_colDateTime.Name = "layoutViewField_colDateTime";
            this.layoutViewField_colDateTime.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 0, 0);
            this.layoutViewField_colDateTime.Size = new System.Drawing.Size(290, 17);
            this.layoutViewField_colDateTime.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.layoutViewField_colDateTime.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutViewField_colDateTime.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField_colDateTime.TextToControlDistance = 0;
            this.layoutViewField_colDateTime.TextVisible = false;
            // 
            // layoutViewCard1
            // 
            this.layoutViewCard1.CustomizationFormText = "TemplateCard";
            this.layoutViewCard1.ExpandButtonLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.layoutViewCard1.GroupBordersVisible = false;
            this.layoutViewCard1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.Group2});
            this.layoutViewCard1.Name = "layoutViewCard1";
            this.layoutViewCard1.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutViewCard1.Text = "TemplateCard";
            this.layoutViewCard1.TextLocation = DevExpress.Utils.Locations.Left;
            // 
            // Group2
            // 
            this.Group2.CustomizationFormText = "AutoGroup4";
            this.Group2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutViewField_colFileName,
            this.layoutViewField_colDateTime,
            this.layoutViewField_imageIndexColumn,
            this.item1});
            this.Group2.Location = new System.Drawing.Point(0, 0);
            this.Group2.Name = "Group2";
            this.Group2.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.Group2.Size = new System.Drawing.Size(350, 71);
            this.Group2.Spacing = new DevExpress.XtraLayout.Utils.Padding(3, 3, 5, 5);
            this.Group2.Text = "AutoGroup4";
            // 
            // item1
            // 
            this.item1.AllowHotTrack = false;
            this.item1.CustomizationFormText = "simpleSeparator1";
            this.item1.Location = new System.Drawing.Point(46, 16);
            this.item1.Name = "simpleSeparator1";
            this.item1.Size = new System.Drawing.Size(290, 2);
            this.item1.Text = "simpleSeparator1";
            // 
            // arcPopupMenu
            // 
            this.arcPopupMenu.Name = "popupMenu1";
            // 
            // AdminGroupPane
            // 
            this.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl1);
            this.Name = "AdminGroupPane";
            this.Size = new System.Drawing.Size(771, 450);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_imageIndexColumn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colFileName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colDateTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Group2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.item1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcPopupMenu)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		public AdminGroupPane()
		{
			components = null;
			InitializeComponent();

			RegistryPaneName = "AdminGroupPane";
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			this.gridControl1.Select();
		}

		public override void Activate(bool wasActive)
		{
			base.Activate (wasActive);
			AppHelp.SetHelpInfo("ecdis_archive_window", this.gridControl1);
			// Deactivate saves this same view, so the user's card layout carries over from one
			// activation to the next.
			this.RestoreFromRegistry(this.layoutView);
			this.gridControl1.DataSource = Configuration.AdminFileItems;
			this.AssignTitle();
		}

		public override void Deactivate()
		{
			AppHelp.ResetShowHelp(this.gridControl1);
			this.SaveToRegistry(this.layoutView);
			base.Deactivate ();
		}

		private void gridControl1_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			DevExpress.XtraGrid.Views.Layout.ViewInfo.LayoutViewHitInfo hi = layoutView.CalcHitInfo(e.Location);
			// A double-click outside any card does nothing.
			if (hi.InCard)
			{
				AdminFileItem item = layoutView.GetRow(hi.RowHandle) as AdminFileItem;
				CustomNavBarGroup group = MainForm.navBarControl.ActiveGroup as CustomNavBarGroup;
				// The first link whose caption equals the card's caption is selected and clicked.
				// If no link matches, nothing happens.
				foreach (DevExpress.XtraNavBar.NavBarItemLink l in group.ItemLinks)
				{
					if (l.Caption == item.Caption)
					{
						group.SelectedLink = l;
						l.PerformClick();
						break;
					}
				}
			}
		}

		protected override void ToolTip_BeforeShow(object sender, DevExpress.Utils.ToolTipControllerShowEventArgs e)
		{
			base.ToolTip_BeforeShow (sender, e);
		}

		protected override void ToolTip_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
		{
			base.ToolTip_GetActiveObjectInfo (sender, e);
		}

        private void layoutView_CustomDrawCardFieldValue(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            // Only the icon field is painted here. Other fields keep the default drawing because
            // Handled stays false for them.
            if (e.Column.Name == "imageIndexColumn")
            {
                // The row handle is used directly as an index into the configuration list, so this
                // depends on row handles matching list positions.
                AdminFileItem item = Configuration.AdminFileItems[e.RowHandle];

                // An item captioned "Datapoint Search" gets the view icon, and every other item
                // gets the flags icon.
                Image img = (item.Caption == "Datapoint Search") ? Properties.Resources.View_32x32 : Properties.Resources.Flags_32x32;

				// The image is drawn at its own size from the cell's top-left corner and is not
				// scaled to fit the cell bounds.
				e.Graphics.DrawImage(img, new Rectangle(e.Bounds.Location, img.Size));
				e.Handled = true;
			}
		}

		protected override string PaneCaption
		{
			get
			{
				return "Datapoints";
			}
		}
	}
}
