/*
 * Holds one trimmed text value: Parse resets, then stores the input trimmed with null turned into
 * empty, and always returns true. ToString always returns an empty string.
 */
namespace TalveTor.Fts.Nodelist.Models
{
    public class BaseField
    {
        public BaseField()
        {
            this.RawValue = string.Empty;
        }

        public virtual void Reset()
        {
            this.RawValue = string.Empty;
        }

        public virtual bool Parse(string value)
        {
            this.Reset();
            this.RawValue = string.IsNullOrEmpty(value) ? string.Empty : value.Trim();
            return true;
        }

        public override string ToString()
        {
            return string.Empty;
        }

        public string RawValue
        {
            get; protected set;
        }
    }
}
