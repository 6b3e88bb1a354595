using System;
using System.Text;
using System.Security.Permissions;
using System.Security.Cryptography;
using System.Security;
using System.IO;
using System.Security.Principal;
using TalveTor.Logging;
using TalveTor.Fts.Common.Helpers;
using System.Runtime.CompilerServices;

namespace TalveTor.IO.Compression.Rar5 {
    #region FileEncryptionRecord --------------------------------
    /// <summary>
    /// Defines a Rar5 FE record
    /// </summary>
    public class FileEncryptionRecord : BaseRecord {

        #region Data ------------------------------
        /// <summary>
        /// Gets or sets the version indicator
        /// </summary>
        public VariableInt Version {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }
        //-------------
        /// <summary>
        /// Gets or sets the flags
        /// </summary>
        public VariableInt Flags {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }
        //-------------
        /// <summary>
        /// Gets or sets the KDF Count
        /// </summary>
        public byte KDFCount {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        //-------------
        /// <summary>
        /// Gets or sets the salt
        /// </summary>
        public byte[] Salt {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        //-------------
        /// <summary>
        /// Gets or sets the initial vector
        /// </summary>
        public byte[] IV {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        //-------------
        /// <summary>
        /// Gets or sets the check value
        /// </summary>
        public byte[] CheckValue {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        #endregion
        
        #region Construction ----------------------
        /// <summary>
        /// Creates a class instance
        /// </summary>
        /// <param name="prefix"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FileEncryptionRecord(PrefixRecord prefix) : base(prefix) {
            // Zero inits
            Version = new VariableInt();
            Flags = new VariableInt();
            KDFCount = 0;
            // Arrays start empty instead of null, so callers can check Length without a null test
            // before any read.
            Salt = new byte[0];
            IV = new byte[0];
            CheckValue = new byte[0];
        }
        #endregion

        #region Methods ---------------------------
        /// <summary>
        /// Resets all data to a default state
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Reset() {
            Version.Reset();
            Flags.Reset();
            KDFCount = 0;
            // New empty arrays are assigned instead of clearing the old ones, so arrays a caller
            // obtained earlier keep their contents.
            Salt = new byte[0];
            IV = new byte[0];
            CheckValue = new byte[0];
        } //--
        //-------------
        /// <summary>
        /// Performs the actual read of the object
        /// </summary>
        /// <param name="reader">The reader to use</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ReadInternal(BinaryReader reader) {
            // The base class reads its part of the record first. The fields below follow it
            // directly in the stream, so this call must stay first.
            base.ReadInternal(reader);
            //-- Read in the data
            Version.Read(reader);
            Flags.Read(reader);
            // KDFCount is a single raw byte, not a VariableInt like the two fields before it.
            KDFCount = reader.ReadByte();
            // Fixed sizes: 16 bytes of salt, 16 of IV and, when Flags bit 0x0001 is set, 12 of
            // check value, read in this order
            // right after KDFCount. ReadBytes returns a shorter array at end of stream instead of
            // throwing, so these lengths are not guaranteed.
            Salt = reader.ReadBytes(16);
            IV = reader.ReadBytes(16);
            CheckValue = ((Flags.Value & 0x0001) != 0) ? reader.ReadBytes(12) : new byte[0];
        } //--
        #endregion
    } // ENCD! -------------------------------------------------- 
    #endregion

    #region PrefixRecord ---------------------------
    /// <summary>
    /// Defines a Rar5 Prefix
    /// </summary>
    public class PrefixRecord {

        #region Data ------------------------------
        /// <summary>
        /// Gets or sets the length size
        /// </summary>
        public VariableInt Size {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }
        //-------------
        /// <summary>
        /// Gets or sets the Prefix type
        /// </summary>
        public VariableInt Type {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }
        #endregion

        #region Construction ----------------------
        /// <summary>
        /// Creates a class instance
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PrefixRecord() {
            // Zero Init
            Size = new VariableInt();
            Type = new VariableInt();
        }
        #endregion
        
        #region Methods ---------------------------
        /// <summary>
        /// Resets all data to a default state
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Reset() {
            Size.Reset();
            Type.Reset();
        } //--
        //-------------
        /// <summary>
        /// Performs the actual read of the object
        /// </summary>
        /// <param name="reader">The reader to use</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Read(BinaryReader reader) {
            // Read clears both values first. This makes a PrefixRecord safe to reuse across
            // records read from the same stream.
            Reset();
            //-- Read in the data
            Size.Read(reader);
            Type.Read(reader);
        } //--
        #endregion
    } // PRFX! -------------------------------------------------- 
    #endregion

