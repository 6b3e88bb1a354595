/*
 * Keeps path addresses in arrival order. Sorting is off, so membership is checked by a linear scan
 * with CompareTo instead of binary search, and lines are rendered as PathLine.
 */
using System;
using TalveTor.Fts.Common.Types;
using TalveTor.Fts.Common.Messages.ControlLines;

namespace TalveTor.Fts.Common.Messages
{
    public class PathAddresses : ControlLineAddress
    {
        public PathAddresses()
        {
            // Runs after the base constructor has turned sorting on.
            this.AutoSort = false;
        }

        protected override ControlLine CreateControlLine()
        {
            return new PathLine();
        }

        public override bool ContainsAddress(FtsAddress address)
        {
            foreach (FtsAddress addressEntry in Addresses)
            {
                if (addressEntry.CompareTo(address) == 0)
                {
                    return true;
                }
            }

            return false;
        }

        public void AddAddress(PathLine controlLine)
        {
            AddAddressInternal(controlLine);
        }
    }
}
