/*
 * Holds the identifier and level of a control line that names a character set. ParseText fills
 * Identifier from the first token of the split text and Level from the second. ComposeText writes
 * them back as one space-separated string. Encoder turns Identifier into a .NET Encoding and falls
 * back to code page 437 for any name it does not list or cannot build.
 */
using System;
using System.Text;

namespace TalveTor.Fts.Common.Messages.ControlLines
{
    public partial class ChrsLine : ControlLine
    {
        /// <summary>
        /// Initialize the Chrs line.
        /// </summary>
        /// <param name="value">The kludge content.</param>
        public ChrsLine(string value)
            : this()
        {
            Parse(value);
        }
        /// <summary>
        /// The base reset runs first. The empty Identifier left here makes Encoder take its default
        /// branch, code page 437.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            Identifier = string.Empty;
            Level = 1;
        }

        /// <summary>
        /// Returns true when the split text has at least one token. For example, tokens "CP866" and
        /// "2" give Identifier "CP866" and Level 2. A second token that is not an integer leaves
        /// Level unchanged. An empty token list leaves both properties untouched and returns false.
        /// </summary>
        protected override bool ParseText()
        {
            bool result = false;
            var list = this.SplitText;
            if (list.Count > 0) 
            {
                Identifier = list[0];
                result = true;
            }
            if (list.Count > 1)
            {
                int value = 1;
                if (Int32.TryParse(list[1], out value))
                    Level = value;
            }
            return result;
        }

        protected override void ComposeText()
        {
            // Mirrors ParseText, so Identifier "UTF-8" with Level 4 becomes "UTF-8 4".
            Text = string.Format("{0} {1}", Identifier, Level);
        }

        public string Identifier
        {
            get;
            set;
        }

        public int Level
        {
            get;
            set;
        }

        /// <summary>
        /// Return the encoding to change codepage.
        /// </summary>
        public Encoding Encoder
        {
            get
            {
                try
                {
                    // Matching is exact and case-sensitive, so "utf-8" or "cp866" falls to the
                    // default branch.
                    switch (Identifier)
                    {
                        case "UTF-8":   // Unicode version 8
                            return Encoding.UTF8;
                        case "CP850":   // Codepage 850 – DOS Latin 1:
                            return Encoding.GetEncoding(850);
                        case "CP852":   // Codepage 852 – DOS Latin 2:
                            return Encoding.GetEncoding(852);
                        case "CP860":   // Codepage 860 – DOS Portuguese:
                            return Encoding.GetEncoding(860);
                        case "CP861":   // Codepage 861 – DOS Icelandic:
                            return Encoding.GetEncoding(861);
                        case "CP863":   // Codepage 863 – DOS CA/French:
                            return Encoding.GetEncoding(863);
                        case "CP865":   // Codepage 865 – DOS Nordic Languages:
                            return Encoding.GetEncoding(865);
                        case "CP866":   // Codepage 866 – DOS Russian Cyrillic:
                            return Encoding.GetEncoding(866);
                        case "KOI8-R":  // Russian KOI8-R
                            return Encoding.GetEncoding(20866);
                        case "KOI8-U":  // Ukrainian KOI8-U
                            return Encoding.GetEncoding(21866);
                        default:
                            return Encoding.GetEncoding(437);
                    }
                }
                catch
                {
                }
                // Reached only when building an encoding threw, since every switch branch returns;
                // the same code page 437 is then requested again outside the try.
                return Encoding.GetEncoding(437);
            }
        }
    }
}
