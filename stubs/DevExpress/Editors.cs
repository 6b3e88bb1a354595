// Stands in for DevExpress XtraEditors (panels, group box, label, button, memo, split container, scroll bar,
// message box, user control and form bases), XtraEditors.Repository and XtraTab, on System.Windows.Forms.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Flat }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>Memo settings; when they belong to a MemoEdit they go straight to its text box.</summary>
    public class RepositoryItemMemoEdit : RepositoryItem
    {
        internal TextBox Owner;
        bool wordWrap = true, readOnly, acceptsReturn = true, acceptsTab;
        ScrollBars scrollBars = System.Windows.Forms.ScrollBars.Vertical;

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// This border style is stored but never reaches the owning text box, because Apply skips
        /// it. In DevExpress, Properties.BorderStyle changes the editor's border.
        /// </summary>
        public BorderStyles BorderStyle { get; set; }
        public bool WordWrap { get { return wordWrap; } set { wordWrap = value; Apply(); } }
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; Apply(); } }
        public bool AcceptsReturn { get { return acceptsReturn; } set { acceptsReturn = value; Apply(); } }
        public bool AcceptsTab { get { return acceptsTab; } set { acceptsTab = value; Apply(); } }
        public ScrollBars ScrollBars { get { return scrollBars; } set { scrollBars = value; Apply(); } }

        internal void Apply()
        {
            if (Owner == null) return;
            Owner.WordWrap = wordWrap;
            Owner.ReadOnly = readOnly;
            Owner.AcceptsReturn = acceptsReturn;
            Owner.AcceptsTab = acceptsTab;
            Owner.ScrollBars = scrollBars;
        }
    }
}

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { Default, None, Vertical }
    public enum SplitPanelVisibility { Both, Panel1 }

    public class XtraUserControl : UserControl
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    public class XtraForm : Form
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class XtraPanel : Panel
    {
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            OnMouseWheelCore(e);
        }

        protected virtual void OnMouseWheelCore(MouseEventArgs e)
        {
        }
    }

    internal static class Borders
    {
        internal static BorderStyle ToWinForms(BorderStyles style)
        {
            return style == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        BorderStyles borderStyle = BorderStyles.NoBorder;

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; base.BorderStyle = Borders.ToWinForms(value); }
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>A captioned box; Text is the caption.</summary>
    public class GroupControl : GroupBox, ISupportInitialize
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public Locations CaptionLocation { get; set; }
        public bool UseDisabledStatePainter { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LabelControl : Label
    {
        LabelAutoSizeMode autoSizeMode;

        // The default mode sizes the label to its text.
        public LabelControl()
        {
            AutoSize = true;
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public new LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            // In this stub, Vertical only turns auto-sizing off. In DevExpress, Vertical wraps the
            // text to the label's width and grows its height.
            set { autoSizeMode = value; AutoSize = value == LabelAutoSizeMode.Default; }
        }
    }

    public class SimpleButton : Button
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    /// <summary>A text editor; the tooltip settings are stored values.</summary>
    public class BaseEdit : TextBox
    {
        public string ToolTip { get; set; }
        public string ToolTipTitle { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public ToolTipIconType ToolTipIconType { get; set; }
        public DefaultBoolean AllowHtmlTextInToolTip { get; set; }
        public bool ShowToolTips { get; set; } = true;
    }

    public class MemoEdit : BaseEdit
    {
        BorderStyles borderStyle;

        public MemoEdit()
        {
            Multiline = true;
            Properties = new RepositoryItemMemoEdit { Owner = this };
            Properties.Apply();
        }

        public RepositoryItemMemoEdit Properties { get; private set; }

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; base.BorderStyle = Borders.ToWinForms(value); }
        }
    }

    /// <summary>One side of a SplitContainerControl.</summary>
    public class SplitGroupPanel : Panel
    {
        BorderStyles borderStyle = BorderStyles.NoBorder;

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; base.BorderStyle = Borders.ToWinForms(value); }
        }
    }

    /// <summary>
    /// Two panels with a draggable splitter. Horizontal puts them side by side, SplitterPosition is the size
    /// of Panel1, and PanelVisibility Panel1 hides Panel2.
    /// </summary>
    public class SplitContainerControl : Control, ISupportInitialize
    {
        const int SplitterSize = 5;
        bool horizontal = true;
        int splitterPosition = 100;
        int dragOffset = -1;
        SplitPanelVisibility panelVisibility;

        public SplitContainerControl()
        {
            Panel1 = new SplitGroupPanel();
            Panel2 = new SplitGroupPanel();
            Controls.Add(Panel1);
            Controls.Add(Panel2);
        }

        public SplitGroupPanel Panel1 { get; private set; }
        public SplitGroupPanel Panel2 { get; private set; }

        public bool Horizontal
        {
            get { return horizontal; }
            set { horizontal = value; PerformLayout(); }
        }

        public SplitPanelVisibility PanelVisibility
        {
            get { return panelVisibility; }
            set { panelVisibility = value; PerformLayout(); }
        }

        public int SplitterPosition
        {
            get { return splitterPosition; }
            set { splitterPosition = value; PerformLayout(); }
        }

        int Extent
        {
            get { return horizontal ? ClientSize.Width : ClientSize.Height; }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            var size = ClientSize;
            Panel2.Visible = panelVisibility == SplitPanelVisibility.Both;
            if (!Panel2.Visible)
            {
                Panel1.Bounds = new Rectangle(Point.Empty, size);
                return;
            }
            int first = Math.Max(0, Math.Min(splitterPosition, Extent - SplitterSize));
            int second = Math.Max(0, Extent - first - SplitterSize);
            if (horizontal)
            {
                Panel1.Bounds = new Rectangle(0, 0, first, size.Height);
                Panel2.Bounds = new Rectangle(first + SplitterSize, 0, second, size.Height);
            }
            else
            {
                Panel1.Bounds = new Rectangle(0, 0, size.Width, first);
                Panel2.Bounds = new Rectangle(0, first + SplitterSize, size.Width, second);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (panelVisibility == SplitPanelVisibility.Both)
                dragOffset = (horizontal ? e.X : e.Y) - splitterPosition;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (panelVisibility == SplitPanelVisibility.Both)
                Cursor = horizontal ? Cursors.VSplit : Cursors.HSplit;
            if (dragOffset >= 0 && e.Button == MouseButtons.Left)
                SplitterPosition = Math.Max(0, Math.Min((horizontal ? e.X : e.Y) - dragOffset, Extent - SplitterSize));
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragOffset = -1;
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>The WinForms scroll bar: the highest reachable value is Maximum - LargeChange + 1.</summary>
    public class VScrollBar : System.Windows.Forms.VScrollBar
    {
    }

    public static class XtraMessageBox
    {
        /// <summary>
        /// This stub opens the system message box, while DevExpress XtraMessageBox shows its own
        /// skinned dialog.
        /// </summary>
        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}

namespace DevExpress.XtraTab
{
    public enum TabHeaderLocation { Top, Bottom }

    public class XtraTabPage : TabPage
    {
    }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        TabHeaderLocation headerLocation;

        public TabHeaderLocation HeaderLocation
        {
            get { return headerLocation; }
            set { headerLocation = value; Alignment = value == TabHeaderLocation.Bottom ? TabAlignment.Bottom : TabAlignment.Top; }
        }

        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set { SelectedTab = value; }
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
