using System;
using System.Data;
using Quest.Tuning.Oracle.Common;

namespace Quest.Tuning.Oracle.Inspector
{
    /// <summary>
    /// The inspector's look-ups in Oracle's dictionary and dynamic performance views, on the connection of
    /// one profile. Column names come back as the database spells them; callers look them up by name.
    /// </summary>
    public class TInspDBAccessHelper : TDBAccessHelper
    {
        private const string UserSession = "USER";

        public TInspDBAccessHelper(string aConnProfile)
            : base(aConnProfile)
        {
        }

        /// <summary>The major release of the server, e.g. 19 for "19.0.0.0.0".</summary>
        public int OraSvrMajorVersion
        {
            get
            {
                DataTable lTable = GetDataTable("SELECT VERSION FROM PRODUCT_COMPONENT_VERSION WHERE PRODUCT LIKE :product",
                    "product", "Oracle%");
                return Convert.ToInt32(lTable.Rows[0]["VERSION"].ToString().Split('.')[0]);
            }
        }

        /// <summary>
        /// The users of every container the connection sees (CDB_USERS from 12c on, ALL_USERS before), in column
        /// ParsingUser: the schema and user lists of the wizard.
        /// </summary>
        public DataTable SchemasFromContainers
        {
            get
            {
                if (OraSvrMajorVersion >= 12)
                    return GetDataTable("SELECT DISTINCT USERNAME AS PARSINGUSER FROM CDB_USERS ORDER BY PARSINGUSER");
                return GetDataTable("SELECT USERNAME AS PARSINGUSER FROM ALL_USERS ORDER BY PARSINGUSER");
            }
        }

        /// <summary>One row per column of V$SQLAREA (SYS.V_$SQLAREA): ColumnName, DataType ("NUMBER", "VARCHAR2", ...).</summary>
        public DataTable GetSQLAreaColumns()
        {
            return GetDataTable("SELECT COLUMN_NAME AS COLUMNNAME, DATA_TYPE AS DATATYPE FROM ALL_TAB_COLUMNS" +
                " WHERE OWNER = :owner AND TABLE_NAME = :tableName ORDER BY COLUMN_ID",
                "owner", "SYS", "tableName", "V_$SQLAREA");
        }

        /// <summary>The modules that SQL in the SQL area was run from: column MODULE.</summary>
        public DataTable GetSQLAreaModules()
        {
            return GetDataTable("SELECT DISTINCT MODULE FROM V$SQLAREA WHERE MODULE IS NOT NULL ORDER BY MODULE");
        }

        /// <summary>The user sessions: SID, SCHEMANAME, OSUSER, PROCESS, TERMINAL, LOGON_TIME, PROGRAM.</summary>
        public DataTable GetSessionInfo()
        {
            return GetDataTable("SELECT SID, SCHEMANAME, OSUSER, PROCESS, TERMINAL, LOGON_TIME, PROGRAM FROM V$SESSION" +
                " WHERE TYPE = :sessionType ORDER BY SID", "sessionType", UserSession);
        }

        public DataTable GetSessionOSUsers()
        {
            return GetSessionValues("OSUSER");
        }

        public DataTable GetSessionTerminals()
        {
            return GetSessionValues("TERMINAL");
        }

        public DataTable GetSessionPrograms()
        {
            return GetSessionValues("PROGRAM");
        }

        public DataTable GetSessionModules()
        {
            return GetSessionValues("MODULE");
        }

        public DataTable GetSessionActions()
        {
            return GetSessionValues("ACTION");
        }

        /// <summary>The distinct values of one V$SESSION column over the user sessions, in a column of that name.</summary>
        private DataTable GetSessionValues(string aColumn)
        {
            return GetDataTable("SELECT DISTINCT " + aColumn + " FROM V$SESSION WHERE TYPE = :sessionType AND " + aColumn +
                " IS NOT NULL ORDER BY " + aColumn, "sessionType", UserSession);
        }

        /// <summary>Empties the shared pool; needs the ALTER SYSTEM privilege.</summary>
        public void FlushSharedPool()
        {
            ExecuteSQL("ALTER SYSTEM FLUSH SHARED_POOL");
        }
    }
}
