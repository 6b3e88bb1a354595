/*
 * Size keyword line whose text is a decimal integer kept in Value; ParseText and ComposeText
 * convert between the text and the number.
 */
using System;

namespace TalveTor.Fts.Common.Tics.ControlLines
{
    public partial class SizeLine : KeywordLine
    {
        public SizeLine(string value)
            : this()
        {
            Parse(value);
        }
        public override void Reset()
        {
            base.Reset();
            Value = 0;
        }

        protected override bool ParseText()
        {
            Value = 0;
            int result = 0;
            // For example, "12345" gives 12345 and returns true, while non-numeric or out-of-range
            // text such as "12 KB" leaves Value at 0 and returns false.
            if (Int32.TryParse(Text, out result))
            {
                Value = result;
                return true;
            }
            return false;
        }

        protected override void ComposeText()
        {
            Text = System.Convert.ToString(Value);
        }

        private int size;
        public int Value
        {
            get { return size; }
            set { size = value; }
        }
    }
}
