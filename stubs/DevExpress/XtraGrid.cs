// Stand-in for DevExpress XtraGrid: a GridControl hosting a DataGridView that shows its MainView; the view keeps its rows
// in a DataView over the bound table (row handle = index in the sorted, filtered DataView), so it answers without a window.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }

    public class ViewRepositoryCollection : NotifyingCollection<BaseView> { }

    public class GridControl : BaseControl, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;
        internal readonly DataGridView FGrid;
        private object FDataSource;
        private string FDataMember = "";
        private BaseView FMainView;

        public GridControl()
        {
            ViewCollection = new ViewRepositoryCollection();
            RepositoryItems = new RepositoryItemCollection();
            FGrid = new DataGridView
            {
                Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false, AllowUserToOrderColumns = true, SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false, BackgroundColor = SystemColors.Window, BorderStyle = System.Windows.Forms.BorderStyle.None,
                EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2, RowHeadersWidth = 20
            };
            FGrid.RowTemplate.Height = 20;
            FGrid.Click += (s, e) => OnClick(e);
            FGrid.CellPainting += (s, e) => { if (View != null) View.PaintCell(e); };
            FGrid.CurrentCellChanged += (s, e) => { if (View != null) View.GridCurrentChanged(); };
            FGrid.CellBeginEdit += (s, e) => { if (View != null) e.Cancel = !View.CanEdit(e.RowIndex, e.ColumnIndex); };
            FGrid.CellDoubleClick += (s, e) => { if (View != null && e.RowIndex >= 0 && View.CanEdit(e.RowIndex, e.ColumnIndex)) FGrid.BeginEdit(true); };
            FGrid.CellMouseClick += (s, e) => { if (View != null && e.Button == MouseButtons.Left) View.GridCellClicked(e.RowIndex, e.ColumnIndex); };
            FGrid.CellValidating += (s, e) => { if (View != null) View.GridCellValidating(e); };
            FGrid.CellValueChanged += (s, e) => { if (View != null) View.GridCellValueChanged(e.RowIndex, e.ColumnIndex); };
            FGrid.Sorted += (s, e) => { if (View != null) View.GridSorted(); };
            FGrid.ColumnWidthChanged += (s, e) => { FitHiddenIndicator(); if (View != null) View.GridColumnLayoutChanged(); };
            FGrid.ColumnDisplayIndexChanged += (s, e) => { if (View != null) View.GridColumnLayoutChanged(); };
            FGrid.DataError += (s, e) => { e.ThrowException = false; };
            FGrid.MouseDown += (s, e) => { if (View != null) View.RaiseMouse(0, e); };
            FGrid.MouseUp += (s, e) => { if (View != null) View.RaiseMouse(1, e); };
            FGrid.MouseMove += (s, e) => { if (View != null) View.RaiseMouse(2, e); };
            FGrid.KeyDown += (s, e) => { if (View != null) View.RaiseKey(true, e); };
            FGrid.KeyUp += (s, e) => { if (View != null) View.RaiseKey(false, e); };
            Controls.Add(FGrid);
        }

        // Mono scrolls by whole columns and counts the row headers in its horizontal range even when they are hidden:
        // hidden ones as wide as the widest column let the last column come fully into view.
        internal void FitHiddenIndicator()
        {
            if (!FGrid.RowHeadersVisible) FGrid.RowHeadersWidth = Math.Max(20, FGrid.Columns.Cast<DataGridViewColumn>().Select(c => c.Width).DefaultIfEmpty(0).Max());
        }

        private GridView View { get { GridView lView = FMainView as GridView; return lView != null && lView.Grid != null ? lView : null; } }
        protected override Size DefaultSize { get { return new Size(400, 200); } }

        public object DataSource { get { return FDataSource; } set { if (value == FDataSource) return; FDataSource = value; RefreshDataSource(); } }
        public string DataMember { get { return FDataMember; } set { FDataMember = value ?? ""; RefreshDataSource(); } }
        public ViewRepositoryCollection ViewCollection { get; private set; }
        public RepositoryItemCollection RepositoryItems { get; private set; }
        public ToolTipController ToolTipController { get; set; }

        // The view shown; a new view replaces the old one in the DataGridView and is bound to DataSource.
        public BaseView MainView
        {
            get { return FMainView; }
            set
            {
                if (FMainView == value) return;
                BaseView lOld = FMainView;
                FMainView = value;
                if (lOld != null) lOld.OnDataSourceChanged();
                if (value == null) { FGrid.DataSource = null; FGrid.Columns.Clear(); return; }
                if (!ViewCollection.Contains(value)) ViewCollection.Add(value);
                if (value.GridControl != this) value.GridControl = this;
                else value.OnDataSourceChanged();
            }
        }

        public void RefreshDataSource()
        {
            foreach (BaseView lView in ViewCollection.ToArray())
                if (lView.GridControl == this) lView.OnDataSourceChanged();
        }

        // A shown grid whose view has no columns gets one per field of the table (see ColumnView.BindGrid).
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (FMainView != null) FMainView.OnDataSourceChanged();
        }

        /// <summary>
        /// SuspendLayout only defers layout, so the DataGridView may still repaint between
        /// BeginUpdate and EndUpdate in this stub, unlike DevExpress, whose BeginUpdate holds back
        /// painting until EndUpdate.
        /// </summary>
        public void BeginUpdate() { FGrid.SuspendLayout(); }
        public void EndUpdate() { FGrid.ResumeLayout(); FGrid.Invalidate(); }
        public void BeginInit() { }
        public void EndInit() { RefreshDataSource(); }
    }
}

namespace DevExpress.XtraGrid
{
    // The view's rows as the DataGridView sees them: a change made on another thread reaches the grid later on its
    // own thread, as a reset.
    internal class TGridRows : IBindingList, ITypedList
    {
        private readonly DataView FRows;
        private readonly Control FOwner;
        public event ListChangedEventHandler ListChanged;

        public TGridRows(DataView aRows, Control aOwner) { FRows = aRows; FOwner = aOwner; FRows.ListChanged += RowsChanged; }
        public void Detach() { FRows.ListChanged -= RowsChanged; }

        private void RowsChanged(object sender, ListChangedEventArgs e)
        {
            if (ListChanged == null) return;
            if (!FOwner.InvokeRequired) ListChanged(this, e);
            else FOwner.BeginInvoke((Action)(() => { if (ListChanged != null) ListChanged(this, new ListChangedEventArgs(ListChangedType.Reset, -1)); }));
        }

