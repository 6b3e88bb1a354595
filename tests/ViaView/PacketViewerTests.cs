using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList;
using TalveTor.Fts.Common.Helpers;
using TalveTor.Fts.Common.Packets;
using TalveTor.Fts.Common.Types;
using TalveTor.Tests.FtsCommon;
using TalveTor.ViaView.Controls;
using TalveTor.ViaView.Forms;
using TalveTor.ViaView.Models;
using TalveTor.ViaView.Panes;
using Xunit;

namespace TalveTor.Tests.ViaView
{
    /// <summary>
    /// Packets from the main window: the packet viewer and its message form, and the header dialogs of the packet group.
    /// </summary>
    public class PacketViewerTests : ProgramWindow
    {
        [Fact]
        public void PktPane_ListsPreviewsAndViewsMessages_PackedMsgFormShowsAndMovesThroughThem()
        {
            string file = Path.Combine(Folder, "0A1B2C3D.$$$");
            File.WriteAllBytes(file, PacketTests.PacketBytes("Type2+"));
            // A second packet of another type, later opened through its link into the same pane.
            File.WriteAllBytes(Path.Combine(Folder, "0B000000.$$$"), PacketTests.PacketBytes("Type2"));
            Main.LaunchFile(file);
            var pane = Find<PktPane>(Main).Single();
            var tree = Find<TreeList>(pane).Single();
            var split = Find<SplitContainerControl>(pane).Single();
            var preview = Find<ByteViewer>(split).Single();
            // Native view shows the message tree and the split with its preview.
            Click("Home", "Viewer", "Native");

            Assert.Equal(new[] { "Echo Author", "Net Author" }, Column(tree, "From"));
            Assert.Equal(new[] { "All", "Sysop" }, Column(tree, "To"));
            Assert.Equal(new[] { "Echo subject", "Net subject" }, Column(tree, "Subject"));
            // The netmail message has no area, so its cell is empty.
            Assert.Equal(new[] { "TEST.ECHO", "" }, Column(tree, "Area"));
            Assert.Equal(new DateTime(2024, 3, 5, 13, 45, 10), Column(tree, "Date")[0]);

            // The preview of the first message in its three modes (ending in the first, as the window starts).
            Click("Home", "Display", "Hide control lines");
            Assert.Equal(new[] { "\u041f\u0440\u0438\u0432\u0435\u0442", "Hello echo", "--- TestTear" }, preview.Lines.Take(3));
            Click("Home", "Display", "Dump mode (incl. advanced characters)");
            // In dump mode the preview starts at offset 58, just after the 58-byte packet header,
            // where the first message begins.
            Assert.Equal(File.ReadAllBytes(file).Skip(58).Take(2), preview.Data.Take(2));
            Assert.Equal(58, preview.Offset);
            Click("Home", "Display", "Display control lines");
            Assert.Contains("\u0001PID: TestPid 1.0", preview.Lines);

            // The whole packet as text and as hex, then the reading pane's three positions.
            var viewer = Find<ByteViewer>(pane).Single(v => v != preview);
            Click("Home", "Viewer", "Text");
            // The text view replaces the split rather than sitting beside it.
            Assert.True(viewer.Visible && !split.Visible);
            Assert.Contains("Hello netmail", viewer.Lines);
            Click("Home", "Viewer", "Hexadecimal");
            Assert.Equal(File.ReadAllBytes(file), viewer.Data);
            Click("Home", "Viewer", "Native");
            Click("Display", "Reading pane", "Right");
            // "Right" gives a horizontal split and "Bottom" a vertical one; "Off" keeps only the
            // tree's panel.
            Assert.True(split.Horizontal && split.PanelVisibility == SplitPanelVisibility.Both);
            Click("Display", "Reading pane", "Off");
            Assert.Equal(SplitPanelVisibility.Panel1, split.PanelVisibility);
            Click("Display", "Reading pane", "Bottom");
            Assert.True(!split.Horizontal && split.PanelVisibility == SplitPanelVisibility.Both);

            var shown = new List<string>();
            Dialogs<PackedMsgForm>(() => Mouse(tree, "OnDoubleClick", MouseButtons.Left), form =>
            {
                // The date's "d" format is left to the runtime's binding (Mono shows the time too).
                shown.Add(string.Join("|", new[] { "lblSubject", "lblFrom", "lblAreaName", "lblMsgType" }.Select(name => Label(form, name))));
                // Parsed and formatted again with "d", so only the date is compared, whatever the
                // label adds.
                shown.Add(DateTime.Parse(Label(form, "lblDate")).ToString("d"));
                shown.AddRange(Status(form));
                // Each link shows either a memo of text lines or a grid of rows, never both.
                foreach (var caption in new[] { "Content", "Index Info", "Control A", "Seen By", "Path" })
                {
                    Link(form, caption).PerformClick();
                    var memo = Find<MemoEdit>(form).SingleOrDefault();
                    var grid = Find<GridControl>(form).SingleOrDefault();
                    shown.Add(caption + ": " + (memo != null ? string.Join("/", memo.Lines) : ((System.Collections.IList)grid.DataSource).Count + " rows"));
                }
                // Forward moves to the second message, and Back returns to the first.
                Click(form, "Forward");
                shown.Add(Label(form, "lblSubject") + "|" + Label(form, "lblTo") + "|" + Label(form, "lblAttributes"));
                shown.AddRange(Status(form).Take(1));
                Click(form, "Back");
                shown.Add(Label(form, "lblSubject"));
                form.Close();
            });

            // The ribbon's Properties opens the selected message too.
            string title = Dialogs<PackedMsgForm>(() => Click("Home", "Properties")).Single();

            Assert.Equal("Packed Message Viewer - " + file, title);
            Assert.Equal(new[]
            {
                "Echo subject|2:5020/52|TEST.ECHO|Echomail", new DateTime(2024, 3, 5).ToString("d"),
                "Message 1 of 2", "Message Size 255", "CtrlA Info 4 lines", "SeenBy Info 3 Records", "Path Info 1 Records",
                "Content: \u041f\u0440\u0438\u0432\u0435\u0442/Hello echo/--- TestTear/ * Origin: Test Origin (2:5020/52)/SEEN-BY: 5020/1 52/SEEN-BY: 5030/7",
                "Index Info: 22 rows",
                "Control A: MSGID: 2:5020/52 1a2b3c4d/PID: TestPid 1.0/CHRS: CP866 2/PATH: 5020/52",
                "Seen By: 3 rows", "Path: 1 rows",
                "Net subject|2:5020/1.7|Private", "Message 2 of 2",
                "Echo subject"
            }, shown);

            // Another packet opens in the same pane, which previews its first message.
            Link(Main, "0B000000.$$$").PerformClick();
            // The same pane instance is reused for another packet, not replaced.
            Assert.Same(pane, Pane);
            Assert.Contains("Hello echo", preview.Lines);
        }

