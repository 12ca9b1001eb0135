#pragma warning disable 1591

namespace ASP
{
    #line 1 "..\..\Views\Platform\ReportBuilder.cshtml"
    using System.Data
    
    #line default
    #line hidden
    ;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Optimization;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using Landevo.Platform;
    using Landevo.Platform.Web;
    using Landevo.Platform.Web.Helpers;
    using Landevo.Platform.Web.UI;
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Platform/ReportBuilder.cshtml")]
    public partial class _Views_Platform_ReportBuilder_cshtml : System.Web.Mvc.WebViewPage<Landevo.Platform.Web.UI.PlatformPageContext>
    {
    }
}
#pragma warning restore 1591
