/*
 * Holds one PAK file record. The marker and version are copied from the two-byte prefix at
 * construction, and ReadInternal reads 27 bytes of fixed fields. Remark and Path are filled in
 * later by the code that handles extended records. Read parses the fields and then skips Size
 * bytes of packed data, which leaves the stream at the next prefix.
 */
using System;
using System.IO;
using TalveTor.Fts.Common.Helpers;

namespace TalveTor.IO.Compression.Pak
{
    public class FileHeader
	{
        private byte marker;
        private byte version;
        private string name;
		private int size;
		private ushort date;
        private ushort time;
        private ushort crc;
        private int length;
        private string remark;
        private string path;

        /// <summary>
        /// Marker and version are copied by value, so the caller can keep reusing and overwriting
        /// the same PrefixHeader.
        /// </summary>
        public FileHeader(PrefixHeader prefix)
        {
              marker = 0;
              version = 0;
              marker = prefix.Marker;
              version = prefix.Version;
        }

        public void Reset()
        {
            Name = string.Empty;
            Size = 0;
            Date = 0;
            Time = 0;
            Crc = 0;
            Length = 0;
            Remark = string.Empty;
            Path = string.Empty;
        }

        protected void ReadInternal(BinaryReader reader)
        {
            // Calling Reset first means Remark and Path are empty for each new record. The layout
            // is a 13-byte name, a 32-bit Size, 16-bit date, time and CRC, and a 32-bit Length, 27
            // bytes in all.
            Reset();
            Name = PropertyHelper.DecodeBytes(reader.ReadBytes(13));
            // Size is the packed length: Read skips this many bytes, and PakPacker reports it as
            // PackSize, while Length is reported as the unpacked size.
            Size = reader.ReadInt32();
            Date = reader.ReadUInt16();
            Time = reader.ReadUInt16();
            Crc = reader.ReadUInt16();
            Length = reader.ReadInt32();

        }

        public void Read(BinaryReader reader)
        {
            ReadInternal(reader);

            // Skip packed data
            reader.BaseStream.Seek(Size, SeekOrigin.Current);
        }

        public byte Marker
        {
            get { return marker; }
        }

        public byte Version
        {
            get { return version; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public int Size
        {
            get { return size; }
            set { size = value; }
        }

        public ushort Date
        {
            get { return date; }
            set { date = value; }
        }

        public ushort Time
        {
            get { return time; }
            set { time = value; }
        }

        public DateTime DateTime
        {
            // Date supplies the high 16 bits and Time the low 16 bits of a DOS date-time value.
            // For example, Date 0x2A21 and Time 0x6000 give 0x2A216000. The result is moved back
            // one hour, and a Date of zero returns DateTime.MinValue without any conversion.
            get { return (Date > 0) ? FileHelper.DosFileDateToDateTime((Date << 16) + Time).AddHours(-1) : DateTime.MinValue; }
        }

        public ushort Crc
        {
            get { return crc; }
            set { crc = value; }
        }

        public int Length
        {
            get { return length; }
            set { length = value; }
        }

        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }

        public string Path
        {
            get { return path; }
            set { path = value; }
        }

        public string PackMethodText
        {
            get
            {
                // Versions outside 1 to 11, including 0, fall through to the default text.
                switch (version)
                {
                    case 1:
                    case 2:
                        return "Pak v1, v2";
                    case 3:
                        return "Pak v3, v3.5";
                    case 4:
                        return "Pak v4";
                    case 5:
                    case 6:
                    case 7:
                        return "Pak v5, v6, v7";
                    case 8:
                        return "WKWC Pak v2a";
                    case 9:
                        return "WKWC Pak v3";
                    case 10:
                        return "System Task Force";
                    case 11:
                        return "System Task Force v2";
                    default:
                        return "Pak v3";
                }
            }
        }
    }
}
