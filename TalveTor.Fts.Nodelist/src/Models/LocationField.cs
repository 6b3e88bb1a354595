namespace TalveTor.Fts.Nodelist.Models
{
    /// <summary>
    /// Represents a Location field in a nodelist.
    /// </summary>
    public class LocationField : BaseField
    {
        /// <summary>
        /// Gets or sets Location value.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Initializes a new instance of the LocationField class.
        /// </summary>
        public LocationField() : base()
        {
            Value = string.Empty;
        }

        /// <summary>
        /// Resets this LocationField.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            Value = string.Empty;
        }

        /// <summary>
        /// Resets this LocationField And parses the supplied string as a Location field.
        /// </summary>
        /// <param name="value">String value to parse.</param>
        /// <returns>True if parsing was successful, false otherwise.</returns>
        public override bool Parse(string value)
        {
            bool result = base.Parse(value);
            if(result)
            {
                // Underscores in the file stand for spaces, so "New_York" is stored as "New York".
                Value = RawValue.Replace('_', ' ');
            }
            return result;
        }

        /// <summary>
        /// Gets a string representation of this LocationField.
        /// </summary>
        /// <returns>String value.</returns>
        public override string ToString()
        {
            // Spaces become underscores again so the text contains no blanks when written to a
            // line.
            return Value.Replace(' ', '_');
        }
    }
}
