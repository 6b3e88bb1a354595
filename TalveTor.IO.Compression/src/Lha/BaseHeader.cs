using System;
using System.IO;
using System.Runtime.CompilerServices;
using TalveTor.Fts.Common.Helpers;

namespace TalveTor.IO.Compression.Lha
{
    public class BaseHeader
    {
        private byte headerSize;
        private byte headerChecksum;
        private string method;
        private int compressedSize;
        private int uncompressedSize;
        private int date;
        private byte attribute;
        private byte levelIdentifier;
        private string fileName;
        private ushort fileCrc;
        private string filePath;
        private string comment;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BaseHeader(PrefixHeader prefix)
        {
            headerSize = 0;
            headerChecksum = 0;
            method = String.Empty;
            compressedSize = 0;
            uncompressedSize = 0;
            date = 0;
            attribute = 0;
            levelIdentifier = 0;
            headerSize = prefix.HeaderSize;
            headerChecksum = prefix.HeaderChecksum;
            method = prefix.Method;
            compressedSize = prefix.CompressedSize;
            uncompressedSize = prefix.UncompressedSize;
            date = prefix.Date;
            attribute = prefix.Attribute;
            levelIdentifier = prefix.LevelIdentifier;
            FileName = String.Empty;
            FileCrc = 0;
            FilePath = String.Empty;
            Comment = String.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Reset()
        {
            FileName = String.Empty;
            FileCrc = 0;
            FilePath = String.Empty;
            Comment = String.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void ReadInternal(BinaryReader reader)
        {
            Reset();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Read(BinaryReader reader)
        {
            ReadInternal(reader);
        }

        public byte HeaderSize { [MethodImpl(MethodImplOptions.NoInlining)] get { return headerSize; } }
        public byte HeaderChecksum { [MethodImpl(MethodImplOptions.NoInlining)] get { return headerChecksum; } }
        public string Method { [MethodImpl(MethodImplOptions.NoInlining)] get { return method; } }
        public int CompressedSize { [MethodImpl(MethodImplOptions.NoInlining)] get { return compressedSize; } [MethodImpl(MethodImplOptions.NoInlining)] set { compressedSize = value; } }
        public int UncompressedSize { [MethodImpl(MethodImplOptions.NoInlining)] get { return uncompressedSize; } }
        public int Date { [MethodImpl(MethodImplOptions.NoInlining)] get { return date; } }
        public virtual DateTime DateTime { [MethodImpl(MethodImplOptions.NoInlining)] get { return FileHelper.DosFileDateToDateTime(date); } }
        public byte Attribute { [MethodImpl(MethodImplOptions.NoInlining)] get { return attribute; } }
        public byte LevelIdentifier { [MethodImpl(MethodImplOptions.NoInlining)] get { return levelIdentifier; } }
        public string FileName { [MethodImpl(MethodImplOptions.NoInlining)] get { return fileName; } [MethodImpl(MethodImplOptions.NoInlining)] set { fileName = value; } }
        public ushort FileCrc { [MethodImpl(MethodImplOptions.NoInlining)] get { return fileCrc; } [MethodImpl(MethodImplOptions.NoInlining)] set { fileCrc = value; } }
        public string FilePath { [MethodImpl(MethodImplOptions.NoInlining)] get { return filePath; } [MethodImpl(MethodImplOptions.NoInlining)] set { filePath = value; } }
        public string Comment { [MethodImpl(MethodImplOptions.NoInlining)] get { return comment; } [MethodImpl(MethodImplOptions.NoInlining)] set { comment = value; } }
    }
}
