/*
 * Lists the entries of a PAK archive by walking its records from start to end. Each record begins
 * with a two-byte marker and version prefix. Marker 0x1A starts a file header, whose packed data
 * is skipped. Marker 0xFE starts an extended record, which attaches a remark or path to a file
 * already read, chosen by its one-based position. Headers are collected in a list and turned into
 * FileEntry objects only after the scan, so the remarks and paths added later are included.
 */
using System.Collections.Generic;
using System.IO;
using TalveTor.IO.Compression.Common;
using TalveTor.Logging;
using TalveTor.Fts.Common.Helpers;

namespace TalveTor.IO.Compression.Pak
{
    public class PakPacker : BasePacker
    {
        public PakPacker(ILogger logger)
            : base(logger)
        {
            // The identifier pairs the byte 0x1A, the same value as the file-header marker, with
            // the .PAK extension.
            Identifier = new PackerIdentifier(new byte[] { 0x1A }, ".PAK");
            Format = "PAK";
            Description = ".PAK is an archive format, used by a plethora of programs, from Pak v1 to the final Pak v6 by famous SWAG contributor Alex Sample.";

            Compressor.Path = "";
            Compressor.Parameters = "";

            Uncompressor.Path = "";
            Uncompressor.Parameters = "";
        }

        protected override void LoadFileEntriesInternal(BinaryReader reader)
        {
            var fileHeaderList = new List<FileHeader>();
            // One prefix object is reused for every record; FileHeader copies its values when it
            // is constructed.
            var prefix = new PrefixHeader();
            while (reader.BaseStream.Position < reader.BaseStream.Length)
            {
                prefix.Read(reader);
                // A zero version ends the scan unless the marker is 0x1A. In that case only these
                // two bytes are consumed, and the loop reads the next prefix.
                if (prefix.Version == 0)
                {
                    if (prefix.Marker == 0x1A)
                    {
                        continue;
                    }        
                    break;
                }

                // Any other marker is passed over, and the loop reads the next two bytes as a new
                // prefix.
                switch (prefix.Marker)
                {
                    case 0x1A:
                    {
                        var fileHeader = new FileHeader(prefix);
                        fileHeader.Read(reader);
                        fileHeaderList.Add(fileHeader);
                        continue;
                    }
                    case 0xFE:
                    {
                        var extHeader = new ExtendedRecord(prefix);
                        extHeader.Read(reader);
                        // FileRef is one-based, so 1 targets the first file header read so far. A
                        // FileRef of zero, or one pointing to a file not yet read, is dropped,
                        // which means an extended record only applies to headers that come before
                        // it.
                        if (extHeader.FileRef == 0) continue;
                        if (extHeader.FileRef < 1 || extHeader.FileRef > fileHeaderList.Count) continue;
                        switch (extHeader.Type)
                        {
                            case 0x01:
                            {
                                fileHeaderList[extHeader.FileRef - 1].Remark = PropertyHelper.DecodeBytes(extHeader.Data);
                                continue;
                            }
                            case 0x02:
                            {
                                fileHeaderList[extHeader.FileRef - 1].Path = PropertyHelper.DecodeBytes(extHeader.Data);
                                continue;
                            }
                            case 0x03:
                            {
                                continue;
                            }
                        }
                        continue;
                    }
                }
            }

            // Entry Size comes from the header's Length, and PackSize from the header's Size.
            foreach (var fileHeader in fileHeaderList)
            {
                FileEntries.Add(new FileEntry
                                        {
                                            Name = fileHeader.Name,
                                            Path = fileHeader.Path,
                                            Size = fileHeader.Length,
                                            PackSize = fileHeader.Size,
                                            Crc = fileHeader.Crc,
                                            DateTime = fileHeader.DateTime,
                                            PackMethod = fileHeader.PackMethodText
                                        });
            }
        }
    }
}
