namespace Quest.Tuning.Oracle.Inspector
{
  using System;
  using System.ComponentModel;
  using System.Windows.Forms;
  using Quest.Tuning.Common;
  using Quest.Tuning.Common.Business;
  using Quest.Tuning.Common.DevExpressCtrls;
  using Quest.Tuning.MessageBox;
  using Quest.Tuning.Oracle.Common;

  /// <summary>
  /// The SnapshotSQLFilter User Control.
  /// </summary>
  public class ucAddInspectorWizardSnapshotSQLFilter : BaseXtraUserControl {
    private DevExpressRadioGroup radSQLType;
    private global::DevExpress.XtraEditors.CheckEdit chkSelect;
    private global::DevExpress.XtraEditors.CheckEdit chkIgnoreOracleInternalSQL;
    private global::DevExpress.XtraEditors.CheckEdit chkUpdate;
    private global::DevExpress.XtraEditors.CheckEdit chkInsert;
    private global::DevExpress.XtraEditors.CheckEdit chkDelete;
    private global::System.Data.DataSet SnapshotSQLFilterDataSet;
    private global::System.Data.DataTable tblSchema;
    private global::System.Data.DataColumn SchemaName;
    private global::System.Data.DataTable tblUser;
    private global::System.Data.DataColumn UserName;
    private global::System.Data.DataTable tblModule;
    private global::System.Data.DataColumn Module;
    private DevExpressGroupControl grpSQLType;
    private DevExpressGroupControl grpConnectionIdentity;
    private global::DevExpress.XtraEditors.CheckEdit chkMerge;
    private BaseTableLayoutPanel baseTableLayoutPanel_SnapshotSQLFilterMain;
    private BaseTableLayoutPanel baseTableLayoutPanel_SQLTYpe;
    private BaseTableLayoutPanel baseTableLayoutPanel_ConnectionIdentity;
    private Quest.Tuning.Common.DevExpressLookUpEdit lkpModule;
    private Quest.Tuning.Common.DevExpressLookUpEdit lkpUserName;
    private global::DevExpress.XtraEditors.LabelControl lblUserName;
    private Quest.Tuning.Common.DevExpressLookUpEdit lkpSchemaName;
    private global::DevExpress.XtraEditors.LabelControl lblSchemaName;
    private global::DevExpress.XtraEditors.LabelControl lblModule;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    // saved snapshot SQL filter default file name for original value.
    private const string FileDefaultXML = "SnapshotSQLFilter.xml";
    private TOracleCommon.Layouts FCurrentModule = TOracleCommon.Layouts.None;

    /// <summary>
    /// Initializes a new instance of the control.
    /// </summary>
    public ucAddInspectorWizardSnapshotSQLFilter() {
      this.InitializeComponent();
      CustomFontUtil.Subscribe(CustomFontUserType.DevExpress, this);
    }
    
    public override void UseCustomFont(CustomFontUserType type, System.Drawing.Font font) {
      if (!this.IsDisposed) {
        this.lkpSchemaName.Font = this.lkpSchemaName.Properties.AppearanceDropDown.Font = this.lkpModule.Font = this.lkpModule.Properties.AppearanceDropDown.Font
                                = this.lkpUserName.Font = this.lkpUserName.Properties.AppearanceDropDown.Font = font;
      }
    }

    /// <summary>
    /// return DB Access Helper pointer.
    /// </summary>
    private TInspDBAccessHelper DBAccessHelper {
      get { return ((frmAddInspectorWizard)this.ParentForm).DBAccessHelper; }
    }

    /// <summary>
    /// return valid of ignore oracle internal SQL .
    /// </summary>
    public bool IsSelectedIgnoreInternalSQL {
      get {
        if (this.chkIgnoreOracleInternalSQL.Checked) {
          return true;  
        } else {
          return false;
        }
      }
    }

    /// <summary>
    /// return result is SQLType is all .
    /// </summary>
    public bool IsSelectedAllSQL {
      get {
        return (this.radSQLType.SelectedIndex == 0);
      }
    }

    /// <summary>
    /// return string of SQLType.
    /// </summary>
    public string JobSQLType {
      get {
        string result = "";

        if (this.radSQLType.SelectedIndex == 0) {
          result = "SIUDM";
        } else {
          if (this.chkSelect.Checked) {
            result += "S";
          }
          
          if (this.chkInsert.Checked) {
            result += "I";
          }

          if (this.chkUpdate.Checked) {
            result += "U";
          }

          if (this.chkDelete.Checked) {
            result += "D";
          }
          if (this.chkMerge.Checked) {
            result += "M";
          }
        }
        return result;
      }
    }

