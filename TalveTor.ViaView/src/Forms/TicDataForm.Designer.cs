namespace TalveTor.ViaView.Forms
{
    partial class TicDataForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TicDataForm));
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
            this.LDescItem = new DevExpress.XtraNavBar.NavBarItem();
            this.IndexItem = new DevExpress.XtraNavBar.NavBarItem();
            this.ControlLineGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.SeenByItem = new DevExpress.XtraNavBar.NavBarItem();
            this.PathItem = new DevExpress.XtraNavBar.NavBarItem();
            this.AppItem = new DevExpress.XtraNavBar.NavBarItem();
            this.ViaItem = new DevExpress.XtraNavBar.NavBarItem();
            this.UnknownItem = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarImagesLarge = new DevExpress.Utils.ImageCollection(this.components);
            this.groupTicInfo = new DevExpress.XtraEditors.GroupControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.lblDesc = new DevExpress.XtraEditors.LabelControl();
            this.lblPw = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.lblID = new DevExpress.XtraEditors.LabelControl();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.lblFile = new DevExpress.XtraEditors.LabelControl();
            this.lblCrc = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.lblCreated = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.lblOrigin = new DevExpress.XtraEditors.LabelControl();
            this.btnOrigin = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.lblSize = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.btnFrom = new DevExpress.XtraEditors.SimpleButton();
            this.lblReplaces = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.lblFrom = new DevExpress.XtraEditors.LabelControl();
            this.lblAreaName = new DevExpress.XtraEditors.LabelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.lblMagic = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.lblReceiptRequest = new DevExpress.XtraEditors.LabelControl();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.lblPgp = new DevExpress.XtraEditors.LabelControl();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.lblSource = new DevExpress.XtraEditors.LabelControl();
            this.labelControl22 = new DevExpress.XtraEditors.LabelControl();
            this.lblAuthor = new DevExpress.XtraEditors.LabelControl();
            this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
            this.lblRelease = new DevExpress.XtraEditors.LabelControl();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.lblDate = new DevExpress.XtraEditors.LabelControl();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.lblFullName = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.lblLfile = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.lblTo = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lblAreaDesc = new DevExpress.XtraEditors.LabelControl();
            this.panlContent = new DevExpress.XtraEditors.PanelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panlMain = new DevExpress.XtraEditors.PanelControl();
            this.siInfo = new DevExpress.XtraBars.BarStaticItem();
            this.siTicInfo = new DevExpress.XtraBars.BarStaticItem();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.appMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonImagesSmall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonImagesLarge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.navBarImagesLarge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupTicInfo)).BeginInit();
            this.groupTicInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panlContent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panlMain)).BeginInit();
            this.panlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbonControl
            // 
            this.ribbonControl.ApplicationButtonDropDownControl = this.appMenu;
            this.ribbonControl.ApplicationButtonText = null;
            // 
            // 
            // 
            this.ribbonControl.ExpandCollapseItem.Id = 0;
            this.ribbonControl.ExpandCollapseItem.Name = "";
            this.ribbonControl.Images = this.ribbonImagesSmall;
            this.ribbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl.ExpandCollapseItem,
            this.iExit,
            this.iBack,
            this.iForward,
            this.siInfo,
            this.siTicInfo});
            this.ribbonControl.LargeImages = this.ribbonImagesLarge;
            this.ribbonControl.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl.MaxItemId = 6;
            this.ribbonControl.Name = "ribbonControl";
            this.ribbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.homePage});
            this.ribbonControl.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
            this.ribbonControl.Size = new System.Drawing.Size(750, 144);
            this.ribbonControl.StatusBar = this.ribbonStatusBar;
            this.ribbonControl.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ribbonControl_ItemClick);
            // 
            // appMenu
            // 
            this.appMenu.Name = "appMenu";
            this.appMenu.Ribbon = this.ribbonControl;
            this.appMenu.ShowRightPane = true;
            // 
            // ribbonImagesSmall
            // 
            this.ribbonImagesSmall.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ribbonImagesSmall.ImageStream")));
            // 
            // iExit
            // 
            this.iExit.Caption = "Exit";
            this.iExit.Description = "Close this window";
            this.iExit.Hint = "Close this window";
            this.iExit.Id = 1;
            this.iExit.ImageIndex = 0;
            this.iExit.LargeImageIndex = 0;
            this.iExit.Name = "iExit";
            // 
            // iBack
            // 
            this.iBack.Caption = "Back";
            this.iBack.Description = "Back to the last TIC";
            this.iBack.Hint = "Back to the last TIC";
            this.iBack.Id = 2;
            this.iBack.ImageIndex = 1;
            this.iBack.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Up | System.Windows.Forms.Keys.Alt));
            this.iBack.LargeImageIndex = 1;
            this.iBack.Name = "iBack";
            // 
            // iForward
            // 
            this.iForward.Caption = "Forward";
            this.iForward.Description = "Go to the next TIC";
            this.iForward.Hint = "Go to the next TIC";
            this.iForward.Id = 3;
            this.iForward.ImageIndex = 2;
            this.iForward.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Down | System.Windows.Forms.Keys.Alt));
            this.iForward.LargeImageIndex = 2;
            this.iForward.Name = "iForward";
            // 
            // ribbonImagesLarge
            // 
            this.ribbonImagesLarge.ImageSize = new System.Drawing.Size(32, 32);
            this.ribbonImagesLarge.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ribbonImagesLarge.ImageStream")));
            // 
            // homePage
            // 
            this.homePage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.navigationGroup,
            this.fileGroup});
            this.homePage.Name = "homePage";
            this.homePage.Text = "Home";
            // 
            // navigationGroup
            // 
            this.navigationGroup.ItemLinks.Add(this.iBack);
            this.navigationGroup.ItemLinks.Add(this.iForward);
            this.navigationGroup.Name = "navigationGroup";
            this.navigationGroup.Text = "Navigation";
            // 
            // fileGroup
            // 
            this.fileGroup.ItemLinks.Add(this.iExit);
            this.fileGroup.Name = "fileGroup";
            this.fileGroup.Text = "File";
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.ItemLinks.Add(this.siInfo);
            this.ribbonStatusBar.ItemLinks.Add(this.siTicInfo);
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 662);
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbonControl;
            this.ribbonStatusBar.Size = new System.Drawing.Size(750, 31);
            // 
            // panelControl2
            // 
            this.panelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panelControl2.Controls.Add(this.navBarControl);
            this.panelControl2.Location = new System.Drawing.Point(6, 5);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(155, 506);
            this.panelControl2.TabIndex = 3;
            // 
            // navBarControl
            // 
            this.navBarControl.ActiveGroup = this.GeneralGroup;
            this.navBarControl.AllowSelectedLink = true;
            this.navBarControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navBarControl.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.GeneralGroup,
            this.ControlLineGroup});
            this.navBarControl.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.ContentBarItem,
            this.PathItem,
            this.SeenByItem,
            this.LDescItem,
            this.AppItem,
            this.ViaItem,
            this.UnknownItem,
            this.IndexItem});
            this.navBarControl.LargeImages = this.navBarImagesLarge;
            this.navBarControl.Location = new System.Drawing.Point(2, 2);
            this.navBarControl.Name = "navBarControl";
            this.navBarControl.OptionsNavPane.ExpandedWidth = 151;
            this.navBarControl.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.ExplorerBar;
            this.navBarControl.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.navBarControl.Size = new System.Drawing.Size(151, 502);
            this.navBarControl.TabIndex = 0;
            this.navBarControl.View = new DevExpress.XtraNavBar.ViewInfo.SkinExplorerBarViewInfoRegistrator();
            this.navBarControl.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarControl_LinkClicked);
            // 
            // GeneralGroup
            // 
            this.GeneralGroup.Caption = "General";
            this.GeneralGroup.Expanded = true;
            this.GeneralGroup.GroupCaptionUseImage = DevExpress.XtraNavBar.NavBarImage.Large;
            this.GeneralGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsList;
            this.GeneralGroup.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.ContentBarItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.LDescItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.IndexItem)});
            this.GeneralGroup.LargeImageIndex = 0;
            this.GeneralGroup.Name = "GeneralGroup";
            this.GeneralGroup.SelectedLinkIndex = 1;
            // 
            // ContentBarItem
            // 
            this.ContentBarItem.Caption = "Content";
            this.ContentBarItem.LargeImageIndex = 1;
            this.ContentBarItem.Name = "ContentBarItem";
            // 
            // LDescItem
            // 
            this.LDescItem.Caption = "Long Description";
            this.LDescItem.LargeImageIndex = 2;
            this.LDescItem.Name = "LDescItem";
            // 
            // IndexItem
            // 
            this.IndexItem.Caption = "Index";
            this.IndexItem.LargeImageIndex = 0;
            this.IndexItem.Name = "IndexItem";
            // 
            // ControlLineGroup
            // 
            this.ControlLineGroup.Caption = "Control Lines";
            this.ControlLineGroup.Expanded = true;
            this.ControlLineGroup.GroupCaptionUseImage = DevExpress.XtraNavBar.NavBarImage.Large;
            this.ControlLineGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsList;
            this.ControlLineGroup.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.SeenByItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.PathItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.AppItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.ViaItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.UnknownItem)});
            this.ControlLineGroup.Name = "ControlLineGroup";
            // 
            // SeenByItem
            // 
            this.SeenByItem.Caption = "Seen By";
            this.SeenByItem.LargeImageIndex = 3;
            this.SeenByItem.Name = "SeenByItem";
            // 
            // PathItem
            // 
            this.PathItem.Caption = "Path";
            this.PathItem.LargeImageIndex = 4;
            this.PathItem.Name = "PathItem";
            // 
            // AppItem
            // 
            this.AppItem.Caption = "Application";
            this.AppItem.LargeImageIndex = 6;
            this.AppItem.Name = "AppItem";
            // 
            // ViaItem
            // 
            this.ViaItem.Caption = "Via";
            this.ViaItem.LargeImageIndex = 7;
            this.ViaItem.Name = "ViaItem";
            // 
            // UnknownItem
            // 
            this.UnknownItem.Caption = "Unknown";
            this.UnknownItem.LargeImageIndex = 8;
            this.UnknownItem.Name = "UnknownItem";
            // 
            // navBarImagesLarge
            // 
            this.navBarImagesLarge.ImageSize = new System.Drawing.Size(32, 32);
            this.navBarImagesLarge.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("navBarImagesLarge.ImageStream")));
            // 
            // groupTicInfo
            // 
            this.groupTicInfo.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(239)))));
            this.groupTicInfo.Appearance.Options.UseBackColor = true;
            this.groupTicInfo.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupTicInfo.AppearanceCaption.Options.UseFont = true;
            this.groupTicInfo.Controls.Add(this.xtraTabControl1);
            this.groupTicInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupTicInfo.Location = new System.Drawing.Point(0, 0);
            this.groupTicInfo.Name = "groupTicInfo";
            this.groupTicInfo.Size = new System.Drawing.Size(574, 185);
            this.groupTicInfo.TabIndex = 0;
            this.groupTicInfo.Text = "File Info";
            this.groupTicInfo.UseDisabledStatePainter = false;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xtraTabControl1.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Bottom;
            this.xtraTabControl1.Location = new System.Drawing.Point(5, 26);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(567, 157);
            this.xtraTabControl1.TabIndex = 28;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.panelControl3);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(561, 129);
            this.xtraTabPage1.Text = "File";
            // 
            // panelControl3
            // 
            this.panelControl3.Controls.Add(this.lblDesc);
            this.panelControl3.Controls.Add(this.lblPw);
            this.panelControl3.Controls.Add(this.labelControl5);
            this.panelControl3.Controls.Add(this.labelControl4);
            this.panelControl3.Controls.Add(this.lblID);
            this.panelControl3.Controls.Add(this.labelControl13);
            this.panelControl3.Controls.Add(this.lblFile);
            this.panelControl3.Controls.Add(this.lblCrc);
            this.panelControl3.Controls.Add(this.labelControl2);
            this.panelControl3.Controls.Add(this.lblCreated);
            this.panelControl3.Controls.Add(this.labelControl7);
            this.panelControl3.Controls.Add(this.lblOrigin);
            this.panelControl3.Controls.Add(this.btnOrigin);
            this.panelControl3.Controls.Add(this.labelControl9);
            this.panelControl3.Controls.Add(this.lblSize);
            this.panelControl3.Controls.Add(this.labelControl10);
            this.panelControl3.Controls.Add(this.btnFrom);
            this.panelControl3.Controls.Add(this.lblReplaces);
            this.panelControl3.Controls.Add(this.labelControl8);
            this.panelControl3.Controls.Add(this.lblFrom);
            this.panelControl3.Controls.Add(this.lblAreaName);
            this.panelControl3.Controls.Add(this.labelControl11);
            this.panelControl3.Controls.Add(this.lblMagic);
            this.panelControl3.Controls.Add(this.labelControl6);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl3.Location = new System.Drawing.Point(0, 0);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(561, 129);
            this.panelControl3.TabIndex = 28;
            // 
            // lblDesc
            // 
            this.lblDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDesc.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lblDesc.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblDesc.AutoEllipsis = true;
            this.lblDesc.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblDesc.Location = new System.Drawing.Point(50, 84);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(504, 28);
            this.lblDesc.TabIndex = 15;
            this.lblDesc.Text = "labelControl1";
            // 
            // lblPw
            // 
            this.lblPw.AutoEllipsis = true;
            this.lblPw.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblPw.Location = new System.Drawing.Point(50, 65);
            this.lblPw.Name = "lblPw";
            this.lblPw.Size = new System.Drawing.Size(86, 13);
            this.lblPw.TabIndex = 27;
            this.lblPw.Text = "label1";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(13, 8);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(20, 13);
            this.labelControl5.TabIndex = 16;
            this.labelControl5.Text = "File:";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(12, 27);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(20, 13);
            this.labelControl4.TabIndex = 2;
            this.labelControl4.Text = "Crc:";
            // 
            // lblID
            // 
            this.lblID.Location = new System.Drawing.Point(196, 8);
            this.lblID.Name = "lblID";
            this.lblID.Size = new System.Drawing.Size(6, 13);
            this.lblID.TabIndex = 13;
            this.lblID.Text = " --";
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(11, 65);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(29, 13);
            this.labelControl13.TabIndex = 26;
            this.labelControl13.Text = "Pwd:";
            // 
            // lblFile
            // 
            this.lblFile.Location = new System.Drawing.Point(50, 8);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new System.Drawing.Size(71, 13);
            this.lblFile.TabIndex = 17;
            this.lblFile.Text = "filename.ext";
            // 
            // lblCrc
            // 
            this.lblCrc.Location = new System.Drawing.Point(50, 27);
            this.lblCrc.Name = "lblCrc";
            this.lblCrc.Size = new System.Drawing.Size(48, 13);
            this.lblCrc.TabIndex = 3;
            this.lblCrc.Text = "label10";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(142, 8);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(15, 13);
            this.labelControl2.TabIndex = 12;
            this.labelControl2.Text = "ID #:";
            // 
            // lblCreated
            // 
            this.lblCreated.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCreated.AutoEllipsis = true;
            this.lblCreated.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblCreated.Location = new System.Drawing.Point(196, 65);
            this.lblCreated.Name = "lblCreated";
            this.lblCreated.Size = new System.Drawing.Size(358, 13);
            this.lblCreated.TabIndex = 25;
            this.lblCreated.Text = "-- unknown --";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(12, 46);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(23, 13);
            this.labelControl7.TabIndex = 18;
            this.labelControl7.Text = "Size:";
            // 
            // lblOrigin
            // 
            this.lblOrigin.Location = new System.Drawing.Point(341, 46);
            this.lblOrigin.Name = "lblOrigin";
            this.lblOrigin.Size = new System.Drawing.Size(38, 13);
            this.lblOrigin.TabIndex = 11;
            this.lblOrigin.Text = "0:000/000.0";
            // 
            // btnOrigin
            // 
            this.btnOrigin.Appearance.Options.UseTextOptions = true;
            this.btnOrigin.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.btnOrigin.Location = new System.Drawing.Point(293, 44);
            this.btnOrigin.Name = "btnOrigin";
            this.btnOrigin.Size = new System.Drawing.Size(41, 17);
            this.btnOrigin.TabIndex = 10;
            this.btnOrigin.TabStop = false;
            this.btnOrigin.Text = ">>>";
            this.btnOrigin.Click += new System.EventHandler(this.btnOrigin_Click);
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(142, 65);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(43, 13);
            this.labelControl9.TabIndex = 24;
            this.labelControl9.Text = "Created:";
            // 
            // lblSize
            // 
            this.lblSize.Location = new System.Drawing.Point(50, 46);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(48, 13);
            this.lblSize.TabIndex = 19;
            this.lblSize.Text = "##bytes";
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(11, 84);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(27, 13);
            this.labelControl10.TabIndex = 14;
            this.labelControl10.Text = "Desc.:";
            // 
            // btnFrom
            // 
            this.btnFrom.Location = new System.Drawing.Point(292, 25);
            this.btnFrom.Name = "btnFrom";
            this.btnFrom.Size = new System.Drawing.Size(41, 17);
            this.btnFrom.TabIndex = 6;
            this.btnFrom.TabStop = false;
            this.btnFrom.Text = "<<<";
            this.btnFrom.Click += new System.EventHandler(this.btnFrom_Click);
            // 
            // lblReplaces
            // 
            this.lblReplaces.Location = new System.Drawing.Point(196, 27);
            this.lblReplaces.Name = "lblReplaces";
            this.lblReplaces.Size = new System.Drawing.Size(71, 13);
            this.lblReplaces.TabIndex = 23;
            this.lblReplaces.Text = "replaces";
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(142, 46);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(31, 13);
            this.labelControl8.TabIndex = 20;
            this.labelControl8.Text = "Origin:";
            // 
            // lblFrom
            // 
            this.lblFrom.Location = new System.Drawing.Point(341, 27);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(132, 13);
            this.lblFrom.TabIndex = 7;
            this.lblFrom.Text = "0:000/000.0 Some long area name";
            // 
            // lblAreaName
            // 
            this.lblAreaName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAreaName.AutoEllipsis = true;
            this.lblAreaName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblAreaName.Location = new System.Drawing.Point(341, 8);
            this.lblAreaName.Name = "lblAreaName";
            this.lblAreaName.Size = new System.Drawing.Size(213, 13);
            this.lblAreaName.TabIndex = 5;
            this.lblAreaName.Text = "<areans> - Some ridiculously long area name";
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(142, 27);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(47, 13);
            this.labelControl11.TabIndex = 22;
            this.labelControl11.Text = "Replaces:";
            // 
            // lblMagic
            // 
            this.lblMagic.Location = new System.Drawing.Point(196, 46);
            this.lblMagic.Name = "lblMagic";
            this.lblMagic.Size = new System.Drawing.Size(71, 13);
            this.lblMagic.TabIndex = 21;
            this.lblMagic.Text = "TICfile";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(296, 8);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(27, 13);
            this.labelControl6.TabIndex = 4;
            this.labelControl6.Text = "Area:";
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.panelControl4);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(561, 129);
            this.xtraTabPage2.Text = "Security";
            // 
            // panelControl4
            // 
            this.panelControl4.Controls.Add(this.labelControl16);
            this.panelControl4.Controls.Add(this.lblReceiptRequest);
            this.panelControl4.Controls.Add(this.labelControl18);
            this.panelControl4.Controls.Add(this.lblPgp);
            this.panelControl4.Controls.Add(this.labelControl20);
            this.panelControl4.Controls.Add(this.lblSource);
            this.panelControl4.Controls.Add(this.labelControl22);
            this.panelControl4.Controls.Add(this.lblAuthor);
            this.panelControl4.Controls.Add(this.labelControl24);
            this.panelControl4.Controls.Add(this.lblRelease);
            this.panelControl4.Controls.Add(this.labelControl15);
            this.panelControl4.Controls.Add(this.lblDate);
            this.panelControl4.Controls.Add(this.labelControl14);
            this.panelControl4.Controls.Add(this.lblFullName);
            this.panelControl4.Controls.Add(this.labelControl12);
            this.panelControl4.Controls.Add(this.lblLfile);
            this.panelControl4.Controls.Add(this.labelControl3);
            this.panelControl4.Controls.Add(this.lblTo);
            this.panelControl4.Controls.Add(this.labelControl1);
            this.panelControl4.Controls.Add(this.lblAreaDesc);
            this.panelControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl4.Location = new System.Drawing.Point(0, 0);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(561, 129);
            this.panelControl4.TabIndex = 0;
            // 
            // labelControl16
            // 
            this.labelControl16.Location = new System.Drawing.Point(13, 84);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(40, 13);
            this.labelControl16.TabIndex = 36;
            this.labelControl16.Text = "Rcpt req:";
            // 
            // lblReceiptRequest
            // 
            this.lblReceiptRequest.Location = new System.Drawing.Point(69, 84);
            this.lblReceiptRequest.Name = "lblReceiptRequest";
            this.lblReceiptRequest.Size = new System.Drawing.Size(13, 13);
            this.lblReceiptRequest.TabIndex = 37;
            this.lblReceiptRequest.Text = "no";
            // 
            // labelControl18
            // 
            this.labelControl18.Location = new System.Drawing.Point(286, 65);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(22, 13);
            this.labelControl18.TabIndex = 34;
            this.labelControl18.Text = "PGP:";
            // 
            // lblPgp
            // 
            this.lblPgp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPgp.AutoEllipsis = true;
            this.lblPgp.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblPgp.Location = new System.Drawing.Point(342, 65);
            this.lblPgp.Name = "lblPgp";
            this.lblPgp.Size = new System.Drawing.Size(216, 13);
            this.lblPgp.TabIndex = 35;
            this.lblPgp.Text = "label7";
            // 
            // labelControl20
            // 
            this.labelControl20.Location = new System.Drawing.Point(286, 27);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Size = new System.Drawing.Size(37, 13);
            this.labelControl20.TabIndex = 32;
            this.labelControl20.Text = "Source:";
            // 
            // lblSource
            // 
            this.lblSource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSource.AutoEllipsis = true;
            this.lblSource.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblSource.Location = new System.Drawing.Point(342, 27);
            this.lblSource.Name = "lblSource";
            this.lblSource.Size = new System.Drawing.Size(216, 13);
            this.lblSource.TabIndex = 33;
            this.lblSource.Text = "label7";
            // 
            // labelControl22
            // 
            this.labelControl22.Location = new System.Drawing.Point(286, 8);
            this.labelControl22.Name = "labelControl22";
            this.labelControl22.Size = new System.Drawing.Size(37, 13);
            this.labelControl22.TabIndex = 30;
            this.labelControl22.Text = "Author:";
            // 
            // lblAuthor
            // 
            this.lblAuthor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAuthor.AutoEllipsis = true;
            this.lblAuthor.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblAuthor.Location = new System.Drawing.Point(342, 8);
            this.lblAuthor.Name = "lblAuthor";
            this.lblAuthor.Size = new System.Drawing.Size(216, 13);
            this.lblAuthor.TabIndex = 31;
            this.lblAuthor.Text = "label7";
            // 
            // labelControl24
            // 
            this.labelControl24.Location = new System.Drawing.Point(286, 46);
            this.labelControl24.Name = "labelControl24";
            this.labelControl24.Size = new System.Drawing.Size(42, 13);
            this.labelControl24.TabIndex = 28;
            this.labelControl24.Text = "Release:";
            // 
            // lblRelease
            // 
            this.lblRelease.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRelease.AutoEllipsis = true;
            this.lblRelease.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblRelease.Location = new System.Drawing.Point(342, 46);
            this.lblRelease.Name = "lblRelease";
            this.lblRelease.Size = new System.Drawing.Size(216, 13);
            this.lblRelease.TabIndex = 29;
            this.lblRelease.Text = "label7";
            // 
            // labelControl15
            // 
            this.labelControl15.Location = new System.Drawing.Point(13, 65);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(27, 13);
            this.labelControl15.TabIndex = 26;
            this.labelControl15.Text = "Date:";
            // 
            // lblDate
            // 
            this.lblDate.Location = new System.Drawing.Point(69, 65);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(60, 13);
            this.lblDate.TabIndex = 27;
            this.lblDate.Text = "label7";
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(13, 46);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(47, 13);
            this.labelControl14.TabIndex = 24;
            this.labelControl14.Text = "Full name:";
            // 
            // lblFullName
            // 
            this.lblFullName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFullName.AutoEllipsis = true;
            this.lblFullName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblFullName.Location = new System.Drawing.Point(69, 46);
            this.lblFullName.Name = "lblFullName";
            this.lblFullName.Size = new System.Drawing.Size(211, 13);
            this.lblFullName.TabIndex = 25;
            this.lblFullName.Text = "Buckaroo Banzai was here!";
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(13, 27);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(23, 13);
            this.labelControl12.TabIndex = 22;
            this.labelControl12.Text = "From";
            // 
            // lblLfile
            // 
            this.lblLfile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLfile.AutoEllipsis = true;
            this.lblLfile.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblLfile.Location = new System.Drawing.Point(69, 27);
            this.lblLfile.Name = "lblLfile";
            this.lblLfile.Size = new System.Drawing.Size(211, 13);
            this.lblLfile.TabIndex = 23;
            this.lblLfile.Text = "Buckaroo Banzai was here!";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(13, 8);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(16, 13);
            this.labelControl3.TabIndex = 20;
            this.labelControl3.Text = "To:";
            // 
            // lblTo
            // 
            this.lblTo.Location = new System.Drawing.Point(69, 8);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(50, 13);
            this.lblTo.TabIndex = 21;
            this.lblTo.Text = "label8\'ll in";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(13, 103);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(50, 13);
            this.labelControl1.TabIndex = 18;
            this.labelControl1.Text = "Area desc";
            // 
            // lblAreaDesc
            // 
            this.lblAreaDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAreaDesc.AutoEllipsis = true;
            this.lblAreaDesc.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblAreaDesc.Location = new System.Drawing.Point(69, 103);
            this.lblAreaDesc.Name = "lblAreaDesc";
            this.lblAreaDesc.Size = new System.Drawing.Size(489, 13);
            this.lblAreaDesc.TabIndex = 19;
            this.lblAreaDesc.Text = "Another ridiculously long string that made up area name";
            // 
            // panlContent
            // 
            this.panlContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panlContent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panlContent.Location = new System.Drawing.Point(168, 196);
            this.panlContent.Name = "panlContent";
            this.panlContent.Size = new System.Drawing.Size(574, 315);
            this.panlContent.TabIndex = 0;
            // 
            // panelControl1
            // 
            this.panelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.groupTicInfo);
            this.panelControl1.Location = new System.Drawing.Point(168, 5);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(574, 185);
            this.panelControl1.TabIndex = 9;
            // 
            // panlMain
            // 
            this.panlMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panlMain.Controls.Add(this.panelControl2);
            this.panlMain.Controls.Add(this.panlContent);
            this.panlMain.Controls.Add(this.panelControl1);
            this.panlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panlMain.Location = new System.Drawing.Point(0, 144);
            this.panlMain.Name = "panlMain";
            this.panlMain.Size = new System.Drawing.Size(750, 518);
            this.panlMain.TabIndex = 12;
            // 
            // siInfo
            // 
            this.siInfo.Caption = "Ready";
            this.siInfo.Id = 4;
            this.siInfo.Name = "siInfo";
            this.siInfo.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // siTicInfo
            // 
            this.siTicInfo.Caption = "barStaticItem1";
            this.siTicInfo.Id = 5;
            this.siTicInfo.Name = "siTicInfo";
            this.siTicInfo.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // TicDataForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(750, 693);
            this.Controls.Add(this.panlMain);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbonControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(700, 500);
            this.Name = "TicDataForm";
            this.Ribbon = this.ribbonControl;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.StatusBar = this.ribbonStatusBar;
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.appMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonImagesSmall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonImagesLarge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.navBarImagesLarge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupTicInfo)).EndInit();
            this.groupTicInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.panelControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panlContent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panlMain)).EndInit();
            this.panlMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.Ribbon.RibbonPage homePage;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup navigationGroup;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        internal DevExpress.XtraNavBar.NavBarControl navBarControl;
        private DevExpress.XtraNavBar.NavBarGroup GeneralGroup;
        private DevExpress.XtraNavBar.NavBarItem ContentBarItem;
        private DevExpress.XtraNavBar.NavBarGroup ControlLineGroup;
        private DevExpress.XtraNavBar.NavBarItem SeenByItem;
        private DevExpress.XtraNavBar.NavBarItem PathItem;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl;
        private DevExpress.XtraEditors.GroupControl groupTicInfo;
        private DevExpress.XtraEditors.LabelControl lblFrom;
        private DevExpress.XtraEditors.LabelControl lblDesc;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl lblOrigin;
        private DevExpress.XtraEditors.LabelControl lblCrc;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.PanelControl panlContent;
        private DevExpress.Utils.ImageCollection ribbonImagesSmall;
        private DevExpress.Utils.ImageCollection ribbonImagesLarge;
        private DevExpress.Utils.ImageCollection navBarImagesLarge;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraBars.Ribbon.ApplicationMenu appMenu;
        private DevExpress.XtraBars.BarButtonItem iExit;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup fileGroup;
        private DevExpress.XtraEditors.LabelControl lblAreaName;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.SimpleButton btnOrigin;
        private DevExpress.XtraEditors.SimpleButton btnFrom;
        private DevExpress.XtraBars.BarButtonItem iBack;
        private DevExpress.XtraBars.BarButtonItem iForward;
        private DevExpress.XtraEditors.LabelControl lblID;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.PanelControl panlMain;
        private DevExpress.XtraEditors.LabelControl lblFile;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl lblCreated;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl lblReplaces;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl lblMagic;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl lblSize;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl lblPw;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraNavBar.NavBarItem LDescItem;
        private DevExpress.XtraNavBar.NavBarItem AppItem;
        private DevExpress.XtraNavBar.NavBarItem ViaItem;
        private DevExpress.XtraNavBar.NavBarItem UnknownItem;
        private DevExpress.XtraNavBar.NavBarItem IndexItem;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.LabelControl lblReceiptRequest;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraEditors.LabelControl lblPgp;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        private DevExpress.XtraEditors.LabelControl lblSource;
        private DevExpress.XtraEditors.LabelControl labelControl22;
        private DevExpress.XtraEditors.LabelControl lblAuthor;
        private DevExpress.XtraEditors.LabelControl labelControl24;
        private DevExpress.XtraEditors.LabelControl lblRelease;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.LabelControl lblDate;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.LabelControl lblFullName;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl lblLfile;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl lblTo;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl lblAreaDesc;
        private DevExpress.XtraBars.BarStaticItem siInfo;
        private DevExpress.XtraBars.BarStaticItem siTicInfo;
    }
}
