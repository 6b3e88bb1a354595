/*
 * Sorts stored messages by the integer value of their file name without extension, so "12" comes
 * before "100". Convert.ToInt32 throws FormatException on a non-numeric name.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace TalveTor.Fts.Common.Messages
{
    public class StoredMessageComparer : IComparer<StoredMessage>
    {
        public int Compare(StoredMessage x, StoredMessage y)
        {
            return Convert.ToInt32(Path.GetFileNameWithoutExtension(x.FileName)) - Convert.ToInt32(Path.GetFileNameWithoutExtension(y.FileName));
        }
    }
}
