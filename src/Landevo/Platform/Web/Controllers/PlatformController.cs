/*
 * Serves the pages and the sign-in post. Page matches the requested name against a fixed list and
 * loads the cookie's session. It collects the query string and the route segments as parameters.
 * It then either refuses the request, returns a page-specific model, or builds a
 * PlatformPageContext holding the session, a dynamic data object and a Controls bound to that same
 * session. Login sets cookies when it succeeds and answers with a redirect, a view or JSON.
 * Exceptions are logged and shown on ViewError.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Landevo.Platform.Objects;
using Landevo.Platform.Web.Helpers;
using Landevo.Platform.Web.UI;
using log4net;

namespace Landevo.Platform.Web.Controllers
{
    /// <summary>Serves the pages, each a view of the same name, and the sign-in form's post.</summary>
    public class PlatformController : Controller
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(PlatformController));

        /// <summary>
        /// Page matches these names without regard to case, and the matched entry's spelling picks
        /// the view, so /home opens the Home view.
        /// </summary>
        private static readonly string[] Pages =
        {
            "Home", "RegisterOrg", "SetPassword", "ResetPassword", "ChangePassword", "Signout", "ViewError", "ApiTester",
            "InstallSchema", "MatrixReport", "TestControls", "EmailTemplate", "EventHandlerManager", "EditLayout",
            "RecordWithName", "Import", "ScheduleReport", "ReportBuilder", "SAMLLogin", "SAMLConsume"
        };

        /// <summary>The pages whose view reads Model.Session.</summary>
        private static readonly string[] SignedInPages =
        {
            "ChangePassword", "InstallSchema", "MatrixReport", "TestControls", "EventHandlerManager", "EditLayout",
            "RecordWithName", "Import", "ScheduleReport"
        };

        private string SessionId
        {
            get { return SessionCookie.Read(Request); }
        }

        public ActionResult Page(string page, string first, string second)
        {
            var name = Pages.FirstOrDefault(p => string.Equals(p, page, StringComparison.OrdinalIgnoreCase));
            var session = Engine.GetSession(SessionId);
            var parameters = new JsonObject();
            // AllKeys holds null for a query-string item with no '=', such as ?flag, so those
            // items are skipped.
            foreach (var key in Request.QueryString.AllKeys.Where(k => k != null))
                parameters[key] = Request.QueryString[key];
            // The route's first segment overrides an Id given in the query string, so
            // /EditLayout/42?Id=7 gives Id "42".
            if (first != null)
                parameters["Id"] = first;
            if (name == null)
                return ErrorPage(Error.Fail("There is no page " + page + ".", "PageNotFound"), session);
            if (session == null && SignedInPages.Contains(name))
                return View("Home", Error.Fail("Please sign in to open this page.", Error.SessionExpired));

            dynamic data = new JsonObject();
            data.@params = parameters;
            switch (name)
            {
                case "SetPassword":
                    return View(name, new JsonObject { { "Token", parameters["token"] } });
                case "Signout":
                    Engine.Logout(SessionId);
                    // Clears the cookie by sending it empty with an expiry date in the past. The
                    // page is then drawn with no session.
                    Response.Cookies.Add(new HttpCookie(SessionCookie.Name, "") { Expires = DateTime.UtcNow.AddDays(-1), HttpOnly = true });
                    session = null;
                    break;
                case "ViewError":
                    data = Error.Fail(parameters.GetString("message"), parameters.GetString("code"));
                    break;
                case "EditLayout":
                    // Without an Id, a new unsaved Layout record is edited. With an Id, that
                    // record is loaded, and if the load fails the error page is shown.
                    var layout = parameters["Id"] == null ? Error.Ok(new JsonObject { { "ObjType", "Layout" } }) : Engine.RetrieveById(session.Id, parameters.GetString("Id"));
                    if (!layout.Success)
                        return ErrorPage(layout, session);
                    data.Record = layout.Data;
                    break;
                case "RecordWithName":
                    // Query-string values take priority over the path.
                    // /RecordWithName/Account/Acme gives Account and Acme unless ?ObjectName= or
                    // ?RecordName= is also given.
                    data.ObjectName = parameters.GetString("ObjectName") ?? first;
                    data.RecordName = parameters.GetString("RecordName") ?? second;
                    break;
            }
            return View(name, new PlatformPageContext { Session = session, Data = data, Controls = new Controls(session) });
        }

        /// <summary>The layout's sign-in form. A returnUrl of "json:page" answers JSON whose Data is that page.</summary>
        [HttpPost]
        public ActionResult Login(string username, string password, string returnUrl)
        {
            var error = Engine.Login(username, password);
            var json = returnUrl != null && returnUrl.StartsWith("json:", StringComparison.Ordinal);
            // A returnUrl of "json:Import" targets Import and answers in JSON. Without a returnUrl
            // the target is home.
            var target = (json ? returnUrl.Substring(5) : returnUrl) ?? "home";
            if (error.Success)
            {
                Response.Cookies.Add(new HttpCookie(SessionCookie.Name, ((Session)error.Data).Id) { HttpOnly = true });
                Response.Cookies.Add(new HttpCookie("username", ((Session)error.Data).LoggedInUser.Username));
                // On success, Data is replaced by the target, so the client never receives the
                // Session object itself.
                error.Data = target;
            }
            if (json)
                return Content(JsonObject.Serialize(error), "application/json");
            return error.Success ? (ActionResult)Redirect(SystemVars.ApplicationPath + "/" + target) : View("Home", error);
        }

        private ActionResult ErrorPage(Error error, Session session)
        {
            return View("ViewError", new PlatformPageContext { Session = session, Data = error, Controls = new Controls(session) });
        }

        protected override void OnException(ExceptionContext filterContext)
        {
            Log.Error(filterContext.Exception.Message, filterContext.Exception);
            // Discards anything already written to the response, so the error page does not follow
            // partial output.
            filterContext.HttpContext.Response.Clear();
            filterContext.Result = ErrorPage(Error.FromException(filterContext.Exception), Engine.GetSession(SessionId));
            filterContext.ExceptionHandled = true;
        }
    }
}
