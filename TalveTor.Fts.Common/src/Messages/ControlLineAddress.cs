/*
 * Keeps a list of network addresses and converts between it and control lines. Addresses come in
 * one at a time or from a parsed line through a helper. While AutoSort is on, the list is
 * re-sorted on each add and before output. Output packs the addresses into as many lines as
 * needed, each within the text width of a line made by the subclass's CreateControlLine, and
 * writes the net only where it changes.
 */
using System;
using TalveTor.Fts.Common.Messages.ControlLines;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TalveTor.Fts.Common.Types;


namespace TalveTor.Fts.Common.Messages
{
    public abstract class ControlLineAddress
    {
        public ControlLineAddress()
        {
            Addresses = new List<FtsAddress>();
            // On by default; a subclass constructor runs afterwards and may switch it off.
            this.AutoSort = true;
        }

        protected abstract ControlLine CreateControlLine();

        public void Clear()
        {
            this.Addresses.Clear();
        }

        public void Assign(ControlLineAddress source)
        {
            // Replaces the contents in place, keeping source order without re-sorting.
            this.Addresses.Clear();

            foreach(FtsAddress address in source.Addresses)
            {
                this.Addresses.Add(address);
            }
        }

        protected void AddAddressInternal(ControlLine controlLine)
        {
            Helpers.FtsAddressHelper.ParseAddresses(controlLine.Text, FtsAddress.Empty, this.Addresses, AutoSort);
        }

       
        public void AddAddress(FtsAddress address)
        {
            Addresses.Add(address);

            // Keeps the list ordered, which the binary search in ContainsAddress relies on.
            if(AutoSort)
            {
                Addresses.Sort();
            }
        }

        public void RemoveAddress(FtsAddress address)
        {
            Addresses.Remove(address);
        }

        public virtual bool ContainsAddress(FtsAddress address)
        {
            // Binary search gives a reliable answer only on a sorted list, so subclasses that keep
            // the list unsorted override this.
            return (Addresses.BinarySearch(address) > -1);
        }

        protected string[] GetControlLineText()
        {
            List<ControlLine> lines = new List<ControlLine>();

            StringBuilder sb = new StringBuilder();
            // A spare line is built only to read its width: MaxLength minus the tag segment and
            // the terminator.
            int maxLength = CreateControlLine().MaxTextLength;

            ushort currentNet = 0;

            string nextAddress = string.Empty;

            if(AutoSort)
            {
                this.Addresses.Sort();
            }

            foreach(FtsAddress address in Addresses)
            {
                // The net is written at a line start or on a net change, otherwise just the node:
                // net 5020 nodes 100 and 200, then net 5030 node 1, gives the full form, a bare
                // 200, then the full form again.
                if(sb.Length == 0 || currentNet != address.Net)
                {
                    nextAddress = FtsAddress.NetNodeString(address.Net, address.Node);
                }
                else
                {
                    nextAddress = Convert.ToString(address.Node);
                }

                currentNet = address.Net;

                // The extra one reserves room for the separating space.
                if(sb.Length + nextAddress.Length + 1 <= maxLength)
                {
                    if(sb.Length > 0)
                    {
                        sb.Append(" ");
                    }

                    sb.Append(nextAddress);
                }
                else
                {
                    ControlLine controlLine = CreateControlLine();
                    controlLine.Text = sb.ToString();
                    lines.Add(controlLine);
                    sb.Length = 0;
                    // A fresh line starts again with the full net and node form.
                    nextAddress = FtsAddress.NetNodeString(address.Net, address.Node);
                    sb.Append(nextAddress);
                }
            }

            // Flushes the final partial line; an empty list yields an empty array.
            if(sb.Length > 0)
            {
                ControlLine controlLine = CreateControlLine();
                controlLine.Text = sb.ToString();
                lines.Add(controlLine);
            }

            string[] returnValue = new string[lines.Count];
            int idx;
            for (idx = 0; idx < lines.Count; idx++)
            {
                // assigns the option to include the linefeed or terminator to each line
                returnValue[idx] = lines[idx].ToString(false);
            }

            return returnValue;
        }

        public List<FtsAddress> Addresses { get; private set; }

        protected bool AutoSort { get; set; }

        public string[] ControlLineText
        {
            get { return GetControlLineText(); }
        }

        public int AddressCount
        {
            get { return this.Addresses.Count; } 
        }
    }
}
