/*
 * These methods handle what the controller sends back to the Inspector UI: job progress updates,
 * scanner requests to open a job or SQL, changes of focused group, job or SQL, the stages of
 * retrieving a job's SQL list, retrieval failures, and job deletion. Most control updates are run
 * on the UI thread through Invoke on grdInspectJobs, grdSQLList, ucGroupListCtrl or the control
 * itself, usually guarded by IsHandleCreated. Each job is kept in two places, the JobList
 * collection and the grid's data table, and both are refreshed from the returned job. ChangeSQL
 * and ActionOnControllerReturn_GetJobSQLs_Completed share FSQLIDToOpen, so an SQL requested before
 * its list has loaded is focused once loading completes. FIsAborded carries an abort from an
 * Aborting update to the later InspectCompleted update.
 */
#region
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using Quest.Tuning.Common;
using Quest.Tuning.Common.Business;
using Quest.Tuning.Common.Business.DebugLog;
using Quest.Tuning.Common.DebugLog;
using Quest.Tuning.Common.Foundation;
using Quest.Tuning.Common.TypeExtension;
using Quest.Tuning.MessageBox;
using Quest.Tuning.Oracle.Common;
using Quest.Tuning.Oracle.ConnectionPoolWrapper;
using Quest.Tuning.Oracle.Queue;
using Quest.Tuning.Oracle.SqlInspector;
using Quest.Tuning.Preferences.Oracle.SqlInspector;
#endregion Using Directives

namespace Quest.Tuning.Oracle.Inspector
{
  public partial class InspectorUI : BaseUserControl
  {
    #region Controller Return Function Method

    /// <summary>
    /// Handles one progress update for a job. It swaps the job's progress markers in the grid for
    /// the new state and may queue inspected SQL for the optimizer. It then copies the job into the
    /// grid row and into JobList, and refreshes the enabled state of the UI.
    /// </summary>
    private object ActionOnControllerReturn_InspectJobProgressUpdate(object aInspectorJob, TInspectorJobProcessing aJobProcessing)
    {
      TLogMessage.SendLog(LogCategory.DEBUG_5, "ActionOnControllerReturn_InspectJobProgressUpdate");

