#pragma warning disable 1591

namespace ASP
{
    using Microsoft.CSharp.RuntimeBinder;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Platform/RegisterOrg.cshtml")]
    public class _Views_Platform_RegisterOrg_cshtml : System.Web.Mvc.WebViewPage<Landevo.Platform.Web.UI.PlatformPageContext>
    {
        public _Views_Platform_RegisterOrg_cshtml()
        {
        }
        public override void Execute()
        {
            
            #line 1 "..\..\Views\Platform\RegisterOrg.cshtml"
  
	ViewBag.Title = "Home";



            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("\r\n<form");

WriteLiteral(" name=\"formOrg\"");

WriteLiteral(" ng-app=\"enz.controls\"");

WriteLiteral(" ng-controller=\"RegisterOrg\"");

WriteLiteral(" class=\"pure-form pure-form-stacked\"");

WriteLiteral(">\r\n\t<div");

WriteLiteral(" id=\"error\"");

WriteLiteral("></div>\r\n\t<fieldset>\r\n\t\t<legend>{{layout.sections[0].Label}}</legend>\r\n\t\t<div");

WriteLiteral(" class=\"pure-g-r\"");

WriteLiteral(">\r\n\t\t\t<div enz-field");

WriteLiteral(" ng-model=\"org\"");

WriteLiteral(" form=\"formOrg\"");

WriteLiteral(" field=\"f\"");

WriteLiteral(" class=\"pure-u-1-5\"");

WriteLiteral(" ng-repeat=\"f in layout.sections[0].Fields\"");

WriteLiteral(">\r\n\t\t</div>\r\n\t</fieldset>\r\n\r\n");

WriteLiteral("\t<fieldset>\r\n\t\t<legend>{{layout.sections[1].Label}}</legend>\r\n\t\t<div");

WriteLiteral(" class=\"pure-g-r\"");

WriteLiteral(">\r\n\t\t\t<div enz-field");

WriteLiteral(" ng-model=\"user\"");

WriteLiteral(" form=\"formOrg\"");

WriteLiteral(" field=\"f\"");

WriteLiteral(" class=\"pure-u-1-5\"");

WriteLiteral(" ng-repeat=\"f in layout.sections[1].Fields\"");

WriteLiteral(">\r\n\t\t</div>\r\n\t</fieldset>\r\n\r\n");

WriteLiteral("\t<button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" ng-click=\"registerOrg()\"");

WriteLiteral(" class=\"pure-button pure-button-primary pure-u-input\"");

WriteLiteral(">Submit</button>\r\n</form>\r\n\r\n");

WriteLiteral("<script");

WriteLiteral(" lang=\"javascript\"");

WriteLiteral(">\r\n\tfunction RegisterOrg($scope) {\r\n\t\t$scope.org = { ObjType: \'Organization\'" +
", Name: \'Landevo Software Pvt. Ltd.\', Email: \'test@company.example\', Phone1: \'111-" +
"111-1111\', Address1: \'Main Road\', Address2: \'Near Market\', Country: \'India\', State" +
": \'MH\', City: \'Sampleville\', PostalCode: \'123456\' };\r\n\t\t$scope.user = { ObjType: \'Use" +
"r\', Email: \'john.doe@company.example\', Username: \'test@company.example\', FirstName" +
": \'John\', LastName: \'Doe\' };\r\n\t\t$scope.registerOrg = function () {\r\n\t\t\ti" +
"f ($scope.formOrg.$valid) {\r\n\t\t\t\tvar action = { action: \'Create\', data: { org:" +
" $scope.org, user: $scope.user, SendEmail: true } };\r\n\t\t\t\tEngine.post(\'");

            
            #line 59 "..\..\Views\Platform\RegisterOrg.cshtml"
                   Write(Landevo.Platform.Objects.SystemVars.ApplicationPath);

            
            #line default
            #line hidden
WriteLiteral("/api/org\', action);\r\n\t\t\t}\r\n\t\t}\r\n\t\t$scope.layout = {\r\n\t\t\tsections: [\r\n\t" +
"\t\t{\r\n\t\t\t\tLabel: \'Organization Information\',\r\n\t\t\t\tFields: [\r\n\t\t\t\t\t{ Name:" +
" \'Name\' },\r\n\t\t\t\t\t{ Name: \'Email\' },\r\n\t\t\t\t\t{ Name: \'Phone1\' },\r\n\t\t\t\t\t{ " +
"Name: \'Address1\' },\r\n\t\t\t\t\t{ Name: \'Address2\' },\r\n\t\t\t\t\t{ Name: \'Country\' }" +
",\r\n\t\t\t\t\t{ Name: \'State\' },\r\n\t\t\t\t\t{ Name: \'City\' },\r\n\t\t\t\t\t{ Name: \'Postal" +
"Code\' }]\r\n\t\t\t},\r\n\t\t\t{\r\n\t\t\t\tLabel: \'Primary User Information\',\r\n\t\t\t\tFie" +
"lds: [\r\n\t\t\t\t\t{ Name: \'FirstName\' },\r\n\t\t\t\t\t{ Name: \'LastName\' },\r\n\t\t\t\t\t{ N" +
"ame: \'Username\' },\r\n\t\t\t\t\t{ Name: \'Email\' }]\r\n\t\t\t}\r\n\t\t\t]\r\n\t\t};\r\n\t\t}\r\n</sc" +
"ript>\r\n");

        }
    }
}
#pragma warning restore 1591
