using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraNavBar;
using TalveTor.Fts.Common.Helpers;
using TalveTor.Fts.Common.Tics;
using TalveTor.ViaView.Helpers;
using TalveTor.ViaView.Models;
using TalveTor.ViaView.Panes;

namespace TalveTor.ViaView.Forms
{
    /// <summary>
    /// Provides display of TicData class objects.
    /// </summary>
    public partial class TicDataForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// The currently opened pane.
        /// </summary>
        private BaseTicPane activePane;

        #region Constructor(s)/Deconstructors.

        /// <summary>
        /// Creates an application instance with no data instance.
        /// </summary>
        public TicDataForm()
        {
            // Initialize component(s).
            components = null;
            activePane = null;
            InitializeComponent();

            // Local Data.
            Binding = null;
        }

        /// <summary>
        /// Creates an application instance for inspecting a TicData collection.
        /// </summary>
        public TicDataForm(BindingSource binding)
        {
            // Initialize component(s).
            components = null;
            // activePane stays null until the first pane opens. OnClosed checks for null before
            // deactivating it.
            activePane = null;
            InitializeComponent();

            // Local Data.
            Binding = binding;
        }
        #endregion

        #region Helpers.
        /// <summary>
        /// Determines the protected state of the controls.
        /// </summary>
        protected void DetermineProtection()
        {
            // Back availible?
            iBack.Enabled = Binding.Position > 0;

            // Foward availible?
            iForward.Enabled = Binding.Position < Binding.Count - 1;
        }

        /// <summary>
        /// Raises the Load event.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // Get the event rasied.
            base.OnLoad(e);

            // Hide the window.
            Hide();

            // Initialize command help.
            AppHelp = new AppHelpHelper();
            // Help is wired to the form, nav bar and ribbon here, and OnClosed undoes it for the
            // same three controls.
            AppHelp.SetHelpInfo(GetType().Name, this, navBarControl, ribbonControl);

            // Clear the fields.
            lblFile.Text = string.Empty;
            // The designer's placeholder texts are cleared before binding, so the samples typed in
            // the designer never show.
            lblID.Text = string.Empty;
            lblAreaName.Text = string.Empty;
            lblSize.Text = string.Empty;
            lblReplaces.Text = string.Empty;
            lblFrom.Text = string.Empty;
            lblCrc.Text = string.Empty;
            lblMagic.Text = string.Empty;
            lblOrigin.Text = string.Empty;
            lblPw.Text = string.Empty;
            lblCreated.Text = string.Empty;
            lblDesc.Text = string.Empty;
            lblAreaDesc.Text = string.Empty;
            lblTo.Text = string.Empty;
            lblLfile.Text = string.Empty;
            lblFullName.Text = string.Empty;
            lblDate.Text = string.Empty;
            lblRelease.Text = string.Empty;
            lblAuthor.Text = string.Empty;
            lblSource.Text = string.Empty;
            lblPgp.Text = string.Empty;
            lblReceiptRequest.Text = string.Empty;

            // Bind the fields.
            lblFile.DataBindings.Add("Text", Binding, "FileName");
            lblID.DataBindings.Add("Text", Binding, "ID");
            lblAreaName.DataBindings.Add("Text", Binding, "Area");
            // A dotted member path binds to a property of the ReadDetails sub-object, not of
            // TicData itself.
            lblSize.DataBindings.Add("Text", Binding, "ReadDetails.Size");
            lblReplaces.DataBindings.Add("Text", Binding, "Replaces");
            lblFrom.DataBindings.Add("Text", Binding, "From");
            lblCrc.DataBindings.Add("Text", Binding, "Crc");
            lblMagic.DataBindings.Add("Text", Binding, "Magic");
            lblOrigin.DataBindings.Add("Text", Binding, "Origin");
            lblPw.DataBindings.Add("Text", Binding, "Pw");
            lblCreated.DataBindings.Add("Text", Binding, "Created");
            lblDesc.DataBindings.Add("Text", Binding, "Desc");
            lblAreaDesc.DataBindings.Add("Text", Binding, "AreaDesc");
            lblTo.DataBindings.Add("Text", Binding, "To");
            lblLfile.DataBindings.Add("Text", Binding, "Lfile");
            lblFullName.DataBindings.Add("Text", Binding, "FullName");
            lblDate.DataBindings.Add("Text", Binding, "Date");
            lblRelease.DataBindings.Add("Text", Binding, "Release");
            lblAuthor.DataBindings.Add("Text", Binding, "Author");
            lblSource.DataBindings.Add("Text", Binding, "Source");
            lblPgp.DataBindings.Add("Text", Binding, "Pgp");

            // Load images into the menus.
            ResourceHelper.LoadPackedMsgsRibbon32(ribbonImagesLarge);
            ResourceHelper.LoadPackedMsgsRibbon16(ribbonImagesSmall);
            ResourceHelper.LoadPackedMsgsNavBar32(navBarImagesLarge);

            // Restore window position.
            Configuration.RestoreFormFromRegistry(this, "TicDataForm");

            // Connect UI components to panes.
            ContentBarItem.Tag = typeof(TicDataBodyPane);
            // Each Tag holds the pane type that navBarControl_LinkClicked passes to OpenPane. A
            // link with no Tag would pass null there.
            SeenByItem.Tag = typeof(TicDataSeenByPane);
            PathItem.Tag = typeof(TicDataPathPane);
            LDescItem.Tag = typeof(TicDataLDescPane);
            AppItem.Tag = typeof(TicDataAppPane);
            ViaItem.Tag = typeof(TicDataViaPane);
            UnknownItem.Tag = typeof(TicDataUnknownPane);
            IndexItem.Tag = typeof(TicDataIndexPane);

