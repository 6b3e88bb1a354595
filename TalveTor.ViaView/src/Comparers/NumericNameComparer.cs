using System.IO;
using TalveTor.ViaView.Models;

namespace TalveTor.ViaView.Comparers
{
    /// <summary>
    /// Orders stored messages by the number in their name, so 2.$MO comes before 10.$MO. Names
    /// that are not numbers follow the numbered ones, ordered by name.
    /// </summary>
    public class NumericNameComparer : FileDetailItemComparer
    {
        public override int Compare(FileDetailItem x, FileDetailItem y)
        {
            long? nx = Number(x), ny = Number(y);
            if (nx.HasValue && ny.HasValue && nx.Value != ny.Value)
                return nx.Value.CompareTo(ny.Value);
            if (nx.HasValue != ny.HasValue)
                return nx.HasValue ? -1 : 1;
            return base.Compare(x, y);
        }

        static long? Number(FileDetailItem item)
        {
            long number;
            return item != null && long.TryParse(Path.GetFileNameWithoutExtension(item.FileName), out number) ? number : (long?)null;
        }
    }
}
