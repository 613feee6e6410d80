/*
 * Runs a wizard page that lets the user choose which columns appear, and in what order, by moving
 * names between two grids: an available list on the left and a display list on the right. The
 * display list is filled in one of two ways: from the SQL area column metadata returned by the
 * database helper, in a fixed order, or from an existing grid's visible and hidden columns. The
 * add, add-all, remove and remove-all buttons, plus double-clicks, move rows between the two
 * tables of one DataSet, and button states are recomputed after each change. Callers read
 * JobDisplayColumn before JobDisplayColumnDataType, because the second relies on flags that the
 * first sets.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Quest.Tuning.Common;
using Quest.Tuning.Common.Business;
using Quest.Tuning.Common.DevExpressCtrls;
using Quest.Tuning.MessageBox;
using Quest.Tuning.Oracle.Common;

#endregion

namespace Quest.Tuning.Oracle.Inspector
{
    /// <summary>
    /// User control for the wizard's display-column step; its designer layout puts the available
    /// grid, a button column and the display grid into one table layout inside a group box.
    /// </summary>
    public class ucAddInspectorWizardDisplayColumn : BaseXtraUserControl
    {
        #region Member Variable

        private GridColumn colDisplayColumn;
        public DevExpressGridView gridViewDisplayColumn;
        public DevExpressGridControl grdDisplayColumns;
        /// <summary>
        /// Holds both tblAvailableColumn and tblDisplayColumn; the grids are rebound to these
        /// individual tables when the page is initialised.
        /// </summary>
        private DataSet DisplayColumnDataSet;
        private DataTable tblAvailableColumn;
        private DataColumn AvailableColumn;
        private DataTable tblDisplayColumn;
        private DataColumn DisplayColumn;
        private DevExpressSimpleButton btnRemove;
        private DevExpressSimpleButton btnAdd;
        private DevExpressSimpleButton btnRemoveAll;
        private DevExpressSimpleButton btnAddAll;
        private DataColumn Column_DataType;
        private DataColumn DisplayColumn_DataType;
        private GridColumn colDisplayColumnDataType;
        private IContainer components;
        /// <summary>
        /// The IsContainColumn flags are written by GetInspectorJob_DisplayColumn and read by
        /// GetInspectorJob_DisplayColumnDataType, so the type list only lines up with the most
        /// recent column list.
        /// </summary>
        private bool IsContainColumn_SQL_TEXT;
        private bool IsContainColumn_PARSING_SCHEMA_ID;
        private bool IsContainColumn_COMMAND_TYPE;
        private bool IsContainColumn_CON_ID;
        /// <summary>
        /// Set only by InitDisplayColumns; it stays false when the page is filled from a
        /// GridColumnCollection, so CON_ID handling is skipped in that case.
        /// </summary>
        private bool IsAfterOra12c;
        private DevExpressGroupControl grpOrderBy;
        public DevExpressGridControl grdAvailableColumn;
        public DevExpressGridView gridViewAvailableColumn;
        private GridColumn colAvailableColumn;
        private GridColumn colAvailableColumnDataType;
        private TableLayoutPanel tableLayoutPanel1;
        private PopupMenu pumDisplayColumn;
        private BarManager barManager1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private bool IsContainColumn_PARSING_USER_ID;

        #endregion

        public ucAddInspectorWizardDisplayColumn()
        {
            InitializeComponent();
            // Both grid views are registered for the DataGrid custom font so they follow the
            // application's grid font setting.
            CustomFontUtil.Subscribe(CustomFontUserType.DataGrid, gridViewAvailableColumn);
            CustomFontUtil.Subscribe(CustomFontUserType.DataGrid, gridViewDisplayColumn);
        }

        #region Public Function

        /// <summary>
        /// Each read rebuilds the list and resets the IsContainColumn flags that
        /// JobDisplayColumnDataType depends on.
        /// </summary>
        public List<string> JobDisplayColumn
        {
            get { return GetInspectorJob_DisplayColumn(); }
        }

        /// <summary>
        /// One type symbol per entry of JobDisplayColumn, in the same order; read it after
        /// JobDisplayColumn so the flags are current.
        /// </summary>
        public List<string> JobDisplayColumnDataType
        {
            get { return GetInspectorJob_DisplayColumnDataType(); }
        }

        #endregion


        /// <summary>
        /// Exposes the group box caption so the hosting wizard can retitle this page.
        /// </summary>
        public string GroupControlOrderByTitle
        {
            get { return grpOrderBy.Text; }
            set { grpOrderBy.Text = value; }
        }

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the two grids and binds their FieldNames to the DataColumn names: AvailableColumn
        /// and AvailableColumn_DataType in tblAvailableColumn, and DisplayColumn and
        /// DisplayColumn_DataType in tblDisplayColumn. It also enables multi-select on both views,
        /// wires the buttons and grid events, attaches one popup menu through a bar manager, and
        /// sets the minimum size to 580 by 430. The available grid has no DataSource until
        /// InitDisplayColumnsPage runs.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ucAddInspectorWizardDisplayColumn));
            colDisplayColumn = new GridColumn();
            gridViewDisplayColumn = new DevExpressGridView();
            colDisplayColumnDataType = new GridColumn();
            grdDisplayColumns = new DevExpressGridControl();
            DisplayColumnDataSet = new DataSet();
            tblAvailableColumn = new DataTable();
            AvailableColumn = new DataColumn();
            Column_DataType = new DataColumn();
            tblDisplayColumn = new DataTable();
            DisplayColumn = new DataColumn();
            DisplayColumn_DataType = new DataColumn();
            btnRemove = new DevExpressSimpleButton();
            btnAdd = new DevExpressSimpleButton();
            btnRemoveAll = new DevExpressSimpleButton();
            btnAddAll = new DevExpressSimpleButton();
            grpOrderBy = new DevExpressGroupControl();
            tableLayoutPanel1 = new TableLayoutPanel();
            grdAvailableColumn = new DevExpressGridControl();
            gridViewAvailableColumn = new DevExpressGridView();
            colAvailableColumn = new GridColumn();
            colAvailableColumnDataType = new GridColumn();
            pumDisplayColumn = new PopupMenu(components);
            barManager1 = new BarManager(components);
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            ((ISupportInitialize)(gridViewDisplayColumn)).BeginInit();
            ((ISupportInitialize)(grdDisplayColumns)).BeginInit();
            ((ISupportInitialize)(DisplayColumnDataSet)).BeginInit();
            ((ISupportInitialize)(tblAvailableColumn)).BeginInit();
            ((ISupportInitialize)(tblDisplayColumn)).BeginInit();
            ((ISupportInitialize)(grpOrderBy)).BeginInit();
            grpOrderBy.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)(grdAvailableColumn)).BeginInit();
            ((ISupportInitialize)(gridViewAvailableColumn)).BeginInit();
            ((ISupportInitialize)(pumDisplayColumn)).BeginInit();
            ((ISupportInitialize)(barManager1)).BeginInit();
            SuspendLayout();
            // 
            // colDisplayColumn
            // 
            resources.ApplyResources(colDisplayColumn, "colDisplayColumn");
            colDisplayColumn.DisplayFormat.FormatType = FormatType.Custom;
            colDisplayColumn.FieldName = "DisplayColumn";
            colDisplayColumn.Name = "colDisplayColumn";
            colDisplayColumn.OptionsColumn.AllowEdit = false;
            colDisplayColumn.OptionsColumn.AllowGroup = DefaultBoolean.False;
            colDisplayColumn.OptionsColumn.AllowIncrementalSearch = false;
            colDisplayColumn.OptionsColumn.AllowMerge = DefaultBoolean.False;
            colDisplayColumn.OptionsColumn.AllowMove = false;
            colDisplayColumn.OptionsColumn.AllowSort = DefaultBoolean.True;
            colDisplayColumn.OptionsColumn.ReadOnly = true;
            colDisplayColumn.OptionsColumn.ShowInCustomizationForm = false;
            colDisplayColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            colDisplayColumn.UnboundType = UnboundColumnType.String;
            // 
            // gridViewDisplayColumn
            // 
            gridViewDisplayColumn.ActiveFilterEnabled = false;
            gridViewDisplayColumn.BorderStyle = BorderStyles.Style3D;
            gridViewDisplayColumn.Columns.AddRange(new GridColumn[] { colDisplayColumn, colDisplayColumnDataType });
            gridViewDisplayColumn.GridControl = grdDisplayColumns;
            gridViewDisplayColumn.Name = "gridViewDisplayColumn";
            gridViewDisplayColumn.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridViewDisplayColumn.OptionsSelection.MultiSelect = true;
            gridViewDisplayColumn.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            gridViewDisplayColumn.OptionsView.ShowIndicator = false;
            gridViewDisplayColumn.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            gridViewDisplayColumn.PopupMenuShowing += new PopupMenuShowingEventHandler(gridViewDisplayColumn_PopupMenuShowing);
            gridViewDisplayColumn.FocusedRowChanged += new FocusedRowChangedEventHandler(gridViewDisplayColumn_FocusedRowChanged);
            gridViewDisplayColumn.MouseDown += new MouseEventHandler(gridViewDisplayColumn_MouseDown);
            gridViewDisplayColumn.RowCountChanged += new EventHandler(gridViewDisplayColumn_RowCountChanged);
            // 
            // colDisplayColumnDataType
            // 
            resources.ApplyResources(colDisplayColumnDataType, "colDisplayColumnDataType");
            colDisplayColumnDataType.FieldName = "DisplayColumn_DataType";
            colDisplayColumnDataType.Name = "colDisplayColumnDataType";
            colDisplayColumnDataType.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // grdDisplayColumns
            // 
            resources.ApplyResources(grdDisplayColumns, "grdDisplayColumns");
            grdDisplayColumns.DataSource = DisplayColumnDataSet;
            grdDisplayColumns.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            grdDisplayColumns.MainView = gridViewDisplayColumn;
            grdDisplayColumns.Name = "grdDisplayColumns";
            tableLayoutPanel1.SetRowSpan(grdDisplayColumns, 5);
            grdDisplayColumns.ViewCollection.AddRange(new BaseView[] { gridViewDisplayColumn });
            grdDisplayColumns.Click += new EventHandler(grdDisplayColumns_Click);
            // 
            // DisplayColumnDataSet
            // 
            DisplayColumnDataSet.DataSetName = "DisplayColumnDataSet";
            DisplayColumnDataSet.Tables.AddRange(new DataTable[] { tblAvailableColumn, tblDisplayColumn });
            // 
            // tblAvailableColumn
            // 
            tblAvailableColumn.Columns.AddRange(new DataColumn[] { AvailableColumn, Column_DataType });
            tblAvailableColumn.TableName = "tblAvailableColumn";
            // 
            // AvailableColumn
            // 
            AvailableColumn.Caption = "";
            AvailableColumn.ColumnName = "AvailableColumn";
            // 
            // Column_DataType
            // 
            Column_DataType.ColumnName = "AvailableColumn_DataType";
            // 
            // tblDisplayColumn
            // 
            tblDisplayColumn.Columns.AddRange(new DataColumn[] { DisplayColumn, DisplayColumn_DataType });
            tblDisplayColumn.TableName = "tblDisplayColumn";
            // 
            // DisplayColumn
            // 
            DisplayColumn.Caption = "";
            DisplayColumn.ColumnName = "DisplayColumn";
            // 
            // DisplayColumn_DataType
            // 
            DisplayColumn_DataType.ColumnName = "DisplayColumn_DataType";
            // 
            // btnRemove
            // 
            resources.ApplyResources(btnRemove, "btnRemove");
            btnRemove.AutosizeGroupID = "ucAddInspectorWizardDisplayColumn";
            btnRemove.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            btnRemove.Name = "btnRemove";
            btnRemove.Click += new EventHandler(btnRemove_Click);
            // 
            // btnAdd
            // 
            resources.ApplyResources(btnAdd, "btnAdd");
            btnAdd.AutosizeGroupID = "ucAddInspectorWizardDisplayColumn";
            btnAdd.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            btnAdd.Name = "btnAdd";
            btnAdd.Click += new EventHandler(btnAdd_Click);
            // 
            // btnRemoveAll
            // 
            resources.ApplyResources(btnRemoveAll, "btnRemoveAll");
            btnRemoveAll.AutosizeGroupID = "ucAddInspectorWizardDisplayColumn";
            btnRemoveAll.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            btnRemoveAll.Name = "btnRemoveAll";
            btnRemoveAll.Click += new EventHandler(btnRemoveAll_Click);
            // 
            // btnAddAll
            // 
            resources.ApplyResources(btnAddAll, "btnAddAll");
            btnAddAll.AutosizeGroupID = "ucAddInspectorWizardDisplayColumn";
            btnAddAll.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            btnAddAll.Name = "btnAddAll";
            btnAddAll.Click += new EventHandler(btnAddAll_Click);
            // 
            // grpOrderBy
            // 
            resources.ApplyResources(grpOrderBy, "grpOrderBy");
            grpOrderBy.Controls.Add(tableLayoutPanel1);
            grpOrderBy.Name = "grpOrderBy";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(grdAvailableColumn, 0, 0);
            tableLayoutPanel1.Controls.Add(grdDisplayColumns, 2, 0);
            tableLayoutPanel1.Controls.Add(btnAdd, 1, 0);
            tableLayoutPanel1.Controls.Add(btnAddAll, 1, 1);
            tableLayoutPanel1.Controls.Add(btnRemove, 1, 2);
            tableLayoutPanel1.Controls.Add(btnRemoveAll, 1, 3);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // grdAvailableColumn
            // 
            resources.ApplyResources(grdAvailableColumn, "grdAvailableColumn");
            grdAvailableColumn.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            grdAvailableColumn.MainView = gridViewAvailableColumn;
            grdAvailableColumn.Name = "grdAvailableColumn";
            tableLayoutPanel1.SetRowSpan(grdAvailableColumn, 5);
            grdAvailableColumn.ViewCollection.AddRange(new BaseView[] { gridViewAvailableColumn });
            // 
            // gridViewAvailableColumn
            // 
            gridViewAvailableColumn.ActiveFilterEnabled = false;
            gridViewAvailableColumn.BorderStyle = BorderStyles.Style3D;
            gridViewAvailableColumn.Columns.AddRange(new GridColumn[] { colAvailableColumn, colAvailableColumnDataType });
            gridViewAvailableColumn.GridControl = grdAvailableColumn;
            gridViewAvailableColumn.Name = "gridViewAvailableColumn";
            gridViewAvailableColumn.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridViewAvailableColumn.OptionsSelection.MultiSelect = true;
            gridViewAvailableColumn.OptionsView.ShowDetailButtons = false;
            gridViewAvailableColumn.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            gridViewAvailableColumn.OptionsView.ShowIndicator = false;
            gridViewAvailableColumn.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            gridViewAvailableColumn.PopupMenuShowing += new PopupMenuShowingEventHandler(gridViewAvailableColumn_PopupMenuShowing);
            gridViewAvailableColumn.MouseDown += new MouseEventHandler(gridViewAvailableColumn_MouseDown);
            gridViewAvailableColumn.RowCountChanged += new EventHandler(gridViewAvailableColumn_RowCountChanged);
            // 
            // colAvailableColumn
            // 
            resources.ApplyResources(colAvailableColumn, "colAvailableColumn");
            colAvailableColumn.DisplayFormat.FormatType = FormatType.Custom;
            colAvailableColumn.FieldName = "AvailableColumn";
            colAvailableColumn.Name = "colAvailableColumn";
            colAvailableColumn.OptionsColumn.AllowEdit = false;
            colAvailableColumn.OptionsColumn.AllowGroup = DefaultBoolean.False;
            colAvailableColumn.OptionsColumn.AllowIncrementalSearch = false;
            colAvailableColumn.OptionsColumn.AllowMerge = DefaultBoolean.False;
            colAvailableColumn.OptionsColumn.AllowMove = false;
            colAvailableColumn.OptionsColumn.ReadOnly = true;
            colAvailableColumn.OptionsColumn.ShowInCustomizationForm = false;
            colAvailableColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            colAvailableColumn.UnboundType = UnboundColumnType.String;
            // 
            // colAvailableColumnDataType
            // 
            resources.ApplyResources(colAvailableColumnDataType, "colAvailableColumnDataType");
            colAvailableColumnDataType.FieldName = "AvailableColumn_DataType";
            colAvailableColumnDataType.Name = "colAvailableColumnDataType";
            colAvailableColumnDataType.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // pumDisplayColumn
            // 
            pumDisplayColumn.Manager = barManager1;
            pumDisplayColumn.Name = "pumDisplayColumn";
            // 
            // barManager1
            // 
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.MaxItemId = 0;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            resources.ApplyResources(barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            resources.ApplyResources(barDockControlRight, "barDockControlRight");
            // 
            // ucAddInspectorWizardDisplayColumn
            // 
            Appearance.BackColor = ((Color)(resources.GetObject("ucAddInspectorWizardDisplayColumn.Appearance.BackColor")));
            Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(grpOrderBy);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            MinimumSize = new Size(580, 430);
            Name = "ucAddInspectorWizardDisplayColumn";
            Load += new EventHandler(ucAddInspectorWizardDisplayColumn_Load);
            ((ISupportInitialize)(gridViewDisplayColumn)).EndInit();
            ((ISupportInitialize)(grdDisplayColumns)).EndInit();
            ((ISupportInitialize)(DisplayColumnDataSet)).EndInit();
            ((ISupportInitialize)(tblAvailableColumn)).EndInit();
            ((ISupportInitialize)(tblDisplayColumn)).EndInit();
            ((ISupportInitialize)(grpOrderBy)).EndInit();
            grpOrderBy.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)(grdAvailableColumn)).EndInit();
            ((ISupportInitialize)(gridViewAvailableColumn)).EndInit();
            ((ISupportInitialize)(pumDisplayColumn)).EndInit();
            ((ISupportInitialize)(barManager1)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        #region Private Function

        /// <summary>
        /// Appends rows to tblDisplayColumn without clearing it first, so calling this twice adds
        /// duplicates. The order is: five core metrics, four computed ratios, PARSE_CALLS and
        /// SORTS, then every other returned column in metadata order, and finally SQL_ID.
        /// </summary>
        private void InitDisplayColumns(TInspDBAccessHelper aDBAccessHelper)
        {
            try
            {
                var dt = aDBAccessHelper.GetSQLAreaColumns();
                if (dt != null)
                {
                    // For example, a major version of 19 gives true and 11 gives false; the flag
                    // later decides whether CON_ID is appended to the job columns.
                    IsAfterOra12c = aDBAccessHelper.OraSvrMajorVersion >= 12;

                    // Each metric is added only if the metadata contains it, so a server lacking
                    // one of these columns simply skips it.
                    AddDisplayColumnIfMatch(dt, "ELAPSED_TIME");
                    AddDisplayColumnIfMatch(dt, "CPU_TIME");
                    AddDisplayColumnIfMatch(dt, "DISK_READS");
                    AddDisplayColumnIfMatch(dt, "BUFFER_GETS");
                    AddDisplayColumnIfMatch(dt, "EXECUTIONS");
                    // These ratio entries are not read from the metadata and are always typed
                    // NUMBER, so they map to the numeric column symbol later.
                    AddDisplayColumn("DISK_READS/EXECUTIONS", "NUMBER");
                    AddDisplayColumn("BUFFER_GETS/EXECUTIONS", "NUMBER");
                    AddDisplayColumn("DISK_READS/BUFFER_GETS", "NUMBER");
                    AddDisplayColumn("ELAPSED_TIME/EXECUTIONS", "NUMBER");
                    AddDisplayColumnIfMatch(dt, "PARSE_CALLS");
                    AddDisplayColumnIfMatch(dt, "SORTS");
                    // Picks up every remaining column in metadata order; names are uppercased
                    // before comparison, so a lowercase name such as sorts is still excluded.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string columnName = dt.Rows[i]["ColumnName"].ToString().ToUpper();
                        // This excludes the columns already placed above and SQL_ID, which is
                        // placed last. SQL_TEXT and SQL_FULLTEXT are never offered here, but
                        // SQL_TEXT is still appended to the job column list when it is absent.
                        if (columnName != "SQL_FULLTEXT" &&
                            columnName != "ELAPSED_TIME" &&
                            columnName != "CPU_TIME" &&
                            columnName != "BUFFER_GETS" &&
                            columnName != "DISK_READS" &&
                            columnName != "EXECUTIONS" &&
                            columnName != "PARSE_CALLS" &&
                            columnName != "SORTS" &&
                            columnName != "SQL_ID" &&
                            columnName != "SQL_TEXT")
                        {
                            AddDisplayColumn(dt, i);
                        }
                    }

                    AddDisplayColumnIfMatch(dt, "SQL_ID");
                }
            }
            catch (Exception e)
            {
                // Callers receive a plain Exception carrying only the original message.
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// The comparison uppercases the metadata name, so str must be given in uppercase to match.
        /// Every matching row is added, not just the first.
        /// </summary>
        private void AddDisplayColumnIfMatch(DataTable dt, String str)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i]["ColumnName"].ToString().ToUpper() == str) AddDisplayColumn(dt, i);
            }
        }

        private void AddDisplayColumn(DataTable dt, int i)
        {
            AddDisplayColumn(dt.Rows[i]["ColumnName"], dt.Rows[i]["DataType"]);
        }

        /// <summary>
        /// The stored name is converted through LocalizeColumn.ToDisplay, and
        /// GetInspectorJob_DisplayColumn reverses it with ToReal, so both calls must stay paired.
        /// </summary>
        private void AddDisplayColumn(Object name, Object type)
        {
            DataRow tempDataRow;
            tempDataRow = tblDisplayColumn.NewRow();
            tempDataRow["DisplayColumn"] = LocalizeColumn.ToDisplay(name.ToString());
            tempDataRow["DisplayColumn_DataType"] = type.ToString();
            tblDisplayColumn.Rows.Add(tempDataRow);
        }

        /// <summary>
        /// Rows built from a grid column carry its caption and an empty data type, so
        /// GetInspectorJob_DisplayColumnDataType gives them the string symbol.
        /// </summary>
        private void AddDisplayColumn(GridColumn aColumn)
        {
            if (aColumn != null)
            {
                DataRow tempDataRow;
                tempDataRow = tblDisplayColumn.NewRow();
                tempDataRow["DisplayColumn"] = aColumn.Caption;
                tempDataRow["DisplayColumn_DataType"] = string.Empty;
                tblDisplayColumn.Rows.Add(tempDataRow);
            }
        }

        /// <summary>
        /// Like AddDisplayColumn(GridColumn), this stores the caption with an empty data type; a
        /// null column adds nothing.
        /// </summary>
        private void AddAvailableColumn(GridColumn aColumn)
        {
            if (aColumn != null)
            {
                DataRow tempDataRow = DisplayColumnDataSet.Tables["tblAvailableColumn"].NewRow();
                tempDataRow["AvailableColumn"] = aColumn.Caption;
                tempDataRow["AvailableColumn_DataType"] = string.Empty;
                DisplayColumnDataSet.Tables["tblAvailableColumn"].Rows.Add(tempDataRow);
            }
        }

        /// <summary>
        /// With a null helper the tables are left as they are and only rebound. Button states are
        /// refreshed either way.
        /// </summary>
        public void InitDisplayColumnsPage(TInspDBAccessHelper aDBAccessHelper)
        {
            try
            {
                if (aDBAccessHelper != null) InitDisplayColumns(aDBAccessHelper);

                // Binds to the table itself rather than to the DataSet that the designer assigned,
                // so the view shows tblDisplayColumn rows directly.
                grdDisplayColumns.DataSource = tblDisplayColumn;
                grdAvailableColumn.DataSource = DisplayColumnDataSet.Tables["tblAvailableColumn"];
                UpdateButtonEnableStatus();
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// Clears both lists first, so repeated calls replace the content instead of appending to
        /// it.
        /// </summary>
        public void InitDisplayColumnsPage(GridColumnCollection aColumnCollection)
        {
            try
            {
                tblDisplayColumn.Rows.Clear();
                DisplayColumnDataSet.Tables["tblAvailableColumn"].Rows.Clear();
                if (aColumnCollection != null && aColumnCollection.Count > 0)
                {
                    foreach (GridColumn item in aColumnCollection)
                    {
                        // Visible columns go to the display list. Hidden columns go to the
                        // available list only if they are allowed in the customization form, and
                        // other hidden columns are dropped from both lists.
                        if (item.Visible)
                        {
                            AddDisplayColumn(item);
                        }
                        else if (!item.Visible && item.OptionsColumn.ShowInCustomizationForm)
                        {
                            AddAvailableColumn(item);
                        }
                    }
                }
                grdDisplayColumns.DataSource = tblDisplayColumn;
                grdAvailableColumn.DataSource = DisplayColumnDataSet.Tables["tblAvailableColumn"];
                UpdateButtonEnableStatus();
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// Refreshes the button states when the display grid is clicked; errors are shown in a
        /// message box instead of being thrown.
        /// </summary>
        private void grdDisplayColumns_Click(object sender, EventArgs e)
        {
            try
            {
                UpdateButtonEnableStatus();
            }
            catch (Exception aException)
            {
                ShowMessage.Error(aException.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Same refresh for the available grid, with errors likewise shown to the user.
        /// </summary>
        private void grdAvailableColumns_Click(object sender, EventArgs e)
        {
            try
            {
                UpdateButtonEnableStatus();
            }
            catch (Exception aException)
            {
                ShowMessage.Error(aException.Message, MessageBoxButtons.OK);
            }
        }

        // Make sure the button status is valid.
        private void UpdateButtonEnableStatus()
        {
            // Add and Add All depend only on whether the available table has rows, and Remove and
            // Remove All only on whether the display table has rows. The current selection is not
            // considered.
            try
            {
                if (DisplayColumnDataSet.Tables["tblAvailableColumn"] != null)
                    if (DisplayColumnDataSet.Tables["tblAvailableColumn"].Rows.Count > 0)
                    {
                        btnAddAll.Enabled = true;
                        btnAdd.Enabled = true;
                    }
                    else
                    {
                        btnAddAll.Enabled = false;
                        btnAdd.Enabled = false;
                    }

                if (tblDisplayColumn != null)
                    if (tblDisplayColumn.Rows.Count > 0)
                    {
                        btnRemoveAll.Enabled = true;
                        btnRemove.Enabled = true;
                    }
                    else
                    {
                        btnRemoveAll.Enabled = false;
                        btnRemove.Enabled = false;
                    }
            }
            catch (Exception e)
            {
                ShowMessage.Error(e.Message, MessageBoxButtons.OK);
            }
        }

        // Add the available column to display column list control.
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Errors in this handler and the other move handlers are shown to the user, and the
            // lists keep whatever moves already completed.
            try
            {
                if (DisplayColumnDataSet.Tables["tblAvailableColumn"] != null)
                {
                    // Does nothing unless a real data row is focused; negative handles belong to
                    // group or special rows.
                    if (gridViewAvailableColumn.FocusedRowHandle >= 0 &&
                        DisplayColumnDataSet.Tables["tblAvailableColumn"].Rows.Count > gridViewAvailableColumn.FocusedRowHandle)
                    {
                        int[] iSelectedRows = gridViewAvailableColumn.GetSelectedRows();
                        if (iSelectedRows != null)
                        {
                            for (int i = 0; i < iSelectedRows.Length; i++)
                            {
                                // Each moved row is deleted, which shifts the later handles down
                                // by one. Subtracting the number already moved corrects for that:
                                // with selected handles 2 and 5, the first pass focuses 2, and the
                                // second focuses 5 - 1 = 4, where the original row 5 now sits.
                                gridViewAvailableColumn.FocusedRowHandle = iSelectedRows[i] - i;
                                // Scans the table for the row whose name equals the focused cell's
                                // value, copies its name and type to the end of the display table,
                                // and deletes it here.
                                for (int j = 0;
                                     j < DisplayColumnDataSet.Tables["tblAvailableColumn"].Rows.Count;
                                     j++)
                                {
                                    int rowIndex = -1;
                                    if (DisplayColumnDataSet.Tables["tblAvailableColumn"].Rows[j]["AvailableColumn"] ==
                                        gridViewAvailableColumn.GetFocusedRowCellValue(colAvailableColumn))
                                    {
                                        rowIndex = j;
                                    }
                                    if (rowIndex >= 0)
                                    {
                                        (tblDisplayColumn).Rows.Add(new object[]
                                        {
                                            DisplayColumnDataSet.Tables["tblAvailableColumn"].Rows[
                                                rowIndex]["AvailableColumn"],
                                            DisplayColumnDataSet.Tables["tblAvailableColumn"].Rows[
                                                rowIndex]["AvailableColumn_DataType"]
                                        });
                                        // Rows here were added without AcceptChanges, so Delete
                                        // removes them outright and the row count drops. The
                                        // handle offset above depends on this. The break then
                                        // moves on to the next selected handle.
                                        DisplayColumnDataSet.Tables["tblAvailableColumn"].Rows[rowIndex].Delete();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    UpdateButtonEnableStatus();
                }
            }
            catch (Exception aException)
            {
                ShowMessage.Error(aException.Message, MessageBoxButtons.OK);
            }
        }

        // Add all available columns to display column list control.
        private void btnAddAll_Click(object sender, EventArgs e)
        {
            // Copies every available row to the end of the display list in table order, then
            // empties the available table.
            try
            {
                if (DisplayColumnDataSet.Tables["tblAvailableColumn"] != null)
                {
                    if (DisplayColumnDataSet.Tables["tblAvailableColumn"].Rows.Count > 0)
                    {
                        for (int i = 0; i < DisplayColumnDataSet.Tables["tblAvailableColumn"].Rows.Count; i++)
                        {
                            tblDisplayColumn.Rows.Add(new object[]
                            {
                                DisplayColumnDataSet.Tables["tblAvailableColumn"].Rows[i]["AvailableColumn"],
                                DisplayColumnDataSet.Tables["tblAvailableColumn"].Rows[i]["AvailableColumn_DataType"]
                            });
                        }
                        DisplayColumnDataSet.Tables["tblAvailableColumn"].Rows.Clear();
                    }
                    UpdateButtonEnableStatus();
                }
            }
            catch (Exception aException)
            {
                ShowMessage.Error(aException.Message, MessageBoxButtons.OK);
            }
        }

        // Remove the columns from display column list control and add it to available.
        private void btnRemove_Click(object sender, EventArgs e)
        {
            // Mirrors btnAdd_Click in the other direction. Moved rows are appended to the end of
            // the available table, and the same handle offset is used.
            try
            {
                if (tblDisplayColumn != null)
                {
                    if (gridViewDisplayColumn.FocusedRowHandle >= 0 && tblDisplayColumn.Rows.Count > gridViewDisplayColumn.FocusedRowHandle)
                    {
                        int[] iSelectedRows = gridViewDisplayColumn.GetSelectedRows();
                        if (iSelectedRows != null)
                        {
                            for (int i = 0; i < iSelectedRows.Length; i++)
                            {
                                // Same shift correction as in btnAdd_Click: the i-th selected
                                // handle has moved up by i rows after i deletions.
                                gridViewDisplayColumn.FocusedRowHandle = iSelectedRows[i] - i;
                                for (int j = 0; j < tblDisplayColumn.Rows.Count; j++)
                                {
                                    int rowIndex = -1;
                                    if (tblDisplayColumn.Rows[j]["DisplayColumn"] ==
                                        gridViewDisplayColumn.GetFocusedRowCellValue(colDisplayColumn))
                                    {
                                        rowIndex = j;
                                    }
                                    if (rowIndex >= 0)
                                    {
                                        DisplayColumnDataSet.Tables["tblAvailableColumn"].Rows.Add(new object[]
                                        {
                                            tblDisplayColumn.Rows[rowIndex]["DisplayColumn"],
                                            tblDisplayColumn.Rows[rowIndex]["DisplayColumn_DataType"]
                                        });
                                    }
                                    // This repeats the rowIndex test above, so the delete always
                                    // follows the copy for the same row, and the scan then stops.
                                    if (rowIndex != -1)
                                    {
                                        tblDisplayColumn.Rows[rowIndex].Delete();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    UpdateButtonEnableStatus();
                }
            }
            catch (Exception aException)
            {
                ShowMessage.Error(aException.Message, MessageBoxButtons.OK);
            }
        }

        // Remove all display columns to available column list.
        private void btnRemoveAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (tblDisplayColumn != null)
                {
                    if (tblDisplayColumn.Rows.Count > 0)
                    {
                        // Appends every display row to the available table, then clears the
                        // display table, which leaves the chosen order empty.
                        for (int i = 0; i < tblDisplayColumn.Rows.Count; i++)
                        {
                            DisplayColumnDataSet.Tables["tblAvailableColumn"].Rows.Add(new object[]
                            {
                                tblDisplayColumn.Rows[i]["DisplayColumn"],
                                tblDisplayColumn.Rows[i]["DisplayColumn_DataType"]
                            });
                        }
                        tblDisplayColumn.Rows.Clear();
                    }
                    UpdateButtonEnableStatus();
                }
            }
            catch (Exception aException)
            {
                ShowMessage.Error(aException.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Converts each display name back to its real column name in display order, then appends
        /// SQL_TEXT, PARSING_USER_ID, PARSING_SCHEMA_ID and COMMAND_TYPE when they are absent. For
        /// example, a display list of ELAPSED_TIME and SQL_TEXT yields those two names followed by
        /// PARSING_USER_ID, PARSING_SCHEMA_ID and COMMAND_TYPE.
        /// </summary>
        private List<string> GetInspectorJob_DisplayColumn()
        {
            List<string> results = new List<string>();
            try
            {
                // The flags are reset on every call so that moves made since the last read are
                // reflected. IsContainColumn_CON_ID is set separately below, only when
                // IsAfterOra12c is true.
                IsContainColumn_COMMAND_TYPE = false;
                IsContainColumn_PARSING_SCHEMA_ID = false;
                IsContainColumn_PARSING_USER_ID = false;
                IsContainColumn_SQL_TEXT = false;
                if (tblDisplayColumn != null)
                {
                    for (int i = 0; i < tblDisplayColumn.Rows.Count; i++)
                    {
                        // ToReal undoes the ToDisplay conversion applied when the rows were added,
                        // so the flag checks compare real column names.
                        string tempColumnString = LocalizeColumn.ToReal(tblDisplayColumn.Rows[i]["DisplayColumn"].ToString());
                        if (tempColumnString == "SQL_TEXT")
                        {
                            IsContainColumn_SQL_TEXT = true;
                        }
                        else if (tempColumnString == "COMMAND_TYPE")
                        {
                            IsContainColumn_COMMAND_TYPE = true;
                        }
                        else if (tempColumnString == "PARSING_USER_ID")
                        {
                            IsContainColumn_PARSING_USER_ID = true;
                        }
                        else if (tempColumnString == "PARSING_SCHEMA_ID")
                        {
                            IsContainColumn_PARSING_SCHEMA_ID = true;
                        }
                        results.Add(tempColumnString);
                    }
                    if (!IsContainColumn_SQL_TEXT) results.Add("SQL_TEXT");
                    if (!IsContainColumn_PARSING_USER_ID)results.Add("PARSING_USER_ID");
                    if (!IsContainColumn_PARSING_SCHEMA_ID) results.Add("PARSING_SCHEMA_ID");
                    if (!IsContainColumn_COMMAND_TYPE)results.Add("COMMAND_TYPE");
                }
                // On version 12 or later, CON_ID is appended only when it appears in the available
                // list. The flag ends true, and nothing is added, when no available row is CON_ID.
                if (IsAfterOra12c && tblAvailableColumn != null)
                {
                    IsContainColumn_CON_ID = true;
                    for (int i = 0; i < tblAvailableColumn.Rows.Count; i++)
                    {
                        string tempColumnString = LocalizeColumn.ToReal(tblAvailableColumn.Rows[i]["AvailableColumn"].ToString());
                       
                        if (tempColumnString == "CON_ID")
                        {
                            IsContainColumn_CON_ID = false;
                        }
                    }
                    if (!IsContainColumn_CON_ID) results.Add("CON_ID");
                }
            }
            catch (Exception aException)
            {
                ShowMessage.Error(aException.Message, MessageBoxButtons.OK);
            }

            return results;
        }

        /// <summary>
        /// Produces the numeric symbol for rows typed NUMBER and the string symbol for everything
        /// else, including the empty type given to rows built from grid columns. It then appends
        /// symbols for the same fixed columns that GetInspectorJob_DisplayColumn added.
        /// </summary>
        private List<string> GetInspectorJob_DisplayColumnDataType()
        {
            List<string> results = new List<string>();
            try
            {
                if (tblDisplayColumn != null)
                {
                    // Only the NumColSymbol and StrColSymbol values of this instance are read.
                    InspJob inspJob = new InspJob();
                    for (int i = 0; i < tblDisplayColumn.Rows.Count; i++)
                    {
                        if (tblDisplayColumn.Rows[i]["DisplayColumn_DataType"].ToString() == "NUMBER")
                        {
                            results.Add(inspJob.NumColSymbol);
                        }
                        else
                        {
                            results.Add(inspJob.StrColSymbol);
                        }
                    }
                    // The order here (SQL_TEXT, then COMMAND_TYPE, PARSING_SCHEMA_ID,
                    // PARSING_USER_ID) differs from the name list, but those three are all
                    // numeric, so the symbols still line up by position. In the ELAPSED_TIME
                    // example, the result is numeric, string, numeric, numeric, numeric when
                    // ELAPSED_TIME is typed NUMBER.
                    if (!IsContainColumn_SQL_TEXT) results.Add(inspJob.StrColSymbol);
                    if (!IsContainColumn_COMMAND_TYPE)results.Add(inspJob.NumColSymbol);
                    if (!IsContainColumn_PARSING_SCHEMA_ID)results.Add(inspJob.NumColSymbol);
                    if (!IsContainColumn_PARSING_USER_ID)results.Add(inspJob.NumColSymbol);
                    if (IsAfterOra12c && !IsContainColumn_CON_ID) results.Add(inspJob.NumColSymbol);
                }
            }
            catch (Exception aException)
            {
                ShowMessage.Error(aException.Message, MessageBoxButtons.OK);
            }
            return results;
        }

        /// <summary>
        /// Collapses any multi-selection to the newly focused row, so moving focus with the
        /// keyboard leaves exactly one row selected.
        /// </summary>
        private void gridViewDisplayColumn_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            gridViewDisplayColumn.ClearSelection();
            gridViewDisplayColumn.SelectRow(e.FocusedRowHandle);
            UpdateButtonEnableStatus();
        }

        /// <summary>
        /// Same single-row selection rule for the available grid.
        /// </summary>
        private void gridViewAvailableColumn_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            gridViewAvailableColumn.ClearSelection();
            gridViewAvailableColumn.SelectRow(e.FocusedRowHandle);
            UpdateButtonEnableStatus();
        }

        /// <summary>
        /// Acts only when the press lands on a data cell; header, empty space and indicator areas
        /// are ignored through the hit-test.
        /// </summary>
        private void gridViewDisplayColumn_MouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo hitInfo = gridViewDisplayColumn.CalcHitInfo(new Point(e.X, e.Y));
            // Clicks in the same cell reset the selection to the focused row, and the button
            // states are refreshed before the double-click check.
            if (hitInfo.InRow && hitInfo.Column != null)
            {
                if (gridViewDisplayColumn.FocusedRowHandle >= 0)
                {
                    gridViewDisplayColumn.ClearSelection();
                    gridViewDisplayColumn.SelectRow(gridViewDisplayColumn.FocusedRowHandle);
                }

                UpdateButtonEnableStatus();
                // A double-click on a display row moves it back to the available list through the
                // Remove button, but only while that button is enabled.
                if (e.Clicks == 2)
                {
                    if (btnRemove.Enabled)
                    {
                        btnRemove.PerformClick();
                    }
                }
            }
        }

        /// <summary>
        /// Same handling as the display grid, except that a double-click triggers Add.
        /// </summary>
        private void gridViewAvailableColumn_MouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo hitInfo = gridViewAvailableColumn.CalcHitInfo(new Point(e.X, e.Y));
            if (hitInfo.InRow && hitInfo.Column != null)
            {
                if (gridViewAvailableColumn.FocusedRowHandle >= 0)
                {
                    gridViewAvailableColumn.ClearSelection();
                    gridViewAvailableColumn.SelectRow(gridViewAvailableColumn.FocusedRowHandle);
                }
                UpdateButtonEnableStatus();
                if (e.Clicks == 2)
                {
                    if (btnAdd.Enabled)
                    {
                        btnAdd.PerformClick();
                    }
                }
            }
        }



        private void gridViewAvailableColumn_RowCountChanged(object sender, EventArgs e)
        {
            // An empty grid is taken out of the tab order, so keyboard focus skips it until rows
            // return.
            grdAvailableColumn.TabStop = gridViewAvailableColumn.RowCount > 0;
        }

        private void gridViewDisplayColumn_RowCountChanged(object sender, EventArgs e)
        {
            grdDisplayColumns.TabStop = gridViewDisplayColumn.RowCount > 0;
        }
        #endregion

        /// <summary>
        /// Both grids show the same popup menu instance at the mouse position.
        /// </summary>
        private void gridViewDisplayColumn_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            TCommonPopupActions.GridView.ShowGridMenu(sender, e, pumDisplayColumn, Control.MousePosition, false, false);
        }

        private void gridViewAvailableColumn_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            TCommonPopupActions.GridView.ShowGridMenu(sender, e, pumDisplayColumn, Control.MousePosition, false, false);
        }

        /// <summary>
        /// Attaches the shared popup menu through the bar manager; only the available grid view is
        /// passed here.
        /// </summary>
        private void ucAddInspectorWizardDisplayColumn_Load(object sender, EventArgs e)
        {
            TCommonPopupActions.GridView.AttachMenu(barManager1, pumDisplayColumn, gridViewAvailableColumn);
            
        }
    }
}
