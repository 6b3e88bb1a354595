/*
 * A DevExpress bar button item that also carries a ConvertToFormat value. Both constructors only
 * pass their arguments on to BarButtonItem.
 */
using System.Windows.Forms;
using TalveTor.ViaView.Enums;
using DevExpress.XtraBars;

namespace TalveTor.ViaView.Controls
{
    public class BarButtonItemEx : BarButtonItem
    {
        #region Constructor

        public BarButtonItemEx(BarManager manager, string caption)
            : base(manager, caption)
        {
        }
        public BarButtonItemEx(BarManager manager, string caption, int imageIndex)
            : base(manager, caption, imageIndex)
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Neither constructor sets this, so it holds the enum's default value until it is
        /// assigned.
        /// </summary>
        public ConvertToFormat ConvertFormat { get; set; }

        #endregion
    }
}
