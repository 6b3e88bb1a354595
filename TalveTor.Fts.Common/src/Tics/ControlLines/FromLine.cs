/*
 * Reads and writes a control line that carries one address. Reset clears Address to an empty
 * value. ParseText takes the first SplitText token and ignores any others. ComposeText writes
 * Address back in its default text form.
 */
using TalveTor.Fts.Common.Types;

namespace TalveTor.Fts.Common.Tics.ControlLines
{
    public partial class FromLine : KeywordLine
    {
        public FromLine(string value)
            : this()
        {
            Parse(value);
        }

        public override void Reset()
        {
            base.Reset();
            Address = FtsAddress.Empty;
        }

        protected override bool ParseText()
        {
            var list = SplitText;
            if (list.Count > 0)
            {
                Address = new FtsAddress(list[0]);
            }
            return true;
        }

        protected override void ComposeText()
        {
            Text = string.Format("{0}", Address);
        }

        public FtsAddress Address { get; set; }
    }
}