    /// <summary>
    /// return string of job schema.
    /// </summary>
    public string JobSchema {
      get {
        if (this.lkpSchemaName.EditValue != null) {
          return this.lkpSchemaName.EditValue.ToString();
        } else {
          return "";
        }
      }
    }

    /// <summary>
    /// return string of user.
    /// </summary>
    public string JobUser {
      get {
        if (this.lkpUserName.EditValue != null) {
          return this.lkpUserName.EditValue.ToString();
        } else {
          return "";
        }
      }
    }

    /// <summary>
    /// return string of Module.
    /// </summary>
    public string JobConnModule {
      get {
        if (this.lkpModule.EditValue != null) {
          return this.lkpModule.EditValue.ToString();
        } else {
          return "";
        }
      }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing) {
        CustomFontUtil.Unsubscribe(this);
        if (this.components != null) {
          this.components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Contorl Designer generated code

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucAddInspectorWizardSnapshotSQLFilter));
      this.chkSelect = new DevExpress.XtraEditors.CheckEdit();
      this.chkIgnoreOracleInternalSQL = new DevExpress.XtraEditors.CheckEdit();
      this.chkUpdate = new DevExpress.XtraEditors.CheckEdit();
      this.chkInsert = new DevExpress.XtraEditors.CheckEdit();
      this.chkDelete = new DevExpress.XtraEditors.CheckEdit();
      this.radSQLType = new Quest.Tuning.Common.DevExpressCtrls.DevExpressRadioGroup();
      this.SnapshotSQLFilterDataSet = new System.Data.DataSet();
      this.tblSchema = new System.Data.DataTable();
      this.SchemaName = new System.Data.DataColumn();
      this.tblUser = new System.Data.DataTable();
      this.UserName = new System.Data.DataColumn();
      this.tblModule = new System.Data.DataTable();
      this.Module = new System.Data.DataColumn();
      this.grpSQLType = new Quest.Tuning.Common.DevExpressCtrls.DevExpressGroupControl();
      this.baseTableLayoutPanel_SQLTYpe = new Quest.Tuning.Common.BaseTableLayoutPanel();
      this.chkMerge = new DevExpress.XtraEditors.CheckEdit();
      this.grpConnectionIdentity = new Quest.Tuning.Common.DevExpressCtrls.DevExpressGroupControl();
      this.baseTableLayoutPanel_ConnectionIdentity = new Quest.Tuning.Common.BaseTableLayoutPanel();
      this.lkpModule = new Quest.Tuning.Common.DevExpressLookUpEdit();
      this.lkpUserName = new Quest.Tuning.Common.DevExpressLookUpEdit();
      this.lblUserName = new DevExpress.XtraEditors.LabelControl();
      this.lkpSchemaName = new Quest.Tuning.Common.DevExpressLookUpEdit();
      this.lblSchemaName = new DevExpress.XtraEditors.LabelControl();
      this.lblModule = new DevExpress.XtraEditors.LabelControl();
      this.baseTableLayoutPanel_SnapshotSQLFilterMain = new Quest.Tuning.Common.BaseTableLayoutPanel();
      ((System.ComponentModel.ISupportInitialize)(this.chkSelect.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkIgnoreOracleInternalSQL.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkUpdate.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkInsert.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkDelete.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radSQLType.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.SnapshotSQLFilterDataSet)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tblSchema)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tblUser)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tblModule)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.grpSQLType)).BeginInit();
      this.grpSQLType.SuspendLayout();
      this.baseTableLayoutPanel_SQLTYpe.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.chkMerge.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.grpConnectionIdentity)).BeginInit();
      this.grpConnectionIdentity.SuspendLayout();
      this.baseTableLayoutPanel_ConnectionIdentity.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.lkpModule.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lkpUserName.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lkpSchemaName.Properties)).BeginInit();
      this.baseTableLayoutPanel_SnapshotSQLFilterMain.SuspendLayout();
      this.SuspendLayout();
      // 
      // chkSelect
      // 
      resources.ApplyResources(this.chkSelect, "chkSelect");
      this.chkSelect.Name = "chkSelect";
      // 
      // chkSelect.Properties
      // 
      this.chkSelect.Properties.Caption = resources.GetString("chkSelect.Properties.Caption");
      this.chkSelect.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.chkSelect_EditValueChanging);
      // 
      // chkIgnoreOracleInternalSQL
      // 
      this.chkIgnoreOracleInternalSQL.AutoSizeInLayoutControl = true;
      resources.ApplyResources(this.chkIgnoreOracleInternalSQL, "chkIgnoreOracleInternalSQL");
      this.chkIgnoreOracleInternalSQL.Name = "chkIgnoreOracleInternalSQL";
      // 
      // chkIgnoreOracleInternalSQL.Properties
      // 
      this.chkIgnoreOracleInternalSQL.Properties.Appearance.Options.UseTextOptions = true;
      this.chkIgnoreOracleInternalSQL.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.chkIgnoreOracleInternalSQL.Properties.Caption = resources.GetString("chkIgnoreOracleInternalSQL.Properties.Caption");
      // 
      // chkUpdate
      // 
      resources.ApplyResources(this.chkUpdate, "chkUpdate");
      this.chkUpdate.Name = "chkUpdate";
      // 
      // chkUpdate.Properties
      // 
      this.chkUpdate.Properties.Caption = resources.GetString("chkUpdate.Properties.Caption");
      this.chkUpdate.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.chkUpdate_EditValueChanging);
      // 
      // chkInsert
      // 
      resources.ApplyResources(this.chkInsert, "chkInsert");
      this.chkInsert.Name = "chkInsert";
      // 
      // chkInsert.Properties
      // 
      this.chkInsert.Properties.Caption = resources.GetString("chkInsert.Properties.Caption");
      this.chkInsert.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.chkInsert_EditValueChanging);
      // 
      // chkDelete
      // 
      resources.ApplyResources(this.chkDelete, "chkDelete");
      this.chkDelete.Name = "chkDelete";
      // 
      // chkDelete.Properties
      // 
      this.chkDelete.Properties.Caption = resources.GetString("chkDelete.Properties.Caption");
      this.chkDelete.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.chkDelete_EditValueChanging);
      // 
      // radSQLType
      // 
      resources.ApplyResources(this.radSQLType, "radSQLType");
      this.radSQLType.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.radSQLType.Name = "radSQLType";
      // 
      // radSQLType.Properties
      // 
      this.radSQLType.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("radSQLType.Properties.Appearance.BackColor")));
      this.radSQLType.Properties.Appearance.Options.UseBackColor = true;
      this.radSQLType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.radSQLType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                          new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("radSQLType.Properties.Items"), resources.GetString("radSQLType.Properties.Items1")),
                          new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("radSQLType.Properties.Items2"), resources.GetString("radSQLType.Properties.Items3"))});
      this.radSQLType.Spacing = new System.Drawing.Point(6, 18);
      this.radSQLType.SelectedIndexChanged += new System.EventHandler(this.radSQLType_SelectedIndexChanged);
      // 
      // SnapshotSQLFilterDataSet
      // 
      this.SnapshotSQLFilterDataSet.DataSetName = "DisplayColumnDataSet";
      this.SnapshotSQLFilterDataSet.Tables.AddRange(new System.Data.DataTable[] {
                          this.tblSchema,
                          this.tblUser,
                          this.tblModule});
      // 
      // tblSchema
      // 
      this.tblSchema.Columns.AddRange(new System.Data.DataColumn[] {
                          this.SchemaName});
      this.tblSchema.TableName = "tblSchema";
      // 
      // SchemaName
      // 
      this.SchemaName.Caption = "";
      this.SchemaName.ColumnName = "SchemaName";
      // 
      // tblUser
      // 
      this.tblUser.Columns.AddRange(new System.Data.DataColumn[] {
                          this.UserName});
      this.tblUser.TableName = "tblUser";
      // 
      // UserName
      // 
      this.UserName.Caption = "";
      this.UserName.ColumnName = "UserName";
      // 
      // tblModule
      // 
      this.tblModule.Columns.AddRange(new System.Data.DataColumn[] {
                          this.Module});
      this.tblModule.TableName = "tblModule";
      // 
      // Module
      // 
      this.Module.Caption = "Module";
      this.Module.ColumnName = "Module";
      // 
      // grpSQLType
      // 
      resources.ApplyResources(this.grpSQLType, "grpSQLType");
      this.grpSQLType.Controls.Add(this.baseTableLayoutPanel_SQLTYpe);
      this.grpSQLType.Name = "grpSQLType";
      // 
      // baseTableLayoutPanel_SQLTYpe
      // 
      resources.ApplyResources(this.baseTableLayoutPanel_SQLTYpe, "baseTableLayoutPanel_SQLTYpe");
      this.baseTableLayoutPanel_SQLTYpe.Controls.Add(this.chkMerge, 0, 7);
      this.baseTableLayoutPanel_SQLTYpe.Controls.Add(this.chkDelete, 0, 6);
      this.baseTableLayoutPanel_SQLTYpe.Controls.Add(this.chkUpdate, 0, 5);
      this.baseTableLayoutPanel_SQLTYpe.Controls.Add(this.chkIgnoreOracleInternalSQL, 0, 0);
      this.baseTableLayoutPanel_SQLTYpe.Controls.Add(this.radSQLType, 0, 2);
      this.baseTableLayoutPanel_SQLTYpe.Controls.Add(this.chkSelect, 0, 3);
      this.baseTableLayoutPanel_SQLTYpe.Controls.Add(this.chkInsert, 0, 4);
      this.baseTableLayoutPanel_SQLTYpe.Name = "baseTableLayoutPanel_SQLTYpe";
      // 
      // chkMerge
      // 
      resources.ApplyResources(this.chkMerge, "chkMerge");
      this.chkMerge.Name = "chkMerge";
      // 
      // chkMerge.Properties
      // 
      this.chkMerge.Properties.Caption = resources.GetString("chkMerge.Properties.Caption");
      this.chkMerge.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.chkMerge_EditValueChanging);
      // 
      // grpConnectionIdentity
      // 
      resources.ApplyResources(this.grpConnectionIdentity, "grpConnectionIdentity");
      this.grpConnectionIdentity.Controls.Add(this.baseTableLayoutPanel_ConnectionIdentity);
      this.grpConnectionIdentity.Name = "grpConnectionIdentity";
      // 
      // baseTableLayoutPanel_ConnectionIdentity
      // 
      resources.ApplyResources(this.baseTableLayoutPanel_ConnectionIdentity, "baseTableLayoutPanel_ConnectionIdentity");
      this.baseTableLayoutPanel_ConnectionIdentity.Controls.Add(this.lkpModule, 0, 5);
      this.baseTableLayoutPanel_ConnectionIdentity.Controls.Add(this.lkpUserName, 0, 3);
      this.baseTableLayoutPanel_ConnectionIdentity.Controls.Add(this.lblUserName, 0, 2);
      this.baseTableLayoutPanel_ConnectionIdentity.Controls.Add(this.lkpSchemaName, 0, 1);
      this.baseTableLayoutPanel_ConnectionIdentity.Controls.Add(this.lblSchemaName, 0, 0);
      this.baseTableLayoutPanel_ConnectionIdentity.Controls.Add(this.lblModule, 0, 4);
      this.baseTableLayoutPanel_ConnectionIdentity.Name = "baseTableLayoutPanel_ConnectionIdentity";
      // 
      // lkpModule
      // 
      resources.ApplyResources(this.lkpModule, "lkpModule");
      this.lkpModule.Name = "lkpModule";
      // 
      // lkpModule.Properties
      // 
      this.lkpModule.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                          new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lkpModule.Properties.Buttons"))))});
      this.lkpModule.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
                          new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lkpModule.Properties.Columns"), resources.GetString("lkpModule.Properties.Columns1"))});
      this.lkpModule.Properties.DataSource = this.SnapshotSQLFilterDataSet;
      this.lkpModule.Properties.DisplayMember = "Module";
      this.lkpModule.Properties.NullText = resources.GetString("lkpModule.Properties.NullText");
      this.lkpModule.Properties.ShowHeader = false;
      this.lkpModule.Properties.ValueMember = "Module";
      this.lkpModule.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.lkpModule_QueryPopUp);
      // 
      // lkpUserName
      // 
      resources.ApplyResources(this.lkpUserName, "lkpUserName");
      this.lkpUserName.Name = "lkpUserName";
      // 
      // lkpUserName.Properties
      // 
      this.lkpUserName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                          new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lkpUserName.Properties.Buttons"))))});
      this.lkpUserName.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
                          new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lkpUserName.Properties.Columns"), resources.GetString("lkpUserName.Properties.Columns1"))});
      this.lkpUserName.Properties.DataSource = this.SnapshotSQLFilterDataSet;
      this.lkpUserName.Properties.DisplayMember = "UserName";
      this.lkpUserName.Properties.NullText = resources.GetString("lkpUserName.Properties.NullText");
      this.lkpUserName.Properties.ShowHeader = false;
      this.lkpUserName.Properties.ValueMember = "UserName";
      this.lkpUserName.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.lkpUserName_QueryPopUp);
      // 
      // lblUserName
      // 
      resources.ApplyResources(this.lblUserName, "lblUserName");
      this.lblUserName.Name = "lblUserName";
      // 
      // lkpSchemaName
      // 
      resources.ApplyResources(this.lkpSchemaName, "lkpSchemaName");
      this.lkpSchemaName.Name = "lkpSchemaName";
      // 
      // lkpSchemaName.Properties
      // 
      this.lkpSchemaName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                          new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lkpSchemaName.Properties.Buttons"))))});
      this.lkpSchemaName.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
                          new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lkpSchemaName.Properties.Columns"), resources.GetString("lkpSchemaName.Properties.Columns1"))});
      this.lkpSchemaName.Properties.DataSource = this.SnapshotSQLFilterDataSet;
      this.lkpSchemaName.Properties.DisplayMember = "SchemaName";
      this.lkpSchemaName.Properties.NullText = resources.GetString("lkpSchemaName.Properties.NullText");
      this.lkpSchemaName.Properties.ShowHeader = false;
      this.lkpSchemaName.Properties.ValueMember = "SchemaName";
      this.lkpSchemaName.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.lkpSchemaName_QueryPopUp);
      // 
      // lblSchemaName
      // 
      resources.ApplyResources(this.lblSchemaName, "lblSchemaName");
      this.lblSchemaName.Name = "lblSchemaName";
      // 
      // lblModule
      // 
      resources.ApplyResources(this.lblModule, "lblModule");
      this.lblModule.Name = "lblModule";
      // 
      // baseTableLayoutPanel_SnapshotSQLFilterMain
      // 
      resources.ApplyResources(this.baseTableLayoutPanel_SnapshotSQLFilterMain, "baseTableLayoutPanel_SnapshotSQLFilterMain");
      this.baseTableLayoutPanel_SnapshotSQLFilterMain.Controls.Add(this.grpSQLType, 0, 0);
      this.baseTableLayoutPanel_SnapshotSQLFilterMain.Controls.Add(this.grpConnectionIdentity, 1, 0);
      this.baseTableLayoutPanel_SnapshotSQLFilterMain.Name = "baseTableLayoutPanel_SnapshotSQLFilterMain";
      // 
      // ucAddInspectorWizardSnapshotSQLFilter
      // 
      this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucAddInspectorWizardSnapshotSQLFilter.Appearance.BackColor")));
      this.Appearance.Options.UseBackColor = true;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.baseTableLayoutPanel_SnapshotSQLFilterMain);
      this.MinimumSize = new System.Drawing.Size(580, 430);
      this.Name = "ucAddInspectorWizardSnapshotSQLFilter";
      ((System.ComponentModel.ISupportInitialize)(this.chkSelect.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkIgnoreOracleInternalSQL.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkUpdate.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkInsert.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkDelete.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radSQLType.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.SnapshotSQLFilterDataSet)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tblSchema)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tblUser)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tblModule)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.grpSQLType)).EndInit();
      this.grpSQLType.ResumeLayout(false);
      this.grpSQLType.PerformLayout();
      this.baseTableLayoutPanel_SQLTYpe.ResumeLayout(false);
      this.baseTableLayoutPanel_SQLTYpe.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.chkMerge.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.grpConnectionIdentity)).EndInit();
      this.grpConnectionIdentity.ResumeLayout(false);
      this.grpConnectionIdentity.PerformLayout();
      this.baseTableLayoutPanel_ConnectionIdentity.ResumeLayout(false);
      this.baseTableLayoutPanel_ConnectionIdentity.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.lkpModule.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lkpUserName.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lkpSchemaName.Properties)).EndInit();
      this.baseTableLayoutPanel_SnapshotSQLFilterMain.ResumeLayout(false);
      this.baseTableLayoutPanel_SnapshotSQLFilterMain.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    private void chkShowDescAsFirstPage_CheckStateChanged(object sender, System.EventArgs e) {
    }

    private void radSQLType_SelectedIndexChanged(object sender, System.EventArgs e) {
      try {
        if (this.radSQLType.SelectedIndex == 1) {
          UpdateSelectedTypeEnable(true);
        } else {
          UpdateSelectedTypeEnable(false);
        }
      } catch (Exception ex) {
        ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
      }       
    }

    /// <summary>
    /// Update selected type enable.
    /// </summary>
    /// <param name="aIsEnable">True if enable, False otherwise.</param>
    private void UpdateSelectedTypeEnable(bool aIsEnable) {
      try {
        this.chkDelete.Enabled = aIsEnable;
        this.chkInsert.Enabled = aIsEnable;
        this.chkSelect.Enabled = aIsEnable;
        this.chkUpdate.Enabled = aIsEnable;
        this.chkMerge.Enabled = aIsEnable;
      } catch (Exception ex) {
        ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
      }
    }

    /// <summary>
    /// Refresh schema in the DropDownList of schema name.
    /// </summary>
    private void InitSchemaDropDownList() {
      try {
        //each time when exceute the combox ,databsaset ,should clear avoiding appending to the end.
        this.SnapshotSQLFilterDataSet.Tables["tblSchema"].Rows.Clear();

        if (this.DBAccessHelper.CheckConnection()) {
          System.Data.DataTable schemaTable = this.DBAccessHelper.SchemasFromContainers;
          if (schemaTable != null) {
            System.Data.DataRow tempRow = this.SnapshotSQLFilterDataSet.Tables["tblSchema"].NewRow();

            tempRow["SchemaName"] = "";
            this.SnapshotSQLFilterDataSet.Tables["tblSchema"].Rows.Add(tempRow);

            for (int i = 0; i < schemaTable.Rows.Count; i++) {
              tempRow = this.SnapshotSQLFilterDataSet.Tables["tblSchema"].NewRow();
              tempRow["SchemaName"] = schemaTable.Rows[i]["ParsingUser"].ToString();
              this.SnapshotSQLFilterDataSet.Tables["tblSchema"].Rows.Add(tempRow);
            }
            this.lkpSchemaName.Properties.DataSource = this.SnapshotSQLFilterDataSet.Tables["tblSchema"];
          }
        }
      } catch (Exception ex) {
        throw new Exception(ex.Message);
      }
    }

    /// <summary>
    /// Refresh module in the DropDownList of module.
    /// </summary>
    private void InitModuleDropDownList() {
      try {
        //each time when exceute the combox ,databsaset ,should clear avoiding appending to the end.
        this.SnapshotSQLFilterDataSet.Tables["tblModule"].Rows.Clear();
        
        System.Data.DataTable moduleTable = this.DBAccessHelper.GetSQLAreaModules();

        if (moduleTable != null) {
          System.Data.DataRow tempRow = this.SnapshotSQLFilterDataSet.Tables["tblModule"].NewRow();

          tempRow["Module"] = "";
          this.SnapshotSQLFilterDataSet.Tables["tblModule"].Rows.Add(tempRow);

          for (int i = 0; i < moduleTable.Rows.Count; i++) {
            tempRow = this.SnapshotSQLFilterDataSet.Tables["tblModule"].NewRow();
            tempRow["Module"] = moduleTable.Rows[i]["MODULE"].ToString();
            this.SnapshotSQLFilterDataSet.Tables["tblModule"].Rows.Add(tempRow);
          }
          this.lkpModule.Properties.DataSource = this.SnapshotSQLFilterDataSet.Tables["tblModule"];
        }
      } catch (Exception ex) {
        throw new Exception(ex.Message);
      }
    }

    /// <summary>
    /// Refresh user in the DropDownList of user.
    /// </summary>
    private void InitUserDropDownList() {
      try {
        //each time when exceute the combox ,databsaset ,should clear avoiding appending to the end.
        this.SnapshotSQLFilterDataSet.Tables["tblUser"].Rows.Clear();

        if (this.DBAccessHelper.CheckConnection()) {
          System.Data.DataTable userTable = this.DBAccessHelper.SchemasFromContainers;
          if (userTable != null) {
            System.Data.DataRow tempRow = this.SnapshotSQLFilterDataSet.Tables["tblUser"].NewRow();

            tempRow["UserName"] = "";
            this.SnapshotSQLFilterDataSet.Tables["tblUser"].Rows.Add(tempRow);

            for (int i = 0; i < userTable.Rows.Count; i++) {
              tempRow = this.SnapshotSQLFilterDataSet.Tables["tblUser"].NewRow();
              tempRow["UserName"] = userTable.Rows[i]["ParsingUser"].ToString();
              this.SnapshotSQLFilterDataSet.Tables["tblUser"].Rows.Add(tempRow);
            }
            this.lkpUserName.Properties.DataSource = this.SnapshotSQLFilterDataSet.Tables["tblUser"];
          }
        }
      } catch (Exception ex) {
        throw new Exception(ex.Message);
      }
    }

    private void chkSelect_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e) {
      if (!(bool)e.NewValue
         && !chkDelete.Checked
         && !chkInsert.Checked
         && !chkUpdate.Checked
         && !chkMerge.Checked
         ) {
         e.Cancel = true;
      }
    }

    private void chkInsert_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e) {
      if (!(bool)e.NewValue
         && !chkDelete.Checked
         && !chkSelect.Checked
         && !chkUpdate.Checked
         && !chkMerge.Checked
         ) {
          e.Cancel = true;
      }
    }

    private void chkUpdate_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e) {
      if (!(bool)e.NewValue
         && !chkDelete.Checked
         && !chkInsert.Checked
         && !chkSelect.Checked
         && !chkMerge.Checked
         ) {
        e.Cancel = true;
      }
    }

    private void chkDelete_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e) {
      if (!(bool)e.NewValue
         && !chkSelect.Checked
         && !chkInsert.Checked
         && !chkUpdate.Checked
         && !chkMerge.Checked
         ) {
        e.Cancel = true;
      }
    }
    private void chkMerge_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e) {
      if (!(bool)e.NewValue
         && !chkSelect.Checked
         && !chkInsert.Checked
         && !chkUpdate.Checked
         && !chkDelete.Checked
         ) {
        e.Cancel = true;
      }
    }
    private void lkpSchemaName_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e) {
      InitSchemaDropDownList();
    }

    private void lkpUserName_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e) {
      InitUserDropDownList();
    }

    private void lkpModule_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e) {
      InitModuleDropDownList();
    }

    #region Properties [Current Module]

    /// <summary>
    /// Get or set the current module associated with the layout and settings of preferences.  
    /// </summary>
    [Browsable(true), Category("Layout"),
    Description("Save layout by the module name, except the module name is None."),
    DefaultValue(typeof(TOracleCommon.Layouts), "None")]
    public TOracleCommon.Layouts CurrentModule {
      get { return this.FCurrentModule; }
      set {
        this.FCurrentModule = value;
        if (!this.DesignMode) {
          if (this.FCurrentModule != TOracleCommon.Layouts.None) {
            this.lkpModule.LayoutFileName = this.FCurrentModule.ToString() + TOracleCommon.TLayoutsSubName.Module.ToString() + FileDefaultXML;
            this.lkpSchemaName.LayoutFileName = this.FCurrentModule.ToString() + TOracleCommon.TLayoutsSubName.Schema.ToString() + FileDefaultXML;
            this.lkpUserName.LayoutFileName = this.FCurrentModule.ToString() + TOracleCommon.TLayoutsSubName.User.ToString() + FileDefaultXML;
          } else {
            this.lkpModule.UseLayout = false;
            this.lkpModule.LayoutFileName = string.Empty;
            this.lkpModule.LayoutResourceManager = null;
            this.lkpSchemaName.UseLayout = false;
            this.lkpSchemaName.LayoutFileName = string.Empty;
            this.lkpSchemaName.LayoutResourceManager = null;
            this.lkpUserName.UseLayout = false;
            this.lkpUserName.LayoutFileName = string.Empty;
            this.lkpUserName.LayoutResourceManager = null;
          }
        }
      }    
    }
    #endregion Properties [Current Module]

    /// <summary>
    /// Reset layout for default and lose all file in external file system.
    /// </summary>
    public static bool ResetDefaultLayout(TOracleCommon.Layouts aModule) {
      SaveLoadLayout.DeleteLookUpEditLayoutInCommon(aModule.ToString() + TOracleCommon.TLayoutsSubName.Module.ToString() + FileDefaultXML);
      SaveLoadLayout.DeleteLookUpEditLayoutInCommon(aModule.ToString() + TOracleCommon.TLayoutsSubName.Schema.ToString() + FileDefaultXML);
      return SaveLoadLayout.DeleteLookUpEditLayoutInCommon(aModule.ToString() + TOracleCommon.TLayoutsSubName.User.ToString() + FileDefaultXML);
    }
  }
}
