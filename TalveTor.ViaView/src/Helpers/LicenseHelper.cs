using TalveTor.Licensing;
using TalveTor.Licensing.Enums;
using TalveTor.ViaView.Properties;

namespace TalveTor.ViaView.Helpers
{
    /// <summary>
    /// Describes the licence for the main window's title.
    /// </summary>
    public static class LicenseHelper
    {
        /// <summary>
        /// A trial gives its length and the days left; a full licence gives its edition.
        /// </summary>
        public static string CaptionText(ProductLicense license)
        {
            ProductKey key = license.ProductKey;
            if (key.Type == LicenseType.Trial)
                return string.Format(AppStrings.SFC_TPS_ABT_TXT_TRIAL_INFO, key.TrialDays, key.TrialDaysRemaining, key.TrialDaysRemaining > 1 ? "s" : string.Empty);
            return string.Format(AppStrings.SFC_TPS_LGH_TXT_STANDARD, key.Edition);
        }
    }
}