      // Without a grid handle the grid and JobList work is skipped, but the UI refresh at the end
      // still runs.
      if (grdInspectJobs.IsHandleCreated)
      {
        object[] lArgs = new object[2];
        // For WaitingToInspect the controller passes a JobGroup rather than an InspJob, so the job
        // is taken from the group's collection.
        if (aJobProcessing == TInspectorJobProcessing.WaitingToInspect)
        {
          var lJobGroup = (JobGroup)aInspectorJob;
          foreach (int lKey in lJobGroup.Jobs.JobCollection.Keys) // Only 1 job has to be in this Group collection
          {
            lArgs[0] = (InspJob)lJobGroup.Jobs.JobCollection[lKey];
            break;
          }
        }
        else
        {
          lArgs[0] = (InspJob)aInspectorJob;
        }

        // An empty group leaves lArgs[0] null, and a job without a JobID cannot be matched to a
        // grid row, so both skip all job updates.
        if ((InspJob)lArgs[0] != null && ((InspJob)lArgs[0]).JobID != null)
        {
          TListOfJobProcessing lProcessingList = GetCurrentInspectorJobProcess();

          // The switch runs only when IsExistAny reports that the incoming state is not in the
          // current processing list, so a repeated update does not swap markers again.
          if (!lProcessingList.IsExistAny(new TListOfJobProcessing(aJobProcessing)))
          {
            switch (aJobProcessing)
            {
              // A finished abort, forced or not, clears the job's Inspecting, WaitingToInspect and
              // Aborting markers and adds none.
              case TInspectorJobProcessing.ForceAborted:
              case TInspectorJobProcessing.Aborted:
                if (grdInspectJobs.IsHandleCreated) grdInspectJobs.Invoke(new delegate_JobListUI_UpdateJobProgress(InspectorDT_RemoveAllJobProgress_JobID), ((InspJob)lArgs[0]).JobID, new TListOfJobProcessing(TInspectorJobProcessing.Inspecting, TInspectorJobProcessing.WaitingToInspect, TInspectorJobProcessing.Aborting));
                break;
              case TInspectorJobProcessing.WaitingToInspect:
                if (grdInspectJobs.IsHandleCreated)
                {
                  // Old markers are removed first so that the job shows WaitingToInspect alone.
                  grdInspectJobs.Invoke(new delegate_JobListUI_UpdateJobProgress(InspectorDT_RemoveAllJobProgress_JobID), ((InspJob)lArgs[0]).JobID, new TListOfJobProcessing(TInspectorJobProcessing.Inspecting, TInspectorJobProcessing.Aborting, TInspectorJobProcessing.Inspecting, TInspectorJobProcessing.Inspecting, TInspectorJobProcessing.WaitingToInspect));
                  grdInspectJobs.Invoke(new delegate_JobListUI_UpdateJobProgress(InspectorDT_AddJobProgress_JobID), ((InspJob)lArgs[0]).JobID, new TListOfJobProcessing(TInspectorJobProcessing.WaitingToInspect));
                }
                break;
              // In this case aInspectorJob is the InspJob itself, so the data table row is found
              // by the same JobID held in lArgs[0].
              case TInspectorJobProcessing.InspectCompleted:
                if (grdInspectJobs.IsHandleCreated) grdInspectJobs.Invoke(new delegate_JobListUI_UpdateJobProgress(InspectorDT_RemoveAllJobProgress_JobID), ((InspJob)lArgs[0]).JobID, new TListOfJobProcessing(TInspectorJobProcessing.Inspecting, TInspectorJobProcessing.WaitingToInspect, TInspectorJobProcessing.Aborting));

                ((InspJob)lArgs[0]).AutoSendToOptimizer = InspJob.BoolToInt((bool)tblInspectorJob.Rows.Find(((InspJob)aInspectorJob).JobID)["AutoSendToOptimizer"]);

                // After an abort the user is asked before anything is sent, and the flag is
                // cleared so the question is asked only once. Answering No leaves the switch, but
                // the job is still copied into the grid and JobList below.
                if (((InspJob)lArgs[0]).AutoSendToOptimizer == 1 && FIsAborded && ((InspJob)lArgs[0]).SQLInspected > 0)
                {
                  FIsAborded = false;
                  if (ShowMessage.Information(rcInspectorUI.SendSQLToTheBatchOptimzer, MessageBoxButtons.YesNo) == DialogResult.No) break;
                }

                // Nothing is queued when no SQL was inspected, even if AutoSendToOptimizer is 1.
                if (((InspJob)lArgs[0]).AutoSendToOptimizer == 1 && ((InspJob)lArgs[0]).SQLInspected > 0)
                {
                  string JobName = "";

                  // The job name is taken from the job list grid's display text and stays empty if
                  // no row shows this JobID.
                  for (int i = 0; i < grdViewJobList.RowCount; i++)
                  {
                    if (grdViewJobList.GetRowCellDisplayText(i, grdViewJobList.Columns["JobID"]) == ((InspJob)lArgs[0]).JobID) {
                      JobName = grdViewJobList.GetRowCellDisplayText(i, grdViewJobList.Columns["InspectorName"]);
                      break;
                    }
                  }
                  // The scan job records the selected group and this job as its source. Its
                  // parsing schema is the current schema of the group's connection profile.
                  CommonScanJob _ScanJob = new CommonScanJob();
                  _ScanJob.JobID = -1;
                  _ScanJob.JobType = TCommonScanJobType.cstcsjtOptimizerViaInspector;
                  _ScanJob.FromGroupID = ucGroupListCtrl.SelectedGroup.GroupID;
                  _ScanJob.FromJobID = ((InspJob)lArgs[0]).JobID;
                  _ScanJob.Name = JobName;
                  _ScanJob.ParsingSchema = TConnectionManager.GetCurrentSchema(ucGroupListCtrl.SelectedGroup.ConnectionProfile);
                  _ScanJob.EliminSQL = 0;
                  _ScanJob.PathORSchema = ucGroupListCtrl.SelectedGroup.GroupName;

                  // The scan job is wrapped in a local group that points at the queue data
                  // directory and uses the queue's file extensions.
                  CommonScanGroup _ScanGroup = new CommonScanGroup();
                  _ScanGroup.GroupSource = TGroupSource.groupSource_Local;
                  _ScanGroup.GroupPath = TParaQueue.Instance.QueueDataDirectory;
                  _ScanGroup.JobDefFileExt = TParaQueue.Instance.JobDefFileExt;
                  _ScanGroup.SpoolFileExt = TParaQueue.Instance.SpoolFileExt;
                  _ScanGroup.CommonScanJobs.Add(_ScanJob);

                  // The group is serialized to XML as the scan buffer, and the list is dispatched
                  // as an OptimizeJobInQueue action.
                  List<JobInfo> _lstJobInfo = new List<JobInfo>();
                  JobInfo _JobInfo = new JobInfo();
                  _JobInfo.SubmittedBy = TBaseCommon.ProductModule.SQLInspector;
                  _JobInfo.ScanBuffer = _ScanGroup.toXML();
                  _JobInfo.ConnectionProfile = ucGroupListCtrl.SelectedGroup.ConnectionProfile;
                  _lstJobInfo.Add(_JobInfo);
                  // The dispatch happens only when an ExecuteInController handler is attached;
                  // otherwise the request is silently dropped.
                  if (ExecuteInController != null)
                    ExecuteInController_Dispatcher.Invoke(TInspectorUIAction.OptimizeJobInQueue, _lstJobInfo);
                }
                break;
              case TInspectorJobProcessing.Inspecting:
                // The marker switches to Inspecting only when the job is waiting and is not
                // already inspecting or aborting. For example, a job marked WaitingToInspect
                // becomes Inspecting, while a job already marked Aborting is left as it is.
                if (lProcessingList.IsExistAny(new TListOfJobProcessing(TInspectorJobProcessing.WaitingToInspect)) && !lProcessingList.IsExistAny(new TListOfJobProcessing(TInspectorJobProcessing.Inspecting, TInspectorJobProcessing.Aborting))) {
                  if (grdInspectJobs.IsHandleCreated) {
                    grdInspectJobs.Invoke(new delegate_JobListUI_UpdateJobProgress(InspectorDT_RemoveAllJobProgress_JobID), ((InspJob)lArgs[0]).JobID, new TListOfJobProcessing(TInspectorJobProcessing.WaitingToInspect, TInspectorJobProcessing.Inspecting, TInspectorJobProcessing.Aborting));
                    grdInspectJobs.Invoke(new delegate_JobListUI_UpdateJobProgress(InspectorDT_AddJobProgress_JobID), ((InspJob)lArgs[0]).JobID, new TListOfJobProcessing(TInspectorJobProcessing.Inspecting));
                  }
                }
                break;
              case TInspectorJobProcessing.Aborting:
                // This flag is set even when the marker is left unchanged, so a later
                // InspectCompleted will still ask before sending to the optimizer.
                FIsAborded = true;
                if (!lProcessingList.IsExistAny(new TListOfJobProcessing(TInspectorJobProcessing.WaitingToInspect, TInspectorJobProcessing.Inspecting))) {
                  if (grdInspectJobs.IsHandleCreated) {
                    grdInspectJobs.Invoke(new delegate_JobListUI_UpdateJobProgress(InspectorDT_RemoveAllJobProgress_JobID), ((InspJob)lArgs[0]).JobID, new TListOfJobProcessing(TInspectorJobProcessing.WaitingToInspect, TInspectorJobProcessing.Inspecting, TInspectorJobProcessing.Aborting));
                    grdInspectJobs.Invoke(new delegate_JobListUI_UpdateJobProgress(InspectorDT_AddJobProgress_JobID), ((InspJob)lArgs[0]).JobID, new TListOfJobProcessing(TInspectorJobProcessing.Aborting));
                  }
                }
                break;
            }
          }
          // This runs for every state, including when the switch was skipped, so the grid row
          // always reflects the returned job.
          grdInspectJobs.Invoke(new delegate_GeneralProc_WithParam(InspectorDT_UpdateJob), lArgs[0]);
          // The JobList copy is refreshed by an XML round trip of the returned job, matched on
          // JobID, and only the first match is updated.
          foreach (int i in JobList.JobCollection.Keys) {
            if (((InspJob)JobList[i]).JobID == ((InspJob)lArgs[0]).JobID) {
              ((InspJob)JobList[i]).LoadFromXML(((InspJob)lArgs[0]).ToXML());
              break;
            }
          }
        }
      }

