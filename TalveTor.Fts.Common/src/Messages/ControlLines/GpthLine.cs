namespace TalveTor.Fts.Common.Messages.ControlLines
{
    public partial class GpthLine : ControlLine
    {
        /// <summary>
        /// Parsing is handled by the ControlLine base.
        /// </summary>
        public GpthLine(string value)
            : this()
        {
            Parse(value);
        }
    }
}
