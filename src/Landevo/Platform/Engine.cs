/*
 * Holds the shared state and data access used by the other Engine parts: the SQLite connection
 * string, the object metadata in _objects and the in-memory sessions. Most public calls go through
 * Guarded, which checks and refreshes the session and then runs the work under Caught, so
 * exceptions come back as failed Error values. Select reads records: it translates platform SQL,
 * drops Password fields, turns Boolean columns into bools, sets ObjType and expands lookups into
 * {Id, Name}. SaveRecord writes them: it keeps only known fields (of the standard ones, only
 * Name), converts values with ToColumn and then reads the saved row back. Every database call
 * opens its own connection under one global lock.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using Landevo.Platform.Objects;
using Landevo.Platform.Querying;
using log4net;
using Mono.Data.Sqlite;

namespace Landevo.Platform
{
    /// <summary>The platform core: the database of objects and records, their metadata, and the sessions.</summary>
    public static partial class Engine
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(Engine));
        /// <summary>
        /// Serializes every Read and Execute, so calls from request threads and from background
        /// imports run one at a time.
        /// </summary>
        private static readonly object DatabaseLock = new object();
        /// <summary>
        /// Keyed by session token and shared by all requests and the background tasks.
        /// </summary>
        private static readonly ConcurrentDictionary<string, Session> Sessions = new ConcurrentDictionary<string, Session>();
        /// <summary>
        /// Idle limit measured from LastAccess, which each successful GetSession resets.
        /// </summary>
        private static readonly TimeSpan SessionTimeout = TimeSpan.FromMinutes(60);
        /// <summary>
        /// SaveRecord ignores these keys in its input, except Name, and sets the others itself.
        /// </summary>
        private static readonly string[] StandardFields = { "Id", "Name", "CreatedOn", "CreatedBy", "ModifiedOn", "ModifiedBy", "IsDeleted" };
        private static string _connectionString;
        /// <summary>
        /// Replaced as a whole by LoadMetadata; keys ignore case, so "user" finds User.
        /// </summary>
        private static Dictionary<string, ObjectMeta> _objects = new Dictionary<string, ObjectMeta>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The web application's root folder; set before Init.</summary>
        public static string WebAppBase { get; set; }

        /// <summary>
        /// One object's name, its Id prefix and its FieldDef rows, indexed by field name.
        /// </summary>
        private class ObjectMeta
        {
            public string Name;
            public string KeyPrefix;
            public Dictionary<string, JsonObject> Fields = new Dictionary<string, JsonObject>(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>Opens the database and creates the system objects and picklists that are missing.</summary>
        public static void Init()
        {
            // The DatabaseFile setting is taken relative to WebAppBase and defaults to
            // App_Data/Platform.db.
            var file = Path.Combine(WebAppBase, SystemVars.Setting("DatabaseFile", "App_Data/Platform.db"));
            // The folder must exist before SQLite can create the file in it.
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            _connectionString = "Data Source=" + file + ";Version=3";
            var error = InstallModel(SystemModel);
            // A failed install is only logged, and Init carries on.
            if (!error.Success)
                Log.Error(error.DebugMessage);
            // Relies on the Picklist table and metadata that the install created; the picklist is
            // made once, and later starts find it by name.
            if (!Read("SELECT Id FROM [Picklist] WHERE Name = @p0", "SecurityQuestions").Any())
                SaveRecord(null, new JsonObject { { "ObjType", "Picklist" }, { "Name", "SecurityQuestions" }, { "PickListValues", PicklistJson(SecurityQuestions) } }, out bool created);
        }

        public static Error UpgradeDatabase(string sessionId)
        {
            // Runs the system model install again, which adds only what is missing.
            return GetSession(sessionId) == null ? Expired() : InstallModel(SystemModel);
        }

        /// <summary>Adds the objects and fields of a model (DynamixModel.js) that the database lacks.</summary>
        public static Error InstallPackage(string sessionId, string model)
        {
            return GetSession(sessionId) == null ? Expired() : InstallModel(model);
        }

        /// <summary>A system picklist record (PickListValues as JSON: {"Unrelated": [{Label, Value}]}). The pages pass
        /// an empty context; system picklists are the same in every context.</summary>
        public static Error RetrieveSystemPicklist(string name, string context)
        {
            // Read directly rather than through Select, so the row has no ObjType and
            // PickListValues stays JSON text.
            var rows = Read("SELECT * FROM [Picklist] WHERE Name = @p0 AND IsDeleted = 0", name);
            return rows.Any() ? Error.Ok(rows[0]) : Error.Fail("No picklist " + name);
        }

        public static Error Query(string sessionId, string sql)
        {
            return Query(sessionId, sql, DeletedOption.Nothing);
        }

        /// <summary>Runs platform SQL (its values @p0, @p1, ... from args): every row gets its ObjType and its
        /// lookups as {Id, Name}.</summary>
        public static Error Query(string sessionId, string sql, DeletedOption option, params object[] args)
        {
            return Guarded(sessionId, () => Error.Ok(Select(sql, option, false, args)));
        }

        /// <summary>Runs platform SQL and gives the rows as they are, as JsonObject[] (the only resultType the pages ask for).</summary>
        public static Error QueryRaw(string sessionId, string sql, string resultType)
        {
            return Guarded(sessionId, () => Error.Ok(Select(sql, DeletedOption.Nothing, true)));
        }

        public static Error RetrieveById(string sessionId, string id)
        {
            return Guarded(sessionId, () =>
            {
                // The Id's prefix decides the table, so an Id with an unknown prefix gives
                // NotFound without a query.
                var meta = MetaById(id);
                var record = meta == null ? null : FindById(meta, id);
                if (record == null)
                    return Error.Fail("No record with Id " + id, "NotFound");
                // Records of the object named Report come back as a Report holding the same keys;
                // every other record is the plain JsonObject.
                if (meta.Name != "Report")
                    return Error.Ok(record);
                var report = new Report();
                foreach (var pair in record)
                    report[pair.Key] = pair.Value;
                return Error.Ok(report);
            });
        }

        public static Error GetAllObjectDef(string sessionId, DeletedOption option)
        {
            return Query(sessionId, "SELECT * FROM [ObjectDef] ORDER BY Name", option);
        }

        /// <summary>The FieldDef records of an object: metadata, readable without signing in.</summary>
        public static Error GetFieldDefs(string objectName)
        {
            // Unlike the Guarded calls, this needs no session.
            return Error.Ok(Select("SELECT * FROM [FieldDef] WHERE ObjectName = @p0", DeletedOption.Nothing, false, objectName));
        }

        /// <summary>Creates (no Id) or updates one record, or each record of an array.</summary>
        public static Error Save(string sessionId, object data)
        {
            return Guarded(sessionId, () =>
            {
                var userId = GetSession(sessionId).LoggedInUser.Id;
                var records = data as object[];
                // created ends up true if any record in the array was new.
                bool created = false, one;
                if (records == null)
                    return new Error { Success = true, Data = SaveRecord(userId, AsRecord(data), out created), IsCreated = created };
                // Records are saved one after another, so an exception part way through leaves the
                // earlier ones saved and returns a failure.
                var saved = records.Select(r => { var s = SaveRecord(userId, AsRecord(r), out one); created |= one; return s; }).ToArray();
                return new Error { Success = true, Data = saved, IsCreated = created };
            });
        }

        /// <summary>Marks a record deleted; Data is the record.</summary>
        public static Error Delete(string sessionId, object data)
        {
            return Guarded(sessionId, () =>
            {
                var id = AsRecord(data).GetString("Id");
                var meta = MetaById(id);
                // Only IsDeleted and the modification fields change. When no row with that Id
                // exists in the table, zero rows are updated and NotFound is returned.
                if (meta == null || Execute(string.Format("UPDATE [{0}] SET IsDeleted = 1, ModifiedOn = @p1, ModifiedBy = @p2 WHERE Id = @p0", meta.Name),
                        id, Now(), GetSession(sessionId).LoggedInUser.Id) == 0)
                    return Error.Fail("No record with Id " + id, "NotFound");
                return Error.Ok(FindById(meta, id));
            });
        }

        public static Session GetSession(string sessionId)
        {
            Session session;
            // A null or unknown Id gives null.
            if (sessionId == null || !Sessions.TryGetValue(sessionId, out session))
                return null;
            // A session last used 61 minutes ago is removed and counts as signed out; one used 59
            // minutes ago is kept and its clock restarts.
            if (DateTime.UtcNow - session.LastAccess > SessionTimeout)
            {
                Sessions.TryRemove(sessionId, out session);
                return null;
            }
            session.LastAccess = DateTime.UtcNow;
            return session;
        }

        private static Error Expired()
        {
            return Error.Fail("Your session has expired. Please sign in again.", Error.SessionExpired);
        }

        /// <summary>Runs a call for a signed-in session, and turns a failure into an Error.</summary>
        private static Error Guarded(string sessionId, Func<Error> call)
        {
            // The session is checked and its LastAccess refreshed before call runs; an expired
            // session never reaches call.
            return GetSession(sessionId) == null ? Expired() : Caught(call);
        }

        /// <summary>Runs a call, and turns a failure into an Error.</summary>
        private static Error Caught(Func<Error> call)
        {
            try
            {
                return call();
            }
            catch (Exception e)
            {
                // Logged as a warning and returned as a failed Error, so public calls return a
                // failure instead of throwing.
                Log.Warn(e.Message, e);
                return Error.FromException(e);
            }
        }

        private static JsonObject AsRecord(object data)
        {
            // Anything that is not a JsonObject is rejected with an ArgumentException, which
            // Caught turns into an Error.
            var record = data as JsonObject;
            if (record == null)
                throw new ArgumentException("A record is expected.");
            return record;
        }

        private static JsonObject[] Select(string sql, DeletedOption option, bool raw, params object[] args)
        {
            // Read binds args as @p0, @p1 and so on, in order, into the translated SQL.
            var rows = Read(PlatformQuery.Translate(sql, option), args);
            ObjectMeta meta;
            var objectName = PlatformQuery.MainObject(sql);
            // Raw calls, queries with no main object found, and objects unknown to _objects get
            // the rows unchanged.
            if (raw || objectName == null || !_objects.TryGetValue(objectName, out meta))
                return rows;
            foreach (var row in rows)
            {
                // Keys are copied to an array because the loop removes and replaces entries.
                foreach (var key in row.Keys.ToArray())
                {
                    JsonObject field;
                    if (!meta.Fields.TryGetValue(key, out field))
                        continue;
                    // Password fields such as PasswordHash never leave Select; code that needs
                    // them reads the table with Read.
                    if (field.GetString("DisplayAs") == "Password")
                        row.Remove(key);
                    else if (row[key] != null && field.GetString("SystemType") == "Boolean")
                        row[key] = Convert.ToInt64(row[key]) != 0;
                }
                // Taken from the metadata name, so its letter case follows the ObjectDef, not the
                // SQL.
                row["ObjType"] = meta.Name;
            }
            ExpandLookups(rows, meta);
            return rows;
        }

        /// <summary>Replaces each lookup's Id by {Id, Name} of the record looked up.</summary>
        private static void ExpandLookups(JsonObject[] rows, ObjectMeta meta)
        {
            var lookups = meta.Fields.Values.Where(f => f.GetString("DisplayAs") == "Lookup").Select(f => f.GetString("Name")).ToArray();
            // Distinct Ids from all rows, so each looked-up record is fetched once.
            var ids = rows.SelectMany(r => lookups.Select(r.GetString)).Where(id => !string.IsNullOrEmpty(id)).Distinct();
            var names = new Dictionary<string, object>();
            // Ids are grouped by the object their prefix points to, giving one IN query per table.
            // Ids with no known prefix are not queried and end up with a null Name.
            foreach (var group in ids.GroupBy(MetaById).Where(g => g.Key != null))
            {
                var list = group.ToArray();
                // Three User Ids, for example, give SELECT Id, Name FROM [User] WHERE Id IN
                // (@p0,@p1,@p2).
                var sql = string.Format("SELECT Id, Name FROM [{0}] WHERE Id IN ({1})", group.Key.Name, string.Join(",", list.Select((id, i) => "@p" + i)));
                foreach (var row in Read(sql, list))
                    names[(string)row["Id"]] = row["Name"];
            }
            foreach (var row in rows)
                foreach (var name in lookups.Where(l => row[l] is string))
                {
                    object recordName;
                    // An Id whose record was not found keeps a null Name.
                    names.TryGetValue((string)row[name], out recordName);
                    row[name] = new JsonObject { { "Id", row[name] }, { "Name", recordName } };
                }
        }

        private static JsonObject FindById(ObjectMeta meta, string id)
        {
            // Goes through Select, so the record comes back with ObjType, bool values and expanded
            // lookups, and without Password fields.
            return Select(string.Format("SELECT * FROM [{0}] WHERE Id = @p0", meta.Name), DeletedOption.NoneAndDeleted, false, id).FirstOrDefault();
        }

        private static ObjectMeta MetaById(string id)
        {
            // The first object whose KeyPrefix begins the Id wins; an Id made by NewId from aaad
            // maps to User.
            return id == null ? null : _objects.Values.FirstOrDefault(o => id.StartsWith(o.KeyPrefix, StringComparison.Ordinal));
        }

        private static JsonObject SaveRecord(string userId, JsonObject record, out bool created)
        {
            ObjectMeta meta;
            var objType = record.GetString("ObjType");
            // ObjType chooses the table; a missing or unknown type throws.
            if (objType == null || !_objects.TryGetValue(objType, out meta))
                throw new ArgumentException("Unknown object: " + objType);
            var values = new Dictionary<string, object>();
            foreach (var field in meta.Fields.Values)
            {
                var name = field.GetString("Name");
                // Only fields that are both in the metadata and present in the record are written.
                // Other keys are ignored, and standard fields other than Name can't be set by
                // callers.
                if (record.ContainsKey(name) && (name == "Name" || !StandardFields.Contains(name)))
                    values[name] = ToColumn(field, record[name]);
            }
            values["ModifiedOn"] = Now();
            values["ModifiedBy"] = userId;
            var id = record.GetString("Id");
            created = string.IsNullOrEmpty(id);
            // An empty or missing Id means create, and any other Id means update. On update the
            // values are bound from @p0 in order and the Id last, so Name, ModifiedOn and
            // ModifiedBy end with WHERE Id = @p3; zero rows changed throws.
            if (created)
            {
                id = NewId(meta.KeyPrefix);
                values["Id"] = id;
                // On creation, CreatedOn equals ModifiedOn.
                values["CreatedOn"] = values["ModifiedOn"];
                values["CreatedBy"] = userId;
                values["IsDeleted"] = 0;
                Insert(meta.Name, values);
            }
            else if (Execute(string.Format("UPDATE [{0}] SET {1} WHERE Id = @p{2}", meta.Name, string.Join(",", values.Keys.Select((k, i) => "[" + k + "] = @p" + i)), values.Count),
                         values.Values.Concat(new object[] { id }).ToArray()) == 0)
                throw new ArgumentException("No " + meta.Name + " record with Id " + id);
            // Read back so that callers get the stored form, with ObjType and expanded lookups.
            return FindById(meta, id);
        }

        /// <summary>A field's value as the database keeps it: a lookup as its Id, a checkbox as 0 or 1.</summary>
        private static object ToColumn(JsonObject field, object value)
        {
            // A lookup given as {Id, Name}, as Select returns it, is stored as its Id, so a record
            // read back can be saved unchanged.
            if (value is JsonObject && field.GetString("DisplayAs") == "Lookup")
                return ((JsonObject)value).GetString("Id");
            // Empty text becomes null for non-String types, so "" in a Number field is stored as
            // NULL instead of failing to parse; String fields keep "".
            if (value == null || value is string && (string)value == "" && field.GetString("SystemType") != "String")
                return null;
            switch (field.GetString("SystemType"))
            {
                case "Boolean":
                    // Convert.ToBoolean accepts bools, numbers and "True" or "False" text; other
                    // text throws.
                    return Convert.ToBoolean(value, CultureInfo.InvariantCulture) ? 1 : 0;
                case "Integer":
                case "Decimal":
                    decimal number;
                    // Text is checked first, so bad input gets a message that names the field,
                    // such as "Length: 'abc' is not a number."
                    if (value is string && !decimal.TryParse((string)value, NumberStyles.Number, CultureInfo.InvariantCulture, out number))
                        throw new FormatException(string.Format("{0}: '{1}' is not a number.", field.GetString("Label"), value));
                    // Integer fields are stored as long and Decimal fields as double.
                    return field.GetString("SystemType") == "Integer" ? (object)Convert.ToInt64(value, CultureInfo.InvariantCulture) : Convert.ToDouble(value, CultureInfo.InvariantCulture);
                default:
                    // Strings and primitive values are stored as they are; other values, such as
                    // arrays or objects, are stored as JSON text.
                    return value is string || value.GetType().IsPrimitive ? value : JsonObject.Serialize(value);
            }
        }

        private static void Insert(string objectName, IDictionary<string, object> values)
        {
            // Both the column list and the @p numbers follow values.Keys, so each column lines up
            // with its value.
            Execute(string.Format("INSERT INTO [{0}] ({1}) VALUES ({2})", objectName, string.Join(",", values.Keys.Select(k => "[" + k + "]")),
                string.Join(",", values.Keys.Select((k, i) => "@p" + i))), values.Values.ToArray());
        }

        private static string NewId(string keyPrefix)
        {
            // The prefix followed by the first 14 hex digits of a new GUID, giving 18 characters
            // for a four-letter prefix.
            return keyPrefix + Guid.NewGuid().ToString("N").Substring(0, 14);
        }

        private static string Now()
        {
            // UTC text with milliseconds and a trailing Z; the fixed width makes text order match
            // time order.
            return DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture);
        }

        private static SqliteCommand Command(SqliteConnection connection, string sql, object[] args)
        {
            var command = new SqliteCommand(sql, connection);
            for (int i = 0; i < args.Length; i++)
                command.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
            return command;
        }

        private static JsonObject[] Read(string sql, params object[] args)
        {
            // Each call opens a fresh connection and disposes of it under the lock.
            lock (DatabaseLock)
                using (var connection = new SqliteConnection(_connectionString))
                {
                    connection.Open();
                    using (var command = Command(connection, sql, args))
                    using (var reader = command.ExecuteReader())
                    {
                        var rows = new List<JsonObject>();
                        while (reader.Read())
                        {
                            var row = new JsonObject();
                            for (int i = 0; i < reader.FieldCount; i++)
                                row[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                            rows.Add(row);
                        }
                        // All rows are read before the connection closes.
                        return rows.ToArray();
                    }
                }
        }

        private static int Execute(string sql, params object[] args)
        {
            lock (DatabaseLock)
                using (var connection = new SqliteConnection(_connectionString))
                {
                    connection.Open();
                    using (var command = Command(connection, sql, args))
                        return command.ExecuteNonQuery();
                }
        }
    }
}
