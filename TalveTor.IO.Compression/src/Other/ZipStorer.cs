using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace TalveTor.IO.Compression.Other {
    /// <summary>
    /// Extracts single entries of a ZIP file for the archive viewer; hands the work on to
    /// System.IO.Compression.ZipArchive.
    /// </summary>
    public class ZipStorer : IDisposable {
        private ZipArchive archive;

        public static ZipStorer Open(string path, FileAccess access) {
            var stream = new FileStream(path, FileMode.Open, access, FileShare.Read);
            return new ZipStorer { archive = new ZipArchive(stream, ZipArchiveMode.Read) };
        }

        public List<ZipFileEntry> ReadCentralDir() {
            return archive.Entries.Select(e => new ZipFileEntry { FilenameInZip = e.FullName, Entry = e }).ToList();
        }

        /// <summary>
        /// Writes the entry's uncompressed bytes to destPath, replacing a file already there.
        /// </summary>
        public void ExtractFile(ZipFileEntry entry, string destPath) {
            using (Stream input = entry.Entry.Open())
            using (Stream output = File.Create(destPath)) {
                input.CopyTo(output);
            }
        }

        public void Close() {
            archive.Dispose();
        }

        public void Dispose() {
            Close();
        }

        public class ZipFileEntry {
            public string FilenameInZip { get; set; }
            internal ZipArchiveEntry Entry { get; set; }
        }
    }
}
