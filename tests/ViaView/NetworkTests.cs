using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using TalveTor.Fts.Common.Types;
using TalveTor.Fts.Nodelist.Models;
using TalveTor.Tests.Nodelist;
using TalveTor.ViaView.Config;
using TalveTor.ViaView.Helpers;
using TalveTor.ViaView.Models;
using TalveTor.ViaView.Panes;
using Xunit;

namespace TalveTor.Tests.ViaView
{
    /// <summary>
    /// The network jobs: options (settings, unpackers, networks), the full import of product codes and of each
    /// network's lists, and the network listings. The database outlives a test: each puts back the settings and
    /// networks it began with.
    /// </summary>
    public class NetworkTests : ProgramWindow
    {
        static readonly string[] Nodelist = { ";A Test nodelist", NodelistTests.Zone, NodelistTests.Host, NodelistTests.Node, NodelistTests.Private };
        static readonly string[] Unpackers = { "Arc", "Arj", "Lha", "Pak", "Rar", "Zip", "Zoo" };

        readonly OleDbHelper db = new OleDbHelper(TestLog.Create());
        readonly ConfigSettings before;

        public NetworkTests()
        {
            before = Stored();
        }

        public override void Dispose()
        {
            db.Save(Stored(), before);
            base.Dispose();
        }

        [Fact]
        public void Options_OkSavesSettingsAndNetworks_CancelKeepsThem()
        {
            Dialogs(() => Click("Change options..."), options =>
            {
                Set(options, "ProductFilePath", Folder);
                Set(options, "PurgeBeforeImport", false);
                foreach (var kind in Unpackers)
                {
                    Set(options, kind + "UnpackExe", "/usr/bin/un" + kind);
                    Set(options, kind + "UnpackArgs", kind + " #a #b #c");
                }
                Dialogs(() => Press(options, "btnAdd"), add =>
                {
                    Set(add, "NetworkName", "AddedNet");
                    Set(add, "DomainName", "testnet");
                    Set(add, "IncludeZones", "2");
                    Set(add, "NodeListPath", Folder);
                    Set(add, "NodeListName", "NODELIST");
                    Set(add, "PointListPath", "POINTS.TXT");
                    Set(add, "EchoListPath", "ECHO.LST");
                    Set(add, "FileListPath", "FILES.LST");
                    Press(add, "btnOK");
                });
                Select(options, "AddedNet");
                Dialogs(() => Press(options, "btnEdit"), edit =>
                {
                    Set(edit, "NetworkName", "EditedNet");
                    Press(edit, "btnOK");
                });
                Press(options, "btnOK");
            });

            var stored = Stored();
            Assert.Equal(Folder, stored.ProductFilePath);
            Assert.False(stored.PurgeBeforeImport);
            Assert.Equal(Unpackers.Select(k => "/usr/bin/un" + k + "|" + k + " #a #b #c"),
                Unpackers.Select(k => Shown(stored, k + "UnpackExe") + "|" + Shown(stored, k + "UnpackArgs")));
            var network = stored.Networks.Single(n => n.NetworkName == "EditedNet");
            Assert.Equal(new[] { "testnet", "2", Folder, "NODELIST", "POINTS.TXT", "ECHO.LST", "FILES.LST" }, new[] { network.DomainName,
                network.IncludeZones, network.NodeListPath, network.NodeListName, network.PointListPath, network.EchoListPath, network.FileListPath });

            // Reopened, the form shows what was saved; Cancel drops a change.
            string shownPath = null, shownArgs = null;
            List<string> shownNetworks = null;
            Dialogs(() => Click("Change options..."), options =>
            {
                shownPath = Label(options, "ProductFilePath");
                shownArgs = Label(options, "ZooUnpackArgs");
                shownNetworks = NetworkList(options).Items.Cast<ListViewItem>().Select(i => i.Text).ToList();
                Set(options, "ProductFilePath", "/elsewhere");
                Press(options, "btnCancel");
            });
            Assert.Equal(Folder, shownPath);
            Assert.Equal("Zoo #a #b #c", shownArgs);
            Assert.Contains("EditedNet", shownNetworks);
            Assert.Equal(Folder, Stored().ProductFilePath);

            Dialogs(() => Click("Change options..."), options =>
            {
                Select(options, "EditedNet");
                Dialogs(() => Press(options, "btnDelete"), box => box.DialogResult = DialogResult.Yes);
                Press(options, "btnOK");
            });
            Assert.DoesNotContain("EditedNet", Stored().Networks.Select(n => n.NetworkName));
        }

