using System;
using TalveTor.Fts.Common.Helpers;
using TalveTor.Fts.Common.Types;
using TalveTor.Fts.Nodelist.Enums;

namespace TalveTor.Fts.Nodelist.Models
{
    /// <summary>
    /// Represents a Number field in a nodelist.
    /// </summary>
    public class NumberField : BaseField
    {
        private ushort _value;

        /// <summary>
        /// Gets or sets Number value.
        /// </summary>
        public ushort Value
        {
            get
            {
                return _value;
            }
            set
            {
                // Values above 32767 are rejected by the helper, so Parse can accept a ushort that
                // the setter then refuses.
                _value = PropertyHelper.CheckUShortValue(value, "Value", 0, 32767);
            }
        }
        /// <summary>
        /// Boss node address.
        /// </summary>
        public FtsAddress BossAddress;

        /// <summary>
        /// Initializes a new instance of the NumberField class.
        /// </summary>
        public NumberField() : base()
        {
            Value = 0;
        }

        /// <summary>
        /// Resets this NumberField.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            Value = 0;
            // BossAddress is cleared as well, so a field reused after a Boss line no longer
            // reports IsBossNode.
            BossAddress.Reset();
        }

        /// <summary>
        /// Resets this NumberField And parses the supplied string as a Number field.
        /// </summary>
        /// <param name="value">String value to parse.</param>
        /// <returns>True if parsing was successful, false otherwise.</returns>
        public override bool Parse(string value)
        {
            bool result = base.Parse(value);
            if(result)
            {
                ushort valueUShort = 0;
                // The original value string is parsed here, not RawValue, so any adjustment made
                // by the base class is ignored.
                result = ushort.TryParse(value, out valueUShort);
                if(result)
                {
                    Value = valueUShort;
                }
            }
            return result;
        }

        /// <summary>
        /// Determines if this node is Boss node.
        /// </summary>
        /// <returns>True if this is a Boss node, false otherwise.</returns>
        public bool IsBossNode
        {
            get
            {
                // Boss status comes only from a non-empty BossAddress, not from the keyword.
                return !BossAddress.IsEmpty;
            }
        }

        /// <summary>
        /// Gets a string representation of this NumberField.
        /// </summary>
        /// <returns>String value.</returns>
        public override string ToString()
        {
            // A Boss node prints its address in place of the number, matching how LineItem parses
            // Boss lines.
            return IsBossNode ? BossAddress.ToString(FtsAddressFormat.Pretty) : Convert.ToString(Value);
        }
    }
}
