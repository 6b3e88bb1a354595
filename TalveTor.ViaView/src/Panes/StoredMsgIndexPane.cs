using System.Collections;
using TalveTor.Fts.Common.Messages;

namespace TalveTor.ViaView.Panes
{
    /// <summary>
    /// Lists the fields of the stored message current in StoredMsgForm as name and value pairs:
    /// header, control-line facts, reply links and its file.
    /// </summary>
    public class StoredMsgIndexPane : BaseMsgPane
    {
        public StoredMsgIndexPane()
            : base("Index Information", "Name|Name|150", "Value|Value|600")
        {
            Name = "StoredMsgIndexPane";
        }

        protected override IEnumerable ReadItems(object current)
        {
            var message = (StoredMessage)current;
            return Describe(message,
                            Detail("File", message.FileName),
                            Detail("File size", message.ReadDetails.Size),
                            Detail("Times read", message.TimesRead),
                            Detail("Reply to", message.ReplyTo),
                            Detail("Next reply", message.NextReply),
                            Detail("Status", message.ReadDetails.IsCorrupt ? message.ReadDetails.StatusMessage : "OK"));
        }
    }
}
