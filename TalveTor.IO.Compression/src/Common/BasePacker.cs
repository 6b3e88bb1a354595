/*
 * Provides the shared loading path for archive packers: LoadFileEntries opens the file, asks
 * FormatMatches whether it carries the format's signature, rewinds, and hands the reader to
 * LoadFileEntriesInternal, which subclasses override to fill FileEntries. Subclasses set
 * Identifier, Format, Description and the two executable descriptions in their constructors.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TalveTor.Logging;
using TalveTor.IO.Compression.Interfaces;

namespace TalveTor.IO.Compression.Common
{
    public class BasePacker : IPacker
    {
        public BasePacker(ILogger logger)
        {
            this.Logger = logger;
            // FileEntries is created once; each load clears this same list rather than replacing
            // it, so callers holding a reference see the new contents.
            this.FileEntries = new List<FileEntry>();
            this.Compressor = new ExecutableFile();
            this.Uncompressor = new ExecutableFile();
        }

        /// <summary>
        /// Always clears FileEntries first. A missing file or a format mismatch is only logged; a read
        /// failure is logged and thrown on, so the caller can report the unreadable archive.
        /// </summary>
        public void LoadFileEntries(string path)
        {
            this.FileEntries.Clear();
            if (File.Exists(path) == false)
            {
                this.Logger.LogError("File not Found: {0}", path);
            }
            else
            {
                try
                {
                    using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
                    {
                        using (BinaryReader reader = new BinaryReader(stream))
                        {
                            if (this.FormatMatches(reader.BaseStream))
                            {
                                // FormatMatches reads from the stream, so it is rewound to offset
                                // 0 before the format parser starts.
                                reader.BaseStream.Seek(0, SeekOrigin.Begin);
                                this.LoadFileEntriesInternal(reader);
                            }
                            else
                            {
                                this.Logger.LogError("The file {0} is not in {1} format.", path, this.Format);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from the format parser land here too and are rethrown with their
                    // original stack trace.
                    this.Logger.LogError(ex, "UnhandledException while loading file: {0}", path);
                    throw;
                }
            }
        }

        /// <summary>
        /// Does nothing here, so a packer that does not override it lists no entries.
        /// </summary>
        protected virtual void LoadFileEntriesInternal(BinaryReader reader)
        {

        }

        public virtual Boolean FormatMatches(Stream stream)
        {
            return this.Identifier.Matches(stream);
        }

        protected ILogger Logger { get; private set; }
        protected PackerIdentifier Identifier { get; set; }

        public string Format { get; protected set; }
        public string Description { get; protected set; }

        public ExecutableFile Compressor { get; private set; }
        public ExecutableFile Uncompressor { get; private set; }

        public List<FileEntry> FileEntries { get; private set; }
    }
}
