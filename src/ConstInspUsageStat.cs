/*
 * Holds display texts for collection settings: SQL kinds, session scope, start options, record
 * limits and section headings. The headings SQLTypeToCollect, SessionCriteria, CollectingCriteria,
 * CollectionTime and AddJobType, together with OracleInternalSQL, match the six suffixes of the
 * Begin and End messages in ConstInspLogMsg. The values are spelled out with spaces and plus
 * signs, so any lookup by exact text must match them character for character.
 */
namespace Quest.Tuning.Oracle.Inspector
{
    public static class ConstInspUsageStat
    {
        #region SGA Condition Statistics

        public const string CollectOracleInternalSQL = "Collect Oracle Internal SQL";

        /// <summary>
        /// AllSQLTypesDefault and AllSQLType are distinct strings, so text equal to one does not
        /// equal the other.
        /// </summary>
        public const string AllSQLTypesDefault = "All SQL types (Default)";
        public const string AllSQLType = "All SQL Type";
        public const string CurrentlyRunningSQL = "Currently running SQL";
        public const string ExecutedSQLFromSQLArea = "Executed SQL from SQL Area";


        public const string IgnoreOracleInternalSQL = "Ignore Oracle Internal SQL";
        public const string OracleInternalSQL = "Oracle Internal SQL";


        /// <summary>
        /// The two labels after this one have two spaces after "by", and text compared against them
        /// must keep that spacing.
        /// </summary>
        public const string MonitoryByEntireInstance = "Monitory by entire instance";
        public const string MonitoryByConnectionIdentity = "Monitory by  connection identity";
        public const string MonitoryBySessionIDSID = "Monitory by  session ID (SID)";


        /// <summary>
        /// A single kind uses the form "X only". Combined labels join kinds with " + " and keep the
        /// order SELECT, UPDATE, MERGE, INSERT, DELETE, as in SELECTMERGEDELETE.
        /// </summary>
        public const string SELECTOnly = "SELECT only";
        /// <summary>
        /// The three "Start collecting" texts differ only after that shared prefix, so a StartsWith
        /// test alone cannot tell them apart.
        /// </summary>
        public const string StartCollectingAtASpecificTime = "Start collecting at a specific time";
        public const string StartCollectingImmediately = "Start collecting immediately";
        public const string StartCollectingWhenUsersClickTheInspectButton = "Start collecting when users click the Inspect button";
        public const string SQLTypeToCollect = "SQL Type to Collect";
        public const string TopSelectedNumberPercentageOfRecords = "Top selected number / percentage of records";
        public const string DELETEOnly = "DELETE only";
        public const string AllRecords = "All records";
        public const string SELECTUPDATEMERGEDELETE = "SELECT + UPDATE + MERGE + DELETE";
        public const string SELECTUPDATEMERGEINSERT = "SELECT + UPDATE + MERGE + INSERT";
        public const string MERGEINSERTDELETE = "MERGE + INSERT + DELETE";
        public const string SELECTINSERTDELETE = "SELECT + INSERT + DELETE";
        public const string SELECTMERGEDELETE = "SELECT + MERGE + DELETE";
        public const string SELECTMERGEINSERT = "SELECT + MERGE + INSERT";
        public const string SELECTUPDATEDELETE = "SELECT + UPDATE + DELETE";
        public const string SELECTUPDATEINSERT = "SELECT + UPDATE + INSERT";
        public const string SELECTUPDATEMERGE = "SELECT + UPDATE + MERGE";
        public const string INSERTDELETE = "INSERT + DELETE";
        public const string MERGEDELETE = "MERGE + DELETE";
        public const string MERGEINSERT = "MERGE + INSERT";
        public const string SELECTDELETE = "SELECT + DELETE";
        public const string SELECTINSERT = "SELECT + INSERT";
        public const string SELECTMERGE = "SELECT + MERGE";
        public const string SELECTUPDATE = "SELECT + UPDATE";
        public const string INSERTOnly = "INSERT only";
        public const string MERGEOnly = "MERGE only";
        public const string UPDATEMERGEINSERTDELETE = "UPDATE + MERGE + INSERT + DELETE";
        public const string UPDATEMERGEDELETE = "UPDATE + MERGE + DELETE";
        public const string UPDATEMERGEINSERT = "UPDATE + MERGE + INSERT";
        public const string UPDATEDELETE = "UPDATE + DELETE";
        public const string UPDATEINESRT = "UPDATE + INESRT";
        public const string UPDATEMERGE = "UPDATE + MERGE";
        public const string UPDATEOnly = "UPDATE only";
        public const string AddJobType = "Add Job Type";
        public const string SessionCriteria = "Session Criteria";
        public const string CollectingCriteria = "Collecting Criteria";
        public const string CollectionTime = "Collection Time";
        #endregion
    }
}
