// Stand-in for the program's framework (Quest.Tuning.Oracle.Common): SQL statement types, read from
// Oracle's command type (a number or a name) and shown as text.
using System;

namespace Quest.Tuning.Oracle.Common
{
    public enum TSQLStatementType
    {
        Unknown,
        Select,
        Insert,
        Update,
        Delete,
        Merge,
        PLSQL
    }

    public static class TOracleCommonString
    {
        public static TSQLStatementType StringToSQLStatementType(string aText)
        {
            switch ((aText ?? "").Trim().ToUpperInvariant())
            {
                case "3": case "SELECT": return TSQLStatementType.Select;
                case "2": case "INSERT": return TSQLStatementType.Insert;
                case "6": case "UPDATE": return TSQLStatementType.Update;
                case "7": case "DELETE": return TSQLStatementType.Delete;
                case "189": case "MERGE": return TSQLStatementType.Merge;
                case "47": case "PL/SQL": case "PLSQL": case "PL/SQL EXECUTE": return TSQLStatementType.PLSQL;
                default: return TSQLStatementType.Unknown;
            }
        }

        public static string ToDisplayText(TSQLStatementType aType)
        {
            return aType == TSQLStatementType.PLSQL ? "PL/SQL" : aType == TSQLStatementType.Unknown ? "" : aType.ToString();
        }
    }
}
