namespace Quest.Tuning.Oracle.Inspector
{
    partial class InspectorUI
    {
        private System.Windows.Forms.Splitter splitterJobs;
        private System.Windows.Forms.Splitter splitterSQL;
        private System.Windows.Forms.Splitter splitterPlan;

        #region Component Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InspectorUI));
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.AddJobToolbar = new DevExpress.XtraBars.Bar();
            this.ProgressToolbar = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.iglActions = new System.Windows.Forms.ImageList(this.components);
            this.btnAddJob = new DevExpress.XtraBars.BarButtonItem();
            this.btnInspect = new DevExpress.XtraBars.BarButtonItem();
            this.btnInspect1 = new DevExpress.XtraBars.BarButtonItem();
            this.btnInspectNow = new DevExpress.XtraBars.BarButtonItem();
            this.btnInspectAbort = new DevExpress.XtraBars.BarButtonItem();
            this.btnDeleteJobs = new DevExpress.XtraBars.BarSubItem();
            this.btnDelete = new DevExpress.XtraBars.BarButtonItem();
            this.btnDeleteAll = new DevExpress.XtraBars.BarButtonItem();
            this.btnFlushSharedPool = new DevExpress.XtraBars.BarButtonItem();
            this.btnSendToUIA = new DevExpress.XtraBars.BarButtonItem();
            this.btnSendToAIM = new DevExpress.XtraBars.BarButtonItem();
            this.btnSendToBatchOptimizer = new DevExpress.XtraBars.BarButtonItem();
            this.btnCreateBenchmark = new DevExpress.XtraBars.BarButtonItem();
            this.btnReport = new DevExpress.XtraBars.BarButtonItem();
            this.btnShowCaption = new DevExpress.XtraBars.BarCheckItem();
            this.barMdiChildrenListItem1 = new DevExpress.XtraBars.BarMdiChildrenListItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.prbProgress = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemProgressBar_Status = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.pumInspectorJobs = new DevExpress.XtraBars.PopupMenu(this.components);
            this.pumInspectJob = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bmInspectSQL = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.pumInspectSQL = new DevExpress.XtraBars.PopupMenu(this.components);
            this.dockManager1 = new ActiproSoftware.UIStudio.Dock.DockManager(this.components);
            this.toolWindowContainer1 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
            this.toolWindowContainer2 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
            this.toolWindowContainer3 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
            this.toolWindowContainer4 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.splitterJobs = new System.Windows.Forms.Splitter();
            this.splitterSQL = new System.Windows.Forms.Splitter();
            this.splitterPlan = new System.Windows.Forms.Splitter();
            this.baseTableLayoutPanel1 = new Quest.Tuning.Common.BaseTableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.ucGroupListCtrl = new Quest.Tuning.Oracle.Common.ucCommonGroupList();
            this.InspectorDataSet = new System.Data.DataSet();
            this.tblInspectorJob = new System.Data.DataTable();
            this.JobID = new System.Data.DataColumn();
            this.InspectorName = new System.Data.DataColumn();
            this.InspectorType = new System.Data.DataColumn();
            this.InspectorTypeImage = new System.Data.DataColumn();
            this.Status = new System.Data.DataColumn();
            this.Description = new System.Data.DataColumn();
            this.NoOfSQL = new System.Data.DataColumn();
            this.StartTime = new System.Data.DataColumn();
            this.EndTime = new System.Data.DataColumn();
            this.DateModified = new System.Data.DataColumn();
            this.OrderBy = new System.Data.DataColumn();
            this.JobProcessing = new System.Data.DataColumn();
            this.PercentageCompleted = new System.Data.DataColumn();
            this.AutoSendToOptimizer = new System.Data.DataColumn();
            this.tblSQLLIst = new System.Data.DataTable();
            this.grdInspectJobs = new Quest.Tuning.Common.DevExpressGridControl();
            this.grdViewJobList = new Quest.Tuning.Common.DevExpressGridView();
            this.grdColInspectorType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdColInspectorName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdColDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdColStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdColNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdColPercentageCompleted = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdColNoOfSQL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdColStartAt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdColEndAt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdColLastModified = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdColOrderBy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdColAutoSendToOptimizer = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdColJobID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdColJobProcessing = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repositoryItemImageComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repositoryItemImageComboBox3 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repositoryItemImageComboBox4 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repositoryItemImageComboBox5 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repositoryItemImageComboBox6 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repositoryItemMemoExEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            this.repositoryItemMemoExEdit_UserComment = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.repositoryItemPictureEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.repositoryItemPictureEdit_Note = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemProgressBar_Progress = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.grdSQLList = new Quest.Tuning.Common.DevExpressGridControl();
            this.grdViewSQLList = new Quest.Tuning.Common.DevExpressGridView();
            this.repositoryItemMemoExEdit_SQLListUserComments = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            this.syeSQLTextEditor = new Quest.Tuning.Oracle.Common.SQLTextEditorCtrl();
            this.ucExplainPlan1 = new Quest.Tuning.Oracle.Common.ucExplainPlan();
            this.tlwJobList = new ActiproSoftware.UIStudio.Dock.ToolWindow(this.dockManager1, "tlwJobList", "", -1, this.panelControl2);
            this.tlwSQLList = new ActiproSoftware.UIStudio.Dock.ToolWindow(this.dockManager1, "tlwSQLList", "", -1, this.grdSQLList);
            this.tlwSQLText = new ActiproSoftware.UIStudio.Dock.ToolWindow(this.dockManager1, "tlwSQLText", "", -1, this.syeSQLTextEditor);
            this.tlwExecutionPlan = new ActiproSoftware.UIStudio.Dock.ToolWindow(this.dockManager1, "tlwExecutionPlan", "", -1, this.ucExplainPlan1);
            this.iglInspectorType = new System.Windows.Forms.ImageList(this.components);
            this.iglStatus = new System.Windows.Forms.ImageList(this.components);
            this.iglInspector = new System.Windows.Forms.ImageList(this.components);
            this.iglJobStatus = new System.Windows.Forms.ImageList(this.components);
            this.iglColHeader = new System.Windows.Forms.ImageList(this.components);
            this.timerProgress = new System.Windows.Forms.Timer(this.components);
            this.timerGoBackForth = new System.Windows.Forms.Timer(this.components);
            this.BMFSaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.hpInspector = new System.Windows.Forms.HelpProvider();
            this.toolTip = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InspectorDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblInspectorJob)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblSQLLIst)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInspectJobs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewJobList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSQLList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewSQLList)).BeginInit();
            this.baseTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.ProgressToolbar,
            this.AddJobToolbar});
            this.barManager1.Controller = this.barAndDockingController1;
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Images = this.iglActions;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnAddJob,
            this.btnInspect,
            this.btnInspect1,
            this.btnInspectNow,
            this.btnInspectAbort,
            this.btnDeleteJobs,
            this.btnDelete,
            this.btnDeleteAll,
            this.btnFlushSharedPool,
            this.btnSendToUIA,
            this.btnSendToAIM,
            this.btnSendToBatchOptimizer,
            this.btnCreateBenchmark,
            this.btnReport,
            this.btnShowCaption,
            this.barMdiChildrenListItem1,
            this.barButtonItem1,
            this.barButtonItem2,
            this.prbProgress});
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemProgressBar_Status});
            this.barManager1.ShowToolbarsContextMenu += new DevExpress.XtraBars.ShowToolbarsContextMenuEventHandler(this.barManager1_ShowToolbarsContextMenu);
            // 
            // pumInspectorJobs
            // 
            this.pumInspectorJobs.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAddJob),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnInspect1, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnInspectNow),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnInspectAbort),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDelete, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDeleteAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSendToUIA, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSendToAIM),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSendToBatchOptimizer),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCreateBenchmark),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnReport)});
            this.pumInspectorJobs.Manager = this.barManager1;
            this.pumInspectorJobs.Name = "pumInspectorJobs";
            // 
            // AddJobToolbar
            // 
            this.AddJobToolbar.BarName = "AddJobToolbar";
            this.AddJobToolbar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.AddJobToolbar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAddJob),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnInspect, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnInspectNow),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnInspectAbort),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDeleteJobs),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnFlushSharedPool, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSendToUIA, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSendToAIM),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSendToBatchOptimizer),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCreateBenchmark, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnReport)});
            resources.ApplyResources(this.AddJobToolbar, "AddJobToolbar");
            // 
            // ProgressToolbar
            // 
            this.ProgressToolbar.BarName = "ProgressToolbar";
            this.ProgressToolbar.DockCol = 1;
            this.ProgressToolbar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.ProgressToolbar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.prbProgress)});
            resources.ApplyResources(this.ProgressToolbar, "ProgressToolbar");
            this.ProgressToolbar.Visible = false;
            // 
            // bar items
            // 
            resources.ApplyResources(this.btnAddJob, "btnAddJob");
            this.btnAddJob.Name = "btnAddJob";
            this.btnAddJob.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAddJob_ItemClick);
            resources.ApplyResources(this.btnInspect, "btnInspect");
            this.btnInspect.Name = "btnInspect";
            this.btnInspect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnInspect_ItemClick);
            resources.ApplyResources(this.btnInspect1, "btnInspect");
            this.btnInspect1.Name = "btnInspect1";
            this.btnInspect1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnInspect1_ItemClick);
            resources.ApplyResources(this.btnInspectNow, "btnInspectNow");
            this.btnInspectNow.Name = "btnInspectNow";
            this.btnInspectNow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnInspectNow_ItemClick);
            resources.ApplyResources(this.btnInspectAbort, "btnInspectAbort");
            this.btnInspectAbort.Name = "btnInspectAbort";
            this.btnInspectAbort.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnInspectAbort_ItemClick);
            resources.ApplyResources(this.btnDeleteJobs, "btnDeleteJobs");
            this.btnDeleteJobs.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDeleteAll)});
            this.btnDeleteJobs.Name = "btnDeleteJobs";
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDelete_ItemClick);
            resources.ApplyResources(this.btnDeleteAll, "btnDeleteAll");
            this.btnDeleteAll.Name = "btnDeleteAll";
            this.btnDeleteAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDeleteAll_ItemClick);
            resources.ApplyResources(this.btnFlushSharedPool, "btnFlushSharedPool");
            this.btnFlushSharedPool.Name = "btnFlushSharedPool";
            this.btnFlushSharedPool.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnFlushSharedPool_ItemClick);
            resources.ApplyResources(this.btnSendToUIA, "btnSendToUIA");
            this.btnSendToUIA.Name = "btnSendToUIA";
            this.btnSendToUIA.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSendToGlobalIndex_ItemClick);
            resources.ApplyResources(this.btnSendToAIM, "btnSendToAIM");
            this.btnSendToAIM.Name = "btnSendToAIM";
            this.btnSendToAIM.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSendToAIM_ItemClick);
            resources.ApplyResources(this.btnSendToBatchOptimizer, "btnSendToBatchOptimizer");
            this.btnSendToBatchOptimizer.Name = "btnSendToBatchOptimizer";
            this.btnSendToBatchOptimizer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SendToBatchOptimizer_ItemClick);
            resources.ApplyResources(this.btnCreateBenchmark, "btnCreateBenchmark");
            this.btnCreateBenchmark.Name = "btnCreateBenchmark";
            this.btnCreateBenchmark.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCreateBenchmark_ItemClick);
            resources.ApplyResources(this.btnReport, "btnReport");
            this.btnReport.Name = "btnReport";
            this.btnReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnReport_ItemClick);
            this.btnShowCaption.Name = "btnShowCaption";
            this.btnShowCaption.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.btnShowCaption_CheckedChanged);
            this.barMdiChildrenListItem1.Name = "barMdiChildrenListItem1";
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem2.Name = "barButtonItem2";
            this.prbProgress.Edit = this.repositoryItemProgressBar_Status;
            this.prbProgress.EditValue = 0;
            this.prbProgress.Name = "prbProgress";
            this.prbProgress.Width = 150;
            this.repositoryItemProgressBar_Status.Name = "repositoryItemProgressBar_Status";
            // 
            // barDockControls
            // 
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControl3.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControl4.Dock = System.Windows.Forms.DockStyle.Right;
            // 
            // pumInspectJob
            // 
            this.pumInspectJob.Manager = this.barManager1;
            this.pumInspectJob.Name = "pumInspectJob";
            // 
            // bmInspectSQL
            // 
            this.bmInspectSQL.DockControls.Add(this.barDockControl1);
            this.bmInspectSQL.DockControls.Add(this.barDockControl2);
            this.bmInspectSQL.DockControls.Add(this.barDockControl3);
            this.bmInspectSQL.DockControls.Add(this.barDockControl4);
            this.bmInspectSQL.Form = this;
            // 
            // pumInspectSQL
            // 
            this.pumInspectSQL.Manager = this.bmInspectSQL;
            this.pumInspectSQL.Name = "pumInspectSQL";
            // 
            // dockManager1
            // 
            this.dockManager1.HostContainerControl = this;
            this.dockManager1.ImageList = this.iglInspector;
            // 
            // toolWindowContainer1 (the jobs, above)
            // 
            this.toolWindowContainer1.Controls.Add(this.tlwJobList);
            this.toolWindowContainer1.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolWindowContainer1.Height = 250;
            this.toolWindowContainer1.Name = "toolWindowContainer1";
            resources.ApplyResources(this.tlwJobList, "tlwJobList");
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.baseTableLayoutPanel1);
            this.panelControl2.Name = "panelControl2";
            // 
            // baseTableLayoutPanel1
            // 
            this.baseTableLayoutPanel1.ColumnCount = 2;
            this.baseTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.baseTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.baseTableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.baseTableLayoutPanel1.Controls.Add(this.ucGroupListCtrl, 1, 0);
            this.baseTableLayoutPanel1.Controls.Add(this.grdInspectJobs, 0, 1);
            this.baseTableLayoutPanel1.SetColumnSpan(this.grdInspectJobs, 2);
            this.baseTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.baseTableLayoutPanel1.Name = "baseTableLayoutPanel1";
            this.baseTableLayoutPanel1.RowCount = 2;
            this.baseTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.baseTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Name = "label1";
            // 
            // ucGroupListCtrl
            // 
            this.ucGroupListCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucGroupListCtrl.Name = "ucGroupListCtrl";
            this.ucGroupListCtrl.OnSelectedGroupChanged += new Quest.Tuning.Oracle.Common.TSelectedGroupChangedEventHandler(this.ucGroupListCtrl_OnSelectedGroupChanged);
            this.ucGroupListCtrl.OnAddGroup += new Quest.Tuning.Oracle.Common.TGroupChangeEventHandler(this.ucGroupListCtrl_OnAddGroup);
            this.ucGroupListCtrl.OnDeleteGroup += new Quest.Tuning.Oracle.Common.TGroupChangeEventHandler(this.ucGroupListCtrl_OnDeleteGroup);
            this.ucGroupListCtrl.OnModifyGroup += new Quest.Tuning.Oracle.Common.TGroupChangeEventHandler(this.ucGroupListCtrl_OnModifyGroup);
            this.ucGroupListCtrl.OnCheckAllowChangeGroup += new Quest.Tuning.Oracle.Common.TCheckAllowChangeGroupEventHandler(this.ucGroupListCtrl_OnCheckAllowChangeGroup);
            // 
            // InspectorDataSet
            // 
            this.InspectorDataSet.DataSetName = "InspectorDataSet";
            this.InspectorDataSet.Tables.AddRange(new System.Data.DataTable[] {
            this.tblInspectorJob,
            this.tblSQLLIst});
            // 
            // tblInspectorJob
            // 
            this.tblInspectorJob.Columns.AddRange(new System.Data.DataColumn[] {
            this.JobID,
            this.InspectorName,
            this.InspectorType,
            this.InspectorTypeImage,
            this.Status,
            this.Description,
            this.NoOfSQL,
            this.StartTime,
            this.EndTime,
            this.DateModified,
            this.OrderBy,
            this.JobProcessing,
            this.PercentageCompleted,
            this.AutoSendToOptimizer});
            this.tblInspectorJob.Constraints.AddRange(new System.Data.Constraint[] {
            new System.Data.UniqueConstraint("Constraint1", new string[] {
                        "JobID"}, true)});
            this.tblInspectorJob.PrimaryKey = new System.Data.DataColumn[] {
            this.JobID};
            this.tblInspectorJob.TableName = "InspectorJob";
            this.JobID.AllowDBNull = false;
            this.JobID.ColumnName = "JobID";
            this.InspectorName.ColumnName = "InspectorName";
            this.InspectorType.ColumnName = "InspectorType";
            this.InspectorType.DataType = typeof(int);
            this.InspectorTypeImage.ColumnName = "InspectorTypeImage";
            this.InspectorTypeImage.DataType = typeof(object);
            this.Status.ColumnName = "Status";
            this.Status.DataType = typeof(int);
            this.Description.ColumnName = "Description";
            this.NoOfSQL.ColumnName = "NoOfSQL";
            this.NoOfSQL.DataType = typeof(int);
            this.StartTime.ColumnName = "StartTime";
            this.EndTime.ColumnName = "EndTime";
            this.DateModified.ColumnName = "LastModified";
            this.OrderBy.ColumnName = "OrderBy";
            this.JobProcessing.ColumnName = "JobProcessing";
            this.JobProcessing.DataType = typeof(object);
            this.PercentageCompleted.ColumnName = "PercentageCompleted";
            this.PercentageCompleted.DataType = typeof(int);
            this.AutoSendToOptimizer.ColumnName = "AutoSendToOptimizer";
            this.AutoSendToOptimizer.DataType = typeof(bool);
            // 
            // tblSQLLIst
            // 
            this.tblSQLLIst.TableName = "SQLList";
            // 
            // grdInspectJobs
            // 
            this.grdInspectJobs.DataSource = this.tblInspectorJob;
            this.grdInspectJobs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdInspectJobs.MainView = this.grdViewJobList;
            this.grdInspectJobs.Name = "grdInspectJobs";
            this.grdInspectJobs.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageComboBox1,
            this.repositoryItemImageComboBox2,
            this.repositoryItemImageComboBox3,
            this.repositoryItemImageComboBox4,
            this.repositoryItemImageComboBox5,
            this.repositoryItemImageComboBox6,
            this.repositoryItemMemoExEdit1,
            this.repositoryItemMemoExEdit_UserComment,
            this.repositoryItemComboBox1,
            this.repositoryItemComboBox2,
            this.repositoryItemCheckEdit1,
            this.repositoryItemCheckEdit2,
            this.repositoryItemCheckEdit3,
            this.repositoryItemCheckEdit4,
            this.repositoryItemCheckEdit5,
            this.repositoryItemPictureEdit1,
            this.repositoryItemPictureEdit2,
            this.repositoryItemPictureEdit_Note,
            this.repositoryItemMemoEdit1,
            this.repositoryItemTextEdit1,
            this.repositoryItemTextEdit2,
            this.repositoryItemProgressBar_Progress});
            this.grdInspectJobs.ToolTipController = this.toolTip;
            this.grdInspectJobs.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grdViewJobList});
            // 
            // grdViewJobList
            // 
            this.grdViewJobList.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.grdColInspectorType,
            this.grdColInspectorName,
            this.grdColDescription,
            this.grdColStatus,
            this.grdColNote,
            this.grdColPercentageCompleted,
            this.grdColNoOfSQL,
            this.grdColStartAt,
            this.grdColEndAt,
            this.grdColLastModified,
            this.grdColOrderBy,
            this.grdColAutoSendToOptimizer,
            this.grdColJobID,
            this.grdColJobProcessing});
            this.grdViewJobList.GridControl = this.grdInspectJobs;
            this.grdViewJobList.Name = "grdViewJobList";
            this.grdViewJobList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.grdViewJobList.OptionsView.ColumnAutoWidth = false;
            this.grdViewJobList.OptionsView.ShowGroupPanel = false;
            this.grdViewJobList.OptionsView.ShowIndicator = false;
            this.grdViewJobList.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.grdViewJobList_FocusedRowChanged);
            this.grdViewJobList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grdViewJobList_MouseDown);
            this.grdViewJobList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.grdViewJobList_MouseMove);
            this.grdViewJobList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdViewJobList_KeyDown);
            this.grdViewJobList.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.grdViewJobList_CellValueChanging);
            this.grdViewJobList.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.grdViewJobList_CustomRowCellEdit);
            this.grdViewJobList.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.grdViewJobList_CustomDrawCell);
            this.grdViewJobList.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.grdViewJobList_CustomUnboundColumnData);
            this.grdViewJobList.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.gridView1_ShowGridMenu);
            // 
            // job grid columns
            // 
            this.grdColInspectorType.ColumnEdit = this.repositoryItemImageComboBox1;
            this.grdColInspectorType.FieldName = "InspectorType";
            this.grdColInspectorType.Name = "grdColInspectorType";
            resources.ApplyResources(this.grdColInspectorName, "grdColInspectorName");
            this.grdColInspectorName.FieldName = "InspectorName";
            this.grdColInspectorName.Name = "grdColInspectorName";
            this.grdColInspectorName.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.grdColDescription, "grdColDescription");
            this.grdColDescription.ColumnEdit = this.repositoryItemTextEdit1;
            this.grdColDescription.FieldName = "Description";
            this.grdColDescription.Name = "grdColDescription";
            resources.ApplyResources(this.grdColStatus, "grdColStatus");
            this.grdColStatus.ColumnEdit = this.repositoryItemImageComboBox6;
            this.grdColStatus.FieldName = "Status";
            this.grdColStatus.Name = "grdColStatus";
            this.grdColStatus.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.grdColNote, "grdColNote");
            this.grdColNote.ColumnEdit = this.repositoryItemPictureEdit_Note;
            this.grdColNote.FieldName = "Note";
            this.grdColNote.Name = "grdColNote";
            this.grdColNote.OptionsColumn.AllowEdit = false;
            this.grdColNote.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            resources.ApplyResources(this.grdColPercentageCompleted, "grdColPercentageCompleted");
            this.grdColPercentageCompleted.ColumnEdit = this.repositoryItemProgressBar_Progress;
            this.grdColPercentageCompleted.FieldName = "PercentageCompleted";
            this.grdColPercentageCompleted.Name = "grdColPercentageCompleted";
            this.grdColPercentageCompleted.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.grdColNoOfSQL, "grdColNoOfSQL");
            this.grdColNoOfSQL.FieldName = "NoOfSQL";
            this.grdColNoOfSQL.Name = "grdColNoOfSQL";
            this.grdColNoOfSQL.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.grdColStartAt, "grdColStartAt");
            this.grdColStartAt.FieldName = "StartTime";
            this.grdColStartAt.Name = "grdColStartAt";
            this.grdColStartAt.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.grdColEndAt, "grdColEndAt");
            this.grdColEndAt.FieldName = "EndTime";
            this.grdColEndAt.Name = "grdColEndAt";
            this.grdColEndAt.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.grdColLastModified, "grdColLastModified");
            this.grdColLastModified.FieldName = "LastModified";
            this.grdColLastModified.Name = "grdColLastModified";
            this.grdColLastModified.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.grdColOrderBy, "grdColOrderBy");
            this.grdColOrderBy.FieldName = "OrderBy";
            this.grdColOrderBy.Name = "grdColOrderBy";
            this.grdColOrderBy.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.grdColAutoSendToOptimizer, "grdColAutoSendToOptimizer");
            this.grdColAutoSendToOptimizer.ColumnEdit = this.repositoryItemCheckEdit5;
            this.grdColAutoSendToOptimizer.FieldName = "AutoSendToOptimizer";
            this.grdColAutoSendToOptimizer.Name = "grdColAutoSendToOptimizer";
            this.grdColJobID.FieldName = "JobID";
            this.grdColJobID.Name = "grdColJobID";
            this.grdColJobProcessing.FieldName = "JobProcessing";
            this.grdColJobProcessing.Name = "grdColJobProcessing";
            // 
            // repository items of the job grid
            // 
            this.repositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(rcInspectorUI.TInspJobType_Snapshot, (int)Quest.Tuning.Oracle.Common.TInspJobType.Snapshot, 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(rcInspectorUI.TInspJobType_Monitor, (int)Quest.Tuning.Oracle.Common.TInspJobType.Monitor, 0)});
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            this.repositoryItemImageComboBox1.SmallImages = this.iglInspectorType;
            this.repositoryItemImageComboBox2.Name = "repositoryItemImageComboBox2";
            this.repositoryItemImageComboBox3.Name = "repositoryItemImageComboBox3";
            this.repositoryItemImageComboBox4.Name = "repositoryItemImageComboBox4";
            this.repositoryItemImageComboBox5.Name = "repositoryItemImageComboBox5";
            this.repositoryItemImageComboBox6.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(TInspJobStatus_ToString.Text(Quest.Tuning.Oracle.Common.TInspJobStatus.NOTAssigned), (int)Quest.Tuning.Oracle.Common.TInspJobStatus.NOTAssigned, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(TInspJobStatus_ToString.Text(Quest.Tuning.Oracle.Common.TInspJobStatus.New), (int)Quest.Tuning.Oracle.Common.TInspJobStatus.New, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(TInspJobStatus_ToString.Text(Quest.Tuning.Oracle.Common.TInspJobStatus.WaitingForInspect), (int)Quest.Tuning.Oracle.Common.TInspJobStatus.WaitingForInspect, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(TInspJobStatus_ToString.Text(Quest.Tuning.Oracle.Common.TInspJobStatus.Inspecting), (int)Quest.Tuning.Oracle.Common.TInspJobStatus.Inspecting, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(TInspJobStatus_ToString.Text(Quest.Tuning.Oracle.Common.TInspJobStatus.Error), (int)Quest.Tuning.Oracle.Common.TInspJobStatus.Error, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(TInspJobStatus_ToString.Text(Quest.Tuning.Oracle.Common.TInspJobStatus.Aborted), (int)Quest.Tuning.Oracle.Common.TInspJobStatus.Aborted, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(TInspJobStatus_ToString.Text(Quest.Tuning.Oracle.Common.TInspJobStatus.Complete), (int)Quest.Tuning.Oracle.Common.TInspJobStatus.Complete, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(TInspJobStatus_ToString.Text(Quest.Tuning.Oracle.Common.TInspJobStatus.PreparingSQL), (int)Quest.Tuning.Oracle.Common.TInspJobStatus.PreparingSQL, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(TInspJobStatus_ToString.Text(Quest.Tuning.Oracle.Common.TInspJobStatus.Terminating), (int)Quest.Tuning.Oracle.Common.TInspJobStatus.Terminating, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(TInspJobStatus_ToString.Text(Quest.Tuning.Oracle.Common.TInspJobStatus.InQuenetoInspect), (int)Quest.Tuning.Oracle.Common.TInspJobStatus.InQuenetoInspect, -1)});
            this.repositoryItemImageComboBox6.Name = "repositoryItemImageComboBox6";
            this.repositoryItemImageComboBox6.SmallImages = this.iglJobStatus;
            this.repositoryItemMemoExEdit1.Name = "repositoryItemMemoExEdit1";
            this.repositoryItemMemoExEdit_UserComment.Name = "repositoryItemMemoExEdit_UserComment";
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            this.repositoryItemComboBox2.Name = "repositoryItemComboBox2";
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
            this.repositoryItemCheckEdit4.Name = "repositoryItemCheckEdit4";
            this.repositoryItemCheckEdit5.Name = "repositoryItemCheckEdit5";
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            this.repositoryItemPictureEdit2.Name = "repositoryItemPictureEdit2";
            this.repositoryItemPictureEdit_Note.Name = "repositoryItemPictureEdit_Note";
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            this.repositoryItemProgressBar_Progress.Name = "repositoryItemProgressBar_Progress";
            // 
            // toolWindowContainer2 (the SQL list, in the middle)
            // 
            this.toolWindowContainer2.Controls.Add(this.tlwSQLList);
            this.toolWindowContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolWindowContainer2.Name = "toolWindowContainer2";
            resources.ApplyResources(this.tlwSQLList, "tlwSQLList");
            // 
            // grdSQLList
            // 
            this.grdSQLList.DataSource = this.tblSQLLIst;
            this.grdSQLList.MainView = this.grdViewSQLList;
            this.grdSQLList.Name = "grdSQLList";
            this.grdSQLList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoExEdit_SQLListUserComments});
            this.grdSQLList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grdViewSQLList});
            // 
            // grdViewSQLList
            // 
            this.grdViewSQLList.GridControl = this.grdSQLList;
            this.grdViewSQLList.Name = "grdViewSQLList";
            this.grdViewSQLList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.grdViewSQLList.OptionsView.ColumnAutoWidth = false;
            this.grdViewSQLList.OptionsView.ShowGroupPanel = false;
            this.grdViewSQLList.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.grdViewSQLList_FocusedRowChanged);
            this.grdViewSQLList.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.grdViewSQLList_CustomColumnDisplayText);
            this.grdViewSQLList.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.grdViewSQLList_ShowGridMenu);
            this.grdViewSQLList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.grdViewSQLList_MouseMove);
            // 
            // repositoryItemMemoExEdit_SQLListUserComments
            // 
            this.repositoryItemMemoExEdit_SQLListUserComments.Name = "repositoryItemMemoExEdit_SQLListUserComments";
            this.repositoryItemMemoExEdit_SQLListUserComments.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.repositoryItemMemoExEdit_SQLListUserComments_EditValueChanging);
            // 
            // panelControl3 (the SQL text and its plan, below)
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.toolWindowContainer3);
            this.panelControl3.Controls.Add(this.splitterPlan);
            this.panelControl3.Controls.Add(this.toolWindowContainer4);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl3.Height = 280;
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Paint += new System.Windows.Forms.PaintEventHandler(this.panelControl3_Paint);
            this.toolWindowContainer3.Controls.Add(this.tlwSQLText);
            this.toolWindowContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolWindowContainer3.Name = "toolWindowContainer3";
            resources.ApplyResources(this.tlwSQLText, "tlwSQLText");
            this.splitterPlan.Dock = System.Windows.Forms.DockStyle.Right;
            this.toolWindowContainer4.Controls.Add(this.tlwExecutionPlan);
            this.toolWindowContainer4.Dock = System.Windows.Forms.DockStyle.Right;
            this.toolWindowContainer4.Name = "toolWindowContainer4";
            this.toolWindowContainer4.Width = 480;
            resources.ApplyResources(this.tlwExecutionPlan, "tlwExecutionPlan");
            this.tlwExecutionPlan.Click += new System.EventHandler(this.tlwExecutionPlan_Click);
            // 
            // syeSQLTextEditor
            // 
            this.syeSQLTextEditor.Name = "syeSQLTextEditor";
            this.syeSQLTextEditor.OnClickOpenSQLinSQLInspector += new Quest.Tuning.Oracle.Common.TSQLTextEditorClickEventHandler(this.syeSQLTextEditor_OnClickOpenSQLinSQLInspector);
            this.syeSQLTextEditor.OnClickOptimizeInOptimizationQueueBtn += new Quest.Tuning.Oracle.Common.TSQLTextEditorClickEventHandler(this.syeSQLTextEditor_OnClickOptimizeInOptimizationQueueBtn);
            this.syeSQLTextEditor.OnClickOptimizeInSQLabBtn += new Quest.Tuning.Oracle.Common.TSQLTextEditorClickEventHandler(this.syeSQLTextEditor_OnClickOptimizeInSQLabBtn);
            this.syeSQLTextEditor.OnClickOptimizeInSQLabBaselineBtn += new Quest.Tuning.Oracle.Common.TSQLTextEditorClickEventHandler(this.syeSQLTextEditor_OnClickOptimizeInSQLabBaselineBtn);
            // 
            // ucExplainPlan1
            // 
            this.ucExplainPlan1.Name = "ucExplainPlan1";
            this.ucExplainPlan1.ShowPlanHelp += new Quest.Tuning.Oracle.Common.TPlanTopicEventHandler(this.ucExplainPlan1_ShowPlanHelp);
            this.ucExplainPlan1.ShowPlanStep += new Quest.Tuning.Oracle.Common.TPlanTopicEventHandler(this.ucExplainPlan1_ShowPlanStep);
            // 
            // panelControl1 (the dock windows)
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.toolWindowContainer2);
            this.panelControl1.Controls.Add(this.splitterSQL);
            this.panelControl1.Controls.Add(this.panelControl3);
            this.panelControl1.Controls.Add(this.splitterJobs);
            this.panelControl1.Controls.Add(this.toolWindowContainer1);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Name = "panelControl1";
            this.splitterJobs.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitterSQL.Dock = System.Windows.Forms.DockStyle.Bottom;
            // 
            // image lists
            // 
            this.iglActions.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.iglActions.Images.Add("AddJob", ((System.Drawing.Image)(resources.GetObject("iglActions.AddJob"))));
            this.iglActions.Images.Add("Inspect", ((System.Drawing.Image)(resources.GetObject("iglActions.Inspect"))));
            this.iglActions.Images.Add("InspectNow", ((System.Drawing.Image)(resources.GetObject("iglActions.InspectNow"))));
            this.iglActions.Images.Add("Abort", ((System.Drawing.Image)(resources.GetObject("iglActions.Abort"))));
            this.iglActions.Images.Add("Delete", ((System.Drawing.Image)(resources.GetObject("iglActions.Delete"))));
            this.iglActions.Images.Add("Flush", ((System.Drawing.Image)(resources.GetObject("iglActions.Flush"))));
            this.iglActions.Images.Add("OptimizeIndexes", ((System.Drawing.Image)(resources.GetObject("iglActions.OptimizeIndexes"))));
            this.iglActions.Images.Add("AnalyzeImpact", ((System.Drawing.Image)(resources.GetObject("iglActions.AnalyzeImpact"))));
            this.iglActions.Images.Add("BatchOptimize", ((System.Drawing.Image)(resources.GetObject("iglActions.BatchOptimize"))));
            this.iglActions.Images.Add("BMFScript", ((System.Drawing.Image)(resources.GetObject("iglActions.BMFScript"))));
            this.iglActions.Images.Add("Report", ((System.Drawing.Image)(resources.GetObject("iglActions.Report"))));
            this.iglInspectorType.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.iglInspectorType.Images.Add("Monitor", ((System.Drawing.Image)(resources.GetObject("iglInspectorType.Monitor"))));
            this.iglInspectorType.Images.Add("Snapshot", ((System.Drawing.Image)(resources.GetObject("iglInspectorType.Snapshot"))));
            this.iglStatus.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.iglInspector.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.iglJobStatus.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.iglColHeader.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            // 
            // timerProgress
            // 
            this.timerProgress.Tick += new System.EventHandler(this.timerProgress_Tick);
            // 
            // BMFSaveFileDialog
            // 
            resources.ApplyResources(this.BMFSaveFileDialog, "BMFSaveFileDialog");
            // 
            // InspectorUI
            // 
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.Name = "InspectorUI";
            this.Size = new System.Drawing.Size(1000, 700);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InspectorDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblInspectorJob)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblSQLLIst)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInspectJobs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewJobList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSQLList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewSQLList)).EndInit();
            this.baseTableLayoutPanel1.ResumeLayout(false);
            this.baseTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
