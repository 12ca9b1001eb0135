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
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Platform/ResetPassword.cshtml")]
    public class _Views_Platform_ResetPassword_cshtml : System.Web.Mvc.WebViewPage<Landevo.Platform.Web.UI.PlatformPageContext>
    {
        public _Views_Platform_ResetPassword_cshtml()
        {
        }
        public override void Execute()
        {
            
            #line 2 "..\..\Views\Platform\ResetPassword.cshtml"
            
            #line default
            #line hidden
            
            #line 2 "..\..\Views\Platform\ResetPassword.cshtml"
             
            ViewBag.Title = "RESET PASSWORD";


            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");

WriteLiteral("\r\n");


WriteLiteral("<div>\r\n\t<div");

WriteLiteral(" ng-app");

WriteLiteral(" ng-controller=\"ResetPasswordController\"");

WriteLiteral(">\r\n\r\n\t\t<div");

WriteLiteral(" class=\"div-reset\"");

WriteLiteral(">\r\n\t\t\t<br />\r\n\t\t\t<br />\r\n\t\t\t<label");

WriteLiteral(" style=\"font-family: Open Sans; color: #B6B6B6;\"");

WriteLiteral(">");

            
            #line 11 "..\..\Views\Platform\ResetPassword.cshtml"
                                                            Write(ViewBag.Title);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n\t\t\t<div");

WriteLiteral(" id=\"errorMessage\"");

WriteLiteral(" style=\"margin: 5px;\"");

WriteLiteral("></div>\r\n\t\t\t<br />\r\n\t\t\t<div");

WriteLiteral(" style=\"text-align: center;\"");

WriteLiteral(">\r\n\t\t\t\t<div");

WriteLiteral(" ng-show=\"!success\"");

WriteLiteral(">\r\n\t\t\t\t\t<div");

WriteLiteral(" class=\"field\"");

WriteLiteral(" ng-hide=\"SecurityQuestion\"");

WriteLiteral(">\r\n\t\t\t\t\t\t<form>\r\n\t\t\t\t\t\t\t<label");

WriteLiteral(" for=\"username\"");

WriteLiteral(" style=\"float: left; padding-top: 0.5em;\"");

WriteLiteral(">Username : </label>\r\n\t\t\t\t\t\t\t<input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" name=\"username\"");

WriteLiteral(" class=\"yui3-u-1-4\"");

WriteLiteral(" style=\"width: 70%;\"");

WriteLiteral(" ng-model=\"Username\"");

WriteLiteral(" />\r\n\t\t\t\t\t\t\t<br />\r\n\t\t\t\t\t\t\t<br />\r\n\t\t\t\t\t\t\t<input");

WriteLiteral(" type=\"submit\"");

WriteLiteral(" ng-click=\"RetrieveQuestion()\"");

WriteLiteral(" class=\"btnOrange\"");

WriteLiteral(" value=\"Reset\"");

WriteLiteral(" />\r\n\t\t\t\t\t\t</form>\r\n\t\t\t\t\t</div>\r\n\t\t\t\t\t<form>\r\n\t\t\t\t\t\t<div");

WriteLiteral(" class=\"field\"");

WriteLiteral(" ng-show=\"SecurityQuestion\"");

WriteLiteral(">\r\n\t\t\t\t\t\t\t<label");

WriteLiteral(" for=\"name\"");

WriteLiteral(" style=\"float: left;\"");

WriteLiteral(">Security Question </label>\r\n\t\t\t\t\t\t\t<span");

WriteLiteral(" style=\"float: left; margin-left: 0.5em;\"");

WriteLiteral(">{{SecurityQuestion}}</span><br />\r\n\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t<br />\r\n\t\t\t\t\t\t<div");

WriteLiteral(" class=\"field\"");

WriteLiteral(" ng-show=\"SecurityQuestion\"");

WriteLiteral(">\r\n\t\t\t\t\t\t\t<label");

WriteLiteral(" style=\"float: left; padding-top: 0.5em;\"");

WriteLiteral(" for=\"securityquestion\"");

WriteLiteral(">Security Answer </label>\r\n\t\t\t\t\t\t\t<input");

WriteLiteral(" style=\"width: 65%\"");

WriteLiteral(" name=\"securityquestion\"");

WriteLiteral(" type=\"password\"");

WriteLiteral(" class=\"yui3-u-1-4\"");

WriteLiteral(" ng-model=\"SecurityAnswer\"");

WriteLiteral(" /><br />\r\n\t\t\t\t\t\t\t<br />\r\n\t\t\t\t\t\t\t<input");

WriteLiteral(" type=\"submit\"");

WriteLiteral(" ng-click=\"SendLink()\"");

WriteLiteral(" class=\"btnOrange\"");

WriteLiteral(" value=\"Submit\"");

WriteLiteral(" />\r\n\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t<br />\r\n\t\t\t\t\t</form>\r\n\t\t\t\t</div>\r\n\t\t\t\t<hr />\r\n\t\t\t\t<br />\r\n\t\t\t</div>\r\n\t\t</div>\r\n\t</div>\r\n\t<script");

WriteLiteral(" lang=\"javascript\"");

WriteLiteral(">\r\n\t\tfunction ResetPasswordController($scope, $http) {\r\n\r\n\t\t\t$scope.Username = '';\r\n" +
"\t\t\t$scope.SecurityQuestion = '';\r\n" +
"\t\t\t$scope.SecurityAnswer = '';\r\n" +
"\t\t\t$scope.RetrieveQuestion = function () {\r\n" +
"\t\t\t\t$scope.ErrorMessage = '';\r\n" +
"\t\t\t\tEngine.post('");

            
            #line 109 "..\..\Views\Platform\ResetPassword.cshtml"
						Write(Landevo.Platform.Objects.SystemVars.PlatformPath);

            
            #line default
            #line hidden
WriteLiteral("/api/identity', { action: 'SecurityQuestion', Data: { UserName: $scope.Username } },\r\n" +
"\t\t\t\tfunction (error) {\r\n" +
"\t\t\t\t\tif (error.Success) {\r\n" +
"\t\t\t\t\t\t$scope.SecurityQuestion = error.Data.SecurityQuestion;\r\n" +
"\t\t\t\t\t\t$scope.ErrorMessage = '';\r\n" +
"\t\t\t\t\t}\r\n" +
"\t\t\t\t\telse {\r\n" +
"\t\t\t\t\t\t$scope.ErrorMessage = error.ErrorMessage;\r\n" +
"\t\t\t\t\t\t$(\"#errorMessage\").html(error.ErrorMessage).errorMessage();\r\n" +
"\t\t\t\t\t}\r\n" +
"\t\t\t\t\t$scope.$apply();\r\n" +
"\t\t\t\t\tHideProcessing();\r\n" +
"\t\t\t\t}\r\n" +
"\t\t\t);\r\n" +
"\t\t\t}\r\n" +
"\t\t\t$scope.SendLink = function () {\r\n" +
"\t\t\t\t$scope.ErrorMessage = '';\r\n" +
"\t\t\t\tEngine.resetMyPassword($scope.Username, $scope.SecurityAnswer,\r\n" +
"\t\t  function (error) {\r\n" +
"\t\t  \tif (error.Success) {\r\n" +
"\t\t  \t\t$scope.ErrorMessage = error.ErrorMessage;\r\n" +
"\t\t  \t\t$scope.success = true;\r\n" +
"\t\t  \t\t$(\"#errorMessage\").html(error.ErrorMessage).infoMessage();\r\n" +
"\t\t  \t}\r\n" +
"\t\t  \telse {\r\n" +
"\t\t  \t\t$scope.ErrorMessage = error.ErrorMessage;\r\n" +
"\t\t  \t\t$(\"#errorMessage\").html(error.ErrorMessage).errorMessage();\r\n" +
"\t\t  \t}\r\n" +
"\t\t  \t$scope.$apply();\r\n" +
"\t\t  \tHideProcessing();\r\n" +
"\t\t  }\r\n" +
"\t  );\r\n" +
"\t\t\t}\r\n" +
"\t\t}\r\n" +
"\r\n" +
"\t\t$(document).ready(function () {\r\n" +
"\t\t\t$(\"#toolbar\").hide();\r\n" +
"\t\t});\r\n" +
"\r\n" +
"\t</script>\r\n");

        }
    }
}
#pragma warning restore 1591