    #region FileHashRecord --------------------------------
    /// <summary>
    /// Defines a Rar5 FH record
    /// </summary>
    public class FileHashRecord : BaseRecord {

        #region Data ------------------------------
        /// <summary>
        /// Gets or sets the hash type
        /// </summary>
        public VariableInt HashType {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }
        //-------------
        /// <summary>
        /// Gets or sets the hash value
        /// </summary>
        public byte[] HashData {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        #endregion

        #region Construction ----------------------
        /// <summary>
        /// Creates a class instance
        /// </summary>
        /// <param name="prefix"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FileHashRecord(PrefixRecord prefix) : base(prefix) {
            // Zero Init
            HashType = new VariableInt();
            HashData = new byte[0];
        }
        #endregion
        
        #region Methods ---------------------------
        /// <summary>
        /// Resets all data to a default state
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Reset() {
            HashType.Reset();
            // HashData is cleared because ReadInternal assigns it only for hash type 0.
            HashData = new byte[0];
        } //--
        //-------------
        /// <summary>
        /// Performs the actual read of the object
        /// </summary>
        /// <param name="reader">The reader to use</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ReadInternal(BinaryReader reader) {
            // The base part must be consumed before HashType, since the hash fields follow it
            // directly.
            base.ReadInternal(reader);
            //-- Read in the data
            HashType.Read(reader);
            // Only hash type 0 carries a known payload, which is 32 bytes. For any other type
            // nothing more is read, HashData is left as it was, and the reader stays just past
            // HashType.
            switch (HashType.Value) {
                case 0:
                    HashData = reader.ReadBytes(32);
                    break;
            }
        } //--
        #endregion
    } // FH! -------------------------------------------------- 
    #endregion

    #region FileTimeRecord --------------------------------
    /// <summary>
    /// Defines a Rar5 FT record
    /// </summary>
    public class FileTimeRecord : BaseRecord {

