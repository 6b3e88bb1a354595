using System.Drawing;
using System.IO;
using DevExpress.Utils;
using TalveTor.ViaView.Models;

namespace TalveTor.ViaView.Helpers
{
    /// <summary>
    /// Builds the tooltips of the panes and the navigation bar: a title line over a text, with
    /// the information image of the given collection beside the text when it has one.
    /// </summary>
    public static class ToolTipHelper
    {
        // The position of Info_16x16 in the main ribbon's small images (ResourceHelper.LoadMainRibbon16).
        private const int InfoImageIndex = 5;

        public static SuperToolTip CreateSuperToolTip(string title, string text)
        {
            return CreateSuperToolTip(title, text, null);
        }

        public static SuperToolTip CreateSuperToolTip(string title, string text, ImageCollection images)
        {
            var tip = new SuperToolTip();
            tip.Items.AddTitle(title);
            ToolTipItem item = tip.Items.Add(text);
            if (images != null && images.Images.Count > InfoImageIndex)
                item.Image = images.Images[InfoImageIndex];
            return tip;
        }

        /// <summary>
        /// The file's name over its folder, size and last write time; null (no tooltip) for no file.
        /// </summary>
        public static SuperToolTip CreateSuperToolTip(FileDetailItem item, ImageCollection images)
        {
            if (item == null)
                return null;
            string text = string.Format("Folder: {0}\r\nSize: {1:n0} bytes\r\nModified: {2}",
                Path.GetDirectoryName(item.FileName), item.FileSize, item.DateTime);
            return CreateSuperToolTip(item.JustFileName, text, images);
        }
    }
}
