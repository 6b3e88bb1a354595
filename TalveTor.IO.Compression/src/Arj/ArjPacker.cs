/*
 * Lists the entries of an ARJ archive by walking its headers: a prefix and main header first, then
 * one prefix and file header per member until a zero header size or the end of the stream. Only
 * file types 0 and 1 become FileEntry records, with the stored name split into file name and
 * directory and the method number mapped to a label.
 */
using System;
using System.IO;
using TalveTor.Logging;
using TalveTor.IO.Compression.Common;
using TalveTor.IO.Compression.Interfaces;

namespace TalveTor.IO.Compression.Arj
{
    public class ArjPacker : BasePacker
    {
        public ArjPacker(ILogger logger)
            : base(logger)
        {
            // Recognises ARJ by the signature bytes 0x60 0xEA.
            this.Identifier = new PackerIdentifier(new byte[]{ 0x60, 0xEA }, null);
            this.Format = "ARJ";
            this.Description = "Arj Compression Utility";
            this.Compressor.Path = @"Compressors\Arj\arjwin3.exe";
            // Empty parameters make each ComposedPath just the executable path.
            this.Compressor.Parameters = "";
            this.Uncompressor.Path = @"Compressors\Arj\arjwin3.exe";
            this.Uncompressor.Parameters = "";
        }

        protected override void LoadFileEntriesInternal(BinaryReader reader)
        {
            // The same prefix object is refilled for each following header and handed to that
            // header's constructor.
            PrefixHeader prefix = new PrefixHeader();
            prefix.Read(reader);
            MainHeader main = new MainHeader(prefix);
            main.Read(reader);
            while (reader.BaseStream.Position < reader.BaseStream.Length)
            {
                prefix.Read(reader);
                // A header size of 0 ends the listing, even if bytes remain.
                if (prefix.HeaderSize == 0)
                {
                    return;
                }
                FileHeader current = new FileHeader(prefix);
                current.Read(reader);
                // Other file types are still read, which moves the stream on, but are not listed.
                if (current.FileType == 0 || current.FileType == 1)
                {
                    // For a stored name with no directory part, Path becomes an empty string.
                    FileEntry entry = new FileEntry()
                    {
                        Name = Path.GetFileName(current.FileName),
                        Path = Path.GetDirectoryName(current.FileName),
                        Size = current.OriginalSize,
                        PackSize = current.CompressedSize,
                        Crc = current.OriginalCrc,
                        DateTime = current.ModifiedTime
                    };
                    switch (current.Method)
                    {
                        case 0: entry.PackMethod = "Stored"; break;
                        case 1: entry.PackMethod = "Compressed"; break;
                        case 2: entry.PackMethod = "GroupSpacePacked"; break;
                        case 3: entry.PackMethod = "Compressed (faster)"; break;
                        case 4: entry.PackMethod = "Compressed (fastest)"; break;
                        default: entry.PackMethod = "PackMethod not defined"; break;
                    }

                    this.FileEntries.Add(entry);
                }
            }
        }
    }
}
