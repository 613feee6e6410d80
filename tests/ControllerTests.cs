/*
 * Drives the shared Inspector controller the way the main window does, against an engine store
 * that the base class empties before each test. ProcessUIRequest answers at once with its result.
 * ProcessUIRequest_Dispatcher answers later through the recording UI callback, so those tests read
 * the recorded actions back with WaitFor. Groups and jobs go in through the controller's own
 * requests, and SQL rows go straight into the store with TInspStore.AddJobSQLs. The message hook
 * and the profile check are static and outlive a test, so the failure tests put the originals back
 * in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using QTInspLib;
using Quest.Tuning.Common;
using Quest.Tuning.MessageBox;
using Quest.Tuning.Oracle.Common;
using Quest.Tuning.Oracle.ConnectionPoolWrapper;
using Xunit;

namespace Quest.Tuning.Oracle.Inspector.Tests
{
    public class ControllerTests : ControllerTestBase
    {
        /// <summary>
        /// Every group here uses the profile scott@orcl, and the controller returns the group it
        /// stored, carrying the GroupID it was given.
        /// </summary>
        private static JobGroup AddGroup(string aName)
        {
            return (JobGroup)FController.ProcessUIRequest(TInspectorUIAction.AddGroup, new JobGroup { GroupName = aName, ConnectionProfile = "scott@orcl" });
        }

        /// <summary>
        /// Snapshot jobs with AutoSendToOptimizer set to 1, a value that AJobsDescriptionIsChanged
        /// checks survives a partial change.
        /// </summary>
        private static InspJob AddJob(JobGroup aGroup, string aName)
        {
            return AddJob(aGroup, new InspJob { InspName = aName, InspType = TInspJobType.Snapshot, AutoSendToOptimizer = 1 });
        }

        /// <summary>
        /// One SQL with SQLID 3: EXECUTIONS is 12 and USER COMMENTS starts empty, for
        /// ASQLsUserCommentIsKept to see it filled. DBMSXPlan holds a Plan element, which the
        /// detail test reads back as text starting with &lt;Plan&gt;.
        /// </summary>
        private const string cSQL = @"<SQL><SQLID>3</SQLID><SQLStat><Columns><Column ColName=""SQLID"" ColValue=""3"" />
<Column ColName=""EXECUTIONS"" ColValue=""12"" /><Column ColName=""USER COMMENTS"" ColValue="""" /></Columns></SQLStat>
<SQLText Formatted=""False""><![CDATA[select * from emp]]></SQLText><SQLPlan PlanStatus=""Available""><![CDATA[<ExplainPlan />]]></SQLPlan>
<DBMSXPlan><Plan><Line>TABLE ACCESS FULL EMP</Line></Plan></DBMSXPlan><UserComment></UserComment></SQL>";

        [Fact]
        public void AGroupAddedIsReadBack()
        {
            JobGroup lAdded = AddGroup("Month end");
            // An empty JobGroup asks for all groups, and a count of 1 holds only because the store
            // is fresh for this test.
            JobGroups lGroups = (JobGroups)FController.ProcessUIRequest(TInspectorUIAction.GetGroups, new JobGroup());

            Assert.Equal(1, lGroups.Count);
            JobGroup lRead = (JobGroup)lGroups.GetGroup(0);
            Assert.Equal(lAdded.GroupID, lRead.GroupID);
            Assert.Equal("Month end", lRead.GroupName);
            Assert.Equal("scott@orcl", lRead.ConnectionProfile);
        }

        [Fact]
        public void AJobAddedIsListedOnTheDispatcher()
        {
            JobGroup lGroup = AddGroup("G");
            InspJob lAdded = AddJob(lGroup, "Top SQL");
            Assert.Equal(TInspJobStatus.New, lAdded.InspStatus);
            Assert.Equal(-1, lAdded.CommandTime);

            // The CommandTime set on the request is carried back on each listed job, as checked
            // below.
            lGroup.CommandTime = 42;
            FController.ProcessUIRequest_Dispatcher(TInspectorUIAction.GetGroupJobs, lGroup);
            var lUI = WaitFor(TInspectorControllerAction.GetJobs_Completed);

            // The base constructor cleared the recorded list, so it holds exactly this request's
            // three actions, and index 1 is GetJobs_Updating, the one carrying the Jobs.
            Assert.Equal(new[] { TInspectorControllerAction.GetJobs_Wait, TInspectorControllerAction.GetJobs_Updating, TInspectorControllerAction.GetJobs_Completed },
                lUI.Select(p => p.Key).ToArray());
            InspJob lListed = (InspJob)((Jobs)lUI[1].Value).JobCollection.Values.Single();
            Assert.Equal(lAdded.JobID, lListed.JobID);
            Assert.Equal("Top SQL", lListed.InspName);
            Assert.Equal(42, lListed.CommandTime);
        }

        [Fact]
        public void AJobsDescriptionIsChanged()
        {
            JobGroup lGroup = AddGroup("G");
            InspJob lJob = AddJob(lGroup, "Top SQL");

            // The request names only JobID and InspDesc, and the returned job keeps its stored
            // name and AutoSendToOptimizer, so fields left unset keep their stored values.
            InspJob lChanged = (InspJob)FController.ProcessUIRequest(TInspectorUIAction.ModifyJobs, Request(lGroup, new InspJob { JobID = lJob.JobID, InspDesc = "after the release" }));

            Assert.Equal("after the release", lChanged.InspDesc);
            Assert.Equal("Top SQL", lChanged.InspName);
            Assert.Equal(1, lChanged.AutoSendToOptimizer);
        }

        [Fact]
        public void JobsAreDeleted()
        {
            JobGroup lGroup = AddGroup("G");
            InspJob lGone = AddJob(lGroup, "one");
            InspJob lKept = AddJob(lGroup, "two");

            FController.ProcessUIRequest_Dispatcher(TInspectorUIAction.DeleteJobs, Request(lGroup, new InspJob { JobID = lGone.JobID }));
            var lDeleted = (Jobs)WaitFor(TInspectorControllerAction.DeleteJobs_Completed).Single(p => p.Key == TInspectorControllerAction.DeleteJobs_Deleting).Value;
            Assert.Equal(lGone.JobID, lDeleted.JobCollection.Values.Single().JobID);

            FController.ProcessUIRequest_Dispatcher(TInspectorUIAction.GetGroupJobs, lGroup);
            // The recorded list is not cleared after the delete, so Single relies on the delete
            // having sent no GetJobs_Updating.
            var lListed = (Jobs)WaitFor(TInspectorControllerAction.GetJobs_Completed).Single(p => p.Key == TInspectorControllerAction.GetJobs_Updating).Value;
            Assert.Equal(lKept.JobID, lListed.JobCollection.Values.Single().JobID);
        }

        [Fact]
        public void TheSQLOfAJobIsListedAndDetailed()
        {
            JobGroup lGroup = AddGroup("G");
            InspJob lJob = AddJob(lGroup, "Top SQL");
            TInspStore.AddJobSQLs(lJob.JobID, new[] { cSQL });

            FController.ProcessUIRequest_Dispatcher(TInspectorUIAction.GetJobSQLs, Request(lGroup, new InspJob { JobID = lJob.JobID }, 7));
            // GetJobSQLs_Getting carries the job back with the CommandTime 7 given on the request.
            var lGot = (InspJob)WaitFor(TInspectorControllerAction.GetJobSQLs_Completed).Single(p => p.Key == TInspectorControllerAction.GetJobSQLs_Getting).Value;
            Assert.Equal(7, lGot.CommandTime);
            Assert.Equal(1, lGot.SQLInspected);
            // SQLs are indexed by the SQLID from cSQL, 3, and stat names and values are parallel
            // lists, so the value of EXECUTIONS sits at its name's index.
            InspSQL lListed = (InspSQL)lGot.SQLs[3];
            Assert.Equal("12", lListed.StatColValue[lListed.StatColName.IndexOf("EXECUTIONS")]);
            // The listing leaves SQLText null; the text comes only from GetSQLDetail below, which
            // answers at once.
            Assert.Null(lListed.SQLText);

            InspJob lAsk = new InspJob { JobID = lJob.JobID };
            lAsk.SQLs.AddJobSQL(new InspSQL { SQLID = "3" });
            InspSQL lDetail = (InspSQL)((JobSQLs)FController.ProcessUIRequest(TInspectorUIAction.GetSQLDetail, Request(lGroup, lAsk)))[3];
            Assert.Equal("select * from emp", lDetail.SQLText);
            Assert.Equal(TInspExecutionPlanStatus.Available, lDetail.PlanStatus);
            Assert.StartsWith("<Plan>", lDetail.DBMSXPlan);
        }

        [Fact]
        public void ASQLsUserCommentIsKept()
        {
            JobGroup lGroup = AddGroup("G");
            InspJob lJob = AddJob(lGroup, "Top SQL");
            TInspStore.AddJobSQLs(lJob.JobID, new[] { cSQL });

            InspJob lChange = new InspJob { JobID = lJob.JobID };
            lChange.SQLs.AddJobSQL(new InspSQL { SQLID = "3", UserComment = "slow at month end" });
            InspSQL lChanged = (InspSQL)FController.ProcessUIRequest(TInspectorUIAction.ModifyJobSQL, Request(lGroup, lChange));
            Assert.Equal("slow at month end", lChanged.UserComment);

            InspJob lAsk = new InspJob { JobID = lJob.JobID };
            lAsk.SQLs.AddJobSQL(new InspSQL { SQLID = "3" });
            InspSQL lRead = (InspSQL)((JobSQLs)FController.ProcessUIRequest(TInspectorUIAction.GetSQLDetail, Request(lGroup, lAsk)))[3];
            Assert.Equal("slow at month end", lRead.UserComment);
            // The comment also shows up as the USER COMMENTS stat column, which cSQL left empty.
            Assert.Equal("slow at month end", lRead.StatColValue[lRead.StatColName.IndexOf("USER COMMENTS")]);
        }

        [Fact]
        public void AnEngineErrorOnAddGroupIsShownAndGivesNull()
        {
            List<string> lShown = new List<string>();
            // The hook records the kind and text instead of showing a dialog, and answers OK.
            ShowMessage.OnShow = (aKind, aText) => { lShown.Add(aKind + ": " + aText); return DialogResult.OK; };
            try
            {
                AddGroup("Twice");
                // A second group with the same name fails in the engine, so the controller shows
                // the error and returns null.
                Assert.Null(AddGroup("Twice"));
            }
            finally
            {
                ShowMessage.OnShow = null;
            }
            // Exactly one message is shown: the resource text for a failed group, followed by the
            // engine's own message.
            Assert.Equal("Error: " + rcInspectorUI.FailedToCreateAGroup + "QTInspLib: a group named Twice exists already", lShown.Single());
        }

        [Fact]
        public void AFailingProfileCheckIsReportedAsCannotDispatch()
        {
            JobGroup lGroup = AddGroup("G");
            // The job goes only into this request's group and is not stored first.
            lGroup.Jobs.JobCollection.Add(0, new InspJob { InspName = "never" });
            // A check that fails for any profile makes the dispatcher reject the request.
            FController.SetDispatcherProfileCheckDelegate(aProfile => false);
            try
            {
                FController.ProcessUIRequest_Dispatcher(TInspectorUIAction.AddJob, lGroup);
                Assert.Equal(new[] { TInspectorControllerAction.AddJobs_Invalid, TInspectorControllerAction.AddJobs_Commpleted },
                    WaitFor(TInspectorControllerAction.AddJobs_Commpleted).Select(p => p.Key).ToArray());
            }
            finally
            {
                FController.SetDispatcherProfileCheckDelegate(TConnectionManager.FormCheckProfile);
            }
            // Cleared so that the WaitFor below sees only the listing, whose zero jobs show the
            // rejected job was never stored.
            lock (FUI)
                FUI.Clear();
            FController.ProcessUIRequest_Dispatcher(TInspectorUIAction.GetGroupJobs, lGroup);
            Assert.Equal(0, ((Jobs)WaitFor(TInspectorControllerAction.GetJobs_Completed).Single(p => p.Key == TInspectorControllerAction.GetJobs_Updating).Value).Count);
        }
    }
}
