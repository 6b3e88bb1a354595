using System;
using System.IO;
using TalveTor.IO.Compression.Common;
using TalveTor.Logging;

namespace TalveTor.IO.Compression.Rar4
{
    /// <summary>
    /// Lists RAR 4 archives: after the 7-byte marker block come a main block, file blocks and an
    /// end block; other blocks are skipped.
    /// </summary>
    public class Rar4Packer : BasePacker
    {
        /// <summary>
        /// Compression methods 0 (stored) to 5 (best); RAR 4 stores them as 0x30 to 0x35.
        /// </summary>
        internal static readonly string[] Methods = { "Stored", "Fastest", "Fast", "Normal", "Good", "Best" };

        public Rar4Packer(ILogger logger)
            : base(logger)
        {
            this.Identifier = new PackerIdentifier(new byte[] { 0x52, 0x61, 0x72, 0x21, 0x1A, 0x07, 0x00 }, null);
            this.Format = "RAR";
            this.Description = "RAR 4 archive";
        }

        protected override void LoadFileEntriesInternal(BinaryReader reader)
        {
            reader.BaseStream.Seek(this.Identifier.Sequence.Length, SeekOrigin.Begin);
            BlockHeader block = new BlockHeader();
            while (reader.BaseStream.Position < reader.BaseStream.Length)
            {
                block.Read(reader);
                if (block.Type == BlockHeader.EndType)
                {
                    return;
                }
                // Main flag 0x0080: every block header after this one is encrypted.
                if (block.Type == BlockHeader.MainType && (block.Flags & 0x0080) != 0)
                {
                    throw new Exception("The archive headers are encrypted (password protected).");
                }
                if (block.Type == BlockHeader.FileType)
                {
                    FileHeader file = new FileHeader();
                    file.Read(reader, block);
                    if (!file.IsDirectory)
                    {
                        string fileName = file.FileName.Replace('\\', Path.DirectorySeparatorChar);
                        int method = file.Method - 0x30;
                        this.FileEntries.Add(new FileEntry()
                        {
                            Name = Path.GetFileName(fileName),
                            Path = Path.GetDirectoryName(fileName),
                            Size = file.UnpackedSize,
                            PackSize = (int)block.AddSize,
                            Crc = file.FileCrc,
                            DateTime = file.DateTime,
                            PackMethod = method >= 0 && method < Methods.Length ? Methods[method] : "Unknown"
                        });
                    }
                }
                block.Skip(reader);
            }
        }
    }
}
