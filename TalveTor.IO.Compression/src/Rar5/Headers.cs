/*
 * Parses archive block headers, and the extra-area records inside them, from a BinaryReader; most
 * counts and flag fields are variable-length integers read through VariableInt. A PrefixHeader
 * reads the leading CRC, size, type and flags. The main-archive and file header classes are built
 * from that prefix and then read their own fields, using flag bits to decide which optional fields
 * are present. In an extra area, each record's size and type come from a PrefixRecord. Known types
 * go to a BaseRecord subclass that reads the body and checks the byte count against the declared
 * size, and other types are skipped by seeking.
 */
using System;
using System.IO;
using System.Text;

namespace TalveTor.IO.Compression.Rar5 {
    /// <summary>
    /// Holds a decoded variable-length integer together with the number of bytes its encoding took,
    /// so callers can subtract a field's encoded width from a declared size, as the record skips
    /// and the data-area seek below do.
    /// </summary>
    public class VariableInt {
        #region Private members

        private long _mValue;
        private byte _mBytesRead;

        #endregion

        public VariableInt() {
            Reset();
        }

        public void Reset() {
            BytesRead = 0;
            Value = 0;
        }

        /// <summary>
        /// Copies both the value and the encoded width into this instance, so the source can be
        /// reused or re-read afterwards without changing what was copied.
        /// </summary>
        public void Assign(VariableInt source) {
            BytesRead = source.BytesRead;
            Value = source.Value;
        }

        /// <summary>
        /// Each byte contributes its low 7 bits, and a set high bit means another byte follows; the
        /// loop stops after at most 10 bytes. ReadByte throws at end of stream, so a truncated
        /// value ends the read with an exception.
        /// </summary>
        public void Read(BinaryReader reader) {
            BytesRead = 0;
            StringBuilder sb = new StringBuilder();

            // read up to 10 bytes, 7 bits of value each
            for (int i = 0; i < 10; i++) {
                // read a byte
                byte b = reader.ReadByte();
                BytesRead++;

                // convert byte to binary string, pad with 0's for down the road, remove the leading bit, and insert into sb
                string bin = Convert.ToString(b, 2).PadLeft(8, '0').Substring(1);
                // Inserting at the front makes later bytes the more significant groups. Bytes 0x81
                // then 0x01 each give "0000001", the string becomes "00000010000001", and that
                // parses as 1 + 128 = 129.
                sb.Insert(0, bin);

                // break loop if the next byte isn't part of this value
                if ((b & 0x80) == 0)
                    break;
            }

            // convert string to value
            Value = Convert.ToInt64(sb.ToString(), 2);
        }

        #region Properties

        /// <summary>
        /// The setter is public so FileHeader.Reset can zero a value in place; doing so leaves
        /// BytesRead unchanged.
        /// </summary>
        public long Value {
            get { return _mValue; }
            set { _mValue = value; }
        }

        public byte BytesRead {
            get { return _mBytesRead; }
            private set { _mBytesRead = value; }
        }

        #endregion
    }

    /// <summary>
    /// Main archive header: optional extra-area size, archive flags, an optional volume number, and
    /// an optional Locator record found in the extra area.
    /// </summary>
    public class MainArchiveHeader : BaseHeader {
        #region Private members

        private VariableInt _mExtraAreaSize;
        private VariableInt _mArchiveFlags;
        private VariableInt _mVolumeNumber;
        private LocatorRecord _mLocator;

        #endregion

        public MainArchiveHeader(PrefixHeader prefix)
            : base(prefix) {
            ExtraAreaSize = new VariableInt();
            ArchiveFlags = new VariableInt();
            VolumeNumber = new VariableInt();
            Locator = null;
        }

        public override void Reset() {
            ExtraAreaSize.Reset();
            ArchiveFlags.Reset();
            VolumeNumber.Reset();
            Locator = null;
        }

