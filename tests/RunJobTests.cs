/*
 * Runs inspection jobs through the controller and checks what comes back. The constructor adds a
 * "Production" group. Helpers add a job to that group, start it by JobID through the dispatcher,
 * and wait for a named notification. Collected statements are then read back in two requests:
 * GetJobSQLs lists the job's SQLIDs, and GetSQLDetail, given those IDs, returns statistics, text
 * and plan. The tests check the notifications the UI receives and the job's final status and
 * counts. They also cover the collected statements, an abort in the middle of a run, and the BMF
 * script written for a job.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using Quest.Tuning.Oracle.Common;
using Xunit;

namespace Quest.Tuning.Oracle.Inspector.Tests
{
    /// <summary>Jobs run through the controller against the seeded database stand-in (stubs/oracle).</summary>
    public class RunJobTests : ControllerTestBase
    {
        /// <summary>
        /// Every job and request in a test is addressed to this group. xUnit builds a new instance
        /// for each test method, so each test gets a group of its own.
        /// </summary>
        private readonly JobGroup FGroup;

        public RunJobTests()
        {
            // The object returned by AddGroup, not the literal passed in, is what later requests
            // carry.
            FGroup = (JobGroup)FController.ProcessUIRequest(TInspectorUIAction.AddGroup, new JobGroup { GroupName = "Production", ConnectionProfile = "INSPECTOR@ORCL" });
        }

        private static string Stat(InspSQL aSQL, string aName)
        {
            // StatColName and StatColValue are parallel lists. The position of the name in one
            // list picks the value in the other.
            return aSQL.StatColValue[aSQL.StatColName.IndexOf(aName)];
        }

        /// <summary>The job's SQL in full (text and plan), in SQLID order.</summary>
        private List<InspSQL> Collected(InspJob aJob)
        {
            // This first request carries only the JobID and lists the job's statements by SQLID.
            JobSQLs lListed = (JobSQLs)FController.ProcessUIRequest(TInspectorUIAction.GetJobSQLs, Request(FGroup, new InspJob { JobID = aJob.JobID }));
            InspJob lAsk = new InspJob { JobID = aJob.JobID };
            // Each listed SQLID goes into a second request, so GetSQLDetail returns full detail
            // for exactly those statements.
            foreach (JobSQL lSQL in lListed.JobSQLCollection.Values)
                lAsk.SQLs.AddJobSQL(new InspSQL { SQLID = lSQL.SQLID });
            JobSQLs lSQLs = (JobSQLs)FController.ProcessUIRequest(TInspectorUIAction.GetSQLDetail, Request(FGroup, lAsk));
            // SQLIDs are sorted as integers, so "10" comes after "9" rather than before "2". A
            // SQLID that is not a number makes int.Parse throw.
            return lSQLs.JobSQLCollection.Values.Cast<InspSQL>().OrderBy(s => int.Parse(s.SQLID)).ToList();
        }

        /// <summary>Runs aJob ("Inspect") to its end; what the UI was given.</summary>
        private List<KeyValuePair<TInspectorControllerAction, object>> Run(InspJob aJob)
        {
            // The job is started by its ID alone; nothing else from aJob goes with the request.
            // Results arrive as notifications, so Run then waits for InspectJobs_Completed.
            FController.ProcessUIRequest_Dispatcher(TInspectorUIAction.RunJob, Request(FGroup, new InspJob { JobID = aJob.JobID }));
            return WaitFor(TInspectorControllerAction.InspectJobs_Completed);
        }

        /// <summary>The three SELECT statements that read the most buffers, Oracle's own SQL left out.</summary>
        private InspJob TopSelects()
        {
            // DisplayColType has one type letter for each DisplayColName entry, seven of each. The
            // two lists are kept the same length, as the wizard's jobs are.
            return AddJob(FGroup, new InspJob
            {
                InspName = "Top selects", InspType = TInspJobType.Snapshot, AdHocSnapshot = 1, AllSQL = 0, SQLType = "S", IgnoreInternalSQL = 1,
                TopSQL = 3, OrderByColName = { "BUFFER_GETS" }, OrderByColOrder = { "D" },
                DisplayColName = { "EXECUTIONS", "BUFFER_GETS", "BUFFER_GETS/EXECUTIONS", "SQL_TEXT", "PARSING_SCHEMA_ID", "COMMAND_TYPE", "CON_ID" },
                DisplayColType = { "N", "N", "N", "S", "N", "N", "N" }
            });
        }

        [Fact]
        public void ASnapshotCollectsTheTopStatementsOfItsTypes()
        {
            InspJob lJob = TopSelects();
            var lUI = Run(lJob);

            // Distinct keeps the first occurrence of each key, so this checks which notifications
            // came and the order of their first arrival. Notifications that repeat after their
            // first arrival still pass.
            Assert.Equal(new[] { TInspectorControllerAction.InspectJobs_Wait, TInspectorControllerAction.InspectJobs_Inspecting,
                TInspectorControllerAction.InspectJobs_UpdateGroupContainer, TInspectorControllerAction.InspectJobs_Completed },
                lUI.Select(p => p.Key).Distinct().ToArray());
            // Single requires exactly one group container update during the run.
            Assert.Equal("1", ((JobGroup)lUI.Single(p => p.Key == TInspectorControllerAction.InspectJobs_UpdateGroupContainer).Value).Container);
            // The last notification is the completion notice, and it carries the finished job.
            InspJob lDone = (InspJob)lUI.Last().Value;
            Assert.Equal(TInspJobStatus.Complete, lDone.InspStatus);
            // At the end Processed is 100, and SQLInspected matches the job's TopSQL of 3.
            Assert.Equal(100, lDone.Processed);
            Assert.Equal(3, lDone.SQLInspected);
            // An ad hoc snapshot keeps the time it was taken.
            Assert.True(lDone.SnapshotTime > DateTime.Now.AddMinutes(-5));

            // By buffer gets the third would be SYS's 153600.
            List<InspSQL> lSQLs = Collected(lJob);
            // These values are in SQLID order and also fall in descending BUFFER_GETS, so SQLIDs
            // follow the collection order.
            Assert.Equal(new[] { "2640000", "250000", "48000" }, lSQLs.Select(s => Stat(s, "BUFFER_GETS")));
            Assert.All(lSQLs, s => Assert.Equal("3", Stat(s, "COMMAND_TYPE")));
            InspSQL lFirst = lSQLs[0];
            // The statement collected first carries collection order "1".
            Assert.Equal("1", Stat(lFirst, "COLLECTION ORDER"));
            // This is a derived column. 2640000 buffer gets at 300 per execution means 8800
            // executions.
            Assert.Equal("300", Stat(lFirst, "BUFFER_GETS/EXECUTIONS"));
            // The job asked for PARSING_SCHEMA_ID and CON_ID. They come back under the names
            // "PARSING SCHEMA" and "CONTAINER" and hold names, not IDs.
            Assert.Equal("SCOTT", Stat(lFirst, "PARSING SCHEMA"));
            Assert.Equal("ORCLPDB1", Stat(lFirst, "CONTAINER"));
            Assert.Equal("SELECT o.order_id, o.order_total FROM orders o WHERE o.status = :b1 ORDER BY o.order_date", lFirst.SQLText);
            Assert.Equal(TInspExecutionPlanStatus.Available, lFirst.PlanStatus);
            XmlDocument lPlan = new XmlDocument();
            // The plan is XML with each PlanElement nested under its parent step. "/.." therefore
            // reaches the operation that uses the index, whose id is 2.
            lPlan.LoadXml(lFirst.SQLPlan);
            Assert.Equal("RANGE SCAN", ((XmlElement)lPlan.SelectSingleNode("//PlanElement[@object_name='ORD_STATUS_IX']")).GetAttribute("options"));
            Assert.Equal("2", ((XmlElement)lPlan.SelectSingleNode("//PlanElement[@object_name='ORD_STATUS_IX']/..")).GetAttribute("id"));
            // DBMSXPlan is the plan in text form and names the same index.
            Assert.Contains("ORD_STATUS_IX", lFirst.DBMSXPlan);
        }

        [Fact]
        public void AMonitorCollectsTheSQLOfItsSession()
        {
            // The monitor watches session 21 only, for two seconds, sampling every 500 ms.
            InspJob lJob = AddJob(FGroup, new InspJob
            {
                InspName = "SCOTT at his desk", InspType = TInspJobType.Monitor, AllSQL = 0, SQLType = "S", BySessionID = 1, SessionID = "21",
                StartAt = DateTime.Now, EndAt = DateTime.Now.AddSeconds(2), Interval = 500, DisplayColName = { "EXECUTIONS" }, DisplayColType = { "N" }
            });
            Assert.Equal(TInspJobStatus.Complete, ((InspJob)Run(lJob).Last().Value).InspStatus);

            List<InspSQL> lSQLs = Collected(lJob);
            // The texts are sorted ordinally, so the check does not depend on the order of
            // collection.
            Assert.Equal(new[] { "SELECT COUNT(*) FROM emp WHERE hiredate >= ADD_MONTHS(SYSDATE, -12)",
                "SELECT e.ename, d.dname FROM emp e JOIN dept d ON d.deptno = e.deptno WHERE e.sal > :b1" }, lSQLs.Select(s => s.SQLText).OrderBy(t => t, StringComparer.Ordinal));
            Assert.All(lSQLs, s => Assert.Equal("21", Stat(s, "SID")));
            Assert.All(lSQLs, s => Assert.Equal("jsmith", Stat(s, "OSUSER")));
            // A statement with no plan is marked NotFound, and the job still completes.
            Assert.Equal(TInspExecutionPlanStatus.NotFound, lSQLs.Single(s => s.SQLText.Contains("COUNT")).PlanStatus);
        }

        [Fact]
        public void AnAbortStopsARunAndLeavesTheJobAborted()
        {
            // This monitor covers the whole server and would run for a full minute if nothing
            // stopped it.
            InspJob lJob = AddJob(FGroup, new InspJob
            {
                InspName = "The whole server", InspType = TInspJobType.Monitor, AllSQL = 1, SQLType = "SIUDM", WholeServer = 1,
                StartAt = DateTime.Now, EndAt = DateTime.Now.AddMinutes(1), Interval = 1000
            });
            Stopwatch lWatch = Stopwatch.StartNew();
            FController.ProcessUIRequest_Dispatcher(TInspectorUIAction.RunJob, Request(FGroup, new InspJob { JobID = lJob.JobID }));
            // The test waits only until inspection has begun, so the abort arrives during the run.
            WaitFor(TInspectorControllerAction.InspectJobs_Inspecting, false);
            FController.ProcessUIRequest_Dispatcher(TInspectorUIAction.AbortJob, Request(FGroup, new InspJob { JobID = lJob.JobID }));
            var lUI = WaitFor(TInspectorControllerAction.AbortInspect_Completed);

            // The 30-second bound is well under the job's one-minute end, so the run was stopped
            // and did not simply run out of time.
            Assert.True(lWatch.Elapsed < TimeSpan.FromSeconds(30));
            Assert.Equal(lJob.JobID, ((InspJob)lUI.Single(p => p.Key == TInspectorControllerAction.AbortInspect_Completed).Value).JobID);
            // An aborted run still sends InspectJobs_Completed, but the job it carries has status
            // Aborted.
            Assert.Equal(TInspJobStatus.Aborted, ((InspJob)lUI.Single(p => p.Key == TInspectorControllerAction.InspectJobs_Completed).Value).InspStatus);
        }

        [Fact]
        public void TheBMFScriptHoldsTheJobsSQL()
        {
            InspJob lJob = TopSelects();
            Run(lJob);
            // GetTempFileName creates an empty file for the controller to write. The finally block
            // deletes it even when an assertion fails.
            string lFile = Path.GetTempFileName();
            try
            {
                FController.ProcessUIRequest_Dispatcher(TInspectorUIAction.CreateBMFScript, Request(FGroup, new InspJob { JobID = lJob.JobID, Filename = lFile }));
                var lUI = WaitFor(TInspectorControllerAction.CreateBMFScript_Preparing);
                // Writing the script leaves the job's status at Complete.
                Assert.Equal(TInspJobStatus.Complete, ((InspJob)lUI.Last().Value).InspStatus);

                XmlDocument lScript = new XmlDocument();
                lScript.Load(lFile);
                // Each Statement element holds one collected SQL text, in the same order as the
                // job's SQLIDs.
                Assert.Equal(Collected(lJob).Select(s => s.SQLText), lScript.SelectNodes("/BMFScript/Statement").Cast<XmlElement>().Select(e => e.InnerText));
            }
            finally
            {
                File.Delete(lFile);
            }
        }
    }
}
