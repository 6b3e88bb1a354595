using System;
using System.Collections.Generic;
using TalveTor.ViaView.Models;

namespace TalveTor.ViaView.Comparers
{
    /// <summary>
    /// Orders file items by their file name, ignoring case; a null item sorts first.
    /// </summary>
    public class FileDetailItemComparer : IComparer<FileDetailItem>
    {
        public virtual int Compare(FileDetailItem x, FileDetailItem y)
        {
            if (x == null || y == null)
                return x == null ? (y == null ? 0 : -1) : 1;
            return string.Compare(x.JustFileName, y.JustFileName, StringComparison.OrdinalIgnoreCase);
        }
    }
}
