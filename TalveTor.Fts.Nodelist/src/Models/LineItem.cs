using System;
using TalveTor.Fts.Common.Types;
using TalveTor.Fts.Nodelist.Enums;

namespace TalveTor.Fts.Nodelist.Models
{
    /// <summary>
    /// Represents a one line item in a Nodelist.
    /// </summary>
    public class LineItem
    {
        /// <summary>
        /// Address of this line item.
        /// </summary>
        public FtsAddress Address;
        /// <summary>
        /// KeywordField in this LineItem.
        /// </summary>
        public KeywordField Keyword { get; private set; }
        /// <summary>
        /// NumberField in this LineItem.
        /// </summary>
        public NumberField Number { get; private set; }
        /// <summary>
        /// NodeNameField in this LineItem.
        /// </summary>
        public NodeNameField NodeName { get; private set; }
        /// <summary>
        /// LocationField in this LineItem.
        /// </summary>
        public LocationField Location { get; private set; }
        /// <summary>
        /// SysOpNameField in this LineItem.
        /// </summary>
        public SysOpNameField SysOpName { get; private set; }
        /// <summary>
        /// PhoneNumberField in this LineItem.
        /// </summary>
        public PhoneNumberField PhoneNumber { get; private set; }
        /// <summary>
        /// BaudRateField in this LineItem.
        /// </summary>
        public BaudRateField BaudRate { get; private set; }
        /// <summary>
        /// FlagsField in this LineItem.
        /// </summary>
        public FlagsField Flags { get; private set; }

        /// <summary>
        /// Initializes a new instance of the LineItem class.
        /// </summary>
        public LineItem()
        {
            // Address is a struct field, so Reset works on this instance's own copy.
            Address.Reset();
            Keyword = new KeywordField();
            Number = new NumberField();
            NodeName = new NodeNameField();
            Location = new LocationField();
            SysOpName = new SysOpNameField();
            PhoneNumber = new PhoneNumberField();
            BaudRate = new BaudRateField();
            Flags = new FlagsField();
        }

        /// <summary>
        /// Resets this LineItem.
        /// </summary>
        public void Reset()
        {
            Address.Reset();
            Keyword.Reset();
            Number.Reset();
            NodeName.Reset();
            Location.Reset();
            SysOpName.Reset();
            PhoneNumber.Reset();
            BaudRate.Reset();
            Flags.Reset();
        }

        /// <summary>
        /// Resets this LineItem And parses the supplied string as a Nodelist line.
        /// </summary>
        /// <param name="value">String value to parse.</param>
        /// <returns>True if parsing was successful, false otherwise.</returns>
        public bool Parse(string value)
        {
            // The reset comes first, so fields from an earlier parse never leak into a line that
            // fails part way.
            Reset();
            bool result = !string.IsNullOrEmpty(value);
            if(result)
            {
                string[] values = value.Split(new char[] { ',' });
                try
                {
                    // The first seven comma-separated values are fixed fields; a line with fewer
                    // than seven values, or a field that fails to parse, fails.
                    for(int i = 0; result && i < 7; i++)
                    {
                        result = i < values.Length;
                        if(result)
                        {
                            switch(i)
                            {
                                case 0:
                                    result = Keyword.Parse(values[i]);
                                    break;
                                case 1:
                                    // The Number field depends on the Keyword, so the keyword must
                                    // be parsed first, at index 0.
                                    if(Keyword.Value == TalveTor.Fts.Nodelist.Enums.Keyword.Boss)
                                    {
                                        // A Boss line carries a full address such as "2:5020"
                                        // instead of a plain number, so it is checked before it is
                                        // parsed into BossAddress.
                                        result = FtsAddress.IsValidAddress(values[i]);
                                        if(result)
                                        {
                                            Number.BossAddress.Parse(values[i]);
                                        }
                                    }
                                    else
                                    {
                                        result = Number.Parse(values[i]);
                                    }
                                    break;
                                case 2:
                                    result = NodeName.Parse(values[i]);
                                    break;
                                case 3:
                                    result = Location.Parse(values[i]);
                                    break;
                                case 4:
                                    result = SysOpName.Parse(values[i]);
                                    break;
                                case 5:
                                    result = PhoneNumber.Parse(values[i]);
                                    break;
                                case 6:
                                    result = BaudRate.Parse(values[i]);
                                    break;
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                    if(result)
                    {
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();
                        // Values from index 7 onward are joined back with commas, so a line
                        // "Hub,100,A,B,C,D,9600,CM,XA" passes "CM,XA" to Flags.
                        for(int i = 7; i < values.Length; i++)
                        {
                            if(sb.Length > 0) sb.Append(",");
                            sb.Append(values[i]);
                        }
                        result = Flags.Parse(sb.ToString());
                    }
                }
                catch(Exception)
                {
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Gets a string representation of this LineItem.
        /// </summary>
        /// <returns>String value.</returns>
        public override string ToString()
        {
            // The output uses the same comma order that Parse reads, so a parsed line can be
            // written back out.
            return string.Format("{0},{1},{2},{3},{4},{5},{6},{7}", Keyword, Number, NodeName, Location, SysOpName, PhoneNumber, BaudRate, Flags);
        }
    }
}
