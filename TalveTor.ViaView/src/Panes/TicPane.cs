using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using TalveTor.Fts.Common.Helpers;
using TalveTor.Fts.Common.Tics;
using TalveTor.Fts.Common.Types;
using TalveTor.ViaView.Controls;
using TalveTor.ViaView.Enums;
using TalveTor.ViaView.Events;
using TalveTor.ViaView.Forms;
using TalveTor.ViaView.Helpers;
using TalveTor.ViaView.Models;

namespace TalveTor.ViaView.Panes
{
    /// <summary>
    /// Lists the TIC files of the folder with their main keywords, previews the focused one as text
    /// or hex, and opens it in TicDataForm on a double click (or Properties).
    /// </summary>
    public class TicPane : BaseViewerPane
    {
        #region Fields
        private IContainer components;
        private SplitContainerControl splitContainerControl1;
        private TreeList treeList;
        private TreeListColumn idColumn;
        private TreeListColumn fileNameColumn;
        private TreeListColumn areaColumn;
        private TreeListColumn fileColumn;
        private TreeListColumn sizeColumn;
        private TreeListColumn fromColumn;
        private TreeListColumn originColumn;
        private TreeListColumn descColumn;
        private TreeListColumn statusColumn;
        private BindingSource binding;
        /// <summary>
        /// Set on the field rather than through PreviewerMode, whose setter uses Previewer and the
        /// tree before the constructor has made them.
        /// </summary>
        private TicPreviewerMode previewerMode = TicPreviewerMode.Complete;
        #endregion

        public TicPane()
        {
            this.components = null;
            // The tree and TicDataForm share this binding; its Position is the form's starting
            // record.
            this.binding = new BindingSource();

            this.InitializeComponent();

            this.RegistryPaneName = "TicPane";
            this.Previewer = new ByteViewer() { Dock = DockStyle.Fill };
            this.splitContainerControl1.Panel2.Controls.Add(this.Previewer);
            // Text matches the default Complete mode; after this the PreviewerMode setter keeps
            // the two in step.
            this.Previewer.DisplayMode = ByteViewerMode.Text;
        }

