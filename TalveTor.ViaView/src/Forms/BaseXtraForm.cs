using DevExpress.XtraEditors;
using TalveTor.ViaView.Helpers;
using TalveTor.ViaView.Models;

namespace TalveTor.ViaView.Forms
{
    /// <summary>
    /// Base of the program's dialogs: gives them the F1 help helper, ready before OnLoad, and the
    /// shared configuration.
    /// </summary>
    public class BaseXtraForm : XtraForm
    {
        public BaseXtraForm()
        {
            AppHelp = new AppHelpHelper();
        }

        protected AppHelpHelper AppHelp { get; private set; }

        protected ConfigManager Configuration
        {
            get { return Singleton<ConfigManager>.Instance; }
        }
    }
}