            // Dtermine proteted states.
            DetermineProtection();

            // Set the default pane.
            GeneralGroup.SelectedLink = ContentBarItem.Links[0];
            // Setting SelectedLink only highlights the link. PerformClick raises LinkClicked, and
            // that is what opens the content pane through OpenPane.
            ContentBarItem.Links[0].PerformClick();

            // Attach to the current information event.
            Binding.CurrentChanged += new EventHandler(Binding_CurrentChanged);
            // The handler is called once by hand so the title, status bar and receipt flag show
            // the current item before the position first changes.
            Binding_CurrentChanged(Binding, EventArgs.Empty);
        }

        /// <summary>
        /// Raises the OnClosed event.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            // Reset the help provider.
            AppHelp.ResetShowHelp(this, navBarControl, ribbonControl);

            // Detach to the current information event.
            Binding.CurrentChanged -= new EventHandler(Binding_CurrentChanged);

            // Close any opened danel.
            if (activePane != null)
                activePane.Deactivate();

            // Save window position.
            Configuration.SaveFormToRegistry(this, "TicDataForm");

            // Get raise event.
            base.OnClosed(e);
        }

        /// <summary>
        /// Open the given pane.
        /// </summary>
        protected void OpenPane(Type paneType)
        {
            // Create an iipnstaance.
            activePane = Activator.CreateInstance(paneType) as BaseTicPane;
            // Each Tag type must derive from BaseTicPane and have a parameterless constructor,
            // because Activator.CreateInstance builds it here.
            activePane.Dock = DockStyle.Fill;
            panlContent.Controls.Add(activePane);

            // The new pane was added after the old one, so index 0 holds the pane being replaced.
            // This keeps at most one pane in panlContent once the swap is done.
            if (panlContent.Controls.Count > 1)
            {
                // The old pane is deactivated before it is removed and disposed, so it lets go of
                // the binding while its controls still exist.
                BaseTicPane older = (panlContent.Controls[0] as BaseTicPane);
                older.Deactivate();
                panlContent.Controls.Remove(older);
                older.Dispose();
            }

            // Activate the new instance.
            activePane.Activate(Binding);
        }

        /// <summary>
        /// Occurs when the binding position changes.
        /// </summary>
        private void Binding_CurrentChanged(object sender, EventArgs e)
        {
            // DIsplay the current filename.
            TicData current = Binding.Current as TicData;
            Text = string.Format("File: {0} - ViaView", current.FileName);
            groupTicInfo.Text = string.Format("File Info ({0})", current.FileName);
            siInfo.Caption = current.FileName;
            // The size comes from the same ReadDetails object that lblSize is bound to.
            siTicInfo.Caption = string.Format("Size: {0}", current.ReadDetails.Size);

            // Update the security info.
            lblReceiptRequest.Text = current.ReceiptRequest != null ? "yes" : "no";
        }
        #endregion

        #region Event handlers.
        /// <summary>
        /// Occurs when a nav bar link is selected.
        /// </summary>
        private void navBarControl_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            // Open the new pane.
            OpenPane(e.Link.Item.Tag as Type);
        }

        /// <summary>
        /// Occurs when a ribbon button on the toolbar is clicked.
        /// </summary>
        private void ribbonControl_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Bail if the item was null.
            if (e.Item == null)
                return;

            // Determine what to do.
            switch (e.Item.Name)
            {
                // Exit
                case "iExit":
                    // Close runs OnClosed, which detaches the binding handler and saves the window
                    // position.
                    Close();
                    break;

                // Back
                case "iBack":
                    // This guard keeps Position at 0 or above even when the shortcut fires while
                    // the button is shown as disabled.
                    if (Binding.Position > 0)
                        Binding.MovePrevious();
                    break;

                // Foward
                case "iForward":
                    // For example, with Count 3 the last valid Position is 2, so MoveNext only
                    // runs from positions 0 and 1.
                    if (Binding.Position + 1 < Binding.Count)
                        Binding.MoveNext();
                    break;
            }

            // Determine protected states.
            DetermineProtection();
        }

        /// <summary>
        /// Occurs when the btnFrom is clicked.
        /// </summary>
        private void btnFrom_Click(object sender, EventArgs e)
        {
            // Get the node data.
            var node = (Binding.Current as TicData).From;

            // Launch the details.
            Configuration.LaunchNodeDetails(node.Address);
        }

        /// <summary>
        /// Occurs when the btnOrigin is clicked.
        /// </summary>
        private void btnOrigin_Click(object sender, EventArgs e)
        {
            // Get the node data.
            var node = (Binding.Current as TicData).Origin;

            // Launch the details.
            Configuration.LaunchNodeDetails(node.Address);
        }
        #endregion

        #region Properties.
        /// <summary>
        /// Gets the configuration manager.
        /// </summary>
        protected ConfigManager Configuration
        {
            // Every form reads the same shared ConfigManager instance, so window positions and
            // node lookups go through one object.
            get { return Singleton<ConfigManager>.Instance; }
        }

        /// <summary>
        /// Gets the data binding object for the data we haver been given.
        /// </summary>
        protected BindingSource Binding
        {
            // Set only by the constructors. The parameterless constructor leaves it null, and
            // OnLoad and DetermineProtection use it without a check.
            get;
            private set;
        }

        /// <summary>
        /// Gets a reference to the parent helper of the current TIC data.
        /// </summary>
        protected TicDataHelper TicHelper
        {
            // This reads Binding.Current, so it follows the item at the current position.
            get { return (Binding.Current as TicData).Parent; }
        }

        /// <summary>
        /// Gets or sets the AppHelpHelper.
        /// </summary>
        protected AppHelpHelper AppHelp
        {
            get;
            set;
        }
        #endregion
    }
}
