using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraGrid;
using DevExpress.XtraNavBar;
using Microsoft.Win32;
using TalveTor.Fts.Common.Helpers;
using TalveTor.Fts.Nodelist.Helpers;
using TalveTor.Fts.Nodelist.Models;
using TalveTor.Tests.FtsCommon;
using TalveTor.Tests.Nodelist;
using TalveTor.ViaView.Forms;
using TalveTor.ViaView.Helpers;
using TalveTor.ViaView.Models;
using Xunit;

namespace TalveTor.Tests.ViaView
{
    /// <summary>
    /// Node lookup, the miscellaneous resources, the about box and the window's own state (issue 9, jobs 4 to 7).
    /// </summary>
    public class LookupAndWindowTests : ProgramWindow
    {
        // Zone 7 is this class's own: its nodelist rows go in under a network of their own and leave with the test.
        static readonly NetworkItem Network = new NetworkItem { NetworkID = 7707 };

        static ConfigManager Configuration { get { return Singleton<ConfigManager>.Instance; } }

        public override void Dispose()
        {
            // Saving an empty list for the network removes this class's zone 7 rows from the
            // database.
            new OleDbHelper(Configuration.Logger).Save(new List<LineItem>(), Network);
            base.Dispose();
            // The window stores its layout under these keys. Deleting them gives the next test the
            // defaults, and false means no error if a key is missing.
            Registry.CurrentUser.DeleteSubKeyTree(Path.Combine(ConfigManager.ROOT_REGISTRY_PATH, "nav-bar"), false);
            Registry.CurrentUser.DeleteSubKeyTree(Path.Combine(ConfigManager.ROOT_REGISTRY_PATH, @"Forms\MainForm"), false);
            // The window test switches to "Black", so the skin goes back to "Default" for the
            // other tests.
            UserLookAndFeel.Default.SetSkinStyle("Default");
        }

        /// <summary>
        /// Imports the sample node into zone 7 as the import does, opens the TIC file's form and gives what it shows: its
        /// SEEN-BY rows (address and name), then the details of its From node (the "&lt;&lt;&lt;" button) or Origin
        /// node (">>>"): the labels by name and one line per flag row.
        /// </summary>
        List<string> TicNodeDetails(string button)
        {
            string nodelist = Path.Combine(Folder, "NODELIST.001");
            // The sample is moved from zone 2, net 5020 into zone 7, net 707. The node row gets
            // the "Pvt" keyword, which the Seen By row then shows.
            File.WriteAllLines(nodelist, new[] { ";A zone 7", NodelistTests.Zone.Replace(",2,", ",7,"), NodelistTests.Host.Replace("5020", "707"), "Pvt" + NodelistTests.Node });
            var helper = new NodelistHelper(Configuration.Logger);
            helper.Load(nodelist);
            new OleDbHelper(Configuration.Logger).Save(helper.Items, Network);
            string tic = Path.Combine(Folder, "TEST0001.TIC");
            // The Origin and Seenby replacements must run before the blanket "2:5020/" one, or
            // their search text would no longer match. 7:707/52 is imported; 7:707/1 and the
            // Origin 7:707/9 are not.
            File.WriteAllText(tic, TicTests.AllKeywords.Replace("Origin 2:5020/52", "Origin 7:707/9")
                .Replace("Seenby 2:5020/1", "Seenby 7:707/52\r\nSeenby 2:5020/1").Replace("2:5020/", "7:707/"));
            Main.LaunchFile(tic);
            // Queued window messages are processed so the TIC pane is in place before Properties
            // is clicked.
            Application.DoEvents();

            var shown = new List<string>();
            Dialogs<TicDataForm>(() => Click("Properties"), ticForm =>
            {
                Link(ticForm, "Seen By").PerformClick();
                // The Seen By grid is the only one on the form bound to LineItemSimple rows.
                foreach (var row in Find<GridControl>(ticForm).Select(g => g.DataSource).OfType<IEnumerable<LineItemSimple>>().Single())
                    shown.Add(string.Join("|", row.Address, row.Keyword, row.NodeName));
                Dialogs<NodeDetailForm>(() => ((Button)Find<Control>(ticForm).Single(c => c.Text == button)).PerformClick(), form =>
                {
                    foreach (var name in new[] { "lblAddress", "lblNodeName", "lblLocation", "lblSysopName", "lblPhoneNumber", "lblType", "lblBaudRate" })
                        shown.Add(Label(form, name));
                    foreach (FlagItem flag in (IEnumerable)Find<GridControl>(form).Single().DataSource)
                        shown.Add(string.Join("|", flag.Prefix, flag.CategoryName, flag.Description, flag.Value));
                    form.Close();
                });
                ticForm.Close();
            });
            return shown;
        }

