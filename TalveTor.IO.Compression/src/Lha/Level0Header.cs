using System;
using System.IO;
using System.Runtime.CompilerServices;
using TalveTor.Fts.Common.Helpers;

namespace TalveTor.IO.Compression.Lha
{
    public class Level0Header : BaseHeader
    {
        private byte fileNameLength;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Level0Header(PrefixHeader prefix) : base(prefix)
        {
            FileNameLength = 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Reset()
        {
            base.Reset();
            fileNameLength = 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ReadInternal(BinaryReader reader)
        {
            base.ReadInternal(reader);
            fileNameLength = reader.ReadByte();
            // Slashes become backslashes before the name is split into file and folder. For
            // example, "dir/a.txt" becomes "dir\a.txt".
            string fileName = PropertyHelper.DecodeBytes(reader.ReadBytes(fileNameLength)).Replace('/', '\\');
            // The CRC follows the name bytes directly in the stream.
            FileCrc = reader.ReadUInt16();
            FileName = Path.GetFileName(fileName);
            FilePath = Path.GetDirectoryName(fileName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Read(BinaryReader reader)
        {
            base.Read(reader);
            // After the header, skips CompressedSize bytes of packed data so the next header
            // starts at the current position.
            reader.BaseStream.Seek(CompressedSize, SeekOrigin.Current);
        }

        public byte FileNameLength { [MethodImpl(MethodImplOptions.NoInlining)] get { return fileNameLength; } [MethodImpl(MethodImplOptions.NoInlining)] set { fileNameLength = value; } }
    }
}
