/*
 * Before the application starts, registers a view engine that serves Razor views precompiled into
 * this assembly, for both MVC view lookups and WebPages start-page lookups.
 */
using System.Web.Mvc;

[assembly: WebActivatorEx.PreApplicationStartMethod(typeof(Landevo.Platform.Web.App_Start.RazorGeneratorMvcStart), "Start")]
namespace Landevo.Platform.Web.App_Start {
	public static class RazorGeneratorMvcStart {
		public static void Start() {
			var engine = new RazorGenerator.Mvc.PrecompiledMvcEngine(typeof (RazorGeneratorMvcStart).Assembly) {
				UsePhysicalViewsIfNewer = System.Web.HttpContext.Current.Request.IsLocal
			};
			// Index 0 makes this engine searched before any already registered.
			ViewEngines.Engines.Insert(0, engine);

			// StartPage lookups are done by WebPages. 
			System.Web.WebPages.VirtualPathFactoryManager.RegisterVirtualPathFactory(engine);
		}
	}
}
