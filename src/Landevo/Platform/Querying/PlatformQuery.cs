using System.Text.RegularExpressions;
using Landevo.Platform.Objects;

namespace Landevo.Platform.Querying
{
    /// <summary>Turns the platform SQL that the pages write (bracketed object names) into SQL for the database:
    /// every object read is narrowed to the records that the DeletedOption asks for.</summary>
    public static class PlatformQuery
    {
        private static readonly Regex ObjectReference = new Regex(@"\b(from|join)\s+\[(\w+)\]", RegexOptions.IgnoreCase);

        /// <summary>The first object that the query reads, or null.</summary>
        public static string MainObject(string sql)
        {
            var match = ObjectReference.Match(sql);
            return match.Success ? match.Groups[2].Value : null;
        }

        public static string Translate(string sql, DeletedOption option)
        {
            if (option == DeletedOption.NoneAndDeleted)
                return sql;
            return ObjectReference.Replace(sql, m => string.Format("{0} (SELECT * FROM [{1}] WHERE IsDeleted = 0) AS [{1}]", m.Groups[1].Value, m.Groups[2].Value));
        }
    }
}