        private IBindingList Rows { get { return FRows; } }
        public object this[int index] { get { return Rows[index]; } set { Rows[index] = value; } }
        public int Count { get { return Rows.Count; } }
        public bool AllowNew { get { return false; } }
        public bool AllowEdit { get { return Rows.AllowEdit; } }
        public bool AllowRemove { get { return false; } }
        public bool SupportsChangeNotification { get { return true; } }
        public bool SupportsSearching { get { return Rows.SupportsSearching; } }
        public bool SupportsSorting { get { return Rows.SupportsSorting; } }
        public bool IsSorted { get { return Rows.IsSorted; } }
        public PropertyDescriptor SortProperty { get { return Rows.SortProperty; } }
        public ListSortDirection SortDirection { get { return Rows.SortDirection; } }
        public bool IsReadOnly { get { return Rows.IsReadOnly; } }
        public bool IsFixedSize { get { return Rows.IsFixedSize; } }
        public bool IsSynchronized { get { return Rows.IsSynchronized; } }
        public object SyncRoot { get { return Rows.SyncRoot; } }
        public object AddNew() { return Rows.AddNew(); }
        public void AddIndex(PropertyDescriptor property) { Rows.AddIndex(property); }
        public void ApplySort(PropertyDescriptor property, ListSortDirection direction) { Rows.ApplySort(property, direction); }
        public int Find(PropertyDescriptor property, object key) { return Rows.Find(property, key); }
        public void RemoveIndex(PropertyDescriptor property) { Rows.RemoveIndex(property); }
        public void RemoveSort() { Rows.RemoveSort(); }
        public int Add(object value) { return Rows.Add(value); }
        public void Clear() { Rows.Clear(); }
        public bool Contains(object value) { return Rows.Contains(value); }
        public int IndexOf(object value) { return Rows.IndexOf(value); }
        public void Insert(int index, object value) { Rows.Insert(index, value); }
        public void Remove(object value) { Rows.Remove(value); }
        public void RemoveAt(int index) { Rows.RemoveAt(index); }
        public void CopyTo(Array array, int index) { Rows.CopyTo(array, index); }
        public IEnumerator GetEnumerator() { return Rows.GetEnumerator(); }
        public string GetListName(PropertyDescriptor[] listAccessors) { return ((ITypedList)FRows).GetListName(listAccessors); }
        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors) { return ((ITypedList)FRows).GetItemProperties(listAccessors); }
    }
}

namespace DevExpress.XtraGrid.FilterEditor
{
    // The columns a filter editor offers: the view's columns that allow filtering.
    public class ViewFilterColumnCollection : ReadOnlyCollectionBase
    {
        public ViewFilterColumnCollection(ColumnView view)
        {
            foreach (GridColumn lColumn in view.Columns)
                if (lColumn.OptionsFilter.AllowFilter) InnerList.Add(lColumn);
        }
        public GridColumn this[int index] { get { return (GridColumn)InnerList[index]; } }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public enum AutoFilterCondition { Default, Like, Equals, Contains }

