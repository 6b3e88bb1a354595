using System;
using System.Configuration;
using System.Text;
using TalveTor.Licensing.Properties;

namespace TalveTor.Licensing.Config
{
    /// <summary>
    /// Custom configuration section that stores the licensed products.
    /// </summary>
    public class LicensingSettingsSection : ConfigurationSection
    {
        /// <summary>
        /// Gets the current instance of the <see cref="LicensingSettingsSection"/> from application configuration.
        /// </summary>
        public static LicensingSettingsSection GetConfig()
        {
            // Returns null when the section is not declared in the configuration file; the cast
            // throws if it is declared with another section type.
            return (LicensingSettingsSection)ConfigurationManager.GetSection("talveTor/TalveTor.Licensing");
        }


        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            StringBuilder data = new StringBuilder();
            data.AppendLine(Resources.lbl_TS_Section);
            data.Append(Products);

            return data.ToString();
        }

        /// <summary>
        /// The collections of all products.
        /// </summary>
        [ConfigurationProperty("products", IsDefaultCollection = false)]
        public ProductCollection Products
        {
            // IsDefaultCollection is false, so entries must sit inside an explicit products
            // element.
            get { return (ProductCollection)base["products"]; }
        }
    }
}
