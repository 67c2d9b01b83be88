namespace BELTARIA.Agent.Console.Properties
{
    /// <summary>
    /// The console's user settings (the designer-style Settings class); saved on exit.
    /// </summary>
    internal sealed partial class Settings : System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)System.Configuration.ApplicationSettingsBase.Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }
    }
}
