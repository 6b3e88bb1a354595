using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Layout;
using TalveTor.Tests.Compression;
using Microsoft.Win32;
using TalveTor.ViaView.Controls;
using TalveTor.ViaView.Enums;
using TalveTor.ViaView.Helpers;
using TalveTor.ViaView.Models;
using TalveTor.ViaView.Panes;
using Xunit;

namespace TalveTor.Tests.ViaView
{
    /// <summary>Opening a file or folder (command line, Open File/Folder, Recent files) and the five file groups' panes.</summary>
    public class OpenAndBrowseTests : ProgramWindow
    {
        string Title { get { return Find<TitleBar>(Main).Single().Title; } }

        /// <summary>
        /// The runner started again in this test file's folder with its bare name as its first argument, which the
        /// window's OnLoad reads as the file to open; the test then asserts in that run.
        /// </summary>
        [Fact]
        public void CommandLine_OpensTheFileItNamesInItsPane()
        {
            // The test runs twice: here in the test run, then in a child run in this file's folder
            // whose first argument is the dll's bare name, which only the child sees.
            string self = typeof(OpenAndBrowseTests).Assembly.Location;
            if (Environment.GetCommandLineArgs()[1] == Path.GetFileName(self))
            {
                Assert.Equal(self, Main.FileStack.Single().FileName);
                Assert.Equal("TalveTor.Tests.dll", Group("Other files/folders").SelectedLink.Caption);
                Assert.IsType<RawPane>(Pane);
                Assert.Contains("TalveTor.Tests.dll", Title);
                return;
            }
            // The dll opens in the hex view (Mono's text box is slow over a binary's text), as a user's choice kept.
            Singleton<ConfigManager>.Instance.SetValue(Path.Combine(ConfigManager.CONFIG_PANE_KEY, "RawPane"), "ViewerMode", (int)ViewerMode.Hex, RegistryValueKind.DWord);
            // -method limits the child to this one test. -noshadow keeps Assembly.Location at the
            // dll in its own folder, so it equals the path the window opens.
            var run = new ProcessStartInfo("mono", string.Format("xunit.console.exe \"{0}\" -noshadow -method {1}.{2}", Path.GetFileName(self),
                typeof(OpenAndBrowseTests).FullName, MethodBase.GetCurrentMethod().Name))
            { UseShellExecute = false, RedirectStandardOutput = true, WorkingDirectory = Path.GetDirectoryName(self) };
            using (var child = Process.Start(run))
            {
                // The output is read to its end before waiting, so a full output pipe cannot block
                // the child while the parent waits.
                string output = child.StandardOutput.ReadToEnd();
                child.WaitForExit();
                // Checking the summary line also fails a child that ran no test at all; the output
                // becomes the failure message.
                Assert.True(child.ExitCode == 0 && output.Contains("Total: 1, Errors: 0, Failed: 0"), output);
            }
        }

        [Fact]
        public void OpenFileFolder_OpensTheChosenFileInItsPane_AndListsItsFolder()
        {
            WriteSamples();
            string zip = Path.Combine(Folder, "files.zip");

            OpenFromTheDialog(zip);

            Assert.IsType<ArcPane>(Pane);
            Assert.Equal(zip, Main.FileStack.Single().FileName);
            Assert.Equal("files.zip", Group("Other files/folders").SelectedLink.Caption);
            Assert.Equal(new[] { "1.$MO" }, Links("Stored messages in databases"));
        }

        [Fact]
        public void RecentFiles_AreKeptNewestFirst_AndReopenAFile()
        {
            WriteSamples();
            string notes = Path.Combine(Folder, "notes.txt"), zip = Path.Combine(Folder, "files.zip");
            Main.LaunchFile(notes);
            Main.LaunchFile(zip);
            // Recreating the window checks the order after a restart, not just the order held in
            // memory.
            Start(); // the list is read back from the registry

            var open = (ToolStripDropDownItem)Item(Main, "Open");
            open.ShowDropDown();
            var recent = open.DropDownItems.OfType<ToolStripDropDownItem>().Single(i => i.Text == "Recent files");
            recent.ShowDropDown();
            // The zip was launched last, so it is "&1".
            Assert.Equal(new[] { "&1 " + zip, "&2 " + notes }, recent.DropDownItems.Cast<ToolStripItem>().Take(2).Select(i => i.Text));
            recent.DropDownItems[1].PerformClick();

            Assert.IsType<RawPane>(Pane);
            Assert.Equal(notes, Main.FileStack.Single().FileName);
        }

        [Fact]
        public void GroupPanes_ShowEachFileOnACard_AndOpenIt()
        {
            WriteSamples();
            // A ZIP under an archive name, so the packet archive group has a card to show.
            File.WriteAllBytes(Path.Combine(Folder, "0000FFFF.MO0"), PackerTests.Zip());
            Main.LaunchFile(Folder, true);

            var groups = new[] {
                Tuple.Create("Packet archive files", "0000FFFF.MO0", typeof(ArcPane)),
                Tuple.Create("Unread messages in packets", "0A1B2C3D.$$$", typeof(PktPane)),
                Tuple.Create("Stored messages in databases", "1.$MO", typeof(MsgPane)),
                Tuple.Create("'TIC' control files received", "TEST0001.TIC", typeof(TicPane)),
                Tuple.Create("Other files/folders", "files.zip", typeof(ArcPane)) };
            foreach (var group in groups)
            {
                NavBar.ActiveGroup = Group(group.Item1);
                // Lets the newly active group build its pane before the grid is looked up.
                Application.DoEvents();
                var grid = Find<GridControl>(Pane).Single();
                var view = (LayoutView)grid.MainView;
                object card = view.GetRow(0);
                // Every column except the image column must show a value.
                var fields = view.Columns.Where(c => c.Name != "colImage").ToDictionary(c => c.Name, c => Shown(card, c.FieldName));
                Assert.True(fields.Values.All(v => v != null), group.Item1 + ": " + string.Join(", ", fields));
                Assert.EndsWith(group.Item2, fields["colFileName"]);
                Assert.Equal(new FileInfo(Path.Combine(Folder, group.Item2)).Length.ToString(), fields["colFileSize"]);

                // Double-clicks the first point that lands inside a card.
                Mouse(grid, "OnMouseDoubleClick", MouseButtons.Left, p => view.CalcHitInfo(p).InCard);
                Assert.IsType(group.Item3, Pane);
                Assert.Equal(Path.Combine(Folder, group.Item2), Main.FileStack.Single().FileName);
            }

            // The other files' popup opens its second card's file, notes.txt.
            NavBar.ActiveGroup = Group("Packet archive files");
            // After the loop this group is already active, so another group is activated first to
            // make this a change of group.
            NavBar.ActiveGroup = Group("Other files/folders");
            Application.DoEvents();
            PopupItem(Pane, 1, "Open notes.txt").PerformClick();
            Application.DoEvents();
            Assert.IsType<RawPane>(Pane);
            Assert.Equal(Path.Combine(Folder, "notes.txt"), Main.FileStack.Single().FileName);
        }
    }
}
