// Stand-ins for the namespaces that the precompiled views import and never use (System.Web.Optimization,
// WebGrease.Css.Extensions, WebMatrix.WebData, Microsoft.Web.Mvc: their packages are not served here).
// Each holds one empty internal type, only so that the views' using directives compile.
namespace System.Web.Optimization { internal static class NamespaceStandIn { } }
namespace WebGrease.Css.Extensions { internal static class NamespaceStandIn { } }
namespace WebMatrix.WebData { internal static class NamespaceStandIn { } }
namespace Microsoft.Web.Mvc { internal static class NamespaceStandIn { } }