        /// <summary>
        /// The field order here follows the stream layout, so reordering these reads would misalign
        /// every later field.
        /// </summary>
        protected override void ReadInternal(BinaryReader reader) {
            base.ReadInternal(reader);

            if (Flags.HasFlag(HeaderFlags.ExtraAreaPresent))
                ExtraAreaSize.Read(reader);

            ArchiveFlags.Read(reader);

            // Bit 0x0002 of the archive flags decides whether a volume number follows; without it
            // VolumeNumber is not read from the stream.
            if ((ArchiveFlags.Value & 0x0002) != 0)
                VolumeNumber.Read(reader);

            // read the extra area
            if (Flags.HasFlag(HeaderFlags.ExtraAreaPresent)) {
                // A single PrefixRecord is reused for every record in the loop, which is why
                // BaseRecord copies its size and type rather than keeping the object.
                var record = new PrefixRecord();
                long sizeRead = 0;

                // Same bounds as the file header loop. Only a Locator record is parsed, and the
                // others are skipped.
                while (sizeRead < ExtraAreaSize.Value && reader.BaseStream.Position < reader.BaseStream.Length) {
                    // Taking the position before the prefix is read makes sizeRead count the
                    // record's size and type fields as well as its body.
                    long posBefore = reader.BaseStream.Position;

                    record.Read(reader);

                    switch (record.Type.Value) {
                        case (long) RecordType.Locator:
                            // If the area holds more than one Locator record, the last one read
                            // replaces the earlier ones.
                            Locator = new LocatorRecord(record);
                            Locator.Read(reader);
                            break;

                        default:
                            // The record size covers the type field plus the body, and the type
                            // field is already consumed, so this lands on the next record: a size
                            // of 12 with a 1-byte type seeks 11 bytes.
                            reader.BaseStream.Seek(record.Size.Value - record.Type.BytesRead, SeekOrigin.Current);
                            break;
                    }

                    sizeRead += reader.BaseStream.Position - posBefore;
                }
            }
        }

        #region Properties

        public VariableInt ExtraAreaSize {
            get { return _mExtraAreaSize; }
            private set { _mExtraAreaSize = value; }
        }

        public VariableInt ArchiveFlags {
            get { return _mArchiveFlags; }
            private set { _mArchiveFlags = value; }
        }

        public VariableInt VolumeNumber {
            get { return _mVolumeNumber; }
            private set { _mVolumeNumber = value; }
        }

        public LocatorRecord Locator {
            get { return _mLocator; }
            private set { _mLocator = value; }
        }

        #endregion
    }

    /// <summary>
    /// Base for extra-area records: it keeps the size and type taken from the record prefix and
    /// checks that a subclass's ReadInternal consumed exactly the declared size.
    /// </summary>
    public class BaseRecord {
        #region Private members

        // used to verify that we were able to read it correctly
        private VariableInt _mSize;
        private VariableInt _mType;

        #endregion

        /// <summary>
        /// Assign copies the values, so later reads into the reused prefix object do not alter this
        /// record's size or type.
        /// </summary>
        public BaseRecord(PrefixRecord prefix) {
            _mSize = new VariableInt();
            _mType = new VariableInt();

            _mSize.Assign(prefix.Size);
            _mType.Assign(prefix.Type);
        }

        public virtual void Reset() {
        }

        /// <summary>
        /// Subclasses call this first, so their fields are cleared before the new values are read.
        /// </summary>
        protected virtual void ReadInternal(BinaryReader reader) {
            Reset();
        }

        public void Read(BinaryReader reader) {
            long startPosition = reader.BaseStream.Position;
            ReadInternal(reader);
            // The type field was read before this call but counts toward the declared size, so its
            // width is added back: a 4-byte body with a 1-byte type gives 4 + 1 = 5, which must
            // equal Size.
            long sizeWeRead = reader.BaseStream.Position - startPosition + _mType.BytesRead;

            // A mismatch throws instead of returning, so the outer loop never continues from a
            // misaligned position.
            if (sizeWeRead != _mSize.Value) {
                throw new Exception(String.Format("ERROR: record type {0} was expecting to read {1} but read {2}", _mType.Value, _mSize.Value,
                    sizeWeRead));
            }
        }

