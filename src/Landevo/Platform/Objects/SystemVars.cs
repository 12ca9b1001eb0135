using System.Configuration;
using System.Web;

namespace Landevo.Platform.Objects
{
    /// <summary>Site-wide settings, read from the appSettings of Web.config. The paths that pages put before
    /// "/page" or "/api/..." default to this site's own root URL.</summary>
    public static class SystemVars
    {
        public static string CDNBaseUrl { get { return Setting("CDNBaseUrl", ""); } }
        public static string PlatformPath { get { return Setting("PlatformPath", SiteUrl); } }
        public static string ApplicationPath { get { return Setting("ApplicationPath", SiteUrl); } }
        public static string ApplicationBaseUrl { get { return Setting("ApplicationBaseUrl", SiteUrl); } }

        /// <summary>The setting, or the fallback where it is missing or empty.</summary>
        public static string Setting(string name, string fallback)
        {
            var value = ConfigurationManager.AppSettings[name];
            return string.IsNullOrEmpty(value) ? fallback : value;
        }

        private static string SiteUrl
        {
            get
            {
                var request = HttpContext.Current.Request;
                return request.Url.GetLeftPart(System.UriPartial.Authority) + request.ApplicationPath.TrimEnd('/');
            }
        }
    }
}
