/*
 * Holds the current selection, which is either a file detail item or a network with one of its
 * lists, and turns it into a file path. A detail item takes precedence over a network. For a
 * network, NetworkOption picks which of its four paths is returned.
 */
using System.IO;
using TalveTor.Shared.Helpers;
using TalveTor.ViaView.Controls;

namespace TalveTor.ViaView.Models
{
    public class SelectionParameters
    {
        #region Constructor

        /// <summary>
        /// Defaults to no selection with the nodelist option, so FileName is empty until an item is
        /// assigned.
        /// </summary>
        public SelectionParameters()
        {
            DetailItem = null;
            NetworkItem = null;
            NetworkOption = NetworkOption.NodeList;
        }

        #endregion

        #region Properties

        public FileDetailItem DetailItem { get; set; }
        public NetworkItem NetworkItem { get; set; }
        public NetworkOption NetworkOption { get; set; }

        /// <summary>
        /// Returns an empty string when nothing is selected or the option matches no case. Example:
        /// a NetworkItem with PointList gives PointListPath, but if DetailItem is also set, its
        /// FileName is returned instead.
        /// </summary>
        public string FileName
        {
            get 
            {
                if (DetailItem != null)
                {
                    return DetailItem.FileName;
                }
                else if (NetworkItem != null)
                {
                    switch (NetworkOption)
                    {
                        case NetworkOption.NodeList:
                            return NetworkItem.NodelistFileComplete;
                        case NetworkOption.PointList:
                            return NetworkItem.PointListPath;
                        case NetworkOption.EchoList:
                            return NetworkItem.EchoListPath;
                        case NetworkOption.FileList:
                            return NetworkItem.FileListPath;
                    }
                }

                return string.Empty;
            }
        }
        /// <summary>
        /// An empty FileName gives an empty name here; a null FileName would give null.
        /// </summary>
        public string JustFileName
        {
            get { return Path.GetFileName(FileName); }
        }

        #endregion
    }
}
