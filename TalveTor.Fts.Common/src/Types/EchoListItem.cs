/*
 * Splits one text line into an area name and a description, and prints the pair back as an aligned
 * column.
 */
using System;

namespace TalveTor.Fts.Common.Types
{
    public class EchoListItem
    {
        public EchoListItem()
        {
            Reset();
        }

        public void Reset()
        {
            AreaName = string.Empty;
            Description = string.Empty;
        }

        /// <summary>
        /// Resets first, so no parse keeps earlier values. Every '~' becomes a space before the
        /// text is split at the first space, so "MY.AREA Some~text" gives AreaName "MY.AREA" and
        /// Description "Some text". Non-empty text without a space still returns true but leaves
        /// both properties empty.
        /// </summary>
        public bool Parse(string value)
        {
            Reset();
            bool result = !string.IsNullOrEmpty(value);
            if (result)
            {
                value = value.Replace("~", " ");
                int p = value.IndexOf(' ');
                if (p > -1)
                {
                    AreaName = value.Substring(0, p).Trim();
                    if (value.Length >= (p + 1))
                    {
                        Description = value.Substring(p + 1).Trim();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Names shorter than 35 characters are padded to 35. Longer names are not cut, which
        /// pushes the description to the right.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} {1}", AreaName.PadRight(35), Description);
        }

        public string AreaName
        {
            get;
            set;
        }

        public string Description
        {
            get;
            set;
        }
    }
}
