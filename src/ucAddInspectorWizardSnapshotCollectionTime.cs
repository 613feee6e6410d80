/*
 * A wizard page for choosing when a snapshot is collected, using a three-option radio group, a
 * month calendar and a time editor. Only the third option (index 2) enables the calendar and time
 * editor. When the user picks a calendar date, it is merged into the editor's value, and
 * SnapshotTime reads that value back. AdHocSnapshot and ActivateByUser report which radio option
 * is selected.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;

using System.Drawing;
using System.Reflection;
using DevExpress.XtraEditors;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using Quest.Tuning.MessageBox;
using Quest.Tuning.Common.DevExpressCtrls;

namespace Quest.Tuning.Oracle.Inspector
{
    public class ucAddInspectorWizardSnapshotCollectionTime : Quest.Tuning.Common.BaseXtraUserControl
    {
        private DataSet CollectingCriteriaDataSet;
        private DataTable tblSchemaName;
        private DataColumn SchemaName;
        private DataTable tblUserName;
        private DataColumn UserName;
        private DataTable tblModule;
        private DataColumn Module;
        private DevExpress.XtraEditors.LabelControl lblTime;
        private DevExpress.XtraEditors.TimeEdit edtTimeEdit;
        private DevExpressGroupControl grpSnapshotSchedule;
        private Quest.Tuning.Common.BaseTableLayoutPanel baseTableLayoutPanel1;
        private Quest.Tuning.Common.VSFlowLayoutPanel vsFlowLayoutPanel1;
        private Quest.Tuning.Common.BasePanel basePanel1;
        private DevExpress.XtraScheduler.DateNavigator calMonthCalendar;
        private Quest.Tuning.Common.BasePanel basePanel2;
        private DevExpressRadioGroup radAdHoc;

        private System.ComponentModel.IContainer components;
        public ucAddInspectorWizardSnapshotCollectionTime()
        {
            InitializeComponent();
            // InitUI runs after InitializeComponent, so the calendar, clock and label start
            // disabled whatever was set during component setup.
            InitUI();
            // Replaces the time InitUI set with the next whole minute, dropping seconds and
            // keeping its date. Example: 23:59:30 becomes tomorrow at 00:00:00.
            System.DateTime time = System.DateTime.Now;
            time = time.AddMinutes(1);
            edtTimeEdit.Time = new DateTime(time.Year, time.Month, time.Day, time.Hour, time.Minute, 0);
        }

        public DateTime SnapshotTime
        {
            // The editor's value carries a date as well as a time. The date comes from the
            // constructor's next-minute value or from a calendar pick.
            get { return Convert.ToDateTime(edtTimeEdit.Time); }
        }
        public bool AdHocSnapshot
        {
            get
            {
                // True for indexes 0 and 1, and also for -1 when nothing is selected.
                return !(this.radAdHoc.SelectedIndex == 2); //returns false if scheduled snapshot
            }
        }

        public bool ActivateByUser
        {
            // True only for index 1, so whenever this is true, AdHocSnapshot is true as well.
            get { return radAdHoc.SelectedIndex == 1; }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucAddInspectorWizardSnapshotCollectionTime));
            this.CollectingCriteriaDataSet = new System.Data.DataSet();
            this.tblSchemaName = new System.Data.DataTable();
            this.SchemaName = new System.Data.DataColumn();
            this.tblUserName = new System.Data.DataTable();
            this.UserName = new System.Data.DataColumn();
            this.tblModule = new System.Data.DataTable();
            this.Module = new System.Data.DataColumn();
            this.lblTime = new DevExpress.XtraEditors.LabelControl();
            this.edtTimeEdit = new DevExpress.XtraEditors.TimeEdit();
            this.grpSnapshotSchedule = new DevExpressGroupControl();
            this.baseTableLayoutPanel1 = new Quest.Tuning.Common.BaseTableLayoutPanel();
            this.basePanel2 = new Quest.Tuning.Common.BasePanel();
            this.radAdHoc = new DevExpressRadioGroup();
            this.basePanel1 = new Quest.Tuning.Common.BasePanel();
            this.calMonthCalendar = new DevExpress.XtraScheduler.DateNavigator();
            this.vsFlowLayoutPanel1 = new Quest.Tuning.Common.VSFlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.CollectingCriteriaDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblSchemaName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblUserName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblModule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtTimeEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSnapshotSchedule)).BeginInit();
            this.grpSnapshotSchedule.SuspendLayout();
            this.baseTableLayoutPanel1.SuspendLayout();
            this.basePanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radAdHoc.Properties)).BeginInit();
            this.basePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.calMonthCalendar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calMonthCalendar.CalendarTimeProperties)).BeginInit();
            this.vsFlowLayoutPanel1.SuspendLayout();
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
            // lblTime
            // 
            resources.ApplyResources(this.lblTime, "lblTime");
            this.lblTime.Name = "lblTime";
            // 
            // edtTimeEdit
            // 
            resources.ApplyResources(this.edtTimeEdit, "edtTimeEdit");
            this.edtTimeEdit.Name = "edtTimeEdit";
            this.edtTimeEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.edtTimeEdit.Properties.Mask.EditMask = resources.GetString("edtTimeEdit.Properties.Mask.EditMask");
            // 
            // grpSnapshotSchedule
            // 
            resources.ApplyResources(this.grpSnapshotSchedule, "grpSnapshotSchedule");
            this.grpSnapshotSchedule.Controls.Add(this.baseTableLayoutPanel1);
            this.grpSnapshotSchedule.Name = "grpSnapshotSchedule";
            // 
            // baseTableLayoutPanel1
            // 
            resources.ApplyResources(this.baseTableLayoutPanel1, "baseTableLayoutPanel1");
            this.baseTableLayoutPanel1.Controls.Add(this.basePanel2, 0, 0);
            this.baseTableLayoutPanel1.Controls.Add(this.basePanel1, 0, 1);
            this.baseTableLayoutPanel1.Controls.Add(this.vsFlowLayoutPanel1, 0, 2);
            this.baseTableLayoutPanel1.Name = "baseTableLayoutPanel1";
            // 
            // basePanel2
            // 
            resources.ApplyResources(this.basePanel2, "basePanel2");
            this.basePanel2.BackColor = System.Drawing.Color.Transparent;
            this.basePanel2.Controls.Add(this.radAdHoc);
            this.basePanel2.Name = "basePanel2";
            // 
            // radAdHoc
            // 
            resources.ApplyResources(this.radAdHoc, "radAdHoc");
            this.radAdHoc.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.radAdHoc.Name = "radAdHoc";
            this.radAdHoc.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("radAdHoc.Properties.Appearance.BackColor")));
            this.radAdHoc.Properties.Appearance.Options.UseBackColor = true;
            this.radAdHoc.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radAdHoc.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radAdHoc.Properties.Items"), resources.GetString("radAdHoc.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString( "radAdHoc.Properties.Items2"), resources.GetString("radAdHoc.Properties.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString( "radAdHoc.Properties.Items4"), resources.GetString("radAdHoc.Properties.Items5"))});
            this.radAdHoc.Spacing = new System.Drawing.Point(6, 18);
            this.radAdHoc.SelectedIndexChanged += new System.EventHandler(this.radAdHoc_SelectedIndexChanged_1);
            // 
            // basePanel1
            // 
            resources.ApplyResources(this.basePanel1, "basePanel1");
            this.basePanel1.BackColor = System.Drawing.Color.Transparent;
            this.basePanel1.Controls.Add(this.calMonthCalendar);
            this.basePanel1.Name = "basePanel1";
            // 
            // calMonthCalendar
            // 
            this.calMonthCalendar.AllowAnimatedContentChange = true;
            this.calMonthCalendar.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(
                        ((DevExpress.XtraEditors.Controls.ButtonPredefines)( resources.GetObject("calMonthCalendar.CalendarTimeProperties.Buttons"))))
                });
            this.calMonthCalendar.CellPadding = new System.Windows.Forms.Padding(0);
            this.calMonthCalendar.DateTime = new System.DateTime(2006, 7, 31, 0, 0, 0, 0);
            resources.ApplyResources(this.calMonthCalendar, "calMonthCalendar");
            this.calMonthCalendar.FirstDayOfWeek = System.DayOfWeek.Sunday;
            this.calMonthCalendar.HeaderPadding = new System.Windows.Forms.Padding(2);
            this.calMonthCalendar.Name = "calMonthCalendar";
            this.calMonthCalendar.EditDateModified += new System.EventHandler(this.calMonthCalendar_EditDateModified);
            // 
            // vsFlowLayoutPanel1
            // 
            resources.ApplyResources(this.vsFlowLayoutPanel1, "vsFlowLayoutPanel1");
            this.vsFlowLayoutPanel1.Controls.Add(this.lblTime);
            this.vsFlowLayoutPanel1.Controls.Add(this.edtTimeEdit);
            this.vsFlowLayoutPanel1.Name = "vsFlowLayoutPanel1";
            // 
            // ucAddInspectorWizardSnapshotCollectionTime
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucAddInspectorWizardSnapshotCollectionTime.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpSnapshotSchedule);
            this.Name = "ucAddInspectorWizardSnapshotCollectionTime";
            ((System.ComponentModel.ISupportInitialize)(this.CollectingCriteriaDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblSchemaName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblUserName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblModule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtTimeEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSnapshotSchedule)).EndInit();
            this.grpSnapshotSchedule.ResumeLayout(false);
            this.grpSnapshotSchedule.PerformLayout();
            this.baseTableLayoutPanel1.ResumeLayout(false);
            this.baseTableLayoutPanel1.PerformLayout();
            this.basePanel2.ResumeLayout(false);
            this.basePanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radAdHoc.Properties)).EndInit();
            this.basePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.calMonthCalendar.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calMonthCalendar)).EndInit();
            this.vsFlowLayoutPanel1.ResumeLayout(false);
            this.vsFlowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void InitUI()
        {
            try
            {
                calMonthCalendar.DateTime = DateTime.Now;
                edtTimeEdit.Time = DateTime.Now;
                // The page opens with the scheduling inputs off until option index 2 is chosen.
                SetCalendarClockEnable(false);
            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message, System.Windows.Forms.MessageBoxButtons.OK);
            }
        }


        private void SetCalendarClockEnable(bool aIsEnable)
        {
            try
            {
                // The label is dimmed together with the editor so the time row reads as inactive.
                this.calMonthCalendar.Enabled = aIsEnable;
                this.edtTimeEdit.Enabled = aIsEnable;
                this.lblTime.Enabled = aIsEnable;
            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message, System.Windows.Forms.MessageBoxButtons.OK);
            }
        }

        private void calMonthCalendar_EditDateModified(object sender, EventArgs e)
        {
            try
            {
                // Takes the first selected date and keeps the editor's hour, minute and second.
                // Example: picking 5 March while the editor shows 14:30:00 gives 5 March 14:30:00.
                // An empty selection throws here, and the error is shown in a dialog.
                edtTimeEdit.Time = new DateTime(calMonthCalendar.Selection[0].Year, calMonthCalendar.Selection[0].Month, calMonthCalendar.Selection[0].Day,
                    edtTimeEdit.Time.Hour, edtTimeEdit.Time.Minute, edtTimeEdit.Time.Second);
            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message, System.Windows.Forms.MessageBoxButtons.OK);
            }
        }

        private void radAdHoc_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                // Enables the calendar and clock only for the scheduled option; indexes 0 and 1
                // disable them.
                SetCalendarClockEnable(this.radAdHoc.SelectedIndex == 2);
            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message, System.Windows.Forms.MessageBoxButtons.OK);
            }
        }
    }
}
