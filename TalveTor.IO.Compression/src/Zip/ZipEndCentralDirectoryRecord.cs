using System;
using System.IO;

namespace TalveTor.IO.Compression.Zip {
    /// <summary>
    /// The end-of-central-directory record (signature 0x06054b50) that closes every ZIP file; it
    /// tells where the central directory starts and how many entries it holds.
    /// </summary>
    public class ZipEndCentralDirectoryRecord {
        private const uint Signature = 0x06054b50;
        private const int FixedSize = 22;

        /// <summary>
        /// The record sits at the end, behind an archive comment of up to 65535 bytes, so the tail
        /// is searched backwards for the signature. False when no record is found.
        /// </summary>
        public bool Read(BinaryReader reader) {
            int tail = (int)Math.Min(reader.BaseStream.Length, FixedSize + ushort.MaxValue);
            reader.BaseStream.Seek(-tail, SeekOrigin.End);
            byte[] buffer = reader.ReadBytes(tail);
            for (int i = buffer.Length - FixedSize; i >= 0; i--) {
                if (BitConverter.ToUInt32(buffer, i) == Signature) {
                    CentralDirectoryTotalEntryCount = BitConverter.ToUInt16(buffer, i + 10);
                    CentralDirectoryStartDiskOffset = BitConverter.ToUInt32(buffer, i + 16);
                    return true;
                }
            }
            return false;
        }

        public int CentralDirectoryTotalEntryCount { get; private set; }
        public uint CentralDirectoryStartDiskOffset { get; private set; }
    }
}
