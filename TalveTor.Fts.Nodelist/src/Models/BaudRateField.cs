using System;

namespace TalveTor.Fts.Nodelist.Models
{
    /// <summary>
    /// Represents a BaudRate field in a nodelist.
    /// </summary>
    public class BaudRateField : BaseField
    {
        /// <summary>
        /// Gets or sets value of a field.
        /// </summary>
        public int Value { get; set; }

        /// <summary>
        /// Initializes a new instance of the BaudRateField class.
        /// </summary>
        public BaudRateField() : base() { }

        /// <summary>
        /// Resets this BaudRateField.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            Value = 0;
        }

        /// <summary>
        /// Resets this BaudRateField and parses the supplied string as a BaudRate field.
        /// </summary>
        /// <param name="value">String value to parse.</param>
        /// <returns>True if parsing was successful, false otherwise.</returns>
        public override bool Parse(string value)
        {
            // A failing base parse leaves Value at the zero set by the reset, so callers must
            // check the result.
            bool result = base.Parse(value);
            if(result)
            {
                int intValue = 0;
                // A non-numeric speed such as "ISDN" fails the whole line, because the line parser
                // stops on a false field result.
                result = int.TryParse(RawValue, out intValue);
                if(result)
                {
                    Value = intValue;
                }
            }
            return result;
        }

        /// <summary>
        /// Gets a string representation of this BaudRateField.
        /// </summary>
        /// <returns>String value.</returns>
        public override string ToString()
        {
            // Only the number is written back, so any text that failed to parse is not preserved
            // on output.
            return Convert.ToString(Value);
        }
    }
}
