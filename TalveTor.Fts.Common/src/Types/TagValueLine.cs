using TalveTor.Fts.Common.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TalveTor.Fts.Common.Types
{
    /// <summary>
    /// Base for one tagged control line: parses "TAG: text", keeps the raw input so a line that
    /// fails to parse is written back unchanged.
    /// </summary>
    public class TagValueLine : ITagValueLine, IReset
    {
        public static string TERM_CR = "\x000D";
        public static string TERM_CRLF = "\x000D\x000A";

        private string _text;
        private string _tag;
        private int _maxLength;
        private string _originalValue;
        private bool _parsedOk;
        private Exception _parsedException;
        private string _lineTerminator;

        public TagValueLine(string tag, int maxLength, string lineTerminator)
        {
            _text = string.Empty;
            Tag = tag;
            MaxLength = maxLength;
            LineTerminator = lineTerminator;
            OriginalValue = string.Empty;
            ParsedOk = true;
            ParsedException = null;
        }

        #region virtual implementation
        /// <summary>
        /// Called when the object resets it's state
        /// </summary>
        public virtual void Reset()
        {
            Text = string.Empty;
            OriginalValue = string.Empty;
            ParsedException = null;
        }

        /// <summary>
        /// Returns true if the value starts with the tag of the line.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public virtual bool TagMatches(string value)
        {
            // The match ignores case, so "tag: " and "TAG: " are both accepted.
            bool test = !string.IsNullOrEmpty(value) && value.StartsWith(TagSegment.TrimEnd(), true, null);

            return test;
        }

        /// <summary>
        /// Removes the tag from the string and returns the result
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        protected virtual string RemoveTag(string value)
        {
            string result = string.Empty;

            if (!string.IsNullOrEmpty(value))
            {
                // Assumes the value begins with TagSegment; a shorter value would make Remove
                // throw.
                result = value.Remove(0, this.TagSegment.Length);
            }

            return result;
        }

        /// <summary>
        /// Called when assigning the line to the message.
        /// </summary>
        protected virtual void ComposeText()
        {
        }

        /// <summary>
        /// Called by parse after text, originalValue and parsed status are reset.  
        /// This way the parser can set the status accordingly.
        /// </summary>
        protected virtual bool ParseText()
        {
             return true;
        }
        #endregion

        public void Parse(string value)
        {
            // Reset clears the earlier text and error before parsing, so no state leaks between
            // calls.
            this.Reset();
            // Stays false unless ParseText succeeds; an empty value therefore leaves the line
            // marked unparsed.
            ParsedOk = false;
            OriginalValue = string.IsNullOrEmpty(value) ? string.Empty : value;

            if(string.IsNullOrEmpty(OriginalValue))
            {
                this.Text = string.Empty;
            }
            else if(this.TagMatches(OriginalValue))
            {
                // Skips the trimmed tag so text is found whether or not a space follows the colon;
                // Math.Min guards a value shorter than the tag. Writes the field directly, so
                // parsed text is not truncated to MaxTextLength.
                this._text = this.OriginalValue.Substring(Math.Min(this.OriginalValue.Length, TagSegment.TrimEnd().Length)).Trim();

                try
                {
                    ParsedOk = ParseText();
                }
                catch (Exception ex)
                {
                    // A failing ParseText is recorded, not thrown, so ToString falls back to the
                    // original text.
                    this.ParsedException = ex;
                    ParsedOk = false;
                }
            }
            else
            {
                // Only a non-empty value with the wrong tag throws; null or empty is accepted as
                // an empty line.
                throw new ArgumentException(string.Format("Tag not recognized. Expected a tag starting with '{0}' got '{1}'.", TagSegment, OriginalValue));
            }
        }

        /// <summary>
        /// Composes the line text.
        /// </summary>
        public void Apply()
        {
            ComposeText();
        }

        public string ToString(bool includeCR)
        {
            string text;
            if(ParsedOk)
            {
                // Rebuilds from tag and text only when parsing succeeded; otherwise the input is
                // echoed verbatim.
                text = string.Format("{0}{1}{2}", TagSegment, Text, includeCR ? LineTerminator : string.Empty);
            }
            else
            {
                text = string.Format("{0}{1}", OriginalValue, includeCR ? LineTerminator : string.Empty);
            }
            return text;
        }

        public override string ToString()
        {
                return this.ToString(true);
        }

        public ITagValueLine CreateNew(string value)
        {
            ITagValueLine controlLine;
            // Needs a public parameterless constructor on the runtime type, or CreateInstance
            // throws.
            controlLine = (ITagValueLine)Activator.CreateInstance(GetType());
            controlLine.Parse(value);
            return controlLine;
        }

        protected virtual string Tag { get { return _tag; } set { _tag = value; } }
        protected int MaxLength { get { return _maxLength; } private set { _maxLength = value; } }
        public string OriginalValue { get { return _originalValue; } protected set { _originalValue = value; } }
        public bool ParsedOk { get { return _parsedOk; } set { _parsedOk = value; } }
        public Exception ParsedException { get { return _parsedException; } set { _parsedException = value; } }
        protected string LineTerminator { get { return _lineTerminator; } set { _lineTerminator = value; } }

        /// <summary>
        /// Returns the max length for the text segment, not counting the tag portion or
        /// whatever is on the set line terminator value. The line terminator is accounted for
        /// in ToString.
        /// </summary>
        public virtual int MaxTextLength
        {
            // Example: MaxLength 80, TagSegment "PATH: " (6) and CRLF (2) leave 72 characters for
            // text. Can go negative if the limit is smaller than tag plus terminator.
            get { return MaxLength - TagSegment.Length - LineTerminator.Length; }
        }
        
        /// <summary>
        /// Do not set this value externally.  Use parse with a string to populate
        /// parsed columns for the line.
        /// </summary>
        public virtual string Text
        {
            get
            {
                return _text; 
            }
            internal set
            {
                // It busts the length, truncate it.
                if (string.IsNullOrEmpty(value))
                {
                    _text = string.Empty;
                }
                else
                {
                    // Longer text is cut at MaxTextLength, silently dropping the tail.
                    if (value.Length > MaxTextLength)
                    {
                        _text = value.Substring(0, MaxTextLength);
                    }
                    else
                    {
                        _text = value;
                    }
                }
            }
        }

        /// <summary>
        /// Returns back the tag. This can be overridden if the output tag needs to be formated
        /// differently that it is stored in memory. Result should be like this:  " TAG: " etc.
        /// </summary>
        public virtual string TagSegment
        {
            get
            {
                return string.Format("{0}: ", Tag);
            }
        }

        public virtual bool IsEmpty
        {
            get
            {
                return string.IsNullOrEmpty(this.Text);
            }
        }

        protected List<string> SplitText
        {
            get
            {
                List<string> results;
                results = new List<string>();

                if(!string.IsNullOrEmpty(Text))
                {
                    string[] split;
                    // Splitting on single spaces yields empty entries for runs of spaces; those
                    // are dropped below.
                    split = Text.Split(' ');

                    foreach(string segment in split)
                    {
                        if(!string.IsNullOrEmpty(segment))
                        {
                            results.Add(segment);
                        }
                    }
                }

                return results;
            }
        }
    }
}
