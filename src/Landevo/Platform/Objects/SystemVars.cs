using System.Configuration;

namespace Landevo.Platform.Objects
{
    /// <summary>Site-wide settings, read from the appSettings of Web.config.</summary>
    public static class SystemVars
    {
        public static string CDNBaseUrl { get { return Setting("CDNBaseUrl", ""); } }
        public static string PlatformPath { get { return Setting("PlatformPath", ""); } }
        public static string ApplicationPath { get { return Setting("ApplicationPath", ""); } }
        public static string ApplicationBaseUrl { get { return Setting("ApplicationBaseUrl", ""); } }

        public static string Setting(string name, string fallback)
        {
            return ConfigurationManager.AppSettings[name] ?? fallback;
        }
    }
}
