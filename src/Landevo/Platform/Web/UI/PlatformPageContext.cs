using Landevo.Platform.Objects;
using Landevo.Platform.Web.Helpers;

namespace Landevo.Platform.Web.UI
{
    /// <summary>The model of a platform page: the signed-in session (null when nobody is), the page's data
    /// (its query string under "params"), and the server-side controls.</summary>
    public class PlatformPageContext
    {
        public Session Session { get; set; }
        public dynamic Data { get; set; }
        public Controls Controls { get; set; }
    }
}
