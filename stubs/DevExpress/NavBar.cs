// Stands in for DevExpress XtraNavBar (navigation bar with groups, items, links and control-container groups),
// as an owner-drawn System.Windows.Forms control.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraNavBar.ViewInfo;

namespace DevExpress.XtraNavBar.ViewInfo
{
    public class BaseViewInfoRegistrator
    {
    }

    public class SkinNavigationPaneViewInfoRegistrator : BaseViewInfoRegistrator
    {
    }

    public class SkinExplorerBarViewInfoRegistrator : BaseViewInfoRegistrator
    {
    }
}

namespace DevExpress.XtraNavBar
{
    public enum NavBarGroupStyle { Default, LargeIconsList, SmallIconsList, SmallIconsText, ControlContainer }
    public enum NavBarImage { Default, Large }
    public enum NavBarViewKind { Default, ExplorerBar, NavigationPane }
    public enum NavPaneState { Expanded, Collapsed }

    public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);
    public delegate void NavBarGroupEventHandler(object sender, NavBarGroupEventArgs e);

    public class NavBarLinkEventArgs : EventArgs
    {
        internal NavBarLinkEventArgs(NavBarItemLink link)
        {
            Link = link;
        }

        public NavBarItemLink Link { get; private set; }
    }

    public class NavBarGroupEventArgs : EventArgs
    {
        public NavBarGroupEventArgs(NavBarGroup group)
        {
            Group = group;
        }

        public NavBarGroup Group { get; private set; }
    }

    public class NavBarHitInfo
    {
        public NavBarGroup Group { get; internal set; }
        public bool InGroupCaption { get; internal set; }
        public bool InLink { get { return Link != null; } }
        public NavBarItemLink Link { get; internal set; }
    }

    public class NavBarItem : Component
    {
        internal NavBarControl NavBar;
        internal readonly List<NavBarItemLink> LinkList = new List<NavBarItemLink>();
        string caption;
        bool enabled = true;
        Image smallImage;

        public string Caption { get { return caption; } set { caption = value; Changed(); } }
        public Image SmallImage { get { return smallImage; } set { smallImage = value; Changed(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; Changed(); } }
        public int LargeImageIndex { get; set; } = -1;
        public string Name { get; set; }
        public object Tag { get; set; }

        public ReadOnlyCollection<NavBarItemLink> Links
        {
            get { return LinkList.AsReadOnly(); }
        }

        void Changed()
        {
            if (NavBar != null) NavBar.Changed();
        }
    }

    public class NavBarItemLink
    {
        internal NavBarGroup Group;

        public NavBarItemLink(NavBarItem item)
        {
            Item = item;
        }

        public NavBarItem Item { get; private set; }

        public string Caption
        {
            get { return Item.Caption; }
        }

        /// <summary>Raises the navigation bar's LinkClicked as a user's click does, without selecting the link.</summary>
        public void PerformClick()
        {
            if (Group != null && Group.NavBar != null) Group.NavBar.RaiseLinkClicked(this);
        }
    }

    public class NavBarGroupControlContainer : Panel
    {
    }

    public class NavBarGroup : Component
    {
        NavBarItemLink selectedLink;
        bool expanded;
        string caption;

        public NavBarGroup()
        {
            ItemLinks = new LinkCollection(this);
        }

        public NavBarGroup(string caption) : this()
        {
            this.caption = caption;
        }

        public string Caption { get { return caption; } set { caption = value; Changed(); } }
        public NavBarImage GroupCaptionUseImage { get; set; }
        public NavBarGroupStyle GroupStyle { get; set; }
        public int LargeImageIndex { get; set; }
        public int SmallImageIndex { get; set; } = -1;
        public string Name { get; set; }
        public NavBarGroupControlContainer ControlContainer { get; set; }
        public LinkCollection ItemLinks { get; private set; }
        public NavBarControl NavBar { get; internal set; }

        /// <summary>In a navigation pane, expanding a group makes it the active one.</summary>
        public bool Expanded
        {
            get { return expanded; }
            set
            {
                expanded = value;
                if (value && NavBar != null && NavBar.PaintStyleKind == NavBarViewKind.NavigationPane) NavBar.ActiveGroup = this;
                Changed();
            }
        }

        public NavBarItemLink SelectedLink
        {
            get { return selectedLink; }
            set { selectedLink = value; Changed(); }
        }

        public int SelectedLinkIndex
        {
            set { SelectedLink = value >= 0 && value < ItemLinks.Count ? ItemLinks[value] : null; }
        }

        void Changed()
        {
            if (NavBar != null) NavBar.Changed();
        }

        public class LinkCollection : Collection<NavBarItemLink>
        {
            readonly NavBarGroup group;

            internal LinkCollection(NavBarGroup group)
            {
                this.group = group;
            }

            public NavBarItemLink Add(NavBarItem item)
            {
                var link = new NavBarItemLink(item);
                Add(link);
                return link;
            }

            public void AddRange(NavBarItemLink[] links)
            {
                foreach (var link in links) Add(link);
            }

            protected override void InsertItem(int index, NavBarItemLink link)
            {
                link.Group = group;
                link.Item.LinkList.Add(link);
                base.InsertItem(index, link);
                group.Changed();
            }

            protected override void RemoveItem(int index)
            {
                var link = this[index];
                link.Item.LinkList.Remove(link);
                if (group.selectedLink == link) group.selectedLink = null;
                base.RemoveItem(index);
                group.Changed();
            }
        }
    }

    /// <summary>
    /// Groups as captions, each followed by its links (or its control container) while it is shown: the
    /// active group in a navigation pane, every expanded group in an explorer bar. A click on a caption makes
    /// that group active; a click on a link selects it and raises LinkClicked.
    /// </summary>
    public class NavBarControl : Control, ISupportInitialize
    {
        const int CaptionHeight = 26;
        readonly List<Tuple<Rectangle, NavBarGroup, NavBarItemLink>> areas = new List<Tuple<Rectangle, NavBarGroup, NavBarItemLink>>();
        readonly System.Windows.Forms.VScrollBar scrollBar = new System.Windows.Forms.VScrollBar { Dock = DockStyle.Right, Visible = false };
        NavBarGroup activeGroup;
        Font captionFont;
        int updating;
        bool arranging;

        public NavBarControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            Groups = new GroupCollection(this);
            Items = new ItemCollection(this);
            OptionsNavPane = new NavPaneOptions(this);
            Appearance = new NavBarAppearances();
            PaintStyleKind = NavBarViewKind.ExplorerBar;
            scrollBar.ValueChanged += (s, e) => Changed();
            Controls.Add(scrollBar);
        }

        public bool AllowSelectedLink { get; set; }
        public NavBarAppearances Appearance { get; private set; }
        public GroupCollection Groups { get; private set; }
        public ItemCollection Items { get; private set; }
        public object LargeImages { get; set; }
        public ImageList SmallImages { get; set; }
        public NavPaneOptions OptionsNavPane { get; private set; }
        public NavBarViewKind PaintStyleKind { get; set; }
        /// <summary>
        /// This is ignored in this stub, which lays out and draws by PaintStyleKind alone. In
        /// DevExpress the registrator assigned here chooses the paint style.
        /// </summary>
        public BaseViewInfoRegistrator View { get; set; }
        public ToolTipController ToolTipController { get; set; }

        public event NavBarLinkEventHandler LinkClicked;
        public event NavBarGroupEventHandler ActiveGroupChanged;

        /// <summary>ActiveGroupChanged is raised only when the active group really changes.</summary>
        public NavBarGroup ActiveGroup
        {
            get { return activeGroup; }
            set
            {
                if (activeGroup == value) return;
                activeGroup = value;
                Changed();
                if (ActiveGroupChanged != null) ActiveGroupChanged(this, new NavBarGroupEventArgs(value));
            }
        }

        public void BeginUpdate()
        {
            updating++;
        }

        public void EndUpdate()
        {
            if (--updating <= 0)
            {
                updating = 0;
                Changed();
            }
        }

        public NavBarHitInfo CalcHitInfo(Point point)
        {
            var hit = new NavBarHitInfo();
            var area = areas.FirstOrDefault(a => a.Item1.Contains(point));
            if (area != null)
            {
                hit.Group = area.Item2;
                hit.Link = area.Item3;
                hit.InGroupCaption = area.Item3 == null;
            }
            return hit;
        }

        internal void RaiseLinkClicked(NavBarItemLink link)
        {
            if (LinkClicked != null) LinkClicked(this, new NavBarLinkEventArgs(link));
        }

        internal void Changed()
        {
            if (updating > 0) return;
            Arrange();
            Invalidate();
        }

        bool ShowsBody(NavBarGroup group)
        {
            return PaintStyleKind == NavBarViewKind.NavigationPane ? group == activeGroup : group.Expanded;
        }

        Image LinkImage(NavBarGroup group, NavBarItemLink link)
        {
            return link.Item.SmallImage ?? (group.GroupStyle == NavBarGroupStyle.LargeIconsList
                ? ImageCollection.At(LargeImages, link.Item.LargeImageIndex) : null);
        }

        /// <summary>Lays out captions, links and containers top to bottom, scrolled by the scroll bar.</summary>
        void Arrange()
        {
            if (arranging) return;
            arranging = true;
            for (int pass = 0; pass < 3 && !ArrangeOnce(); pass++) { }
            arranging = false;
        }

        bool ArrangeOnce()
        {
            areas.Clear();
            int width = ClientSize.Width - (scrollBar.Visible ? scrollBar.Width : 0);
            int offset = scrollBar.Value, y = -offset;
            foreach (var group in Groups)
            {
                areas.Add(Tuple.Create(new Rectangle(0, y, width, CaptionHeight), group, (NavBarItemLink)null));
                y += CaptionHeight;
                bool shown = ShowsBody(group);
                if (group.GroupStyle == NavBarGroupStyle.ControlContainer && group.ControlContainer != null)
                {
                    int height = Math.Max(80, ClientSize.Height - Groups.Count * CaptionHeight);
                    group.ControlContainer.Visible = shown;
                    if (shown) group.ControlContainer.Bounds = new Rectangle(0, y, width, height);
                    y += shown ? height : 0;
                    continue;
                }
                if (!shown) continue;
                foreach (var link in group.ItemLinks)
                {
                    var image = LinkImage(group, link);
                    int height = Math.Max(22, image != null ? Math.Min(image.Height, 36) + 4 : 0);
                    areas.Add(Tuple.Create(new Rectangle(0, y, width, height), group, link));
                    y += height;
                }
            }
            int content = y + offset;
            bool scroll = content > ClientSize.Height && ClientSize.Height > 0;
            if (scroll != scrollBar.Visible)
            {
                scrollBar.Visible = scroll;
                scrollBar.Value = 0;
                return false;
            }
            scrollBar.LargeChange = Math.Max(1, ClientSize.Height);
            scrollBar.SmallChange = CaptionHeight;
            scrollBar.Maximum = Math.Max(0, content - 1);
            return scrollBar.Value == offset;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Changed();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            g.Clear(SystemColors.Window);
            foreach (var area in areas)
            {
                var r = area.Item1;
                var group = area.Item2;
                var link = area.Item3;
                if (link == null)
                {
                    g.FillRectangle(SystemBrushes.Control, r);
                    g.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                    var icon = ImageCollection.At(SmallImages, group.SmallImageIndex);
                    int x = 4;
                    if (icon != null)
                    {
                        g.DrawImage(icon, new Rectangle(x, r.Y + (r.Height - 16) / 2, 16, 16));
                        x += 20;
                    }
                    var font = Appearance.NavigationPaneHeader.Font ?? (captionFont = captionFont ?? new Font(Font, FontStyle.Bold));
                    TextRenderer.DrawText(g, group.Caption, font, new Rectangle(x, r.Y, r.Width - x, r.Height), SystemColors.ControlText,
                        TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                    continue;
                }
                bool selected = group.SelectedLink == link;
                if (selected) g.FillRectangle(SystemBrushes.Highlight, r);
                var image = LinkImage(group, link);
                int textX = 6;
                if (image != null)
                {
                    int size = Math.Min(image.Height, 36);
                    g.DrawImage(image, new Rectangle(6, r.Y + (r.Height - size) / 2, size, size));
                    textX += size + 4;
                }
                var color = !link.Item.Enabled ? SystemColors.GrayText : selected ? SystemColors.HighlightText : SystemColors.ControlText;
                TextRenderer.DrawText(g, link.Caption, Font, new Rectangle(textX, r.Y, r.Width - textX, r.Height), color,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }

        /// <summary>MouseClick is raised first, so its handler still sees the group that was active before.</summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button != MouseButtons.Left) return;
            var hit = CalcHitInfo(e.Location);
            if (hit.InGroupCaption)
            {
                if (PaintStyleKind == NavBarViewKind.NavigationPane) ActiveGroup = hit.Group;
                else
                {
                    hit.Group.Expanded = !hit.Group.Expanded;
                    ActiveGroup = hit.Group;
                }
            }
            else if (hit.InLink && hit.Link.Item.Enabled)
            {
                if (AllowSelectedLink)
                {
                    foreach (var group in Groups) group.SelectedLink = null;
                    hit.Group.SelectedLink = hit.Link;
                }
                RaiseLinkClicked(hit.Link);
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (scrollBar.Visible)
                scrollBar.Value = Math.Max(0, Math.Min(scrollBar.Value - e.Delta / 4, scrollBar.Maximum - scrollBar.LargeChange + 1));
        }

        void ISupportInitialize.BeginInit()
        {
            updating++;
        }

        void ISupportInitialize.EndInit()
        {
            EndUpdate();
        }

        public class NavBarAppearances
        {
            public AppearanceObject NavigationPaneHeader { get; } = new AppearanceObject();
        }

        /// <summary>Collapsed narrows an expanded navigation pane to a strip; Expanded gives it back its width.</summary>
        public class NavPaneOptions
        {
            readonly NavBarControl navBar;
            NavPaneState state;

            internal NavPaneOptions(NavBarControl navBar)
            {
                this.navBar = navBar;
            }

            public int ExpandedWidth { get; set; }

            public NavPaneState NavPaneState
            {
                get { return state; }
                set
                {
                    if (state == NavPaneState.Expanded && value == NavPaneState.Collapsed && ExpandedWidth == 0) ExpandedWidth = navBar.Width;
                    state = value;
                    navBar.Width = value == NavPaneState.Collapsed ? 32 : ExpandedWidth > 0 ? ExpandedWidth : navBar.Width;
                }
            }

            public NavPaneState ActualNavPaneState
            {
                // This always equals NavPaneState in this stub. In DevExpress the state actually
                // shown can differ from the one asked for.
                get { return state; }
            }
        }

        /// <summary>
        /// Only insertion is overridden, so removing a group here leaves its NavBar set and neither
        /// lays out nor redraws the bar. DevExpress updates the bar when a group is removed.
        /// </summary>
        public class GroupCollection : Collection<NavBarGroup>
        {
            readonly NavBarControl navBar;

            internal GroupCollection(NavBarControl navBar)
            {
                this.navBar = navBar;
            }

            public void AddRange(NavBarGroup[] groups)
            {
                foreach (var group in groups) Add(group);
            }

            protected override void InsertItem(int index, NavBarGroup group)
            {
                group.NavBar = navBar;
                base.InsertItem(index, group);
                navBar.Changed();
            }
        }

        public class ItemCollection : Collection<NavBarItem>
        {
            readonly NavBarControl navBar;

            internal ItemCollection(NavBarControl navBar)
            {
                this.navBar = navBar;
            }

            public NavBarItem Add()
            {
                var item = new NavBarItem();
                Add(item);
                return item;
            }

            public void AddRange(NavBarItem[] items)
            {
                foreach (var item in items) Add(item);
            }

            protected override void InsertItem(int index, NavBarItem item)
            {
                item.NavBar = navBar;
                base.InsertItem(index, item);
            }

            /// <summary>Removing an item removes its links from every group.</summary>
            protected override void RemoveItem(int index)
            {
                var item = this[index];
                foreach (var link in item.LinkList.ToArray()) link.Group.ItemLinks.Remove(link);
                item.NavBar = null;
                base.RemoveItem(index);
            }
        }
    }
}