        #region Properties

        public long Size {
            get { return _mSize.Value; }
        }

        public long Type {
            get { return _mType.Value; }
        }

        #endregion
    }

    /// <summary>
    /// Locator record: a flags value followed by up to two offsets, each present only when its flag
    /// bit is set.
    /// </summary>
    public class LocatorRecord : BaseRecord {
        #region Private members

        private VariableInt _mFlags;
        private VariableInt _mQuickOpenOffset;
        private VariableInt _mRecoveryRecordOffset;

        #endregion

        public LocatorRecord(PrefixRecord prefix)
            : base(prefix) {
            Flags = new VariableInt();
            QuickOpenOffset = new VariableInt();
            RecoveryRecordOffset = new VariableInt();
        }

        public override void Reset() {
            Flags.Reset();
            QuickOpenOffset.Reset();
            RecoveryRecordOffset.Reset();
        }

        protected override void ReadInternal(BinaryReader reader) {
            base.ReadInternal(reader);

            Flags.Read(reader);

            // Bit 0x01 gates the quick-open offset and bit 0x02 gates the recovery-record offset;
            // an offset that is absent stays at its reset value of 0.
            if ((Flags.Value & 0x01) != 0)
                QuickOpenOffset.Read(reader);

            if ((Flags.Value & 0x02) != 0)
                RecoveryRecordOffset.Read(reader);
        }

        #region Properties

        public VariableInt Flags {
            get { return _mFlags; }
            private set { _mFlags = value; }
        }

        public VariableInt QuickOpenOffset {
            get { return _mQuickOpenOffset; }
            private set { _mQuickOpenOffset = value; }
        }

        public VariableInt RecoveryRecordOffset {
            get { return _mRecoveryRecordOffset; }
            private set { _mRecoveryRecordOffset = value; }
        }

        #endregion
    }

    /// <summary>
    /// File header: sizes, flags, optional timestamp and CRC, compression and host values, the
    /// UTF-8 name, and typed extra-area records. After reading, Read seeks past the file's data
    /// area.
    /// </summary>
    public class FileHeader : BaseHeader {
        #region Private members

        private VariableInt _mExtraAreaSize;
        private VariableInt _mDataSize;
        private VariableInt _mFileFlags;
        private VariableInt _mUnpackedSize;
        private VariableInt _mAttributes;
        private uint _mModificationTime;
        private uint _mDataCrc32;
        private VariableInt _mCompressionInformation;
        private VariableInt _mHostOS;
        private VariableInt _mNameLength;
        private string _mName;
        private ExtraAreas _mExtraAreas;
        private VariableInt _mDataArea;

        #endregion

        public FileHeader(PrefixHeader prefix)
            : base(prefix) {
            ExtraAreaSize = new VariableInt();
            DataSize = new VariableInt();
            FileFlags = new VariableInt();
            UnpackedSize = new VariableInt();
            Attributes = new VariableInt();
            ModificationTime = 0;
            DataCrc32 = 0;
            CompressionInformation = new VariableInt();
            HostOS = new VariableInt();
            NameLength = new VariableInt();
            Name = string.Empty;
            ExtraAreas = new ExtraAreas();
            DataArea = new VariableInt();
        }

        /// <summary>
        /// Only Value is zeroed on each VariableInt; the BytesRead of each field keeps whatever the
        /// last read set.
        /// </summary>
        public override void Reset() {
            ExtraAreaSize.Value = 0;
            DataSize.Value = 0;
            FileFlags.Value = 0;
            UnpackedSize.Value = 0;
            Attributes.Value = 0;
            ModificationTime = 0;
            DataCrc32 = 0;
            CompressionInformation.Value = 0;
            HostOS.Value = 0;
            NameLength.Value = 0;
            Name = string.Empty;
            ExtraAreas.Reset();
            DataArea.Value = 0;
        }