    /// <summary>
    /// AllowGroup, AllowMerge, AllowIncrementalSearch and AllowMove are kept here but nothing in
    /// this stub reads them. The DataGridView lets the user drag any column to a new place even
    /// when AllowMove is false, which DevExpress prevents.
    /// </summary>
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool FixedWidth { get; set; }
        public DefaultBoolean AllowGroup { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowMerge { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
        public bool AllowIncrementalSearch { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool ShowCaption { get; set; } = true;
    }

    /// <summary>
    /// Only AllowFilter is read in this stub, by ViewFilterColumnCollection. There is no auto
    /// filter row, so AllowAutoFilter, AutoFilterCondition and ImmediateUpdateAutoFilter change
    /// nothing, unlike DevExpress, where they control that row.
    /// </summary>
    public class OptionsColumnFilter
    {
        public bool AllowAutoFilter { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public AutoFilterCondition AutoFilterCondition { get; set; }
        public bool ImmediateUpdateAutoFilter { get; set; } = true;
    }

    // A column of a view, bound to FieldName of the table (or unbound: UnboundType set and no such field, its values
    // come from CustomUnboundColumnData). A new column is hidden until Visible or VisibleIndex is set.
    public class GridColumn : Component
    {
        private string FCaption = "", FFieldName = "";
        private int FVisibleIndex = -1, FWidth = 75;
        private RepositoryItem FColumnEdit;
        internal DataGridViewColumn FGridColumn;

        public GridColumn()
        {
            OptionsColumn = new OptionsColumn();
            OptionsFilter = new OptionsColumnFilter();
            DisplayFormat = new FormatInfo();
        }

        public ColumnView View { get; internal set; }
        public string Name { get; set; } = "";
        public string ToolTip { get; set; } = "";
        public OptionsColumn OptionsColumn { get; private set; }
        public OptionsColumnFilter OptionsFilter { get; private set; }
        public FormatInfo DisplayFormat { get; private set; }
        /// <summary>
        /// Nothing in this stub reads this. ApplySort and the DataGridView always sort by the
        /// field's values, so DisplayText sorts by value, not by display text, and Custom has no
        /// custom sort event as in DevExpress.
        /// </summary>
        public ColumnSortMode SortMode { get; set; }
        public UnboundColumnType UnboundType { get; set; }

        public string Caption
        {
            get { return FCaption; }
            set { FCaption = value ?? ""; if (FGridColumn != null) FGridColumn.HeaderText = HeaderText; }
        }
        internal string HeaderText { get { return !OptionsColumn.ShowCaption ? "" : FCaption != "" ? FCaption : FFieldName; } }

        public string FieldName { get { return FFieldName; } set { FFieldName = value ?? ""; Changed(); } }
        public RepositoryItem ColumnEdit { get { return FColumnEdit; } set { FColumnEdit = value; Changed(); } }

        public int Width
        {
            get { return FWidth; }
            set { FWidth = value; if (FGridColumn != null && FGridColumn.Width != value) FGridColumn.Width = Math.Max(value, 2); }
        }

        public bool Visible
        {
            get { return FVisibleIndex >= 0; }
            set { if (value != Visible) VisibleIndex = value ? int.MaxValue : -1; }
        }

        public int VisibleIndex
        {
            get { return FVisibleIndex; }
            set { if (View != null) View.MoveColumn(this, value); else FVisibleIndex = value < 0 ? -1 : value; }
        }
        internal void SetVisibleIndex(int aIndex) { FVisibleIndex = aIndex; }

        public ColumnSortOrder SortOrder
        {
            get
            {
                if (View != null) foreach (GridColumnSortInfo lInfo in View.SortInfo) if (lInfo.Column == this) return lInfo.SortOrder;
                return ColumnSortOrder.None;
            }
            set { if (View != null) View.SortInfo.SetSort(this, value); }
        }

        internal bool IsUnbound { get { return UnboundType != UnboundColumnType.Bound && (View == null || View.FTable == null || !View.FTable.Columns.Contains(FFieldName)); } }
        private void Changed() { if (View != null) View.ColumnsChanged(); }
    }

    public class GridColumnCollection : CollectionBase
    {
        private readonly ColumnView FView;
        public GridColumnCollection(ColumnView aView) { FView = aView; }

        public GridColumn this[int index] { get { return (GridColumn)List[index]; } }
        public GridColumn this[string fieldName] { get { return ColumnByFieldName(fieldName); } }
        public GridColumn Add(GridColumn column) { List.Add(column); return column; }
        public void AddRange(GridColumn[] columns) { foreach (GridColumn lColumn in columns) List.Add(lColumn); }
        public bool Contains(GridColumn column) { return List.Contains(column); }
        public void Remove(GridColumn column) { List.Remove(column); }

        public GridColumn AddField(string fieldName) { return Add(new GridColumn { FieldName = fieldName, Name = "col" + fieldName }); }

        public GridColumn ColumnByFieldName(string fieldName)
        {
            foreach (GridColumn lColumn in List) if (lColumn.FieldName == fieldName) return lColumn;
            return null;
        }

        protected override void OnInsertComplete(int index, object value)
        {
            GridColumn lColumn = (GridColumn)value;
            int lIndex = lColumn.VisibleIndex;
            lColumn.View = FView;
            lColumn.SetVisibleIndex(-1);
            if (lIndex >= 0) FView.MoveColumn(lColumn, lIndex); else FView.ColumnsChanged();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            GridColumn lColumn = (GridColumn)value;
            lColumn.VisibleIndex = -1;
            lColumn.View = null;
            FView.ColumnsChanged();
        }

        protected override void OnClearComplete() { FView.ColumnsChanged(); }
    }

    public class GridColumnReadOnlyCollection : ReadOnlyCollectionBase
    {
        internal GridColumnReadOnlyCollection(IEnumerable<GridColumn> aColumns) { foreach (GridColumn lColumn in aColumns) InnerList.Add(lColumn); }
        public GridColumn this[int index] { get { return (GridColumn)InnerList[index]; } }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
        public GridColumn Column { get; private set; }
        public ColumnSortOrder SortOrder { get; private set; }
    }

    // The sort of a view, first entry first; every change re-sorts the view's rows.
    public class GridColumnSortInfoCollection : NotifyingCollection<GridColumnSortInfo>
    {
        internal void SetSort(GridColumn aColumn, ColumnSortOrder aOrder)
        {
            int lIndex = -1;
            for (int i = 0; i < Count; i++) if (this[i].Column == aColumn) lIndex = i;
            if (aOrder == ColumnSortOrder.None) { if (lIndex >= 0) RemoveAt(lIndex); }
            else if (lIndex >= 0) this[lIndex] = new GridColumnSortInfo(aColumn, aOrder);
            else Add(new GridColumnSortInfo(aColumn, aOrder));
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        private GridControl FGridControl;
        protected int FInitCount, FDataUpdateCount;
        public event MouseEventHandler MouseDown, MouseUp, MouseMove;
        public event KeyEventHandler KeyDown, KeyUp;

        public string Name { get; set; } = "";
        public BorderStyles BorderStyle { get; set; }

        public GridControl GridControl
        {
            get { return FGridControl; }
            set
            {
                if (FGridControl == value) return;
                FGridControl = value;
                if (value != null && !value.ViewCollection.Contains(this)) value.ViewCollection.Add(this);
                OnDataSourceChanged();
            }
        }

        internal bool IsMain { get { return FGridControl != null && FGridControl.MainView == this; } }
        internal DataGridView Grid { get { return IsMain && FInitCount == 0 ? FGridControl.FGrid : null; } }

        internal virtual void OnDataSourceChanged() { }
        public virtual void RefreshData() { }
        public void BeginInit() { FInitCount++; }
        public void EndInit() { if (--FInitCount <= 0) { FInitCount = 0; OnDataSourceChanged(); } }
        public void BeginDataUpdate() { FDataUpdateCount++; }
        public void EndDataUpdate() { if (--FDataUpdateCount <= 0) { FDataUpdateCount = 0; RefreshData(); } }
        public void BeginSort() { FDataUpdateCount++; }
        public void EndSort() { EndDataUpdate(); }
        public void Focus() { if (FGridControl != null) FGridControl.FGrid.Focus(); }
        // While the DataGridView commits an edit (and the view raises CellValueChanging/Changed) the editor is being closed already.
        internal bool FCommitting;
        public void CloseEditor() { if (Grid != null && !FCommitting) Grid.EndEdit(); }
        public virtual bool UpdateCurrentRow() { CloseEditor(); return true; }

        // 0 down, 1 up, 2 move; the point is in GridControl coordinates (the DataGridView fills it).
        internal virtual void RaiseMouse(int aKind, MouseEventArgs e)
        {
            MouseEventHandler lHandler = aKind == 0 ? MouseDown : aKind == 1 ? MouseUp : MouseMove;
            if (lHandler != null) lHandler(this, e);
        }
        internal void RaiseKey(bool aDown, KeyEventArgs e)
        {
            KeyEventHandler lHandler = aDown ? KeyDown : KeyUp;
            if (lHandler != null) lHandler(this, e);
        }
    }

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle) { PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle; }
        public int PrevFocusedRowHandle { get; private set; }
        public int FocusedRowHandle { get; private set; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class CustomColumnDataEventArgs : EventArgs
    {
        public CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object row, object value, bool isGetData)
        { Column = column; ListSourceRowIndex = listSourceRowIndex; Row = row; Value = value; IsGetData = isGetData; }
        public GridColumn Column { get; private set; }
        public int ListSourceRowIndex { get; private set; }
        public object Row { get; private set; }
        public object Value { get; set; }
        public bool IsGetData { get; private set; }
        public bool IsSetData { get { return !IsGetData; } }
    }
    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(GridColumn column, object value, string displayText, int listSourceRowIndex)
        { Column = column; Value = value; DisplayText = displayText; ListSourceRowIndex = listSourceRowIndex; }
        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
        public string DisplayText { get; set; }
        public int ListSourceRowIndex { get; private set; }
    }
    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, int rowHandle, GridColumn column, object cellValue, string displayText)
        { Cache = cache; Bounds = bounds; Appearance = appearance; RowHandle = rowHandle; Column = column; CellValue = cellValue; DisplayText = displayText; }
        public GraphicsCache Cache { get; private set; }
        public Graphics Graphics { get { return Cache.Graphics; } }
        public Rectangle Bounds { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object CellValue { get; private set; }
        public string DisplayText { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    // Columns, rows, focus, selection, sorting, filtering and cell values of a view over a table.
    public partial class ColumnView : BaseView
    {
        internal DataTable FTable;
        internal DataView FRows;
        private string FFilter = "";
        private bool FFilterEnabled = true, FBinding;
        private int FFocused, FLastFocused = GridControl.InvalidRowHandle, FLastRowCount = -1;
        private readonly List<int> FSelection = new List<int>();
        private GridColumn FFocusedColumn;
        private object[] FRevert;
        private TGridRows FGridRows;

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event CellValueChangedEventHandler CellValueChanging, CellValueChanged;
        public event EventHandler ColumnChanged, RowCountChanged;

        public ColumnView()
        {
            Columns = new GridColumnCollection(this);
            SortInfo = new GridColumnSortInfoCollection();
            SortInfo.CollectionChanged += (s, e) => { if (!FBinding) ApplySort(); };
        }

        public GridColumnCollection Columns { get; private set; }
        public GridColumnSortInfoCollection SortInfo { get; private set; }
        public GridColumnReadOnlyCollection VisibleColumns { get { return new GridColumnReadOnlyCollection(OrderedVisible()); } }
        public int RowCount { get { return FRows == null ? 0 : FRows.Count; } }
        /// <summary>
        /// With no grouping in this stub the two counts are always equal. In DevExpress, RowCount
        /// also counts visible group rows.
        /// </summary>
        public int DataRowCount { get { return RowCount; } }

        private List<GridColumn> OrderedVisible() { return Columns.Cast<GridColumn>().Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList(); }

        #region binding
        // Only the MainView of a GridControl holds rows; a view that is not (or no longer) shown holds none and raises nothing.
        internal override void OnDataSourceChanged()
        {
            if (FInitCount > 0) return;
            if (!IsMain)
            {
                if (FGridRows != null) FGridRows.Detach();
                FGridRows = null;
                ReleaseRows();
                FRows = null;
                FTable = null;
                FLastRowCount = -1;
                FLastFocused = GridControl.InvalidRowHandle;
                return;
            }
            DataTable lTable = DataSourceHelper.Table(GridControl.DataSource, GridControl.DataMember, null);
            if (lTable != FTable || (lTable != null && FRows == null))
            {
                ReleaseRows();
                FTable = lTable;
                FRows = lTable == null ? null : new DataView(lTable);
                if (FRows != null) FRows.ListChanged += RowsListChanged;
                if (FTable != null) FTable.Columns.CollectionChanged += TableColumnsChanged;
                ApplySort();
                ApplyFilter();
            }
            BindGrid();
            CheckRows();
        }

        // Rows let go drop their sort, which the table would otherwise keep on columns it may remove.
        private void ReleaseRows()
        {
            if (FRows != null) { FRows.ListChanged -= RowsListChanged; FRows.Sort = ""; }
            if (FTable != null) FTable.Columns.CollectionChanged -= TableColumnsChanged;
        }

        public override void RefreshData()
        {
            OnDataSourceChanged();
            if (Grid != null) Grid.Invalidate();
        }

        private void RowsListChanged(object sender, ListChangedEventArgs e) { if (FDataUpdateCount == 0) CheckRows(); }

        // A sort on a column the table no longer has would break the rows added next: the sort keeps to the columns there.
        private void TableColumnsChanged(object sender, CollectionChangeEventArgs e) { ApplySort(); }

        private void CheckRows()
        {
            int lCount = RowCount;
            if (lCount != FLastRowCount) { FLastRowCount = lCount; if (RowCountChanged != null) RowCountChanged(this, EventArgs.Empty); }
            RaiseFocusChange();
        }

        internal void ColumnsChanged()
        {
            BindGrid();
            if (ColumnChanged != null) ColumnChanged(this, EventArgs.Empty);
        }

        // Puts this view into its GridControl's DataGridView: one DataGridView column per visible column, in VisibleIndex order.
        internal void BindGrid()
        {
            DataGridView lGrid = Grid;
            if (lGrid == null || FBinding) return;
            if (FTable != null && Columns.Count == 0 && GridControl.IsHandleCreated) PopulateColumns();
            FBinding = true;
            try
            {
                lGrid.DataSource = null;
                if (FGridRows != null) FGridRows.Detach();
                FGridRows = null;
                lGrid.Columns.Clear();
                ApplyOptions(lGrid);
                foreach (GridColumn lColumn in Columns) lColumn.FGridColumn = null;
                foreach (GridColumn lColumn in OrderedVisible())
                {
                    DataColumn lField = lColumn.IsUnbound || FTable == null || !FTable.Columns.Contains(lColumn.FieldName) ? null : FTable.Columns[lColumn.FieldName];
                    DataGridViewColumn lGridColumn = lColumn.ColumnEdit is RepositoryItemCheckEdit && lField != null && lField.DataType == typeof(bool)
                        ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                    lGridColumn.Name = lColumn.Name != "" ? lColumn.Name : lColumn.FieldName;
                    lGridColumn.HeaderText = lColumn.HeaderText;
                    lGridColumn.DataPropertyName = lField == null ? "" : lField.ColumnName;
                    lGridColumn.Width = Math.Max(lColumn.Width, 2);
                    lGridColumn.FillWeight = Math.Max(lColumn.Width, 1);
                    lGridColumn.ToolTipText = lColumn.ToolTip;
                    lGridColumn.Tag = lColumn;
                    lGridColumn.ReadOnly = !CanEdit(lColumn) || lGridColumn is DataGridViewCheckBoxColumn;
                    lGridColumn.SortMode = lField != null && lColumn.OptionsColumn.AllowSort != DefaultBoolean.False ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
                    lGridColumn.Resizable = lColumn.OptionsColumn.AllowSize ? DataGridViewTriState.True : DataGridViewTriState.False;
                    if (lColumn.OptionsColumn.FixedWidth) lGridColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    lColumn.FGridColumn = lGridColumn;
                    lGrid.Columns.Add(lGridColumn);
                }
                GridControl.FitHiddenIndicator();
                FGridRows = FRows == null ? null : new TGridRows(FRows, GridControl);
                lGrid.DataSource = FGridRows;
            }
            finally { FBinding = false; }
            SyncGridCurrent();
        }

        internal virtual void ApplyOptions(DataGridView aGrid) { }

        public void PopulateColumns()
        {
            if (FTable == null) return;
            foreach (DataColumn lField in FTable.Columns)
                Columns.Add(new GridColumn { FieldName = lField.ColumnName, Caption = lField.Caption, Name = "col" + lField.ColumnName, Visible = true });
        }

        internal void MoveColumn(GridColumn aColumn, int aIndex)
        {
            List<GridColumn> lVisible = OrderedVisible();
            lVisible.Remove(aColumn);
            if (aIndex >= 0) lVisible.Insert(Math.Min(aIndex, lVisible.Count), aColumn);
            else aColumn.SetVisibleIndex(-1);
            for (int i = 0; i < lVisible.Count; i++) lVisible[i].SetVisibleIndex(i);
            ColumnsChanged();
        }
        #endregion

        #region sorting and filtering
        private void ApplySort()
        {
            if (FRows == null) return;
            FRows.Sort = string.Join(", ", SortInfo.Where(i => i.SortOrder != ColumnSortOrder.None && FTable.Columns.Contains(i.Column.FieldName))
                .Select(i => "[" + i.Column.FieldName + "]" + (i.SortOrder == ColumnSortOrder.Descending ? " DESC" : " ASC")));
        }

        /// <summary>
        /// A header click leaves the sort on that one column only: SortInfo is cleared and refilled
        /// with a single entry. DevExpress lets the user add columns to the sort with Shift+click.
        /// </summary>
        internal void GridSorted()
        {
            DataGridViewColumn lSorted = Grid.SortedColumn;
            FBinding = true;
            try
            {
                SortInfo.Clear();
                if (lSorted != null && lSorted.Tag is GridColumn)
                    SortInfo.Add(new GridColumnSortInfo((GridColumn)lSorted.Tag, Grid.SortOrder == System.Windows.Forms.SortOrder.Descending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending));
            }
            finally { FBinding = false; }
            // The focused handle now shows another row.
            FLastFocused = GridControl.InvalidRowHandle;
            RaiseFocusChange();
        }

        public string ActiveFilterString { get { return FFilter; } set { FFilter = value ?? ""; ApplyFilter(); } }
        public bool ActiveFilterEnabled { get { return FFilterEnabled; } set { FFilterEnabled = value; ApplyFilter(); } }

        private void ApplyFilter()
        {
            // Criteria functions that ToRowFilter does not rewrite reach the DataView unchanged,
            // and its row filter syntax can reject them on assignment. DevExpress evaluates its
            // whole criteria language.
            if (FRows != null) FRows.RowFilter = FFilterEnabled ? ToRowFilter(FFilter) : "";
        }

        // The grid's criteria language written as a DataView row filter: Contains/StartsWith/EndsWith become LIKE,
        // Between becomes two comparisons, the rest (=, <>, <, >, And, Or, Not, In, Is Null, [Field], 'text', #date#) is shared.
        internal static string ToRowFilter(string aCriteria)
        {
            string lFilter = aCriteria;
            lFilter = Regex.Replace(lFilter, @"Contains\((\[[^\]]+\]),\s*'((?:[^']|'')*)'\)", "$1 LIKE '%$2%'", RegexOptions.IgnoreCase);
            lFilter = Regex.Replace(lFilter, @"StartsWith\((\[[^\]]+\]),\s*'((?:[^']|'')*)'\)", "$1 LIKE '$2%'", RegexOptions.IgnoreCase);
            lFilter = Regex.Replace(lFilter, @"EndsWith\((\[[^\]]+\]),\s*'((?:[^']|'')*)'\)", "$1 LIKE '%$2'", RegexOptions.IgnoreCase);
            lFilter = Regex.Replace(lFilter, @"IsNullOrEmpty\((\[[^\]]+\])\)", "($1 IS NULL OR $1 = '')", RegexOptions.IgnoreCase);
            lFilter = Regex.Replace(lFilter, @"(\[[^\]]+\])\s+Between\s*\(([^,]+),([^)]+)\)", "($1 >= $2 AND $1 <= $3)", RegexOptions.IgnoreCase);
            return lFilter.Replace("==", "=").Replace("!=", "<>");
        }
        #endregion

        #region rows and focus
        public bool IsValidRowHandle(int rowHandle) { return rowHandle >= 0 && rowHandle < RowCount; }
        public bool IsDataRow(int rowHandle) { return IsValidRowHandle(rowHandle); }
        public object GetRow(int rowHandle) { return IsValidRowHandle(rowHandle) ? FRows[rowHandle] : null; }
        public DataRow GetDataRow(int rowHandle) { return IsValidRowHandle(rowHandle) ? FRows[rowHandle].Row : null; }
        public int GetDataSourceRowIndex(int rowHandle) { return IsValidRowHandle(rowHandle) ? FTable.Rows.IndexOf(FRows[rowHandle].Row) : GridControl.InvalidRowHandle; }

        public int GetRowHandle(int dataSourceIndex)
        {
            if (FTable == null || dataSourceIndex < 0 || dataSourceIndex >= FTable.Rows.Count) return GridControl.InvalidRowHandle;
            DataRow lRow = FTable.Rows[dataSourceIndex];
            for (int i = 0; i < FRows.Count; i++) if (FRows[i].Row == lRow) return i;
            return GridControl.InvalidRowHandle;
        }

        public int FocusedRowHandle
        {
            get
            {
                int lCount = RowCount;
                if (lCount == 0 || FFocused == GridControl.InvalidRowHandle) return GridControl.InvalidRowHandle;
                return FFocused < 0 ? FFocused : Math.Min(FFocused, lCount - 1);
            }
            set { FFocused = value; SyncGridCurrent(); RaiseFocusChange(); }
        }

        public GridColumn FocusedColumn
        {
            get { return Grid != null && Grid.CurrentCell != null ? Grid.Columns[Grid.CurrentCell.ColumnIndex].Tag as GridColumn : FFocusedColumn; }
            set { FFocusedColumn = value; SyncGridCurrent(); }
        }

        public void MoveFirst() { FocusedRowHandle = 0; }

        private void RaiseFocusChange()
        {
            int lHandle = FocusedRowHandle;
            if (lHandle == FLastFocused) return;
            int lPrev = FLastFocused;
            FLastFocused = lHandle;
            if (FocusedRowChanged != null) FocusedRowChanged(this, new FocusedRowChangedEventArgs(lPrev, lHandle));
        }

        private void SyncGridCurrent()
        {
            DataGridView lGrid = Grid;
            int lHandle = FocusedRowHandle;
            if (lGrid == null || FBinding || lGrid.Columns.Count == 0 || lHandle < 0 || lHandle >= lGrid.Rows.Count) return;
            int lColumn = FFocusedColumn != null && FFocusedColumn.FGridColumn != null ? FFocusedColumn.FGridColumn.Index
                : lGrid.CurrentCell != null ? lGrid.CurrentCell.ColumnIndex : lGrid.Columns.Cast<DataGridViewColumn>().First(c => c.Visible).Index;
            if (lGrid.CurrentCell != null && lGrid.CurrentCell.RowIndex == lHandle && lGrid.CurrentCell.ColumnIndex == lColumn) return;
            FBinding = true;
            try { lGrid.CurrentCell = lGrid.Rows[lHandle].Cells[lColumn]; }
            finally { FBinding = false; }
        }

        internal void GridCurrentChanged()
        {
            if (FBinding || Grid == null || Grid.CurrentCell == null) return;
            FFocused = Grid.CurrentCell.RowIndex;
            FFocusedColumn = Grid.Columns[Grid.CurrentCell.ColumnIndex].Tag as GridColumn;
            RaiseFocusChange();
        }
        #endregion

        #region selection
        protected virtual bool MultiSelect { get { return false; } }

        public int[] GetSelectedRows()
        {
            List<int> lRows = Grid != null ? Grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).ToList() : FSelection.Where(IsValidRowHandle).ToList();
            if (lRows.Count == 0 && IsValidRowHandle(FocusedRowHandle) && !MultiSelect) lRows.Add(FocusedRowHandle);
            lRows.Sort();
            return lRows.Distinct().ToArray();
        }

        public void SelectRow(int rowHandle)
        {
            if (!IsValidRowHandle(rowHandle)) return;
            if (Grid != null && rowHandle < Grid.Rows.Count) Grid.Rows[rowHandle].Selected = true;
            else if (!FSelection.Contains(rowHandle)) FSelection.Add(rowHandle);
        }

        public void ClearSelection()
        {
            FSelection.Clear();
            if (Grid != null) Grid.ClearSelection();
        }
        #endregion

        #region cell values
        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            if (column == null || !IsValidRowHandle(rowHandle)) return null;
            DataRowView lRow = FRows[rowHandle];
            if (column.IsUnbound)
            {
                CustomColumnDataEventArgs lArgs = new CustomColumnDataEventArgs(column, FTable.Rows.IndexOf(lRow.Row), lRow, null, true);
                if (CustomUnboundColumnData != null) CustomUnboundColumnData(this, lArgs);
                return lArgs.Value;
            }
            return FTable.Columns.Contains(column.FieldName) ? lRow[column.FieldName] : null;
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            GridColumn lColumn = Columns.ColumnByFieldName(fieldName);
            if (lColumn != null) return GetRowCellValue(rowHandle, lColumn);
            return IsValidRowHandle(rowHandle) && FTable.Columns.Contains(fieldName) ? FRows[rowHandle][fieldName] : null;
        }

        public object GetFocusedRowCellValue(GridColumn column) { return GetRowCellValue(FocusedRowHandle, column); }
        public object GetFocusedRowCellValue(string fieldName) { return GetRowCellValue(FocusedRowHandle, fieldName); }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (column == null || !IsValidRowHandle(rowHandle)) return;
            DataRowView lRow = FRows[rowHandle];
            if (column.IsUnbound)
            {
                if (CustomUnboundColumnData != null) CustomUnboundColumnData(this, new CustomColumnDataEventArgs(column, FTable.Rows.IndexOf(lRow.Row), lRow, value, false));
            }
            else if (FTable.Columns.Contains(column.FieldName)) lRow.Row[column.FieldName] = value ?? DBNull.Value;
            else return;
            if (CellValueChanged != null) CellValueChanged(this, new CellValueChangedEventArgs(rowHandle, column, value));
            if (Grid != null) Grid.InvalidateRow(rowHandle);
        }

        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            if (column == null || !IsValidRowHandle(rowHandle)) return "";
            object lValue = GetRowCellValue(rowHandle, column);
            RepositoryItem lEdit = RowCellEdit(rowHandle, column);
            string lText = lEdit != null && !(lEdit is RepositoryItemCheckEdit) ? lEdit.GetDisplayText(lValue) : column.DisplayFormat.Format(lValue);
            if (CustomColumnDisplayText != null)
            {
                CustomColumnDisplayTextEventArgs lArgs = new CustomColumnDisplayTextEventArgs(column, lValue, lText, GetDataSourceRowIndex(rowHandle));
                CustomColumnDisplayText(this, lArgs);
                lText = lArgs.DisplayText;
            }
            return lText ?? "";
        }

