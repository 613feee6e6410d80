/*
 * Holds compile-time string constants for the inspector: XML settings file names, grid column,
 * field and data reader names, table names, identifiers such as lblSQLText, single-letter strings,
 * format templates and an XML error template. Each member is const, so its value is copied into
 * every referencing assembly at build time, and a changed value reaches those assemblies only
 * after they are rebuilt. Several members share one value, so code that receives the string cannot
 * tell which constant produced it.
 */
namespace Quest.Tuning.Oracle.Inspector
{
    public static class ConstInpsector
    {
        # region Common
        public const string DefaultCC = "#";
        public const string GrdViewSQLList = "grdViewSQLList";
        #endregion

        #region Filename
        /// <summary>
        /// These are bare file names with no directory part. InspectorDataDirectory and
        /// ReportImageModeSelectedValue in this region hold spaced phrases, not file names.
        /// </summary>
        public const string InspectorSessionCriteriaGridXml = "InspectorSessionCriteriaGrid.xml";
        public const string InspectorSQLPlanXml = "InspectorSQLPlan.xml";
        public const string InspectorSQLGridXml = "InspectorSQLGrid.xml";
        public const string InspectorJobGridXml = "InspectorJobGrid.xml";
        public const string InspectorJobBarXml = "InspectorJobBar.xml";
        public const string InspectorLayoutXml = "InspectorLayout.xml";
        public const string InspectorDataDirectory = "Inspector data directory";
        public const string MonitorSessionCriteriaXml = "MonitorSessionCriteria.xml";
        public const string ReportImageModeSelectedValue = "Report Image Mode Selected Value";
        /// <summary>
        /// The .\ prefix makes this path relative, so Windows resolves it against the process's
        /// current directory. TInspEngine assigns the same literal itself rather than using this
        /// constant, so the two must be changed together.
        /// </summary>
        public const string QTInspLibDll = @".\QTInspLib.dll";
        public const string SnapshotSQLFilterXml = "SnapshotSQLFilter.xml";
        public const string SnapshotCollectingCriteriaXml = "SnapshotCollectingCriteria.xml";
        public const string SQLListFilterXml = "SQLListFilter.xml";

        #endregion

        #region Column Name
        public const string InspectorType = "InspectorType";
        public const string JobProcessing = "JobProcessing";
        public const string InspectorTypeImage = "InspectorTypeImage";
        public const string InspectorName = "InspectorName";
        public const string AutoSendToOptimizer = "AutoSendToOptimizer";
        public const string ColComments = "colComments";
        public const string StartTime = "StartTime";
        public const string EndTime = "EndTime";
        public const string LastModified = "LastModified";
        public const string OrderBy = "OrderBy";
        #endregion

        #region Field Name
        /// <summary>
        /// Same value as UserName_Snapshot, so either one yields "UserName".
        /// </summary>
        public const string UserName_Monitor = "UserName";
        public const string Description = "Description";
        public const string Status = "Status";
        public const string Inspector = "Inspector";
        public const string SQLID = "SQLID";
        public const string JobID = "JobID";
        public const string SQLList = "SQLList";
        #endregion

        #region DataReader Field
        
        public const string DR_OSUser = "OSUser";
        public const string DR_Program = "Program";
        public const string DR_ParsingUser = "ParsingUser";
        public const string DR_SchemaName = "SchemaName";
        public const string DR_Terminal = "Terminal";
        /// <summary>
        /// Unlike its neighbours it has no DR_ prefix, though it sits among the data reader field
        /// names.
        /// </summary>
        public const string SessionSID = "SID";
        public const string DR_Action = "Action";
        public const string DR_Module = "Module";
        /// <summary>
        /// Comparing with == is ordinal and case-sensitive, so "YES" or "yes" will not equal this
        /// value.
        /// </summary>
        public const string Yes = "Yes";
        public const string NUMBER = "NUMBER";
        #endregion

        #region profile GridLayout, ColumnLayout variable
        public const string SessionProgram = "SessionProgram";
        public const string LOGON_TIME = "LOGON_TIME";
        public const string SessionLogonTime = "SessionLogonTime";
        public const string SessionTerminal = "SessionTerminal";
        public const string SessionProcess = "SessionProcess";
        public const string SessionOSUser = "SessionOSUser";
        public const string SessionSchemaName = "SessionSchemaName";
        public const string SCHEMANAME = "SCHEMANAME";
        public const string Ascending = "Ascending";
        public const string PROCESS = "PROCESS";
        #endregion

