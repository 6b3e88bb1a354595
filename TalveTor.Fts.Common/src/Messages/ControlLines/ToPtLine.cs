/*
 * Represents a control line that carries only a destination point number. The number is checked
 * against the address point bounds whenever it is set. Text is parsed as a decimal number and
 * composed back in the same form.
 */
using System;
using TalveTor.Fts.Common.Helpers;

namespace TalveTor.Fts.Common.Messages.ControlLines
{
    public partial class ToPtLine : ControlLine
    {
        private ushort intPoint;

        /// <summary>
        /// Every assignment, including the zero that Reset stores, goes through CheckUShortValue
        /// with the AddressMinPoint and AddressMaxPoint bounds.
        /// </summary>
        public ushort Point
        {
            get { return intPoint; }
            protected set
            {
                intPoint = PropertyHelper.CheckUShortValue(value, "Point",
                    Consts.FtsConst.AddressMinPoint, Consts.FtsConst.AddressMaxPoint);
            }
        }

        public ToPtLine(string value) :
            this()
        {
            Parse(value);
        }

        public override void Reset()
        {
            base.Reset();

            Point = 0;
        }

        /// <summary>
        /// Empty text returns false and leaves Point unchanged. Text that is not numeric, or that
        /// is above 65535, makes Convert.ToUInt16 throw.
        /// </summary>
        protected override bool ParseText()
        {
            bool booRet = false;

            if (!string.IsNullOrEmpty(Text))
            {
                Point = Convert.ToUInt16(Text);
                booRet = true;
            }

            return booRet;
        }

        protected override void ComposeText()
        {
            // The point is written in decimal with no padding, so 5 becomes "5".
            Text = string.Format($"{Point}");
        }
    }
}
