namespace TalveTor.ViaView.Properties
{
    /// <summary>
    /// The texts of the licence and about dialog, and the licence file's extension.
    /// </summary>
    public static class AppStrings
    {
        public const string SFC_TPS_HLP_CONTROLS_FORMS_LICENSE_FORM = Helpers.AppHelpHelper.HTML_LICENSING;
        /// <summary>
        /// Includes the dot, as Path.ChangeExtension accepts.
        /// </summary>
        public const string SFC_TPS_EXT_VLIC = ".vlic";
        public const string SFC_TPS_CTL_CAP_TTL_ABOUT = "About ViaView";
        public const string SFC_TPS_CTL_CAP_TTL_LICENSE = "ViaView License";
        public const string SFC_TPS_CTL_CAP_TTL_LICENSE_INFORMATION = "License Information";
        public const string SFC_TPS_CTL_CAP_TTL_ALERT = "License Alert";
        public const string SFC_TPS_LGH_TXT_ABOUT_FORMAT = "Version: {0}\r\n{1}";
        public const string SFC_TPS_ERR_TXT_ABOUT_VALID_BODY = "Product ID: {0}\r\nProduct key: {1}\r\nLicense: {2}\r\nRegistered to: {3}\r\nRegistration number: {4}";
        /// <summary>
        /// Here and in the bodies below, {0} is the licence file's path.
        /// </summary>
        public const string SFC_TPS_ERR_TXT_ERROR_BODY = "The license file '{0}' could not be read. ViaView will close.";
        public const string SFC_TPS_ERR_TXT_INVALID_BODY = "The license file '{0}' is not valid. ViaView will close.";
        public const string SFC_TPS_ERR_TXT_NOTFOUND_BODY = "No license file was found. ViaView needs its license file at '{0}' and will close.";
        public const string SFC_TPS_ERR_TXT_WRONGPROD_BODY = "The license file '{0}' belongs to another product. ViaView will close.";
        /// <summary>
        /// {0} is the trial's total length in days.
        /// </summary>
        public const string SFC_TPS_ERR_TXT_EXPIRED_BODY = "The {0} day trial period of ViaView has expired. ViaView will close.";
        /// <summary>
        /// {2} follows "day", so it takes the plural ending: (30, 5, "s") gives "Trial version (30
        /// days), 5 days remaining".
        /// </summary>
        public const string SFC_TPS_ABT_TXT_TRIAL_INFO = "Trial version ({0} days), {1} day{2} remaining";
        public const string SFC_TPS_LGH_TXT_STANDARD = "{0} Edition";
    }
}
