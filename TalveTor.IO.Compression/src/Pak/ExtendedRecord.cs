/*
 * Reads an extended record that follows its prefix: a UInt16 file reference, an Int32 declared
 * length and up to that many data bytes. ReadData bounds the read, so a length larger than the
 * stream holds yields a shorter Data array while Length keeps the declared value. Marker and Type
 * are copied from the prefix and are not changed by reading.
 */
using System;
using System.IO;

namespace TalveTor.IO.Compression.Pak
{
    public class ExtendedRecord
    {
        private byte marker = 0;
        private byte type = 0;
        private UInt16 fileRef;
        private Int32 length;
        private Byte[] data;

        public ExtendedRecord(PrefixHeader prefix)
        {
            this.marker = prefix.Marker;
            this.type = prefix.Version;
        } 

        public void Reset()
        {
            this.FileRef = 0;
            this.Length = 0;
            this.Data = new byte[0];
        }

        protected void ReadInternal(BinaryReader reader)
        {
            this.Reset();
            this.FileRef = reader.ReadUInt16();
            this.Length = reader.ReadInt32();
            this.Data = ReadData(reader, this.Length);
        }

        private static Byte[] ReadData(BinaryReader reader, Int32 count)
        {
            if (count < 0)
                throw new InvalidDataException(string.Format("Invalid extended record length {0}", count));

            Stream stream = reader.BaseStream;
            if (stream.CanSeek)
            {
                // On a seekable stream the request is clamped to the bytes left, e.g. length 1000
                // with 300 remaining reads 300, so the read never asks for more than exists.
                long remaining = Math.Max(0L, stream.Length - stream.Position);
                return reader.ReadBytes((Int32)Math.Min((long)count, remaining));
            }

            using (MemoryStream buffer = new MemoryStream())
            {
                while (buffer.Length < count)
                {
                    // Otherwise data is gathered in chunks of at most 81920 bytes, so memory grows
                    // only with data actually read; count 200000 takes chunks of 81920, 81920 and
                    // 36160.
                    Int32 chunkSize = (Int32)Math.Min(81920L, count - buffer.Length);
                    Byte[] chunk = reader.ReadBytes(chunkSize);
                    buffer.Write(chunk, 0, chunk.Length);
                    // A short chunk means the stream ended, which stops the loop instead of
                    // repeating empty reads.
                    if (chunk.Length < chunkSize)
                        break;
                }
                return buffer.ToArray();
            }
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

        public UInt16 FileRef
        {
            get { return this.fileRef; }
            set { this.fileRef = value; }
        }

        public Int32 Length
        {
            get { return this.length; }
            set { this.length = value; }
        }

        public Byte[] Data
        {
            get { return this.data; }
            set { this.data = value; }
        }
    }
}
