/*
 * Parses one ARJ per-file header from a BinaryReader and exposes its fields as settable
 * properties. Read runs the base class's Read and then seeks past CompressedSize bytes, leaving
 * the stream just beyond this entry's packed data. ReadInternal is the override that reads the
 * fields in a fixed order after base.ReadInternal: eight single bytes, a DOS date-time, the sizes
 * and CRC, two 16-bit values, two chapter bytes, an optional block of four 32-bit values, then the
 * name and comment.
 */
using System;
using System.IO;
using TalveTor.Fts.Common.Helpers;

namespace TalveTor.IO.Compression.Arj
{
    public class FileHeader : BaseHeader
	{
        /// <summary>
        /// Backing fields follow the header layout in the order ReadInternal fills them, and each
        /// one is exposed through a plain get/set property.
        /// </summary>
        private byte firstHeaderSize;
        private byte archiverVersion;
        private byte minimumVersion;
        private FileHostOS hostOS;
        private FileFlags flags;
        private byte method;
        private byte fileType;
        private byte reserved;
        private int modified;
		private int compressedSize;
		private int originalSize;
		private int originalCrc;
		private ushort filespecPosition;
		private ushort fileAccessMode;
		private byte firstChapter;
        private byte lastChapter;

        /// <summary>
        /// These are filled only when ArchiverVersion is above 6. For older headers they keep their
        /// previous contents, which are zero after Reset.
        /// </summary>
        private int extraData_ExtendedFilePosition;
        private int extraData_LastAccessed;
        private int extraData_Created;
        private int extraData_OriginalFileSize;
		
        private string fileName;
        private string comment;

        /// <summary>
        /// The prefix is passed straight to BaseHeader; this class does not read it itself.
        /// </summary>
        public FileHeader(PrefixHeader prefix)
            : base(prefix)
        {
        }

        /// <summary>
        /// Clears the base part first and then this class's fields, so the same header object can
        /// be read again without leftover values.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            FirstHeaderSize = 0;
            ArchiverVersion = 0;
            MinimumVersion = 0;
            // HostOS is reset to the named member WIN32, while Flags is reset to a literal zero.
            HostOS = FileHostOS.WIN32;
            Flags = 0;
            Method = 0;
            FileType = 0;
            Reserved = 0;
            Modified = 0;
            CompressedSize = 0;
            OriginalSize = 0;
            OriginalCrc = 0;
            FilespecPosition = 0;
            FileAccessMode = 0;
            FirstChapter = 0;
            LastChapter = 0;

            ExtraData_ExtendedFilePosition = 0;
            ExtraData_LastAccessed = 0;
            ExtraData_Created = 0;
            ExtraData_OriginalFileSize = 0;

            FileName = string.Empty;
            Comment = string.Empty;
        }

        /// <summary>
        /// BinaryReader reads every value little-endian, and each call consumes bytes at the
        /// current position, so reordering these lines would assign bytes to the wrong fields.
        /// Before the optional block, 30 bytes are consumed: 8 single bytes, four 32-bit values
        /// (16), two 16-bit values (4) and two chapter bytes (2).
        /// </summary>
        protected override void ReadInternal(BinaryReader reader)
        {
            base.ReadInternal(reader);

            FirstHeaderSize = reader.ReadByte();
            ArchiverVersion = reader.ReadByte();
            MinimumVersion = reader.ReadByte();
            HostOS = (FileHostOS) reader.ReadByte();
            Flags = (FileFlags) reader.ReadByte();
            Method = reader.ReadByte();
            FileType = reader.ReadByte();
            Reserved = reader.ReadByte();
            // Modified holds a packed DOS date and time, which ModifiedTime converts on demand.
            Modified = reader.ReadInt32();

            CompressedSize = reader.ReadInt32();
            OriginalSize = reader.ReadInt32();
            OriginalCrc = reader.ReadInt32();
            FilespecPosition = reader.ReadUInt16();
            FileAccessMode = reader.ReadUInt16();
            FirstChapter = reader.ReadByte();
            LastChapter = reader.ReadByte();

            // For example, a header with ArchiverVersion 7 consumes 16 more bytes here before the
            // name, while a header with version 6 goes straight to the name.
            if (ArchiverVersion > 6)
            {
                ExtraData_ExtendedFilePosition = reader.ReadInt32();
                ExtraData_LastAccessed = reader.ReadInt32();
                ExtraData_Created = reader.ReadInt32();
                ExtraData_OriginalFileSize = reader.ReadInt32();
            }

            // The name is read before the comment; swapping these two lines would swap the values.
            FileName = ReadNullTermString(reader);
            Comment = ReadNullTermString(reader);
        }

        public override void Read(BinaryReader reader)
        {
            // The seek is relative to the current position, so it depends on base.Read leaving the
            // stream at the end of the header. It also needs a seekable stream.
            base.Read(reader);

            // Skip compressed data
            reader.BaseStream.Seek(CompressedSize, SeekOrigin.Current);
        }

        public byte FirstHeaderSize
        {
            get { return firstHeaderSize; }
            set { firstHeaderSize = value; }
        }

        public byte ArchiverVersion
        {
            get { return archiverVersion; }
            set { archiverVersion = value; }
        }

        public byte MinimumVersion
        {
            get { return minimumVersion; }
            set { minimumVersion = value; }
        }

        public FileHostOS HostOS
        {
            get { return hostOS; }
            set { hostOS = value; }
        }

        public FileFlags Flags
        {
            get { return flags; }
            set { flags = value; }
        }

        public byte Method
        {
            get { return method; }
            set { method = value; }
        }

        public byte FileType
        {
            get { return fileType; }
            set { fileType = value; }
        }

        public byte Reserved
        {
            get { return reserved; }
            set { reserved = value; }
        }

        public int Modified
        {
            get { return modified; }
            set { modified = value; }
        }

        /// <summary>
        /// Computed from Modified on every get; it has no backing field and no setter.
        /// </summary>
        public DateTime ModifiedTime
        {
            get { return FileHelper.DosFileDateToDateTime(Modified); }
        }

        public int CompressedSize
        {
            get { return compressedSize; }
            set { compressedSize = value; }
        }

        public int OriginalSize
        {
            get { return originalSize; }
            set { originalSize = value; }
        }

        public int OriginalCrc
        {
            get { return originalCrc; }
            set { originalCrc = value; }
        }

        public ushort FilespecPosition
        {
            get { return filespecPosition; }
            set { filespecPosition = value; }
        }

        public ushort FileAccessMode
        {
            get { return fileAccessMode; }
            set { fileAccessMode = value; }
        }

        public byte FirstChapter
        {
            get { return firstChapter; }
            set { firstChapter = value; }
        }

        public byte LastChapter
        {
            get { return lastChapter; }
            set { lastChapter = value; }
        }

        public int ExtraData_ExtendedFilePosition
        {
            get { return extraData_ExtendedFilePosition; }
            set { extraData_ExtendedFilePosition = value; }
        }

        public int ExtraData_LastAccessed
        {
            get { return extraData_LastAccessed; }
            set { extraData_LastAccessed = value; }
        }

        public int ExtraData_Created
        {
            get { return extraData_Created; }
            set { extraData_Created = value; }
        }

        public int ExtraData_OriginalFileSize
        {
            get { return extraData_OriginalFileSize; }
            set { extraData_OriginalFileSize = value; }
        }

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }
    }
}
