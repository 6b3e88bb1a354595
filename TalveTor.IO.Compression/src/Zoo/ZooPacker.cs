/*
 * Describes the ZOO format: the constructor sets a signature at offset 20, labels and tool
 * commands, and LoadFileEntriesInternal reads a master header, then file headers, stopping when
 * the next-entry offsets stop advancing or the stream ends.
 */
using System.IO;
using System.Runtime.CompilerServices;
using TalveTor.IO.Compression.Common;
using TalveTor.Logging;

namespace TalveTor.IO.Compression.Zoo {
    public class ZooPacker : BasePacker {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ZooPacker(ILogger logger) : base(logger) {
            Identifier = new PackerIdentifier(20, new byte[] { 0xDC, 0xA7, 0xC4, 0xFD }, null);
            Format = "ZOO";
            Description = "Archiver by Rahul Dhesi 1989 / 1990";
            Compressor.Path = "packers\\Zoo\\zoo.exe";
            Compressor.Parameters = "-add -quiet \"$ARCHIVE$\" \"$FILENAMES$\"";
            Uncompressor.Path = "packers\\Zoo\\zoo.exe";
            Uncompressor.Parameters = "-extract -quiet \"$ARCHIVE$\"";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void LoadFileEntriesInternal(BinaryReader reader) {
            var masterHeader = new MasterHeader();
            var fileHeader = new FileHeader();
            masterHeader.Read(reader);
            // An OffsetStart of 0 makes the method return before any file header is read.
            int nextEntryOffset = masterHeader.OffsetStart;
            while (reader.BaseStream.Position < reader.BaseStream.Length) {
                if (nextEntryOffset == 0) return;
                fileHeader.Read(reader);
                // Headers with an empty name add no entry but still advance the offset chain.
                if (!string.IsNullOrEmpty(fileHeader.FileName)) {
                    FileEntries.Add(new FileEntry() {
                        Name = fileHeader.FileName,
                        Path = fileHeader.Path.Replace('/', '\\'),
                        Size = fileHeader.UncompressedSize,
                        PackSize = fileHeader.CompressedSize,
                        Crc = fileHeader.FileCrc,
                        DateTime = fileHeader.DateTime,
                        PackMethod = fileHeader.PackMethodText,
                        Comment = fileHeader.Comment,
                    });
                }
                // The offset must strictly increase: from 100, a next position of 250 continues,
                // while 100 or 0 sets 0, and the loop returns at its next check, after this entry
                // was already added.
                nextEntryOffset = fileHeader.NextEntryPosition > nextEntryOffset ? fileHeader.NextEntryPosition : 0;
            }
        }
    }
}