        public string GetRowCellDisplayText(int rowHandle, string fieldName)
        {
            GridColumn lColumn = Columns.ColumnByFieldName(fieldName);
            if (lColumn != null) return GetRowCellDisplayText(rowHandle, lColumn);
            object lValue = GetRowCellValue(rowHandle, fieldName);
            return lValue == null ? "" : lValue.ToString();
        }

        // The editor of a cell: the column's ColumnEdit, or what CustomRowCellEdit chose.
        internal virtual RepositoryItem RowCellEdit(int aRowHandle, GridColumn aColumn) { return aColumn.ColumnEdit; }

        private bool CanEdit(GridColumn aColumn)
        {
            return aColumn.OptionsColumn.AllowEdit && !aColumn.OptionsColumn.ReadOnly && !aColumn.IsUnbound && (aColumn.ColumnEdit == null || !aColumn.ColumnEdit.ReadOnly);
        }

        internal bool CanEdit(int aRow, int aColumn)
        {
            GridColumn lColumn = aColumn < 0 ? null : Grid.Columns[aColumn].Tag as GridColumn;
            return lColumn != null && CanEdit(lColumn);
        }

        // An edited cell asks its editor's EditValueChanging; a cancelled change is put back once the grid has stored it.
        internal void GridCellValidating(DataGridViewCellValidatingEventArgs e)
        {
            if (!Grid.IsCurrentCellInEditMode || e.RowIndex < 0 || e.ColumnIndex < 0) return;
            GridColumn lColumn = Grid.Columns[e.ColumnIndex].Tag as GridColumn;
            RepositoryItem lEdit = lColumn == null ? null : RowCellEdit(e.RowIndex, lColumn);
            object lOld = lEdit == null ? null : GetRowCellValue(e.RowIndex, lColumn);
            if (lEdit == null || Convert.ToString(lOld) == Convert.ToString(e.FormattedValue)) return;
            if (!lEdit.RaiseEditValueChanging(lEdit, new ChangingEventArgs(lOld ?? "", e.FormattedValue ?? "")))
                FRevert = new object[] { e.RowIndex, lColumn, lOld };
        }

