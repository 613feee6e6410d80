namespace Quest.Tuning.Oracle.Inspector
{
    partial class frmInspectorUIColumnOrderBy
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInspectorUIColumnOrderBy));
            this.grdOrderBy = new Quest.Tuning.Common.DevExpressGridControl();
            this.OrderByDataSet = new System.Data.DataSet();
            this.tblOrderBy = new System.Data.DataTable();
            this.dataColumn1 = new System.Data.DataColumn();
            this.dataColumn2 = new System.Data.DataColumn();
            this.dataColumn3 = new System.Data.DataColumn();
            this.grdViewOrderBy = new Quest.Tuning.Common.DevExpressGridView();
            this.colColumnName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAscending = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit_Ascending = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDescending = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit_Descending = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.btnOK = new Quest.Tuning.Common.DevExpressCtrls.DevExpressSimpleButton();
            this.baseTableLayoutPanel1 = new Quest.Tuning.Common.BaseTableLayoutPanel();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.pumCollectionCriteria = new DevExpress.XtraBars.PopupMenu(this.components);

            this.baseTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdOrderBy
            // 
            resources.ApplyResources(this.grdOrderBy, "grdOrderBy");
            this.grdOrderBy.DataSource = this.OrderByDataSet;
            this.grdOrderBy.MainView = this.grdViewOrderBy;
            this.grdOrderBy.Name = "grdOrderBy";
            this.grdOrderBy.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit_Ascending,
            this.repositoryItemCheckEdit_Descending});
            this.grdOrderBy.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grdViewOrderBy});
            // 
            // OrderByDataSet
            // 
            this.OrderByDataSet.DataSetName = "OrderByDataSet";
            this.OrderByDataSet.Tables.AddRange(new System.Data.DataTable[] {
            this.tblOrderBy});
            // 
            // tblOrderBy
            // 
            this.tblOrderBy.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn1,
            this.dataColumn2,
            this.dataColumn3});
            this.tblOrderBy.TableName = "OrderBy";
            // 
            // dataColumn1
            // 
            this.dataColumn1.Caption = "Column Name";
            this.dataColumn1.ColumnName = "ColumnName";
            // 
            // dataColumn2
            // 
            this.dataColumn2.Caption = "Ascending";
            this.dataColumn2.ColumnName = "Ascending";
            this.dataColumn2.DataType = typeof(System.Boolean);
            // 
            // dataColumn3
            // 
            this.dataColumn3.ColumnName = "Descending";
            this.dataColumn3.DataType = typeof(System.Boolean);
            // 
            // grdViewOrderBy
            // 
            this.grdViewOrderBy.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colColumnName,
            this.colAscending,
            this.colDescending});
            this.grdViewOrderBy.GridControl = this.grdOrderBy;
            this.grdViewOrderBy.Name = "grdViewOrderBy";
            this.grdViewOrderBy.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.grdViewOrderBy.OptionsView.ShowIndicator = false;
            this.grdViewOrderBy.PopupMenuShowing += this.grdViewOrderBy_PopupMenuShowing;
            // 
            // colColumnName
            // 
            resources.ApplyResources(this.colColumnName, "colColumnName");
            this.colColumnName.FieldName = "ColumnName";
            this.colColumnName.Name = "colColumnName";
            this.colColumnName.OptionsColumn.AllowEdit = false;
            this.colColumnName.OptionsColumn.ReadOnly = true;
            // 
            // colAscending
            // 
            resources.ApplyResources(this.colAscending, "colAscending");
            this.colAscending.ColumnEdit = this.repositoryItemCheckEdit_Ascending;
            this.colAscending.FieldName = "Ascending";
            this.colAscending.Name = "colAscending";
            this.colAscending.OptionsColumn.AllowEdit = false;
            this.colAscending.OptionsColumn.FixedWidth = true;
            this.colAscending.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemCheckEdit_Ascending
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit_Ascending, "repositoryItemCheckEdit_Ascending");
            this.repositoryItemCheckEdit_Ascending.Name = "repositoryItemCheckEdit_Ascending";
            this.repositoryItemCheckEdit_Ascending.ReadOnly = true;
            // 
            // colDescending
            // 
            resources.ApplyResources(this.colDescending, "colDescending");
            this.colDescending.ColumnEdit = this.repositoryItemCheckEdit_Descending;
            this.colDescending.FieldName = "Descending";
            this.colDescending.Name = "colDescending";
            this.colDescending.OptionsColumn.AllowEdit = false;
            this.colDescending.OptionsColumn.FixedWidth = true;
            this.colDescending.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemCheckEdit_Descending
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit_Descending, "repositoryItemCheckEdit_Descending");
            this.repositoryItemCheckEdit_Descending.Name = "repositoryItemCheckEdit_Descending";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += this.btnOK_Click;
            // 
            // baseTableLayoutPanel1
            // 
            resources.ApplyResources(this.baseTableLayoutPanel1, "baseTableLayoutPanel1");
            this.baseTableLayoutPanel1.Controls.Add(this.btnOK, 0, 1);
            this.baseTableLayoutPanel1.Controls.Add(this.grdOrderBy, 0, 0);
            this.baseTableLayoutPanel1.Name = "baseTableLayoutPanel1";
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
            // pumCollectionCriteria
            // 
            this.pumCollectionCriteria.Manager = this.barManager1;
            this.pumCollectionCriteria.Name = "pumCollectionCriteria";
            // 
            // frmInspectorUIColumnOrderBy
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.baseTableLayoutPanel1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmInspectorUIColumnOrderBy";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmInspectorUIColumnOrderBy_Load);
            
            this.baseTableLayoutPanel1.ResumeLayout(false);
            this.baseTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion


        private Quest.Tuning.Common.DevExpressGridControl grdOrderBy;
        private Quest.Tuning.Common.DevExpressGridView grdViewOrderBy;
        private DevExpress.XtraGrid.Columns.GridColumn colColumnName;
        private DevExpress.XtraGrid.Columns.GridColumn colAscending;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_Ascending;
        private DevExpress.XtraGrid.Columns.GridColumn colDescending;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_Descending;
        private System.Data.DataSet OrderByDataSet;
        private System.Data.DataTable tblOrderBy;
        private System.Data.DataColumn dataColumn1;
        private System.Data.DataColumn dataColumn2;
        private System.Data.DataColumn dataColumn3;

        private Quest.Tuning.Common.DevExpressCtrls.DevExpressSimpleButton btnOK;
        private Quest.Tuning.Common.BaseTableLayoutPanel baseTableLayoutPanel1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.PopupMenu pumCollectionCriteria;
    }
}
