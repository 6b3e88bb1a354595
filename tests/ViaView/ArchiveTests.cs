using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using TalveTor.Tests.Compression;
using TalveTor.ViaView.Config;
using TalveTor.ViaView.Controls;
using TalveTor.ViaView.Helpers;
using TalveTor.ViaView.Models;
using TalveTor.ViaView.Panes;
using Xunit;

namespace TalveTor.Tests.ViaView
{
    /// <summary>The archive viewer: entries listed, one taken out and opened, Previous back; and the other files' viewer.</summary>
    public class ArchiveTests : ProgramWindow
    {
        readonly ConfigSettings settings, saved;

        public ArchiveTests()
        {
            // The settings object is shared by the whole program, so a test's changes, such as the
            // ARJ unpacker, outlive it unless put back.
            settings = Singleton<ConfigManager>.Instance.Settings;
            // A copy is taken before any test changes the settings, so Dispose has the starting
            // values to restore.
            saved = (ConfigSettings)settings.Clone();
        }

        public override void Dispose()
        {
            // The copied values are assigned onto the shared instance rather than replacing it, so
            // code that already holds it sees them.
            settings.Assign(saved);
            base.Dispose();
        }

        TreeList Entries { get { return Find<TreeList>(Pane).Single(); } }
        ByteViewer Viewer { get { return Find<ByteViewer>(Pane).Single(); } }

        string Open(string name, byte[] bytes)
        {
            string file = Path.Combine(Folder, name);
            File.WriteAllBytes(file, bytes);
            Main.LaunchFile(file);
            return file;
        }

        void DoubleClickEntry(int index)
        {
            // Node Id is the row's index in the data source. The mouse goes to a point whose hit
            // node has that Id.
            Mouse(Entries, "OnMouseDoubleClick", MouseButtons.Left, p => Entries.CalcHitInfo(p).Node != null && Entries.CalcHitInfo(p).Node.Id == index);
        }

        [Fact]
        public void EachFormat_ListsItsEntriesWithSizesAndDates()
        {
            var archives = new[] {
                Tuple.Create("test.zip", PackerTests.Zip(), "a.txt " + PackerTests.Deflatable.Length + ", b.txt " + PackerTests.Plain.Length),
                Tuple.Create("test.arj", PackerTests.Arj(), "a.txt 25"), Tuple.Create("test.lzh", PackerTests.Lha("a.txt"), "a.txt 25"),
                Tuple.Create("test.pak", PackerTests.Pak(), "A.TXT 25"), Tuple.Create("test.zoo", PackerTests.Zoo(), "a.txt 25"),
                Tuple.Create("test.arc", PackerTests.Arc(), "A.TXT 25, B.TXT 25"), Tuple.Create("test.rar", PackerTests.Rar4(), "a.txt 25"),
                Tuple.Create("test5.rar", PackerTests.Rar5(), "a.txt 25") };
            foreach (var archive in archives)
            {
                Open(archive.Item1, archive.Item2);
                // Only visible columns are taken, because ToDictionary throws if two columns share
                // a caption.
                var columns = Entries.Columns.Where(c => c.Visible).ToDictionary(c => c.Caption);
                Func<object, string, string> cell = (row, caption) => Shown(row, columns[caption].FieldName, columns[caption].Format.FormatString);
                var rows = ((IList)Entries.DataSource).Cast<object>().ToList();
                // The size is shown with group separators, so these are removed. For example
                // "1,024" becomes "1024", which can be compared with a byte count.
                Assert.Equal(archive.Item3, string.Join(", ", rows.Select(r => cell(r, "Name") + " " + cell(r, "Size").Replace(",", ""))));
                // Every sample entry carries the same stamp, shown here in the long date ("D")
                // format.
                Assert.All(rows, r => Assert.Equal(PackerTests.Stamp.ToString("D"), cell(r, "Time")));
            }
        }