        #region Designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.splitContainerControl1 = new SplitContainerControl();
            this.treeList = new TreeList();
            this.idColumn = new TreeListColumn { Caption = "#", FieldName = "ID", Name = "idColumn", RowFooterSummary = SummaryItemType.Count, Visible = true, VisibleIndex = 0, Width = 40 };
            this.fileNameColumn = new TreeListColumn { Caption = "TIC file", FieldName = "JustFileName", Name = "fileNameColumn", Visible = true, VisibleIndex = 1, Width = 110 };
            this.areaColumn = new TreeListColumn { Caption = "Area", FieldName = "Area.Text", Name = "areaColumn", Visible = true, VisibleIndex = 2, Width = 110 };
            this.fileColumn = new TreeListColumn { Caption = "File", FieldName = "File.Text", Name = "fileColumn", Visible = true, VisibleIndex = 3, Width = 120 };
            this.sizeColumn = new TreeListColumn { Caption = "Size", FieldName = "Size.Text", Name = "sizeColumn", Visible = true, VisibleIndex = 4, Width = 70 };
            this.fromColumn = new TreeListColumn { Caption = "From", FieldName = "From.Text", Name = "fromColumn", Visible = true, VisibleIndex = 5, Width = 100 };
            this.originColumn = new TreeListColumn { Caption = "Origin", FieldName = "Origin.Text", Name = "originColumn", Width = 100 };
            this.descColumn = new TreeListColumn { Caption = "Description", FieldName = "Desc.Text", Name = "descColumn", Visible = true, VisibleIndex = 6, Width = 260 };
            this.statusColumn = new TreeListColumn { Caption = "Status", FieldName = "ReadDetails.StatusMessage", Name = "statusColumn", Visible = true, VisibleIndex = 7, Width = 200 };
            ((ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((ISupportInitialize)(this.treeList)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = DockStyle.Fill;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.treeList);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.splitContainerControl1.Size = new Size(785, 421);
            this.splitContainerControl1.SplitterPosition = 207;
            this.splitContainerControl1.TabIndex = 0;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // treeList
            // 
            this.treeList.Columns.AddRange(new TreeListColumn[] {
                this.idColumn, this.fileNameColumn, this.areaColumn, this.fileColumn, this.sizeColumn,
                this.fromColumn, this.originColumn, this.descColumn, this.statusColumn });
            this.treeList.Dock = DockStyle.Fill;
            this.treeList.Location = new Point(0, 0);
            this.treeList.Name = "treeList";
            this.treeList.OptionsBehavior.Editable = false;
            this.treeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeList.OptionsView.AutoWidth = false;
            this.treeList.OptionsView.ShowFocusedFrame = false;
            this.treeList.OptionsView.ShowIndicator = false;
            this.treeList.OptionsView.ShowRoot = false;
            this.treeList.Size = new Size(785, 207);
            this.treeList.TabIndex = 0;
            this.treeList.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.treeList_FocusedNodeChanged);
            this.treeList.DoubleClick += new EventHandler(this.treeList_DoubleClick);
            // 
            // TicPane
            // 
            this.Appearance.BackColor = SystemColors.Window;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl1);
            this.Name = "TicPane";
            this.Size = new Size(785, 421);
            ((ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((ISupportInitialize)(this.treeList)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Needs TicPaneMenu, which exists only from Activate until Deactivate; the two indexes
        /// below follow the order the menu's items are created in.
        /// </summary>
        public override void DetermineProtection()
        {
            base.DetermineProtection();

            // Properties opens the form through treeList_DoubleClick, which does nothing without a
            // selection, so it is enabled only when there is one.
            this.MainForm.iProperties.Enabled = this.treeList.Selection.Count > 0;
            // The preview menu belongs to the Native view only.
            this.TicPaneMenu.Visibility = this.ViewerMode == ViewerMode.Native ? BarItemVisibility.Always : BarItemVisibility.Never;
            ((BarCheckItem)this.TicPaneMenu.ItemLinks[0].Item).Checked = this.PreviewerMode == TicPreviewerMode.Complete;
            ((BarCheckItem)this.TicPaneMenu.ItemLinks[1].Item).Checked = this.PreviewerMode == TicPreviewerMode.Hex;
        }

        public override void Activate(bool wasActive)
        {
            base.Activate(wasActive);
            this.AppHelp.SetHelpInfo(AppHelpHelper.HTML_ORGANIZATION_TICKFILES_NATIVE, this.treeList, this.Previewer);

            // Deactivate removes the link and clears this property, so each activation adds it
            // again exactly once.
            if (this.PropertiesLink == null)
            {
                this.PropertiesLink = this.MainForm.fileRibbonPageGroup.ItemLinks.Add(this.MainForm.iProperties);
                this.PropertiesLink.BeginGroup = true;
            }

            // Built anew on each activation, because Deactivate disposes it and sets it to null.
            if (this.TicPaneMenu == null)
            {
                var manager = this.MainForm.Ribbon.Manager;
                // The names must match the cases in Ribbon_ItemClick, and the order the indexes in
                // DetermineProtection.
                this.TicPaneMenu = new BarSubItem(manager, "&TIC file panel", new BarItem[] {
                        new BarCheckItem(manager) { Name = "tic_complete", Caption = "Complete", GroupIndex = 3, Checked = true },
                        new BarCheckItem(manager) { Name = "tic_hex", Caption = "Hexadecimal", GroupIndex = 3 } })
                {
                    Name = "tic_main", ImageIndex = 14, LargeImageIndex = 16
                };
                this.MainForm.displayPageGroup.ItemLinks.Add(this.TicPaneMenu);
                // Starts a group, so the menu is set apart from the items before it in the display
                // group.
                this.TicPaneMenu.Links[0].BeginGroup = true;
            }

            this.ReadingPaneSupported = true;

            // The folder's TIC files are read again on every activation.
            this.TicHelper = new TicDataHelper(this.Configuration.Logger, new TicProvider(new ProgramInfo()));
            // Reads the folder given by SourcePath, which replaces whatever the previous helper
            // had loaded.
            this.TicHelper.LoadTics(this.Details.SourcePath);
            // Tics is bound in its own order, so a node's Id is its index in Tics.
            this.binding.DataSource = this.TicHelper.Tics;

            // Column layout, splitter and preview mode are restored only on the first activation;
            // later ones keep the pane's current state.
            if (!wasActive)
            {
                this.RestoreFromRegistry(this.treeList, this.splitContainerControl1);
                // The setter runs the focus handler and with it DetermineProtection, which reads
                // TicPaneMenu, so this must come after the menu is created above.
                this.PreviewerMode = (TicPreviewerMode)this.Configuration.GetValue(Path.Combine(ConfigManager.CONFIG_PANE_KEY, this.RegistryPaneName), "PreviewerMode", 0);
            }

            // The previewer is emptied before RetrieveData refills the pane's views for the new
            // file.
            this.Previewer.Reset();
            this.RetrieveData();

            // Bound only after LoadTics, so the tree is built from the newly read list.
            this.treeList.DataSource = this.binding;
            this.treeList.RefreshDataSource();
            this.MainForm.siStatus.Caption = string.Format("{0} TIC files detected", this.TicHelper.Tics.Count);
            // Keyboard focus goes to the list, so the arrow keys move through the files.
            this.treeList.Select();

            // The file that was opened gets the focus; if it is not in the list the focus stays.
            TreeListNode selectedNode = this.treeList.FindNodeByFieldValue("JustFileName", this.Details.SourceName);
            if (selectedNode != null)
            {
                this.treeList.SetFocusedNode(selectedNode);
            }
        }

        public override void Deactivate()
        {
            this.AppHelp.ResetShowHelp(this.treeList, this.Previewer);

            // Removed from the display group and then disposed, so no stale link stays behind for
            // the next pane.
            if (this.TicPaneMenu != null)
            {
                this.MainForm.displayPageGroup.ItemLinks.Remove(this.TicPaneMenu);
                this.TicPaneMenu.Dispose();
                this.TicPaneMenu = null;
            }

            this.SaveToRegistry(this.treeList, this.splitContainerControl1);
            // Stored as a DWord, so Activate reads it back with GetValue as an int.
            this.Configuration.SetValue(Path.Combine(ConfigManager.CONFIG_PANE_KEY, this.RegistryPaneName), "PreviewerMode",
                                        (int)this.PreviewerMode, Microsoft.Win32.RegistryValueKind.DWord);

            this.MainForm.fileRibbonPageGroup.ItemLinks.Remove(this.PropertiesLink);
            this.PropertiesLink = null;

            // The base runs last, after this pane has saved its own state.
            base.Deactivate();
        }

        protected override Control GetMainControl()
        {
            return this.splitContainerControl1;
        }

        /// <summary>
        /// Only Hex and Text fill args; the Native view shows the list and its preview, so it adds
        /// nothing here.
        /// </summary>
        protected override void OnRetrieveData(RetrieveDataEventArgs args)
        {
            string fileName = this.Details.ActiveParameters.FileName;
            switch (this.ViewerMode)
            {
                case ViewerMode.Hex:
                    args.Data = this.TicHelper.ReadBytesAll(fileName);
                    break;
                case ViewerMode.Text:
                    args.Lines.AddRange(this.TicHelper.ReadLinesAll(fileName));
                    break;
            }
            base.OnRetrieveData(args);
        }

        /// <summary>
        /// A TIC file the reader could not parse is shown with the reason ahead of its raw lines.
        /// </summary>
        protected string[] ComposeCorruptedTic(TicData tic)
        {
            var lines = new List<string>();
            // Two rules of 49 dashes frame the banner; the file's raw lines follow after one empty
            // line.
            lines.Add(string.Empty.PadRight(49, '-'));
            lines.Add("* * *  C O R R U P T E D   F I L E  * * *");
            lines.Add(string.Empty.PadRight(49, '-'));
            lines.Add(string.Format("File name: {0}", tic.FileName));
            lines.Add(string.Format("  Problem: {0}", tic.ReadDetails.StatusMessage));
            lines.Add(string.Empty);
            // The file is read again here, so the preview shows its lines exactly as stored.
            lines.AddRange(this.TicHelper.ReadLinesAll(tic.FileName));
            return lines.ToArray();
        }
        #endregion

        #region Events
        protected override void Ribbon_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The base handles the shared viewer items first; the names below are the ones given
            // in Activate.
            base.Ribbon_ItemClick(sender, e);

            switch (e.Item.Name)
            {
                case "tic_complete":
                    this.PreviewerMode = TicPreviewerMode.Complete;
                    break;
                case "tic_hex":
                    this.PreviewerMode = TicPreviewerMode.Hex;
                    break;
                case "iProperties":
                    // Goes through the same selection check as a double click.
                    this.treeList_DoubleClick(this.treeList, EventArgs.Empty);
                    break;
            }
        }

        private void treeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            // node.Id is the index into Tics, the list the tree is bound to.
            if (e.Node != null && e.Node.Id < this.TicHelper.Tics.Count)
            {
                // The bounds check guards a node whose Id is not an index in the current list.
                TicData tic = this.TicHelper.Tics[e.Node.Id];

                // The focused file becomes the active one, so Text, Hex and the file info follow it.
                this.Details.ActiveParameters = new SelectionParameters
                {
                    DetailItem = this.Details.TicFiles.FirstOrDefault(m => m.JustFileName == tic.JustFileName) ?? this.Details.ActiveParameters.DetailItem
                };
                this.MainForm.UpdateFileInfoCaption();

                switch (this.PreviewerMode)
                {
                    case TicPreviewerMode.Complete:
                        // A corrupt file gets the banner with its reason ahead of its raw lines.
                        this.Previewer.Lines = tic.ReadDetails.IsCorrupt ? this.ComposeCorruptedTic(tic) : this.TicHelper.ReadLinesAll(tic.FileName);
                        break;
                    case TicPreviewerMode.Hex:
                        this.Previewer.Data = this.TicHelper.ReadBytesAll(tic.FileName);
                        // A new file starts at its first byte rather than at the previous file's
                        // offset.
                        this.Previewer.Offset = 0L;
                        break;
                }

                // The n0 format adds digit grouping, so 12345 shows as "12,345 bytes" in a culture
                // that groups with commas.
                this.MainForm.siInfo.Caption = string.Format("{0:n0} bytes", tic.ReadDetails.Size);
            }
            else
            {
                this.MainForm.siInfo.Caption = string.Empty;
            }

            // Runs in both branches, so the title and the Properties state always follow the
            // focus.
            this.AssignTitle();
            this.DetermineProtection();
        }

        private void treeList_DoubleClick(object sender, EventArgs e)
        {
            if (this.treeList.Selection.Count > 0)
            {
                // The form browses the whole list, starting at the selected file.
                this.binding.Position = this.treeList.Selection[0].Id;
                // The dialog is modal and is disposed when it closes.
                using (var form = new TicDataForm(this.binding))
                {
                    form.ShowDialog();
                }
            }
        }

        protected override void ToolTip_BeforeShow(object sender, ToolTipControllerShowEventArgs e)
        {
            // The custom tip is shown only over the previewer and only while the list has files;
            // everything else goes to the base.
            if (this.treeList.Nodes.Count > 0 && e.SelectedControl == this.Previewer.ActiveControl)
            {
                e.Title = string.Format("Contents of {0}", this.Details.ActiveParameters.JustFileName);
                e.SuperTip = ToolTipHelper.CreateSuperToolTip(e.Title,
                    this.PreviewerMode == TicPreviewerMode.Hex ? "Hexadecimal view" : "Complete, with every keyword line as received",
                    this.MainForm.ribbonImageCollection);
            }
            else
            {
                base.ToolTip_BeforeShow(sender, e);
            }
        }

        protected override void ToolTip_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl == this.Previewer.ActiveControl)
                e.Info = new ToolTipControlInfo(sender, string.Empty);
            else
                base.ToolTip_GetActiveObjectInfo(sender, e);
        }
        #endregion

