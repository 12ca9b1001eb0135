/*
 * Imports CSV text as records of one object. ParseCsvHeader returns the first row's column names
 * so a field mapping can be chosen. QueueImport keeps the CSV in App_Data/Import, saves an
 * ImportLog record with Status Queued and starts RunImport on a background task, returning at
 * once. RunImport updates that same log through SaveRecord as it moves to Running and then to
 * Completed, Completed with errors or Failed. It also writes an output CSV that repeats each row
 * with its result, new Id and error text. ParseCsv and CsvLine are the reader and the writer used
 * on the two sides.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Landevo.Platform.Objects;

namespace Landevo.Platform
{
    public static partial class Engine
    {
        /// <summary>The column names in the first line of CSV text.</summary>
        public static Error ParseCsvHeader(string csvData)
        {
            // Null is read as empty text, which gives no rows and so the failure.
            var rows = ParseCsv(csvData ?? "");
            return rows.Count == 0 ? Error.Fail("The file has no header line.", "Invalid") : Error.Ok(rows[0]);
        }

        /// <summary>Keeps the CSV under App_Data/Import, logs the import in an ImportLog record and runs it in the
        /// background: a record of the object for each row, its fields taken from the columns that the
        /// ImportFieldSettings record's Mappings name ({"Field": "Column"}).</summary>
        public static Error QueueImport(string sessionId, string mappingId, string objectName, string csvData)
        {
            return Guarded(sessionId, () =>
            {
                var userId = GetSession(sessionId).LoggedInUser.Id;
                // A null mappingId is looked up as empty, which matches no record and gives
                // NotFound.
                var mapping = FindById(_objects["ImportFieldSettings"], mappingId ?? "");
                if (mapping == null)
                    return Error.Fail("No field mapping with Id " + mappingId, "NotFound");
                if (objectName == null || !_objects.ContainsKey(objectName))
                    return Error.Fail("Unknown object: " + objectName, "Invalid");
                // Digits from the year down to the millisecond, then the object name, so names
                // sort by time and rarely repeat.
                var name = DateTime.UtcNow.ToString("yyyyMMddHHmmssfff") + "-" + objectName;
                var folder = Path.Combine(WebAppBase, "App_Data", "Import");
                Directory.CreateDirectory(folder);
                // The file is kept as a record of the input; the background run parses the csvData
                // string that is passed to it.
                File.WriteAllText(Path.Combine(folder, name + ".csv"), csvData);
                bool created;
                var log = SaveRecord(userId, new JsonObject { { "ObjType", "ImportLog" }, { "Name", name }, { "Object", objectName },
                    { "InputFile", "App_Data/Import/" + name + ".csv" }, { "Status", "Queued" } }, out created);
                // Mappings is stored as JSON text. A missing value gives an empty mapping, so each
                // row is saved with only its ObjType.
                var mappings = (JsonObject)JsonObject.Parse(mapping.GetString("Mappings") ?? "{}");
                // Not awaited: the request returns the Queued log while the import runs, and
                // RunImport catches its own failures.
                Task.Run(() => RunImport(userId, log.GetString("Id"), objectName, mappings, csvData, name));
                return Error.Ok(log, "The import is queued.");
            });
        }

        private static void RunImport(string userId, string logId, string objectName, JsonObject mappings, string csvData, string name)
        {
            bool created;
            // Only the keys listed here are written, because an update through SaveRecord touches
            // only the fields present in the record.
            var log = new JsonObject { { "ObjType", "ImportLog" }, { "Id", logId }, { "Status", "Running" }, { "StartedOn", Now() } };
            SaveRecord(userId, log, out created);
            try
            {
                var rows = ParseCsv(csvData);
                // Empty input has no rows[0], so indexing throws, and the outer catch records the
                // import as Failed.
                var header = rows[0];
                var output = new StringBuilder(CsvLine(header.Concat(new[] { "Result", "Id", "Error" })));
                int failed = 0;
                foreach (var row in rows.Skip(1))
                {
                    var record = new JsonObject { { "ObjType", objectName } };
                    foreach (var pair in mappings)
                    {
                        // Headers are matched ignoring case, and the first matching header wins. A
                        // mapped column that is missing from the header, or lies past the end of a
                        // short row, is left out of the record.
                        var column = Array.FindIndex(header, h => string.Equals(h, (string)pair.Value, StringComparison.OrdinalIgnoreCase));
                        if (column >= 0 && column < row.Length)
                            record[pair.Key] = row[column];
                    }
                    // A failing row is counted and written to the output without stopping the rows
                    // after it.
                    try
                    {
                        var saved = SaveRecord(userId, record, out created);
                        output.Append(CsvLine(row.Concat(new[] { "Created", saved.GetString("Id"), "" })));
                    }
                    catch (Exception e)
                    {
                        failed++;
                        output.Append(CsvLine(row.Concat(new[] { "Failed", "", e.Message })));
                    }
                }
                File.WriteAllText(Path.Combine(WebAppBase, "App_Data", "Import", name + "-output.csv"), output.ToString());
                log["OutputFile"] = "App_Data/Import/" + name + "-output.csv";
                log["Status"] = failed == 0 ? "Completed" : "Completed with errors";
                // For example, 2 failures among 10 data rows give "2 of 10 rows failed."; the
                // header line is not counted.
                log["ErrorMessage"] = failed == 0 ? null : string.Format("{0} of {1} rows failed.", failed, rows.Count - 1);
            }
            catch (Exception e)
            {
                Log.Error("Import " + name + " failed", e);
                log["Status"] = "Failed";
                log["ErrorMessage"] = e.Message;
            }
            // Both paths reach this point, so CompletedOn is saved even after a failure.
            log["CompletedOn"] = Now();
            SaveRecord(userId, log, out created);
        }

        /// <summary>Reads CSV: fields split by commas, a quoted field may hold commas, line breaks and doubled quotes.</summary>
        private static List<string[]> ParseCsv(string text)
        {
            // Works character by character: quoted tracks whether the reader is inside quotes, and
            // any tracks whether the current line has content. Blank lines are skipped, but a line
            // holding just "," gives two empty fields.
            var rows = new List<string[]>();
            var row = new List<string>();
            var field = new StringBuilder();
            bool quoted = false, any = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (quoted)
                {
                    if (c != '"')
                        field.Append(c);
                    else if (i + 1 < text.Length && text[i + 1] == '"')
                        field.Append(text[++i]);
                    else
                        quoted = false;
                }
                else if (c == '"')
                    quoted = any = true;
                else if (c == ',')
                {
                    row.Add(field.ToString());
                    field.Clear();
                    any = true;
                }
                else if (c == '\n' || c == '\r')
                {
                    // CRLF counts as one break; a lone CR or LF also ends a line, unless it falls
                    // inside quotes.
                    if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
                        i++;
                    if (any || field.Length > 0)
                        rows.Add(row.Concat(new[] { field.ToString() }).ToArray());
                    row.Clear();
                    field.Clear();
                    any = false;
                }
                else
                {
                    field.Append(c);
                    any = true;
                }
            }
            // Keeps a final line that has no trailing line break.
            if (any || field.Length > 0)
                rows.Add(row.Concat(new[] { field.ToString() }).ToArray());
            return rows;
        }

        private static string CsvLine(IEnumerable<string> fields)
        {
            // Every field is quoted and its inner quotes are doubled, so a field holding say "hi"
            // is written as "say ""hi""". Null is written as an empty field, and each line ends
            // with CRLF.
            return string.Join(",", fields.Select(f => "\"" + (f ?? "").Replace("\"", "\"\"") + "\"")) + "\r\n";
        }
    }
}
