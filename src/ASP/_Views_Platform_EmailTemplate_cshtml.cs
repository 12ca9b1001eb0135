namespace ASP
{
    using System;
    using System.CodeDom.Compiler;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using Landevo.Platform.Web.UI;
    using System.Runtime.CompilerServices;
    using Microsoft.CSharp.RuntimeBinder;
    
    [PageVirtualPath("~/Views/Platform/EmailTemplate.cshtml")]
    [GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class _Views_Platform_EmailTemplate_cshtml : System.Web.Mvc.WebViewPage<Landevo.Platform.Web.UI.PlatformPageContext>
    {
        public _Views_Platform_EmailTemplate_cshtml()
        {
        }
        public override void Execute()
        {
            ViewBag.Title = "Email Template";
            WriteLiteral("\r\n\r\n\r\n");
            WriteLiteral("<div");
            WriteLiteral(" ng-app=\"EmailTemplate\"");
            WriteLiteral(">\r\n    <script");
            WriteLiteral(" type=\"text/javascript\"");
            WriteLiteral(">\r\n\t\tvar app = angular.module('EmailTemplate', ['enz.controls']);\r\n\r\n        app.controller('EmailTemplateController', function ($scope) {\r\n            $scope.record = {};\r\n            $scope.record[\"ObjType\"] = \"EmailTemplate\";\r\n            $scope.displayButtons = [];\r\n            $scope.showstandardbuttons = true;\r\n            $scope.recordOrig = angular.copy($scope.record);\r\n            \r\n            $scope.save = function () {\r\n                Engine.save($scope.record, function (data) {\r\n                    if (data.Success) {\r\n                        $scope.record = data.Data;\r\n                        $scope.recordOrig = angular.copy($scope.record);\r\n                        $scope.formRecord.$setPristine();\r\n                        $scope.$apply();\r\n\r\n                    }\r\n                    else {\r\n                        alert(data.ErrorMessage);\r\n                      \r\n                         \r\n                    }\r\n                });\r\n            }\r\n            $scope.cancel = function () {\r\n                if ($scope.formRecord.$dirty) {\r\n                    $scope.record = angular.copy($scope.recordOrig);\r\n                    $scope.formRecord.$setPristine();\r\n                }\r\n            }\r\n           \r\n            \r\n        });\r\n    </script>\r\n    <!-- Start EmailTemplateController -->\r\n    <div");
            WriteLiteral(" ng-controller=\"EmailTemplateController\"");
            WriteLiteral(">\r\n        <button");
            WriteLiteral(" class=\"pure-button pure-button-primary\"");
            WriteLiteral(" onclick=\"javascript: window.open(Engine.AppPath + \'/EmailTemplate\');\"");
            WriteLiteral(">Create Email Template</button>        \r\n        <form");
            WriteLiteral(" name=\"formRecord\"");
            WriteLiteral(" class=\"pure-form pure-form-stacked\"");
            WriteLiteral(">            \r\n            <fieldset>\r\n                <legend>Email Template</legend>\r\n                <enz-actionbar> </enz-actionbar>\r\n                <div");
            WriteLiteral(" class=\"pure-g-r\"");
            WriteLiteral(" >\r\n                    <div");
            WriteLiteral(" class=\"pure-u-1-2\"");
            WriteLiteral(" enz-field");
            WriteLiteral(" field=\"Name\"");
            WriteLiteral(" ng-model=\"record\"");
            WriteLiteral(" form=\"formRecord\"");
            WriteLiteral("></div>\r\n                    <div");
            WriteLiteral(" class=\"pure-u-1-2\"");
            WriteLiteral(" enz-field");
            WriteLiteral(" field=\"Type\"");
            WriteLiteral(" ng-model=\"record\"");
            WriteLiteral(" form=\"formRecord\"");
            WriteLiteral("></div>\r\n                    <div");
            WriteLiteral(" class=\"pure-u-1-2\"");
            WriteLiteral(" enz-field");
            WriteLiteral(" field=\"Subject\"");
            WriteLiteral(" ng-model=\"record\"");
            WriteLiteral(" form=\"formRecord\"");
            WriteLiteral("></div>\r\n                    <div");
            WriteLiteral(" class=\"pure-u-1-2\"");
            WriteLiteral(" enz-field");
            WriteLiteral(" field=\"ObjectName\"");
            WriteLiteral(" ng-model=\"record\"");
            WriteLiteral(" form=\"formRecord\"");
            WriteLiteral("></div>\r\n                    <div");
            WriteLiteral(" class=\"pure-u-1-2\"");
            WriteLiteral(" enz-field");
            WriteLiteral(" field=\"From\"");
            WriteLiteral(" ng-model=\"record\"");
            WriteLiteral(" form=\"formRecord\"");
            WriteLiteral("></div>\r\n\r\n                    <div");
            WriteLiteral(" class=\"pure-u-1-2\"");
            WriteLiteral(" enz-field");
            WriteLiteral(" field=\"PlainTextBody\"");
            WriteLiteral(" ng-model=\"record\"");
            WriteLiteral(" form=\"formRecord\"");
            WriteLiteral("></div>\r\n                    <div");
            WriteLiteral(" class=\"pure-u-1-2\"");
            WriteLiteral(" enz-field");
            WriteLiteral(" field=\"HTMLBody\"");
            WriteLiteral(" ng-model=\"record\"");
            WriteLiteral(" form=\"formRecord\"");
            WriteLiteral("></div>\r\n                    <div");
            WriteLiteral(" class=\"pure-u-1-2\"");
            WriteLiteral(" enz-field");
            WriteLiteral(" field=\"HtmlPage\"");
            WriteLiteral(" ng-model=\"record\"");
            WriteLiteral(" form=\"formRecord\"");
            WriteLiteral("></div>\r\n                    <div");
            WriteLiteral(" class=\"pure-u-1-2\"");
            WriteLiteral(" enz-field");
            WriteLiteral(" field=\"PlainTextPage\"");
            WriteLiteral(" ng-model=\"record\"");
            WriteLiteral(" form=\"formRecord\"");
            WriteLiteral("></div>\r\n\r\n                </div>\r\n                <enz-actionbar> </enz-actionbar>\r\n            </fieldset>\r\n        </form>\r\n\r\n    </div>\r\n    <!-- End EmailTemplateController -->\r\n</div>");
        }
    }
}
#pragma warning restore 1591
