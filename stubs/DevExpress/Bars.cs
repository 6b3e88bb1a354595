// Stands in for DevExpress XtraBars and XtraBars.Ribbon (bar items and links, bar manager, sub-menus, popup menu,
// ribbon, application menu, status bar, ribbon form), on System.Windows.Forms tool strips.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never }
    public enum BarItemPaintStyle { Standard, CaptionGlyph }
    public enum BarLinkUserDefines { None, PaintStyle }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        internal ItemClickEventArgs(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; private set; }
    }

    public class BarShortcut
    {
        public BarShortcut(Keys key)
        {
            Key = key;
        }

        internal Keys Key { get; private set; }
    }

    /// <summary>A click on any item it owns is raised as its ItemClick.</summary>
    public class BarManager : Component
    {
        internal BarManager()
        {
        }

        /// <summary>
        /// The base manager drops the click; in DevExpress a BarManager raises its ItemClick for
        /// every item it owns. Only RibbonBarManager forwards clicks here.
        /// </summary>
        internal virtual void RaiseItemClick(BarItem item)
        {
        }
    }

    public class BarItem : Component
    {
        internal readonly BarManager Manager;
        internal readonly List<BarItemLink> LinkList = new List<BarItemLink>();
        string caption;
        bool enabled = true;
        int imageIndex = -1;
        Image glyph;
        BarItemVisibility visibility;

        internal BarItem(BarManager manager, string caption)
        {
            Manager = manager;
            this.caption = caption;
        }

        public string Caption { get { return caption; } set { caption = value; Changed(); } }
        public string Description { get; set; }
        public string Hint { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public bool Enabled { get { return enabled; } set { enabled = value; Changed(); } }
        public int ImageIndex { get { return imageIndex; } set { imageIndex = value; Changed(); } }
        public int LargeImageIndex { get; set; }
        public Image Glyph { get { return glyph; } set { glyph = value; Changed(); } }
        public BarItemVisibility Visibility { get { return visibility; } set { visibility = value; Changed(); } }
        public BarShortcut ItemShortcut { get; set; }

        public ReadOnlyCollection<BarItemLink> Links
        {
            get { return LinkList.AsReadOnly(); }
        }

        public event ItemClickEventHandler ItemClick;

        /// <summary>The item's own ItemClick, then its manager's; a designer item takes the manager it is shown by.</summary>
        internal virtual void PerformClick(BarManager shownBy)
        {
            if (ItemClick != null) ItemClick(this, new ItemClickEventArgs(this));
            var manager = Manager ?? shownBy;
            if (manager != null) manager.RaiseItemClick(this);
        }

        internal void Changed()
        {
            foreach (var link in LinkList) BarUI.Apply(link);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (var link in LinkList.ToArray()) link.Owner.Remove(link);
            }
            base.Dispose(disposing);
        }
    }

    public class BarButtonItem : BarItem
    {
        public BarButtonItem() : base(null, null)
        {
        }

        public BarButtonItem(BarManager manager, string caption) : base(manager, caption)
        {
        }

        public BarButtonItem(BarManager manager, string caption, int imageIndex) : base(manager, caption)
        {
            ImageIndex = imageIndex;
        }
    }

    public class BarCheckItem : BarItem
    {
        bool isChecked;

        public BarCheckItem() : base(null, null)
        {
        }

        public BarCheckItem(BarManager manager) : base(manager, null)
        {
        }

        public bool Checked { get { return isChecked; } set { isChecked = value; Changed(); } }
        public int GroupIndex { get; set; }

        internal override void PerformClick(BarManager shownBy)
        {
            // An item of a group is checked by its click; one without a group toggles.
            Checked = GroupIndex != 0 || !Checked;
            base.PerformClick(shownBy);
        }
    }

    public class BarStaticItem : BarItem
    {
        public BarStaticItem() : base(null, null)
        {
        }

        public StringAlignment TextAlignment { get; set; }
    }

    public class BarSubItem : BarItem
    {
        public BarSubItem() : this(null, null)
        {
        }

        public BarSubItem(BarManager manager, string caption) : base(manager, caption)
        {
            ItemLinks = new BarItemLinkCollection(null);
            LinksPersistInfo = new PersistInfoCollection(ItemLinks);
        }

        public BarSubItem(BarManager manager, string caption, BarItem[] items) : this(manager, caption)
        {
            AddItems(items);
        }

        public BarItemLinkCollection ItemLinks { get; private set; }
        public PersistInfoCollection LinksPersistInfo { get; private set; }

        public event EventHandler Popup;

        public void AddItems(BarItem[] items)
        {
            foreach (var item in items) ItemLinks.Add(item);
        }

        internal void RaisePopup()
        {
            if (Popup != null) Popup(this, EventArgs.Empty);
        }

        /// <summary>The designer's list of the sub-menu's links.</summary>
        public class PersistInfoCollection
        {
            readonly BarItemLinkCollection links;

            internal PersistInfoCollection(BarItemLinkCollection links)
            {
                this.links = links;
            }

            public void AddRange(LinkPersistInfo[] infos)
            {
                foreach (var info in infos) links.Add(info.Item, info.BeginGroup);
            }
        }
    }

    public class LinkPersistInfo
    {
        internal readonly BarItem Item;
        internal readonly bool BeginGroup;

        public LinkPersistInfo(BarItem item) : this(item, false)
        {
        }

        public LinkPersistInfo(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
        }

        /// <summary>
        /// The user defines and paint style are ignored; DevExpress applies the paint style to the
        /// link.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, BarItemPaintStyle paintStyle) : this(item, false)
        {
        }
    }

    /// <summary>One showing of an item in a page group, menu or status bar.</summary>
    public class BarItemLink
    {
        internal readonly BarItemLinkCollection Owner;
        internal ToolStripItem View;
        internal BarManager ShownBy;
        bool beginGroup;

        internal BarItemLink(BarItemLinkCollection owner, BarItem item)
        {
            Owner = owner;
            Item = item;
        }

        public BarItem Item { get; private set; }

        public bool BeginGroup
        {
            get { return beginGroup; }
            set { beginGroup = value; Owner.Changed(); }
        }
    }

    public class BarItemLinkCollection
    {
        internal readonly List<BarItemLink> List = new List<BarItemLink>();
        readonly Action changed;

        internal BarItemLinkCollection(Action changed)
        {
            this.changed = changed;
        }

        public int Count
        {
            get { return List.Count; }
        }

        public BarItemLink this[int index]
        {
            get { return List[index]; }
        }

        public BarItemLink Add(BarItem item)
        {
            return Add(item, false);
        }

        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            var link = new BarItemLink(this, item);
            List.Add(link);
            item.LinkList.Add(link);
            link.BeginGroup = beginGroup;
            return link;
        }

        public void Remove(BarItem item)
        {
            foreach (var link in List.Where(l => l.Item == item).ToArray()) Remove(link);
        }

        public void Remove(BarItemLink link)
        {
            if (link == null || !List.Remove(link)) return;
            link.Item.LinkList.Remove(link);
            Changed();
        }

        public void Clear()
        {
            foreach (var link in List.ToArray()) Remove(link);
        }

        internal void Changed()
        {
            if (changed != null) changed();
        }
    }

    /// <summary>A context menu of items; their clicks go to the menu's manager.</summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        readonly BarItemLinkCollection links = new BarItemLinkCollection(null);
        ContextMenuStrip menu;

        public PopupMenu(IContainer container)
        {
            if (container != null) container.Add(this);
        }

        public string Name { get; set; }
        public BarManager Manager { get; set; }

        public void AddItems(params BarItem[] items)
        {
            foreach (var item in items) links.Add(item);
        }

        public void ShowPopup(Point screenPoint)
        {
            if (menu != null) menu.Dispose();
            menu = new ContextMenuStrip();
            BarUI.Fill(menu.Items, links, Manager, BarUI.Kind.Menu);
            menu.Show(screenPoint);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && menu != null) menu.Dispose();
            base.Dispose(disposing);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class RibbonGalleryBarItem : BarItem
    {
        public RibbonGalleryBarItem() : base(null, null)
        {
        }

        public GalleryOptions Gallery { get; } = new GalleryOptions();

        // The skin names that InitSkinGallery puts in the gallery; the ribbon shows them as a drop-down.
        internal readonly List<string> Skins = new List<string>();

        /// <summary>Gallery settings: stored values only.</summary>
        public class GalleryOptions
        {
            public bool AllowHoverImages { get; set; }
            public GalleryAppearance Appearance { get; } = new GalleryAppearance();
            public int ColumnCount { get; set; }
            public bool FixedHoverImageSize { get; set; }
            public Size ImageSize { get; set; }
            public Locations ItemImageLocation { get; set; }
            public int RowCount { get; set; }
        }

        public class GalleryAppearance
        {
            public StateAppearances ItemCaptionAppearance { get; } = new StateAppearances();
        }

        public class StateAppearances
        {
            public AppearanceObject Normal { get; } = new AppearanceObject();
        }
    }

    /// <summary>Builds tool strip items for item links and keeps them in step with their items.</summary>
    internal static class BarUI
    {
        internal enum Kind { Bar, Menu, Status }

        internal static void Fill(ToolStripItemCollection target, BarItemLinkCollection links, BarManager shownBy, Kind kind)
        {
            foreach (var link in links.List)
            {
                if (link.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                target.Add(Create(link, shownBy, kind));
            }
        }

        static ToolStripItem Create(BarItemLink link, BarManager shownBy, Kind kind)
        {
            var item = link.Item;
            var sub = item as BarSubItem;
            var gallery = item as RibbonGalleryBarItem;
            ToolStripItem view;
            if (gallery != null && gallery.Skins.Count > 0 && kind != Kind.Status)
            {
                // Choosing a skin makes it the look and feel's; the one in use is checked.
                var dropDown = kind == Kind.Bar ? (ToolStripDropDownItem)new ToolStripDropDownButton() : new ToolStripMenuItem();
                foreach (var skin in gallery.Skins)
                {
                    var name = skin;
                    dropDown.DropDownItems.Add(new ToolStripMenuItem(name, null, (s, e) => LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(name)));
                }
                dropDown.DropDownOpening += (s, e) =>
                {
                    foreach (ToolStripMenuItem skin in dropDown.DropDownItems) skin.Checked = skin.Text == LookAndFeel.UserLookAndFeel.Default.SkinName;
                };
                view = dropDown;
            }
            else if (sub != null)
            {
                var dropDown = kind == Kind.Bar ? (ToolStripDropDownItem)new ToolStripDropDownButton() : new ToolStripMenuItem();
                FillSubMenu(dropDown, sub, shownBy);
                // Opening a sub-menu is its click; Popup then lets the program rebuild its links.
                dropDown.DropDownOpening += (s, e) =>
                {
                    sub.PerformClick(shownBy);
                    sub.RaisePopup();
                    FillSubMenu(dropDown, sub, shownBy);
                };
                view = dropDown;
            }
            else
            {
                if (kind == Kind.Status) view = new ToolStripStatusLabel { TextAlign = ContentAlignment.MiddleLeft };
                else if (kind == Kind.Menu) view = new ToolStripMenuItem();
                else view = item is BarStaticItem || item is RibbonGalleryBarItem ? (ToolStripItem)new ToolStripLabel() : new ToolStripButton();
                view.Click += (s, e) => item.PerformClick(shownBy);
            }
            link.View = view;
            link.ShownBy = shownBy;
            Apply(link);
            return view;
        }

        static void FillSubMenu(ToolStripDropDownItem dropDown, BarSubItem sub, BarManager shownBy)
        {
            dropDown.DropDownItems.Clear();
            Fill(dropDown.DropDownItems, sub.ItemLinks, sub.Manager ?? shownBy, Kind.Menu);
            // An empty drop-down would never open again, so its Popup could not refill it.
            if (dropDown.DropDownItems.Count == 0) dropDown.DropDownItems.Add(new ToolStripMenuItem("(none)") { Enabled = false });
        }

        internal static void Apply(BarItemLink link)
        {
            var view = link.View;
            if (view == null) return;
            var item = link.Item;
            var ribbonManager = link.ShownBy as RibbonBarManager;
            view.Text = item.Caption;
            view.ToolTipText = item.Hint;
            view.Enabled = item.Enabled;
            view.Available = item.Visibility != BarItemVisibility.Never;
            view.Image = item.Glyph ?? ImageCollection.At(ribbonManager != null ? ribbonManager.Ribbon.Images : null, item.ImageIndex);
            var check = item as BarCheckItem;
            if (check == null) return;
            if (view is ToolStripButton) ((ToolStripButton)view).Checked = check.Checked;
            if (view is ToolStripMenuItem) ((ToolStripMenuItem)view).Checked = check.Checked;
        }
    }
}

