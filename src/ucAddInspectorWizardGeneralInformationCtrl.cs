/*
 * A wizard page that collects an inspector job's type, name, description and whether it is sent on
 * to the batch optimizer, exposing each as a read-only property that reads the editor directly.
 * Choosing a radio item also pushes the matching job type into the host wizard form as it happens.
 * The constructor subscribes to wizard font changes and Dispose unsubscribes, so UseCustomFont is
 * only called between the two.
 */
namespace Quest.Tuning.Oracle.Inspector
{
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using Quest.Tuning.Common;
    using Quest.Tuning.Common.Business;
    using Quest.Tuning.Common.DevExpressCtrls;
    using Quest.Tuning.MessageBox;
    using Quest.Tuning.Oracle.Common;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class ucAddInspectorWizardGeneralInformationCtrl : BaseXtraUserControl
    {
        private DevExpressGroupControl grpInspectorInformation;
        private LabelControl lblComments;
        private Label lblInspectorType;
        private CheckEdit chkAutoSendToBatchOptimizer;
        private DevExpressRadioGroup radInspectorType;
        private MemoEdit edtDescription;
        private Label lblInspectorName;
        private TextEdit edtInspectorName;
        private PanelControl panelControl2;
        private PanelControl panelControl1;
        private PanelControl panelControl3;
        private PanelControl panelControl4;
        private BaseTableLayoutPanel baseTableLayoutPanel1;
        private IContainer components;

        public ucAddInspectorWizardGeneralInformationCtrl()
        {
            this.InitializeComponent();
            // Registers for wizard font notifications, which arrive through UseCustomFont, and is
            // paired with the Unsubscribe call in Dispose.
            CustomFontUtil.Subscribe(CustomFontUserType.Wizard, this);
        }

        public override void UseCustomFont(CustomFontUserType type, System.Drawing.Font font)
        {
            // A font notification can still arrive after disposal, so the editors are touched only
            // while the control is alive.
            if (!this.IsDisposed)
            {
                // Only the two free-text editors take the custom font, while labels, radio items
                // and the checkbox keep their own.
                this.edtInspectorName.Font = this.edtDescription.Font = font;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Unsubscribing before the base disposal stops later font notifications from reaching
            // this control.
            CustomFontUtil.Unsubscribe(this);
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        public Quest.Tuning.Oracle.Common.TInspJobType JobType
        {
            get
            {
                // Any index other than 0, including -1 when nothing is selected, maps to
                // Repository here.
                if (this.radInspectorType.SelectedIndex == 0)
                {
                    return Quest.Tuning.Oracle.Common.TInspJobType.Adhoc;
                }
                return Quest.Tuning.Oracle.Common.TInspJobType.Repository;
            }
        }

        public string JobName
        {
            get
            {
                // The text is returned exactly as typed, with no trimming, so blank or whitespace
                // names pass through.
                return this.edtInspectorName.Text;
            }
        }

        public string JobDesc
        {
            get
            {
                return this.edtDescription.Text;
            }
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucAddInspectorWizardGeneralInformationCtrl));
            this.grpInspectorInformation = new Quest.Tuning.Common.DevExpressCtrls.DevExpressGroupControl();
            this.baseTableLayoutPanel1 = new Quest.Tuning.Common.BaseTableLayoutPanel();
            this.chkAutoSendToBatchOptimizer = new DevExpress.XtraEditors.CheckEdit();
            this.edtDescription = new DevExpress.XtraEditors.MemoEdit();
            this.lblComments = new DevExpress.XtraEditors.LabelControl();
            this.edtInspectorName = new DevExpress.XtraEditors.TextEdit();
            this.lblInspectorName = new System.Windows.Forms.Label();
            this.radInspectorType = new Quest.Tuning.Common.DevExpressCtrls.DevExpressRadioGroup();
            this.lblInspectorType = new System.Windows.Forms.Label();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.grpInspectorInformation)).BeginInit();
            this.grpInspectorInformation.SuspendLayout();
            this.baseTableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAutoSendToBatchOptimizer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtInspectorName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radInspectorType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this.grpInspectorInformation, "grpInspectorInformation");
            this.grpInspectorInformation.Controls.Add(this.baseTableLayoutPanel1);
            this.grpInspectorInformation.Controls.Add(this.panelControl4);
            this.grpInspectorInformation.Controls.Add(this.panelControl3);
            this.grpInspectorInformation.Controls.Add(this.panelControl2);
            this.grpInspectorInformation.Controls.Add(this.panelControl1);
            this.grpInspectorInformation.Name = "grpInspectorInformation";
            resources.ApplyResources(this.baseTableLayoutPanel1, "baseTableLayoutPanel1");
            this.baseTableLayoutPanel1.Controls.Add(this.chkAutoSendToBatchOptimizer, 0, 4);
            this.baseTableLayoutPanel1.Controls.Add(this.edtDescription, 1, 3);
            this.baseTableLayoutPanel1.Controls.Add(this.lblComments, 0, 3);
            this.baseTableLayoutPanel1.Controls.Add(this.edtInspectorName, 1, 2);
            this.baseTableLayoutPanel1.Controls.Add(this.lblInspectorName, 0, 2);
            this.baseTableLayoutPanel1.Controls.Add(this.radInspectorType, 0, 1);
            this.baseTableLayoutPanel1.Controls.Add(this.lblInspectorType, 0, 0);
            this.baseTableLayoutPanel1.Name = "baseTableLayoutPanel1";
            resources.ApplyResources(this.chkAutoSendToBatchOptimizer, "chkAutoSendToBatchOptimizer");
            this.baseTableLayoutPanel1.SetColumnSpan(this.chkAutoSendToBatchOptimizer, 2);
            this.chkAutoSendToBatchOptimizer.Name = "chkAutoSendToBatchOptimizer";
            this.chkAutoSendToBatchOptimizer.Properties.Appearance.Options.UseTextOptions = true;
            this.chkAutoSendToBatchOptimizer.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.chkAutoSendToBatchOptimizer.Properties.Caption = resources.GetString("chkAutoSendToBatchOptimizer.Properties.Caption");
            resources.ApplyResources(this.edtDescription, "edtDescription");
            this.edtDescription.Name = "edtDescription";
            resources.ApplyResources(this.lblComments, "lblComments");
            this.lblComments.Name = "lblComments";
            resources.ApplyResources(this.edtInspectorName, "edtInspectorName");
            this.edtInspectorName.Name = "edtInspectorName";
            resources.ApplyResources(this.lblInspectorName, "lblInspectorName");
            this.lblInspectorName.Name = "lblInspectorName";
            resources.ApplyResources(this.radInspectorType, "radInspectorType");
            this.radInspectorType.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.baseTableLayoutPanel1.SetColumnSpan(this.radInspectorType, 2);
            this.radInspectorType.Name = "radInspectorType";
            this.radInspectorType.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("radInspectorType.Properties.Appearance.BackColor")));
            this.radInspectorType.Properties.Appearance.Options.UseBackColor = true;
            this.radInspectorType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radInspectorType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("radInspectorType.Properties.Items"), resources.GetString("radInspectorType.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("radInspectorType.Properties.Items2"), resources.GetString("radInspectorType.Properties.Items3"))});
            this.radInspectorType.Spacing = new System.Drawing.Point(6, 32);
            this.radInspectorType.SelectedIndexChanged += new System.EventHandler(this.radInspectorType_SelectedIndexChanged);
            resources.ApplyResources(this.lblInspectorType, "lblInspectorType");
            this.baseTableLayoutPanel1.SetColumnSpan(this.lblInspectorType, 2);
            this.lblInspectorType.Name = "lblInspectorType";
            resources.ApplyResources(this.panelControl4, "panelControl4");
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Name = "panelControl4";
            resources.ApplyResources(this.panelControl3, "panelControl3");
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Name = "panelControl3";
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Name = "panelControl2";
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Name = "panelControl1";
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucAddInspectorWizardGeneralInformationCtrl.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpInspectorInformation);
            this.MinimumSize = new System.Drawing.Size(580, 430);
            this.Name = "ucAddInspectorWizardGeneralInformationCtrl";
            ((System.ComponentModel.ISupportInitialize)(this.grpInspectorInformation)).EndInit();
            this.grpInspectorInformation.ResumeLayout(false);
            this.grpInspectorInformation.PerformLayout();
            this.baseTableLayoutPanel1.ResumeLayout(false);
            this.baseTableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAutoSendToBatchOptimizer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtInspectorName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radInspectorType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.ResumeLayout(false);
        }

        private void radInspectorType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Avoid throw exception because of modifying parentform
            try
            {
                // The wizard form is updated only for index 0 or 1; for -1 its type stays as it
                // was.
                if (this.radInspectorType.SelectedIndex == 0)
                {
                    ((frmAddInspectorWizard)this.ParentForm).InspectorType = Quest.Tuning.Oracle.Common.TInspJobType.Adhoc;
                }
                else if (this.radInspectorType.SelectedIndex == 1)
                {
                    ((frmAddInspectorWizard)this.ParentForm).InspectorType = Quest.Tuning.Oracle.Common.TInspJobType.Repository;
                }
            }
            catch (Exception exp)
            {
                // A failed cast or null ParentForm is caught and only reported in an OK error box,
                // so the selection change still stands.
                ShowMessage.Error(exp.Message, MessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// Returns true if autosend to batch optimizer is enabled 
        /// </summary>
        public bool IsAutoSendToOptimizer { get { if (this.chkAutoSendToBatchOptimizer.Checked) return true; else return false; } }

        private void lblLastModified_Click(object sender, System.EventArgs e)
        {

        }
    }
}
