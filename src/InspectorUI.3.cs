/*
 * Shows inspector jobs and their SQL in grids and keeps the tables behind them in step with job
 * and SQL objects sent back from a controller. Those objects arrive typed as object, so the same
 * methods can be passed as delegates to Control.Invoke and run on the grid's thread. The
 * InspectorDT methods find job rows in tblInspectorJob by JobID, write display-formatted values
 * and rebind grdInspectJobs; the custom cell painter then reads the Status and PercentageCompleted
 * values they stored. Each job row also holds a JobProcessing list that the progress methods add
 * to and remove from. Update and progress calls skip a JobID that has no row yet, so
 * InspectorDT_AddJob must have added the row before they have any effect.
 */
namespace Quest.Tuning.Oracle.Inspector {
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using Quest.Tuning.Common;
    using Quest.Tuning.Common.DebugLog;
    using Quest.Tuning.Common.Business.DebugLog;
    using Quest.Tuning.Oracle.Common;
    using Quest.Tuning.Oracle.ConnectionPoolWrapper;
    using Quest.Tuning.MessageBox;
    using SQLEditor = ActiproSoftware.SyntaxEditor;

    public partial class InspectorUI : Quest.Tuning.Common.BaseUserControl {

        /// <summary>
        /// Paints the inspector-name and status cells of the job grid and leaves every other column
        /// to the grid's own painting. Wherever this handler draws text itself it also sets
        /// DisplayText to empty, because e.Handled is never set and the grid still paints the cell
        /// text after this handler returns. Any exception is shown to the user as an error message
        /// rather than raised.
        /// </summary>
        private void grdViewJobList_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e) {
            try {
                // Negative handles are group or other non-data rows, which have no DataRow behind
                // them.
                if (e.RowHandle < 0) {
                    return;
                }

                if (e.Column == null) {
                    return;
                }

                DataRow row = grdViewJobList.GetDataRow(e.RowHandle);
                if (row != null) {
                    // Draws the image for the job's type at the cell's top-left corner, then the
                    // job name to its right. The image index matches the one InspectorDT_AddJob
                    // and InspectorDT_UpdateJob store in InspectorTypeImage: 0 for SQLPerformance
                    // and 1 for Snapshot.
                    if (e.Column == grdColInspectorName) {
                        string inspName = string.Empty;
                        TInspJobType inspJobType = (TInspJobType)Convert.ToInt32(row["InspectorType"]);

                        switch (inspJobType) {
                            case TInspJobType.SQLPerformance: {
                                    e.Graphics.DrawImageUnscaled(this.iglInspectorType.Images[0], e.Bounds.Location);
                                    inspName = row["InspectorName"].ToString();
                                    break;
                                }

                            case TInspJobType.Snapshot: {
                                    e.Graphics.DrawImageUnscaled(this.iglInspectorType.Images[1], e.Bounds.Location);
                                    inspName = row["InspectorName"].ToString();
                                    break;
                                }

                            // A job of type None gets no image and no custom text, so the grid
                            // paints the cell normally.
                            case TInspJobType.None: {
                                    return;
                            }
                        }

                        // From here on, the text for the other two types is drawn by hand.
                        e.DisplayText = "";

                        // Keeps 18 pixels at the left for the image drawn at e.Bounds.Location.
                        Rectangle rect = e.Bounds;
                        rect.X = rect.X + 18;
                        rect.Width = rect.Width - 18;

                        // Centres the name vertically in the narrowed rectangle.
                        using (StringFormat sf = new StringFormat()) {
                            sf.LineAlignment = StringAlignment.Center;
                            e.Appearance.DrawString(e.Cache, inspName, rect, sf);
                        }
                    }
                    else if ((e.Column == grdColStatus) && row[Status] != null) {
                        // The status text is drawn in the same narrowed rectangle as the name
                        // column, leaving the first 18 pixels blank.
                        Rectangle rect = e.Bounds;
                        rect.X = rect.X + 18;
                        rect.Width = rect.Width - 18;

                        // The stored status is the int that InspectorDT_AddJob and
                        // InspectorDT_UpdateJob write from TInspJobStatus.
                        TInspJobStatus js = (TInspJobStatus)((int)row[Status]);

                        switch (js) {
                            // For a running job, the text depends on the stored progress. Zero or
                            // more is drawn with the _01Percent resource format, with the status
                            // text as argument 0 and the percentage as argument 1, so Analyzing at
                            // 35 becomes that format filled with the Analyzing text and "35". A
                            // negative value draws the status text alone.
                            case TInspJobStatus.Analyzing:
                            case TInspJobStatus.Optimizing: {
                                    int progressPercentage = (int)row[PercentageCompleted];
                                    if (progressPercentage == 0) {
                                        e.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
                                        string text = string.Format(rcInspectorUI._01Percent, TInspJobStatus_ToString.Text(js), progressPercentage.ToString());
                                        e.DisplayText = string.Empty;

                                        // The focused row gets white text and every other row
                                        // black, in each case that draws text.
                                        if (e.RowHandle == grdViewJobList.FocusedRowHandle)
                                            e.Appearance.ForeColor = Color.White;
                                        else
                                            e.Appearance.ForeColor = Color.Black;

                                        e.Appearance.DrawString(e.Cache, text, rect);
                                    }
                                    else if (progressPercentage > 0) {
                                        if (progressPercentage < 1) {
                                            progressPercentage = 1;
                                        }

                                        e.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
                                        string text = string.Format(rcInspectorUI._01Percent, TInspJobStatus_ToString.Text(js), progressPercentage.ToString());

                                        if (e.RowHandle == grdViewJobList.FocusedRowHandle)
                                            e.Appearance.ForeColor = Color.White;
                                        else
                                            e.Appearance.ForeColor = Color.Black;

                                        e.DisplayText = string.Empty;
                                        e.Appearance.DrawString(e.Cache, text, rect);
                                    }
                                    else {
                                        e.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
                                        string text = TInspJobStatus_ToString.Text(js);

                                        if (e.RowHandle == grdViewJobList.FocusedRowHandle)
                                            e.Appearance.ForeColor = Color.White;
                                        else
                                            e.Appearance.ForeColor = Color.Black;

                                        e.DisplayText = string.Empty;
                                        e.Appearance.DrawString(e.Cache, text, rect);
                                    }

                                    break;
                                }

                            // A completed job shows only its status text; the adjusted percentage
                            // does not appear in what is drawn.
                            case TInspJobStatus.Completed: {

                                    int progressPercentage = (int)row[PercentageCompleted];

                                    if (progressPercentage < 1 || progressPercentage > 14) {
                                        progressPercentage = 1;
                                    }

                                    e.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
                                    e.DisplayText = string.Empty;
                                    string text = TInspJobStatus_ToString.Text(js);

                                    if (e.RowHandle == grdViewJobList.FocusedRowHandle)
                                        e.Appearance.ForeColor = Color.White;
                                    else
                                        e.Appearance.ForeColor = Color.Black;

                                    e.Appearance.DrawString(e.Cache, text, rect);
                                    break;
                                }

                            // Cancelled jobs only change colour: DisplayText is left as it is, so
                            // the grid paints its usual text in red.
                            case TInspJobStatus.Canceled: {
                                    e.Appearance.ForeColor = Color.Red;
                                    break;
                                }

                            // Any other status keeps the grid's own text and only sets the colour
                            // by focus.
                            default: {
                                    if (e.RowHandle == grdViewJobList.FocusedRowHandle)
                                        e.Appearance.ForeColor = Color.White;
                                    else
                                        e.Appearance.ForeColor = Color.Black;

                                    break;
                                }
                        }
                    }
                }
            }
            catch (Exception ex) {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Each change of the focused SQL row is logged as a user action and then reloads the
        /// detail for that SQL through GetSQLDetailFromController.
        /// </summary>
        private void grdViewSQLList_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
            try {
                TLogMessage.SendLog(LogCategory.Action, "grdViewSQLList_FocusedRowChanged");
                GetSQLDetailFromController();
            }
            catch (Exception ex) {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Saves a user comment typed into the SQL list. The new comment goes to the controller as
        /// a JobGroup holding one InspJob that holds one InspSQL. When the controller returns the
        /// changed SQL, the comment is copied into both the SQL table and the cached SQLList.
        /// </summary>
        private void repositoryItemMemoExEdit_SQLListUserComments_EditValueChanging(object sender, ChangingEventArgs e) {
            try {
                // Values are compared as strings. An edit whose text does not change is cancelled,
                // so an edit event with no real change sends nothing to the controller.
                if (e.NewValue.ToString() != e.OldValue.ToString()) {
                    // The edit needs a selected group, a focused job row and a focused SQL row. If
                    // any of them is missing, the edit is still accepted in the editor but nothing
                    // is sent or stored.
                    if (ucGroupListCtrl.SelectedGroup != null && grdViewJobList.FocusedRowHandle >= 0 && grdViewSQLList.FocusedRowHandle >= 0) {
                        string jobID = grdViewJobList.GetDataRow(grdViewJobList.FocusedRowHandle)["JobID"].ToString();

                        if (!IsNull_ExecuteInController && grdViewSQLList.GetFocusedRowCellValue("SQLID") != null) {
                            JobGroup jobGroupOp = new JobGroup();
                            jobGroupOp.GroupID = ucGroupListCtrl.SelectedGroup.GroupID;
                            InspJob jobOp = new InspJob {
                                JobID = jobID
                            };

                            InspSQL sqlOp = new InspSQL {
                                SQLID = grdViewSQLList.GetFocusedRowCellValue("SQLID").ToString(),
                                UserComment = e.NewValue.ToString()
                            };

                            jobOp.SQLs.AddJobSQL(sqlOp);
                            // The job is keyed by its JobID parsed as an int, so a JobID that is
                            // not a number throws here and is reported by the catch below.
                            jobGroupOp.Jobs.JobCollection.Add(Convert.ToInt32(jobOp.JobID), jobOp);

                            // The controller's result is cast to InspSQL. Null means there is
                            // nothing to apply, and the local tables stay as they are.
                            InspSQL sqlRes = (InspSQL)ExecuteInController(TInspectorUIAction.ModifyJobSQL, jobGroupOp);
                            if (sqlRes != null && grdSQLList.IsHandleCreated) {
                                // Puts the typed comment on the result, so the table and cache
                                // below show exactly what the user entered.
                                sqlRes.UserComment = sqlOp.UserComment;
                                // Invoke runs SQLListDT_ModifySQL on the thread that owns
                                // grdSQLList and waits for it. The IsHandleCreated check above is
                                // needed because Invoke cannot marshal to a control that has no
                                // window handle yet.
                                grdSQLList.Invoke(new delegate_SQLListUI_Update(SQLListDT_ModifySQL), new object[] { sqlRes });

                                // Searches the keys for the one equal to the numeric SQLID and
                                // updates that cached entry only. With no match, the cache is left
                                // unchanged.
                                foreach (int key in this.SQLList.JobSQLCollection.Keys) {
                                    if (key == Convert.ToInt32(sqlOp.SQLID)) {
                                        ((InspSQL)this.SQLList[key]).UserComment = sqlRes.UserComment;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                else {
                    e.Cancel = true;
                }
            }
            catch (Exception ex) {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
        }

        private void syeSQLTextEditor_OnClickOpenSQLinSQLInspector() {
        }

        /// <summary>
        /// Each of these editor button handlers forwards to Action_OnSQL with the
        /// TInspectorSQLAction that matches its button.
        /// </summary>
        private void syeSQLTextEditor_OnClickOptimizeInOptimizationQueueBtn() {
            this.Action_OnSQL(InspectorUI.TInspectorSQLAction.OptimizeSQLInQueue);
        }

        private void syeSQLTextEditor_OnClickOptimizeInSQLabBtn() {
            this.Action_OnSQL(InspectorUI.TInspectorSQLAction.OptimizeSQLInSQLab);
        }

        private void syeSQLTextEditor_OnClickOptimizeInSQLabBaselineBtn() {
            this.Action_OnSQL(InspectorUI.TInspectorSQLAction.OptimizeSQLInSQLabBaseline);
        }

        /// <summary>
        /// Applies a partial update from an InspJob to the job's existing row. Each field is
        /// written only when it holds a real value: a None status or type, a null description,
        /// DateTime.MinValue, a negative SQL count and a Processed value of -1 all mean "leave as
        /// is". A JobID with no row is ignored. Rows.Find looks up the table's primary key, so
        /// tblInspectorJob must have JobID as its key.
        /// </summary>
        private void InspectorDT_UpdateJob(object aInspJob) {
            if (this.grdViewJobList != null && tblInspectorJob != null) {
                InspJob jobOp = (InspJob)aInspJob;
                DataRow row = tblInspectorJob.Rows.Find(jobOp.JobID);

                if (row != null) {
                    if (jobOp.InspStatus != TInspJobStatus.None) {
                        row["Status"] = (int)jobOp.InspStatus;
                    }

                    if (jobOp.InspDesc != null) {
                        row["Description"] = jobOp.InspDesc;
                    }

                    // StartTime shows the ad hoc resource text when the job is ad hoc. Otherwise a
                    // snapshot shows its SnapshotTime and any other type shows StartAt, and each
                    // of these is written only when it is set.
                    if (jobOp.InspType == TInspJobType.Snapshot) {
                        if (InspJob.IntToBool(jobOp.AdHocSnapshot, false))
                            row["StartTime"] = rcInspectorUI.Adhoc;
                        else if (jobOp.SnapshotTime != DateTime.MinValue)
                            row["StartTime"] = DisplayFormat.ToDisplay(jobOp.SnapshotTime);
                    }
                    else {
                        if (InspJob.IntToBool(jobOp.AdHocSnapshot, false))
                            row["StartTime"] = rcInspectorUI.Adhoc;
                        else if (jobOp.StartAt != DateTime.MinValue)
                            row["StartTime"] = DisplayFormat.ToDisplay(jobOp.StartAt);
                    }

                    // A snapshot has no meaningful end, so once an EndAt arrives its EndTime is
                    // blanked; other types show the formatted EndAt.
                    if (jobOp.EndAt != DateTime.MinValue) {
                        if (jobOp.InspType == TInspJobType.Snapshot) {
                            row["EndTime"] = string.Empty;
                        }
                        else {
                            if (jobOp.EndAt != DateTime.MinValue) {
                                row["EndTime"] = DisplayFormat.ToDisplay(jobOp.EndAt);
                            }
                        }
                    }

                    if (jobOp.InspType != TInspJobType.None) {
                        row["InspectorType"] = jobOp.InspType;
                    }

                    if (jobOp.LastModified != DateTime.MinValue) {
                        row["LastModified"] = DisplayFormat.ToDisplay(jobOp.LastModified);
                    }

                    if (jobOp.SQLInspected >= 0) {
                        row["NoOfSQL"] = jobOp.SQLInspected;
                    }

                    // Keeps the stored image in line with the type, using the same indexes the
                    // cell painter uses.
                    if (jobOp.InspType != TInspJobType.None) {
                        if (jobOp.InspType == TInspJobType.SQLPerformance) {
                            row["InspectorTypeImage"] = this.iglInspectorType.Images[0];
                        }
                        else if (jobOp.InspType == TInspJobType.Snapshot) {
                            row["InspectorTypeImage"] = this.iglInspectorType.Images[1];
                        }
                    }

                    // PercentageCompleted feeds the progress text drawn by
                    // grdViewJobList_CustomDrawCell.
                    if (jobOp.Processed != -1) {
                            row["PercentageCompleted"] = jobOp.Processed;
                    }

                    // Rebinding and refreshing make the grid repaint the changed row straight
                    // away.
                    this.grdInspectJobs.DataSource = tblInspectorJob;
                    grdViewJobList.RefreshData();
                    grdInspectJobs.Refresh();
                }
            }
        }

        /// <summary>
        /// Adds a row for a job returned by a job-list request and registers the job in JobList.
        /// Stale results, jobs already in the table and failures end the method early; a failure is
        /// reported as an error message.
        /// </summary>
        private void InspectorDT_AddJob(object aAddJob) {
            try {
                string orderByIndication = "";
                InspJob jobOp = (InspJob)aAddJob;

                // A CommandTime of -1 means the job is not tied to a request and is always added.
                // Otherwise it must match the latest GetGroupJobs stamp in FActionTime; if the
                // stamp is now 7, a job tagged 5 is dropped, and so is every tagged job when no
                // stamp is recorded (-1).
                if (jobOp.CommandTime != -1) {
                    long curTime = this.FActionTime
                    .GetActionTimeStamp(TInspectorUIAction.GetGroupJobs);
                    if (curTime == -1 || curTime != jobOp.CommandTime) {
                        return;
                    }
                }

                // The row is only added to the table further down. When the duplicate check
                // returns early, this row stays detached and is discarded.
                DataRow newRow = tblInspectorJob.NewRow();

                // A JobID already in the table is never added twice.
                if (this.tblInspectorJob.Rows.Find(jobOp.JobID) != null) {
                    return;
                }

                newRow["JobID"] = jobOp.JobID;
                newRow["InspectorName"] = jobOp.InspName;
                newRow["Status"] = (int)jobOp.InspStatus;
                newRow["Description"] = jobOp.InspDesc;

                // StartTime follows the same rules as in InspectorDT_UpdateJob, except that here
                // the chosen time is written even when it is DateTime.MinValue.
                if (jobOp.InspType == TInspJobType.Snapshot) {
                    if (InspJob.IntToBool(jobOp.AdHocSnapshot, false))
                        newRow["StartTime"] = rcInspectorUI.Adhoc;
                    else
                        newRow["StartTime"] = DisplayFormat.ToDisplay(jobOp.SnapshotTime);
                }
                else {
                    if (InspJob.IntToBool(jobOp.AdHocSnapshot, false))
                        newRow["StartTime"] = rcInspectorUI.Adhoc;
                    else
                        newRow["StartTime"] = DisplayFormat.ToDisplay(jobOp.StartAt);
                }

                // A snapshot, or a job with no end time yet, gets an empty EndTime.
                if (jobOp.InspType == TInspJobType.Snapshot
                    || jobOp.EndAt == DateTime.MinValue) {
                    newRow["EndTime"] = "";
                }
                else {
                    newRow["EndTime"] = DisplayFormat.ToDisplay(jobOp.EndAt);
                }

                newRow["InspectorType"] = jobOp.InspType;
                newRow["LastModified"] = DisplayFormat.ToDisplay(jobOp.LastModified);

                if (jobOp.SQLInspected >= 0) {
                    newRow["NoOfSQL"] = jobOp.SQLInspected;
                }

                if (jobOp.InspType == TInspJobType.SQLPerformance) {
                    newRow["InspectorTypeImage"] = this.iglInspectorType.Images[0];
                }
                else if (jobOp.InspType == TInspJobType.Snapshot) {
                    newRow["InspectorTypeImage"] = this.iglInspectorType.Images[1];
                }

                // Builds the order-by text by joining, with no separator, each localised column
                // name and its direction resource. "A" means ascending and any other letter
                // descending, so columns X "A" and Y "D" give X, Asc, Y, Des. The loop indexes
                // OrderByColOrder by the position of each name, so it needs at least as many
                // orders as names.
                for (int i = 0; i < jobOp.OrderByColName.Count; i++) {
                    orderByIndication += LocalizeColumn.ToDisplay(jobOp.OrderByColName[i]);
                    if (jobOp.OrderByColOrder[i].ToString() == "A")
                        orderByIndication += rcInspectorUI.SortOrder_Asc;
                    else
                        orderByIndication += rcInspectorUI.SortOrder_Des;
                }

                if (!this.JobList.JobCollection.ContainsKey(Int32.Parse(jobOp.JobID))) {
                        this.JobList.AddJob((Job)jobOp);
                    }

                newRow["OrderBy"] = orderByIndication;
                // Each new row starts with its own empty processing list, which the progress
                // methods then change; rows without one are skipped by them.
                newRow["JobProcessing"] = new TListOfJobProcessing();
                newRow["PercentageCompleted"] = jobOp.Processed;
                newRow["AutoSendToOptimizer"] = InspJob.IntToBool(jobOp.AutoSendToOptimizer);
                // This later assignment replaces the display string written above, so the row
                // keeps the raw LastModified value.
                newRow["LastModified"] = jobOp.LastModified;
                tblInspectorJob.Rows.Add(newRow);

                grdInspectJobs.DataSource = tblInspectorJob;
                grdInspectJobs.Refresh();

                // The new row is the last one in the table, so its data-source index maps to its
                // row handle, which is then selected.
                grdViewJobList.SelectRow(grdViewJobList.GetRowHandle(tblInspectorJob.Rows.Count - 1));

                if (this.grdSQLList.IsHandleCreated && grdInspectJobs.IsHandleCreated) {
                    // Once a job has arrived, GettingSQLs is removed from every row's processing
                    // list, on the job grid's thread. Both grids need window handles for the
                    // Invoke to work.
                    this.grdInspectJobs.Invoke(new delegate_JobListUI_UpdateJobProgress(InspectorDT_RemoveAllJobProgress_Scope), TInspJobActionScope.All, new TListOfJobProcessing(TInspectorJobProcessing.GettingSQLs));
                }

                this.JobList.AddJob((Job)aAddJob);
            }
            catch (Exception ex) {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Empties the job table and the JobList cache together, then rebinds, so the grid and the
        /// cache do not fall out of step.
        /// </summary>
        private void InspectorDT_ClearJob() {
            try {
                this.tblInspectorJob.Clear();
                this.JobList.Clear();
                this.grdInspectJobs.DataSource = this.tblInspectorJob;
                this.grdViewJobList.RefreshData();
            }
            catch (Exception ex) {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Updates only the description, the auto-send flag and LastModified for the matching job,
        /// found by comparing JobID strings. Only the first match is changed, and an unknown JobID
        /// changes nothing.
        /// </summary>
        private void InspectorDT_ModifyJob(object aModifiedJob) {
            try {
                if (this.tblInspectorJob.Rows != null) {
                    InspJob jobOp = (InspJob)aModifiedJob;
                    // BeginLoadData pauses notifications, index upkeep and constraint checks while
                    // the row is edited, and EndLoadData turns them back on.
                    tblInspectorJob.BeginLoadData();
                    foreach (DataRow row in tblInspectorJob.Rows) {
                        if (row["JobID"].ToString() == jobOp.JobID) {
                            row["Description"] = jobOp.InspDesc;
                            row["AutoSendToOptimizer"] = InspJob.IntToBool(jobOp.AutoSendToOptimizer);
                            row["LastModified"] = DisplayFormat.ToDisplay(jobOp.LastModified);
                            break;
                        }
                    }

                    tblInspectorJob.EndLoadData();
                }

                this.grdInspectJobs.DataSource = tblInspectorJob;
                this.grdInspectJobs.Refresh();
            }
            catch (Exception ex) {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Copies the comment from an InspSQL into the USER COMMENTS cell of the first SQL row with
        /// the same SQLID. It runs through Invoke from the comment editor, so it executes on the
        /// grid's thread. Nothing happens while the data set has no tables or tblSQLList is null.
        /// </summary>
        private void SQLListDT_ModifySQL(object aModifiedSQL) {
            try {
                if ((this.InspectorDataSet.Tables.Count > 0) && (this.tblSQLList != null)) {
                    if (this.tblSQLList.Rows != null) {
                        for (int i = 0; i < tblSQLList.Rows.Count; i++) {
                            if (this.tblSQLList.Rows[i]["SQLID"].ToString() == ((InspSQL)aModifiedSQL).SQLID) {
                                this.tblSQLList.Rows[i]["USER COMMENTS"] = ((InspSQL)aModifiedSQL).UserComment;
                                break;
                            }
                        }
                    }

                    this.grdInspectJobs.DataSource = tblInspectorJob;
                    this.grdInspectJobs.Refresh();
                }
            }
            catch (Exception ex) {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Adds a processing state to one job's list. Add's return value is written back into the
        /// cell, so the row keeps whatever list Add returns. An unknown JobID or a row with no list
        /// changes nothing.
        /// </summary>
        private void InspectorDT_AddJobProgress_JobID(object aJobID, TListOfJobProcessing aJobProcess) {
            if (this.grdViewJobList != null && tblInspectorJob != null && aJobID != null) {
                String jobid = (String)aJobID;
                DataRow row = tblInspectorJob.Rows.Find(jobid);
                if (row != null) {
                    if (row[JobProcessing] != DBNull.Value) {
                        row[JobProcessing] = ((InspectorUI.TListOfJobProcessing)row[JobProcessing]).Add(aJobProcess);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a processing state either to every job row (scope All) or to the focused job only.
        /// With any other scope and no focused job, nothing changes.
        /// </summary>
        private void InspectorDT_AddJobProgress_Scope(object aScope, TListOfJobProcessing aJobProcess) {
            TInspJobActionScope scopeOp = (TInspJobActionScope)aScope;
            if (this.grdViewJobList != null && tblInspectorJob != null) {
                if (scopeOp == TInspJobActionScope.All) {
                    for (int i = 0; i < this.tblInspectorJob.Rows.Count; i++) {
                        // Deleted and detached rows are skipped, because reading a field of a
                        // deleted row throws.
                        if (tblInspectorJob.Rows[i] != null &&
                            tblInspectorJob.Rows[i].RowState != DataRowState.Deleted &&
                            tblInspectorJob.Rows[i].RowState != DataRowState.Detached) {
                            if (tblInspectorJob.Rows[i][JobProcessing] != DBNull.Value) {
                                tblInspectorJob.Rows[i][JobProcessing] = ((InspectorUI.TListOfJobProcessing)tblInspectorJob.Rows[i][JobProcessing]).Add(aJobProcess);
                            }
                        }
                    }
                }
                else {
                    // With any other scope, the focused row's JobID from the grid is used to find
                    // its DataRow by primary key.
                    if (this.grdViewJobList.GetFocusedRowCellValue(grdColJobID) != null) {
                        String jobid = this.grdViewJobList.GetFocusedRowCellValue(grdColJobID).ToString();
                        DataRow row = tblInspectorJob.Rows.Find(jobid);
                        if (row != null &&
                            row.RowState != DataRowState.Deleted &&
                            row.RowState != DataRowState.Detached) {
                            if (row[JobProcessing] != DBNull.Value) {
                                row[JobProcessing] = ((InspectorUI.TListOfJobProcessing)row[JobProcessing]).Add(aJobProcess);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes a processing state from one job's list. The result of Remove is not stored, so
        /// the cell keeps the same list object. Missing, deleted and detached rows are ignored.
        /// </summary>
        private void InspectorDT_RemoveJobProgress_JobID(object aJobID, TListOfJobProcessing aJobProcess) {
            if (this.grdViewJobList != null && tblInspectorJob != null && aJobID != null) {
                String jobid = (String)aJobID;
                DataRow row = tblInspectorJob.Rows.Find(jobid);
                if ((row == null) || (row.RowState == DataRowState.Deleted) || (row.RowState == DataRowState.Detached)) {
                    return;
                }
                if (row[JobProcessing] != DBNull.Value) {
                    ((InspectorUI.TListOfJobProcessing)row[JobProcessing]).Remove(aJobProcess);
                }
            }
        }

        /// <summary>
        /// Same as InspectorDT_RemoveJobProgress_JobID but calls RemoveAll on the job's list.
        /// </summary>
        private void InspectorDT_RemoveAllJobProgress_JobID(object aJobID, TListOfJobProcessing aJobProcess) {
            if (this.grdViewJobList != null && tblInspectorJob != null && aJobID != null) {
                String jobid = (String)aJobID;
                DataRow row = tblInspectorJob.Rows.Find(jobid);
                if ((row == null) || (row.RowState == DataRowState.Deleted) || (row.RowState == DataRowState.Detached)) {
                    return;
                }
                if (row[JobProcessing] != DBNull.Value) {
                    ((InspectorUI.TListOfJobProcessing)row[JobProcessing]).RemoveAll(aJobProcess);
                }
            }
        }

        /// <summary>
        /// Calls Remove on the processing list of every live job row (scope All) or of the focused
        /// job only. The work is wrapped in BeginLoadData/EndLoadData, which pause notifications
        /// while the rows are read.
        /// </summary>
        private void InspectorDT_RemoveJobProgress_Scope(object aScope, TListOfJobProcessing aJobProcess) {
            TInspJobActionScope scopeOp = (TInspJobActionScope)aScope;

            if (this.grdViewJobList != null && tblInspectorJob != null) {
                tblInspectorJob.BeginLoadData();
                if (scopeOp == TInspJobActionScope.All) {
                    foreach (DataRow row in tblInspectorJob.Rows) {
                        if (row != null &&
                            row.RowState != DataRowState.Deleted &&
                            row.RowState != DataRowState.Detached) {
                            if (row[JobProcessing] != DBNull.Value) {
                                ((InspectorUI.TListOfJobProcessing)row[JobProcessing]).Remove(aJobProcess);
                            }
                        }
                    }
                }
                else {
                    if (this.grdViewJobList.GetFocusedRowCellValue(grdColJobID) != null) {
                        String jobid = this.grdViewJobList.GetFocusedRowCellValue(grdColJobID).ToString();
                        DataRow row = tblInspectorJob.Rows.Find(jobid);
                        if (row != null &&
                            row.RowState != DataRowState.Deleted &&
                            row.RowState != DataRowState.Detached) {
                            if (row[JobProcessing] != DBNull.Value) {
                                ((InspectorUI.TListOfJobProcessing)row[JobProcessing]).Remove(aJobProcess);
                            }
                        }
                    }
                }
                tblInspectorJob.EndLoadData();
            }
        }

        /// <summary>
        /// Calls RemoveAll on the processing list of every live job row (scope All) or of the
        /// focused job only. InspectorDT_AddJob runs this through Invoke to clear GettingSQLs from
        /// all rows.
        /// </summary>
        private void InspectorDT_RemoveAllJobProgress_Scope(object aScope, TListOfJobProcessing aJobProcess) {
            TInspJobActionScope scopeOp = (TInspJobActionScope)aScope;
            if (this.grdViewJobList != null && tblInspectorJob != null) {
                if (scopeOp == TInspJobActionScope.All) {
                    for (int i = 0; i < this.tblInspectorJob.Rows.Count; i++) {
                        if (tblInspectorJob.Rows[i] != null &&
                            tblInspectorJob.Rows[i].RowState != DataRowState.Deleted &&
                            tblInspectorJob.Rows[i].RowState != DataRowState.Detached) {
                            if (tblInspectorJob.Rows[i][JobProcessing] != DBNull.Value) {
                                ((InspectorUI.TListOfJobProcessing)tblInspectorJob.Rows[i][JobProcessing]).RemoveAll(aJobProcess);
                            }
                        }
                    }
                }
                else {
                    // With no focused job row, only the All scope has any effect.
                    if (this.grdViewJobList.GetFocusedRowCellValue(grdColJobID) != null) {
                        String jobid = this.grdViewJobList.GetFocusedRowCellValue(grdColJobID).ToString();
                        DataRow row = tblInspectorJob.Rows.Find(jobid);
                        if (row != null &&
                            row.RowState != DataRowState.Deleted &&
                            row.RowState != DataRowState.Detached) {
                            if (row[JobProcessing] != DBNull.Value) {
                                ((InspectorUI.TListOfJobProcessing)row[JobProcessing]).RemoveAll(aJobProcess);
                            }
                        }
                    }
                }
            }
        }
    }
}
