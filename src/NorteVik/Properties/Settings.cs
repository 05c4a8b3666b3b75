/*
 * Keeps two per-user settings, an activation flag and its message, which are read and written
 * through one shared instance. Until other values are stored, they default to False and the given
 * text.
 */
using System.Configuration;

namespace NorteVik.Properties
{
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that threads sharing Default access it under a lock.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool SoftwareActive
        {
            get { return (bool)this["SoftwareActive"]; }
            set { this["SoftwareActive"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("This copy of NorteVik is not activated.")]
        public string DeactiveMessage
        {
            get { return (string)this["DeactiveMessage"]; }
            set { this["DeactiveMessage"] = value; }
        }
    }
}
