using System.IO;
using System.Windows.Forms;
using DevExpress.XtraBars;
using TalveTor.ViaView.Enums;
using TalveTor.ViaView.Events;
using TalveTor.ViaView.Helpers;
using TalveTor.ViaView.Models;

namespace TalveTor.ViaView.Panes
{
    /// <summary>
    /// Default pane for any file that no other pane claims: the file of the active selection shown
    /// as text or hex through the shared ByteViewer. A pane built on it that has its own main
    /// control (a network's node, point, echo or file list) adds the Native view of that control,
    /// and keeps Text and Hex for the list's source file.
    /// </summary>
    public class RawPane : BaseViewerPane
    {
        private System.ComponentModel.IContainer components;

        public RawPane()
        {
            components = null;
            InitializeComponent();
            RegistryPaneName = "RawPane";
        }

        public override void Activate(bool wasActive)
        {
            base.Activate(wasActive);
            AppHelp.SetHelpInfo(HelpKeyword, Viewer);

            // Without a main control there is nothing to show natively, so the Native item is hidden
            // and a stored or default Native mode becomes Text.
            bool hasNative = GetMainControl() != null;
            ViewerPaneMenu.ItemLinks[0].Item.Visibility = hasNative ? BarItemVisibility.Always : BarItemVisibility.Never;

            // The mode is read back only on the first activation; a refresh keeps the current one.
            // Assigning it always reloads the data, as the file or list may have changed.
            ViewerMode mode = wasActive ? ViewerMode
                : (ViewerMode)Configuration.GetValue(Path.Combine(ConfigManager.CONFIG_PANE_KEY, RegistryPaneName), "ViewerMode",
                                                     (int)(hasNative ? ViewerMode.Native : ViewerMode.Text));
            ViewerMode = mode == ViewerMode.Native && !hasNative ? ViewerMode.Text : mode;

            string fileName = Details.ActiveParameters.FileName;
            MainForm.siInfo.Caption = string.Format("{0:n0} bytes", File.Exists(fileName) ? new FileInfo(fileName).Length : 0);
        }

        public override void Deactivate()
        {
            // Stores the viewer mode under this pane's key, where Activate reads it back.
            SaveToRegistry(null, null);
            base.Deactivate();
        }

        protected override void OnRetrieveData(RetrieveDataEventArgs args)
        {
            string fileName = Details.ActiveParameters.FileName;
            switch (ViewerMode)
            {
                case ViewerMode.Hex:
                    // A list whose source file has gone (or was never set) shows an empty dump.
                    args.Data = File.Exists(fileName) ? File.ReadAllBytes(fileName) : new byte[0];
                    break;
                case ViewerMode.Text:
                    args.Lines.AddRange(ReadLinesAll(fileName));
                    break;
            }
            base.OnRetrieveData(args);
        }

        protected virtual string HelpKeyword
        {
            get { return AppHelpHelper.HTML_ORGANIZATION_OTHERFILES_NATIVE; }
        }

        /// <summary>The name of the list a derived pane shows natively, e.g. "Node list".</summary>
        protected virtual string ListCaption
        {
            get { return string.Empty; }
        }

        protected override string PaneCaption
        {
            get
            {
                // A network list names itself, its network and its source file; Text and Hex keep
                // the viewer caption.
                NetworkItem network = Details.ActiveParameters.NetworkItem;
                return ViewerMode != ViewerMode.Native || network == null ? base.PaneCaption
                    : ComposeCaption(ListCaption, network.NetworkName, Details.ActiveParameters.JustFileName);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // RawPane
            // 
            this.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "RawPane";
            this.Size = new System.Drawing.Size(740, 294);
            this.ResumeLayout(false);
        }
    }
}