        [Fact]
        public void FullImport_AtStartAndFromTheRibbon_StoresEachListOfTheNetwork()
        {
            var network = StartWithNetwork();

            var stored = Stored().Networks.Single(n => n.NetworkID == network.NetworkID);
            Assert.Equal("NODELIST.107", stored.CompiledName);
            Assert.Equal(File.GetLastWriteTime(Path.Combine(Folder, "NODELIST.107")).ToString(), stored.NodelistDT.ToString());
            Assert.Equal(File.GetLastWriteTime(Path.Combine(Folder, "FILES.LST")).ToString(), stored.FilelistDT.ToString());
            Assert.Equal(new[] { "2:2/0", "2:5020/0", "2:5020/52", "2:5020/53" }, Addresses(network, true));
            Assert.Equal(new[] { "2:5020/52", "2:5020/52.1" }, Addresses(network, false));
            var echoes = new List<EchoListItem>();
            db.Load(echoes, network.NetworkID);
            Assert.Equal("TEST.ECHO Test echo area", echoes.Single().AreaName + " " + echoes.Single().Description);
            var areas = new List<FileListItem>();
            db.Load(areas, network.NetworkID);
            Assert.Equal("TEST_FILES", areas.Single().AreaName);
            var products = new BindingList<ProductItem>();
            db.Load(products);
            Assert.Equal(new[] { "1A Test Mailer", "1B Test Tosser" }, products.Select(p => p.Code + " " + p.ProductName));

            // The ribbon's import takes the newest nodelist, and ends once the database is compacted.
            Write("NODELIST.114", Nodelist.Concat(new[] { ",54,New_Node,Moscow,New_Sysop,-Unpublished-,300" }).ToArray());
            var boxes = Dialogs(() => Click("Perform full import..."), box => box.DialogResult = DialogResult.Yes, box => box.DialogResult = DialogResult.OK);
            Assert.Equal("Import complete!", boxes.Last());
            Assert.Contains("2:5020/54", Addresses(network, true));
            Assert.Equal("NODELIST.114", Stored().Networks.Single(n => n.NetworkID == network.NetworkID).CompiledName);

            // A deleted network takes its lists with it, the point list too.
            db.Delete(new[] { network });
            Assert.Empty(Addresses(network, true));
            Assert.Empty(Addresses(network, false));
        }

        [Fact]
        public void NodeLookup_FindsAPointImportedFromThePointList()
        {
            StartWithNetwork();

            LineItemSimple point = db.Find(new FtsAddress("2:5020/52.1"));
            Assert.Equal("2:5020/52.1 Point One Point", point.Address + " " + point.NodeName + " " + point.Keyword);
        }

        [Fact]
        public void NetworkListings_ShowTheImportedListsOfEachNetwork()
        {
            StartWithNetwork();

            Open("TestNet", "Node list");
            Click("Hierarchical tree");
            var tree = Find<TreeList>(Main).Single();
            Assert.True(tree.Visible);
            var zone = tree.Nodes.Single();
            Assert.Equal("2:2/0", Address(tree, zone));
            var host = zone.Nodes.Single();
            Assert.Equal("2:5020/0", Address(tree, host));
            Assert.Equal(new[] { "2:5020/52", "2:5020/53" }, host.Nodes.Select(n => Address(tree, n)).OrderBy(a => a));
            Click("Flat list sorted by address");
            Assert.False(tree.Visible);
            Assert.Equal(4, Rows<LineItemSimple>().Count);

            Open("TestNet", "Point list");
            tree = Find<TreeList>(Main).Single();
            Assert.Equal("2:5020/52.1", Address(tree, tree.Nodes.Single(n => Address(tree, n) == "2:5020/52").Nodes.Single()));
            Open("TestNet", "Echo list");
            Assert.Equal(new[] { "TEST.ECHO" }, Rows<EchoListItem>().Select(e => e.AreaName));
            Open("TestNet", "File list");
            Assert.Equal(new[] { "TEST_FILES" }, Rows<FileListItem>().Select(f => f.AreaName));

            NavBar.ActiveGroup = Group("Network listings");
            Assert.Single(Find<NetworkGroupPane>(Main));
            Assert.Equal(new[] { "TestNet" }, Rows<NetworkItem>().Select(n => n.NetworkName));
        }

