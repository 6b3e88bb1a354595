using System.Collections;
using TalveTor.Fts.Common.Messages;

namespace TalveTor.ViaView.Panes
{
    /// <summary>
    /// Shows the control (^A kludge) lines of the stored message current in StoredMsgForm.
    /// </summary>
    public class StoredMsgCtrlAPane : BaseMsgPane
    {
        public StoredMsgCtrlAPane()
            : base("Control A Lines")
        {
            Name = "StoredMsgCtrlAPane";
        }

        protected override IEnumerable ReadItems(object current)
        {
            return ControlLines((StoredMessage)current);
        }
    }
}
