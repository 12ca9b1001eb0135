/*
 * Configures log4net from XML config, then starts the engine.
 */
using System.Web;
using System.Web.Security;
using Landevo.Platform.Web;
using log4net;
using log4net.Config;

namespace Landevo.Platform.Web
{
    public class WebApiApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            XmlConfigurator.Configure();
            // Sets the site root's physical path before Init runs.
            Engine.WebAppBase = Server.MapPath("~/");

            Engine.Init();
        }
    }
}
