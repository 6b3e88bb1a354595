/*
 * A DevExpress ribbon window shows one stored message at a time from a BindingSource, with header
 * labels bound to the current record and a content pane chosen from the left navigation bar.
 * OnLoad wires the data bindings, restores the saved layout, maps each navigation item to a pane
 * type and opens the body pane. Prev/Next ribbon buttons move the BindingSource, whose
 * CurrentChanged event refreshes the window captions while the bound labels follow on their own.
 * One BaseMsgPane is live in panlContent at a time, and OpenPane swaps it. On close the handler is
 * unhooked, the pane deactivated and the layout saved under the "stored-msg" key.
 */
using DevExpress.XtraNavBar;
using System;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TalveTor.Fts.Common.Helpers;
using TalveTor.Fts.Common.Messages;
using TalveTor.ViaView.Helpers;
using TalveTor.ViaView.Models;
using TalveTor.ViaView.Panes;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.Utils;

namespace TalveTor.ViaView.Forms
{
    public class StoredMsgForm : RibbonForm
    {
        /// <summary>
        /// Pane now hosted in panlContent, or null before the first pane is opened; OpenPane
        /// replaces it and OnClosed deactivates it.
        /// </summary>
        private BaseMsgPane activePane;
        private IContainer components;
        private RibbonPage homePage;
        private RibbonPageGroup navigationGroup;
        private RibbonStatusBar ribbonStatusBar;
        private PanelControl panelControl2;
        internal NavBarControl navBarControl;
        private NavBarGroup GeneralGroup;
        private NavBarItem ContentBarItem;
        private NavBarGroup ControlLineGroup;
        private NavBarItem ControlAItem;
        private RibbonControl ribbonControl;
        private GroupControl groupHeaderInfo;
        private LabelControl lblFrom;
        private LabelControl lblAttributes;
        private LabelControl labelControl12;
        private LabelControl lblSubject;
        private LabelControl labelControl10;
        private LabelControl lblTo;
        private LabelControl lblDate;
        private LabelControl labelControl3;
        private LabelControl lblCost;
        private LabelControl labelControl4;
        private PanelControl panlContent;
        private ImageCollection ribbonImagesSmall;
        private ImageCollection ribbonImagesLarge;
        private ImageCollection navBarImagesLarge;
        private PanelControl panelControl1;
        private ApplicationMenu appMenu;
        private BarButtonItem iExit;
        private RibbonPageGroup fileGroup;
        private SimpleButton btnTo;
        private SimpleButton btnFrom;
        private BarButtonItem iBack;
        private BarButtonItem iForward;
        private LabelControl lblReplyTo;
        private LabelControl labelControl2;
        private PanelControl panlMain;
        private LabelControl lblNextReply;
        private LabelControl labelControl5;
        private LabelControl lblTimesRead;
        private LabelControl labelControl6;
        private NavBarItem IndexItem;
        private BarStaticItem siInfo;
        private BarStaticItem siMsgInfo;
        private BindingSource bindingSource;
        private AppHelpHelper appHelp;

        public StoredMsgForm()
        {
            this.activePane = null;
            this.components = null;
            this.InitializeComponent();
            this.Binding = null;
        }

        /// <summary>
        /// Position and Current of binding drive every part of the window, and Current is read as a
        /// StoredMessage throughout, so each item in the list must be one.
        /// </summary>
        public StoredMsgForm(BindingSource binding)
        {
            this.activePane = null;
            this.components = null;
            this.InitializeComponent();
            this.Binding = binding;
        }

