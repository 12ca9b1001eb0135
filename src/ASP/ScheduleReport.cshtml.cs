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
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Platform/ScheduleReport.cshtml")]
    public class _Views_Platform_ScheduleReport_cshtml : System.Web.Mvc.WebViewPage<Landevo.Platform.Web.UI.PlatformPageContext>
    {
        public _Views_Platform_ScheduleReport_cshtml()
        {
        }
        public override void Execute()
        {

            
            #line 2 "..\..\Views\Platform\ScheduleReport.cshtml"
            
            #line default
            #line hidden
            
            #line 2 "..\..\Views\Platform\ScheduleReport.cshtml"
             
            ViewBag.Title = "ScheduleReport";


            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");


            
            #line 6 "..\..\Views\Platform\ScheduleReport.cshtml"
  
    Landevo.Platform.Objects.Report report = Engine.RetrieveById(Model.Session.Id, (string)Model.Data["params"]["Id"]).Data as Landevo.Platform.Objects.Report;

            
            #line default
            #line hidden

            
            #line 9 "..\..\Views\Platform\ScheduleReport.cshtml"
 if (report != null) {
		
            
            #line default
            #line hidden
WriteLiteral("\t\t<h2>");

            Write(report.Name);

            WriteLiteral("</h2>\r\n");


            
            #line 11 "..\..\Views\Platform\ScheduleReport.cshtml"
	}

            
            #line default
            #line hidden
WriteLiteral("\r\n");

        }
    }
}
#pragma warning restore 1591
