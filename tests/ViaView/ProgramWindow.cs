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
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraNavBar;
using TalveTor.Tests.FtsCommon;
using TalveTor.ViaView.Forms;
using TalveTor.ViaView.Helpers;
using TalveTor.ViaView.Models;
using TalveTor.ViaView.Panes;
using Xunit;

// The program's windows share one configuration and one message loop: its tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TalveTor.Tests.ViaView
{
    /// <summary>
    /// The main window, created directly as a test may (behind the licence check), on a folder of sample files.
    /// </summary>
    public abstract class ProgramWindow : TempFolder
    {
        protected MainForm Main { get; private set; }

        protected ProgramWindow()
        {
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

        public override void Dispose()
        {
            Main.Close();
            Main.Dispose();
            Application.DoEvents();
            base.Dispose();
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
        protected BasePane Pane { get { return Find<BasePane>(Main).Single(); } }

        protected NavBarGroup Group(string caption)
        {
            return NavBar.Groups.Cast<NavBarGroup>().Single(g => g.Caption == caption);
        }

        /// <summary>The captions of a navigation group's links, as the user sees them.</summary>
        protected List<string> Links(string groupCaption)
        {
            return Group(groupCaption).ItemLinks.Cast<NavBarItemLink>().Select(l => l.Caption).ToList();
        }

        /// <summary>The link of that caption in a window's navigation bar.</summary>
        protected static NavBarItemLink Link(Control window, string caption)
        {
            return Find<NavBarControl>(window).Single().Groups.Cast<NavBarGroup>().SelectMany(g => g.ItemLinks.Cast<NavBarItemLink>()).Single(l => l.Caption == caption);
        }

        /// <summary>The rows of the visible grid of the open pane.</summary>
        protected List<T> Rows<T>()
        {
            return ((IEnumerable)Find<GridControl>(Pane).Single(g => g.Visible).DataSource).Cast<T>().ToList();
        }

        protected static string Label(Control window, string name)
        {
            return Find<Control>(window).Single(c => c.Name == name).Text;
        }

        /// <summary>The texts a window's status bar shows.</summary>
        protected static List<string> Status(Control window)
        {
            return Find<StatusStrip>(window).SelectMany(s => s.Items.Cast<ToolStripItem>()).Select(i => i.Text).Where(t => t != string.Empty).ToList();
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

        /// <summary>Clicks the item that a path of captions leads to in the main window's ribbon and menus (see Item).</summary>
        protected void Click(params string[] path)
        {
            Click(Main, path);
        }

        protected static void Click(Control window, params string[] path)
        {
            Item(window, path).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// The ribbon or menu item that a path of captions ('&amp;' aside) leads to in a window, as the user finds it: a
        /// page named first is its tab, which is clicked to bring the page's items forward; each caption after a menu's
        /// is one of its items.
        /// </summary>
        protected static ToolStripItem Item(Control window, params string[] path)
        {
            Func<IEnumerable, IEnumerable<ToolStripItem>> all = null;
            all = items => items.Cast<ToolStripItem>().Where(i => i.Available).SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem ? all(((ToolStripDropDownItem)i).DropDownItems) : new ToolStripItem[0]));
            var ribbon = Find<RibbonControl>(window).Single();
            ToolStripItem item = null;
            foreach (var caption in path)
            {
                if (item != null && !(item is ToolStripDropDownItem))
                    item.PerformClick();
                Application.DoEvents();
                IEnumerable under = item is ToolStripDropDownItem ? ((ToolStripDropDownItem)item).DropDownItems
                    : item == null && ribbon.Pages.Any(p => p.Text == caption) ? Find<ToolStrip>(ribbon).Last().Items // the tabs follow the page
                    : (IEnumerable)Find<ToolStrip>(window).SelectMany(s => s.Items.Cast<ToolStripItem>()).ToList();
                item = all(under).First(i => i.Text.Replace("&", "") == caption);
            }
            return item;
        }

        /// <summary>Right-clicks a card of a group pane and gives the item of that caption in the popup menu it shows.</summary>
        protected static ToolStripItem PopupItem(Control pane, int card, string caption)
        {
            var grid = Find<GridControl>(pane).Single();
            Mouse(grid, "OnMouseUp", MouseButtons.Right, p => ((LayoutView)grid.MainView).CalcHitInfo(p).RowHandle == card);
            var popup = pane.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Single(f => f.FieldType == typeof(PopupMenu)).GetValue(pane);
            var menu = (ContextMenuStrip)typeof(PopupMenu).GetField("menu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(popup);
            menu.Close();
            return menu.Items.Cast<ToolStripItem>().Single(i => i.Text == caption);
        }

        /// <summary>
        /// Runs an action whose modal dialogs (of type T) are handed to the answers in turn, the last answering any more
        /// (closed if none is given); returns the texts they showed. An answer that fails closes its dialog and fails the call.
        /// </summary>
        protected static List<string> Dialogs<T>(Action action, params Action<T>[] answers) where T : Form
        {
            var texts = new List<string>();
            var seen = new HashSet<Form>(Application.OpenForms.Cast<Form>()); // the dialogs the action opens
            Exception failure = null;
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) => {
                    timer.Stop(); // while an answer runs, a dialog it opens is left to its own call
                    foreach (var form in Application.OpenForms.OfType<T>().Where(f => f.Modal && f.Visible && seen.Add(f)).ToList())
                    {
                        var text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        texts.Add(text != null ? (string)text.GetValue(form) : form.Text);
                        try { (answers.Length > 0 ? answers[Math.Min(texts.Count, answers.Length) - 1] : f => f.Close())(form); }
                        catch (Exception ex) { failure = failure ?? ex; form.Close(); }
                    }
                    timer.Start();
                };
                timer.Start();
                action();
            }
            if (failure != null) throw new Exception(failure.Message, failure);
            return texts;
        }

        protected static List<string> Dialogs(Action action, params Action<Form>[] answers)
        {
            return Dialogs<Form>(action, answers);
        }

        /// <summary>Opens a file as the user does: Open File/Folder, its name typed in the dialog, then Open.</summary>
        protected void OpenFromTheDialog(string file)
        {
            Dialogs(() => Click("Open File/Folder"), dialog => {
                var fileDialog = (FileDialog)dialog.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                Func<string, object> control = name => typeof(FileDialog).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(fileDialog);
                ((ComboBox)control("fileNameComboBox")).Text = file;
                ((Button)control("openSaveButton")).PerformClick();
            });
        }

        /// <summary>Raises a mouse event (e.g. "OnMouseDoubleClick") on a control at the first point where at holds, if given.</summary>
        protected static void Mouse(Control control, string handler, MouseButtons button, Func<Point, bool> at = null)
        {
            Point point = Enumerable.Range(0, control.Height / 4).SelectMany(y => Enumerable.Range(0, control.Width / 4).Select(x => new Point(x * 4, y * 4))).First(at ?? (p => true));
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
