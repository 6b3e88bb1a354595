using TalveTor.Fts.Common.Helpers;

namespace TalveTor.ViaView.Models
{
    /// <summary>
    /// One row of the Product table: an FTSC product code entry with its database key. The
    /// table's ProductName column is the entry's Name.
    /// </summary>
    public class ProductItem : FtsProdItem
    {
        public int ProductID { get; set; }

        public string ProductName
        {
            get { return Name; }
            set { Name = value; }
        }
    }
}
