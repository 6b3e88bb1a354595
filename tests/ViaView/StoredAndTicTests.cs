using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList;
using TalveTor.Tests.FtsCommon;
using TalveTor.ViaView.Controls;
using TalveTor.ViaView.Forms;
using TalveTor.ViaView.Panes;
using Xunit;

namespace TalveTor.Tests.ViaView
{
    /// <summary>
    /// Stored messages (MsgPane, StoredMsgForm) and TIC files (TicPane, TicDataForm), opened from the main window.
    /// </summary>
    public class StoredAndTicTests : ProgramWindow
    {
        [Fact]
        public void StoredMessages_ListedPreviewedAndOpenedInTheirForm()
        {
            File.WriteAllBytes(Path.Combine(Folder, "1.$MO"), StoredMessageTests.Stored("First Author", "First", 0, 0, "First text\r"));
            string second = Path.Combine(Folder, "2.$MO");
            // The third argument, 3, is shown later as "Times read 3".
            File.WriteAllBytes(second, StoredMessageTests.Stored("Stored Author", "Stored subject", 3, 0, "\u0001MSGID: 2:5020/52.4 abcd\rStored text\r"));

            Main.LaunchFile(second);

            var tree = Find<TreeList>(Main).Single();
            // The launched file is the second message, so the second row has focus.
            Assert.Equal(1, tree.FocusedNode.Id);
            Assert.Contains("2 stored incoming messages detected", Status(Main));
            Click("NMS message panel", "Complete");
            Assert.Contains(Preview().Lines, l => l.EndsWith("\u0001MSGID: 2:5020/52.4 abcd"));
            Click("NMS message panel", "No control lines");
            Assert.Equal(new[] { "Stored text" }, Preview().Lines);
            Click("NMS message panel", "Hexadecimal");
            Assert.Equal(File.ReadAllBytes(second), Preview().Data);

            var panes = OpenDialog<StoredMsgForm>(() => Click("Properties"));
            foreach (var field in new[] { "Stored Author <2:5020/52.4>", "Sysop <2:5030/1>", "Private, Local" })
                Assert.Contains(field, panes["header"]);
            Assert.Contains(panes["header"], l => l.Contains("2024") && l.EndsWith("13:45:10"));
            Assert.Equal(new[] { "Stored text" }, panes["Message"]);
            Assert.Contains("MSGID: 2:5020/52.4 abcd", panes["^A Control Lines"]);
            Assert.Contains("Times read 3", panes["Index"]);
        }

        [Fact]
        public void StoredMessages_OpenedAgainFromTheDialog_PreviewFollowsTheFocusedMessage()
        {
            string first = Path.Combine(Folder, "1.$MO"), second = Path.Combine(Folder, "2.$MO");
            File.WriteAllBytes(first, StoredMessageTests.Stored("First Author", "First", 0, 0, "First text\r"));
            File.WriteAllBytes(second, StoredMessageTests.Stored("Second Author", "Second", 0, 0, "Second text\r"));
            Main.LaunchFile(first);

            // Opened through the dialog while the first message is already open.
            OpenFromTheDialog(second);
            Click("NMS message panel", "No control lines");
            var tree = Find<TreeList>(Main).Single();
            // Moving focus to the first row must switch the preview to the first message.
            tree.SetFocusedNode(tree.Nodes[0]);
            Assert.Equal(new[] { "First text" }, Preview().Lines);
        }

