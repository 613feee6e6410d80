/*
 * Keeps a two-way lookup between column names and the display text that rcOracleColumnName returns
 * for each, with one dictionary per direction. The static constructor builds both maps once using
 * the current UI culture, and Init can be called again with another culture to rebuild them from
 * scratch. ToDisplay and ToReal look a string up in one direction and hand back the input
 * unchanged when it is not a key, so callers can pass names that have no entry.
 */
using System.Threading;
using System.Globalization;
using System.Collections.Generic;

using Quest.Tuning.Oracle.Common;

namespace Quest.Tuning.Oracle.Inspector
{
    public static class LocalizeColumn
    {
        /// <summary>
        /// Column name to display text; keys are compared case-sensitively by the default string
        /// comparer.
        /// </summary>
        private static Dictionary<string, string> RealToDisplay;
        /// <summary>
        /// Display text back to column name; if two columns get the same display text, only the one
        /// added last is kept here, while RealToDisplay keeps both.
        /// </summary>
        private static Dictionary<string, string> DisplayToReal;

        /// <summary>
        /// Creates the dictionaries before Init runs, since Init only clears and refills them and
        /// would fail on null fields.
        /// </summary>
        static LocalizeColumn()
        {
            RealToDisplay = new Dictionary<string, string>();
            DisplayToReal = new Dictionary<string, string>();

            Init();
        }

