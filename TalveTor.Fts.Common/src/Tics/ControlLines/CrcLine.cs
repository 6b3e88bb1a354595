using System;
using System.Globalization;
using System.Linq;

namespace TalveTor.Fts.Common.Tics.ControlLines
{
    /// <summary>
    /// Represents the TIC file CRC control line.
    /// </summary>
    public partial class CrcLine : KeywordLine
    {
        /// <summary>
        /// CRC Value.
        /// </summary>
        public uint Value { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="value">Raw line of text.</param>
        public CrcLine(string value) : this()
        {
            Parse(value);
        }

        /// <summary>
        /// Resets object.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            Value = 0;
        }

        /// <summary>
        /// Parses the Text of TIC CRC line into useful information.
        /// </summary>
        /// <returns>true if got useful information out. Otherwise, false.</returns>
        protected override bool ParseText()
        {
            // Cleared first, so a failed parse leaves Value at 0 rather than keeping a stale
            // value.
            Value = 0;

            uint val;
            // HexNumber accepts bare hex digits only, with no "0x" prefix or sign. For example,
            // "1a2b" parses to 0x1A2B, and text that is not hex returns false.
            if (UInt32.TryParse(Text, NumberStyles.HexNumber, null, out val))
            {
                Value = val;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Composes the Text from TIC CRC based on Value.
        /// </summary>
        protected override void ComposeText()
        {
            // Always eight uppercase digits with leading zeros, so 0x1A2B is written as "00001A2B"
            // and the line is always the same width.
            Text = Value.ToString("X8");
        }
    }
}
