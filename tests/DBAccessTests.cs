/*
 * Checks TInspDBAccessHelper against the seeded database that the profiles in
 * ConnectionProfiles.xml reach, comparing its tables with the rows seed.sql puts there. Two
 * profiles are used: Owner, which holds every privilege checked, and ReadOnly, which lacks ALTER
 * SYSTEM. Test parallelization is off for the whole assembly because the flush test empties the
 * SQL area that another test reads. The flush test runs seed.sql again in a finally block, so the
 * data is back whatever its asserts do.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using Npgsql;
using Quest.Tuning.Oracle.Common;
using Xunit;

// The flush test empties and re-seeds the one database stand-in that every database test reads.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Quest.Tuning.Oracle.Inspector.Tests
{
    /// <summary>TInspDBAccessHelper on the database stand-in that stubs/oracle/setup.sh sets up and seeds.</summary>
    public class DBAccessTests
    {
        /// <summary>
        /// The helper opens this profile, and the same name selects the profile that Reseed
        /// connects with.
        /// </summary>
        private const string Owner = "INSPECTOR@ORCL";
        private const string ReadOnly = "INSPECTOR_RO@ORCL";

        /// <summary>
        /// Reads one column of every row as text and sorts it ordinally, so expectations don't
        /// depend on query order. Ordinal order puts a space before '*' and uppercase before
        /// lowercase, so "SQL Developer" sorts before "SQL*Plus", and "SQL*Plus" before
        /// "sqlplus@...".
        /// </summary>
        private static string[] Values(DataTable aTable, string aColumn)
        {
            return aTable.Rows.Cast<DataRow>().Select(r => r[aColumn].ToString()).OrderBy(v => v, StringComparer.Ordinal).ToArray();
        }

        [Fact]
        public void SQLAreaColumnsSchemasAndModules()
        {
            using (TInspDBAccessHelper lHelper = new TInspDBAccessHelper(Owner))
            {
                Assert.True(lHelper.CheckConnection());
                // The seeded server reports major version 19.
                Assert.Equal(19, lHelper.OraSvrMajorVersion);
                DataTable lColumns = lHelper.GetSQLAreaColumns();
                // GetSQLAreaColumns describes each column of the SQL area by ColumnName and
                // DataType, with Oracle type names.
                Assert.Equal("NUMBER", lColumns.Rows.Cast<DataRow>().Single(r => r["ColumnName"].ToString() == "EXECUTIONS")["DataType"]);
                Assert.Equal("VARCHAR2", lColumns.Rows.Cast<DataRow>().Single(r => r["ColumnName"].ToString() == "SQL_ID")["DataType"]);
                Assert.Contains("CON_ID", Values(lColumns, "ColumnName"));
                // Except leaves nothing once HR, SCOTT and SYS are all among the parsing users, so
                // other schemas may be present too.
                Assert.Empty(new[] { "HR", "SCOTT", "SYS" }.Except(Values(lHelper.SchemasFromContainers, "ParsingUser")));
                Assert.Equal(new[] { "HR_APP", "MMON_SLAVE", "ORDERS_BATCH", "SQL Developer", "SQL*Plus" }, Values(lHelper.GetSQLAreaModules(), "MODULE"));
            }
        }

        [Fact]
        public void SessionListsHoldTheUserSessions()
        {
            using (TInspDBAccessHelper lHelper = new TInspDBAccessHelper(Owner))
            {
                DataTable lSessions = lHelper.GetSessionInfo();
                // The seed holds five user sessions; the one with SID 34 is then checked column by
                // column, and its logon time only for being set.
                Assert.Equal(new[] { "21", "34", "47", "58", "63" }, Values(lSessions, "SID"));
                DataRow lHR = lSessions.Rows.Cast<DataRow>().Single(r => r["SID"].ToString() == "34");
                Assert.Equal(new[] { "HR", "hrapp", "8812", "unknown", "JDBC Thin Client" },
                    new[] { "SCHEMANAME", "OSUSER", "PROCESS", "TERMINAL", "PROGRAM" }.Select(c => lHR[c].ToString()));
                Assert.NotEqual("", lHR["LOGON_TIME"].ToString());
                Assert.Equal(new[] { "batch", "dba", "hrapp", "jsmith", "mlee" }, Values(lHelper.GetSessionOSUsers(), "OSUSER"));
                Assert.Equal(new[] { "PC-JSMITH", "PC-MLEE", "appsrv02", "pts/1", "unknown" }, Values(lHelper.GetSessionTerminals(), "TERMINAL"));
                Assert.Equal(5, lHelper.GetSessionPrograms().Rows.Count);
                // The session modules include one that the SQL area module list above lacks.
                Assert.Equal(new[] { "HR_APP", "ORDERS_BATCH", "SQL Developer", "SQL*Plus", "sqlplus@dbhost01 (TNS V1-V3)" }, Values(lHelper.GetSessionModules(), "MODULE"));
                Assert.Equal(new[] { "NIGHTLY_LOAD", "PAYROLL_RUN", "Query" }, Values(lHelper.GetSessionActions(), "ACTION"));
            }
        }

        [Fact]
        public void PrivilegesFollowTheConnectedUser()
        {
            using (TInspDBAccessHelper lHelper = new TInspDBAccessHelper(Owner))
            {
                // With no argument, the privileges are those of the helper's own profile.
                ConnectionPrivilege lOwner = (ConnectionPrivilege)lHelper.GetDatabasePrivilege();
                Assert.True(lOwner.PrivInsp.AlterSystem && lOwner.PrivInsp.SqlArea && lOwner.PrivInsp.SqlText && lOwner.PrivInsp.SqlTextWithNewLines && lOwner.PrivInsp.ViewSession && lOwner.PrivInsp.OpenCursor);
                ConnectionPrivilege lReadOnly = (ConnectionPrivilege)lHelper.GetDatabasePrivilege(ReadOnly);
                Assert.False(lReadOnly.PrivInsp.AlterSystem);
                Assert.True(lReadOnly.PrivInsp.SqlArea);
                // An unknown profile gives null rather than an exception.
                Assert.Null(lHelper.GetDatabasePrivilege("NOSUCH@ORCL"));
                // Setting ConnProfileStr points later calls at that profile, so the connection
                // check and the argument-free privilege check now both fail.
                lHelper.ConnProfileStr = "NOSUCH@ORCL";
                Assert.False(lHelper.CheckConnection());
                Assert.Null(lHelper.GetDatabasePrivilege());
            }
        }

        [Fact]
        public void FlushSharedPoolEmptiesTheSQLArea()
        {
            // The reseed sits in finally because another test reads the data this one removes.
            try
            {
                using (TInspDBAccessHelper lReadOnly = new TInspDBAccessHelper(ReadOnly))
                {
                    // Without ALTER SYSTEM the flush throws and leaves the SQL area as it was.
                    Assert.ThrowsAny<Exception>(() => lReadOnly.FlushSharedPool());
                    Assert.NotEqual(0, lReadOnly.GetSQLAreaModules().Rows.Count);
                }
                using (TInspDBAccessHelper lHelper = new TInspDBAccessHelper(Owner))
                {
                    lHelper.FlushSharedPool();
                    // After the owner's flush no module is left, yet the column list is still
                    // returned.
                    Assert.Equal(0, lHelper.GetSQLAreaModules().Rows.Count);
                    Assert.NotEqual(0, lHelper.GetSQLAreaColumns().Rows.Count);
                }
            }
            finally
            {
                Reseed();
            }
        }

        /// <summary>Runs stubs/oracle/seed.sql again as the owner named by the profile settings.</summary>
        private static void Reseed()
        {
            // Walks up from the output folder to the first folder that holds
            // stubs/oracle/seed.sql.
            string lDir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(lDir, "stubs", "oracle", "seed.sql")))
                lDir = Path.GetDirectoryName(lDir.TrimEnd(Path.DirectorySeparatorChar));
            XmlDocument lProfiles = new XmlDocument();
            // This is the profiles file beside the program that TConnectionManager reads, and the
            // builder below is filled from the same attributes it uses.
            lProfiles.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConnectionProfiles.xml"));
            // XPath matches the Owner name's case exactly, whereas TConnectionManager's profile
            // lookup ignores case.
            XmlElement lProfile = (XmlElement)lProfiles.SelectSingleNode("/ConnectionProfiles/Profile[@Name='" + Owner + "']");
            NpgsqlConnectionStringBuilder lBuilder = new NpgsqlConnectionStringBuilder
            {
                Host = lProfile.GetAttribute("Host"), Port = int.Parse(lProfile.GetAttribute("Port")), Database = lProfile.GetAttribute("Database"),
                Username = lProfile.GetAttribute("User"), Password = lProfile.GetAttribute("Password")
            };
            using (NpgsqlConnection lConnection = new NpgsqlConnection(lBuilder.ConnectionString))
            {
                lConnection.Open();
                // The whole file goes to the server as one command.
                using (NpgsqlCommand lCommand = new NpgsqlCommand(File.ReadAllText(Path.Combine(lDir, "stubs", "oracle", "seed.sql")), lConnection))
                    lCommand.ExecuteNonQuery();
            }
        }
    }
}
