/*
 * A wizard page with a description label and a check box that mirrors the shared ShowAddJobDesc
 * setting on TParaInspector.Instance. The constructor loads the setting into the box, and each
 * later check-state change writes the box's value back to it.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors; 
using DevExpress.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Quest.Tuning.MessageBox;
using Quest.Tuning.Common.DevExpressCtrls;

namespace Quest.Tuning.Oracle.Inspector
{
    public class ucAddInspectorWizardDescCtrl : Quest.Tuning.Common.BaseXtraUserControl
    {
        private DevExpress.XtraEditors.CheckEdit chkShowDescAsFirstPage;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.ComponentModel.Container components = null;

        public ucAddInspectorWizardDescCtrl()
        {
            InitializeComponent();
            // The CheckStateChanged handler is attached inside InitializeComponent, so this must
            // run after it; if the stored value differs from the box's initial state, the handler
            // fires and writes the same value back.
            this.chkShowDescAsFirstPage.Checked = TParaInspector.Instance.ShowAddJobDesc;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucAddInspectorWizardDescCtrl));
            this.chkShowDescAsFirstPage = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowDescAsFirstPage.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // chkShowDescAsFirstPage
            // 
            resources.ApplyResources(this.chkShowDescAsFirstPage, "chkShowDescAsFirstPage");
            this.chkShowDescAsFirstPage.Name = "chkShowDescAsFirstPage";
            this.chkShowDescAsFirstPage.Properties.Appearance.Options.UseTextOptions = true;
            this.chkShowDescAsFirstPage.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.chkShowDescAsFirstPage.Properties.Caption = resources.GetString("chkShowDescAsFirstPage.Properties.Caption");
            this.chkShowDescAsFirstPage.CheckStateChanged += new System.EventHandler(this.chkShowDescAsFirstPage_CheckStateChanged);
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // ucAddInspectorWizardDescCtrl
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucAddInspectorWizardDescCtrl.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkShowDescAsFirstPage);
            this.Controls.Add(this.labelControl1);
            this.Name = "ucAddInspectorWizardDescCtrl";
            ((System.ComponentModel.ISupportInitialize)(this.chkShowDescAsFirstPage.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private void chkShowDescAsFirstPage_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                // Any exception from the setter is shown in an error dialog and not rethrown, so
                // the box can stay out of step with the stored setting.
                TParaInspector.Instance.ShowAddJobDesc = this.chkShowDescAsFirstPage.Checked;
            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message, System.Windows.Forms.MessageBoxButtons.OK);
            }
        }
    }
}
