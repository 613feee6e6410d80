/*
 * Runs the Inspector screen: a group list, a job grid bound to tblInspectorJob, a SQL list grid, a
 * SQL text editor and an execution plan view in docked tool windows, plus toolbars and popup
 * menus. The UI counts as busy while groups or jobs are being fetched, while a job is being added,
 * or while any job row holds a non-empty JobProcessing list. Setting the fetch flags re-runs
 * InspectorUI_EnableUIComponent and InspectorUI_EnableProgressBar on the UI thread. Database calls
 * go through a TInspDBAccessHelper that follows the selected group's connection profile, and new
 * jobs go to the controller through ExecuteInController inside a group from CreateTempGroup.
 * Toolbar handlers check database privileges before adding a job or flushing the shared pool.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraReports.UI;
using Quest.Tuning.Common;
using Quest.Tuning.Common.Business;
using Quest.Tuning.Common.Business.CollectUserStatistics;
using Quest.Tuning.Common.Business.DBAccess;
using Quest.Tuning.Common.Foundation;
using Quest.Tuning.MessageBox;
using Quest.Tuning.Oracle.ConnectionPoolWrapper;
using Quest.Tuning.Oracle.Common;

namespace Quest.Tuning.Oracle.Inspector
{
	public partial class InspectorUI : BaseUserControl
	{
		private TInspectorController FInspController;

		private JobSQLs SQLList;

		private InspSQL SQLDetail;

		private bool FIsGettingGroups = false;

		private bool FIsGettingJobs = false;

		/// <summary>
		/// Fallback read by IsJobProcessing when no job row has processing entries; the
		/// IsJobProcessing setter writes only this field.
		/// </summary>
		private bool FIsProcessingJobs;

		/// <summary>
		/// True from the start of btnAddJob_ItemClick until the add is abandoned; it counts toward
		/// IsThreadProcessing.
		/// </summary>
		private bool FIsAddingJob;

		private bool FIsAborded = false;

		private Jobs JobList = new Jobs();

		/// <summary>
		/// Overwritten on every read of CurrentInspectorJobProcess, so it holds only the most
		/// recently computed list.
		/// </summary>
		private TListOfJobProcessing FCurrentInspectorJobProcess = new TListOfJobProcessing();

		private TUIActionTime FActionTime = new TUIActionTime();
		// A SQL a module asked to open, focused once its job's SQL list has come (GetJobSQLs_Completed).
		private string FSQLIDToOpen;

		private string CommandCurrentSchema = null;

		private bool IsInspectErrorOccured = false;

		private const string InspectorSQLPlan = "InspectorSQLPlan.xml";

		private bool FIsTabSelected;

		/// <summary>
		/// Created on first use by DBAccessHelper and disposed in Dispose.
		/// </summary>
		private TInspDBAccessHelper FDBAccessHelper;
		/// <summary>
		/// Built lazily by the StatusBar getter.
		/// </summary>
		private ucOraStatusBar FStatusBar1;

		private BarButtonItem btnOptimize = new BarButtonItem();
		private string prevGotDetailGroupID;
		private string prevGotDetailJobID;
		private string prevGotDetailSQLID;

		private IContainer components;
		private BarManager barManager1;
		private BarDockControl barDockControlTop;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		private Bar AddJobToolbar;
		private ImageList iglActions;
		private BarButtonItem btnAddJob;
		private Bar ProgressToolbar;
		private BarButtonItem btnInspectAbort;
		private BarButtonItem btnInspect;
		private BarButtonItem btnSendToUIA;
		private BarEditItem prbProgress;
		private RepositoryItemTextEdit repositoryItemTextEdit1;
		private ActiproSoftware.UIStudio.Dock.ToolWindow tlwSQLList;
		private ActiproSoftware.UIStudio.Dock.ToolWindow tlwJobList;
		private ActiproSoftware.UIStudio.Dock.ToolWindow tlwSQLText;
		private ActiproSoftware.UIStudio.Dock.ToolWindow tlwExecutionPlan;
		private ucExplainPlan ucExplainPlan1;
		private DataSet InspectorDataSet;
		private DataTable tblInspectorJob;
		private DataColumn Status;
		private DataColumn Description;
		private DataColumn NoOfSQL;
		private DataColumn StartTime;
		private DataColumn EndTime;
		private DataColumn InspectorType;
		private DataColumn InspectorName;
		private DataColumn JobID;
		private ImageList iglInspectorType;
		private ImageList iglStatus;
		private System.Windows.Forms.Timer timerProgress;
		private PopupMenu pumInspectorJobs;
		private BarButtonItem btnDelete;
		private ImageList iglInspector;
		private DevExpressGridControl grdSQLList;
		private DevExpressGridView grdViewSQLList;
		private RepositoryItemImageComboBox repositoryItemImageComboBox1;
		private RepositoryItemMemoExEdit repositoryItemMemoExEdit1;
		private RepositoryItemComboBox repositoryItemComboBox1;
		private RepositoryItemCheckEdit repositoryItemCheckEdit2;
		private RepositoryItemImageComboBox repositoryItemImageComboBox2;
		private RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private DataColumn InspectorTypeImage;
		private DevExpressGridControl grdInspectJobs;
		private DevExpressGridView grdViewJobList;
		private GridColumn grdColInspectorType;
		private RepositoryItemImageComboBox repositoryItemImageComboBox3;
		private GridColumn grdColInspectorName;
		private GridColumn grdColDescription;
		private RepositoryItemComboBox repositoryItemComboBox2;
		private GridColumn grdColStatus;
		private RepositoryItemImageComboBox repositoryItemImageComboBox4;
		private GridColumn grdColNoOfSQL;
		private GridColumn grdColStartAt;
		private GridColumn grdColEndAt;
		private GridColumn grdColLastModified;
		private RepositoryItemMemoExEdit repositoryItemMemoExEdit_UserComment;
		private RepositoryItemCheckEdit repositoryItemCheckEdit4;
		private RepositoryItemCheckEdit repositoryItemCheckEdit3;
		private RepositoryItemPictureEdit repositoryItemPictureEdit1;
		private RepositoryItemPictureEdit repositoryItemPictureEdit2;
		private BarButtonItem btnFlushSharedPool;
		private GridColumn grdColJobID;
		private DataTable tblSQLLIst;
		private DataColumn DateModified;
		private DataColumn OrderBy;
		private GridColumn grdColOrderBy;
		private RepositoryItemMemoEdit repositoryItemMemoEdit1;
		private RepositoryItemTextEdit repositoryItemTextEdit2;
		private DataColumn JobProcessing;
		private GridColumn grdColJobProcessing;
		private RepositoryItemProgressBar repositoryItemProgressBar_Progress;
		private ImageList iglJobStatus;
		private RepositoryItemImageComboBox repositoryItemImageComboBox5;
		private BarButtonItem btnDeleteAll;
		private BarButtonItem btnInspectNow;
		private BarSubItem btnDeleteJobs;
		private BarButtonItem btnCreateBenchmark;
		private SQLTextEditorCtrl syeSQLTextEditor;
		private RepositoryItemImageComboBox repositoryItemImageComboBox6;
		private DataColumn PercentageCompleted;
		private RepositoryItemMemoExEdit repositoryItemMemoExEdit_SQLListUserComments;
		private BarCheckItem btnShowCaption;
		private ucCommonGroupList ucGroupListCtrl;
		private RepositoryItemProgressBar repositoryItemProgressBar_Status;
		private ActiproSoftware.UIStudio.Dock.DockManager dockManager1;
		private PopupMenu pumInspectJob;
		private SaveFileDialog BMFSaveFileDialog;
		private System.Windows.Forms.Timer timerGoBackForth;
		private GridColumn grdColPercentageCompleted;
		private BarMdiChildrenListItem barMdiChildrenListItem1;
		private BarButtonItem btnInspect1;
		private PopupMenu pumInspectSQL;
		private BarDockControl barDockControl3;
		private BarDockControl barDockControl4;
		private BarDockControl barDockControl2;
		private BarDockControl barDockControl1;
		private BarManager bmInspectSQL;
		private BarButtonItem barButtonItem2;
		private HelpProvider hpInspector;
		private BarButtonItem barButtonItem1;
		private BarAndDockingController barAndDockingController1;
		private BarButtonItem btnReport;
		private BarButtonItem btnSendToBatchOptimizer;
		private GridColumn grdColAutoSendToOptimizer;
		private RepositoryItemCheckEdit repositoryItemCheckEdit5;
		private DataColumn AutoSendToOptimizer;
		private GridColumn grdColNote;
		private RepositoryItemPictureEdit repositoryItemPictureEdit_Note;
		private ImageList iglColHeader;
		private ToolTipController toolTip;
		private PanelControl panelControl1;
		private PanelControl panelControl2;
		private System.Windows.Forms.Label label1;
		private BarButtonItem btnSendToAIM;
		private ActiproSoftware.UIStudio.Dock.ToolWindowContainer toolWindowContainer4;
		private ActiproSoftware.UIStudio.Dock.ToolWindowContainer toolWindowContainer3;
		private ActiproSoftware.UIStudio.Dock.ToolWindowContainer toolWindowContainer2;
		private ActiproSoftware.UIStudio.Dock.ToolWindowContainer toolWindowContainer1;
		private BaseTableLayoutPanel baseTableLayoutPanel1;
		private PanelControl panelControl3;

		/// <summary>
		/// InitializeComponent must run first, because the lines after it use designer-created
		/// controls such as BMFSaveFileDialog and syeSQLTextEditor. The grid font subscription made
		/// here is undone in Dispose.
		/// </summary>
		public InspectorUI() : base(TMessageLocation.Inspector)
		{
			this.InitializeComponent();
			this.BMFSaveFileDialog.Filter = TFileActions.FilterXml;
			this.syeSQLTextEditor.ShowOptimizeWithDefault = true;
			CustomFontUtil.Subscribe(CustomFontUserType.Grid, this);
			this.grdViewSQLList.ColumnChanged += new EventHandler(this.grdViewSQLList_ColumnChanged);
		}

		private void grdViewSQLList_ColumnChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Checking IsDisposed lets a font change that arrives after disposal skip grids whose
		/// controls are already gone.
		/// </summary>
		public override void UseCustomFont(CustomFontUserType type, Font font)
		{
			if (!base.IsDisposed)
			{
				this.grdViewSQLList.UseCustomFont(type, font);
				this.grdViewJobList.UseCustomFont(type, font);
			}
		}

		/// <summary>
		/// The font subscription is dropped on every path, including the finalizer path where
		/// disposing is false. The references are released only when disposing is true and
		/// components exists, and the DB access helper is disposed before the base class runs.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			CustomFontUtil.Unsubscribe(this);
			if (disposing && this.components != null)
			{
				this.components.Dispose();
				this.FActionTime = null;
				this.FInspController = null;
				this.JobList = null;
				this.SQLList = null;
				this.SQLDetail = null;
				this.FCurrentInspectorJobProcess = null;
				if (this.FDBAccessHelper != null)
				{
					this.FDBAccessHelper.Dispose();
					this.FDBAccessHelper = null;
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Created on first access and cached, so every caller gets the same instance. With Dock
		/// set to Fill, the host container decides the real size, so the 200 by 374 size only
		/// applies until the control is docked.
		/// </summary>
		public ucOraStatusBar StatusBar
		{
			get
			{
				if (this.FStatusBar1 == null)
				{
					this.FStatusBar1 = new ucOraStatusBar();
					this.FStatusBar1.Dock = DockStyle.Fill;
					this.FStatusBar1.Location = new System.Drawing.Point(0, 0);
					this.FStatusBar1.Name = "StatusBar";
					this.FStatusBar1.Size = new Size(200, 374);
					this.FStatusBar1.TabIndex = 1;
				}
				return this.FStatusBar1;
			}
		}

		/// <summary>
		/// Needs a selected group, because SelectedGroup is dereferenced without a null check. The
		/// one helper is reused, and its ConnProfileStr is switched whenever the selected group's
		/// profile differs. For example, choosing another group pointing at profile B moves the
		/// helper from A to B on the next read instead of creating a new helper.
		/// </summary>
		private TInspDBAccessHelper DBAccessHelper
		{
			get
			{
				if (this.FDBAccessHelper == null)
				{
					this.FDBAccessHelper = new TInspDBAccessHelper(this.ucGroupListCtrl.SelectedGroup.ConnectionProfile);
				}
				if (this.FDBAccessHelper.ConnProfileStr != this.ucGroupListCtrl.SelectedGroup.ConnectionProfile)
				{
					this.FDBAccessHelper.ConnProfileStr = this.ucGroupListCtrl.SelectedGroup.ConnectionProfile;
				}
				return this.FDBAccessHelper;
			}
		}

		/// <summary>
		/// Read by name from InspectorDataSet on every access, so it returns null if the dataset
		/// holds no table named "SQLList".
		/// </summary>
		private DataTable tblSQLList
		{
			get
			{
				return this.InspectorDataSet.Tables["SQLList"];
			}
		}

		/// <summary>
		/// Each read calls GetCurrentInspectorJobProcess again and stores the result in the backing
		/// field, so the value is never stale but costs a lookup per access.
		/// </summary>
		private TListOfJobProcessing CurrentInspectorJobProcess
		{
			get
			{
				this.FCurrentInspectorJobProcess = this.GetCurrentInspectorJobProcess();
				return this.FCurrentInspectorJobProcess;
			}
		}

		/// <summary>
		/// Returns null when nothing is selected. A selected group that is not a JobGroup makes the
		/// explicit cast throw InvalidCastException.
		/// </summary>
		private JobGroup FCurrentGroup
		{
			get
			{
				if (this.ucGroupListCtrl.SelectedGroup != null)
				{
					return (JobGroup)this.ucGroupListCtrl.SelectedGroup;
				}
				return null;
			}
		}

		private InspJob FCurrentJob
		{
			get
			{
				return this.CurrentSelectedJob;
			}
		}

		private InspJob CurrentSelectedJob
		{
			get
			{
				return this.GetCurrentSelectedJob();
			}
		}

		private bool IsNull_ExecuteInController
		{
			get
			{
				return this.ExecuteInController == null;
			}
		}

		private bool IsNull_ExecuteInController_Dispatcher
		{
			get
			{
				return this.ExecuteInController_Dispatcher == null;
			}
		}

		/// <summary>
		/// Invoke blocks the caller until the UI thread has refreshed control states and the
		/// progress bar, so workers may set this flag from another thread. Before the handle
		/// exists, only the field changes.
		/// </summary>
		private bool IsGettingGroups
		{
			get
			{
				return this.FIsGettingGroups;
			}
			set
			{
				this.FIsGettingGroups = value;
				if (base.IsHandleCreated)
				{
					base.Invoke(new InspectorUI.delegate_GeneralProc(this.InspectorUI_EnableUIComponent));
					base.Invoke(new InspectorUI.delegate_GeneralProc(this.InspectorUI_EnableProgressBar));
				}
			}
		}

		/// <summary>
		/// Works the same way as IsGettingGroups: a synchronous refresh on the UI thread once the
		/// handle exists.
		/// </summary>
		private bool IsGettingJobs
		{
			get
			{
				return this.FIsGettingJobs;
			}
			set
			{
				this.FIsGettingJobs = value;
				if (base.IsHandleCreated)
				{
					base.Invoke(new InspectorUI.delegate_GeneralProc(this.InspectorUI_EnableUIComponent));
					base.Invoke(new InspectorUI.delegate_GeneralProc(this.InspectorUI_EnableProgressBar));
				}
			}
		}

		/// <summary>
		/// Any one of the four sources is enough to mark the UI busy.
		/// </summary>
		private bool IsThreadProcessing
		{
			get
			{
				return this.IsJobProcessing || this.IsGettingGroups || this.IsGettingJobs || this.FIsAddingJob;
			}
		}

		/// <summary>
		/// Scans live rows (not Detached or Deleted) and returns true at the first row whose
		/// JobProcessing list is non-empty. Only when no row has entries does it return the stored
		/// FIsProcessingJobs flag.
		/// </summary>
		private bool IsJobProcessing
		{
			get
			{
				bool result = false;
				if (this.tblInspectorJob != null)
				{
					foreach (DataRow dataRow in this.tblInspectorJob.Rows)
					{
						bool flag = dataRow.RowState == DataRowState.Detached || dataRow.RowState == DataRowState.Deleted;
						if (!flag)
						{
							TListOfJobProcessing tListOfJobProcessing = (TListOfJobProcessing)dataRow["JobProcessing"];
							bool flag2 = tListOfJobProcessing.ListOfElement.ToArray().Length == 0;
							if (!flag2)
							{
								result = true;
								break;
							}
						}
					}
				}
				bool flag3 = result;
				if (flag3)
				{
					result = true;
				}
				else
				{
					result = this.FIsProcessingJobs;
				}
				return result;
			}
			set
			{
				this.FIsProcessingJobs = value;
			}
		}

		/// <summary>
		/// Skips Detached and Deleted rows and returns true at the first row whose JobProcessing
		/// list answers IsExistAny for aJobProcess. It returns false when tblInspectorJob is null
		/// or has no rows.
		/// </summary>
		private bool IsAnyJobInProcess(TListOfJobProcessing aJobProcess)
		{
			bool result = false;
			if (this.tblInspectorJob != null)
			{
				foreach (DataRow dataRow in this.tblInspectorJob.Rows)
				{
					bool flag = dataRow.RowState == DataRowState.Detached || dataRow.RowState == DataRowState.Deleted;
					if (!flag)
					{
						TListOfJobProcessing tListOfJobProcessing = (TListOfJobProcessing)dataRow["JobProcessing"];
						bool flag2 = tListOfJobProcessing.IsExistAny(aJobProcess);
						if (flag2)
						{
							result = true;
							break;
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// The same test as IsAnyJobInProcess, limited to the row behind one grid row handle. The
		/// handle is expected to map to a data row, because the row's RowState is read without a
		/// null check.
		/// </summary>
		private bool IsJobInProcess(TListOfJobProcessing aJobProcess, int aJobRowHandle)
		{
			bool result = false;
			DataRow dataRow = this.grdViewJobList.GetDataRow(aJobRowHandle);
			bool flag = dataRow.RowState != DataRowState.Detached && dataRow.RowState != DataRowState.Deleted;
			if (flag)
			{
				TListOfJobProcessing tListOfJobProcessing = (TListOfJobProcessing)dataRow["JobProcessing"];
				bool flag2 = tListOfJobProcessing.IsExistAny(aJobProcess);
				if (flag2)
				{
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Only scope Current is considered: with any other scope, no row passes the first
		/// condition and the result is false. A DBNull status is treated as isUndefined before it
		/// is looked up in aJobStatus, so passing isUndefined also matches rows with no status. The
		/// scan stops at the first match.
		/// </summary>
		private bool HasJobInStatus(InspectorUI.TInspJobActionScope aActionScope, TInspJobStatus[] aJobStatus)
		{
			bool result = false;
			TInspJobStatus tInspJobStatus = TInspJobStatus.isUndefined;
			bool flag = this.tblInspectorJob != null;
			if (flag)
			{
				foreach (DataRow dataRow in this.tblInspectorJob.Rows)
				{
					bool flag2 = dataRow != null && dataRow.RowState != DataRowState.Detached && dataRow.RowState != DataRowState.Deleted && aActionScope == InspectorUI.TInspJobActionScope.Current;
					if (flag2)
					{
						bool flag3 = dataRow.RowState != DataRowState.Detached && dataRow.RowState != DataRowState.Deleted;
						if (flag3)
						{
							tInspJobStatus = TInspJobStatus.isUndefined;
							bool flag4 = dataRow[this.Status] != DBNull.Value;
							if (flag4)
							{
								tInspJobStatus = (TInspJobStatus)((int)dataRow[this.Status]);
							}
							result = (Array.IndexOf<TInspJobStatus>(aJobStatus, tInspJobStatus) != -1);
							bool flag5 = result;
							if (flag5)
							{
								break;
							}
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// BeginUpdate and BeginDataUpdate hold back repaints while the data source changes, and
		/// each is closed in reverse order. Captions are re-localized from each column's FieldName
		/// on every rebind, and the user comment column properties are applied after that.
		/// </summary>
		private void SetSQLDataSource()
		{
			GridView gridView = this.grdSQLList.MainView as GridView;
			this.grdSQLList.BeginUpdate();
			gridView.BeginDataUpdate();
			this.grdSQLList.DataSource = this.tblSQLList;
			foreach (GridColumn gridColumn in gridView.Columns)
			{
				gridColumn.Caption = LocalizeColumn.ToDisplay(gridColumn.FieldName);
			}
			this.SQLListUI_SetSQLListUserCommentGridColumnProperty();
			gridView.EndDataUpdate();
			this.grdSQLList.EndUpdate();
		}

		private void pumOptimizeWithDefault_Popup(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Each entry pairs the text for one TInspJobStatus with the stored value that the grid
		/// cell matches against. Every entry uses image index -1, and the undefined entry also
		/// stores -1.
		/// </summary>
		private void InitJobStatusImageCombo()
		{
			ImageComboBoxItem value = new ImageComboBoxItem(TInspJobStatus_ToString.Text(TInspJobStatus.isUndefined), -1, -1);
			this.repositoryItemImageComboBox6.Items.Add(value);
			int imageIndex = -1;
			value = new ImageComboBoxItem(TInspJobStatus_ToString.Text(TInspJobStatus.isQueued), 0, imageIndex);
			this.repositoryItemImageComboBox6.Items.Add(value);
			int imageIndex2 = -1;
			value = new ImageComboBoxItem(TInspJobStatus_ToString.Text(TInspJobStatus.isProcessing), 1, imageIndex2);
			this.repositoryItemImageComboBox6.Items.Add(value);
			int imageIndex3 = -1;
			value = new ImageComboBoxItem(TInspJobStatus_ToString.Text(TInspJobStatus.isPreProcessing), 2, imageIndex3);
			this.repositoryItemImageComboBox6.Items.Add(value);
			int imageIndex4 = -1;
			value = new ImageComboBoxItem(TInspJobStatus_ToString.Text(TInspJobStatus.isPostProcessing), 3, imageIndex4);
			this.repositoryItemImageComboBox6.Items.Add(value);
			int imageIndex5 = -1;
			value = new ImageComboBoxItem(TInspJobStatus_ToString.Text(TInspJobStatus.isProcessMetadata), 4, imageIndex5);
			this.repositoryItemImageComboBox6.Items.Add(value);
			int imageIndex6 = -1;
			value = new ImageComboBoxItem(TInspJobStatus_ToString.Text(TInspJobStatus.isProcessPlan), 5, imageIndex6);
			this.repositoryItemImageComboBox6.Items.Add(value);
			int imageIndex7 = -1;
			value = new ImageComboBoxItem(TInspJobStatus_ToString.Text(TInspJobStatus.isCompleted), 8, imageIndex7);
			this.repositoryItemImageComboBox6.Items.Add(value);
		}

		private void btnDelete_ItemClick(object sender, ItemClickEventArgs e)
		{
			this.Action_OnJobList(InspectorUI.TInspectorJobListAction.Delete, InspectorUI.TInspJobActionScope.Current);
		}

		private void btnInspect_ItemClick(object sender, ItemClickEventArgs e)
		{
			this.Action_OnJobList(InspectorUI.TInspectorJobListAction.Inspect, InspectorUI.TInspJobActionScope.Current);
		}

		private void btnInspect1_ItemClick(object sender, ItemClickEventArgs e)
		{
			this.Action_OnJobList(InspectorUI.TInspectorJobListAction.Inspect, InspectorUI.TInspJobActionScope.Current);
		}

		/// <summary>
		/// The focused row's StartAt is set to the Adhoc text and EndAt is cleared before
		/// InspectNow runs on the current job.
		/// </summary>
		private void btnInspectNow_ItemClick(object sender, ItemClickEventArgs e)
		{
			this.grdViewJobList.SetRowCellValue(this.grdViewJobList.FocusedRowHandle, this.grdColStartAt, rcInspectorUI.Adhoc);
			this.grdViewJobList.SetRowCellValue(this.grdViewJobList.FocusedRowHandle, this.grdColEndAt, "");
			this.Action_OnJobList(InspectorUI.TInspectorJobListAction.InspectNow, InspectorUI.TInspJobActionScope.Current);
		}

		/// <summary>
		/// Runs only while the tab is selected and AddInspector is allowed. FIsAddingJob is raised
		/// and the UI is refreshed before any database work starts. Every early exit (no privilege
		/// object, missing privileges, failed connection, wizard cancelled) clears the flag and
		/// refreshes the UI again.
		/// </summary>
		private void btnAddJob_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (this.FIsTabSelected && this.IsActionAllowed(TInspectorJobListAction.AddInspector, TInspJobActionScope.Current))
			{
				this.FIsAddingJob = true;
				if (base.IsHandleCreated)
				{
					base.Invoke(new InspectorUI.delegate_GeneralProc(this.InspectorUI_EnableUIComponent));
					base.Invoke(new InspectorUI.delegate_GeneralProc(this.InspectorUI_EnableProgressBar));
				}
				object databasePrivilege = this.DBAccessHelper.GetDatabasePrivilege();
				bool flag = databasePrivilege == null;
				if (flag)
				{
					this.FIsAddingJob = false;
					if (base.IsHandleCreated)
					{
						base.Invoke(new InspectorUI.delegate_GeneralProc(this.InspectorUI_EnableUIComponent));
						base.Invoke(new InspectorUI.delegate_GeneralProc(this.InspectorUI_EnableProgressBar));
					}
				}
				else
				{
					ConnectionPrivilege connectionPrivilege = (ConnectionPrivilege)databasePrivilege;
					// Adding a job needs the SqlArea privilege together with at least one of
					// SqlTextWithNewLines or SqlText. For example, SqlArea with only SqlText
					// passes, while SqlText without SqlArea goes to the privilege error.
					bool flag2 = connectionPrivilege.PrivInsp.SqlArea && (connectionPrivilege.PrivInsp.SqlTextWithNewLines || connectionPrivilege.PrivInsp.SqlText);
					if (flag2)
					{
						bool flag3 = this.DBAccessHelper.CheckConnection();
						// Only reached once both privilege checks pass; if CheckConnection returns
						// false, the add is abandoned and the busy state is cleared as above.
						if (flag3)
						{
							using (frmAddInspectorWizard frmAddInspectorWizard = new frmAddInspectorWizard(this.DBAccessHelper.ConnProfileStr))
							{
								bool flag4 = frmAddInspectorWizard.ShowDialog(this) == DialogResult.OK;
								if (flag4)
								{
									bool flag5 = !this.IsNull_ExecuteInController;
									if (flag5)
									{
										// Nothing is sent unless a controller callback is attached
										// and CreateTempGroup returns a group.
										JobGroup jobGroup = this.CreateTempGroup();
										InspJob newInspectorJob = frmAddInspectorWizard.NewInspectorJob;
										bool flag6 = jobGroup != null;
										if (flag6)
										{
											// The statistics helpers read the wizard's new job
											// through CurrentJob, so that assignment must come
											// before the Collect calls.
											InspectSGACustomUsageStatistics.CurrentJob = newInspectorJob;
											InspectSGACustomUsageStatistics.Collect_UsageStatistics_Custom_InspectSGA_Add_Job_Type();
											InspectSGACustomUsageStatistics.Collect_UsageStatistics_Custom_InspectSGA_Collecting_Criteria();
											InspectSGACustomUsageStatistics.Collect_UsageStatistics_Custom_InspectSGA_Session_Criteria();
											InspectSGACustomUsageStatistics.Collect_UsageStatistics_Custom_InspectSGA_SQL_Type_to_Collect();
											InspectSGACustomUsageStatistics.Collect_UsageStatistics_Custom_InspectSGA_Collection_Time();
											InspectSGACustomUsageStatistics.Collect_UsageStatistics_Custom_InspectSGA_Oracle_Internal_SQL();
											// The new job is inserted at key 0 of the group's job
											// collection, and the whole group goes to the
											// controller with the AddJob action. The controller's
											// result feeds the Updating step, and the group itself
											// feeds the Completed step.
											jobGroup.Jobs.JobCollection.Add(0, newInspectorJob);
											object result = this.ExecuteInController(TInspectorUIAction.AddJob, jobGroup);
											this.ActionOnControllerReturn_AddJobs_Updating(result);
											this.ActionOnControllerReturn_AddJobs_Completed(jobGroup);
											// If the wizard was not closed with user activation,
											// an Inspect of the current job is queued with
											// BeginInvoke. It therefore runs after this handler
											// returns and after the Completed step.
											bool flag7 = !frmAddInspectorWizard.ActivateByUser;
											if (flag7)
											{
												base.BeginInvoke(new MethodInvoker(delegate()
												{
													this.Action_OnJobList(InspectorUI.TInspectorJobListAction.Inspect, InspectorUI.TInspJobActionScope.Current);
												}));
											}
										}
									}
								}
								else
								{
									this.FIsAddingJob = false;
									if (base.IsHandleCreated)
									{
										base.Invoke(new InspectorUI.delegate_GeneralProc(this.InspectorUI_EnableUIComponent));
										base.Invoke(new InspectorUI.delegate_GeneralProc(this.InspectorUI_EnableProgressBar));
									}
								}
							}
						}
						else
						{
							this.FIsAddingJob = false;
							if (base.IsHandleCreated)
							{
								base.Invoke(new InspectorUI.delegate_GeneralProc(this.InspectorUI_EnableUIComponent));
								base.Invoke(new InspectorUI.delegate_GeneralProc(this.InspectorUI_EnableProgressBar));
							}
						}
					}
					else
					{
						Quest.Tuning.MessageBox.ShowMessage.Error(rcInspectorUI.Error_DatabasePrivileges, MessageBoxButtons.OK);
						this.FIsAddingJob = false;
						if (base.IsHandleCreated)
						{
							base.Invoke(new InspectorUI.delegate_GeneralProc(this.InspectorUI_EnableUIComponent));
							base.Invoke(new InspectorUI.delegate_GeneralProc(this.InspectorUI_EnableProgressBar));
						}
					}
				}
			}
		}

		/// <summary>
		/// Reports one feature event under the InspectSGA category to the user statistics
		/// collector.
		/// </summary>
		void UsageStatistics_InspectSGA_FlushSharedPool()
		{
			Quest.Tuning.Common.Business.CollectUserStatistics.UserStatisticsCollector.Instance.SendFeatureEvent("InspectSGA", "InspectSGA FlushSharedPool");
		}

		/// <summary>
		/// Does nothing without a selected group, since DBAccessHelper needs one. A null privilege
		/// result also ends the handler silently. Any exception from the privilege lookup, the
		/// flush or the dialogs is caught and shown as an error message.
		/// </summary>
		private void btnFlushSharedPool_ItemClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				bool flag = this.ucGroupListCtrl.SelectedGroup != null;
				if (flag)
				{
					object databasePrivilege = this.DBAccessHelper.GetDatabasePrivilege();
					bool flag2 = databasePrivilege == null;
					if (!flag2)
					{
						// Flushing needs the AlterSystem privilege, and the user must confirm the
						// warning first.
						bool alterSystem = ((ConnectionPrivilege)databasePrivilege).PrivInsp.AlterSystem;
						if (alterSystem)
						{
							object obj = Quest.Tuning.MessageBox.ShowMessage.Warning(rcInspectorUI.FlushingTheSharedPoolPermanentlyDeletesEverythingInTheSGASystemGlobalAreaAreYouSureYouWantToContinue, MessageBoxButtons.YesNo);
							// ShowMessage.Warning returns an object, so its string form is
							// compared with "Yes". Any other answer, including No, leaves the pool
							// untouched.
							string text = System.Convert.ToString(obj);
							bool flag3 = text == "Yes";
							if (flag3)
							{
								// The usage event is sent before FlushSharedPool, so it is
								// recorded even when the flush throws and the catch below reports
								// the error.
								UsageStatistics_InspectSGA_FlushSharedPool();
								this.DBAccessHelper.FlushSharedPool();
								Quest.Tuning.MessageBox.ShowMessage.Information(rcInspectorUI.TheSharedPoolHasBeenFlushed, MessageBoxButtons.OK);
							}
						}
						else
						{
							Quest.Tuning.MessageBox.ShowMessage.Error(rcInspectorUI.Error_Privilege_Flush.ToString(), MessageBoxButtons.OK);
						}
					}
				}
			}
			catch (Exception ex)
			{
				Quest.Tuning.MessageBox.ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
			}
		}
	}
}
