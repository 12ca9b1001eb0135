// Stand-in for RazorGenerator.Mvc's PrecompiledMvcEngine (that package is not served here): it finds the views
// compiled into an assembly by their [PageVirtualPath], renders them through MVC without the BuildManager, and
// answers WebPages' virtual path lookups (layout, _ViewStart) for them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Mvc;
using System.Web.WebPages;

namespace RazorGenerator.Mvc
{
    public class PrecompiledMvcEngine : VirtualPathProviderViewEngine, IVirtualPathFactory
    {
        private static readonly string[] Extensions = { "cshtml" };
        private readonly IDictionary<string, Type> _mappings;

        public PrecompiledMvcEngine(Assembly assembly)
        {
            _mappings = assembly.GetTypes()
                .Where(t => typeof(WebPageRenderingBase).IsAssignableFrom(t))
                .Select(t => new { Type = t, Attribute = t.GetCustomAttribute<PageVirtualPathAttribute>() })
                .Where(t => t.Attribute != null)
                .ToDictionary(t => t.Attribute.VirtualPath, t => t.Type, StringComparer.OrdinalIgnoreCase);
            ViewLocationFormats = PartialViewLocationFormats = new[] { "~/Views/{1}/{0}.cshtml", "~/Views/Shared/{0}.cshtml" };
            AreaViewLocationFormats = AreaPartialViewLocationFormats = new[] { "~/Areas/{2}/Views/{1}/{0}.cshtml", "~/Areas/{2}/Views/Shared/{0}.cshtml" };
            // This stub leaves the master location formats empty, so a master name passed to
            // FindView is never found; RazorGenerator's engine searches the same view folders for
            // masters as for views.
            MasterLocationFormats = AreaMasterLocationFormats = new string[0];
            FileExtensions = Extensions;
        }

        /// <summary>When set, a physical view file newer than the assembly is left to the other view engines.</summary>
        public bool UsePhysicalViewsIfNewer { get; set; }

        protected override bool FileExists(ControllerContext controllerContext, string virtualPath)
        {
            return Exists(virtualPath) && !PhysicalIsNewer(virtualPath);
        }

        protected override IView CreatePartialView(ControllerContext controllerContext, string partialPath)
        {
            return new PrecompiledMvcView(partialPath, null, _mappings[partialPath], false);
        }

        protected override IView CreateView(ControllerContext controllerContext, string viewPath, string masterPath)
        {
            return new PrecompiledMvcView(viewPath, masterPath, _mappings[viewPath], true);
        }

        public bool Exists(string virtualPath)
        {
            return _mappings.ContainsKey(virtualPath);
        }

        public object CreateInstance(string virtualPath)
        {
            Type type;
            // This stub ignores UsePhysicalViewsIfNewer here; RazorGenerator's version hands a
            // newer physical file to the BuildManager instead of creating the precompiled type.
            return _mappings.TryGetValue(virtualPath, out type) ? Activator.CreateInstance(type) : null;
        }

        private bool PhysicalIsNewer(string virtualPath)
        {
            if (!UsePhysicalViewsIfNewer || HttpContext.Current == null)
                return false;
            var file = HttpContext.Current.Server.MapPath(virtualPath);
            return File.Exists(file) && File.GetLastWriteTimeUtc(file) > File.GetLastWriteTimeUtc(_mappings[virtualPath].Assembly.Location);
        }
    }

    /// <summary>Renders one precompiled view page, with its _ViewStart pages and layout, as MVC's RazorView does.</summary>
    public class PrecompiledMvcView : IView
    {
        private readonly string _virtualPath;
        private readonly string _masterPath;
        private readonly Type _type;
        private readonly bool _runViewStartPages;

        public PrecompiledMvcView(string virtualPath, string masterPath, Type type, bool runViewStartPages)
        {
            _virtualPath = virtualPath;
            _masterPath = masterPath;
            _type = type;
            _runViewStartPages = runViewStartPages;
        }

        public void Render(ViewContext viewContext, TextWriter writer)
        {
            var page = (WebViewPage)Activator.CreateInstance(_type);
            page.VirtualPath = _virtualPath;
            page.ViewContext = viewContext;
            page.ViewData = viewContext.ViewData;
            page.InitHelpers();
            if (!string.IsNullOrEmpty(_masterPath))
                page.Layout = _masterPath;
            WebPageRenderingBase startPage = _runViewStartPages
                ? StartPage.GetStartPage(page, "_ViewStart", new[] { "cshtml" })
                : null;
            page.ExecutePageHierarchy(new WebPageContext(viewContext.HttpContext, null, null), writer, startPage);
        }
    }
}
