using System;
using System.Collections.Generic;
using System.IO;
using TalveTor.IO.Compression.Common;
using TalveTor.Logging;

namespace TalveTor.IO.Compression.Arc
{
    /// <summary>
    /// Lists ARC archives: each record starts with marker 0x1A and a version byte (see
    /// PrefixHeader). A control item opens a folder whose records follow up to its own end marker.
    /// </summary>
    public class ArcPacker : BasePacker
    {
        public ArcPacker(ILogger logger)
            : base(logger)
        {
            this.Identifier = new PackerIdentifier(new byte[] { 0x1A }, null);
            this.Format = "ARC";
            this.Description = "ARC archive by System Enhancement Associates";
        }

        protected override void LoadFileEntriesInternal(BinaryReader reader)
        {
            PrefixHeader prefix = new PrefixHeader();
            Stack<string> folders = new Stack<string>();
            // If the stream ends while folders are still open, the loop stops without an error.
            while (reader.BaseStream.Position < reader.BaseStream.Length)
            {
                prefix.Read(reader);
                switch (prefix.VersionType)
                {
                    case VersionType.EndOfFile:
                        // The end marker of a folder closes it; the last one ends the archive.
                        if (folders.Count == 0) return;
                        folders.Pop();
                        break;
                    case VersionType.OldStyle:
                    case VersionType.FileHeader:
                        FileHeader file = new FileHeader(prefix);
                        file.Read(reader);
                        this.FileEntries.Add(new FileEntry()
                        {
                            Name = file.Name,
                            Path = folders.Count > 0 ? folders.Peek() : string.Empty,
                            Size = file.Length,
                            PackSize = file.Size,
                            Crc = file.Crc,
                            DateTime = file.DateTime,
                            PackMethod = file.PackMethodText
                        });
                        break;
                    case VersionType.InfoItem:
                        // Info items are read only to move the stream past them, and their
                        // contents are discarded.
                        new BaseInfoItem(prefix).Read(reader);
                        break;
                    case VersionType.ControlItem:
                        ControlHeader control = new ControlHeader(prefix);
                        control.Read(reader);
                        // Nested folders are combined with their parent, so a folder "B" inside
                        // "A" gives Path.Combine("A", "B"), and the files inside take that path.
                        folders.Push(folders.Count > 0 ? Path.Combine(folders.Peek(), control.Name) : control.Name);
                        break;
                    default:
                        // An unknown kind stops the whole listing, since the size of such a record
                        // is not known here.
                        throw new Exception(String.Format("Header version not supported: {0}.", prefix.Version));
                }
            }
        }
    }
}