        /// <summary>
        /// Enables Prev only when a record sits before the current one and Next only when one
        /// follows. With Count 5: Position 0 gives Prev off and Next on; Position 4 gives Prev on
        /// and Next off, since 4 &lt; 4 fails.
        /// </summary>
        protected void DetermineProtection()
        {
            this.iBack.Enabled = this.Binding.Position > 0;
            this.iForward.Enabled = this.Binding.Position < (this.Binding.Count - 1);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The form is hidden while the help hooks, bindings, images and saved layout are
            // applied.
            base.Hide();
            this.AppHelp = new AppHelpHelper();
            this.AppHelp.SetHelpInfo("stored-msg", new Control[] { this, this.navBarControl, this.ribbonControl });
            this.Binding.CurrentChanged += new EventHandler(this.Binding_CurrentChanged);
            // The handler is called once by hand because CurrentChanged only fires on later moves,
            // so the captions would otherwise keep their design-time text.
            this.Binding_CurrentChanged(this.Binding, EventArgs.Empty);
            // The formattingEnabled flag must be true for the "dd-MMM-yyyy HH:mm:ss" format string
            // to apply to the DateTime value.
            this.lblDate.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.Binding, "DateTime", true, DataSourceUpdateMode.OnValidation, null, "dd-MMM-yyyy HH:mm:ss"));
            this.lblFrom.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.Binding, "FmNameWithAddress"));
            this.lblTo.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.Binding, "ToNameWithAddress"));
            this.lblSubject.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.Binding, "Subject"));
            this.lblCost.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.Binding, "Cost"));
            this.lblAttributes.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.Binding, "AttributeAsString"));
            this.lblReplyTo.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.Binding, "ReplyTo"));
            this.lblNextReply.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.Binding, "NextReply"));
            this.lblTimesRead.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.Binding, "TimesRead"));
            ResourceHelper.LoadPackedMsgsRibbon32(this.ribbonImagesLarge);
            ResourceHelper.LoadPackedMsgsRibbon16(this.ribbonImagesSmall);
            ResourceHelper.LoadPackedMsgsNavBar32(this.navBarImagesLarge);
            // Restores the window layout saved under the "stored-msg" key by OnClosed.
            this.Configuration.RestoreFormFromRegistry(this, "stored-msg");
            // Each Tag holds the pane Type that navBarControl_LinkClicked passes to OpenPane;
            // these must be set before the PerformClick below, or that click would pass a null
            // Type.
            this.ContentBarItem.Tag = typeof(StoredMsgBodyPane);
            this.ControlAItem.Tag = typeof(StoredMsgCtrlAPane);
            this.IndexItem.Tag = typeof(StoredMsgIndexPane);
            this.DetermineProtection();
            // Selecting and clicking the Message link opens the body pane as the first view,
            // through the same path a user click takes.
            this.GeneralGroup.SelectedLink = this.ContentBarItem.Links[0];
            this.ContentBarItem.Links[0].PerformClick();
        }

        /// <summary>
        /// Runs on every move of the binding. Updates only the window title, group caption and
        /// status bar items, since the header labels are data-bound. For example, a Size of 12
        /// shows as "12k".
        /// </summary>
        private void Binding_CurrentChanged(object sender, EventArgs e)
        {
            StoredMessage current = this.Binding.Current as StoredMessage;
            this.Text = string.Format("{0} - ViaView 2.0", current.FileName);
            this.groupHeaderInfo.Text = string.Format("Message Header for {0}", current.FileName);
            this.siInfo.Caption = current.FileName;
            this.siMsgInfo.Caption = string.Format("{0}k", current.Size);
        }

        protected override void OnClosed(EventArgs e)
        {
            this.AppHelp.ResetShowHelp(new Control[] { this, this.navBarControl, this.ribbonControl });
            // Unhooking keeps later position changes on the BindingSource from calling into this
            // closed form.
            this.Binding.CurrentChanged -= new EventHandler(this.Binding_CurrentChanged);
            if (this.activePane != null)
            {
                this.activePane.Deactivate();
            }
            this.Configuration.SaveFormToRegistry(this, "stored-msg");
            base.OnClosed(e);
        }

        /// <summary>
        /// The new pane is added before the old one is removed, so for a moment panlContent holds
        /// two controls. The older pane is at index 0 and is deactivated, removed and disposed. On
        /// the first call the count is 1 and nothing is removed. Activate is called last, after the
        /// old pane has been torn down.
        /// </summary>
        protected void OpenPane(Type paneType)
        {
            // paneType must derive from BaseMsgPane and have a public parameterless constructor,
            // because Activator.CreateInstance uses that constructor.
            this.activePane = Activator.CreateInstance(paneType) as BaseMsgPane;
            this.activePane.Dock = DockStyle.Fill;
            this.panlContent.Controls.Add(this.activePane);
            if (this.panlContent.Controls.Count > 1)
            {
                BaseMsgPane control = this.panlContent.Controls[0] as BaseMsgPane;
                control.Deactivate();
                this.panlContent.Controls.Remove(control);
                control.Dispose();
            }
            this.activePane.Activate(this.Binding);
        }

        private void navBarControl_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            this.OpenPane(e.Link.Item.Tag as Type);
        }

        /// <summary>
        /// Dispatches by item Name, so the Name strings set in InitializeComponent must match these
        /// cases. DetermineProtection runs after any item click, including one that matches no
        /// case.
        /// </summary>
        private void ribbonControl_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (e.Item == null)
            {
                return;
            }
            switch (e.Item.Name)
            {
                case "iExit":
                    base.Close();
                    break;
                case "iBack":
                    // The position checks repeat the rule behind the button states, so a shortcut
                    // or click can never move past either end of the list.
                    if (this.Binding.Position > 0)
                    {
                        this.Binding.MovePrevious();
                    }
                    break;
                case "iForward":
                    if ((this.Binding.Position + 1) < this.Binding.Count)
                    {
                        this.Binding.MoveNext();
                    }
                    break;
            }
            this.DetermineProtection();
        }

        /// <summary>
        /// Opens node details for the origin address of the current message; btnTo does the same
        /// for the destination address.
        /// </summary>
        private void btnFrom_Click(object sender, EventArgs e)
        {
            this.Configuration.LaunchNodeDetails((this.Binding.Current as StoredMessage).OriginAddress);
        }

        private void btnTo_Click(object sender, EventArgs e)
        {
            this.Configuration.LaunchNodeDetails((this.Binding.Current as StoredMessage).DestinationAddress);
        }

        /// <summary>
        /// Every access goes through Singleton&lt;ConfigManager&gt;.Instance; this form uses it for
        /// saving and restoring its layout and for opening node details.
        /// </summary>
        protected ConfigManager Configuration
        {
            get
            {
                return Singleton<ConfigManager>.Instance;
            }
        }
        protected BindingSource Binding
        {
            get
            {
                return this.bindingSource;
            }
            private set
            {
                this.bindingSource = value;
            }
        }

        /// <summary>
        /// Reads Parent from the current record, so it needs Current to be a StoredMessage.
        /// </summary>
        protected StoredMessageHelper MessageHelper
        {
            get
            {
                return (this.Binding.Current as StoredMessage).Parent;
            }
        }
        protected AppHelpHelper AppHelp
        {
            get
            {
                return this.appHelp;
            }
            set
            {
                this.appHelp = value;
            }
        }

        /// <summary>
        /// The components container holds appMenu and the three image collections that were created
        /// with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The ribbon ItemClick, the nav bar LinkClicked and both header button
        /// Click handlers are wired here, and here the nav items, status bar items and Alt
        /// shortcuts for Prev and Next are built.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StoredMsgForm));
            this.ribbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.appMenu = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
            this.ribbonImagesSmall = new DevExpress.Utils.ImageCollection(this.components);
            this.iExit = new DevExpress.XtraBars.BarButtonItem();
            this.iBack = new DevExpress.XtraBars.BarButtonItem();
            this.iForward = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonImagesLarge = new DevExpress.Utils.ImageCollection(this.components);
            this.homePage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.navigationGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.fileGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.navBarControl = new DevExpress.XtraNavBar.NavBarControl();
            this.GeneralGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.ContentBarItem = new DevExpress.XtraNavBar.NavBarItem();
            this.IndexItem = new DevExpress.XtraNavBar.NavBarItem();
            this.ControlLineGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.ControlAItem = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarImagesLarge = new DevExpress.Utils.ImageCollection(this.components);
            this.groupHeaderInfo = new DevExpress.XtraEditors.GroupControl();
            this.lblTimesRead = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.lblNextReply = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.lblReplyTo = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.btnTo = new DevExpress.XtraEditors.SimpleButton();
            this.btnFrom = new DevExpress.XtraEditors.SimpleButton();
            this.lblFrom = new DevExpress.XtraEditors.LabelControl();
            this.lblAttributes = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.lblSubject = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.lblTo = new DevExpress.XtraEditors.LabelControl();
            this.lblDate = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.lblCost = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.panlContent = new DevExpress.XtraEditors.PanelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panlMain = new DevExpress.XtraEditors.PanelControl();
            this.siInfo = new DevExpress.XtraBars.BarStaticItem();
            this.siMsgInfo = new DevExpress.XtraBars.BarStaticItem();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.appMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonImagesSmall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonImagesLarge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.navBarImagesLarge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupHeaderInfo)).BeginInit();
            this.groupHeaderInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panlContent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panlMain)).BeginInit();
            this.panlMain.SuspendLayout();
            base.SuspendLayout();
            // ribbonControl
            this.ribbonControl.ApplicationButtonDropDownControl = this.appMenu;
            this.ribbonControl.ApplicationButtonText = null;
            this.ribbonControl.ExpandCollapseItem.Id = 0;
            this.ribbonControl.ExpandCollapseItem.Name = "";
            this.ribbonControl.Images = this.ribbonImagesSmall;
            this.ribbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] { this.ribbonControl.ExpandCollapseItem, this.iExit, this.iBack, this.iForward, this.siInfo, this.siMsgInfo });
            this.ribbonControl.LargeImages = this.ribbonImagesLarge;
            this.ribbonControl.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl.MaxItemId = 6;
            this.ribbonControl.Name = "ribbonControl";
            this.ribbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] { this.homePage });
            this.ribbonControl.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
            this.ribbonControl.Size = new System.Drawing.Size(711, 144);
            this.ribbonControl.StatusBar = this.ribbonStatusBar;
            this.ribbonControl.ItemClick += new ItemClickEventHandler(this.ribbonControl_ItemClick);
            // appMenu
            this.appMenu.Name = "appMenu";
            this.appMenu.Ribbon = this.ribbonControl;
            this.appMenu.ShowRightPane = true;
            // ribbonImagesSmall
            this.ribbonImagesSmall.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("ribbonImagesSmall.ImageStream");
            // iExit
            this.iExit.Caption = "Close";
            this.iExit.Description = "Close the current window.";
            this.iExit.Hint = "Close the current window.";
            this.iExit.Id = 1;
            this.iExit.ImageIndex = 0;
            this.iExit.LargeImageIndex = 0;
            this.iExit.Name = "iExit";
            // iBack
            this.iBack.Caption = "Prev";
            this.iBack.Description = "View the previous message in the current collection. (ALT+2)";
            this.iBack.Hint = "View the previous message in the current collection. (ALT+2)";
            this.iBack.Id = 2;
            this.iBack.ImageIndex = 1;
            this.iBack.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.Space);
            this.iBack.LargeImageIndex = 1;
            this.iBack.Name = "iBack";
            // iForward
            this.iForward.Caption = "Next";
            this.iForward.Description = "View the next message in the current collection. (ALT+1)";
            this.iForward.Hint = "View the next message in the current collection. (ALT+1)";
            this.iForward.Id = 3;
            this.iForward.ImageIndex = 2;
            this.iForward.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.Space);
            this.iForward.LargeImageIndex = 2;
            this.iForward.Name = "iForward";
            // ribbonImagesLarge
            this.ribbonImagesLarge.ImageSize = new System.Drawing.Size(32, 32);
            this.ribbonImagesLarge.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("ribbonImagesLarge.ImageStream");
            // homePage
            this.homePage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] { this.navigationGroup, this.fileGroup });
            this.homePage.Name = "homePage";
            this.homePage.Text = "Home";
            // navigationGroup
            this.navigationGroup.ItemLinks.Add(this.iBack);
            this.navigationGroup.ItemLinks.Add(this.iForward);
            this.navigationGroup.Name = "navigationGroup";
            this.navigationGroup.Text = "Navigation";
            // fileGroup
            this.fileGroup.ItemLinks.Add(this.iExit);
            this.fileGroup.Name = "fileGroup";
            this.fileGroup.Text = "Window";
            // ribbonStatusBar
            this.ribbonStatusBar.ItemLinks.Add(this.siInfo);
            this.ribbonStatusBar.ItemLinks.Add(this.siMsgInfo);
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 487);
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbonControl;
            this.ribbonStatusBar.Size = new System.Drawing.Size(711, 31);
            // panelControl2
            this.panelControl2.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left;
            this.panelControl2.Controls.Add(this.navBarControl);
            this.panelControl2.Location = new System.Drawing.Point(6, 5);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(155, 331);
            this.panelControl2.TabIndex = 3;
            // navBarControl
            this.navBarControl.ActiveGroup = this.GeneralGroup;
            this.navBarControl.AllowSelectedLink = true;
            this.navBarControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navBarControl.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] { this.GeneralGroup, this.ControlLineGroup });
            this.navBarControl.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] { this.ContentBarItem, this.ControlAItem, this.IndexItem });
            this.navBarControl.LargeImages = this.navBarImagesLarge;
            this.navBarControl.Location = new System.Drawing.Point(2, 2);
            this.navBarControl.Name = "navBarControl";
            this.navBarControl.OptionsNavPane.ExpandedWidth = 151;
            this.navBarControl.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.ExplorerBar;
            this.navBarControl.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.navBarControl.Size = new System.Drawing.Size(151, 327);
            this.navBarControl.TabIndex = 0;
            this.navBarControl.View = new DevExpress.XtraNavBar.ViewInfo.SkinExplorerBarViewInfoRegistrator();
            this.navBarControl.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarControl_LinkClicked);
            // GeneralGroup
            this.GeneralGroup.Caption = "Message";
            this.GeneralGroup.Expanded = true;
            this.GeneralGroup.GroupCaptionUseImage = DevExpress.XtraNavBar.NavBarImage.Large;
            this.GeneralGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
            this.GeneralGroup.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] { new DevExpress.XtraNavBar.NavBarItemLink(this.ContentBarItem), new DevExpress.XtraNavBar.NavBarItemLink(this.IndexItem) });
            this.GeneralGroup.LargeImageIndex = 0;
            this.GeneralGroup.Name = "GeneralGroup";
            this.GeneralGroup.SelectedLinkIndex = 0;
            // ContentBarItem
            this.ContentBarItem.Caption = "Message";
            this.ContentBarItem.LargeImageIndex = 1;
            this.ContentBarItem.Name = "ContentBarItem";
            // IndexItem
            this.IndexItem.Caption = "Index";
            this.IndexItem.LargeImageIndex = 0;
            this.IndexItem.Name = "IndexItem";
            // ControlLineGroup
            this.ControlLineGroup.Caption = "Control Lines";
            this.ControlLineGroup.Expanded = true;
            this.ControlLineGroup.GroupCaptionUseImage = DevExpress.XtraNavBar.NavBarImage.Large;
            this.ControlLineGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
            this.ControlLineGroup.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] { new DevExpress.XtraNavBar.NavBarItemLink(this.ControlAItem) });
            this.ControlLineGroup.Name = "ControlLineGroup";
            // ControlAItem
            this.ControlAItem.Caption = "^A Control Lines";
            this.ControlAItem.LargeImageIndex = 5;
            this.ControlAItem.Name = "ControlAItem";
            // navBarImagesLarge
            this.navBarImagesLarge.ImageSize = new System.Drawing.Size(32, 32);
            this.navBarImagesLarge.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("navBarImagesLarge.ImageStream");
            // groupHeaderInfo
            this.groupHeaderInfo.Appearance.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
            this.groupHeaderInfo.Appearance.Options.UseBackColor = true;
            this.groupHeaderInfo.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold);
            this.groupHeaderInfo.AppearanceCaption.Options.UseFont = true;
            this.groupHeaderInfo.Controls.Add(this.lblTimesRead);
            this.groupHeaderInfo.Controls.Add(this.labelControl6);
            this.groupHeaderInfo.Controls.Add(this.lblNextReply);
            this.groupHeaderInfo.Controls.Add(this.labelControl5);
            this.groupHeaderInfo.Controls.Add(this.lblReplyTo);
            this.groupHeaderInfo.Controls.Add(this.labelControl2);
            this.groupHeaderInfo.Controls.Add(this.btnTo);
            this.groupHeaderInfo.Controls.Add(this.btnFrom);
            this.groupHeaderInfo.Controls.Add(this.lblFrom);
            this.groupHeaderInfo.Controls.Add(this.lblAttributes);
            this.groupHeaderInfo.Controls.Add(this.labelControl12);
            this.groupHeaderInfo.Controls.Add(this.lblSubject);
            this.groupHeaderInfo.Controls.Add(this.labelControl10);
            this.groupHeaderInfo.Controls.Add(this.lblTo);
            this.groupHeaderInfo.Controls.Add(this.lblDate);
            this.groupHeaderInfo.Controls.Add(this.labelControl3);
            this.groupHeaderInfo.Controls.Add(this.lblCost);
            this.groupHeaderInfo.Controls.Add(this.labelControl4);
            this.groupHeaderInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupHeaderInfo.Location = new System.Drawing.Point(0, 0);
            this.groupHeaderInfo.Name = "groupHeaderInfo";
            this.groupHeaderInfo.Size = new System.Drawing.Size(535, 114);
            this.groupHeaderInfo.TabIndex = 0;
            this.groupHeaderInfo.Text = "Message Header";
            this.groupHeaderInfo.UseDisabledStatePainter = false;
            // lblTimesRead
            this.lblTimesRead.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
            this.lblTimesRead.AutoEllipsis = true;
            this.lblTimesRead.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblTimesRead.Location = new System.Drawing.Point(481, 29);
            this.lblTimesRead.Name = "lblTimesRead";
            this.lblTimesRead.Size = new System.Drawing.Size(45, 13);
            this.lblTimesRead.TabIndex = 19;
            this.lblTimesRead.Text = "/";
            // labelControl6
            this.labelControl6.Location = new System.Drawing.Point(418, 29);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(56, 13);
            this.labelControl6.TabIndex = 18;
            this.labelControl6.Text = "Times Read";
            // lblNextReply
            this.lblNextReply.Location = new System.Drawing.Point(372, 48);
            this.lblNextReply.Name = "lblNextReply";
            this.lblNextReply.Size = new System.Drawing.Size(6, 13);
            this.lblNextReply.TabIndex = 17;
            this.lblNextReply.Text = "/";
            // labelControl5
            this.labelControl5.Location = new System.Drawing.Point(311, 48);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(54, 13);
            this.labelControl5.TabIndex = 16;
            this.labelControl5.Text = "Reply/Next";
            // lblReplyTo
            this.lblReplyTo.Location = new System.Drawing.Point(372, 29);
            this.lblReplyTo.Name = "lblReplyTo";
            this.lblReplyTo.Size = new System.Drawing.Size(6, 13);
            this.lblReplyTo.TabIndex = 13;
            this.lblReplyTo.Text = "/";
            // labelControl2
            this.labelControl2.Location = new System.Drawing.Point(311, 29);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(44, 13);
            this.labelControl2.TabIndex = 12;
            this.labelControl2.Text = "Reply To";
            // btnTo
            this.btnTo.Appearance.Options.UseTextOptions = true;
            this.btnTo.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.btnTo.Location = new System.Drawing.Point(14, 65);
            this.btnTo.Name = "btnTo";
            this.btnTo.Size = new System.Drawing.Size(41, 17);
            this.btnTo.TabIndex = 10;
            this.btnTo.TabStop = false;
            this.btnTo.Text = "To";
            this.btnTo.Click += new System.EventHandler(this.btnTo_Click);
            // btnFrom
            this.btnFrom.Location = new System.Drawing.Point(13, 46);
            this.btnFrom.Name = "btnFrom";
            this.btnFrom.Size = new System.Drawing.Size(41, 17);
            this.btnFrom.TabIndex = 6;
            this.btnFrom.TabStop = false;
            this.btnFrom.Text = "From";
            this.btnFrom.Click += new System.EventHandler(this.btnFrom_Click);
            // lblFrom
            this.lblFrom.Location = new System.Drawing.Point(67, 48);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(86, 13);
            this.lblFrom.TabIndex = 7;
            this.lblFrom.Text = "<blank or to-be-set>";
            // lblAttributes
            this.lblAttributes.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
            this.lblAttributes.AutoEllipsis = true;
            this.lblAttributes.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblAttributes.Location = new System.Drawing.Point(372, 67);
            this.lblAttributes.Name = "lblAttributes";
            this.lblAttributes.Size = new System.Drawing.Size(154, 13);
            this.lblAttributes.TabIndex = 9;
            this.lblAttributes.Text = "<whatever attributes are applicable>";
            // labelControl12
            this.labelControl12.Location = new System.Drawing.Point(311, 67);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(29, 13);
            this.labelControl12.TabIndex = 8;
            this.labelControl12.Text = "Flags";
            // lblSubject
            this.lblSubject.Location = new System.Drawing.Point(67, 86);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(104, 13);
            this.lblSubject.TabIndex = 15;
            this.lblSubject.Text = "<unknown or unset>";
            // labelControl10
            this.labelControl10.Location = new System.Drawing.Point(18, 86);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(40, 13);
            this.labelControl10.TabIndex = 14;
            this.labelControl10.Text = "Subject";
            // lblTo
            this.lblTo.Location = new System.Drawing.Point(67, 67);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(81, 13);
            this.lblTo.TabIndex = 11;
            this.lblTo.Text = "<to be entered>";
            // lblDate
            this.lblDate.Location = new System.Drawing.Point(67, 29);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(134, 13);
            this.lblDate.TabIndex = 1;
            this.lblDate.Text = "XX-ZZZ-QQQQ XXXX:ZZ:QQ";
            // labelControl3
            this.labelControl3.Location = new System.Drawing.Point(18, 29);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(27, 13);
            this.labelControl3.TabIndex = 0;
            this.labelControl3.Text = "When";
            // lblCost
            this.lblCost.Location = new System.Drawing.Point(270, 29);
            this.lblCost.Name = "lblCost";
            this.lblCost.Size = new System.Drawing.Size(12, 13);
            this.lblCost.TabIndex = 3;
            this.lblCost.Text = ":)";
            // labelControl4
            this.labelControl4.Location = new System.Drawing.Point(238, 29);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(26, 13);
            this.labelControl4.TabIndex = 2;
            this.labelControl4.Text = "Cost";
            // panlContent
            this.panlContent.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
            this.panlContent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panlContent.Location = new System.Drawing.Point(168, 125);
            this.panlContent.Name = "panlContent";
            this.panlContent.Size = new System.Drawing.Size(535, 212);
            this.panlContent.TabIndex = 0;
            // panelControl1
            this.panelControl1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.groupHeaderInfo);
            this.panelControl1.Location = new System.Drawing.Point(168, 5);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(535, 114);
            this.panelControl1.TabIndex = 9;
            // panlMain
            this.panlMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panlMain.Controls.Add(this.panelControl2);
            this.panlMain.Controls.Add(this.panlContent);
            this.panlMain.Controls.Add(this.panelControl1);
            this.panlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panlMain.Location = new System.Drawing.Point(0, 144);
            this.panlMain.Name = "panlMain";
            this.panlMain.Size = new System.Drawing.Size(711, 343);
            this.panlMain.TabIndex = 12;
            // siInfo
            this.siInfo.Caption = "Message Info";
            this.siInfo.Id = 4;
            this.siInfo.Name = "siInfo";
            this.siInfo.TextAlignment = System.Drawing.StringAlignment.Near;
            // siMsgInfo
            this.siMsgInfo.Caption = "siMsgInfo";
            this.siMsgInfo.Id = 5;
            this.siMsgInfo.Name = "siMsgInfo";
            this.siMsgInfo.TextAlignment = System.Drawing.StringAlignment.Near;
            // StoredMsgForm
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(711, 518);
            base.Controls.Add(this.panlMain);
            base.Controls.Add(this.ribbonStatusBar);
            base.Controls.Add(this.ribbonControl);
            base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(700, 500);
            base.Name = "stored-msg";
            this.Ribbon = this.ribbonControl;
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.StatusBar = this.ribbonStatusBar;
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.appMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonImagesSmall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonImagesLarge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.navBarImagesLarge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupHeaderInfo)).EndInit();
            this.groupHeaderInfo.ResumeLayout(false);
            this.groupHeaderInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panlContent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panlMain)).EndInit();
            this.panlMain.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
