#pragma warning disable 1591

namespace ASP
{
    #line 1 "..\..\Views\Platform\TestControls.cshtml"
    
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
    
    #line 3 "..\..\Views\Platform\TestControls.cshtml"
    using Landevo.Platform;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Views\Platform\TestControls.cshtml"
    using Landevo.Platform.Objects;
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Platform/TestControls.cshtml")]
    public class _Views_Platform_TestControls_cshtml : System.Web.Mvc.WebViewPage<Landevo.Platform.Web.UI.PlatformPageContext>
    {
        public _Views_Platform_TestControls_cshtml()
        {
        }
        public override void Execute()
        {

    	
    	#line 3 "..\..\Views\Platform\TestControls.cshtml"
      
	ViewBag.Title = "Test Page";

	
	#line default
	#line hidden
WriteLiteral("\r\n\r\n<div");

WriteLiteral(" ng-app=\"controls\"");

WriteLiteral(" ng-controller=\"Record\"");

WriteLiteral(">\r\n\t<form");

WriteLiteral(" name=\"formRecord\"");

WriteLiteral(">\r\n\t\t<div");

WriteLiteral(" class=\"pure-g-r\"");

WriteLiteral(">\r\n\t\t<div");

WriteLiteral(" class=\"pure-u-1-2\"");

WriteLiteral(" enz-field");

WriteLiteral(" field=\"Name\"");

WriteLiteral(" ng-model=\"record\"");

WriteLiteral(" form=\"formRecord\"");

WriteLiteral("></div>\r\n\t\t<div");

WriteLiteral(" class=\"pure-u-1-2\"");

WriteLiteral(" enz-field");

WriteLiteral(" field=\"DisplayAs\"");

WriteLiteral(" ng-model=\"record\"");

WriteLiteral(" form=\"formRecord\"");

WriteLiteral("></div>\r\n\t\t<div");

WriteLiteral(" class=\"pure-u-1-2\"");

WriteLiteral(" enz-field");

WriteLiteral(" field=\"ObjectName\"");

WriteLiteral(" ng-model=\"record\"");

WriteLiteral(" form=\"formRecord\"");

WriteLiteral("></div>\r\n\t\t<div");

WriteLiteral(" class=\"pure-u-1-2\"");

WriteLiteral(" enz-field");

WriteLiteral(" field=\"Length\"");

WriteLiteral(" ng-model=\"record\"");

WriteLiteral(" form=\"formRecord\"");

WriteLiteral("></div>\r\n\t\t</div>\r\n\t</form>\r\n");

WriteLiteral("\r\n\t");

WriteLiteral("\r\n\t");

WriteLiteral("\r\n</div>\r\n\r\n");

WriteLiteral("\r\n<script");

WriteLiteral(" lang=\"javascript\"");

WriteLiteral(">\r\n\tvar controls = angular.module(\"controls\", [\"enz.controls\"]);\r\n\tfunction" +
" Record($scope, $element, $compile) {\r\n\t\tvar result = ");

	
	#line 31 "..\..\Views\Platform\TestControls.cshtml"
Write(Html.Raw(JsonObject.SerializeForScript(Engine.Query(Model.Session.Id, "Select * From [FieldDef] Where ObjectName = 'FieldDef' and Name = 'Name'").Data)));

	
	#line default
	#line hidden
WriteLiteral(@"
		$scope.record = result[0];

		$scope.fields = [{Name: 'CreatedOn', IsSystemField : false}];

		$scope.displayButtons = [];
		$scope.displayButtons.push({ Label: 'Test', action: $scope.test });
	}
</script>
");

        }
    }
}
#pragma warning restore 1591
