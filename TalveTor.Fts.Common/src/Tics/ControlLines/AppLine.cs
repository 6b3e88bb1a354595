/*
 * Splits a keyword line into an application name and free-form information at the first blank.
 * ParseText fills the two fields from Text, and ComposeText joins them back with a single space.
 */
using System;
using TalveTor.Fts.Common.Types;

namespace TalveTor.Fts.Common.Tics.ControlLines
{
    public partial class AppLine : KeywordLine
    {
        public string Application { get; set; }
        public string Information { get; set; }


        public AppLine(string value) :
            this()
        {
            Parse(value);
        }

        public override void Reset()
        {
            base.Reset();

            Application = string.Empty;
            Information = string.Empty;
        }

        /// <summary>
        /// Always returns true. Empty text leaves both fields unchanged. Text with no blank sets
        /// only Application. Otherwise the text splits at the first blank, so "Prog 1.0 beta" gives
        /// "Prog" and "1.0 beta".
        /// </summary>
        protected override bool ParseText()
        {
            if (string.IsNullOrEmpty(Text))
            {
                return true;
            }

            int intBlankIndex = Text.IndexOf(' ');
            if (intBlankIndex == -1)
            {
                Application = Text;
            }
            else
            {
                Application = Text.Substring(0, intBlankIndex).Trim();
                Information = Text.Substring(intBlankIndex).Trim();
            }

            return true;
        }

        protected override void ComposeText()
        {
            // When Information is empty, the composed text ends with a trailing space.
            Text = $"{Application} {Information}";
        }
    }
}
