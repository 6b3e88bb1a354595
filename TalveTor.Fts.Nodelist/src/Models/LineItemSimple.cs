/*
 * Carries the fields of one entry as plain settable properties: three integer ids, an address both
 * as text and as zone, net, node and point numbers, several text columns, and the flags as one
 * unsplit string. Nothing here keeps the text address, its sortable form and the numeric parts in
 * step; callers set each one.
 */
namespace TalveTor.Fts.Nodelist.Models
{
    public class LineItemSimple
    {
        public LineItemSimple()
            : base()
        {
            Reset();
        }

        /// <summary>
        /// Sets every number to 0 and every string to empty, so no string property is null after
        /// construction; calling it later clears all values for reuse.
        /// </summary>
        public void Reset()
        {
            ReferenceID = 0;
            NetworkID = 0;
            ParentID = 0;
            SortableAddress = string.Empty;
            Address = string.Empty;
            AddressZone = 0;
            AddressNet = 0;
            AddressNode = 0;
            AddressPoint = 0;
            Keyword = string.Empty;
            NodeName = string.Empty;
            Location = string.Empty;
            SysOpName = string.Empty;
            PhoneNumber = string.Empty;
            BaudRate = string.Empty;
            this.Flags = string.Empty;
        }

        public int ReferenceID
        {
            get;
            set;
        }
        public int NetworkID
        {
            get;
            set;
        }
        public int ParentID
        {
            get;
            set;
        }
        public string SortableAddress
        {
            get;
            set;
        }
        public string Address
        {
            get;
            set;
        }
        /// <summary>
        /// The address parts are ushort, so each holds 0 to 65535.
        /// </summary>
        public ushort AddressZone
        {
            get;
            set;
        }
        public ushort AddressNet
        {
            get;
            set;
        }
        public ushort AddressNode
        {
            get;
            set;
        }
        public ushort AddressPoint
        {
            get;
            set;
        }
        public string Keyword
        {
            get;
            set;
        }
        public string NodeName
        {
            get;
            set;
        }
        public string Location
        {
            get;
            set;
        }
        public string SysOpName
        {
            get;
            set;
        }
        public string PhoneNumber
        {
            get;
            set;
        }
        public string BaudRate
        {
            get;
            set;
        }
        public string Flags
        {
            get; set;
        }
    }
}
