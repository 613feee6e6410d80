using System;
using System.Drawing;
using System.Windows.Forms;
using Quest.Tuning.Common;
using DevExpress.XtraEditors;
using Quest.Tuning.Common.Business;
using Quest.Tuning.Common.DevExpressCtrls;
using Quest.Tuning.MessageBox;
using Quest.Tuning.Oracle.Common;
using Quest.Tuning.Preferences;
using Quest.Tuning.Oracle.Common.LookAndFeel;
using System.ComponentModel;

namespace Quest.Tuning.Oracle.Inspector
{
    /// <summary>
    /// Select what columns show in inspector sql report
    /// </summary>
    public class frmInspectorSQLReportColumnSelector : BaseXtraForm
    {
        private IContainer components;

        private System.Data.DataColumn DisplayColumn_DataType;
        private System.Data.DataSet DisplayColumnDataSet;
        private System.Data.DataTable tblAvailableColumn;
        private System.Data.DataColumn AvailableColumn;
        private System.Data.DataColumn Column_DataType;
        private System.Data.DataTable tblDisplayColumn;
        private System.Data.DataColumn DisplayColumn;
        private DevExpressSimpleButton btnOK;
        private DevExpressSimpleButton btnCancel;
        private FilterControl filterControl1;
        private DevExpressHyperLinkEdit hypShowHideFilterCriteria;
        private ucAddInspectorWizardDisplayColumn ucAddInspectorWizardDisplayColumn;
        private PictureEdit picEdtShowHideFilterCriteria;
        private System.Windows.Forms.ImageList iglShowHideFilterCriteria;
        private LabelControl lblFilterCriteriaIntroduction;
        private DevExpressGroupControl grpFilterCriteria;
        private PanelControl pnlFilterCriteria;
        private System.Windows.Forms.Label lblPlanDisplayMode;
        private DevExpressComboBoxEdit cmbImageMode;
		private VSFlowLayoutPanel flpPlan;
        private VSFlowLayoutPanel flpOKCancel;
        private BaseTableLayoutPanel tlpFilterToggle;
        private PanelControl panelControl1;
		private DevExpressXtraScrollableControl devExpressXtraScrollableControl1;
		private System.Windows.Forms.HelpProvider hpConnection;
		
		
		private bool isHideFilterCriteria = true;
		private Size FormClientSize = new Size(509, 416);
        public System.Collections.Generic.List<String> arySQLDisplayColumn = new System.Collections.Generic.List<String>();
        public String FilterCriteria = String.Empty;
        public String FilterCriteria_ForDisplay = String.Empty;

        /// <summary>
        /// Select what columns show in Inspector sql report
        /// </summary>
        /// <param name="aColumnCollection">the columns of inspector sql</param>
        /// <param name="aFilterCriteria">Filter Criteria</param>
        /// <param name="aFilterColumnCollection">Filter Control</param>
        public frmInspectorSQLReportColumnSelector(DevExpress.XtraGrid.Columns.GridColumnCollection aColumnCollection, String aFilterCriteria, DevExpress.XtraGrid.FilterEditor.ViewFilterColumnCollection aFilterColumnCollection)
        {
            InitializeComponent();

            ucAddInspectorWizardDisplayColumn.GroupControlOrderByTitle = rcInspectorUI.Title_ReportGroupControlDisplayColumn;
            ucAddInspectorWizardDisplayColumn.InitDisplayColumnsPage(aColumnCollection);

            ShowOrHideFilterCriteria();

            if (aFilterColumnCollection != null)
                InitCustomFilterControl(aFilterColumnCollection, aFilterCriteria);

            CustomFontUtil.Subscribe(CustomFontUserType.Default, this);

            PlanImageArrayHelper.FillImageModes(cmbImageMode);
            cmbImageMode.Text = PlanImageArrayHelper.SetImageModeDisplayText(TParaInspector.Instance.ReportImageModeSelectedValue.Value);/*show current Image Mode*/
        }

