namespace TalveTor.Fts.Nodelist.Models
{
    /// <summary>
    /// Represents a PhoneNumber field in a nodelist.
    /// </summary>
    public class PhoneNumberField : BaseField
    {
        /// <summary>
        /// The literal that replaces the number on output when IsUnpublished is set.
        /// </summary>
        private static readonly string StUnpublished = "Unpublished";
        private bool _isUnpublished;

        /// <summary>
        /// Gets or sets value of IsUnpublished property.
        /// </summary>
        public bool IsUnpublished
        {
            get
            {
                return _isUnpublished;
            }
            set
            {
                _isUnpublished = value;
            }
        }
        /// <summary>
        /// Gets or sets PhoneNumber value.
        /// </summary>
        public string Value
        {
            get
            {
                return RawValue;
            }
            set
            {
                RawValue = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the PhoneNumberField class.
        /// </summary>
        public PhoneNumberField() : base() {
            IsUnpublished = false;
        }

        /// <summary>
        /// Resets this PhoneNumberField.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            IsUnpublished = false;
            Value = string.Empty;
        }

        /// <summary>
        /// Resets this PhoneNumberField And parses the supplied string as a PhoneNumber field.
        /// </summary>
        /// <param name="value">String value to parse.</param>
        /// <returns>True if parsing was successful, false otherwise.</returns>
        public override bool Parse(string value)
        {
            bool result = base.Parse(value);
            if(result)
            {
                // Value reads and writes RawValue directly, so this assignment stores the parsed
                // text unchanged.
                Value = RawValue;
            }
            return result;
        }

        /// <summary>
        /// Gets a string representation of this PhoneNumberField.
        /// </summary>
        /// <returns>String value.</returns>
        public override string ToString()
        {
            // Parse never sets IsUnpublished, so this text is printed only when a caller sets the
            // flag.
            return (IsUnpublished ? StUnpublished : Value);
        }
    }
}
