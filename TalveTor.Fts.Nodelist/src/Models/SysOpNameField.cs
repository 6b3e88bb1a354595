namespace TalveTor.Fts.Nodelist.Models
{
    /// <summary>
    /// Represents a SysOpName field in a nodelist.
    /// </summary>
    public class SysOpNameField : BaseField
    {
        /// <summary>
        /// Gets or sets SysOpName value.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Initializes a new instance of the SysOpNameField class.
        /// </summary>
        public SysOpNameField() : base()
        {
            Value = string.Empty;
        }

        /// <summary>
        /// Resets this SysOpNameField.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            Value = string.Empty;
        }

        /// <summary>
        /// Resets this SysOpNameField And parses the supplied string as a SysOpName field.
        /// </summary>
        /// <param name="value">String value to parse.</param>
        /// <returns>True if parsing was successful, false otherwise.</returns>
        public override bool Parse(string value)
        {
            bool result = base.Parse(value);
            if(result)
            {
                // Underscores become spaces, so "John_Smith" is stored as "John Smith"; ToString
                // reverses this.
                Value = RawValue.Replace('_', ' ');
            }
            return result;
        }

        /// <summary>
        /// Gets a string representation of this SysOpNameField.
        /// </summary>
        /// <returns>String value.</returns>
        public override string ToString()
        {
            return Value.Replace(' ', '_');
        }
    }
}
