#pragma warning disable 1591

namespace ASP
{
    using Microsoft.CSharp.RuntimeBinder;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Platform/RecordWithName.cshtml")]
    public class _Views_Platform_RecordWithName_cshtml : System.Web.Mvc.WebViewPage<Landevo.Platform.Web.UI.PlatformPageContext>
    {
        public _Views_Platform_RecordWithName_cshtml()
        {
        }
        public override void Execute()
        {
WriteLiteral("\r\n");

            
            #line 2 "..\..\Views\Platform\RecordWithName.cshtml"
Write(Model.Controls.PageViewByName("RecordWithName", Model.Data.ObjectName, Model.Data.RecordName, Landevo.Platform.Objects.EnumAction.None, null));

            
            #line default
            #line hidden

        }
    }
}
#pragma warning restore 1591