        [Fact]
        public void NodeDetails_TicFromButton_ShowsTheNodeAndEachFlagWithItsMeaning()
        {
            Assert.Equal(new[]
            {
                "7:707/52|Pvt|Test Node", "7:707/1||",
                "7:707/52", "Test Node", "Moscow", "John Doe", "7-495-000-0001", "Pvt", "33600",
                "CM|Operating condition|Continuous mail: the node takes mail 24 hours a day|",
                "IBN|Internet capability|BinkP over TCP/IP, port 24554 unless given|bbs.example.org:24555",
                "IEM|Internet capability|E-mail address for mail by e-mail, whatever the method|sysop@example.org",
                "IFC|Internet capability|EMSI over TCP/IP (ifcico), port 60179 unless given|60177",
                "INA|Internet capability|The Internet host that the other I flags of the node use by default|bbs.example.org",
                "ITN|Internet capability|Telnet, port 23 unless given|",
                "ENC|User|Takes encrypted mail|",
                "MYFLAG|Networks|An additional unknown flag|",
                "XYZ|Unknown|Unknown|",
            }, TicNodeDetails("<<<"));
        }

        [Fact]
        public void NodeDetails_NodeNotInTheList_ShowsNotAvailable()
        {
            // The Origin 7:707/9 is not in the imported list. The address shows "N/A", the other
            // labels are empty, and there are no flag rows.
            Assert.Equal(new[] { "7:707/52|Pvt|Test Node", "7:707/1||", "N/A", "", "", "", "", "", "" }, TicNodeDetails(">>>"));
        }

        [Fact]
        public void MiscellaneousResources_ListImportedProductCodesAndEveryFlag()
        {
            // The newest list is imported while the window is open; its tosser's name is new to the database.
            string tosser = "Tosser_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // This older list's "AA" row must not be shown; only the newest list, FTSKEYS.002,
            // counts.
            File.WriteAllLines(Path.Combine(Folder, "FTSKEYS.001"), new[] { "AA,Old_Mailer,DOS,Mailer,Old_Author,1:1/1,1990,2000" });
            File.WriteAllLines(Path.Combine(Folder, "FTSKEYS.002"), new[] { ";FTSC product codes",
                "1A,Test_Mailer,DOS/OS2,Mailer,Jane_Doe,2:5020/52,1995,2001", "2B," + tosser + ",Win32,Tosser,John_Doe,2:5020/1,1999,2003" });
            var products = new FtsProdHelper(Configuration.Logger);
            products.Load(Folder);
            new OleDbHelper(Configuration.Logger).Save(products.Items);

            Link(Main, "About the product").PerformClick();
            // Underscores in the list are shown as spaces.
            Assert.Equal(new[] { "1A|Test Mailer|DOS/OS2|Mailer|Jane Doe|2:5020/52|1995|2001", "2B|" + tosser.Replace('_', ' ') + "|Win32|Tosser|John Doe|2:5020/1|1999|2003" },
                Rows<ProductItem>().Select(p => string.Join("|", p.Code, p.ProductName, p.Platform, p.Type, p.Contact, p.Address, p.Assigned, p.Updated)));

            Link(Main, "Interpret program flags").PerformClick();
            var flags = Rows<FlagItem>();
            // There is one row for each flag the configuration knows.
            Assert.Equal(Configuration.FlagItems.Count, flags.Count);
            Assert.Contains("IBN|Internet capability|BinkP over TCP/IP, port 24554 unless given|IBN[:host][:port]|IBN:fido.example.org",
                flags.Select(f => string.Join("|", f.Prefix, f.CategoryName, f.Description, f.Syntax, f.Example)));
            // Every flag must have a category and a description.
            Assert.DoesNotContain(flags, f => f.CategoryName == "" || f.Description == "");
        }

