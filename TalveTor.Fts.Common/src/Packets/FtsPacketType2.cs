/*
 * Reads, writes and range-checks the fixed 58-byte header of a type 2 packet, laid out field by
 * field with no padding. The private fields hold the raw values in file order, and each header
 * property setter passes its value through a PropertyHelper check with the allowed range. Read,
 * Assign and the derived properties therefore all go through those same checks. Read seeks to the
 * start and fills the fields in order, and Write emits them in that order. The public properties
 * translate the raw fields into addresses, a DateTime with a zero-based month, a text password and
 * a product code.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Diagnostics.Contracts;
using TalveTor.Fts.Common.Exceptions;
using System.IO;
using TalveTor.Fts.Common.Types;
using TalveTor.Fts.Common.Consts;
using TalveTor.Fts.Common.Helpers;

namespace TalveTor.Fts.Common.Packets
{
    /// <summary>
    /// Type 2 packet header
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FtsPacketType2 : IPacketHeader
    {
        private ushort  _origNode;        /* 0-1   Source Node             */
        private ushort  _destNode;        /* 2-3   Destination Node        */
        private short   _yr;              /* 4-5   year                    */
        private short   _mo;              /* 6-7   month                   */
        private short   _day;             /* 8-9   day                     */
        private ushort  _hour;            /* 10-11 hour                    */
        private ushort  _min;             /* 12-13 minute                  */
        private ushort  _sec;             /* 14-15 second                  */
        private ushort  _baud;            /* 16-17 default/actual baud     */
        private ushort  _ptype;           /* 18-19 packet type             */
        private ushort  _origNet;         /* 20-21 Source Net              */
        private ushort  _destNet;         /* 22-23 Destination Net         */
        private byte    _prodCode;        /* 24    Product Code            */
        private byte    _serial;          /* 25    Product Serial Number   */
        /// <summary>
        /// SizeConst fixes the array inline at 8 bytes when marshalled, and the Pswd setter holds
        /// the managed array to that length as well.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        private byte[]  _pswd;            /* 26-33 Password                */
        private ushort  _origZone;        /* 34-35 Source Zone             */
        private ushort  _destZone;        /* 36-37 Destination Zone        */
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        private byte[]  _reserved;        /* 38-57 reserved                */

        #region Private Constructor for initialization

        /// <summary>
        /// The unused int only gives the struct a constructor that sets real defaults.
        /// default(FtsPacketType2) would leave both arrays null and Year 0. Month 0 with day 1
        /// means January 1st under the zero-based month.
        /// </summary>
        private FtsPacketType2(int dummy)
        {
            _origNode = 0;
            _destNode = 0;
            _yr = 1990;
    	    _mo = 0;
	        _day = 1;
            _hour = 0;
            _min = 0;
            _sec = 0;
            _baud = 0;
            _ptype = 2;
            _origNet = 0;
            _destNet = 0;
            _prodCode = 0;
            _serial = 0;
            _pswd = new byte[8];
            _origZone = 0;
            _destZone = 0;
            _reserved = new byte[20];
        }

        /// <summary>
        /// A type 2 header with the shared fields of another header type.
        /// </summary>
        public FtsPacketType2(IPacketHeader header)
            : this(0)
        {
            // this(0) runs first so both arrays exist and every field has a default. The whole
            // struct is then replaced by the converter's result, which a struct constructor may do
            // by assigning to this.
            this = PacketHeaderConverter.Convert(this, header);
        }

        #endregion

        #region IPacketHeader

        /// <summary>
        /// Peeks at offset 18, where the packet type word sits, and returns true only for the
        /// little-endian value 2. A stream shorter than 58 bytes, or any read error, gives false.
        /// The stream position is left after that word, which does not affect Read because Read
        /// seeks to 0 itself.
        /// </summary>
        public bool IsPacketType(BinaryReader reader)
        {
            if (reader.BaseStream.Length >= HeaderSize)
            {
                try
                {
                    reader.BaseStream.Seek(18, SeekOrigin.Begin);
                    UInt16 value = reader.ReadUInt16();
                    return (value == 2);
                }
                catch
                {
                }
            }
            return false;
        }

        /// <summary>
        /// Values are assigned through the properties, not the raw fields, so each one passes the
        /// same range check as a caller's assignment. For example, only 2 is allowed for the packet
        /// type and 0–11 for the month.
        /// </summary>
        public void Read(BinaryReader reader)
        {
            // The length check covers all 58 bytes from offset 0, so the fixed-size ReadBytes
            // calls below return full 8- and 20-byte arrays, which the Pswd and Reserved setters
            // require.
            if (reader.BaseStream.Length < HeaderSize)
                throw new UnsupportedFormatException("Packet too short.");

            reader.BaseStream.Seek(0, SeekOrigin.Begin);
            OrigNode = reader.ReadUInt16();
            DestNode = reader.ReadUInt16();
            Year = reader.ReadInt16();
            Month = reader.ReadInt16();
            Day = reader.ReadInt16();
            Hour = reader.ReadUInt16();
            Minute = reader.ReadUInt16();
            Second = reader.ReadUInt16();
            Baud = reader.ReadUInt16();
            PacketType = reader.ReadUInt16();
            OrigNet = reader.ReadUInt16();
            DestNet = reader.ReadUInt16();
            ProdCode = reader.ReadByte();
            SerialNo = reader.ReadByte();
            Pswd = reader.ReadBytes(8);
            OrigZone = reader.ReadUInt16();
            DestZone = reader.ReadUInt16();
            Reserved = reader.ReadBytes(20);
        }

        /// <summary>
        /// Writes at the writer's current position without seeking, with 16-bit values in
        /// little-endian order. Each property's type fixes its width on disk, so with the 8- and
        /// 20-byte arrays the total is 58 bytes, matching HeaderSize.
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
            writer.Write(PacketType);
            writer.Write(OrigNet);
            writer.Write(DestNet);
            writer.Write(ProdCode);
            writer.Write(SerialNo);
            writer.Write(Pswd);
            writer.Write(OrigZone);
            writer.Write(DestZone);
            writer.Write(Reserved);
        }

        /// <summary>
        /// Copies through the checking setters. Pswd and Reserved copy array references, so both
        /// headers then share the same two arrays and see each other's changes to their contents.
        /// </summary>
        public void Assign(FtsPacketType2 source)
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
            PacketType = source.PacketType;
            OrigNet = source.OrigNet;
            DestNet = source.DestNet;
            ProdCode = source.ProdCode;
            SerialNo = source.SerialNo;
            Pswd = source.Pswd;
            OrigZone = source.OrigZone;
            DestZone = source.DestZone;
            Reserved = source.Reserved;
        }

        /// <summary>
        /// Sum of the field widths: twelve 16-bit words (24), two bytes (26), the 8-byte password
        /// (34), two zone words (38) and 20 reserved bytes (58).
        /// </summary>
        public int HeaderSize
        {
            get { return 58; }
        }

        public string HeaderName
        {
            get { return "Type2"; }
        }

        #endregion 

        #region Methods

        /// <summary>
        /// ProductCode prints as lowercase hex with minimal digits, e.g. 26 prints as "1a". The
        /// date text comes from the DateTime property, so a stored date that DateTime cannot
        /// represent makes ToString throw too.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} {1} {2} {3} {4} #{5} {6}",
                                    OrigAddress,
                                    DestAddress,
                                    PropertyHelper.FtsDateTimeString(DateTime),
                                    Password,
                                    ProductCode.ToString("x0"),
                                    SerialNo,
                                    MaxBaudRate
                                    );
        }

        #endregion 

        #region Header Properties

        public ushort OrigNode
        {
            get { return _origNode; }
            set { _origNode = PropertyHelper.CheckUShortValue(value, "OrigNode", FtsConst.AddressMinNode, FtsConst.AddressMaxNode); }
        }

        public ushort DestNode
        {
            get { return _destNode; }
            set { _destNode = PropertyHelper.CheckUShortValue(value, "DestNode", FtsConst.AddressMinNode, FtsConst.AddressMaxNode); }
        }

        public short Year
        {
            get { return _yr; }
            set { _yr = PropertyHelper.CheckShortValue(value, "Year", 0, 32767); }
        }

        /// <summary>
        /// Stored zero-based, 0 for January through 11 for December; the DateTime property adds and
        /// subtracts the 1.
        /// </summary>
        public short Month
        {
            get { return _mo; }
            set { _mo = PropertyHelper.CheckShortValue(value, "Month", 0, 11); }
        }

        /// <summary>
        /// Checked on its own as 1–31, with no check against the month or year.
        /// </summary>
        public short Day
        {
            get { return _day; }
            set { _day = PropertyHelper.CheckShortValue(value, "Day", 1, 31); }
        }

        public ushort Hour
        {
            get { return _hour; }
            set { _hour = PropertyHelper.CheckUShortValue(value, "Hour", 0, 23); }
        }

        public ushort Minute
        {
            get { return _min; }
            set { _min = PropertyHelper.CheckUShortValue(value, "Minute", 0, 59); }
        }

        public ushort Second
        {
            get { return _sec; }
            set { _sec = PropertyHelper.CheckUShortValue(value, "Second", 0, 59); }
        }

        /// <summary>
        /// The allowed range covers every ushort value.
        /// </summary>
        public ushort Baud
        {
            get { return _baud; }
            set { _baud = PropertyHelper.CheckUShortValue(value, "Baud", 0, 65535); }
        }

        /// <summary>
        /// The only accepted value is 2, the type this struct describes.
        /// </summary>
        public ushort PacketType
        {
            get { return _ptype; }
            set { _ptype = PropertyHelper.CheckUShortValue(value, "PacketType", 2, 2); }
        }

        public ushort OrigNet
        {
            get { return _origNet; }
            set { _origNet = PropertyHelper.CheckUShortValue(value, "OrigNet", FtsConst.AddressMinNet, FtsConst.AddressMaxNet); }
        }

        public ushort DestNet
        {
            get { return _destNet; }
            set { _destNet = PropertyHelper.CheckUShortValue(value, "DestNet", FtsConst.AddressMinNet, FtsConst.AddressMaxNet); }
        }

        public byte ProdCode
        {
            get { return _prodCode; }
            set { _prodCode = PropertyHelper.CheckByteValue(value, "ProdCode", 0, 255); }
        }

        public byte SerialNo
        {
            get { return _serial; }
            set { _serial = PropertyHelper.CheckByteValue(value, "SerialNo", 0, 255); }
        }

        /// <summary>
        /// Must be exactly 8 bytes. The given array is stored as is, and a null value fails on
        /// Length before the size check.
        /// </summary>
        public byte[] Pswd
        {
            get { return _pswd; }
            set
            {
                if (value.Length == 8) 
                    _pswd = value; 
                else 
                    throw new System.ArgumentOutOfRangeException("Attribute Pswd must be 8 bytes.", "Pswd"); 
            }
        }

        public ushort OrigZone
        {
            get { return _origZone; }
            set { _origZone = PropertyHelper.CheckUShortValue(value, "OrigZone", FtsConst.AddressMinZone, FtsConst.AddressMaxZone); }
        }

        public ushort DestZone
        {
            get { return _destZone; }
            set { _destZone = PropertyHelper.CheckUShortValue(value, "DestZone", FtsConst.AddressMinZone, FtsConst.AddressMaxZone); }
        }

        /// <summary>
        /// Same rule as Pswd but with 20 bytes, which keeps Write at 58 bytes in total.
        /// </summary>
        public byte[] Reserved
        {
            get { return _reserved; }
            set
            {
                if (value.Length == 20)
                    _reserved = value;
                else
                    throw new System.ArgumentOutOfRangeException("Attribute Reserved must be 20 bytes.", "Reserved");
            }
        }

        #endregion 

        #region Public Properties

        /// <summary>
        /// The header stores only zone, net and node. The getter therefore passes fixed 0 and
        /// empty-string arguments for the rest, and the setter reads just those three parts of the
        /// given address.
        /// </summary>
        public FtsAddress OrigAddress
        {
            get
            {
                return new FtsAddress(OrigZone, OrigNet, OrigNode, 0, string.Empty);
            }
            set
            {
                OrigZone = value.Zone;
                OrigNet = value.Net;
                OrigNode = value.Node;
            }
        }

        /// <summary>
        /// Same mapping as OrigAddress, applied to the destination fields.
        /// </summary>
        public FtsAddress DestAddress
        {
            get
            {
                return new FtsAddress(DestZone, DestNet, DestNode, 0, string.Empty);
            }
            set
            {
                DestZone = value.Zone;
                DestNet = value.Net;
                DestNode = value.Node;
            }
        }

        /// <summary>
        /// Because each part is checked on its own, combinations such as Day 31 with stored month 3
        /// (April), or Year 0, pass the setters but make the DateTime constructor in the getter
        /// throw.
        /// </summary>
        public DateTime DateTime
        {
            get
            {
                // The stored month is shifted up by one, so stored 2 becomes month 3.
                return new DateTime(Year, Month + 1, Day, Hour, Minute, Second);
            }
            set
            {
                // Each part goes through its checking property, so value.Month 12 is stored as 11.
                // DateTime years stop at 9999, so the conversion to short always fits.
                Year = Convert.ToInt16(value.Year);
                Month = Convert.ToInt16(value.Month - 1);
                Day = Convert.ToInt16(value.Day);
                Hour = Convert.ToUInt16(value.Hour);
                Minute = Convert.ToUInt16(value.Minute);
                Second = Convert.ToUInt16(value.Second);
            }
        }

        /// <summary>
        /// Alias for Baud with no conversion.
        /// </summary>
        public UInt16 MaxBaudRate
        {
            get
            {
                return Baud;
            }
            set
            {
                Baud = value;
            }
        }

        /// <summary>
        /// Decoding and encoding are left to PropertyHelper. The encoded result has to be exactly 8
        /// bytes, or the Pswd setter throws.
        /// </summary>
        public string Password
        {
            get
            {
                return PropertyHelper.DecodeBytes(Pswd);
            }
            set
            {
                Pswd = PropertyHelper.EncodeString(value, 8);
            }
        }

        /// <summary>
        /// Only the low byte is kept. BitConverter uses machine byte order, so on a little-endian
        /// machine the getter returns ProdCode unchanged (0x1A gives 26). The setter stores the
        /// value's first byte, so 0x1234 becomes 0x34.
        /// </summary>
        public UInt16 ProductCode
        {
            get
            {
                byte[] data = new byte[2];
                data[0] = ProdCode;
                return BitConverter.ToUInt16(data, 0);
            }
            set
            {
                ProdCode = BitConverter.GetBytes(value)[0];
            }
        }

        #endregion 
    }
}
