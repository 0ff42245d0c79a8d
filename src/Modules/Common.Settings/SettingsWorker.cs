/*
 * Reads feature switches from appSettings in the application config.
 */
using System.Configuration;

namespace Common.Settings
{
    public class SettingsWorker
    {
        public static SettingsWorker Instance { get; } = new SettingsWorker();

        public bool IsLensCorrectionEnabled()
        {
            return IsEnabled("LensCorrection");
        }

        public bool IsColorTemperatureEnabled()
        {
            return IsEnabled("ColorTemperature");
        }

        public bool IsFaceEnhancerEnabled()
        {
            return IsEnabled("FaceEnhancer");
        }

        private static bool IsEnabled(string setting)
        {
            // A missing or unparsable value fails TryParse and counts as enabled, so only a value
            // that parses to false, such as "False", turns a feature off.
            return !bool.TryParse(ConfigurationManager.AppSettings[setting], out var isEnabled) || isEnabled;
        }
    }
}
