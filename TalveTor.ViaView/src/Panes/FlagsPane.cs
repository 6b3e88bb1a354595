/*
 * Shows the flags in Configuration.FlagItems in a read-only grid, grouped by category name and
 * ordered by category ID through FieldNameSortGroup. Activate binds and refreshes the data, opens
 * the find panel, restores the saved layout only if the pane was not already active, and then
 * expands every group. Deactivate removes the help hook and saves the grid layout.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using TalveTor.ViaView.Properties;

namespace TalveTor.ViaView.Panes
{
	public class FlagsPane : BasePane
	{
		private IContainer components;
		private PopupMenu rawPopupMenu;
		private ImageList rawImageListLarge;
		protected DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		protected DevExpress.XtraGrid.GridControl gridControl1;
		private GridColumn flagCategoryIDColumn;
		private GridColumn categoryNameColumn;
		private GridColumn descriptionColumn;
		private GridColumn flagIDColumn;
		private GridColumn prefixColumn;
		private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
		private GridColumn syntaxColumn;
		private GridColumn exampleColumn;
		private GridColumn supportsMultipleColumn;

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

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FlagsPane));
			rawImageListLarge = new System.Windows.Forms.ImageList(components);
			rawPopupMenu = new DevExpress.XtraBars.PopupMenu(components);
			gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			flagIDColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			flagCategoryIDColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			categoryNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			prefixColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			descriptionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
			syntaxColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			exampleColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			supportsMultipleColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			gridControl1 = new DevExpress.XtraGrid.GridControl();

			((System.ComponentModel.ISupportInitialize)(rawPopupMenu)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemMemoEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(gridControl1)).BeginInit();
			SuspendLayout();
			// 
			// rawImageListLarge
			// 
			rawImageListLarge.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("rawImageListLarge.ImageStream")));
			rawImageListLarge.TransparentColor = System.Drawing.Color.Transparent;
			rawImageListLarge.Images.SetKeyName(0, "stop.png");
			// 
			// rawPopupMenu
			// 
			this.rawPopupMenu.Name = "rawPopupMenu";
			// 
			// gridView1
			// 
			gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
				flagIDColumn,
				flagCategoryIDColumn,
				categoryNameColumn,
				prefixColumn,
				descriptionColumn,
				syntaxColumn,
				exampleColumn,
				supportsMultipleColumn});
			gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			gridView1.GridControl = gridControl1;
			gridView1.GroupCount = 1;
			gridView1.Name = "gridView1";
			gridView1.OptionsBehavior.Editable = false;
			gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
			gridView1.OptionsView.ColumnAutoWidth = false;
			gridView1.OptionsView.RowAutoHeight = true;
			gridView1.OptionsView.ShowIndicator = false;
			gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.categoryNameColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
			// 
			// flagIDColumn
			// 
			flagIDColumn.Caption = "Category";
			flagIDColumn.FieldName = "flagId";
			flagIDColumn.Name = "flagIDColumn";
			flagIDColumn.OptionsColumn.ShowInCustomizationForm = false;
			flagIDColumn.OptionsColumn.ShowInExpressionEditor = false;
			// 
			// flagCategoryIDColumn
			// 
			flagCategoryIDColumn.Caption = "Category";
			flagCategoryIDColumn.FieldName = "flagCategoryId";
			flagCategoryIDColumn.Name = "flagCategoryIDColumn";
			flagCategoryIDColumn.OptionsColumn.ShowInCustomizationForm = false;
			flagCategoryIDColumn.OptionsColumn.ShowInExpressionEditor = false;
			flagCategoryIDColumn.Width = 78;
			// 
			// categoryNameColumn
			// 
			categoryNameColumn.Caption = "Category Name";
			categoryNameColumn.FieldName = "categoryName";
			categoryNameColumn.FieldNameSortGroup = "flagCategoryId";
			categoryNameColumn.Name = "categoryNameColumn";
			categoryNameColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
			categoryNameColumn.Visible = true;
			categoryNameColumn.VisibleIndex = 5;
			categoryNameColumn.Width = 273;
			// 
			// prefixColumn
			// 
			prefixColumn.Caption = "Node";
			prefixColumn.FieldName = "Prefix";
			prefixColumn.Name = "prefixColumn";
			prefixColumn.Visible = true;
			prefixColumn.VisibleIndex = 0;
			prefixColumn.Width = 71;
			// 
			// descriptionColumn
			// 
			descriptionColumn.AppearanceCell.Options.UseTextOptions = true;
			descriptionColumn.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.Word;
			descriptionColumn.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			descriptionColumn.Caption = "Description";
			descriptionColumn.ColumnEdit = this.repositoryItemMemoEdit1;
			descriptionColumn.FieldName = "Description";
			descriptionColumn.Name = "descriptionColumn";
			descriptionColumn.Visible = true;
			descriptionColumn.VisibleIndex = 1;
			descriptionColumn.Width = 475;
			// 
			// repositoryItemMemoEdit1
			// 
			this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
			// 
			// syntaxColumn
			// 
			syntaxColumn.Caption = "Syntax";
			syntaxColumn.ColumnEdit = this.repositoryItemMemoEdit1;
			syntaxColumn.FieldName = "Syntax";
			syntaxColumn.Name = "syntaxColumn";
			syntaxColumn.Visible = true;
			syntaxColumn.VisibleIndex = 2;
			syntaxColumn.Width = 191;
			// 
			// exampleColumn
			// 
			exampleColumn.Caption = "Example";
			exampleColumn.ColumnEdit = this.repositoryItemMemoEdit1;
			exampleColumn.FieldName = "Example";
			exampleColumn.Name = "exampleColumn";
			exampleColumn.Visible = true;
			exampleColumn.VisibleIndex = 3;
			exampleColumn.Width = 291;
			// 
			// supportsMultipleColumn
			// 
			supportsMultipleColumn.AppearanceHeader.Options.UseTextOptions = true;
			supportsMultipleColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			supportsMultipleColumn.Caption = "+ Opt Ok";
			supportsMultipleColumn.FieldName = "SupportsMultiple";
			supportsMultipleColumn.Name = "supportsMultipleColumn";
			supportsMultipleColumn.Visible = true;
			supportsMultipleColumn.VisibleIndex = 4;
			supportsMultipleColumn.Width = 54;
			// 
			// gridControl1
			// 
			gridControl1.Cursor = System.Windows.Forms.Cursors.Default;
			gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			gridControl1.Location = new System.Drawing.Point(0, 0);
			gridControl1.MainView = gridView1;
			gridControl1.Name = "gridControl1";
			gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoEdit1});
			gridControl1.Size = new System.Drawing.Size(771, 450);
			gridControl1.TabIndex = 1;
			gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
				gridView1});
			// 
			// FlagsPane
			// 
			this.Appearance.BackColor = System.Drawing.SystemColors.Window;
			this.Appearance.Options.UseBackColor = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(gridControl1);
			this.Name = "FlagsPane";
			this.Size = new System.Drawing.Size(771, 450);
			((System.ComponentModel.ISupportInitialize)(rawPopupMenu)).EndInit();
			((System.ComponentModel.ISupportInitialize)(gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemMemoEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(gridControl1)).EndInit();
			ResumeLayout(false);
		}

		#endregion

		public FlagsPane()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			RegistryPaneName = "FlagsPane";
		}

		public override void Activate(bool wasActive)
		{
			base.Activate(wasActive);
			AppHelp.SetHelpInfo("Flags", gridControl1);
			// Rebinding and then calling RefreshDataSource on every activation makes the grid show
			// the current contents of Configuration.FlagItems, even when the same collection
			// object is assigned again.
			gridControl1.DataSource = Configuration.FlagItems;
			gridControl1.RefreshDataSource();
			gridView1.ShowFindPanel();
			// Skipping the restore when the pane was already active stops the stored layout from
			// being laid over the grid as it stands.
			if (!wasActive)
			{
				RestoreFromRegistry(gridView1);
			}
			// This runs after the layout restore, so groups brought back by the restored layout
			// are expanded as well.
			gridView1.ExpandAllGroups();
			AssignTitle();
		}

		public override void Deactivate()
		{
			AppHelp.ResetShowHelp(gridControl1);
			SaveToRegistry(gridView1);
			base.Deactivate();
		}

		protected override void Ribbon_ItemClick(object sender, ItemClickEventArgs e)
		{
			base.Ribbon_ItemClick(sender, e);
			
			if (e.Item == null)
			{
				;
			}
		}

		protected override string PaneCaption
		{
			get { return "Flags"; }
		}
	}
}
