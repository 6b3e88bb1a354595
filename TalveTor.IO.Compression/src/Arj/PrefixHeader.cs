/*
 * Reads the four bytes that come before each ARJ header: a two-byte id and a little-endian 16-bit
 * body size. BaseHeader's constructor takes both values, and Read later checks the body length
 * against the size.
 */
using System.IO;
using System.Runtime.CompilerServices;

namespace TalveTor.IO.Compression.Arj
{
    public class PrefixHeader
    {
        // Properties
        public byte[] HeaderID { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public ushort HeaderSize { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        #region Construction

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PrefixHeader()
        {
            this.HeaderID = new byte[0];
            this.HeaderSize = 0;
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Read(BinaryReader reader)
        {
            // Asks for two bytes; if fewer remain in the stream, a shorter array results.
            this.HeaderID = reader.ReadBytes(2);
            this.HeaderSize = reader.ReadUInt16();
        }
    }
}