namespace DevExpress.XtraBars.Helpers
{
    public static class SkinHelper
    {
        // The skins offered; none is painted, UserLookAndFeel.Default keeps the one chosen.
        static readonly string[] Skins = { "Default", "Black", "Blue", "Caramel", "Coffee", "Lilian", "Money Twins", "The Asphalt World", "iMaginary" };

        public static void InitSkinGallery(RibbonGalleryBarItem galleryItem, bool useDefaultCustomization)
        {
            galleryItem.Skins.AddRange(Skins);
        }
    }
}

namespace DevExpress.XtraBars.Ribbon.Gallery
{
    // Holds the namespace that MainForm imports.
    internal static class GalleryNamespace
    {
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    public enum RibbonControlStyle { Default, Office2010 }
    public enum RibbonQuickAccessToolbarLocation { Default }

    public class RibbonBarManager : BarManager
    {
        internal RibbonBarManager(RibbonControl ribbon)
        {
            Ribbon = ribbon;
        }

        internal RibbonControl Ribbon { get; private set; }

        internal override void RaiseItemClick(BarItem item)
        {
            Ribbon.RaiseItemClick(item);
        }
    }

    /// <summary>The quick access toolbar is not shown, so there is no layout to save.</summary>
    public class RibbonQuickAccessToolbar
    {
        internal RibbonQuickAccessToolbar()
        {
        }

