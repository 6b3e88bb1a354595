using System;
using System.IO;
using System.Windows.Forms;
using TalveTor.Licensing;
using TalveTor.Licensing.Enums;
using TalveTor.ViaView.Forms;
using TalveTor.ViaView.Helpers;
using TalveTor.ViaView.Models;
using TalveTor.ViaView.Properties;

namespace TalveTor.ViaView
{
    /// <summary>
    /// The program's start: loads the licence file beside the exe and runs the main window only
    /// on a valid licence; any other outcome shows the licence dialog and ends.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            ConfigManager configuration = Singleton<ConfigManager>.Instance;
            LicenseMode? problem = CheckLicense(configuration.License);
            if (problem.HasValue)
            {
                // Shown modal, so its OK button (a dialog result) closes it.
                using (var licenseForm = new LicenseForm { Mode = problem.Value })
                    licenseForm.ShowDialog();
                configuration.Logger.Stop();
            }
            else
            {
                // MainForm shuts the configuration down (temporary folder, log) when it closes.
                Application.Run(new MainForm());
            }
        }

        /// <summary>
        /// Returns the licence dialog's mode for a licence that can't be used, or null for one
        /// that can: a full licence, or a trial with days left.
        /// </summary>
        private static LicenseMode? CheckLicense(ProductLicense license)
        {
            string fileName = Path.ChangeExtension(Application.ExecutablePath, AppStrings.SFC_TPS_EXT_VLIC);
            switch (license.Load(fileName, MetaDataHelper.ProductID))
            {
                case LicenseLoadResult.Success:
                    bool expired = license.ProductKey.Type == LicenseType.Trial && license.ProductKey.TrialDaysRemaining <= 0;
                    return expired ? LicenseMode.TrialExpired : (LicenseMode?)null;
                case LicenseLoadResult.FileNotFound:
                    return LicenseMode.FileNotFound;
                case LicenseLoadResult.FileInvalid:
                    return LicenseMode.FileInvalid;
                case LicenseLoadResult.WrongProductID:
                    return LicenseMode.WrongProductID;
                default:
                    return LicenseMode.Error;
            }
        }
    }
}
