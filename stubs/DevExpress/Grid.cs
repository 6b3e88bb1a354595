// Stands in for DevExpress XtraGrid (grid control, grid view, card layout view, columns, hit info, sort and draw
// events) and XtraLayout (the card template's layout items), on System.Windows.Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DevExpress.XtraLayout;

namespace DevExpress.XtraGrid
{
    public enum ColumnSortMode { Default, Value, Custom }

    /// <summary>Shows its data source through its main view: a table for a GridView, cards for a LayoutView.</summary>
    public class GridControl : ScrollableControl, ISupportInitialize
    {
        internal readonly RowsPainter Painter;
        object dataSource;
        BaseView mainView;

        public GridControl()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            AutoScroll = true;
            Painter = new RowsPainter(this) { Prepare = () => { if (mainView != null) mainView.Prepare(Painter); } };
        }

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; Painter.Bind(value); }
        }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                mainView = value;
                if (value.GridControl == null) value.GridControl = this;
                Painter.Refresh();
            }
        }

        public List<BaseView> ViewCollection { get; } = new List<BaseView>();
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();

        public void RefreshDataSource()
        {
            Painter.Refresh();
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (mainView != null) mainView.RaiseDoubleClick();
        }

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit()
        {
            Painter.Refresh();
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public enum FilterPopupMode { Default, CheckedList, DateSmart, DateRanges }

    public class GridColumn : BoundColumn
    {
        public FormatInfo DisplayFormat { get { return ValueFormat; } }
        public ColumnSortMode SortMode { get; set; }
        public string FieldNameSortGroup { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public ColumnOptions OptionsColumn { get; } = new ColumnOptions();
        public FilterOptions OptionsFilter { get; } = new FilterOptions();

        internal override RowsPainter.Column ToPainter()
        {
            var column = base.ToPainter();
            if (!string.IsNullOrEmpty(FieldNameSortGroup)) column.SortField = FieldNameSortGroup;
            column.CanSort = OptionsColumn.AllowSort != DefaultBoolean.False;
            return column;
        }

        public class ColumnOptions
        {
            public bool ShowInCustomizationForm { get; set; }
            public bool ShowInExpressionEditor { get; set; }
            public DefaultBoolean AllowGroup { get; set; }
            public DefaultBoolean AllowSort { get; set; }
            public bool ReadOnly { get; set; }
            public bool AllowFocus { get; set; }
        }

        public class FilterOptions
        {
            public bool AllowFilter { get; set; }
            public FilterPopupMode FilterPopupMode { get; set; }
        }
    }

    public class LayoutViewColumn : GridColumn
    {
        public string CustomizationCaption { get; set; }
        public LayoutViewField LayoutViewField { get; set; }
        public FieldOptions OptionsField { get; } = new FieldOptions();

        public class FieldOptions
        {
            public SortFilterButtonShowMode SortFilterButtonShowMode { get; set; }
        }
    }

    public class GridColumnSortInfo
    {
        // Only ascending orders are asked for.
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
        {
            // The sort order is ignored, so every sort started from SortInfo is ascending. The
            // DevExpress class keeps the order, and a descending entry sorts descending.
            Column = column;
        }

        internal GridColumn Column { get; private set; }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
    public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);

    public class RowCellCustomDrawEventArgs : EventArgs
    {
        internal RowCellCustomDrawEventArgs(GridColumn column, int rowHandle, Graphics graphics, Rectangle bounds)
        {
            Column = column;
            RowHandle = rowHandle;
            Graphics = graphics;
            Bounds = bounds;
        }

        public GridColumn Column { get; private set; }
        public int RowHandle { get; private set; }
        public Graphics Graphics { get; private set; }
        public Rectangle Bounds { get; private set; }
        public bool Handled { get; set; }
    }

    public class CustomColumnSortEventArgs : EventArgs
    {
        internal CustomColumnSortEventArgs(GridColumn column, object rowObject1, object rowObject2)
        {
            Column = column;
            RowObject1 = rowObject1;
            RowObject2 = rowObject2;
        }

        public GridColumn Column { get; private set; }
        public object RowObject1 { get; private set; }
        public object RowObject2 { get; private set; }
        public int Result { get; set; }
        public bool Handled { get; set; }
    }

    /// <summary>A view of a grid control's records; a row handle is the record's index in the data source.</summary>
    public class BaseView : Component, ISupportInitialize
    {
        public GridControl GridControl { get; set; }
        public string Name { get; set; }
        public BehaviorOptions OptionsBehavior { get; } = new BehaviorOptions();
        public List<GridColumn> Columns { get; } = new List<GridColumn>();

        public object GetRow(int rowHandle)
        {
            var list = GridControl != null ? GridControl.Painter.List : null;
            return list != null && rowHandle >= 0 && rowHandle < list.Count ? list[rowHandle] : null;
        }

        // Layouts are not saved: the designer's layout is used each time.
        public void RestoreLayoutFromRegistry(string path)
        {
        }

        /// <summary>
        /// This writes nothing in this stub. DevExpress saves the view's layout under the given
        /// registry path.
        /// </summary>
        public void SaveLayoutToRegistry(string path)
        {
        }

        internal virtual void Prepare(RowsPainter painter)
        {
        }

        internal virtual void RaiseDoubleClick()
        {
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        public class BehaviorOptions
        {
            /// <summary>
            /// This defaults to false in this stub. In DevExpress a view's OptionsBehavior.Editable
            /// defaults to true.
            /// </summary>
            public bool Editable { get; set; }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { RowFocus, RowFullFocus }

    /// <summary>
    /// A table of the visible columns in VisibleIndex order. A click on a header sorts by that column; a Custom
    /// column asks CustomColumnSort. The first SortInfo entry gives the starting order.
    /// </summary>
    public class GridView : BaseView
    {
        bool sortApplied;

        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public int GroupCount { get; set; }
        public List<GridColumnSortInfo> SortInfo { get; } = new List<GridColumnSortInfo>();
        public SelectionOptions OptionsSelection { get; } = new SelectionOptions();
        public ViewOptions OptionsView { get; } = new ViewOptions();

        public event CustomColumnSortEventHandler CustomColumnSort;
        public event EventHandler DoubleClick;

        public GridHitInfo CalcHitInfo(Point point)
        {
            int row = GridControl != null ? GridControl.Painter.HitTest(point).Row : -1;
            return new GridHitInfo { InRow = row >= 0, RowHandle = row };
        }

        /// <summary>
        /// This does nothing in this stub, and GroupCount groups no rows. In DevExpress it expands
        /// every group row of a grouped view.
        /// </summary>
        public void ExpandAllGroups()
        {
        }

        /// <summary>
        /// This does nothing in this stub. DevExpress shows the view's find panel above the rows.
        /// </summary>
        public void ShowFindPanel()
        {
        }

        internal override void Prepare(RowsPainter painter)
        {
            painter.Cards = false;
            painter.Columns = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).Select(c => c.ToPainter()).ToList();
            painter.CustomCompare = Compare;
            if (sortApplied || SortInfo.Count == 0) return;
            sortApplied = true;
            var first = SortInfo[0].Column.ToPainter();
            painter.SortBy(first.Source, first.SortField, false);
        }

        int? Compare(object column, object row1, object row2)
        {
            var gridColumn = column as GridColumn;
            if (gridColumn == null || gridColumn.SortMode != ColumnSortMode.Custom || CustomColumnSort == null) return null;
            var e = new CustomColumnSortEventArgs(gridColumn, row1, row2);
            CustomColumnSort(this, e);
            return e.Handled ? e.Result : (int?)null;
        }

        internal override void RaiseDoubleClick()
        {
            if (DoubleClick != null) DoubleClick(this, EventArgs.Empty);
        }

        public class ViewOptions
        {
            public bool ColumnAutoWidth { get; set; }
            public bool RowAutoHeight { get; set; }
            public bool ShowIndicator { get; set; }
            public bool ShowGroupPanel { get; set; }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        public bool InRow { get; internal set; }
        public int RowHandle { get; internal set; }
    }
}

namespace DevExpress.XtraGrid.Views.Layout
{
    public enum FocusRectStyle { Default, Card, CardFocusRectFilled, DottedCardFieldRectRow, DottedCardRow, DottedCardRuleFocused, None }
    public enum LayoutViewMode { SingleRecord, MultiRow }
    public enum SortFilterButtonShowMode { Default, None, Nowhere, Glyphs, DevExpressButton, HideAll }

    public class LayoutViewField : BaseLayoutItem
    {
        public int EditorPreferredWidth { get; set; }
        public int ImageToTextDistance { get; set; }
        public XtraLayout.Utils.Padding Padding { get; set; }
        public XtraLayout.Utils.Padding Spacing { get; set; }
        public TextAlignModeItem TextAlignMode { get; set; }
        public Locations TextLocation { get; set; }
        public Size TextSize { get; set; }
        public int TextToControlDistance { get; set; }
        public bool TextVisible { get; set; } = true;
    }

    public class LayoutViewCard : LayoutControlGroup
    {
        public GroupElementLocation ExpandButtonLocation { get; set; }
        public bool GroupBordersVisible { get; set; }
        public Locations TextLocation { get; set; }
        public int RowHandle { get; internal set; }
    }

    /// <summary>
    /// One card per record, the fields placed as in the template card. CustomDrawCardFieldValue may draw a
    /// field's value itself.
    /// </summary>
    public class LayoutView : BaseView
    {
        public LayoutAppearances Appearance { get; } = new LayoutAppearances();
        public string CardCaptionFormat { get; set; }
        public Size CardMinSize { get; set; }
        public LayoutViewCard TemplateCard { get; set; }
        public ItemTextOptions OptionsItemText { get; } = new ItemTextOptions();
        public SingleRecordModeOptions OptionsSingleRecordMode { get; } = new SingleRecordModeOptions();
        public ViewOptions OptionsView { get; } = new ViewOptions();

        public event RowCellCustomDrawEventHandler CustomDrawCardFieldValue;

        public LayoutViewHitInfo CalcHitInfo(Point point)
        {
            int row = GridControl != null ? GridControl.Painter.HitTest(point).Row : -1;
            return new LayoutViewHitInfo
            {
                InCard = row >= 0, InCardsArea = row < 0 && GridControl != null && GridControl.ClientRectangle.Contains(point),
                RowHandle = row, HitCard = new LayoutViewCard { RowHandle = row }
            };
        }

        /// <summary>
        /// This returns the list index unchanged in this stub. DevExpress maps a data source index
        /// to the row handle that record has under the view's current sort, filter and grouping.
        /// </summary>
        public int GetRowHandle(int listIndex)
        {
            return listIndex;
        }

        public void RefreshRow(int rowHandle)
        {
            if (GridControl != null) GridControl.Invalidate();
        }

        internal override void Prepare(RowsPainter painter)
        {
            var places = new Dictionary<BaseLayoutItem, Rectangle>();
            if (TemplateCard != null) Place(TemplateCard, new Point(4, 4), places);
            int bottom = places.Values.Select(r => r.Bottom).DefaultIfEmpty(4).Max();
            painter.Columns.Clear();
            foreach (var column in Columns)
            {
                var field = column is LayoutViewColumn ? ((LayoutViewColumn)column).LayoutViewField : null;
                Rectangle place;
                if (field == null || !places.TryGetValue(field, out place))
                {
                    place = new Rectangle(4, bottom, 200, 16);
                    bottom += 16;
                }
                var cell = column.ToPainter();
                cell.Field = place;
                cell.CaptionWidth = field != null && !field.TextVisible ? 0 : field != null && field.TextSize.Width > 0 ? field.TextSize.Width : 70;
                painter.Columns.Add(cell);
            }
            int right = painter.Columns.Select(c => c.Field.Right).DefaultIfEmpty(200).Max();
            painter.Cards = true;
            painter.CardSize = new Size(Math.Max(CardMinSize.Width, right + 4), Math.Max(CardMinSize.Height, bottom + 4));
            painter.CustomDraw = Draw;
        }

        static void Place(LayoutControlGroup group, Point origin, Dictionary<BaseLayoutItem, Rectangle> places)
        {
            foreach (var item in group.Items)
            {
                var at = new Point(origin.X + item.Location.X, origin.Y + item.Location.Y);
                if (item is LayoutControlGroup) Place((LayoutControlGroup)item, at, places);
                else places[item] = new Rectangle(at, item.Size);
            }
        }

        bool Draw(RowsPainter.Column column, int row, Graphics graphics, Rectangle bounds)
        {
            if (CustomDrawCardFieldValue == null) return false;
            var e = new RowCellCustomDrawEventArgs((GridColumn)column.Source, row, graphics, bounds);
            CustomDrawCardFieldValue(this, e);
            return e.Handled;
        }

        public class LayoutAppearances
        {
            public AppearanceObject Card { get; } = new AppearanceObject();
            public AppearanceObject FieldCaption { get; } = new AppearanceObject();
        }

        public class ItemTextOptions
        {
            public int TextToControlDistance { get; set; }
        }

        public class SingleRecordModeOptions
        {
            public bool StretchCardToViewHeight { get; set; }
            public bool StretchCardToViewWidth { get; set; }
        }

        public class ViewOptions
        {
            public FocusRectStyle FocusRectStyle { get; set; }
            public bool ShowCardCaption { get; set; }
            public LayoutViewMode ViewMode { get; set; }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Layout.ViewInfo
{
    public class LayoutViewHitInfo
    {
        public bool InCard { get; internal set; }
        public bool InCardsArea { get; internal set; }
        public int RowHandle { get; internal set; }
        public LayoutViewCard HitCard { get; internal set; }
    }
}

namespace DevExpress.XtraLayout
{
    public enum TextAlignModeItem { UseParentOptions, CustomSize }

    /// <summary>An item of a card template; Location and Size place it.</summary>
    public class BaseLayoutItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
        public string CustomizationFormText { get; set; }
        public List<BaseLayoutItem> Items { get; } = new List<BaseLayoutItem>();
        public Utils.Padding Padding { get; set; }
        public Utils.Padding Spacing { get; set; }
        public string Text { get; set; }
    }

    public class SimpleSeparator : BaseLayoutItem
    {
        public bool AllowHotTrack { get; set; }
        public string CustomizationFormText { get; set; }
        public string Text { get; set; }
    }
}

namespace DevExpress.XtraLayout.Utils
{
    public struct Padding
    {
        /// <summary>
        /// The arguments are dropped, so every Padding here holds no sizes. The DevExpress struct
        /// keeps all four sides.
        /// </summary>
        public Padding(int left, int right, int top, int bottom)
        {
        }
    }
}

namespace DevExpress.XtraLayout.Customization
{
    // Holds the namespace that BaseViewerPane imports.
    internal static class CustomizationNamespace
    {
    }
}
