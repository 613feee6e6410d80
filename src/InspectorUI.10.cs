using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Quest.Tuning.Common;
using Quest.Tuning.Common.Business;
using Quest.Tuning.Common.Foundation;
using Quest.Tuning.Oracle.Common;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.FilterEditor;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using Quest.Tuning.Oracle.ConnectionPoolWrapper;
using Quest.Tuning.Oracle.Queue;
using Quest.Tuning.Common.DevExpressCtrls;

namespace Quest.Tuning.Oracle.Inspector
{
    /// <summary>
    /// Summary description for InspectorUI.
    /// </summary>
    public partial class InspectorUI : BaseUserControl
    {
        #region Main grid SQL list option
        /// <summary>
        /// Opens a column selector seeded from the SQL list grid's columns, active filter string
        /// and filter columns. On OK it previews a report of the inspected SQL table with the
        /// chosen columns and filter, for the current job and group.
        /// </summary>
        private void btnReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (frmInspectorSQLReportColumnSelector lfrmExportColumnSelector = new frmInspectorSQLReportColumnSelector(grdViewSQLList.Columns, grdViewSQLList.ActiveFilterString, new ViewFilterColumnCollection(grdViewSQLList)))
            {
                try
                {
                    // Cancelling the selector ends here, so no usage is recorded and no report is
                    // built.
                    if (lfrmExportColumnSelector.ShowDialog(this) == DialogResult.OK)
                    {
                        // Usage is recorded before the report is constructed, so it counts each
                        // confirmed report request.
                        UsageStatistics_InspectSGA_Report();
                        using (frmInspectedSQLReport lSQLReport = new frmInspectedSQLReport(this.tblSQLLIst, lfrmExportColumnSelector.FilterCriteria, lfrmExportColumnSelector.arySQLDisplayColumn, CurrentSelectedJob, FCurrentGroup.GroupName, FCurrentGroup.GroupID))
                        {
                            // The handler is attached before the preview opens, so the report can
                            // call back into GetSQLDetailForReport for per-statement detail while
                            // it renders.
                            lSQLReport.OnGetSQLDetailForReport += new frmInspectedSQLReport.GetSQLDetailEventHandler(this.GetSQLDetailForReport);
                            lSQLReport.ShowPreviewDialogCustom();
                        }
                    }
                }
                finally
                {
                    lfrmExportColumnSelector.Dispose();
                }
            }
        }
        #endregion

        #region grpviewJobList


        /// <summary>
        /// Packages the job focused in the job grid, within the selected group, as a single scan
        /// job. It then hands that job to the controller as an optimize-in-queue action.
        /// </summary>
        private void SendToBatchOptimizer_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Returns silently when the Optimize action is not allowed for the current job.
            if (!IsActionAllowed(TInspectorJobListAction.Optimize, TInspJobActionScope.Current))
            {
                return;
            }
            string connProfile = ucGroupListCtrl.SelectedGroup.ConnectionProfile;
            // The parsing schema is resolved from the selected group's connection profile, the
            // same profile later attached to the JobInfo.
            string parsingSchema = TConnectionManager.GetCurrentSchema(connProfile);
            CommonScanJob job = new CommonScanJob();
            job.JobID = -1;
            job.JobType = TCommonScanJobType.ExplorerInspector;
            job.FromGroupID = ucGroupListCtrl.SelectedGroup.GroupID.ToString();
            // The source job ID and the job name both come from the job grid's focused row.
            job.FromJobID = grdViewJobList.GetRowCellValue(grdViewJobList.FocusedRowHandle, grdViewJobList.Columns["JobID"]).ToString();
            job.Name = grdViewJobList.GetDataRow(grdViewJobList.FocusedRowHandle)[InspectorName].ToString();
            job.ParsingSchema = parsingSchema;
            job.EliminSQL = 0;
            job.PathORSchema = ucGroupListCtrl.SelectedGroup.GroupName;
            CommonScanGroup lScanGroup = new CommonScanGroup();
            lScanGroup.GroupSource = TGroupSource.ExplorerInspector;
            // The directory and file extensions come from the shared TParaQueue instance, so the
            // job definition uses the queue's own locations and naming.
            lScanGroup.GroupPath = TParaQueue.Instance.QueueDataDirectory;
            lScanGroup.JobDefFileExt = TParaQueue.Instance.JobDefFileExt;
            lScanGroup.SpoolFileExt = TParaQueue.Instance.SpoolFileExt;
            lScanGroup.CommonScanJobs.Add(job);
            List<JobInfo> lJobInfo = new List<JobInfo>();
            JobInfo lNewJobInfo = new JobInfo();
            lNewJobInfo.SubmittedBy = TBaseCommon.ProductModule.Comparison;
            // The scan group, holding this one job, is serialized to XML and carried as the
            // JobInfo's scan buffer.
            lNewJobInfo.ScanBuffer = lScanGroup.toXML();
            lNewJobInfo.ConnectionProfile = connProfile;