        /// <summary>
        /// Each optional field is read only when its flag bit is set, so the header flags and file
        /// flags must be decoded before the fields they control.
        /// </summary>
        protected override void ReadInternal(BinaryReader reader) {
            base.ReadInternal(reader);

            if (Flags.HasFlag(HeaderFlags.ExtraAreaPresent))
                ExtraAreaSize.Read(reader);

            if (Flags.HasFlag(HeaderFlags.DataAreaPresent))
                DataSize.Read(reader);

            FileFlags.Read(reader);
            UnpackedSize.Read(reader);
            Attributes.Read(reader);

            // File flag 0x0002 adds a 4-byte modification time and 0x0004 adds a 4-byte data CRC,
            // both read little-endian by BinaryReader.
            if ((FileFlags.Value & 0x0002) != 0)
                ModificationTime = reader.ReadUInt32();

            if ((FileFlags.Value & 0x0004) != 0)
                DataCrc32 = reader.ReadUInt32();

            CompressionInformation.Read(reader);
            HostOS.Read(reader);
            NameLength.Read(reader);

            // The length is checked against the bytes left in the stream and against int.MaxValue
            // before the cast to int, so a bad value throws a clear message instead of truncating
            // or wrapping.
            long remaining = reader.BaseStream.Length - reader.BaseStream.Position;
            if (NameLength.Value < 0 || NameLength.Value > remaining || NameLength.Value > int.MaxValue) {
                throw new Exception(String.Format("ERROR: file name length {0} is out of range", NameLength.Value));
            }

            Name = Encoding.UTF8.GetString(reader.ReadBytes((int) NameLength.Value));

            // Read the extra area
            if (Flags.HasFlag(HeaderFlags.ExtraAreaPresent)) {
                var record = new PrefixRecord();
                long sizeRead = 0;

                // The same bounds as the main header loop: stop when the declared extra-area size
                // is used up or the stream ends.
                while (sizeRead < ExtraAreaSize.Value && reader.BaseStream.Position < reader.BaseStream.Length) {
                    long posBefore = reader.BaseStream.Position;

                    record.Read(reader);
                    switch (record.Type.Value) {
                        case (long) RecordType.FileEncryption:
                            // Each recognised type goes into its own slot on ExtraAreas, and a
                            // repeated type replaces the earlier record.
                            ExtraAreas.FileEncryption = new FileEncryptionRecord(record);
                            ExtraAreas.FileEncryption.Read(reader);
                            break;

                        case (long) RecordType.FileHash:
                            ExtraAreas.FileHash = new FileHashRecord(record);
                            ExtraAreas.FileHash.Read(reader);
                            break;

                        case (long) RecordType.FileTime:
                            ExtraAreas.FileTime = new FileTimeRecord(record);
                            ExtraAreas.FileTime.Read(reader);
                            break;

                        case (long) RecordType.FileVersion:
                            ExtraAreas.FileVersion = new FileVersionRecord(record);
                            ExtraAreas.FileVersion.Read(reader);
                            break;

                        case (long) RecordType.FileSystemRedirection:
                            ExtraAreas.FileSystemRedirection = new FileSystemRedirectionRecord(record);
                            ExtraAreas.FileSystemRedirection.Read(reader);
                            break;

                        case (long) RecordType.UnixOwner:
                            ExtraAreas.UnixOwner = new UnixOwnerRecord(record);
                            ExtraAreas.UnixOwner.Read(reader);
                            break;

                        case (long) RecordType.ServiceData:
                            // The service-data record object is created from the prefix, but its
                            // body is stepped over by seeking in the same way as an unknown type.
                            ExtraAreas.ServiceData = new ServiceDataRecord(record);
                            reader.BaseStream.Seek(record.Size.Value - record.Type.BytesRead, SeekOrigin.Current);
                            break;

                        default:
                            reader.BaseStream.Seek(record.Size.Value - record.Type.BytesRead, SeekOrigin.Current);
                            break;
                    }

                    sizeRead += reader.BaseStream.Position - posBefore;
                }
            }

            // SizeDelta is set to minus the bytes this value used, because those bytes count
            // toward DataSize but have already been consumed.
            if (Flags.HasFlag(HeaderFlags.DataAreaPresent)) {
                DataArea.Read(reader);
                SizeDelta = -DataArea.BytesRead;
            }
        }