        [Fact]
        public void PktGroupPane_PropertiesHeaderWritesAnEditedField_ConvertPacketTypeConvertsToEachOtherType()
        {
            string file = Path.Combine(Folder, "0A1B2C3D.$$$"), other = Path.Combine(Folder, "0B000000.$$$");
            File.WriteAllBytes(file, PacketTests.PacketBytes("Type2+"));
            File.WriteAllBytes(other, PacketTests.PacketBytes("Type2"));
            // Both packets are viewed first, and the header is written after the viewer has let go of each.
            Main.LaunchFile(file);
            Main.LaunchFile(other);
            NavBar.ActiveGroup = Group("Packet archive files");
            // Another group is activated first, so this group's pane is built anew with both
            // packets listed.
            NavBar.ActiveGroup = Group("Unread messages in packets");
            Application.DoEvents();
            var pane = Find<PktGroupPane>(Main).Single();
            // Held from before the edits: the checks below need this same row object updated in
            // place.
            var card = (PktDetailItem)((System.Collections.IList)Find<GridControl>(pane).Single().DataSource)[0];

            string title = Dialogs<Type2PlusForm>(() => PopupItem(pane, 0, "P&ropertieshead&er").PerformClick(), form =>
            {
                var password = Find<TextBox>(form).Single(b => b.Name == "Password");
                Assert.Equal("PW", password.Text);
                password.Text = "NEWPW";
                Find<Button>(form).Single(b => b.Name == "btnOK").PerformClick();
            }).Single();
            Assert.Equal("Packet header type 2+ - 0A1B2C3D.$$$", title);
            // Read back from the file, so the edit reached the disk and the messages still read.
            Assert.Equal("NEWPW", ReadHeader(file).Password);
            Assert.Equal("NEWPW", card.Password);

            // Type 2+ to 2, 2 to 2.2, 2.2 back to 2+: each converted header goes through its type's dialog.
            var steps = new[] { Tuple.Create("Type2+", "Type2", typeof(Type2Form)), Tuple.Create("Type2", "Type22", typeof(Type22Form)), Tuple.Create("Type22", "Type2+", typeof(Type2PlusForm)) };
            foreach (var step in steps)
            {
                var convert = (ToolStripMenuItem)PopupItem(pane, 0, "&Convert Packet Type");
                var others = convert.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToList();
                var to = "&Convert from " + step.Item1 + " to " + step.Item2;
                // Each type offers conversions to exactly the two other types.
                Assert.Equal(2, others.Count(o => o.StartsWith("&Convert from " + step.Item1 + " to ")));
                string shown = null;
                // Each type's form is caught as a FieldDialog, and its class name shows which
                // type's dialog opened.
                Dialogs<FieldDialog>(() => convert.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == to).PerformClick(), form =>
                {
                    shown = form.GetType().Name;
                    Find<Button>(form).Single(b => b.Name == "btnOK").PerformClick();
                });

                Assert.Equal(step.Item3.Name, shown);
                var header = ReadHeader(file);
                Assert.Equal(step.Item2, header.HeaderName);
                // The address and the edited password survive each conversion.
                Assert.Equal("2:5020/52", header.OrigAddress.ToString(FtsAddressFormat.ZoneNetNode));
                Assert.Equal("NEWPW", header.Password);
                Assert.Equal(step.Item2, card.TypeName);
            }
        }

