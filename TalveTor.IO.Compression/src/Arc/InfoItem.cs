/*
 * Reads a variable-length information block after its two prefix bytes, marker and type, have been
 * read by a PrefixHeader. BaseInfoItem reads a UInt16 length, one subtype byte and that many data
 * bytes. Each subclass casts the subtype to its own enum and exposes the data through properties
 * that return an empty string or array unless the subtype matches; OSInfoItem returns the data
 * whatever the subtype.
 */
using System;
using System.IO;
using TalveTor.Fts.Common.Helpers;

namespace TalveTor.IO.Compression.Arc
{
    /// <summary>
    /// Archive information block
    /// </summary>
    public class BaseInfoItem
    {
        private byte marker;
        private byte type;
        private UInt16 length;
        private byte subType;
        private byte[] data;

        public BaseInfoItem(PrefixHeader prefix)
        {
            this.marker = prefix.Marker;
            // Type is the prefix's raw version byte, not a derived VersionType.
            this.type = prefix.Version;
        } 

        public void Reset()
        {
            this.Length = 0;
            this.SubType = 0;
            this.Data = new byte[0];
        }

        protected void ReadInternal(BinaryReader reader)
        {
            // Length is a UInt16, so a block holds at most 65535 data bytes; ReadBytes returns
            // fewer at end of stream, leaving Data shorter than Length.
            this.Reset();
            this.Length = reader.ReadUInt16();
            this.SubType = reader.ReadByte();
            this.Data = reader.ReadBytes(this.Length);
        }

        public void Read(BinaryReader reader)
        {
            ReadInternal(reader);
        }

        public Byte Marker
        {
            get { return this.marker; }
        }

        public Byte Type
        {
            get { return this.type; }
        }

        protected UInt16 Length
        {
            get { return this.length; }
            set { this.length = value; }
        }

        protected Byte SubType
        {
            get { return this.subType; }
            set { this.subType = value; }
        }

        protected Byte[] Data
        {
            get { return this.data; }
            set { this.data = value; }
        }
    }

    public class ArchiveInfoItem : BaseInfoItem
    {
        public ArchiveInfoItem(PrefixHeader prefix) : base(prefix)
        {
        } 

        public ArchiveInfoType InfoType
        {
            // Any byte casts to the enum, including values with no named member, in which case
            // every typed property returns its empty value.
            get { return (ArchiveInfoType)this.SubType; }
        }

        public String Description
        {
            get { return this.InfoType == ArchiveInfoType.Description ? PropertyHelper.DecodeBytes(this.Data) : string.Empty; }
        }

        public String CreatorProgram
        {
            get { return this.InfoType == ArchiveInfoType.CreatorProgram ? PropertyHelper.DecodeBytes(this.Data) : string.Empty; }
        }

        public String ModifierProgram
        {
            get { return this.InfoType == ArchiveInfoType.ModifierProgram ? PropertyHelper.DecodeBytes(this.Data) : string.Empty; }
        }
    }

    public class FileInfoItem : BaseInfoItem
    {
        public FileInfoItem(PrefixHeader prefix) : base(prefix)
        {
        } 

        public FileInfoType InfoType
        {
            get { return (FileInfoType)this.SubType; }
        }

        public String Description
        {
            get { return this.InfoType == FileInfoType.Description ? PropertyHelper.DecodeBytes(this.Data) : string.Empty; }
        }

        public String LongName
        {
            get { return this.InfoType == FileInfoType.LongName ? PropertyHelper.DecodeBytes(this.Data) : string.Empty; }
        }

        public Byte[] ExtendedDateTime
        {
            // Returns the stored array itself, so changes a caller makes to it show up in the
            // item; a non-matching subtype gets a fresh empty array.
            get { return this.InfoType == FileInfoType.ExtendedDateTime ? this.Data : new Byte[0]; }
        }

        public Byte[] Icon
        {
            get { return this.InfoType == FileInfoType.Icon ? this.Data : new Byte[0]; }
        }


        public String Attributes
        {
            get { return this.InfoType == FileInfoType.Attributes ? PropertyHelper.DecodeBytes(this.Data) : string.Empty; }
        }
    }

    public class OSInfoItem : BaseInfoItem
    {
        public OSInfoItem(PrefixHeader prefix) : base(prefix)
        {
        } 

        /// <summary>
        /// Unlike the other subclasses, no subtype check guards the data.
        /// </summary>
        public Byte[] Value
        {
            get { return this.Data; }
        }
    }
}
