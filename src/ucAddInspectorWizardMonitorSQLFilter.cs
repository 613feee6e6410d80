/*
 * A wizard page where the user picks which SQL statement kinds to monitor and whether to ignore
 * Oracle internal SQL. A two-item radio group chooses between all kinds (index 0) and a per-kind
 * selection (index 1). Choosing index 1 enables five kind check boxes. The check box handlers
 * refuse to uncheck the only checked box. Callers read the result through
 * IsSelectedIgnoreInternalSQL, IsSelectedAllSQL and JobSQLType after the user has made changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Quest.Tuning.Common;
using Quest.Tuning.Common.DevExpressCtrls;



namespace Quest.Tuning.Oracle.Inspector
{
	public class ucAddInspectorWizardMonitorSQLFilter : BaseXtraUserControl
	{
		private DevExpressRadioGroup radSQLType;
		private CheckEdit chkSelect;
		private CheckEdit chkIgnoreOracleInternalSQL;
		private CheckEdit chkUpdate;
		private CheckEdit chkInsert;
		private CheckEdit chkDelete;
		private DevExpressGroupControl grpSQLType;
		private CheckEdit chkMerge;
        private BaseTableLayoutPanel baseTableLayoutPanel_SQLFilter;
        private Container components = null;

        public ucAddInspectorWizardMonitorSQLFilter()
        {
            InitializeComponent();
        }

        public bool IsSelectedIgnoreInternalSQL
        {
            get
            {
                if (chkIgnoreOracleInternalSQL.Checked == true)
                {
                    return true;
                } 

                return false;
            }
        }

        /// <summary>
        /// True only for radio index 0; JobSQLType treats that same index as every kind.
        /// </summary>
        public bool IsSelectedAllSQL
        {
            get
            {
                return (radSQLType.SelectedIndex == 0);
            }
        }
        /// <summary>
        /// Builds a letter code in the fixed order S, I, U, D, M from the checked boxes, whatever
        /// order they were checked in. For example, Delete and Select checked gives "SD". If no box
        /// is checked in per-kind mode, the result is the empty string.
        /// </summary>
        public string JobSQLType
        {
            get
            {
                string sqlType = "";
                // In all-kinds mode the boxes are not read, so boxes left checked while disabled
                // do not affect the code.
                if (radSQLType.SelectedIndex == 0)
                {
                    sqlType = "SIUDM";
                    return sqlType;
                } 

                if (chkSelect.Checked == true)
                {
                    sqlType = sqlType + "S";
                } 

                if (chkInsert.Checked == true)
                {
                    sqlType = sqlType + "I";
                }

                if (chkUpdate.Checked == true)
                {
                    sqlType = sqlType + "U";
                } 

                if (chkDelete.Checked == true)
                {
                    sqlType = sqlType + "D";
                } 

                if (chkMerge.Checked == true)
                {
                    sqlType = sqlType + "M";
                } 
               
                return sqlType;
            }
         }


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucAddInspectorWizardMonitorSQLFilter));
            this.chkSelect = new DevExpress.XtraEditors.CheckEdit();
            this.chkIgnoreOracleInternalSQL = new DevExpress.XtraEditors.CheckEdit();
            this.chkUpdate = new DevExpress.XtraEditors.CheckEdit();
            this.chkInsert = new DevExpress.XtraEditors.CheckEdit();
            this.chkDelete = new DevExpress.XtraEditors.CheckEdit();
            this.radSQLType = new Quest.Tuning.Common.DevExpressCtrls.DevExpressRadioGroup();
            this.grpSQLType = new Quest.Tuning.Common.DevExpressCtrls.DevExpressGroupControl();
            this.baseTableLayoutPanel_SQLFilter = new Quest.Tuning.Common.BaseTableLayoutPanel();
            this.chkMerge = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSelect.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIgnoreOracleInternalSQL.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUpdate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInsert.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDelete.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSQLType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSQLType)).BeginInit();
            this.grpSQLType.SuspendLayout();
            this.baseTableLayoutPanel_SQLFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkMerge.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // chkSelect
            // 
            resources.ApplyResources(this.chkSelect, "chkSelect");
            this.chkSelect.AutoSizeInLayoutControl = true;
            this.chkSelect.Name = "chkSelect";
            this.chkSelect.Properties.Caption = resources.GetString("chkSelect.Properties.Caption");
            this.chkSelect.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(chkSelect_EditValueChanging);
            // 
            // chkIgnoreOracleInternalSQL
            // 
            resources.ApplyResources(this.chkIgnoreOracleInternalSQL, "chkIgnoreOracleInternalSQL");
            this.chkIgnoreOracleInternalSQL.Name = "chkIgnoreOracleInternalSQL";
            this.chkIgnoreOracleInternalSQL.Properties.Caption = resources.GetString("chkIgnoreOracleInternalSQL.Properties.Caption");
            // 
            // chkUpdate
            // 
            resources.ApplyResources(this.chkUpdate, "chkUpdate");
            this.chkUpdate.AutoSizeInLayoutControl = true;
            this.chkUpdate.Name = "chkUpdate";
            this.chkUpdate.Properties.Caption = resources.GetString("chkUpdate.Properties.Caption");
            this.chkUpdate.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(chkUpdate_EditValueChanging);
            // 
            // chkInsert
            // 
            resources.ApplyResources(this.chkInsert, "chkInsert");
            this.chkInsert.AutoSizeInLayoutControl = true;
            this.chkInsert.Name = "chkInsert";
            this.chkInsert.Properties.Caption = resources.GetString("chkInsert.Properties.Caption");
            this.chkInsert.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(chkInsert_EditValueChanging);
            // 
            // chkDelete
            // 
            resources.ApplyResources(this.chkDelete, "chkDelete");
            this.chkDelete.AutoSizeInLayoutControl = true;
            this.chkDelete.Name = "chkDelete";
            this.chkDelete.Properties.Caption = resources.GetString("chkDelete.Properties.Caption");
            this.chkDelete.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(chkDelete_EditValueChanging);
            // 
            // radSQLType
            // 
            resources.ApplyResources(this.radSQLType, "radSQLType");
            this.radSQLType.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Default;
            this.radSQLType.Name = "radSQLType";
            this.radSQLType.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("radSQLType.Properties.Appearance.BackColor")));
            this.radSQLType.Properties.Appearance.Options.UseBackColor = true;
            this.radSQLType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radSQLType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("radSQLType.Properties.Items"), resources.GetString("radSQLType.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("radSQLType.Properties.Items2"), resources.GetString("radSQLType.Properties.Items3"))});
            this.radSQLType.Spacing = new System.Drawing.Point(6, 18);
            this.radSQLType.SelectedIndexChanged += new System.EventHandler(this.radSQLType_SelectedIndexChanged);
            // 
            // grpSQLType
            // 
            resources.ApplyResources(this.grpSQLType, "grpSQLType");
            this.grpSQLType.Controls.Add(this.baseTableLayoutPanel_SQLFilter);
            this.grpSQLType.Name = "grpSQLType";
            // 
            // baseTableLayoutPanel_SQLFilter
            // 
            resources.ApplyResources(this.baseTableLayoutPanel_SQLFilter, "baseTableLayoutPanel_SQLFilter");
            this.baseTableLayoutPanel_SQLFilter.Controls.Add(this.chkIgnoreOracleInternalSQL, 0, 0);
            this.baseTableLayoutPanel_SQLFilter.Controls.Add(this.chkMerge, 0, 7);
            this.baseTableLayoutPanel_SQLFilter.Controls.Add(this.radSQLType, 0, 2);
            this.baseTableLayoutPanel_SQLFilter.Controls.Add(this.chkDelete, 0, 6);
            this.baseTableLayoutPanel_SQLFilter.Controls.Add(this.chkUpdate, 0, 5);
            this.baseTableLayoutPanel_SQLFilter.Controls.Add(this.chkSelect, 0, 3);
            this.baseTableLayoutPanel_SQLFilter.Controls.Add(this.chkInsert, 0, 4);
            this.baseTableLayoutPanel_SQLFilter.Name = "baseTableLayoutPanel_SQLFilter";
            // 
            // chkMerge
            // 
            resources.ApplyResources(this.chkMerge, "chkMerge");
            this.chkMerge.AutoSizeInLayoutControl = true;
            this.chkMerge.Name = "chkMerge";
            this.chkMerge.Properties.Caption = resources.GetString("chkMerge.Properties.Caption");
            this.chkMerge.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(chkMerge_EditValueChanging);
            // 
            // ucAddInspectorWizardMonitorSQLFilter
            // 
            resources.ApplyResources(this, "$this");
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucAddInspectorWizardMonitorSQLFilter.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpSQLType);
            this.MinimumSize = new System.Drawing.Size(580, 430);
            this.Name = "ucAddInspectorWizardMonitorSQLFilter";
            ((System.ComponentModel.ISupportInitialize)(this.chkSelect.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIgnoreOracleInternalSQL.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUpdate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInsert.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDelete.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSQLType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSQLType)).EndInit();
            this.grpSQLType.ResumeLayout(false);
            this.baseTableLayoutPanel_SQLFilter.ResumeLayout(false);
            this.baseTableLayoutPanel_SQLFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkMerge.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        /// <summary>
        /// Only the second radio item enables the kind boxes; index 0, or no selection (-1),
        /// disables them.
        /// </summary>
        private void radSQLType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (radSQLType.SelectedIndex == 1)
                {
                    UpdateSelectedTypeEnable(true);
                }
                else
                {
                    UpdateSelectedTypeEnable(false);
                }
            }
            catch (Exception eX)
            {
                Quest.Tuning.MessageBox.ShowMessage.Error(eX.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Touches only the five kind boxes; the ignore-internal box and the radio group keep their
        /// enabled state.
        /// </summary>
        private void UpdateSelectedTypeEnable(bool aIsEnable)
        {
            try
            {
                chkDelete.Enabled = aIsEnable;
                chkInsert.Enabled = aIsEnable;
                chkSelect.Enabled = aIsEnable;
                chkUpdate.Enabled = aIsEnable;
                chkMerge.Enabled = aIsEnable;
            }
            catch (Exception eX)
            {
                Quest.Tuning.MessageBox.ShowMessage.Error(eX.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// EditValueChanging is raised before the new value is applied, so setting Cancel leaves
        /// the box checked. Each of the five handlers cancels an uncheck when the other four boxes
        /// are already unchecked. This means unchecking can never empty the per-kind selection,
        /// though the code does not force an initial checked box.
        /// </summary>
        private void chkSelect_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if ((bool)e.NewValue == false)
            {
                if (chkDelete.Checked == false && chkInsert.Checked == false && chkUpdate.Checked == false && chkMerge.Checked == false)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Same rule as the Select handler, with Insert as the box being unchecked.
        /// </summary>
        private void chkInsert_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if ((bool)e.NewValue == false)
            {
                if (chkDelete.Checked == false && chkSelect.Checked == false && chkUpdate.Checked == false && chkMerge.Checked == false)
                {
                    e.Cancel = true;
                }
            }
        }

        private void chkUpdate_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if ((bool)e.NewValue == false)
            {
                if (chkDelete.Checked == false && chkInsert.Checked == false && chkSelect.Checked == false && chkMerge.Checked == false)
                {
                    e.Cancel = true;
                }
            }
        }

        private void chkDelete_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if ((bool)e.NewValue == false)
            {
                if (chkSelect.Checked == false && chkInsert.Checked == false && chkUpdate.Checked == false && chkMerge.Checked == false)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Same rule for Merge; the other four handlers likewise check this box, so all five stay
        /// symmetric.
        /// </summary>
        private void chkMerge_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if ((bool)e.NewValue == false)
            {
                if (chkSelect.Checked == false && chkInsert.Checked == false && chkUpdate.Checked == false && chkDelete.Checked == false)
                {
                    e.Cancel = true;
                }
            }
        }
    }
} 
