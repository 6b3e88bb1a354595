namespace TalveTor.ViaView.Panes
{
    /// <summary>
    /// Base of the panes that TicDataForm shows for the TIC file current in its binding; the
    /// contract and the memo or grid are those of BaseMsgPane.
    /// </summary>
    public class BaseTicPane : BaseMsgPane
    {
        public BaseTicPane()
        {
        }

        protected BaseTicPane(string caption, params string[] columns)
            : base(caption, columns)
        {
        }
    }
}
