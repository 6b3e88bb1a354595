// Stands in for DevExpress XtraTreeList as the program uses it: a focusable list of the records of a list or
// BindingSource, read through dotted field names, each record under the one its parent field names (all expanded,
// indented), on System.Windows.Forms.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>A record; Id is its index in the data source. Nodes are the records whose parent field holds its key.</summary>
    public class TreeListNode
    {
        internal readonly List<TreeListNode> Children = new List<TreeListNode>();

        internal TreeListNode(int id)
        {
            Id = id;
        }

        public int Id { get; private set; }
        internal TreeListNode ParentNode { get; set; }

        public ReadOnlyCollection<TreeListNode> Nodes
        {
            get { return Children.AsReadOnly(); }
        }

        internal int Level
        {
            get { return ParentNode == null ? 0 : ParentNode.Level + 1; }
        }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn : BoundColumn
    {
        public FormatInfo Format { get { return ValueFormat; } }
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public SummaryItemType RowFooterSummary { get; set; }
    }
}

namespace DevExpress.XtraTreeList
{
    public enum SummaryItemType { None, Count }

    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    public class FocusedNodeChangedEventArgs : EventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node)
        {
            Node = node;
        }

        public TreeListNode Node { get; private set; }
    }

    public class TreeListHitInfo
    {
        public TreeListNode Node { get; internal set; }
    }

    /// <summary>
    /// One node per record with the focused node as the selection. FocusedNodeChanged is raised when the user
    /// moves the focus, on SetFocusedNode, and when new data gives the focus to its first node. Bound to a
    /// BindingSource, the focused node is its current record.
    /// </summary>
    public class TreeList : ScrollableControl, ISupportInitialize
    {
        readonly RowsPainter painter;
        TreeListNode[] nodes = new TreeListNode[0];
        TreeListNode focusedNode;
        BindingSource currency;
        object dataSource, boundList;
        bool newData, reread;

        public TreeList()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            AutoScroll = true;
            painter = new RowsPainter(this) { Prepare = Prepare, Arrange = Nest, Refreshed = Rebuilt, Indent = row => NodeOf(row).Level * 16 };
            painter.FocusMoved = () => FocusNode(NodeOf(painter.FocusedRow), true);
            Disposed += (s, e) => Follow(null);
        }

        public List<TreeListColumn> Columns { get; } = new List<TreeListColumn>();
        public Rectangle CustomizationFormBounds { get; set; }
        // With both set, a record is listed under the record whose key its parent field holds.
        public string KeyFieldName { get; set; }
        public string ParentFieldName { get; set; }
        public BehaviorOptions OptionsBehavior { get; } = new BehaviorOptions();
        public SelectionOptions OptionsSelection { get; } = new SelectionOptions();
        public ViewOptions OptionsView { get; } = new ViewOptions();

        public event FocusedNodeChangedEventHandler FocusedNodeChanged;

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                Follow(value as BindingSource);
                reread = true;
                painter.Bind(value);
            }
        }

        /// <summary>The top-level nodes.</summary>
        public ReadOnlyCollection<TreeListNode> Nodes
        {
            get { return nodes.Where(n => n.ParentNode == null).ToList().AsReadOnly(); }
        }

        public TreeListNode FocusedNode
        {
            get { return focusedNode; }
        }

        public ReadOnlyCollection<TreeListNode> Selection
        {
            get { return Array.AsReadOnly(focusedNode == null ? new TreeListNode[0] : new[] { focusedNode }); }
        }

        /// <summary>Reads the data anew, as new data: its first node gets the focus.</summary>
        public void RefreshDataSource()
        {
            reread = true;
            painter.Refresh();
        }

        public void SetFocusedNode(TreeListNode node)
        {
            if (node != null) painter.Focus(node.Id, false);
            FocusNode(node, true);
        }

        public TreeListNode FindNodeByFieldValue(string fieldName, object value)
        {
            return nodes.FirstOrDefault(n => Equals(RowsPainter.GetValue(painter.List[n.Id], fieldName), value));
        }

        public TreeListHitInfo CalcHitInfo(Point point)
        {
            return new TreeListHitInfo { Node = NodeOf(painter.HitTest(point).Row) };
        }

        // Layouts are not saved: the designer's layout is used each time.
        public void RestoreLayoutFromRegistry(string path)
        {
        }

        public void SaveLayoutToRegistry(string path)
        {
        }

        TreeListNode NodeOf(int row)
        {
            return row >= 0 && row < nodes.Length ? nodes[row] : null;
        }

        /// <summary>A BindingSource's current record and the focused node follow each other.</summary>
        void Follow(BindingSource source)
        {
            if (currency != null) currency.PositionChanged -= OnPositionChanged;
            currency = source;
            if (currency != null) currency.PositionChanged += OnPositionChanged;
        }

        void OnPositionChanged(object sender, EventArgs e)
        {
            var node = NodeOf(currency.Position);
            if (node != null && node != focusedNode) SetFocusedNode(node);
        }

        /// <summary>New data leaves the BindingSource's position to the BindingSource itself.</summary>
        void FocusNode(TreeListNode node, bool moveCurrent)
        {
            if (node == focusedNode) return;
            var oldNode = focusedNode;
            focusedNode = node;
            if (moveCurrent && currency != null && node != null && node.Id < currency.Count) currency.Position = node.Id;
            if (FocusedNodeChanged != null) FocusedNodeChanged(this, new FocusedNodeChangedEventArgs(oldNode, node));
        }

        void Prepare()
        {
            painter.Columns = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).Select(c => c.ToPainter()).ToList();
        }

        /// <summary>
        /// New data (another list, or another count) gets new nodes. Each node is put under its parent, and the sorted
        /// rows are listed each followed by its children; parents that make a loop leave the list flat.
        /// </summary>
        int[] Nest(int[] order)
        {
            var source = painter.List is BindingSource ? ((BindingSource)painter.List).List : painter.List;
            newData = reread || source != boundList || nodes.Length != painter.List.Count;
            reread = false;
            if (newData)
            {
                boundList = source;
                nodes = Enumerable.Range(0, painter.List.Count).Select(i => new TreeListNode(i)).ToArray();
            }
            Unnest();
            if (string.IsNullOrEmpty(KeyFieldName) || string.IsNullOrEmpty(ParentFieldName)) return order;

            var keys = new Dictionary<object, TreeListNode>();
            foreach (var node in nodes)
                keys[RowsPainter.GetValue(painter.List[node.Id], KeyFieldName) ?? node] = node;
            TreeListNode parent;
            foreach (int row in order)
            {
                if (keys.TryGetValue(RowsPainter.GetValue(painter.List[row], ParentFieldName) ?? this, out parent) && parent != nodes[row])
                {
                    nodes[row].ParentNode = parent;
                    parent.Children.Add(nodes[row]);
                }
            }
            var nested = new List<int>();
            Action<TreeListNode> add = null;
            add = node => { nested.Add(node.Id); node.Children.ForEach(add); };
            foreach (int row in order.Where(r => nodes[r].ParentNode == null)) add(nodes[row]);
            if (nested.Count == order.Length) return nested.ToArray();
            Unnest();
            return order;
        }

        void Unnest()
        {
            foreach (var node in nodes)
            {
                node.ParentNode = null;
                node.Children.Clear();
            }
        }

        /// <summary>New data focuses its first node.</summary>
        void Rebuilt()
        {
            if (newData) painter.FocusedRow = painter.Order.Length > 0 ? painter.Order[0] : -1;
            FocusNode(NodeOf(painter.FocusedRow), false);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        public class BehaviorOptions
        {
            public bool Editable { get; set; }
            public bool PopulateServiceColumns { get; set; }
        }

        public class ViewOptions
        {
            public bool AutoWidth { get; set; }
            public bool ShowFocusedFrame { get; set; }
            public bool ShowIndicator { get; set; }
            public bool ShowRoot { get; set; }
        }
    }
}
