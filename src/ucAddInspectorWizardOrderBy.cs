/*
 * Lets the user choose, from a list of available columns, which columns go into an order-by list,
 * using two DevExpress grids bound to two tables of one DataSet. The four buttons move values
 * between tblAvailableColumn and tblOrderBy, either the focused row or every row. After each move,
 * UpdateButtonEnableStatus sets which buttons are enabled from the two tables' row counts. The
 * constructor builds the controls first and then seeds the available list. Most handlers catch any
 * exception and show its message in an error box instead of letting it propagate.
 */
using System;
using System.Windows.Forms;
using System.Data;

using Quest.Tuning.Common;
using DevExpressCtrls = Quest.Tuning.Common.DevExpressCtrls;
using Quest.Tuning.MessageBox;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace Quest.Tuning.Oracle.Inspector
{
	public class ucAddInspectorWizardOrderBy : BaseXtraUserControl
	{
		#region click events
		/// <summary>
		/// Clicking either grid only re-evaluates the button states, because button enabling is not
		/// tied to focus changes.
		/// </summary>
		private void grdOrderBys_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.UpdateButtonEnableStatus();
			}
			catch (Exception ex)
			{
				ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
			}
		}

		private void grdAvailableColumns_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.UpdateButtonEnableStatus();
			}
			catch (Exception ex)
			{
				ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
			}
		}
		#endregion

		#region update button enable status 
		/// <summary>
		/// Add and Add All follow tblAvailableColumn's row count, and Remove and Remove All follow
		/// tblOrderBy's row count. A missing table leaves its pair of buttons unchanged. For
		/// example, after Add All moves four rows, the available count is 0, which disables Add and
		/// Add All, and the order-by count is 4, which enables Remove and Remove All. Nothing calls
		/// this from the constructor or Load, so the buttons keep their designer state until the
		/// first click or move.
		/// </summary>
		private void UpdateButtonEnableStatus()
		{
			try
			{
				if (this.OrderByDataSet.Tables["tblAvailableColumn"] != null)
				{
					if (this.OrderByDataSet.Tables["tblAvailableColumn"].Rows.Count > 0)
					{
						this.btnAddAll.Enabled = true;
						this.btnAdd.Enabled = true;
					}
					else
					{
						this.btnAddAll.Enabled = false;
						this.btnAdd.Enabled = false;
					}
				}

				if (this.OrderByDataSet.Tables["tblOrderBy"] != null)
				{
					if (this.OrderByDataSet.Tables["tblOrderBy"].Rows.Count > 0)
					{
						this.btnRemoveAll.Enabled = true;
						this.btnRemove.Enabled = true;
					}
					else
					{
						this.btnRemoveAll.Enabled = false;
						this.btnRemove.Enabled = false;
					}
				}
			}
			catch (Exception ex)
			{
				ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
			}
		}
		#endregion

		#region button events
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (this.OrderByDataSet.Tables["tblAvailableColumn"] != null)
				{
					// The focused handle must be a non-negative index below the row count; a
					// negative handle, such as when no row is focused, skips the move.
					if (this.OrderByDataSet.Tables["tblAvailableColumn"].Rows.Count > this.gridViewAvailableColumn.FocusedRowHandle 
						&& this.gridViewAvailableColumn.FocusedRowHandle >= 0)
					{
						// GetDataRow maps the handle through the view's ascending sort to the
						// actual DataRow, so the row the user sees is the one that moves.
						DataRow focusedRow = this.gridViewAvailableColumn.GetDataRow(this.gridViewAvailableColumn.FocusedRowHandle);
						if (focusedRow != null)
						{
							// The value is copied before Delete because reading a deleted row's
							// current value throws.
							this.OrderByDataSet.Tables["tblOrderBy"].Rows.Add(new object[] { focusedRow["AvailableColumn"] });
							focusedRow.Delete();
						}
					}

					UpdateButtonEnableStatus();
				}
			}
			catch (Exception ex)
			{
				ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
			}
		}

		private void btnAddAll_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (this.OrderByDataSet.Tables["tblAvailableColumn"] != null)
				{
					if (this.OrderByDataSet.Tables["tblAvailableColumn"].Rows.Count > 0)
					{
						// Every value is copied in table order, then Rows.Clear removes all source
						// rows outright instead of marking them deleted.
						for (int i = 0; i < this.OrderByDataSet.Tables["tblAvailableColumn"].Rows.Count; i++)
						{
							this.OrderByDataSet.Tables["tblOrderBy"].Rows.Add(new object[] { this.OrderByDataSet.Tables["tblAvailableColumn"].Rows[i]["AvailableColumn"] });
						}
						this.OrderByDataSet.Tables["tblAvailableColumn"].Rows.Clear();
					}

					UpdateButtonEnableStatus();
				}
			}
			catch (Exception ex)
			{
				ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
			}
		}

		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (this.OrderByDataSet.Tables["tblOrderBy"] != null)
				{
					if (this.OrderByDataSet.Tables["tblOrderBy"].Rows.Count > this.gridViewOrderBy.FocusedRowHandle 
						&& this.gridViewOrderBy.FocusedRowHandle >= 0)
					{
						// The focused handle is used directly as an index into tblOrderBy.Rows,
						// and the value is added back to the available table before that row is
						// deleted.
						this.OrderByDataSet.Tables["tblAvailableColumn"].Rows.Add(new object[] { this.OrderByDataSet.Tables["tblOrderBy"].Rows[this.gridViewOrderBy.FocusedRowHandle]["OrderBy"] });
						this.OrderByDataSet.Tables["tblOrderBy"].Rows[this.gridViewOrderBy.FocusedRowHandle].Delete();
					}

					UpdateButtonEnableStatus();
				}
			}
			catch (Exception ex)
			{
				ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
			}
		}

		private void btnRemoveAll_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (this.OrderByDataSet.Tables["tblOrderBy"] != null)
				{
					if (this.OrderByDataSet.Tables["tblOrderBy"].Rows.Count > 0)
					{
						// Values return to tblAvailableColumn in list order, and the available
						// grid re-sorts them ascending for display.
						for (int i = 0; i < this.OrderByDataSet.Tables["tblOrderBy"].Rows.Count; i++)
						{
							this.OrderByDataSet.Tables["tblAvailableColumn"].Rows.Add(new object[] { this.OrderByDataSet.Tables["tblOrderBy"].Rows[i]["OrderBy"] });
						}
						this.OrderByDataSet.Tables["tblOrderBy"].Rows.Clear();
					}

					UpdateButtonEnableStatus();
				}
			}
			catch (Exception ex)
			{
				ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
			}
		}
		#endregion
	
		/// <summary>
		/// Must run after InitializeComponent, which creates OrderByDataSet and its tables; each
		/// value is added through NewRow so that it fits the table's single AvailableColumn column.
		/// </summary>
		private void InitAvailableColumn()
		{
			try
			{
				DataRow dataRow = this.OrderByDataSet.Tables["tblAvailableColumn"].NewRow();				
				dataRow["AvailableColumn"] = "A";
				this.OrderByDataSet.Tables["tblAvailableColumn"].Rows.Add(dataRow);

				dataRow = this.OrderByDataSet.Tables["tblAvailableColumn"].NewRow();				
				dataRow["AvailableColumn"] = "B";
				this.OrderByDataSet.Tables["tblAvailableColumn"].Rows.Add(dataRow);

				dataRow = this.OrderByDataSet.Tables["tblAvailableColumn"].NewRow();				
				dataRow["AvailableColumn"] = "C";
				this.OrderByDataSet.Tables["tblAvailableColumn"].Rows.Add(dataRow);

				dataRow = this.OrderByDataSet.Tables["tblAvailableColumn"].NewRow();				
				dataRow["AvailableColumn"] = "D";
				this.OrderByDataSet.Tables["tblAvailableColumn"].Rows.Add(dataRow);
			}
			catch (Exception ee)
			{
				ShowMessage.Error(ee.Message, MessageBoxButtons.OK);
			}
		}

		/// <summary>
		/// The grid takes a tab stop only while it has rows, so keyboard tabbing skips an empty
		/// grid.
		/// </summary>
		private void gridViewOrderBy_RowCountChanged(object sender, EventArgs e)
		{
			this.gridViewOrderBy.GridControl.TabStop = this.gridViewOrderBy.RowCount > 0;
		}

		private void gridViewAvailableColumn_RowCountChanged(object sender, EventArgs e)
		{
			this.gridViewAvailableColumn.GridControl.TabStop = this.gridViewAvailableColumn.RowCount > 0;
		}

        private void baseTableLayoutPanel_OrderBy_Paint(object sender, PaintEventArgs e)
        {

        }

		/// <summary>
		/// Both views pass the same pumOrderBy menu to ShowGridMenu.
		/// </summary>
		private void gridViewOrderBy_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
		{
            TCommonPopupActions.GridView.ShowGridMenu(sender, e, pumOrderBy, MousePosition, false, false);
		}

		private void gridViewAvailableColumn_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
		{
            TCommonPopupActions.GridView.ShowGridMenu(sender, e, pumOrderBy, MousePosition, false, false);
		}

		private void ucAddInspectorWizardOrderBy_Load(object sender, System.EventArgs e)
        {
            // Only the available-column view is passed here, although both views' PopupMenuShowing
            // handlers use pumOrderBy.
            TCommonPopupActions.GridView.AttachMenu(barManager1, pumOrderBy, gridViewAvailableColumn);
		}

        public ucAddInspectorWizardOrderBy()
		{
			// The seeding step depends on the tables that InitializeComponent creates, so these
			// two calls cannot swap order.
			InitializeComponent();
			InitAvailableColumn();
		}

		/// <summary>
		/// components owns pumOrderBy and barManager1, which are created with it, so disposing it
		/// releases them; base.Dispose handles the child controls.
		/// </summary>
		protected override void Dispose( bool disposing )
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

		#region Designer generated code

		/// <summary>
		/// Binds grdAvailableColumn to tblAvailableColumn and grdSelectedObject to tblOrderBy,
		/// sorts the available view ascending, and subscribes every handler above; the handlers are
		/// reached only through these subscriptions.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.lblOrderBy = new DevExpress.XtraEditors.LabelControl();
            this.lblAvailableColumn = new DevExpress.XtraEditors.LabelControl();
            this.OrderByDataSet = new System.Data.DataSet();
            this.tblAvailableColumn = new System.Data.DataTable();
            this.AvailableColumn = new System.Data.DataColumn();
            this.tblOrderBy = new System.Data.DataTable();
            this.OrderBy = new System.Data.DataColumn();
            this.grdAvailableColumn = new Quest.Tuning.Common.DevExpressGridControl();
            this.gridViewAvailableColumn = new Quest.Tuning.Common.DevExpressGridView();
            this.colAvailableColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdSelectedObject = new Quest.Tuning.Common.DevExpressGridControl();
            this.gridViewOrderBy = new Quest.Tuning.Common.DevExpressGridView();
            this.colOrderBy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescending = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grpOrderBy = new System.Windows.Forms.GroupBox();
            this.baseTableLayoutPanel_OrderBy = new Quest.Tuning.Common.BaseTableLayoutPanel();
            this.lblDescending = new DevExpress.XtraEditors.LabelControl();
            this.vsFlowLayoutPanel1 = new Quest.Tuning.Common.VSFlowLayoutPanel();
            this.btnAdd = new Quest.Tuning.Common.DevExpressCtrls.DevExpressSimpleButton();
            this.btnAddAll = new Quest.Tuning.Common.DevExpressCtrls.DevExpressSimpleButton();
            this.btnRemove = new Quest.Tuning.Common.DevExpressCtrls.DevExpressSimpleButton();
            this.btnRemoveAll = new Quest.Tuning.Common.DevExpressCtrls.DevExpressSimpleButton();
            this.pumOrderBy = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.OrderByDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblAvailableColumn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblOrderBy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAvailableColumn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAvailableColumn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSelectedObject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewOrderBy)).BeginInit();
            this.grpOrderBy.SuspendLayout();
            this.baseTableLayoutPanel_OrderBy.SuspendLayout();
            this.vsFlowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pumOrderBy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblOrderBy
            // 
            this.lblOrderBy.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblOrderBy.Location = new System.Drawing.Point(310, 3);
            this.lblOrderBy.Name = "lblOrderBy";
            this.lblOrderBy.Size = new System.Drawing.Size(43, 13);
            this.lblOrderBy.TabIndex = 15;
            this.lblOrderBy.Text = "Order By";
            // 
            // lblAvailableColumn
            // 
            this.lblAvailableColumn.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblAvailableColumn.Location = new System.Drawing.Point(3, 3);
            this.lblAvailableColumn.Name = "lblAvailableColumn";
            this.lblAvailableColumn.Size = new System.Drawing.Size(86, 13);
            this.lblAvailableColumn.TabIndex = 10;
            this.lblAvailableColumn.Text = "Available Columns";
            // 
            // OrderByDataSet
            // 
            this.OrderByDataSet.DataSetName = "SourceCodeFileDataSet";
            this.OrderByDataSet.Tables.AddRange(new System.Data.DataTable[] {
            this.tblAvailableColumn,
            this.tblOrderBy});
            // 
            // tblAvailableColumn
            // 
            this.tblAvailableColumn.Columns.AddRange(new System.Data.DataColumn[] {
            this.AvailableColumn});
            this.tblAvailableColumn.TableName = "tblAvailableColumn";
            // 
            // AvailableColumn
            // 
            this.AvailableColumn.Caption = "";
            this.AvailableColumn.ColumnName = "AvailableColumn";
            // 
            // tblOrderBy
            // 
            this.tblOrderBy.Columns.AddRange(new System.Data.DataColumn[] {
            this.OrderBy});
            this.tblOrderBy.TableName = "tblOrderBy";
            // 
            // OrderBy
            // 
            this.OrderBy.Caption = "";
            this.OrderBy.ColumnName = "OrderBy";
            // 
            // grdAvailableColumn
            // 
            this.grdAvailableColumn.DataMember = "tblAvailableColumn";
            this.grdAvailableColumn.DataSource = this.OrderByDataSet;
            this.grdAvailableColumn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdAvailableColumn.Location = new System.Drawing.Point(3, 22);
            this.grdAvailableColumn.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.grdAvailableColumn.MainView = this.gridViewAvailableColumn;
            this.grdAvailableColumn.Name = "grdAvailableColumn";
            this.grdAvailableColumn.Size = new System.Drawing.Size(254, 385);
            this.grdAvailableColumn.TabIndex = 0;
            this.grdAvailableColumn.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewAvailableColumn});
            this.grdAvailableColumn.Click += new System.EventHandler(this.grdAvailableColumns_Click);
            // 
            // gridViewAvailableColumn
            // 
            this.gridViewAvailableColumn.ActiveFilterEnabled = false;
            this.gridViewAvailableColumn.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            this.gridViewAvailableColumn.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAvailableColumn});
            this.gridViewAvailableColumn.GridControl = this.grdAvailableColumn;
            this.gridViewAvailableColumn.Name = "gridViewAvailableColumn";
            this.gridViewAvailableColumn.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewAvailableColumn.OptionsView.ShowColumnHeaders = false;
            this.gridViewAvailableColumn.OptionsView.ShowGroupPanel = true;
            this.gridViewAvailableColumn.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewAvailableColumn.OptionsView.ShowIndicator = false;
            this.gridViewAvailableColumn.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewAvailableColumn.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colAvailableColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridViewAvailableColumn.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gridViewAvailableColumn_PopupMenuShowing);
            this.gridViewAvailableColumn.RowCountChanged += new System.EventHandler(this.gridViewAvailableColumn_RowCountChanged);
            // 
            // colAvailableColumn
            // 
            this.colAvailableColumn.Caption = "Available Column";
            this.colAvailableColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colAvailableColumn.FieldName = "AvailableColumn";
            this.colAvailableColumn.Name = "colAvailableColumn";
            this.colAvailableColumn.OptionsColumn.AllowEdit = false;
            this.colAvailableColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAvailableColumn.OptionsColumn.AllowIncrementalSearch = false;
            this.colAvailableColumn.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colAvailableColumn.OptionsColumn.AllowMove = false;
            this.colAvailableColumn.OptionsColumn.ReadOnly = true;
            this.colAvailableColumn.OptionsColumn.ShowCaption = false;
            this.colAvailableColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.colAvailableColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            this.colAvailableColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.colAvailableColumn.Visible = true;
            this.colAvailableColumn.VisibleIndex = 0;
            this.colAvailableColumn.Width = 106;
            // 
            // grdSelectedObject
            // 
            this.baseTableLayoutPanel_OrderBy.SetColumnSpan(this.grdSelectedObject, 3);
            this.grdSelectedObject.DataMember = "tblOrderBy";
            this.grdSelectedObject.DataSource = this.OrderByDataSet;
            this.grdSelectedObject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdSelectedObject.Location = new System.Drawing.Point(310, 22);
            this.grdSelectedObject.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.grdSelectedObject.MainView = this.gridViewOrderBy;
            this.grdSelectedObject.Name = "grdSelectedObject";
            this.grdSelectedObject.Size = new System.Drawing.Size(261, 385);
            this.grdSelectedObject.TabIndex = 5;
            this.grdSelectedObject.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewOrderBy});
            // 
            // gridViewOrderBy
            // 
            this.gridViewOrderBy.ActiveFilterEnabled = false;
            this.gridViewOrderBy.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            this.gridViewOrderBy.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colOrderBy,
            this.colDescending});
            this.gridViewOrderBy.GridControl = this.grdSelectedObject;
            this.gridViewOrderBy.Name = "gridViewOrderBy";
            this.gridViewOrderBy.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewOrderBy.OptionsSelection.MultiSelect = true;
            this.gridViewOrderBy.OptionsView.ShowColumnHeaders = false;
            this.gridViewOrderBy.OptionsView.ShowGroupPanel = true;
            this.gridViewOrderBy.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewOrderBy.OptionsView.ShowIndicator = false;
            this.gridViewOrderBy.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewOrderBy.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gridViewOrderBy_PopupMenuShowing);
            this.gridViewOrderBy.RowCountChanged += new System.EventHandler(this.gridViewOrderBy_RowCountChanged);
            // 
            // colOrderBy
            // 
            this.colOrderBy.Caption = "OrderBy";
            this.colOrderBy.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colOrderBy.FieldName = "OrderBy";
            this.colOrderBy.Name = "colOrderBy";
            this.colOrderBy.OptionsColumn.AllowEdit = false;
            this.colOrderBy.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colOrderBy.OptionsColumn.AllowIncrementalSearch = false;
            this.colOrderBy.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colOrderBy.OptionsColumn.AllowMove = false;
            this.colOrderBy.OptionsColumn.ReadOnly = true;
            this.colOrderBy.OptionsColumn.ShowCaption = false;
            this.colOrderBy.OptionsColumn.ShowInCustomizationForm = false;
            this.colOrderBy.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.colOrderBy.Visible = true;
            this.colOrderBy.VisibleIndex = 0;
            this.colOrderBy.Width = 146;
            // 
            // colDescending
            // 
            this.colDescending.Caption = "Descending";
            this.colDescending.FieldName = "Descending";
            this.colDescending.Name = "colDescending";
            this.colDescending.OptionsColumn.AllowMove = false;
            this.colDescending.OptionsColumn.AllowSize = false;
            this.colDescending.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDescending.OptionsColumn.FixedWidth = true;
            this.colDescending.OptionsColumn.ShowCaption = false;
            this.colDescending.OptionsFilter.AllowAutoFilter = false;
            this.colDescending.OptionsFilter.AllowFilter = false;
            this.colDescending.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Like;
            this.colDescending.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.colDescending.Visible = true;
            this.colDescending.VisibleIndex = 1;
            this.colDescending.Width = 30;
            // 
            // grpOrderBy
            // 
            this.grpOrderBy.AutoSize = true;
            this.grpOrderBy.BackColor = System.Drawing.Color.Transparent;
            this.grpOrderBy.Controls.Add(this.baseTableLayoutPanel_OrderBy);
            this.grpOrderBy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpOrderBy.Location = new System.Drawing.Point(0, 0);
            this.grpOrderBy.MinimumSize = new System.Drawing.Size(570, 420);
            this.grpOrderBy.Name = "grpOrderBy";
            this.grpOrderBy.Size = new System.Drawing.Size(580, 430);
            this.grpOrderBy.TabIndex = 27;
            this.grpOrderBy.TabStop = false;
            // 
            // baseTableLayoutPanel_OrderBy
            // 
            this.baseTableLayoutPanel_OrderBy.ColumnCount = 5;
            this.baseTableLayoutPanel_OrderBy.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.50495F));
            this.baseTableLayoutPanel_OrderBy.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.baseTableLayoutPanel_OrderBy.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.83168F));
            this.baseTableLayoutPanel_OrderBy.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.83168F));
            this.baseTableLayoutPanel_OrderBy.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.83168F));
            this.baseTableLayoutPanel_OrderBy.Controls.Add(this.lblAvailableColumn, 0, 0);
            this.baseTableLayoutPanel_OrderBy.Controls.Add(this.grdSelectedObject, 2, 1);
            this.baseTableLayoutPanel_OrderBy.Controls.Add(this.lblDescending, 4, 0);
            this.baseTableLayoutPanel_OrderBy.Controls.Add(this.grdAvailableColumn, 0, 1);
            this.baseTableLayoutPanel_OrderBy.Controls.Add(this.vsFlowLayoutPanel1, 1, 1);
            this.baseTableLayoutPanel_OrderBy.Controls.Add(this.lblOrderBy, 2, 0);
            this.baseTableLayoutPanel_OrderBy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.baseTableLayoutPanel_OrderBy.Location = new System.Drawing.Point(3, 17);
            this.baseTableLayoutPanel_OrderBy.MinimumSize = new System.Drawing.Size(560, 410);
            this.baseTableLayoutPanel_OrderBy.Name = "baseTableLayoutPanel_OrderBy";
            this.baseTableLayoutPanel_OrderBy.RowCount = 2;
            this.baseTableLayoutPanel_OrderBy.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.baseTableLayoutPanel_OrderBy.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.baseTableLayoutPanel_OrderBy.Size = new System.Drawing.Size(574, 410);
            this.baseTableLayoutPanel_OrderBy.TabIndex = 28;
            this.baseTableLayoutPanel_OrderBy.Paint += new System.Windows.Forms.PaintEventHandler(this.baseTableLayoutPanel_OrderBy_Paint);
            // 
            // lblDescending
            // 
            this.lblDescending.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblDescending.Location = new System.Drawing.Point(516, 3);
            this.lblDescending.Name = "lblDescending";
            this.lblDescending.Size = new System.Drawing.Size(55, 13);
            this.lblDescending.TabIndex = 27;
            this.lblDescending.Text = "Descending";
            // 
            // vsFlowLayoutPanel1
            // 
            this.vsFlowLayoutPanel1.AutoSize = true;
            this.vsFlowLayoutPanel1.Controls.Add(this.btnAdd);
            this.vsFlowLayoutPanel1.Controls.Add(this.btnAddAll);
            this.vsFlowLayoutPanel1.Controls.Add(this.btnRemove);
            this.vsFlowLayoutPanel1.Controls.Add(this.btnRemoveAll);
            this.vsFlowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vsFlowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.vsFlowLayoutPanel1.Location = new System.Drawing.Point(263, 22);
            this.vsFlowLayoutPanel1.Name = "vsFlowLayoutPanel1";
            this.vsFlowLayoutPanel1.Padding = new System.Windows.Forms.Padding(5);
            this.vsFlowLayoutPanel1.Size = new System.Drawing.Size(41, 385);
            this.vsFlowLayoutPanel1.TabIndex = 11;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(8, 8);
            this.btnAdd.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(25, 25);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = ">";
            this.btnAdd.ToolTip = "Add Database Objects";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnAddAll
            // 
            this.btnAddAll.Location = new System.Drawing.Point(8, 39);
            this.btnAddAll.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.btnAddAll.Name = "btnAddAll";
            this.btnAddAll.Size = new System.Drawing.Size(25, 25);
            this.btnAddAll.TabIndex = 2;
            this.btnAddAll.Text = ">>";
            this.btnAddAll.ToolTip = "Add All Database Objects";
            this.btnAddAll.Click += new System.EventHandler(this.btnAddAll_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(8, 70);
            this.btnRemove.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(25, 25);
            this.btnRemove.TabIndex = 3;
            this.btnRemove.Text = "<";
            this.btnRemove.ToolTip = "Remove Selected Database Objects";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnRemoveAll
            // 
            this.btnRemoveAll.Location = new System.Drawing.Point(8, 101);
            this.btnRemoveAll.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.btnRemoveAll.Name = "btnRemoveAll";
            this.btnRemoveAll.Size = new System.Drawing.Size(25, 25);
            this.btnRemoveAll.TabIndex = 4;
            this.btnRemoveAll.Text = "<<";
            this.btnRemoveAll.ToolTip = "Remove All Selected Database Objects";
            this.btnRemoveAll.Click += new System.EventHandler(this.btnRemoveAll_Click);
            // 
            // pumOrderBy
            // 
            this.pumOrderBy.Manager = this.barManager1;
            this.pumOrderBy.Name = "pumOrderBy";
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
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(580, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 430);
            this.barDockControlBottom.Size = new System.Drawing.Size(580, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 430);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(580, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 430);
            // 
            // ucAddInspectorWizardOrderBy
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.grpOrderBy);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.MinimumSize = new System.Drawing.Size(580, 430);
            this.Name = "ucAddInspectorWizardOrderBy";
            this.Size = new System.Drawing.Size(580, 430);
            this.Load += new System.EventHandler(this.ucAddInspectorWizardOrderBy_Load);
            ((System.ComponentModel.ISupportInitialize)(this.OrderByDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblAvailableColumn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblOrderBy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAvailableColumn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAvailableColumn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSelectedObject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewOrderBy)).EndInit();
            this.grpOrderBy.ResumeLayout(false);
            this.baseTableLayoutPanel_OrderBy.ResumeLayout(false);
            this.baseTableLayoutPanel_OrderBy.PerformLayout();
            this.vsFlowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pumOrderBy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}

		#endregion

		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraEditors.LabelControl lblOrderBy;
		private DevExpress.XtraEditors.LabelControl lblAvailableColumn;
		private DevExpressGridControl grdAvailableColumn;
		private DevExpressGridView gridViewAvailableColumn;
		private DevExpress.XtraGrid.Columns.GridColumn colAvailableColumn;
		/// <summary>
		/// Shared by both grids and all handlers, which look up its tables by the name strings set
		/// in InitializeComponent, so renaming a TableName breaks those lookups.
		/// </summary>
		private System.Data.DataSet OrderByDataSet;
		private System.Data.DataTable tblAvailableColumn;
		private System.Data.DataColumn AvailableColumn;
		private System.Data.DataTable tblOrderBy;
		private System.Data.DataColumn OrderBy;
		private DevExpressGridControl grdSelectedObject;
		private DevExpressGridView gridViewOrderBy;
		private DevExpress.XtraGrid.Columns.GridColumn colOrderBy;
		private System.Windows.Forms.GroupBox grpOrderBy;
		private DevExpressCtrls.DevExpressSimpleButton btnRemove;
		private DevExpressCtrls.DevExpressSimpleButton btnAdd;
		private DevExpressCtrls.DevExpressSimpleButton btnRemoveAll;
		private DevExpressCtrls.DevExpressSimpleButton btnAddAll;
		private DevExpress.XtraEditors.LabelControl lblDescending;
		private DevExpress.XtraGrid.Columns.GridColumn colDescending;
		private BaseTableLayoutPanel baseTableLayoutPanel_OrderBy;
		private VSFlowLayoutPanel vsFlowLayoutPanel1;
        private DevExpress.XtraBars.PopupMenu pumOrderBy;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
	}

  
}
