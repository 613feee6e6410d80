namespace Quest.Tuning.Oracle.Inspector {
    partial class ucAddInspectorWizardMonitorCollectionTime
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        private System.Data.DataSet CollectingCriteriaDataSet;
        private System.Data.DataTable tblSchemaName;
        private System.Data.DataColumn SchemaName;
        private System.Data.DataTable tblUserName;
        private System.Data.DataColumn UserName;
        private System.Data.DataTable tblModule;
        private System.Data.DataColumn Module;
        
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Quest.Tuning.Oracle.Inspector.ucAddInspectorWizardMonitorCollectionTime));
            this.CollectingCriteriaDataSet = new System.Data.DataSet();
            this.tblSchemaName = new System.Data.DataTable();
            this.SchemaName = new System.Data.DataColumn();
            this.tblUserName = new System.Data.DataTable();
            this.UserName = new System.Data.DataColumn();
            this.tblModule = new System.Data.DataTable();
            this.Module = new System.Data.DataColumn();
            this.lblStartTime = new System.Windows.Forms.Label();
            this.calMonitorMonthCalendar = new DevExpress.XtraScheduler.DateNavigator();
            this.edtStopDateTime = new DevExpress.XtraEditors.TextEdit();
            this.edtStartDateTime = new DevExpress.XtraEditors.TextEdit();
            this.lblStopAt = new System.Windows.Forms.Label();
            this.lblStartAt = new System.Windows.Forms.Label();
            this.lblInterval = new System.Windows.Forms.Label();
            this.edtInterval = new DevExpress.XtraEditors.SpinEdit();
            this.edtUnitDurationSpin = new DevExpress.XtraEditors.TimeEdit();
            this.edtUnitTimeSpin = new DevExpress.XtraEditors.TimeEdit();
            this.radUnit = new Quest.Tuning.Common.DevExpressCtrls.DevExpressRadioGroup();
            this.lblUnit = new System.Windows.Forms.Label();
            this.edtStartTimeSpin = new DevExpress.XtraEditors.TimeEdit();
            this.grpMonitorTime = new Quest.Tuning.Common.DevExpressCtrls.DevExpressGroupControl();
            this.baseTableLayoutPanel1 = new Quest.Tuning.Common.BaseTableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.CollectingCriteriaDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblSchemaName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblUserName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblModule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calMonitorMonthCalendar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calMonitorMonthCalendar.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtStopDateTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtStartDateTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtInterval.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtUnitDurationSpin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtUnitTimeSpin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radUnit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtStartTimeSpin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpMonitorTime)).BeginInit();
            this.grpMonitorTime.SuspendLayout();
            this.baseTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // CollectingCriteriaDataSet
            // 
            this.CollectingCriteriaDataSet.DataSetName = "DisplayColumnDataSet";
            this.CollectingCriteriaDataSet.Tables.AddRange(new System.Data.DataTable[] {
            this.tblSchemaName,
            this.tblUserName,
            this.tblModule});
            // 
            // tblSchemaName
            // 
            this.tblSchemaName.Columns.AddRange(new System.Data.DataColumn[] {
            this.SchemaName});
            this.tblSchemaName.TableName = "tblSchemaName";
            // 
            // SchemaName
            // 
            this.SchemaName.Caption = "";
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
            // lblStartTime
            // 
            resources.ApplyResources(this.lblStartTime, "lblStartTime");
            this.baseTableLayoutPanel1.SetColumnSpan(this.lblStartTime, 2);
            this.lblStartTime.Name = "lblStartTime";
            // 
            // calMonitorMonthCalendar
            // 
            this.calMonitorMonthCalendar.AllowAnimatedContentChange = true;
            resources.ApplyResources(this.calMonitorMonthCalendar, "calMonitorMonthCalendar");
            this.calMonitorMonthCalendar.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.calMonitorMonthCalendar.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("calMonitorMonthCalendar.CalendarTimeProperties.Buttons"))))});
            this.calMonitorMonthCalendar.CellPadding = new System.Windows.Forms.Padding(0);
            this.calMonitorMonthCalendar.DateTime = new System.DateTime(((long)(0)));
            this.calMonitorMonthCalendar.FirstDayOfWeek = System.DayOfWeek.Sunday;
            this.calMonitorMonthCalendar.HeaderPadding = new System.Windows.Forms.Padding(2);
            this.calMonitorMonthCalendar.Name = "calMonitorMonthCalendar";
            this.baseTableLayoutPanel1.SetRowSpan(this.calMonitorMonthCalendar, 7);
            this.calMonitorMonthCalendar.SelectionMode = DevExpress.XtraEditors.Repository.CalendarSelectionMode.Single;
            this.calMonitorMonthCalendar.EditDateModified += new System.EventHandler(this.calMonitorMonthCalendar_EditDateModified);
            // 
            // edtStopDateTime
            // 
            resources.ApplyResources(this.edtStopDateTime, "edtStopDateTime");
            this.baseTableLayoutPanel1.SetColumnSpan(this.edtStopDateTime, 2);
            this.edtStopDateTime.Name = "edtStopDateTime";
            this.edtStopDateTime.Properties.Mask.EditMask = resources.GetString("edtStopDateTime.Properties.Mask.EditMask");
            this.edtStopDateTime.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtStopDateTime.Properties.Mask.MaskType")));
            // 
            // edtStartDateTime
            // 
            resources.ApplyResources(this.edtStartDateTime, "edtStartDateTime");
            this.baseTableLayoutPanel1.SetColumnSpan(this.edtStartDateTime, 2);
            this.edtStartDateTime.Name = "edtStartDateTime";
            this.edtStartDateTime.Properties.Mask.EditMask = resources.GetString("edtStartDateTime.Properties.Mask.EditMask");
            this.edtStartDateTime.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtStartDateTime.Properties.Mask.MaskType")));
            // 
            // lblStopAt
            // 
            resources.ApplyResources(this.lblStopAt, "lblStopAt");
            this.lblStopAt.Name = "lblStopAt";
            // 
            // lblStartAt
            // 
            resources.ApplyResources(this.lblStartAt, "lblStartAt");
            this.lblStartAt.Name = "lblStartAt";
            // 
            // lblInterval
            // 
            resources.ApplyResources(this.lblInterval, "lblInterval");
            this.baseTableLayoutPanel1.SetColumnSpan(this.lblInterval, 2);
            this.lblInterval.Name = "lblInterval";
            this.lblInterval.Click += new System.EventHandler(this.lblInterval_Click);
            // 
            // edtInterval
            // 
            resources.ApplyResources(this.edtInterval, "edtInterval");
            this.edtInterval.Name = "edtInterval";
            this.edtInterval.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.edtInterval.Properties.Increment = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.edtInterval.Properties.IsFloatValue = false;
            this.edtInterval.Properties.Mask.EditMask = resources.GetString("edtInterval.Properties.Mask.EditMask");
            this.edtInterval.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtInterval.Properties.Mask.UseMaskAsDisplayFormat")));
            this.edtInterval.Properties.MaxValue = new decimal(new int[] {
            999000,
            0,
            0,
            0});
            this.edtInterval.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // edtUnitDurationSpin
            // 
            resources.ApplyResources(this.edtUnitDurationSpin, "edtUnitDurationSpin");
            this.edtUnitDurationSpin.Name = "edtUnitDurationSpin";
            this.edtUnitDurationSpin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.edtUnitDurationSpin.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.edtUnitDurationSpin.Properties.Mask.EditMask = resources.GetString("edtUnitDurationSpin.Properties.Mask.EditMask");
            this.edtUnitDurationSpin.EditValueChanged += new System.EventHandler(this.edtUnitDurationSpin_EditValueChanged);
            // 
            // edtUnitTimeSpin
            // 
            resources.ApplyResources(this.edtUnitTimeSpin, "edtUnitTimeSpin");
            this.edtUnitTimeSpin.Name = "edtUnitTimeSpin";
            this.edtUnitTimeSpin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.edtUnitTimeSpin.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.edtUnitTimeSpin.Properties.Mask.EditMask = resources.GetString("edtUnitTimeSpin.Properties.Mask.EditMask");
            this.edtUnitTimeSpin.EditValueChanged += new System.EventHandler(this.edtUnitTimeSpin_EditValueChanged);
            // 
            // radUnit
            // 
            resources.ApplyResources(this.radUnit, "radUnit");
            this.radUnit.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.baseTableLayoutPanel1.SetColumnSpan(this.radUnit, 2);
            this.radUnit.Name = "radUnit";
            this.radUnit.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("radUnit.Properties.Appearance.BackColor")));
            this.radUnit.Properties.Appearance.Options.UseBackColor = true;
            this.radUnit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radUnit.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("radUnit.Properties.Items"), resources.GetString("radUnit.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("radUnit.Properties.Items2"), resources.GetString("radUnit.Properties.Items3"))});
            this.baseTableLayoutPanel1.SetRowSpan(this.radUnit, 2);
            this.radUnit.Spacing = new System.Drawing.Point(6, 24);
            this.radUnit.SelectedIndexChanged += new System.EventHandler(this.radUnit_SelectedIndexChanged);
            // 
            // lblUnit
            // 
            resources.ApplyResources(this.lblUnit, "lblUnit");
            this.baseTableLayoutPanel1.SetColumnSpan(this.lblUnit, 3);
            this.lblUnit.Name = "lblUnit";
            // 
            // edtStartTimeSpin
            // 
            resources.ApplyResources(this.edtStartTimeSpin, "edtStartTimeSpin");
            this.edtStartTimeSpin.Name = "edtStartTimeSpin";
            this.edtStartTimeSpin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.edtStartTimeSpin.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.edtStartTimeSpin.Properties.Mask.EditMask = resources.GetString("edtStartTimeSpin.Properties.Mask.EditMask");
            this.edtStartTimeSpin.EditValueChanged += new System.EventHandler(this.edtStartTimeSpin_EditValueChanged);
            // 
            // grpMonitorTime
            // 
            resources.ApplyResources(this.grpMonitorTime, "grpMonitorTime");
            this.grpMonitorTime.Controls.Add(this.baseTableLayoutPanel1);
            this.grpMonitorTime.Name = "grpMonitorTime";
            // 
            // baseTableLayoutPanel1
            // 
            resources.ApplyResources(this.baseTableLayoutPanel1, "baseTableLayoutPanel1");
            this.baseTableLayoutPanel1.Controls.Add(this.calMonitorMonthCalendar, 0, 0);
            this.baseTableLayoutPanel1.Controls.Add(this.edtStopDateTime, 2, 6);
            this.baseTableLayoutPanel1.Controls.Add(this.edtStartTimeSpin, 3, 0);
            this.baseTableLayoutPanel1.Controls.Add(this.edtStartDateTime, 2, 5);
            this.baseTableLayoutPanel1.Controls.Add(this.lblStartTime, 1, 0);
            this.baseTableLayoutPanel1.Controls.Add(this.lblStopAt, 1, 6);
            this.baseTableLayoutPanel1.Controls.Add(this.lblUnit, 1, 1);
            this.baseTableLayoutPanel1.Controls.Add(this.lblStartAt, 1, 5);
            this.baseTableLayoutPanel1.Controls.Add(this.radUnit, 1, 2);
            this.baseTableLayoutPanel1.Controls.Add(this.edtInterval, 3, 4);
            this.baseTableLayoutPanel1.Controls.Add(this.lblInterval, 1, 4);
            this.baseTableLayoutPanel1.Controls.Add(this.edtUnitTimeSpin, 3, 2);
            this.baseTableLayoutPanel1.Controls.Add(this.edtUnitDurationSpin, 3, 3);
            this.baseTableLayoutPanel1.Name = "baseTableLayoutPanel1";
            // 
            // ucAddInspectorWizardMonitorCollectionTime
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucAddInspectorWizardMonitorCollectionTime.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpMonitorTime);
            this.Name = "ucAddInspectorWizardMonitorCollectionTime";
            ((System.ComponentModel.ISupportInitialize)(this.CollectingCriteriaDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblSchemaName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblUserName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblModule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calMonitorMonthCalendar.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calMonitorMonthCalendar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtStopDateTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtStartDateTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtInterval.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtUnitDurationSpin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtUnitTimeSpin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radUnit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtStartTimeSpin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpMonitorTime)).EndInit();
            this.grpMonitorTime.ResumeLayout(false);
            this.grpMonitorTime.PerformLayout();
            this.baseTableLayoutPanel1.ResumeLayout(false);
            this.baseTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private DevExpress.XtraScheduler.DateNavigator calMonitorMonthCalendar;
        private Quest.Tuning.Common.DevExpressCtrls.DevExpressGroupControl grpMonitorTime;
        private System.Windows.Forms.Label lblStartTime;
        private DevExpress.XtraEditors.TimeEdit edtStartTimeSpin;
        private Quest.Tuning.Common.BaseTableLayoutPanel baseTableLayoutPanel1;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.Label lblStopAt;
        private System.Windows.Forms.Label lblStartAt;
        private Quest.Tuning.Common.DevExpressCtrls.DevExpressRadioGroup radUnit;
        private DevExpress.XtraEditors.TextEdit edtStopDateTime;
        private DevExpress.XtraEditors.TextEdit edtStartDateTime;
        private System.DateTime StartDateTime;
        private System.DateTime StopDateTime;
        private System.Windows.Forms.Label lblInterval;
        private DevExpress.XtraEditors.SpinEdit edtInterval;
        private DevExpress.XtraEditors.TimeEdit edtUnitDurationSpin;
        private DevExpress.XtraEditors.TimeEdit edtUnitTimeSpin;
    }
}