        public override void UseCustomFont(CustomFontUserType type, System.Drawing.Font font)
        {
            if (!IsDisposed)
                filterControl1.Appearance.Font = font;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            CustomFontUtil.Unsubscribe(this);
            if( disposing && (components != null) )
                components.Dispose();
            base.Dispose( disposing );
        }

		private void btnOK_Click(object sender, EventArgs e)
		{
            DevExpressGridView gridref = ucAddInspectorWizardDisplayColumn.gridViewDisplayColumn;
            for (int i = 0; i <  ucAddInspectorWizardDisplayColumn.gridViewDisplayColumn.RowCount; i++)
            {
                arySQLDisplayColumn.Add(LocalizeColumn.ToReal(gridref.GetRowCellValue(i, gridref.Columns[0]).ToString()));
            }

            FilterCriteria = filterControl1.FilterString;
            TParaBase.RadProp_Generic<TPlanImageMode> para = TParaInspector.Instance.ReportImageModeSelectedValue;
            para.Value = PlanImageArrayHelper.GetImageMode(cmbImageMode.Text);
            TParaInspector.Instance.ReportImageModeSelectedValue = para;

            DialogResult =DialogResult.OK;

		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			DialogResult =DialogResult.Cancel;
        }  
		
		private void InitCustomFilterControl(DevExpress.XtraGrid.FilterEditor.ViewFilterColumnCollection aFilterColumnCollection, string aFilterCriteria)
		{
			filterControl1.SetFilterColumnsCollection(aFilterColumnCollection);
			filterControl1.FilterString = aFilterCriteria;
		}

		private void hypShowHideFilterCriteria_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
		{
            ShowOrHideFilterCriteria();
            e.Handled = true;
		}

		private void picEdtShowHideFilterCriteria_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ShowOrHideFilterCriteria();
		}

		private void ShowOrHideFilterCriteria()
		{
			pnlFilterCriteria.Visible = !isHideFilterCriteria;
			FormClientSize.Width = ucAddInspectorWizardDisplayColumn.Width;
			FormClientSize.Height = ucAddInspectorWizardDisplayColumn.Height + ( flpOKCancel.Height ) + ( tlpFilterToggle.Height ) + ( flpPlan.Height ) + (isHideFilterCriteria ? 0 : pnlFilterCriteria.Height) + 10;
			this.ClientSize = FormClientSize;
			hypShowHideFilterCriteria.Text = isHideFilterCriteria ? rcInspectorUI.ShowFilterCriteria : rcInspectorUI.HideFilterCriteria;
			picEdtShowHideFilterCriteria.Image = isHideFilterCriteria ? this.iglShowHideFilterCriteria.Images[0] : this.iglShowHideFilterCriteria.Images[1];
			pnlFilterCriteria.Visible = !isHideFilterCriteria;
			this.isHideFilterCriteria = !this.isHideFilterCriteria;
		}

		private void panelControl1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{

		}

		private void lblPlanDisplayMode_Click(object sender, EventArgs e)
		{

		}

