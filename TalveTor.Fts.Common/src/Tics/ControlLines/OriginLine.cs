/*
 * Holds the origin address of a line in its own Address property. It overrides the address parsing
 * it inherits, so only the first token of the text becomes the address.
 */
using System.Collections.Generic;

using TalveTor.Fts.Common.Helpers;
using TalveTor.Fts.Common.Types;

namespace TalveTor.Fts.Common.Tics.ControlLines
{
    public partial class OriginLine : AddressKeywordLine
    {
        public FtsAddress Address { get; set; }

        public OriginLine(string value) :
            this()
        {
            Parse(value);
        }


        /// <summary>
        /// base.Reset renews the inherited Value, and Address is then renewed as well.
        /// </summary>
        public override void Reset()
        {
            base.Reset();

            Address = new FtsAddress();
        }


        /// <summary>
        /// Does not call the base ParseText, so the inherited Value stays as it was after reset.
        /// The method always returns true.
        /// </summary>
        protected override bool ParseText()
        {
            List<string> lstStr = SplitText;
            if (lstStr.Count > 0)
            {
                Address = new FtsAddress(lstStr[0]);
            }

            return true;
        }

        protected override void ComposeText()
        {
            Text = string.Format($"{Address}");
        }
    }
}
