using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace TalveTor.ViaView.Controls
{
    /// <summary>
    /// The bar above the open pane that shows its title in bold, with an optional tooltip. Its
    /// Appearance back color is used when Options.UseBackColor is set.
    /// </summary>
    public class TitleBar : XtraUserControl
    {
        private readonly Label titleLabel;
        private readonly System.Windows.Forms.ToolTip toolTip;
        private string toolTipText;

        public TitleBar()
        {
            titleLabel = new Label
            {
                Dock = DockStyle.Fill,
                AutoEllipsis = true,
                TextAlign = ContentAlignment.MiddleLeft,
                Padding = new Padding(6, 0, 0, 0),
                Font = new Font("Tahoma", 11F, FontStyle.Bold),
                ForeColor = SystemColors.HighlightText
            };
            Controls.Add(titleLabel);
            toolTip = new System.Windows.Forms.ToolTip();
            toolTipText = string.Empty;
        }

        public string Title
        {
            get { return titleLabel.Text; }
            set { titleLabel.Text = value; }
        }

        public string ToolTip
        {
            get { return toolTipText; }
            set
            {
                toolTipText = value ?? string.Empty;
                toolTip.SetToolTip(titleLabel, toolTipText);
            }
        }

        public string ToolTipTitle
        {
            get { return toolTip.ToolTipTitle; }
            set { toolTip.ToolTipTitle = value ?? string.Empty; }
        }

        protected override void OnCreateControl()
        {
            if (Appearance.Options.UseBackColor)
                BackColor = Appearance.BackColor;
            base.OnCreateControl();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
