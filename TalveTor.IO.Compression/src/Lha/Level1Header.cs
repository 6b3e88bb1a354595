using System;
using System.IO;
using System.Runtime.CompilerServices;
using TalveTor.Fts.Common.Helpers;

namespace TalveTor.IO.Compression.Lha
{
    public class Level1Header : Level0Header
    {
        private char osID;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Level1Header(PrefixHeader prefix) : base(prefix)
        {
            OsID = 'M';
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Reset()
        {
            base.Reset();
            OsID = 'M';
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ReadInternal(BinaryReader reader)
        {
            // The level-0 part comes first: name length, name and CRC. The OS ID and extended
            // headers follow.
            base.ReadInternal(reader);
            OsID = (char)reader.ReadByte();
            while(reader.BaseStream.Position < reader.BaseStream.Length - 1)
            {
                ushort size = reader.ReadUInt16();
                // Each extended header's size is subtracted, so CompressedSize ends as the size of
                // the packed data alone. For example, 120 with one 20-byte extended header becomes
                // 100.
                CompressedSize -= size;
                if (size == 0x0000)
                    return;
                byte type = reader.ReadByte();
                // The size includes the two size bytes and the type byte, so a size of 10 leaves 7
                // data bytes.
                byte[] rawdata = reader.ReadBytes(size - 0x03);
                switch(type)
                {
                    case 0x00 : // Common
                        break;
                    case 0x01 : // File Name
                        FileName = PropertyHelper.DecodeBytes(rawdata).Replace('\u00A0', Path.DirectorySeparatorChar);
                        break;
                    case 0x02 : // Folder Name
                        FilePath = PropertyHelper.DecodeBytes(rawdata).Replace('\u00A0', Path.DirectorySeparatorChar);
                        break;
                    case 0x39 : // Old Unknown
                        break;
                    case 0x3F : // Comment
                        Comment = PropertyHelper.DecodeBytes(rawdata);
                        break;
                }
            }
        }

        public char OsID { [MethodImpl(MethodImplOptions.NoInlining)] get { return osID; } [MethodImpl(MethodImplOptions.NoInlining)] set { osID = value; } }
    }
}