        [Fact]
        public void TicFiles_ListedPreviewedAndOpenedWithEveryPane()
        {
            WriteSamples();
            string tic = Path.Combine(Folder, "TEST0001.TIC");

            Main.LaunchFile(tic);

            Assert.Contains("1 TIC files detected", Status(Main));
            Click("TIC file panel", "Complete");
            Assert.Equal(File.ReadAllLines(tic), Preview().Lines);
            Click("TIC file panel", "Hexadecimal");
            Assert.Equal(File.ReadAllBytes(tic), Preview().Data);

            var tree = Find<TreeList>(Main).Single();
            var panes = OpenDialog<TicDataForm>(() => Mouse(tree, "OnDoubleClick", MouseButtons.Left));
            foreach (var field in new[] { "Replaces TEST*.ZIP", "Crc 1A2B3C4D", "Magic TEST", "Pw SECRET", "Lfile Test-File.zip", "Date 1700000000", "Pgp none", "Area TESTAREA" })
                Assert.Contains(field, string.Join("\n", panes["header"]));
            Assert.Equal(File.ReadAllLines(tic), panes["Content"]);
            Assert.Contains("Long two", panes["Long Description"]);
            Assert.Contains("Crc 1A2B3C4D", panes["Index"]);
            Assert.Contains("2:5020/1", panes["Seen By"]);
            Assert.Contains("2:5020/52 " + new DateTime(2023, 11, 14, 22, 13, 20, DateTimeKind.Utc), panes["Path"]);
            Assert.Contains("TestApp some info", panes["Application"]);
            Assert.Contains("2:5020/52 TestTic 1.0", panes["Via"]);
            Assert.Contains("Unknownkey something", panes["Unknown"]);
        }

        [Fact]
        public void CorruptStoredMessageAndBadTicLine_ShowTheCorruptMarker()
        {
            File.WriteAllBytes(Path.Combine(Folder, "1.$MO"), StoredMessageTests.Stored("Author", "Subject", 0, 0, "Text\r"));
            // Zero bytes of length 100, too short to be a stored message; the problem line gives
            // that length.
            File.WriteAllBytes(Path.Combine(Folder, "2.$MO"), new byte[100]);
            // "Size many" is a Size line without a number.
            File.WriteAllText(Path.Combine(Folder, "BAD00001.TIC"), "Area TESTAREA\r\nSize many\r\nFile TEST.ZIP\r\n");

            Main.LaunchFile(Path.Combine(Folder, "1.$MO"));
            Click("NMS message panel", "Complete");
            var tree = Find<TreeList>(Main).Single();
            // Row 1 is the corrupt file.
            tree.SetFocusedNode(tree.Nodes[1]);
            Assert.Contains("* * *  C O R R U P T E D   F I L E  * * *", Preview().Lines);
            Assert.Contains("  Problem: Too short for a stored message: 100 bytes", Preview().Lines);

            Main.LaunchFile(Path.Combine(Folder, "BAD00001.TIC"));
            Click("TIC file panel", "Complete");
            Assert.Contains("* * *  C O R R U P T E D   F I L E  * * *", Preview().Lines);
            Assert.Contains("Size many", Preview().Lines.Single(l => l.StartsWith("  Problem:")));
        }

        ByteViewer Preview()
        {
            // Only the viewer of the current mode is visible.
            return Find<ByteViewer>(Main).Single(v => v.Visible);
        }

        /// <summary>
        /// Opens the list's focused row (by Properties or a double-click); in the dialog, clicks each navigation link and keeps
        /// the texts its pane then shows (memo lines, grid rows), by link caption, and the form's labels as "header".
        /// </summary>
        static Dictionary<string, List<string>> OpenDialog<T>(Action open) where T : Form
        {
            var shown = new Dictionary<string, List<string>>();
            Dialogs<T>(open, form =>
            {
                // The labels are captured before any link changes the pane.
                shown["header"] = Find<Label>(form).Select(l => l.Text).ToList();
                foreach (var link in Find<NavBarControl>(form).Single().Groups.Cast<NavBarGroup>().SelectMany(g => g.ItemLinks.Cast<NavBarItemLink>()))
                {
                    link.PerformClick();
                    shown[link.Caption] = Texts(Find<BaseMsgPane>(form).Single()).ToList();
                }
                form.Close();
            });
            return shown;
        }

        static IEnumerable<string> Texts(Control parent)
        {
            // Memo lines come first, then one line per grid row.
            foreach (var memo in Find<TextBoxBase>(parent))
                foreach (var line in memo.Lines)
                    yield return line;
            foreach (var grid in Find<GridControl>(parent).Where(g => g.DataSource != null))
                foreach (var row in (IEnumerable)ListBindingHelper.GetList(grid.DataSource))
                    yield return string.Join(" ", grid.MainView.Columns.Select(c => Shown(row, c.FieldName))).TrimEnd();
        }
    }
}
