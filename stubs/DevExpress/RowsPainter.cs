// Stands in for the data display shared by DevExpress XtraGrid and XtraTreeList: a bound list drawn as a table
// (fixed header, one row per record) or as cards, with hit testing, focus, keys and sorting, on System.Windows.Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress
{
    /// <summary>A bound field of a grid view or tree list. Visible and VisibleIndex go together: a visible column has an index of 0 or more.</summary>
    public abstract class BoundColumn : Component
    {
        int visibleIndex = -1;
        // A grid column shows it as DisplayFormat, a tree list column as Format.
        internal readonly Utils.FormatInfo ValueFormat = new Utils.FormatInfo();

        public string Caption { get; set; }
        public string FieldName { get; set; }
        public string Name { get; set; }
        public int Width { get; set; } = 75;

        public bool Visible
        {
            get { return visibleIndex >= 0; }
            // Showing a column gives it int.MaxValue as its index, which VisibleIndex then
            // returns, so it sorts last. DevExpress instead numbers the visible columns from 0
            // without gaps.
            set { if (value != Visible) visibleIndex = value ? int.MaxValue : -1; }
        }

        public int VisibleIndex
        {
            get { return visibleIndex; }
            set { visibleIndex = value; }
        }

        internal virtual RowsPainter.Column ToPainter()
        {
            return new RowsPainter.Column { Source = this, Caption = Caption ?? FieldName, FieldName = FieldName, SortField = FieldName, Width = Width, Format = ValueFormat.Format };
        }
    }

    /// <summary>Draws the rows of a list on a scrollable host. A row is always named by its index in the list.</summary>
    internal sealed class RowsPainter
    {
        internal sealed class Column
        {
            internal object Source;
            internal string Caption, FieldName, SortField;
            internal int Width;
            internal bool CanSort = true;
            internal Func<object, string> Format;
            internal Rectangle Field;
            internal int CaptionWidth;
        }

        internal struct Hit
        {
            internal int Row;
            internal Column Column;
            internal bool InHeader;
        }

        const int HeaderHeight = 22, RowHeight = 20, Gap = 8;
        readonly ScrollableControl host;
        IBindingList notifier;
        int[] positions = new int[0];

        internal IList List = new object[0];
        internal int[] Order = new int[0];
        internal List<Column> Columns = new List<Column>();
        internal int FocusedRow = -1;
        internal bool Cards;
        internal Size CardSize = new Size(220, 100);
        internal object SortSource;
        internal string SortField;
        internal bool SortDescending;
        internal Action Prepare, Refreshed, FocusMoved;
        // A tree puts the sorted rows in its own order and indents the first column of a row.
        internal Func<int[], int[]> Arrange;
        internal Func<int, int> Indent;
        internal Func<object, object, object, int?> CustomCompare;
        internal Func<Column, int, Graphics, Rectangle, bool> CustomDraw;

        internal RowsPainter(ScrollableControl host)
        {
            this.host = host;
            host.Paint += OnPaint;
            host.MouseDown += OnMouseDown;
            host.KeyDown += OnKeyDown;
            host.PreviewKeyDown += (s, e) => e.IsInputKey |= e.KeyCode >= Keys.PageUp && e.KeyCode <= Keys.Down;
            host.Scroll += (s, e) => host.Invalidate();
            host.MouseWheel += (s, e) => host.Invalidate();
            host.Resize += (s, e) => UpdateScroll();
            host.Disposed += (s, e) => Listen(null);
        }

        /// <summary>The value at a dotted property path; a name that is not found gives null.</summary>
        internal static object GetValue(object row, string path)
        {
            if (string.IsNullOrEmpty(path)) return null;
            foreach (var name in path.Split('.'))
            {
                if (row == null) return null;
                var properties = TypeDescriptor.GetProperties(row);
                var property = properties.Find(name, false) ?? properties.Find(name, true);
                if (property == null) return null;
                row = property.GetValue(row);
            }
            return row;
        }

        internal void Bind(object dataSource)
        {
            List = dataSource == null ? new object[0] : ListBindingHelper.GetList(dataSource) as IList ?? new object[0];
            Listen(List as IBindingList);
            Refresh();
        }

        void Listen(IBindingList list)
        {
            if (notifier != null) notifier.ListChanged -= OnListChanged;
            notifier = list;
            if (notifier != null) notifier.ListChanged += OnListChanged;
        }

        void OnListChanged(object sender, ListChangedEventArgs e)
        {
            Refresh();
        }

        /// <summary>Re-reads the list, sorts it and keeps the focus on the same record.</summary>
        internal void Refresh()
        {
            if (Prepare != null) Prepare();
            var rows = Enumerable.Range(0, List.Count);
            Order = (SortField == null ? rows : rows.OrderBy(i => i, Comparer<int>.Create(Compare))).ToArray();
            if (Arrange != null) Order = Arrange(Order);
            positions = new int[Order.Length];
            for (int i = 0; i < Order.Length; i++) positions[Order[i]] = i;
            if (FocusedRow >= Order.Length || FocusedRow < 0) FocusedRow = Order.Length > 0 ? Order[0] : -1;
            if (Refreshed != null) Refreshed();
            UpdateScroll();
        }

        int Compare(int a, int b)
        {
            var custom = CustomCompare != null ? CustomCompare(SortSource, List[a], List[b]) : null;
            int result = custom ?? CompareValues(GetValue(List[a], SortField), GetValue(List[b], SortField));
            return SortDescending ? -result : result;
        }

        static int CompareValues(object x, object y)
        {
            if (x == null || y == null) return (x == null ? 0 : 1) - (y == null ? 0 : 1);
            if (x is IComparable && x.GetType() == y.GetType()) return ((IComparable)x).CompareTo(y);
            return string.Compare(x.ToString(), y.ToString(), StringComparison.CurrentCulture);
        }

        internal void SortBy(object source, string field, bool descending)
        {
            SortSource = source;
            SortField = field;
            SortDescending = descending;
        }

        int PerRow
        {
            get { return Cards ? Math.Max(1, (host.ClientSize.Width - Gap) / (CardSize.Width + Gap)) : 1; }
        }

        int Top
        {
            get { return Cards ? Gap : HeaderHeight; }
        }

        int Pitch
        {
            get { return Cards ? CardSize.Height + Gap : RowHeight; }
        }

        void UpdateScroll()
        {
            int lines = (Order.Length + PerRow - 1) / PerRow;
            host.AutoScrollMinSize = new Size(Cards ? 0 : Columns.Sum(c => c.Width), Top + lines * Pitch);
            host.Invalidate();
        }

        Rectangle RowBounds(int position)
        {
            var scroll = host.AutoScrollPosition;
            if (Cards)
                return new Rectangle(Gap + position % PerRow * (CardSize.Width + Gap), Top + position / PerRow * Pitch + scroll.Y,
                    CardSize.Width, CardSize.Height);
            return new Rectangle(scroll.X, Top + position * RowHeight + scroll.Y, Math.Max(host.ClientSize.Width - scroll.X, Columns.Sum(c => c.Width)), RowHeight);
        }

        IEnumerable<Tuple<Column, Rectangle>> Cells(Rectangle row)
        {
            int x = row.X;
            foreach (var column in Columns)
            {
                if (Cards) yield return Tuple.Create(column, new Rectangle(row.X + column.Field.X, row.Y + column.Field.Y, column.Field.Width, column.Field.Height));
                else yield return Tuple.Create(column, new Rectangle(x, row.Y, column.Width, row.Height));
                x += column.Width;
            }
        }

        internal Hit HitTest(Point point)
        {
            var hit = new Hit { Row = -1 };
            if (!Cards && point.Y < HeaderHeight)
            {
                hit.InHeader = true;
                hit.Column = Cells(RowBounds(0)).Where(c => c.Item2.Left <= point.X && point.X < c.Item2.Right).Select(c => c.Item1).FirstOrDefault();
                return hit;
            }
            int line = (point.Y - host.AutoScrollPosition.Y - Top) / Pitch;
            int position = line * PerRow + (Cards ? (point.X - Gap) / (CardSize.Width + Gap) : 0);
            if (point.Y - host.AutoScrollPosition.Y < Top || point.X < 0 || position >= Order.Length || (Cards && (point.X - Gap) / (CardSize.Width + Gap) >= PerRow)) return hit;
            var row = RowBounds(position);
            if (!row.Contains(point)) return hit;
            hit.Row = Order[position];
            hit.Column = Cells(row).Where(c => c.Item2.Contains(point)).Select(c => c.Item1).FirstOrDefault();
            return hit;
        }

        internal int FocusedPosition
        {
            get { return FocusedRow >= 0 && FocusedRow < positions.Length ? positions[FocusedRow] : -1; }
        }

        /// <summary>Moves the focus to a row and scrolls it into view; a user's move is reported to the host.</summary>
        internal void Focus(int row, bool byUser)
        {
            if (row < 0 || row >= Order.Length || row == FocusedRow) return;
            FocusedRow = row;
            var bounds = RowBounds(positions[row]);
            var scroll = host.AutoScrollPosition;
            if (bounds.Top < Top) host.AutoScrollPosition = new Point(-scroll.X, -scroll.Y - (Top - bounds.Top));
            else if (bounds.Bottom > host.ClientSize.Height) host.AutoScrollPosition = new Point(-scroll.X, -scroll.Y + bounds.Bottom - host.ClientSize.Height);
            host.Invalidate();
            if (byUser && FocusMoved != null) FocusMoved();
        }

        void OnMouseDown(object sender, MouseEventArgs e)
        {
            host.Focus();
            var hit = HitTest(e.Location);
            if (hit.InHeader && hit.Column != null && hit.Column.CanSort && e.Button == MouseButtons.Left)
            {
                // Only one column sorts at a time, and a header click replaces the sort.
                // DevExpress adds a further sort column on Shift-click.
                SortBy(hit.Column.Source, hit.Column.SortField, SortSource == hit.Column.Source && !SortDescending);
                Refresh();
            }
            else if (hit.Row >= 0) Focus(hit.Row, true);
        }

        void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (Order.Length == 0) return;
            int position = FocusedPosition, page = Math.Max(1, host.ClientSize.Height / Pitch) * PerRow;
            switch (e.KeyCode)
            {
                case Keys.Up: position -= PerRow; break;
                case Keys.Down: position += PerRow; break;
                case Keys.Left: position -= Cards ? 1 : 0; break;
                case Keys.Right: position += Cards ? 1 : 0; break;
                case Keys.PageUp: position -= page; break;
                case Keys.PageDown: position += page; break;
                case Keys.Home: position = 0; break;
                case Keys.End: position = Order.Length - 1; break;
                default: return;
            }
            Focus(Order[Math.Max(0, Math.Min(position, Order.Length - 1))], true);
            e.Handled = true;
        }

        void OnPaint(object sender, PaintEventArgs e)
        {
            var g = e.Graphics;
            var font = host.Font;
            g.Clear(SystemColors.Window);
            for (int position = 0; position < Order.Length; position++)
            {
                var row = RowBounds(position);
                if (row.Bottom < 0 || row.Top > host.ClientSize.Height) continue;
                int record = Order[position];
                bool focused = record == FocusedRow;
                if (Cards) g.DrawRectangle(focused ? SystemPens.Highlight : SystemPens.ControlDark, row.X, row.Y, row.Width - 1, row.Height - 1);
                else if (focused) g.FillRectangle(SystemBrushes.Highlight, row);
                var color = focused && !Cards ? SystemColors.HighlightText : SystemColors.WindowText;
                foreach (var cell in Cells(row))
                {
                    var bounds = cell.Item2;
                    if (cell.Item1.CaptionWidth > 0)
                    {
                        TextRenderer.DrawText(g, cell.Item1.Caption + ":", font, new Rectangle(bounds.X, bounds.Y, cell.Item1.CaptionWidth, bounds.Height),
                            SystemColors.GrayText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                        bounds = new Rectangle(bounds.X + cell.Item1.CaptionWidth, bounds.Y, Math.Max(0, bounds.Width - cell.Item1.CaptionWidth), bounds.Height);
                    }
                    if (Indent != null && cell.Item1 == Columns[0])
                        bounds = new Rectangle(bounds.X + Indent(record), bounds.Y, Math.Max(0, bounds.Width - Indent(record)), bounds.Height);
                    if (CustomDraw != null && CustomDraw(cell.Item1, record, g, bounds)) continue;
                    TextRenderer.DrawText(g, cell.Item1.Format(GetValue(List[record], cell.Item1.FieldName)), font, bounds, color,
                        TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                }
            }
            if (Cards) return;
            var header = new Rectangle(0, 0, host.ClientSize.Width, HeaderHeight);
            g.FillRectangle(SystemBrushes.Control, header);
            foreach (var cell in Cells(new Rectangle(host.AutoScrollPosition.X, 0, 0, HeaderHeight)))
            {
                var caption = cell.Item1.Caption + (cell.Item1.Source == SortSource ? (SortDescending ? " \u25BC" : " \u25B2") : "");
                g.DrawRectangle(SystemPens.ControlDark, cell.Item2.X, 0, cell.Item2.Width - 1, HeaderHeight - 1);
                TextRenderer.DrawText(g, caption, font, cell.Item2, SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }
    }
}