        // One click on a check cell focuses its row (the DataGridView did on mouse down) and toggles its box.
        internal void GridCellClicked(int aRow, int aColumn)
        {
            if (aRow < 0 || aColumn < 0 || !(Grid.Columns[aColumn] is DataGridViewCheckBoxColumn) || !CanEdit(aRow, aColumn)) return;
            GridColumn lColumn = (GridColumn)Grid.Columns[aColumn].Tag;
            object lValue = GetRowCellValue(aRow, lColumn);
            FRows[aRow].Row[lColumn.FieldName] = !(lValue is bool && (bool)lValue);
            GridCellValueChanged(aRow, aColumn);
        }

        internal void GridCellValueChanged(int aRow, int aColumn)
        {
            if (FBinding || aRow < 0 || aColumn < 0) return;
            GridColumn lColumn = Grid.Columns[aColumn].Tag as GridColumn;
            if (lColumn == null) return;
            if (FRevert != null && (int)FRevert[0] == aRow && FRevert[1] == lColumn)
            {
                FRows[aRow][lColumn.FieldName] = FRevert[2] ?? DBNull.Value;
                FRevert = null;
                return;
            }
            CellValueChangedEventArgs lArgs = new CellValueChangedEventArgs(aRow, lColumn, GetRowCellValue(aRow, lColumn));
            FCommitting = true;
            try
            {
                if (CellValueChanging != null) CellValueChanging(this, lArgs);
                if (CellValueChanged != null) CellValueChanged(this, lArgs);
            }
            finally { FCommitting = false; }
        }

