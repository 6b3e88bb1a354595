/*
 * Holds one message's header (names, subject, origin and destination addresses, attribute flags,
 * cost and date) together with its body as a list of text lines and a ControlLineProcessor built
 * around the message itself. Clear empties every field in place, and AssignInternal copies another
 * message into this one. Both keep the same Lines list and processor object for the message's
 * whole life. The other members build views from that state: body bytes in code page 437,
 * charset-converted lines, a body without control lines, a size count and display strings.
 */
using System;
using System.Text;
using System.Collections.Generic;
using TalveTor.Fts.Common.Types;
using TalveTor.Fts.Common.Helpers;
using System.Runtime.CompilerServices;

namespace TalveTor.Fts.Common.Messages {
    public class BaseMessage {

        private string _toname;
        private string _fmname;
        private string _subject;
        private FtsAddress _originaddress;
        private FtsAddress _destinationaddress;
        private MessageAttribute _attribute;
        private ushort _cost;
        private DateTime _datetime;
        /// <summary>
        /// Created once in the constructor and afterwards only cleared or refilled, so a reference
        /// taken from Lines stays tied to this message.
        /// </summary>
        private List<string> _lines;
        private ControlLineProcessor _controllineprocessor;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BaseMessage() {
            _toname = string.Empty;
            _fmname = string.Empty;
            _subject = string.Empty;
            Lines = new List<string>();
            // The processor is given this message, so the two refer to each other; Clear resets it
            // and AssignInternal copies it along with the header fields.
            ControlLineProcessor = new ControlLineProcessor(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Clear() {
            // The addresses are value types: Reset is called on the fields, since a property
            // would hand back a copy and leave the message's own address as it was.
            _originaddress.Reset();
            _destinationaddress.Reset();
            Attribute = default(MessageAttribute);
            Cost = 0;
            DateTime = DateTime.MinValue;
            ToName = string.Empty;
            FmName = string.Empty;
            Subject = string.Empty;
            // Emptied in place rather than replaced, so a list handed out earlier sees the message
            // become empty.
            Lines.Clear();
            ControlLineProcessor.Reset();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected byte[] NullPad(string text, int length) {
            // A new array is all zeros, so the result is whatever EncodeString yields for the text
            // followed by zero bytes up to length; an encoded text longer than length makes CopyTo
            // throw.
            byte[] ret = new byte[length];
            byte[] bid = PropertyHelper.EncodeString(text);
            bid.CopyTo(ret, 0);
            return ret;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void AssignInternal(BaseMessage source) {
            // The addresses are value types, so assigning them copies them: this message shares
            // no address with the source.
            OriginAddress = source.OriginAddress;
            DestinationAddress = source.DestinationAddress;
            Attribute = source.Attribute;
            Cost = source.Cost;
            DateTime = source.DateTime;
            ToName = source.ToName;
            FmName = source.FmName;
            Subject = source.Subject;
            // Cleared and refilled rather than replaced, so this message keeps its own list;
            // afterwards both lists hold the same strings, but changing one list does not change
            // the other.
            Lines.Clear();
            Lines.AddRange(source.Lines);
            ControlLineProcessor.Assign(source.ControlLineProcessor);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] LinesAsBytes() {
            StringBuilder sb = new StringBuilder();
            foreach (String s in Lines) {
                // AppendLine ends every line, the last one included, with Environment.NewLine, so
                // the byte form depends on the platform's line ending.
                sb.AppendLine(s);
            }
            return Encoding.GetEncoding(437).GetBytes(sb.ToString());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<string> ApplyCharSet(List<string> source) {
            Encoding ibm437 = Encoding.GetEncoding(437);
            // Without a CHRS control line the target is code page 437 as well, so the round trip
            // gives the text back except for characters that code page 437 cannot represent.
            Encoding enc = ControlLineProcessor.ChrsLine != null ? ControlLineProcessor.ChrsLine.Encoder : Encoding.GetEncoding(437);

            List<string> ret = new List<string>();
            foreach (string s in source) {
                // Each line is encoded to code page 437 bytes, and those bytes are decoded with
                // the chosen encoding, so text read as 437 is reinterpreted in the message's own
                // character set.
                ret.Add(enc.GetString(ibm437.GetBytes(s)));
            }

            return ret;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString() {
            // Only header fields are listed; body lines and control lines are not part of this
            // text.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(String.Format("OriginAddress: {0}", OriginAddress));
            sb.AppendLine(String.Format("DestinationAddress: {0}", DestinationAddress));
            sb.AppendLine(String.Format("Attribute: {0}", Attribute));
            sb.AppendLine(String.Format("Cost: {0}", Cost));
            sb.AppendLine(String.Format("DateTime: {0}", PropertyHelper.FtsDateTimeString(DateTime)));
            sb.AppendLine(String.Format("ToName: {0}", ToName));
            sb.AppendLine(String.Format("FmName: {0}", FmName));
            sb.AppendLine(String.Format("Subject: {0}", Subject));
            return sb.ToString();
        }

        public FtsAddress OriginAddress {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _originaddress; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _originaddress = value; }
        }

        public FtsAddress DestinationAddress {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _destinationaddress; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _destinationaddress = value; }
        }

        public MessageAttribute Attribute {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _attribute; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _attribute = value; }
        }

        public string AttributeAsString {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                StringBuilder sb = new StringBuilder();
                // Every enum member is tested, so a combined member, or one whose value is zero
                // (HasFlag is true for zero), also shows up; two separate flags set give their
                // names joined as "A, B".
                foreach (MessageAttribute ma in Enum.GetValues(typeof(MessageAttribute))) {
                    if (this.Attribute.HasFlag(ma)) {
                        if (sb.Length > 0) sb.Append(", ");
                        sb.Append(ma.ToString());
                    }
                }
                return sb.ToString();
            }
        }

        public ushort Cost {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _cost; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _cost = value; }
        }

        public DateTime DateTime {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _datetime; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _datetime = value; }
        }

