/*
 * Status record for one StoredMessage, holding a corrupt flag, a size and a status text, and
 * ToString prints one labelled line per field. IsCorrupt starts as true, and only code in this
 * assembly can change it.
 */
using System.Text;

namespace TalveTor.Fts.Common.Messages
{
    public class StoredMessageDetails
    {
        public StoredMessageDetails(StoredMessage parent)
        {
            this.Parent = parent;
            Reset();
        }

        /// <summary>
        /// Marks the message corrupt and clears the status text; Size and Parent are left
        /// unchanged.
        /// </summary>
        internal void Reset()
        {
            IsCorrupt = true;
            StatusMessage = string.Empty;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(string.Format("CORRUPT:    {0}", IsCorrupt));
            sb.AppendLine(string.Format("SIZE:       {0}", Size));
            sb.AppendLine(string.Format("STATUSMSG:  {0}", StatusMessage));
            return sb.ToString();
        }

        /// <summary>
        /// Set once by the constructor; the setter is private, so Parent cannot be reassigned
        /// afterwards.
        /// </summary>
        private StoredMessage parent;

        public StoredMessage Parent
        {
            get { return parent; }
            private set { parent = value; }
        }
        private bool isCorrupt;

        public bool IsCorrupt
        {
            get { return isCorrupt; }
            internal set { isCorrupt = value; }
        }

        private long size;

        public long Size
        {
            get { return size; }
            set { size = value; }
        }

        private string statusMessage;

        public string StatusMessage
        {
            get { return statusMessage; }
            set { statusMessage = value; }
        }
    }
}