        /// <summary>
        /// Always returns true in this stub. DevExpress returns false when the row fails validation
        /// and is not saved.
        /// </summary>
        public override bool UpdateCurrentRow()
        {
            CloseEditor();
            if (IsValidRowHandle(FocusedRowHandle)) FRows[FocusedRowHandle].EndEdit();
            return true;
        }

        // The user resized or moved columns in the DataGridView.
        internal void GridColumnLayoutChanged()
        {
            if (FBinding) return;
            foreach (DataGridViewColumn lGridColumn in Grid.Columns)
            {
                GridColumn lColumn = lGridColumn.Tag as GridColumn;
                if (lColumn == null) continue;
                lColumn.Width = lGridColumn.Width;
                lColumn.SetVisibleIndex(lGridColumn.DisplayIndex);
            }
        }
        #endregion

        #region layout
        /// <summary>
        /// The file is written in this stub's own small format, which holds only the columns' name,
        /// field, visible index, width and sort. DevExpress layouts use another format and also
        /// store options and the filter, and RestoreLayoutFromStream restores only this stub's
        /// shape.
        /// </summary>
        public void SaveLayoutToXml(string xmlFile) { using (FileStream lStream = File.Create(xmlFile)) SaveLayoutToStream(lStream); }
        public void RestoreLayoutFromXml(string xmlFile) { using (FileStream lStream = File.OpenRead(xmlFile)) RestoreLayoutFromStream(lStream); }

        // The columns' order, width, visibility and sort as <Layout><Column Name=".." .../></Layout>.
        public void SaveLayoutToStream(Stream stream)
        {
            XmlDocument lDoc = new XmlDocument();
            XmlElement lRoot = lDoc.CreateElement("Layout");
            lDoc.AppendChild(lRoot);
            foreach (GridColumn lColumn in Columns)
            {
                XmlElement lNode = lDoc.CreateElement("Column");
                lNode.SetAttribute("Name", lColumn.Name);
                lNode.SetAttribute("FieldName", lColumn.FieldName);
                lNode.SetAttribute("VisibleIndex", lColumn.VisibleIndex.ToString());
                lNode.SetAttribute("Width", lColumn.Width.ToString());
                lNode.SetAttribute("SortOrder", lColumn.SortOrder.ToString());
                lRoot.AppendChild(lNode);
            }
            lDoc.Save(stream);
        }

        public void RestoreLayoutFromStream(Stream stream)
        {
            XmlDocument lDoc = new XmlDocument();
            lDoc.Load(stream);
            List<KeyValuePair<int, GridColumn>> lShown = new List<KeyValuePair<int, GridColumn>>();
            FBinding = true;
            try
            {
                foreach (XmlElement lNode in lDoc.DocumentElement.SelectNodes("Column"))
                {
                    GridColumn lColumn = Columns.Cast<GridColumn>().FirstOrDefault(c => c.Name != "" && c.Name == lNode.GetAttribute("Name"))
                                         ?? Columns.ColumnByFieldName(lNode.GetAttribute("FieldName"));
                    if (lColumn == null) continue;
                    lColumn.Width = int.Parse(lNode.GetAttribute("Width"));
                    lColumn.SetVisibleIndex(-1);
                    int lIndex = int.Parse(lNode.GetAttribute("VisibleIndex"));
                    if (lIndex >= 0) lShown.Add(new KeyValuePair<int, GridColumn>(lIndex, lColumn));
                    SortInfo.SetSort(lColumn, (ColumnSortOrder)Enum.Parse(typeof(ColumnSortOrder), lNode.GetAttribute("SortOrder")));
                }
                int lNext = 0;
                foreach (KeyValuePair<int, GridColumn> lPair in lShown.OrderBy(p => p.Key)) lPair.Value.SetVisibleIndex(lNext++);
                foreach (GridColumn lColumn in OrderedVisible().Where(c => !lShown.Any(p => p.Value == c))) lColumn.SetVisibleIndex(lNext++);
            }
            finally { FBinding = false; }
            ApplySort();
            ColumnsChanged();
        }
        #endregion
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridAnimationType { Default, AnimateAllContent, AnimateFocusedItem, NeverAnimate }
    public enum GridMenuType { User, Column, Row, Group, Summary }

