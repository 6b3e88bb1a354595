using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace TalveTor.ViaView.Panes
{
    partial class TicDataSeenByPane
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private GroupControl groupControl1;
        protected GridControl gridControl1;
        protected GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn addressColumn;
        private DevExpress.XtraGrid.Columns.GridColumn keywordColumn;
        private DevExpress.XtraGrid.Columns.GridColumn nodeNameColumn;
        private DevExpress.XtraGrid.Columns.GridColumn locationColumn;
        private DevExpress.XtraGrid.Columns.GridColumn sysOpNameColumn;
        private DevExpress.XtraGrid.Columns.GridColumn phoneNumberColumn;
        private DevExpress.XtraGrid.Columns.GridColumn baudRateColumn;
        private DevExpress.XtraGrid.Columns.GridColumn flagsColumn;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            groupControl1 = new GroupControl();
            gridControl1 = new GridControl();
            gridView1 = new GridView();
            addressColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            keywordColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            nodeNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            locationColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            sysOpNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            phoneNumberColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            baudRateColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            flagsColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(groupControl1)).BeginInit();
            groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridView1)).BeginInit();
            SuspendLayout();
            // 
            // groupControl1
            // 
            groupControl1.AppearanceCaption.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            groupControl1.AppearanceCaption.Options.UseFont = true;
            groupControl1.Controls.Add(gridControl1);
            groupControl1.Dock = DockStyle.Fill;
            groupControl1.Location = new Point(0, 0);
            groupControl1.Name = "groupControl1";
            groupControl1.Size = new Size(810, 400);
            groupControl1.TabIndex = 2;
            groupControl1.Text = "Tic file SEEN-BY data";
            // 
            // gridControl1
            // 
            gridControl1.Cursor = Cursors.Default;
            gridControl1.Dock = DockStyle.Fill;
            gridControl1.Location = new Point(2, 21);
            gridControl1.MainView = gridView1;
            gridControl1.Name = "gridControl1";
            gridControl1.Size = new Size(806, 377);
            gridControl1.TabIndex = 2;
            gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView1 });
            // 
            // gridView1
            // 
            gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { addressColumn, keywordColumn, nodeNameColumn, locationColumn, sysOpNameColumn, phoneNumberColumn, baudRateColumn, flagsColumn });
            gridView1.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            gridView1.GridControl = gridControl1;
            gridView1.Name = "gridView1";
            gridView1.OptionsBehavior.Editable = false;
            gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView1.OptionsView.ColumnAutoWidth = false;
            gridView1.OptionsView.ShowGroupPanel = false;
            gridView1.OptionsView.ShowIndicator = false;
            gridView1.CustomColumnSort += gridView1_CustomColumnSort;
            gridView1.DoubleClick += gridView1_DoubleClick;
            // 
            // addressColumn
            // 
            addressColumn.Caption = "Address";
            addressColumn.FieldName = "Address";
            addressColumn.Name = "addressColumn";
            addressColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            addressColumn.Visible = true;
            addressColumn.VisibleIndex = 0;
            addressColumn.Width = 91;
            // 
            // keywordColumn
            // 
            keywordColumn.Caption = "Version";
            keywordColumn.FieldName = "Keyword";
            keywordColumn.Name = "keywordColumn";
            keywordColumn.Visible = true;
            keywordColumn.VisibleIndex = 5;
            keywordColumn.Width = 59;
            // 
            // nodeNameColumn
            // 
            nodeNameColumn.Caption = "Node/System Name";
            nodeNameColumn.FieldName = "NodeName";
            nodeNameColumn.Name = "nodeNameColumn";
            nodeNameColumn.Visible = true;
            nodeNameColumn.VisibleIndex = 1;
            nodeNameColumn.Width = 211;
            // 
            // locationColumn
            // 
            locationColumn.Caption = "Location";
            locationColumn.FieldName = "Location";
            locationColumn.Name = "locationColumn";
            locationColumn.Visible = true;
            locationColumn.VisibleIndex = 2;
            locationColumn.Width = 185;
            // 
            // sysOpNameColumn
            // 
            sysOpNameColumn.Caption = "SysOp Name";
            sysOpNameColumn.FieldName = "SysOpName";
            sysOpNameColumn.Name = "sysOpNameColumn";
            sysOpNameColumn.Visible = true;
            sysOpNameColumn.VisibleIndex = 3;
            sysOpNameColumn.Width = 143;
            // 
            // phoneNumberColumn
            // 
            phoneNumberColumn.Caption = "Phone Number";
            phoneNumberColumn.FieldName = "PhoneNumber";
            phoneNumberColumn.Name = "phoneNumberColumn";
            phoneNumberColumn.Visible = true;
            phoneNumberColumn.VisibleIndex = 4;
            phoneNumberColumn.Width = 149;
            // 
            // baudRateColumn
            // 
            baudRateColumn.Caption = "Baud Rate";
            baudRateColumn.FieldName = "BaudRate";
            baudRateColumn.Name = "baudRateColumn";
            baudRateColumn.Width = 62;
            // 
            // flagsColumn
            // 
            flagsColumn.Caption = "Flags";
            flagsColumn.FieldName = "Flags";
            flagsColumn.Name = "flagsColumn";
            flagsColumn.Width = 273;
            // 
            // TicDataSeenByPane
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(groupControl1);
            LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            Name = "TicDataSeenByPane";
            Size = new Size(810, 400);
            ((System.ComponentModel.ISupportInitialize)(groupControl1)).EndInit();
            groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridView1)).EndInit();
            ResumeLayout(false);
        }

    #endregion

    }
}