            lJobInfo.Add(lNewJobInfo);
            // If no controller handler is attached, the job is built but nothing is dispatched.
            if (ExecuteInController != null)
            {
                ExecuteInController_Dispatcher(TInspectorUIAction.OptimizeJobInQueue, lJobInfo);
            }
        }



        /// <summary>
        /// Fills the unbound status-icon column of the job grid. It reads each row's Status value
        /// and returns the image bytes from GetStatusImage. Rows that are not DataRowViews leave
        /// the value unset.
        /// </summary>
        private void grdViewJobList_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            DataRowView drv = e.Row as DataRowView;
            if (drv == null) return;
            DataRow dr = drv.Row;
            if (dr == null) return;
            // A DBNull status is treated as InspectJobNoAction.
            TInspJobStatus status = dr[Status] == DBNull.Value ? TInspJobStatus.InspectJobNoAction : (TInspJobStatus)dr[Status];
            e.Value = GetStatusImage(status);
        }
        /// <summary>
        /// Maps a job status to an icon index and returns that icon's image bytes. Completed,
        /// AlreadyCompleted and PartiallyCompleted share Completed_OK. MonitorJobRunning, Scheduled
        /// and Stopped each get their own icon. NoAction, Running, Failed, Optimized and any
        /// unlisted status keep the starting index.
        /// </summary>
        private byte[] GetStatusImage(TInspJobStatus st)
        {
            // This starting index is what reaches GetStatusImageByteArray when no case below
            // assigns one.
            TJobStatus_Image.StatusImageIdx statusImageIndex = (TJobStatus_Image.StatusImageIdx)(-1);

            switch (st)
            {
                case TInspJobStatus.InspectJobNoAction:
                    break;
                case TInspJobStatus.InspectJobRunning:
                    break;
                case TInspJobStatus.InspectJobCompleted:
                    statusImageIndex = TJobStatus_Image.StatusImageIdx.Completed_OK;
                    break;
                case TInspJobStatus.InspectJobAlreadyCompleted:
                    statusImageIndex = TJobStatus_Image.StatusImageIdx.Completed_OK;
                    break;
                case TInspJobStatus.MonitorJobRunning:
                    statusImageIndex = TJobStatus_Image.StatusImageIdx.Running;
                    break;
                case TInspJobStatus.InspectJobScheduled:
                    statusImageIndex = TJobStatus_Image.StatusImageIdx.Scheduled;
                    break;
                case TInspJobStatus.InspectJobFailed:
                    break;
                case TInspJobStatus.InspectJobOptimized:
                    break;
                case TInspJobStatus.InspectJobStopped:
                    statusImageIndex = TJobStatus_Image.StatusImageIdx.InspectStopped;
                    break;
                case TInspJobStatus.InspectJobPartiallyCompleted:
                    statusImageIndex = TJobStatus_Image.StatusImageIdx.Completed_OK;
                    break;
            }

            return TJobStatus_Image.GetStatusImageByteArray(statusImageIndex);
        }
        
        /// <summary>
        /// Shows hover hints on the job grid. The inspector name cell shows a hint that depends on
        /// the inspector type and includes the name. The note cell shows the status text. Any other
        /// column hides the hint.
        /// </summary>
        private void grdViewJobList_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            GridView view = sender as GridView;
            GridHitInfo info = view.CalcHitInfo(e.X, e.Y);
            // Only points inside a row over a column are handled; elsewhere the current hint is
            // left unchanged.
            if (info.InRow && info.Column != null)
            {
                DataRow row = view.GetDataRow(info.RowHandle);
                if (row == null) return;
                if (info.Column.Name == grdColInspectorName.Name)
                {
                    // PreMouseHoverRowHandler holds the last hovered row. Moving to a different
                    // row hides the old hint first, so it does not linger for the previous row.
                    if (info.RowHandle != PreMouseHoverRowHandler)
                    {
                        toolTip.HideHint();
                        PreMouseHoverRowHandler = info.RowHandle;
                    }
                    string toolTipContent = string.Empty;
                    // Only EM and Snapshot inspectors get a name hint. For any other type the
                    // method returns before showing anything.
                    TInspJobType  TIsJobtype = (TInspJobType)Convert.ToInt32(row["InspectorType"]);
                    switch (TIsJobtype)
                    {
                        case TInspJobType.EM:
                            toolTipContent = string.Format(rcInspectorUI.TInspectorNameHint_Monitor, row["InspectorName"]);
                            break;
                        case TInspJobType.Snapshot:
                            toolTipContent = string.Format(rcInspectorUI.TInspectorNameHint_Snapshot, row["InspectorName"]);
                            break;
                        default:
                            return;
                    }
                    toolTip.ShowHint(toolTipContent);
                }
                else if (info.Column.Name == grdColNote.Name)
                {
                    if (info.RowHandle != PreMouseHoverRowHandler)
                    {
                        toolTip.HideHint();
                        PreMouseHoverRowHandler = info.RowHandle;
                    }
                    string toolTipContent = string.Empty;
                    // A DBNull status is InspectJobNoAction, as in the icon column.
                    TInspJobStatus status = row[Status] == DBNull.Value ? TInspJobStatus.InspectJobNoAction : (TInspJobStatus)(int)row[Status];
                    // Only statuses that also have their own icon produce hint text. For NoAction,
                    // Running and any other status the text stays empty and no hint is shown.
                    switch (status)
                    {
                        case TInspJobStatus.InspectJobCompleted:
                        case TInspJobStatus.InspectJobAlreadyCompleted:
                        case TInspJobStatus.MonitorJobRunning:
                        case TInspJobStatus.InspectJobScheduled:
                        case TInspJobStatus.InspectJobStopped:
                        case TInspJobStatus.InspectJobPartiallyCompleted:
                            toolTipContent = TInspJobStatus_ToString.Text(status);
                            break;
                        case TInspJobStatus.InspectJobNoAction:
                        case TInspJobStatus.InspectJobRunning:
                        default:
                            break;
                    }
                    if (toolTipContent != string.Empty)
                        toolTip.ShowHint(toolTipContent);
                }
                else
                {
                    toolTip.HideHint();
                }
            }
        }

        #endregion
        private void panelControl3_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Shows a column's caption as a hint while the pointer is over the SQL list grid's column
        /// header panel.
        /// </summary>
        private void grdViewSQLList_MouseMove(object sender, MouseEventArgs e)
        {

            if (grdViewSQLList.GridControl != null)
            {

                // The position comes from the current cursor converted to grid client coordinates,
                // not from the event arguments.
                GridHitInfo hitInfo = grdViewSQLList.CalcHitInfo(grdViewSQLList.GridControl.PointToClient(Control.MousePosition));
                if (hitInfo.InColumnPanel && hitInfo.Column != null)
                {

                    // The tooltip controller is created on first use and reused on later moves.
                    if (grdInspectJobs.ToolTipController == null)
                        grdInspectJobs.ToolTipController = new ToolTipController();

                    grdInspectJobs.ToolTipController.ShowHint(hitInfo.Column.Caption);
                }
            }
        }

        #region Public methods
        /// <summary>
        /// Attaches the status bar to the given panel. SetProgressbarVisible and SetDisplayText
        /// below forward to the same StatusBar.
        /// </summary>
        public void StartStatusBar(DevExpress.XtraEditors.PanelControl aPanel)
        {
            StatusBar.On(aPanel);
        }
        public void SetProgressbarVisible(bool b)
        {
            StatusBar.SetProgressbarVisible(b);
        }

        /// <summary>
        /// Sets the text of the status bar label identified by Label.
        /// </summary>
        public void SetDisplayText(TStatusBarID Label, string value)
        {
            StatusBar.SetDisplayText(Label, value);
        }
        #endregion
    }
}
