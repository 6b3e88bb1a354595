/*
 * Extends the base message with the fields kept for a stored message: a file name, a read count,
 * the numbers of the message it replies to and of its next reply, a StoredMessageDetails object
 * and an optional StoredMessageHelper parent. Clear resets the base fields and these fields in
 * place. Size adds the helper's fixed header size to the body size.
 */
using System.IO;
using TalveTor.Fts.Common.Helpers;
using System.Runtime.CompilerServices;

namespace TalveTor.Fts.Common.Messages {
    public class StoredMessage : BaseMessage {

        private string _filename;
        private ushort _timesread;
        private ushort _replyto;
        private ushort _nextreply;

        private StoredMessageDetails _readdetails;
        private StoredMessageHelper _parent;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StoredMessage() : this(null) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StoredMessage(StoredMessageHelper parent) {
            // The details object gets a back-reference to this message; it is created once and
            // reset by Clear, never replaced.
            ReadDetails = new StoredMessageDetails(this);
            Parent = parent;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Clear() {
            // Base fields are cleared first; Parent is left as it is, so a cleared message stays
            // tied to its helper.
            base.Clear();
            // FileName is null after construction, but after Clear it is empty.
            FileName = string.Empty;
            TimesRead = 0;
            ReplyTo = 0;
            NextReply = 0;
            ReadDetails.Reset();
        }

        public string FileName {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _filename; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _filename = value; }
        }

        public ushort TimesRead {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _timesread; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _timesread = value; }
        }

        public ushort ReplyTo {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _replyto; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _replyto = value; }
        }

        public ushort NextReply {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _nextreply; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _nextreply = value; }
        }

        public StoredMessageDetails ReadDetails {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _readdetails; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { _readdetails = value; }
        }

        public override int Size {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // With a body of lines "Hi" and "", base.Size is 4, so the result is HeaderSize +
                // 5.
                return StoredMessageHelper.HeaderSize + base.Size + 1;
            }
        }

        public string JustFileName {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // Strips the directory part; a null FileName gives null.
                return Path.GetFileName(FileName);
            }
        }

        public StoredMessageHelper Parent {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _parent; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { _parent = value; }
        }
    }
}
