using System;
using System.IO;
using System.Text;
using TalveTor.Fts.Common.Helpers;

namespace TalveTor.IO.Compression.Zip {
    /// <summary>
    /// One central-directory record (signature 0x02014b50): name, sizes, CRC, DOS date and method
    /// of an entry. Read reuses the instance for each record in turn.
    /// </summary>
    public class ZipFileHeader {
        private const uint Signature = 0x02014b50;

        /// <summary>
        /// False, with the stream moved past the signature only, when the record does not start
        /// here.
        /// </summary>
        public bool Read(BinaryReader reader) {
            if (reader.ReadUInt32() != Signature) return false;
            reader.ReadBytes(4); // version made by, version needed
            ushort flags = reader.ReadUInt16();
            Method = reader.ReadUInt16();
            ushort time = reader.ReadUInt16();
            ushort date = reader.ReadUInt16();
            Crc = reader.ReadInt32();
            CompressedSize = reader.ReadInt32();
            OriginalSize = reader.ReadInt32();
            ushort nameLength = reader.ReadUInt16();
            ushort extraLength = reader.ReadUInt16();
            ushort commentLength = reader.ReadUInt16();
            reader.ReadBytes(12); // disk number, internal and external attributes, local header offset
            // Flag bit 11 marks UTF-8 names and comments; without it they are in code page 437.
            Func<byte[], string> decode = (flags & 0x0800) != 0 ? (Func<byte[], string>)Encoding.UTF8.GetString : PropertyHelper.DecodeBytes;
            FileName = decode(reader.ReadBytes(nameLength));
            reader.ReadBytes(extraLength);
            Comment = decode(reader.ReadBytes(commentLength));
            DateTime = FileHelper.DosFileDateToDateTime((date << 16) + time);
            return true;
        }

        public string CompressionMethodToString(ushort method) {
            switch (method) {
                case 0: return "Stored";
                case 8: return "Deflated";
                default: return string.Format("Method {0}", method);
            }
        }

        public string FileName { get; private set; }
        public int OriginalSize { get; private set; }
        public int CompressedSize { get; private set; }
        public int Crc { get; private set; }
        public DateTime DateTime { get; private set; }
        public string Comment { get; private set; }
        public ushort Method { get; private set; }
    }
}
