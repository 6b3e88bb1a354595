using System;
using System.IO;

namespace TalveTor.IO.Compression.Rar5
{
    /// <summary>
    /// Shared part of every RAR5 header. The prefix (CRC, size, type, flags) is read before the
    /// header is created; Read checks that the header consumed exactly the size the prefix gives.
    /// </summary>
    public class BaseHeader
    {
        private readonly long size;
        private readonly int prefixBytes;

        public BaseHeader(PrefixHeader prefix)
        {
            this.Flags = (HeaderFlags)prefix.Flags.Value;
            this.size = prefix.Size.Value;
            // The size counts from the type field on, and type and flags are already consumed.
            this.prefixBytes = prefix.Type.BytesRead + prefix.Flags.BytesRead;
        }

        public virtual void Reset()
        {
        }

        protected virtual void ReadInternal(BinaryReader reader)
        {
            this.Reset();
        }

        /// <summary>
        /// SizeDelta takes off bytes that a header reads from beyond its own end, such as the start
        /// of the data area.
        /// </summary>
        public virtual void Read(BinaryReader reader)
        {
            long startPosition = reader.BaseStream.Position;
            this.SizeDelta = 0;
            this.ReadInternal(reader);
            long sizeWeRead = reader.BaseStream.Position - startPosition + this.prefixBytes + this.SizeDelta;
            if (sizeWeRead != this.size)
            {
                throw new Exception(String.Format("ERROR: header was expecting to read {0} but read {1}", this.size, sizeWeRead));
            }
        }

        public HeaderFlags Flags { get; private set; }
        public long SizeDelta { get; protected set; }
    }

    /// <summary>
    /// Types of the records in a header's extra area. Main header records and file header records
    /// are numbered separately, so Locator shares its value with FileEncryption.
    /// </summary>
    public enum RecordType
    {
        Locator = 1,
        FileEncryption = 1,
        FileHash = 2,
        FileTime = 3,
        FileVersion = 4,
        FileSystemRedirection = 5,
        UnixOwner = 6,
        ServiceData = 7
    }
}
