using System.Collections;
using TalveTor.Fts.Common.Messages;

namespace TalveTor.ViaView.Panes
{
    /// <summary>
    /// Shows the control (^A kludge) lines of the packed message current in PackedMsgForm.
    /// </summary>
    public class PackedMsgCtrlAPane : BaseMsgPane
    {
        public PackedMsgCtrlAPane()
            : base("Control A Lines")
        {
            Name = "PackedMsgCtrlAPane";
        }

        protected override IEnumerable ReadItems(object current)
        {
            return ControlLines((PackedMessage)current);
        }
    }
}
