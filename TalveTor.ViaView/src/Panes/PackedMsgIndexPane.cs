using System.Collections;
using TalveTor.Fts.Common.Messages;

namespace TalveTor.ViaView.Panes
{
    /// <summary>
    /// Lists the fields of the packed message current in PackedMsgForm as name and value pairs:
    /// header, control-line facts and where the message lies in its packet.
    /// </summary>
    public class PackedMsgIndexPane : BaseMsgPane
    {
        public PackedMsgIndexPane()
            : base("Index Information", "Name|Name|150", "Value|Value|600")
        {
            Name = "PackedMsgIndexPane";
        }

        protected override IEnumerable ReadItems(object current)
        {
            var message = (PackedMessage)current;
            var details = message.ReadDetails;
            return Describe(message,
                            Detail("Message", message.ID),
                            Detail("Type", details.IsEchomail ? "Echomail" : "Netmail"),
                            Detail("Packet", message.Parent == null ? null : message.Parent.FileName),
                            Detail("Offset in packet", details.MarkerOffset),
                            Detail("Length in packet", details.Size),
                            Detail("Text offset", details.TextOffset),
                            Detail("Text length", details.TextLen),
                            Detail("Status", details.IsCorrupt ? details.StatusMessage : "OK"));
        }
    }
}
