/*
 * Decides whether a job-list action on the inspector screen may run, and then hands it to the
 * controller. IsActionAllowed checks the requested action against job processing states, both
 * across all jobs and for the current job. It shows the shared concurrent-action error when an
 * action is blocked, and it asks the user to confirm before a job that already has inspected SQL
 * is inspected again. Action_OnJobList calls it, checks the dispatcher, the connection profile and
 * the database privileges, and builds a JobGroup holding InspJob copies. It then marks the new
 * processing state on the job grid and passes the group to ExecuteInController_Dispatcher. For the
 * send-to actions, the container helpers read the CON_ID, CONTAINER and PARSING SCHEMA columns of
 * tblSQLList into dictionaries, and PromptContainerSchemaConnection uses them to choose the
 * connection, container and schema.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using Quest.Tuning.Common.Business;
using Quest.Tuning.Oracle.Common;
using Quest.Tuning.Oracle.ConnectionPoolWrapper;
using ShowMessage = Quest.Tuning.MessageBox;
using TConnectionManager = Quest.Tuning.Oracle.ConnectionPoolWrapper.TConnectionManager;

namespace Quest.Tuning.Oracle.Inspector
{
    public partial class InspectorUI
    {

        #region Utility Methods

        /// <summary>
        /// Returns true when the action may proceed, checking in three phases: global concurrency
        /// rules first, then a per-action list of blocking states for the current job, then the
        /// cache-clearing confirmation. When the first two phases raise a message they return at
        /// once, and bContinue is always false at that point. GetSQLs and Abort can refuse silently
        /// in the second phase; their false result then falls through to the final return.
        /// </summary>
        private bool IsActionAllowed(TInspectorJobListAction aJobAction, TInspJobActionScope aScope)
        {
            bool bShowMessage = false;
            bool bContinue = true;
            // List of processing states returned by GetCurrentInspectorJobProcess. Each per-action
            // rule below calls IsExistAny on it with a list of states that block that action.
            TListOfJobProcessing FCurrentJobProcess = this.GetCurrentInspectorJobProcess();
            // Read only by the cache-clearing confirmation at the end, where its SQLInspected
            // count decides whether the user is warned.
            InspJob FJob = this.GetCurrentSelectedJob();

            //Check for current selected job custom action in process
            TListOfJobProcessing Current_MultipleJobInProcess = new TListOfJobProcessing(
                TInspectorJobProcessing.GettingSQLs,
                TInspectorJobProcessing.Deleting,
                TInspectorJobProcessing.DeletingAllJob,
                TInspectorJobProcessing.Inspecting,
                TInspectorJobProcessing.WaitingToInspect,
                TInspectorJobProcessing.Modifying,
                TInspectorJobProcessing.Aborting,
                TInspectorJobProcessing.SendingToOptimize,
                TInspectorJobProcessing.SendingToGlobalIndex,
                TInspectorJobProcessing.CreatingBMFScript);

            //All other job action is not allowed when current selected job custom action in process.
            TListOfJobProcessing DeleteAll_AllJobInProcess = new TListOfJobProcessing(
                TInspectorJobProcessing.GettingSQLs,
                TInspectorJobProcessing.Deleting,
                TInspectorJobProcessing.DeletingAllJob,
                TInspectorJobProcessing.Inspecting,
                TInspectorJobProcessing.WaitingToInspect,
                TInspectorJobProcessing.Modifying,
                TInspectorJobProcessing.Aborting,
                TInspectorJobProcessing.SendingToOptimize,
                TInspectorJobProcessing.SendingToGlobalIndex,
                TInspectorJobProcessing.CreatingBMFScript);

            //Action: delete all jobs
            if (aJobAction == TInspectorJobListAction.Delete && aScope == TInspJobActionScope.All &&
                (IsGettingJobs ||
                 FIsAddingJob ||
                 this.IsAnyJobInProcess(Current_MultipleJobInProcess)))
            {
                // Delete-all is refused while the job list is being fetched, while a job is being
                // added, or while any job holds one of the ten states in
                // Current_MultipleJobInProcess.
                bShowMessage = true;
                bContinue = false;
            }

            //Any action while all jobs are being deleted
            else if (IsAnyJobInProcess(new TListOfJobProcessing(TInspectorJobProcessing.DeletingAllJob)))
            {
                // Reached for every other action, and for delete-all when the first rule did not
                // match: while any job is in DeletingAllJob, nothing else may start.
                bShowMessage = true;
                bContinue = false;
            }

            //Action: delete current job while custom process is executing
            else if (aJobAction == TInspectorJobListAction.Delete && aScope != TInspJobActionScope.All)
            {
                //Not allow deleting current job whilst current job process is in progress.
                if (FCurrentJobProcess.IsExistAny(DeleteAll_AllJobInProcess))
                {
                    // Deleting a single job is refused while the current job holds any of the ten
                    // listed states. For example, a job in WaitingToInspect cannot be deleted
                    // until it leaves that state.
                    bShowMessage = true;
                    bContinue = false;
                }
            }

            // Every first-phase refusal ends here with the concurrent-action error and a false
            // result. Delete has no case in the switch below, so a delete that passes these rules
            // goes straight on to the confirmation phase, and that phase only affects inspect
            // actions.
            if (bShowMessage)
            {
                ShowMessage.ShowMessage.Error(rcInspectorUI.Error_ConcurrentAction_Content, rcInspectorUI.Error_ConcurrentAction_Header, MessageBoxButtons.OK);
                return bContinue;
            }


            #region Check for different job condition

            //Ref: PTR 767 (Don't clear cache when action is modify, delete or abort job.) 
            ((DevExpress.XtraGrid.Views.Base.BaseView)this.grdViewJobList).CloseEditor();
            ((DevExpress.XtraGrid.Views.Base.BaseView)this.grdViewJobList).UpdateCurrentRow();

            // The grid editor has just been closed and the current row committed, so values read
            // from the selected job reflect any pending edit. Actions with no case here, such as
            // Delete, pass this phase unchanged.
            switch (aJobAction)
            {
                case TInspectorJobListAction.Inspect:
                case TInspectorJobListAction.InspectNow:
                    {
                        // Inspect and InspectNow are blocked by seven states. Inspecting,
                        // WaitingToInspect and Modifying are not among them, so those states on
                        // the current job do not stop a new inspect request at this point.
                        TListOfJobProcessing AllActionNotAllowed = new TListOfJobProcessing(
                            TInspectorJobProcessing.GettingSQLs,
                            TInspectorJobProcessing.Deleting,
                            TInspectorJobProcessing.DeletingAllJob,
                            TInspectorJobProcessing.Aborting,
                            TInspectorJobProcessing.SendingToOptimize,
                            TInspectorJobProcessing.SendingToGlobalIndex,
                            TInspectorJobProcessing.CreatingBMFScript);
                        if (FCurrentJobProcess.IsExistAny(AllActionNotAllowed))
                        {
                            bShowMessage = true;
                            bContinue = false;
                        }
                        break;
                    }

                case TInspectorJobListAction.GetSQLs:
                    {
                        // GetSQLs is blocked while the job is being deleted, aborted or inspected.
                        // Unlike the other cases it shows no message; instead it clears the SQL
                        // list and SQL details panes and refuses silently.
                        TListOfJobProcessing AllActionNotAllowed = new TListOfJobProcessing(
                            TInspectorJobProcessing.Deleting,
                            TInspectorJobProcessing.DeletingAllJob,
                            TInspectorJobProcessing.Aborting,
                            TInspectorJobProcessing.Inspecting);
                        if (FCurrentJobProcess.IsExistAny(AllActionNotAllowed))
                        {
                            // Control.Invoke needs a created window handle, so the pane clearing
                            // is skipped if the SQL grid has not been created yet. Invoke runs the
                            // clear methods on the grid's UI thread.
                            if (this.grdSQLList.IsHandleCreated)
                            {
                                this.grdSQLList.Invoke(new delegate_GeneralProc(this.SQLListUI_Clear));
                                this.grdSQLList.Invoke(new delegate_GeneralProc(this.SQLDetailsUI_Clear));
                            }
                            bContinue = false;
                        }
                        break;
                    }

                case TInspectorJobListAction.Abort:
                    {
                        TListOfJobProcessing AllActionNotAllowed = new TListOfJobProcessing(
                            TInspectorJobProcessing.Deleting,
                            TInspectorJobProcessing.DeletingAllJob,
                            TInspectorJobProcessing.Aborting);
                        // Abort is refused without a message when the job is already being deleted
                        // or aborted, because bShowMessage is explicitly left false.
                        if (FCurrentJobProcess.IsExistAny(AllActionNotAllowed))
                        {
                            bShowMessage = false;
                            bContinue = false;
                        }
                        break;
                    }

                case TInspectorJobListAction.CreateBMFScript:
                    {
                        // CreateBMFScript is blocked by eight states, including its own
                        // CreatingBMFScript, so a second script request for the same job is
                        // rejected while the first is running.
                        TListOfJobProcessing OptimizerActionNotAllowed = new TListOfJobProcessing(
                            TInspectorJobProcessing.Deleting,
                            TInspectorJobProcessing.DeletingAllJob,
                            TInspectorJobProcessing.Aborting,
                            TInspectorJobProcessing.WaitingToInspect,
                            TInspectorJobProcessing.SendingToOptimize,
                            TInspectorJobProcessing.SendingToGlobalIndex,
                            TInspectorJobProcessing.CreatingBMFScript,
                            TInspectorJobProcessing.Inspecting);
                        if (FCurrentJobProcess.IsExistAny(OptimizerActionNotAllowed))
                        {
                            bShowMessage = true;
                            bContinue = false;
                        }
                        break;
                    }

                case TInspectorJobListAction.SendToUIA:
                case TInspectorJobListAction.SendToAIM:
                    {
                        // Both send targets use the same eight blocking states as Optimize and
                        // CreateBMFScript. GettingSQLs and Modifying are not in the list, so those
                        // states do not block a send.
                        TListOfJobProcessing OtherActionNotAllowed = new TListOfJobProcessing(
                            TInspectorJobProcessing.Deleting,
                            TInspectorJobProcessing.DeletingAllJob,
                            TInspectorJobProcessing.Aborting,
                            TInspectorJobProcessing.WaitingToInspect,
                            TInspectorJobProcessing.SendingToOptimize,
                            TInspectorJobProcessing.SendingToGlobalIndex,
                            TInspectorJobProcessing.CreatingBMFScript,
                            TInspectorJobProcessing.Inspecting);
                        if (FCurrentJobProcess.IsExistAny(OtherActionNotAllowed))
                        {
                            bShowMessage = true;
                            bContinue = false;
                        }
                        break;
                    }

                case TInspectorJobListAction.Optimize:
                    {
                        // Optimize shares exactly the eight-state list used by CreateBMFScript and
                        // the send-to actions.
                        TListOfJobProcessing OptimizerActionNotAllowed = new TListOfJobProcessing(
                            TInspectorJobProcessing.Deleting,
                            TInspectorJobProcessing.DeletingAllJob,
                            TInspectorJobProcessing.Aborting,
                            TInspectorJobProcessing.WaitingToInspect,
                            TInspectorJobProcessing.SendingToOptimize,
                            TInspectorJobProcessing.SendingToGlobalIndex,
                            TInspectorJobProcessing.CreatingBMFScript,
                            TInspectorJobProcessing.Inspecting);
                        if (FCurrentJobProcess.IsExistAny(OptimizerActionNotAllowed))
                        {
                            bShowMessage = true;
                            bContinue = false;
                        }
                        break;
                    }

                case TInspectorJobListAction.Modify:
                    {
                        // Modify is the least restricted of the job actions here; only a pending
                        // single or all-job deletion blocks it.
                        TListOfJobProcessing OtherActionNotAllowed = new TListOfJobProcessing(
                            TInspectorJobProcessing.Deleting,
                            TInspectorJobProcessing.DeletingAllJob);
                        if (FCurrentJobProcess.IsExistAny(OtherActionNotAllowed))
                        {
                            bShowMessage = true;
                            bContinue = false;
                        }
                        break;
                    }

                case TInspectorJobListAction.AddInspector:
                    {
                        // AddInspector is only checked against DeletingAllJob on the current job.
                        TListOfJobProcessing OtherActionNotAllowed = new TListOfJobProcessing(
                            TInspectorJobProcessing.DeletingAllJob);
                        if (FCurrentJobProcess.IsExistAny(OtherActionNotAllowed))
                        {
                            bShowMessage = true;
                            bContinue = false;
                        }
                        break;
                    }
            }

            // The second-phase refusal shows the same concurrent-action error as the first phase
            // and returns false.
            if (bShowMessage)
            {
                ShowMessage.ShowMessage.Error(rcInspectorUI.Error_ConcurrentAction_Content, rcInspectorUI.Error_ConcurrentAction_Header, MessageBoxButtons.OK);
                return bContinue;
            }

            #endregion

            #region Cache clearing confirmation

            // Inspecting again is only confirmed when the job already has inspected SQL, because
            // the warning says the existing job data will be deleted. For example, with
            // SQLInspected = 3 and the Inspect action, btnInspect's caption is put into the
            // warning; with 0 no prompt appears.
            if ((aJobAction == TInspectorJobListAction.Inspect ||
                 aJobAction == TInspectorJobListAction.InspectNow) &&
                 FJob.SQLInspected > 0)
            {
                string strMessage = string.Format(
                            rcInspectorUI.Warning_DeleteJobData,
                            aJobAction == TInspectorJobListAction.Inspect ?
                                    this.btnInspect.Caption :
                                    this.btnInspectNow.Caption);

                // Only an explicit No stops the action; Yes falls through and returns bContinue.
                if (ShowMessage.ShowMessage.Warning(strMessage, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return false;
                }
            }

            #endregion

            // At this point bContinue is false only after the silent GetSQLs or Abort refusals;
            // every other path that reaches here returns true.
            return bContinue;
        }

        /// <summary>
        /// Runs one job-list action on the current job or on all jobs. It needs both a current
        /// group and a job id; otherwise it reports that the group job object could not be created.
        /// Each check below returns without running anything, and no processing state is marked on
        /// the grid before a check has passed.
        /// </summary>
        private void Action_OnJobList(TInspectorJobListAction aJobAction, TInspJobActionScope aScope)
        {

            if (this.FCurrentGroup != null && this.FCurrentJob.JobID != null)
            {
                //Create a new group container (since inspector can process multiple group)
                JobGroup Group = new JobGroup();
                // A new group object is used for each request. At first it carries only the group
                // id; the connection profile, container and schema are filled in later by action.
                Group.GroupID = this.FCurrentGroup.GroupID;

                // IsActionAllowed already shows any message the user needs, so a refusal simply
                // returns here.
                if (!this.IsActionAllowed(aJobAction, aScope))
                    return;


                //Check for common job getting module that either in inspector/optimizer module
                if (aJobAction == TInspectorJobListAction.Inspect ||
                    aJobAction == TInspectorJobListAction.InspectNow ||
                    aJobAction == TInspectorJobListAction.GetSQLs ||
                    aJobAction == TInspectorJobListAction.Abort ||
                    aJobAction == TInspectorJobListAction.Modify ||
                    aJobAction == TInspectorJobListAction.Optimize ||
                    aJobAction == TInspectorJobListAction.AddInspector ||
                    aJobAction == TInspectorJobListAction.CreateBMFScript)
                {
                    // These eight actions need ExecuteInController_Dispatcher to be set, and the
                    // method returns without running them if it is not.
                    if (this.IsNull_ExecuteInController_Dispatcher)
                        return;
                }
                else
                {
                    // Delete, SendToUIA and SendToAIM are checked through
                    // IsNull_ExecuteInController instead.
                    if (this.IsNull_ExecuteInController)
                        return;
                }


                //Check connection profile validation prior to action
                if (aJobAction == TInspectorJobListAction.Inspect ||
                    aJobAction == TInspectorJobListAction.InspectNow ||
                    aJobAction == TInspectorJobListAction.GetSQLs ||
                    aJobAction == TInspectorJobListAction.Modify ||
                    aJobAction == TInspectorJobListAction.Optimize ||
                    aJobAction == TInspectorJobListAction.AddInspector)
                {
                    // Any non-zero result from the profile check stops the action. Abort, Delete,
                    // CreateBMFScript and the send-to actions skip this check.
                    if (TDBAccessHelper.IsConnectionProfileValid(new string[] { this.FCurrentGroup.ConnectionProfile }, TBaseCommon.ProductModule.Inspector, false, false) != 0)
                    {
                        return;
                    }
                }


                //Check database privilege prior to action
                if (aJobAction == TInspectorJobListAction.Inspect ||
                    aJobAction == TInspectorJobListAction.InspectNow)
                {
                    //Current selected job is simple job
                    if (this.GetCurrentSelectedJob().InspType == TInspJobType.JobWorkload)
                    {
                        // For workload jobs, the privileges are read through the screen's
                        // DBAccessHelper, and a null result stops the action without a message.
                        // The connection needs SqlArea, ViewSession, OpenCursor and at least one
                        // of the two SQL text privileges. For example, SqlText true with
                        // SqlTextWithNewLines false still passes the text requirement.
                        object obj = ((TDBAccessHelper)this.DBAccessHelper).GetDatabasePrivilege();
                        if (obj == null)
                            return;

                        ConnectionPrivilege cp = (ConnectionPrivilege) obj;
                        if (!cp.PrivInsp.SqlArea ||
                              (!cp.PrivInsp.SqlTextWithNewLines && !cp.PrivInsp.SqlText) ||
                              !cp.PrivInsp.ViewSession ||
                              !cp.PrivInsp.OpenCursor)
                        {
                            ShowMessage.ShowMessage.Error(rcInspectorUI.Error_DatabasePrivileges, MessageBoxButtons.OK);
                            return;
                        }
                    }
                    //Current selected job is sql text
                    else if (this.GetCurrentSelectedJob().InspType == TInspJobType.SQLText)
                    {
                        // SQL text jobs are checked against the connection profile of
                        // CreateTempGroup instead. Only SqlArea and one SQL text privilege are
                        // required; ViewSession and OpenCursor are not checked.
                        object obj = ((TDBAccessHelper)this.DBAccessHelper).GetDatabasePrivilege(this.CreateTempGroup().ConnectionProfile);
                        if (obj == null)
                            return;

                        ConnectionPrivilege cp = (ConnectionPrivilege) obj;
                        if (!cp.PrivInsp.SqlArea ||
                              (!cp.PrivInsp.SqlTextWithNewLines && !cp.PrivInsp.SqlText))
                        {
                            ShowMessage.ShowMessage.Error(rcInspectorUI.Error_DatabasePrivileges, MessageBoxButtons.OK);
                            return;
                        }
                    }
                }


                //Create a new job
                InspJob job = new InspJob();
                // The job sent to the controller is a new object that copies only the id and the
                // AutoSendToOptimizer flag from the current job. Other fields are set by action,
                // such as Filename or AdHocSnapshot.
                job.JobID = this.FCurrentJob.JobID;
                job.AutoSendToOptimizer = this.FCurrentJob.AutoSendToOptimizer;
                // This switch fills the group's job list. Modify, Optimize, GetSQLs and
                // AddInspector have no case here or in the dispatch switch below, so for them the
                // method only refreshes the UI components at the end.
                switch (aJobAction)
                {
                    case TInspectorJobListAction.Inspect:
                    case TInspectorJobListAction.Abort:
                    case TInspectorJobListAction.SendToUIA:
                    case TInspectorJobListAction.SendToAIM:
                        Group.Jobs.AddJob(job);
                        break;

                    case TInspectorJobListAction.CreateBMFScript:
                        // Cancelling the save dialog returns before any processing state is marked
                        // or anything is dispatched.
                        if (this.BMFSaveFileDialog.ShowDialog(this) == DialogResult.OK)
                        {
                            job.Filename = this.BMFSaveFileDialog.FileName;
                            Group.Jobs.AddJob(job);
                            // SaveFileDialog.OpenFile creates or truncates the chosen file, and
                            // Close releases the handle at once. The file therefore exists and is
                            // not held open by this screen when the controller runs the command.
                            this.BMFSaveFileDialog.OpenFile().Close();      // Force the system to close the file, incase command fail...            
                        }
                        else
                        {
                            return;
                        }
                        break;

                    case TInspectorJobListAction.InspectNow:
                        // InspectNow differs from Inspect by flagging the job as an ad hoc
                        // snapshot, stored in the integer form produced by BoolToInt.
                        job.AdHocSnapshot = InspJob.BoolToInt(true);
                        Group.Jobs.AddJob(job);
                        break;

                    case TInspectorJobListAction.Delete:
                        if (aScope == TInspJobActionScope.All)
                        {
                            if (ShowMessage.ShowMessage.Warning(
                                        rcInspectorUI.WantToContinue,
                                        rcInspectorUI.ConfirmJobDelete,
                                        rcInspectorUI.DeleteAllJobs,
                                        MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                // Delete-all adds one InspJob for each key in
                                // JobList.JobCollection, copying only the JobID. The prepared
                                // current job is not added separately, since it is already covered
                                // by that loop.
                                foreach (int i in this.JobList.JobCollection.Keys)
                                {
                                    InspJob tmpJob = new InspJob();
                                    tmpJob.JobID = ((InspJob)this.JobList[i]).JobID;
                                    Group.Jobs.AddJob(tmpJob);
                                }
                            }
                            else
                            {
                                return;
                            }
                        }

                        else if (aScope == TInspJobActionScope.Current)
                        {
                            // Single delete adds the prepared current job after confirmation. With
                            // a scope other than All or Current, no job is added, but the Delete
                            // case below still calls the dispatcher with the group.
                            if (ShowMessage.ShowMessage.Warning(
                                        rcInspectorUI.WantToContinue,
                                        rcInspectorUI.ConfirmJobDelete,
                                        rcInspectorUI.DeleteCurrentJob,
                                        MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                Group.Jobs.AddJob(job);
                            }
                            else
                            {
                                return;
                            }
                        }
                        break;
                }

                // Dispatch switch: each case marks the job's new processing state on the grid
                // first, then calls the dispatcher with an action code and the group. Because the
                // state is set first, IsActionAllowed sees it when the next request comes in.
                switch (aJobAction)
                {
                    case TInspectorJobListAction.Delete:
                        {
                            if (aScope == TInspJobActionScope.Current)
                            {
                                if (this.grdInspectJobs.IsHandleCreated)
                                {
                                    // The grid update runs on the grid's UI thread through Invoke,
                                    // and only when its handle exists. The same pattern is used in
                                    // every case below.
                                    this.grdInspectJobs.Invoke(new delegate_JobListUI_UpdateJobProgress(this.InspectorDT_AddJobProgress_Scope),
                                                    TInspJobActionScope.Current,
                                                    new TListOfJobProcessing(TInspectorJobProcessing.Deleting));
                                }
                            }
                            else if (aScope == TInspJobActionScope.All)
                            {
                                if (this.grdInspectJobs.IsHandleCreated)
                                {
                                    this.grdInspectJobs.Invoke(new delegate_JobListUI_UpdateJobProgress(this.InspectorDT_AddJobProgress_Scope),
                                                    TInspJobActionScope.All,
                                                    new TListOfJobProcessing(TInspectorJobProcessing.DeletingAllJob));
                                }
                            }

                            this.ExecuteInController_Dispatcher.Invoke((object)TInspectorUIAction.DeleteJobs, Group);
                            break;
                        }

                    case TInspectorJobListAction.InspectNow:
                        {
                            if (this.grdInspectJobs.IsHandleCreated)
                            {
                                this.grdInspectJobs.Invoke(new delegate_JobListUI_UpdateJobProgress(this.InspectorDT_AddJobProgress_Scope),
                                            TInspJobActionScope.Current,
                                            new TListOfJobProcessing(TInspectorJobProcessing.WaitingToInspect));
                            }
                            // InspectNow takes its connection profile from CreateTempGroup,
                            // whereas Inspect uses the current group's profile.
                            Group.ConnectionProfile = this.CreateTempGroup().ConnectionProfile;

                            if (this.grdSQLList.IsHandleCreated)
                            {
                                // Previous SQL results are cleared before the new run so the panes
                                // do not show data from an earlier inspection. The details pane is
                                // cleared first, then the list.
                                this.grdSQLList.Invoke(new delegate_GeneralProc(this.SQLDetailsUI_Clear));
                                this.grdSQLList.Invoke(new delegate_GeneralProc(this.SQLListUI_Clear));
                            }

                            //Pass job group into 'ExecuteInController_Dispatcher'
                            this.ExecuteInController_Dispatcher.Invoke((object)TInspectorUIAction.RunJobNow, Group);
                            break;
                        }

                    case TInspectorJobListAction.Inspect:
                        {
                            // A scheduled inspect runs on the current group's own connection
                            // profile.
                            Group.ConnectionProfile = this.FCurrentGroup.ConnectionProfile;

                            //Change job status
                            if (this.grdInspectJobs.IsHandleCreated)
                            {
                                this.grdInspectJobs.Invoke(new delegate_JobListUI_UpdateJobProgress(this.InspectorDT_AddJobProgress_Scope),
                                            TInspJobActionScope.Current,
                                            new TListOfJobProcessing(TInspectorJobProcessing.WaitingToInspect));
                            }

                            //Clear contents in 'SQL list' and 'SQL details'
                            if (this.grdSQLList.IsHandleCreated)
                            {
                                this.grdSQLList.Invoke(new delegate_GeneralProc(this.SQLDetailsUI_Clear));
                                this.grdSQLList.Invoke(new delegate_GeneralProc(this.SQLListUI_Clear));
                            }

                            //Pass job group into 'ExecuteInController_Dispatcher'
                            this.ExecuteInController_Dispatcher.Invoke((object)TInspectorUIAction.RunJob, Group);
                            break;
                        }

                    case TInspectorJobListAction.Abort:
                        {
                            //Change job status
                            if (this.grdInspectJobs.IsHandleCreated)
                            {
                                // The job is marked Aborting before the request is sent, which
                                // makes further Abort, Delete and Inspect requests for it fail the
                                // checks above.
                                this.grdInspectJobs.Invoke(new delegate_JobListUI_UpdateJobProgress(this.InspectorDT_AddJobProgress_Scope),
                                            TInspJobActionScope.Current,
                                            new TListOfJobProcessing(TInspectorJobProcessing.Aborting));
                            }

                            //Pass job group into 'ExecuteInController_Dispatcher'
                            this.ExecuteInController_Dispatcher.Invoke((object)TInspectorUIAction.AbortJob, Group);
                            break;
                        }

                    case TInspectorJobListAction.CreateBMFScript:
                        {
                            //Change job status
                            if (this.grdInspectJobs.IsHandleCreated)
                            {
                                // Marking CreatingBMFScript blocks a second script request, an
                                // optimize request or a send for this job until the state is
                                // cleared.
                                this.grdInspectJobs.Invoke(new delegate_JobListUI_UpdateJobProgress(this.InspectorDT_AddJobProgress_Scope),
                                            TInspJobActionScope.Current,
                                            new TListOfJobProcessing(TInspectorJobProcessing.CreatingBMFScript));
                            }

                            //Pass job group into 'ExecuteInController_Dispatcher'
                            this.ExecuteInController_Dispatcher.Invoke((object)TInspectorUIAction.CreateBMFScript, Group);
                            break;
                        }

                    case TInspectorJobListAction.SendToUIA:
                    case TInspectorJobListAction.SendToAIM:
                        {
                            // Starts as Unknown, but the outer case only admits the two send
                            // actions, so one of the two branches always replaces it.
                            TMessageLocation targetMessageLocation = TMessageLocation.Unknown;
                            switch (aJobAction)
                            {
                                case TInspectorJobListAction.SendToAIM:
                                    targetMessageLocation = TMessageLocation.SendToAdvisorModule;
                                    break;
                                case TInspectorJobListAction.SendToUIA:
                                    targetMessageLocation = TMessageLocation.SendToUIA;
                                    break;
                            }

                            Dictionary<string, string> containers = null;
                            Dictionary<string, List<string>> schemas = null;
                            // Scans every row of tblSQLList, collecting container names by CON_ID
                            // and the distinct parsing schemas under each id.
                            GetUniqueContainersAndSchemasInJob(out containers, out schemas);

                            // These start as the current group's values.
                            // PromptContainerSchemaConnection may replace all three through its
                            // ref parameters.
                            string container = this.FCurrentGroup.Container;
                            string connection = this.FCurrentGroup.ConnectionProfile;
                            string schema = TConnectionManager.GetCurrentSchema(this.FCurrentGroup.ConnectionProfile);

                            //Need to check if any of the SQL and ConnectionProfile has different container from top level job.
                            //If so, prompt user for login creentials.
                            if (this.PromptContainerSchemaConnection(this.HasDifferentContainer(), containers, schemas, targetMessageLocation, ref container, ref connection, ref schema))
                            { 
                                // The values written to the group are either the defaults or the
                                // choices made in the dialog. If the prompt returns false, the
                                // method returns before any state is marked.
                                Group.ConnectionProfile = connection;
                                Group.SchemaForWorkflow = schema;
                                Group.Container = container;
                            }
                            else
                            {
                                return;
                            }

                            //Change job status
                            if (this.grdInspectJobs.IsHandleCreated)
                            {
                                // Both send targets are shown as SendingToGlobalIndex, and the
                                // actual destination travels on the group as WorkflowDestination.
                                this.grdInspectJobs.Invoke(new delegate_JobListUI_UpdateJobProgress(this.InspectorDT_AddJobProgress_Scope),
                                            TInspJobActionScope.Current,
                                            new TListOfJobProcessing(TInspectorJobProcessing.SendingToGlobalIndex));
                            }

                            //Pass job group into 'ExecuteInController_Dispatcher'
                            Group.WorkflowDestination = targetMessageLocation;
                            this.ExecuteInController_Dispatcher.Invoke((object)TInspectorUIAction.SendToUIAorAIM, Group);
                            break;
                        }
                }

                //Update UI components
                if (this.IsHandleCreated)
                {
                    // Every action that gets past the checks and was not cancelled reaches this
                    // point, including the actions that dispatch nothing. The two UI refresh
                    // methods run on the form's UI thread.
                    this.Invoke(new delegate_GeneralProc(this.InspectorUI_EnableUIComponent));
                    this.Invoke(new delegate_GeneralProc(this.InspectorUI_EnableProgressBar));
                }
            }
            else
            {
                // Shown when there is no current group or the current job has no id; nothing else
                // is attempted.
                ShowMessage.ShowMessage.Error(rcInspectorUI.FailedToCreateGroupJobObject, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Returns true as soon as one row's CON_ID differs from the current group's Container. The
        /// numeric CON_ID is converted to text for the comparison; for example, 3.0 becomes "3" and
        /// matches a Container of "3". A null Container, a missing CON_ID column or an empty table
        /// all give false.
        /// </summary>
        private bool HasDifferentContainer()
        {
            if (this.FCurrentGroup.Container != null)
            {
                DataTable dt = this.tblSQLList;
                DataColumn conIdCol = dt.Columns["CON_ID"];
                if (conIdCol != null)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        if ((((double)row[conIdCol]).ToString()) != this.FCurrentGroup.Container)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Single-row form of the same test, using the row's own table to look up the CON_ID
        /// column. It follows the same rules: false when Container is null or the column is
        /// missing.
        /// </summary>
        private bool HasDifferentContainer(DataRow dr)
        {
            if (this.FCurrentGroup.Container != null)
            {
                DataColumn conIdCol = dr.Table.Columns["CON_ID"];
                if (conIdCol != null)
                {
                    if (((double)dr[conIdCol]).ToString() != this.FCurrentGroup.Container)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Builds both dictionaries over every row of tblSQLList. Each call creates fresh
        /// dictionaries, so results from earlier calls are never mixed in.
        /// </summary>
        private void GetUniqueContainersAndSchemasInJob(out Dictionary<string, string> outDictContainer, out Dictionary<string, List<string>> outSchema)
        {
            outDictContainer = new Dictionary<string, string>();
            outSchema = new Dictionary<string, List<string>>();

            DataTable dt = this.tblSQLList;
            foreach (DataRow dr in dt.Rows)
            {
                GetUniqueContainersAndSchemas(outDictContainer, outSchema, dt, dr);
            }
        }

        /// <summary>
        /// Same result as the job-wide version, but for one row only; it is used when a single SQL
        /// statement is being handled.
        /// </summary>
        private void GetUniqueContainersAndSchemasInSQL(DataRow dr, out Dictionary<string, string> outDictContainer, out Dictionary<string, List<string>> outSchema)
        {
            outDictContainer = new Dictionary<string, string>();
            outSchema = new Dictionary<string, List<string>>();
            GetUniqueContainersAndSchemas(outDictContainer, outSchema, dr.Table, dr);
        }

        /// <summary>
        /// Folds one row into the two dictionaries. The container map is keyed by CON_ID as text
        /// and holds the CONTAINER value, or null when that value is not a string, or an empty
        /// string when the column is missing; a later row with the same id overwrites it. Schemas
        /// are grouped under the same key, or under an empty key when there is no CON_ID column,
        /// and each schema appears once. For example, rows (1,A,HR), (1,A,SCOTT), (1,A,HR) give
        /// containers {"1":"A"} and schemas {"1":[HR,SCOTT]}.
        /// </summary>
        private static void GetUniqueContainersAndSchemas(Dictionary<string, string> aDictContainer, Dictionary<string, List<string>> aDictSchema, DataTable dt, DataRow dr)
        {
            DataColumn conIdCol = dr.Table.Columns["CON_ID"];
            string conID = null;
            if (conIdCol != null)
            {
                conID = ((double)dr[conIdCol]).ToString();
                DataColumn containerCol = dt.Columns["CONTAINER"];
                if (containerCol != null)
                {
                    // The callers pass dr's own table as dt, so the CON_ID and CONTAINER columns
                    // come from the same table.
                    aDictContainer[conID] = dr[containerCol] as string;
                }
                else
                {
                    aDictContainer[conID] = string.Empty;
                }
            }

            DataColumn schemaCol = dt.Columns["PARSING SCHEMA"];
            if (schemaCol != null)
            {
                conID = conID ?? string.Empty;
                if (!aDictSchema.ContainsKey(conID))
                {
                    aDictSchema[conID] = new List<string>();
                }
                string parsingSchema = (dr[schemaCol] as string);
                // List.Contains keeps the schema list free of duplicates while preserving the
                // order in which schemas first appear.
                if (!aDictSchema[conID].Contains(parsingSchema))
                {
                    aDictSchema[conID].Add(parsingSchema);
                }
            }
        }

        /// <summary>
        /// Returns true when the action may go ahead with the connection, schema and container left
        /// in the ref parameters, and false when the user cancels. The dialog is skipped when every
        /// row shares the group's container and the first schema list holds zero or one schemas.
        /// With one schema it is copied into schema; with two or more, for example [HR, SCOTT], the
        /// dialog is shown.
        /// </summary>
        private bool PromptContainerSchemaConnection(bool hasDiffContainer, Dictionary<string, string> containers, Dictionary<string, List<string>> aDictSchema, TMessageLocation targetModule, ref string conID, ref string conn, ref string schema)
        {
            if (!hasDiffContainer)
            {
                // Only the first list yielded by the enumerator is looked at. When the dictionary
                // is empty, MoveNext fails and Current is null, which the fallback turns into an
                // empty list, so the method returns true without prompting.
                Dictionary<string, List<string>>.ValueCollection.Enumerator enumerator = aDictSchema.Values.GetEnumerator();
                enumerator.MoveNext();
                List<string> schemaList = enumerator.Current ?? new List<string>();
                if (schemaList.Count == 1)
                {
                    schema = schemaList[0];
                    // No different container. No container. Single schema. Do not prompt. Use default credentials.
                    return true;
                }
                else if (schemaList.Count == 0)
                {
                    return true;
                }
            }

            // The container name is read through a new TDBAccessHelper built on the incoming
            // connection profile. The dialog receives it together with the container and schema
            // maps, a fixed source location and the target module. The using block disposes the
            // dialog after it closes.
            string dbuname = new TDBAccessHelper(conn).GetContainerName();
            using (frmGetContainerConnectionSchema dlg = new frmGetContainerConnectionSchema(hasDiffContainer, conID, dbuname, conn, containers, aDictSchema, TMessageLocation.OracleTuningAssistant, targetModule))
            {
                if (dlg.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                {
                    return false;
                }
                else
                {
                    // A null selection keeps the caller's existing value, so the dialog only
                    // replaces what the user actually chose.
                    conn = dlg.SelectedConProfile ?? conn;
                    schema = dlg.SelectedSchema ?? schema;
                    conID = dlg.SelectedContainer ?? conID;
                }
            }

            return true;
        }

        /// <summary>
        /// True only when the connection manager reports this single profile as Valid for the
        /// Inspector module; any other validation flag gives false.
        /// </summary>
        private bool CheckConnection(string aConnectionProfile)
        {
            return TConnectionManager.IsConnectionProfileValid(new string[] { aConnectionProfile }, TBaseCommon.ProductModule.Inspector) == TBaseCommon.ConnectionValidationFlag.Valid;
        }

        #endregion
    }
}