      if (IsHandleCreated)
      {
        // WaitingToInspect is excluded because aInspectorJob is then a JobGroup and the InspJob
        // cast would fail. The details pane is refreshed on completion or while the job is
        // inspecting or aborting.
        if (aJobProcessing == TInspectorJobProcessing.InspectCompleted || (aJobProcessing != TInspectorJobProcessing.WaitingToInspect && (((InspJob)aInspectorJob).InspStatus == TInspJobStatus.Inspecting || ((InspJob)aInspectorJob).InspStatus == TInspJobStatus.Aborting))) Invoke(new delegate_GeneralProc(InspectorUI_UpdateUIFromFocusedJob));
        Invoke(new delegate_GeneralProc(InspectorUI_EnableUIComponent));
        Invoke(new delegate_GeneralProc(InspectorUI_EnableProgressBar));
      }
      return null;
    }

    /// <summary>
    /// Decides whether the controller should load the requested group. It returns true when no
    /// group is selected yet or the user agrees to switch groups. For a request in the current
    /// group it focuses the job, and the SQL if given, itself and returns false, so the caller
    /// builds no load request.
    /// </summary>
    private bool CanChange(string aGroupID, string aJobID, string aSQLID)
    {
      bool lResult = false;
      // When it's NULL, it's the first time it's loaded
      if (ucGroupListCtrl.SelectedGroup != null)
      {
        //Not the same group
        if (ucGroupListCtrl.SelectedGroup.GroupID != aGroupID)
        {
          // The group cannot change while the inspector thread is working. An error message is set
          // and the request is refused without asking the user.
          if (IsThreadProcessing)
          {
            TWinErrHandler.SetErrorMessage("", "", "", rcInspectorUI.YouCannotChangeGroupWhileInspectorIsWorking, true);
            return false;
          }
          if (ShowMessage.Information(rcInspectorUI.InspectorHasSelectedADifferentGroupWouldYouLikeToChangeItNow, MessageBoxButtons.YesNo) == DialogResult.No) return false;
        }
        else
        {
          // Find the job
          for (int i = 0; i < grdViewJobList.RowCount; i++)
          {
            // Job IDs are compared as strings against the JobID column of each grid row. For
            // example, a request for job "12" that sits in row 3 focuses row 3.
            if (grdViewJobList.GetRowCellValue(i, grdColJobID) != null && grdViewJobList.GetRowCellValue(i, grdColJobID).ToString() == aJobID)
            {
              grdViewJobList.FocusedRowHandle = i;

              // An empty SQL ID means only the job is focused.
              // Another job's SQL list has just been cleared: ChangeSQL then focuses its SQL when the list has come.
              if (aSQLID != string.Empty)
                ChangeSQL(aSQLID);

              lResult = true;
              break;
            }
          }

          // An error is reported only when no grid row holds the requested job ID.
          if (!lResult)
          {
            TWinErrHandler.SetErrorMessage("", "", "", rcInspectorUI.JobIsNotFound, true);
          }
          // The result is false whether or not the job was found, because the request was handled
          // here.
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Returns a JobGroup holding a single job with only its ID set, which asks the controller to
    /// load that job. It returns null when CanChange handled or refused the request.
    /// </summary>
    private object ActionOnControllerReturn_WF_LoadJobFromScanner(object aWFS)
    {
      WFSOpenJobInInsp _WFSOpenJobInInsp = (WFSOpenJobInInsp)aWFS;
      if (CanChange(_WFSOpenJobInInsp.GroupID, _WFSOpenJobInInsp.JobID, string.Empty))
      {
        JobGroup _JobGroup = new JobGroup();
        _JobGroup.GroupID = _WFSOpenJobInInsp.GroupID;
        InspJob _Job = new InspJob();
        _Job.JobID = _WFSOpenJobInInsp.JobID;
        _JobGroup.Jobs.AddJob(_Job);
        return _JobGroup;
      }
      return null;
    }

    /// <summary>
    /// Works like the job request, but the single job also carries a single SQL with only its SQLID
    /// set.
    /// </summary>
    private object ActionOnControllerReturn_WF_LoadSQLFromScanner(object aWFS)
    {
      WFSOpenSQLInInsp _WFSOpenSQLInInsp = (WFSOpenSQLInInsp)aWFS;
      if (CanChange(_WFSOpenSQLInInsp.GroupID, _WFSOpenSQLInInsp.JobID, _WFSOpenSQLInInsp.SQLID))
      {
        JobGroup _JobGroup = new JobGroup();
        _JobGroup.GroupID = _WFSOpenSQLInInsp.GroupID;

        InspJob _Job = new InspJob();
        _Job.JobID = _WFSOpenSQLInInsp.JobID;
        InspSQL _SQL = new InspSQL();
        _SQL.SQLID = _WFSOpenSQLInInsp.SQLID;

        _Job.SQLs.AddJobSQL(_SQL);
        _JobGroup.Jobs.AddJob(_Job);

        return _JobGroup;
      }
      return null;

    }

    private void ChangeGroup(object aValue)
    {
      // Setting the lookup's EditValue selects the group. It must run on the lookup's UI thread,
      // which is why it is passed to Invoke.
      ucGroupListCtrl.lkpGroupList.EditValue = (string)aValue;
    }

    private object ActionOnControllerReturn_ChangeGroup(object aInspectorGroup)
    {
      JobGroup lGroup = (JobGroup)aInspectorGroup;

      ucGroupListCtrl.Invoke(new delegate_GeneralProc_WithParam(ChangeGroup), lGroup.GroupID);

      return null;
    }

    /// <summary>
    /// The JobSQLs will be returned 1 by 1 from the controller
    /// </summary>
    private void ActionOnControllerReturn_GetJobSQLs_Wait(object aInspectorJob)
    {
      // Acts only when a job row is focused and its JobID cell holds a value.
      if (grdViewJobList.FocusedRowHandle >= 0 && grdViewJobList.GetRowCellValue(grdViewJobList.FocusedRowHandle, grdViewJobList.Columns["JobID"]) != null)
      {
        string focJob = grdViewJobList.GetRowCellValue(grdViewJobList.FocusedRowHandle, grdViewJobList.Columns["JobID"]).ToString();
        foreach (int lKey in JobList.JobCollection.Keys)
        {
          if (((InspJob)JobList[lKey]).JobID.ToString() == focJob)
          {
            // A new grid view replaces the SQL list view, and the font subscription is applied to
            // it before its column headers are built.
            grdViewSQLList = new DevExpressGridView();

            //set the font size
            CustomFontUtil.Subscribe(CustomFontUserType.ucInspector, grdViewSQLList);

            // The headers are built from the JobList entry whose JobID matches the focused row.
            // The loop does not stop at a match, so each matching entry triggers its own header
            // build.
            grdSQLList.Invoke(new delegate_SQLListUI_Update(SQLListUI_ColumnHeader), (InspJob)JobList[lKey]);
          }
        }
      }
    }

    /// <summary>
    /// The JobSQLs will be returned 1 by 1 from the controller
    /// </summary>
    private void ActionOnControllerReturn_GetJobSQLs_Getting(object aInspectorJob)
    {
      // Each partial result updates the SQL list statistics on the UI thread. A null job or a
      // missing handle is ignored.
      InspJob lInspJob = (InspJob)aInspectorJob;

      if (lInspJob != null)
      {
        if (IsHandleCreated)
        {
          Invoke(new delegate_GeneralProc_WithParam(SQLListUI_Statistics), lInspJob);
        }
      }
    }

    /// <summary>
    /// After having requested from JobList (Right click - Retrieve Job), the
    /// SQLs have been loaded
    /// </summary>
    private void ActionOnControllerReturn_GetJobSQLs_Completed(object aInspectorGroup)
    {
      // If RemoveAction reports false for this group's CommandTime, the result is dropped and the
      // UI is left unchanged.
      if (!FActionTime.RemoveAction(TInspectorUIAction.GetJobSQLs, ((JobGroup)aInspectorGroup).CommandTime)) return;

      if (IsHandleCreated)
      {
        // A single Invoke runs these steps in order on the UI thread, so the pending SQL is
        // focused after the GettingSQLs marker is cleared and the UI is re-enabled.
        Invoke((MethodInvoker)delegate
        {
          InspectorDT_RemoveJobProgress_Scope(TInspJobActionScope.Current, new TListOfJobProcessing(TInspectorJobProcessing.GettingSQLs));
          InspectorUI_EnableUIComponent();
          InspectorUI_EnableProgressBar();
          // FSQLIDToOpen is cleared after use so that a later list load does not move the focus
          // again.
          if (FSQLIDToOpen != null) { ChangeSQL(FSQLIDToOpen); FSQLIDToOpen = null; }
        });
      }
    }

    /// <summary>
    /// Focuses the first job list row whose JobID text equals the given value, or sets a "job not
    /// found" error when no row matches.
    /// </summary>
    private void ChangeJob(object aValue)
    {
      bool lResult = false;
      // Find the job
      for (int i = 0; i < grdViewJobList.RowCount; i++)
      {
        if (grdViewJobList.GetRowCellValue(i, grdColJobID) != null && grdViewJobList.GetRowCellValue(i, grdColJobID).ToString() == (string)aValue)
        {
          grdViewJobList.FocusedRowHandle = i;
          lResult = true;
          break;
        }
      }

      if (!lResult)
      {
        TWinErrHandler.SetErrorMessage("", "", "", rcInspectorUI.JobIsNotFound, true);
      }
    }

    private object ActionOnControllerReturn_ChangeJob(object aInspectorGroup)
    {

      // Restore the position, first job, first SQL
      JobGroup lGroup = null;
      InspJob lJob = null;
      lGroup = (JobGroup)aInspectorGroup;
      // Only the first job in the group is used; any others are ignored.
      foreach (int lKey in lGroup.Jobs.JobCollection.Keys) // Get only first Job
      {
        lJob = (InspJob)lGroup.Jobs.JobCollection[lKey];
        break;
      }

      // An empty group changes nothing.
      if (lJob == null) return null;

      Invoke(new delegate_GeneralProc_WithParam(ChangeJob), lJob.JobID);

      return null;
    }

    /// <summary>
    /// Focuses the first SQL list row whose SQLID cell text equals the given value.
    /// </summary>
    private void ChangeSQL(object aValue)
    {
      // Find the SQL ID
      for (int y = 0; y < grdViewSQLList.RowCount; y++)
      {
        if (grdViewSQLList.GetRowCellValue(y, "SQLID") != null && grdViewSQLList.GetRowCellValue(y, "SQLID").ToString() == (string)aValue)
        {
          // Returning here keeps FSQLIDToOpen from being set when the SQL is already listed.
          grdViewSQLList.FocusedRowHandle = y;
          return;
        }
      }
      // Not listed yet: the job's SQL list is still coming (GetJobSQLs_Completed focuses it).
      FSQLIDToOpen = (string)aValue;
    }

    private object ActionOnControllerReturn_ChangeSQL(object aInspectorGroup)
    {

      // Restore the position, first job, first SQL
      JobGroup lGroup;
      InspJob lJob = null;
      InspSQL lSQL = null;
      lGroup = (JobGroup)aInspectorGroup;
      foreach (int lKey in lGroup.Jobs.JobCollection.Keys) // Get only first Job
      {
        lJob = (InspJob)lGroup.Jobs.JobCollection[lKey];
        break;
      }

      if (lJob == null) return null;

      // Only the first SQL of the first job is used. If the group has no job, or the job has no
      // SQL, nothing happens.
      foreach (int lKey in lJob.SQLs.JobSQLCollection.Keys) // Get only first SQL
      {
        lSQL = (InspSQL)lJob.SQLs.JobSQLCollection[lKey];
        break;
      }

      if (lSQL == null) return null;

      Invoke(new delegate_GeneralProc_WithParam(ChangeSQL), lSQL.SQLID);

      return null;
    }

    /// <summary>
    /// When a job's results cannot be retrieved, this clears the first job's Inspecting and
    /// WaitingToInspect markers and copies that job into JobList and the grid.
    /// </summary>
    private object ActionOnControllerReturn_InspectJobs_CannotBeRetrieved(object aErrorObj)
    {
      if (aErrorObj != null)
      {
        if (grdInspectJobs.IsHandleCreated)
        {
          JobGroup _JobGroup = (JobGroup)aErrorObj;
          string lJobID = string.Empty;

          // The variable starts as a new InspJob rather than null, so the guard at the sync below
          // relies on the JobID check.
          InspJob lLastInspJob = new InspJob();

          foreach (int lKey in _JobGroup.Jobs.JobCollection.Keys) // Use first job to clear the screen
          {
            lLastInspJob = (InspJob)_JobGroup.Jobs.JobCollection[lKey];
            lJobID = ((InspJob)_JobGroup.Jobs.JobCollection[lKey]).JobID;
            break;
          }

          // The markers are cleared only when the group held a job.
          if (lJobID != string.Empty) grdInspectJobs.Invoke(new delegate_JobListUI_UpdateJobProgress(InspectorDT_RemoveAllJobProgress_JobID), lJobID, new TListOfJobProcessing(TInspectorJobProcessing.Inspecting, TInspectorJobProcessing.WaitingToInspect));

          #region JobList and grdInspectJobs Synch
          // Unlike the progress handler, JobList is refreshed before the grid row is updated.
          if (lLastInspJob != null && lLastInspJob.JobID != null)
          {

            foreach (int i in JobList.JobCollection.Keys)
            {
              if (((InspJob)JobList[i]).JobID == lLastInspJob.JobID)
              {
                ((InspJob)JobList[i]).LoadFromXML(((InspJob)lLastInspJob).ToXML());
                break;
              }
            }
            grdInspectJobs.Invoke(new delegate_GeneralProc_WithParam(InspectorDT_UpdateJob), lLastInspJob);
          }
          #endregion JobList and grdInspectJobs Synch
        }
      }
      // The UI is re-enabled even when no error object was passed.
      if (IsHandleCreated)
      {
        Invoke(new delegate_GeneralProc(InspectorUI_EnableUIComponent));
        Invoke(new delegate_GeneralProc(InspectorUI_EnableProgressBar));
      }
      return null;
    }

    /// <summary>
    /// Works the same as the retrieval failure handler, but for a dispatch failure. The group is
    /// cast without a null check.
    /// </summary>
    private object ActionOnControllerReturn_InspectJobs_CannotDispatchToRetrieve(object aGroup)
    {
      if (grdInspectJobs.IsHandleCreated)
      {
        JobGroup lJobGroup = (JobGroup)aGroup;
        string lJobID = string.Empty;

        InspJob lLastInspJob = new InspJob();

        foreach (int lKey in lJobGroup.Jobs.JobCollection.Keys) // Use first job to clear the screen
        {
          lLastInspJob = (InspJob)lJobGroup.Jobs.JobCollection[lKey];
          lJobID = ((InspJob)lJobGroup.Jobs.JobCollection[lKey]).JobID;
          break;
        }

        if (lJobID != string.Empty) grdInspectJobs.Invoke(new delegate_JobListUI_UpdateJobProgress(InspectorDT_RemoveAllJobProgress_JobID), lJobID, new TListOfJobProcessing(TInspectorJobProcessing.Inspecting, TInspectorJobProcessing.WaitingToInspect));

        #region JobList and grdInspectJobs Synch
        if (lLastInspJob != null && lLastInspJob.JobID != null)
        {

          foreach (int i in JobList.JobCollection.Keys)
          {
            if (((InspJob)JobList[i]).JobID == lLastInspJob.JobID)
            {
              ((InspJob)JobList[i]).LoadFromXML(((InspJob)lLastInspJob).ToXML());
              break;
            }
          }
          grdInspectJobs.Invoke(new delegate_GeneralProc_WithParam(InspectorDT_UpdateJob), lLastInspJob);
        }
        #endregion JobList and grdInspectJobs Synch
      }
      if (IsHandleCreated)
      {
        Invoke(new delegate_GeneralProc(InspectorUI_EnableUIComponent));
        Invoke(new delegate_GeneralProc(InspectorUI_EnableProgressBar));
      }
      return null;
    }

    /// <summary>
    /// The wait stage of deletion needs no UI change, so it returns null.
    /// </summary>
    private object ActionOnControllerReturn_DeleteJobs_Wait(object aGroup)
    {
      return null;
    }

    /// <summary>
    /// Removes each deleted job from JobList and then deletes its grid rows on the UI thread.
    /// </summary>
    private object ActionOnControllerReturn_DeleteJobs_Deleting(object aJobs)
    {
      // A job is deleting
      Jobs _Jobs = (Jobs)aJobs;

      if (grdInspectJobs.IsHandleCreated)
      {
        foreach (int i in ((Jobs)aJobs).JobCollection.Keys)
        {
          foreach (int _JobList_Key in JobList.JobCollection.Keys)
          {
            // A deleted job is removed only when its key is also a JobList key. The removal itself
            // uses the job's JobID converted to int as the key.
            if (i == _JobList_Key)
            {
              JobList.JobCollection.Remove(Convert.ToInt32(((InspJob)((Jobs)aJobs)[i]).JobID));
              // Breaking right after the removal leaves the inner foreach before it reads the
              // JobList collection it has just changed.
              break;
            }
          }
        }
        // The grid rows are deleted after JobList has been updated.
        grdInspectJobs.Invoke(new delegate_JobListUI_Update(InspectorDT_DeleteJob), _Jobs);
      }
      return null;
    }

    #endregion Controller Return Function Method

  }
}
