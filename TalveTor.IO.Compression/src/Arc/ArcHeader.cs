/*
 * Reads one fixed-layout ARC member header from a binary stream and exposes its fields as
 * properties, turning the packed DOS date and time into a DateTime and the 13-byte name into a
 * string. Read consumes the header, seeks over the member's compressed bytes and checks the byte
 * that follows, so repeated calls step through the archive member by member. ToString combines the
 * properties and PackTypeToString into one listing line.
 */
using System;
using System.Text;
using System.IO;
using TalveTor.Fts.Common.Helpers;
using System.Runtime.InteropServices;

namespace TalveTor.IO.Compression.Arc
{
    /// <summary>
    /// Sequential layout with Pack = 1 keeps the fields in declared order with no padding, matching
    /// the 28 bytes Read consumes: 1 + 13 + 4 + 2 + 2 + 2 + 4.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ArcHeader
    {
        private ArcHeader(int dummy)
        {
            this.packType = 0;
            this.zFilename = new byte[13];
            this.cbytes = 0;
            this.date = 0;
            this.time = 0;
            this.crc = 0;
            this.ubytes = 0;
        }

        public bool Read(BinaryReader reader)
        {
            // PeekChar gives -1 at end of stream and 0 for a zero byte, the end-of-archive pack
            // type; in both cases nothing is read and false is returned.
            if (reader.PeekChar() > 0)
            {
                this.PackType = reader.ReadByte();
                this.zFilename = reader.ReadBytes(13);
                this.cbytes = reader.ReadInt32();
                this.date = reader.ReadUInt16();
                this.time = reader.ReadUInt16();
                this.crc = reader.ReadUInt16();
                this.ubytes = reader.ReadInt32();

                // Skips the member's compressed bytes using the size just read.
                reader.BaseStream.Seek(this.cbytes, SeekOrigin.Current);
                // True only when the following byte is 26, the mark that opens the next header;
                // reading it leaves the stream on the next pack-type byte.
                return reader.ReadByte() == 26;
            }
            else return false;
        }

        /// <summary>
        /// Uses only its argument; ToString passes the header's own PackType.
        /// </summary>
        public string PackTypeToString(byte value)
        {
            switch (value)
            {
                case 0:
                    return "End of archive marker";
                case 1:
                case 2:
                    return "Stored";
                case 3:
                    return "Packed";
                case 4:
                    return "Squeezed";
                case 5:
                case 6:
                case 7:
                    return "Crunched";
                case 8:
                    return "Crunched (DWC)";
                case 9:
                    return "Crunched (RBC)";
                default:
                    return "Pack Type not known.";
            }
        }

        public override string ToString()
        {
            return string.Format("File: {0,13} Date: {1,20:yyyy-MM-dd HH:mm:ss} PackSize: {2,10} Size: {3,10} PackType: {4} ",
                this.PathName,
                this.DateTime,
                this.CompressedSize,
                this.OriginalSize,
                this.PackTypeToString(this.PackType));
        }

        public byte PackType
        {
            get
            {
                return this.packType;
            }
            set
            {
                this.packType = value;
            }
        }

        public String PathName
        {
            get
            {
                return PropertyHelper.DecodeBytes(this.zFilename);
            }
            set
            {
                this.zFilename = PropertyHelper.EncodeString(value, 13);
            }
        }

        public int OriginalSize
        {
            get
            {
                return this.ubytes;
            }
            set
            {
                this.ubytes = value;
            }
        }

        public int CompressedSize
        {
            get
            {
                return this.cbytes;
            }
            set
            {
                this.cbytes = value;
            }
        }

        public DateTime DateTime
        {
            get
            {
                // Rebuilds the 32-bit DOS value with the date in the high half, e.g. date 0x1234
                // and time 0x5678 give 0x12345678, which is converted and then moved back one
                // hour.
                return FileHelper
                    .DosFileDateToDateTime((this.date << 16) + this.time)
                    .AddHours(-1);
            }
            set
            {
                // The setter adds the hour back, so writing a value and reading it returns
                // the same time.
                int dateCombined = FileHelper.DateTimeToDosFileDate(value.AddHours(1));
                this.date = (UInt16)(dateCombined >> 16);
                // The first two bytes of the int's byte form become the time word, which is its
                // low 16 bits on a little-endian machine.
                this.time = BitConverter.ToUInt16(BitConverter.GetBytes(dateCombined), 0);
            }
        }

        public ushort Crc
        {
            get
            {
                return this.crc;
            }
            set
            {
                this.crc = value;
            }
        }

        private byte packType;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
        private byte[] zFilename;
        private Int32 cbytes;
        private UInt16 date;
        private UInt16 time;
        private UInt16 crc;
        private Int32 ubytes;
    }
}
