/*
 * Each typed property reads and writes the base class indexer under its own name, so renaming a
 * property means changing its string key too, or the lookup fails; the DefaultSettingValue text is
 * converted to the property type until a user value is saved.
 */
using System.Configuration;

namespace BELTARIA.TaskManagement.Properties
{
    /// <summary>
    /// User settings of the task management app: window size and language. Saved
    /// on exit (App.OnExit).
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the one shared instance so that reads and writes through Default are
        /// serialized across threads.
        /// </summary>
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool ManualSize
        {
            get { return (bool)this["ManualSize"]; }
            set { this["ManualSize"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1920")]
        public double LastScreenWidth
        {
            get { return (double)this["LastScreenWidth"]; }
            set { this["LastScreenWidth"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1080")]
        public double LastScreenHeight
        {
            get { return (double)this["LastScreenHeight"]; }
            set { this["LastScreenHeight"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("en-US")]
        public string Language
        {
            get { return (string)this["Language"]; }
            set { this["Language"] = value; }
        }
    }
}
