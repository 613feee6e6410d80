using System.Collections.Generic;
using System.Data;
using System.Drawing;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Quest.Tuning.Common;
using Quest.Tuning.Oracle.Common;

namespace Quest.Tuning.Oracle.Inspector
{
    partial class frmInspectedSQLReport
    {
        /// <summary>
        /// Asks the owner for the details (text, plan) of the SQL of a job: aGroup holds the job with the SQL ids.
        /// </summary>
        public delegate JobSQLs GetSQLDetailEventHandler(JobGroup aGroup);

        public event GetSQLDetailEventHandler OnGetSQLDetailForReport;

        private System.ComponentModel.IContainer components = null;

        private InspJob FJob;
        private DataTable dtSQLs;
        private GridView grdViewSQLs;
        private string GroupId;
        private string GroupName;
        private int FCount;
        private List<string> arySQLDisplayColumn;
        private List<TSQL> SQLPlans;
        private List<InspSQL> SQLPlanStatus;
        private List<string> SQLs;
        private TPlanImageMode ImgMode;

        private ReportHeaderBand ReportHeader;
        private GroupHeaderBand GroupHeader1;
        private DetailBand DetailBrand;
        private XRTable xrTable1;
        private XRPanel panOrgPlan;
        private XRLabel xrLabel1;
        private XRLabel lblDateValue;
        private XRLabel xrLabel2;
        private XRLabel lblGroupName;
        private XRLabel xrLabel3;
        private XRLabel lblJobName;
        private XRLabel xrLabel4;
        private XRLabel lblJobType;
        private XRLabel xrLabel5;
        private XRLabel lblStatus;
        private XRLabel xrLabel6;
        private XRLabel lblInspStart;
        private XRLabel xrLabel7;
        private XRLabel lblInspEnd;
        private XRLabel xrLabel8;
        private XRLabel lblSQLCount;
        private XRLabel xrLabel9;
        private XRLabel lblUserComments;
        private XRLabel xrLabel10;
        private XRLabel lblInspCri;
        private XRLabel xrLabel11;
        private XRLabel lblShowColumns;
        private XRLabel xrLabel12;
        private XRLabel lblFilterCriteria;
        private XRLabel lblFilteredSqlCount;
        private XRLabel xrLabel13;
        private XRLabel lblSQLNameValue1;
        private XRLabel xrLabel14;
        private XRLabel lblSQLText;
        private XRLabel xrLabel15;
        private XRLabel lblExePlan;
        private XRLabel lblOrgPlanText;
        private XRLabel lblOrgPlanNotes;

        /// <summary>
        /// The report of the SQL of aSQLs (the job's SQL list) that pass aFilterCriteria, showing the columns of
        /// aSQLDisplayColumn, under the job's and the group's particulars.
        /// </summary>
        public frmInspectedSQLReport(DataTable aSQLs, string aFilterCriteria, List<string> aSQLDisplayColumn, InspJob aJob, string aGroupName, string aGroupId)
        {
            InitializeComponent();
            dtSQLs = aSQLs;
            arySQLDisplayColumn = aSQLDisplayColumn;
            FJob = aJob;
            GroupName = aGroupName;
            GroupId = aGroupId;
            ImgMode = TParaInspector.Instance.ReportImageModeSelectedValue.Value;
            // The SQL list as the report sees it: a grid view over the table, with the chosen filter.
            GridControl lGrid = new GridControl();
            grdViewSQLs = new GridView();
            lGrid.MainView = grdViewSQLs;
            lGrid.DataSource = dtSQLs;
            grdViewSQLs.PopulateColumns();
            grdViewSQLs.ActiveFilterString = aFilterCriteria;
        }