        [Fact]
        public void PacketShorterThanAHeader_HeaderDialogsSayItHasNoHeader_PktPaneShowsNoMessages()
        {
            string file = Path.Combine(Folder, "0A1B2C3D.$$$");
            File.WriteAllBytes(file, PacketTests.PacketBytes("Type2+"));
            Main.LaunchFile(Folder, true);
            var pane = Find<PktGroupPane>(Main).Single();
            // The packet listed is cut short of its 58-byte header before the user asks for its header.
            var cut = PacketTests.PacketBytes("Type2+").Take(30).ToArray();
            File.WriteAllBytes(file, cut);

            var titles = new List<string>();
            // Any form is caught here, including message boxes; both menu actions run inside one
            // call.
            Dialogs(() =>
            {
                PopupItem(pane, 0, "P&ropertieshead&er").PerformClick();
                ((ToolStripMenuItem)PopupItem(pane, 0, "&Convert Packet Type")).DropDownItems[0].PerformClick();
            }, box => { titles.Add(box.Text); box.Close(); });
            // One box for each of the two actions.
            Assert.Equal(new[] { "Invalid packet header", "Invalid packet header" }, titles);
            // A failed header read leaves the file's bytes untouched.
            Assert.Equal(cut, File.ReadAllBytes(file));

            // A packet-named file without a packet header opens with no messages, and its text and hex views are empty.
            File.WriteAllBytes(file, new byte[64]);
            Main.LaunchFile(file);
            // The whole-packet viewer is the one placed directly on the pane, not the preview
            // inside the split.
            var viewer = Find<ByteViewer>(Find<PktPane>(Main).Single()).First(v => v.Parent is PktPane);
            Click("Home", "Viewer", "Text");
            Assert.Empty(viewer.Lines);
            Click("Home", "Viewer", "Hexadecimal");
            Assert.Empty(viewer.Data);
            Click("Home", "Viewer", "Native");
            Assert.Contains("Messages: 0", Status(Main));
        }

        /// <summary>The packet's header and its messages' subjects as the packet reader reads them from the file.</summary>
        static IPacketHeader ReadHeader(string file)
        {
            using (var helper = new PackedMessageHelper(TestLog.Create(), new PackedProvider(new ProgramInfo())))
            {
                Assert.True(helper.Open(file));
                helper.LoadMessages(false);
                // Checked on every read, so a header write that damages the message bodies also
                // fails.
                Assert.Equal(new[] { "Echo subject", "Net subject" }, helper.Messages.Select(m => m.Subject));
                return helper.Header;
            }
        }

        /// <summary>The values the column of the given caption shows, row by row.</summary>
        static List<object> Column(TreeList tree, string caption)
        {
            // Only a visible column of that caption counts.
            var column = tree.Columns.Single(c => c.Caption == caption && c.Visible);
            var rows = (System.Collections.IList)((BindingSource)tree.DataSource).List;
            // A dotted field name is followed property by property; for "A.B" it reads row.A, then
            // that value's B.
            return rows.Cast<object>().Select(row => column.FieldName.Split('.').Aggregate(row, (o, name) => o.GetType().GetProperty(name).GetValue(o))).ToList();
        }
    }
}
