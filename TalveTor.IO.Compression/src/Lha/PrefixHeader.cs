using System.IO;
using System.Runtime.CompilerServices;
using TalveTor.Fts.Common.Helpers;

namespace TalveTor.IO.Compression.Lha
{
    /// <summary>
    /// Fixed start of an LHA header. Read takes the size byte first and then 20 more bytes:
    /// checksum 1, method 5, three Int32 fields 12, attribute 1 and level 1. A size below 20 leaves
    /// every other field at its Reset value.
    /// </summary>
    public class PrefixHeader
    {
        private byte headerSize;
        private byte headerChecksum;
        private string method;
        private int compressedSize;
        private int uncompressedSize;
        private int date;
        private byte attribute;
        private byte levelIdentifier;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PrefixHeader() { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Reset()
        {
            HeaderSize = 0;
            HeaderChecksum = 0;
            Method = string.Empty;
            CompressedSize = 0;
            UncompressedSize = 0;
            Date = 0;
            Attribute = 0;
            // The level is set to 0xFF rather than 0, so a header too short to carry a level byte
            // can be told apart from level 0.
            LevelIdentifier = 0xFF;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Read(BinaryReader reader)
        {
            // Reset comes first so a short header cannot keep fields from an earlier Read of the
            // same object.
            Reset();
            HeaderSize = reader.ReadByte();
            // Below this size only the size byte is consumed, and the stream stays one byte past
            // where it started.
            if (HeaderSize >= 0x14) // 20
            {
                HeaderChecksum = reader.ReadByte();
                Method = PropertyHelper.DecodeBytes(reader.ReadBytes(5));
                CompressedSize = reader.ReadInt32();
                UncompressedSize = reader.ReadInt32();
                Date = reader.ReadInt32();
                Attribute = reader.ReadByte();
                LevelIdentifier = reader.ReadByte();
            }
        }

        public byte HeaderSize { [MethodImpl(MethodImplOptions.NoInlining)] get { return headerSize; } [MethodImpl(MethodImplOptions.NoInlining)] set { headerSize = value; } }
        public byte HeaderChecksum { [MethodImpl(MethodImplOptions.NoInlining)] get { return headerChecksum; } [MethodImpl(MethodImplOptions.NoInlining)] set { headerChecksum = value; } }
        public string Method { [MethodImpl(MethodImplOptions.NoInlining)] get { return method; } [MethodImpl(MethodImplOptions.NoInlining)] set { method = value; } }
        public int CompressedSize { [MethodImpl(MethodImplOptions.NoInlining)] get { return compressedSize; } [MethodImpl(MethodImplOptions.NoInlining)] set { compressedSize = value; } }
        public int UncompressedSize { [MethodImpl(MethodImplOptions.NoInlining)] get { return uncompressedSize; } [MethodImpl(MethodImplOptions.NoInlining)] set { uncompressedSize = value; } }
        public int Date { [MethodImpl(MethodImplOptions.NoInlining)] get { return date; } [MethodImpl(MethodImplOptions.NoInlining)] set { date = value; } }
        public byte Attribute { [MethodImpl(MethodImplOptions.NoInlining)] get { return attribute; } [MethodImpl(MethodImplOptions.NoInlining)] set { attribute = value; } }
        public byte LevelIdentifier { [MethodImpl(MethodImplOptions.NoInlining)] get { return levelIdentifier; } [MethodImpl(MethodImplOptions.NoInlining)] set { levelIdentifier = value; } }
    }
}
