using System.Collections;
using TalveTor.Fts.Common.Messages;

namespace TalveTor.ViaView.Panes
{
    /// <summary>
    /// Shows the text of the packed message current in PackedMsgForm in its character set,
    /// without the AREA line and the control lines.
    /// </summary>
    public class PackedMsgBodyPane : BaseMsgPane
    {
        public PackedMsgBodyPane()
            : base("Message Contents")
        {
            Name = "PackedMsgBodyPane";
        }

        protected override IEnumerable ReadItems(object current)
        {
            var message = (PackedMessage)current;
            return message.ApplyCharSet(message.LinesLessCtlA);
        }
    }
}
