namespace TalveTor.ViaView.Forms
{
    partial class NodeDetailForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NodeDetailForm));
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.panlPane = new DevExpress.XtraEditors.PanelControl();
            this.groupNodelistFlags = new DevExpress.XtraEditors.GroupControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.flagIDColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.flagCategoryIDColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.categoryNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.prefixColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.descriptionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.valueColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.syntaxColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.exampleColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.supportsMultipleColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.lblBaudRate = new DevExpress.XtraEditors.LabelControl();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.lblPhoneNumber = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.lblSysopName = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.lblLocation = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.lblNodeName = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.lblAddress = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.lblType = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panlPane)).BeginInit();
            this.panlPane.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupNodelistFlags)).BeginInit();
            this.groupNodelistFlags.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(501, 428);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(417, 428);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panlPane
            // 
            this.panlPane.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panlPane.Controls.Add(this.groupNodelistFlags);
            this.panlPane.Controls.Add(this.groupControl1);
            this.panlPane.Location = new System.Drawing.Point(7, 7);
            this.panlPane.Name = "panlPane";
            this.panlPane.Size = new System.Drawing.Size(569, 412);
            this.panlPane.TabIndex = 0;
            // 
            // groupNodelistFlags
            // 
            this.groupNodelistFlags.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupNodelistFlags.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupNodelistFlags.AppearanceCaption.Options.UseFont = true;
            this.groupNodelistFlags.Controls.Add(this.gridControl1);
            this.groupNodelistFlags.Location = new System.Drawing.Point(10, 133);
            this.groupNodelistFlags.Name = "groupNodelistFlags";
            this.groupNodelistFlags.Size = new System.Drawing.Size(549, 268);
            this.groupNodelistFlags.TabIndex = 1;
            this.groupNodelistFlags.Text = "Nodelist flags";
            // 
            // gridControl1
            // 
            this.gridControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(2, 21);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoEdit1});
            this.gridControl1.Size = new System.Drawing.Size(545, 245);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.flagIDColumn,
            this.flagCategoryIDColumn,
            this.categoryNameColumn,
            this.prefixColumn,
            this.descriptionColumn,
            this.valueColumn,
            this.syntaxColumn,
            this.exampleColumn,
            this.supportsMultipleColumn});
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.GroupCount = 1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.RowAutoHeight = true;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.categoryNameColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // flagIDColumn
            // 
            this.flagIDColumn.Caption = "ID";
            this.flagIDColumn.FieldName = "FlagID";
            this.flagIDColumn.Name = "flagIDColumn";
            this.flagIDColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.flagIDColumn.OptionsColumn.ShowInExpressionEditor = false;
            // 
            // flagCategoryIDColumn
            // 
            this.flagCategoryIDColumn.Caption = "ID";
            this.flagCategoryIDColumn.FieldName = "FlagCategoryID";
            this.flagCategoryIDColumn.Name = "flagCategoryIDColumn";
            this.flagCategoryIDColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.flagCategoryIDColumn.OptionsColumn.ShowInExpressionEditor = false;
            this.flagCategoryIDColumn.Width = 78;
            // 
            // categoryNameColumn
            // 
            this.categoryNameColumn.Caption = "Category";
            this.categoryNameColumn.FieldName = "CategoryName";
            this.categoryNameColumn.FieldNameSortGroup = "FlagCategoryID";
            this.categoryNameColumn.Name = "categoryNameColumn";
            this.categoryNameColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.categoryNameColumn.Width = 273;
            // 
            // prefixColumn
            // 
            this.prefixColumn.Caption = "Flag";
            this.prefixColumn.FieldName = "Prefix";
            this.prefixColumn.Name = "prefixColumn";
            this.prefixColumn.Visible = true;
            this.prefixColumn.VisibleIndex = 0;
            this.prefixColumn.Width = 71;
            // 
            // descriptionColumn
            // 
            this.descriptionColumn.AppearanceCell.Options.UseTextOptions = true;
            this.descriptionColumn.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.Word;
            this.descriptionColumn.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.descriptionColumn.Caption = "Description";
            this.descriptionColumn.ColumnEdit = this.repositoryItemMemoEdit1;
            this.descriptionColumn.FieldName = "Description";
            this.descriptionColumn.Name = "descriptionColumn";
            this.descriptionColumn.Visible = true;
            this.descriptionColumn.VisibleIndex = 1;
            this.descriptionColumn.Width = 433;
            // 
            // repositoryItemMemoEdit1
            // 
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            // 
            // valueColumn
            // 
            this.valueColumn.Caption = "Value";
            this.valueColumn.ColumnEdit = this.repositoryItemMemoEdit1;
            this.valueColumn.FieldName = "Value";
            this.valueColumn.Name = "valueColumn";
            this.valueColumn.Visible = true;
            this.valueColumn.VisibleIndex = 2;
            this.valueColumn.Width = 151;
            // 
            // syntaxColumn
            // 
            this.syntaxColumn.Caption = "Syntax";
            this.syntaxColumn.ColumnEdit = this.repositoryItemMemoEdit1;
            this.syntaxColumn.FieldName = "Syntax";
            this.syntaxColumn.Name = "syntaxColumn";
            this.syntaxColumn.Visible = true;
            this.syntaxColumn.VisibleIndex = 3;
            this.syntaxColumn.Width = 191;
            // 
            // exampleColumn
            // 
            this.exampleColumn.Caption = "Examples";
            this.exampleColumn.ColumnEdit = this.repositoryItemMemoEdit1;
            this.exampleColumn.FieldName = "Example";
            this.exampleColumn.Name = "exampleColumn";
            this.exampleColumn.Visible = true;
            this.exampleColumn.VisibleIndex = 4;
            this.exampleColumn.Width = 291;
            // 
            // supportsMultipleColumn
            // 
            this.supportsMultipleColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.supportsMultipleColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.supportsMultipleColumn.Caption = "Multiple";
            this.supportsMultipleColumn.FieldName = "SupportsMultiple";
            this.supportsMultipleColumn.Name = "supportsMultipleColumn";
            this.supportsMultipleColumn.Visible = true;
            this.supportsMultipleColumn.VisibleIndex = 5;
            this.supportsMultipleColumn.Width = 54;
            // 
            // groupControl1
            // 
            this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl1.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupControl1.AppearanceCaption.Options.UseFont = true;
            this.groupControl1.Controls.Add(this.lblBaudRate);
            this.groupControl1.Controls.Add(this.labelControl14);
            this.groupControl1.Controls.Add(this.lblPhoneNumber);
            this.groupControl1.Controls.Add(this.labelControl12);
            this.groupControl1.Controls.Add(this.lblSysopName);
            this.groupControl1.Controls.Add(this.labelControl10);
            this.groupControl1.Controls.Add(this.lblLocation);
            this.groupControl1.Controls.Add(this.labelControl8);
            this.groupControl1.Controls.Add(this.lblNodeName);
            this.groupControl1.Controls.Add(this.labelControl6);
            this.groupControl1.Controls.Add(this.lblAddress);
            this.groupControl1.Controls.Add(this.labelControl3);
            this.groupControl1.Controls.Add(this.lblType);
            this.groupControl1.Controls.Add(this.labelControl4);
            this.groupControl1.Location = new System.Drawing.Point(10, 11);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(549, 113);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "Node details";
            // 
            // lblBaudRate
            // 
            this.lblBaudRate.Location = new System.Drawing.Point(448, 67);
            this.lblBaudRate.Name = "lblBaudRate";
            this.lblBaudRate.Size = new System.Drawing.Size(30, 13);
            this.lblBaudRate.TabIndex = 13;
            this.lblBaudRate.Text = "-";
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(368, 67);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(51, 13);
            this.labelControl14.TabIndex = 12;
            this.labelControl14.Text = "Baud rate:";
            // 
            // lblPhoneNumber
            // 
            this.lblPhoneNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPhoneNumber.AutoEllipsis = true;
            this.lblPhoneNumber.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblPhoneNumber.Location = new System.Drawing.Point(448, 29);
            this.lblPhoneNumber.Name = "lblPhoneNumber";
            this.lblPhoneNumber.Size = new System.Drawing.Size(92, 13);
            this.lblPhoneNumber.TabIndex = 9;
            this.lblPhoneNumber.Text = "-";
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(368, 29);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(73, 13);
            this.labelControl12.TabIndex = 8;
            this.labelControl12.Text = "Phone number:";
            // 
            // lblSysopName
            // 
            this.lblSysopName.AutoEllipsis = true;
            this.lblSysopName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblSysopName.Location = new System.Drawing.Point(90, 86);
            this.lblSysopName.Name = "lblSysopName";
            this.lblSysopName.Size = new System.Drawing.Size(267, 13);
            this.lblSysopName.TabIndex = 7;
            this.lblSysopName.Text = "-";
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(18, 86);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(62, 13);
            this.labelControl10.TabIndex = 6;
            this.labelControl10.Text = "Sysop name:";
            // 
            // lblLocation
            // 
            this.lblLocation.AutoEllipsis = true;
            this.lblLocation.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblLocation.Location = new System.Drawing.Point(90, 67);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(267, 13);
            this.lblLocation.TabIndex = 5;
            this.lblLocation.Text = "-";
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(18, 67);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(44, 13);
            this.labelControl8.TabIndex = 4;
            this.labelControl8.Text = "Location:";
            // 
            // lblNodeName
            // 
            this.lblNodeName.AutoEllipsis = true;
            this.lblNodeName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblNodeName.Location = new System.Drawing.Point(90, 48);
            this.lblNodeName.Name = "lblNodeName";
            this.lblNodeName.Size = new System.Drawing.Size(267, 13);
            this.lblNodeName.TabIndex = 3;
            this.lblNodeName.Text = "-";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(18, 48);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(58, 13);
            this.labelControl6.TabIndex = 2;
            this.labelControl6.Text = "Node name:";
            // 
            // lblAddress
            // 
            this.lblAddress.Location = new System.Drawing.Point(90, 29);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(44, 13);
            this.lblAddress.TabIndex = 1;
            this.lblAddress.Text = "-";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(18, 29);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(43, 13);
            this.labelControl3.TabIndex = 0;
            this.labelControl3.Text = "Address:";
            // 
            // lblType
            // 
            this.lblType.Location = new System.Drawing.Point(448, 48);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(25, 13);
            this.lblType.TabIndex = 11;
            this.lblType.Text = "-";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(368, 48);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(28, 13);
            this.labelControl4.TabIndex = 10;
            this.labelControl4.Text = "Type:";
            // 
            // NodeDetailForm
            // 
            this.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 461);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.panlPane);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 500);
            this.Name = "NodeDetailForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Node details";
            ((System.ComponentModel.ISupportInitialize)(this.panlPane)).EndInit();
            this.panlPane.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupNodelistFlags)).EndInit();
            this.groupNodelistFlags.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.PanelControl panlPane;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.GroupControl groupNodelistFlags;
        protected DevExpress.XtraGrid.GridControl gridControl1;
        protected DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn flagIDColumn;
        private DevExpress.XtraGrid.Columns.GridColumn flagCategoryIDColumn;
        private DevExpress.XtraGrid.Columns.GridColumn categoryNameColumn;
        private DevExpress.XtraGrid.Columns.GridColumn prefixColumn;
        private DevExpress.XtraGrid.Columns.GridColumn descriptionColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn syntaxColumn;
        private DevExpress.XtraGrid.Columns.GridColumn exampleColumn;
        private DevExpress.XtraGrid.Columns.GridColumn supportsMultipleColumn;
        private DevExpress.XtraEditors.LabelControl lblType;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl lblBaudRate;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.LabelControl lblPhoneNumber;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl lblSysopName;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl lblLocation;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl lblNodeName;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl lblAddress;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraGrid.Columns.GridColumn valueColumn;
    }
}
