/*
 * Builds a printable report of the SQL statements an inspector job collected, one detail band for
 * each statement. Before the report prints, its BeforePrint handler passes the grid's SQL IDs, in
 * view order, to OnGetSQLDetailForReport. The plans, plan statuses and SQL texts that come back
 * are stored in three parallel lists, and the plan list becomes the DataSource. Each pass of
 * Detail_BeforePrint then reads one index, FCount, from those lists and from the grid, and
 * advances it. Band and label handlers switch the thread UI culture and the resource classes to
 * ReportCurrentUICulture before printing and back to SystemCurrentUICulture afterwards, but only
 * when a language name is set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Imaging;
using System.Threading;
using Quest.Tuning.Common;
using Quest.Tuning.Oracle.Common;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.XtraGrid.Columns;

namespace Quest.Tuning.Oracle.Inspector
{
    public partial class frmInspectedSQLReport : OraReport
    {
        #region 初始化
        private void GetSQLDetailForReport()
        {
            // The three lists are rebuilt on each call and stay index-aligned: entry n of SQLs,
            // SQLPlans and SQLPlanStatus all describe the same returned statement. They stay empty
            // when there is no handler, no job or no SQLID column.
            SQLPlans = new List<TSQL>();
            SQLPlanStatus = new List<InspSQL>();
            SQLs = new List<string>();
            if (OnGetSQLDetailForReport != null && FJob != null)
            {
                int SQLIndex = dtSQLs.Columns.IndexOf("SQLID");
                if (SQLIndex >= 0)
                {
                    JobGroup jobGroup = new JobGroup();
                    InspJob job = new InspJob();
                    jobGroup.GroupID = GroupId;
                    job.JobID = FJob.JobID;
                    // Walks the grid rows in their current sort and filter order and maps each one
                    // back to its dtSQLs row, so only the SQL IDs the user can see are requested.
                    for (int I = 0; I < grdViewSQLs.DataRowCount; I++)
                    {
                        InspSQL aSQL = new InspSQL();
                        int RowIndex = grdViewSQLs.GetDataSourceRowIndex(I);
                        aSQL.SQLID = dtSQLs.Rows[RowIndex][SQLIndex].ToString();
                        job.SQLs.AddJobSQL(aSQL);
                    }
                    // The job is keyed by its JobID parsed as an int, so a non-numeric JobID
                    // throws here.
                    jobGroup.Jobs.JobCollection.Add(int.Parse(job.JobID), job);
                    JobSQLs jobSQLs = OnGetSQLDetailForReport(jobGroup);
                    if (jobSQLs != null)
                    {
                        // Output order follows the enumeration order of the returned collection's
                        // keys, not the order of the request.
                        foreach (int sqlid in jobSQLs.JobSQLCollection.Keys)
                        {
                            InspSQL aSQL = (InspSQL)jobSQLs[sqlid];
                            TSQL aPlanSQL = new TSQL();
                            // A fresh InspSQL holds only the plan status and message.
                            // Detail_BeforePrint reads nothing else from it.
                            InspSQL inspecSql = new InspSQL();
                            aPlanSQL.PlanXML = aSQL.SQLPlan;
                            aPlanSQL.DBMSXPlan = aSQL.DBMSXPlan;
                            aPlanSQL.SQLID = int.Parse(aSQL.SQLID);
                            inspecSql.PlanStatus = aSQL.PlanStatus;
                            inspecSql.PlanMsg = aSQL.PlanMsg;
                            SQLs.Add(aSQL.SQLText);
                            SQLPlans.Add(aPlanSQL);
                            SQLPlanStatus.Add(inspecSql);
                        }
                    }
                }
            }

        }
        #endregion
        #region GetColumnIndex
        /// <summary>
        /// Returns the position of the column among the grid's visible columns, or -1 if it is
        /// hidden or absent. The display name is mapped back to its real field name before each
        /// FieldName comparison.
        /// </summary>
        private int GetColumnIndex(string colName)
        {
            int ColumnIndex = -1;
            for (int I = 0; I < grdViewSQLs.VisibleColumns.Count; I++)
            {
                if (grdViewSQLs.VisibleColumns[I].FieldName == LocalizeColumn.ToReal(colName))
                {
                    ColumnIndex = I;
                    break;
                }
            }
            return ColumnIndex;
        }
        #endregion
        #region GetEncoderInfo
        /// <summary> 
        /// Returns the image codec with the given mime type 
        /// </summary> 
        private static ImageCodecInfo GetEncoderInfo(String mimeType)
        {
            // The match is an exact, case-sensitive string compare, and the first matching encoder
            // wins.
            int j;
            ImageCodecInfo[] encoders;
            encoders = ImageCodecInfo.GetImageEncoders();
            for (j = 0; j < encoders.Length; ++j)
            {
                if (encoders[j].MimeType == mimeType)
                    return encoders[j];
            }
            return null;
        }
        #endregion

        #region Detail_BeforePrint
        private void Detail_BeforePrint(object sender, PrintEventArgs e)
        {
            // Out-of-range or unloaded data still advances FCount, so each detail pass moves on to
            // the next index even when it prints nothing.
            if (SQLs == null || SQLPlans == null || SQLPlanStatus == null || FCount < 0 || FCount >= SQLs.Count || FCount >= SQLPlans.Count || FCount >= SQLPlanStatus.Count)
            {
                FCount++;
                return;
            }
            if (!string.IsNullOrEmpty(TParaComm.Instance.LanguageName))
            {
                System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentUICulture = ReportCurrentUICulture;
                rcCommon_TempForReport.Culture = culture;
                rsOracleCommon_TempForReport.Culture = culture;
                rcInspectorUI_TempForReport.Culture = culture;
            }
            // CellCount is the cell within the current row pair, and Row is the pair number. Both
            // advance only for columns found among the visible grid columns, so hidden display
            // columns leave no gap.
            int CellCount = 0;
            int Row = 0;
            for (int I = 0; I < arySQLDisplayColumn.Count; I++)
            {
                int ColumnIndex = GetColumnIndex(arySQLDisplayColumn[I]);
                if (ColumnIndex > -1)
                {
                    // Every ten shown columns share one pair of table rows, a header row and a
                    // value row. For example, the 24th shown column is in Row 2, so the name goes
                    // in row 4 and the value in row 5.
                    string colName = grdViewSQLs.VisibleColumns[ColumnIndex].FieldName;
                    xrTable1.Rows[Row * 2].Cells[CellCount].Text = LocalizeColumn.ToDisplay(colName);
                    // FCount is used as a grid row handle here as well as a list index, so list
                    // entry n is shown beside the values of grid row n.
                    if (grdViewSQLs.VisibleColumns[ColumnIndex].FieldName != "COMMAND TYPE")
                    {
                        xrTable1.Rows[Row * 2 + 1].Cells[CellCount].Text = DisplayFormat.ToTryParseDisplay(grdViewSQLs.GetRowCellDisplayText(FCount, colName));
                    }
                    else
                    {
                        // The command type is read raw from the bound DataRowView and converted
                        // through the statement-type enum, instead of taking the grid's display
                        // text.
                        TSQLStatementType type = TOracleCommonString.StringToSQLStatementType((grdViewSQLs.GetRow(FCount) as DataRowView)[colName] as string);
                        xrTable1.Rows[Row * 2 + 1].Cells[CellCount].Text = TOracleCommonString.ToDisplayText(type);
                    }
                    CellCount++;
                    // CellCount wraps at ten so it stays within the ten cells of a row pair, and
                    // the next shown column starts the next pair.
                    if (CellCount == 10)
                    {
                        CellCount = 0;
                        Row++;
                    }
                }
            }
            lblSQLText.Text = SQLs[FCount] + "\r\n\r\n";
            Image[] bmps = null;
            TSQL aSql = SQLPlans[FCount];
            if (aSql == null)
            {
                return;
            }
            InspSQL aInspSQL = SQLPlanStatus[FCount];
            bool isHasText = false;
            // The image mode decides how the plan is shown. Text mode draws a text plan from the
            // plan XML. The DBMSXPlan modes show formatted DBMS_XPLAN output or a status message.
            // All other modes render the plan XML as stacked images.
            switch (ImgMode)
            {
                case TPlanImageMode.Text:
                    lblOrgPlanText.Visible = true;
                    lblOrgPlanText.Text = PlanImageArrayHelper.GetTextPlan(aSql.PlanXML, lblOrgPlanText.Font, 6, TParaComm.Instance.LanguageName);
                    break;
                case TPlanImageMode.DBMSXPlan:
                case TPlanImageMode.DBMSXPlanVertical:
                case TPlanImageMode.DBMSXPlanTransposed:
                case TPlanImageMode.DBMSXPlanHorizontal:
                case TPlanImageMode.DBMSXPlanStatistic:
                case TPlanImageMode.DBMSXPlanOptimizeResult:
                    lblOrgPlanText.Visible = true;
                    String exeStatusText = "";
                    // For an Available status with a DBMSXPlan present, exeStatusText stays empty
                    // and the formatted plan is shown. Every other listed status puts a message in
                    // its place.
                    switch (aInspSQL.PlanStatus)
                    {
                        case TInspExecutionPlanStatus.Available:
                            if (String.IsNullOrEmpty(aSql.DBMSXPlan))
                            {
                                exeStatusText = rcInspectorUI_TempForReport.TInspExecutionPlanStatus_Custom;
                            }
                            break;
                        case TInspExecutionPlanStatus.NotFound:
                            exeStatusText = rcInspectorUI_TempForReport.TInspExecutionPlanStatus_NotFound;
                            break;
                        case TInspExecutionPlanStatus.OnlyForOracle9i:
                            exeStatusText = rcInspectorUI_TempForReport.TInspExecutionPlanStatus_OnlyForOracle9i;
                            break;
                        case TInspExecutionPlanStatus.Unavailable:
                            exeStatusText = rcInspectorUI_TempForReport.TInspExecutionPlanStatus_Unavailable;
                            break;
                        case TInspExecutionPlanStatus.PlanError:
                            exeStatusText = aInspSQL.PlanMsg;
                            break;
                    }
                    if (String.IsNullOrEmpty(exeStatusText))
                    {
                        // The plan text takes the font family of the SQL text label but keeps its
                        // own size.
                        lblOrgPlanText.Font = new System.Drawing.Font(lblSQLText.Font.Name, lblOrgPlanText.Font.Size);
                        lblOrgPlanText.Text = PlanImageArrayHelper.GetDBMSXPlanText(ImgMode, aSql.DBMSXPlan, lblOrgPlanText.Font, TParaComm.Instance.LanguageName);
                    }
                    else
                    {
                        lblOrgPlanText.Text = exeStatusText;
                    }
                    // When a DBMSXPlan mode has set text, isHasText hides the plan notes further
                    // down. Text mode leaves it false.
                    isHasText = true;
                    break;
                default:
                    lblOrgPlanText.Visible = false;
                    XRPanel panelPic = new XRPanel();
                    panOrgPlan.Height = 0;
                    // Controls added to panOrgPlan on earlier passes are collapsed and hidden so
                    // they add no height to this statement's plan.
                    foreach (XRControl aCtr in panOrgPlan.Controls)
                    {
                        aCtr.Height = 0;
                        aCtr.Visible = false;
                    }
                    panelPic.Height = 0;
                    // Images are rendered when there is plan XML, or when the classification is
                    // anything other than STExplainPlanUU.
                    if (!String.IsNullOrEmpty(aSql.PlanXML) || aSql.ClassificationType != TClassificationType.STExplainPlanUU)
                    {
                        // The true flag is passed only for ColorHTML mode. The returned images are
                        // laid out one below another.
                        bmps = PlanImageArrayHelper.GetPlanImageArray(panOrgPlan.Width, aSql.PlanXML, ImgMode == TPlanImageMode.ColorHTML, TParaComm.Instance.LanguageName);
                        for (int j = 0; j < bmps.Length; j++)
                        {
                            XRPictureBox aBox = null;
                            aBox = new XRPictureBox();
                            panelPic.Controls.Add(aBox);
                            aBox.Image = bmps[j];
                            aBox.Sizing = ImageSizeMode.AutoSize;
                            // Each box is placed at the panel's running height, then the panel
                            // grows by the auto-sized image height. With images 300 and 150 high,
                            // the boxes sit at 0 and 300 and the panel reaches 450.
                            aBox.Top = panelPic.Height;
                            aBox.Left = 0;
                            panelPic.Height = panelPic.Height + aBox.Height;
                            aBox.Visible = true;
                        }
                    }
                    // 20 units of padding go below the last image. panOrgPlan then takes the
                    // panel's final height, for example 470 in the case above.
                    panelPic.Height += 20;
                    panOrgPlan.Controls.Add(panelPic);
                    panelPic.Location = new Point(0, 0);
                    panelPic.Width = panOrgPlan.Width;
                    panelPic.BringToFront();
                    panOrgPlan.Height = panelPic.Height;
                    break;
            }
            // The plan panel is shown only for an Available status. Any other status hides it and
            // puts the status text, or the plan error message, in lblExePlan.
            if (aInspSQL.PlanStatus == TInspExecutionPlanStatus.Available)
            {
                panOrgPlan.Visible = true;
                lblExePlan.Visible = false;
            }
            else
            {
                panOrgPlan.Visible = false;
                lblExePlan.Visible = true;
                if (aInspSQL.PlanStatus == TInspExecutionPlanStatus.NotFound)
                {
                    lblExePlan.Text = rcInspectorUI_TempForReport.TInspExecutionPlanStatus_NotFound;
                }
                else if (aInspSQL.PlanStatus == TInspExecutionPlanStatus.OnlyForOracle9i)
                {
                    lblExePlan.Text = rcInspectorUI_TempForReport.TInspExecutionPlanStatus_OnlyForOracle9i;
                }
                else if (aInspSQL.PlanStatus == TInspExecutionPlanStatus.Unavailable)
                {
                    lblExePlan.Text = rcInspectorUI_TempForReport.TInspExecutionPlanStatus_Unavailable;
                }
                else if (aInspSQL.PlanStatus == TInspExecutionPlanStatus.PlanError)
                {
                    lblExePlan.Text = aInspSQL.PlanMsg;
                }
            }
            string notes = PlanImageArrayHelper.GetPlanNotes(aSql.PlanXML, TParaComm.Instance.LanguageName);
            lblOrgPlanNotes.Text = notes;
            lblOrgPlanNotes.Visible = notes != String.Empty && !isHasText;
            // The notes are placed directly below panOrgPlan, using its height as set in the
            // switch above.
            lblOrgPlanNotes.LocationF = new PointF(panOrgPlan.LocationF.X, panOrgPlan.LocationF.Y + panOrgPlan.HeightF);
            FCount++;
        }
        #endregion

        private void frmInspectedSQLReport_BeforePrint(object sender, PrintEventArgs e)
        {
            // With no grid rows, the detail and group header bands are hidden and no data is
            // loaded.
            if (grdViewSQLs.DataRowCount <= 0)
            {
                DetailBrand.Visible = false;
                GroupHeader1.Visible = false;
                return;
            }
            GetSQLDetailForReport();
            // Binding to SQLPlans makes the detail band repeat once for each returned plan, and
            // each repeat runs Detail_BeforePrint for the next FCount.
            DataSource = SQLPlans;
            // Two table rows are needed for each group of ten display columns, rounded up. For
            // example, 23 columns give Ceiling(2.3) = 3 pairs, so 6 rows are shown and the rest
            // are hidden.
            int maxRow = (int)Math.Ceiling((decimal)arySQLDisplayColumn.Count / 10) * 2;
            for (int i = 0; i < xrTable1.Rows.Count; i++)
            {
                xrTable1.Rows[i].Visible = i < maxRow;
            }
            // With no display columns, no rows are visible, so the table borders are removed as
            // well.
            if (maxRow == 0) xrTable1.Borders = DevExpress.XtraPrinting.BorderSide.None;
        }

        private void ReportHeader_BeforePrint(object sender, PrintEventArgs e)
        {
            if (!string.IsNullOrEmpty(TParaComm.Instance.LanguageName))
            {
                System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentUICulture = ReportCurrentUICulture;
                rcInspectorUI_TempForReport.Culture = culture;
                rcCommon_TempForReport.Culture = culture;
            }
            // The header is filled from the job: name, status, type, times, counts, sort columns,
            // shown columns and the active grid filter.
            lblGroupName.Text = GroupName;
            if (FJob != null)
            {
                lblJobName.Text = FJob.InspName;
                switch (FJob.InspStatus)
                {
                    case TInspJobStatus.All:
                    case TInspJobStatus.None:
                        // The All and None statuses print a blank status.
                        lblStatus.Text = string.Empty;
                        break;
                    case TInspJobStatus.WaitingForInspect:
                        lblStatus.Text = rcInspectorUI_TempForReport.TInspJobStatus_WaitingForInspect;
                        break;
                    case TInspJobStatus.Inspecting:
                        lblStatus.Text = rcInspectorUI_TempForReport.TInspJobStatus_Inspecting;
                        break;
                    case TInspJobStatus.Error:
                        lblStatus.Text = rcInspectorUI_TempForReport.TInspJobStatus_Error;
                        break;
                    case TInspJobStatus.Aborted:
                        lblStatus.Text = rcInspectorUI_TempForReport.TInspJobStatus_Aborted;
                        break;
                    case TInspJobStatus.Complete:
                        lblStatus.Text = rcInspectorUI_TempForReport.TInspJobStatus_Complete;
                        break;
                    case TInspJobStatus.PreparingSQL:
                        lblStatus.Text = rcInspectorUI_TempForReport.TInspJobStatus_PreparingSQL;
                        break;
                    case TInspJobStatus.Terminating:
                        lblStatus.Text = rcInspectorUI_TempForReport.TInspJobStatus_Terminating;
                        break;
                    case TInspJobStatus.InQuenetoInspect:
                        lblStatus.Text = rcInspectorUI_TempForReport.TInspJobStatus_InQuenetoInspect;
                        break;

                }
                lblInspStart.Text = DisplayFormat.ToDisplay(FJob.StartAt);
                lblInspEnd.Text = DisplayFormat.ToDisplay(FJob.EndAt);
                lblSQLCount.Text = DisplayFormat.ToDisplay(FJob.SQLInspected);
                lblUserComments.Text = FJob.InspDesc;
                switch (FJob.InspType)
                {
                    case TInspJobType.NoType:
                        lblJobType.Text = string.Empty;
                        break;
                    case TInspJobType.Snapshot:
                        lblJobType.Text = rcInspectorUI_TempForReport.TInspJobType_Snapshot;
                        break;
                    case TInspJobType.Monitor:
                        lblJobType.Text = rcInspectorUI_TempForReport.TInspJobType_Monitor;
                        break;
                }
                // The filtered count is the number of grid rows, shown against the job's total
                // number of inspected SQL statements.
                lblFilteredSqlCount.Text = String.Format(rcInspectorUI_TempForReport.FilteredSqlCountText, grdViewSQLs.DataRowCount.ToString(), FJob.SQLInspected.ToString());
                // Each sort column is printed as "[name]; ". With no sort columns, lblInspCri
                // keeps whatever text it had before.
                if (FJob.OrderByColName.Count > 0)
                {
                    lblInspCri.Text = string.Empty;
                    for (int i = 0; i < FJob.OrderByColName.Count; i++)
                    {
                        lblInspCri.Text += String.Format("[{0}]", LocalizeColumn.ToDisplay(FJob.OrderByColName[i])) + "; ";
                    }
                }
                // A snapshot job shows its snapshot time as the start time and no end time,
                // overriding the values set above.
                if (FJob.InspType == TInspJobType.Snapshot)
                {
                    lblInspStart.Text = DisplayFormat.ToDisplay(FJob.SnapshotTime);
                    lblInspEnd.Text = "";
                }
                if (arySQLDisplayColumn.Count > 0)
                {
                    lblShowColumns.Text = string.Empty;
                    for (int i = 0; i < arySQLDisplayColumn.Count; i++)
                    {
                        lblShowColumns.Text += String.Format("[{0}]", LocalizeColumn.ToDisplay(arySQLDisplayColumn[i])) + "; ";
                    }
                }
                else
                {
                    lblShowColumns.Text = rcInspectorUI_TempForReport.NoColumnsShow;
                }
                if (!string.IsNullOrEmpty(grdViewSQLs.ActiveFilterString))
                {
                    // When a filter string is active, the filter criteria are converted to their
                    // legacy text form.
                    lblFilterCriteria.Text = grdViewSQLs.ActiveFilterCriteria.LegacyToString();
                }
                else
                {
                    lblFilterCriteria.Text = rcInspectorUI_TempForReport.NoFilterCriteriaApplied;
                }

            }
        }

        private void lblDateValue_BeforePrint(object sender, PrintEventArgs e)
        {
            // The label's current text is the format string, and {0} takes the long date in the
            // thread's current culture.
            lblDateValue.Text = String.Format(lblDateValue.Text, DateTime.Now.ToLongDateString());

        }

        private void frmInspectedSQLReport_OnAfterPrint()
        {
            // Restores the system culture on the report's temporary resource classes, on the
            // shared rcInspectorUI and rsOracleCommon classes, and on the column localization
            // through Init(null).
            if (!string.IsNullOrEmpty(TParaComm.Instance.LanguageName))
            {
                System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentUICulture = SystemCurrentUICulture;
                rcInspectorUI_TempForReport.Culture = culture;
                rcInspectorUI.Culture = culture;
                rsOracleCommon.Culture = culture;
                rcCommon_TempForReport.Culture = culture;
                LocalizeColumn.Init(null);
            }
        }

        private void lblSQLNameValue1_BeforePrint(object sender, PrintEventArgs e)
        {
            if (!string.IsNullOrEmpty(TParaComm.Instance.LanguageName))
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = rcInspectorUI_TempForReport.Culture = ReportCurrentUICulture;
            }
            // Placeholder {3} is the job name, {0} the one-based row number, {1} the grid row
            // count and {2} the row's collection order. For example, CurrentRowIndex 4 of 12 rows
            // gives "SQL 5 / 12".
            lblSQLNameValue1.Text = String.Format(rcInspectorUI_TempForReport.lblSQLNameValueLabel + " {3}, SQL {0} / {1}, " + rcInspectorUI.CollectionOrder + " {2}", (CurrentRowIndex + 1).ToString(), grdViewSQLs.DataRowCount.ToString(), grdViewSQLs.GetRowCellDisplayText(CurrentRowIndex, "COLLECTION ORDER"), FJob.InspName);
        }

        private void ReportHeader_AfterPrint(object sender, EventArgs e)
        {
            // This handler and the two AfterPrint handlers below undo the culture switch made by
            // the matching BeforePrint handler, so code running between bands sees the system UI
            // culture again.
            if (!string.IsNullOrEmpty(TParaComm.Instance.LanguageName))
            {
                System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentUICulture = SystemCurrentUICulture;
                rcInspectorUI_TempForReport.Culture = culture;
                rcCommon_TempForReport.Culture = culture;
            }
        }

        private void Detail_AfterPrint(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(TParaComm.Instance.LanguageName))
            {
                System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentUICulture = SystemCurrentUICulture;
                rcCommon_TempForReport.Culture = culture;
                rsOracleCommon_TempForReport.Culture = culture;
            }
        }

        private void lblSQLNameValue1_AfterPrint(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(TParaComm.Instance.LanguageName))
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = rcInspectorUI_TempForReport.Culture = SystemCurrentUICulture;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created components and is disposed only on an explicit
            // Dispose, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

}
