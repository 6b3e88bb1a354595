/*
 * Supplies two fixed strings, a key and a product identifier, as static read-only properties.
 */
using System.Windows.Forms;
using TalveTor.Fts.Common.Types;

namespace TalveTor.ViaView.Helpers
{
    public class MetaDataHelper
    {
        #region Public Static

        /// <summary>
        /// Every read returns the same constant; nothing here derives or changes it.
        /// </summary>
        public static string PrivateKey
        {
            get { return "0E1LB3K9EDP5RRJYLUIO6HZ5U6B61MJV"; }
        }

        public static string ProductID
        {
            get { return "CD-VVVV-000"; }
        }

        #endregion
    }
}
