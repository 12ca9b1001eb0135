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
    using WebGrease.Css.Extensions;
    
    #line 1 "..\..\Views\Platform\InstallSchema.cshtml"
    using Landevo.Platform;
    
    #line default
    #line hidden
    using Landevo.Platform.Objects;
    using Landevo.Platform.Web;
    using Microsoft.Web.Mvc;
    
    #line 3 "..\..\Views\Platform\InstallSchema.cshtml"
    using Landevo.Platform.Web.UI;
    
    #line default
    #line hidden
    using Landevo.Platform.Web.Utils;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Platform/InstallSchema.cshtml")]
    public class _Views_Platform_InstallSchema_cshtml : System.Web.Mvc.WebViewPage<Landevo.Platform.Web.UI.PlatformPageContext>
    {
        public _Views_Platform_InstallSchema_cshtml()
        {
        }
        public override void Execute()
        {

#line 5 "..\..\Views\Platform\InstallSchema.cshtml"
 		ViewBag.Title = "InstallSchema";
		
        
        
#line default
#line hidden
WriteLiteral("\r\n<style>\r\n    #body\r\n    {\r\n        margin-left: 15%;\r\n    }\r\n</style>\r\n" +
"Installing...\r\n\r\n");



#line 13 "..\..\Views\Platform\InstallSchema.cshtml"
  
            var error = Engine.UpgradeDatabase(Model.Session.Id);
            if (error.Success)
            {
                WriteLiteral("\t\t<div>Database upgraded successfully.</div>\r\n");
            }
            else
            {
				WriteLiteral("\t\t<div>");
				Write(error.ErrorMessage);
				WriteLiteral("</div>\r\n");
				WriteLiteral("\t\t<div>");
				Write(error.DebugMessage);
				WriteLiteral("</div>\r\n");
			}

            var model = System.IO.File.ReadAllText(Server.MapPath("~/App_Data/DynamixModel.js"));
            error = Engine.InstallPackage(Model.Session.Id, model);

			if (error.Success)
			{
				WriteLiteral("\t\t<div>Installed successfully.</div>\r\n");
            }
            else
            {
				WriteLiteral("\t\t<div>");
				Write(error.ErrorMessage);
				WriteLiteral("</div>\r\n");
				WriteLiteral("\t\t<div>");
				Write(error.DebugMessage);
				WriteLiteral("</div>\r\n");
			}        

#line default
#line hidden
WriteLiteral("\r\n");

        }
    }
}
#pragma warning restore 1591
