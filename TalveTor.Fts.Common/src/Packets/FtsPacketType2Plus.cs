/*
 * Reads, writes and describes the 58-byte type 2+ packet header, held as a packed struct whose
 * fields follow the on-disk order. IsPacketType probes a stream at fixed offsets to recognise the
 * format. Read fills every field from offset 0 through the range-checked properties, and Write
 * emits the same fields in the same order. The IPacketHeader members give grouped views, such as
 * addresses, a date and a product code, over the raw fields. Setting CapWord also rewrites
 * CapWordValid, which keeps the pair that IsPacketType compares.
 */
using System;
using System.IO;
using System.Globalization;
using System.Runtime.InteropServices;
using TalveTor.Fts.Common.Consts;
using TalveTor.Fts.Common.Exceptions;
using TalveTor.Fts.Common.Helpers;
using TalveTor.Fts.Common.Types;

namespace TalveTor.Fts.Common.Packets
{
    /// <summary>
    /// Pack = 1 lays the fields out with no padding, so field offsets match the header bytes: the
    /// version is at 18, CapWordValid at 40 and CapWord at 44.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FtsPacketType2Plus : IPacketHeader
    {
        private ushort _origNode;
        private ushort _destNode;
        private short _year;
        private short _month;
        /// <summary>
        /// Zero-based, so 0 is January.
        /// </summary>
        private short _day;
        private ushort _hour;
        private ushort _minute;
        private ushort _second;
        private ushort _baud;
        private ushort _pktVersion;
        private ushort _origNet;
        private ushort _destNet;
        /// <summary>
        /// Low byte of the product code; its high byte is kept apart in _prodCodeHi, at offset 42.
        /// </summary>
        private byte _prodCodeLo;
        private byte _prodRevisionMajor;
        /// <summary>
        /// Eight bytes at offsets 26 to 33; the Pswd setter enforces that length.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        private byte[] _pswd;
        private ushort _qOrigZone;
        private ushort _qDestZone;
        private ushort _fill;
        private ushort _capWordValid;
        private byte _prodCodeHi;
        private byte _prodRevisionMinor;
        private ushort _capWord;
        private ushort _origZone;
        private ushort _destZone;
        private ushort _origPoint;
        private ushort _destPoint;
        private int _prodData;

        /// <summary>
        /// The unused int parameter lets callers reach these defaults through this(0). Every field
        /// is written directly before CapWord is set, because a struct constructor may not call a
        /// property on this until all fields are assigned.
        /// </summary>
        private FtsPacketType2Plus(int dummy)
        {
            _origNode = 0;
            _destNode = 0;
            // The defaults form a usable header: 1 January 1990 at midnight (Month 0 is January),
            // version 2 and an eight-byte password buffer.
            _year = 1990;
            _month = 0;
            _day = 1;
            _hour = 0;
            _minute = 0;
            _second = 0;
            _baud = 0;
            _pktVersion = 2;
            _origNet = 0;
            _destNet = 0;
            _prodCodeLo = 0;
            _prodRevisionMajor = 0;
            _pswd = new byte[8];
            _qOrigZone = 0;
            _qDestZone = 0;
            _fill = 0;
            _capWordValid = 0;
            _prodCodeHi = 0;
            _prodRevisionMinor = 0;
            _capWord = 0;
            _origZone = 0;
            _destZone = 0;
            _origPoint = 0;
            _destPoint = 0;
            _prodData = 0;
            // Going through the property sets CapWord to 1 and also derives CapWordValid from it.
            CapWord = 1;
        }

        /// <summary>
        /// A type 2+ header with the shared fields of another header type.
        /// </summary>
        public FtsPacketType2Plus(IPacketHeader header)
            : this(0)
        {
            // Starts from the defaults given by this(0), then replaces the whole struct value with
            // what PacketHeaderConverter.Convert returns; this is assignable inside a struct
            // constructor.
            this = PacketHeaderConverter.Convert(this, header);
        }

        /// <summary>
        /// Uses the instance only for HeaderSize, so any instance can probe a stream before Read is
        /// called.
        /// </summary>
        public bool IsPacketType(BinaryReader reader)
        {
            if (reader.BaseStream.Length >= HeaderSize)
            {
                try
                {
                    // Offset 18 is the version word, 40 is CapWordValid and 44 is CapWord, all
                    // read little-endian as BinaryReader does.
                    reader.BaseStream.Seek(18, SeekOrigin.Begin);
                    ushort packetVersion = reader.ReadUInt16();
                    reader.BaseStream.Seek(40, SeekOrigin.Begin);
                    ushort capWordValid = reader.ReadUInt16();
                    reader.BaseStream.Seek(44, SeekOrigin.Begin);
                    ushort capWord = reader.ReadUInt16();
                    // All three tests must hold. For example, a stream with version 2 but CapWord
                    // 0 is rejected.
                    return packetVersion == 2 && capWord > 0 && capWord == PropertyHelper.Swap(capWordValid);
                }
                catch
                {
                }
            }
            // A read failure is swallowed and ends here as false. The stream position is left
            // wherever the probe stopped, which Read tolerates because it seeks to 0.
            return false;
        }

        public void Read(BinaryReader reader)
        {
            // Checked up front so that a short stream gives UnsupportedFormatException rather than
            // failing partway through the fields.
            if (reader.BaseStream.Length < HeaderSize)
                throw new UnsupportedFormatException("Unexpected end of stream");
            // Always reads from the start of the stream, whatever the current position.
            reader.BaseStream.Seek(0L, SeekOrigin.Begin);
            // Each value goes through its property setter, so out-of-range data such as Month 12
            // or a version other than 2 is rejected by the PropertyHelper checks. Fields already
            // read stay changed.
            OrigNode = reader.ReadUInt16();
            DestNode = reader.ReadUInt16();
            Year = reader.ReadInt16();
            Month = reader.ReadInt16();
            Day = reader.ReadInt16();
            Hour = reader.ReadUInt16();
            Minute = reader.ReadUInt16();
            Second = reader.ReadUInt16();
            Baud = reader.ReadUInt16();
            PktVersion = reader.ReadUInt16();
            OrigNet = reader.ReadUInt16();
            DestNet = reader.ReadUInt16();
            ProdCodeLo = reader.ReadByte();
            ProdRevisionMajor = reader.ReadByte();
            Pswd = reader.ReadBytes(8);
            QOrigZone = reader.ReadUInt16();
            QDestZone = reader.ReadUInt16();
            Fill = reader.ReadUInt16();
            CapWordValid = reader.ReadUInt16();
            ProdCodeHi = reader.ReadByte();
            ProdRevisionMinor = reader.ReadByte();
            // Read after CapWordValid. Its setter then overwrites CapWordValid with the value
            // derived from CapWord, so the stored CapWordValid never keeps the stream's own bytes.
            CapWord = reader.ReadUInt16();
            OrigZone = reader.ReadUInt16();
            DestZone = reader.ReadUInt16();
            OrigPoint = reader.ReadUInt16();
            DestPoint = reader.ReadUInt16();
            ProdData = reader.ReadInt32();
        }

        /// <summary>
        /// Writes the fields at the writer's current position, with no seek, in the same order Read
        /// expects and at the offsets IsPacketType probes.
        /// </summary>
        public void Write(BinaryWriter writer)
        {
            writer.Write(OrigNode);
            writer.Write(DestNode);
            writer.Write(Year);
            writer.Write(Month);
            writer.Write(Day);
            writer.Write(Hour);
            writer.Write(Minute);
            writer.Write(Second);
            writer.Write(Baud);
            writer.Write(PktVersion);
            writer.Write(OrigNet);
            writer.Write(DestNet);
            writer.Write(ProdCodeLo);
            writer.Write(ProdRevisionMajor);
            writer.Write(Pswd);
            writer.Write(QOrigZone);
            writer.Write(QDestZone);
            writer.Write(Fill);
            writer.Write(CapWordValid);
            writer.Write(ProdCodeHi);
            writer.Write(ProdRevisionMinor);
            writer.Write(CapWord);
            writer.Write(OrigZone);
            writer.Write(DestZone);
            writer.Write(OrigPoint);
            writer.Write(DestPoint);
            writer.Write(ProdData);
        }

        /// <summary>
        /// Copies every field except PktVersion, CapWord and CapWordValid, which keep this header's
        /// values. Pswd copies the array reference, so both headers then share one password buffer.
        /// </summary>
        public void Assign(FtsPacketType2Plus source)
        {
            OrigNode = source.OrigNode;
            DestNode = source.DestNode;
            Year = source.Year;
            Month = source.Month;
            Day = source.Day;
            Hour = source.Hour;
            Minute = source.Minute;
            Second = source.Second;
            Baud = source.Baud;
            OrigNet = source.OrigNet;
            DestNet = source.DestNet;
            ProdCodeLo = source.ProdCodeLo;
            ProdRevisionMajor = source.ProdRevisionMajor;
            Pswd = source.Pswd;
            QOrigZone = source.QOrigZone;
            QDestZone = source.QDestZone;
            Fill = source.Fill;
            ProdCodeHi = source.ProdCodeHi;
            ProdRevisionMinor = source.ProdRevisionMinor;
            OrigZone = source.OrigZone;
            DestZone = source.DestZone;
            OrigPoint = source.OrigPoint;
            DestPoint = source.DestPoint;
            ProdData = source.ProdData;
        }

        /// <summary>
        /// ProdRev prints the minor part unpadded: major 2 and minor 5 show as 2.5, while
        /// ProductRevision returns 2.05. DateTime is built on the spot, so an impossible date such
        /// as Day 31 with Month 1 throws here.
        /// </summary>
        public override string ToString()
        {
            return String.Format("Origin:     {0}\r\n" +
                                 "Destination:{1}\r\n" +
                                 "DateTime:   {2}\r\n" +
                                 "Password:   {3}\r\n" +
                                 "ProdCode:   {4}\r\n" +
                                 "ProdRev:    {5}.{6}\r\n" +
                                 "CapWord:    {7}",
                                 OrigAddress, DestAddress, PropertyHelper.FtsDateTimeString(DateTime), Password, 
                                 ProductCode.ToString("X4"), ProdRevisionMajor, ProdRevisionMinor, CapWord);
        }

        #region IPacketHeader Members

        /// <summary>
        /// Twenty-one two-byte words, four single bytes, the eight-byte password and the four-byte
        /// ProdData add up to 58.
        /// </summary>
        public int HeaderSize { get { return 58; } }
        public string HeaderName { get { return "Type2+"; } }

        public FtsAddress OrigAddress
        {
            // The zone comes from OrigZone, not QOrigZone, and the last argument is always
            // string.Empty.
            get { return new FtsAddress(OrigZone, OrigNet, OrigNode, OrigPoint, string.Empty); }
            // Parts are set one by one through checked setters, so if a later part is out of
            // range, the earlier ones have already changed.
            set
            {
                OrigZone = value.Zone;
                OrigNet = value.Net;
                OrigNode = value.Node;
                OrigPoint = value.Point;
            }
        }

        public FtsAddress DestAddress
        {
            get { return new FtsAddress(DestZone, DestNet, DestNode, DestPoint, string.Empty); }
            set
            {
                DestZone = value.Zone;
                DestNet = value.Net;
                DestNode = value.Node;
                DestPoint = value.Point;
            }
        }

        public DateTime DateTime
        {
            // Month is stored zero-based, so 1 is added: a stored Month of 2 gives March. Day is
            // only checked against 1 to 31, so the DateTime constructor throws for a day the month
            // lacks.
            get { return new DateTime(Year, Month + 1, Day, Hour, Minute, Second); }
            set
            {
                Year = Convert.ToInt16(value.Year);
                // Subtracts 1 to store zero-based: March (3) is stored as 2.
                Month = Convert.ToInt16(value.Month - 1);
                Day = Convert.ToInt16(value.Day);
                Hour = Convert.ToUInt16(value.Hour);
                Minute = Convert.ToUInt16(value.Minute);
                Second = Convert.ToUInt16(value.Second);
            }
        }

        /// <summary>
        /// Another name for Baud, with no extra checks.
        /// </summary>
        public ushort MaxBaudRate
        {
            get { return Baud; }
            set { Baud = value; }
        }

        public string Password
        {
            // Both directions go through PropertyHelper with a fixed length of 8. Pswd accepts the
            // encoded result only if it is exactly 8 bytes.
            get { return PropertyHelper.DecodeBytes(Pswd); }
            set { Pswd = PropertyHelper.EncodeString(value, 8); }
        }

        public ushort ProductCode
        {
            // The two halves sit apart in the header, at offsets 24 and 42. BitConverter uses the
            // machine byte order, so on little-endian machines lo 0x34 and hi 0x12 give 0x1234.
            // Getter and setter use the same order, so a value round-trips.
            get { return BitConverter.ToUInt16(new[] { ProdCodeLo, ProdCodeHi }, 0); }
            set
            {
                var tempBytes = BitConverter.GetBytes(value);
                ProdCodeLo = tempBytes[0];
                ProdCodeHi = tempBytes[1];
            }
        }

        #endregion
        #region Properties

        /// <summary>
        /// Each setter passes the value through a PropertyHelper range check, with its name and
        /// bounds, before storing it. Node, net, zone and point bounds come from FtsConst.
        /// </summary>
        public ushort OrigNode { get { return _origNode; } set { _origNode = PropertyHelper.CheckUShortValue(value, "OrigNode", FtsConst.AddressMinNode, FtsConst.AddressMaxNode); } }
        public ushort DestNode { get { return _destNode; } set { _destNode = PropertyHelper.CheckUShortValue(value, "DestNode", FtsConst.AddressMinNode, FtsConst.AddressMaxNode); } }
        public short Year { get { return _year; } set { _year = PropertyHelper.CheckShortValue(value, "Year", 0, 32767); } }
        /// <summary>
        /// 0 to 11 because months are stored zero-based.
        /// </summary>
        public short Month { get { return _month; } set { _month = PropertyHelper.CheckShortValue(value, "Month", 0, 11); } }
        public short Day { get { return _day; } set { _day = PropertyHelper.CheckShortValue(value, "Day", 1, 31); } }
        public ushort Hour { get { return _hour; } set { _hour = PropertyHelper.CheckUShortValue(value, "Hour", 0, 23); } }
        public ushort Minute { get { return _minute; } set { _minute = PropertyHelper.CheckUShortValue(value, "Minute", 0, 59); } }
        public ushort Second { get { return _second; } set { _second = PropertyHelper.CheckUShortValue(value, "Second", 0, 59); } }
        public ushort Baud { get { return _baud; } set { _baud = PropertyHelper.CheckUShortValue(value, "Baud", 0, 65535); } }
        /// <summary>
        /// Min and max are both 2, so only version 2 is accepted.
        /// </summary>
        public ushort PktVersion { get { return _pktVersion; } set { _pktVersion = PropertyHelper.CheckUShortValue(value, "PktVersion", 2, 2); } }
        public ushort OrigNet { get { return _origNet; } set { _origNet = PropertyHelper.CheckUShortValue(value, "OrigNet", FtsConst.AddressMinNet, FtsConst.AddressMaxNet); } }
        public ushort DestNet { get { return _destNet; } set { _destNet = PropertyHelper.CheckUShortValue(value, "DestNet", FtsConst.AddressMinNet, FtsConst.AddressMaxNet); } }
        public byte ProdCodeLo { get { return _prodCodeLo; } set { _prodCodeLo = PropertyHelper.CheckByteValue(value, "ProdCodeLo", 0, 255); } }
        public byte ProdRevisionMajor { get { return _prodRevisionMajor; } set { _prodRevisionMajor = PropertyHelper.CheckByteValue(value, "ProdRevisionMajor", 0, 255); } }
        public double ProductRevision
        {
            // The minor part is padded to two digits: major 2 with minor 5 gives "2.05", which is
            // parsed with the invariant culture so the dot is the separator. A minor above 99,
            // such as 123, yields 2.123, which the setter cannot produce back.
            get { return Convert.ToDouble(string.Format("{0}.{1}", ProdRevisionMajor, ProdRevisionMinor.ToString().PadLeft(2, '0')), CultureInfo.InvariantCulture); }
            set
            {
                // "0.00" always keeps two decimals. 2.05 becomes "2.05", so major is 2 and minor
                // is 5. A value with no fraction gives "00", so minor is 0. The minor part is
                // capped at 99.
                string[] arrayRev = value.ToString("0.00", CultureInfo.InvariantCulture).Split('.');
                // Convert.ToByte throws for a major part outside 0 to 255, such as from 300.5 or
                // -1.5.
                ProdRevisionMajor = Convert.ToByte(arrayRev[0]);
                ProdRevisionMinor = (arrayRev.Length > 1) ? Math.Min((byte)99, Convert.ToByte(arrayRev[1])) : (byte)0;
            }
        }
        /// <summary>
        /// Stores the caller's array itself, not a copy; any length other than 8 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public byte[] Pswd { get { return _pswd; } set { if (value.Length == 8) _pswd = value; else throw new ArgumentOutOfRangeException("Pswd", "Needs to be 8 bytes long!"); } }
        public ushort QOrigZone { get { return _qOrigZone; } set { _qOrigZone = PropertyHelper.CheckUShortValue(value, "QOrigZone", FtsConst.AddressMinZone, FtsConst.AddressMaxZone); } }
        public ushort QDestZone { get { return _qDestZone; } set { _qDestZone = PropertyHelper.CheckUShortValue(value, "QDestZone", FtsConst.AddressMinZone, FtsConst.AddressMaxZone); } }
        public ushort Fill { get { return _fill; } set { _fill = PropertyHelper.CheckUShortValue(value, "Fill", 0, 65535); } }
        public ushort CapWordValid { get { return _capWordValid; } set { _capWordValid = PropertyHelper.CheckUShortValue(value, "CapWordValid", FtsConst.AddressMinZone, FtsConst.AddressMaxZone); } }
        public byte ProdCodeHi { get { return _prodCodeHi; } set { _prodCodeHi = PropertyHelper.CheckByteValue(value, "ProdCodeHi", 0, 255); } }
        public byte ProdRevisionMinor { get { return _prodRevisionMinor; } set { _prodRevisionMinor = PropertyHelper.CheckByteValue(value, "ProdRevisionMinor", 0, 255); } }
        /// <summary>
        /// After storing CapWord, the setter recomputes CapWordValid from it through
        /// PropertyHelper.Swap. Setting CapWordValid alone does not touch CapWord.
        /// </summary>
        public ushort CapWord { get { return _capWord; } set { _capWord = PropertyHelper.CheckUShortValue(value, "CapWord", 0, 65535); CapWordValid = PropertyHelper.Swap(_capWord); } }
        public ushort OrigZone { get { return _origZone; } set { _origZone = PropertyHelper.CheckUShortValue(value, "OrigZone", FtsConst.AddressMinZone, FtsConst.AddressMaxZone); } }
        public ushort DestZone { get { return _destZone; } set { _destZone = PropertyHelper.CheckUShortValue(value, "DestZone", FtsConst.AddressMinZone, FtsConst.AddressMaxZone); } }
        public ushort OrigPoint { get { return _origPoint; } set { _origPoint = PropertyHelper.CheckUShortValue(value, "OrigPoint", FtsConst.AddressMinPoint, FtsConst.AddressMaxPoint); } }
        public ushort DestPoint { get { return _destPoint; } set { _destPoint = PropertyHelper.CheckUShortValue(value, "DestPoint", FtsConst.AddressMinPoint, FtsConst.AddressMaxPoint); } }
        /// <summary>
        /// The only property stored without a range check; it is written as four bytes at offset
        /// 54.
        /// </summary>
        public int ProdData { get { return _prodData; } set { _prodData = value; } }

        #endregion
    }
}
