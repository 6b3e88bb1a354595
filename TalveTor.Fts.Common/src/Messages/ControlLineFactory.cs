/*
 * Turns one raw message line into a typed control-line object. Create cuts a tag off the front of
 * the line at the earlier of the first space or the first colon. CreateControlLine then strips an
 * optional leading U+0001 character and maps the upper-cased tag to one of the line classes. The
 * chosen class gets the full original line, not only the part after the tag, and parses it itself.
 * A line with no usable tag, or with an unknown tag, yields null rather than an exception.
 */
using TalveTor.Fts.Common.Interfaces;
using System;
using TalveTor.Fts.Common.Messages.ControlLines;
using TalveTor.Fts.Common.Types;

namespace TalveTor.Fts.Common.Messages
{
    public class ControlLineFactory
    {
        /// <summary>
        /// The lookup ignores case, so AREA, area and Area all select AreaLine; the value argument
        /// is forwarded untouched.
        /// </summary>
        protected IControlLine CreateControlLine(string prefix, string value)
        {
            if (prefix.StartsWith("\u0001"))
            {
                prefix = prefix.Substring(1);
            }
            switch (prefix.ToUpper())
            {
                case "AREA":
                    return new AreaLine(value);
                case "ORIGIN":
                    return new OriginLine(value);
                case "TEAR":
                    return new TearLine(value);
                case "CHARSET":
                    return new CharsetLine(value);
                case "CHRS":
                    return new ChrsLine(value);
                case "CODEPAGE":
                    return new CodePageLine(value);
                case "DOMAIN":
                    return new DomainLine(value);
                case "EID":
                    return new EidLine(value);
                case "EOT":
                    return new EotLine(value);
                case "ERRORSTO":
                    return new ErrorsToLine(value);
                case "FLAGS":
                    return new FlagsLine(value);
                case "FMPT":
                    return new FmPtLine(value);
                case "GATE":
                    return new GateLine(value);
                case "GATEWAY":
                    return new GatewayLine(value);
                case "GID":
                    return new GidLine(value);
                case "GIF":
                    return new GifLine(value);
                case "GMD":
                    return new GmdLine(value);
                case "GPTH":
                    return new GpthLine(value);
                case "INTL":
                    return new IntlLine(value);
                case "JESUS":
                    return new JesusLine(value);
                case "MSGID":
                    return new MsgidLine(value);
                case "MOOD":
                    return new MoodLine(value);
                case "MSGID:":
                    return new MsgidLine(value);
                case "NEWSGROUPS":
                    return new NewsgroupsLine(value);
                case "NOTE":
                    return new NoteLine(value);
                case "NPTH":
                    return new NpthLine(value);
                case "PATH":
                    return new PathLine(value);
                case "PID":
                    return new PidLine(value);
                case "REALNAME":
                    return new RealNameLine(value);
                case "REGEED":
                    return new RegeedLine(value);
                case "REPLY":
                    return new ReplyLine(value);
                case "REPLYADDR":
                    return new ReplyAddrLine(value);
                case "REPLYTO":
                    return new ReplyToLine(value);
                case "RFCPATH":
                    return new RfcPathLine(value);
                case "SEENBY":
                    return new SeenByLine(value);
                case "SENDER":
                    return new SenderLine(value);
                case "SOT":
                    return new SotLine(value);
                case "SPLIT":
                    return new SplitLine(value);
                case "SPTH":
                    return new SpthLine(value);
                case "TAGID":
                    return new TagIdLine(value);
                case "TID":
                    return new TidLine(value);
                case "TO":
                    return new ToLine(value);
                case "TOPT":
                    return new ToPtLine(value);
                case "TZUTC":
                    return new TzutcLine(value);
                case "VIA":
                    return new ViaLine(value);
                case "XFTNTO":
                    return new XFtnToLine(value);
                // Any tag not listed above gives null, so callers must check the result before
                // using it.
                default:
                    return null;
            }
        }
        /// <summary>
        /// Returns null for null or empty input and for unknown tags; an empty prefix also ends in
        /// null unless the line starts with ORIGIN.
        /// </summary>
        public IControlLine Create(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }
            int indexSpace = value.IndexOf(' ');
            int indexColon = value.IndexOf(':');
            int index = 0;
            string prefix = string.Empty;
            // When both separators are present, the earlier one wins, and since they can never
            // share a position one branch always runs; for example, "MSGID: 1:2/3 abc" has its
            // colon at 5 and its space at 6, giving the tag "MSGID".
            if (indexSpace > -1 && indexColon > -1)
            {
                if (indexSpace < indexColon)
                {
                    index = indexSpace;
                }
                else if (indexColon < indexSpace)
                {
                    index = indexColon;
                }
            }
            else if (indexColon > -1)
            {
                index = indexColon;
            }
            else
            {
                // Reached when there is a space but no colon, or neither; with neither, IndexOf
                // returned -1 and the prefix below ends up empty.
                index = indexSpace;
            }
            // A separator at position 0, as in " text", also gives an empty prefix, because
            // Substring(0, 0) is "".
            prefix = index > -1 ? value.Substring(0, index) : string.Empty;
            if (string.IsNullOrEmpty(prefix))
            {
                if (value.StartsWith("ORIGIN"))
                {
                    prefix = "Message-ID:";
                }
                else
                {
                    return null;
                }
            }
            // The whole value is passed, with its tag and any U+0001, because each line class
            // parses the complete line.
            IControlLine result = CreateControlLine(prefix, value);
            return result;
        }
    }
}
