/*
 * Lists the entries of an LHA archive: it reads a prefix for each member, picks a level 0, 1 or 2
 * header parser from its level byte, collects the parsed headers, and only after the whole walk
 * converts them into FileEntry records.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TalveTor.Logging;
using TalveTor.IO.Compression.Common;
using TalveTor.IO.Compression.Interfaces;

namespace TalveTor.IO.Compression.Lha
{
    public class LhaPacker : BasePacker
    {
        public LhaPacker(ILogger logger)
            : base(logger)
        {
            // The identifier is built from the value 2 and three signature bytes.
            this.Identifier = new PackerIdentifier(2, new byte[] { 0x2D, 0x6C, 0x68 }, null);
            this.Format = "LHA";
            this.Description = "Lha Compression Utility";
            this.Compressor.Path = @"Compressors\Lha\LHU.exe";
            this.Compressor.Parameters = "a -x0 -jx0";
            this.Uncompressor.Path = @"Compressors\Lha\LHU.exe";
            this.Uncompressor.Parameters = "x";
        }

        protected override void LoadFileEntriesInternal(BinaryReader reader)
        {
            PrefixHeader prefix = new PrefixHeader();
            BaseHeader header = null;
            List<BaseHeader> headers = new List<BaseHeader>();
            // The walk continues while at least two bytes remain, and a level byte of 0xFF stops
            // it earlier.
            while (reader.BaseStream.Position < reader.BaseStream.Length - 1)
            {
                prefix.Read(reader);
                if (prefix.LevelIdentifier == 0xFF)
                {
                    break;
                }

                switch (prefix.LevelIdentifier)
                {
                    // Each header is constructed around the shared prefix it was detected from,
                    // then reads the rest of itself from the stream.
                    case 0: header = new Level0Header(prefix); break;
                    case 1: header = new Level1Header(prefix); break;
                    case 2: header = new Level2Header(prefix); break;
                    // An unknown header level aborts the whole listing; LoadFileEntries logs it
                    // and throws it on, leaving any entries unlisted.
                    default: throw new Exception(String.Format("Header format not supported: Level {0}.", prefix.LevelIdentifier));
                }

                header.Read(reader);
                headers.Add(header);
            }

            foreach (BaseHeader h in headers)
            {
                // Fields are copied one to one; the header already supplies name and path
                // separately and the method as text.
                this.FileEntries.Add(new FileEntry()
                {
                    Name = h.FileName,
                    Path = h.FilePath,
                    Size = h.UncompressedSize,
                    PackSize = h.CompressedSize,
                    Crc = h.FileCrc,
                    DateTime = h.DateTime,
                    PackMethod = h.Method
                });
            }
        }
    }
}
