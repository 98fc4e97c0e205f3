using System.Configuration;

namespace MELRERO.Protect.Forms.Properties
{
    /// <summary>
    /// The forms' application settings (user scope), read and saved through the configuration system.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings DefaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return DefaultInstance; }
        }
    }
}
