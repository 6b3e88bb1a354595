using System.IO;
using TalveTor.Fts.Common.Helpers;
using TalveTor.Fts.Common.Types;
using Xunit;

namespace TalveTor.Tests.FtsCommon
{
    /// <summary>
    /// FileHelper.DetermineFileNameType, which picks the reader (and the viewer's pane) for a file.
    /// </summary>
    public class FileNameTypeTests : TempFolder
    {
        /// <summary>
        /// Each size pair straddles a boundary: a .$$$ file reads as a packet from 60 bytes, a
        /// numbered .$MO as a message from 190; a non-numeric .$MO is temporary.
        /// </summary>
        [Theory]
        [InlineData("NOEXT", -1, FileNameType.Other)]
        [InlineData("A.Z", -1, FileNameType.Other)]
        [InlineData("A.TXT", -1, FileNameType.Other)]
        [InlineData("A.$$$", 60, FileNameType.PktFile)]
        [InlineData("A.$$$", 59, FileNameType.TemporaryFile)]
        [InlineData("12.$MO", 190, FileNameType.MessageFile)]
        [InlineData("12.$MO", 189, FileNameType.Other)]
        [InlineData("AB.$MO", 190, FileNameType.TemporaryFile)]
        [InlineData("A.tic", -1, FileNameType.TicFile)]
        [InlineData("A.mo0", -1, FileNameType.PackedMessage)]
        [InlineData("A.SU", -1, FileNameType.TemporaryFile)]
        [InlineData("A.FR_", -1, FileNameType.TemporaryFile)]
        public void DetermineFileNameType_EachNamePattern(string name, int size, FileNameType expected)
        {
            // A negative size leaves the file uncreated, so the name alone decides.
            string file = size < 0 ? Path.Combine(Folder, name) : Save(name, new byte[size]);
            Assert.Equal(expected, FileHelper.DetermineFileNameType(file));
        }
    }
}