        /// <summary>
        /// Does nothing here, while DevExpress writes the toolbar layout under this registry path.
        /// </summary>
        public void SaveLayoutToRegistry(string path)
        {
        }

        /// <summary>
        /// Does nothing here, while DevExpress reads the saved layout back from the registry.
        /// </summary>
        public void RestoreLayoutFromRegistry(string path)
        {
        }
    }

    public class RibbonPage : Component
    {
        internal RibbonControl Ribbon;

        public List<RibbonPageGroup> Groups { get; } = new List<RibbonPageGroup>();
        public string Name { get; set; }
        public string Text { get; set; }
    }

    public class RibbonPageGroup : Component
    {
        internal RibbonPage Page;
        bool visible = true;

        public RibbonPageGroup()
        {
            ItemLinks = new BarItemLinkCollection(Changed);
        }

        public BarItemLinkCollection ItemLinks { get; private set; }
        public string Name { get; set; }
        public string Text { get; set; }
        public bool ShowCaptionButton { get; set; }
        public bool Visible { get { return visible; } set { visible = value; Changed(); } }

        void Changed()
        {
            if (Page != null && Page.Ribbon != null) Page.Ribbon.Rebuild();
        }
    }

    public class ApplicationMenu : Component, ISupportInitialize
    {
        public ApplicationMenu(IContainer container)
        {
            if (container != null) container.Add(this);
            ItemLinks = new BarItemLinkCollection(() => { if (Ribbon != null) Ribbon.Rebuild(); });
        }

