using System;
using System.IO;
using TalveTor.Fts.Common.Helpers;

namespace TalveTor.IO.Compression.Rar4
{
    /// <summary>
    /// Start of every RAR 4 block: CRC, type, flags and size of the header, plus a 4-byte added
    /// size (the packed data) when flag 0x8000 is set.
    /// </summary>
    public class BlockHeader
    {
        public const byte MainType = 0x73;
        public const byte FileType = 0x74;
        public const byte EndType = 0x7B;

        public void Read(BinaryReader reader)
        {
            this.Start = reader.BaseStream.Position;
            reader.ReadUInt16(); // header CRC
            this.Type = reader.ReadByte();
            this.Flags = reader.ReadUInt16();
            this.Size = reader.ReadUInt16();
            this.AddSize = (this.Flags & 0x8000) != 0 ? reader.ReadUInt32() : 0;
            // A header shorter than these fields would never move the stream on.
            if (this.Size < 7)
                throw new Exception(String.Format("Invalid block size {0} at offset {1}.", this.Size, this.Start));
        }

        /// <summary>
        /// Moves the stream to the next block, past this header and its added data.
        /// </summary>
        public void Skip(BinaryReader reader)
        {
            reader.BaseStream.Seek(this.Start + this.Size + this.AddSize, SeekOrigin.Begin);
        }

        public long Start { get; private set; }
        public byte Type { get; private set; }
        public ushort Flags { get; private set; }
        public ushort Size { get; private set; }
        public uint AddSize { get; private set; }
    }

    /// <summary>
    /// The fields of a file block (type 0x74) that follow the block header; its added size is the
    /// packed size.
    /// </summary>
    public class FileHeader
    {
        public void Read(BinaryReader reader, BlockHeader block)
        {
            this.UnpackedSize = reader.ReadInt32();
            reader.ReadByte(); // host OS
            this.FileCrc = reader.ReadInt32();
            this.DateTime = FileHelper.DosFileDateToDateTime(reader.ReadInt32());
            reader.ReadByte(); // version to unpack
            this.Method = reader.ReadByte();
            ushort nameSize = reader.ReadUInt16();
            reader.ReadUInt32(); // attributes
            // Flag 0x0100: high 32 bits of both sizes follow.
            if ((block.Flags & 0x0100) != 0)
                reader.ReadBytes(8);
            // A Unicode name (flag 0x0200) follows the OEM name after a zero byte, where decoding stops.
            this.FileName = PropertyHelper.DecodeBytes(reader.ReadBytes(nameSize));
            this.IsDirectory = (block.Flags & 0x00E0) == 0x00E0;
        }

        public int UnpackedSize { get; private set; }
        public int FileCrc { get; private set; }
        public DateTime DateTime { get; private set; }
        public byte Method { get; private set; }
        public string FileName { get; private set; }
        public bool IsDirectory { get; private set; }
    }
}