    public class GridOptionsSelection
    {
        /// <summary>
        /// Nothing in this stub reads this, so the focused cell is drawn as the DataGridView draws
        /// it whatever the value. In DevExpress, false stops the focused cell from getting its own
        /// look.
        /// </summary>
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool MultiSelect { get; set; }
    }

    /// <summary>
    /// ApplyOptions applies only ShowIndicator, ShowColumnHeaders, ColumnAutoWidth and the line
    /// options. ShowGroupPanel, ShowDetailButtons and AnimationType change nothing in this stub, so
    /// no group panel or detail buttons ever appear, unlike DevExpress.
    /// </summary>
    public class GridOptionsView
    {
        public bool ShowIndicator { get; set; } = true;
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowColumnHeaders { get; set; } = true;
        public bool ColumnAutoWidth { get; set; } = true;
        public bool ShowDetailButtons { get; set; } = true;
        public DefaultBoolean ShowHorizontalLines { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean ShowVerticalLines { get; set; } = DefaultBoolean.Default;
        public GridAnimationType AnimationType { get; set; }
    }

    public class GridViewAppearances
    {
        public GridViewAppearances() { Row = new AppearanceObject(); HeaderPanel = new AppearanceObject(); }
        public AppearanceObject Row { get; private set; }
        public AppearanceObject HeaderPanel { get; private set; }
    }

    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem repositoryItem) { RowHandle = rowHandle; Column = column; RepositoryItem = repositoryItem; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public RepositoryItem RepositoryItem { get; set; }
    }
    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(GridMenuType menuType, GridHitInfo hitInfo, Point point) { MenuType = menuType; HitInfo = hitInfo; Point = point; Allow = true; }
        public GridMenuType MenuType { get; private set; }
        public GridHitInfo HitInfo { get; private set; }
        public Point Point { get; private set; }
        public bool Allow { get; set; }
    }
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class GridMenuEventArgs : PopupMenuShowingEventArgs
    {
        public GridMenuEventArgs(GridMenuType menuType, GridHitInfo hitInfo, Point point) : base(menuType, hitInfo, point) { }
    }
    public delegate void GridMenuEventHandler(object sender, GridMenuEventArgs e);

    // Rows and columns drawn in the GridControl's DataGridView: options, custom cell drawing and editors, hit tests, menus.
    public partial class GridView : ColumnView
    {
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event CustomRowCellEditEventHandler CustomRowCellEdit;
        public event GridMenuEventHandler ShowGridMenu;
        public event PopupMenuShowingEventHandler PopupMenuShowing;

        public GridView()
        {
            OptionsView = new GridOptionsView();
            OptionsSelection = new GridOptionsSelection();
            Appearance = new GridViewAppearances();
            Appearance.Row.Changed += (s, e) => { if (Grid != null) ApplyOptions(Grid); };
            Appearance.HeaderPanel.Changed += (s, e) => { if (Grid != null) ApplyOptions(Grid); };
        }

        public GridOptionsView OptionsView { get; private set; }
        public GridOptionsSelection OptionsSelection { get; private set; }
        public GridViewAppearances Appearance { get; private set; }
        public string PreviewFieldName { get; set; } = "";
        protected override bool MultiSelect { get { return OptionsSelection.MultiSelect; } }

        internal override void ApplyOptions(DataGridView aGrid)
        {
            aGrid.MultiSelect = OptionsSelection.MultiSelect;
            aGrid.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
            aGrid.RowHeadersVisible = OptionsView.ShowIndicator;
            aGrid.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            bool lHorizontal = OptionsView.ShowHorizontalLines != DefaultBoolean.False, lVertical = OptionsView.ShowVerticalLines != DefaultBoolean.False;
            aGrid.CellBorderStyle = lHorizontal && lVertical ? DataGridViewCellBorderStyle.Single : lHorizontal ? DataGridViewCellBorderStyle.SingleHorizontal
                : lVertical ? DataGridViewCellBorderStyle.SingleVertical : DataGridViewCellBorderStyle.None;
            // Only the font of Row and HeaderPanel is applied in this stub; their colours are not.
            // In DevExpress these appearances also set fore and back colours.
            if (Appearance.Row.Options.UseFont) aGrid.DefaultCellStyle.Font = Appearance.Row.Font;
            if (Appearance.HeaderPanel.Options.UseFont) aGrid.ColumnHeadersDefaultCellStyle.Font = Appearance.HeaderPanel.Font;
        }

        internal override RepositoryItem RowCellEdit(int aRowHandle, GridColumn aColumn)
        {
            CustomRowCellEditEventArgs lArgs = new CustomRowCellEditEventArgs(aRowHandle, aColumn, aColumn.ColumnEdit);
            if (CustomRowCellEdit != null) CustomRowCellEdit(this, lArgs);
            return lArgs.RepositoryItem;
        }

        #region hit test and menus
        public GridHitInfo CalcHitInfo(int x, int y) { return CalcHitInfo(new Point(x, y)); }

        public GridHitInfo CalcHitInfo(Point pt)
        {
            GridHitInfo lInfo = new GridHitInfo { HitPoint = pt, RowHandle = GridControl.InvalidRowHandle };
            DataGridView lGrid = Grid;
            if (lGrid == null) return lInfo;
            DataGridView.HitTestInfo lHit = lGrid.HitTest(pt.X, pt.Y);
            if (lHit.ColumnIndex >= 0) lInfo.Column = lGrid.Columns[lHit.ColumnIndex].Tag as GridColumn;
            if (lHit.RowIndex >= 0) lInfo.RowHandle = lHit.RowIndex;
            lInfo.HitTest = lHit.Type == DataGridViewHitTestType.Cell ? GridHitTest.RowCell : lHit.Type == DataGridViewHitTestType.ColumnHeader ? GridHitTest.Column
                : lHit.Type == DataGridViewHitTestType.RowHeader ? GridHitTest.RowIndicator : lHit.Type == DataGridViewHitTestType.TopLeftHeader ? GridHitTest.ColumnPanel
                : pt.Y > 0 && pt.Y < lGrid.Height ? GridHitTest.EmptyRow : GridHitTest.None;
            return lInfo;
        }

