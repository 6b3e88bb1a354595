using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using TalveTor.ViaView.Config;
using TalveTor.ViaView.Helpers;
using TalveTor.ViaView.Models;

namespace TalveTor.ViaView.Forms
{
    /// <summary>
    /// Edits the program's settings and networks on a working copy. OK saves the copy to the
    /// database, where removed networks are deleted with their imported lists, and takes it into
    /// Configuration.Settings; Cancel drops it.
    /// </summary>
    public class OptionsForm : FieldDialog
    {
        private readonly ConfigSettings settings;
        private readonly TabControl tabs;
        private readonly ListView networkList;

        public OptionsForm()
        {
            // The form edits a clone, so Cancel leaves Configuration.Settings as it was. Only
            // ApplyFields copies the clone back.
            settings = (ConfigSettings)Configuration.Settings.Clone();
            Text = "Options";
            ContentWidth = 600;
            // The client width is ContentWidth plus four Gaps. With a Gap of 8, for example, that
            // is 600 + 32 = 632.
            ClientSize = new Size(ContentWidth + 4 * Gap, 360);
            SetHelp(AppHelpHelper.HTML_SYSTEMSETTINGS_FORM);

            var pageImages = new ImageCollection(null);
            ResourceHelper.LoadOptionsForm32(pageImages);
            tabs = new TabControl { Dock = DockStyle.Fill, Name = "tabs", ImageList = new ImageList { ImageSize = new Size(32, 32), ColorDepth = ColorDepth.Depth32Bit } };
            // The tab images keep the order LoadOptionsForm32 gives them. The image index passed
            // to each AddPage below, 0 to 3, points into that order.
            foreach (Image image in pageImages.Images) tabs.ImageList.Images.Add(image);
            Body.Controls.Add(tabs);

            AddFields(AddPage("System settings", 0, AppHelpHelper.HTML_SYSTEMSETTINGS_SYSTEMSETTINGS), settings, 1,
                "Startup folder", "StartupPath",
                "Import changed lists at start", "AutoImport",
                "Purge before import", "PurgeBeforeImport");
            AddFields(AddPage("Products", 1, AppHelpHelper.HTML_SYSTEMSETTINGS_PRODUCTS), settings, 1,
                "Product codes folder", "ProductFilePath");
            // The file name is read once, when the form is built. The label does not follow later
            // changes to ImportedProductFileName.
            tabs.TabPages[1].Controls.Add(new Label { AutoSize = true, Location = new Point(Gap, 44), Text = "Last imported file: " + settings.ImportedProductFileName });

            TabPage networks = AddPage("Networks", 2, AppHelpHelper.HTML_SYSTEMSETTINGS_NETWORKS);
            // MultiSelect is off, so SelectedNetwork only needs the first selected item. The list
            // is 100 narrower than the content, which leaves room for the buttons on its right.
            networkList = new ListView { Name = "networkList", View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false, Bounds = new Rectangle(Gap, Gap, ContentWidth - 100, 230) };
            networkList.Columns.Add("Network", 120);
            networkList.Columns.Add("Domain", 90);
            networkList.Columns.Add("Zones", 80);
            networkList.Columns.Add("Description", 200);
            networkList.SmallImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
            ResourceHelper.LoadOptionsForm16(networkList.SmallImageList);
            networkList.DoubleClick += (sender, e) => EditNetwork();
            networks.Controls.Add(networkList);
            // Each button's height comes from how many controls the page already holds. The list
            // must be added first, and the buttons stack in the order they are added here.
            AddButton(networks, "btnAdd", "Add...", 0, AddNetwork);
            AddButton(networks, "btnEdit", "Edit...", 2, EditNetwork);
            AddButton(networks, "btnDelete", "Delete", 1, DeleteNetwork);
            // The rows come from the working copy, not from Configuration.Settings.
            ShowNetworks();

            TabPage packers = AddPage("Packers", 3, AppHelpHelper.HTML_SYSTEMSETTINGS_UNPACKERS);
            // With two columns, each row pairs an unpacker program with its arguments. The names
            // come in label and property pairs.
            AddFields(packers, settings, 2,
                "ARC unpacker", "ArcUnpackExe", "Arguments", "ArcUnpackArgs",
                "ARJ unpacker", "ArjUnpackExe", "Arguments", "ArjUnpackArgs",
                "LHA unpacker", "LhaUnpackExe", "Arguments", "LhaUnpackArgs",
                "PAK unpacker", "PakUnpackExe", "Arguments", "PakUnpackArgs",
                "RAR unpacker", "RarUnpackExe", "Arguments", "RarUnpackArgs",
                "ZIP unpacker", "ZipUnpackExe", "Arguments", "ZipUnpackArgs",
                "ZOO unpacker", "ZooUnpackExe", "Arguments", "ZooUnpackArgs");
            // ArcPane puts the quoted archive for #a, the quoted entry for #b and the folder to
            // extract into for #c.
            packers.Controls.Add(new Label { AutoSize = true, Location = new Point(Gap, 7 * 28 + 2 * Gap), Text = "In the arguments, #a stands for the archive, #b for the file in it and #c for the folder to extract to." });
        }