        #region Data ------------------------------
        /// <summary>
        /// Gets or sets the flags
        /// </summary>
        public VariableInt Flags {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }
        //-------------
        /// <summary>
        /// Gets or sets the modification time
        /// </summary>
        public ulong Modification {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        // -
        /// <summary>
        /// Converts the Modification value to a timestamp
        /// </summary>
        public DateTime ModificationTime {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // The result depends on the current Flags value, not only on Modification, because
                // GetDateTime picks the epoch from Flags bit 0x0001.
                return GetDateTime(Modification);
            }
        }
        //-------------
        /// <summary>
        /// Gets or sets the Creation
        /// </summary>
        public ulong Creation {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        // -
        /// <summary>
        /// Converts the Creation value to a timestamp
        /// </summary>
        public DateTime CreationTime {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return GetDateTime(Creation);
            }
        }
        //-------------
        /// <summary>
        /// Gets or sets the LastAccess
        /// </summary>
        public ulong LastAccess {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        // -
        /// <summary>
        /// Converts the LastAccess value to a timestamp
        /// </summary>
        public DateTime LastAccessTime {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return GetDateTime(LastAccess);
            }
        }
        //-------------
        /// <summary>
        /// Gets or sets the nanoseconds of the modification time
        /// </summary>
        public uint ModificationNS {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        //-------------
        /// <summary>
        /// Gets or sets the nanoseconds of the creation time
        /// </summary>
        public uint CreationNS {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        //-------------
        /// <summary>
        /// Gets or sets the nanoseconds of the last access time
        /// </summary>
        public uint LastAccessNS {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        #endregion

        #region Construction ----------------------
        /// <summary>
        /// Creates a class instance
        /// </summary>
        /// <param name="prefix"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FileTimeRecord(PrefixRecord prefix) : base(prefix) {
            // Zero Init
            Flags = new VariableInt();
        }
        #endregion
        
        #region Methods ---------------------------
        /// <summary>
        /// Resets all data to a default state
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Reset() {
            Flags.Reset();
            // Times are cleared because ReadInternal only assigns the ones whose flag bits are
            // set. Without this, a reused record would keep stale times.
            Modification = 0;
            Creation = 0;
            LastAccess = 0;
            ModificationNS = 0;
            CreationNS = 0;
            LastAccessNS = 0;
        } //--
        //-------------
        /// <summary>
        /// Performs the actual read of the object
        /// </summary>
        /// <param name="reader">The reader to use</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ReadInternal(BinaryReader reader) {
            // The base part is read before Flags, and every later field width in this record
            // depends on Flags.
            base.ReadInternal(reader);
            //-- Read in the data
            Flags.Read(reader);
            if (((Flags.Value & 0x0002) != 0)) {
                // Bit 0x0001 switches every stored time to a 4-byte Unix seconds value instead of
                // an 8-byte tick count. It must be tested per field here because the widths
                // differ, and a wrong width shifts every later field in the record.
                Modification = ((Flags.Value & 0x0001) != 0) ? reader.ReadUInt32() : reader.ReadUInt64();
            }
            if (((Flags.Value & 0x0004) != 0)) {
                Creation = ((Flags.Value & 0x0001) != 0) ? reader.ReadUInt32() : reader.ReadUInt64();
            }
            if (((Flags.Value & 0x0008) != 0)) {
                LastAccess = ((Flags.Value & 0x0001) != 0) ? reader.ReadUInt32() : reader.ReadUInt64();
            }
            // Nanosecond parts are only read when both the Unix-time bit 0x0001 and bit 0x0010 are
            // set. They come after all three time values, in the same modification, creation, last
            // access order, and only for times whose presence bit was set. The 8-byte form needs
            // no extra part, since its ticks already hold sub-second precision.
            if (((Flags.Value & 0x0001) != 0) && ((Flags.Value & 0x0010) != 0)) {
                if ((Flags.Value & 0x0002) != 0) {
                    ModificationNS = reader.ReadUInt32();
                }
                if ((Flags.Value & 0x0004) != 0) {
                    CreationNS = reader.ReadUInt32();
                }
                if ((Flags.Value & 0x0008) != 0) {
                    LastAccessNS = reader.ReadUInt32();
                }
            }
        } //--
        //-------------
        /// <summary>
        /// Converts a stored time value to a timestamp
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected DateTime GetDateTime(ulong value) {
            DateTime dt;
            // The same Flags bit that chose the stored width chooses the epoch here. Flags must
            // therefore still hold the value read with the times. After Reset, Flags is cleared,
            // so any nonzero time left in place would be read as ticks.
            if ((Flags.Value & 0x0001) != 0) {
                dt = TicHelper.Utc1970;
                // Unix form: whole seconds since 1970-01-01 UTC. For example, a value of 86400
                // gives 1970-01-02 00:00 UTC, before conversion to local time.
                dt = dt.AddSeconds(value);
                // The result is converted to local time, so the same stored value gives different
                // DateTime values on machines in different time zones.
                return dt.ToLocalTime();
            }
            // Tick form: 100-nanosecond intervals since 1601-01-01 UTC. For example, 10,000,000
            // ticks is one second after that epoch. A value above long.MaxValue turns negative in
            // the cast, and AddTicks then throws ArgumentOutOfRangeException when the result falls
            // outside the DateTime range.
            dt = new DateTime(1601, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            dt = dt.AddTicks((long)value);
            return dt.ToLocalTime();
        } //--
        #endregion
    } // FT! -------------------------------------------------- 
    #endregion

    #region FileVersionRecord --------------------------------
    /// <summary>
    /// Defines a Rar5 FV record
    /// </summary>
    public class FileVersionRecord : BaseRecord {

        #region Data ------------------------------
        /// <summary>
        /// Gets or sets the version flags
        /// </summary>
        public VariableInt Flags {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }
        //-------------
        /// <summary>
        /// Gets or sets the version
        /// </summary>
        public VariableInt Version {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }
        #endregion

        #region Construction ----------------------
        /// <summary>
        /// Creates a class instance
        /// </summary>
        /// <param name="prefix"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FileVersionRecord(PrefixRecord prefix) : base(prefix) {
            // Zero Init
            Flags = new VariableInt();
            Version = new VariableInt();
        }
        #endregion
        
        #region Methods ---------------------------
        /// <summary>
        /// Resets all data to a default state
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Reset() {
            Flags.Reset();
            Version.Reset();
        } //--
        //-------------
        /// <summary>
        /// Performs the actual read of the object
        /// </summary>
        /// <param name="reader">The reader to use</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ReadInternal(BinaryReader reader) {
            // The base part is read first. Flags and Version follow it in this order.
            base.ReadInternal(reader);
            //-- Read in the data
            Flags.Read(reader);
            Version.Read(reader);
        } //--
        #endregion
    } // FV! -------------------------------------------------- 
    #endregion

