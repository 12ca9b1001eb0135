#pragma warning disable 1591

namespace ASP
{
    #line 2 "..\..\Views\Platform\ViewError.cshtml"
    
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
    
    #line 1 "..\..\Views\Platform\ViewError.cshtml"
    using Landevo.Platform.Objects;
    
    #line default
    #line hidden
    
    #line 7 "..\..\Views\Platform\ViewError.cshtml"
    using Landevo.Platform.Web.UI;
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Platform/ViewError.cshtml")]
    public class _Views_Platform_ViewError_cshtml : System.Web.Mvc.WebViewPage<Landevo.Platform.Web.UI.PlatformPageContext>
    {
        public _Views_Platform_ViewError_cshtml()
        {
        }
        public override void Execute()
        {

    	
    	#line 3 "..\..\Views\Platform\ViewError.cshtml"
      
	ViewBag.Title = "Error";

	
	#line default
	#line hidden
WriteLiteral("\r\n\r\n");

WriteLiteral("<div>\r\n");

	
	#line 9 "..\..\Views\Platform\ViewError.cshtml"
	var error = (Error)Model.Data;

	
	#line default
	#line hidden
WriteLiteral("\t<div");

WriteLiteral(" id=\"errorMessage\"");

WriteLiteral(">\r\n\t\t[");

	
	#line 11 "..\..\Views\Platform\ViewError.cshtml"
    Write(error.ErrorCode);

	
	#line default
	#line hidden
WriteLiteral("]\r\n");

WriteLiteral("\t\t");

	
	#line 13 "..\..\Views\Platform\ViewError.cshtml"
   Write(error.ErrorMessage);

	
	#line default
	#line hidden
WriteLiteral("\r\n\t</div>\r\n");

	
	#line 15 "..\..\Views\Platform\ViewError.cshtml"
	if (Request.IsLocal)
	{

	
	#line default
	#line hidden
WriteLiteral("\t\t\t<pre>\r\n");

	
	#line 17 "..\..\Views\Platform\ViewError.cshtml"
						Write(error.DebugMessage);

	
	#line default
	#line hidden
WriteLiteral("\r\n\t\t\t</pre>\r\n");

	
	#line 19 "..\..\Views\Platform\ViewError.cshtml"
	}
	
	#line default
	#line hidden
WriteLiteral("\r\n</div>\r\n<script");

WriteLiteral(" lang=\"javascript\"");

WriteLiteral(">\r\n\t$(function () {\r\n\t\t$(\"#errorMessage\").errorMessage();\r\n\t});\r\n</script>\r\n");

        }
    }
}
#pragma warning restore 1591
