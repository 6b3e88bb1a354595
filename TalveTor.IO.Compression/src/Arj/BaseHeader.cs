/*
 * Parses one ARJ header block from a BinaryReader. The id and size come from a PrefixHeader that
 * has already been read. A subclass's ReadInternal reads the body. Read then checks the body
 * length against that size before reading the CRC and one optional extended header. Subclasses
 * must call base.ReadInternal first so that Reset clears the extended fields before the body is
 * read.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;

namespace TalveTor.IO.Compression.Arj
{
    public class BaseHeader
    {
        // Variables
        private byte[] _headerID;
        private ushort _headerSize;

        // Properties
        public byte[] HeaderID { [MethodImpl(MethodImplOptions.NoInlining)] get { return _headerID; } }
        public ushort HeaderSize { [MethodImpl(MethodImplOptions.NoInlining)] get { return _headerSize; } }
        public int HeaderCrc { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public ushort ExtendedHeaderSize { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public byte[] ExtendedHeader { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public int ExtendedHeaderCrc { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        #region Construction

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BaseHeader(PrefixHeader prefix)
        {
            this._headerID = new byte[0];
            this._headerSize = 0;

            // The id field holds the same array object as the prefix; the bytes are not copied.
            this._headerID = prefix.HeaderID;
            this._headerSize = prefix.HeaderSize;
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Reset()
        {
            this.ExtendedHeaderSize = 0;
            this.ExtendedHeader = new byte[0];
            this.ExtendedHeaderCrc = 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected string ReadNullTermString(BinaryReader reader)
        {
            var memoryStream = new System.IO.MemoryStream();
            // Stops at a zero byte or at the end of the stream. The zero is consumed but not kept,
            // so bytes 0x41 0x42 0x00 yield "AB" and advance three bytes, while a leading zero
            // yields an empty string.
            while (reader.BaseStream.Position < reader.BaseStream.Length)
            {
                byte value = reader.ReadByte();
                if (value == 0)
                    break;

                memoryStream.WriteByte(value);
            }

            memoryStream.Position = 0;
            return Encoding.UTF8.GetString(memoryStream.ToArray(), 0, (int)memoryStream.Length);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void ReadInternal(BinaryReader reader)
        {
            this.Reset();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Read(BinaryReader reader)
        {



            long startPos = reader.BaseStream.Position;

            this.ReadInternal(reader);

            long readLength = reader.BaseStream.Position - startPos;

            // HeaderSize counts only the body read by ReadInternal, not the CRC or extended header
            // that follow; a size of 40 with 38 bytes consumed throws here.
            if (readLength != this._headerSize)
                throw new Exception(string.Format("Unexpected header length: expected {0}, read {1}", this._headerSize, readLength));



            HeaderCrc = reader.ReadInt32();
            ExtendedHeaderSize = reader.ReadUInt16();
            // When the size is 0, ExtendedHeader and ExtendedHeaderCrc keep the values Reset gave
            // them during ReadInternal.
            if (ExtendedHeaderSize > 0)
            {
                ExtendedHeader = reader.ReadBytes(ExtendedHeaderSize);
                ExtendedHeaderCrc = reader.ReadInt32();
            }
        }
    }
}
