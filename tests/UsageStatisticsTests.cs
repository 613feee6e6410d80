/*
 * Checks the labels InspectSGACustomUsageStatistics gives for the job set on its static
 * CurrentJob. Each method returns a dictionary keyed by its heading, or an empty one when that
 * heading does not apply to the job's type. CurrentJob is static and shared, so each test sets it
 * before reading any label.
 */
using Quest.Tuning.Oracle.Common;
using Quest.Tuning.Oracle.Inspector;
using Xunit;

namespace Quest.Tuning.Oracle.Inspector.Tests
{
    public class UsageStatisticsTests
    {
        [Fact]
        public void ASnapshotJobGivesItsLabels()
        {
            InspJob lJob = new InspJob();
            lJob.InspType = TInspJobType.SnapShot;
            lJob.TopSQL = 10;
            lJob.SQLType = "US";
            lJob.IgnoreInternalSQL = 1;
            lJob.AdHocSnapshot = 1;
            lJob.ActivateByUser = true;
            // Every label below is read from this job through the static property.
            InspectSGACustomUsageStatistics.CurrentJob = lJob;

            Assert.Equal("Executed SQL from SQL Area", InspectSGACustomUsageStatistics.UsageStatistics_Custom_InspectSGA_Add_Job_Type()["Add Job Type"]);
            Assert.Equal("Top selected number / percentage of records", InspectSGACustomUsageStatistics.UsageStatistics_Custom_InspectSGA_Collecting_Criteria()["Collecting Criteria"]);
            // Session criteria apply only to monitor jobs, so a snapshot gets an empty dictionary.
            Assert.Empty(InspectSGACustomUsageStatistics.UsageStatistics_Custom_InspectSGA_Session_Criteria());
            // The label order comes from the method, not from the letters. "US" gives "SELECT +
            // UPDATE", with SELECT first.
            Assert.Equal("SELECT + UPDATE", InspectSGACustomUsageStatistics.UsageStatistics_Custom_InspectSGA_SQL_Type_to_Collect()["SQL Type to Collect"]);
            Assert.Equal("Ignore Oracle Internal SQL", InspectSGACustomUsageStatistics.UsageStatistics_Custom_InspectSGA_Oracle_Internal_SQL()["Oracle Internal SQL"]);
            // ActivateByUser set to true gives the label for starting from the Inspect button.
            Assert.Equal("Start collecting when users click the Inspect button", InspectSGACustomUsageStatistics.UsageStatistics_Custom_InspectSGA_Collection_Time()["Collection Time"]);
        }

        [Fact]
        public void AMonitorJobGivesItsLabels()
        {
            InspJob lJob = new InspJob();
            lJob.InspType = TInspJobType.SessionMonitor;
            lJob.ConnectionIdentity = 1;
            lJob.AllSQL = 1;
            lJob.SQLType = "S";
            InspectSGACustomUsageStatistics.CurrentJob = lJob;

            Assert.Equal("Currently running SQL", InspectSGACustomUsageStatistics.UsageStatistics_Custom_InspectSGA_Add_Job_Type()["Add Job Type"]);
            // Collecting criteria apply only to snapshots, so a monitor gets an empty dictionary.
            Assert.Empty(InspectSGACustomUsageStatistics.UsageStatistics_Custom_InspectSGA_Collecting_Criteria());
            Assert.Equal("Monitory by  connection identity", InspectSGACustomUsageStatistics.UsageStatistics_Custom_InspectSGA_Session_Criteria()["Session Criteria"]);
            // AllSQL wins over the letters of SQLType.
            Assert.Equal("All SQL Type", InspectSGACustomUsageStatistics.UsageStatistics_Custom_InspectSGA_SQL_Type_to_Collect()["SQL Type to Collect"]);
            // ActivateByUser is left false here, which gives the label for a specific start time.
            Assert.Equal("Start collecting at a specific time", InspectSGACustomUsageStatistics.UsageStatistics_Custom_InspectSGA_Collection_Time()["Collection Time"]);
        }

        [Fact]
        public void EverySQLTypeButMergeGivesItsLabel()
        {
            InspJob lJob = new InspJob();
            lJob.SQLType = "SIUD";
            InspectSGACustomUsageStatistics.CurrentJob = lJob;

            // "SIUD" is turned into SELECT, UPDATE, INSERT, DELETE in that order, not the order of
            // the letters.
            Assert.Equal("SELECT + UPDATE + INSERT + DELETE", InspectSGACustomUsageStatistics.UsageStatistics_Custom_InspectSGA_SQL_Type_to_Collect()["SQL Type to Collect"]);
        }
    }
}
