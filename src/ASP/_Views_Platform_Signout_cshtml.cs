#pragma warning disable 1591

namespace ASP
{
    #line 2 "..\..\Views\Platform\Signout.cshtml"
    
    #line default
    #line hidden
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Optimization;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using WebMatrix.Data;
    using WebMatrix.WebData;
    
    #line 5 "..\..\Views\Platform\Signout.cshtml"
    using Landevo.Platform;
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Platform/Signout.cshtml")]
    public class _Views_Platform_Signout_cshtml : System.Web.Mvc.WebViewPage<dynamic>
    {
        public _Views_Platform_Signout_cshtml()
        {
        }
        public override void Execute()
        {

    	
    	#line 3 "..\..\Views\Platform\Signout.cshtml"
      
	ViewBag.Title = "Signout";

	#line default
	#line hidden
WriteLiteral("\r\n");

        }
    }
}
#pragma warning restore 1591
