using System;
using System.IO;
using System.Web;
using System.Web.Helpers;
using System.Web.Mvc;
using System.Web.Mvc.Ajax;
using System.Web.Mvc.Html;
using System.Web.Routing;
using System.Web.Security;
using System.Web.UI;
using System.Web.WebPages;

#line 2 "..\..\Views\Platform\ChangePassword.cshtml"
using Landevo.Platform.Web.UI;

#line default
#line hidden
using Landevo.Platform;
using Landevo.Platform.Objects;
using Landevo.Platform.Web;
using RazorGenerator.Mvc;
namespace ASP {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Platform/ChangePassword.cshtml")]
    public class _Views_Platform_ChangePassword_cshtml : System.Web.Mvc.WebViewPage<PlatformPageContext>
    {
public _Views_Platform_ChangePassword_cshtml()
{
}
public override void Execute()
{
ViewBag.Title = "Change Password";

WriteLiteral("\r\n<link");

WriteLiteral(" rel=\"stylesheet\"");

WriteAttribute("href", Tuple.Create(" href=\"", 66), Tuple.Create("\"", 121)
			
#line 3 "..\..\Views\Platform\ChangePassword.cshtml"
, Tuple.Create(Tuple.Create("", 73), Tuple.Create<System.Object, System.Int32>(SystemVars.CDNBaseUrl
			
#line default
#line hidden
, 73), false)
, Tuple.Create(Tuple.Create("", 95), Tuple.Create("/vendor_js/mocha/mocha.css", 95), true)
);

WriteLiteral(" />\r\n<script");

WriteAttribute("src", Tuple.Create(" src=\"", 134), Tuple.Create("\"", 187)
			
#line 4 "..\..\Views\Platform\ChangePassword.cshtml"
, Tuple.Create(Tuple.Create("", 140), Tuple.Create<System.Object, System.Int32>(SystemVars.CDNBaseUrl
			
#line default
#line hidden
, 140), false)
, Tuple.Create(Tuple.Create("", 162), Tuple.Create("/vendor_js/mocha/mocha.js", 162), true)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script>\r\n<script");

WriteAttribute("src", Tuple.Create(" src=\"", 230), Tuple.Create("\"", 285)
			
#line 5 "..\..\Views\Platform\ChangePassword.cshtml"
, Tuple.Create(Tuple.Create("", 236), Tuple.Create<System.Object, System.Int32>(SystemVars.CDNBaseUrl
			
#line default
#line hidden
, 236), false)
, Tuple.Create(Tuple.Create("", 258), Tuple.Create("/vendor_js/should/should.js", 258), true)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script>\r\n<script");

WriteAttribute("src", Tuple.Create(" src=\"", 328), Tuple.Create("\"", 402)
			
#line 6 "..\..\Views\Platform\ChangePassword.cshtml"
, Tuple.Create(Tuple.Create("", 334), Tuple.Create<System.Object, System.Int32>(SystemVars.CDNBaseUrl
			
#line default
#line hidden
, 334), false)
, Tuple.Create(Tuple.Create("", 356), Tuple.Create("/application_js/unittest/changepasswordtest.js", 356), true)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script>\r\n");

WriteLiteral("\t<div");

WriteLiteral(" ng-app=\"AppChangePassword\"");

WriteLiteral(" ng-controller=\"ResetPasswordController\"");

WriteLiteral(">\r\n\r\n\t\t<div");

WriteLiteral(" class=\"changePasswordDiv\"");

WriteLiteral(">\r\n\t\t\t<form");

WriteLiteral(" class=\"pure-form pure-form-aligned\"");

WriteLiteral(">\r\n\t\t\t\t<fieldset>\r\n\t\t\t\t\t<legend>");

#line 12 "..\..\Views\Platform\ChangePassword.cshtml"
      Write(ViewBag.Title);

#line default
#line hidden
WriteLiteral("</legend>\r\n\t\t\t\t\t<span");

WriteLiteral(" id=\"errorMessage\"");

WriteLiteral(" ng-show=\"ErrorMessage\"");

WriteLiteral(">{{ErrorMessage}}</span>\r\n\t\t\t\t\t<div");

WriteLiteral(" ng-hide=\"success\"");

WriteLiteral(">\r\n\t\t\t\t\t\t<div");

WriteLiteral(" class=\"pure-control-group\"");

WriteLiteral(">\r\n\t\t\t\t\t\t\t<label");

WriteLiteral(" for=\"securityQuestion\"");

WriteLiteral(">Security Question</label>\r\n\t\t\t\t\t\t\t<select");

WriteLiteral(" id=\"securityQuestion\"");

WriteLiteral(" ng-model=\"data.SecurityQuestion\"");

WriteLiteral(" required");

WriteLiteral(" ng-options=\"q.Label as q.Value for q in SecurityQuestions\"");

WriteLiteral(" title=\"You can change security question\"");

WriteLiteral("></select>\r\n\t\t\t\t\t\t</div>\r\n\r\n\t\t\t\t\t\t<div");

WriteLiteral(" class=\"pure-control-group\"");

WriteLiteral(">\r\n\t\t\t\t\t\t\t<label");

WriteLiteral(" for=\"securityAnswer\"");

WriteLiteral(">Security Answer</label>\r\n\t\t\t\t\t\t\t<input");

WriteLiteral(" id=\"securityAnswer\"");

WriteLiteral(" type=\"password\"");

WriteLiteral(" required");

WriteLiteral(" ng-model=\"data.SecurityAnswer\"");

WriteLiteral(" />\r\n\t\t\t\t\t\t</div>\r\n\r\n\t\t\t\t\t\t<div");

WriteLiteral(" class=\"pure-control-group\"");

WriteLiteral(">\r\n\t\t\t\t\t\t\t<label");

WriteLiteral(" for=\"oldPassword\"");

WriteLiteral(">Current Password</label>\r\n\t\t\t\t\t\t\t<input");

WriteLiteral(" id=\"oldPassword\"");

WriteLiteral(" type=\"password\"");

WriteLiteral(" ng-model=\"data.OldPassword\"");

WriteLiteral(" />\r\n\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t<div");

WriteLiteral(" class=\"pure-control-group\"");

WriteLiteral(">\r\n\t\t\t\t\t\t\t<label");

WriteLiteral(" for=\"newPassword\"");

WriteLiteral(">New Password</label>\r\n\t\t\t\t\t\t\t<input");

WriteLiteral(" id=\"newPassword\"");

WriteLiteral(" type=\"password\"");

WriteLiteral(" ng-model=\"data.NewPassword\"");

WriteLiteral(" />\r\n\t\t\t\t\t\t</div>\r\n\r\n\t\t\t\t\t\t<div");

WriteLiteral(" class=\"pure-control-group\"");

WriteLiteral(">\r\n\t\t\t\t\t\t\t<label");

WriteLiteral(" for=\"confirmPassword\"");

WriteLiteral(">Confirm Password</label>\r\n\t\t\t\t\t\t\t<input");

WriteLiteral(" id=\"confirmPassword\"");

WriteLiteral(" type=\"password\"");

WriteLiteral(" ng-model=\"data.ConfirmPassword\"");

WriteLiteral(" />\r\n\t\t\t\t\t\t</div>\r\n\t\t\t\t\t</div>\r\n\t\t\t\t\t<div");

WriteLiteral(" class=\"pure-controls\"");

WriteLiteral(">\r\n\t\t\t\t\t\t<button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" ng-click=\"SavePassword()\"");

WriteLiteral(" ng-disabled=\"!data.NewPassword || data.NewPassword != data.ConfirmPassword\"");

WriteLiteral(" class=\"pure-button pure-button-primary\"");

WriteLiteral(">Save</button>\r\n\t\t\t\t\t</div>\r\n\t\t\t\t</fieldset>\r\n\t\t\t</form>\r\n\t\t</div>\r\n\t</div>\r\n");

WriteLiteral("    <div");

WriteLiteral(" id=\"mocha\"");

WriteLiteral(" ></div>\r\n");

WriteLiteral("\t<script");

WriteLiteral(" lang=\"javascript\"");

WriteLiteral(">\r\n\t\tvar appChangePassword = angular.module('AppChangePassword', []);\r\n\t\tappChangePassword.controller('ResetPasswordController', ['$scope', '$timeout', function ($scope, $timeout) {\r\n\t\t\tShowProcessing();\r\n\t\t\t$scope.success = false;\r\n\t\t\t$scope.data = { NewPassword: '', ConfirmPassword: '', OldPassword: '', SecurityQuestion: '");

#line 62 "..\..\Views\Platform\ChangePassword.cshtml"
                              Write(HttpUtility.JavaScriptStringEncode(Model.Session.LoggedInUser.SecurityQuestion));

#line default
#line hidden
WriteLiteral("', SecurityAnswer: '");

#line 62 "..\..\Views\Platform\ChangePassword.cshtml"

#line default
#line hidden
WriteLiteral("', };\r\n\t\t\tvar picklist = ");

#line 63 "..\..\Views\Platform\ChangePassword.cshtml"
       Write(Html.Raw(JsonObject.SerializeForScript(Engine.RetrieveSystemPicklist("SecurityQuestions", string.Empty).Data)));

#line default
#line hidden
WriteLiteral(";\r\n\t\t\t$scope.SecurityQuestions = (picklist && picklist.PickListValues) ? JSON.pa" +
"rse(picklist.PickListValues).Unrelated : ['No Question Found'];//.split(\';\')\r\n\t\t\t" +
"HideProcessing();\r\n\t\t\t$scope.SavePassword = function () {\r\n\t\t\t\tShowProcessing();" +
"\r\n\t\t\t\t$scope.ErrorMessage = \'\';\r\n\t\t\t\tEngine.post(\'");

#line 69 "..\..\Views\Platform\ChangePassword.cshtml"
                   Write(SystemVars.ApplicationPath);

#line default
#line hidden
WriteLiteral(@"/api/identity', { action: 'ChangePassword', Data: $scope.data },
				function (error) {
					if (error.Success) {
						$scope.success = true;
						$scope.ErrorMessage = error.ErrorMessage;
						$(""#errorMessage"").html(error.ErrorMessage).infoMessage();
					}
					else {
						$scope.ErrorMessage = error.ErrorMessage;
						$(""#errorMessage"").html(error.ErrorMessage).errorMessage();
					}
					$scope.$apply();
				}
			);
			}
		}]); 
        
	</script>
");

}
    }
}
#pragma warning restore 1591