        public BarItemLinkCollection ItemLinks { get; private set; }
        public string Name { get; set; }
        public RibbonControl Ribbon { get; set; }
        public bool ShowRightPane { get; set; }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class RibbonStatusBar : StatusStrip
    {
        RibbonControl ribbon;

        public RibbonStatusBar()
        {
            ItemLinks = new BarItemLinkCollection(Rebuild);
        }

        public BarItemLinkCollection ItemLinks { get; private set; }

        public RibbonControl Ribbon
        {
            get { return ribbon; }
            set { ribbon = value; Rebuild(); }
        }

        internal void Rebuild()
        {
            Items.Clear();
            BarUI.Fill(Items, ItemLinks, ribbon != null ? ribbon.Manager : null, BarUI.Kind.Status);
        }
    }

    /// <summary>
    /// A row of page tabs (after the application menu's drop-down and before the page header items) above a
    /// tool strip with the selected page's visible groups.
    /// </summary>
    public class RibbonControl : Control, ISupportInitialize
    {
        readonly ToolStrip tabs = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
        readonly ToolStrip body = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
        RibbonPage selectedPage;
        ApplicationMenu applicationMenu;
        bool initializing, rebuildPending;

        public RibbonControl()
        {
            Manager = new RibbonBarManager(this);
            ExpandCollapseItem = new BarButtonItem();
            PageHeaderItemLinks = new BarItemLinkCollection(Rebuild);
            Toolbar = new RibbonQuickAccessToolbar();
            Controls.Add(body);
            Controls.Add(tabs);
            Dock = DockStyle.Top;
        }

