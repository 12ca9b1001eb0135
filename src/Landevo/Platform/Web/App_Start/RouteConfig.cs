/*
 * Registers the routes before the application starts. api/{controller} goes to that controller's
 * Index, and Platform/Login goes to the sign-in post. Any other path of up to three segments goes
 * to PlatformController.Page, which opens Home when the path is empty.
 */
using System.Web.Mvc;
using System.Web.Routing;

[assembly: WebActivatorEx.PreApplicationStartMethod(typeof(Landevo.Platform.Web.App_Start.RouteConfig), "RegisterRoutes")]
namespace Landevo.Platform.Web.App_Start {
	public static class RouteConfig {
		public static void RegisterRoutes() {
			var routes = RouteTable.Routes;
			routes.IgnoreRoute("{resource}.axd/{*pathInfo}");
			routes.MapRoute("Api", "api/{controller}", new { action = "Index" }, null, new[] { "Landevo.Platform.Web.Controllers" });
			routes.MapRoute("Login", "Platform/Login", new { controller = "Platform", action = "Login" });
			routes.MapRoute("Page", "{page}/{first}/{second}", new { controller = "Platform", action = "Page", page = "Home", first = UrlParameter.Optional, second = UrlParameter.Optional });
		}
	}
}
