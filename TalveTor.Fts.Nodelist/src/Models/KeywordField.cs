/*
 * Parses a nodelist keyword field: the base parser's raw text becomes a Keyword value, and
 * ToString maps that value back to text through a lookup table.
 */
using System;
using TalveTor.Fts.Nodelist.Enums;

namespace TalveTor.Fts.Nodelist.Models
{
    public class KeywordField : BaseField
    {
        public KeywordField()
        {
            // Empty
        }

        public Keyword Value { get; set; }

        public override void Reset()
        {
            base.Reset();
            // Set to Keyword.Empty, the same value Parse assigns for an empty raw value.
            Value = Keyword.Empty;
        }

        public override bool Parse(string value)
        {
            var success = base.Parse(value);
            if (success)
            {
                if (string.IsNullOrEmpty(this.RawValue))
                {
                    this.Value = Keyword.Empty;
                }
                else
                {
                    var keyword = Keyword.Empty;
                    // Matching by member name is case-sensitive; on failure, Value keeps its
                    // earlier content and Parse returns false.
                    success = Enum.TryParse(this.RawValue, out keyword);
                    if (success)
                    {
                        this.Value = keyword;
                    }
                }
            }
            return success;
        }

        private static readonly String[] _settingString = new String[]
        {
            String.Empty,
            "Hold",
            "Pvt",
            "Down",
            "Drk",
            "Host",
            "Hub",
            "Point",
            "Pop",
            "Region",
            "Zone",
            "Boss"
        };

        public override string ToString()
        {
            // Index n must hold the text for the member numbered n; a value past the table's end
            // throws.
            return _settingString[(int)this.Value];
        }
    }
}
