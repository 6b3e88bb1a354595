namespace TalveTor.ViaView.Forms
{
    partial class PackedMsgForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PackedMsgForm));
            this.ribbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.appMenu = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
            this.ribbonImagesSmall = new DevExpress.Utils.ImageCollection(this.components);
            this.iExit = new DevExpress.XtraBars.BarButtonItem();
            this.iBack = new DevExpress.XtraBars.BarButtonItem();
            this.iForward = new DevExpress.XtraBars.BarButtonItem();
            this.siInfo = new DevExpress.XtraBars.BarStaticItem();
            this.siMsgSize = new DevExpress.XtraBars.BarStaticItem();
            this.siCtrlAInfo = new DevExpress.XtraBars.BarStaticItem();
            this.siSBInfo = new DevExpress.XtraBars.BarStaticItem();
            this.siPathInfo = new DevExpress.XtraBars.BarStaticItem();
            this.ribbonImagesLarge = new DevExpress.Utils.ImageCollection(this.components);
            this.homePage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.navigationGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.fileGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.navBarControl = new DevExpress.XtraNavBar.NavBarControl();
            this.GeneralGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.ContentBarItem = new DevExpress.XtraNavBar.NavBarItem();
            this.IndexInfoItem = new DevExpress.XtraNavBar.NavBarItem();
            this.ControlLineGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.ControlAItem = new DevExpress.XtraNavBar.NavBarItem();
            this.SeenByItem = new DevExpress.XtraNavBar.NavBarItem();
            this.PathItem = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarImagesLarge = new DevExpress.Utils.ImageCollection(this.components);
            this.groupHeaderInfo = new DevExpress.XtraEditors.GroupControl();
            this.lblMsgType = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.lblID = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.btnTo = new DevExpress.XtraEditors.SimpleButton();
            this.btnFrom = new DevExpress.XtraEditors.SimpleButton();
            this.lblAreaName = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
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
            this.SuspendLayout();
            // 
            // ribbonControl
            // 
            this.ribbonControl.ApplicationButtonDropDownControl = this.appMenu;
            this.ribbonControl.ApplicationButtonText = null;
            this.ribbonControl.ExpandCollapseItem.Id = 0;
            this.ribbonControl.ExpandCollapseItem.Name = "";
            this.ribbonControl.Images = this.ribbonImagesSmall;
            this.ribbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl.ExpandCollapseItem,
            this.iExit,
            this.iBack,
            this.iForward,
            this.siInfo,
            this.siMsgSize,
            this.siCtrlAInfo,
            this.siSBInfo,
            this.siPathInfo});
            this.ribbonControl.LargeImages = this.ribbonImagesLarge;
            this.ribbonControl.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl.MaxItemId = 10;
            this.ribbonControl.Name = "ribbonControl";
            this.ribbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.homePage});
            this.ribbonControl.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
            this.ribbonControl.Size = new System.Drawing.Size(726, 144);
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
            this.iExit.Description = "Close the viewer";
            this.iExit.Hint = "Close the viewer";
            this.iExit.Id = 1;
            this.iExit.ImageIndex = 0;
            this.iExit.LargeImageIndex = 0;
            this.iExit.Name = "iExit";
            // 
            // iBack
            // 
            this.iBack.Caption = "Back";
            this.iBack.Description = "Show the previous message";
            this.iBack.Hint = "Show the previous message";
            this.iBack.Id = 2;
            this.iBack.ImageIndex = 1;
            this.iBack.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Up));
            this.iBack.LargeImageIndex = 1;
            this.iBack.Name = "iBack";
            // 
            // iForward
            // 
            this.iForward.Caption = "Forward";
            this.iForward.Description = "Show the next message";
            this.iForward.Hint = "Show the next message";
            this.iForward.Id = 3;
            this.iForward.ImageIndex = 2;
            this.iForward.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Down));
            this.iForward.LargeImageIndex = 2;
            this.iForward.Name = "iForward";
            // 
            // siInfo
            // 
            this.siInfo.Caption = "Message Info";
            this.siInfo.Id = 4;
            this.siInfo.Name = "siInfo";
            this.siInfo.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // siMsgSize
            // 
            this.siMsgSize.Caption = "Message Size";
            this.siMsgSize.Id = 5;
            this.siMsgSize.Name = "siMsgSize";
            this.siMsgSize.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // siCtrlAInfo
            // 
            this.siCtrlAInfo.Caption = "CtrlA Info";
            this.siCtrlAInfo.Id = 7;
            this.siCtrlAInfo.Name = "siCtrlAInfo";
            this.siCtrlAInfo.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // siSBInfo
            // 
            this.siSBInfo.Caption = "SeenBy Info";
            this.siSBInfo.Id = 8;
            this.siSBInfo.Name = "siSBInfo";
            this.siSBInfo.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // siPathInfo
            // 
            this.siPathInfo.Caption = "Path Info";
            this.siPathInfo.Id = 9;
            this.siPathInfo.Name = "siPathInfo";
            this.siPathInfo.TextAlignment = System.Drawing.StringAlignment.Near;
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
            this.ribbonStatusBar.ItemLinks.Add(this.siMsgSize);
            this.ribbonStatusBar.ItemLinks.Add(this.siCtrlAInfo);
            this.ribbonStatusBar.ItemLinks.Add(this.siSBInfo);
            this.ribbonStatusBar.ItemLinks.Add(this.siPathInfo);
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 587);
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbonControl;
            this.ribbonStatusBar.Size = new System.Drawing.Size(726, 31);
            // 
            // panelControl2
            // 
            this.panelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panelControl2.Controls.Add(this.navBarControl);
            this.panelControl2.Location = new System.Drawing.Point(6, 5);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(155, 431);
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
            this.ControlAItem,
            this.PathItem,
            this.SeenByItem,
            this.IndexInfoItem});
            this.navBarControl.LargeImages = this.navBarImagesLarge;
            this.navBarControl.Location = new System.Drawing.Point(2, 2);
            this.navBarControl.Name = "navBarControl";
            this.navBarControl.OptionsNavPane.ExpandedWidth = 151;
            this.navBarControl.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.ExplorerBar;
            this.navBarControl.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.navBarControl.Size = new System.Drawing.Size(151, 427);
            this.navBarControl.TabIndex = 0;
            this.navBarControl.View = new DevExpress.XtraNavBar.ViewInfo.SkinExplorerBarViewInfoRegistrator();
            this.navBarControl.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarControl_LinkClicked);
            // 
            // GeneralGroup
            // 
            this.GeneralGroup.Caption = "General";
            this.GeneralGroup.Expanded = true;
            this.GeneralGroup.GroupCaptionUseImage = DevExpress.XtraNavBar.NavBarImage.Large;
            this.GeneralGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.LargeIconsList;
            this.GeneralGroup.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.ContentBarItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.IndexInfoItem)});
            this.GeneralGroup.LargeImageIndex = 0;
            this.GeneralGroup.Name = "GeneralGroup";
            this.GeneralGroup.SelectedLinkIndex = 0;
            // 
            // ContentBarItem
            // 
            this.ContentBarItem.Caption = "Content";
            this.ContentBarItem.LargeImageIndex = 1;
            this.ContentBarItem.Name = "ContentBarItem";
            // 
            // IndexInfoItem
            // 
            this.IndexInfoItem.Caption = "Index Info";
            this.IndexInfoItem.LargeImageIndex = 0;
            this.IndexInfoItem.Name = "IndexInfoItem";
            // 
            // ControlLineGroup
            // 
            this.ControlLineGroup.Caption = "Control Lines";
            this.ControlLineGroup.Expanded = true;
            this.ControlLineGroup.GroupCaptionUseImage = DevExpress.XtraNavBar.NavBarImage.Large;
            this.ControlLineGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.LargeIconsList;
            this.ControlLineGroup.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.ControlAItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.SeenByItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.PathItem)});
            this.ControlLineGroup.Name = "ControlLineGroup";
            // 
            // ControlAItem
            // 
            this.ControlAItem.Caption = "Control A";
            this.ControlAItem.LargeImageIndex = 5;
            this.ControlAItem.Name = "ControlAItem";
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
            // navBarImagesLarge
            // 
            this.navBarImagesLarge.ImageSize = new System.Drawing.Size(32, 32);
            this.navBarImagesLarge.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("navBarImagesLarge.ImageStream")));
            // 
            // groupHeaderInfo
            // 
            this.groupHeaderInfo.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(239)))));
            this.groupHeaderInfo.Appearance.Options.UseBackColor = true;
            this.groupHeaderInfo.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupHeaderInfo.AppearanceCaption.Options.UseFont = true;
            this.groupHeaderInfo.Controls.Add(this.lblMsgType);
            this.groupHeaderInfo.Controls.Add(this.labelControl5);
            this.groupHeaderInfo.Controls.Add(this.lblID);
            this.groupHeaderInfo.Controls.Add(this.labelControl2);
            this.groupHeaderInfo.Controls.Add(this.btnTo);
            this.groupHeaderInfo.Controls.Add(this.btnFrom);
            this.groupHeaderInfo.Controls.Add(this.lblAreaName);
            this.groupHeaderInfo.Controls.Add(this.labelControl6);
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
            this.groupHeaderInfo.Size = new System.Drawing.Size(550, 114);
            this.groupHeaderInfo.TabIndex = 0;
            this.groupHeaderInfo.Text = "Message Header";
            this.groupHeaderInfo.UseDisabledStatePainter = false;
            // 
            // lblMsgType
            // 
            this.lblMsgType.Location = new System.Drawing.Point(361, 29);
            this.lblMsgType.Name = "lblMsgType";
            this.lblMsgType.Size = new System.Drawing.Size(41, 13);
            this.lblMsgType.TabIndex = 17;
            this.lblMsgType.Text = "Echomail";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(326, 29);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(28, 13);
            this.labelControl5.TabIndex = 16;
            this.labelControl5.Text = "Type:";
            // 
            // lblID
            // 
            this.lblID.Location = new System.Drawing.Point(468, 29);
            this.lblID.Name = "lblID";
            this.lblID.Size = new System.Drawing.Size(6, 13);
            this.lblID.TabIndex = 13;
            this.lblID.Text = "0";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(443, 29);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(15, 13);
            this.labelControl2.TabIndex = 12;
            this.labelControl2.Text = "ID:";
            // 
            // btnTo
            // 
            this.btnTo.Appearance.Options.UseTextOptions = true;
            this.btnTo.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.btnTo.Location = new System.Drawing.Point(14, 65);
            this.btnTo.Name = "btnTo";
            this.btnTo.Size = new System.Drawing.Size(41, 17);
            this.btnTo.TabIndex = 10;
            this.btnTo.TabStop = false;
            this.btnTo.Text = "To:";
            this.btnTo.Click += new System.EventHandler(this.btnTo_Click);
            // 
            // btnFrom
            // 
            this.btnFrom.Location = new System.Drawing.Point(13, 46);
            this.btnFrom.Name = "btnFrom";
            this.btnFrom.Size = new System.Drawing.Size(41, 17);
            this.btnFrom.TabIndex = 6;
            this.btnFrom.TabStop = false;
            this.btnFrom.Text = "From:";
            this.btnFrom.Click += new System.EventHandler(this.btnFrom_Click);
            // 
            // lblAreaName
            // 
            this.lblAreaName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAreaName.AutoEllipsis = true;
            this.lblAreaName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblAreaName.Location = new System.Drawing.Point(361, 48);
            this.lblAreaName.Name = "lblAreaName";
            this.lblAreaName.Size = new System.Drawing.Size(179, 13);
            this.lblAreaName.TabIndex = 5;
            this.lblAreaName.Text = "Area Name";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(326, 48);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(27, 13);
            this.labelControl6.TabIndex = 4;
            this.labelControl6.Text = "Area:";
            // 
            // lblFrom
            // 
            this.lblFrom.Location = new System.Drawing.Point(67, 48);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(86, 13);
            this.lblFrom.TabIndex = 7;
            this.lblFrom.Text = "Origin Address";
            // 
            // lblAttributes
            // 
            this.lblAttributes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAttributes.AutoEllipsis = true;
            this.lblAttributes.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblAttributes.Location = new System.Drawing.Point(361, 67);
            this.lblAttributes.Name = "lblAttributes";
            this.lblAttributes.Size = new System.Drawing.Size(179, 13);
            this.lblAttributes.TabIndex = 9;
            this.lblAttributes.Text = "Attributes";
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(326, 67);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(29, 13);
            this.labelControl12.TabIndex = 8;
            this.labelControl12.Text = "Attrib:";
            // 
            // lblSubject
            // 
            this.lblSubject.Location = new System.Drawing.Point(67, 86);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(104, 13);
            this.lblSubject.TabIndex = 15;
            this.lblSubject.Text = "Message Subject";
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(18, 86);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(40, 13);
            this.labelControl10.TabIndex = 14;
            this.labelControl10.Text = "Subject:";
            // 
            // lblTo
            // 
            this.lblTo.Location = new System.Drawing.Point(67, 67);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(81, 13);
            this.lblTo.TabIndex = 11;
            this.lblTo.Text = "Destination Address";
            // 
            // lblDate
            // 
            this.lblDate.Location = new System.Drawing.Point(67, 29);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(134, 13);
            this.lblDate.TabIndex = 1;
            this.lblDate.Text = "Date Sent";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(18, 29);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(27, 13);
            this.labelControl3.TabIndex = 0;
            this.labelControl3.Text = "Date:";
            // 
            // lblCost
            // 
            this.lblCost.Location = new System.Drawing.Point(268, 29);
            this.lblCost.Name = "lblCost";
            this.lblCost.Size = new System.Drawing.Size(12, 13);
            this.lblCost.TabIndex = 3;
            this.lblCost.Text = "0";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(236, 29);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(26, 13);
            this.labelControl4.TabIndex = 2;
            this.labelControl4.Text = "Cost:";
            // 
            // panlContent
            // 
            this.panlContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panlContent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panlContent.Location = new System.Drawing.Point(168, 125);
            this.panlContent.Name = "panlContent";
            this.panlContent.Size = new System.Drawing.Size(550, 312);
            this.panlContent.TabIndex = 0;
            // 
            // panelControl1
            // 
            this.panelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.groupHeaderInfo);
            this.panelControl1.Location = new System.Drawing.Point(168, 5);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(550, 114);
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
            this.panlMain.Size = new System.Drawing.Size(726, 443);
            this.panlMain.TabIndex = 12;
            // 
            // PackedMsgForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(726, 618);
            this.Controls.Add(this.panlMain);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbonControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(700, 500);
            this.Name = "PackedMsgForm";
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
            ((System.ComponentModel.ISupportInitialize)(this.groupHeaderInfo)).EndInit();
            this.groupHeaderInfo.ResumeLayout(false);
            this.groupHeaderInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panlContent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panlMain)).EndInit();
            this.panlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraBars.Ribbon.RibbonPage homePage;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup navigationGroup;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        internal DevExpress.XtraNavBar.NavBarControl navBarControl;
        private DevExpress.XtraNavBar.NavBarGroup GeneralGroup;
        private DevExpress.XtraNavBar.NavBarItem ContentBarItem;
        private DevExpress.XtraNavBar.NavBarGroup ControlLineGroup;
        private DevExpress.XtraNavBar.NavBarItem ControlAItem;
        private DevExpress.XtraNavBar.NavBarItem SeenByItem;
        private DevExpress.XtraNavBar.NavBarItem PathItem;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl;
        private DevExpress.XtraEditors.GroupControl groupHeaderInfo;
        private DevExpress.XtraEditors.LabelControl lblFrom;
        private DevExpress.XtraEditors.LabelControl lblAttributes;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl lblSubject;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl lblTo;
        private DevExpress.XtraEditors.LabelControl lblDate;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl lblCost;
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
        private DevExpress.XtraEditors.SimpleButton btnTo;
        private DevExpress.XtraEditors.SimpleButton btnFrom;
        private DevExpress.XtraBars.BarButtonItem iBack;
        private DevExpress.XtraBars.BarButtonItem iForward;
        private DevExpress.XtraEditors.LabelControl lblID;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraNavBar.NavBarItem IndexInfoItem;
        private DevExpress.XtraEditors.PanelControl panlMain;
        private DevExpress.XtraEditors.LabelControl lblMsgType;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraBars.BarStaticItem siInfo;
        private DevExpress.XtraBars.BarStaticItem siMsgSize;
        private DevExpress.XtraBars.BarStaticItem siCtrlAInfo;
        private DevExpress.XtraBars.BarStaticItem siSBInfo;
        private DevExpress.XtraBars.BarStaticItem siPathInfo;
    }
}
