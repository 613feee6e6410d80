/*
 * Keeps the Inspector's job grid, SQL grid, toolbar buttons and progress display in step with the
 * current job list and with which job operations are running. Job rows live in tblInspectorJob and
 * SQL rows in tblSQLList, both inside InspectorDataSet, and the two grids are bound to these
 * tables. The SQL table's schema is built per job by SQLListUI_ColumnHeader and then filled by
 * SQLListUI_Statistics, matching values to columns by name. After focus or state changes,
 * InspectorUI_EnableUIComponent and InspectorUI_EnableProgressBar recompute what the user may
 * click. Errors are mostly caught and shown in a message box.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Localization;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Quest.Tuning.Common;
using Quest.Tuning.Common.Business;
using Quest.Tuning.Common.Business.DebugLog;
using Quest.Tuning.Common.DebugLog;
using Quest.Tuning.Common.Properties;
using Quest.Tuning.MessageBox;
using Quest.Tuning.Oracle.Common;

namespace Quest.Tuning.Oracle.Inspector
{
    public partial class InspectorUI : BaseUserControl
    {
        #region Delete Event Code

        /// <summary>
        /// Takes a Jobs object and removes the grid row of each job it contains. Rows are matched
        /// by comparing the JobID column as a string. A job with no matching row is skipped without
        /// error.
        /// </summary>
        private void InspectorDT_DeleteJob(object aInspJobs)
        {
            // Delete Selected Job
            try
            {
                if (grdViewJobList != null)
                {
                    if (tblInspectorJob != null)
                    {
                        // Each job deletes at most one row: the first row whose JobID matches.
                        foreach (int key in ((Jobs)aInspJobs).JobCollection.Keys)
                        {
                            var strJobID =
                                ((InspJob)((Jobs)aInspJobs).JobCollection[key]).JobID;
                            for (int i = 0; i < tblInspectorJob.Rows.Count; i++)
                            {
                                if (tblInspectorJob.Rows[i]["JobID"].ToString() == strJobID)
                                {
                                    tblInspectorJob.Rows[i].Delete();
                                    break;
                                }
                            }
                        }
                    }
                }
                // The table is rebound and the grid refreshed even when no row matched, so the
                // grid always reflects the table after this call.
                this.grdInspectJobs.DataSource = tblInspectorJob;
                this.grdInspectJobs.Refresh();
            }
            catch (Exception ex)
            {
                // Any failure, including a wrong argument type in the casts, is shown to the user
                // rather than thrown.
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
        }
        #endregion

        #region InspectorUI_EnableUIComponent
        /// <summary>
        /// Recomputes the enabled state of every toolbar button from the selected group, the
        /// focused job row and the running job operations, then updates the job count in the status
        /// bar.
        /// </summary>
        private void InspectorUI_EnableUIComponent()
        {
            try
            {
                btnAddJob.Enabled = IsEnableAddJobButton();
                // The three inspect buttons share one rule, so they are always enabled or disabled
                // together.
                btnInspect.Enabled = btnInspect1.Enabled = btnInspectNow.Enabled = IsEnableInspectJobButton();
                btnFlushSharedPool.Enabled = IsEnableFlushSharedPoolButton();
                btnDelete.Enabled = IsEnableDeleteJobButton();
                btnDeleteAll.Enabled = IsEnableDeleteAllJobButton();
                btnInspectAbort.Enabled = IsEnableInspectAbortButton();
                btnOptimize.Enabled = IsEnableOptimizeButton();
                // The send and benchmark buttons share the save-to-repository rule, which needs a
                // focused job that contains SQLs.
                btnSendToAIM.Enabled = btnSendToUIA.Enabled = btnSendToBatchOptimizer.Enabled =
                    btnCreateBenchmark.Enabled = IsEnableSaveToRepositoryButton();
                btnReport.Enabled = IsEnableReportButton();
				SetDisplayText(TStatusBarID.TextStatusBar_Inspector, CountText());
			}
			catch (Exception ex)
			{
				ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
			}
		}
        /// <summary>
        /// Builds the status bar job count, or an empty string when no group is selected. For
        /// example, 3 rows give the formatted number 3, a space, and the plural job text.
        /// </summary>
        private string CountText()
        {
            if (ucGroupListCtrl.SelectedGroup == null) return "";
            return DisplayFormat.ToDisplay((grdViewJobList.DataRowCount))
                + " " + Quantifier(grdViewJobList.DataRowCount);
        }

        /// <summary>
        /// Only counts above 1 use the plural text, so both 0 and 1 use the singular text. A null
        /// resource string becomes empty.
        /// </summary>
        private string Quantifier(int count)
        {
            return (count > 1 ? rsOracleCommon.StatusText_JobMultiple : rsOracleCommon.StatusText_JobSingle) ?? string.Empty;
        }

        /// <summary>
        /// A job can be added whenever a group is selected, whether or not the group has jobs or a
        /// row has focus.
        /// </summary>
        private bool IsEnableAddJobButton()
        {
            var bFlag = false;

            try
            {
                if (ucGroupListCtrl.SelectedGroup == null)
                    bFlag = false;
                else
                    bFlag = true;
            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }

            return bFlag;
        }
        /// <summary>
        /// Inspect needs a selected group, a focused row and a non-empty grid. It is also blocked
        /// while any job is inspecting or waiting to inspect, not only the focused job.
        /// </summary>
        private bool IsEnableInspectJobButton()
        {
            var bFlag = false;
			// Refreshes the current job-process state before the in-process check below.
			GetCurrentInspectorJobProcess();
			var InspectingAndWaitingCollection = new TListOfJobProcessing(new[] { TInspectorJobProcessing.Inspecting, TInspectorJobProcessing.WaitingToInspect });
            if (ucGroupListCtrl.SelectedGroup == null || grdViewJobList.FocusedRowHandle < 0 || grdViewJobList.RowCount == 0 || 
				IsAnyJobInProcess(InspectingAndWaitingCollection))
                bFlag = false;
            else
                bFlag = true;
            return bFlag;
        }
        /// <summary>
        /// Flushing the shared pool does not depend on selection or job state, so the result is
        /// always true.
        /// </summary>
        private bool IsEnableFlushSharedPoolButton()
        {
            try
            {
                return true;
            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }

            return true;
        }
        /// <summary>
        /// Deleting needs a selected group and a focused job row.
        /// </summary>
        private bool IsEnableDeleteJobButton()
        {
            var bFlag = false;

            try
            {
                if (ucGroupListCtrl.SelectedGroup == null || grdViewJobList.FocusedRowHandle < 0)
                    bFlag = false;
                else
                    bFlag = true;
            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }

            return bFlag;
        }
        /// <summary>
        /// Uses the same test as single delete, so Delete All is also disabled when no row has
        /// focus, even if the grid has rows.
        /// </summary>
        private bool IsEnableDeleteAllJobButton()
        {
            var bFlag = false;

            try
            {
                if (ucGroupListCtrl.SelectedGroup == null || grdViewJobList.FocusedRowHandle < 0)
                    bFlag = false;
                else
                    bFlag = true;
            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }

            return bFlag;
        }
        /// <summary>
        /// Abort is enabled while the current job-process set contains Inspecting or
        /// WaitingToInspect. These are the same states that block the inspect buttons.
        /// </summary>
        private bool IsEnableInspectAbortButton()
        {
            var bFlag = false;
			TListOfJobProcessing InspectCollection = GetCurrentInspectorJobProcess();
            var InspectingAndWaitingCollection = new TListOfJobProcessing(new[] { TInspectorJobProcessing.Inspecting, TInspectorJobProcessing.WaitingToInspect });
            // IsExistAny checks the current process set against the two listed states.
            if (InspectCollection.IsExistAny(InspectingAndWaitingCollection))
            {
                bFlag = true;
                return bFlag;
            }

            return bFlag;
        }
        /// <summary>
        /// Optimizing needs a focused job in the selected group, and that job's row must contain
        /// SQLs.
        /// </summary>
        private bool IsEnableOptimizeButton()
        {
            var bFlag = false;

            try
            {
                if (ucGroupListCtrl.SelectedGroup == null || grdViewJobList.FocusedRowHandle < 0 || 
					!IsContainSQLs(grdViewJobList.FocusedRowHandle))
                    bFlag = false;
                else
                    bFlag = true;
            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }

            return bFlag;
        }
        /// <summary>
        /// This rule also drives the send-to and create-benchmark buttons in
        /// InspectorUI_EnableUIComponent.
        /// </summary>
        private bool IsEnableSaveToRepositoryButton()
        {
            var bFlag = false;

            try
            {
                if (ucGroupListCtrl.SelectedGroup == null || grdViewJobList.FocusedRowHandle < 0
					|| !IsContainSQLs(grdViewJobList.FocusedRowHandle))
                    bFlag = false;
                else
                    bFlag = true;
            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }

            return bFlag;
        }
        /// <summary>
        /// Uses the same conditions as the save-to-repository rule: a group, a focused row, and
        /// SQLs in that row.
        /// </summary>
        private bool IsEnableSendToGlobalIndexButton()
        {
            var bFlag = false;

            try
            {
                if (ucGroupListCtrl.SelectedGroup == null || grdViewJobList.FocusedRowHandle < 0 ||
                    !IsContainSQLs(grdViewJobList.FocusedRowHandle))
                    bFlag = false;
                else
                    bFlag = true;
            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }

            return bFlag;
        }
        /// <summary>
        /// Unlike the save rule, this one does not require the focused job to contain SQLs.
        /// </summary>
        private bool IsEnableCreateBenchmarkButton()
        {
            var bFlag = false;

            try
            {
                if (ucGroupListCtrl.SelectedGroup == null || grdViewJobList.FocusedRowHandle < 0)
                    bFlag = false;
                else
                    bFlag = true;
            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }

            return bFlag;
        }
        private bool IsEnablePrintButton()
        {
            return true;
        }
        private bool IsEnableSaveButton()
        {
            return true;
        }
        /// <summary>
        /// A report needs a focused job with SQLs that is not itself inspecting or waiting to
        /// inspect. The in-process test here is per row, unlike the inspect rule, which blocks on
        /// any job. This method has no try block, so exceptions reach the caller's handler.
        /// </summary>
        private bool IsEnableReportButton()
        {
			var bFlag = false;
			var InspectingAndWaitingCollection = new TListOfJobProcessing(new[] { TInspectorJobProcessing.Inspecting, TInspectorJobProcessing.WaitingToInspect });
			if (ucGroupListCtrl.SelectedGroup == null || grdViewJobList.FocusedRowHandle < 0 || grdViewJobList.RowCount == 0 ||
				!IsContainSQLs(grdViewJobList.FocusedRowHandle) || IsJobInProcess(InspectingAndWaitingCollection, grdViewJobList.FocusedRowHandle))
				bFlag = false;
			else
				bFlag = true;
			return bFlag;
        }
        #endregion

        #region InspectorUI_EnableProgressBar
        /// <summary>
        /// Shows the progress toolbar and starts the progress timer while a background thread is
        /// processing. Otherwise it hides them and stops the timer.
        /// </summary>
        private void InspectorUI_EnableProgressBar()
        {
            try
            {
                if (IsThreadProcessing)
                {
                    ProgressToolbar.Visible = true;
                    timerProgress.Enabled = true;
                }
                else
                {
                    ProgressToolbar.Visible = false;
                    timerProgress.Enabled = false;
                    // Resets the bar to 0 so the next run starts empty and does not show the last
                    // value.
                    prbProgress.EditValue = 0;
                }
                SetProgressbarVisible(IsThreadProcessing);	// to enable/disable progress bar in status bar, as there are multiple UI sharing the same status bar indicator
            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
        }

        #endregion
        #region InspectorUI_UpdateUIFromFocusedJob
        /// <summary>
        /// Refreshes the SQL list and details for the newly focused job. The SQL panes are always
        /// emptied first. New SQLs are requested only when no inspect, abort or delete operation is
        /// running and the GetSQLs action is allowed for the current job.
        /// </summary>
        private void InspectorUI_UpdateUIFromFocusedJob()
        {
			TListOfJobProcessing InspectingAndWorking = new TListOfJobProcessing(new[]{ TInspectorJobProcessing.Inspecting, TInspectorJobProcessing.Aborting,
				TInspectorJobProcessing.DeletingAllJob, TInspectorJobProcessing.Deleting});
			// While any of these operations is running, the panes are left empty and nothing is
			// requested, so stale SQLs are never shown for a job that is being changed.
			if (CurrentInspectorJobProcess.IsExistAny(InspectingAndWorking))
			{
				SQLListUI_Clear();
				SQLDetailsUI_Clear();
				return;
			}

			SQLListUI_Clear();
			SQLDetailsUI_Clear();
			// Invoke needs a window handle. Before the handle exists, this step is skipped and the
			// button and progress states are not refreshed here.
			if (IsHandleCreated)
				Invoke(new MethodInvoker(() =>
				{
					// Invoke runs this block synchronously on the UI thread. It clears any
					// GettingSQLs progress left on all jobs and recomputes buttons and progress
					// before the new request is checked and dispatched.
					InspectorDT_RemoveJobProgress_Scope(TInspJobActionScope.All, new TListOfJobProcessing(new[] { TInspectorJobProcessing.GettingSQLs }));
					InspectorUI_EnableUIComponent();
					InspectorUI_EnableProgressBar();
				}));

			// Checks the action rules for the focused job only, then sends the request through the
			// dispatcher.
			if (IsActionAllowed(TInspectorJobListAction.GetSQLs, TInspJobActionScope.Current))
				GetSQLListFromController_Dispatcher();
		}
		#endregion

        #region JobListUI_SetActiveRow
        /// <summary>
        /// Focuses the first grid row whose JobID equals the given job's ID. It scans row handles 0
        /// to RowCount-1, which follow the grid's current visible order.
        /// </summary>
        private void JobList_SetActiveRow(object aGroupJob)
        {
			try
			{
				if (grdViewJobList != null)
				{
					for (int intI = 0; intI < grdViewJobList.RowCount; intI++)
					{
						if (grdViewJobList.GetDataRow(intI)["JobID"].ToString() ==
							((InspJob)aGroupJob).JobID)
						{
							grdViewJobList.FocusedRowHandle = intI;
							break;
						}
					}
				}
			}
			catch (Exception)
			{// DataGrid out of Index for 1076612 - the row no longer exist

			}
		}
        #endregion

        #region GridView_FocusFirstRow
        /// <summary>
        /// MoveFirst focuses the first row in the view's current sort and filter order. Failures
        /// are reported, not thrown.
        /// </summary>
        private void GridView_FocusFirstRow(GridView aGridView)
        {
            try
            {
                aGridView.MoveFirst();
            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
        }
        #endregion

        #region JobListUI_Clear
        /// <summary>
        /// Removes all job rows but keeps the table's columns, so JobListUI_Details can refill it
        /// without rebuilding the schema. It does nothing unless the dataset has a table and
        /// tblInspectorJob is set.
        /// </summary>
        private void JobListUI_Clear()
        {
            try
            {
                if (InspectorDataSet.Tables.Count > 0)
                {
                    if (tblInspectorJob != null)
                    {
                        tblInspectorJob.Clear();
                        grdViewJobList.RefreshData();
                    }
                }
            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
        }
        #endregion

        #region JobListUI_Details
        /// <summary>
        /// Rebuilds the job table from JobList, one row per job in the collection's key order, and
        /// binds the grid to it. The table is cleared first, so any per-row state held in the old
        /// rows is lost.
        /// </summary>
        private void JobListUI_Details()
        {
            try
            {
                if (InspectorDataSet.Tables.Count > 0 && tblInspectorJob != null)
                {
                    tblInspectorJob.Clear();

                    if (JobList != null)
                    {
                        foreach (int key in JobList.JobCollection.Keys)
                        {
                            // Holds the sort description shown in the OrderBy column. It is built
                            // up in the steps below.
                            var strJobOrderBy = "";

                            var groupJob = (InspJob)JobList[key];
                            var JobRow = tblInspectorJob.NewRow();
                            JobRow["JobID"] = groupJob.JobID;
                            JobRow["InspectorName"] = groupJob.InspName;
                            JobRow["Status"] = groupJob.InspStatus;
                            JobRow["Description"] = groupJob.InspDesc;
                            JobRow["AutoSendToOptimizer"] = InspJob.IntToBool(groupJob.AutoSendToOptimizer);
                            // StartTime is set to the ad hoc text only for snapshot jobs flagged
                            // as ad hoc. No other job gets a StartTime here.
                            if (InspJob.IntToBool(groupJob.AdHocSnapshot, false) &&
                                groupJob.InspType == TInspJobType.Snapshot)
                                JobRow["StartTime"] = rcInspectorUI.Adhoc;

                            if (groupJob.InspType == TInspJobType.Snapshot)
                                JobRow["EndTime"] = "";

                            JobRow["InspectorType"] = groupJob.InspType;
                            JobRow["LastModified"] = groupJob.LastModified;
                            JobRow["NoOfSQL"] = groupJob.SQLInspected;

                            // Session trace jobs get the first type image and an empty sort
                            // prefix. Every other job type gets the descending marker text as a
                            // prefix before its sort columns.
                            if (groupJob.InspType == TInspJobType.SessionTrace)
                            {
                                JobRow["InspectorTypeImage"] = iglInspectorType.Images[0];
                            }
                            else
                                strJobOrderBy += rcInspectorUI.SortOrder_Des;

                            // This value is overwritten below once the column list has been
                            // appended.
                            JobRow["OrderBy"] = strJobOrderBy;

                            // OrderByColOrder is read in parallel with OrderByColName, so it must
                            // have at least as many entries. Only the code "A" means ascending;
                            // any other code gives descending. For example, a snapshot job sorted
                            // by X "A" then Y "D" yields: descending marker, X, ascending marker,
                            // Y, descending marker.
                            for (var i = 0; i < groupJob.OrderByColName.Count; i++)
                            {
                                strJobOrderBy += LocalizeColumn.ToDisplay(groupJob.OrderByColName[i]);

                                if (groupJob.OrderByColOrder[i].ToString() == "A")
                                {
                                    strJobOrderBy += rcInspectorUI.SortOrder_Asc;
                                }
                                else
                                {
                                    strJobOrderBy += rcInspectorUI.SortOrder_Des;
                                }
                            }

                            JobRow["OrderBy"] = strJobOrderBy;
                            // Every rebuilt row starts with JobProcessing set to -1 as a short
                            // value.
                            JobRow["JobProcessing"] = (short)-1;
                            tblInspectorJob.Rows.Add(JobRow);
                        }
                    }
                    this.grdInspectJobs.DataSource = tblInspectorJob;
                }
            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
        }
        #endregion

        #region JobListUI_DeleteSelectedJob
        /// <summary>
        /// Deletes the first row whose JobID equals the given ID and rebinds the grid. Returns true
        /// only when a row was found and deleted. It returns false when the table is null, when no
        /// row matches, or when an exception occurs.
        /// </summary>
        private bool JobListUI_DeleteSelectedJob(string aSelectedJobID)
        {
            var delSetting = false;

            try
            {
                if (tblInspectorJob != null)
                {
                    for (int i = 0; i < tblInspectorJob.Rows.Count; i++)
                    {
                        if (tblInspectorJob.Rows[i]["JobID"].ToString() == aSelectedJobID)
                        {
                            tblInspectorJob.Rows[i].Delete();
                            this.grdInspectJobs.DataSource = tblInspectorJob;
                            this.grdInspectJobs.Refresh();
                            delSetting = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }

            return delSetting;
        }
        #endregion

        #region SQLListUI_Clear
        /// <summary>
        /// Empties the SQL table of both rows and columns. After this, SQLListUI_ColumnHeader must
        /// rebuild the schema before SQLListUI_Statistics can load any values.
        /// </summary>
        private void SQLListUI_Clear()
        {
            try
            {
                if (InspectorDataSet.Tables.Count > 0)
                {
                    if (tblSQLList != null)
                    {
                        tblSQLList.Clear();
                        tblSQLList.Columns.Clear();
                        grdViewSQLList.RefreshData();
                    }
                }
            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
        }
        #endregion

        #region SQLListUI_Statistics
        /// <summary>
        /// Loads the SQLs of the given job into the SQL table, but only if they answer the latest
        /// GetJobSQLs request and a job row still has focus. Each value is placed by matching its
        /// statistic name to a table column. Exceptions are logged, not shown.
        /// </summary>
        private void SQLListUI_Statistics(object aInspJob)
        {
            TLogMessage.SendLog(LogCategory.InspectorUI, "SQLListUI_Statistics");
            try
            {
                grdSQLList.SuspendLayout();
                var theInspJob = (InspJob)aInspJob;

                if (theInspJob != null && grdViewJobList.FocusedRowHandle >= 0)
                {
                    var iActionTime = FActionTime.GetActionTimeStamp(TInspectorUIAction.GetJobSQLs);

                    // A result whose command time differs from the latest recorded GetJobSQLs time
                    // belongs to an older request and is dropped. Rows are never loaded when that
                    // time stamp is -1.
                    if (iActionTime != -1 && iActionTime == theInspJob.CommandTime)
                    {
                        //Update Status Bar
                        SQLList = theInspJob.SQLs;

                        // The grid update and the table load mode are paired with the EndLoadData
                        // and EndDataUpdate calls after the loop. In-grid refreshes are reduced
                        // while rows are added.
                        grdViewSQLList.BeginDataUpdate();
                        tblSQLList.BeginLoadData();


                        foreach (int key in SQLList.JobSQLCollection.Keys)
                        {
                            var theStatistics = (InspSQL)SQLList[key];

                            DataRow rowStats = tblSQLList.NewRow();

                            for (var j = 0; j < theStatistics.StatColName.Count; j++)
                            {
                                var columnName = theStatistics.StatColName[j];
                                // Statistic names without a matching table column are skipped.
                                // Because SQLListUI_ColumnHeader never adds SQL_TEXT, its value is
                                // never stored here.
                                var tblSqlListColumnDataType = tblSQLList.Columns[columnName];
                                if (tblSqlListColumnDataType != null)
                                {
                                    switch (columnName)
                                    {
                                        case "COMMAND TYPE":
                                            rowStats[columnName] = TOracleCommonString
                                                .StringToSQLStatementType(theStatistics.StatColValue[j]);
                                            break;
                                        case "SQL_TEXT":
                                            {
                                                break;
                                            }
                                        default:
                                            {
                                                // Double columns receive parsed numbers. An empty
                                                // value becomes 0.0, so numeric columns never hold
                                                // an empty string.
                                                if (tblSqlListColumnDataType.DataType == typeof(double))
                                                {
                                                    if (theStatistics.StatColValue[j] != string.Empty)
                                                        rowStats[columnName] =
                                                            TCommon.TryParseDoubleWithConversion(
                                                                theStatistics.StatColValue[j]);
                                                    else
                                                        rowStats[columnName] = 0.0;
                                                }
                                                else
                                                {
                                                    rowStats[columnName] = theStatistics.StatColValue[j].ToString();
                                                }
                                                break;
                                            }
                                    }
                                }
                            }
                            tblSQLList.Rows.Add(rowStats);

                            // After the first row is added, the grid is bound, its column
                            // properties are applied on the UI thread, and row 0 is focused. This
                            // happens only for the first row, so focus is not moved again by later
                            // rows.
                            if (tblSQLList.Rows.Count == 1)
                            {
                                grdViewSQLList.OptionsSelection.EnableAppearanceFocusedCell = false;
                                SetSQLDataSource(); //Reset grdSQLList DataSource
                                Invoke(new delegate_GeneralProc(SQLListUI_Property));
                                grdSQLList.Update();
                                grdSQLList.Refresh();
                                grdViewSQLList.RefreshData();
                                grdViewSQLList.FocusedRowHandle = 0;
                            }
                        }
                        tblSQLList.EndLoadData();
                        grdViewSQLList.EndDataUpdate();

                        grdViewSQLList.OptionsSelection.EnableAppearanceFocusedCell = false;

                        // Rebinds and refreshes once loading has ended, so the grid shows every
                        // row that was added.
                        SetSQLDataSource(); //Reset grdSQLList DataSource
                        grdSQLList.Refresh();
                        grdViewSQLList.RefreshData();
                    }
                }
            }
            catch (Exception ex)
            {
                TLogMessage.SendLog(LogCategory.InspectorUI, "SQLListUI_Statistics: exception");
                TLogMessage.HandleException(LogCategory.InspectorUI, ex);
            }
            finally
            {
                // ResumeLayout runs even when loading fails, so the grid is never left with its
                // layout suspended.
                grdSQLList.ResumeLayout();
            }
        }

        /// <summary>
        /// Formats each SQL grid cell by its field or value type. COMMAND TYPE is checked first
        /// because its values are strings; otherwise the plain string branch would format them. Its
        /// text is converted to a statement type and shown in upper case.
        /// </summary>
        private void grdViewSQLList_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column.FieldName == "COMMAND TYPE")
            {
                e.DisplayText = TOracleCommonString.ToDisplayText(TOracleCommonString.StringToSQLStatementType(e.Value as string)).ToUpper();
            }
            else if (e.Value is double)
            {
                e.DisplayText = DisplayFormat.ToDisplayFloatOptional((double)e.Value);
            }
            else if (e.Value is int)
            {
                e.DisplayText = DisplayFormat.ToDisplay((int)e.Value);
            }
            else if (e.Value is DateTime)
            {
                e.DisplayText = DisplayFormat.ToDisplay((DateTime)e.Value);
            }
            else if (e.Value is string)
            {
                // Other string values are passed through the tolerant display formatter rather
                // than shown as stored.
                e.DisplayText = DisplayFormat.ToTryParseDisplay(e.Value);
            }
        }
        #endregion

        #region SQLListUI_ColumnHeader
        /// <summary>
        /// Builds the SQL table's columns for the given job, then rebinds the grid and sets up the
        /// comment and SQLID columns. COLLECTION ORDER and SQLID always come first. Session trace
        /// jobs add their session columns next, followed by the job's display columns and a final
        /// USER COMMENTS column.
        /// </summary>
        private void SQLListUI_ColumnHeader(object SelectedInspJob)
        {
            try
            {
                grdSQLList.SuspendLayout();
                if (InspectorDataSet.Tables.Count > 0)
                {
                    if (tblSQLLIst != null)
                    {
                        var groupJob = (InspJob)SelectedInspJob;

                        // The old schema is removed, so columns from a previously shown job never
                        // carry over.
                        tblSQLList.Clear();
                        tblSQLList.Columns.Clear();
                        tblSQLList.Columns.Add("COLLECTION ORDER", typeof(double));
                        tblSQLList.Columns.Add("SQLID", typeof(double));

                        if (groupJob.InspType == TInspJobType.SessionTrace)
                        {
                            tblSQLList.Columns.Add("SID", typeof(double));
                            tblSQLList.Columns.Add("SCHEMANAME", typeof(string));
                            tblSQLList.Columns.Add("OSUSER", typeof(string));
                            tblSQLList.Columns.Add("TERMINAL", typeof(string));
                            tblSQLList.Columns.Add("PROGRAM", typeof(string));
                        }

                        for (var intI = 0; intI < groupJob.DisplayColName.Count; intI++)
                        {
                            // SQL_TEXT is the only display column not added. Other columns are
                            // numeric when their type code equals the job's NumColSymbol and text
                            // otherwise.
                            if (groupJob.DisplayColName[intI].ToString() != "SQL_TEXT")
                            {
                                if (groupJob.DisplayColType[intI] == groupJob.NumColSymbol)
                                {
                                    tblSQLList.Columns.Add(groupJob.DisplayColName[intI].ToString(), typeof(double));
                                }
                                else
                                {
                                    tblSQLList.Columns.Add(groupJob.DisplayColName[intI].ToString(), typeof(string));
                                }
                            }

                            // These raw ID columns also get a separate readable column with a
                            // spaced name. SQLListUI_Statistics fills COMMAND TYPE by converting
                            // the statement type, and the display handler formats it.
                            if (groupJob.DisplayColName[intI].ToString() == "PARSING_USER_ID")
                            {
                                tblSQLList.Columns.Add("PARSING USER", typeof(string));
                            }
                            else if (groupJob.DisplayColName[intI].ToString() == "PARSING_SCHEMA_ID")
                            {
                                //20 Sept 2010: Query the SHARED_POOL view will not return SCHEMA_NAME. Use PARSING SCHEMA instead.
                                tblSQLList.Columns.Add("PARSING SCHEMA", typeof(string));
                            }
                            else if (groupJob.DisplayColName[intI].ToString() == "COMMAND_TYPE")
                            {
                                tblSQLList.Columns.Add("COMMAND TYPE", typeof(string));
                            }
                            else if (groupJob.DisplayColName[intI].ToString() == "CON_ID")
                            {
                                tblSQLList.Columns.Add("CONTAINER", typeof(string));
                            }
                        }

                        //5928881 Inspector, In the SQL List, User Comments field should be editable
                        tblSQLList.Columns.Add("USER COMMENTS", typeof(string));


                        // Binding must happen before the column setup below, because that setup
                        // looks up the grid columns created by the binding.
                        SetSQLDataSource(); //Reset grdSQLList DataSource
                        grdSQLList.RefreshDataSource();

                        SQLListUI_SetSQLListUserCommentGridColumnProperty();	//5928881 Inspector, In the SQL List, User Comments field should be editable
                    }
                }
            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
            finally
            {
                grdSQLList.ResumeLayout();
            }
        }
        #endregion

        /// <summary>
        /// Sets up the grid columns created from the SQL table. USER COMMENTS gets the memo editor,
        /// is editable and starts hidden. SQLID is hidden and removed from the customization form,
        /// so the user cannot show it from there.
        /// </summary>
        private void SQLListUI_SetSQLListUserCommentGridColumnProperty()
        {
            //5928881 Inspector, In the SQL List, User Comments field should be editable
            try
            {
                GridView gridView = grdSQLList.MainView as GridView;
                // ColumnByFieldName returns null for a field that is absent, and Contains(null) is
                // false, so a missing column is simply skipped.
                if (gridView.Columns.Contains(gridView.Columns.ColumnByFieldName("USER COMMENTS")))
                {
                    GridColumn gridColumn = gridView.Columns.ColumnByFieldName("USER COMMENTS");
                    gridColumn.Caption = LocalizeColumn.ToDisplay("USER COMMENTS");
                    gridColumn.ColumnEdit = this.repositoryItemMemoExEdit_SQLListUserComments;
                    gridColumn.FieldName = "USER COMMENTS";
                    gridColumn.Visible = false;
                    gridColumn.OptionsColumn.ReadOnly = false;
                }
                if (gridView.Columns.Contains(gridView.Columns.ColumnByFieldName("SQLID")))
                {
                    GridColumn gridColumn = gridView.Columns.ColumnByFieldName("SQLID");
                    gridColumn.Visible = false;                   //6944716 SQLID column should be hidden
                    gridColumn.OptionsColumn.ShowInCustomizationForm = false;
                }
            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
        }
    }
}
