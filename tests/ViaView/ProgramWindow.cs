using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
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

        /// <summary>Clicks the ribbon or menu item that shows this caption, as the user does.</summary>
        protected void Click(string caption)
        {
            Application.DoEvents();
            Func<ToolStripItemCollection, IEnumerable<ToolStripItem>> all = null;
            all = items => items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem ? all(((ToolStripDropDownItem)i).DropDownItems) : new ToolStripItem[0]));
            Find<ToolStrip>(Main).SelectMany(s => all(s.Items)).First(i => i.Text == caption).PerformClick();
            Application.DoEvents();
        }

        /// <summary>Runs an action whose modal dialogs are each handed to answer (else closed); returns the texts they showed.</summary>
        protected static List<string> Dialogs(Action action, Action<Form> answer = null)
        {
            var texts = new List<string>();
            var seen = new HashSet<Form>();
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) => {
                    foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && seen.Add(f)).ToList())
                    {
                        var text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        texts.Add(text != null ? (string)text.GetValue(form) : form.Text);
                        (answer ?? (f => f.Close()))(form);
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }

        /// <summary>Raises a mouse event (e.g. "OnMouseDoubleClick") on a control at the first point where at holds.</summary>
        protected static void Mouse(Control control, string handler, MouseButtons button, Func<Point, bool> at)
        {
            Point point = Enumerable.Range(0, control.Height / 4).SelectMany(y => Enumerable.Range(0, control.Width / 4).Select(x => new Point(x * 4, y * 4))).First(at);
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { new MouseEventArgs(button, 2, point.X, point.Y, 0) });
            Application.DoEvents();
        }

        /// <summary>A bound field's value as a list or card shows it: the (dotted) field of the row, formatted.</summary>
        protected static string Shown(object row, string field, string format = null)
        {
            foreach (var name in field.Split('.'))
            {
                var property = row == null ? null : TypeDescriptor.GetProperties(row).Find(name, true);
                row = property == null ? null : property.GetValue(row);
            }
            return row is IFormattable ? ((IFormattable)row).ToString(format, null) : row == null ? null : row.ToString();
        }
    }
}
