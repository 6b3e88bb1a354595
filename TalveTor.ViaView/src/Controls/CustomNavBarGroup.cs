/*
 * Mirrors the entries of a bound list as items in a DevExpress navigation bar group. A
 * BindingSource holds the data, and its ListChanged event drives every item creation, update and
 * removal. Each item keeps its data object in Tag, and that is how items are matched back to list
 * entries. The UpdateItem hook lets subclasses fill in an item from its data. The group also
 * stores a pane type and a bar link, which nothing here reads.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraNavBar;
using TalveTor.ViaView.Helpers;
using TalveTor.ViaView.Models;
using DevExpress.XtraBars;
using System.Collections.Generic;

namespace TalveTor.ViaView.Controls
{
    public class CustomNavBarGroup : NavBarGroup
    {
        /// <summary>
        /// Wraps DataSource; its ListChanged handler is the only place items are added or removed.
        /// </summary>
        private BindingSource bindingSource;

        public CustomNavBarGroup()
        {
            bindingSource = new BindingSource();
            this.OriginalSelectedLink = null;
            bindingSource.ListChanged += new ListChangedEventHandler(bindingSource_ListChanged);
        }

        public CustomNavBarGroup(string caption
            , int smallImageIndex
            , Type paneType)
            : base(caption)
        {
            bindingSource = new BindingSource();
            this.OriginalSelectedLink = null;
            SmallImageIndex = smallImageIndex;
            PaneType = paneType;

            // Subscribing to ListChanged lets the group fill its entries from the data source.
            bindingSource.ListChanged += new ListChangedEventHandler(bindingSource_ListChanged);
        }

        /// <summary>
        /// Runs after an item is created or its data changes; the base does nothing, so subclasses
        /// fill the item from the data here.
        /// </summary>
        protected virtual void UpdateItem(NavBarItem item, object data)
        {
        }

        /// <summary>
        /// Tags are compared by reference, so an equal but distinct object does not match. The
        /// search covers every item in the NavBar, not just this group, and returns null if none
        /// matches.
        /// </summary>
        protected virtual NavBarItem FindBarItem(object data)
        {
            foreach (NavBarItem item in NavBar.Items)
            {
                if (item.Tag == data)
                {
                    return item;
                }
            }

            return null;
        }

        void bindingSource_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Changes that arrive before the group is attached to a NavBar are dropped, and they
            // only appear after a later Reset.
            if (NavBar == null)
                return;

            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                    {
                        NavBarItem item = NavBar.Items.Add();
                        item.Tag = bindingSource.List[e.NewIndex];
                        ItemLinks.Add(item);

                        UpdateItem(item, item.Tag);

                        break;
                    }
                case ListChangedType.ItemChanged:
                    {
                        NavBarItem item = this.FindBarItem(bindingSource.List[e.NewIndex]);

                        if (item != null)
                        {
                            UpdateItem(item, bindingSource.List[e.NewIndex]);
                        }

                        break;
                    }
                case ListChangedType.ItemDeleted:
                    {
                        // The deleted entry is already gone from the list, so the first link whose
                        // Tag is missing from the list is taken as the removed one. At most one
                        // item is removed per event.
                        NavBarItem removed = null;

                        foreach (NavBarItemLink link in ItemLinks)
                        {
                            if (!bindingSource.List.Contains(link.Item.Tag))
                            {
                                removed = link.Item;
                                break;
                            }
                        }

                        if (removed != null)
                        {
                            NavBar.Items.Remove(removed);
                        }

                        break;
                    }
                case ListChangedType.ItemMoved:
                    // Moves are ignored, so the shown order can drift from the list order until
                    // the next Reset.
                    break;
                case ListChangedType.Reset:
                    {
                        // Items are copied out first, so removal never happens while ItemLinks is
                        // being enumerated.
                        List<NavBarItem> itemsToRemove = new List<NavBarItem>();

                        foreach (NavBarItemLink link in ItemLinks)
                        {
                            itemsToRemove.Add(link.Item);
                        }

                        foreach (NavBarItem item in itemsToRemove)
                        {
                            NavBar.Items.Remove(item);
                        }

                        // Rebuilds in list order; for example, a list of three objects yields
                        // three new tagged items, each passed to UpdateItem.
                        foreach (object o in bindingSource.List)
                        {
                            NavBarItem item = NavBar.Items.Add();
                            item.Tag = o;
                            ItemLinks.Add(item);

                            UpdateItem(item, item.Tag);
                        }

                        break;
                    }
            }
        }

        protected ConfigManager Configuration
        {
            get { return Singleton<ConfigManager>.Instance; }
        }

        public virtual object DataSource
        {
            get { return bindingSource.DataSource; }
            // BindingSource raises a Reset when its DataSource changes, so assigning here rebuilds
            // all entries.
            set { bindingSource.DataSource = value; }
        }

        public Type PaneType
        {
            get;
            set;
        }

        public BarItemLink OriginalSelectedLink
        {
            get;
            set;
        }
    }
}
