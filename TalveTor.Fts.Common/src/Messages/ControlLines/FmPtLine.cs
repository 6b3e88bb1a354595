/*
 * Holds the point number of an FmPt control line, parsed from Text and composed back as a decimal
 * string, with every assigned value range-checked by the setter.
 */
using System;
using TalveTor.Fts.Common.Consts;
using TalveTor.Fts.Common.Helpers;

namespace TalveTor.Fts.Common.Messages.ControlLines
{
    /// <summary>
    /// FmPt ControlLine.
    /// <example>
    /// FmPt 14
    /// </example>
    /// </summary>
    public partial class FmPtLine : ControlLine
    {
        private UInt16 mPoint;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="value">Value to parse. Can be null.</param>
        public FmPtLine(string value)
            : this()
        {
            Parse(value);
        }

        /// <summary>
        /// Resets / Initializes all properties to default values.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            Point = 0;
        }

        protected override bool ParseText()
        {
            var ok = false;
            if (!string.IsNullOrEmpty(Text))
            {
                // Convert.ToUInt16 throws on non-numeric text or values above 65535. For the
                // example line, Text 14 gives Point 14.
                Point = System.Convert.ToUInt16(Text);
                ok = true;
            }

            return ok;
        }

        protected override void ComposeText()
        {
            // The plain decimal is written with no padding, so Point 14 composes back to 14.
            Text = string.Format("{0}", Point);
        }

        public UInt16 Point
        {
            get
            {
                return mPoint;
            }
            protected set
            {
                // Every assignment, including Reset's zero, goes through CheckUShortValue against
                // the FtsConst point bounds.
                mPoint = PropertyHelper.CheckUShortValue(value, "point", FtsConst.AddressMinPoint, FtsConst.AddressMaxPoint);
            }
        }
    }
}
