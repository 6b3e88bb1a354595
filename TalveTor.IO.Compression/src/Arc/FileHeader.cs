/*
 * Decodes one archive member header whose layout depends on the version type copied at
 * construction from an already-read PrefixHeader. Read calls ReadInternal to clear the per-member
 * properties and fill name, size, DOS date and time, CRC and, for newer headers, a separate
 * length. For file headers it then seeks past Size bytes so the stream sits after the stored data.
 * Old-style headers are relabelled by ReadInternal as version 2 of type FileHeader, so Version and
 * VersionType can change during a read.
 */
using System;
using System.IO;
using TalveTor.Fts.Common.Helpers; 

namespace TalveTor.IO.Compression.Arc
{
    public class FileHeader
    {
        private byte marker = 0;
        /// <summary>
        /// Raw prefix version byte; PackMethodText switches on it, so after an old-style read it
        /// reports the text for version 2.
        /// </summary>
        private byte version = 0;
        private VersionType versionType = VersionType.Unknown;
        private string name = string.Empty;
        private Int32 size = 0;
        private UInt16 date = 0;
        private UInt16 time = 0;
        private UInt16 crc = 0;
        private Int32 length = 0;
        private string remark = string.Empty;
        private string path = string.Empty;

        /// <summary>
        /// The prefix must already have been read, since only its marker, version and derived type
        /// are copied and nothing else from it is kept.
        /// </summary>
        public FileHeader(PrefixHeader prefix)
        {
            this.marker = prefix.Marker;
            this.version = prefix.Version;
            this.versionType = prefix.VersionType;
        } 

        /// <summary>
        /// Reset the property fields for a new read action
        /// </summary>
        public void Reset()
        {
            // Marker, version and version type are left untouched, so the object keeps its prefix
            // identity across repeated reads.
            this.Name = string.Empty;
            this.Size = 0;
            this.Date = 0;
            this.Time = 0;
            this.Crc = 0;
            this.Length = 0;
            this.Remark = string.Empty;
            this.Path = string.Empty;
        }

        /// <summary>
        /// Read reader content into fields for type payload
        /// </summary>
        /// <param name="reader"></param>
        protected void ReadInternal( BinaryReader reader)
        {
            // Clearing first means an Unknown, InfoItem or EndOfFile type, which matches no case
            // below, consumes no bytes and leaves every property empty.
            this.Reset();
            switch(this.VersionType)
            {
                case VersionType.OldStyle:
                    // Old-style layout is 13 name bytes, Int32 size, date, time and CRC, 23 bytes
                    // in all, with no separate length field.
                    this.Name = PropertyHelper.DecodeBytes(reader.ReadBytes(13));
                    this.Size  = reader.ReadInt32();
                    this.Date = reader.ReadUInt16();
                    this.Time = reader.ReadUInt16();
                    this.Crc = reader.ReadUInt16();
                    // With no stored length, Length mirrors Size, and relabelling the header as
                    // FileHeader also changes the branch Read takes afterwards.
                    this.Length = this.Size;
                    this.version = 2;
                    this.versionType = VersionType.FileHeader;
                    break;
                case VersionType.FileHeader:
                case VersionType.ControlItem:
                    // File headers and control items add an Int32 length after the CRC, 27 bytes
                    // in all.
                    this.Name = PropertyHelper.DecodeBytes(reader.ReadBytes(13));
                    this.Size  = reader.ReadInt32();
                    this.Date = reader.ReadUInt16();
                    this.Time = reader.ReadUInt16();
                    this.Crc = reader.ReadUInt16();
                    this.Length = reader.ReadInt32();
                    break;
            }
        }

        /// <summary>
        /// Read file header payload and skip forward to next header
        /// </summary>
        /// <param name="reader"></param>
        public void Read(BinaryReader reader)
        {
            ReadInternal(reader);
            // This switch sees the type after ReadInternal, so an old-style header has already
            // become FileHeader and takes the seek branch.
            switch(this.VersionType)
            {
                case VersionType.OldStyle:
                    // no skip required for remaining data belongs to same version payload
                    break;
                case VersionType.FileHeader:
                    // skip forward data from payload
                    reader.BaseStream.Seek(this.Size, SeekOrigin.Current);
                    break;
                case VersionType.ControlItem:
                    // no skip required for remaining data belongs to same version payload
                    break;
            }
        }

        public Byte Marker
        {
            get { return this.marker; }
        }

        public Byte Version
        {
            get { return this.version; }
        }

        public VersionType VersionType
        {
            get { return this.versionType; }
        }

        /// <summary>
        /// Filename
        /// </summary>
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        /// <summary>
        /// Length of compressed data in bytes
        /// </summary>
        public Int32 Size
        {
            get { return this.size; }
            set { this.size = value; }
        }

        /// <summary>
        /// Date of file
        /// </summary>
        public UInt16 Date
        {
            get { return this.date; }
            set { this.date = value; }
        }

        /// <summary>
        /// Time of file
        /// </summary>
        public UInt16 Time
        {
            get { return this.time; }
            set { this.time = value; }
        }

        /// <summary>
        /// Calculates datetime from Date and Time properties
        /// </summary>
        public DateTime DateTime
        {
            get
            {
                // Date fills the high 16 bits and Time the low 16, e.g. Date 0x1234 and Time
                // 0x5678 give 0x12345678 before FileHelper converts it and one hour is subtracted;
                // Date 0 yields DateTime.MinValue whatever Time holds, and a Date of 0x8000 or
                // more makes the combined Int32 negative.
                return this.Date > 0 ? FileHelper.DosFileDateToDateTime((Int32)(this.Date << 16) + this.Time).AddHours(-1) : DateTime.MinValue;
            }
        }

        /// <summary>
        /// Cyclic redundancy check
        /// </summary>
        public UInt16 Crc
        {
            get { return this.crc; }
            set { this.crc = value; }
        }

        public Int32 Length
        {
            get { return this.length; }
            set { this.length = value; }
        }

        /// <summary>
        /// Description
        /// </summary>
        public string Remark
        {
            get { return this.remark; }
            set { this.remark = value; }
        }

        /// <summary>
        /// Full path of file
        /// </summary>
        public string Path
        {
            get { return this.path; }
            set { this.path = value; }
        }

        /// <summary>
        /// Textual information of compression algorithm
        /// </summary>
        public string PackMethodText
        {
            get
            {
                // Keyed on the raw version byte, not VersionType; version 0 and anything from 12
                // up, including 20 to 39, get the default text.
                switch (this.Version)
                {
                    case 1:
                    case 2:
                        return "Uncompressed packed (old style by version 3 written archives)";
                    case 3:
                        return "Uncompressed filled (old style by version 3 written archives)";
                    case 4:
                        return "Uncompressed file stored";
                    case 5:
                    case 6:
                    case 7:
                        return "Compressed file stored";
                    case 8:
                        return "Squeezed file stored";
                    case 9:
                        return "Squashed file stored";
                    case 10:
                        return "Folder 'Squashed' (nothing stored, but folder attributes set in 'Comment'. Compatible to Arc V6.02)";
                    case 11:
                        return "Folder 'Squashed' (nothing stored, but folder attributes set in 'Comment'. Compatible to Arc V7.12)";
                    default:
                        return "Standard compressed file stored";
                }
            }
        }
    }
}
