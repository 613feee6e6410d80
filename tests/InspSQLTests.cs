/*
 * Checks how InspSQL reads the XML the engine sends and how it writes its own. The constructor
 * fills each part from the SQL element, and ToXML writes back the parts that are set. A new
 * InspSQL built from that output matches the first one, while a plan status it doesn't know makes
 * the load throw.
 */
using System.Xml;
using Quest.Tuning.Oracle.Inspector;
using Xunit;

namespace Quest.Tuning.Oracle.Inspector.Tests
{
    public class InspSQLTests
    {
        /// <summary>
        /// EXECUTIONS appears twice, 12 then 13; Formatted is written in lower case, and the plan
        /// is empty but has a message.
        /// </summary>
        private const string cEngineSQL = @"<?xml version=""1.0""?>
<SQL>
  <SQLID>7</SQLID>
  <SQLStat>
    <Columns>
      <Column ColName=""EXECUTIONS"" ColValue=""12"" />
      <Column ColName=""BUFFER_GETS"" ColValue=""300"" />
      <Column ColName=""EXECUTIONS"" ColValue=""13"" />
    </Columns>
  </SQLStat>
  <SQLText Formatted=""true""><![CDATA[select * from emp where sal > 10]]></SQLText>
  <SQLPlan PlanStatus=""NotFound"" PlanMsg=""No plan in V$SQL_PLAN""><![CDATA[]]></SQLPlan>
  <DBMSXPlan>
    <Plan><Line Id=""0"">SELECT STATEMENT</Line></Plan>
  </DBMSXPlan>
  <UserComment><![CDATA[slow at month end]]></UserComment>
</SQL>";

        [Fact]
        public void ReadsTheSQLThatTheEngineSends()
        {
            InspSQL lSQL = new InspSQL(cEngineSQL);

            Assert.Equal("7", lSQL.SQLID);
            // A repeated column overwrites its earlier value and keeps its place.
            Assert.Equal(new[] { "EXECUTIONS", "BUFFER_GETS" }, lSQL.StatColName);
            Assert.Equal(new[] { "13", "300" }, lSQL.StatColValue);
            Assert.Equal("select * from emp where sal > 10", lSQL.SQLText);
            // Lower-case "true" still becomes TInspSQLTextFormatted.True.
            Assert.Equal(TInspSQLTextFormatted.True, lSQL.Formatted);
            Assert.Equal(TInspExecutionPlanStatus.NotFound, lSQL.PlanStatus);
            Assert.Equal("No plan in V$SQL_PLAN", lSQL.PlanMsg);
            // DBMSXPlan keeps the markup of its Plan element, not only its text.
            Assert.StartsWith("<Plan>", lSQL.DBMSXPlan);
            Assert.Contains("SELECT STATEMENT", lSQL.DBMSXPlan);
            Assert.Equal("slow at month end", lSQL.UserComment);

            // Its own XML loads back whole.
            InspSQL lBack = new InspSQL(lSQL.ToXML());
            // The reloaded copy keeps the format flag, the plan status and message, the DBMS plan
            // and the comment.
            Assert.Equal(TInspSQLTextFormatted.True, lBack.Formatted);
            Assert.Equal(TInspExecutionPlanStatus.NotFound, lBack.PlanStatus);
            Assert.Equal("No plan in V$SQL_PLAN", lBack.PlanMsg);
            Assert.Equal(lSQL.DBMSXPlan, lBack.DBMSXPlan);
            Assert.Equal("slow at month end", lBack.UserComment);
        }

        [Fact]
        public void WritesOnlyThePartsThatAreSet()
        {
            // Only SQLID and UserComment are set.
            InspSQL lSQL = new InspSQL();
            lSQL.SQLID = "7";
            lSQL.UserComment = "check the index";

            XmlDocument lDoc = new XmlDocument();
            lDoc.LoadXml(lSQL.ToXML());

            Assert.Equal("SQL", lDoc.DocumentElement.Name);
            Assert.Equal("7", lDoc.SelectSingleNode("/SQL/SQLID").InnerText);
            Assert.Equal("check the index", lDoc.SelectSingleNode("/SQL/UserComment").InnerText);
            // Parts that were never set write no element at all.
            Assert.Null(lDoc.SelectSingleNode("/SQL/SQLStat"));
            Assert.Null(lDoc.SelectSingleNode("/SQL/SQLText"));
        }

        [Fact]
        public void AnUnknownPlanStatusFailsTheLoad()
        {
            // Lost is not a plan status InspSQL knows, and ThrowsAny accepts any exception type.
            Assert.ThrowsAny<System.Exception>(() => new InspSQL("<SQL><SQLPlan PlanStatus=\"Lost\">x</SQLPlan></SQL>"));
        }
    }
}
