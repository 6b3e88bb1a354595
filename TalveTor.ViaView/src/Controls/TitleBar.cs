using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace TalveTor.ViaView.Controls
{
    /// <summary>
    /// The bar above the open pane that shows its title in bold. Its
    /// Appearance back color is used when Options.UseBackColor is set.
    /// </summary>
    public class TitleBar : XtraUserControl
    {
        private readonly Label titleLabel;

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
        }

        public string Title
        {
            get { return titleLabel.Text; }
            set { titleLabel.Text = value; }
        }

        public string ToolTip { get; set; }

        public string ToolTipTitle { get; set; }

        protected override void OnCreateControl()
        {
            if (Appearance.Options.UseBackColor)
                BackColor = Appearance.BackColor;
            base.OnCreateControl();
        }
    }
}
