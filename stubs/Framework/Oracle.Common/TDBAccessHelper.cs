// Stand-in for the program's framework (Quest.Tuning.Oracle.Common): a connection of one profile to the Oracle
// database, played here by PostgreSQL through Npgsql; the SQL is handed on as it is.
using System;
using System.Data;
using System.Windows.Forms;
using Npgsql;
using Quest.Tuning.Common.Business;
using Quest.Tuning.MessageBox;
using Quest.Tuning.Oracle.ConnectionPoolWrapper;

namespace Quest.Tuning.Oracle.Common
{
    public class TDBAccessHelper : IDisposable
    {
        private string FConnProfile;
        private NpgsqlConnection FConnection;
        private string FConnectionProfile;

        public TDBAccessHelper(string aConnProfile)
        {
            FConnProfile = aConnProfile;
        }

        /// <summary>The profile; a new one takes effect on the next statement.</summary>
        public string ConnProfileStr
        {
            get { return FConnProfile; }
            set { FConnProfile = value; }
        }

        /// <summary>0 when every profile is valid (TBaseCommon.ConnectionValidationFlag.Valid); otherwise the
        /// failure, told to the user unless aSilent.</summary>
        public static int IsConnectionProfileValid(string[] aConnProfiles, TBaseCommon.ProductModule aModule, bool aSilent, bool aPromptLogin)
        {
            TBaseCommon.ConnectionValidationFlag lResult = TConnectionManager.IsConnectionProfileValid(aConnProfiles, aModule);
            if (lResult != TBaseCommon.ConnectionValidationFlag.Valid && !aSilent)
                ShowMessage.Error((lResult == TBaseCommon.ConnectionValidationFlag.ProfileNotFound ? "The connection profile is not defined: " : "Cannot connect with the connection profile: ")
                    + string.Join(", ", aConnProfiles), MessageBoxButtons.OK);
            return (int)lResult;
        }

        /// <summary>The open connection of the current profile, opened again after a profile change or a break.</summary>
        private NpgsqlConnection Connection
        {
            get
            {
                if (FConnection != null && (FConnectionProfile != FConnProfile || FConnection.State != ConnectionState.Open))
                    CloseConnection();
                if (FConnection == null)
                {
                    FConnection = TConnectionManager.OpenConnection(FConnProfile);
                    FConnectionProfile = FConnProfile;
                }
                return FConnection;
            }
        }

        private void CloseConnection()
        {
            if (FConnection != null)
            {
                FConnection.Dispose();
                FConnection = null;
            }
        }

        /// <summary>Runs a query; aParameters are name/value pairs for its :name placeholders.</summary>
        protected DataTable GetDataTable(string aSQL, params object[] aParameters)
        {
            using (NpgsqlCommand lCommand = new NpgsqlCommand(aSQL, Connection))
            {
                for (int i = 0; i + 1 < aParameters.Length; i += 2)
                    lCommand.Parameters.AddWithValue((string)aParameters[i], aParameters[i + 1]);
                DataTable lTable = new DataTable();
                using (NpgsqlDataAdapter lAdapter = new NpgsqlDataAdapter(lCommand))
                    lAdapter.Fill(lTable);
                return lTable;
            }
        }

        /// <summary>
        /// Runs a statement that returns no rows. ALTER SYSTEM FLUSH SHARED_POOL has no PostgreSQL form: the
        /// stand-in carries out its effect, emptying the SQL area and its plans (which needs the owner's rights).
        /// </summary>
        protected void ExecuteSQL(string aSQL)
        {
            if (string.Equals(aSQL.Trim(), "ALTER SYSTEM FLUSH SHARED_POOL", StringComparison.OrdinalIgnoreCase))
                aSQL = "DELETE FROM V$SQL_PLAN; DELETE FROM V$SQLAREA";
            using (NpgsqlCommand lCommand = new NpgsqlCommand(aSQL, Connection))
                lCommand.ExecuteNonQuery();
        }

        public bool CheckConnection()
        {
            try
            {
                GetDataTable("SELECT 1 FROM DUAL");
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>The ConnectionPrivilege of the profile's user; null when the profile does not resolve or the database does not answer.</summary>
        public object GetDatabasePrivilege()
        {
            try
            {
                return ReadPrivileges();
            }
            catch (Exception)
            {
                return null;
            }
        }

        public object GetDatabasePrivilege(string aConnProfile)
        {
            using (TDBAccessHelper lHelper = new TDBAccessHelper(aConnProfile))
                return lHelper.GetDatabasePrivilege();
        }

        private ConnectionPrivilege ReadPrivileges()
        {
            ConnectionPrivilege lPrivilege = new ConnectionPrivilege();
            lPrivilege.PrivInsp.SqlArea = CanRead("V$SQLAREA");
            lPrivilege.PrivInsp.SqlText = CanRead("V$SQLTEXT");
            lPrivilege.PrivInsp.SqlTextWithNewLines = CanRead("V$SQLTEXT_WITH_NEWLINES");
            lPrivilege.PrivInsp.ViewSession = CanRead("V$SESSION");
            lPrivilege.PrivInsp.OpenCursor = CanRead("V$OPEN_CURSOR");
            lPrivilege.PrivInsp.AlterSystem = GetDataTable("SELECT PRIVILEGE FROM SESSION_PRIVS WHERE PRIVILEGE = :privilege",
                "privilege", "ALTER SYSTEM").Rows.Count > 0;
            return lPrivilege;
        }

        /// <summary>Whether the user may read aView: the database refuses the query otherwise.</summary>
        private bool CanRead(string aView)
        {
            try
            {
                GetDataTable("SELECT COUNT(*) FROM " + aView + " WHERE 1 = 0");
                return true;
            }
            catch (PostgresException)
            {
                return false;
            }
        }

        /// <summary>The container the connection is in (CDB$ROOT, or a pluggable database's name).</summary>
        public string GetContainerName()
        {
            return Convert.ToString(GetDataTable("SELECT SYS_CONTEXT('USERENV', 'CON_NAME') FROM DUAL").Rows[0][0]);
        }

        public void Dispose()
        {
            CloseConnection();
        }
    }
}