        public ApplicationMenu ApplicationButtonDropDownControl
        {
            get { return applicationMenu; }
            set { applicationMenu = value; Rebuild(); }
        }

        public string ApplicationButtonText { get; set; }
        public BarItem ExpandCollapseItem { get; private set; }
        public ImageCollection Images { get; set; }
        public ImageCollection LargeImages { get; set; }
        public List<BarItem> Items { get; } = new List<BarItem>();
        public int MaxItemId { get; set; }
        public BarItemLinkCollection PageHeaderItemLinks { get; private set; }
        public List<RibbonPage> Pages { get; } = new List<RibbonPage>();
        public RibbonControlStyle RibbonStyle { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
        public ToolTipController ToolTipController { get; set; }
        public RibbonBarManager Manager { get; private set; }
        public RibbonQuickAccessToolbar Toolbar { get; private set; }
        public bool Minimized { get; set; }
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }

        public event ItemClickEventHandler ItemClick;

        internal void RaiseItemClick(BarItem item)
        {
            if (ItemClick != null) ItemClick(this, new ItemClickEventArgs(item));
        }

        /// <summary>Runs the shortcut of an item of this ribbon, even a disabled one.</summary>
        internal bool ProcessShortcut(Keys keys)
        {
            var item = Items.FirstOrDefault(i => i.ItemShortcut != null && i.ItemShortcut.Key == keys);
            if (item == null) return false;
            item.PerformClick(Manager);
            return true;
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            base.SetBoundsCore(x, y, width, tabs.PreferredSize.Height + body.PreferredSize.Height, specified);
        }

        /// <summary>
        /// Rebuilds the strips from the pages and links. Once shown this waits for the running click to end,
        /// since the item clicked may be one that the rebuild removes.
        /// </summary>
        internal void Rebuild()
        {
            if (initializing || rebuildPending) return;
            if (!IsHandleCreated)
            {
                RebuildNow();
                return;
            }
            rebuildPending = true;
            BeginInvoke((Action)RebuildNow);
        }

        internal void RebuildNow()
        {
            rebuildPending = false;
            if (IsDisposed) return;
            if (!Pages.Contains(selectedPage)) selectedPage = Pages.FirstOrDefault();
            tabs.Items.Clear();
            body.Items.Clear();
            if (applicationMenu != null)
            {
                var menu = new ToolStripDropDownButton(ApplicationButtonText ?? "File");
                BarUI.Fill(menu.DropDownItems, applicationMenu.ItemLinks, Manager, BarUI.Kind.Menu);
                tabs.Items.Add(menu);
            }
            foreach (var page in Pages)
            {
                var shown = page;
                var tab = new ToolStripButton(page.Text) { Checked = page == selectedPage };
                tab.Click += (s, e) => { selectedPage = shown; Rebuild(); };
                tabs.Items.Add(tab);
                page.Ribbon = this;
                foreach (var group in page.Groups) group.Page = page;
            }
            int headerStart = tabs.Items.Count;
            BarUI.Fill(tabs.Items, PageHeaderItemLinks, Manager, BarUI.Kind.Bar);
            for (int i = headerStart; i < tabs.Items.Count; i++) tabs.Items[i].Alignment = ToolStripItemAlignment.Right;
            if (selectedPage == null) return;
            foreach (var group in selectedPage.Groups.Where(g => g.Visible && g.ItemLinks.Count > 0))
            {
                if (body.Items.Count > 0) body.Items.Add(new ToolStripSeparator());
                BarUI.Fill(body.Items, group.ItemLinks, Manager, BarUI.Kind.Bar);
            }
            Height = 0;
        }

        void ISupportInitialize.BeginInit()
        {
            initializing = true;
        }

        void ISupportInitialize.EndInit()
        {
            initializing = false;
            Rebuild();
        }
    }

    public class RibbonForm : Form
    {
        public RibbonControl Ribbon { get; set; }
        public RibbonStatusBar StatusBar { get; set; }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (Ribbon != null && Ribbon.ProcessShortcut(keyData)) return true;
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnShown(EventArgs e)
        {
            // The program fills the image collections in OnLoad, after the strips were first built.
            if (Ribbon != null) Ribbon.RebuildNow();
            if (StatusBar != null) StatusBar.Rebuild();
            base.OnShown(e);
        }
    }
}
