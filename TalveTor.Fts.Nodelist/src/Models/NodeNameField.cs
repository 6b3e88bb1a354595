namespace TalveTor.Fts.Nodelist.Models
{
    /// <summary>
    /// Represents a NodeName field in a nodelist.
    /// </summary>
    public class NodeNameField : BaseField
    {
        /// <summary>
        /// Gets or sets Node Name value.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Initializes a new instance of the NodeNameField class.
        /// </summary>
        public NodeNameField() : base()
        {
            Value = string.Empty;
        }

        /// <summary>
        /// Resets this NodeNameField.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            Value = string.Empty;
        }

        /// <summary>
        /// Resets this NodeNameField And parses the supplied string as a NodeName field.
        /// </summary>
        /// <param name="value">String value to parse.</param>
        /// <returns>True if parsing was successful, false otherwise.</returns>
        public override bool Parse(string value)
        {
            bool result = base.Parse(value);
            if(result)
            {
                // In the file, underscores stand for spaces; ToString converts them back, so
                // parsing and then printing gives the same text again.
                Value = RawValue.Replace('_', ' ');
            }
            return result;
        }

        /// <summary>
        /// Gets a string representation of this NodeNameField.
        /// </summary>
        /// <returns>String value.</returns>
        public override string ToString()
        {
            // Reverses the parse conversion, so a space in Value always becomes an underscore in
            // the output.
            return Value.Replace(' ', '_');
        }
    }
}
