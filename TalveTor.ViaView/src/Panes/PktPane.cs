/*
 * Lists the messages of the file named by the active detail item in a tree list and previews the
 * focused one in a ByteViewer placed below or beside it. Activate builds a new
 * PackedMessageHelper, opens the file, loads its messages and points a BindingSource at them; the
 * tree list and the properties dialog both read that same BindingSource. Focus changes run through
 * treeList_FocusedNodeChanged, which reads the focused message's bytes or lines according to
 * PreviewerMode. Setting PreviewerMode re-runs that handler and DetermineProtection. Ribbon items
 * are added in Activate and removed in Deactivate, which also saves layout and mode and closes the
 * helper.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using System.IO;
using TalveTor.Fts.Common.Helpers;
using TalveTor.Fts.Common.Messages;
using TalveTor.ViaView.Controls;
using TalveTor.ViaView.Enums;
using TalveTor.ViaView.Events;
using TalveTor.Fts.Common.Types;
using TalveTor.ViaView.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using TalveTor.ViaView.Helpers;
using DevExpress.XtraTreeList.Columns;
#endregion

namespace TalveTor.ViaView.Panes
{
    public class PktPane : BaseViewerPane
    {
        #region Fields
        /// <summary>
        /// Only ever set to null here; Dispose skips it while it stays null.
        /// </summary>
        private IContainer components;
        private SplitContainerControl splitContainerControl1;
        private TreeList treeList;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private TreeListColumn treeListColumn3;
        private TreeListColumn treeListColumn4;
        private TreeListColumn treeListColumn5;
        private TreeListColumn treeListColumn8;
        private TreeListColumn treeListColumn6;
        private TreeListColumn treeListColumn7;
        private TreeListColumn treeListColumn9;
        private BindingSource binding;
        /// <summary>
        /// Complete is the default until the first activation restores the saved mode; only Hex
        /// switches the previewer to hex display.
        /// </summary>
        private PktPreviewerMode previewerMode = PktPreviewerMode.Complete;
        /// <summary>
        /// Null until the first Activate, then replaced on every activation.
        /// </summary>
        private PackedMessageHelper packedHelper;
        /// <summary>
        /// Link of the shared iProperties item in the file ribbon group; null means it is not
        /// linked yet.
        /// </summary>
        private BarItemLink propertiesLink;
        /// <summary>
        /// The "Display" submenu; DetermineProtection reads its first three item links in the order
        /// Activate creates them.
        /// </summary>
        private BarSubItem pktPaneMenu;
        private ByteViewer previewer;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="PktPane"/> class.
        /// </summary>
        public PktPane()
        {
            this.components = null;
            // Outlives the helpers: each Activate re-points its DataSource at the new helper's
            // Messages, and PackedMsgForm receives this same instance.
            this.binding = new BindingSource();

            this.InitializeComponent();

            // Additional properties
            this.RegistryPaneName = "pktpane";
            // The previewer is created in code rather than by the designer and fills the second
            // split panel.
            this.Previewer = new ByteViewer() { Dock = DockStyle.Fill };
            this.splitContainerControl1.Panel2.Controls.Add(this.Previewer);
            // Starts in text display; the PreviewerMode setter switches it afterwards.
            this.Previewer.DisplayMode = ByteViewerMode.Text;
        }
        #endregion

        #region Designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// With Horizontal false the list sits above the previewer. The Dest and Orig columns are
        /// never made visible, so they stay hidden unless shown by the user or by restored
        /// settings. The visible order is #, From, To, Area, Subject, Date, Status. Area and Status
        /// bind nested ReadDetails paths, and the # column carries a count footer summary.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainerControl1 = new SplitContainerControl();
            this.treeList = new TreeList();
            this.treeListColumn1 = new TreeListColumn();
            this.treeListColumn8 = new TreeListColumn();
            this.treeListColumn2 = new TreeListColumn();
            this.treeListColumn7 = new TreeListColumn();
            this.treeListColumn3 = new TreeListColumn();
            this.treeListColumn6 = new TreeListColumn();
            this.treeListColumn4 = new TreeListColumn();
            this.treeListColumn5 = new TreeListColumn();
            this.treeListColumn9 = new TreeListColumn();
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
                this.treeListColumn1,
                this.treeListColumn8,
                this.treeListColumn2,
                this.treeListColumn7,
                this.treeListColumn3,
                this.treeListColumn6,
                this.treeListColumn4,
                this.treeListColumn5,
                this.treeListColumn9});
            this.treeList.CustomizationFormBounds = new Rectangle(2541, 176, 216, 183);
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
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = "#";
            this.treeListColumn1.FieldName = "ID";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.RowFooterSummary = SummaryItemType.Count;
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            this.treeListColumn1.Width = 40;
            // 
            // treeListColumn8
            // 
            this.treeListColumn8.Caption = "Date";
            this.treeListColumn8.FieldName = "DateTime";
            this.treeListColumn8.Format.FormatString = "g";
            this.treeListColumn8.Format.FormatType = FormatType.DateTime;
            this.treeListColumn8.Name = "treeListColumn8";
            this.treeListColumn8.Visible = true;
            this.treeListColumn8.VisibleIndex = 5;
            this.treeListColumn8.Width = 131;
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.Caption = "To";
            this.treeListColumn2.FieldName = "ToName";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.VisibleIndex = 2;
            this.treeListColumn2.Width = 166;
            // 
            // treeListColumn7
            // 
            this.treeListColumn7.Caption = "Dest";
            this.treeListColumn7.FieldName = "DestinationAddress";
            this.treeListColumn7.Name = "treeListColumn7";
            this.treeListColumn7.Width = 80;
            // 
            // treeListColumn3
            // 
            this.treeListColumn3.Caption = "Area";
            this.treeListColumn3.FieldName = "ReadDetails.AreaName";
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.Visible = true;
            this.treeListColumn3.VisibleIndex = 3;
            this.treeListColumn3.Width = 149;
            // 
            // treeListColumn6
            // 
            this.treeListColumn6.Caption = "Orig";
            this.treeListColumn6.FieldName = "OriginAddress";
            this.treeListColumn6.Name = "treeListColumn6";
            this.treeListColumn6.Width = 80;
            // 
            // treeListColumn4
            // 
            this.treeListColumn4.Caption = "Subject";
            this.treeListColumn4.FieldName = "Subject";
            this.treeListColumn4.Name = "treeListColumn4";
            this.treeListColumn4.Visible = true;
            this.treeListColumn4.VisibleIndex = 4;
            this.treeListColumn4.Width = 290;
            // 
            // treeListColumn5
            // 
            this.treeListColumn5.Caption = "From";
            this.treeListColumn5.FieldName = "FmName";
            this.treeListColumn5.Name = "treeListColumn5";
            this.treeListColumn5.Visible = true;
            this.treeListColumn5.VisibleIndex = 1;
            this.treeListColumn5.Width = 152;
            // 
            // treeListColumn9
            // 
            this.treeListColumn9.Caption = "Status";
            this.treeListColumn9.FieldName = "ReadDetails.StatusMessage";
            this.treeListColumn9.Name = "treeListColumn9";
            this.treeListColumn9.Visible = true;
            this.treeListColumn9.VisibleIndex = 6;
            this.treeListColumn9.Width = 275;
            // 
            // PktPane
            // 
            this.Appearance.BackColor = SystemColors.Window;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl1);
            this.Name = "PktPane";
            this.Size = new Size(785, 421);
            ((ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((ISupportInitialize)(this.treeList)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region Methods
        #region Protected
        protected override Control GetMainControl()
        {
            // The base class receives the split container, not the tree list, as the pane's main
            // control.
            return this.splitContainerControl1;
        }

        /// <summary>
        /// In Hex mode all bytes from the helper go into args.Data, and in Text mode all lines are
        /// appended to args.Lines. Any other viewer mode leaves args untouched before the base
        /// handler runs.
        /// </summary>
        protected override void OnRetrieveData(RetrieveDataEventArgs args)
        {
            switch(this.ViewerMode)
            {
                case ViewerMode.Hex:
                    args.Data = this.PackedHelper.ReadBytesAll();
                    break;

                case ViewerMode.Text:
                    args.Lines.AddRange(this.PackedHelper.ReadLinesAll());
                    break;
            }

            base.OnRetrieveData(args);
        }

        /// <summary>
        /// Composes the corrupted message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        protected string[] ComposeCorruptedMessage(PackedMessage message)
        {
            List<string> lines = new List<string>();

            lines.Add(string.Empty.PadRight(49, '-'));
            lines.Add(" C O R R U P T E D   M E S S A G E ");
            lines.Add(string.Empty.PadRight(49, '-'));
            lines.Add(string.Format(" Marker-digit offset    : {0:n0}", message.ReadDetails.MarkerOffset));
            lines.Add(string.Format(" Next message offset    : {0:n0}", message.ReadDetails.ResyncOffset));
            lines.Add(string.Format(" Searched area          : {0:n0}", message.ReadDetails.ResyncOffset - message.ReadDetails.MarkerOffset));
            lines.Add(string.Format(" Recovery status        : {0}", (message.ReadDetails.ResyncSuccessful ? "Recovered" : "Failed")));
            lines.Add(string.Format(" Error information      : {0}", message.ReadDetails.StatusMessage));

            return lines.ToArray();
        }
        #endregion

        #region Events
        protected override void Ribbon_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The base handler runs first; item names not matched here are left to it.
            base.Ribbon_ItemClick(sender, e);

            switch (e.Item.Name)
            {
                case "iComplete":
                    this.PreviewerMode = PktPreviewerMode.Complete;
                    break;

                case "iNoControlChars":
                    this.PreviewerMode = PktPreviewerMode.NoCtlLines;
                    break;

                case "iHex":
                    this.PreviewerMode = PktPreviewerMode.Hex;
                    break;

                case "iProperties":
                    // Reuses the double-click handler, so the dialog opens only when a row is
                    // selected.
                    this.treeList_DoubleClick(this.treeList, EventArgs.Empty);
                    break;
            }
        }

        /// <summary>
        /// The node Id serves directly as the index into Messages. The guard skips a null node, an
        /// empty list and an Id past the end, and clears the status captions in those cases.
        /// </summary>
        private void treeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            TreeListNode node = e.Node;

            if (node != null && this.PackedHelper.Messages.Count > 0 && node.Id < this.PackedHelper.Messages.Count)
            {
                PackedMessage message = this.PackedHelper.Messages[node.Id];

                switch (this.PreviewerMode)
                {
                    case PktPreviewerMode.Complete:
                        // Corrupt messages have no readable body, so both text modes show the
                        // summary from ComposeCorruptedMessage instead.
                        if (message.ReadDetails.IsCorrupt)
                        {
                            this.Previewer.Lines = this.ComposeCorruptedMessage(message);
                        }
                        else
                        {
                            this.Previewer.Lines = this.PackedHelper.ReadLines(message.ReadDetails.MarkerOffset, message.ReadDetails.Size).ToArray();
                        }
                        break;

                    case PktPreviewerMode.NoCtlLines:
                        if (message.ReadDetails.IsCorrupt)
                        {
                            this.Previewer.Lines = this.ComposeCorruptedMessage(message);
                        }
                        else
                        {
                            // The message's lines are loaded first so that LinesLessCtlA is filled
                            // before the character set is applied to it.
                            this.PackedHelper.LoadMessageLines(message);
                            this.Previewer.Lines = message.ApplyCharSet(message.LinesLessCtlA).ToArray();
                        }
                        break;

                    case PktPreviewerMode.Hex:
                        // A corrupt message dumps the span from its marker to the resync point
                        // instead of its Size. For example, marker 4,096 and resync 4,608 give 512
                        // bytes.
                        long len = (message.ReadDetails.IsCorrupt ? (message.ReadDetails.ResyncOffset - message.ReadDetails.MarkerOffset) : message.ReadDetails.Size);

                        this.Previewer.Data = this.PackedHelper.ReadBytes(message.ReadDetails.MarkerOffset, len);
                        // Using the marker offset as the base makes the dump addresses match
                        // positions in the file.
                        this.Previewer.Offset = message.ReadDetails.MarkerOffset;
                        break;
                }

                // The size caption is set for corrupt messages too, from ReadDetails.Size.
                this.MainForm.siInfo.Caption = string.Format("Message size: {0:n0}", message.ReadDetails.Size);
            }
            else
            {
                this.MainForm.siInfo.Caption = string.Empty;
                this.MainForm.siStatus.Caption = string.Empty;
            }

            // Runs on every focus change so that the enabled state of iProperties follows the
            // selection.
            this.DetermineProtection();
        }

        protected override void ToolTip_BeforeShow(object sender, ToolTipControllerShowEventArgs e)
        {
            // With an empty list there is no message to describe, so the base tooltip is used.
            if (this.treeList.Nodes.Count == 0)
            {
                base.ToolTip_BeforeShow(sender, e);
                return;
            }

            if (e.SelectedControl == this.Previewer.ActiveControl)
            {
                PackedMessage message = null;
                // With no selection, corrupted stays false and the tip describes the current mode.
                Boolean corrupted = false;

                if (this.treeList.Selection.Count > 0)
                {
                    // The first selected node's Id indexes Messages, the same way the focus
                    // handler does.
                    message = this.PackedHelper.Messages[this.treeList.Selection[0].Id];
                    corrupted = message.ReadDetails.IsCorrupt;
                }

                if (corrupted)
                {
                    e.Title = "Current display";
                    e.SuperTip = ToolTipHelper.CreateSuperToolTip(e.Title, "The message is marked corrupted by the message reader. Therefore no display details available for that message.", this.MainForm.ribbonImageCollection);
                }
                else
                {
                    e.Title = "Current display";
                    switch (this.PreviewerMode)
                    {
                        case PktPreviewerMode.Complete:
                            e.SuperTip = ToolTipHelper.CreateSuperToolTip(e.Title, "Control lines are displayed translated. If there are any control lines in the message then the modifier lines are grouped as a sub-structure. Additionally, the message displayed represents the raw unmodified message.", this.MainForm.ribbonImageCollection);
                            break;

                        case PktPreviewerMode.Hex:
                            e.SuperTip = ToolTipHelper.CreateSuperToolTip(e.Title, "Displays the message in dump format without CR or CR+LF translation.", this.MainForm.ribbonImageCollection);
                            break;

                        case PktPreviewerMode.NoCtlLines:
                            e.SuperTip = ToolTipHelper.CreateSuperToolTip(e.Title, "Control lines are displayed translated including the character set and code page modifiers. If there are any control lines in the message then the modifier lines are grouped as a sub-structure. Additionally, the message displayed represents the raw unmodified message", this.MainForm.ribbonImageCollection);
                            break;
                    }
                }
            }
            else
            {
                base.ToolTip_BeforeShow(sender, e);
            }
        }

        /// <summary>
        /// Gives the controller an object with empty text for the previewer, and ToolTip_BeforeShow
        /// then fills in the title and super tip for it.
        /// </summary>
        protected override void ToolTip_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl == this.Previewer.ActiveControl)
            {
                e.Info = new ToolTipControlInfo(sender, "");
            }
            else
            {
                base.ToolTip_GetActiveObjectInfo(sender, e);
            }
        }

        private void treeList_DoubleClick(object sender, EventArgs e)
        {
            if (this.treeList.Selection.Count > 0)
            {
                // The dialog is modal, receives the shared binding and is disposed as soon as it
                // closes.
                using (PackedMsgForm form = new PackedMsgForm(this.binding))
                {
                    form.ShowDialog();
                }
            }
        }
        #endregion

        /// <summary>
        /// Determines the protection of-/ability to do a particular duty.
        /// </summary>
        public override void DetermineProtection()
        {
            base.DetermineProtection();

            // Properties is enabled only while a row is selected, and the Display menu shows only
            // in the Native viewer mode.
            this.MainForm.iProperties.Enabled = (this.treeList.Selection.Count > 0);
            this.PktPaneMenu.Visibility = (this.ViewerMode == ViewerMode.Native ? BarItemVisibility.Always : BarItemVisibility.Never);
            (this.PktPaneMenu.ItemLinks[0].Item as BarCheckItem).Checked = (this.PreviewerMode == PktPreviewerMode.Complete);
            (this.PktPaneMenu.ItemLinks[1].Item as BarCheckItem).Checked = (this.PreviewerMode == PktPreviewerMode.NoCtlLines);
            (this.PktPaneMenu.ItemLinks[2].Item as BarCheckItem).Checked = (this.PreviewerMode == PktPreviewerMode.Hex);
        }

        /// <summary>
        /// Called when activated.
        /// </summary>
        /// <param name="wasActive">if set to <see langword="true"/> then the pane was active before.</param>
        public override void Activate(Boolean wasActive)
        {
            // Base activation runs before the pane adds its own ribbon items and loads data.
            base.Activate(wasActive);

            // add help contexts
            this.AppHelp.SetHelpInfo("msg-list", this.treeList, this.Previewer);

            // add properties link
            if (this.PropertiesLink == null)
            {
                // Linked once and kept until Deactivate removes it; BeginGroup puts a separator
                // before it.
                this.PropertiesLink = this.MainForm.fileRibbonPageGroup.ItemLinks.Add(this.MainForm.iProperties);
                this.PropertiesLink.BeginGroup = true;
            }

            // add controls for this control
            if (this.PktPaneMenu == null)
            {
                RibbonBarManager m = this.MainForm.Ribbon.Manager;

                // GroupIndex 3 groups the three check items as radio-style choices, with Complete
                // checked at first to match the default mode. DetermineProtection then keeps the
                // check marks in step with PreviewerMode.
                this.PktPaneMenu = new BarSubItem(
                    m,
                    "Display",
                    new BarItem[]
                    {
                        new BarCheckItem(m) { Name = "iComplete", Caption = "Display control lines", GroupIndex = 3, Checked = true },
                        new BarCheckItem(m) { Name = "iNoControlChars", Caption = "Hide control lines", GroupIndex = 3 },
                        new BarCheckItem(m) { Name = "iHex", Caption = "Dump mode (incl. advanced characters)", GroupIndex = 3 }
                    }
                )
                {
                    Name = "iPktPaneMenu",
                    ImageIndex = 14,
                    LargeImageIndex = 16
                };
                this.MainForm.displayPageGroup.ItemLinks.Add(this.PktPaneMenu);
                // Separates the Display menu from whatever precedes it in the group.
                this.PktPaneMenu.Links[0].BeginGroup = true;
            }

            // The previous helper's file is closed before a new helper replaces it.
            this.ReadingPaneSupported = true;
            // A fresh helper is created on every activation, after the previous one's packet is
            // closed. Deactivate closes the last one.
            this.PackedHelper?.Close();
            this.PackedHelper = new PackedMessageHelper(Configuration.Logger, new PackedProvider(new ProgramInfo()));

            // If Open fails, no messages are loaded, but the binding still receives the helper's
            // Messages.
            if (this.PackedHelper.Open(this.Details.ActiveParameters.DetailItem.FileName))
            {
                this.PackedHelper.LoadMessages(false);
            }

            this.binding.DataSource = this.PackedHelper.Messages;
            this.binding.Position = 0;

            // Retrieve configuration data
            if (!wasActive)
            {
                // Layout and mode are restored only when the pane was not active before. A missing
                // value falls back to 0, and the setter redraws the preview and updates
                // protection.
                this.RestoreFromRegistry(this.treeList, this.splitContainerControl1);
                this.PreviewerMode = (PktPreviewerMode)Configuration.GetValue(Path.Combine(ConfigManager.CONFIG_PANE_KEY, this.RegistryPaneName), "PreviewerMode", 0);
            }

            // Load data
            this.Previewer.Reset();
            // The previewer is reset and data retrieved before the tree list is bound to the
            // binding.
            this.RetrieveData();
            this.treeList.DataSource = this.binding;
            this.treeList.RefreshDataSource();
            // Shows the number of loaded messages, which is 0 when Open failed.
            this.MainForm.siStatus.Caption = String.Format("Messages: {0}", this.PackedHelper.Messages.Count);
            this.treeList.Select();

        }

        /// <summary>
        /// Deactivates this instance.
        /// </summary>
        public override void Deactivate()
        {
            // remove help contexts
            this.AppHelp.ResetShowHelp(this.treeList, this.Previewer);

            // remove controls
            if (this.PktPaneMenu != null)
            {
                // The menu is removed and disposed on every deactivation, so the next Activate
                // builds it again.
                this.MainForm.displayPageGroup.ItemLinks.Remove(this.PktPaneMenu);
                this.PktPaneMenu.Dispose();
                this.PktPaneMenu = null;
            }

            // Save configuration data
            this.SaveToRegistry(this.treeList, this.splitContainerControl1);
            // The mode is stored as a DWord integer, which Activate casts back to
            // PktPreviewerMode.
            Configuration.SetValue(Path.Combine(ConfigManager.CONFIG_PANE_KEY, this.RegistryPaneName), "PreviewerMode", (int)this.PreviewerMode, Microsoft.Win32.RegistryValueKind.DWord);

            // Clean up
            this.PackedHelper.Close();

            // remove the properties link
            this.MainForm.fileRibbonPageGroup.ItemLinks.Remove(this.PropertiesLink);
            // Cleared so that the next Activate links iProperties again.
            this.PropertiesLink = null;

            // Base deactivation runs last, after the pane's own cleanup.
            base.Deactivate();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Only this class replaces the helper; subclasses can read it.
        /// </summary>
        protected PackedMessageHelper PackedHelper
        {
            get
            {
                return this.packedHelper;
            }
            private set
            {
                this.packedHelper = value;
            }
        }

        protected BarItemLink PropertiesLink
        {
            get
            {
                return this.propertiesLink;
            }
            set
            {
                this.propertiesLink = value;
            }
        }

        protected BarSubItem PktPaneMenu
        {
            get
            {
                return this.pktPaneMenu;
            }
            private set
            {
                this.pktPaneMenu = value;
            }
        }

        protected ByteViewer Previewer
        {
            get
            {
                return this.previewer;
            }
            private set
            {
                this.previewer = value;
            }
        }

        /// <summary>
        /// Gets or sets the reading mode.
        /// </summary>
        /// <value>The reading mode.</value>
        protected override ReadingMode ReadingMode
        {
            get
            {
                return base.ReadingMode;
            }
            // Bottom stacks the previewer under the list and Right places it beside the list. Any
            // other reading mode hides the previewer panel and leaves only the list.
            set
            {
                base.ReadingMode = value;

                switch(this.ReadingMode)
                {
                    case ReadingMode.Bottom:
                        this.splitContainerControl1.PanelVisibility = SplitPanelVisibility.Both;
                        this.splitContainerControl1.Horizontal = false;
                        break;

                    case ReadingMode.Right:
                        this.splitContainerControl1.PanelVisibility = SplitPanelVisibility.Both;
                        this.splitContainerControl1.Horizontal = true;
                        break;

                    default:
                        this.splitContainerControl1.PanelVisibility = SplitPanelVisibility.Panel1;
                        break;
                }
            }
        }

        /// <summary>
        /// Setting the mode chooses hex display only for Hex. It then calls the focus handler with
        /// the current focused node, so the preview is redrawn in the new mode, and finally
        /// refreshes the menu checks and enabled states.
        /// </summary>
        protected PktPreviewerMode PreviewerMode
        {
            get
            {
                return this.previewerMode;
            }
            set
            {
                this.previewerMode = value;
                this.Previewer.DisplayMode = (this.previewerMode == PktPreviewerMode.Hex ? ByteViewerMode.Hex : ByteViewerMode.Text);
                this.treeList_FocusedNodeChanged(this.treeList, new FocusedNodeChangedEventArgs(null, this.treeList.FocusedNode));
                this.DetermineProtection();
            }
        }

        protected override string PaneCaption
        {
            get
            {
                // Outside the Native viewer mode the base caption is used; in Native mode the
                // caption is built from the file's name.
                if (this.ViewerMode != ViewerMode.Native)
                {
                    return base.PaneCaption;
                }

                return this.ComposeCaption("PKT Packet Viewer", this.Details.ActiveParameters.DetailItem.JustFileName);
            }
        }
        #endregion
    }
}
