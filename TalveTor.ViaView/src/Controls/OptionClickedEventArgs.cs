/*
 * Event data that pairs the clicked NetworkOption with the NetworkItem it applies to. Option is
 * fixed at construction, while NetworkItem can be reassigned.
 */
using System;
using TalveTor.ViaView.Models;

namespace TalveTor.ViaView.Controls
{
    public class OptionClickedEventArgs : EventArgs
    {
        public OptionClickedEventArgs(NetworkOption option, NetworkItem networkItem)
        {
            Option = option;
            NetworkItem = networkItem;
        }

        public NetworkOption Option { get; private set; }
        public NetworkItem NetworkItem { get; set; }
    }
}
