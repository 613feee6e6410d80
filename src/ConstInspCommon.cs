/*
 * Gathers shared string constants: element and column names for SQL, plan and XML data, plus a
 * format template that joins two values.
 */
namespace Quest.Tuning.Oracle.Inspector
{
    public static class ConstInspCommon
    {
        #region Common
        public const string ColValue = "ColValue";
        public const string Formatted = "Formatted";
        public const string PlanMsg = "PlanMsg";
        public const string PlanStatus = "PlanStatus";
        public const string SQLStat = "SQLStat";
        public const string ColName = "ColName";
        public const string SQLPlan = "SQLPlan";
        public const string DBMSXPlan = "DBMSXPlan";
        public const string Plan = "Plan";
        public const string UserComment = "UserComment";
        public const string Columns = "Columns";
        public const string Column = "Column";
        public const string SQLText = "SQLText";
        public const string SQL = "SQL";
        public const string SQLPointer = "SQLPointer";
        public const string XML_Oracle = "Oracle";
        public const string XML_SQLs = "SQLs";
        public const string XML_Command = "Command";
        public const string XML_Type = "Type";
        public const string XML_Name = "Name";
        public const string XML_STATEMENTS = "STATEMENTS";
        /// <summary>
        /// Unlike the other XML_ members, this holds a full start tag with angle brackets, not a
        /// bare element name.
        /// </summary>
        public const string XML_Container = "<Container>";
        public const string XML_SQL = "SQL";
        /// <summary>
        /// Used with string.Format, this joins two values with a comma: 12 and 345 give "12,345".
        /// </summary>
        public const string ConcatSID = "{0},{1}";
        #endregion
    }
}
