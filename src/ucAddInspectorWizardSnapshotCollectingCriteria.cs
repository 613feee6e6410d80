/*
 * A wizard page built as a DevExpress user control, on which the user picks how many SQL records
 * to collect (top N, top N percent or all) and up to three sort columns, each ascending or
 * descending. InitSnapshotCollectingCriteria fills the lookup table with localized column names
 * and sets the defaults. The public Job properties then read the current control state each time
 * they are called, with no caching. The two order lists skip empty sort levels under the same
 * test, so their entries line up by index. CurrentModule and ResetDefaultLayout build the same
 * per-module layout file names for the three lookups.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;

using Quest.Tuning.Common;
using Quest.Tuning.Common.DevExpressCtrls;
using Quest.Tuning.MessageBox;
using Quest.Tuning.Oracle.Common;

namespace Quest.Tuning.Oracle.Inspector
{
    public class ucAddInspectorWizardSnapshotCollectingCriteria : BaseXtraUserControl
    {
        /// <summary>
        /// Holds tblAvailableColumn; the designer binds the lookups here, but
        /// InitSnapshotCollectingCriteria rebinds them to the table itself.
        /// </summary>
        private DataSet CollectingCriteriaDataSet;
        private DevExpress.XtraEditors.SpinEdit edtNoOfRecordSpin;
        private DevExpress.XtraEditors.SpinEdit edtPercentageOfRecordSpin;
        private DevExpress.XtraEditors.LabelControl lblFirstBy;
        private DevExpress.XtraEditors.LabelControl lblSecondBy;
        private DevExpress.XtraEditors.LabelControl lblThirdBy;
        private DevExpress.XtraEditors.LabelControl lblSQLWithStatisticsBy;
        private DevExpressRadioGroup radThirdByOrder;
        private DevExpressRadioGroup radSecondByOrder;
        private DevExpressRadioGroup radFirstByOrder;
        private DevExpressLookUpEdit lkpThirdBy;
        private DevExpressLookUpEdit lkpSecondBy;
        private DevExpressLookUpEdit lkpFirstBy;
        /// <summary>
        /// Shared list source of all three sort lookups; ColumnName is a non-null, read-only
        /// primary key, so every display name may appear only once.
        /// </summary>
        private DataTable tblAvailableColumn;
        private DataColumn ColumnName;
        private DevExpress.XtraEditors.GroupControl grpDisplayRecord;
        private BaseTableLayoutPanel baseTableLayoutPanel_CollectingCriteria;
        private DevExpress.XtraEditors.CheckEdit chkTopNRecord;
        private DevExpress.XtraEditors.CheckEdit chkTopNPercentRecords;
        private DevExpress.XtraEditors.CheckEdit chkAllRecords;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Common suffix of the three lookup layout file names, which are built as module name +
        /// lookup sub-name + this suffix.
        /// </summary>
        private const string FileDefaultXML = "SnapshotCollectingCriteria.xml";
        /// <summary>
        /// Backing field of CurrentModule; None turns layout persistence off for the lookups.
        /// </summary>
        private TOracleCommon.Layouts FCurrentModule = TOracleCommon.Layouts.None;

        public ucAddInspectorWizardSnapshotCollectingCriteria()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Real (not localized) column names of the filled sort levels, first to third, with empty
        /// levels left out.
        /// </summary>
        public List<string> JobOrderByName
        {
            get
            {
                return this.GetInspectorJob_OrderByName();
            }
        }

        /// <summary>
        /// One "D" or "A" per entry of JobOrderByName, in the same order.
        /// </summary>
        public List<string> JobOrderByOrder
        {
            get
            {
                return this.GetInspectorJob_OrderByOrder();
            }
        }

        /// <summary>
        /// Encodes the chosen limit in one double: -1 for all records, a fraction for a percentage,
        /// or a whole count otherwise. Reading it can write "0" into an empty spin editor, so the
        /// getter changes the control.
        /// </summary>
        public double JobTopSQL
        {
            get
            {
                if (this.chkAllRecords.Checked)
                {
                    return -1;
                }
                else if (this.chkTopNPercentRecords.Checked)
                {
                    if (this.edtPercentageOfRecordSpin.Text.Trim() == "")
                        this.edtPercentageOfRecordSpin.Text = "0";
                    // Percent is turned into a fraction, e.g. 25 gives 0.25; the editor's
                    // configured range of 1 to 99 gives 0.01 to 0.99.
                    return (Convert.ToDouble(this.edtPercentageOfRecordSpin.Value) / 100);
                }
                else
                {
                    if (this.edtNoOfRecordSpin.Text.Trim() == "")
                        this.edtNoOfRecordSpin.Text = "0";
                    // Count editor is set up for whole values from 5 to 9995 in steps of 5, e.g.
                    // 50 returns 50.0.
                    return (int)this.edtNoOfRecordSpin.Value;
                }
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucAddInspectorWizardSnapshotCollectingCriteria));
            this.CollectingCriteriaDataSet = new System.Data.DataSet();
            this.tblAvailableColumn = new System.Data.DataTable();
            this.ColumnName = new System.Data.DataColumn();
            this.edtNoOfRecordSpin = new DevExpress.XtraEditors.SpinEdit();
            this.edtPercentageOfRecordSpin = new DevExpress.XtraEditors.SpinEdit();
            this.lkpFirstBy = new Quest.Tuning.Common.DevExpressLookUpEdit();
            this.lkpThirdBy = new Quest.Tuning.Common.DevExpressLookUpEdit();
            this.lkpSecondBy = new Quest.Tuning.Common.DevExpressLookUpEdit();
            this.radThirdByOrder = new Quest.Tuning.Common.DevExpressCtrls.DevExpressRadioGroup();
            this.radSecondByOrder = new Quest.Tuning.Common.DevExpressCtrls.DevExpressRadioGroup();
            this.radFirstByOrder = new Quest.Tuning.Common.DevExpressCtrls.DevExpressRadioGroup();
            this.lblThirdBy = new DevExpress.XtraEditors.LabelControl();
            this.lblSecondBy = new DevExpress.XtraEditors.LabelControl();
            this.lblSQLWithStatisticsBy = new DevExpress.XtraEditors.LabelControl();
            this.lblFirstBy = new DevExpress.XtraEditors.LabelControl();
            this.grpDisplayRecord = new DevExpress.XtraEditors.GroupControl();
            this.baseTableLayoutPanel_CollectingCriteria = new Quest.Tuning.Common.BaseTableLayoutPanel();
            this.chkTopNRecord = new DevExpress.XtraEditors.CheckEdit();
            this.chkTopNPercentRecords = new DevExpress.XtraEditors.CheckEdit();
            this.chkAllRecords = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.CollectingCriteriaDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblAvailableColumn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtNoOfRecordSpin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtPercentageOfRecordSpin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpFirstBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpThirdBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpSecondBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radThirdByOrder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSecondByOrder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radFirstByOrder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDisplayRecord)).BeginInit();
            this.grpDisplayRecord.SuspendLayout();
            this.baseTableLayoutPanel_CollectingCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkTopNRecord.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTopNPercentRecords.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllRecords.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // CollectingCriteriaDataSet
            // 
            this.CollectingCriteriaDataSet.DataSetName = "DisplayColumnDataSet";
            this.CollectingCriteriaDataSet.Tables.AddRange(new System.Data.DataTable[] {
            this.tblAvailableColumn});
            // 
            // tblAvailableColumn
            // 
            this.tblAvailableColumn.Columns.AddRange(new System.Data.DataColumn[] {
            this.ColumnName});
            this.tblAvailableColumn.Constraints.AddRange(new System.Data.Constraint[] {
            new System.Data.UniqueConstraint("Constraint1", new string[] {
                        "ColumnName"}, true)});
            this.tblAvailableColumn.PrimaryKey = new System.Data.DataColumn[] {
        this.ColumnName};
            this.tblAvailableColumn.TableName = "tblAvailableColumn";
            // 
            // ColumnName
            // 
            this.ColumnName.AllowDBNull = false;
            this.ColumnName.ColumnName = "ColumnName";
            this.ColumnName.ReadOnly = true;
            // 
            // edtNoOfRecordSpin
            // 
            resources.ApplyResources(this.edtNoOfRecordSpin, "edtNoOfRecordSpin");
            this.edtNoOfRecordSpin.Name = "edtNoOfRecordSpin";
            this.edtNoOfRecordSpin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.edtNoOfRecordSpin.Properties.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.edtNoOfRecordSpin.Properties.IsFloatValue = false;
            this.edtNoOfRecordSpin.Properties.Mask.EditMask = ((string)(resources.GetObject("edtNoOfRecordSpin.Properties.Mask.EditMask")));
            this.edtNoOfRecordSpin.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtNoOfRecordSpin.Properties.Mask.UseMaskAsDisplayFormat")));
            this.edtNoOfRecordSpin.Properties.MaxValue = new decimal(new int[] {
            9995,
            0,
            0,
            0});
            this.edtNoOfRecordSpin.Properties.MinValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // edtPercentageOfRecordSpin
            // 
            resources.ApplyResources(this.edtPercentageOfRecordSpin, "edtPercentageOfRecordSpin");
            this.edtPercentageOfRecordSpin.Name = "edtPercentageOfRecordSpin";
            this.edtPercentageOfRecordSpin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.edtPercentageOfRecordSpin.Properties.IsFloatValue = false;
            this.edtPercentageOfRecordSpin.Properties.Mask.EditMask = ((string)(resources.GetObject("edtPercentageOfRecordSpin.Properties.Mask.EditMask")));
            this.edtPercentageOfRecordSpin.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtPercentageOfRecordSpin.Properties.Mask.UseMaskAsDisplayFormat")));
            this.edtPercentageOfRecordSpin.Properties.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.edtPercentageOfRecordSpin.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lkpFirstBy
            // 
            resources.ApplyResources(this.lkpFirstBy, "lkpFirstBy");
            this.lkpFirstBy.Name = "lkpFirstBy";
            this.lkpFirstBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lkpFirstBy.Properties.Buttons"))))});
            this.lkpFirstBy.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lkpFirstBy.Properties.Columns"), resources.GetString("lkpFirstBy.Properties.Columns1"))});
            this.lkpFirstBy.Properties.DataSource = this.CollectingCriteriaDataSet;
            this.lkpFirstBy.Properties.DisplayMember = "ColumnName";
            this.lkpFirstBy.Properties.NullText = resources.GetString("lkpFirstBy.Properties.NullText");
            this.lkpFirstBy.Properties.ShowHeader = false;
            this.lkpFirstBy.Properties.ValueMember = "ColumnName";
            // 
            // lkpThirdBy
            // 
            resources.ApplyResources(this.lkpThirdBy, "lkpThirdBy");
            this.lkpThirdBy.Name = "lkpThirdBy";
            this.lkpThirdBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lkpThirdBy.Properties.Buttons"))))});
            this.lkpThirdBy.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lkpThirdBy.Properties.Columns"), resources.GetString("lkpThirdBy.Properties.Columns1"))});
            this.lkpThirdBy.Properties.DataSource = this.CollectingCriteriaDataSet;
            this.lkpThirdBy.Properties.DisplayMember = "ColumnName";
            this.lkpThirdBy.Properties.NullText = resources.GetString("lkpThirdBy.Properties.NullText");
            this.lkpThirdBy.Properties.ShowHeader = false;
            this.lkpThirdBy.Properties.ValueMember = "ColumnName";
            // 
            // lkpSecondBy
            // 
            resources.ApplyResources(this.lkpSecondBy, "lkpSecondBy");
            this.lkpSecondBy.Name = "lkpSecondBy";
            this.lkpSecondBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lkpSecondBy.Properties.Buttons"))))});
            this.lkpSecondBy.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lkpSecondBy.Properties.Columns"), resources.GetString("lkpSecondBy.Properties.Columns1"))});
            this.lkpSecondBy.Properties.DataSource = this.CollectingCriteriaDataSet;
            this.lkpSecondBy.Properties.DisplayMember = "ColumnName";
            this.lkpSecondBy.Properties.NullText = resources.GetString("lkpSecondBy.Properties.NullText");
            this.lkpSecondBy.Properties.ShowHeader = false;
            this.lkpSecondBy.Properties.ValueMember = "ColumnName";
            // 
            // radThirdByOrder
            // 
            resources.ApplyResources(this.radThirdByOrder, "radThirdByOrder");
            this.baseTableLayoutPanel_CollectingCriteria.SetColumnSpan(this.radThirdByOrder, 2);
            this.radThirdByOrder.Name = "radThirdByOrder";
            this.radThirdByOrder.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("radThirdByOrder.Properties.Appearance.BackColor")));
            this.radThirdByOrder.Properties.Appearance.Options.UseBackColor = true;
            this.radThirdByOrder.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radThirdByOrder.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("radThirdByOrder.Properties.Items"), resources.GetString("radThirdByOrder.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("radThirdByOrder.Properties.Items2"), resources.GetString("radThirdByOrder.Properties.Items3"))});
            this.radThirdByOrder.Spacing = new System.Drawing.Point(3, 3);
            // 
            // radSecondByOrder
            // 
            resources.ApplyResources(this.radSecondByOrder, "radSecondByOrder");
            this.baseTableLayoutPanel_CollectingCriteria.SetColumnSpan(this.radSecondByOrder, 2);
            this.radSecondByOrder.Name = "radSecondByOrder";
            this.radSecondByOrder.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("radSecondByOrder.Properties.Appearance.BackColor")));
            this.radSecondByOrder.Properties.Appearance.Options.UseBackColor = true;
            this.radSecondByOrder.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radSecondByOrder.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("radSecondByOrder.Properties.Items"), resources.GetString("radSecondByOrder.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("radSecondByOrder.Properties.Items2"), resources.GetString("radSecondByOrder.Properties.Items3"))});
            this.radSecondByOrder.Spacing = new System.Drawing.Point(3, 3);
            // 
            // radFirstByOrder
            // 
            resources.ApplyResources(this.radFirstByOrder, "radFirstByOrder");
            this.baseTableLayoutPanel_CollectingCriteria.SetColumnSpan(this.radFirstByOrder, 2);
            this.radFirstByOrder.Name = "radFirstByOrder";
            this.radFirstByOrder.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("radFirstByOrder.Properties.Appearance.BackColor")));
            this.radFirstByOrder.Properties.Appearance.Options.UseBackColor = true;
            this.radFirstByOrder.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radFirstByOrder.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("radFirstByOrder.Properties.Items"), resources.GetString("radFirstByOrder.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("radFirstByOrder.Properties.Items2"), resources.GetString("radFirstByOrder.Properties.Items3"))});
            this.radFirstByOrder.Spacing = new System.Drawing.Point(3, 3);
            // 
            // lblThirdBy
            // 
            resources.ApplyResources(this.lblThirdBy, "lblThirdBy");
            this.lblThirdBy.Name = "lblThirdBy";
            // 
            // lblSecondBy
            // 
            resources.ApplyResources(this.lblSecondBy, "lblSecondBy");
            this.lblSecondBy.Name = "lblSecondBy";
            // 
            // lblSQLWithStatisticsBy
            // 
            this.baseTableLayoutPanel_CollectingCriteria.SetColumnSpan(this.lblSQLWithStatisticsBy, 4);
            resources.ApplyResources(this.lblSQLWithStatisticsBy, "lblSQLWithStatisticsBy");
            this.lblSQLWithStatisticsBy.Name = "lblSQLWithStatisticsBy";
            // 
            // lblFirstBy
            // 
            resources.ApplyResources(this.lblFirstBy, "lblFirstBy");
            this.lblFirstBy.Name = "lblFirstBy";
            // 
            // grpDisplayRecord
            // 
            resources.ApplyResources(this.grpDisplayRecord, "grpDisplayRecord");
            this.grpDisplayRecord.Controls.Add(this.baseTableLayoutPanel_CollectingCriteria);
            this.grpDisplayRecord.Name = "grpDisplayRecord";
            // 
            // baseTableLayoutPanel_CollectingCriteria
            // 
            resources.ApplyResources(this.baseTableLayoutPanel_CollectingCriteria, "baseTableLayoutPanel_CollectingCriteria");
            this.baseTableLayoutPanel_CollectingCriteria.Controls.Add(this.edtNoOfRecordSpin, 3, 0);
            this.baseTableLayoutPanel_CollectingCriteria.Controls.Add(this.radThirdByOrder, 2, 7);
            this.baseTableLayoutPanel_CollectingCriteria.Controls.Add(this.lkpThirdBy, 1, 7);
            this.baseTableLayoutPanel_CollectingCriteria.Controls.Add(this.lkpFirstBy, 1, 5);
            this.baseTableLayoutPanel_CollectingCriteria.Controls.Add(this.lkpSecondBy, 1, 6);
            this.baseTableLayoutPanel_CollectingCriteria.Controls.Add(this.lblThirdBy, 0, 7);
            this.baseTableLayoutPanel_CollectingCriteria.Controls.Add(this.radSecondByOrder, 2, 6);
            this.baseTableLayoutPanel_CollectingCriteria.Controls.Add(this.edtPercentageOfRecordSpin, 3, 1);
            this.baseTableLayoutPanel_CollectingCriteria.Controls.Add(this.chkTopNRecord, 0, 0);
            this.baseTableLayoutPanel_CollectingCriteria.Controls.Add(this.chkTopNPercentRecords, 0, 1);
            this.baseTableLayoutPanel_CollectingCriteria.Controls.Add(this.lblSecondBy, 0, 6);
            this.baseTableLayoutPanel_CollectingCriteria.Controls.Add(this.lblFirstBy, 0, 5);
            this.baseTableLayoutPanel_CollectingCriteria.Controls.Add(this.radFirstByOrder, 2, 5);
            this.baseTableLayoutPanel_CollectingCriteria.Controls.Add(this.chkAllRecords, 0, 2);
            this.baseTableLayoutPanel_CollectingCriteria.Controls.Add(this.lblSQLWithStatisticsBy, 0, 4);
            this.baseTableLayoutPanel_CollectingCriteria.Name = "baseTableLayoutPanel_CollectingCriteria";
            // 
            // chkTopNRecord
            // 
            this.baseTableLayoutPanel_CollectingCriteria.SetColumnSpan(this.chkTopNRecord, 3);
            resources.ApplyResources(this.chkTopNRecord, "chkTopNRecord");
            this.chkTopNRecord.Name = "chkTopNRecord";
            this.chkTopNRecord.Properties.Caption = resources.GetString("chkTopNRecord.Properties.Caption");
            this.chkTopNRecord.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chkTopNRecord.Properties.RadioGroupIndex = 0;
            this.chkTopNRecord.CheckedChanged += new System.EventHandler(this.chkTopNRecord_CheckedChanged);
            this.chkTopNRecord.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkTopNRecord_KeyDown);
            this.chkTopNRecord.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.radio_PreviewKeyDown);
            // 
            // chkTopNPercentRecords
            // 
            this.baseTableLayoutPanel_CollectingCriteria.SetColumnSpan(this.chkTopNPercentRecords, 3);
            resources.ApplyResources(this.chkTopNPercentRecords, "chkTopNPercentRecords");
            this.chkTopNPercentRecords.Name = "chkTopNPercentRecords";
            this.chkTopNPercentRecords.Properties.Caption = resources.GetString("chkTopNPercentRecords.Properties.Caption");
            this.chkTopNPercentRecords.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chkTopNPercentRecords.Properties.RadioGroupIndex = 0;
            this.chkTopNPercentRecords.TabStop = false;
            this.chkTopNPercentRecords.CheckedChanged += new System.EventHandler(this.chkTopNPercentRecords_CheckedChanged);
            this.chkTopNPercentRecords.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkTopNPercentRecords_KeyDown);
            this.chkTopNPercentRecords.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.radio_PreviewKeyDown);
            // 
            // chkAllRecords
            // 
            this.baseTableLayoutPanel_CollectingCriteria.SetColumnSpan(this.chkAllRecords, 3);
            resources.ApplyResources(this.chkAllRecords, "chkAllRecords");
            this.chkAllRecords.Name = "chkAllRecords";
            this.chkAllRecords.Properties.Caption = resources.GetString("chkAllRecords.Properties.Caption");
            this.chkAllRecords.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chkAllRecords.Properties.RadioGroupIndex = 0;
            this.chkAllRecords.TabStop = false;
            this.chkAllRecords.CheckedChanged += new System.EventHandler(this.chkAllRecords_CheckedChanged);
            this.chkAllRecords.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkAllRecords_KeyDown);
            this.chkAllRecords.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.radio_PreviewKeyDown);
            // 
            // ucAddInspectorWizardSnapshotCollectingCriteria
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucAddInspectorWizardSnapshotCollectingCriteria.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpDisplayRecord);
            this.MinimumSize = new System.Drawing.Size(580, 430);
            this.Name = "ucAddInspectorWizardSnapshotCollectingCriteria";
            this.Load += new System.EventHandler(this.ucAddInspectorWizardSnapshotCollectingCriteria_Load);
            ((System.ComponentModel.ISupportInitialize)(this.CollectingCriteriaDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblAvailableColumn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtNoOfRecordSpin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtPercentageOfRecordSpin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpFirstBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpThirdBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpSecondBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radThirdByOrder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSecondByOrder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radFirstByOrder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDisplayRecord)).EndInit();
            this.grpDisplayRecord.ResumeLayout(false);
            this.grpDisplayRecord.PerformLayout();
            this.baseTableLayoutPanel_CollectingCriteria.ResumeLayout(false);
            this.baseTableLayoutPanel_CollectingCriteria.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkTopNRecord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTopNPercentRecords.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllRecords.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Does nothing when the helper is null; the helper is otherwise not used here. A second
        /// call adds the same names again, so the first duplicate breaks the primary key and
        /// InitAvailableColumnDataSet shows the error.
        /// </summary>
        public void InitSnapshotCollectingCriteria(TInspDBAccessHelper aDBAccessHelper)
        {
            if (aDBAccessHelper != null)
            {
                // Editors are enabled directly as well, because CheckedChanged does not fire when
                // the radio is already checked.
                this.chkTopNRecord.Checked = true;
                this.edtNoOfRecordSpin.Enabled = true;
                this.edtPercentageOfRecordSpin.Enabled = false;
                this.InitAvailableColumnDataSet();
                this.lkpFirstBy.Properties.DataSource = this.tblAvailableColumn;
                this.lkpSecondBy.Properties.DataSource = this.tblAvailableColumn;
                this.lkpThirdBy.Properties.DataSource = this.tblAvailableColumn;
                // Index 1 is read as descending ("D") by GetInspectorJob_OrderByOrder, so every
                // level defaults to descending.
                this.radFirstByOrder.SelectedIndex = 1;
                this.radSecondByOrder.SelectedIndex = 1;
                this.radThirdByOrder.SelectedIndex = 1;
                // Rows.Find searches the primary key with the localized name; the default first
                // sort column is set only when that name is in the table.
                String wLocalColumn = LocalizeColumn.ToDisplay("BUFFER_GETS");
                if (this.tblAvailableColumn.Rows.Find(wLocalColumn) != null)
                {
                    this.lkpFirstBy.EditValue = wLocalColumn;
                }
            }
        }

        private void ucAddInspectorWizardSnapshotCollectingCriteria_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Fills tblAvailableColumn with localized names. The leading empty entry lets a level be
        /// cleared; the Job getters skip empty values. On an exception the rows added so far remain
        /// and the message is shown.
        /// </summary>
        private void InitAvailableColumnDataSet()
        {
            try
            {
                String[] ColumnNameArr = new string[] { String.Empty, "BUFFER_GETS", "BUFFER_GETS/EXECUTIONS", "DISK_READS", "DISK_READS/EXECUTIONS", "ELAPSED_TIME/EXECUTIONS", "EXECUTIONS", "FIRST_LOAD_TIME", "PARSE_CALLS", "PERSISTENT_MEM", "RUNTIME_MEM", "SHARABLE_MEM", "SORTS" };

                for (int i = 0; i < ColumnNameArr.Length; i++)
                {
                    DataRow _row;
                    _row = tblAvailableColumn.NewRow();
                    _row["ColumnName"] = LocalizeColumn.ToDisplay(ColumnNameArr[i]);
                    tblAvailableColumn.Rows.Add(_row);
                }
            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
        }


        /// <summary>
        /// Each filled lookup adds its value mapped back through LocalizeColumn.ToReal. Gaps are
        /// closed up: first empty and second DISK_READS gives ["DISK_READS"]. The same column
        /// chosen on two levels appears twice.
        /// </summary>
        private List<string> GetInspectorJob_OrderByName()
        {
            List<String> myColumnArr = new List<String>();
            try
            {
                if (this.lkpFirstBy.EditValue != null && this.lkpFirstBy.EditValue.ToString() != "")
                {
                    myColumnArr.Add(LocalizeColumn.ToReal(this.lkpFirstBy.EditValue.ToString()));
                }
                if (this.lkpSecondBy.EditValue != null && this.lkpSecondBy.EditValue.ToString() != "")
                {
                    myColumnArr.Add(LocalizeColumn.ToReal(this.lkpSecondBy.EditValue.ToString()));
                }
                if (this.lkpThirdBy.EditValue != null && this.lkpThirdBy.EditValue.ToString() != "")
                {
                    myColumnArr.Add(LocalizeColumn.ToReal(this.lkpThirdBy.EditValue.ToString()));
                }

            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
            return myColumnArr;
        }

        /// <summary>
        /// Uses the same null/empty test as GetInspectorJob_OrderByName so index i in both lists
        /// refers to one column. Example: first BUFFER_GETS with index 1, second empty, third SORTS
        /// with index 0 gives names [BUFFER_GETS, SORTS] and orders [D, A].
        /// </summary>
        private List<string> GetInspectorJob_OrderByOrder()
        {
            List<string> myOrderArr = new List<string>();
            try
            {
                if (this.lkpFirstBy.EditValue != null && this.lkpFirstBy.EditValue.ToString() != "")
                {
                    if (this.radFirstByOrder.SelectedIndex == 1)
                    {
                        myOrderArr.Add("D");
                    }
                    else
                    {
                        myOrderArr.Add("A");
                    }
                }
                if (this.lkpSecondBy.EditValue != null && this.lkpSecondBy.EditValue.ToString() != "")
                {
                    if (this.radSecondByOrder.SelectedIndex == 1)
                    {
                        myOrderArr.Add("D");
                    }
                    else
                    {
                        myOrderArr.Add("A");
                    }
                }
                if (this.lkpThirdBy.EditValue != null && this.lkpThirdBy.EditValue.ToString() != "")
                {
                    if (this.radThirdByOrder.SelectedIndex == 1)
                    {
                        myOrderArr.Add("D");
                    }
                    else
                    {
                        myOrderArr.Add("A");
                    }
                }

            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
            return myOrderArr;
        }

        /// <summary>
        /// In design mode only the field is stored. Otherwise a module other than None gives each
        /// lookup its own layout file name, while None clears UseLayout, the file name and the
        /// resource manager on all three lookups.
        /// </summary>
        [Browsable(true)]
        [Category("Layout")]
        [Description("Save layout by the module name, except the module name is None.")]
        [DefaultValue(typeof(TOracleCommon.Layouts), "None")]
        public TOracleCommon.Layouts CurrentModule
        {
            set
            {
                this.FCurrentModule = value;
                if (!this.DesignMode)
                {
                    if (this.FCurrentModule != TOracleCommon.Layouts.None)
                    {
                        this.lkpFirstBy.LayoutFileName = this.FCurrentModule.ToString() + TOracleCommon.TLayoutsSubName.LookUpEdit1_ + FileDefaultXML;
                        this.lkpSecondBy.LayoutFileName = this.FCurrentModule.ToString() + TOracleCommon.TLayoutsSubName.LookUpEdit2_ + FileDefaultXML;
                        this.lkpThirdBy.LayoutFileName = this.FCurrentModule.ToString() + TOracleCommon.TLayoutsSubName.LookUpEdit3_ + FileDefaultXML;
                    }
                    else
                    {
                        this.lkpFirstBy.UseLayout = false;
                        this.lkpFirstBy.LayoutFileName = string.Empty;
                        this.lkpFirstBy.LayoutResourceManager = null;
                        this.lkpSecondBy.UseLayout = false;
                        this.lkpSecondBy.LayoutFileName = string.Empty;
                        this.lkpSecondBy.LayoutResourceManager = null;
                        this.lkpThirdBy.UseLayout = false;
                        this.lkpThirdBy.LayoutFileName = string.Empty;
                        this.lkpThirdBy.LayoutResourceManager = null;
                    }
                }
            }
            get
            {
                return this.FCurrentModule;
            }
        }

        /// <summary>
        /// Deletes the three lookup layout files for a module by the same names the CurrentModule
        /// setter builds; the result comes only from the third deletion.
        /// </summary>
        public static bool ResetDefaultLayout(TOracleCommon.Layouts aModule)
        {
            SaveLoadLayout.DeleteLookUpEditLayoutInCommon(aModule.ToString() + TOracleCommon.TLayoutsSubName.LookUpEdit1_ + FileDefaultXML);
            SaveLoadLayout.DeleteLookUpEditLayoutInCommon(aModule.ToString() + TOracleCommon.TLayoutsSubName.LookUpEdit2_ + FileDefaultXML);
            return SaveLoadLayout.DeleteLookUpEditLayoutInCommon(aModule.ToString() + TOracleCommon.TLayoutsSubName.LookUpEdit3_ + FileDefaultXML);
        }

        /// <summary>
        /// The three check edits share RadioGroupIndex 0, so checking one unchecks the others. Each
        /// handler acts only when its own edit becomes checked and sets both spin editors, so the
        /// unchecking events need no work.
        /// </summary>
        private void chkTopNRecord_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkTopNRecord.Checked == true)
            {
                this.edtNoOfRecordSpin.Enabled = true;
                this.edtPercentageOfRecordSpin.Enabled = false;
            }
        }

        private void chkTopNPercentRecords_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkTopNPercentRecords.Checked == true)
            {
                this.edtNoOfRecordSpin.Enabled = false;
                this.edtPercentageOfRecordSpin.Enabled = true;
            }

        }

        private void chkAllRecords_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkAllRecords.Checked == true)
            {
                this.edtNoOfRecordSpin.Enabled = false;
                this.edtPercentageOfRecordSpin.Enabled = false;
            }
        }
        /// <summary>
        /// Up and Down move focus around the three radios in a cycle (TopN, Percent, All). Because
        /// only the TopN radio is a tab stop, the arrow keys are the way to reach the other two.
        /// Handled stops the default key processing.
        /// </summary>
        private void chkTopNRecord_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                this.chkAllRecords.Focus();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Down)
            {
                this.chkTopNPercentRecords.Focus();
                e.Handled = true;
            }
        }
        private void chkTopNPercentRecords_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                this.chkTopNRecord.Focus();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Down)
            {
                this.chkAllRecords.Focus();
                e.Handled = true;
            }
        }
        private void chkAllRecords_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                this.chkTopNPercentRecords.Focus();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Down)
            {
                this.chkTopNRecord.Focus();
                e.Handled = true;
            }

        }

        /// <summary>
        /// Marking the arrow keys as input keys makes them reach the KeyDown handlers instead of
        /// being used as navigation keys first.
        /// </summary>
        private void radio_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                e.IsInputKey = true;
            }
        }
    }
}