        #region Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInspectedSQLReport));
            this.ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.GroupHeader1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.DetailBrand = new DevExpress.XtraReports.UI.DetailBand();
            this.xrTable1 = new DevExpress.XtraReports.UI.XRTable();
            this.panOrgPlan = new DevExpress.XtraReports.UI.XRPanel();
            this.xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            this.lblDateValue = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            this.lblGroupName = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            this.lblJobName = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel4 = new DevExpress.XtraReports.UI.XRLabel();
            this.lblJobType = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel5 = new DevExpress.XtraReports.UI.XRLabel();
            this.lblStatus = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel6 = new DevExpress.XtraReports.UI.XRLabel();
            this.lblInspStart = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel7 = new DevExpress.XtraReports.UI.XRLabel();
            this.lblInspEnd = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel8 = new DevExpress.XtraReports.UI.XRLabel();
            this.lblSQLCount = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel9 = new DevExpress.XtraReports.UI.XRLabel();
            this.lblUserComments = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel10 = new DevExpress.XtraReports.UI.XRLabel();
            this.lblInspCri = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel11 = new DevExpress.XtraReports.UI.XRLabel();
            this.lblShowColumns = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel12 = new DevExpress.XtraReports.UI.XRLabel();
            this.lblFilterCriteria = new DevExpress.XtraReports.UI.XRLabel();
            this.lblFilteredSqlCount = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel13 = new DevExpress.XtraReports.UI.XRLabel();
            this.lblSQLNameValue1 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel14 = new DevExpress.XtraReports.UI.XRLabel();
            this.lblSQLText = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel15 = new DevExpress.XtraReports.UI.XRLabel();
            this.lblExePlan = new DevExpress.XtraReports.UI.XRLabel();
            this.lblOrgPlanText = new DevExpress.XtraReports.UI.XRLabel();
            this.lblOrgPlanNotes = new DevExpress.XtraReports.UI.XRLabel();
            // 
            // ReportHeader
            // 
            this.ReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel1, this.lblDateValue,
            this.xrLabel2, this.lblGroupName, this.xrLabel3, this.lblJobName, this.xrLabel4, this.lblJobType, this.xrLabel5, this.lblStatus,
            this.xrLabel6, this.lblInspStart, this.xrLabel7, this.lblInspEnd, this.xrLabel8, this.lblSQLCount, this.xrLabel9, this.lblUserComments,
            this.xrLabel10, this.lblInspCri, this.xrLabel11, this.lblShowColumns, this.xrLabel12, this.lblFilterCriteria,
            this.lblFilteredSqlCount});
            this.ReportHeader.Height = 306;
            this.ReportHeader.Name = "ReportHeader";
            this.ReportHeader.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.ReportHeader_BeforePrint);
            this.ReportHeader.AfterPrint += new System.EventHandler(this.ReportHeader_AfterPrint);
            // 
            // xrLabel1
            // 
            resources.ApplyResources(this.xrLabel1, "xrLabel1");
            this.xrLabel1.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.xrLabel1.Location = new System.Drawing.Point(0, 0);
            this.xrLabel1.Name = "xrLabel1";
            this.xrLabel1.Size = new System.Drawing.Size(750, 30);
            // 
            // lblDateValue
            // 
            resources.ApplyResources(this.lblDateValue, "lblDateValue");
            this.lblDateValue.Location = new System.Drawing.Point(0, 30);
            this.lblDateValue.Name = "lblDateValue";
            this.lblDateValue.Size = new System.Drawing.Size(750, 18);
            this.lblDateValue.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.lblDateValue_BeforePrint);
            // 
            // xrLabel2
            // 
            resources.ApplyResources(this.xrLabel2, "xrLabel2");
            this.xrLabel2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.xrLabel2.Location = new System.Drawing.Point(0, 56);
            this.xrLabel2.Name = "xrLabel2";
            this.xrLabel2.Size = new System.Drawing.Size(170, 18);
            // 
            // lblGroupName
            // 
            resources.ApplyResources(this.lblGroupName, "lblGroupName");
            this.lblGroupName.Location = new System.Drawing.Point(175, 56);
            this.lblGroupName.Name = "lblGroupName";
            this.lblGroupName.Size = new System.Drawing.Size(575, 18);
            // 
            // xrLabel3
            // 
            resources.ApplyResources(this.xrLabel3, "xrLabel3");
            this.xrLabel3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.xrLabel3.Location = new System.Drawing.Point(0, 76);
            this.xrLabel3.Name = "xrLabel3";
            this.xrLabel3.Size = new System.Drawing.Size(170, 18);
            // 
            // lblJobName
            // 
            resources.ApplyResources(this.lblJobName, "lblJobName");
            this.lblJobName.Location = new System.Drawing.Point(175, 76);
            this.lblJobName.Name = "lblJobName";
            this.lblJobName.Size = new System.Drawing.Size(575, 18);
            // 
            // xrLabel4
            // 
            resources.ApplyResources(this.xrLabel4, "xrLabel4");
            this.xrLabel4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.xrLabel4.Location = new System.Drawing.Point(0, 96);
            this.xrLabel4.Name = "xrLabel4";
            this.xrLabel4.Size = new System.Drawing.Size(170, 18);
            // 
            // lblJobType
            // 
            resources.ApplyResources(this.lblJobType, "lblJobType");
            this.lblJobType.Location = new System.Drawing.Point(175, 96);
            this.lblJobType.Name = "lblJobType";
            this.lblJobType.Size = new System.Drawing.Size(575, 18);
            // 
            // xrLabel5
            // 
            resources.ApplyResources(this.xrLabel5, "xrLabel5");
            this.xrLabel5.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.xrLabel5.Location = new System.Drawing.Point(0, 116);
            this.xrLabel5.Name = "xrLabel5";
            this.xrLabel5.Size = new System.Drawing.Size(170, 18);
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Location = new System.Drawing.Point(175, 116);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(575, 18);
            // 
            // xrLabel6
            // 
            resources.ApplyResources(this.xrLabel6, "xrLabel6");
            this.xrLabel6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.xrLabel6.Location = new System.Drawing.Point(0, 136);
            this.xrLabel6.Name = "xrLabel6";
            this.xrLabel6.Size = new System.Drawing.Size(170, 18);
            // 
            // lblInspStart
            // 
            resources.ApplyResources(this.lblInspStart, "lblInspStart");
            this.lblInspStart.Location = new System.Drawing.Point(175, 136);
            this.lblInspStart.Name = "lblInspStart";
            this.lblInspStart.Size = new System.Drawing.Size(575, 18);
            // 
            // xrLabel7
            // 
            resources.ApplyResources(this.xrLabel7, "xrLabel7");
            this.xrLabel7.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.xrLabel7.Location = new System.Drawing.Point(0, 156);
            this.xrLabel7.Name = "xrLabel7";
            this.xrLabel7.Size = new System.Drawing.Size(170, 18);
            // 
            // lblInspEnd
            // 
            resources.ApplyResources(this.lblInspEnd, "lblInspEnd");
            this.lblInspEnd.Location = new System.Drawing.Point(175, 156);
            this.lblInspEnd.Name = "lblInspEnd";
            this.lblInspEnd.Size = new System.Drawing.Size(575, 18);
            // 
            // xrLabel8
            // 
            resources.ApplyResources(this.xrLabel8, "xrLabel8");
            this.xrLabel8.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.xrLabel8.Location = new System.Drawing.Point(0, 176);
            this.xrLabel8.Name = "xrLabel8";
            this.xrLabel8.Size = new System.Drawing.Size(170, 18);
            // 
            // lblSQLCount
            // 
            resources.ApplyResources(this.lblSQLCount, "lblSQLCount");
            this.lblSQLCount.Location = new System.Drawing.Point(175, 176);
            this.lblSQLCount.Name = "lblSQLCount";
            this.lblSQLCount.Size = new System.Drawing.Size(575, 18);
            // 
            // xrLabel9
            // 
            resources.ApplyResources(this.xrLabel9, "xrLabel9");
            this.xrLabel9.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.xrLabel9.Location = new System.Drawing.Point(0, 196);
            this.xrLabel9.Name = "xrLabel9";
            this.xrLabel9.Size = new System.Drawing.Size(170, 18);
            // 
            // lblUserComments
            // 
            resources.ApplyResources(this.lblUserComments, "lblUserComments");
            this.lblUserComments.Location = new System.Drawing.Point(175, 196);
            this.lblUserComments.Name = "lblUserComments";
            this.lblUserComments.Size = new System.Drawing.Size(575, 18);
            // 
            // xrLabel10
            // 
            resources.ApplyResources(this.xrLabel10, "xrLabel10");
            this.xrLabel10.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.xrLabel10.Location = new System.Drawing.Point(0, 216);
            this.xrLabel10.Name = "xrLabel10";
            this.xrLabel10.Size = new System.Drawing.Size(170, 18);
            // 
            // lblInspCri
            // 
            resources.ApplyResources(this.lblInspCri, "lblInspCri");
            this.lblInspCri.Location = new System.Drawing.Point(175, 216);
            this.lblInspCri.Name = "lblInspCri";
            this.lblInspCri.Size = new System.Drawing.Size(575, 18);
            // 
            // xrLabel11
            // 
            resources.ApplyResources(this.xrLabel11, "xrLabel11");
            this.xrLabel11.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.xrLabel11.Location = new System.Drawing.Point(0, 236);
            this.xrLabel11.Name = "xrLabel11";
            this.xrLabel11.Size = new System.Drawing.Size(170, 18);
            // 
            // lblShowColumns
            // 
            resources.ApplyResources(this.lblShowColumns, "lblShowColumns");
            this.lblShowColumns.Location = new System.Drawing.Point(175, 236);
            this.lblShowColumns.Name = "lblShowColumns";
            this.lblShowColumns.Size = new System.Drawing.Size(575, 18);
            // 
            // xrLabel12
            // 
            resources.ApplyResources(this.xrLabel12, "xrLabel12");
            this.xrLabel12.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.xrLabel12.Location = new System.Drawing.Point(0, 256);
            this.xrLabel12.Name = "xrLabel12";
            this.xrLabel12.Size = new System.Drawing.Size(170, 18);
            // 
            // lblFilterCriteria
            // 
            resources.ApplyResources(this.lblFilterCriteria, "lblFilterCriteria");
            this.lblFilterCriteria.Location = new System.Drawing.Point(175, 256);
            this.lblFilterCriteria.Name = "lblFilterCriteria";
            this.lblFilterCriteria.Size = new System.Drawing.Size(575, 18);
            // 
            // lblFilteredSqlCount
            // 
            resources.ApplyResources(this.lblFilteredSqlCount, "lblFilteredSqlCount");
            this.lblFilteredSqlCount.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Italic);
            this.lblFilteredSqlCount.Location = new System.Drawing.Point(0, 276);
            this.lblFilteredSqlCount.Name = "lblFilteredSqlCount";
            this.lblFilteredSqlCount.Size = new System.Drawing.Size(750, 18);
            // 
            // GroupHeader1
            // 
            this.GroupHeader1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel13});
            this.GroupHeader1.Height = 34;
            this.GroupHeader1.Name = "GroupHeader1";
            // 
            // xrLabel13
            // 
            resources.ApplyResources(this.xrLabel13, "xrLabel13");
            this.xrLabel13.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.xrLabel13.Location = new System.Drawing.Point(0, 6);
            this.xrLabel13.Name = "xrLabel13";
            this.xrLabel13.Size = new System.Drawing.Size(750, 24);
            this.xrLabel13.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            // 
            // DetailBrand
            // 
            this.DetailBrand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.lblSQLNameValue1, this.xrTable1, this.xrLabel14, this.lblSQLText, this.xrLabel15,
            this.lblExePlan, this.lblOrgPlanText, this.panOrgPlan, this.lblOrgPlanNotes});
            this.DetailBrand.Height = 520;
            this.DetailBrand.Name = "DetailBrand";
            this.DetailBrand.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.Detail_BeforePrint);
            this.DetailBrand.AfterPrint += new System.EventHandler(this.Detail_AfterPrint);
            // 
            // lblSQLNameValue1
            // 
            resources.ApplyResources(this.lblSQLNameValue1, "lblSQLNameValue1");
            this.lblSQLNameValue1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblSQLNameValue1.Location = new System.Drawing.Point(0, 10);
            this.lblSQLNameValue1.Name = "lblSQLNameValue1";
            this.lblSQLNameValue1.Size = new System.Drawing.Size(750, 20);
            this.lblSQLNameValue1.BackColor = System.Drawing.Color.Gainsboro;
            this.lblSQLNameValue1.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.lblSQLNameValue1_BeforePrint);
            this.lblSQLNameValue1.AfterPrint += new System.EventHandler(this.lblSQLNameValue1_AfterPrint);
            // 
            // xrTable1: a pair of rows (column names, values) for each ten columns shown
            // 
            this.xrTable1.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrTable1.Font = new System.Drawing.Font("Tahoma", 7F);
            this.xrTable1.Location = new System.Drawing.Point(0, 34);
            this.xrTable1.Name = "xrTable1";
            this.xrTable1.Rows.AddRange(NewTableRows(24, 10));
            this.xrTable1.Size = new System.Drawing.Size(750, 384);
            // 
            // xrLabel14
            // 
            resources.ApplyResources(this.xrLabel14, "xrLabel14");
            this.xrLabel14.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.xrLabel14.Location = new System.Drawing.Point(0, 424);
            this.xrLabel14.Name = "xrLabel14";
            this.xrLabel14.Size = new System.Drawing.Size(750, 18);
            // 
            // lblSQLText
            // 
            resources.ApplyResources(this.lblSQLText, "lblSQLText");
            this.lblSQLText.Font = new System.Drawing.Font("Courier New", 8F);
            this.lblSQLText.Location = new System.Drawing.Point(0, 444);
            this.lblSQLText.Name = "lblSQLText";
            this.lblSQLText.Size = new System.Drawing.Size(750, 16);
            // 
            // xrLabel15
            // 
            resources.ApplyResources(this.xrLabel15, "xrLabel15");
            this.xrLabel15.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.xrLabel15.Location = new System.Drawing.Point(0, 466);
            this.xrLabel15.Name = "xrLabel15";
            this.xrLabel15.Size = new System.Drawing.Size(750, 18);
            // 
            // lblExePlan
            // 
            resources.ApplyResources(this.lblExePlan, "lblExePlan");
            this.lblExePlan.Font = new System.Drawing.Font("Courier New", 8F);
            this.lblExePlan.Location = new System.Drawing.Point(0, 486);
            this.lblExePlan.Name = "lblExePlan";
            this.lblExePlan.Size = new System.Drawing.Size(750, 16);
            // 
            // lblOrgPlanText
            // 
            resources.ApplyResources(this.lblOrgPlanText, "lblOrgPlanText");
            this.lblOrgPlanText.Font = new System.Drawing.Font("Courier New", 8F);
            this.lblOrgPlanText.Location = new System.Drawing.Point(0, 486);
            this.lblOrgPlanText.Name = "lblOrgPlanText";
            this.lblOrgPlanText.Size = new System.Drawing.Size(750, 16);
            // 
            // panOrgPlan
            // 
            this.panOrgPlan.Location = new System.Drawing.Point(0, 486);
            this.panOrgPlan.Name = "panOrgPlan";
            this.panOrgPlan.Size = new System.Drawing.Size(750, 16);
            // 
            // lblOrgPlanNotes
            // 
            resources.ApplyResources(this.lblOrgPlanNotes, "lblOrgPlanNotes");
            this.lblOrgPlanNotes.Font = new System.Drawing.Font("Courier New", 7.5F);
            this.lblOrgPlanNotes.Location = new System.Drawing.Point(0, 500);
            this.lblOrgPlanNotes.Name = "lblOrgPlanNotes";
            this.lblOrgPlanNotes.Size = new System.Drawing.Size(750, 16);
            // 
            // frmInspectedSQLReport
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.ReportHeader,
            this.GroupHeader1,
            this.DetailBrand});
            this.Font = new System.Drawing.Font("Tahoma", 8F);
            this.Margins = new System.Drawing.Printing.Margins(50, 50, 50, 50);
            this.Name = "frmInspectedSQLReport";
            this.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.frmInspectedSQLReport_BeforePrint);
            this.OnAfterPrint += new Quest.Tuning.Oracle.Common.OraReport.TAfterPrintEventHandler(this.frmInspectedSQLReport_OnAfterPrint);
        }

        /// <summary>aRows rows of aCells cells; the even rows (the column names) shaded and bold.</summary>
        private static XRTableRow[] NewTableRows(int aRows, int aCells)
        {
            XRTableRow[] lRows = new XRTableRow[aRows];
            for (int i = 0; i < aRows; i++)
            {
                lRows[i] = new XRTableRow();
                lRows[i].Height = 16;
                if (i % 2 == 0)
                {
                    lRows[i].BackColor = System.Drawing.Color.WhiteSmoke;
                    lRows[i].Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
                }
                XRTableCell[] lCells = new XRTableCell[aCells];
                for (int j = 0; j < aCells; j++)
                    lCells[j] = new XRTableCell();
                lRows[i].Cells.AddRange(lCells);
            }
            return lRows;
        }

        #endregion
    }
}