        /// <summary>
        /// Rebuilds both maps for one culture: ci when given, otherwise the calling thread's UI
        /// culture at the moment of the call. Example: after Init(new CultureInfo("fr")),
        /// ToDisplay("EXECUTIONS") returns the text rcOracleColumnName gives under that culture,
        /// and display text from the previous culture is no longer a key, so ToReal returns it
        /// unchanged.
        /// </summary>
        public static void Init(CultureInfo ci = null)
        {
            // Clearing first stops entries from an earlier culture lingering when the new
            // culture's display text differs.
            RealToDisplay.Clear();
            DisplayToReal.Clear();

            // Set before the AddEntry calls below so the display strings they read come from this
            // culture; the setting stays on rcOracleColumnName after Init returns.
            rcOracleColumnName.Culture=ci ?? Thread.CurrentThread.CurrentUICulture; ;

            AddEntry("ACTION", rcOracleColumnName.ACTION);
            AddEntry("ACTION_HASH", rcOracleColumnName.ACTION_HASH);
            AddEntry("ADDRESS", rcOracleColumnName.ADDRESS);
            AddEntry("APPLICATION_WAIT_TIME", rcOracleColumnName.APPLICATION_WAIT_TIME);
            AddEntry("BIND_DATA", rcOracleColumnName.BIND_DATA);
            AddEntry("BUFFER_GETS", rcOracleColumnName.BUFFER_GETS);
            // Keys may hold characters a property name cannot, so the resource property drops
            // them: BUFFER_GETS/EXECUTIONS reads BUFFER_GETSEXECUTIONS, PROGRAM_LINE# reads
            // PROGRAM_LINE, and a spaced key such as COLLECTION ORDER reads COLLECTIONORDER.
            AddEntry("BUFFER_GETS/EXECUTIONS", rcOracleColumnName.BUFFER_GETSEXECUTIONS);
            AddEntry("CHILD_LATCH", rcOracleColumnName.CHILD_LATCH);
            AddEntry("CLUSTER_WAIT_TIME", rcOracleColumnName.CLUSTER_WAIT_TIME);
            AddEntry("COLLECTION ORDER", rcOracleColumnName.COLLECTIONORDER);
            // COMMAND TYPE and COMMAND_TYPE are separate keys with separate resource properties;
            // if a culture gives both the same text, ToReal on that text returns COMMAND_TYPE
            // because it is added later.
            AddEntry("COMMAND TYPE", rcOracleColumnName.COMMANDTYPE);
            AddEntry("COMMAND_TYPE", rcOracleColumnName.COMMAND_TYPE);
            AddEntry("CON_ID", rcOracleColumnName.CON_ID);
            AddEntry("CONCURRENCY_WAIT_TIME", rcOracleColumnName.CONCURRENCY_WAIT_TIME);
            AddEntry("CONTAINER", rcOracleColumnName.CONTAINER);
            AddEntry("CPU_TIME", rcOracleColumnName.CPU_TIME);
            AddEntry("DIRECT_WRITES", rcOracleColumnName.DIRECT_WRITES);
            AddEntry("DISK_READS", rcOracleColumnName.DISK_READS);
            AddEntry("DISK_READS/BUFFER_GETS", rcOracleColumnName.DISK_READSBUFFER_GETS);
            AddEntry("DISK_READS/EXECUTIONS", rcOracleColumnName.DISK_READSEXECUTIONS);
            AddEntry("ELAPSED_TIME", rcOracleColumnName.ELAPSED_TIME);
            AddEntry("ELAPSED_TIME/EXECUTIONS", rcOracleColumnName.ELAPSED_TIMEEXECUTIONS);
            AddEntry("END_OF_FETCH_COUNT", rcOracleColumnName.END_OF_FETCH_COUNT);
            AddEntry("EXACT_MATCHING_SIGNATURE", rcOracleColumnName.EXACT_MATCHING_SIGNATURE);
            AddEntry("EXECUTIONS", rcOracleColumnName.EXECUTIONS);
            AddEntry("FETCHES", rcOracleColumnName.FETCHES);
            AddEntry("FIRST_LOAD_TIME", rcOracleColumnName.FIRST_LOAD_TIME);
            AddEntry("FORCE_MATCHING_SIGNATURE", rcOracleColumnName.FORCE_MATCHING_SIGNATURE);
            AddEntry("HASH_VALUE", rcOracleColumnName.HASH_VALUE);
            AddEntry("INVALIDATIONS", rcOracleColumnName.INVALIDATIONS);
            AddEntry("IS_BIND_AWARE", rcOracleColumnName.IS_BIND_AWARE);
            AddEntry("IS_BIND_SENSITIVE", rcOracleColumnName.IS_BIND_SENSITIVE);
            AddEntry("IS_OBSOLETE", rcOracleColumnName.IS_OBSOLETE);
            AddEntry("IS_SHAREABLE", rcOracleColumnName.IS_SHAREABLE);
            AddEntry("JAVA_EXEC_TIME", rcOracleColumnName.JAVA_EXEC_TIME);
            AddEntry("KEPT_VERSIONS", rcOracleColumnName.KEPT_VERSIONS);
            AddEntry("LAST_ACTIVE_CHILD_ADDRESS", rcOracleColumnName.LAST_ACTIVE_CHILD_ADDRESS);
            AddEntry("LAST_ACTIVE_TIME", rcOracleColumnName.LAST_ACTIVE_TIME);
            AddEntry("LAST_LOAD_TIME", rcOracleColumnName.LAST_LOAD_TIME);
            AddEntry("LITERAL_HASH_VALUE", rcOracleColumnName.LITERAL_HASH_VALUE);
            AddEntry("LOADED_VERSIONS", rcOracleColumnName.LOADED_VERSIONS);
            AddEntry("LOADS", rcOracleColumnName.LOADS);
            AddEntry("MODULE", rcOracleColumnName.MODULE);
            AddEntry("MODULE_HASH", rcOracleColumnName.MODULE_HASH);
            AddEntry("OBJECT_STATUS", rcOracleColumnName.OBJECT_STATUS);
            AddEntry("OLD_HASH_VALUE", rcOracleColumnName.OLD_HASH_VALUE);
            AddEntry("OPEN_VERSIONS", rcOracleColumnName.OPEN_VERSIONS);
            AddEntry("OPTIMIZER_COST", rcOracleColumnName.OPTIMIZER_COST);
            AddEntry("OPTIMIZER_ENV", rcOracleColumnName.OPTIMIZER_ENV);
            AddEntry("OPTIMIZER_ENV_HASH_VALUE", rcOracleColumnName.OPTIMIZER_ENV_HASH_VALUE);
            AddEntry("OPTIMIZER_MODE", rcOracleColumnName.OPTIMIZER_MODE);
            AddEntry("OUTLINE_CATEGORY", rcOracleColumnName.OUTLINE_CATEGORY);
            AddEntry("OUTLINE_SID", rcOracleColumnName.OUTLINE_SID);
            AddEntry("PARSE_CALLS", rcOracleColumnName.PARSE_CALLS);
            AddEntry("PARSING SCHEMA", rcOracleColumnName.PARSINGSCHEMA);
            AddEntry("PARSING USER", rcOracleColumnName.PARSINGUSER);
            AddEntry("PARSING_SCHEMA_ID", rcOracleColumnName.PARSING_SCHEMA_ID);
            AddEntry("PARSING_SCHEMA_NAME", rcOracleColumnName.PARSING_SCHEMA_NAME);
            AddEntry("PARSING_USER_ID", rcOracleColumnName.PARSING_USER_ID);
            AddEntry("PERSISTENT_MEM", rcOracleColumnName.PERSISTENT_MEM);
            AddEntry("PLAN_HASH_VALUE", rcOracleColumnName.PLAN_HASH_VALUE);
            AddEntry("PLSQL_EXEC_TIME", rcOracleColumnName.PLSQL_EXEC_TIME);
            AddEntry("PROGRAM_ID", rcOracleColumnName.PROGRAM_ID);
            AddEntry("PROGRAM_LINE#", rcOracleColumnName.PROGRAM_LINE);
            AddEntry("PX_SERVERS_EXECUTIONS", rcOracleColumnName.PX_SERVERS_EXECUTIONS);
            AddEntry("REMOTE", rcOracleColumnName.REMOTE);
            AddEntry("ROWS_PROCESSED", rcOracleColumnName.ROWS_PROCESSED);
            AddEntry("RUNTIME_MEM", rcOracleColumnName.RUNTIME_MEM);
            AddEntry("SERIALIZABLE_ABORTS", rcOracleColumnName.SERIALIZABLE_ABORTS);
            AddEntry("SHARABLE_MEM", rcOracleColumnName.SHARABLE_MEM);
            AddEntry("SORTS", rcOracleColumnName.SORTS);
            AddEntry("SQL_ID", rcOracleColumnName.SQL_ID);
            AddEntry("SQL_PATCH", rcOracleColumnName.SQL_PATCH);
            AddEntry("SQL_PLAN_BASELINE", rcOracleColumnName.SQL_PLAN_BASELINE);
            AddEntry("SQL_PROFILE", rcOracleColumnName.SQL_PROFILE);
            AddEntry("TYPECHECK_MEM", rcOracleColumnName.TYPECHECK_MEM);
            AddEntry("USER COMMENTS", rcOracleColumnName.USERCOMMENTS);
            AddEntry("USER_IO_WAIT_TIME", rcOracleColumnName.USER_IO_WAIT_TIME);
            AddEntry("USERS_EXECUTING", rcOracleColumnName.USERS_EXECUTING);
            AddEntry("USERS_OPENING", rcOracleColumnName.USERS_OPENING);
            AddEntry("VERSION_COUNT", rcOracleColumnName.VERSION_COUNT);
            // The order of the calls matters only where display texts collide, since AddEntry lets
            // the later call overwrite the earlier one.
            AddEntry("SID", rcOracleColumnName.SID);
            AddEntry("SCHEMANAME", rcOracleColumnName.SCHEMANAME);
            AddEntry("OSUSER", rcOracleColumnName.OSUSER);
            AddEntry("TERMINAL", rcOracleColumnName.TERMINAL);
            AddEntry("PROGRAM", rcOracleColumnName.PROGRAM);
            AddEntry("SQL_TEXT", rcOracleColumnName.SQL_TEXT);
            AddEntry("SQL_FULLTEXT", rcOracleColumnName.SQL_FULLTEXT);
            AddEntry("IO_CELL_OFFLOAD_ELIGIBLE_BYTES", rcOracleColumnName.IO_CELL_OFFLOAD_ELIGIBLE_BYTES);
            AddEntry("IO_CELL_OFFLOAD_RETURNED_BYTES", rcOracleColumnName.IO_CELL_OFFLOAD_RETURNED_BYTES);
            AddEntry("IO_CELL_UNCOMPRESSED_BYTES", rcOracleColumnName.IO_CELL_UNCOMPRESSED_BYTES);
            AddEntry("IO_INTERCONNECT_BYTES", rcOracleColumnName.IO_INTERCONNECT_BYTES);
            AddEntry("IS_REOPTIMIZABLE", rcOracleColumnName.IS_REOPTIMIZABLE);
            AddEntry("IS_RESOLVED_ADAPTIVE_PLAN", rcOracleColumnName.IS_RESOLVED_ADAPTIVE_PLAN);
            AddEntry("LOCKED_TOTAL", rcOracleColumnName.LOCKED_TOTAL);
            AddEntry("OPTIMIZED_PHY_READ_REQUESTS", rcOracleColumnName.OPTIMIZED_PHY_READ_REQUESTS);
            AddEntry("PHYSICAL_READ_BYTES", rcOracleColumnName.PHYSICAL_READ_BYTES);
            AddEntry("PHYSICAL_READ_REQUESTS", rcOracleColumnName.PHYSICAL_READ_REQUESTS);
            AddEntry("PHYSICAL_WRITE_BYTES", rcOracleColumnName.PHYSICAL_WRITE_BYTES);
            AddEntry("PHYSICAL_WRITE_REQUESTS", rcOracleColumnName.PHYSICAL_WRITE_REQUESTS);
            AddEntry("PINNED_TOTAL", rcOracleColumnName.PINNED_TOTAL);
            AddEntry("FULL_PLAN_HASH_VALUE", rcOracleColumnName.FULL_PLAN_HASH_VALUE);
        }

