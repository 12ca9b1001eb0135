#pragma warning disable 1591

namespace ASP
{
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.WebPages;
    using System.Runtime.CompilerServices;
    using Microsoft.CSharp.RuntimeBinder;
    using Landevo.Platform;
    using Landevo.Platform.Objects;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [PageVirtualPath("~/Views/Platform/SetPassword.cshtml")]
    public class _Views_Platform_SetPassword_cshtml : System.Web.Mvc.WebViewPage<dynamic>
    {
        public _Views_Platform_SetPassword_cshtml()
        {
        }
        public override void Execute()
        {
            
            #line 1 "..\..\Views\Platform\SetPassword.cshtml"
                 
  ViewBag.Title = "SET PASSWORD";

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");

WriteLiteral("    <div ng-app");

WriteLiteral(" ng-controller=\"ResetPasswordController\"");

WriteLiteral(" class=\"controllerClass\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"resetPasswordDiv\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" class=\"field\"");

WriteLiteral(">\r\n                <label");

WriteLiteral(" class=\"inline yui3-u-1-8\"");

WriteLiteral("></label>\r\n                <span");

WriteLiteral(" id=\"errorMessage\"");

WriteLiteral(" class=\"yui3-u-1-4\"");

WriteLiteral(" ng-show=\"ErrorMessage\"");

WriteLiteral(">{{ErrorMessage}}</span>\r\n            </div>\r\n            <div");

WriteLiteral(" ng-hide=\"success\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"field\"");

WriteLiteral(">\r\n                    <label");

WriteLiteral(" class=\"inline yui3-u-1-8\"");

WriteLiteral(">Security Question</label>\r\n                    <select");

WriteLiteral(" class=\"yui3-u-1-4\"");

WriteLiteral(" ng-model=\"data.SecurityQuestion\"");

WriteLiteral(" required");

WriteLiteral(" ng-options=\"q.Label as q.Value for q in SecurityQuestions\"");

WriteLiteral("></select>\r\n                </div>\r\n                <div");

WriteLiteral(" class=\"field\"");

WriteLiteral(">\r\n                    <label");

WriteLiteral(" class=\"inline yui3-u-1-8\"");

WriteLiteral(">Security Answer</label>\r\n                    <input");

WriteLiteral(" type=\"password\"");

WriteLiteral(" class=\"yui3-u-1-4\"");

WriteLiteral(" required");

WriteLiteral(" ng-model=\"data.SecurityAnswer\"");

WriteLiteral(" />\r\n                </div>\r\n                <div");

WriteLiteral(" class=\"field\"");

WriteLiteral(">\r\n                    <label");

WriteLiteral(" class=\"inline yui3-u-1-8\"");

WriteLiteral(">New Password</label>\r\n                    <input");

WriteLiteral(" type=\"password\"");

WriteLiteral(" class=\"yui3-u-1-4\"");

WriteLiteral(" required");

WriteLiteral(" ng-model=\"data.NewPassword\"");

WriteLiteral(" />\r\n                </div>\r\n                <div");

WriteLiteral(" class=\"field\"");

WriteLiteral(">\r\n                    <label");

WriteLiteral(" class=\"inline yui3-u-1-8\"");

WriteLiteral(">Confirm Password</label>\r\n                    <input");

WriteLiteral(" type=\"password\"");

WriteLiteral(" class=\"yui3-u-1-4\"");

WriteLiteral(" required");

WriteLiteral(" ng-model=\"data.ConfirmPassword\"");

WriteLiteral(" />\r\n                </div>\r\n                <div>\r\n                    <label");

WriteLiteral(" class=\"inline yui3-u-1-8\"");

WriteLiteral("></label>\r\n                    <button");

WriteLiteral(" ng-click=\"SavePassword()\"");

WriteLiteral(" class=\"btnOrange\"");

WriteLiteral(" ng-disabled=\"!data.SecurityQuestion || !data.SecurityAnswer || !data.NewPassword ||" +
" data.NewPassword != data.ConfirmPassword\"");

WriteLiteral(">Submit</button>\r\n                </div>\r\n            </div>\r\n        </div>\r\n    " +
"</div>\r\n");

WriteLiteral("    <script");

WriteLiteral(" lang=\"javascript\"");

WriteLiteral(">\r\n        function ResetPasswordController($scope, $http) {\r\n            $scope.succe" +
"ss = false;\r\n            $scope.data = ");

            
            #line 57 "..\..\Views\Platform\SetPassword.cshtml"
                    Write(Html.Raw(Landevo.Platform.Objects.JsonObject.SerializeForScript(Model)));

            
            #line default
            #line hidden
WriteLiteral(";\r\n            var picklist = ");

            
            #line 58 "..\..\Views\Platform\SetPassword.cshtml"
                     Write(Html.Raw(JsonObject.SerializeForScript(Engine.RetrieveSystemPicklist("SecurityQuestions", string.Empty).Data)));

            
            #line default
            #line hidden
WriteLiteral(";\r\n            $scope.SecurityQuestions = (picklist && picklist.PickListValues) ? JSON.parse(pi" +
"cklist.PickListValues).Unrelated : ['No Question Found'];\r\n            $scope.SavePas" +
"sword = function () {\r\n                $scope.ErrorMessage = \'\';\r\n                En" +
"gine.setPassword($scope.data,\r\n\t\t\t\t    function (error) {\r\n\t\t\t\t        if (error.Success" +
") {\r\n\t\t\t\t            $scope.success = true;\r\n\t\t\t\t            $scope.ErrorMessage " +
"= error.ErrorMessage;\r\n\t\t\t\t            $(\"#errorMessage\").html(error.ErrorMessage).info" +
"Message();\r\n\t\t\t\t            setTimeout(function () {window.location = \'");

            
            #line 66 "..\..\Views\Platform\SetPassword.cshtml"
                                                                                               Write(SystemVars.ApplicationPath);

            
            #line default
            #line hidden
WriteLiteral("\';} , 1000 );\r\n" +
"                        }\r\n" +
"                        else {\r\n" +
"                            $scope.ErrorMessage = error.ErrorMessage;\r\n" +
"                            $(\"#errorMessage\").html(error.ErrorMessage).errorMessage();\r\n" +
"                        }\r\n" +
"\t\t\t\t        $scope.$apply();\r\n" +
"\t\t\t\t    }\r\n" +
"\t\t\t    );\t\r\n" +
"            }\r\n" +
"            }\r\n" +
"            $(document).ready(function () {\r\n" +
"                $(\"#toolbar\").hide();\r\n" +
"            });\r\n" +
"    </script>\r\n");

        }
    }
}
#pragma warning restore 1591