    #region FileSystemRedirectionRecord --------------------------------
    /// <summary>
    /// Defines a Rar5 FO record
    /// </summary>
    public class FileSystemRedirectionRecord : BaseRecord {

        #region Data ------------------------------
        /// <summary>
        /// Gets or sets the redirection type
        /// </summary>
        public VariableInt RedirectionType {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }
        //-------------
        /// <summary>
        /// Gets or sets the flags
        /// </summary>
        public VariableInt Flags {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }
        //-------------
        /// <summary>
        /// Gets or sets the length of the name
        /// </summary>
        public VariableInt NameLength {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }
        //-------------
        /// <summary>
        /// Gets or sets the redirection
        /// </summary>
        public string Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        #endregion

        #region Construction ----------------------
        /// <summary>
        /// Creates a class instance
        /// </summary>
        /// <param name="prefix"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FileSystemRedirectionRecord(PrefixRecord prefix) : base(prefix) {
            // Zero Init
            RedirectionType = new VariableInt();
            Flags = new VariableInt();
            NameLength = new VariableInt();
            // Name starts as an empty string instead of null, so it can be used before any read.
            Name = string.Empty;
        }
        #endregion
        
        #region Methods ---------------------------
        /// <summary>
        /// Resets all data to a default state
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Reset() {
            RedirectionType.Reset();
            Flags.Reset();
            NameLength.Reset();
            Name = string.Empty;
        } //--
        //-------------
        /// <summary>
        /// Performs the actual read of the object
        /// </summary>
        /// <param name="reader">The reader to use</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ReadInternal(BinaryReader reader) {
            // The base part is read first. The type, the flags, the length and then the name
            // follow it in this order.
            base.ReadInternal(reader);
            //-- Read in the data
            RedirectionType.Read(reader);
            Flags.Read(reader);
            NameLength.Read(reader);
            // NameLength counts UTF-8 bytes, not characters. The cast to int wraps for lengths
            // above int.MaxValue, and ReadBytes throws on a negative count. A short stream yields
            // a truncated name without an error.
            Name = Encoding.UTF8.GetString(reader.ReadBytes((int)NameLength.Value));
        } //--
        #endregion
    } // FO! -------------------------------------------------- 
    #endregion

    #region UnixOwnerRecord --------------------------------
    /// <summary>
    /// Defines a Rar5 UO record
    /// </summary>
    public class UnixOwnerRecord : BaseRecord {

        #region Data ------------------------------
        /// <summary>
        /// Gets or sets the flags
        /// </summary>
        public VariableInt Flags {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }
        //-------------
        /// <summary>
        /// Gets or sets the length of the user name
        /// </summary>
        public VariableInt UserNameLength {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }
        //-------------
        /// <summary>
        /// Gets or sets user name
        /// </summary>
        public string UserName {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        //-------------
        /// <summary>
        /// Gets or sets the length of the group name
        /// </summary>
        public VariableInt GroupNameLength {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }
        //-------------
        /// <summary>
        /// Gets or sets the group name
        /// </summary>
        public string GroupName {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        //-------------
        /// <summary>
        /// Gets or sets the user ID
        /// </summary>
        public VariableInt UserID {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }
        //-------------
        /// <summary>
        /// Gets or sets the group ID
        /// </summary>
        public VariableInt GroupID {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }
        #endregion

        #region Construction ----------------------
        /// <summary>
        /// Creates a class instance
        /// </summary>
        /// <param name="prefix"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UnixOwnerRecord(PrefixRecord prefix) : base(prefix) {
            // Zero Init
            Flags = new VariableInt();
            UserNameLength = new VariableInt();
            // Names start as empty strings, since a name whose flag bit is clear is never assigned
            // during a read.
            UserName = string.Empty;
            GroupNameLength = new VariableInt();
            GroupName = string.Empty;
            UserID = new VariableInt();
            GroupID = new VariableInt();
        }
        #endregion
        
        #region Methods ---------------------------
        /// <summary>
        /// Resets all data to a default state
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Reset() {
            Flags.Reset();
            UserNameLength.Reset();
            // The names are cleared as well as their lengths. Otherwise a name whose flag bit is
            // clear on the next read would keep the value from the previous record.
            UserName = string.Empty;
            GroupNameLength.Reset();
            GroupName = string.Empty;
            UserID.Reset();
            GroupID.Reset();
        } //--
        //-------------
        /// <summary>
        /// Performs the actual read of the object
        /// </summary>
        /// <param name="reader">The reader to use</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ReadInternal(BinaryReader reader) {
            // The base part is read first. Flags follows it and decides which of the later fields
            // are present.
            base.ReadInternal(reader);
            //-- Read in the data
            Flags.Read(reader);
            // Each field group is present only when its flag bit is set: 0x0001 user name, 0x0002
            // group name, 0x0004 user ID, 0x0008 group ID. They must be read in this fixed order.
            // A field whose bit is clear keeps its previous value, so Reset must run first to
            // clear older data.
            if ((Flags.Value & 0x0001) != 0) {
                UserNameLength.Read(reader);
                // The length is a count of UTF-8 bytes. As with the redirection name, the int cast
                // and a short read can give an exception or a truncated string.
                UserName = Encoding.UTF8.GetString(reader.ReadBytes((int)UserNameLength.Value));
            }
            if ((Flags.Value & 0x0002) != 0) {
                GroupNameLength.Read(reader);
                GroupName = Encoding.UTF8.GetString(reader.ReadBytes((int)GroupNameLength.Value));
            }
            if ((Flags.Value & 0x0004) != 0) {
                UserID.Read(reader);
            }
            if ((Flags.Value & 0x0008) != 0) {
                GroupID.Read(reader);
            }
        } //--
        #endregion
    } // UO! -------------------------------------------------- 
    #endregion

    #region ServiceDataRecord --------------------------------
    /// <summary>
    /// Defines a Rar5 QO record
    /// </summary>
    public class ServiceDataRecord : BaseRecord {

        #region Data ------------------------------
        /// <summary>
        /// Gets or sets the data
        /// </summary>
        public byte[] Data {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        #endregion

        #region Construction ----------------------
        /// <summary>
        /// Creates a class instance
        /// </summary>
        /// <param name="prefix"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ServiceDataRecord(PrefixRecord prefix) : base(prefix) {
        }
        #endregion
        
        #region Methods ---------------------------
        /// <summary>
        /// Resets all data to a default state
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Reset() {
            // Reset leaves an empty array, not null. The constructor does not set Data, so it
            // stays null until Reset is called.
            Data = new byte[0];
        } //--
        #endregion
    } // QO! -------------------------------------------------- 
    #endregion
}