        /// <summary>
        /// Uses the indexer rather than Add, so a repeated key or display text overwrites the
        /// earlier mapping instead of throwing ArgumentException. Both dictionaries are written
        /// together, so ToDisplay and ToReal stay inverses for every display text that is unique. A
        /// null display text throws ArgumentNullException as a DisplayToReal key.
        /// </summary>
        private static void AddEntry(string aColumnName, string aDisplayName)
        {
            RealToDisplay[aColumnName] = aDisplayName;
            DisplayToReal[aDisplayName] = aColumnName;
        }

        #region Public method
        /// <summary>
        /// TryGetValue sets lRet to null when the key is missing, so the fallback line restores the
        /// input: ToDisplay("FOO") returns "FOO", and ToDisplay("sql_id") returns "sql_id" because
        /// lookups are case-sensitive. A null argument makes TryGetValue throw
        /// ArgumentNullException.
        /// </summary>
        public static string ToDisplay(string aStr)
        {
            string lRet=aStr;
            if (!RealToDisplay.TryGetValue(aStr, out lRet))
                lRet = aStr;
            return lRet;
        }

        /// <summary>
        /// Inverse of ToDisplay against DisplayToReal, with the same pass-through for unknown text
        /// and the same exception on null; display text from a culture other than the one last
        /// passed to Init is returned unchanged.
        /// </summary>
        public static string ToReal(string aStr)
        {
            string lRet = aStr;
            if (!DisplayToReal.TryGetValue(aStr, out lRet))
                lRet = aStr;
            return lRet;
        }
        #endregion
    }
}
