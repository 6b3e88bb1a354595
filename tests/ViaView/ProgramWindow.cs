using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraNavBar;
using TalveTor.Tests.FtsCommon;
using TalveTor.ViaView.Forms;
using TalveTor.ViaView.Helpers;
using TalveTor.ViaView.Models;
using Xunit;

// The program's windows share one configuration and one message loop: its tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TalveTor.Tests.ViaView
{
    /// <summary>
    /// The main window, created directly as a test may (behind the licence check), on a folder of sample files.
    /// </summary>
    public abstract class ProgramWindow : IDisposable
    {
        protected readonly string Folder = Path.Combine(Path.GetTempPath(), "vv-" + Guid.NewGuid());
        protected MainForm Main { get; private set; }

        protected ProgramWindow()
        {
            Directory.CreateDirectory(Folder);
            Start();
        }

        /// <summary>
        /// Starts the window as a new run of the program starts it: the window before is closed (which shuts its
        /// configuration down), and a new configuration reads the database.
        /// </summary>
        protected void Start()
        {
            if (Main != null)
            {
                Main.Close();
                Main.Dispose();
            }
            ((IDictionary)typeof(Singleton<ConfigManager>).GetField("_instances", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
            Main = new MainForm();
            Main.Show();
            Application.DoEvents();
        }

        public virtual void Dispose()
        {
            Main.Close();
            Main.Dispose();
            Application.DoEvents();
            Directory.Delete(Folder, true);
        }

        /// <summary>Writes the sample files: a packet, a stored message, a TIC file, a ZIP and a text file.</summary>
        protected void WriteSamples()
        {
            File.WriteAllBytes(Path.Combine(Folder, "0A1B2C3D.$$$"), PacketTests.PacketBytes("Type2+"));
            File.WriteAllBytes(Path.Combine(Folder, "1.$MO"), StoredMessageTests.Stored("Stored Author", "Stored subject", 0, 0, "Stored text\r"));
            File.WriteAllText(Path.Combine(Folder, "TEST0001.TIC"), TicTests.AllKeywords);
            using (var zip = ZipFile.Open(Path.Combine(Folder, "files.zip"), ZipArchiveMode.Create))
            using (var writer = new StreamWriter(zip.CreateEntry("readme.txt").Open()))
                writer.Write("Zipped text");
            File.WriteAllText(Path.Combine(Folder, "notes.txt"), "Plain text");
        }

        protected NavBarControl NavBar { get { return Find<NavBarControl>(Main).Single(); } }

        /// <summary>The captions of a navigation group's links, as the user sees them.</summary>
        protected List<string> Links(string groupCaption)
        {
            var group = NavBar.Groups.Cast<NavBarGroup>().Single(g => g.Caption == groupCaption);
            return group.ItemLinks.Cast<NavBarItemLink>().Select(l => l.Caption).ToList();
        }

        protected static IEnumerable<T> Find<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T)
                    yield return (T)child;
                foreach (var inner in Find<T>(child))
                    yield return inner;
            }
        }
    }
}
