/*
 * Contract for one archive format handler: its name and description, the executables that pack and
 * unpack it, stream format detection and a file entry list.
 */
using System.Collections.Generic;
using System.IO;
using TalveTor.IO.Compression.Common;

namespace TalveTor.IO.Compression.Interfaces
{
    public interface IPacker
    {
        string Format { get; }
        string Description { get; }
        ExecutableFile Compressor { get; }
        ExecutableFile Uncompressor { get; }
        List<FileEntry> FileEntries { get; }
        void LoadFileEntries(string path);
        bool FormatMatches(Stream stream);
    }
}