        public string ToName {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _toname; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _toname = PropertyHelper.CheckStringLength(string.IsNullOrEmpty(value) ? string.Empty : value, "ToName", 0, 35); }
        }

        public string FmName {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _fmname; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _fmname = PropertyHelper.CheckStringLength(string.IsNullOrEmpty(value) ? string.Empty : value, "FmName", 0, 35); }
        }

        public string Subject {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _subject; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _subject = PropertyHelper.CheckStringLength(string.IsNullOrEmpty(value) ? string.Empty : value, "Subject", 0, 71); }
        }

        public List<string> Lines {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _lines; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { _lines = value; }
        }

        public List<string> LinesLessCtlA {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { 
                List<string> ret = new List<string>();
                for (int i=0; i<Lines.Count; i++) {
                    // Only the first line is dropped when it begins with AREA: in any letter case;
                    // a later line that begins with AREA: stays in the body.
                    if ((i == 0) && (Lines[i].ToUpper().StartsWith("AREA:"))) continue;
                    // Lines opening with the 0x01 or 0x04 character are left out wherever they
                    // appear.
                    if (Lines[i].StartsWith("\x01")) continue;
                    if (Lines[i].StartsWith("\x04")) continue;
                    ret.Add(Lines[i]);
                }
                return ret;
            }
        }

        public ControlLineProcessor ControlLineProcessor {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _controllineprocessor;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { _controllineprocessor = value;}
        }

        public virtual int Size {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                int total = 0;
                foreach (string line in Lines) {
                    // Each line counts one more than its length, and a null or empty line counts
                    // 1; lines "Hi" and "" give 3 + 1 = 4. Length counts characters, not encoded
                    // bytes.
                    if (string.IsNullOrEmpty(line)) {
                        total++;
                    } else {
                        total += (line.Length + 1);
                    }
                }
                return total;
            }
        }

        public string FmNameWithAddress {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return String.Format("{0} <{1}>", FmName, OriginAddress); }
        }

        public string ToNameWithAddress {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return String.Format("{0} <{1}>", ToName, DestinationAddress); }
        }
    }
}