        internal override void RaiseMouse(int aKind, MouseEventArgs e)
        {
            base.RaiseMouse(aKind, e);
            if (aKind != 1 || e.Button != MouseButtons.Right) return;
            GridHitInfo lHit = CalcHitInfo(e.Location);
            GridMenuType lType = lHit.InColumnPanel ? GridMenuType.Column : lHit.InRow ? GridMenuType.Row : GridMenuType.User;
            GridMenuEventArgs lArgs = new GridMenuEventArgs(lType, lHit, e.Location);
            if (ShowGridMenu != null) ShowGridMenu(this, lArgs);
            if (PopupMenuShowing != null) PopupMenuShowing(this, lArgs);
            // The grid's own column menu: hide the column, or show one of the hidden columns of the customization form.
            if (lType != GridMenuType.Column || !lArgs.Allow) return;
            // The column menu built here offers only hiding this column and showing hidden ones.
            // The DevExpress column header menu also carries sorting, grouping and other commands.
            ContextMenuStrip lMenu = new ContextMenuStrip();
            if (lHit.Column != null) lMenu.Items.Add("Hide This Column", null, (s, a) => lHit.Column.Visible = false);
            foreach (GridColumn lColumn in Columns)
                if (!lColumn.Visible && lColumn.OptionsColumn.ShowInCustomizationForm)
                {
                    GridColumn lHidden = lColumn;
                    lMenu.Items.Add("Show " + lColumn.HeaderText, null, (s, a) => lHidden.Visible = true);
                }
            lMenu.Show(GridControl, e.Location);
        }
        #endregion

        #region painting
        // Paints a data cell: background, then CustomDrawCell, then (unless handled) the cell's editor look and DisplayText.
        internal void PaintCell(DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.RowIndex >= RowCount) return;
            GridColumn lColumn = Grid.Columns[e.ColumnIndex].Tag as GridColumn;
            if (lColumn == null) return;
            bool lSelected = (e.State & DataGridViewElementStates.Selected) != 0;
            using (Brush lBack = new SolidBrush(lSelected ? e.CellStyle.SelectionBackColor : e.CellStyle.BackColor)) e.Graphics.FillRectangle(lBack, e.CellBounds);
            e.Paint(e.ClipBounds, DataGridViewPaintParts.Border);
            AppearanceObject lAppearance = new AppearanceObject();
            lAppearance.ForeColor = lSelected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor;
            lAppearance.BackColor = lSelected ? e.CellStyle.SelectionBackColor : e.CellStyle.BackColor;
            lAppearance.Font = e.CellStyle.Font;
            lAppearance.Options.UseBackColor = lAppearance.Options.UseForeColor = lAppearance.Options.UseFont = false;
            Rectangle lBounds = new Rectangle(e.CellBounds.X, e.CellBounds.Y, e.CellBounds.Width - 1, e.CellBounds.Height - 1);
            RepositoryItem lEdit = RowCellEdit(e.RowIndex, lColumn);
            RowCellCustomDrawEventArgs lArgs = new RowCellCustomDrawEventArgs(new GraphicsCache(e.Graphics), lBounds, lAppearance, e.RowIndex, lColumn,
                GetRowCellValue(e.RowIndex, lColumn), GetRowCellDisplayText(e.RowIndex, lColumn));
            Region lClip = e.Graphics.Clip;
            e.Graphics.SetClip(lBounds);
            try
            {
                if (CustomDrawCell != null) CustomDrawCell(this, lArgs);
                if (!lArgs.Handled) DrawCellContent(lArgs, lEdit);
            }
            finally { e.Graphics.Clip = lClip; }
            e.Handled = true;
        }

        private static void DrawCellContent(RowCellCustomDrawEventArgs e, RepositoryItem aEdit)
        {
            Rectangle lBounds = e.Bounds;
            object lValue = e.CellValue;
            if (aEdit is RepositoryItemCheckEdit)
            {
                bool lChecked = lValue is bool ? (bool)lValue : lValue != null && !(lValue is DBNull) && lValue.ToString() != "" && lValue.ToString() != "0" && !"False".Equals(lValue.ToString(), StringComparison.OrdinalIgnoreCase);
                ControlPaint.DrawCheckBox(e.Graphics, lBounds.X + (lBounds.Width - 13) / 2, lBounds.Y + (lBounds.Height - 13) / 2, 13, 13, lChecked ? ButtonState.Checked | ButtonState.Flat : ButtonState.Normal | ButtonState.Flat);
                return;
            }
            if (aEdit is RepositoryItemProgressBar)
            {
                RepositoryItemProgressBar lBar = (RepositoryItemProgressBar)aEdit;
                double lPosition = 0;
                if (lValue != null && !(lValue is DBNull) && double.TryParse(lValue.ToString(), out lPosition))
                    lPosition = Math.Max(0, Math.Min(1, (lPosition - lBar.Minimum) / Math.Max(1, lBar.Maximum - lBar.Minimum)));
                Rectangle lFrame = Rectangle.Inflate(lBounds, -2, -3);
                // A selected row's background is already Highlight: its bar takes another colour.
                Brush lFill = e.Appearance.BackColor.ToArgb() == SystemColors.Highlight.ToArgb() ? SystemBrushes.HotTrack : SystemBrushes.Highlight;
                e.Graphics.FillRectangle(SystemBrushes.Window, lFrame);
                e.Graphics.FillRectangle(lFill, lFrame.X, lFrame.Y, (int)(lFrame.Width * lPosition), lFrame.Height);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, lFrame);
                return;
            }
            Image lImage = lValue as Image;
            if (aEdit is RepositoryItemPictureEdit)
            {
                // A picture cell shows its image (an Image or the bytes of one) and no text.
                if (lValue is byte[]) lImage = Image.FromStream(new MemoryStream((byte[])lValue));
                e.DisplayText = "";
            }
            RepositoryItemImageComboBox lCombo = aEdit as RepositoryItemImageComboBox;
            if (lCombo != null && lCombo.SmallImages is ImageList)
            {
                ImageComboBoxItem lItem = lCombo.Items.GetItem(lValue);
                ImageList lImages = (ImageList)lCombo.SmallImages;
                if (lItem != null && lItem.ImageIndex >= 0 && lItem.ImageIndex < lImages.Images.Count) lImage = lImages.Images[lItem.ImageIndex];
            }
            if (lImage != null)
            {
                bool lImageOnly = string.IsNullOrEmpty(e.DisplayText) || lImage == lValue;
                int lWidth = Math.Min(lImage.Width, lBounds.Width), lHeight = Math.Min(lImage.Height, lBounds.Height);
                int lLeft = lImageOnly ? lBounds.X + (lBounds.Width - lWidth) / 2 : lBounds.X + 1;
                e.Graphics.DrawImage(lImage, lLeft, lBounds.Y + (lBounds.Height - lHeight) / 2, lWidth, lHeight);
                if (lImageOnly) return;
                lBounds = new Rectangle(lBounds.X + lWidth + 3, lBounds.Y, lBounds.Width - lWidth - 3, lBounds.Height);
            }
            e.Appearance.DrawString(e.Cache, e.DisplayText, Rectangle.Inflate(lBounds, -2, 0));
        }
        #endregion
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>
    /// This stub has only these hit kinds. DevExpress's GridHitTest also names parts such as the
    /// group panel and the footer, which this grid never reports.
    /// </summary>
    public enum GridHitTest { None, RowCell, Column, ColumnPanel, RowIndicator, EmptyRow }

    public class GridHitInfo
    {
        public GridHitTest HitTest { get; internal set; }
        public Point HitPoint { get; internal set; }
        public int RowHandle { get; internal set; }
        public GridColumn Column { get; internal set; }
        public bool InRow { get { return HitTest == GridHitTest.RowCell || HitTest == GridHitTest.RowIndicator; } }
        public bool InRowCell { get { return HitTest == GridHitTest.RowCell; } }
        public bool InColumn { get { return HitTest == GridHitTest.Column; } }
        public bool InColumnPanel { get { return HitTest == GridHitTest.Column || HitTest == GridHitTest.ColumnPanel; } }
    }
}
