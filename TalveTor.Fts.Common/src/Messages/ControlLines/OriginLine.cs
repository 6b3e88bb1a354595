/*
 * Origin control line made of free-text Message followed by FromAddress in parentheses; ParseText
 * splits Text into the two, and ComposeText rebuilds Text in that shape within MaxTextLength.
 */
using System;
using TalveTor.Fts.Common.Types;

namespace TalveTor.Fts.Common.Messages.ControlLines
{
    public partial class OriginLine : ControlLine
    {
        public OriginLine(string value)
            : this()
        {
            Parse(value);
        }

        public override void Reset()
        {
            base.Reset();
            FromAddress = FtsAddress.Empty;
            Message = string.Empty;
        }

        protected override bool ParseText()
        {
            bool result = false;
            if (!string.IsNullOrEmpty(Text))
            {
                // The last '(' is used so that parentheses inside the message stay in it; for
                // example, "My BBS (2:5020/1)" gives Message "My BBS" and address "2:5020/1", and
                // the one character before '(' is dropped.
                int index = Text.LastIndexOf('(');
                if (index > 0)
                {
                    Message = Text.Substring(0, index - 1);
                    string remainder = Text.Length > index ? Text.Substring(index + 1).Trim() : string.Empty;
                    if (!string.IsNullOrEmpty(remainder))
                    {
                        index = remainder.LastIndexOf(')');
                        FromAddress = new FtsAddress(index > 0 ? remainder.Substring(0, index).TrimEnd(null) : remainder);
                        result = true;
                    }
                }
                else
                {
                    // With no '(' or one at position 0, the whole text becomes the message and
                    // false is returned, because no address was read.
                    Message = Text;
                }
            }
            return result;
        }

        protected override void ComposeText()
        {
            Message = string.IsNullOrEmpty(Message) ? string.Empty : Message;
            string fromAddressString = FromAddress.ToString(FtsAddressFormat.ImpliedZoneNetNode);
            // The 3 counts the space and the two parentheses; with MaxTextLength 20, a 5-char
            // address and a 15-char message total 23, so the message is cut to 12 chars.
            string message = (Message.Length + fromAddressString.Length + 3) <= MaxTextLength ?
                Message : Message.Substring(0, MaxTextLength - fromAddressString.Length - 3);
            Text = string.Format("{0} ({1})".ToString(), message, fromAddressString);
        }

        public FtsAddress FromAddress { get; set; }

        public string Message { get; set; }
    }
}