		private void frmInspectorSQLReportColumnSelector_Shown(object sender, EventArgs e)
		{
			hpConnection.HelpNamespace = TOracleCommon.GetOracleHelpFile();
			THelpFile.AssignHelpTopicCascade( hpConnection, this, HelpTopics.FilterHelp );
		}
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInspectorSQLReportColumnSelector));
            this.DisplayColumn_DataType = new System.Data.DataColumn();
            this.DisplayColumnDataSet = new System.Data.DataSet();
            this.tblAvailableColumn = new System.Data.DataTable();
            this.AvailableColumn = new System.Data.DataColumn();
            this.Column_DataType = new System.Data.DataColumn();
            this.tblDisplayColumn = new System.Data.DataTable();
            this.DisplayColumn = new System.Data.DataColumn();
            this.btnOK = new Quest.Tuning.Common.DevExpressCtrls.DevExpressSimpleButton();
            this.btnCancel = new Quest.Tuning.Common.DevExpressCtrls.DevExpressSimpleButton();
            this.filterControl1 = new DevExpress.XtraEditors.FilterControl();
            this.hypShowHideFilterCriteria = new Quest.Tuning.Common.DevExpressHyperLinkEdit();
            this.picEdtShowHideFilterCriteria = new DevExpress.XtraEditors.PictureEdit();
            this.iglShowHideFilterCriteria = new System.Windows.Forms.ImageList();
            this.lblFilterCriteriaIntroduction = new DevExpress.XtraEditors.LabelControl();
            this.grpFilterCriteria = new Quest.Tuning.Common.DevExpressCtrls.DevExpressGroupControl();
            this.pnlFilterCriteria = new DevExpress.XtraEditors.PanelControl();
            this.lblPlanDisplayMode = new System.Windows.Forms.Label();
            this.cmbImageMode = new Quest.Tuning.Common.DevExpressCtrls.DevExpressComboBoxEdit();
            this.flpPlan = new Quest.Tuning.Common.VSFlowLayoutPanel();
            this.flpOKCancel = new Quest.Tuning.Common.VSFlowLayoutPanel();
            this.tlpFilterToggle = new Quest.Tuning.Common.BaseTableLayoutPanel();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.ucAddInspectorWizardDisplayColumn = new ucAddInspectorWizardDisplayColumn();
            this.devExpressXtraScrollableControl1 = new DevExpressXtraScrollableControl();
            this.hpConnection = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.DisplayColumnDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblAvailableColumn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblDisplayColumn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hypShowHideFilterCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picEdtShowHideFilterCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFilterCriteria)).BeginInit();
            this.grpFilterCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlFilterCriteria)).BeginInit();
            this.pnlFilterCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbImageMode.Properties)).BeginInit();
            this.flpPlan.SuspendLayout();
            this.flpOKCancel.SuspendLayout();
            this.tlpFilterToggle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.devExpressXtraScrollableControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // DisplayColumn_DataType
            // 
            this.DisplayColumn_DataType.ColumnName = "DisplayColumn_DataType";
            // 
            // DisplayColumnDataSet
            // 
            this.DisplayColumnDataSet.DataSetName = "DisplayColumnDataSet";
            this.DisplayColumnDataSet.Tables.AddRange(new System.Data.DataTable[] {
            this.tblAvailableColumn,
            this.tblDisplayColumn});
            // 
            // tblAvailableColumn
            // 
            this.tblAvailableColumn.Columns.AddRange(new System.Data.DataColumn[] {
            this.AvailableColumn,
            this.Column_DataType});
            this.tblAvailableColumn.TableName = "tblAvailableColumn";
            // 
            // AvailableColumn
            // 
            this.AvailableColumn.Caption = "Available Column";
            this.AvailableColumn.ColumnName = "AvailableColumn";
            // 
            // Column_DataType
            // 
            this.Column_DataType.ColumnName = "AvailableColumn_DataType";
            // 
            // tblDisplayColumn
            // 
            this.tblDisplayColumn.Columns.AddRange(new System.Data.DataColumn[] {
            this.DisplayColumn,
            this.DisplayColumn_DataType});
            this.tblDisplayColumn.TableName = "tblDisplayColumn";
            // 
            // DisplayColumn
            // 
            this.DisplayColumn.Caption = "Display Column";
            this.DisplayColumn.ColumnName = "DisplayColumn";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.AutosizeGroupID = "frmInspectorSQLReportColumnSelector";
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.AutosizeGroupID = "frmInspectorSQLReportColumnSelector";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // filterControl1
            // 
            this.filterControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("filterControl1.Appearance.BackColor")));
            this.filterControl1.Appearance.Options.UseBackColor = true;
            this.filterControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.filterControl1.Cursor = Cursors.Arrow;
            resources.ApplyResources(this.filterControl1, "filterControl1");
            this.filterControl1.Name = "filterControl1";
            // 
            // hypShowHideFilterCriteria
            // 
            resources.ApplyResources(this.hypShowHideFilterCriteria, "hypShowHideFilterCriteria");
            this.hypShowHideFilterCriteria.Cursor = Cursors.Hand;
            this.hypShowHideFilterCriteria.Name = "hypShowHideFilterCriteria";
            this.hypShowHideFilterCriteria.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hypShowHideFilterCriteria.Properties.Appearance.BackColor")));
            this.hypShowHideFilterCriteria.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("hypShowHideFilterCriteria.Properties.Appearance.ForeColor")));
            this.hypShowHideFilterCriteria.Properties.Appearance.Options.UseBackColor = true;
            this.hypShowHideFilterCriteria.Properties.Appearance.Options.UseForeColor = true;
            this.hypShowHideFilterCriteria.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hypShowHideFilterCriteria.Properties.StartKey = new DevExpress.Utils.KeyShortcut(Keys.Space);
            this.hypShowHideFilterCriteria.UseParentColorIfTransparent = true;
            this.hypShowHideFilterCriteria.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hypShowHideFilterCriteria_OpenLink);
            // 
            // picEdtShowHideFilterCriteria
            // 
            resources.ApplyResources(this.picEdtShowHideFilterCriteria, "picEdtShowHideFilterCriteria");
            this.picEdtShowHideFilterCriteria.Cursor = Cursors.Hand;
            this.picEdtShowHideFilterCriteria.Name = "picEdtShowHideFilterCriteria";
            this.picEdtShowHideFilterCriteria.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picEdtShowHideFilterCriteria.Properties.ZoomAccelerationFactor = 1D;
            this.picEdtShowHideFilterCriteria.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picEdtShowHideFilterCriteria_MouseClick);
            // 
            // iglShowHideFilterCriteria
            // 
            this.iglShowHideFilterCriteria.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iglShowHideFilterCriteria.ImageStream")));
            this.iglShowHideFilterCriteria.TransparentColor = System.Drawing.Color.Transparent;
            this.iglShowHideFilterCriteria.Images.SetKeyName(0, "qso_add.png");
            this.iglShowHideFilterCriteria.Images.SetKeyName(1, "qso_minus.png");
            // 
            // lblFilterCriteriaIntroduction
            // 
            this.lblFilterCriteriaIntroduction.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblFilterCriteriaIntroduction.Appearance.BackColor")));
            resources.ApplyResources(this.lblFilterCriteriaIntroduction, "lblFilterCriteriaIntroduction");
            this.lblFilterCriteriaIntroduction.Name = "lblFilterCriteriaIntroduction";
            // 
            // grpFilterCriteria
            // 
            this.grpFilterCriteria.Controls.Add(this.filterControl1);
            resources.ApplyResources(this.grpFilterCriteria, "grpFilterCriteria");
            this.grpFilterCriteria.Name = "grpFilterCriteria";
            // 
            // pnlFilterCriteria
            // 
            this.pnlFilterCriteria.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pnlFilterCriteria.Appearance.BackColor")));
            this.pnlFilterCriteria.Appearance.Options.UseBackColor = true;
            this.pnlFilterCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlFilterCriteria.Controls.Add(this.grpFilterCriteria);
            resources.ApplyResources(this.pnlFilterCriteria, "pnlFilterCriteria");
            this.pnlFilterCriteria.Name = "pnlFilterCriteria";
            // 
            // lblPlanDisplayMode
            // 
            resources.ApplyResources(this.lblPlanDisplayMode, "lblPlanDisplayMode");
            this.lblPlanDisplayMode.BackColor = System.Drawing.Color.Transparent;
            this.lblPlanDisplayMode.Name = "lblPlanDisplayMode";
            this.lblPlanDisplayMode.Click += new System.EventHandler(this.lblPlanDisplayMode_Click);
            // 
            // cmbImageMode
            // 
            resources.ApplyResources(this.cmbImageMode, "cmbImageMode");
            this.cmbImageMode.Cursor = Cursors.Hand;
            this.cmbImageMode.Name = "cmbImageMode";
            this.cmbImageMode.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("cmbImageMode.Properties.Appearance.BackColor")));
            this.cmbImageMode.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("cmbImageMode.Properties.Appearance.Font")));
            this.cmbImageMode.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("cmbImageMode.Properties.Appearance.ForeColor")));
            this.cmbImageMode.Properties.Appearance.Options.UseBackColor = true;
            this.cmbImageMode.Properties.Appearance.Options.UseFont = true;
            this.cmbImageMode.Properties.Appearance.Options.UseForeColor = true;
            this.cmbImageMode.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("cmbImageMode.Properties.AppearanceDisabled.ForeColor")));
            this.cmbImageMode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cmbImageMode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cmbImageMode.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmbImageMode.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(Keys.Space);
            this.cmbImageMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // flpPlan
            // 
            resources.ApplyResources(this.flpPlan, "flpPlan");
            this.flpPlan.Controls.Add(this.lblPlanDisplayMode);
            this.flpPlan.Controls.Add(this.cmbImageMode);
            this.flpPlan.Name = "flpPlan";
            // 
            // flpOKCancel
            // 
            resources.ApplyResources(this.flpOKCancel, "flpOKCancel");
            this.flpOKCancel.Controls.Add(this.btnCancel);
            this.flpOKCancel.Controls.Add(this.btnOK);
            this.flpOKCancel.Name = "flpOKCancel";
            // 
            // tlpFilterToggle
            // 
            resources.ApplyResources(this.tlpFilterToggle, "tlpFilterToggle");
            this.tlpFilterToggle.Controls.Add(this.panelControl1, 2, 0);
            this.tlpFilterToggle.Controls.Add(this.hypShowHideFilterCriteria, 1, 0);
            this.tlpFilterToggle.Controls.Add(this.picEdtShowHideFilterCriteria, 0, 0);
            this.tlpFilterToggle.Name = "tlpFilterToggle";
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.lblFilterCriteriaIntroduction);
            this.panelControl1.Name = "panelControl1";
            // 
            // ucAddInspectorWizardDisplayColumn
            // 
            this.ucAddInspectorWizardDisplayColumn.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucAddInspectorWizardDisplayColumn.Appearance.BackColor")));
            this.ucAddInspectorWizardDisplayColumn.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucAddInspectorWizardDisplayColumn, "ucAddInspectorWizardDisplayColumn");
            this.ucAddInspectorWizardDisplayColumn.GroupControlOrderByTitle = "";
            this.ucAddInspectorWizardDisplayColumn.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.ucAddInspectorWizardDisplayColumn.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ucAddInspectorWizardDisplayColumn.LookAndFeel.UseWindowsXPTheme = true;
            this.ucAddInspectorWizardDisplayColumn.Name = "ucAddInspectorWizardDisplayColumn";
            // 
            // devExpressXtraScrollableControl1
            // 
            this.devExpressXtraScrollableControl1.Controls.Add(this.flpOKCancel);
            this.devExpressXtraScrollableControl1.Controls.Add(this.flpPlan);
            this.devExpressXtraScrollableControl1.Controls.Add(this.pnlFilterCriteria);
            this.devExpressXtraScrollableControl1.Controls.Add(this.tlpFilterToggle);
            this.devExpressXtraScrollableControl1.Controls.Add(this.ucAddInspectorWizardDisplayColumn);
            resources.ApplyResources(this.devExpressXtraScrollableControl1, "devExpressXtraScrollableControl1");
            this.devExpressXtraScrollableControl1.Name = "devExpressXtraScrollableControl1";
            // 
            // frmInspectorSQLReportColumnSelector
            // 
            this.AcceptButton = this.btnOK;
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("frmInspectorSQLReportColumnSelector.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.devExpressXtraScrollableControl1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "frmInspectorSQLReportColumnSelector";
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.frmInspectorSQLReportColumnSelector_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.DisplayColumnDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblAvailableColumn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblDisplayColumn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hypShowHideFilterCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picEdtShowHideFilterCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFilterCriteria)).EndInit();
            this.grpFilterCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlFilterCriteria)).EndInit();
            this.pnlFilterCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbImageMode.Properties)).EndInit();
            this.flpPlan.ResumeLayout(false);
            this.flpPlan.PerformLayout();
            this.flpOKCancel.ResumeLayout(false);
            this.flpOKCancel.PerformLayout();
            this.tlpFilterToggle.ResumeLayout(false);
            this.tlpFilterToggle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.devExpressXtraScrollableControl1.ResumeLayout(false);
            this.devExpressXtraScrollableControl1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
