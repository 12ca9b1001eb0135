/*
 * Serves the JSON API under api/. Each controller reads the SessionId cookie and a JSON body,
 * branches on its action name, passes the payload to the matching Engine call, and serializes the
 * returned Error as the response. The base class holds the shared steps: reading the body, finding
 * the payload, answering, and turning an unhandled exception into a logged Error. Import also
 * accepts a raw file body, and then its action comes in a request header.
 */
using System.IO;
using System.Text;
using System.Web;
using System.Web.Mvc;
using Landevo.Platform.Objects;
using log4net;

namespace Landevo.Platform.Web.Controllers
{
    /// <summary>The cookie that carries the signed-in session's Id.</summary>
    internal static class SessionCookie
    {
        public const string Name = "SessionId";

        public static string Read(HttpRequestBase request)
        {
            // Gives null when the request has no such cookie, so callers get a null Id instead of
            // an exception.
            var cookie = request.Cookies[Name];
            return cookie == null ? null : cookie.Value;
        }
    }

    /// <summary>The base of the api/ controllers: requests carry JSON {action, Data or data}, and every answer is
    /// a serialized Error.</summary>
    public abstract class JsonApiController : Controller
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(JsonApiController));

        protected string SessionId
        {
            get { return SessionCookie.Read(Request); }
        }

        /// <summary>The request's body as UTF-8 text.</summary>
        protected string ReadText()
        {
            // Rewinds the stream so that the whole body is read, even if something has already
            // read from it.
            Request.InputStream.Position = 0;
            return new StreamReader(Request.InputStream, Encoding.UTF8).ReadToEnd();
        }

        /// <summary>The request's JSON body; an empty one reads as {}.</summary>
        protected JsonObject ReadBody()
        {
            var text = ReadText();
            // Text that parses to an array or a plain value also gives an empty JsonObject, so
            // callers can always index the result.
            return string.IsNullOrWhiteSpace(text) ? new JsonObject() : (JsonObject.Parse(text) as JsonObject ?? new JsonObject());
        }

        protected static object Payload(JsonObject request)
        {
            // Keys ignore case, so a payload sent as "Data", "data" or "DATA" is found.
            return request["Data"] ?? request["data"];
        }

        protected ActionResult Answer(Error error)
        {
            return Content(JsonObject.Serialize(error), "application/json");
        }

        protected ActionResult UnknownAction(string action)
        {
            return Answer(Error.Fail("Unknown action: " + action, "UnknownAction"));
        }

        /// <summary>
        /// An exception thrown in any action is logged and answered as an Error with Success false,
        /// so the client gets JSON instead of an error page.
        /// </summary>
        protected override void OnException(ExceptionContext filterContext)
        {
            Log.Error(filterContext.Exception.Message, filterContext.Exception);
            filterContext.Result = Answer(Error.FromException(filterContext.Exception));
            filterContext.ExceptionHandled = true;
        }
    }

    public class DataController : JsonApiController
    {
        /// <summary>
        /// Request validation is off, so query text containing characters such as &lt; still
        /// reaches Engine.Query.
        /// </summary>
        [HttpGet, ValidateInput(false)]
        public ActionResult Index(string query)
        {
            return Answer(Engine.Query(SessionId, query));
        }

        [HttpPost, ActionName("Index")]
        public ActionResult Post()
        {
            var request = ReadBody();
            // Only Save and Delete are handled here. Any other action, including a missing one, is
            // answered as UnknownAction.
            switch (request.GetString("action"))
            {
                case "Save": return Answer(Engine.Save(SessionId, Payload(request)));
                case "Delete": return Answer(Engine.Delete(SessionId, Payload(request)));
                default: return UnknownAction(request.GetString("action"));
            }
        }
    }

    public class FieldDefController : JsonApiController
    {
        [HttpGet]
        public ActionResult Index(string @object)
        {
            return Answer(Engine.GetFieldDefs(@object));
        }
    }

    public class IdentityController : JsonApiController
    {
        [HttpPost]
        public ActionResult Index()
        {
            var request = ReadBody();
            // A payload that is missing or is not an object reads as an empty JsonObject, so the
            // fields below read as null.
            var data = Payload(request) as JsonObject ?? new JsonObject();
            switch (request.GetString("action"))
            {
                case "SecurityQuestion": return Answer(Engine.GetSecurityQuestion(data.GetString("UserName")));
                case "ResetPassword": return Answer(Engine.ResetPassword(data.GetString("UserName"), data.GetString("SecurityAnswer"), SystemVars.ApplicationPath));
                case "SetPassword": return Answer(Engine.SetPassword(data));
                case "ChangePassword": return Answer(Engine.ChangePassword(SessionId, data));
                default: return UnknownAction(request.GetString("action"));
            }
        }
    }

    public class OrgController : JsonApiController
    {
        [HttpPost]
        public ActionResult Index()
        {
            var request = ReadBody();
            var data = Payload(request) as JsonObject ?? new JsonObject();
            if (request.GetString("action") != "Create")
                return UnknownAction(request.GetString("action"));
            // SendEmail is true only for a JSON true; the string "true" or a missing value gives
            // false. A missing org or user is sent as an empty object.
            return Answer(Engine.CreateOrganization(data["org"] as JsonObject ?? new JsonObject(), data["user"] as JsonObject ?? new JsonObject(),
                data["SendEmail"] is bool && (bool)data["SendEmail"], SystemVars.ApplicationPath));
        }
    }

    public class ImportController : JsonApiController
    {
        /// <summary>ParseHeader {csvData}; or the file itself as application/octet-stream, with the headers action
        /// (Save), mappingId and objectName. The page reads the file as a binary string, whose characters are the
        /// file's bytes.</summary>
        [HttpPost, ValidateInput(false)]
        public ActionResult Index()
        {
            // For a Save, the body is the file itself, so its parameters come in headers and the
            // body is read as text instead of being parsed as JSON.
            if (Request.Headers["action"] == "Save")
                return Answer(Engine.QueueImport(SessionId, Request.Headers["mappingId"], Request.Headers["objectName"], FromBinaryString(ReadText())));
            var request = ReadBody();
            if (request.GetString("action") != "ParseHeader")
                return UnknownAction(request.GetString("action"));
            var data = Payload(request) as JsonObject ?? new JsonObject();
            return Answer(Engine.ParseCsvHeader(FromBinaryString(data.GetString("csvData") ?? "")));
        }

        private static string FromBinaryString(string text)
        {
            // Reverses the page's binary string. ISO-8859-1 turns each character from U+0000 to
            // U+00FF back into the byte of the same value, and those bytes are then decoded as
            // UTF-8. For example, a UTF-8 "é" that arrived as two characters becomes one character
            // again.
            return Encoding.UTF8.GetString(Encoding.GetEncoding("ISO-8859-1").GetBytes(text));
        }
    }
}
