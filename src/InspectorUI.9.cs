/*
 * Receives controller notifications through ExecuteInUI, which switches on the action value and
 * hands the payload to one ActionOnControllerReturn handler. Handlers move grid and control
 * updates onto the UI thread with Invoke, guarded by IsHandleCreated. The workflow handler keeps
 * per-job processing markers in the job table: it adds a marker when a phase starts and removes it
 * when the phase finishes, then copies the job's state into the matching JobList entry. The
 * inspect cases share the IsInspectErrorOccured flag: a wait clears it, a failure sets it, and
 * while it is set a later completion is ignored. The rest saves and restores the layout, toggles
 * toolbar captions, animates the progress bar, wires help topics and shows popup menus.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Quest.Tuning.Common;
using Quest.Tuning.Common.Business.CollectUserStatistics;
using Quest.Tuning.Oracle.Common;

namespace Quest.Tuning.Oracle.Inspector
{
    public partial class InspectorUI : BaseUserControl
    {
        /// <summary>
        /// Runs when a deletion finishes: re-enables the controls and the progress bar, then
        /// refreshes the UI from the focused job, each step through Invoke so it runs on the
        /// control's thread. Invoke needs a window handle, so the whole block is skipped when the
        /// control has none. Always returns null.
        /// </summary>
        private object ActionOnControllerReturn_DeleteJobs_Completed(object aGroup)
        {
            if (IsHandleCreated)
            {
                Invoke(new delegate_GeneralProc(InspectorUI_EnableUIComponent));
                Invoke(new delegate_GeneralProc(InspectorUI_EnableProgressBar));
                Invoke(new delegate_GeneralProc(InspectorUI_UpdateUIFromFocusedJob));
            }
            return null;
        }

        /// <summary>
        /// Failure path for deletion, reached for both CannotBeRetrieved and
        /// CannotDispatchToRetrieve. It refocuses the first row when the job table has rows, clears
        /// the deletion markers of each job in the group, and then re-enables the UI the same way
        /// the completed path does.
        /// </summary>
        private object ActionOnControllerReturn_DeleteJobs_CannotBeRetrieved(object aErrorObj)
        {
            if (tblInspectorJob.Rows.Count != 0 && grdInspectJobs.IsHandleCreated)
            {
                grdInspectJobs.Invoke(new delegate_GridView_FocusFirstRow(GridView_FocusFirstRow), new object[] { grdViewJobList });
            }

            // The payload must be a JobGroup; any other type makes this cast throw
            // InvalidCastException.
            JobGroup group = (JobGroup)aErrorObj;
            if (grdInspectJobs.IsHandleCreated && grdInspectJobs != null && tblInspectorJob != null)
            {
                // Both Deleting and DeletingAllJob are removed from each job, so rows lose their
                // deletion marker whichever kind of delete was started.
                foreach (int key in group.Jobs.JobCollection.Keys)
                {
                    string jobId = ((InspJob)group.Jobs.JobCollection[key]).JobID;
                    if (grdInspectJobs.IsHandleCreated)
                    {
                        grdInspectJobs.Invoke(new delegate_JobListUI_UpdateJobProgress(InspectorDT_RemoveJobProgress_JobID),
                            new object[] { jobId, new TListOfJobProcessing(new TInspectorJobProcessing[] { TInspectorJobProcessing.Deleting, TInspectorJobProcessing.DeletingAllJob }) });
                    }
                }
            }

            if (IsHandleCreated)
            {
                Invoke(new delegate_GeneralProc(InspectorUI_EnableUIComponent));
                Invoke(new delegate_GeneralProc(InspectorUI_EnableProgressBar));
                Invoke(new delegate_GeneralProc(InspectorUI_UpdateUIFromFocusedJob));
            }
            return null;
        }

        /// <summary>
        /// Wraps one processing value in a TListOfJobProcessing and removes every marker of that
        /// kind for the job on the grid's thread. This method does not check the handle itself; its
        /// callers test IsHandleCreated first.
        /// </summary>
        private void RemoveAllJobProgress(string aJobID, TInspectorJobProcessing aJobProcessing)
        {
            grdInspectJobs.Invoke(new delegate_JobListUI_UpdateJobProgress(InspectorDT_RemoveAllJobProgress_JobID),
                new object[] { aJobID, new TListOfJobProcessing(new TInspectorJobProcessing[] { aJobProcessing }) });
        }

        /// <summary>
        /// Counterpart of RemoveAllJobProgress that adds one marker of the given kind for the job,
        /// also through the grid's Invoke.
        /// </summary>
        private void AddJobProgress(string aJobID, TInspectorJobProcessing aJobProcessing)
        {
            grdInspectJobs.Invoke(new delegate_JobListUI_UpdateJobProgress(InspectorDT_AddJobProgress_JobID),
                new object[] { aJobID, new TListOfJobProcessing(new TInspectorJobProcessing[] { aJobProcessing }) });
        }

        /// <summary>
        /// Shared by the BMF script and send workflows. Phases that are starting clear any marker
        /// of their kind and then add one, so a job holds one marker per phase. Completed phases
        /// only clear the marker of the phase that was running. Example: CreateBMFScript_Wait adds
        /// CreatingBMFScript; a later Preparing with a status other than Processing maps to
        /// CreatingBMFScriptCompleted and removes it.
        /// </summary>
        private object ActionOnControllerReturn_WorkflowJobProgressUpdate(object aWorkflowJob, TInspectorJobProcessing aJobProcessing)
        {
            try
            {
                if (grdInspectJobs.IsHandleCreated)
                {
                    InspJob job = (InspJob)aWorkflowJob;
                    // The markers are read before the row is refreshed from the job object. The
                    // switch below uses this snapshot.
                    TListOfJobProcessing currentProcessing = GetCurrentInspectorJobProcess(job.JobID);
                    grdInspectJobs.Invoke(new delegate_GeneralProc_WithParam(InspectorDT_UpdateJob), new object[] { job });

                    // If the job already carries this exact processing value, no marker is added
                    // or removed.
                    if (!currentProcessing.IsExistAny(new TListOfJobProcessing(new TInspectorJobProcessing[] { aJobProcessing })))
                    {
                        switch (aJobProcessing)
                        {
                            case TInspectorJobProcessing.CreatingBMFScript:
                                if (grdInspectJobs.IsHandleCreated)
                                {
                                    RemoveAllJobProgress(job.JobID, TInspectorJobProcessing.CreatingBMFScript);
                                    AddJobProgress(job.JobID, TInspectorJobProcessing.CreatingBMFScript);
                                }
                                break;
                            case TInspectorJobProcessing.CreatingBMFScriptCompleted:
                                if (grdInspectJobs.IsHandleCreated)
                                {
                                    RemoveAllJobProgress(job.JobID, TInspectorJobProcessing.CreatingBMFScript);
                                }
                                break;
                            case TInspectorJobProcessing.SendingToGlobalIndex:
                                if (grdInspectJobs.IsHandleCreated)
                                {
                                    RemoveAllJobProgress(job.JobID, TInspectorJobProcessing.SendingToGlobalIndex);
                                    AddJobProgress(job.JobID, TInspectorJobProcessing.SendingToGlobalIndex);
                                }
                                break;
                            // The completed value here has a different name from the in-progress
                            // one, but it clears the SendingToGlobalIndex marker that
                            // SendingToGlobalIndex added.
                            case TInspectorJobProcessing.SendToUIAorAIMCompleted:
                                if (grdInspectJobs.IsHandleCreated)
                                {
                                    RemoveAllJobProgress(job.JobID, TInspectorJobProcessing.SendingToGlobalIndex);
                                }
                                break;
                            case TInspectorJobProcessing.SendingToOptimize:
                                if (grdInspectJobs.IsHandleCreated)
                                {
                                    RemoveAllJobProgress(job.JobID, TInspectorJobProcessing.SendingToOptimize);
                                    AddJobProgress(job.JobID, TInspectorJobProcessing.SendingToOptimize);
                                }
                                break;
                            case TInspectorJobProcessing.SendingToOptimizeCompleted:
                                if (grdInspectJobs.IsHandleCreated)
                                {
                                    RemoveAllJobProgress(job.JobID, TInspectorJobProcessing.SendingToOptimize);
                                }
                                break;
                        }
                    }

                    // Copies the updated job's state into the matching JobList entry by
                    // serialising it to XML and loading that XML. Entries are matched by JobID and
                    // the loop stops at the first match. If no entry matches, nothing is copied.
                    foreach (int key in JobList.JobCollection.Keys)
                    {
                        InspJob listJob = (InspJob)JobList[key];
                        if (listJob.JobID == job.JobID)
                        {
                            listJob.LoadFromXML(job.ToXML());
                            break;
                        }
                    }
                }

                // This runs whenever the control itself has a handle, even if the grid block above
                // was skipped.
                if (IsHandleCreated)
                {
                    Invoke(new delegate_GeneralProc(InspectorUI_EnableUIComponent));
                    Invoke(new delegate_GeneralProc(InspectorUI_EnableProgressBar));
                }
                return null;
            }
            catch (Exception ex)
            {
                // Any failure in the update is shown as an error message, and null is returned.
                Quest.Tuning.MessageBox.ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
            return null;
        }

        /// <summary>
        /// Casts the action to TInspectorControllerAction and dispatches it. It returns the
        /// handler's result. The GetJobSQLs, Change and CloseAll_Request cases, and any action not
        /// listed, leave the result null.
        /// </summary>
        public override object ExecuteInUI(object aInspectorControllerAction, object aObject)
        {
            object result = null;
            switch ((TInspectorControllerAction)aInspectorControllerAction)
            {
                case TInspectorControllerAction.GetGroups_Wait:
                    result = ActionOnControllerReturn_GetGroups_Wait();
                    break;
                case TInspectorControllerAction.GetGroups_Updating:
                    result = ActionOnControllerReturn_GetGroups_Updating(aObject);
                    break;
                case TInspectorControllerAction.GetGroups_Completed:
                    result = ActionOnControllerReturn_GetGroups_Completed();
                    break;
                case TInspectorControllerAction.GetGroups_CannotBeRetrieved:
                case TInspectorControllerAction.GetGroups_CannotDispatchToRetrieve:
                    result = ActionOnControllerReturn_GetGroups_CannotBeRetrieved(aObject);
                    break;
                // A wait and an invalid add are handled the same way, by JustEndisable alone.
                case TInspectorControllerAction.AddJobs_Wait:
                    result = JustEndisable();
                    break;
                case TInspectorControllerAction.AddJobs_Invalid:
                    result = JustEndisable();
                    break;
                case TInspectorControllerAction.AddJobs_Update:
                    result = ActionOnControllerReturn_AddJobs_Updating(aObject);
                    break;
                case TInspectorControllerAction.AddJobs_Commpleted:
                    result = ActionOnControllerReturn_AddJobs_Completed(aObject);
                    break;
                case TInspectorControllerAction.GetJobs_Wait:
                    result = ActionOnControllerReturn_GetJobs_Wait();
                    break;
                case TInspectorControllerAction.GetJobs_Updating:
                    result = ActionOnControllerReturn_GetJobs_Updating(aObject);
                    break;
                case TInspectorControllerAction.GetJobs_Completed:
                    result = ActionOnControllerReturn_GetJobs_Completed(aObject);
                    break;
                case TInspectorControllerAction.GetJobs_CannotBeRetrieved:
                case TInspectorControllerAction.GetJobs_CannotDispatchToRetrieve:
                    result = ActionOnControllerReturn_GetJobs_CannotBeRetrieved(aObject);
                    break;
                // Completion and both failure cases for fetching job SQL go to the same handler,
                // so it must cope with either a result or an error payload.
                case TInspectorControllerAction.GetJobSQLs_Completed:
                case TInspectorControllerAction.GetJobSQLs_CannotBeRetrieved:
                case TInspectorControllerAction.GetJobSQLs_CannotDispatchToRetrieve:
                    ActionOnControllerReturn_GetJobSQLs_Completed(aObject);
                    break;
                case TInspectorControllerAction.GetJobSQLs_Getting:
                    ActionOnControllerReturn_GetJobSQLs_Getting(aObject);
                    break;
                case TInspectorControllerAction.GetJobSQLs_Wait:
                    ActionOnControllerReturn_GetJobSQLs_Wait(aObject);
                    break;
                case TInspectorControllerAction.InspectJobs_Wait:
                    // The flag is cleared when an inspection starts waiting, so a failure in an
                    // earlier run does not hide the completion of this one.
                    IsInspectErrorOccured = false;
                    result = ActionOnControllerReturn_InspectJobProgressUpdate(aObject, TInspectorJobProcessing.WaitingToInspect);
                    break;
                case TInspectorControllerAction.InspectJobs_Inspecting:
                    result = ActionOnControllerReturn_InspectJobProgressUpdate(aObject, TInspectorJobProcessing.Inspecting);
                    break;
                case TInspectorControllerAction.InspectJobs_Completed:
                    // After a retrieve or dispatch failure has set the flag, the completion is
                    // dropped, so a failed job is not marked InspectCompleted.
                    if (!IsInspectErrorOccured)
                    {
                        result = ActionOnControllerReturn_InspectJobProgressUpdate(aObject, TInspectorJobProcessing.InspectCompleted);
                    }
                    break;
                case TInspectorControllerAction.InspectJobs_CannotBeRetrieved:
                    IsInspectErrorOccured = true;
                    result = ActionOnControllerReturn_InspectJobs_CannotBeRetrieved(aObject);
                    break;
                case TInspectorControllerAction.InspectJobs_CannotDispatchToRetrieve:
                    IsInspectErrorOccured = true;
                    result = ActionOnControllerReturn_InspectJobs_CannotDispatchToRetrieve(aObject);
                    break;
                case TInspectorControllerAction.InspectJobs_ForceAbort:
                    result = ActionOnControllerReturn_InspectJobProgressUpdate(aObject, TInspectorJobProcessing.ForceAborted);
                    break;
                case TInspectorControllerAction.InspectJobs_UpdateGroupContainer:
                    result = ActionOnControllerReturn_InspectJobUpdateGroupContainer(aObject);
                    break;
                case TInspectorControllerAction.DeleteJobs_Wait:
                    result = ActionOnControllerReturn_DeleteJobs_Wait(aObject);
                    break;
                case TInspectorControllerAction.DeleteJobs_Deleting:
                    result = ActionOnControllerReturn_DeleteJobs_Deleting(aObject);
                    break;
                case TInspectorControllerAction.DeleteJobs_Completed:
                    result = ActionOnControllerReturn_DeleteJobs_Completed(aObject);
                    break;
                case TInspectorControllerAction.DeleteJobs_CannotBeRetrieved:
                case TInspectorControllerAction.DeleteJobs_CannotDispatchToRetrieve:
                    result = ActionOnControllerReturn_DeleteJobs_CannotBeRetrieved(aObject);
                    break;
                case TInspectorControllerAction.AbortInspect_Completed:
                    result = ActionOnControllerReturn_InspectJobProgressUpdate(aObject, TInspectorJobProcessing.Aborted);
                    break;
                case TInspectorControllerAction.AbortInspect_Aborting:
                    result = ActionOnControllerReturn_InspectJobProgressUpdate(aObject, TInspectorJobProcessing.Aborting);
                    break;
                case TInspectorControllerAction.CreateBMFScript_Wait:
                    result = ActionOnControllerReturn_WorkflowJobProgressUpdate(aObject, TInspectorJobProcessing.CreatingBMFScript);
                    break;
                case TInspectorControllerAction.CreateBMFScript_Preparing:
                    // The payload must be an InspJob. While its status is Processing the phase is
                    // reported as running; any other status is reported as completed, which clears
                    // the CreatingBMFScript marker.
                    if (((InspJob)aObject).InspStatus == TInspJobStatus.Processing)
                    {
                        result = ActionOnControllerReturn_WorkflowJobProgressUpdate(aObject, TInspectorJobProcessing.CreatingBMFScript);
                    }
                    else
                    {
                        result = ActionOnControllerReturn_WorkflowJobProgressUpdate(aObject, TInspectorJobProcessing.CreatingBMFScriptCompleted);
                    }
                    break;
                case TInspectorControllerAction.SendToUIAorAIM_Wait:
                    result = ActionOnControllerReturn_WorkflowJobProgressUpdate(aObject, TInspectorJobProcessing.SendingToGlobalIndex);
                    break;
                // An invalid send shares this branch, so it also clears the SendingToGlobalIndex
                // marker once the job is no longer Processing.
                case TInspectorControllerAction.SendToUIAorAIM_Invalid:
                case TInspectorControllerAction.SendToUIAorAIM_Preparing:
                    if (((InspJob)aObject).InspStatus == TInspJobStatus.Processing)
                    {
                        result = ActionOnControllerReturn_WorkflowJobProgressUpdate(aObject, TInspectorJobProcessing.SendingToGlobalIndex);
                    }
                    else
                    {
                        result = ActionOnControllerReturn_WorkflowJobProgressUpdate(aObject, TInspectorJobProcessing.SendToUIAorAIMCompleted);
                    }
                    break;
                case TInspectorControllerAction.WF_LoadJobFromScan:
                    result = ActionOnControllerReturn_WF_LoadJobFromScanner(aObject);
                    break;
                case TInspectorControllerAction.WF_LoadSQLFromScan:
                    result = ActionOnControllerReturn_WF_LoadSQLFromScanner(aObject);
                    break;
                case TInspectorControllerAction.ChangeGroup:
                    ActionOnControllerReturn_ChangeGroup(aObject);
                    break;
                case TInspectorControllerAction.ChangeJob:
                    ActionOnControllerReturn_ChangeJob(aObject);
                    break;
                case TInspectorControllerAction.ChangeSQL:
                    ActionOnControllerReturn_ChangeSQL(aObject);
                    break;
                case TInspectorControllerAction.CloseAll_Request:
                    // Layout is saved when all views are asked to close; no result is returned.
                    SaveLayout();
                    break;
            }
            return result;
        }

        /// <summary>
        /// Copies the Container of the returned group onto the group with the same GroupID in the
        /// group list. Only the first match is updated. The argument is returned as cast, so it is
        /// null when the payload is not a JobGroup.
        /// </summary>
        private object ActionOnControllerReturn_InspectJobUpdateGroupContainer(object aReturnObject)
        {
            JobGroup updatedGroup = aReturnObject as JobGroup;
            if (updatedGroup != null)
            {
                for (int i = 0; i < ucGroupListCtrl.Groups.Count; i++)
                {
                    JobGroup group = ucGroupListCtrl.Groups.GetGroup(i) as JobGroup;
                    if (group != null && group.GroupID == updatedGroup.GroupID)
                    {
                        group.Container = updatedGroup.Container;
                        break;
                    }
                }
            }
            return updatedGroup;
        }

        /// <summary>
        /// Restores dock, bar and job grid layouts from the layouts resource manager, plus the plan
        /// preferences. The caption check box is derived from the paint style of btnAddJob's second
        /// link, so that item needs at least two links.
        /// </summary>
        public void LoadLayout()
        {
            SaveLoadLayout.LoadDockManager(TOracleCommon.rsLayoutsRM, dockManager1, fileInspectorLayout);
            SaveLoadLayout.LoadBarManager(TOracleCommon.rsLayoutsRM, barManager1, filebarManager);
            SaveLoadLayout.LoadGridView(TOracleCommon.rsLayoutsRM, grdViewJobList, fileGridJobList);
            ucExplainPlan1.LoadPlanUserPreference(InspectorSQLPlan);

            if (btnAddJob.Links[1].UserPaintStyle == BarItemPaintStyle.CaptionGlyph)
            {
                btnShowCaption.Checked = true;
            }
            else
            {
                btnShowCaption.Checked = false;
            }

            TCommonPopupActions.ToolBar.SetShowCaptionItemInfo(btnShowCaption, btnShowCaption.Checked);
            // Set after the grid view layout is loaded, so it overrides any animation setting the
            // restored layout carried.
            grdViewJobList.OptionsView.AnimationType = GridAnimationType.NeverAnimate;
        }

        /// <summary>
        /// Persists the dock and bar managers, both grids and the plan preferences. It is called
        /// from the CloseAll_Request case of ExecuteInUI.
        /// </summary>
        public void SaveLayout()
        {
            SaveLoadLayout.SaveDockManager(dockManager1, fileInspectorLayout);
            SaveLoadLayout.SaveBarManager(barManager1, filebarManager);
            SaveLoadLayout.SaveGridView(grdViewJobList, fileGridJobList);
            SaveLoadLayout.SaveGridView(grdViewSQLList, fileGridSQLList);
            ucExplainPlan1.SavePlanUserPreference(InspectorSQLPlan, null);
        }

        /// <summary>
        /// Attaches the shared popup menus to the job and SQL grids. The SQL text editor gets its
        /// popup according to whether its document is read-only.
        /// </summary>
        public void AttachCommonPopup()
        {
            TCommonPopupActions.GridView.AttachMenu(barManager1, pumInspectorJobs, grdViewJobList);
            TCommonPopupActions.GridView.AttachMenu(bmInspectSQL, pumInspectSQL, grdViewSQLList);
            syeSQLTextEditor.AttachCommonPopup(syeSQLTextEditor.syeSQLText.Document.ReadOnly);
        }

        /// <summary>
        /// Finds the stored group with the same GroupID and reports true only when its
        /// ConnectionProfile differs under !=. It returns false when no group matches, and also
        /// when an exception occurs, after showing the error.
        /// </summary>
        private bool IsGroupConnectionChanging(JobGroup aGroup)
        {
            bool isChanging = false;
            try
            {
                for (int i = 0; i < ucGroupListCtrl.FGroups.Count; i++)
                {
                    if (ucGroupListCtrl.FGroups.GetGroup(i).GroupID == aGroup.GroupID)
                    {
                        if (ucGroupListCtrl.FGroups.GetGroup(i).ConnectionProfile != aGroup.ConnectionProfile)
                        {
                            isChanging = true;
                        }
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Quest.Tuning.MessageBox.ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
            return isChanging;
        }

        /// <summary>
        /// Animates the progress bar as an endless loop in steps of 5. A null value starts at 0,
        /// and reaching 100 resets to 0 before the step. So the values run 5, 10, …, 100, 5, and 0
        /// is never shown after the first tick. An EditValue that is not a boxed int makes the cast
        /// throw, and the error is shown.
        /// </summary>
        private void timerProgress_Tick(object sender, EventArgs e)
        {
            try
            {
                if (prbProgress.EditValue == null)
                {
                    prbProgress.EditValue = 0;
                }

                int progress = (int)prbProgress.EditValue;
                if (progress == 100)
                {
                    progress = 0;
                }
                prbProgress.EditValue = progress + 5;
            }
            catch (Exception ex)
            {
                Quest.Tuning.MessageBox.ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Takes object so it can be called through Invoke with an object array; the argument must
        /// be a string.
        /// </summary>
        private void SetSQLTextEditorText_syeSQLTextEditor(object aSQLText)
        {
            syeSQLTextEditor.SQLText = (string)aSQLText;
        }

        /// <summary>
        /// When captions are turned on, every link of every bar item shows caption and glyph. When
        /// they are turned off, only links with an image (ImageIndex &gt;= 0) go back to Standard,
        /// so items without an image keep their caption and do not become blank.
        /// </summary>
        private void btnShowCaption_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            BarManager manager = btnShowCaption.Manager;
            if (btnShowCaption.Checked)
            {
                for (int itemIndex = 0; itemIndex < manager.Items.Count; itemIndex++)
                {
                    for (int linkIndex = 0; linkIndex < manager.Items[itemIndex].Links.Count; linkIndex++)
                    {
                        manager.Items[itemIndex].Links[linkIndex].UserPaintStyle = BarItemPaintStyle.CaptionGlyph;
                    }
                }
            }
            else
            {
                for (int itemIndex = 0; itemIndex < manager.Items.Count; itemIndex++)
                {
                    for (int linkIndex = 0; linkIndex < manager.Items[itemIndex].Links.Count; linkIndex++)
                    {
                        if (manager.Items[itemIndex].Links[linkIndex].ImageIndex >= 0)
                        {
                            manager.Items[itemIndex].Links[linkIndex].UserPaintStyle = BarItemPaintStyle.Standard;
                        }
                    }
                }
            }
            TCommonPopupActions.ToolBar.SetShowCaptionItemInfo(btnShowCaption, btnShowCaption.Checked);
        }

        /// <summary>
        /// Syncs the caption toggle's check state and handler, then adds it to the toolbar context
        /// menu, starting a new group.
        /// </summary>
        private void barManager1_ShowToolbarsContextMenu(object sender, ShowToolbarsContextMenuEventArgs e)
        {
            TCommonPopupActions.ToolBar.DecideShowCaptionCheckState(btnShowCaption, new ItemClickEventHandler(btnShowCaption_CheckedChanged));
            e.ItemLinks.Add(barManager1.Items[btnShowCaption.Name]).BeginGroup = true;
        }

        /// <summary>
        /// Reports whether the focused job row has at least one SQL. It returns false when the grid
        /// is missing or empty, or the row handle is negative. The SQL-count cell is parsed with
        /// DisplayFormat.TryParse, so "3" gives true while "0", an empty value or unparsable text
        /// gives false.
        /// </summary>
        private bool IsContainSQLs(int JobListFocusedRowHandle)
        {
            if (grdViewJobList == null || grdViewJobList.RowCount <= 0 || JobListFocusedRowHandle < 0)
            {
                return false;
            }

            object noOfSQL = grdViewJobList.GetRowCellValue(JobListFocusedRowHandle, grdColNoOfSQL);
            int count;
            if (noOfSQL != null && noOfSQL.ToString() != "" && DisplayFormat.TryParse(noOfSQL.ToString(), out count) && count > 0)
            {
                return true;
            }
            return false;
        }

        private void tlwExecutionPlan_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Plan help and plan step requests both open the help topic for the given id.
        /// </summary>
        private void ucExplainPlan1_ShowPlanHelp(int TopicId)
        {
            TOracleCommon.ShowOracleHelpTopic(this, TopicId);
        }

        private void ucExplainPlan1_ShowPlanStep(int TopicId)
        {
            TOracleCommon.ShowOracleHelpTopic(this, TopicId);
        }

        /// <summary>
        /// Points the help provider at the help file and assigns a topic to each main area; the
        /// group list control sets its own topic.
        /// </summary>
        public void initHelp()
        {
            hpInspector.HelpNamespace = TOracleCommon.GetOracleHelpFile();
            THelpFile.AssignHelpTopic(hpInspector, ucGroupListCtrl, HelpTopics.InspectorJobs);
            THelpFile.AssignHelpTopic(hpInspector, grdInspectJobs, HelpTopics.InspectorJobs);
            THelpFile.AssignHelpTopic(hpInspector, grdSQLList, HelpTopics.InspectorSQLList);
            THelpFile.AssignHelpTopic(hpInspector, syeSQLTextEditor, HelpTopics.InspectorSQLText);
            THelpFile.AssignHelpTopic(hpInspector, ucExplainPlan1, HelpTopics.InspectorExplainPlan);
            ucGroupListCtrl.initHelp(HelpTopics.InspectorGroupList);
        }

        /// <summary>
        /// Stores whether this view's tab is currently selected in FIsTabSelected.
        /// </summary>
        public void IsTabSelected(bool aIsSelected)
        {
            FIsTabSelected = aIsSelected;
        }

        private void grdViewSQLList_ShowGridMenu(object sender, GridMenuEventArgs e)
        {
            TCommonPopupActions.GridView.ShowGridMenu(sender, e, pumInspectSQL, Control.MousePosition, false, false);
        }

        /// <summary>
        /// Shows the job grid popup. It also passes whether a group is selected and whether no
        /// mouse button is pressed, the second being true when the menu is opened from the
        /// keyboard.
        /// </summary>
        private void gridView1_ShowGridMenu(object sender, GridMenuEventArgs e)
        {
            TCommonPopupActions.GridView.ShowGridMenu(sender, e, pumInspectorJobs, Control.MousePosition,
                ucGroupListCtrl.SelectedGroup != null, Control.MouseButtons == MouseButtons.None);
        }

        /// <summary>
        /// Asks the controller synchronously for the SQL details of a group for a report. It
        /// returns null when no controller callback is set, or when the call throws (after showing
        /// the error). The result must be a JobSQLs, or the cast fails.
        /// </summary>
        private JobSQLs GetSQLDetailForReport(JobGroup aGetSQLDetailGroup)
        {
            try
            {
                if (!IsNull_ExecuteInController)
                {
                    return (JobSQLs)ExecuteInController(TInspectorUIAction.GetSQLDetail, aGetSQLDetailGroup);
                }
            }
            catch (Exception ex)
            {
                Quest.Tuning.MessageBox.ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
            return null;
        }

        /// <summary>
        /// Records one usage event for the SGA inspection report through the shared statistics
        /// collector.
        /// </summary>
        private void UsageStatistics_InspectSGA_Report()
        {
            UserStatisticsCollector.Instance.SendFeatureEvent("InspectSGA", "InspectSGA Report");
        }
    }
}
