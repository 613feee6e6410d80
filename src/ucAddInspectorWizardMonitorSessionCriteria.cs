/*
 * Builds one wizard page that picks which Oracle sessions to monitor: the whole server, a
 * hand-picked list of session IDs, or filters on connection identity such as schema, user, OS
 * user, terminal, program, module and action. The radio group index (0, 1 or 2) decides which
 * group box is shown, and the first visit to each box fills it from the DBAccessHelper that the
 * parent wizard form supplies. Tables in MonitorSessionCriteriaDataSet feed the session grid and
 * the seven lookups. Mouse and Space key events in the grid toggle the Selected and
 * Selected_Symbol cells, and then UpdateSelectedIDTextField rebuilds the comma-separated SID text.
 * That text also keeps earlier IDs that a later refresh no longer finds, if the user chooses to
 * keep them. The public Is* and Job* properties expose the final choices to the wizard.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Quest.Tuning.Common;
using Quest.Tuning.MessageBox;
using Quest.Tuning.Oracle.ConnectionPoolWrapper;
using Quest.Tuning.Oracle.Common;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using Quest.Tuning.Common.Business;
using DevExpress.XtraEditors.Repository;
using Quest.Tuning.Common.DevExpressCtrls;

namespace Quest.Tuning.Oracle.Inspector
{
    /// <summary>
    /// Shared state lives in the dataset tables, the two IsLoaded flags and the two SID lists near
    /// the end of the class. The Load handler resets the flags, so each page load fetches data
    /// again when a group box is first shown.
    /// </summary>
    public class ucAddInspectorWizardMonitorSessionCriteria : Quest.Tuning.Common.BaseXtraUserControl
    {
		/// <summary>
		/// Its SelectedIndex is read as 0 for whole server, 1 for session IDs and 2 for connection
		/// identity, both by the Is* properties and by the SelectedIndexChanged handler.
		/// </summary>
		private DevExpressRadioGroup radMonitorBy;
		/// <summary>
		/// Bound to the tblSession table of MonitorSessionCriteriaDataSet through DataSource and
		/// DataMember.
		/// </summary>
		private DevExpressGridControl grdSessionID;
		private DevExpressGridView grdViewSID;
        /// <summary>
        /// Bound to the Selected field and made read-only, so its value only changes through the
        /// SetRowCellValue calls in this class.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn grdcolSelected;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_Selected;
        private DevExpress.XtraGrid.Columns.GridColumn grdcolSID;
        private DevExpress.XtraGrid.Columns.GridColumn grdcolSchemaName;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox_Schema;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_EliDupSQL;
		private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox_Status;
        private DevExpress.XtraGrid.Columns.GridColumn grdcolLogonTime;
        private DevExpress.XtraGrid.Columns.GridColumn grdcolProgram;
		private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit repositoryItemMemoExEdit_Comments;
        private DevExpress.XtraGrid.Columns.GridColumn grdcolOSUser;
        private DevExpress.XtraGrid.Columns.GridColumn grdcolProcess;
        private DevExpress.XtraGrid.Columns.GridColumn grdcolTerminal;

        private Label lblSelectedSID;
		private CheckEdit chkSelectAll;
		/// <summary>
		/// Read-only text holding the chosen SIDs as a comma-separated list such as "12,45".
		/// SyncWithPreviousSelectedSID reads it back to restore the selection after the grid
		/// reloads.
		/// </summary>
		private TextEdit edtSelectedSID;
        private DevExpressSimpleButton btnRefresh;
        private DevExpressLookUpEdit lkpTerminal;
        private Label label4;
        private DevExpressLookUpEdit lkpAction;
        private DevExpressLookUpEdit lkpModule;
        private DevExpressLookUpEdit lkpProgram;
        private Label lblAction;
        private Label lblModule;
        private Label lblProgram;
        private DevExpressLookUpEdit lkpOSUser;
        private DevExpressLookUpEdit lkpUserName;
        private DevExpressLookUpEdit lkpSchemaName;
        private Label lblThirdBy;
        private Label lblUserName;
        private Label lblSchemaName;

        /// <summary>
        /// Holds eight tables: seven one-column lists that back the lookups, plus tblSession for
        /// the grid.
        /// </summary>
        private System.Data.DataSet MonitorSessionCriteriaDataSet;
        private System.Data.DataTable tblSchemaName;
        private System.Data.DataColumn SchemaName;
        private System.Data.DataTable tblUserName;
        private System.Data.DataColumn UserName;
        private System.Data.DataTable tblOSUser;
        private System.Data.DataColumn OSUser;
        private System.Data.DataTable tblTerminal;
        private System.Data.DataColumn Terminal;
        private System.Data.DataTable tblProgram;
        private System.Data.DataColumn Program;
        private System.Data.DataTable tblModule;
        private System.Data.DataTable tblAction;
        private System.Data.DataColumn Module;
        private System.Data.DataColumn Action;

        private IContainer components;
        /// <summary>
        /// Set after the first fill of the connection identity lookups. The Init*DropDown methods
        /// add rows without clearing their tables, so filling them a second time would list every
        /// value twice.
        /// </summary>
        private bool IsLoadedGrpConnectionIdentity = false;

        /// <summary>
        /// Session rows copied from DBAccessHelper.GetSessionInfo. SID is typed int, and the other
        /// session columns take the string form of each source value.
        /// </summary>
        private DataTable tblSession;
        private DataColumn SID;
        private DataColumn SessionSchemaName;
        private DataColumn SessionOSUser;
        private DataColumn SessionProcess;
        private DataColumn SessionTerminal;
        private DataColumn SessionLogonTime;
        private DataColumn SessionProgram;
        
        /// <summary>
        /// Boolean flag with a default of false, shown as a check box in the grid.
        /// </summary>
        private DataColumn Selected;
        /// <summary>
        /// Holds "#" for a chosen row and "" otherwise. UpdateSelectedIDTextField decides on this
        /// column, not on Selected, which rows go into the SID text.
        /// </summary>
        private DataColumn Selected_Symbol;

		private Label lblDBPrivilegeRedLabel;
        /// <summary>
        /// Set after the first load of the session grid. The Refresh button reloads the grid
        /// directly, without this flag.
        /// </summary>
        private bool IsLoadedGrpSessionID = false;
        private DevExpressGroupControl grpMonitorBy;
    	private DevExpressGroupControl grpConnectionIdentity;
    	private DevExpressGroupControl grpSessionID;
    	private DevExpress.XtraEditors.PanelControl pnlSIDSelect;
        private DevExpress.XtraGrid.Columns.GridColumn grdcolSelected_Symbol;
		private DevExpress.XtraEditors.PanelControl pnlSIDList;
    	private BaseTableLayoutPanel baseTableLayoutPanel1;
    	private BaseTableLayoutPanel baseTableLayoutPanel2;
        private BaseTableLayoutPanel baseTableLayoutPanel3;
    	private DevExpress.XtraEditors.PanelControl panelControl1;
        #region Popup Menu

        /// <summary>
        /// Context menu for the session grid. The Load handler attaches it to the grid through
        /// barManager1.
        /// </summary>
        private DevExpress.XtraBars.PopupMenu pumMonitorSessionCriteria;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        #endregion
        /// <summary>
        /// Subscribes both the control and its grid view to custom font changes for the ORAINSP
        /// user type. Dispose undoes the control's subscription.
        /// </summary>
        public ucAddInspectorWizardMonitorSessionCriteria()
		{
			InitializeComponent();
			CustomFontUtil.Subscribe(CustomFontUserType.ORAINSP,this);
			CustomFontUtil.Subscribe(CustomFontUserType.ORAINSP, grdViewSID);
		}

		/// <summary>
		/// Does nothing once the control is disposed. Otherwise it sets the font on each of the
		/// seven lookups, and the chained assignment gives the same font to every lookup drop-down
		/// list and to the selected-SID box.
		/// </summary>
		public override void UseCustomFont(CustomFontUserType type, Font font)
		{
        	if (!this.IsDisposed)
			{
				lkpSchemaName.Font = font;
				lkpProgram.Font = font;
				lkpUserName.Font = font;
				lkpModule.Font = font;
				lkpOSUser.Font = font;
				lkpAction.Font = font;
				lkpTerminal.Font = font;
				lkpTerminal.Properties.AppearanceDropDown.Font = edtSelectedSID.Font
					= lkpAction.Properties.AppearanceDropDown.Font
					= lkpOSUser.Properties.AppearanceDropDown.Font
					= lkpModule.Properties.AppearanceDropDown.Font
					= lkpUserName.Properties.AppearanceDropDown.Font
					= lkpProgram.Properties.AppearanceDropDown.Font
					= lkpSchemaName.Properties.AppearanceDropDown.Font = font;
			}
		}

        /// <summary>
        /// The three Is* properties test the same index, so at most one of them is true. All three
        /// are false when no radio item is selected (index -1).
        /// </summary>
        public bool IsSelectWholeServer
        {
            get
            {
                return (radMonitorBy.SelectedIndex == 0);
            }
        }

        public bool IsSelectSessionID
        {
            get
            {
                return (radMonitorBy.SelectedIndex == 1);
            }
        }

        public bool IsSelectConnectionIdentity
        {
            get
            {
                return (radMonitorBy.SelectedIndex == 2);
            }
        }

        /// <summary>
        /// Returns the text exactly as shown, for example "12,45,99", including any kept IDs that
        /// are not in the current grid. It is an empty string when nothing is chosen.
        /// </summary>
        public string JobSelectedSessionID
        {
            get
            {
                return edtSelectedSID.Text;
            }
        }
        /// <summary>
        /// Returns the selected lookup value as a string, or "" when nothing is chosen. The other
        /// Job* properties follow the same rule for their own lookups.
        /// </summary>
        public string JobSchemaName
        {
            get
            {
                if (this.lkpSchemaName.EditValue != null)
                    return this.lkpSchemaName.EditValue.ToString();
                else
                    return "";
            }
        }

        public string JobUserName
        {
            get
            {
                if (this.lkpUserName.EditValue != null)
                    return this.lkpUserName.EditValue.ToString();
                else
                    return "";
            }
        }

        public string JobOSUser
        {
            get
            {
                if (this.lkpOSUser.EditValue != null)
                    return this.lkpOSUser.EditValue.ToString();
                else
                    return "";
            }
        }

        public string JobTerminal
        {
            get
            {
                if (this.lkpTerminal.EditValue != null)
                    return this.lkpTerminal.EditValue.ToString();
                else
                    return "";
            }
        }

        public string JobProgram
        {
            get
            {
                if (this.lkpProgram.EditValue != null)
                    return this.lkpProgram.EditValue.ToString();
                else
                    return "";
            }
        }

        public string JobModule
        {
            get
            {
                if (this.lkpModule.EditValue != null)
                    return this.lkpModule.EditValue.ToString();
                else
                    return "";
            }
        }

        public string JobAction
        {
            get
            {
                if (this.lkpAction.EditValue != null)
                    return this.lkpAction.EditValue.ToString();
                else
                    return "";
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			// Removes this control from the font notifications before the components and the base
			// class are disposed, so a font change does not reach a control that is being torn
			// down.
			CustomFontUtil.Unsubscribe(this);
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		

		// <summary>
		// Required method for Designer support - do not modify
		// the contents of this method with the code editor.
		// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucAddInspectorWizardMonitorSessionCriteria));
            this.lblDBPrivilegeRedLabel = new System.Windows.Forms.Label();
            this.radMonitorBy = new Quest.Tuning.Common.DevExpressCtrls.DevExpressRadioGroup();
            this.edtSelectedSID = new DevExpress.XtraEditors.TextEdit();
            this.btnRefresh = new Quest.Tuning.Common.DevExpressCtrls.DevExpressSimpleButton();
            this.lblSelectedSID = new System.Windows.Forms.Label();
            this.chkSelectAll = new DevExpress.XtraEditors.CheckEdit();
            this.grdSessionID = new Quest.Tuning.Common.DevExpressGridControl();
            this.MonitorSessionCriteriaDataSet = new System.Data.DataSet();
            this.tblSchemaName = new System.Data.DataTable();
            this.SchemaName = new System.Data.DataColumn();
            this.tblUserName = new System.Data.DataTable();
            this.UserName = new System.Data.DataColumn();
            this.tblOSUser = new System.Data.DataTable();
            this.OSUser = new System.Data.DataColumn();
            this.tblTerminal = new System.Data.DataTable();
            this.Terminal = new System.Data.DataColumn();
            this.tblProgram = new System.Data.DataTable();
            this.Program = new System.Data.DataColumn();
            this.tblModule = new System.Data.DataTable();
            this.Module = new System.Data.DataColumn();
            this.tblAction = new System.Data.DataTable();
            this.Action = new System.Data.DataColumn();
            this.tblSession = new System.Data.DataTable();
            this.SID = new System.Data.DataColumn();
            this.SessionSchemaName = new System.Data.DataColumn();
            this.SessionOSUser = new System.Data.DataColumn();
            this.SessionProcess = new System.Data.DataColumn();
            this.SessionTerminal = new System.Data.DataColumn();
            this.SessionLogonTime = new System.Data.DataColumn();
            this.SessionProgram = new System.Data.DataColumn();
            this.Selected = new System.Data.DataColumn();
            this.Selected_Symbol = new System.Data.DataColumn();
            this.grdViewSID = new Quest.Tuning.Common.DevExpressGridView();
            this.grdcolSelected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit_Selected = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.grdcolSelected_Symbol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdcolSID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdcolSchemaName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdcolOSUser = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdcolProcess = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdcolTerminal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdcolLogonTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdcolProgram = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoExEdit_Comments = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            this.repositoryItemComboBox_Schema = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemCheckEdit_EliDupSQL = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemImageComboBox_Status = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.lkpTerminal = new Quest.Tuning.Common.DevExpressLookUpEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.lkpAction = new Quest.Tuning.Common.DevExpressLookUpEdit();
            this.lkpModule = new Quest.Tuning.Common.DevExpressLookUpEdit();
            this.lkpProgram = new Quest.Tuning.Common.DevExpressLookUpEdit();
            this.lblAction = new System.Windows.Forms.Label();
            this.lblModule = new System.Windows.Forms.Label();
            this.lblProgram = new System.Windows.Forms.Label();
            this.lkpOSUser = new Quest.Tuning.Common.DevExpressLookUpEdit();
            this.lkpUserName = new Quest.Tuning.Common.DevExpressLookUpEdit();
            this.lkpSchemaName = new Quest.Tuning.Common.DevExpressLookUpEdit();
            this.lblThirdBy = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblSchemaName = new System.Windows.Forms.Label();
            this.grpMonitorBy = new Quest.Tuning.Common.DevExpressCtrls.DevExpressGroupControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.grpConnectionIdentity = new Quest.Tuning.Common.DevExpressCtrls.DevExpressGroupControl();
            this.baseTableLayoutPanel1 = new Quest.Tuning.Common.BaseTableLayoutPanel();
            this.grpSessionID = new Quest.Tuning.Common.DevExpressCtrls.DevExpressGroupControl();
            this.pnlSIDSelect = new DevExpress.XtraEditors.PanelControl();
            this.baseTableLayoutPanel2 = new Quest.Tuning.Common.BaseTableLayoutPanel();
            this.pnlSIDList = new DevExpress.XtraEditors.PanelControl();
            this.baseTableLayoutPanel3 = new Quest.Tuning.Common.BaseTableLayoutPanel();
            this.pumMonitorSessionCriteria = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.radMonitorBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtSelectedSID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSelectAll.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSessionID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MonitorSessionCriteriaDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblSchemaName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblUserName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblOSUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblTerminal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblProgram)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblModule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblAction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblSession)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewSID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_Selected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoExEdit_Comments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox_Schema)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_EliDupSQL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox_Status)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpTerminal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpAction.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpModule.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpProgram.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpOSUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpSchemaName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpMonitorBy)).BeginInit();
            this.grpMonitorBy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpConnectionIdentity)).BeginInit();
            this.grpConnectionIdentity.SuspendLayout();
            this.baseTableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpSessionID)).BeginInit();
            this.grpSessionID.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSIDSelect)).BeginInit();
            this.pnlSIDSelect.SuspendLayout();
            this.baseTableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSIDList)).BeginInit();
            this.pnlSIDList.SuspendLayout();
            this.baseTableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pumMonitorSessionCriteria)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDBPrivilegeRedLabel
            // 
            resources.ApplyResources(this.lblDBPrivilegeRedLabel, "lblDBPrivilegeRedLabel");
            this.lblDBPrivilegeRedLabel.ForeColor = System.Drawing.Color.Red;
            this.lblDBPrivilegeRedLabel.Name = "lblDBPrivilegeRedLabel";
            // 
            // radMonitorBy
            // 
            resources.ApplyResources(this.radMonitorBy, "radMonitorBy");
            this.radMonitorBy.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.radMonitorBy.Name = "radMonitorBy";
            this.radMonitorBy.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("radMonitorBy.Properties.Appearance.BackColor")));
            this.radMonitorBy.Properties.Appearance.Options.UseBackColor = true;
            this.radMonitorBy.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radMonitorBy.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((string)(resources.GetObject("radMonitorBy.Properties.Items"))), resources.GetString("radMonitorBy.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((string)(resources.GetObject("radMonitorBy.Properties.Items2"))), resources.GetString("radMonitorBy.Properties.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((string)(resources.GetObject("radMonitorBy.Properties.Items4"))), resources.GetString("radMonitorBy.Properties.Items5"))});
            this.radMonitorBy.Spacing = new System.Drawing.Point(0, 0);
            this.radMonitorBy.SelectedIndexChanged += new System.EventHandler(this.radMonitorBy_SelectedIndexChanged);
            // 
            // edtSelectedSID
            // 
            resources.ApplyResources(this.edtSelectedSID, "edtSelectedSID");
            this.edtSelectedSID.Name = "edtSelectedSID";
            this.edtSelectedSID.Properties.ReadOnly = true;
            // 
            // btnRefresh
            // 
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // lblSelectedSID
            // 
            resources.ApplyResources(this.lblSelectedSID, "lblSelectedSID");
            this.lblSelectedSID.Name = "lblSelectedSID";
            // 
            // chkSelectAll
            // 
            resources.ApplyResources(this.chkSelectAll, "chkSelectAll");
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Properties.AutoWidth = true;
            this.chkSelectAll.Properties.Caption = resources.GetString("chkSelectAll.Properties.Caption");
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // grdSessionID
            // 
            resources.ApplyResources(this.grdSessionID, "grdSessionID");
            this.grdSessionID.DataSource = this.MonitorSessionCriteriaDataSet;
            this.grdSessionID.DataMember = "tblSession";
            this.grdSessionID.MainView = this.grdViewSID;
            this.grdSessionID.Name = "grdSessionID";
            this.grdSessionID.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoExEdit_Comments,
            this.repositoryItemComboBox_Schema,
            this.repositoryItemCheckEdit_EliDupSQL,
            this.repositoryItemImageComboBox_Status,
            this.repositoryItemCheckEdit_Selected});
            this.grdSessionID.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grdViewSID});
            // 
            // MonitorSessionCriteriaDataSet
            // 
            this.MonitorSessionCriteriaDataSet.DataSetName = "MonitorSessionCriteriaDataSet";
            this.MonitorSessionCriteriaDataSet.Tables.AddRange(new System.Data.DataTable[] {
            this.tblSchemaName,
            this.tblUserName,
            this.tblOSUser,
            this.tblTerminal,
            this.tblProgram,
            this.tblModule,
            this.tblAction,
            this.tblSession});
            // 
            // tblSchemaName
            // 
            this.tblSchemaName.Columns.AddRange(new System.Data.DataColumn[] {
            this.SchemaName});
            this.tblSchemaName.TableName = "tblSchemaName";
            // 
            // SchemaName
            // 
            this.SchemaName.ColumnName = "SchemaName";
            // 
            // tblUserName
            // 
            this.tblUserName.Columns.AddRange(new System.Data.DataColumn[] {
            this.UserName});
            this.tblUserName.TableName = "tblUserName";
            // 
            // UserName
            // 
            this.UserName.ColumnName = "UserName";
            // 
            // tblOSUser
            // 
            this.tblOSUser.Columns.AddRange(new System.Data.DataColumn[] {
            this.OSUser});
            this.tblOSUser.TableName = "tblOSUser";
            // 
            // OSUser
            // 
            this.OSUser.ColumnName = "OSUser";
            // 
            // tblTerminal
            // 
            this.tblTerminal.Columns.AddRange(new System.Data.DataColumn[] {
            this.Terminal});
            this.tblTerminal.TableName = "tblTerminal";
            // 
            // Terminal
            // 
            this.Terminal.ColumnName = "Terminal";
            // 
            // tblProgram
            // 
            this.tblProgram.Columns.AddRange(new System.Data.DataColumn[] {
            this.Program});
            this.tblProgram.TableName = "tblProgram";
            // 
            // Program
            // 
            this.Program.ColumnName = "Program";
            // 
            // tblModule
            // 
            this.tblModule.Columns.AddRange(new System.Data.DataColumn[] {
            this.Module});
            this.tblModule.TableName = "tblModule";
            // 
            // Module
            // 
            this.Module.ColumnName = "Module";
            // 
            // tblAction
            // 
            this.tblAction.Columns.AddRange(new System.Data.DataColumn[] {
            this.Action});
            this.tblAction.TableName = "tblAction";
            // 
            // Action
            // 
            this.Action.ColumnName = "Action";
            // 
            // tblSession
            // 
            this.tblSession.Columns.AddRange(new System.Data.DataColumn[] {
            this.SID,
            this.SessionSchemaName,
            this.SessionOSUser,
            this.SessionProcess,
            this.SessionTerminal,
            this.SessionLogonTime,
            this.SessionProgram,
            this.Selected,
            this.Selected_Symbol});
            this.tblSession.TableName = "tblSession";
            // 
            // SID
            // 
            this.SID.ColumnName = "SID";
            this.SID.DataType = typeof(int);
            // 
            // SessionSchemaName
            // 
            this.SessionSchemaName.ColumnName = "SessionSchemaName";
            // 
            // SessionOSUser
            // 
            this.SessionOSUser.Caption = "SessionOSUser";
            this.SessionOSUser.ColumnName = "SessionOSUser";
            // 
            // SessionProcess
            // 
            this.SessionProcess.ColumnName = "SessionProcess";
            // 
            // SessionTerminal
            // 
            this.SessionTerminal.Caption = "SessionTerminal";
            this.SessionTerminal.ColumnName = "SessionTerminal";
            // 
            // SessionLogonTime
            // 
            this.SessionLogonTime.ColumnName = "SessionLogonTime";
            // 
            // SessionProgram
            // 
            this.SessionProgram.Caption = "SessionProgram";
            this.SessionProgram.ColumnName = "SessionProgram";
            // 
            // Selected
            // 
            this.Selected.ColumnName = "Selected";
            this.Selected.DataType = typeof(bool);
            this.Selected.DefaultValue = false;
            // 
            // Selected_Symbol
            // 
            this.Selected_Symbol.ColumnName = "Selected_Symbol";
            // 
            // grdViewSID
            // 
            this.grdViewSID.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.grdcolSelected,
            this.grdcolSelected_Symbol,
            this.grdcolSID,
            this.grdcolSchemaName,
            this.grdcolOSUser,
            this.grdcolProcess,
            this.grdcolTerminal,
            this.grdcolLogonTime,
            this.grdcolProgram});
            this.grdViewSID.GridControl = this.grdSessionID;
            this.grdViewSID.Name = "grdViewSID";
            this.grdViewSID.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.grdViewSID.OptionsSelection.MultiSelect = true;
            this.grdViewSID.OptionsView.ColumnAutoWidth = true;
            this.grdViewSID.OptionsView.ShowIndicator = false;
            this.grdViewSID.PreviewFieldName = "colComments";
            this.grdViewSID.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.grdViewSID_PopupMenuShowing);
            this.grdViewSID.KeyUp += new System.Windows.Forms.KeyEventHandler(this.grdViewSID_KeyUp);
            this.grdViewSID.MouseUp += new System.Windows.Forms.MouseEventHandler(this.grdViewSID_MouseUp);
            // 
            // grdcolSelected
            // 
            resources.ApplyResources(this.grdcolSelected, "grdcolSelected");
            this.grdcolSelected.ColumnEdit = this.repositoryItemCheckEdit_Selected;
            this.grdcolSelected.FieldName = "Selected";
            this.grdcolSelected.Name = "grdcolSelected";
            this.grdcolSelected.OptionsColumn.AllowEdit = false;
            this.grdcolSelected.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemCheckEdit_Selected
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit_Selected, "repositoryItemCheckEdit_Selected");
            this.repositoryItemCheckEdit_Selected.Name = "repositoryItemCheckEdit_Selected";
            // 
            // grdcolSelected_Symbol
            // 
            resources.ApplyResources(this.grdcolSelected_Symbol, "grdcolSelected_Symbol");
            this.grdcolSelected_Symbol.FieldName = "Selected_Symbol";
            this.grdcolSelected_Symbol.Name = "grdcolSelected_Symbol";
            this.grdcolSelected_Symbol.OptionsColumn.AllowEdit = false;
            this.grdcolSelected_Symbol.OptionsColumn.ReadOnly = true;
            this.grdcolSelected_Symbol.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // grdcolSID
            // 
            resources.ApplyResources(this.grdcolSID, "grdcolSID");
            this.grdcolSID.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.grdcolSID.FieldName = "SID";
            this.grdcolSID.Name = "grdcolSID";
            this.grdcolSID.OptionsColumn.AllowEdit = false;
            this.grdcolSID.OptionsColumn.ReadOnly = true;
            this.grdcolSID.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            // 
            // grdcolSchemaName
            // 
            resources.ApplyResources(this.grdcolSchemaName, "grdcolSchemaName");
            this.grdcolSchemaName.FieldName = "SessionSchemaName";
            this.grdcolSchemaName.Name = "grdcolSchemaName";
            this.grdcolSchemaName.OptionsColumn.AllowEdit = false;
            this.grdcolSchemaName.OptionsColumn.ReadOnly = true;
            // 
            // grdcolOSUser
            // 
            resources.ApplyResources(this.grdcolOSUser, "grdcolOSUser");
            this.grdcolOSUser.FieldName = "SessionOSUser";
            this.grdcolOSUser.Name = "grdcolOSUser";
            this.grdcolOSUser.OptionsColumn.AllowEdit = false;
            this.grdcolOSUser.OptionsColumn.ReadOnly = true;
            // 
            // grdcolProcess
            // 
            resources.ApplyResources(this.grdcolProcess, "grdcolProcess");
            this.grdcolProcess.FieldName = "SessionProcess";
            this.grdcolProcess.Name = "grdcolProcess";
            this.grdcolProcess.OptionsColumn.AllowEdit = false;
            this.grdcolProcess.OptionsColumn.ReadOnly = true;
            // 
            // grdcolTerminal
            // 
            resources.ApplyResources(this.grdcolTerminal, "grdcolTerminal");
            this.grdcolTerminal.FieldName = "SessionTerminal";
            this.grdcolTerminal.Name = "grdcolTerminal";
            this.grdcolTerminal.OptionsColumn.AllowEdit = false;
            this.grdcolTerminal.OptionsColumn.ReadOnly = true;
            // 
            // grdcolLogonTime
            // 
            resources.ApplyResources(this.grdcolLogonTime, "grdcolLogonTime");
            this.grdcolLogonTime.FieldName = "SessionLogonTime";
            this.grdcolLogonTime.Name = "grdcolLogonTime";
            this.grdcolLogonTime.OptionsColumn.AllowEdit = false;
            this.grdcolLogonTime.OptionsColumn.ReadOnly = true;
            this.grdcolLogonTime.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            // 
            // grdcolProgram
            // 
            resources.ApplyResources(this.grdcolProgram, "grdcolProgram");
            this.grdcolProgram.FieldName = "SessionProgram";
            this.grdcolProgram.Name = "grdcolProgram";
            this.grdcolProgram.OptionsColumn.AllowEdit = false;
            this.grdcolProgram.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemMemoExEdit_Comments
            // 
            resources.ApplyResources(this.repositoryItemMemoExEdit_Comments, "repositoryItemMemoExEdit_Comments");
            this.repositoryItemMemoExEdit_Comments.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemMemoExEdit_Comments.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemMemoExEdit_Comments.Buttons1")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemMemoExEdit_Comments.Buttons2")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemMemoExEdit_Comments.Buttons3")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemMemoExEdit_Comments.Buttons4")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemMemoExEdit_Comments.Buttons5")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemMemoExEdit_Comments.Buttons6"))))});
            this.repositoryItemMemoExEdit_Comments.Name = "repositoryItemMemoExEdit_Comments";
            // 
            // repositoryItemComboBox_Schema
            // 
            resources.ApplyResources(this.repositoryItemComboBox_Schema, "repositoryItemComboBox_Schema");
            this.repositoryItemComboBox_Schema.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox_Schema.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox_Schema.Buttons1")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox_Schema.Buttons2")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox_Schema.Buttons3")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox_Schema.Buttons4")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox_Schema.Buttons5")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox_Schema.Buttons6"))))});
            this.repositoryItemComboBox_Schema.Name = "repositoryItemComboBox_Schema";
            this.repositoryItemComboBox_Schema.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repositoryItemCheckEdit_EliDupSQL
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit_EliDupSQL, "repositoryItemCheckEdit_EliDupSQL");
            this.repositoryItemCheckEdit_EliDupSQL.Name = "repositoryItemCheckEdit_EliDupSQL";
            // 
            // repositoryItemImageComboBox_Status
            // 
            resources.ApplyResources(this.repositoryItemImageComboBox_Status, "repositoryItemImageComboBox_Status");
            this.repositoryItemImageComboBox_Status.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemImageComboBox_Status.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemImageComboBox_Status.Buttons1")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemImageComboBox_Status.Buttons2")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemImageComboBox_Status.Buttons3")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemImageComboBox_Status.Buttons4")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemImageComboBox_Status.Buttons5")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemImageComboBox_Status.Buttons6"))))});
            this.repositoryItemImageComboBox_Status.Name = "repositoryItemImageComboBox_Status";
            // 
            // lkpTerminal
            // 
            resources.ApplyResources(this.lkpTerminal, "lkpTerminal");
            this.lkpTerminal.Name = "lkpTerminal";
            this.lkpTerminal.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lkpTerminal.Properties.Buttons"))))});
            this.lkpTerminal.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lkpTerminal.Properties.Columns"), resources.GetString("lkpTerminal.Properties.Columns1"))});
            this.lkpTerminal.Properties.DataSource = this.MonitorSessionCriteriaDataSet;
            this.lkpTerminal.Properties.DisplayMember = "Terminal";
            this.lkpTerminal.Properties.NullText = resources.GetString("lkpTerminal.Properties.NullText");
            this.lkpTerminal.Properties.ShowHeader = false;
            this.lkpTerminal.Properties.ValueMember = "Terminal";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // lkpAction
            // 
            resources.ApplyResources(this.lkpAction, "lkpAction");
            this.lkpAction.Name = "lkpAction";
            this.lkpAction.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lkpAction.Properties.Buttons"))))});
            this.lkpAction.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lkpAction.Properties.Columns"), resources.GetString("lkpAction.Properties.Columns1"))});
            this.lkpAction.Properties.DataSource = this.MonitorSessionCriteriaDataSet;
            this.lkpAction.Properties.DisplayMember = "Action";
            this.lkpAction.Properties.NullText = resources.GetString("lkpAction.Properties.NullText");
            this.lkpAction.Properties.ShowHeader = false;
            this.lkpAction.Properties.ValueMember = "Action";
            // 
            // lkpModule
            // 
            resources.ApplyResources(this.lkpModule, "lkpModule");
            this.lkpModule.Name = "lkpModule";
            this.lkpModule.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lkpModule.Properties.Buttons"))))});
            this.lkpModule.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lkpModule.Properties.Columns"), resources.GetString("lkpModule.Properties.Columns1"))});
            this.lkpModule.Properties.DataSource = this.MonitorSessionCriteriaDataSet;
            this.lkpModule.Properties.DisplayMember = "Module";
            this.lkpModule.Properties.NullText = resources.GetString("lkpModule.Properties.NullText");
            this.lkpModule.Properties.ShowHeader = false;
            this.lkpModule.Properties.ValueMember = "Module";
            // 
            // lkpProgram
            // 
            resources.ApplyResources(this.lkpProgram, "lkpProgram");
            this.lkpProgram.Name = "lkpProgram";
            this.lkpProgram.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lkpProgram.Properties.Buttons"))))});
            this.lkpProgram.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lkpProgram.Properties.Columns"), resources.GetString("lkpProgram.Properties.Columns1"))});
            this.lkpProgram.Properties.DataSource = this.MonitorSessionCriteriaDataSet;
            this.lkpProgram.Properties.DisplayMember = "Program";
            this.lkpProgram.Properties.NullText = resources.GetString("lkpProgram.Properties.NullText");
            this.lkpProgram.Properties.ShowHeader = false;
            this.lkpProgram.Properties.ValueMember = "Program";
            // 
            // lblAction
            // 
            resources.ApplyResources(this.lblAction, "lblAction");
            this.lblAction.Name = "lblAction";
            // 
            // lblModule
            // 
            resources.ApplyResources(this.lblModule, "lblModule");
            this.lblModule.Name = "lblModule";
            // 
            // lblProgram
            // 
            resources.ApplyResources(this.lblProgram, "lblProgram");
            this.lblProgram.Name = "lblProgram";
            // 
            // lkpOSUser
            // 
            resources.ApplyResources(this.lkpOSUser, "lkpOSUser");
            this.lkpOSUser.Name = "lkpOSUser";
            this.lkpOSUser.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lkpOSUser.Properties.Buttons"))))});
            this.lkpOSUser.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lkpOSUser.Properties.Columns"), resources.GetString("lkpOSUser.Properties.Columns1"))});
            this.lkpOSUser.Properties.DataSource = this.MonitorSessionCriteriaDataSet;
            this.lkpOSUser.Properties.DisplayMember = "OSUser";
            this.lkpOSUser.Properties.NullText = resources.GetString("lkpOSUser.Properties.NullText");
            this.lkpOSUser.Properties.ShowHeader = false;
            this.lkpOSUser.Properties.ValueMember = "OSUser";
            // 
            // lkpUserName
            // 
            resources.ApplyResources(this.lkpUserName, "lkpUserName");
            this.lkpUserName.Name = "lkpUserName";
            this.lkpUserName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lkpUserName.Properties.Buttons"))))});
            this.lkpUserName.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lkpUserName.Properties.Columns"), resources.GetString("lkpUserName.Properties.Columns1"))});
            this.lkpUserName.Properties.DataSource = this.MonitorSessionCriteriaDataSet;
            this.lkpUserName.Properties.DisplayMember = "UserName";
            this.lkpUserName.Properties.NullText = resources.GetString("lkpUserName.Properties.NullText");
            this.lkpUserName.Properties.ShowHeader = false;
            this.lkpUserName.Properties.ValueMember = "UserName";
            // 
            // lkpSchemaName
            // 
            resources.ApplyResources(this.lkpSchemaName, "lkpSchemaName");
            this.lkpSchemaName.Name = "lkpSchemaName";
            this.lkpSchemaName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lkpSchemaName.Properties.Buttons"))))});
            this.lkpSchemaName.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lkpSchemaName.Properties.Columns"), resources.GetString("lkpSchemaName.Properties.Columns1"))});
            this.lkpSchemaName.Properties.DataSource = this.MonitorSessionCriteriaDataSet;
            this.lkpSchemaName.Properties.DisplayMember = "SchemaName";
            this.lkpSchemaName.Properties.NullText = resources.GetString("lkpSchemaName.Properties.NullText");
            this.lkpSchemaName.Properties.ShowHeader = false;
            this.lkpSchemaName.Properties.ValueMember = "SchemaName";
            // 
            // lblThirdBy
            // 
            resources.ApplyResources(this.lblThirdBy, "lblThirdBy");
            this.lblThirdBy.Name = "lblThirdBy";
            // 
            // lblUserName
            // 
            resources.ApplyResources(this.lblUserName, "lblUserName");
            this.lblUserName.Name = "lblUserName";
            // 
            // lblSchemaName
            // 
            resources.ApplyResources(this.lblSchemaName, "lblSchemaName");
            this.lblSchemaName.Name = "lblSchemaName";
            // 
            // grpMonitorBy
            // 
            resources.ApplyResources(this.grpMonitorBy, "grpMonitorBy");
            this.grpMonitorBy.Controls.Add(this.panelControl1);
            this.grpMonitorBy.Name = "grpMonitorBy";
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.radMonitorBy);
            this.panelControl1.Name = "panelControl1";
            // 
            // grpConnectionIdentity
            // 
            resources.ApplyResources(this.grpConnectionIdentity, "grpConnectionIdentity");
            this.grpConnectionIdentity.Controls.Add(this.baseTableLayoutPanel1);
            this.grpConnectionIdentity.Name = "grpConnectionIdentity";
            // 
            // baseTableLayoutPanel1
            //             
            resources.ApplyResources(this.baseTableLayoutPanel1, "baseTableLayoutPanel1");
            this.baseTableLayoutPanel1.Controls.Add(this.lkpAction, 3, 2);
            this.baseTableLayoutPanel1.Controls.Add(this.lkpModule, 3, 1);
            this.baseTableLayoutPanel1.Controls.Add(this.lkpProgram, 3, 0);
            this.baseTableLayoutPanel1.Controls.Add(this.lblAction, 2, 2);
            this.baseTableLayoutPanel1.Controls.Add(this.lkpTerminal, 1, 3);
            this.baseTableLayoutPanel1.Controls.Add(this.lblModule, 2, 1);
            this.baseTableLayoutPanel1.Controls.Add(this.lblProgram, 2, 0);
            this.baseTableLayoutPanel1.Controls.Add(this.lkpUserName, 1, 1);
            this.baseTableLayoutPanel1.Controls.Add(this.lkpSchemaName, 1, 0);
            this.baseTableLayoutPanel1.Controls.Add(this.lkpOSUser, 1, 2);
            this.baseTableLayoutPanel1.Controls.Add(this.label4, 0, 3);
            this.baseTableLayoutPanel1.Controls.Add(this.lblUserName, 0, 1);
            this.baseTableLayoutPanel1.Controls.Add(this.lblSchemaName, 0, 0);
            this.baseTableLayoutPanel1.Controls.Add(this.lblThirdBy, 0, 2);
            this.baseTableLayoutPanel1.Name = "baseTableLayoutPanel1";
            // 
            // grpSessionID
            // 
            resources.ApplyResources(this.grpSessionID, "grpSessionID");
            this.grpSessionID.Controls.Add(this.pnlSIDSelect);
            this.grpSessionID.Controls.Add(this.pnlSIDList);
            this.grpSessionID.Name = "grpSessionID";
            // 
            // pnlSIDSelect
            // 
            resources.ApplyResources(this.pnlSIDSelect, "pnlSIDSelect");
			this.pnlSIDSelect.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlSIDSelect.Controls.Add(this.baseTableLayoutPanel2);
            this.pnlSIDSelect.Name = "pnlSIDSelect";
            //
            //baseTableLayoutPanel2
            //
            resources.ApplyResources(this.baseTableLayoutPanel2, "baseTableLayoutPanel2");
            baseTableLayoutPanel2.Controls.Add(this.btnRefresh, 3, 0);
            baseTableLayoutPanel2.Controls.Add(this.edtSelectedSID, 2, 0);
            baseTableLayoutPanel2.Controls.Add(this.lblSelectedSID, 1, 0);
            baseTableLayoutPanel2.Controls.Add(this.chkSelectAll, 0, 0);
            this.baseTableLayoutPanel2.Name = "baseTableLayoutPanel2";
            // 
            // pnlSIDList
            // 
            resources.ApplyResources(this.pnlSIDList, "pnlSIDList");
			this.pnlSIDList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlSIDList.Controls.Add(this.grdSessionID);
            this.pnlSIDList.Name = "pnlSIDList";
            // 
            // baseTableLayoutPanel3
            // 
            resources.ApplyResources(this.baseTableLayoutPanel3, "baseTableLayoutPanel3");
            this.baseTableLayoutPanel3.Controls.Add(this.lblDBPrivilegeRedLabel, 0, 0);
            this.baseTableLayoutPanel3.Controls.Add(this.grpSessionID, 0, 3);
            this.baseTableLayoutPanel3.Controls.Add(this.grpConnectionIdentity, 0, 2);
            this.baseTableLayoutPanel3.Controls.Add(this.grpMonitorBy, 0, 1);
            this.baseTableLayoutPanel3.Name = "baseTableLayoutPanel3";
            // 
            // pumMonitorSessionCriteria
            // 
            this.pumMonitorSessionCriteria.Manager = barManager1;
            this.pumMonitorSessionCriteria.Name = "pumMonitorSessionCriteria";
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.MaxItemId = 0;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // ucAddInspectorWizardMonitorSessionCriteria
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucAddInspectorWizardMonitorSessionCriteria.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.baseTableLayoutPanel3);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.MinimumSize = new System.Drawing.Size(580, 430);
            this.Name = "ucAddInspectorWizardMonitorSessionCriteria";
            this.Load += new System.EventHandler(this.ucAddInspectorWizardMonitorSessionCriteria_Load);
            ((System.ComponentModel.ISupportInitialize)(this.radMonitorBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtSelectedSID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSelectAll.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSessionID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MonitorSessionCriteriaDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblSchemaName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblUserName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblOSUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblTerminal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblProgram)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblModule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblAction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblSession)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewSID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_Selected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoExEdit_Comments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox_Schema)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_EliDupSQL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox_Status)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpTerminal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpAction.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpModule.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpProgram.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpOSUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpUserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpSchemaName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpMonitorBy)).EndInit();
            this.grpMonitorBy.ResumeLayout(false);
            this.grpMonitorBy.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpConnectionIdentity)).EndInit();
            this.grpConnectionIdentity.ResumeLayout(false);
            this.grpConnectionIdentity.PerformLayout();
            this.baseTableLayoutPanel1.ResumeLayout(false);
            this.baseTableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpSessionID)).EndInit();
            this.grpSessionID.ResumeLayout(false);
            this.grpSessionID.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSIDSelect)).EndInit();
            this.pnlSIDSelect.ResumeLayout(false);
            this.pnlSIDSelect.PerformLayout();
            this.baseTableLayoutPanel2.ResumeLayout(false);
            this.baseTableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSIDList)).EndInit();
            this.pnlSIDList.ResumeLayout(false);
            this.baseTableLayoutPanel3.ResumeLayout(false);
            this.baseTableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pumMonitorSessionCriteria)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion

        /// <summary>
        /// Shows at most one group box for the chosen mode and hides the other. The first time a
        /// mode is chosen, it fills that mode's data and sets the matching flag. The Init methods
        /// catch their own errors, so the flag is set even when the load failed, and the data is
        /// not fetched again until the next Load.
        /// </summary>
        private void radMonitorBy_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (radMonitorBy.SelectedIndex == 0)
                {
                    grpSessionID.Visible = false;
                    grpConnectionIdentity.Visible = false;
                }
                else if (radMonitorBy.SelectedIndex == 1)
                {
                    grpConnectionIdentity.Visible = false;
                    grpSessionID.Visible = true;
                    if (!IsLoadedGrpSessionID)
                    {
                        InitSessionIDPage();
                        IsLoadedGrpSessionID = true;
                    }
                }
                else if (radMonitorBy.SelectedIndex == 2)
                {
                    grpSessionID.Visible = false;
                    grpConnectionIdentity.Visible = true;
                    if (!IsLoadedGrpConnectionIdentity)
                    {
                        InitConnectionIdentityPage();
                        IsLoadedGrpConnectionIdentity = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Relies on ParentForm being an frmAddInspectorWizard. Another parent type raises
        /// InvalidCastException, and having no parent gives a NullReferenceException. In each shown
        /// caller, a surrounding try/catch reports this as an error message.
        /// </summary>
        private TInspDBAccessHelper DBAccessHelper
        {
            get
            {
                return ((frmAddInspectorWizard)ParentForm).DBAccessHelper;
            }
        }

        /// <summary>
        /// Empties tblSession, copies every row from GetSessionInfo into it with an unselected
        /// state, and then reapplies the earlier selection. The Refresh button calls it as well, so
        /// clearing first makes a refresh replace the rows instead of adding to them.
        /// </summary>
        private void InitSessionIDPage()
        {
            try
            {
                if (this.MonitorSessionCriteriaDataSet.Tables["tblSession"] != null
                    && this.MonitorSessionCriteriaDataSet.Tables["tblSession"].Rows.Count > 0)
                {
                    this.MonitorSessionCriteriaDataSet.Tables["tblSession"].Rows.Clear();
                }
                // The result is read by the upper-case column names SID, SCHEMANAME, OSUSER,
                // PROCESS, TERMINAL, LOGON_TIME and PROGRAM. A missing column throws and is
                // reported by the catch below.
                DataTable resultTable = DBAccessHelper.GetSessionInfo();
                if (resultTable != null)
                {
                    for (int i = 0; i < resultTable.Rows.Count; i++)
                    {
                        DataRow newRow = this.MonitorSessionCriteriaDataSet.Tables["tblSession"].NewRow();
                        // Every new row starts unselected in both columns. The selection comes
                        // back only through SyncWithPreviousSelectedSID.
                        newRow["Selected"] = false;
                        newRow["Selected_Symbol"] = "";
                        // The string is stored in the int-typed SID column, so the DataColumn
                        // converts it. A value that is not numeric throws, and the rows already
                        // added stay in the table.
                        newRow["SID"] = resultTable.Rows[i]["SID"].ToString();
                        newRow["SessionSchemaName"] = resultTable.Rows[i]["SCHEMANAME"].ToString();
                        newRow["SessionOSUser"] = resultTable.Rows[i]["OSUSER"].ToString();
                        newRow["SessionProcess"] = resultTable.Rows[i]["PROCESS"].ToString();
                        newRow["SessionTerminal"] = resultTable.Rows[i]["TERMINAL"].ToString();
                        newRow["SessionLogonTime"] = resultTable.Rows[i]["LOGON_TIME"].ToString();
                        newRow["SessionProgram"] = resultTable.Rows[i]["PROGRAM"].ToString();
                        this.MonitorSessionCriteriaDataSet.Tables["tblSession"].Rows.Add(newRow);
                    }
                }
                // Clearing the rows erased every Selected mark, so the IDs still listed in
                // edtSelectedSID are matched against the new rows here.
                SyncWithPreviousSelectedSID();
            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Fills the seven lookups in turn. Each Init*DropDown has its own try/catch, so one failed
        /// query shows its error and the remaining lookups are still filled.
        /// </summary>
        private void InitConnectionIdentityPage()
        {
            try
            {
                InitSchemaNameDropDown();

                InitUserNameDropDown();

                InitOSUserDropDown();

                InitTerminalDropDown();

                InitProgramDropDown();

                InitModuleDropDown();

                InitActionDropDown();
            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Fills only when DBAccessHelper.CheckConnection returns true. Each row takes the
        /// ParsingUser value of SchemasFromContainers. The lookup DataSource is then narrowed from
        /// the whole dataset to the single table, so DisplayMember and ValueMember resolve to its
        /// one column.
        /// </summary>
        private void InitSchemaNameDropDown()
        {
            try
            {
                if (DBAccessHelper.CheckConnection())
                {
                    DataTable resultTable = DBAccessHelper.SchemasFromContainers;
                    if (resultTable != null)
                    {
                        for (int i = 0; i < resultTable.Rows.Count; i++)
                        {
                            DataRow newRow = this.MonitorSessionCriteriaDataSet.Tables["tblSchemaName"].NewRow();
                            newRow["SchemaName"] = resultTable.Rows[i]["ParsingUser"].ToString();
                            this.MonitorSessionCriteriaDataSet.Tables["tblSchemaName"].Rows.Add(newRow);
                        }
                        this.lkpSchemaName.Properties.DataSource = this.MonitorSessionCriteriaDataSet.Tables["tblSchemaName"];
                    }
                }
            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Uses the same SchemasFromContainers source and ParsingUser column as the schema lookup,
        /// so both lists show the same values.
        /// </summary>
        private void InitUserNameDropDown()
        {
            try
            {
                if (DBAccessHelper.CheckConnection())
                {
                    DataTable resultTable = DBAccessHelper.SchemasFromContainers;
                    if (resultTable != null)
                    {
                        for (int i = 0; i < resultTable.Rows.Count; i++)
                        {
                            DataRow newRow = this.MonitorSessionCriteriaDataSet.Tables["tblUserName"].NewRow();
                            newRow["UserName"] = resultTable.Rows[i]["ParsingUser"].ToString();
                            this.MonitorSessionCriteriaDataSet.Tables["tblUserName"].Rows.Add(newRow);
                        }
                        this.lkpUserName.Properties.DataSource = this.MonitorSessionCriteriaDataSet.Tables["tblUserName"];
                    }
                }
            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Unlike the schema and user lookups, this one and the four below call their query without
        /// a CheckConnection guard. A failure surfaces as an exception and is reported.
        /// </summary>
        private void InitOSUserDropDown()
        {
            try
            {
                    DataTable resultTable = DBAccessHelper.GetSessionOSUsers();
                    if (resultTable != null)
                    {
                        for (int i = 0; i < resultTable.Rows.Count; i++)
                        {
                            DataRow newRow = this.MonitorSessionCriteriaDataSet.Tables["tblOSUser"].NewRow();
                            newRow["OSUser"] = resultTable.Rows[i]["OSUSER"].ToString();
                            this.MonitorSessionCriteriaDataSet.Tables["tblOSUser"].Rows.Add(newRow);
                        }
                        this.lkpOSUser.Properties.DataSource = this.MonitorSessionCriteriaDataSet.Tables["tblOSUser"];
                    }
            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Reads the TERMINAL column of GetSessionTerminals into tblTerminal, then binds
        /// lkpTerminal to that table.
        /// </summary>
        private void InitTerminalDropDown()
        {
            try
            {
                    DataTable resultTable = DBAccessHelper.GetSessionTerminals();
                    if (resultTable != null)
                    {
                        for (int i = 0; i < resultTable.Rows.Count; i++)
                        {
                            DataRow newRow = this.MonitorSessionCriteriaDataSet.Tables["tblTerminal"].NewRow();
                            newRow["Terminal"] = resultTable.Rows[i]["TERMINAL"].ToString();
                            this.MonitorSessionCriteriaDataSet.Tables["tblTerminal"].Rows.Add(newRow);
                        }
                        this.lkpTerminal.Properties.DataSource = this.MonitorSessionCriteriaDataSet.Tables["tblTerminal"];
                    }
            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Reads the PROGRAM column of GetSessionPrograms into tblProgram, then binds lkpProgram to
        /// that table.
        /// </summary>
        private void InitProgramDropDown()
        {
            try
            {
                    DataTable resultTable = DBAccessHelper.GetSessionPrograms();
                    if (resultTable != null)
                    {
                        for (int i = 0; i < resultTable.Rows.Count; i++)
                        {
                            DataRow newRow = this.MonitorSessionCriteriaDataSet.Tables["tblProgram"].NewRow();
                            newRow["Program"] = resultTable.Rows[i]["PROGRAM"].ToString();
                            this.MonitorSessionCriteriaDataSet.Tables["tblProgram"].Rows.Add(newRow);
                        }
                        this.lkpProgram.Properties.DataSource = this.MonitorSessionCriteriaDataSet.Tables["tblProgram"];
                    }
            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Reads the MODULE column of GetSessionModules into tblModule, then binds lkpModule to
        /// that table.
        /// </summary>
        private void InitModuleDropDown()
        {
            try
            {
                    DataTable resultTable = DBAccessHelper.GetSessionModules();
                    if (resultTable != null)
                    {
                        for (int i = 0; i < resultTable.Rows.Count; i++)
                        {
                            DataRow newRow = this.MonitorSessionCriteriaDataSet.Tables["tblModule"].NewRow();
                            newRow["Module"] = resultTable.Rows[i]["MODULE"].ToString();
                            this.MonitorSessionCriteriaDataSet.Tables["tblModule"].Rows.Add(newRow);
                        }
                        this.lkpModule.Properties.DataSource = this.MonitorSessionCriteriaDataSet.Tables["tblModule"];
                    }
            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Reads the ACTION column of GetSessionActions into tblAction, then binds lkpAction to
        /// that table.
        /// </summary>
        private void InitActionDropDown()
        {
            try
            {
                    DataTable resultTable = DBAccessHelper.GetSessionActions();
                    if (resultTable != null)
                    {
                        for (int i = 0; i < resultTable.Rows.Count; i++)
                        {
                            DataRow newRow = this.MonitorSessionCriteriaDataSet.Tables["tblAction"].NewRow();
                            newRow["Action"] = resultTable.Rows[i]["ACTION"].ToString();
                            this.MonitorSessionCriteriaDataSet.Tables["tblAction"].Rows.Add(newRow);
                        }
                        this.lkpAction.Properties.DataSource = this.MonitorSessionCriteriaDataSet.Tables["tblAction"];
                    }
            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Hides both group boxes and clears both flags, so data is fetched again the first time
        /// each mode is chosen. It also restores the grid layout, applies the privilege check and
        /// attaches the grid's popup menu.
        /// </summary>
        private void ucAddInspectorWizardMonitorSessionCriteria_Load(object sender, System.EventArgs e)
        {
            try
            {
                //initialize defaults
                grpSessionID.Visible = false;
                grpConnectionIdentity.Visible = false;
                IsLoadedGrpConnectionIdentity = false;
                IsLoadedGrpSessionID = false;

				LoadLayout();
				// A null result is handled like a privilege set without ViewSession: the radio
				// group becomes read-only and the red warning label is shown in front.
				object aPrivilege = DBAccessHelper.GetDatabasePrivilege();
				if (aPrivilege == null)
				{
					radMonitorBy.Properties.ReadOnly = true;
					lblDBPrivilegeRedLabel.Visible = true;
					lblDBPrivilegeRedLabel.BringToFront();
				}
				else if (((ConnectionPrivilege)aPrivilege).PrivInsp.ViewSession)
				{
					// With ViewSession granted, the user may switch modes, and the warning label
					// is hidden and sent behind the other controls.
					radMonitorBy.Properties.ReadOnly = false;
					lblDBPrivilegeRedLabel.Visible = false;
					lblDBPrivilegeRedLabel.SendToBack();
				}
				else
				{
					radMonitorBy.Properties.ReadOnly = true;
					lblDBPrivilegeRedLabel.Visible = true;
					lblDBPrivilegeRedLabel.BringToFront();
				}

				// Attaches the context menu to the grid on every Load.
				TCommonPopupActions.GridView.AttachMenu(this.barManager1, this.pumMonitorSessionCriteria, this.grdViewSID);
            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Reloads the session rows, which may also clear the kept IDs if the user agrees. It then
        /// rebuilds the SID text from the newly marked rows plus any IDs still kept.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                InitSessionIDPage();
                UpdateSelectedIDTextField();
            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// When several grid rows are selected, each one is marked as chosen and none is cleared.
        /// When exactly one is selected, both Selected and Selected_Symbol flip. For example, a
        /// single row with false and "" becomes true and "#", and clicking it again returns it to
        /// false and "".
        /// </summary>
        private void UpdateRowSelectedState()
        {
            try
            {
                if (grdViewSID != null)
                {
                    int[] selectedRows = grdViewSID.GetSelectedRows();
                    if (selectedRows != null)
                    {
                        if (selectedRows.Length > 1)
                        {
                            for (int i = 0; i < selectedRows.Length; i++)
                            {
                                grdViewSID.SetRowCellValue(selectedRows[i], grdViewSID.Columns["Selected"], true);
                                grdViewSID.SetRowCellValue(selectedRows[i], grdViewSID.Columns["Selected_Symbol"], "#");
                            }
                        }
                        else if (selectedRows.Length == 1)
                        {
                            //change the value of Selected field
                            grdViewSID.SetRowCellValue(selectedRows[0], grdViewSID.Columns["Selected"],
                                !Convert.ToBoolean(grdViewSID.GetRowCellValue(selectedRows[0], grdViewSID.Columns["Selected"])));
                            // The symbol is toggled from its own current value instead of being
                            // copied from Selected. It is the column that
                            // UpdateSelectedIDTextField reads.
                            if ((grdViewSID.GetRowCellValue(selectedRows[0], grdViewSID.Columns["Selected_Symbol"])).ToString() == "")
                            {
                                grdViewSID.SetRowCellValue(selectedRows[0], grdViewSID.Columns["Selected_Symbol"], "#");
                            }
                            else
                            {
                                grdViewSID.SetRowCellValue(selectedRows[0], grdViewSID.Columns["Selected_Symbol"], "");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Walks the grid rows in order and joins the SID of each row whose symbol is not empty. It
        /// then splits that text into SortedSelectedSID, appends SelectedSIDKeptByUser, and joins
        /// everything back into the text box. Example: rows 12 and 45 marked and a kept list of
        /// {"99"} give "12,45,99".
        /// </summary>
        private void UpdateSelectedIDTextField()
        {
            try
            {
                if (grdViewSID != null)
                {
                    //loop through the grid control to get the selected ids
                    edtSelectedSID.Text = "";
                    SortedSelectedSID.Clear();
                    for (int i = 0; i < grdViewSID.RowCount; i++)
                    {
                        if ((grdViewSID.GetRowCellValue(i, grdViewSID.Columns["Selected_Symbol"])).ToString() != "")
                        {
                            if (edtSelectedSID.Text == "")
                            {
                                edtSelectedSID.Text = edtSelectedSID.Text +
                                    (grdViewSID.GetRowCellValue(i, grdViewSID.Columns["SID"])).ToString();
                            }
                            else
                            {
                                edtSelectedSID.Text = string.Format("{0},{1}", edtSelectedSID.Text,
                                    (grdViewSID.GetRowCellValue(i, grdViewSID.Columns["SID"])).ToString());
                            }
                        }
                    }

                    // Splitting an empty string yields one empty element, which the check below
                    // skips, so no selection leaves SortedSelectedSID empty.
                    string[] list = edtSelectedSID.Text.Split(',');
                    for (int i = 0; i < list.Length; i++)
                    {
                        if (list[i] != String.Empty)
                        {
                            SortedSelectedSID.Add(list[i]);
                        }
                    }

                    //add selected but kept by user ids
                    SortedSelectedSID.AddRange(SelectedSIDKeptByUser);

                    //add the new string to edit
                    if (SortedSelectedSID.Count > 0)
                    {
                        edtSelectedSID.Text = SortedSelectedSID[0];
                        for (int i = 1; i < SortedSelectedSID.Count; i++)
                        {
                            edtSelectedSID.Text = String.Format("{0},{1}", edtSelectedSID.Text, SortedSelectedSID[i]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Sets both selection columns on every grid row. When checked, it builds the text straight
        /// from the grid in row order, and when unchecked, it clears the text. IDs in
        /// SelectedSIDKeptByUser are not added here, so they only appear again after
        /// UpdateSelectedIDTextField runs.
        /// </summary>
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (grdViewSID != null)
                {
                    if (chkSelectAll.Checked)
                    {
                        edtSelectedSID.Text = "";
                        for (int i = 0; i < grdViewSID.RowCount; i++)
                        {
                            grdViewSID.SetRowCellValue(i, grdViewSID.Columns["Selected"], chkSelectAll.Checked);
                            grdViewSID.SetRowCellValue(i, grdViewSID.Columns["Selected_Symbol"], "#");
                            if (edtSelectedSID.Text == "")
                            {
                                edtSelectedSID.Text = edtSelectedSID.Text +
                                    (grdViewSID.GetRowCellValue(i, grdViewSID.Columns["SID"])).ToString();
                            }
                            else
                            {
                                edtSelectedSID.Text = string.Format("{0},{1}", edtSelectedSID.Text,
                                    (grdViewSID.GetRowCellValue(i, grdViewSID.Columns["SID"])).ToString());
                            }
                        }
                    }
                    else
                    {
                        edtSelectedSID.Text = "";
                        for (int i = 0; i < grdViewSID.RowCount; i++)
                        {
                            grdViewSID.SetRowCellValue(i, grdViewSID.Columns["Selected"], chkSelectAll.Checked);
                            grdViewSID.SetRowCellValue(i, grdViewSID.Columns["Selected_Symbol"], "");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
        }

		#region Layout

		/// <summary>
		/// Restores the grid column layout from the file named in filegrdViewSID, using
		/// TOracleCommon.rsLayoutsRM. The Load handler calls it before any data is shown.
		/// </summary>
		public void LoadLayout()
		{
			SaveLoadLayout.LoadGridView(TOracleCommon.rsLayoutsRM, grdViewSID, filegrdViewSID);
		}

		/// <summary>
		/// Writes the grid's current layout to the same file name that LoadLayout reads.
		/// </summary>
		public void SaveLayout()
		{
			SaveLoadLayout.SaveGridView(grdViewSID, filegrdViewSID);
		}

		#endregion

        #region Fixing TFS bug 20572

        /// <summary>
        /// Common suffix for the seven lookup layout file names built in CurrentModule and removed
        /// in ResetDefaultLayout.
        /// </summary>
        private const string FileDefaultXML = "MonitorSessionCriteria.xml";
        private string filegrdViewSID = "InspectorSessionCriteriaGrid.xml";

        //Fixing TFS bug 20528
        private TOracleCommon.Layouts FCurrentModule = TOracleCommon.Layouts.None;

		/// <summary>
		/// Only the setter does work. Outside design mode, a module other than None gives each
		/// lookup its own layout file name in the form module name + sub-name + FileDefaultXML.
		/// None turns layouts off on all seven lookups and clears their file names and resource
		/// managers.
		/// </summary>
		[Browsable(true)]
		[Category("Layout"), Description("Save layout by the module name, except the module name is None."),
		DefaultValue(TOracleCommon.Layouts.None)]
        public TOracleCommon.Layouts CurrentModule
		{
			get
			{
				return FCurrentModule;
			}
			set
			{
                FCurrentModule = value;
				// In the designer only the field is stored, and the lookups are left untouched.
				if (!DesignMode)
				{
                    if (FCurrentModule != TOracleCommon.Layouts.None)
					{
                        lkpAction.LayoutFileName = FCurrentModule.ToString() + TOracleCommon.TLayoutsSubName.Action.ToString() + FileDefaultXML;
                        lkpModule.LayoutFileName = FCurrentModule.ToString() + TOracleCommon.TLayoutsSubName.Module.ToString() + FileDefaultXML;
                        lkpOSUser.LayoutFileName = FCurrentModule.ToString() + TOracleCommon.TLayoutsSubName.OsUser.ToString() + FileDefaultXML;
                        lkpProgram.LayoutFileName = FCurrentModule.ToString() + TOracleCommon.TLayoutsSubName.Program.ToString() + FileDefaultXML;
                        lkpSchemaName.LayoutFileName = FCurrentModule.ToString() + TOracleCommon.TLayoutsSubName.SchemaName.ToString() + FileDefaultXML;
                        lkpTerminal.LayoutFileName = FCurrentModule.ToString() + TOracleCommon.TLayoutsSubName.Terminal.ToString() + FileDefaultXML;
                        lkpUserName.LayoutFileName = FCurrentModule.ToString() + TOracleCommon.TLayoutsSubName.User.ToString() + FileDefaultXML;
					}
					else
					{
						lkpAction.UseLayout = false;
						lkpAction.LayoutFileName = string.Empty;
						lkpAction.LayoutResourceManager = null;

						lkpModule.UseLayout = false;
						lkpModule.LayoutFileName = string.Empty;
						lkpModule.LayoutResourceManager = null;

						lkpOSUser.UseLayout = false;
						lkpOSUser.LayoutFileName = string.Empty;
						lkpOSUser.LayoutResourceManager = null;

						lkpProgram.UseLayout = false;
						lkpProgram.LayoutFileName = string.Empty;
						lkpProgram.LayoutResourceManager = null;

						lkpSchemaName.UseLayout = false;
						lkpSchemaName.LayoutFileName = string.Empty;
						lkpSchemaName.LayoutResourceManager = null;

						lkpTerminal.UseLayout = false;
						lkpTerminal.LayoutFileName = string.Empty;
						lkpTerminal.LayoutResourceManager = null;

						lkpUserName.UseLayout = false;
						lkpUserName.LayoutFileName = string.Empty;
						lkpUserName.LayoutResourceManager = null;
					}
                    
				}
			}
		}

        /// <summary>
        /// Deletes the seven lookup layout files, named the same way as in the CurrentModule
        /// setter. The return value is the result of the last deletion only (the user lookup). The
        /// results of the first six calls are discarded.
        /// </summary>
        public static bool ResetDefaultLayout(TOracleCommon.Layouts aModule)
        {
            SaveLoadLayout.DeleteLookUpEditLayoutInCommon(aModule.ToString() + TOracleCommon.TLayoutsSubName.Action.ToString() + FileDefaultXML);
            SaveLoadLayout.DeleteLookUpEditLayoutInCommon(aModule.ToString() + TOracleCommon.TLayoutsSubName.Module.ToString() + FileDefaultXML);
            SaveLoadLayout.DeleteLookUpEditLayoutInCommon(aModule.ToString() + TOracleCommon.TLayoutsSubName.OsUser.ToString() + FileDefaultXML);
            SaveLoadLayout.DeleteLookUpEditLayoutInCommon(aModule.ToString() + TOracleCommon.TLayoutsSubName.Program.ToString() + FileDefaultXML);
            SaveLoadLayout.DeleteLookUpEditLayoutInCommon(aModule.ToString() + TOracleCommon.TLayoutsSubName.SchemaName.ToString() + FileDefaultXML);
            SaveLoadLayout.DeleteLookUpEditLayoutInCommon(aModule.ToString() + TOracleCommon.TLayoutsSubName.Terminal.ToString() + FileDefaultXML);
            return SaveLoadLayout.DeleteLookUpEditLayoutInCommon(aModule.ToString() + TOracleCommon.TLayoutsSubName.User.ToString() + FileDefaultXML);
        }

        #endregion

        #region OnlyForMissingDesignerComponents

        /// <summary>
        /// Shows the shared grid context menu at the current mouse position. The two false flags
        /// are passed through to TCommonPopupActions unchanged.
        /// </summary>
        private void grdViewSID_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            TCommonPopupActions.GridView.ShowGridMenu(sender, e, pumMonitorSessionCriteria, Control.MousePosition, false, false);
        }
        #endregion

        /// <summary>
        /// Toggles the selection only when the release lands on a row, so clicks on headers or
        /// empty space leave the selection as it is. It then rebuilds the SID text.
        /// </summary>
        private void grdViewSID_MouseUp(object sender, MouseEventArgs e)
        {
            GridHitInfo hi;
            hi = grdViewSID.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));
            if (hi.InRow)
            {
                UpdateRowSelectedState();
                UpdateSelectedIDTextField();
            }
        }

        private void grdViewSID_KeyUp(object sender, KeyEventArgs e)
        {
            // Only a plain Space press toggles the selection. Space with Ctrl, Shift or Alt is
            // ignored.
            if (e.Modifiers == Keys.None)
            {
                switch (e.KeyCode)
                {
                    case Keys.Space:
                        // int.MinValue is treated as "no focused row", and in that case nothing is
                        // toggled.
                        if (grdViewSID.FocusedRowHandle != int.MinValue)
                        {
                            UpdateRowSelectedState();
                            UpdateSelectedIDTextField();
                        }							
                        break;
                }
            }
        }

        /// <summary>
        /// IDs from the earlier SID text that were not found in the reloaded grid and that the user
        /// chose to keep. UpdateSelectedIDTextField appends them after the IDs taken from the grid.
        /// </summary>
        private List<string> SelectedSIDKeptByUser = new List<string>();
        /// <summary>
        /// Scratch list that UpdateSelectedIDTextField clears and refills on every call.
        /// </summary>
        private List<string> SortedSelectedSID = new List<string>();

        /// <summary>
        /// Splits edtSelectedSID on commas. For each non-empty ID, it marks the first grid row with
        /// the same SID string, or collects the ID as unmatched. Unmatched IDs are listed in one
        /// question. Yes clears the list, so the IDs drop out of the next rebuilt text, and No
        /// keeps them. Example: text "12,99" with only SID 12 in the grid marks row 12 and asks
        /// about "99".
        /// </summary>
        private void SyncWithPreviousSelectedSID()
        {
            SelectedSIDKeptByUser.Clear();

            string[] list = new string[edtSelectedSID.Text.Split(',').Length];
            list = edtSelectedSID.Text.Split(',');
            for (int i = 0; i < list.Length; i++)
            {
                if (list[i] != String.Empty)
                {
                    bool isFound = false;
                    for (int j = 0; j < grdViewSID.RowCount; j++)
                    {
                        // Compares by string form, so the int SID from the grid must match the
                        // text exactly. For example, "012" would not match 12.
                        if (list[i].ToString() == (grdViewSID.GetRowCellValue(j, grdcolSID)).ToString())
                        {
                            grdViewSID.SetRowCellValue(j, grdViewSID.Columns["Selected"], true);
                            grdViewSID.SetRowCellValue(j, grdViewSID.Columns["Selected_Symbol"], "#");
                            isFound = true;
                            break;
                        }
                    }
                    if (!isFound)
                    {
                        SelectedSIDKeptByUser.Add(list[i]);
                    }
                }
            }
            if (SelectedSIDKeptByUser.Count > 0)
            {
                string message = "";
                message = SelectedSIDKeptByUser[0];
                for (int i = 1; i < SelectedSIDKeptByUser.Count; i++)
                {
                    message = string.Format("{0},{1}", message, SelectedSIDKeptByUser[i]);
                }
                message = String.Format(rcInspectorUI._0SessionIDSAreUnavailableAtThisMomentAreYouSureWantToRemoveThem, message);
                // Answering Yes removes the unmatched IDs from the kept list. The text box itself
                // is not changed here, because the Refresh handler rebuilds it afterwards.
                if (ShowMessage.Question(message, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    SelectedSIDKeptByUser.Clear();
                }
            }
        }

    }
}
