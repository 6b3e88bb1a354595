/*
 * Shows one packed message at a time from a BindingSource, with header labels bound to the current
 * message's properties and status bar captions refreshed whenever the binding's current item
 * changes. Nav bar items carry pane types in their Tag, and a click on one builds that pane into
 * panlContent through OpenPane, replacing the previous pane. The ribbon's Back and Forward items
 * move the binding position, and DetermineProtection then enables them to match. OnLoad needs a
 * binding whose current item is a PackedMessage, because the message helper, captions and bindings
 * are all read from it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;

using TalveTor.Fts.Common;
using TalveTor.Fts.Common.Helpers;
using TalveTor.Fts.Common.Messages;
using TalveTor.ViaView.Helpers;
using TalveTor.ViaView.Panes;

namespace TalveTor.ViaView.Forms
{
    public partial class PackedMsgForm : RibbonForm
    {
        /// <summary>
        /// The pane currently hosted in panlContent; it stays null until the first OpenPane call.
        /// </summary>
        private BaseMsgPane activePane;

        public PackedMsgForm()
        {
            activePane = null;

            InitializeComponent();

            this.Binding = null;
        }

        public PackedMsgForm(BindingSource binding)
        {
            activePane = null;

            InitializeComponent();

            this.Binding = binding;
        }

        /// <summary>
        /// With Count 5, Position 0 disables Back and enables Forward, and Position 4 does the
        /// reverse; with Count 1 both are disabled.
        /// </summary>
        protected void DetermineProtection()
        {
            this.iBack.Enabled = this.Binding.Position > 0;
            this.iForward.Enabled = this.Binding.Position < (this.Binding.Count - 1);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.Hide();

            this.AppHelp = new AppHelpHelper();
            this.AppHelp.SetHelpInfo("MSGView.chm", this, this.navBarControl, this.ribbonControl);

            // MessageHelper is read through the current message's Parent, so the binding must
            // already point at a PackedMessage here.
            MessageHelper.LoadMessages(true);

            this.Binding.CurrentChanged += new EventHandler(Binding_CurrentChanged);
            // Called once by hand so the type label and status captions show the starting message
            // and not the designer's placeholder text.
            this.Binding_CurrentChanged(this.Binding, EventArgs.Empty);

            this.Text = string.Format("Packed Message Viewer - {0}", MessageHelper.FileName);
            this.groupHeaderInfo.Text = string.Format("Packed Message Viewer - {0}", MessageHelper.FileName);

            // Formatting is turned on so the "d" format string applies, giving a short date.
            this.lblDate.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.Binding, "DateTime", true, DataSourceUpdateMode.OnValidation, null, "d"));
            this.lblFrom.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.Binding, "OriginAddress"));
            this.lblTo.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.Binding, "DestinationAddress"));
            this.lblSubject.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.Binding, "Subject"));
            this.lblCost.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.Binding, "Cost"));
            this.lblAreaName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.Binding, "ReadDetails.AreaName"));
            this.lblAttributes.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.Binding, "AttributeAsString"));
            this.lblID.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.Binding, "ID"));

            ResourceHelper.LoadPackedMsgsRibbon32(this.ribbonImagesLarge);
            ResourceHelper.LoadPackedMsgsRibbon16(this.ribbonImagesSmall);
            ResourceHelper.LoadPackedMsgsNavBar32(this.navBarImagesLarge);

            this.Configuration.RestoreFormFromRegistry(this, "PackedMsgForm");

            // These tags are read back in navBarControl_LinkClicked and instantiated by OpenPane,
            // so each type must derive from BaseMsgPane and have a parameterless constructor.
            this.ContentBarItem.Tag = typeof(PackedMsgBodyPane);
            this.IndexInfoItem.Tag = typeof(PackedMsgIndexPane);
            this.ControlAItem.Tag = typeof(PackedMsgCtrlAPane);
            this.SeenByItem.Tag = typeof(PackedMsgSeenByPane);
            this.PathItem.Tag = typeof(PackedMsgPathPane);

            this.DetermineProtection();

            this.GeneralGroup.SelectedLink = this.ContentBarItem.Links[0];
            // Clicking the Content link raises LinkClicked, which opens the body pane as the first
            // view.
            this.ContentBarItem.Links[0].PerformClick();
        }

        void Binding_CurrentChanged(object sender, EventArgs e)
        {
            PackedMessage msg = this.Binding.Current as PackedMessage;

            this.lblMsgType.Text = msg.ReadDetails.IsEchomail ? "Echomail" : "Netmail";

            // The count shows the message's own ID against the binding's Count, not the binding
            // position.
            this.siInfo.Caption = string.Format("Message {0} of {1}", msg.ID, this.Binding.Count);
            this.siMsgSize.Caption = string.Format("Message Size {0}", msg.Size);
            this.siCtrlAInfo.Caption = string.Format("CtrlA Info {0} lines", msg.ControlLineProcessor.CtlALineCount);
            this.siSBInfo.Caption = string.Format("SeenBy Info {0} Records", msg.ControlLineProcessor.SeenByAddresses.Addresses.Count);
            this.siPathInfo.Caption = string.Format("Path Info {0} Records", msg.ControlLineProcessor.PathAddresses.Addresses.Count);
        }

        protected override void OnClosed(EventArgs e)
        {
            this.AppHelp.ResetShowHelp(this, this.navBarControl, this.ribbonControl);
            // Detaching matters because the binding holds a reference to this handler and would
            // otherwise keep calling it after the form closes.
            this.Binding.CurrentChanged -= new EventHandler(Binding_CurrentChanged);

            if (this.activePane != null)
                this.activePane.Deactivate();

            this.Configuration.SaveFormToRegistry(this, "PackedMsgForm");

            base.OnClosed(e);
        }

        /// <summary>
        /// The new pane is appended, so when two panes are present the older one sits at index 0;
        /// it is deactivated, removed and disposed before the new pane is activated. On the first
        /// call only one control exists and nothing is removed.
        /// </summary>
        protected void OpenPane(Type paneType)
        {
            this.activePane = System.Activator.CreateInstance(paneType) as BaseMsgPane;
            this.activePane.Dock = DockStyle.Fill;
            this.panlContent.Controls.Add(this.activePane);

            if (this.panlContent.Controls.Count > 1)
            {
                BaseMsgPane oldPane = this.panlContent.Controls[0] as BaseMsgPane;
                oldPane.Deactivate();
                this.panlContent.Controls.Remove(oldPane);
                oldPane.Dispose();
            }

            this.activePane.Activate(this.Binding);
        }

        private void navBarControl_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            this.OpenPane(e.Link.Item.Tag as Type);
        }

        /// <summary>
        /// Items are dispatched by Name; status items match no case and only reach
        /// DetermineProtection.
        /// </summary>
        private void ribbonControl_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (e.Item == null)
                return;

            switch (e.Item.Name)
            {
                case ("iExit"):
                    this.Close();
                    break;

                case ("iBack"):
                    // Bounds are rechecked here because the Alt+Up and Alt+Down shortcuts route
                    // through this handler. A successful move raises CurrentChanged, which
                    // refreshes the captions.
                    if (this.Binding.Position > 0)
                        this.Binding.MovePrevious();
                    break;

                case ("iForward"):
                    // Position + 1 < Count is the same bound that DetermineProtection uses to
                    // enable Forward.
                    if (this.Binding.Position + 1 < this.Binding.Count)
                        this.Binding.MoveNext();
                    break;
            }

            this.DetermineProtection();
        }

        private void btnFrom_Click(object sender, EventArgs e)
        {
            this.Configuration.LaunchNodeDetails((this.Binding.Current as PackedMessage).OriginAddress);
        }

        private void btnTo_Click(object sender, EventArgs e)
        {
            this.Configuration.LaunchNodeDetails((this.Binding.Current as PackedMessage).DestinationAddress);
        }

        protected Helpers.ConfigManager Configuration
        {
            get { return Models.Singleton<Helpers.ConfigManager>.Instance; }
        }

        protected BindingSource Binding { get; private set; }

        /// <summary>
        /// Gets the <see cref="PackedMessageHelper"/> containing the active <see cref="PackedMessage"/>
        /// </summary>
        /// <value>The message helper.</value>
        protected PackedMessageHelper MessageHelper
        {
            // Re-read on every access, so it follows the current message as the binding moves.
            get { return (this.Binding.Current as PackedMessage).Parent; }
        }

        protected AppHelpHelper AppHelp { get; set; }
    }
}
