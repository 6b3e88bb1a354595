using System.Configuration;
using TalveTor.Logging.Enums;

namespace TalveTor.Logging.Config
{
    /// <summary>
    /// Custom configuration section that holds the logging settings.
    /// </summary>
    public class LogSettingsSection : ConfigurationSection
    {
        /// <summary>
        /// Gets the current instance of the <see cref="LogSettingsSection"/> from application configuration.
        /// </summary>
        public static LogSettingsSection GetConfig()
        {
            return (LogSettingsSection)ConfigurationManager.GetSection("talveTor/TalveTor.Logging");
        }

        /// <summary>
        /// The lowest level that is written to the log.
        /// </summary>
        [ConfigurationProperty("level", DefaultValue = LogLevel.Information)]
        public LogLevel Level
        {
            get { return (LogLevel)base["level"]; }
        }
    }
}
