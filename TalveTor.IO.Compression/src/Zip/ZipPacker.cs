/*
 * Describes the ZIP format: the constructor sets the signature, labels and external tool commands,
 * and LoadFileEntriesInternal lists the archive's contents from the central directory located
 * through the end record.
 */
using System.IO;
using System.Runtime.CompilerServices;
using TalveTor.IO.Compression.Common;
using TalveTor.Logging;

namespace TalveTor.IO.Compression.Zip {
    public class ZipPacker : BasePacker {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ZipPacker(ILogger logger) : base (logger) {
            // Offset 0 and no extension check, so any stream starting with these four bytes
            // matches.
            Identifier = new PackerIdentifier(new byte[] { 0x50, 0x4B, 0x03, 0x04 }, null);
            Format = "ZIP";
            Description = "Format ZIP 2 by Adobe";
            Compressor.Path = "packers\\zip\\7z.exe";
            Compressor.Parameters = "a -tzip -l \"$ARCHIVE$\" \"$FILENAMES$\"";
            Uncompressor.Path = "packers\\zip\\unzip_nu.exe";
            Uncompressor.Parameters = "-n -x \"$ARCHIVE$\"";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void LoadFileEntriesInternal(BinaryReader reader) {
            var endDir = new ZipEndCentralDirectoryRecord();
            var fileHeader = new ZipFileHeader();
            // If the end record cannot be read, no entries are added.
            if (endDir.Read(reader)) {
                reader.BaseStream.Seek(endDir.CentralDirectoryStartDiskOffset, SeekOrigin.Begin);
                // Headers are read back to back from the directory start; the first failed read
                // stops the loop and keeps the entries already added.
                for (int i = 0; i < endDir.CentralDirectoryTotalEntryCount; i++) {
                    if (fileHeader.Read(reader)) {
                        // The same fileHeader object is reused for every record, so each record's
                        // values are copied into a new FileEntry.
                        var fileEntry = new FileEntry() {
                            Name = Path.GetFileName(fileHeader.FileName),
                            Path = Path.GetDirectoryName(fileHeader.FileName),
                            Size = fileHeader.OriginalSize,
                            DateTime = fileHeader.DateTime,
                            PackSize = fileHeader.CompressedSize,
                            PackMethod = fileHeader.CompressionMethodToString(fileHeader.Method),
                            Crc = fileHeader.Crc,
                            Comment = fileHeader.Comment,
                        };
                        // Directory records such as "docs/" give an empty file name and are
                        // skipped.
                        if (!string.IsNullOrEmpty(fileEntry.Name)) {
                            FileEntries.Add(fileEntry);
                        }
                    }
                    else {
                        break;
                    }
                }
            }
        }
    }
}
