using System.Configuration;

namespace YT2MP3.Properties
{
    /// <summary>
    /// Application settings, saved apart from Settings.conf when the main window closes
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings _defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return _defaultInstance; }
        }
    }
}
