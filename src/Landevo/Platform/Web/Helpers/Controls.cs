/*
 * Builds HTML fragments for pages from queries run with the page's own session. PageViewByName
 * finds one record by its Name, reads the object's field definitions, and lays the record out by
 * the sections that Sections returns, HTML-encoding every label and value. ngListView queries the
 * listed columns and writes an AngularJS controller. Its script holds the rows, the columns and
 * any error message as script-escaped JSON.
 */
using System.Linq;
using System.Text;
using System.Web;
using Landevo.Platform.Objects;

namespace Landevo.Platform.Web.Helpers
{
    /// <summary>Server-side controls that pages write into their HTML.</summary>
    public class Controls
    {
        private readonly Session _session;

        public Controls(Session session)
        {
            _session = session;
        }

        /// <summary>
        /// A Controls created without a session passes a null Id to Engine.
        /// </summary>
        private string SessionId { get { return _session == null ? null : _session.Id; } }

        /// <summary>A record found by its object and Name, laid out by the object's Layout (or, without one, all its
        /// non-system fields); EnumAction.None shows it read-only.</summary>
        public IHtmlString PageViewByName(string viewName, string objectName, string recordName, EnumAction action, object options)
        {
            var error = Engine.Query(SessionId, string.Format("SELECT * FROM [{0}] WHERE Name = @p0", objectName), DeletedOption.Nothing, recordName);
            var record = error.Success ? ((JsonObject[])error.Data).FirstOrDefault() : null;
            if (record == null)
                return new HtmlString(string.Format("<div class=\"message-error\" id=\"{0}\">{1}</div>", viewName,
                    HttpUtility.HtmlEncode(error.Success ? "No " + objectName + " record named " + recordName + "." : error.ErrorMessage)));
            // The definitions are keyed by Name, ignoring case, so layout entries match whatever
            // casing they use.
            var fields = ((JsonObject[])Engine.GetFieldDefs(objectName).Data).ToDictionary(f => f.GetString("Name"), System.StringComparer.OrdinalIgnoreCase);
            var html = new StringBuilder(string.Format("<div class=\"pure-form pure-form-stacked\" id=\"{0}\">", viewName));
            foreach (var section in Sections(objectName, fields))
            {
                html.AppendFormat("<fieldset><legend>{0}</legend><div class=\"pure-g-r\">", HttpUtility.HtmlEncode(section.GetString("Label")));
                foreach (JsonObject f in (object[])section["Fields"] ?? new object[0])
                {
                    JsonObject field;
                    // A section entry that names no known field is skipped.
                    if (!fields.TryGetValue(f.GetString("Name") ?? "", out field))
                        continue;
                    var value = record[field.GetString("Name")];
                    // A lookup shows the referenced record's Name. Other values are serialized and
                    // their quotes trimmed, so 12 shows 12, true shows true, and "Acme" shows
                    // Acme.
                    var text = value is JsonObject ? ((JsonObject)value).GetString("Name") : JsonObject.Serialize(value).Trim('"');
                    html.AppendFormat("<div class=\"pure-u-1-3 field\"><label>{0}</label><div class=\"value\">{1}</div></div>",
                        HttpUtility.HtmlEncode(field.GetString("Label")), HttpUtility.HtmlEncode(value == null ? "" : text));
                }
                html.Append("</div></fieldset>");
            }
            return new HtmlString(html.Append("</div>").ToString());
        }

        /// <summary>The sections of the object's Layout (the one changed last), or one section of its non-system fields.</summary>
        private JsonObject[] Sections(string objectName, System.Collections.Generic.Dictionary<string, JsonObject> fields)
        {
            var layouts = Engine.Query(SessionId, "SELECT [Layout].Sections FROM [Layout] JOIN [ObjectDef] ON [Layout].Object = [ObjectDef].Id WHERE [ObjectDef].Name = @p0 ORDER BY [Layout].ModifiedOn DESC", DeletedOption.Nothing, objectName);
            // Layouts come newest first, by ModifiedOn, and the first one with non-empty Sections
            // is used.
            var sections = layouts.Success ? ((JsonObject[])layouts.Data).Select(l => l.GetString("Sections")).FirstOrDefault(s => !string.IsNullOrEmpty(s)) : null;
            if (sections != null)
                return ((object[])JsonObject.Parse(sections)).Cast<JsonObject>().ToArray();
            // Fields whose IsSystemField is true are left out; a missing or non-bool flag counts
            // as false.
            var all = fields.Values.Where(f => !(f["IsSystemField"] is bool && (bool)f["IsSystemField"])).Select(f => (object)new JsonObject { { "Name", f.GetString("Name") } });
            return new[] { new JsonObject { { "Label", objectName }, { "Fields", all.ToArray() } } };
        }

        /// <summary>An ng-grid list of an object's records with the given columns, inside the page's ng-app "App".</summary>
        public IHtmlString ngListView(string name, string fields, string objectName, string filter, DeletedOption deletedOption)
        {
            // Fields "Name, Status" on Account with the filter "Status = 1" give: SELECT Id, Name,
            // Status FROM [Account] WHERE Status = 1 ORDER BY CreatedOn DESC.
            var sql = string.Format("SELECT Id, {0} FROM [{1}]{2} ORDER BY CreatedOn DESC", fields, objectName, string.IsNullOrEmpty(filter) ? "" : " WHERE " + filter);
            var error = Engine.Query(SessionId, sql, deletedOption);
            // Each comma-separated field becomes an ng-grid column titled with its trimmed name.
            var columns = fields.Split(',').Select(f => new JsonObject { { "field", f.Trim() }, { "displayName", f.Trim() } }).ToArray();
            var id = "listView" + name;
            // The doubled braces are literal JavaScript braces under string.Format. When the query
            // failed, the script writes the error message into the error div.
            return new HtmlString(string.Format(
                "<div ng-controller=\"{0}\"><div id=\"error{0}\"></div><div class=\"gridStyle\" ng-grid=\"gridOptions\" style=\"height: 400px;\"></div></div>\n" +
                "<script>App.controller('{0}', ['$scope', function ($scope) {{\n" +
                "\t$scope.rows = {1};\n\t$scope.gridOptions = {{ data: 'rows', columnDefs: {2}, enableColumnResize: true }};\n" +
                "\tif (!{3}) $('#error{0}').html({4}).errorMessage();\n}}]);</script>",
                id, JsonObject.SerializeForScript(error.Success ? error.Data : new object[0]), JsonObject.SerializeForScript(columns),
                error.Success ? "true" : "false", JsonObject.SerializeForScript(error.ErrorMessage)));
        }
    }
}
