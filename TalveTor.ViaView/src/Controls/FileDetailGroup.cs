/*
 * A nav bar group that fills each item from a FileDetailItem. The item's caption becomes the file
 * name without its folder, and its small image becomes the shell icon for that file, scaled down
 * to 24 by 24 pixels.
 */
using System;
using System.IO;
using System.Drawing;
using TalveTor.Shared.Helpers;
using TalveTor.ViaView.Models;
using DevExpress.XtraNavBar;

namespace TalveTor.ViaView.Controls
{
    public class FileDetailGroup : CustomNavBarGroup
    {
        #region Constructor

        public FileDetailGroup() : base()
        {
        }
        public FileDetailGroup(string caption, int smallImageIndex, Type paneType) : base(caption, smallImageIndex, paneType)
        {
        }
        #endregion

        #region Methods 

        /// <summary>
        /// The data must be a FileDetailItem, because the "as" cast yields null for any other type.
        /// Example: a FileName of C:\in\a.pkt gives the caption a.pkt.
        /// </summary>
        protected override void UpdateItem(NavBarItem item, System.Object data)
        {
            FileDetailItem fdi = data as FileDetailItem;

            item.Caption = Path.GetFileName(fdi.FileName);

            // The 256x256 icon is fetched and then shrunk to 24x24. If GetIcon returns null, the
            // item keeps whatever SmallImage it already had.
            Icon i = Configuration.CachedIcons.GetIcon(fdi.FileName, ShellIconSize.Shell256x256);
            if (i != null)
            {
                item.SmallImage = new Bitmap(i.ToBitmap(), new Size(24, 24));
            }
        }
        #endregion
    }
}