        [Fact]
        public void ZipEntry_OpensInItsOwnPane_AndPreviousReturnsToTheArchive()
        {
            WriteSamples();
            string zip = Path.Combine(Folder, "files.zip");
            Main.LaunchFile(zip);

            DoubleClickEntry(0);
            // With the entry open the stack holds two files, and index 0 is the extracted copy.
            string extracted = Main.FileStack[0].FileName;
            Assert.IsType<RawPane>(Pane);
            Assert.Equal("readme.txt", Path.GetFileName(extracted));
            Click("Text");
            Assert.Equal(new[] { "Zipped text" }, Viewer.Lines);

            Click("Previous");
            Assert.IsType<ArcPane>(Pane);
            Assert.Equal(zip, Main.FileStack.Single().FileName);
            // Going back also deletes the folder the entry was extracted into.
            Assert.False(Directory.Exists(Path.GetDirectoryName(extracted)));
        }

        [Fact]
        public void OtherFormats_AreExtractedByTheUnpackerSetInOptions_OrThePaneSaysThereIsNone()
        {
            string store = Path.Combine(Folder, "store", "docs"), script = Path.Combine(Folder, "unpack.sh");
            Directory.CreateDirectory(store);
            File.WriteAllText(Path.Combine(store, "a.txt"), "Unpacked by the script");
            // The script copies the file named by its second argument, taken from under the store
            // folder, to its third argument.
            File.WriteAllText(script, "cp \"" + Path.Combine(Folder, "store") + "/$2\" \"$3\"\n");
            // With no unpacker set, the double click must only show the message and leave the
            // archive pane in place.
            settings.ArjUnpackExe = string.Empty;
            Open("test.arj", PackerTests.Arj());

            Assert.Equal(new[] { "To extract ARJ files you must specify a valid unpacker in Options -> Packers" }, Dialogs(() => DoubleClickEntry(0)));
            Assert.IsType<ArcPane>(Pane);

            settings.ArjUnpackExe = "/bin/sh";
            // The script path comes first, so #a, #b and #c reach the script as $1, $2 and $3.
            settings.ArjUnpackArgs = "\"" + script + "\" #a #b #c";
            DoubleClickEntry(0);
            Assert.IsType<RawPane>(Pane);
            Assert.Equal("a.txt", Path.GetFileName(Main.FileStack[0].FileName));
            Click("Text");
            Assert.Equal(new[] { "Unpacked by the script" }, Viewer.Lines);
        }

        [Fact]
        public void UnreadableArchive_AfterAnother_ShowsTheProblem_ItsBytes_AndNoneOfTheOthersEntries()
        {
            string file = null;
            Open("test.zip", PackerTests.Zip());
            // The path is only known inside the lambda, and the expected message contains it.
            var messages = Dialogs(() => file = Open("secret.rar", PackerTests.Rar5Encrypted()));

            Assert.Equal(new[] { string.Format("Problem with the RAR container '{0}' (it might be password protected)", file) }, messages);
            Assert.IsType<ArcPane>(Pane);
            Assert.True(Viewer.Visible);
            Assert.Equal(File.ReadAllBytes(file), Viewer.Data);
            Click("Native");
            // The failed open must also clear the zip's entries, not keep them under the new file.
            Assert.Empty((IList)Entries.DataSource);
        }

        [Fact]
        public void OtherFile_ShowsAsTextAndAsHex()
        {
            WriteSamples();
            Main.LaunchFile(Path.Combine(Folder, "notes.txt"));
            Assert.IsType<RawPane>(Pane);

            Click("Text");
            Assert.Equal(new[] { "Plain text" }, Viewer.Lines);
            Assert.Equal(ByteViewerMode.Text, Viewer.DisplayMode);
            Click("Hexadecimal");
            Assert.Equal(ByteViewerMode.Hex, Viewer.DisplayMode);
            Assert.Equal(File.ReadAllBytes(Path.Combine(Folder, "notes.txt")), Viewer.Data);
        }
    }
}
