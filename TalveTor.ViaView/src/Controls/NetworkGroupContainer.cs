using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TalveTor.ViaView.Models;
using TalveTor.ViaView.Properties;

namespace TalveTor.ViaView.Controls
{
    /// <summary>
    /// Lists each network of its data source with the network's four lists below it (node, point,
    /// echo and file list); clicking a list raises OptionClicked with that option and network.
    /// </summary>
    public class NetworkGroupContainer : UserControl
    {
        /// <summary>
        /// Parallel to captions; the option at index i uses image i + 1, because image 0 is the
        /// network icon.
        /// </summary>
        private static readonly NetworkOption[] options = { NetworkOption.NodeList, NetworkOption.PointList, NetworkOption.EchoList, NetworkOption.FileList };
        private static readonly string[] captions = { "Node list", "Point list", "Echo list", "File list" };

        private readonly TreeView treeView;
        private object dataSource;

        public NetworkGroupContainer()
        {
            var images = new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(16, 16) };
            // This order must match: the network icon first, then the four list icons in the order
            // of options.
            images.Images.AddRange(new Image[] { Resources.Network_16x16, Resources.NList_16x16, Resources.PList_16x16, Resources.EList_16x16, Resources.FList_16x16 });

            treeView = new TreeView { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None, ImageList = images, HideSelection = false, ShowRootLines = false };
            // Clicks on network nodes reach OnNodeChosen too; it passes on only option nodes.
            treeView.NodeMouseClick += (sender, e) => OnNodeChosen(e.Node);
            treeView.KeyDown += (sender, e) => { if (e.KeyCode == Keys.Enter) OnNodeChosen(treeView.SelectedNode); };
            Controls.Add(treeView);
        }

        /// <summary>
        /// The networks, usually a BindingList of NetworkItem; the tree is rebuilt whenever the
        /// list changes.
        /// </summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                // The old list is unhooked so its changes no longer rebuild this tree.
                var oldList = dataSource as IBindingList;
                if (oldList != null)
                    oldList.ListChanged -= list_ListChanged;
                dataSource = value;
                var newList = dataSource as IBindingList;
                if (newList != null)
                    newList.ListChanged += list_ListChanged;
                Rebuild();
            }
        }

        public event OptionClickedEventHandler OptionClicked;

        protected virtual void OnOptionClicked(OptionClickedEventArgs args)
        {
            if (OptionClicked != null) OptionClicked(this, args);
        }

        private void OnNodeChosen(TreeNode node)
        {
            if (node != null && node.Tag is NetworkOption && node.Parent != null)
                OnOptionClicked(new OptionClickedEventArgs((NetworkOption)node.Tag, node.Parent.Tag as NetworkItem));
        }

        private void list_ListChanged(object sender, ListChangedEventArgs e)
        {
            Rebuild();
        }

        /// <summary>
        /// Any change rebuilds the whole tree, so the current selection is lost.
        /// </summary>
        private void Rebuild()
        {
            treeView.BeginUpdate();
            treeView.Nodes.Clear();
            var networks = dataSource as System.Collections.IEnumerable;
            if (networks != null)
            {
                foreach (var network in networks)
                {
                    var item = network as NetworkItem;
                    // Elements that are not NetworkItem are skipped; a null or non-enumerable
                    // source leaves the tree empty.
                    if (item == null)
                        continue;
                    var networkNode = treeView.Nodes.Add(item.NetworkName, item.NetworkName, 0, 0);
                    networkNode.Tag = item;
                    networkNode.ToolTipText = item.Description;
                    for (int i = 0; i < options.Length; i++)
                        networkNode.Nodes.Add(new TreeNode(captions[i], i + 1, i + 1) { Tag = options[i] });
                }
            }
            // Expanded so the four lists show without root lines to click.
            treeView.ExpandAll();
            treeView.EndUpdate();
        }
    }
}
