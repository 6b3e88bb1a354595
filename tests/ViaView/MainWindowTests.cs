using Xunit;

namespace TalveTor.Tests.ViaView
{
    /// <summary>
    /// Launching the samples' folder sorts its files into the navigation groups by kind.
    /// </summary>
    public class MainWindowTests : ProgramWindow
    {
        [Fact]
        public void LaunchFolder_ListsEachSampleFileInItsGroup()
        {
            WriteSamples();

            Main.LaunchFile(Folder, true);

            Assert.Equal(new[] { "files.zip", "notes.txt" }, Links("Other files/folders"));
            Assert.Equal(new[] { "0A1B2C3D.$$$" }, Links("Unread messages in packets"));
            Assert.Equal(new[] { "1.$MO" }, Links("Stored messages in databases"));
            Assert.Equal(new[] { "TEST0001.TIC" }, Links("'TIC' control files received"));
        }
    }
}
