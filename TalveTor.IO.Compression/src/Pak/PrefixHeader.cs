/*
 * Reads the two bytes that open each PAK record, marker first and then version. PakPacker reuses
 * one instance and reads it again for every record.
 */
using System.IO;

namespace TalveTor.IO.Compression.Pak
{
    public class PrefixHeader
    {
        private byte marker;
        private byte version;

        public PrefixHeader()
        {
            marker = 0;
            version = 0;
        }

        public void Read(BinaryReader reader)
        {
            Marker = reader.ReadByte();
            Version = reader.ReadByte();
        }

        public byte Marker
        {
            get { return marker; }
            set { marker = value; }
        }

        public byte Version
        {
            get { return version; }
            set { version = value; }
        }
    }
}
