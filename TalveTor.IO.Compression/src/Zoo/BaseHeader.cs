/*
 * Reads a header and validates its archive identifier: Read runs ReadInternal, then compares the
 * first four bytes of Signature with the four identifier bytes and throws on mismatch. Both sides
 * are converted with the same byte order, so this acts as a byte-by-byte check, and bytes past the
 * fourth are ignored. The base ReadInternal only empties Signature, so an override must fill at
 * least four bytes or BitConverter throws first.
 */
using System;
using System.IO;

namespace TalveTor.IO.Compression.Zoo
{
    public class BaseHeader
    {
        // Identifier for zoo archives
        protected byte[] identifier = { 0xdc, 0xa7, 0xc4, 0xfd };

        private Byte[] signature;

        public BaseHeader()
        {
            this.signature = new byte[0];
        }

        public virtual void Reset()
        {
            this.signature = new byte[0];
        }

        protected virtual void ReadInternal(BinaryReader reader)
        {
            this.Reset();
        }

        public virtual void Read(BinaryReader reader)
        {
            ReadInternal(reader);
            // validate identifier of zoo archiver
            if (BitConverter.ToUInt32(this.Signature, 0) != BitConverter.ToUInt32(this.identifier, 0))
                throw new Exception(string.Format("Invalid archive identifier by ({0:X}:{1:X}:{2:X}:{3:X}) - decompression terminating",
                        this.Signature[0].ToString("X"),
                        this.Signature[1].ToString("X"),
                        this.Signature[2].ToString("X"),
                        this.Signature[3].ToString("X")));

        }

        public Byte[] Signature
        {
            get { return this.signature; }
            set { this.signature = value; }
        }
    }
} 