        [Fact]
        public void About_ShowsVersionCopyrightAndTheLicenceAsHeld()
        {
            // The about box reads the running program's file. Started in the tests' domain, the program stops at its
            // licence check (there is no licence here) and is from then on the domain's entry assembly, as in a run.
            if (Assembly.GetEntryAssembly() == null)
                Assert.Equal(new[] { "ViaView License" }, Dialogs<LicenseForm>(() => AppDomain.CurrentDomain.ExecuteAssembly(typeof(MainForm).Assembly.Location)));
            var shown = new List<string>();
            Dialogs<LicenseForm>(() => Click("View application version, credits and licensing"), form =>
            {
                shown.AddRange(new[] { form.Text, Label(form, "lblVersion"), Label(form, "lblLicense") });
                form.Close();
            });

            Assert.Equal(new[] { "About ViaView", "Version: 2.0.0\r\nCopyright (C) TalveTor Inc., 2004 - 2009",
                "Product ID: \r\nProduct key: \r\nLicense: " + LicenseHelper.CaptionText(Configuration.License) + "\r\nRegistered to: \r\nRegistration number: " }, shown);
        }

        [Fact]
        public void Window_SkinAndLayoutAreKeptForTheNextStart_HelpIsHandedOn_ExitRemovesTheTemporaryFolder()
        {
            // The window is set to Normal so that the size set next is the one saved on exit.
            Main.WindowState = FormWindowState.Normal;
            Main.Location = new System.Drawing.Point(40, 30);
            Main.Size = new System.Drawing.Size(900, 640);
            Click("Display");
            var skins = (ToolStripDropDownItem)Item(Main, "Color scheme");
            Assert.Contains("Black", skins.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
            Click("Color scheme", "Black");
            Click("Folder pane style", "Minimized");
            Main.Ribbon.Minimized = true;
            Click("Help", "Help");
            // Help is handed on to something outside the window, which stays open.
            Assert.True(Main.Visible);
            Assert.True(Directory.Exists(Configuration.TempPath));
            // The path is read before Exit so it can still be checked afterwards.
            string temp = Configuration.TempPath;

            Click("File", "Exit");
            Assert.False(Directory.Exists(temp));

            // The skin is reset so that "Black" after the restart can only come from the saved
            // layout.
            UserLookAndFeel.Default.SetSkinStyle("Default");
            Start();
            // The position is restored too, but Mono centres a CenterScreen form as it shows it.
            Assert.Equal(new object[] { new System.Drawing.Size(900, 640), true, NavPaneState.Collapsed, true, "Black" },
                new object[] { Main.Size, Main.Ribbon.Minimized, NavBar.OptionsNavPane.NavPaneState, NavBar.Visible, UserLookAndFeel.Default.SkinName });
            Click("Display");
            skins = (ToolStripDropDownItem)Item(Main, "Color scheme");
            // The menu is opened and closed once, as a user would, before its check marks are
            // read.
            skins.ShowDropDown();
            skins.HideDropDown();
            Assert.Equal(new[] { "Black" }, skins.DropDownItems.Cast<ToolStripMenuItem>().Where(i => i.Checked).Select(i => i.Text));
        }
    }
}
