/*
 * Hosts a pane whose content is shown either by a subclass's own control (Native mode) or by a
 * docked ByteViewer as text or hex, switched from ribbon menus. Activate creates the viewer and
 * reading-pane submenus when they are missing and adds them to the main form's ribbon groups, and
 * Deactivate removes and disposes them. Setting ViewerMode reloads data through RetrieveData and
 * OnRetrieveData, renames the title, then calls DetermineProtection, which shows either the
 * ByteViewer or the main control and syncs the menu check marks. The registry helpers save and
 * restore the modes, the splitter position, tree and grid layouts and a hierarchy flag under a
 * subkey named by RegistryPaneName.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraLayout.Customization;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TalveTor.Licensing;
using TalveTor.ViaView.Controls;
using TalveTor.ViaView.Enums;
using TalveTor.ViaView.Events;
using TalveTor.ViaView.Helpers;
using TalveTor.ViaView.Properties;

namespace TalveTor.ViaView.Panes
{
    public class BaseViewerPane : BasePane
    {
        /// <summary>
        /// Backing field read directly by OnRetrieveData and DetermineProtection; writing it here
        /// skips the reload and refresh that the ViewerMode setter performs.
        /// </summary>
        protected ViewerMode viewerMode;
        /// <summary>
        /// Backing field for ReadingMode; the base setter only stores into it.
        /// </summary>
        private ReadingMode readingMode;
        private IContainer components = null;

        public BaseViewerPane()
        {
            // The fields are set directly rather than through the properties, because the
            // ViewerMode setter calls RetrieveData and DetermineProtection, which use Viewer and
            // the menus before they exist.
            this.viewerMode = ViewerMode.Native;
            this.readingMode = ReadingMode.Bottom;

            InitializeComponent();

            // Names the subkey under ConfigManager.CONFIG_PANE_KEY that every registry helper
            // below reads and writes.
            this.RegistryPaneName = Strings.ViewerRegistryPaneName;
            // Stays false unless a subclass enables it, so DetermineProtection keeps the
            // reading-pane menu hidden.
            this.ReadingPaneSupported = false;

            // The viewer fills the pane but starts hidden; DetermineProtection shows it once the
            // mode leaves Native.
            this.Viewer = new ByteViewer();
            this.Viewer.Dock = DockStyle.Fill;
            this.Controls.Add(this.Viewer);

            this.Viewer.DisplayMode = ByteViewerMode.Text;
            this.Viewer.Visible = false;
        }

        /// <summary>
        /// Makes the visible controls and menu check marks match the current modes, and is called
        /// again after every ViewerMode change. In Hex mode the viewer shows bytes; in Text mode it
        /// shows lines; in Native mode the viewer hides and the subclass's main control shows.
        /// </summary>
        public override void DetermineProtection()
        {
            base.DetermineProtection();

            this.Viewer.Visible = this.ViewerMode != ViewerMode.Native;
            if (this.Viewer.Visible)
                this.Viewer.DisplayMode = (this.viewerMode == ViewerMode.Hex ? ByteViewerMode.Hex : ByteViewerMode.Text);

            // With the default ReadingPaneVisible, the menu appears only when ReadingPaneSupported
            // is true and the mode is Native.
            this.ReadingPaneMenu.Visibility = (this.ReadingPaneSupported && this.ReadingPaneVisible ? BarItemVisibility.Always : BarItemVisibility.Never);
            // GetMainControl returns null in this class, so only the Viewer is toggled unless a
            // subclass supplies its control.
            Control mainControl = this.GetMainControl();
            if (mainControl != null)
                mainControl.Visible = this.ViewerMode == ViewerMode.Native;

            ((BarCheckItem)this.ViewerPaneMenu.ItemLinks[0].Item).Checked = this.ViewerMode == ViewerMode.Native;
            ((BarCheckItem)this.ViewerPaneMenu.ItemLinks[1].Item).Checked = this.ViewerMode == ViewerMode.Text;
            ((BarCheckItem)this.ViewerPaneMenu.ItemLinks[2].Item).Checked = this.ViewerMode == ViewerMode.Hex;

            ((BarCheckItem)this.ReadingPaneMenu.ItemLinks[0].Item).Checked = this.ReadingMode == ReadingMode.Right;
            ((BarCheckItem)this.ReadingPaneMenu.ItemLinks[1].Item).Checked = this.ReadingMode == ReadingMode.Bottom;
            ((BarCheckItem)this.ReadingPaneMenu.ItemLinks[2].Item).Checked = this.ReadingMode == ReadingMode.Off;
        }

        /// <summary>
        /// Builds each submenu only when it is null, so repeated activation without a Deactivate in
        /// between adds no duplicate links. The initial Checked flags match the defaults set in the
        /// constructor: Native and Bottom.
        /// </summary>
        public override void Activate(bool wasActive)
        {
            base.Activate(wasActive);

            RibbonBarManager manager = this.MainForm.Ribbon.Manager;

            if (this.ViewerPaneMenu == null)
            {
                // Items sharing GroupIndex 1 act as a radio group, so checking one unchecks the
                // others; the item names are the keys that Ribbon_ItemClick switches on.
                this.ViewerPaneMenu = new BarSubItem(manager, Strings.ViewerMenuCaption,
                    new BarItem[] {
                        new BarCheckItem(manager) { Name = "mnViewerNative", Caption = Strings.ViewerMenuNativeCaption,
                            GroupIndex = 1, Checked=true },
                        new BarCheckItem(manager) { Name = "mnViewerText", Caption = Strings.ViewerMenuTextCaption,
                            GroupIndex = 1 },
                        new BarCheckItem(manager) { Name = "mnViewerHex", Caption = Strings.ViewerMenuHexCaption,
                            GroupIndex = 1 }
                    }
                )
                {
                    Name = "mnViewer", ImageIndex = 13, LargeImageIndex = 17
                };
                this.MainForm.displayPageGroup.ItemLinks.Add(this.ViewerPaneMenu);

                // Marks this submenu's link in displayPageGroup as the start of a new group, which
                // separates it from the items before it.
                this.ViewerPaneMenu.Links[0].BeginGroup = true;
            }

            if (this.ReadingPaneMenu == null)
            {
                // Items sharing GroupIndex 2 form a radio group separate from the viewer items.
                this.ReadingPaneMenu = new BarSubItem(manager, Strings.ViewerReadingPaneMenuCaption,
                    new BarItem[] {
                        new BarCheckItem(manager) { Name = "mnReadingPaneRight", Caption = Strings.ViewerReadingPaneMenuRightCaption,
                            GroupIndex = 2, ImageIndex = 1 },
                        new BarCheckItem(manager) { Name = "mnReadingPaneBottom", Caption = Strings.ViewerReadingPaneMenuBottomCaption,
                            GroupIndex = 2, ImageIndex = 0, Checked = true },
                        new BarCheckItem(manager) { Name = "mnReadingPaneOff", Caption = Strings.ViewerReadingPaneMenuOffCaption,
                            GroupIndex = 2, ImageIndex = 2 }
                    }
                )
                {
                    // Created hidden; DetermineProtection decides whether it appears.
                    Visibility = BarItemVisibility.Never, Name = "mnReadingPane", LargeImageIndex = 15
                };
                this.MainForm.layoutRibbonPageGroup.ItemLinks.Add(this.ReadingPaneMenu);
            }

            // Hides the display group when nothing has been added to it.
            this.MainForm.displayPageGroup.Visible = this.MainForm.displayPageGroup.ItemLinks.Count > 0;
        }

        /// <summary>
        /// Undoes Activate: each menu is unlinked from its ribbon group, disposed and set to null,
        /// so the next Activate builds a fresh one.
        /// </summary>
        public override void Deactivate()
        {
            this.AppHelp.ResetShowHelp(this.Viewer);

            if (this.ReadingPaneMenu != null)
            {
                this.MainForm.layoutRibbonPageGroup.ItemLinks.Remove(this.ReadingPaneMenu);
                this.ReadingPaneMenu.Dispose();
                this.ReadingPaneMenu = null;
            }

            if (this.ViewerPaneMenu != null)
            {
                this.MainForm.displayPageGroup.ItemLinks.Remove(this.ViewerPaneMenu);
                this.ViewerPaneMenu.Dispose();
                this.ViewerPaneMenu = null;
            }

            base.Deactivate();
        }

        /// <summary>
        /// Maps menu item names from Activate to mode changes; any other name is left to the base
        /// handler only.
        /// </summary>
        protected override void Ribbon_ItemClick(object sender, ItemClickEventArgs e)
        {
            base.Ribbon_ItemClick(sender, e);

            switch (e.Item.Name)
            {
                case "mnViewerNative": this.ViewerMode = ViewerMode.Native; break;
                case "mnViewerText": this.ViewerMode = ViewerMode.Text; break;
                case "mnViewerHex": this.ViewerMode = ViewerMode.Hex; break;

                case "mnReadingPaneRight": this.ReadingMode = ReadingMode.Right; break;
                case "mnReadingPaneBottom": this.ReadingMode = ReadingMode.Bottom; break;
                case "mnReadingPaneOff": this.ReadingMode = ReadingMode.Off; break;
            }
        }

        /// <summary>
        /// Hands an empty line list and an empty byte array to the virtual OnRetrieveData, so
        /// without an override the viewer shows no content.
        /// </summary>
        protected void RetrieveData()
        {
            this.OnRetrieveData(new RetrieveDataEventArgs(new List<string>(), new byte[0]));
        }

        protected virtual Control GetMainControl()
        {
            return null;
        }

        /// <summary>
        /// Native mode falls through the switch, because the subclass's own control shows the data
        /// instead.
        /// </summary>
        protected virtual void OnRetrieveData(RetrieveDataEventArgs args)
        {
            switch (this.viewerMode)
            {
                case ViewerMode.Hex:
                    this.Viewer.DisplayMode = ByteViewerMode.Hex;

                    this.Viewer.Data = args.Data;
                    // Starts the hex display at the beginning of the new data.
                    this.Viewer.Offset = 0L;
                break;

                case ViewerMode.Text:
                    this.Viewer.Lines = args.Lines.ToArray();
                break;
            }
        }

        /// <summary>
        /// Gives the viewer its own title and tip text; other controls get the base tooltip. In
        /// Native mode no SuperTip is assigned here, since the switch covers only Text and Hex.
        /// </summary>
        protected override void ToolTip_BeforeShow(object sender, ToolTipControllerShowEventArgs e)
        {
            string fileName = Path.GetFileName(this.Details.ActiveParameters.FileName);
            if (e.SelectedControl == this.Viewer.ActiveControl)
            {
                e.Title = string.Format(Strings.ViewerTipTitle, fileName);
                switch (this.ViewerMode)
                {
                    case ViewerMode.Text: e.SuperTip = ToolTipHelper.CreateSuperToolTip(e.Title, Strings.ViewerTextTip, this.MainForm.ribbonImageCollection); break;
                    case ViewerMode.Hex: e.SuperTip = ToolTipHelper.CreateSuperToolTip(e.Title, Strings.ViewerHexTip, this.MainForm.ribbonImageCollection); break;
                }
            }
            else
                base.ToolTip_BeforeShow(sender, e);
        }

        /// <summary>
        /// A fixed info key makes the tooltip controller treat the whole viewer as one object.
        /// </summary>
        protected override void ToolTip_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl == this.Viewer.ActiveControl)
                e.Info = new ToolTipControlInfo(sender, "TIPS_VIEWER");
            else
                base.ToolTip_GetActiveObjectInfo(sender, e);
        }

        /// <summary>
        /// Restores the tree layout when a tree is given, then the saved modes. A missing key
        /// leaves the current state as it is.
        /// </summary>
        protected void RestoreFromRegistry(TreeList treeList, SplitContainerControl splitContainer)
        {
            String paneKey = Path.Combine(ConfigManager.CONFIG_PANE_KEY, this.RegistryPaneName);
            if (treeList != null)
                treeList.RestoreLayoutFromRegistry(Path.Combine(ConfigManager.ROOT_REGISTRY_PATH, paneKey));

            RegistryKey key = Configuration.OpenSubKey(paneKey);
            if (key != null)
            {
                // Assigning through the properties means the ViewerMode setter reloads data and
                // refreshes the title and menus right away. A missing value falls back to the enum
                // member with value 0.
                this.ViewerMode = (ViewerMode)key.GetValue("ViewerMode", 0);
                this.ReadingMode = (ReadingMode)key.GetValue("ReadingMode", 0);
                    // The splitter is restored only when a reading pane is shown; a missing value
                    // keeps the current position.
                    if (splitContainer != null && this.ReadingMode != ReadingMode.Off)
                        splitContainer.SplitterPosition = (int)key.GetValue("ReadingPaneSplitterPosition", splitContainer.SplitterPosition);

                key.Close();
            }
        }

        /// <summary>
        /// Convenience overload for panes without a reading-pane splitter.
        /// </summary>
        protected void RestoreFromRegistry(TreeList treeList)
        {
            RestoreFromRegistry(treeList, (SplitContainerControl)null);
        }

        /// <summary>
        /// Convenience overload for panes without a reading-pane splitter.
        /// </summary>
        protected void SaveToRegistry(TreeList treeList)
        {
            SaveToRegistry(treeList, (SplitContainerControl)null);
        }

        /// <summary>
        /// Both treeList and gridView are dereferenced, so neither may be null. isHierarchical is
        /// true when the key or value is absent.
        /// </summary>
        protected void RestoreFromRegistry(TreeList treeList, GridView gridView, out bool isHierarchical)
        {
            String paneKey = Path.Combine(ConfigManager.CONFIG_PANE_KEY, this.RegistryPaneName);
            isHierarchical = true;
            treeList.RestoreLayoutFromRegistry(Path.Combine(ConfigManager.ROOT_REGISTRY_PATH, paneKey));
            gridView.RestoreLayoutFromRegistry(Path.Combine(ConfigManager.ROOT_REGISTRY_PATH, paneKey));

            RegistryKey key = Configuration.OpenSubKey(paneKey);
            if (key != null)
            {
                // The flag is stored as a DWord, so any nonzero value reads back as true.
                isHierarchical = Convert.ToBoolean(key.GetValue("IsHierarchical", isHierarchical));
                key.Close();
            }
        }

        /// <summary>
        /// CreateSubKey opens the pane key, or creates it if it does not exist, and the modes are
        /// written as their integer values.
        /// </summary>
        protected void SaveToRegistry(TreeList treeList, SplitContainerControl splitContainer)
        {
            String paneKey = Path.Combine(ConfigManager.CONFIG_PANE_KEY, this.RegistryPaneName);
            if (treeList != null)
                treeList.SaveLayoutToRegistry(Path.Combine(ConfigManager.ROOT_REGISTRY_PATH, paneKey));

            RegistryKey key = Configuration.CreateSubKey(paneKey);
            if (key != null)
            {
                key.SetValue("ViewerMode", (int)this.ViewerMode, RegistryValueKind.DWord);
                key.SetValue("ReadingMode", (int)this.ReadingMode, RegistryValueKind.DWord);
                    // The splitter position is saved whatever the reading mode; the restore
                    // ignores it when the reading mode is Off.
                    if (splitContainer != null)
                        key.SetValue("ReadingPaneSplitterPosition", splitContainer.SplitterPosition, RegistryValueKind.DWord);

                key.Close();
            }
        }

        /// <summary>
        /// Saves both layouts under the same pane key and the hierarchy flag as a DWord, which the
        /// matching restore reads back.
        /// </summary>
        protected void SaveToRegistry(TreeList treeList, GridView gridView, bool isHierarchical)
        {
            String paneKey = Path.Combine(ConfigManager.CONFIG_PANE_KEY, this.RegistryPaneName);
            treeList.SaveLayoutToRegistry(Path.Combine(ConfigManager.ROOT_REGISTRY_PATH, paneKey));
            gridView.SaveLayoutToRegistry(Path.Combine(ConfigManager.ROOT_REGISTRY_PATH, paneKey));

            RegistryKey key = Configuration.CreateSubKey(paneKey);
            if (key != null)
            {
                key.SetValue("IsHierarchical", isHierarchical, RegistryValueKind.DWord);
                key.Close();
            }
        }

        protected ByteViewer Viewer { get; private set; }
        protected BarSubItem ViewerPaneMenu { get; private set; }
        protected BarSubItem ReadingPaneMenu { get; private set; }

        /// <summary>
        /// The setter has no equality check, so assigning the current mode still reloads data,
        /// renames the title and refreshes visibility, in that order.
        /// </summary>
        public ViewerMode ViewerMode
        {
            get { return this.viewerMode; }
            set
            {
                this.viewerMode = value;
                this.RetrieveData();
                this.AssignTitle();
                this.DetermineProtection();
            }
        }

        /// <summary>
        /// The base setter only stores the value and does not update the menu checks; they are
        /// refreshed the next time DetermineProtection runs.
        /// </summary>
        protected virtual ReadingMode ReadingMode
        {
            get { return this.readingMode; }
            set
            {
                this.readingMode = value;
            }
        }

        protected bool ReadingPaneSupported { get; set; }

        /// <summary>
        /// By default the reading pane counts as visible only in Native mode, since the viewer
        /// replaces the main control otherwise.
        /// </summary>
        protected virtual bool ReadingPaneVisible
        {
            get { return this.ViewerMode == ViewerMode.Native; }
        }

        /// <summary>
        /// Text and Hex modes combine the matching menu caption with the file name; Native mode
        /// uses the base caption.
        /// </summary>
        protected override string PaneCaption
        {
            get
            {
                string fileName = Details.ActiveParameters.JustFileName;

                switch (this.ViewerMode)
                {
                    case ViewerMode.Hex: return this.ComposeCaption(Strings.ViewerMenuHexCaption, fileName);
                    case ViewerMode.Text: return this.ComposeCaption(Strings.ViewerMenuTextCaption, fileName);
                    default: return base.PaneCaption;
                }
            }
        }

        /// <summary>
        /// Releases the designer components container before the base class disposes the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BaseViewerPane
            // 
            this.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "BaseViewerPane";
            this.Size = new System.Drawing.Size(411, 205);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