        /// <summary>
        /// Once the header is parsed, this seeks forward over the rest of the data area so the
        /// stream sits at the next header. For example, DataSize 100 and a 2-byte DataArea value
        /// give a seek of 98.
        /// </summary>
        public override void Read(BinaryReader reader) {
            base.Read(reader);

            // Skip over the data area.
            if (Flags.HasFlag(HeaderFlags.DataAreaPresent))
                reader.BaseStream.Seek(DataSize.Value + SizeDelta, SeekOrigin.Current);
        }

        #region Properties

        public VariableInt ExtraAreaSize {
            get { return _mExtraAreaSize; }
            private set { _mExtraAreaSize = value; }
        }

        public VariableInt DataSize {
            get { return _mDataSize; }
            private set { _mDataSize = value; }
        }

        public VariableInt FileFlags {
            get { return _mFileFlags; }
            private set { _mFileFlags = value; }
        }

        public VariableInt UnpackedSize {
            get { return _mUnpackedSize; }
            private set { _mUnpackedSize = value; }
        }

        public VariableInt Attributes {
            get { return _mAttributes; }
            private set { _mAttributes = value; }
        }

        public uint ModificationTime {
            get { return _mModificationTime; }
            set { _mModificationTime = value; }
        }

        public uint DataCrc32 {
            get { return _mDataCrc32; }
            set { _mDataCrc32 = value; }
        }

        public VariableInt CompressionInformation {
            get { return _mCompressionInformation; }
            private set { _mCompressionInformation = value; }
        }

        public VariableInt HostOS {
            get { return _mHostOS; }
            private set { _mHostOS = value; }
        }

        public VariableInt NameLength {
            get { return _mNameLength; }
            private set { _mNameLength = value; }
        }

        public string Name {
            get { return _mName; }
            set { _mName = value; }
        }

        public ExtraAreas ExtraAreas {
            get { return _mExtraAreas; }
            private set { _mExtraAreas = value; }
        }

        public VariableInt DataArea {
            get { return _mDataArea; }
            private set { _mDataArea = value; }
        }

        #endregion
    }

    /// <summary>
    /// Common prefix read at the start of every header: a 4-byte CRC followed by the size, type and
    /// flags as variable-length integers.
    /// </summary>
    public class PrefixHeader {
        #region Private members

        private uint _mCrc32;
        private VariableInt _mSize;
        private VariableInt _mType;
        private VariableInt _mFlags;

        #endregion

        public PrefixHeader() {
            Crc32 = 0;
            Size = new VariableInt();
            Type = new VariableInt();
            Flags = new VariableInt();
        }

        /// <summary>
        /// The fields are read strictly in stream order; Type is what a caller uses to choose the
        /// header class, which then takes this prefix.
        /// </summary>
        public void Read(BinaryReader reader) {
            Crc32 = reader.ReadUInt32();
            Size.Read(reader);
            Type.Read(reader);
            Flags.Read(reader);
        }

        #region Properties

        public uint Crc32 {
            get { return _mCrc32; }
            set { _mCrc32 = value; }
        }

        public VariableInt Size {
            get { return _mSize; }
            private set { _mSize = value; }
        }

        public VariableInt Type {
            get { return _mType; }
            private set { _mType = value; }
        }

        public VariableInt Flags {
            get { return _mFlags; }
            private set { _mFlags = value; }
        }

        #endregion
    }
}