        #region 
        /// <summary>
        /// Several members below repeat a value: TblModule_Monitor and TblModule_Snapshot, the
        /// three tblAvailableColumn members, and WOB_AvailableColumn with WD_AvailableColumn.
        /// </summary>
        public const string PercentageCompleted = "PercentageCompleted";
        public const string AvailableColumn_DataType = "AvailableColumn_DataType";
        public const string NoOfSQL = "NoOfSQL";
        public const string TblAction = "tblAction";
        public const string TblProgram = "tblProgram";
        public const string TblTerminal = "tblTerminal";
        public const string TblOSUser = "tblOSUser";
        public const string TblUserName = "tblUserName";
        public const string Descending = "Descending";
        public const string TblSession = "tblSession";
        public const string Selected_Symbol = "Selected_Symbol";
        public const string Selected = "Selected";
        public const string TblModule_Monitor = "tblModule";
        public const string TblSchemaName = "tblSchemaName";
        /// <summary>
        /// Equal to OrderBy and WOB_OrderBy; all three hold "OrderBy".
        /// </summary>
        public const string ColumnOrderBy = "OrderBy";
        public const string TblUser = "tblUser";
        public const string TblModule_Snapshot = "tblModule";
        public const string TblSchema = "tblSchema";
        public const string TblOrderBy = "tblOrderBy";
        public const string WOB_AvailableColumn = "AvailableColumn";
        public const string WD_AvailableColumn = "AvailableColumn";
        public const string DisplayColumn_DataType = "DisplayColumn_DataType";
        public const string DisplayColumn = "DisplayColumn";
        public const string DataType = "DataType";
        public const string UserName_Snapshot = "UserName";
        public const string WS_TblAvailableColumn = "tblAvailableColumn";
        public const string ColumnName = "ColumnName";
        public const string TblDisplayColumn = "tblDisplayColumn";
        public const string WD_TblAvailableColumn = "tblAvailableColumn";
        public const string WOB_TblAvailableColumn = "tblAvailableColumn";
        public const string WOB_OrderBy = "OrderBy";
        #endregion

        #region SQLListForReport
        public const string LblConvertedSQLText = "lblConvertedSQLText";
        public const string LblSQLText = "lblSQLText";
        public const string PicSQLOptimizer = "picSQLOptimizer";
        public const string XrPageInfo1 = "xrPageInfo1";
        public const string LblCompany = "lblCompany";
        public const string LblSQLOptimizer = "lblSQLOptimizer";
        public const string LblForOracle = "lblForOracle";
        public const string XrPictureBox2 = "xrPictureBox2";
        public const string XrPictureBox1 = "xrPictureBox1";
        /// <summary>
        /// Holds spaces, unlike the other identifiers in this region.
        /// </summary>
        public const string InspectedSQLReport = "Inspected SQL Report";
        #endregion

        # region InitialInspSnapshotFilter
        public const string A = "A";
        public const string D = "D";
        public const string C = "C";
        public const string B = "B";
        public const string M = "M";
        public const string U = "U";
        public const string I = "I";
        public const string S = "S";
        /// <summary>
        /// Joins the values of S, I, U, D and M in that order, and A, B and C are not part of it.
        /// If one of those five letters changes, this string must change with it.
        /// </summary>
        public const string SIUDM = "SIUDM";
        # endregion

        # region TCOMBaseResultSet
        public const string F = "F";
        public const string T = "T";
        /// <summary>
        /// Holds the digit as a one-character string, so comparisons need a string, not the integer
        /// 0.
        /// </summary>
        public const string _0 = "0";
        #endregion

        #region LogHelper
        /// <summary>
        /// A composite format with two slots and no padding: string.Format(FormatStr_HHmm, 9, 5)
        /// gives "9:5", so callers must pad the values when two digits are needed.
        /// </summary>
        public const string FormatStr_HHmm = "{0}:{1}";
        /// <summary>
        /// Takes five arguments and fixes the seconds at 00. No format specifiers are given, so any
        /// zero padding has to come from the arguments.
        /// </summary>
        public const string FormatStr_DataTime = "{0}/{1}/{2} {3}:{4}:00";
        # endregion

        # region /
        /// <summary>
        /// string.Format puts {0} inside a double-quoted attribute without XML escaping, so the
        /// argument must already be escaped for an attribute value. The result is a one-element
        /// plan whose id is 0.
        /// </summary>
        public const string ExplainPlanPlanElementId0Error_h0ExplainPlan = "<ExplainPlan><PlanElement id=\"0\" error_h=\"{0}\"/></ExplainPlan>";
        /// <summary>
        /// Same value as ConstInspCommon.Plan.
        /// </summary>
        public const string Plan = "Plan";
        #endregion

    }
}
