/*
 * Pairs a pane type with a network item; both are set once by the constructor and are read-only
 * afterwards.
 */
using System;
using TalveTor.ViaView.Panes;

namespace TalveTor.ViaView.Models
{
    public class LinkDataItem
    {
        public Type PaneType { get; private set; }

        public NetworkItem NetworkItem { get; private set; }
        
        public LinkDataItem(Type paneType, NetworkItem networkItem)
        {
            PaneType = paneType;
            NetworkItem = networkItem;
        }
    }
}