        [Fact]
        public void Import_SkipsANetworkWithoutLists()
        {
            var empty = new NetworkItem { NetworkName = "EmptyNet", NodeListPath = Path.Combine(Folder, "none"), NodeListName = "NODELIST" };
            db.Insert(new[] { empty });
            StartWithNetwork();

            var boxes = Dialogs(() => Click("Perform full import..."), box => box.DialogResult = DialogResult.Yes, box => box.DialogResult = DialogResult.OK);
            Assert.Equal("Import complete!", boxes.Last());
            Assert.Empty(Addresses(empty, true));
            Assert.Empty(Addresses(empty, false));
            Assert.Equal("", Stored().Networks.Single(n => n.NetworkID == empty.NetworkID).CompiledName);
        }

        /// <summary>
        /// Writes the lists of a network and two product code lists into the folder, stores the network with import
        /// at start on, and starts the program again, which imports them.
        /// </summary>
        NetworkItem StartWithNetwork()
        {
            Write("FTSKEYS.001", "0A,Old_Mailer,DOS,Mailer,Old_Author,1:1/1,1990,1990");
            Write("FTSKEYS.002", "1A,Test_Mailer,OS2,Mailer,John_Doe,2:5020/52,1995,1996", "1B,Test_Tosser,WIN,Tosser,Jane_Doe,2:5020/53,1996,1997");
            File.SetLastWriteTime(Write("NODELIST.100", ";A Older nodelist", NodelistTests.Zone), DateTime.Now.AddDays(-14));
            File.SetLastWriteTime(Write("NODELIST.107", Nodelist), DateTime.Now.AddDays(-7));
            var network = new NetworkItem
            {
                NetworkName = "TestNet", NodeListPath = Folder, NodeListName = "NODELIST", PointListPath = Write("POINTS.TXT", NodelistTests.Boss, "Point" + NodelistTests.PointOne),
                EchoListPath = Write("ECHO.LST", "; echo areas", "TEST.ECHO Test echo area"), FileListPath = Write("FILES.LST", "AREA TEST_FILES 0 NONE Test file area")
            };
            db.Insert(new[] { network });
            var settings = Stored();
            settings.AutoImport = true;
            settings.ProductFilePath = Folder;
            db.Save(settings);
            Start();
            return network;
        }

        /// <summary>The settings and networks in the database, as the program reads them at start.</summary>
        ConfigSettings Stored()
        {
            var settings = new ConfigSettings();
            db.Load(settings);
            db.Load(settings.Networks);
            return settings;
        }

        List<string> Addresses(NetworkItem network, bool fromNodelist)
        {
            var rows = new List<LineItemSimple>();
            db.Load(rows, network.NetworkID, fromNodelist);
            return rows.Select(r => r.Address).OrderBy(a => a, StringComparer.Ordinal).ToList();
        }

        static string Address(TreeList tree, TreeListNode node)
        {
            return ((LineItemSimple)((IList)tree.DataSource)[node.Id]).Address;
        }

        /// <summary>Clicks a list of a network in the "Network listings" group.</summary>
        void Open(string network, string list)
        {
            var tree = Find<TreeView>(NavBar).Single();
            var node = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == network).Nodes.Cast<TreeNode>().Single(n => n.Text == list);
            typeof(TreeView).GetMethod("OnNodeMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0) });
            Application.DoEvents();
        }

        static void Set(Form form, string name, object value)
        {
            var editor = form.Controls.Find(name, true).Single();
            if (editor is CheckBox)
                ((CheckBox)editor).Checked = (bool)value;
            else
                editor.Text = (string)value;
        }

        /// <summary>Presses a button, bringing its tab page forward first as the user would.</summary>
        static void Press(Form form, string name)
        {
            var button = (Button)form.Controls.Find(name, true).Single();
            for (Control parent = button.Parent; parent != null; parent = parent.Parent)
                if (parent is TabPage)
                    ((TabControl)parent.Parent).SelectedTab = (TabPage)parent;
            button.PerformClick();
        }

        static ListView NetworkList(Form options)
        {
            return (ListView)options.Controls.Find("networkList", true).Single();
        }

        static void Select(Form options, string network)
        {
            NetworkList(options).Items.Cast<ListViewItem>().Single(i => i.Text == network).Selected = true;
        }
    }
}
