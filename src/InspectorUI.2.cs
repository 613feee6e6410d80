/*
 * Handles the Inspector control's events for the group list, the job grid and the toolbar. Group
 * and job changes are sent to a controller as JobGroup requests: ExecuteInController is used where
 * a result comes back, and ExecuteInController_Dispatcher is used for job reloads whose result is
 * not read here. Before each reload, FActionTime drops any pending GetJobSQLs action and stamps a
 * new GetGroupJobs time on the request. Deleting a group, or changing the connection of the
 * selected group, is refused while IsGettingJobs, FIsAddingJob or a listed job-processing state
 * holds. Grid and table refreshes go through Invoke, and only when the relevant handle exists.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using Quest.Tuning.Common;
using Quest.Tuning.Common.Business;
using Quest.Tuning.Common.Foundation;
using Quest.Tuning.Oracle.Common;
using Quest.Tuning.Preferences;
using Quest.Tuning.Oracle.ConnectionPoolWrapper;
using Quest.Tuning.Oracle.Queue;

using DevExpress.XtraEditors.Repository;
using Quest.Tuning.MessageBox;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;

namespace Quest.Tuning.Oracle.Inspector
{
    public partial class InspectorUI : BaseUserControl
    {
        #region InitialUI
        /// <summary>
        /// Both grids are cleared first. If the group has a GroupID and a dispatcher is set, a
        /// job-less clone of the matching group is sent to load its jobs. The job list gets focus
        /// even when no dispatcher is set. The UI components and progress bar are re-enabled at the
        /// end in every case.
        /// </summary>
        private void ucGroupListCtrl_OnSelectedGroupChanged(IGroup aGroup)
        {
            // The IsHandleCreated checks skip grids that have no window yet. The SQL list and SQL
            // details are cleared together, but only when grdSQLList has a handle.
            if (this.grdInspectJobs.IsHandleCreated)
                JobListUI_Clear();
            if (this.grdSQLList.IsHandleCreated)
            {
                SQLListUI_Clear();
                SQLDetailsUI_Clear();
            }

            if (aGroup != null && aGroup.GroupID != null)
            {
                if (IsNull_ExecuteInController_Dispatcher == false)
                {
                    // This is a linear search by GroupID. Because of the break, the first matching
                    // index is the one used, and GetaCloneGroupWithoutJobs looks the group up by
                    // that index.
                    for (int i = 0; i < ucGroupListCtrl.Groups.Count; i++)
                    {
                        if (ucGroupListCtrl.Groups.GetGroup(i).GroupID == aGroup.GroupID)
                        {
                            JobGroup theJobGroup = (JobGroup)ucGroupListCtrl.Groups.GetaCloneGroupWithoutJobs(i);

                            // Update command time tag
                            FActionTime.ClearAction(TInspectorUIAction.GetJobSQLs);
                            // GetJobSQLs is cleared before GetGroupJobs is added. The time
                            // returned by AddAction is what gets stamped on this request's
                            // CommandTime.
                            long theCmdTime = FActionTime.AddAction(TInspectorUIAction.GetGroupJobs);
                            theJobGroup.CommandTime = theCmdTime;

                            ExecuteInController_Dispatcher.Invoke(TInspectorUIAction.GetGroupJobs, theJobGroup);
                            break;
                        }
                    }
                }
                this.grdViewJobList.Focus();
            }

            // Control.Invoke throws if no handle has been created, so the two UI updates are
            // skipped until the control has one. Each call runs synchronously on the UI thread, in
            // this order.
            if (this.IsHandleCreated)
            {
                MethodInvoker theMI = InspectorUI_EnableUIComponent;
                this.Invoke(theMI);
                MethodInvoker theMILoading = InspectorUI_EnableProgressBar;
                this.Invoke(theMILoading);
            }

        }

        /// <summary>
        /// Returns true only when a controller is set and it returns a non-null object. That object
        /// goes back through the ref parameter to the group list control. With no controller,
        /// aReturnObject is left unchanged and false is returned.
        /// </summary>
        private bool ucGroupListCtrl_OnAddGroup(IGroup aGroup, ref object aReturnObject)
        {
            // add group
            if (IsNull_ExecuteInController == false)
            {
                aReturnObject = (JobGroup)ExecuteInController.Invoke(TInspectorUIAction.AddGroup, aGroup);
                if (aReturnObject != null)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Empties both grids, the SQL text editor and the explain-plan view. It reaches the grids
        /// through their data tables, so it must run on the UI thread, which is why the delete
        /// handler calls it through Invoke.
        /// </summary>
        private void ClearJobAndSQLView()
        {
            tblInspectorJob.Rows.Clear();
            // The grid is rebound to the same emptied table and then refreshed, so no old rows
            // stay on screen.
            this.grdInspectJobs.DataSource = this.tblInspectorJob;
            this.grdInspectJobs.Refresh();

            tblSQLList.Rows.Clear();
            // SetSQLDataSource rebinds the SQL list after its rows are cleared. The view is then
            // refreshed at both the data level and the control level.
            SetSQLDataSource();
            this.grdViewSQLList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.grdViewSQLList.RefreshData();
            this.grdSQLList.Refresh();

            syeSQLTextEditor.SQLText = string.Empty;

            ucExplainPlan1.Clear();
            ucExplainPlan1.ClearDBMSXPlan();
        }

        #endregion

        #region Group Changed

        /// <summary>
        /// The busy check applies only when the group being deleted is the selected one; other
        /// groups skip it. If the group still has SQLs, the user must confirm. After the controller
        /// deletes the group, the job and SQL views are cleared if the returned group is still
        /// selected. True is returned whenever a controller exists and the user did not answer No.
        /// </summary>
        private bool ucGroupListCtrl_OnDeleteGroup(IGroup aGroup, ref object aReturnObject)
        {

            if (ucGroupListCtrl.SelectedGroup != null && aGroup.GroupID == ucGroupListCtrl.SelectedGroup.GroupID)
            {
                // Unlike the list in ucGroupListCtrl_OnCheckAllowChangeGroup, this list includes
                // GettingSQLs, so a group cannot be deleted while SQLs are being fetched.
                TListOfJobProcessing theList = new TListOfJobProcessing(TInspectorJobProcessing.GettingSQLs,
                                                                        TInspectorJobProcessing.Deleting,
                                                                        TInspectorJobProcessing.DeletingAllJob,
                                                                        TInspectorJobProcessing.Inspecting,
                                                                        TInspectorJobProcessing.WaitingToInspect,
                                                                        TInspectorJobProcessing.Modifying,
                                                                        TInspectorJobProcessing.Aborting,
                                                                        TInspectorJobProcessing.SendingToOptimize,
                                                                        TInspectorJobProcessing.SendingToGlobalIndex,
                                                                        TInspectorJobProcessing.CreatingBMFScript);


                if (IsGettingJobs == true || FIsAddingJob == true || (IsAnyJobInProcess(theList)) == true)
                {
                    ShowMessage.Error(rcInspectorUI.Error_DeleteGroupFailed_Content, rcInspectorUI.Error_DeleteGroupFailed_Header, MessageBoxButtons.OK);
                    return false;
                }
            }

            if (IsNull_ExecuteInController == false)
            {
                // CheckSQLs returns a Jobs collection. For example, a group whose check returns 3
                // gets a Yes/No warning, and answering No returns false with the group kept. A
                // count of 0 deletes the group without asking.
                if (((Jobs)ExecuteInController.Invoke(TInspectorUIAction.CheckSQLs, aGroup)).Count > 0)
                {
                    if (ShowMessage.Warning(rcInspectorUI.Warning_DeleteGroup, MessageBoxButtons.YesNo) == DialogResult.No)
                        return false;
                }

                JobGroup theJobGroup = (JobGroup)ExecuteInController.Invoke(TInspectorUIAction.DeleteGroup, aGroup);
                // The returned group is compared with the current selection. The view is cleared
                // only if the deleted group is the one on screen.
                if (theJobGroup != null && ucGroupListCtrl.SelectedGroup != null && theJobGroup.GroupID == ucGroupListCtrl.SelectedGroup.GroupID)
                {
                    // Invoke runs ClearJobAndSQLView synchronously on the UI thread before true is
                    // returned.
                    this.Invoke(new delegate_GeneralProc(ClearJobAndSQLView));
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// A non-null ConnectionProfile means the connection is being changed. A null one sends the
        /// group unchanged, as a rename. For a connection change, a job built from
        /// frmAddInspectorWizard for the new profile is placed at key 0 of a job-less clone. The
        /// clone is then sent as ModifyGroup. The group's jobs are reloaded only on the path where
        /// the check found existing SQLs and the user confirmed.
        /// </summary>
        private bool ucGroupListCtrl_OnModifyGroup(IGroup aGroup, ref object aReturnObject)
        {
            if (aGroup.ConnectionProfile != null)
            {
                if (ucGroupListCtrl.SelectedGroup != null && aGroup.GroupID == ucGroupListCtrl.SelectedGroup.GroupID)
                {
                    TListOfJobProcessing theList = new TListOfJobProcessing(TInspectorJobProcessing.GettingSQLs,
                                                                            TInspectorJobProcessing.Deleting,
                                                                            TInspectorJobProcessing.DeletingAllJob,
                                                                            TInspectorJobProcessing.Inspecting,
                                                                            TInspectorJobProcessing.WaitingToInspect,
                                                                            TInspectorJobProcessing.Modifying,
                                                                            TInspectorJobProcessing.Aborting,
                                                                            TInspectorJobProcessing.SendingToOptimize,
                                                                            TInspectorJobProcessing.SendingToGlobalIndex,
                                                                            TInspectorJobProcessing.CreatingBMFScript);


                    // As with delete, this guard covers only the selected group. Any of these busy
                    // flags, or any listed job state, blocks the connection change with an error.
                    if (IsGettingJobs == true || FIsAddingJob == true || (IsAnyJobInProcess(theList)) == true)
                    {
                        ShowMessage.Error(rcInspectorUI.Error_ChangeConnectionInGroupFailed_Content, rcInspectorUI.Error_ChangeConnectionInGroupFailed_Header, MessageBoxButtons.OK);
                        return false;
                    }
                }

                // A count above zero leads to a confirmation and then a job reload. A count of
                // zero takes the else branch, which modifies the group without prompting or
                // reloading.
                if (((Jobs)ExecuteInController.Invoke(TInspectorUIAction.CheckSQLs, aGroup)).Count > 0)
                {
                    // The DialogResult is compared by its enum name, so only Yes continues.
                    // Answering No falls through to the final return false.
                    if (Convert.ToString(ShowMessage.Warning(rcInspectorUI.Warning_ChangeConnection, MessageBoxButtons.YesNo)) == "Yes")
                    {
                        if (IsNull_ExecuteInController == false)
                        {
                            JobGroup aJobGroup = (JobGroup)aGroup.CloneWithoutJobs();
                            frmAddInspectorWizard theForm = new frmAddInspectorWizard(aGroup.ConnectionProfile);
                            InspJob theJobX = theForm.GetNewInspectorJobInfo();
                            // The InspJob returned by GetNewInspectorJobInfo is stored under key
                            // 0, so the ModifyGroup request carries exactly that one job.
                            aJobGroup.Jobs.JobCollection.Add(0, theJobX);

                            aReturnObject = (JobGroup)ExecuteInController.Invoke(TInspectorUIAction.ModifyGroup, aJobGroup);
                            if (aReturnObject != null)
                            {
                                // After a successful change, the group's jobs are reloaded with
                                // the same time stamping used when a group is selected. The reload
                                // is sent only if the group is still found in the list.
                                for (int i = 0; i < ucGroupListCtrl.Groups.Count; i++)
                                {
                                    if (ucGroupListCtrl.Groups.GetGroup(i).GroupID == aGroup.GroupID)
                                    {
                                        //for updating command time tag/ID - So that we won't override other command like deletion of the group.
                                        FActionTime.ClearAction(TInspectorUIAction.GetJobSQLs);
                                        long theCmdTime = FActionTime.AddAction(TInspectorUIAction.GetGroupJobs);
                                        aJobGroup.CommandTime = theCmdTime;

                                        ExecuteInController_Dispatcher.Invoke(TInspectorUIAction.GetGroupJobs, aJobGroup);
                                        break;
                                    }
                                }

                                // True is returned once ModifyGroup succeeds, whether or not a
                                // reload was dispatched.
                                return true;
                            }
                        }
                    }
                }
                else if (IsNull_ExecuteInController == false)
                {
                    // This is the no-SQLs path: the same request is built and sent, but no job
                    // reload follows.
                    JobGroup aJobGroup = (JobGroup)aGroup.CloneWithoutJobs();
                    frmAddInspectorWizard theForm = new frmAddInspectorWizard(aGroup.ConnectionProfile);
                    InspJob theJobX = theForm.GetNewInspectorJobInfo();
                    aJobGroup.Jobs.JobCollection.Add(0, theJobX);

                    aReturnObject = (JobGroup)ExecuteInController.Invoke(TInspectorUIAction.ModifyGroup, aJobGroup);
                    if (aReturnObject != null)
                    {
                        return true;
                    }
                }
            }
            else  // Change group name.
            {
                // For a rename, the group object itself is sent. No busy check or confirmation is
                // made.
                if (IsNull_ExecuteInController == false)
                {
                    aReturnObject = (JobGroup)ExecuteInController.Invoke(TInspectorUIAction.ModifyGroup, aGroup);
                    if (aReturnObject != null)
                        return true;
                }
            }

            return false;

        }

        /// <summary>
        /// This runs before the group selection changes. The list leaves out GettingSQLs and
        /// IsGettingJobs is not checked, so switching groups is still allowed while jobs or SQLs
        /// are being fetched. An adding job or any listed state blocks the switch and shows an
        /// error.
        /// </summary>
        private bool ucGroupListCtrl_OnCheckAllowChangeGroup()
        {
            TListOfJobProcessing theList = new TListOfJobProcessing(TInspectorJobProcessing.Deleting,
                                                                    TInspectorJobProcessing.DeletingAllJob,
                                                                    TInspectorJobProcessing.Inspecting,
                                                                    TInspectorJobProcessing.WaitingToInspect,
                                                                    TInspectorJobProcessing.Modifying,
                                                                    TInspectorJobProcessing.Aborting,
                                                                    TInspectorJobProcessing.SendingToOptimize,
                                                                    TInspectorJobProcessing.SendingToGlobalIndex,
                                                                    TInspectorJobProcessing.CreatingBMFScript);


            bool theResult = ((FIsAddingJob == false) && (!IsAnyJobInProcess(theList)));
            if (theResult == false)
                ShowMessage.Error(rcInspectorUI.Error_ChangeGroupFailed_Content, rcInspectorUI.Error_ChangeGroupFailed_Header, MessageBoxButtons.OK);
            return theResult;
        }

        #endregion

        #region grdJobList Group Events

        /// <summary>
        /// Negative handles are ignored. If the control has a handle, the UI is updated through
        /// Invoke and the method returns; the SQL views are cleared only when no handle exists yet.
        /// </summary>
        private void grdViewJobList_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            int theFocuedRowHdl = e.FocusedRowHandle;
            if (theFocuedRowHdl >= 0)
            {
                if (this.IsHandleCreated)
                {
                    // The anonymous delegate runs the three updates in order, so the focused job's
                    // data is shown after the components and progress bar have been re-enabled.
                    this.Invoke((MethodInvoker)delegate ()
                    {
                        InspectorUI_EnableUIComponent();
                        InspectorUI_EnableProgressBar();
                        InspectorUI_UpdateUIFromFocusedJob();
                    });
                    return;
                }
                SQLListUI_Clear();
                SQLDetailsUI_Clear();
            }

        }

        #endregion

        #region grdJobList Mouse Events

        /// <summary>
        /// A left click on a data cell selects that row. A click on the Order By column also
        /// focuses the row and opens the column order dialog. Group rows and other negative handles
        /// are ignored.
        /// </summary>
        private void grdViewJobList_MouseDown(object sender, MouseEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hInfo = grdViewJobList.CalcHitInfo(e.Location);
            if ((hInfo != null) && e.Button == MouseButtons.Left)
            {
                if ((hInfo.InRowCell) && (hInfo.RowHandle >= 0))
                {
                    grdViewJobList.SelectRow(hInfo.RowHandle);
                    if (hInfo.Column == grdColOrderBy)
                    {
                        // Focus is moved to the clicked row and the grid is refreshed before the
                        // dialog opens, so the job the dialog uses matches the row that was
                        // clicked.
                        grdViewJobList.FocusedRowHandle = hInfo.RowHandle;
                        grdInspectJobs.Refresh();
                        ShowOrderByForm();//show column order form
                    }
                }
            }
        }

        #region Order By Form
        /// <summary>
        /// Does nothing when no job is selected. The dialog is modal, owned by this control, and
        /// disposed by the using block.
        /// </summary>
        private void ShowOrderByForm()
        {
            if (GetCurrentSelectedJob() != null)
            {
                using (frmInspectorUIColumnOrderBy theFormOrderBy = new frmInspectorUIColumnOrderBy(GetCurrentSelectedJob()))
                {
                    theFormOrderBy.ShowDialog(this);
                }
            }
        }
        #endregion

        /// <summary>
        /// Space with no modifier, on the Order By column of a data row, opens the same dialog as a
        /// mouse click. This gives the column a keyboard route.
        /// </summary>
        private void grdViewJobList_KeyDown(object sender, KeyEventArgs e)
        {
            //Key Modifiers must be none
            if ((e.Modifiers == Keys.None) &&
                    (e.KeyCode == Keys.Space))
            {
                if ((grdViewJobList.FocusedColumn != null) && ((grdViewJobList.FocusedColumn == grdColOrderBy) && (grdViewJobList.IsDataRow(grdViewJobList.FocusedRowHandle))))
                    ShowOrderByForm();
            }
        }
        #endregion

        #region grdJobList DataAware Events

        /// <summary>
        /// Sends a single grid edit to the controller. The changed job is found by the focused
        /// row's JobID, and a JobGroup is built holding one InspJob with only the edited field.
        /// After ModifyJobs returns, the grid's current value for the other field is merged in. The
        /// table row is then updated through InspectorDT_ModifyJob, and the JobList entry is
        /// updated as well.
        /// </summary>
        private void grdViewJobList_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            GetCurrentInspectorJobProcess();

            try
            {
                // BeginLoadData is called before the early return, so the EndLoadData in the
                // finally block always pairs with it, even when RowHandle is negative.
                tblInspectorJob.BeginLoadData();
                
                if (e.RowHandle < 0)
                    return;

                if (IsActionAllowed(TInspectorJobListAction.Modify, TInspJobActionScope.Current))
                {
                    #region Change Description
                    if (e.Column == grdColDescription && ucGroupListCtrl.SelectedGroup != null && grdViewJobList.FocusedRowHandle >= 0)
                    {
                        // The JobID is read from the focused row, not from e.RowHandle, and
                        // compared as a string with each InspJob.JobID.
                        string JobIdx = grdViewJobList.GetDataRow(grdViewJobList.FocusedRowHandle)["JobID"].ToString();
                        foreach (int JobKey in JobList.JobCollection.Keys)
                        {
                            //if JobID is equal, maintain the description
                            if (((InspJob)JobList[JobKey]).JobID == JobIdx)
                            {
                                if (IsNull_ExecuteInController == false)
                                {
                                    // tell the Inspector Logic Control to maintain the current focus job
                                    JobGroup aJobGroup = new JobGroup();
                                    aJobGroup.GroupID = ucGroupListCtrl.SelectedGroup.GroupID;

                                    InspJob aInspJob = new InspJob();
                                    aInspJob.JobID = ((InspJob)JobList[JobKey]).JobID;
                                    aInspJob.InspDesc = e.Value.ToString();

                                    // The collection key is the JobID parsed as an int. For
                                    // example, "42" becomes key 42, and Convert.ToInt32 throws for
                                    // a JobID that is not numeric.
                                    aJobGroup.Jobs.JobCollection.Add(Convert.ToInt32(aInspJob.JobID), aInspJob);

                                    InspJob theReturnObject = (InspJob)ExecuteInController.Invoke(TInspectorUIAction.ModifyJobs, aJobGroup);
                                    
                                    if (theReturnObject != null && grdInspectJobs.IsHandleCreated)
                                    {
                                        // The returned job gets the new description plus the grid
                                        // row's current AutoSendToOptimizer, converted by
                                        // BoolToInt. This way InspectorDT_ModifyJob writes both
                                        // fields back to the table row.
                                        theReturnObject.InspDesc = aInspJob.InspDesc;
                                        theReturnObject.AutoSendToOptimizer = InspJob.BoolToInt((bool)grdViewJobList.GetDataRow(grdViewJobList.FocusedRowHandle)["AutoSendToOptimizer"]);
                                        grdInspectJobs.Invoke(new delegate_JobListUI_Update(InspectorDT_ModifyJob), new object[] { theReturnObject });
                                        // This second loop matches on the dictionary key, which is
                                        // the int JobID, not on the JobID string. It copies the
                                        // description and the controller's LastModified into the
                                        // cached job.
                                        foreach (int JobKey2 in JobList.JobCollection.Keys)
                                        {
                                            //if JobID is equal, maintain the description
                                            if (JobKey2 == Convert.ToInt32(aInspJob.JobID))
                                            {
                                                ((InspJob)JobList[JobKey2]).InspDesc = theReturnObject.InspDesc;
                                                ((InspJob)JobList[JobKey2]).LastModified = theReturnObject.LastModified;
                                                break;
                                            }
                                        }
                                    }
                                }
                                break;
                            }
                        }
                    }
                    #endregion
                    #region Change AutoSend
                    else if (ucGroupListCtrl.SelectedGroup != null && grdViewJobList.FocusedRowHandle >= 0)
                    {
                        string JobIdx = grdViewJobList.GetDataRow(grdViewJobList.FocusedRowHandle)["JobID"].ToString();
                        foreach (int JobKey in JobList.JobCollection.Keys)
                        {
                            //if JobID is equal, maintain the auto-send flag
                            if (((InspJob)JobList[JobKey]).JobID == JobIdx)
                            {
                                if (IsNull_ExecuteInController == false)
                                {
                                    // tell the Inspector Logic Control to maintain the current focus job
                                    JobGroup aJobGroup = new JobGroup();
                                    aJobGroup.GroupID = ucGroupListCtrl.SelectedGroup.GroupID;

                                    InspJob aInspJob = new InspJob();
                                    aInspJob.JobID = ((InspJob)JobList[JobKey]).JobID;
                                    aInspJob.AutoSendToOptimizer = InspJob.BoolToInt((bool)e.Value);

                                    aJobGroup.Jobs.JobCollection.Add(Convert.ToInt32(aInspJob.JobID), aInspJob);

                                    InspJob theReturnObject = (InspJob)ExecuteInController.Invoke(TInspectorUIAction.ModifyJobs, aJobGroup);

                                    if (theReturnObject != null && grdInspectJobs.IsHandleCreated)
                                    {
                                        // The new flag is kept, and the description is taken from
                                        // the focused row's Description column. The table update
                                        // then carries both fields, just as in the description
                                        // branch.
                                        theReturnObject.AutoSendToOptimizer = aInspJob.AutoSendToOptimizer;
                                        theReturnObject.InspDesc = grdViewJobList.GetDataRow(grdViewJobList.FocusedRowHandle)["Description"].ToString();
                                        grdInspectJobs.Invoke(new delegate_JobListUI_Update(InspectorDT_ModifyJob), new object[] { theReturnObject });
                                        // Only the flag and LastModified are copied into the
                                        // JobList entry whose key equals the parsed JobID.
                                        foreach (int JobKey2 in JobList.JobCollection.Keys)
                                        {
                                            //if JobID is equal, maintain the auto-send flag
                                            if (JobKey2 == Convert.ToInt32(aInspJob.JobID))
                                            {
                                                ((InspJob)JobList[JobKey2]).AutoSendToOptimizer = theReturnObject.AutoSendToOptimizer;
                                                ((InspJob)JobList[JobKey2]).LastModified = theReturnObject.LastModified;
                                                break;
                                            }
                                        }
                                    }
                                }
                                break;
                            }
                        }
                    }
                    #endregion
                }
            }
            finally
            {
                // EndLoadData always runs. The UI components and progress bar are then re-enabled
                // on the UI thread, provided the control has a handle.
                tblInspectorJob.EndLoadData();
                if (this.IsHandleCreated)
                {
                    MethodInvoker InspectorUI_MI = InspectorUI_EnableUIComponent;
                    this.Invoke(InspectorUI_MI);
                    MethodInvoker DataLoading = InspectorUI_EnableProgressBar;
                    this.Invoke(DataLoading);
                }
            }
        }

        #region Column Display


        /// <summary>
        /// For the status column, rows whose status is Analyzing, Failed, Uploading or PreUploading
        /// get no repository item. All other statuses use repositoryItemImageComboBox6. Any
        /// exception is shown in an error box instead of being thrown out of the grid.
        /// </summary>
        private void grdViewJobList_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            try
            {
                // Invalid row handles and rows with no DataRow are skipped before any column value
                // is read.
                if (!grdViewJobList.IsValidRowHandle(e.RowHandle))
                    return;

                DataRow row = grdViewJobList.GetDataRow(e.RowHandle);
                if (row == null)
                    return;

                if (e.Column == grdColStatus && row[Status] != null)
                {
                    // The cell value at Status is unboxed to int and then cast to TInspJobStatus,
                    // so the column must hold an int.
                    switch ((TInspJobStatus)(int)row[Status])
                    {
                        case TInspJobStatus.Analyzing:
                        case TInspJobStatus.Failed:
                        case TInspJobStatus.Uploading:
                        case TInspJobStatus.PreUploading:
                            e.RepositoryItem = null;
                            break;
                        default:
                            e.RepositoryItem = repositoryItemImageComboBox6;
                            break;
                    }
                }

            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
        }

        #endregion

        #endregion

        #region Toolbar Buttons events

        /// <summary>
        /// The button is disabled and FIsAborded is set before the abort is sent, so a second click
        /// cannot start another abort while the first is running.
        /// </summary>
        private void btnInspectAbort_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            btnInspectAbort.Enabled = false;
            FIsAborded = true; // user aborting bit

            Action_OnJobList(TInspectorJobListAction.Abort, TInspJobActionScope.Current);
        }

        private void btnOptimize_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
        }

        private void btnSendToGlobalIndex_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The send, benchmark and abort buttons all act on the current job only, through
            // Action_OnJobList.
            Action_OnJobList(TInspectorJobListAction.SendToUIA, TInspJobActionScope.Current);
        }

        private void btnSendToAIM_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Action_OnJobList(TInspectorJobListAction.SendToAIM, TInspJobActionScope.Current);
        }

        private void btnCreateBenchmark_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Action_OnJobList(TInspectorJobListAction.CreateBMFScript, TInspJobActionScope.Current);
        }

        private void btnDeleteAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Delete All reuses the Delete action, with scope All instead of Current.
            Action_OnJobList(TInspectorJobListAction.Delete, TInspJobActionScope.All);
        }

        #region Print, Save btns event handler

        private void btnPrint_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
        }

        private void btnSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
        }
        #endregion
        #endregion
    }
}
