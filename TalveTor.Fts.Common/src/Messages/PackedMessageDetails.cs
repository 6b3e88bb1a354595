/*
 * Records where each field of a packed message sits as byte offsets: marker, to-name, from-name,
 * subject and text. Field lengths come from the gaps between consecutive offsets, so the fields
 * are expected to appear in that ascending order. While IsCorrupt is set, every derived length and
 * Size read as zero. Echomail status depends on AreaName, and the missing-control-info check reads
 * the parent's ControlLineProcessor.
 */
using System.Text;

namespace TalveTor.Fts.Common.Messages
{
    public class PackedMessageDetails
    {
        PackedMessage _parent;

        public PackedMessageDetails(PackedMessage parent)
        {
            Parent = parent;
            // Starts every new instance in the reset, corrupt state, so nothing derived is trusted
            // until the offsets are filled in and IsCorrupt is cleared.
            Clear();
        }

        /// <summary>
        /// Marks the record corrupt and sets each offset to -1, meaning "not found". The text
        /// length becomes zero and both strings become empty, so IsEchomail reads false afterwards.
        /// </summary>
        internal void Clear()
        {
            IsCorrupt = true;
            MarkerOffset = -1;
            ToNameOffset = -1;
            FmNameOffset = -1;
            SubjectOffset = -1;
            TextOffset = -1;
            ResyncOffset = -1;
            ResyncSuccessful = false;
            TextLen = 0;
            StatusMessage = string.Empty;
            AreaName = string.Empty;
        }

        public override string ToString()
        {
            StringBuilder s = new StringBuilder();
            s.AppendLine(string.Format(@"     Is Corrupt : {0}", IsCorrupt));
            // Reading IsMissingControlInfo goes through Parent.ControlLineProcessor, so this dump
            // needs a parent to be set.
            s.AppendLine(string.Format(@" Control Info ? : {0}", IsMissingControlInfo));
            s.AppendLine(string.Format(@"           Size : {0}", Size));
            s.AppendLine(string.Format(@"Marker Address  : {0}", MarkerOffset));
            s.AppendLine(string.Format(@" To Name Address: {0}", ToNameOffset));
            s.AppendLine(string.Format(@" To Name Length : {0}", ToNameLen));
            s.AppendLine(string.Format(@" Fm Name Address: {0}", FmNameOffset));
            s.AppendLine(string.Format(@" Fm Name Length : {0}", FmNameLen));
            s.AppendLine(string.Format(@"Subject Address : {0}", SubjectOffset));
            s.AppendLine(string.Format(@"Subject Length  : {0}", SubjectLen));
            s.AppendLine(string.Format(@"   Text Address : {0}", TextOffset));
            s.AppendLine(string.Format(@"   Text Length  : {0}", TextLen));
            s.AppendLine(string.Format(@" Status Message : {0}", StatusMessage));
            s.AppendLine(string.Format(@"     Area Name  : {0}", AreaName));
            s.AppendLine(string.Format(@"    Is EchoMail : {0}", IsEchomail));
            return s.ToString();
        }

        public PackedMessage Parent
        {
            get { return _parent; }
            private set { _parent = value; }
        }

        public bool IsCorrupt
        {
            get;
            internal set;
        }

        /// <summary>
        /// Only applies to messages that have an area line. Netmail without one always reports
        /// false.
        /// </summary>
        public bool IsMissingControlInfo
        {
            get
            {
                ControlLineProcessor clp = Parent.ControlLineProcessor;
                if (clp.AreaLine != null)
                {
                    // An echomail counts as incomplete when the tear line is absent, or when the
                    // PATH or SEEN-BY address list is empty.
                    if (clp.TearLine == null || clp.PathAddresses.AddressCount == 0 || clp.SeenByAddresses.AddressCount == 0)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public long MarkerOffset
        {
            get;
            internal set;
        }

        public long Size
        {
            get
            {
                // Spans from the marker to the end of the text. For example, marker 10, text
                // offset 100 and text length 50 give 140.
                return IsCorrupt ? 0 : (TextOffset + TextLen) - MarkerOffset;
            }
        }

        public long ToNameOffset
        {
            get;
            internal set;
        }

        public long ToNameLen
        {
            get
            {
                // The to-name runs up to where the from-name starts. For example, offsets 24 and
                // 36 give a length of 12.
                return IsCorrupt ? 0 : FmNameOffset - ToNameOffset;
            }
        }

        public long FmNameOffset
        {
            get;
            internal set;
        }

        public long FmNameLen
        {
            get
            {
                // The from-name ends where the subject begins.
                return IsCorrupt ? 0 : SubjectOffset - FmNameOffset;
            }
        }

        public long SubjectOffset
        {
            get;
            internal set;
        }

        public long SubjectLen
        {
            get
            {
                // The subject ends where the text begins.
                return IsCorrupt ? 0 : TextOffset - SubjectOffset;
            }
        }

        public long TextOffset
        {
            get;
            internal set;
        }

        public long TextLen
        {
            get;
            internal set;
        }

        public long ResyncOffset
        {
            get;
            internal set;
        }

        public bool ResyncSuccessful
        {
            get;
            set;
        }

        public string StatusMessage
        {
            get;
            set;
        }

        public string AreaName
        {
            get;
            set;
        }

        public bool IsEchomail
        {
            get
            {
                // Any non-empty area name marks the message as echomail.
                return !string.IsNullOrEmpty(AreaName);
            }
        }
    }
}
