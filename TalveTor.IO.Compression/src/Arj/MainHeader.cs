/*
 * Reads the main header body of an ARJ archive in a fixed order. It reads eight single bytes, four
 * 32-bit values, two 16-bit values and two more bytes, then four extra bytes only when
 * ArchiverVersion exceeds 3. It ends with a null-terminated file name and comment. The base Read
 * wraps this, so the bytes consumed here, strings included, must equal the prefix's HeaderSize.
 * Reset supplies a value for every property and runs at the start of each read.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using TalveTor.Fts.Common.Helpers;

namespace TalveTor.IO.Compression.Arj
{
    /// <summary>
    /// The constructor does not call Reset, so until Read runs every property holds its type
    /// default, and FileName and Comment are null rather than empty.
    /// </summary>
    public class MainHeader : BaseHeader
    {
        // Properties
        /// <summary>
        /// Size of main header without extended headers
        /// </summary>
        public byte FirstHeaderSize { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public byte ArchiverVersion { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public byte MinimumVersion { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public MainHostOS HostOS { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public MainFlags Flags { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        /// <summary>
        /// To be increased if any changes to archive format are made
        /// </summary>
        public byte SecurityVersion { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        /// <summary>
        /// Archive type: 2 = normal, 3 = multi-volume, 4 = SFX
        /// </summary>
        public byte FileTpe { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        /// <summary>
        /// Reserved for future expansion
        /// </summary>
        public byte Reserved { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        /// <summary>
        /// MS-DOS system format archive creation time stamp, low byte first
        /// </summary>
        public int Created { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        /// <summary>
        /// Converted on every access from the raw DOS value in Created by FileHelper; nothing is
        /// cached, so changing Created changes this result.
        /// </summary>
        public System.DateTime CreatedTime { [MethodImpl(MethodImplOptions.NoInlining)] get { return FileHelper.DosFileDateToDateTime(this.Created); } }
        /// <summary>
        /// This is NOT a DOS archive attribute like the one stored in local file headers. DOS attribute relates to this archive and is stored into a volume label
        /// </summary>
        public int Modified { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        /// <summary>
        /// Converted on each access from Modified in the same way.
        /// </summary>
        public System.DateTime ModifiedTime { [MethodImpl(MethodImplOptions.NoInlining)] get { return FileHelper.DosFileDateToDateTime(this.Modified); } }
        public int ArchiveSize { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public int SecurityEnvelopeOffset { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public ushort FilespecPosition { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public ushort SecurityEnvelopeLength { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        /// <summary>
        /// Reserved for future encryption use
        /// </summary>
        public byte EncyptionVersion { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        /// <summary>
        /// Last entry chapter
        /// </summary>
        public byte LastChapter { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        /// <summary>
        /// Only available in archiverVersion > 3
        /// </summary>
        public byte ExtraData_ProtectionFactor { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Only available in archiverVersion > 3
        /// </summary>
        public byte ExtraData_Flags { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Only available in archiverVersion > 3
        /// </summary>
        public byte[] ExtraData_Spare { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string FileName { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string Comment { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        #region Construction

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MainHeader(PrefixHeader prefix)
            : base(prefix)
        {
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Reset()
        {
            base.Reset();
            this.FirstHeaderSize = 0;
            this.ArchiverVersion = 0;
            this.MinimumVersion = 0;
            this.HostOS = MainHostOS.WIN32;
            this.Flags = default(MainFlags);
            this.SecurityVersion = 0;
            this.FileTpe = 0;
            this.Reserved = 0;
            this.Created = 0;
            this.Modified = 0;
            this.ArchiveSize = 0;
            this.SecurityEnvelopeOffset = 0;
            this.FilespecPosition = 0;
            this.SecurityEnvelopeLength = 0;
            this.EncyptionVersion = 0;
            this.LastChapter = 0;
            this.ExtraData_ProtectionFactor = 0;
            this.ExtraData_Flags = 0;
            // A two-byte array rather than null, so ExtraData_Spare still holds two bytes when
            // ArchiverVersion is 3 or lower and those bytes are never read.
            this.ExtraData_Spare = new byte[2];
            // Empty strings after Reset, unlike the null values a new instance has before its
            // first read.
            this.FileName = string.Empty;
            this.Comment = string.Empty;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ReadInternal(BinaryReader reader)
        {
            // Runs Reset before any field is read, so no value from an earlier read survives into
            // this one.
            base.ReadInternal(reader);
            // The reads must follow the on-disk layout exactly; moving one read shifts every later
            // field and changes nothing in the total, but misassigns values.
            this.FirstHeaderSize = reader.ReadByte();
            this.ArchiverVersion = reader.ReadByte();
            this.MinimumVersion = reader.ReadByte();
            // The byte is cast without a range check, so a value outside MainHostOS is stored as
            // is; the same holds for Flags on the next line.
            this.HostOS = (MainHostOS)reader.ReadByte();
            this.Flags = (MainFlags)reader.ReadByte();
            this.SecurityVersion = reader.ReadByte();
            this.FileTpe = reader.ReadByte();
            this.Reserved = reader.ReadByte();
            // BinaryReader reads these 32-bit values little-endian, which matches the
            // low-byte-first time stamps.
            this.Created = reader.ReadInt32();
            this.Modified = reader.ReadInt32();
            this.ArchiveSize = reader.ReadInt32();
            this.SecurityEnvelopeOffset = reader.ReadInt32();
            this.FilespecPosition = reader.ReadUInt16();
            this.SecurityEnvelopeLength = reader.ReadUInt16();
            this.EncyptionVersion = reader.ReadByte();
            this.LastChapter = reader.ReadByte();

            // Only the version byte decides whether these four bytes exist; FirstHeaderSize is
            // read but not consulted. With version 3 the fixed part is 30 bytes, and with version
            // 4 it is 34.
            if (this.ArchiverVersion > 3)
            {
                this.ExtraData_ProtectionFactor = reader.ReadByte();
                this.ExtraData_Flags = reader.ReadByte();
                this.ExtraData_Spare = reader.ReadBytes(2);
            }

            // With version 3, a name "A.ARJ" (six bytes with its zero) and an empty comment (one
            // byte) give a body of 30 + 6 + 1 = 37 bytes, which must equal HeaderSize or Read
            // throws.
            this.FileName = this.ReadNullTermString(reader);
            this.Comment = this.ReadNullTermString(reader);
        }
    }
}
