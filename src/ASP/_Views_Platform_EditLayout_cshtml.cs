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
    using Landevo.Platform.Objects;
    using System.Runtime.CompilerServices;
    using Microsoft.CSharp.RuntimeBinder;
    
    [PageVirtualPath("~/Views/Platform/EditLayout.cshtml")]
    [GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class _Views_Platform_EditLayout_cshtml : System.Web.Mvc.WebViewPage<Landevo.Platform.Web.UI.PlatformPageContext>
    {
        public _Views_Platform_EditLayout_cshtml()
        {
        }
        public override void Execute()
        {
            ViewBag.Title = "Layout Editor";
            WriteLiteral("\r\n\r\n");
            WriteLiteral("<script");
            WriteAttribute("src", Tuple.Create(" src=\"", 105), Tuple.Create("\"", 195), Tuple.Create(Tuple.Create("", 111), Tuple.Create<System.Object, System.Int32>(Landevo.Platform.Objects.SystemVars.CDNBaseUrl
            #line default
            #line hidden
            , 111), false), Tuple.Create(Tuple.Create("", 158), Tuple.Create("/application_js/angular/enz-layout.js", 158), true));
            WriteLiteral("></script>\r\n\r\n<style>\r\n\t.editor {\r\n\t\tdisplay: table;\r\n\t\twidth: 100%;\r\n\t}\r\n\r\n\t\t.editor > .left {\r\n\t\t\tdisplay: table-cell;\r\n\t\t\twidth: 200px;\r\n\t\t}\r\n\r\n\t\t.editor > .sections {\r\n\t\t\tdisplay: table-cell;\r\n\t\t\tpadding: 10px;\r\n\t\t\tborder: 1px solid #eee;\r\n\t\t}\r\n\r\n\t.components > div {\r\n\t\tpadding: 3px;\r\n\t\tborder: 1px solid #ccc;\r\n\t\tmargin: 3px;\r\n\t}\r\n\r\n\t.fields {\r\n\t}\r\n\r\n\t\t.fields > div > input[type=search] {\r\n\t\t\twidth: 180px;\r\n\t\t}\r\n\r\n\t\t.fields > div {\r\n\t\t\tpadding: 3px;\r\n\t\t\tmargin: 3px;\r\n\t\t\tborder: 1px solid #ccc;\r\n\t\t\ttext-overflow: ellipsis;\r\n\t\t}\r\n\r\n\t.section {\r\n\t\twidth: 100%;\r\n\t}\r\n\r\n\t\t.section > .pure-g-r {\r\n\t\t\tbackground-color: #eee;\r\n\t\t\tpadding-bottom: 30px;\r\n\t\t}\r\n\r\n\t\t.section .toolbar {\r\n\t\t\tposition: absolute;\r\n\t\t\tright: 10px;\r\n\t\t}\r\n\r\n\t\t.section .pure-u-input {\r\n\t\t\tposition: relative;\r\n\t\t}\r\n\r\n\t\t\t.section .pure-u-input .toolbar {\r\n\t\t\t\tposition: absolute;\r\n\t\t\t\tright: 0px;\r\n\t\t\t\ttop: -5px;\r\n\t\t\t}\r\n\r\n\t\t\t\t.section .pure-u-input .toolbar button.pure-button {\r\n\t\t\t\t\tpadding: 1px;\r\n\t\t\t\t}\r\n\r\n\t\t.section button.pure-button {\r\n\t\t\tpadding: 5px;\r\n\t\t}\r\n\r\n\t.ui-sortable .pure-u-input, .ui-sortable .pure-u-input input {\r\n\t\tcursor: pointer!important;\r\n\t}\r\n\r\n\t[enz-label] {\r\n\t\twidth: 100% !important;\r\n\t\tcursor: pointer;\r\n\t}\r\n\r\n\t\t[enz-label] > input, [enz-label] > input.ng-dirty {\r\n\t\t\tcolor: black!important;\r\n\t\t\twidth: 100% !important;\r\n\t\t\tborder: none !important;\r\n\t\t\tpadding: 0px !important;\r\n\t\t\tmargin: 0px !important;\r\n\t\t\tbox-shadow: none !important;\r\n\t\t\tbackground-color: #abc6eb;\r\n\t\t\tborder-radius: 0px!important;\r\n\t\t}\r\n\r\n\tform {\r\n\t\twidth: 100%;\r\n\t}\r\n\r\n\theader {\r\n\t\tborder: 1px solid #aaa;\r\n\t\tbackground-color: #ddd;\r\n\t\tpadding: 4px;\r\n\t}\r\n</style>\r\n<div");
            WriteLiteral(" class=\"tabs\"");
            WriteLiteral(" ng-app=\"Layout\"");
            WriteLiteral(" ng-controller=\"LayoutController\"");
            WriteLiteral(">\r\n\t<ul>\r\n\t\t<li><a");
            WriteLiteral(" id=\"editortab\"");
            WriteLiteral(" href=\"#editor\"");
            WriteLiteral(">Editor</a></li>\r\n\t\t<li><a");
            WriteLiteral(" id=\"metadatatab\"");
            WriteLiteral(" href=\"#metadata\"");
            WriteLiteral(">Metadata</a></li>\r\n\t\t<button");
            WriteLiteral(" id=\"btnSave\"");
            WriteLiteral(" class=\"pure-button pure-button-primary\"");
            WriteLiteral(" ng-click=\"save()\"");
            WriteLiteral(">Save</button>\r\n\t</ul>\r\n\t<div");
            WriteLiteral(" id=\"editor\"");
            WriteLiteral(">\r\n\t\t<div");
            WriteLiteral(" class=\"editor\"");
            WriteLiteral(" enz-layouteditor=\"record\"");
            WriteLiteral("></div>\r\n\t</div>\r\n\t<div");
            WriteLiteral(" id=\"metadata\"");
            WriteLiteral(">\r\n\t\t<div>\r\n\t\t\t<div enz-record");
            WriteLiteral(" ng-model=\"record\"");
            WriteLiteral(" displayfields=\"Name,Label,Object,Group,Device\"");
            WriteLiteral(" showstandardbuttons=\"false\"");
            WriteLiteral(" />\r\n\t\t</div>\r\n\t</div>\r\n\t<div>\r\n\t\t<div enz-conditioneditor");
            WriteLiteral(" ng-model=\"record.Conditions\"");
            WriteLiteral(" object=\"record.Object.Name\"");
            WriteLiteral("></div>\r\n\t</div>\r\n</div>\r\n\r\n");
            WriteLiteral("<script");
            WriteLiteral(" language=\"javascript\"");
            WriteLiteral(">\r\n\tvar Layout = angular.module('Layout', ['enz.controls', 'enz.layout']);\r\n\tLayout.controller('LayoutController',['$scope', '$filter', function ($scope, $filter) {\r\n\t\t$scope.record = ");

Write(Html.Raw(JsonObject.SerializeForScript(this.Model.Data.Record)));

WriteLiteral(";\r\n\t\t\r\n\t\t$scope.save = function(){\r\n\t\t\tEngine.save($scope.record, function (error) {\r\n\t\t\t\tif (error.Success){\r\n\t\t\t\t\t$scope.record = error.Data;\r\n\t\t\t\t\t$scope.$broadcast('setPristine', $scope.record);\r\n\t\t\t\t}\r\n\t\t\t});\r\n\t\t}\r\n\t}\r\n\t]);\r\n\t$(function () {\r\n\t\t$('.tabs').tabs();\r\n\t});\r\n\r\n</script>\r\n");
        }
    }
}
#pragma warning restore 1591
