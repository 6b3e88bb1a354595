// Stands in for DevExpress Utils, Data, LookAndFeel, Skins, XtraSplashScreen and XtraWaitForm (appearance and
// format bags, image collections, tooltip controller, look-and-feel, wait form), on System.Windows.Forms.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, True, False }
    public enum FormatType { None, Numeric, DateTime }
    public enum GroupElementLocation { Default, AfterText }
    public enum HorzAlignment { Default, Near, Center }
    public enum VertAlignment { Default, Top, Center }
    public enum Locations { Default, Left, Right }
    public enum Trimming { Default, Word }
    public enum WordWrap { Default, Wrap }
    public enum ToolTipIconType { }

    /// <summary>Appearance settings: stored values only.</summary>
    public class AppearanceObject
    {
        public Color BackColor { get; set; }
        public Font Font { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptionsBag TextOptions { get; } = new TextOptionsBag();

        public class AppearanceOptions
        {
            public bool UseBackColor { get; set; }
            public bool UseFont { get; set; }
            public bool UseTextOptions { get; set; }
        }

        public class TextOptionsBag
        {
            public HorzAlignment HAlignment { get; set; }
            public VertAlignment VAlignment { get; set; }
            public WordWrap WordWrap { get; set; }
            public Trimming Trimming { get; set; }
        }
    }

    /// <summary>A display format: a composite format ("{0:n0} KB") or a plain one ("n0", "g").</summary>
    public class FormatInfo
    {
        public string FormatString { get; set; }
        public FormatType FormatType { get; set; }

        internal string Format(object value)
        {
            if (value == null) return string.Empty;
            if (string.IsNullOrEmpty(FormatString)) return value.ToString();
            if (FormatString.Contains("{0")) return string.Format(FormatString, value).Replace("&nbsp;", "\u00A0");
            var formattable = value as IFormattable;
            return formattable != null ? formattable.ToString(FormatString, null) : value.ToString();
        }
    }

    public class SelectionOptions
    {
        public bool EnableAppearanceFocusedCell { get; set; }
    }

    public class ImageCollectionStreamer
    {
    }

    /// <summary>An indexed list of images; controls read it when they paint or rebuild.</summary>
    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollection(IContainer container)
        {
            if (container != null) container.Add(this);
        }

        public List<Image> Images { get; } = new List<Image>();
        public Size ImageSize { get; set; }
        // The designer streams carry no images here; the program fills the collection at run time.
        public ImageCollectionStreamer ImageStream { get; set; }

        public void Clear()
        {
            Images.Clear();
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        internal static Image At(object images, int index)
        {
            var collection = images as ImageCollection;
            var list = images as ImageList;
            if (index < 0) return null;
            if (collection != null) return index < collection.Images.Count ? collection.Images[index] : null;
            return list != null && index < list.Images.Count ? list.Images[index] : null;
        }
    }

    /// <summary>A tooltip's title and text lines: stored values (hover tips are not shown).</summary>
    public class SuperToolTip
    {
        public ToolTipItems Items { get; } = new ToolTipItems();

        public class ToolTipItems : Collection<ToolTipItem>
        {
            /// <summary>
            /// The title text is dropped in this stub, while DevExpress's AddTitle adds a title
            /// item that shows it.
            /// </summary>
            public ToolTipItem AddTitle(string text)
            {
                return Add(text);
            }

            /// <summary>
            /// The text is not kept here; in DevExpress, Add(string) sets it as the new item's
            /// text.
            /// </summary>
            public ToolTipItem Add(string text)
            {
                var item = new ToolTipItem();
                Add(item);
                return item;
            }
        }
    }

    public class ToolTipItem
    {
        public Image Image { get; set; }
    }

    public class ToolTipControlInfo
    {
        /// <summary>
        /// Both constructors ignore their arguments; in DevExpress they become the info's object
        /// and text.
        /// </summary>
        public ToolTipControlInfo(object obj, string text)
        {
        }

        public ToolTipControlInfo(object obj, string text, string title, ToolTipIconType iconType)
        {
        }

        public DefaultBoolean AllowHtmlText { get; set; }
        public SuperToolTip SuperTip { get; set; }
    }

    public interface IToolTipControlClient
    {
        ToolTipControlInfo GetObjectInfo(Point point);
        bool ShowToolTips { get; }
    }

    public class ToolTipControllerShowEventArgs : EventArgs
    {
        public Control SelectedControl { get; internal set; }
        public string Title { get; set; }
        public SuperToolTip SuperTip { get; set; }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public Control SelectedControl { get; internal set; }
        public ToolTipControlInfo Info { get; set; }
    }

    public delegate void ToolTipControllerBeforeShowEventHandler(object sender, ToolTipControllerShowEventArgs e);
    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    /// <summary>Keeps its client controls and the panes' tooltip handlers; hover tips are not shown.</summary>
    public class ToolTipController : Component
    {
        static readonly ToolTipController defaultController = new ToolTipController();

        public static ToolTipController DefaultController
        {
            get { return defaultController; }
        }

        /// <summary>
        /// Does nothing in this stub; DevExpress registers the control so that the controller shows
        /// its tips.
        /// </summary>
        public void AddClientControl(Control control)
        {
        }

        public event ToolTipControllerBeforeShowEventHandler BeforeShow;
        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;
    }

    public class DefaultToolTipController : Component
    {
        public DefaultToolTipController(IContainer container)
        {
            if (container != null) container.Add(this);
        }

        public ToolTipController DefaultController
        {
            get { return ToolTipController.DefaultController; }
        }

        /// <summary>
        /// Ignored here; DevExpress records, per control, whether tips may use HTML.
        /// </summary>
        public void SetAllowHtmlText(Control control, DefaultBoolean value)
        {
        }
    }
}

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending }
}

