/*
 * Reads the two bytes that open each entry, a marker and a version, and classifies the version
 * into the VersionType that FileHeader uses to choose its layout and whether to skip data.
 */
using System;
using System.IO;

namespace TalveTor.IO.Compression.Arc
{
    public class PrefixHeader
    {
        private byte marker;
        private byte version;

        public PrefixHeader()
        {
            this.Marker = 0;
            this.Version = 0;
        }

        public void Read(BinaryReader reader)
        {
            this.Marker = reader.ReadByte();
            this.Version = reader.ReadByte();
        }

        public byte Marker
        {
            get { return this.marker; }
            set { this.marker = value; }
        }

        public byte Version
        {
            get { return this.version; }
            set { this.version = value; }
        }

        public VersionType VersionType
        {
            get
            {
                // Ranges are checked in order; versions 11 to 19 and 40 and above, e.g. 15, fall
                // through to Unknown.
                if (this.Version == 0)
                    return VersionType.EndOfFile;
                else if (this.Version == 1)
                    return VersionType.OldStyle;
                else if ((this.Version >= 2) && (this.Version <= 10))
                    return VersionType.FileHeader;
                else if ((this.Version >= 20) && (this.Version <= 29))
                    return VersionType.InfoItem;
                else if ((this.Version >= 30) && (this.Version <= 39))
                    return VersionType.ControlItem;
                else
                    return VersionType.Unknown;
            }
        }
    }
}
