using System.Collections;
using System.Linq;
using TalveTor.Fts.Common.Messages;
using TalveTor.Fts.Common.Types;
using TalveTor.Fts.Nodelist.Models;
using TalveTor.ViaView.Helpers;

namespace TalveTor.ViaView.Panes
{
    /// <summary>
    /// Lists the systems in the PATH lines of the packed message current in PackedMsgForm, in the
    /// order the message passed them, with their nodelist entries; double-click opens a node.
    /// </summary>
    public class PackedMsgPathPane : BaseMsgPane
    {
        public PackedMsgPathPane()
            : base("Path", "Address|Address|100", "NodeName|Name|210", "Location|Location|185", "SysOpName|SysOp|145", "PhoneNumber|Phone|150", "Keyword|Status|60")
        {
            Name = "PackedMsgPathPane";
        }

        protected override IEnumerable ReadItems(object current)
        {
            var message = (PackedMessage)current;
            // PATH entries carry net and node only; like SEEN-BY they take the zone of the
            // packet's origin and point 0.
            var zone = message.Parent.Header.OrigAddress.Zone;
            var addresses = message.ControlLineProcessor.PathAddresses.Addresses
                                   .Select(a => new FtsAddress(zone, a.Net, a.Node, 0, string.Empty)).ToList();
            var nodes = new OleDbHelper(Configuration.Logger).FindNodes(addresses);
            // Systems missing from the nodelist get a row that holds only the address.
            return addresses.Select(a => nodes.Find(n => n.AddressZone == a.Zone && n.AddressNet == a.Net && n.AddressNode == a.Node)
                                         ?? new LineItemSimple { Address = a.ToString() }).ToList();
        }
    }
}