        private NetworkItem SelectedNetwork
        {
            // The Tag holds the same NetworkItem object that sits in settings.Networks. Changes
            // made through it therefore land in the working copy.
            get { return networkList.SelectedItems.Count > 0 ? (NetworkItem)networkList.SelectedItems[0].Tag : null; }
        }

        /// <summary>Saves the working copy, then makes it the program's settings.</summary>
        protected override bool ApplyFields()
        {
            // When the base apply rejects the fields, nothing is saved and Configuration.Settings
            // is left unchanged.
            if (!base.ApplyFields()) return false;
            // Save compares the copy's networks with the ones still in use, so it runs before
            // Assign replaces them.
            new OleDbHelper(Configuration.Logger).Save(Configuration.Settings, settings);
            Configuration.Settings.Assign(settings);
            return true;
        }

        private TabPage AddPage(string text, int imageIndex, string helpKeyword)
        {
            var page = new TabPage(text) { ImageIndex = imageIndex };
            tabs.TabPages.Add(page);
            AppHelp.SetHelpInfo(helpKeyword, page);
            return page;
        }

        private void AddButton(Control parent, string name, string text, int imageIndex, MethodInvoker action)
        {
            // The buttons share the list's small image list, so imageIndex counts in the order
            // LoadOptionsForm16 loads.
            var button = new Button { Name = name, Text = text, ImageList = networkList.SmallImageList, ImageIndex = imageIndex, TextImageRelation = TextImageRelation.ImageBeforeText };
            // The list is the only control on the page before the first button. Buttons therefore
            // land at Gap, Gap + 30 and Gap + 60.
            button.Bounds = new Rectangle(networkList.Right + Gap, Gap + (parent.Controls.Count - 1) * 30, 84, 26);
            button.Click += (sender, e) => action();
            parent.Controls.Add(button);
        }

        private void ShowNetworks()
        {
            // Every row is rebuilt on each call, so any selection is cleared.
            networkList.Items.Clear();
            foreach (NetworkItem network in settings.Networks)
            {
                networkList.Items.Add(new ListViewItem(new[] { network.NetworkName, network.DomainName, network.IncludeZones, network.Description }, 0) { Tag = network });
            }
        }

        /// <summary>Edits a network in its own dialog; only OK keeps what was typed.</summary>
        private bool EditNetwork(NetworkItem network, string title)
        {
            using (var dialog = new FieldDialog { Text = title })
            {
                dialog.SetHelp(AppHelpHelper.HTML_SYSTEMSETTINGS_NETWORKS);
                dialog.AddFields(dialog.Body, network, 1,
                    "Name", "NetworkName",
                    "Description", "Description",
                    "Domain", "DomainName",
                    "Zones", "IncludeZones",
                    "Nodelist folder", "NodeListPath",
                    "Nodelist name", "NodeListName",
                    "Pointlist file", "PointListPath",
                    "Echolist file", "EchoListPath",
                    "Filelist file", "FileListPath");
                dialog.FitToFields();
                return dialog.ShowDialog(this) == DialogResult.OK;
            }
        }

        private void AddNetwork()
        {
            // A NetworkID of 0 makes Save insert the network.
            var network = new NetworkItem();
            // On Cancel the new item is dropped and never reaches settings.Networks.
            if (EditNetwork(network, "Add network"))
            {
                settings.Networks.Add(network);
                ShowNetworks();
            }
        }

        private void EditNetwork()
        {
            var network = SelectedNetwork;
            if (network == null) return;
            // The dialog edits a clone so that Cancel leaves the listed network untouched. On OK,
            // Assign copies the changes into the same object, which stays in the list.
            var edited = (NetworkItem)network.Clone();
            if (EditNetwork(edited, "Edit network"))
            {
                network.Assign(edited);
                ShowNetworks();
            }
        }

        private void DeleteNetwork()
        {
            var network = SelectedNetwork;
            if (network != null && XtraMessageBox.Show(string.Format("Delete the network '{0}' and its imported lists?", network.NetworkName), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // This changes only the working copy. The network and its lists are removed from
                // the database when OK saves.
                settings.Networks.Remove(network);
                ShowNetworks();
            }
        }
    }
}
