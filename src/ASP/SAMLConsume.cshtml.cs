#pragma warning disable 1591

namespace ASP
{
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
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Platform/SAMLConsume.cshtml")]
    public class _Views_Platform_SAMLConsume_cshtml : System.Web.Mvc.WebViewPage<dynamic>
    {
        public _Views_Platform_SAMLConsume_cshtml()
        {
        }
        public override void Execute()
        {

            
            #line 2 "..\..\Views\Platform\SAMLConsume.cshtml"
            
            #line default
            #line hidden
            
            #line 2 "..\..\Views\Platform\SAMLConsume.cshtml"
           
            ViewBag.Title = "SAMLConsume";


            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n<h2>SAML Consume</h2>\r\n");

        }
    }
}
#pragma warning restore 1591
