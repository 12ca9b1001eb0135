/*
 * Defines the built-in data model as JSON text and installs a model into the SQLite database.
 * InstallModel first normalizes each object's fields: it prepends the standard fields, fills
 * DisplayAs, SystemType, Label and IsSystemField, and turns list picklists into JSON. It then
 * creates or extends each table with EnsureTable, adds the ObjectDef and FieldDef rows that are
 * missing, and rebuilds the in-memory _objects map with LoadMetadata. It only adds things;
 * existing tables, columns and metadata rows are left as they are, so a repeated run finds nothing
 * new to add.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Landevo.Platform.Objects;

namespace Landevo.Platform
{
    public static partial class Engine
    {
        /// <summary>The system objects, in the format of App_Data/DynamixModel.js. A field's DisplayAs is Text unless
        /// said; its SystemType follows from DisplayAs unless said; PickListValues may be given as a list.</summary>
        private const string SystemModel = @"{ ""Objects"": [
  { ""Name"": ""ObjectDef"", ""Label"": ""Object"", ""KeyPrefix"": ""aaab"", ""Fields"": [ { ""Name"": ""Label"" }, { ""Name"": ""KeyPrefix"", ""Length"": 4 } ] },
  { ""Name"": ""FieldDef"", ""Label"": ""Field"", ""KeyPrefix"": ""aaac"", ""Fields"": [
    { ""Name"": ""Label"" }, { ""Name"": ""ObjectName"", ""Label"": ""Object Name"" },
    { ""Name"": ""DisplayAs"", ""Label"": ""Display As"", ""DisplayAs"": ""Picklist"",
      ""PickListValues"": [ ""Text"", ""LongText"", ""Number"", ""Checkbox"", ""Date"", ""DateTime"", ""Email"", ""Picklist"", ""Lookup"" ] },
    { ""Name"": ""SystemType"", ""Label"": ""System Type"" }, { ""Name"": ""Length"", ""DisplayAs"": ""Number"", ""SystemType"": ""Integer"" },
    { ""Name"": ""IsSystemField"", ""Label"": ""System Field"", ""DisplayAs"": ""Checkbox"" },
    { ""Name"": ""LookupObject"", ""Label"": ""Lookup Object"" }, { ""Name"": ""PickListValues"", ""Label"": ""Picklist Values"", ""DisplayAs"": ""LongText"" } ] },
  { ""Name"": ""User"", ""KeyPrefix"": ""aaad"", ""Fields"": [
    { ""Name"": ""Username"" }, { ""Name"": ""Email"", ""DisplayAs"": ""Email"" }, { ""Name"": ""FirstName"", ""Label"": ""First Name"" },
    { ""Name"": ""LastName"", ""Label"": ""Last Name"" }, { ""Name"": ""Organization"", ""DisplayAs"": ""Lookup"", ""LookupObject"": ""Organization"" },
    { ""Name"": ""SecurityQuestion"", ""Label"": ""Security Question"", ""IsSystemField"": true },
    { ""Name"": ""SecurityAnswer"", ""Label"": ""Security Answer"", ""IsSystemField"": true },
    { ""Name"": ""PasswordHash"", ""DisplayAs"": ""Password"", ""IsSystemField"": true },
    { ""Name"": ""PasswordToken"", ""DisplayAs"": ""Password"", ""IsSystemField"": true } ] },
  { ""Name"": ""Organization"", ""KeyPrefix"": ""aaae"", ""Fields"": [
    { ""Name"": ""Email"", ""DisplayAs"": ""Email"" }, { ""Name"": ""Phone1"", ""Label"": ""Phone"" }, { ""Name"": ""Address1"", ""Label"": ""Address"" },
    { ""Name"": ""Address2"", ""Label"": ""Address (cont.)"" }, { ""Name"": ""Country"" }, { ""Name"": ""State"" }, { ""Name"": ""City"" },
    { ""Name"": ""PostalCode"", ""Label"": ""Postal Code"" } ] },
  { ""Name"": ""Picklist"", ""KeyPrefix"": ""aaaf"", ""Fields"": [ { ""Name"": ""PickListValues"", ""Label"": ""Picklist Values"", ""DisplayAs"": ""LongText"" } ] },
  { ""Name"": ""Layout"", ""KeyPrefix"": ""aaai"", ""Fields"": [
    { ""Name"": ""Label"" }, { ""Name"": ""Object"", ""DisplayAs"": ""Lookup"", ""LookupObject"": ""ObjectDef"" }, { ""Name"": ""Group"" },
    { ""Name"": ""Device"", ""DisplayAs"": ""Picklist"", ""PickListValues"": [ ""Desktop"", ""Tablet"", ""Phone"" ] },
    { ""Name"": ""Sections"", ""DisplayAs"": ""LongText"" }, { ""Name"": ""Conditions"", ""DisplayAs"": ""LongText"" } ] }
] }";

        /// <summary>
        /// The values of the SecurityQuestions picklist, which Init creates when it is missing.
        /// </summary>
        private static readonly string[] SecurityQuestions =
        {
            "What is the name of your first pet?", "In which city were you born?",
            "What was the name of your first school?", "What is your mother's maiden name?"
        };

        /// <summary>
        /// Put in front of every object's fields. Name is the only one not marked as a system
        /// field, and the only one that SaveRecord takes from input.
        /// </summary>
        private static readonly JsonObject[] StandardFieldDefs =
        {
            Field("Id", "Text", true), Field("Name", "Text", false), Field("CreatedOn", "DateTime", true),
            Field("CreatedBy", "Lookup", true, "User"), Field("ModifiedOn", "DateTime", true),
            Field("ModifiedBy", "Lookup", true, "User"), Field("IsDeleted", "Checkbox", true)
        };

        private static JsonObject Field(string name, string displayAs, bool isSystem, string lookupObject = null)
        {
            // LookupObject stays null unless one is given.
            return new JsonObject { { "Name", name }, { "DisplayAs", displayAs }, { "IsSystemField", isSystem }, { "LookupObject", lookupObject } };
        }

        /// <summary>The JSON form of a picklist's values, as the pages read them: {"Unrelated": [{Label, Value}]}.</summary>
        private static string PicklistJson(IEnumerable<object> values)
        {
            // Each value serves as both Label and Value, so ["Desktop"] gives one entry whose
            // Label and Value are both Desktop.
            var list = values.Select(v => new JsonObject { { "Label", v }, { "Value", v } }).ToArray();
            return JsonObject.Serialize(new JsonObject { { "Unrelated", list } });
        }

        private static string SystemTypeOf(JsonObject field)
        {
            // A Number keeps a given SystemType (Length is Integer) or defaults to Decimal.
            // Lookup, Email, Picklist, Password and any other DisplayAs are stored as String.
            switch (field.GetString("DisplayAs"))
            {
                case "Number": return field.GetString("SystemType") ?? "Decimal";
                case "Checkbox": return "Boolean";
                case "Date":
                case "DateTime": return "DateTime";
                default: return "String";
            }
        }

        /// <summary>Creates the tables, columns, ObjectDef and FieldDef records of a model that are missing.</summary>
        private static Error InstallModel(string model)
        {
            try
            {
                // A parse error, or a model without Objects, throws and ends up in the catch.
                var objects = ((object[])((JsonObject)JsonObject.Parse(model))["Objects"]).Cast<JsonObject>().ToArray();
                foreach (var obj in objects)
                {
                    // The standard fields come first; an object with no Fields gets only those.
                    var fields = StandardFieldDefs.Concat(((object[])obj["Fields"] ?? new object[0]).Cast<JsonObject>()).ToArray();
                    foreach (var field in fields)
                    {
                        // Missing values are filled in: Text for DisplayAs, the field's name for
                        // Label and false for IsSystemField. SystemType is computed after
                        // DisplayAs because it depends on it.
                        field["DisplayAs"] = field.GetString("DisplayAs") ?? "Text";
                        field["SystemType"] = SystemTypeOf(field);
                        field["Label"] = field.GetString("Label") ?? field.GetString("Name");
                        field["IsSystemField"] = field["IsSystemField"] ?? false;
                        // Picklist values given as a JSON array become the JSON text that the
                        // pages read; values already given as text are kept.
                        if (field["PickListValues"] is object[])
                            field["PickListValues"] = PicklistJson((object[])field["PickListValues"]);
                    }
                    // The normalized list replaces Fields so the second loop sees the filled-in
                    // values.
                    obj["Fields"] = fields;
                    // Every table is created before any metadata row is written, so ObjectDef and
                    // FieldDef exist even when this same model defines them.
                    EnsureTable(obj.GetString("Name"), fields);
                }
                foreach (var obj in objects)
                {
                    var name = obj.GetString("Name");
                    // Matched on Name only; an existing ObjectDef is left unchanged even if the
                    // model's Label or KeyPrefix differ.
                    if (!Read("SELECT Id FROM [ObjectDef] WHERE Name = @p0", name).Any())
                        InsertMetadata("ObjectDef", "aaab", new JsonObject { { "Name", name }, { "Label", obj.GetString("Label") ?? name }, { "KeyPrefix", obj.GetString("KeyPrefix") ?? NextKeyPrefix() } });
                    foreach (JsonObject field in (object[])obj["Fields"])
                        if (!Read("SELECT Id FROM [FieldDef] WHERE ObjectName = @p0 AND Name = @p1", name, field.GetString("Name")).Any())
                        {
                            var record = new JsonObject { { "ObjectName", name } };
                            foreach (var key in new[] { "Name", "Label", "DisplayAs", "SystemType", "Length", "IsSystemField", "LookupObject", "PickListValues" })
                                record[key] = field[key] is bool ? (object)((bool)field[key] ? 1 : 0) : field[key];
                            InsertMetadata("FieldDef", "aaac", record);
                        }
                }
                // Reloading right after the inserts makes new objects usable at once by SaveRecord
                // and Select, as Init depends on.
                LoadMetadata();
                return Error.Ok(null);
            }
            catch (Exception e)
            {
                // A failure is logged and returned as an Error, not thrown; tables and rows made
                // before it are not undone.
                Log.Error("Install failed", e);
                return Error.FromException(e);
            }
        }

        private static void EnsureTable(string name, JsonObject[] fields)
        {
            // A new table starts with only Id and IsDeleted. Every other column is added below,
            // and those two are skipped because they already exist.
            Execute(string.Format("CREATE TABLE IF NOT EXISTS [{0}] (Id TEXT PRIMARY KEY, IsDeleted INTEGER NOT NULL DEFAULT 0)", name));
            var columns = new HashSet<string>(Read(string.Format("PRAGMA table_info([{0}])", name)).Select(c => (string)c["name"]), StringComparer.OrdinalIgnoreCase);
            foreach (var field in fields.Where(f => !columns.Contains(f.GetString("Name"))))
            {
                var type = field.GetString("SystemType");
                // Boolean and Integer become INTEGER, Decimal becomes REAL and everything else
                // TEXT, so DateTime values are kept as the text that Now() produces.
                Execute(string.Format("ALTER TABLE [{0}] ADD COLUMN [{1}] {2}", name, field.GetString("Name"),
                    type == "Boolean" || type == "Integer" ? "INTEGER" : type == "Decimal" ? "REAL" : "TEXT"));
            }
        }

        private static void InsertMetadata(string objectName, string keyPrefix, JsonObject record)
        {
            // Writes directly instead of using SaveRecord, which needs an _objects entry that does
            // not exist yet on a first install.
            record["Id"] = NewId(keyPrefix);
            record["CreatedOn"] = record["ModifiedOn"] = Now();
            Insert(objectName, record);
        }

        /// <summary>The key prefix after the highest one in use: aaaz is followed by aaba.</summary>
        private static string NextKeyPrefix()
        {
            // MAX compares text, so among four-letter prefixes it returns the alphabetically last
            // one. An empty table gives aaaa, which is followed by aaab.
            var highest = Read("SELECT MAX(KeyPrefix) AS Prefix FROM [ObjectDef]")[0].GetString("Prefix") ?? "aaaa";
            var letters = highest.ToCharArray();
            int i = letters.Length - 1;
            // Carries like an odometer: trailing z's become a and the letter before them goes up,
            // so aaaz gives aaba and aazz gives abaa.
            while (letters[i] == 'z')
                letters[i--] = 'a';
            letters[i]++;
            return new string(letters);
        }

        private static void LoadMetadata()
        {
            // Built as a new dictionary and assigned at the end, so readers of _objects never see
            // a half-filled map.
            var objects = new Dictionary<string, ObjectMeta>(StringComparer.OrdinalIgnoreCase);
            foreach (var def in Read("SELECT Name, KeyPrefix FROM [ObjectDef] WHERE IsDeleted = 0"))
                objects[def.GetString("Name")] = new ObjectMeta { Name = def.GetString("Name"), KeyPrefix = def.GetString("KeyPrefix") };
            foreach (var field in Read("SELECT * FROM [FieldDef] WHERE IsDeleted = 0"))
            {
                ObjectMeta meta;
                // Fields whose object has no live ObjectDef are dropped; a repeated field name
                // replaces the earlier one.
                if (objects.TryGetValue(field.GetString("ObjectName"), out meta))
                    meta.Fields[field.GetString("Name")] = field;
            }
            _objects = objects;
        }
    }
}