namespace DevExpress.Skins
{
    // Holds the namespace that MainForm imports.
    internal static class SkinsNamespace
    {
    }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Skin, UltraFlat }

    /// <summary>Keeps the skin name the program saves and restores; nothing is painted by it.</summary>
    public class UserLookAndFeel
    {
        static readonly UserLookAndFeel defaultLookAndFeel = new UserLookAndFeel();
        string skinName = "Default";

        internal UserLookAndFeel()
        {
        }

        public static UserLookAndFeel Default
        {
            get { return defaultLookAndFeel; }
        }

        public string SkinName
        {
            get { return skinName; }
        }

        public LookAndFeelStyle Style { get; set; }

        public void SetSkinStyle(string name)
        {
            if (!string.IsNullOrEmpty(name)) skinName = name;
        }

        /// <summary>
        /// Leaves Style as it is; DevExpress switches to the flat style.
        /// </summary>
        public void SetFlatStyle()
        {
        }
    }
}

namespace DevExpress.XtraWaitForm
{
    /// <summary>Base of the program's wait form; a plain form.</summary>
    public class WaitForm : DevExpress.XtraEditors.XtraForm
    {
    }
}

namespace DevExpress.XtraSplashScreen
{
    /// <summary>Shows the wait form modeless around work on the UI thread, so it never blocks.</summary>
    public class SplashScreenManager : Component
    {
        readonly Type waitFormType;
        Form waitForm;

        public SplashScreenManager(Form owner, Type waitFormType, bool useFadeIn, bool useFadeOut)
        {
            this.waitFormType = waitFormType;
        }

        public void ShowWaitForm()
        {
            if (waitForm != null) return;
            waitForm = (Form)Activator.CreateInstance(waitFormType);
            waitForm.StartPosition = FormStartPosition.CenterScreen;
            waitForm.ShowInTaskbar = false;
            waitForm.Show();
            waitForm.Update();
        }

        public void CloseWaitForm()
        {
            if (waitForm == null) return;
            waitForm.Close();
            waitForm.Dispose();
            waitForm = null;
        }
    }
}