        #region Properties
        protected TicDataHelper TicHelper { get; private set; }

        protected BarItemLink PropertiesLink { get; set; }

        protected BarSubItem TicPaneMenu { get; private set; }

        protected ByteViewer Previewer { get; private set; }

        protected override ReadingMode ReadingMode
        {
            get { return base.ReadingMode; }
            set
            {
                base.ReadingMode = value;
                // Bottom stacks the preview under the list, Right puts it beside the list, Off hides it.
                this.splitContainerControl1.PanelVisibility = value == ReadingMode.Off ? SplitPanelVisibility.Panel1 : SplitPanelVisibility.Both;
                // Horizontal true puts the two panels side by side.
                this.splitContainerControl1.Horizontal = value == ReadingMode.Right;
            }
        }

        protected TicPreviewerMode PreviewerMode
        {
            get { return this.previewerMode; }
            set
            {
                this.previewerMode = value;
                this.Previewer.DisplayMode = value == TicPreviewerMode.Hex ? ByteViewerMode.Hex : ByteViewerMode.Text;
                // Refills the preview in the new mode.
                this.treeList_FocusedNodeChanged(this.treeList, new FocusedNodeChangedEventArgs(null, this.treeList.FocusedNode));
            }
        }

        protected override string PaneCaption
        {
            get
            {
                // Only the Native view names the focused TIC file; the other views keep the base
                // caption.
                return this.ViewerMode != ViewerMode.Native ? base.PaneCaption
                    : this.ComposeCaption("TIC file viewer", this.Details.ActiveParameters.JustFileName);
            }
        }
        #endregion
    }
}
