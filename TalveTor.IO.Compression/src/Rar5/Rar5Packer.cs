using System;
using System.IO;
using TalveTor.Fts.Common.Helpers;
using TalveTor.IO.Compression.Common;
using TalveTor.IO.Compression.Rar4;
using TalveTor.Logging;

namespace TalveTor.IO.Compression.Rar5
{
    /// <summary>
    /// Lists RAR 5 archives: after the 8-byte signature come headers of type 1 main, 2 file,
    /// 3 service, 4 archive encryption and 5 end of archive.
    /// </summary>
    public class Rar5Packer : BasePacker
    {
        public Rar5Packer(ILogger logger)
            : base(logger)
        {
            this.Identifier = new PackerIdentifier(new byte[] { 0x52, 0x61, 0x72, 0x21, 0x1A, 0x07, 0x01, 0x00 }, null);
            this.Format = "RAR";
            this.Description = "RAR 5 archive";
        }

        protected override void LoadFileEntriesInternal(BinaryReader reader)
        {
            reader.BaseStream.Seek(this.Identifier.Sequence.Length, SeekOrigin.Begin);
            while (reader.BaseStream.Position < reader.BaseStream.Length)
            {
                PrefixHeader prefix = new PrefixHeader();
                prefix.Read(reader);
                switch (prefix.Type.Value)
                {
                    case 1: new MainArchiveHeader(prefix).Read(reader); break;
                    case 2: this.AddEntry(reader, prefix); break;
                    // Service headers (comments, ACLs, streams) share the file header layout.
                    case 3: new FileHeader(prefix).Read(reader); break;
                    // Everything after an archive encryption header is encrypted.
                    case 4: throw new Exception("The archive headers are encrypted (password protected).");
                    case 5: new EndOfArchiveHeader(prefix).Read(reader); return;
                    default: throw new Exception(String.Format("Header type not supported: {0}.", prefix.Type.Value));
                }
            }
        }

        private void AddEntry(BinaryReader reader, PrefixHeader prefix)
        {
            FileHeader header = new FileHeader(prefix);
            header.Read(reader);
            // File flag 0x0001 marks a directory, which is not listed.
            if ((header.FileFlags.Value & 0x0001) != 0)
            {
                return;
            }
            DateTime dateTime = DateTime.MinValue;
            // File flag 0x0002: Unix modification time in the header; else a time record may hold it.
            if ((header.FileFlags.Value & 0x0002) != 0)
                dateTime = TicHelper.Utc1970.AddSeconds(header.ModificationTime).ToLocalTime();
            else if (header.ExtraAreas.FileTime != null)
                dateTime = header.ExtraAreas.FileTime.ModificationTime;
            // Bits 7 to 9 of the compression information hold the method, 0 (stored) to 5 (best).
            long method = (header.CompressionInformation.Value >> 7) & 0x07;
            this.FileEntries.Add(new FileEntry()
            {
                Name = Path.GetFileName(header.Name),
                Path = Path.GetDirectoryName(header.Name),
                Size = (int)header.UnpackedSize.Value,
                PackSize = (int)header.DataSize.Value,
                Crc = (int)header.DataCrc32,
                DateTime = dateTime,
                PackMethod = method < Rar4Packer.Methods.Length ? Rar4Packer.Methods[method] : "Unknown"
            });
        }
    }
}
