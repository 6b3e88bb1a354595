using System.Collections.Generic;
using TalveTor.Fts.Common.Types;

namespace TalveTor.Fts.Nodelist.Models
{
    /// <summary>
    /// Represents a Boss node, which is a range of addresses in a nodelist.
    /// </summary>
    public class BossNode
    {        
        /// <summary>
        /// Boss node address.
        /// </summary>
        public FtsAddress Address { get; set; }
        /// <summary>
        /// List of LineItem objects of this Boss node.
        /// </summary>
        public List<LineItem> Items { get; private set; }

        /// <summary>
        /// Initializes a new instance of the BossNode class.
        /// </summary>
        public BossNode()
        {
            // Starts with no address so a new Boss node covers nothing until one is assigned.
            Address = FtsAddress.Empty;
            // The list is created here and never replaced, so callers can add items straight away.
            Items = new List<LineItem>();
        }
    }
}
