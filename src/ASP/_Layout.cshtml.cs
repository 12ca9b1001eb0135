namespace ASP
{
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using Landevo.Platform.Web.UI;
    using Landevo.Platform.Objects;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/_Layout.cshtml")]
    public class _Views_Shared__Layout_cshtml : System.Web.Mvc.WebViewPage<object>
    {
        public _Views_Shared__Layout_cshtml()
        {
        }
        public override void Execute()
        {
			WriteLiteral("<!DOCTYPE html>\r\n<html>\r\n<head>\r\n\t<meta charset=\"utf-8\" />\r\n\t<meta name");
			WriteLiteral("=\"viewport\" content=\"width=device-width,initial-scale=1\" />\r\n\t<meta http-equiv=\"" +
						"Content-Type\" content=\"text/html; charset=UTF-8\">\r\n\t<title>Platform - ");
            
            #line 15 "..\..\Views\Shared\_Layout.cshtml"
            Write(ViewBag.Title);
            
            #line default
            #line hidden
			WriteLiteral("</title>\r\n");

            
            #line 16 "..\..\Views\Shared\_Layout.cshtml"
	Response.Cache.SetCacheability(HttpCacheability.NoCache);
	Response.Cache.SetExpires(DateTime.UtcNow.AddHours(-1));
	Response.Cache.SetNoStore();

            
            #line default
            #line hidden
			WriteLiteral("\r\n\r\n");

			WriteLiteral("\t<script");

			WriteAttribute("src", Tuple.Create(" src=\"", 452), Tuple.Create("\"", 521)
			
            #line 19 "..\..\Views\Shared\_Layout.cshtml"
, Tuple.Create(Tuple.Create("", 458), Tuple.Create<System.Object, System.Int32>(SystemVars.CDNBaseUrl
            
            #line default
            #line hidden
, 458), false)
, Tuple.Create(Tuple.Create("", 480), Tuple.Create("/vendor_js/jquery/js/jquery-1.10.2.min.js", 480), true)
			);

			WriteLiteral(" type=\"text/javascript\"");

			WriteLiteral("></script>\r\n\t<script");

			WriteAttribute("src", Tuple.Create(" src=\"", 565), Tuple.Create("\"", 642)
			
            #line 20 "..\..\Views\Shared\_Layout.cshtml"
, Tuple.Create(Tuple.Create("", 571), Tuple.Create<System.Object, System.Int32>(SystemVars.CDNBaseUrl
            
            #line default
            #line hidden
, 571), false)
, Tuple.Create(Tuple.Create("", 593), Tuple.Create("/vendor_js/jquery/js/jquery.ui.touch-punch.min.js", 593), true)
			);

			WriteLiteral(" type=\"text/javascript\"");

			WriteLiteral("></script>\r\n\t<script");

			WriteAttribute("src", Tuple.Create(" src=\"", 686), Tuple.Create("\"", 747)
			
            #line 21 "..\..\Views\Shared\_Layout.cshtml"
, Tuple.Create(Tuple.Create("", 692), Tuple.Create<System.Object, System.Int32>(SystemVars.CDNBaseUrl
            
            #line default
            #line hidden
, 692), false)
, Tuple.Create(Tuple.Create("", 714), Tuple.Create("/vendor_js/angular/angular.min.js", 714), true)
			);

			WriteLiteral(" type=\"text/javascript\"");

			WriteLiteral("></script>\r\n\t<script");

			WriteAttribute("src", Tuple.Create(" src=\"", 791), Tuple.Create("\"", 855)
			
            #line 22 "..\..\Views\Shared\_Layout.cshtml"
, Tuple.Create(Tuple.Create("", 797), Tuple.Create<System.Object, System.Int32>(SystemVars.CDNBaseUrl
            
            #line default
            #line hidden
, 797), false)
, Tuple.Create(Tuple.Create("", 819), Tuple.Create("/vendor_js/ng-grid/js/ng-grid.min.js", 819), true)
			);

			WriteLiteral(" type=\"text/javascript\"");

			WriteLiteral("></script>\r\n\t<script");

			WriteAttribute("src", Tuple.Create(" src=\"", 899), Tuple.Create("\"", 964)
			
            #line 23 "..\..\Views\Shared\_Layout.cshtml"
, Tuple.Create(Tuple.Create("", 905), Tuple.Create<System.Object, System.Int32>(SystemVars.CDNBaseUrl
            
            #line default
            #line hidden
, 905), false)
, Tuple.Create(Tuple.Create("", 927), Tuple.Create("/vendor_js/jquery/js/jquery-ui.min.js", 927), true)
			);

			WriteLiteral(" type=\"text/javascript\"");

			WriteLiteral("></script>\r\n\t<script");

			WriteAttribute("src", Tuple.Create(" src=\"", 1008), Tuple.Create("\"", 1073)
			
            #line 24 "..\..\Views\Shared\_Layout.cshtml"
, Tuple.Create(Tuple.Create("", 1014), Tuple.Create<System.Object, System.Int32>(SystemVars.CDNBaseUrl
            
            #line default
            #line hidden
, 1014), false)
, Tuple.Create(Tuple.Create("", 1036), Tuple.Create("/vendor_js/jquery/js/jquery.jgrowl.js", 1036), true)
			);

			WriteLiteral(" type=\"text/javascript\"");

			WriteLiteral("></script>\r\n\t<script");

			WriteAttribute("src", Tuple.Create(" src=\"", 1117), Tuple.Create("\"", 1176)
			
            #line 25 "..\..\Views\Shared\_Layout.cshtml"
, Tuple.Create(Tuple.Create("", 1123), Tuple.Create<System.Object, System.Int32>(SystemVars.CDNBaseUrl
            
            #line default
            #line hidden
, 1123), false)
, Tuple.Create(Tuple.Create("", 1145), Tuple.Create("/vendor_js/moment/moment.min.js", 1145), true)
			);

			WriteLiteral(" type=\"text/javascript\"");

			WriteLiteral("></script>\r\n\t<script");

			WriteAttribute("src", Tuple.Create(" src=\"", 1220), Tuple.Create("\"", 1286)
			
            #line 26 "..\..\Views\Shared\_Layout.cshtml"
, Tuple.Create(Tuple.Create("", 1226), Tuple.Create<System.Object, System.Int32>(SystemVars.CDNBaseUrl
            
            #line default
            #line hidden
, 1226), false)
, Tuple.Create(Tuple.Create("", 1248), Tuple.Create("/vendor_js/jquery/js/jquery.blockUI.js", 1248), true)
			);

			WriteLiteral(" type=\"text/javascript\"");

			WriteLiteral("></script>\r\n\t<script");

			WriteAttribute("src", Tuple.Create(" src=\"", 1330), Tuple.Create("\"", 1406)
			
            #line 27 "..\..\Views\Shared\_Layout.cshtml"
, Tuple.Create(Tuple.Create("", 1336), Tuple.Create<System.Object, System.Int32>(SystemVars.CDNBaseUrl
            
            #line default
            #line hidden
, 1336), false)
, Tuple.Create(Tuple.Create("", 1358), Tuple.Create("/vendor_js/ng-quick-date/js/ng-quick-date.min.js", 1358), true)
			);

			WriteLiteral(" type=\"text/javascript\"");

			WriteLiteral("></script>\r\n\t<script");

			WriteAttribute("src", Tuple.Create(" src=\"", 1450), Tuple.Create("\"", 1517)
			
            #line 28 "..\..\Views\Shared\_Layout.cshtml"
, Tuple.Create(Tuple.Create("", 1456), Tuple.Create<System.Object, System.Int32>(SystemVars.CDNBaseUrl
            
            #line default
            #line hidden
, 1456), false)
, Tuple.Create(Tuple.Create("", 1478), Tuple.Create("/application_js/angular/enz-controls.js", 1478), true)
			);

			WriteLiteral(" type=\"text/javascript\"");

			WriteLiteral("></script>\r\n\t<script");

			WriteAttribute("src", Tuple.Create(" src=\"", 1561), Tuple.Create("\"", 1620)
			
            #line 29 "..\..\Views\Shared\_Layout.cshtml"
, Tuple.Create(Tuple.Create("", 1567), Tuple.Create<System.Object, System.Int32>(SystemVars.CDNBaseUrl
            
            #line default
            #line hidden
, 1567), false)
, Tuple.Create(Tuple.Create("", 1589), Tuple.Create("/application_js/platform-1.0.js", 1589), true)
			);

			WriteLiteral(" type=\"text/javascript\"");

			WriteLiteral("></script>\r\n\t<script");

			WriteAttribute("src", Tuple.Create(" src=\"", 1664), Tuple.Create("\"", 1726)
			
            #line 30 "..\..\Views\Shared\_Layout.cshtml"
, Tuple.Create(Tuple.Create("", 1670), Tuple.Create<System.Object, System.Int32>(SystemVars.CDNBaseUrl
            
            #line default
            #line hidden
, 1670), false)
, Tuple.Create(Tuple.Create("", 1692), Tuple.Create("/application_js/platform.ui-1.0.js", 1692), true)
			);

			WriteLiteral(" type=\"text/javascript\"");

			WriteLiteral("></script>\r\n\r\n\t<link");

			WriteLiteral(" rel=\"stylesheet\"");

			WriteAttribute("href", Tuple.Create(" href=\"", 1787), Tuple.Create("\"", 1876)
			
            #line 32 "..\..\Views\Shared\_Layout.cshtml"
, Tuple.Create(Tuple.Create("", 1794), Tuple.Create<System.Object, System.Int32>(SystemVars.CDNBaseUrl
            
            #line default
            #line hidden
, 1794), false)
, Tuple.Create(Tuple.Create("", 1816), Tuple.Create("/vendor_js/jquery/css/themes/base/minified/jquery-ui.min.css", 1816), true)
			);

			WriteLiteral(" />\r\n\t<link");

			WriteLiteral(" rel=\"stylesheet\"");

			WriteAttribute("href", Tuple.Create(" href=\"", 1905), Tuple.Create("\"", 1971)
			
            #line 33 "..\..\Views\Shared\_Layout.cshtml"
, Tuple.Create(Tuple.Create("", 1912), Tuple.Create<System.Object, System.Int32>(SystemVars.CDNBaseUrl
            
            #line default
            #line hidden
, 1912), false)
, Tuple.Create(Tuple.Create("", 1934), Tuple.Create("/vendor_css/cssgrids/cssgrids-min.css", 1934), true)
			);

			WriteLiteral(" />\r\n\t<link");

			WriteLiteral(" rel=\"stylesheet\"");

			WriteAttribute("href", Tuple.Create(" href=\"", 2000), Tuple.Create("\"", 2075)
			
            #line 34 "..\..\Views\Shared\_Layout.cshtml"
, Tuple.Create(Tuple.Create("", 2007), Tuple.Create<System.Object, System.Int32>(SystemVars.CDNBaseUrl
            
            #line default
            #line hidden
, 2007), false)
, Tuple.Create(Tuple.Create("", 2029), Tuple.Create("/vendor_js/ng-quick-date/css/ng-quick-date.css", 2029), true)
			);

			WriteLiteral(" />\r\n\t<link");

			WriteLiteral(" rel=\"stylesheet\"");

			WriteAttribute("href", Tuple.Create(" href=\"", 2104), Tuple.Create("\"", 2167)
			
            #line 35 "..\..\Views\Shared\_Layout.cshtml"
, Tuple.Create(Tuple.Create("", 2111), Tuple.Create<System.Object, System.Int32>(SystemVars.CDNBaseUrl
            
            #line default
            #line hidden
, 2111), false)
, Tuple.Create(Tuple.Create("", 2133), Tuple.Create("/vendor_js/ng-grid/css/ng-grid.css", 2133), true)
			);

			WriteLiteral(" />\r\n\t<link");

			WriteLiteral(" rel=\"stylesheet\"");

			WriteAttribute("href", Tuple.Create(" href=\"", 2196), Tuple.Create("\"", 2255)
			
            #line 36 "..\..\Views\Shared\_Layout.cshtml"
, Tuple.Create(Tuple.Create("", 2203), Tuple.Create<System.Object, System.Int32>(SystemVars.CDNBaseUrl
            
            #line default
            #line hidden
, 2203), false)
, Tuple.Create(Tuple.Create("", 2225), Tuple.Create("/vendor_css/cssflow/search.css", 2225), true)
			);

			WriteLiteral(" />\r\n\t<link");

			WriteLiteral(" rel=\"stylesheet\"");

			WriteAttribute("href", Tuple.Create(" href=\"", 2284), Tuple.Create("\"", 2345)
			
            #line 37 "..\..\Views\Shared\_Layout.cshtml"
, Tuple.Create(Tuple.Create("", 2291), Tuple.Create<System.Object, System.Int32>(SystemVars.CDNBaseUrl
            
            #line default
            #line hidden
, 2291), false)
, Tuple.Create(Tuple.Create("", 2313), Tuple.Create("/vendor_css/purecss/pure-min.css", 2313), true)
			);

			WriteLiteral(" />\r\n\t<link");

			WriteLiteral(" rel=\"stylesheet\"");

			WriteAttribute("href", Tuple.Create(" href=\"", 2374), Tuple.Create("\"", 2433)
			
            #line 38 "..\..\Views\Shared\_Layout.cshtml"
, Tuple.Create(Tuple.Create("", 2381), Tuple.Create<System.Object, System.Int32>(SystemVars.CDNBaseUrl
            
            #line default
            #line hidden
, 2381), false)
, Tuple.Create(Tuple.Create("", 2403), Tuple.Create("/application_css/side-menu.css", 2403), true)
			);

			WriteLiteral(" />\r\n\t<link");

			WriteLiteral(" rel=\"stylesheet\"");

			WriteAttribute("href", Tuple.Create(" href=\"", 2462), Tuple.Create("\"", 2516)
			
            #line 39 "..\..\Views\Shared\_Layout.cshtml"
, Tuple.Create(Tuple.Create("", 2469), Tuple.Create<System.Object, System.Int32>(SystemVars.CDNBaseUrl
            
            #line default
            #line hidden
, 2469), false)
, Tuple.Create(Tuple.Create("", 2491), Tuple.Create("/application_css/site.css", 2491), true)
			);

			WriteLiteral(" />\r\n\r\n\t<script");

			WriteLiteral(" lang=\"javascript\"");

			WriteLiteral(">\r\n\t\t//We frequently need the base application path in JavaScripts and htmls for " +
						"links and other items, we can use this variable\r\n\t\t//from javascript as well a" +
						"s html.\r\n\t\tEngine.PlatformPath = \'");

            
            #line 43 "..\..\Views\Shared\_Layout.cshtml"
                        Write(SystemVars.PlatformPath);
            
            #line default
            #line hidden
			WriteLiteral("\';\r\n\t\tEngine.AppPath = \'");

            
            #line 44 "..\..\Views\Shared\_Layout.cshtml"
                    Write(SystemVars.ApplicationPath);
            
            #line default
            #line hidden
			WriteLiteral("\';\r\n\t\tEngine.CDNBaseUrl = \'");

            
            #line 45 "..\..\Views\Shared\_Layout.cshtml"
                      Write(SystemVars.CDNBaseUrl);
            
            #line default
            #line hidden
			WriteLiteral("\';\r\n\t\t//application path for FTPAttachment only\r\n\t\tvar application_js = Engine.CDNBa" +
						"seUrl + \"application_js/ftpAttachments/\";\r\n\t\tvar databaseModule = \"platform\";\r\n\t<" +
						"/script>\r\n\r\n\t<link");

			WriteLiteral(" rel=\"shortcut icon\"");

			WriteAttribute("href", Tuple.Create(" href=\"", 3145), Tuple.Create("\"", 3218)
			
            #line 49 "..\..\Views\Shared\_Layout.cshtml"
, Tuple.Create(Tuple.Create("", 3152), Tuple.Create<System.Object, System.Int32>(SystemVars.CDNBaseUrl
            
            #line default
            #line hidden
, 3152), false)
, Tuple.Create(Tuple.Create("", 3199), Tuple.Create("/images/favicon.png", 3199), true)
			);

			WriteLiteral(" />\r\n\r\n");

			WriteLiteral("\t");

            
            #line 52 "..\..\Views\Shared\_Layout.cshtml"
Write(RenderSection("scripts", false));

            
            #line default
            #line hidden
			WriteLiteral("\r\n");

			WriteLiteral("\t");

            
            #line 53 "..\..\Views\Shared\_Layout.cshtml"
Write(RenderSection("ftpAttachments", false));

            
            #line default
            #line hidden
			WriteLiteral("\r\n\r\n</head>\r\n<body>\r\n");

            
            #line 56 "..\..\Views\Shared\_Layout.cshtml"
    if (Model != null && Model is PlatformPageContext)
    {

            
            #line default
            #line hidden
			WriteLiteral("\t\t\t<div");

			WriteLiteral(" id=\"blockForRelogin\"");

			WriteLiteral(" style=\"display: none;\"");

			WriteLiteral("></div>\r\n");

			WriteLiteral("\t\t\t<div");

			WriteLiteral(" id=\"reloginLayer\"");

			WriteLiteral(" style=\"display: none;\"");

			WriteLiteral(">\r\n");

            
            #line 59 "..\..\Views\Shared\_Layout.cshtml"
				
            #line default
            #line hidden
            #line 59 "..\..\Views\Shared\_Layout.cshtml"
      using (Html.BeginForm("Login", "Platform", FormMethod.Post, new { id = "formRelogin", @class = "pure-form", style = "" }))
				{

            
            #line default
            #line hidden
			WriteLiteral("\t\t\t\t\t<input");

			WriteLiteral(" type=\"hidden\"");

			WriteLiteral(" name=\"username\"");

			WriteAttribute("value", Tuple.Create(" value=\"", 3747), Tuple.Create("\"", 3775)
			
            #line 61 "..\..\Views\Shared\_Layout.cshtml"
, Tuple.Create(Tuple.Create("", 3755), Tuple.Create<System.Object, System.Int32>(Request["username"]
            
            #line default
            #line hidden
, 3755), false)
);

			WriteLiteral(">\r\n");

			WriteLiteral("\t\t\t\t\t<input");

			WriteLiteral(" type=\"password\"");

			WriteLiteral(" name=\"password\"");

			WriteLiteral(">\r\n");

			WriteLiteral("\t\t\t\t\t<input");

			WriteLiteral(" type=\"hidden\"");

			WriteLiteral(" name=\"returnUrl\"");

			WriteLiteral(" value=\"json:\"");

			WriteLiteral(" />\r\n");

			WriteLiteral("\t\t\t\t\t<button");

			WriteLiteral(" type=\"button\"");

			WriteLiteral(" class=\"btnLogin pure-button pure-button-primary\"");

			WriteLiteral(">Sign in</button>\r\n");

			WriteLiteral("\t\t\t\t\t<div");

			WriteLiteral(" id=\"errorLogin\"");

			WriteLiteral("></div>\r\n");

            
            #line 67 "..\..\Views\Shared\_Layout.cshtml"
				}

            
            #line default
            #line hidden
			WriteLiteral("\t\t\t</div>\r\n");

            
            #line 69 "..\..\Views\Shared\_Layout.cshtml"
	}

            
            #line default
            #line hidden
			WriteLiteral("\r\n\t<div");

			WriteLiteral(" id=\"layout\"");

			WriteLiteral(">\r\n\t\t<!-- Menu toggle -->\r\n\t\t<a");

			WriteLiteral(" href=\"#menu\"");

			WriteLiteral(" id=\"menuLink\"");

			WriteLiteral(" class=\"pure-menu-link\"");

			WriteLiteral(">\r\n\t\t\t<!-- Hamburger icon -->\r\n\t\t\t<span></span>\r\n\t\t</a>\r\n\r\n");

            
            #line 875 "..\..\Views\Shared\_Layout.cshtml"
	bool isValidToDisplay = true;

	if (Model != null && Model is PlatformPageContext)
	{
		//Get the context object, we will check and see if it has valid session.
		PlatformPageContext pageContext = (PlatformPageContext)Model;
		if (pageContext != null && pageContext.Session != null)
		{
			//There is a valid session, display logged in menu
			isValidToDisplay = false;

            
            #line default
            #line hidden
			WriteLiteral("\t\t\t\t\t<script");

			WriteLiteral(" lang=\"javascript\"");

			WriteLiteral(">\r\n\t\t\t\t\t\t$(function () {\r\n\t\t\t\t\t\t\t$(\"#panelProfile\").show();\r\n\t\t\t\t\t\t\t$(\"#menuSidebar" +
						"\").show();\r\n\t\t\t\t\t\t});\r\n\t\t\t\t\t</script>\r\n");

            
            #line 884 "..\..\Views\Shared\_Layout.cshtml"
		}
	}

	if (isValidToDisplay)
	{
		//No valid session is there, either display login menu.

            
            #line default
            #line hidden
			WriteLiteral("\t\t\t\t<script");

			WriteLiteral(" lang=\"javascript\"");

			WriteLiteral(">\r\n\t\t\t\t\t$(function () {\r\n\t\t\t\t\t\t$(\"#formLogin\").show();\r\n\t\t\t\t\t\t$(\"#menuSidebar" +
						"\").hide();\r\n\t\t\t\t\t});\r\n\t\t\t\t</script>\r\n");

            
            #line 893 "..\..\Views\Shared\_Layout.cshtml"
	}

            
            #line default
            #line hidden
			WriteLiteral("\r\n\r\n\t\t<div");

			WriteLiteral(" class=\"content\"");

			WriteLiteral(">\r\n\t\t\t<div");

			WriteLiteral(" id=\"error\"");

			WriteLiteral("></div>\r\n");

			WriteLiteral("\t\t\t");

            
            #line 898 "..\..\Views\Shared\_Layout.cshtml"
Write(RenderBody());

            
            #line default
            #line hidden
			WriteLiteral("\r\n\t\t</div>\r\n\r\n\t\t<div");

			WriteLiteral(" id=\"menu\"");

			WriteLiteral(" ng-app=\"Menu\"");

			WriteLiteral(" ng-controller=\"MenuController\"");

			WriteLiteral(">\r\n\t\t\t<div");

			WriteLiteral(" class=\"pure-skin-mine pure-menu pure-menu-open\"");

			WriteLiteral(">\r\n\t\t\t\t<a");

			WriteLiteral(" class=\"pure-menu-heading\"");

			WriteAttribute("href", Tuple.Create(" href=\"", 5109), Tuple.Create("\"", 5122)
			
            #line 901 "..\..\Views\Shared\_Layout.cshtml"
, Tuple.Create(Tuple.Create("", 5116), Tuple.Create<System.Object, System.Int32>(Href("~/Home")
            
            #line default
            #line hidden
, 5116), false)
);

			WriteLiteral(">\r\n\t\t\t\t\t<img");

			WriteAttribute("src", Tuple.Create(" src=\"", 5135), Tuple.Create("\"", 5216)
			
            #line 902 "..\..\Views\Shared\_Layout.cshtml"
, Tuple.Create(Tuple.Create("", 5141), Tuple.Create<System.Object, System.Int32>(SystemVars.CDNBaseUrl
            
            #line default
            #line hidden
, 5141), false)
, Tuple.Create(Tuple.Create("", 5188), Tuple.Create("/application_img/landevo.png", 5188), true)
			);

			WriteLiteral(" style=\"width: 230px;\"");

			WriteLiteral(" border=\"0\"");

			WriteLiteral(" />\r\n\t\t\t\t</a>\r\n");

            
            #line 904 "..\..\Views\Shared\_Layout.cshtml"
				
            #line default
            #line hidden
            #line 904 "..\..\Views\Shared\_Layout.cshtml"
      using (Html.BeginForm("Login", "Platform", FormMethod.Post, new { id = "formLogin", @class = "pure-form", style = "display:none;" }))
				{

            
            #line default
            #line hidden
			WriteLiteral("\t\t\t\t\t<input");

			WriteLiteral(" type=\"email\"");

			WriteLiteral(" placeholder=\"Username\"");

			WriteLiteral(" id=\"username\"");

			WriteLiteral(" name=\"username\"");

			WriteAttribute("value", Tuple.Create(" value=\"", 5536), Tuple.Create("\"", 5564)
			
            #line 906 "..\..\Views\Shared\_Layout.cshtml"
, Tuple.Create(Tuple.Create("", 5544), Tuple.Create<System.Object, System.Int32>(Request["username"]
            
            #line default
            #line hidden
, 5544), false)
);

			WriteLiteral(">\r\n");

			WriteLiteral("\t\t\t\t\t<input");

			WriteLiteral(" type=\"password\"");

			WriteLiteral(" placeholder=\"Password\"");

			WriteLiteral(" id=\"password\"");

			WriteLiteral(" name=\"password\"");

			WriteLiteral(">\r\n");

			WriteLiteral("\t\t\t\t\t<input");

			WriteLiteral(" type=\"hidden\"");

			WriteLiteral(" id=\"returnUrl\"");

			WriteLiteral(" name=\"returnUrl\"");

			WriteLiteral(" />\r\n");

			WriteLiteral("\t\t\t\t\t<button");

			WriteLiteral(" type=\"button\"");

			WriteLiteral(" class=\"btnLogin pure-button pure-button-primary\"");

			WriteLiteral(">Sign in</button>\r\n");

            
            #line 911 "..\..\Views\Shared\_Layout.cshtml"
					if (Model != null && Model is Error)
					{

            
            #line default
            #line hidden
			WriteLiteral("\t\t\t\t\t\t<div");

			WriteLiteral(" id=\"errorLogin\"");

			WriteLiteral(" style=\"text-align: left;\"");

			WriteLiteral(" id=\"\"");

			WriteLiteral(">");

            
            #line 913 "..\..\Views\Shared\_Layout.cshtml"
                                           Write(((Error)Model).ErrorMessage);

            
            #line default
            #line hidden
			WriteLiteral("</div>\r\n");

            
            #line 914 "..\..\Views\Shared\_Layout.cshtml"
					}
				}

            
            #line default
            #line hidden
			WriteLiteral("\t\t\t\t<ul");

			WriteLiteral(" id=\"menuSidebar\"");

			WriteLiteral(" style=\"display: none;\"");

			WriteLiteral(">\r\n\t\t\t\t\t<a");

			WriteAttribute("href", Tuple.Create(" href=\"", 6045), Tuple.Create("\"", 6061)
			
            #line 917 "..\..\Views\Shared\_Layout.cshtml"
, Tuple.Create(Tuple.Create("", 6052), Tuple.Create<System.Object, System.Int32>(Href("~/Signout")
            
            #line default
            #line hidden
, 6052), false)
);

			WriteLiteral(" class=\"pure-button pure-button-primary\"");

			WriteLiteral(">Signout</a>\r\n\t\t\t\t\t<div");

			WriteLiteral(" class=\"pure-form\"");

			WriteLiteral(" style=\"text-align: center; vertical-align: middle; padding-top: 10px; paddin" +
						"g-bottom: 10px;\"");

			WriteLiteral(">\r\n\t\t\t\t\t\t<input");

			WriteLiteral(" type=\"search\"");

			WriteLiteral(" class=\"pure-input-rounded\"");

			WriteLiteral(" placeholder=\"Search\"");

			WriteLiteral(" ng-model=\"search.$\"");

			WriteLiteral(" style=\"width: 230px;\"");

			WriteLiteral(">\r\n\t\t\t\t\t</div>\r\n\t\t\t\t\t<li");

			WriteLiteral(" ng-repeat=\"m in menuItems | filter:search:strict\"");

			WriteLiteral("><a");

			WriteLiteral(" ng-href=\"{{AppPath + m.href}}\"");

			WriteLiteral(">{{m.label}}</a></li>\r\n\t\t\t\t</ul>\r\n\t\t\t</div>\r\n\t\t\t<script");

			WriteLiteral(" lang=\"javascript\"");

			WriteLiteral(">\r\n\t\t\t\tvar Menu = angular.module(\'Menu\', []);\r\n\t\t\t\tMenu.controller(\"MenuContr" +
						"oller\",[\'$scope\', function ($scope) {\r\n\t\t\t\t\t$scope.AppPath = Engine.PlatformP" +
						"ath;\r\n\t\t\t\t\t$scope.menuItems = [\r\n\t\t\t\t\t\t{ label: \'My Profile\', href: \'/MyP" +
						"rofile\' },\r\n\t\t\t\t\t\t{ label: \'Change Password\', href: \'/ChangePassword\' },\r\n\t\t\t" +
						"\t\t\t{ label: \'Layouts\', href: \'/r/aaai/v\' },\r\n\t\t\t\t\t\t{ label: \'Objects\', href: \'" +
						"/r/aaab/v\' },\r\n\t\t\t\t\t\t{ label: \'Fields\', href: \'/r/aaac/v\' },\r\n\t\t\t\t\t\t{ la" +
						"bel: \'API Tester\', href: \'/ApiTester\' },\r\n\t\t\t\t\t\t{ label: \'Importer\', href: " +
						"\'/Import\' },\r\n\t\t\t\t\t    { label: \'Event Handler Manager\', href: \'/EventHandle" +
						"rManager\' },\r\n\t\t\t\t\t    { label: \'Email Template\', href: \'/EmailTemplate\' },\r" +
						"\n\t\t\t\t\t\t{ label: \'DirectiveTest\', href: \'/DirectiveTest\' },\r\n\t\t\t\t\t\t{ lab" +
						"el: \'ReportBuilder\', href: \'/ReportBuilder\' },\r\n\t\t\t\t\t\t{ label: \'FTPAttachme" +
						"nts\', href: \'/FTPAttachments\' }\r\n\t\t\t\t\t];\r\n\r\n\t\t\t\t}]);\r\n\t\t\t\t$(funct" +
						"ion () {\r\n\t\t\t\t\t//The content may already have bootstraped first ng-app it come" +
						"s across. It this is the only app\r\n\t\t\t\t\t//we should not bootstrap it.\r\n\t\t\t\t" +
						"\tif (!$(\"#menu\").scope())\r\n\t\t\t\t\t\tangular.bootstrap(document.getElementById(\"me" +
						"nu\"), [\'Menu\']);\r\n\t\t\t\t});\r\n\t\t\t</script>\r\n\t\t</div>\r\n\t</div>\r\n\r\n\t<script" +
						"");

			WriteLiteral(" lang=\"javascript\"");

			WriteLiteral(">\r\n\r\n\t\t//DO NOT CHANGE ANY OF THE FOLLOWING CODE, IT WILL BREAK ENTIRE SYSTEM\r\n" +
						"\r\n\t\t//This methods allows user to login and initializes the other globals for re" +
						"st of the system to work.\r\n\r\n\t\t//This method prompts for re-login in case sessi" +
						"on of the user has expired, and it just asks for password.\r\n\t\tfunction loginProm" +
						"pt() {\r\n\t\t\t$(\"#blockForRelogin\").show(\'clip\');\r\n\t\t\t$(\"#reloginLayer\").show();\r" +
						"\n\t\t}\r\n\r\n\t\t//On successful relogin we need to hide relogin screen\r\n\t\tfunction On" +
						"SuccessfulRelogin() {\r\n\t\t\t$(\"#reloginLayer\").hide();\r\n\t\t\t$(\"#blockForRelogin\")." +
						"hide(\'clip\');\r\n\t\t}\r\n\r\n\t\t//Initialise return url and login buttons, this is w" +
						"here default page of the user can be set\r\n\t\t$(function () {\r\n\t\t\tvar returnUr" +
						"l = $.parseParams().returnurl;\r\n\t\t\tif (!returnUrl)\r\n\t\t\t\treturnUrl = \'home\';\r" +
						"\n\t\t\t$(\'#returnUrl\').val(\'json:\' + returnUrl);\r\n\t\t\t$(\'.btnLogin\').click(Engin" +
						"e.login);\r\n\r\n\t\t\t$(\'#menuLink\').click(function () {\r\n\t\t\t\t$(\"#layout\").toggleClass" +
						"(\'active\');\r\n\t\t\t\t$(\"#menu\").toggleClass(\'active\');\r\n\t\t\t\t$(\"#menuLink\").toggleCla" +
						"ss(\'active\');\r\n\t\t\t});\r\n\t\t});\r\n");

			WriteLiteral("\t</script>\r\n</body>\r\n</html>\r\n");

        }
    }
}
