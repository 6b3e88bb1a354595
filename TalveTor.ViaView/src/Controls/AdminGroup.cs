using System;
using TalveTor.ViaView.Models;
using DevExpress.XtraNavBar;

namespace TalveTor.ViaView.Controls
{
    /// <summary>
    /// The navigation group of the administrative entries; each link keeps its AdminFileItem as
    /// Tag, which tells the main form the pane to open.
    /// </summary>
    public class AdminGroup : CustomNavBarGroup
    {
        #region Constructor

        public AdminGroup(string caption, int smallImageIndex, Type paneType) : base(caption, smallImageIndex, paneType)
        {
        }
        #endregion

        #region Methods

        /// <summary>
        /// data is cast with "as" and used without a null check, so it must be an AdminFileItem.
        /// </summary>
        protected override void UpdateItem(NavBarItem item, System.Object data)
        {
            AdminFileItem afi = data as AdminFileItem;

            item.Caption = afi.Caption;
            // The index points into the navigation bar's large images (view, flags).
            item.LargeImageIndex = afi.ImageIndex;
        }
        #endregion
    }
}
