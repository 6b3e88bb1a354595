using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraWaitForm;

namespace TalveTor.ViaView.Forms
{
    /// <summary>
    /// The small borderless "Please wait" window that the main form's splash screen manager shows
    /// while a folder loads or an import runs.
    /// </summary>
    public class WaitForm1 : WaitForm
    {
        private Label lblCaption;
        private Label lblDescription;
        private ProgressBar progressBar;

        public WaitForm1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The marquee bar animates without progress values. With no control box, the user cannot
        /// close the window.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCaption = new Label();
            this.lblDescription = new Label();
            this.progressBar = new ProgressBar();
            this.SuspendLayout();
            this.lblCaption.Font = new Font("Tahoma", 9.75F, FontStyle.Bold);
            this.lblCaption.Location = new Point(12, 10);
            this.lblCaption.Size = new Size(222, 18);
            this.lblCaption.Text = "Please Wait";
            this.lblDescription.Location = new Point(12, 30);
            this.lblDescription.Size = new Size(222, 16);
            this.lblDescription.Text = "Loading ...";
            this.progressBar.Location = new Point(12, 50);
            this.progressBar.Size = new Size(222, 12);
            this.progressBar.Style = ProgressBarStyle.Marquee;
            this.ClientSize = new Size(246, 73);
            this.Controls.Add(this.lblCaption);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "WaitForm1";
            this.Text = string.Empty;
            this.ResumeLayout(false);
        }
    }
}
