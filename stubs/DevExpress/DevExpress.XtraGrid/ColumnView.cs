// Stand-in for DevExpress.XtraGrid.Views.Base (DevExpress WinForms, paid): the base view and the column view that reads rows from the grid's data source, sorts and filters them,
// keeps the focused row and the selection and raises the events the callers handle.
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Internal;
using DevExpress.XtraGrid.Registrator;

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowFilterPanelMode { Default, ShowAlways, Never, ColumnFilterPopup }

    /// <summary>A view of a grid: draws into the grid's client area and takes its mouse and keyboard input.</summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public abstract class BaseView : Component
    {
        private GridControl _grid;
        private BaseViewInfo _viewInfo;
        private BaseViewPainter _painter;
        private int _updateCount;

        protected BaseView() { }
        protected BaseView(GridControl grid) { SetGridControl(grid); }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GridControl GridControl { get => _grid; set => SetGridControl(value); }
        public string Name { get; set; } = string.Empty;
        public object Tag { get; set; }
        public bool IsLoading => false;
        protected virtual string ViewName => "BaseView";
        public string BaseViewName => ViewName;
        public object DataSource => _grid?.DataSource;
        public bool IsUpdateLocked => _updateCount > 0;

        public event MouseEventHandler MouseDown, MouseUp, MouseMove, MouseWheel;
        public event EventHandler MouseLeave, Click, DoubleClick;
        public event KeyEventHandler KeyDown;

        internal void SetGridControl(GridControl grid)
        {
            if (ReferenceEquals(_grid, grid)) return;
            _grid = grid;
            _viewInfo = null; _painter = null;
            if (grid != null && !grid.ViewCollection.Contains(this)) grid.ViewCollection.Add(this);
            OnGridControlChanged();
        }

        protected virtual void OnGridControlChanged() { }
        protected internal virtual void OnDataSourceChanged() { }
        public virtual void RefreshData() => LayoutChanged();

        /// <summary>The view info, from the registrator of this view's name.</summary>
        public virtual BaseViewInfo GetViewInfo() => _viewInfo ??= _grid?.GetRegistrator(ViewName)?.CreateViewInfo(this) ?? CreateDefaultViewInfo();
        public BaseViewInfo ViewInfo => GetViewInfo();
        protected internal BaseViewPainter Painter => _painter ??= _grid?.GetRegistrator(ViewName)?.CreatePainter(this) ?? CreateDefaultPainter();
        protected abstract BaseViewInfo CreateDefaultViewInfo();
        protected abstract BaseViewPainter CreateDefaultPainter();

        internal void Draw(GraphicsCache cache, Rectangle bounds)
        {
            var info = GetViewInfo();
            info.Calc(cache.Graphics, bounds);
            Painter.Draw(new ViewDrawArgs(cache, info, bounds));
        }

        public virtual void BeginUpdate() => _updateCount++;
        public virtual void EndUpdate() { if (_updateCount > 0 && --_updateCount == 0) LayoutChanged(); }
        public virtual void BeginDataUpdate() => BeginUpdate();
        public virtual void EndDataUpdate() { EndUpdate(); RefreshData(); }
        public void LayoutChanged() { if (!IsUpdateLocked) Invalidate(); }
        public void Invalidate() { if (_grid != null && _grid.IsHandleCreated) _grid.Invalidate(); }
        public void Refresh() { Invalidate(); _grid?.Update(); }
        public virtual bool PostEditor() => true;
        public virtual void Focus() => _grid?.Focus();

        protected internal virtual void OnMouseDown(MouseEventArgs e) => MouseDown?.Invoke(this, e);
        protected internal virtual void OnMouseUp(MouseEventArgs e) => MouseUp?.Invoke(this, e);
        protected internal virtual void OnMouseMove(MouseEventArgs e) => MouseMove?.Invoke(this, e);
        protected internal virtual void OnMouseWheel(MouseEventArgs e) => MouseWheel?.Invoke(this, e);
        protected internal virtual void OnMouseLeave(EventArgs e) => MouseLeave?.Invoke(this, e);
        protected internal virtual void OnClick(EventArgs e) => Click?.Invoke(this, e);
        protected internal virtual void OnDoubleClick(EventArgs e) => DoubleClick?.Invoke(this, e);
        protected internal virtual void OnKeyDown(KeyEventArgs e) => KeyDown?.Invoke(this, e);

        protected override void Dispose(bool disposing)
        {
            if (disposing && _grid != null) { _grid.ViewCollection.Remove(this); if (ReferenceEquals(_grid.MainView, this)) _grid.MainView = null; }
            base.Dispose(disposing);
        }
    }

    /// <summary>Layout of a view, computed for the grid's client bounds before each paint and hit test.</summary>
    public abstract class BaseViewInfo
    {
        protected BaseViewInfo(BaseView view) { View = view; }
        public BaseView View { get; }
        public Rectangle Bounds { get; protected set; }
        public bool IsReady { get; protected set; }
        public abstract void Calc(Graphics g, Rectangle bounds);
    }

    public class ViewDrawArgs
    {
        public ViewDrawArgs(GraphicsCache cache, BaseViewInfo viewInfo, Rectangle bounds) { Cache = cache; ViewInfo = viewInfo; Bounds = bounds; }
        public GraphicsCache Cache { get; }
        public Graphics Graphics => Cache.Graphics;
        public BaseViewInfo ViewInfo { get; }
        public Rectangle Bounds { get; }
    }

    /// <summary>Draws a view from its view info.</summary>
    public abstract class BaseViewPainter
    {
        protected BaseViewPainter(BaseView view) { View = view; }
        public BaseView View { get; }
        public abstract void Draw(ViewDrawArgs e);
    }

    public class ColumnViewOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        public DefaultBoolean AllowPixelScrolling { get; set; } = DefaultBoolean.Default;
        public bool AutoPopulateColumns { get; set; } = true;
        public bool AllowIncrementalSearch { get; set; }
        public DefaultBoolean AllowAddRows { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowDeleteRows { get; set; } = DefaultBoolean.Default;
        public bool FocusLeaveOnTab { get; set; }
    }

    public class ColumnViewOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool EnableAppearanceHideSelection { get; set; } = true;
    }

    public class ColumnViewOptionsView
    {
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public bool ShowViewCaption { get; set; }
    }

    public class ColumnViewOptionsFilter
    {
        public bool AllowFilterEditor { get; set; } = true;
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle) { PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle; }
        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }

    public delegate void FocusedRowObjectChangedEventHandler(object sender, FocusedRowObjectChangedEventArgs e);
    public class FocusedRowObjectChangedEventArgs : EventArgs
    {
        public FocusedRowObjectChangedEventArgs(int focusedRowHandle, object row) { FocusedRowHandle = focusedRowHandle; Row = row; }
        public int FocusedRowHandle { get; }
        public object Row { get; }
    }

    public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);
    public class FocusedColumnChangedEventArgs : EventArgs
    {
        public FocusedColumnChangedEventArgs(GridColumn prevFocusedColumn, GridColumn focusedColumn) { PrevFocusedColumn = prevFocusedColumn; FocusedColumn = focusedColumn; }
        public GridColumn PrevFocusedColumn { get; }
        public GridColumn FocusedColumn { get; }
    }

    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);
    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(int listSourceRowIndex, GridColumn column, object value, string displayText) { ListSourceRowIndex = listSourceRowIndex; Column = column; Value = value; DisplayText = displayText; }
        public int ListSourceRowIndex { get; }
        public GridColumn Column { get; }
        public object Value { get; }
        public string DisplayText { get; set; }
    }

    public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);
    public class CustomColumnSortEventArgs : EventArgs
    {
        public CustomColumnSortEventArgs(GridColumn column, ColumnSortOrder sortOrder, int index1, int index2, object value1, object value2, object row1, object row2)
        {
            Column = column; SortOrder = sortOrder; ListSourceRowIndex1 = index1; ListSourceRowIndex2 = index2; Value1 = value1; Value2 = value2; RowObject1 = row1; RowObject2 = row2;
        }
        public GridColumn Column { get; }
        public ColumnSortOrder SortOrder { get; }
        public int ListSourceRowIndex1 { get; }
        public int ListSourceRowIndex2 { get; }
        public object Value1 { get; }
        public object Value2 { get; }
        public object RowObject1 { get; }
        public object RowObject2 { get; }
        public int Result { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void RowObjectEventHandler(object sender, RowObjectEventArgs e);
    public class RowObjectEventArgs : EventArgs
    {
        public RowObjectEventArgs(int rowHandle, object row) { RowHandle = rowHandle; Row = row; }
        public int RowHandle { get; }
        public object Row { get; }
    }

    public delegate void InvalidRowExceptionEventHandler(object sender, InvalidRowExceptionEventArgs e);
    public class InvalidRowExceptionEventArgs : EventArgs
    {
        public InvalidRowExceptionEventArgs(string errorText, object row) { ErrorText = errorText; Row = row; }
        public string ErrorText { get; set; }
        public string WindowCaption { get; set; }
        public object Row { get; }
        public ExceptionMode ExceptionMode { get; set; } = ExceptionMode.DisplayError;
    }

    /// <summary>Arguments of a custom-draw event: where to draw, with what, and whether the default drawing is skipped.</summary>
    public class CustomDrawEventArgs : EventArgs
    {
        public CustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance) { Cache = cache; Bounds = bounds; Appearance = appearance; }
        public GraphicsCache Cache { get; }
        public Graphics Graphics => Cache.Graphics;
        public Rectangle Bounds { get; }
        public AppearanceObject Appearance { get; }
        public bool Handled { get; set; }
    }

    public class CustomDrawObjectEventArgs : CustomDrawEventArgs
    {
        public CustomDrawObjectEventArgs(GraphicsCache cache, ObjectPainter painter, ObjectInfoArgs info, AppearanceObject appearance) : base(cache, info.Bounds, appearance) { Painter = painter; Info = info; }
        public ObjectPainter Painter { get; }
        public ObjectInfoArgs Info { get; }
    }

    public delegate void RowObjectCustomDrawEventHandler(object sender, RowObjectCustomDrawEventArgs e);
    public class RowObjectCustomDrawEventArgs : CustomDrawObjectEventArgs
    {
        public RowObjectCustomDrawEventArgs(GraphicsCache cache, int rowHandle, ObjectPainter painter, ObjectInfoArgs info, AppearanceObject appearance) : base(cache, painter, info, appearance) { RowHandle = rowHandle; }
        public int RowHandle { get; }
    }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
    public class RowCellCustomDrawEventArgs : CustomDrawEventArgs
    {
        public RowCellCustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, int rowHandle, GridColumn column, object cellValue, string displayText)
            : base(cache, bounds, appearance) { RowHandle = rowHandle; Column = column; CellValue = cellValue; DisplayText = displayText; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object CellValue { get; }
        public string DisplayText { get; set; }
    }

    /// <summary>A view of rows and columns: reads the rows of the grid's data source, sorts and filters them, and keeps the focused row and selection.
    /// Row handles are positions in the sorted, filtered row list.</summary>
    public abstract class ColumnView : BaseView
    {
        private IList _list;
        private readonly List<int> _rows = new();
        private readonly SortedSet<int> _selected = new();
        private int _focusedRowHandle = GridControl.InvalidRowHandle;
        private GridColumn _focusedColumn;
        private string _activeFilterString = string.Empty;
        private bool _activeFilterEnabled = true;
        private string _findFilterText = string.Empty;
        private int _topRowIndex;

        protected ColumnView() { Columns = new GridColumnCollection(this); SortInfo = new GridColumnSortInfoCollection(this); }
        protected ColumnView(GridControl grid) : this() { GridControl = grid; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridColumnCollection Columns { get; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridColumnSortInfoCollection SortInfo { get; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public StyleFormatConditionCollection FormatConditions { get; } = new();
        private ColumnViewOptionsBehavior _optionsBehavior;
        private ColumnViewOptionsSelection _optionsSelection;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ColumnViewOptionsBehavior OptionsBehavior => _optionsBehavior ??= CreateOptionsBehavior();
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ColumnViewOptionsSelection OptionsSelection => _optionsSelection ??= CreateOptionsSelection();
        protected virtual ColumnViewOptionsBehavior CreateOptionsBehavior() => new();
        protected virtual ColumnViewOptionsSelection CreateOptionsSelection() => new();
        public ColumnViewOptionsFilter OptionsFilter { get; } = new();

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event FocusedRowObjectChangedEventHandler FocusedRowObjectChanged;
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;
        public event SelectionChangedEventHandler SelectionChanged;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event CustomColumnSortEventHandler CustomColumnSort;
        public event RowObjectEventHandler RowUpdated;
        public event InvalidRowExceptionEventHandler InvalidRowException;
        public event EventHandler EndSorting;
        public event EventHandler EndGrouping;

        /// <summary>Rows shown (data rows; this stand-in does not group).</summary>
        public int RowCount => _rows.Count;
        public int DataRowCount => _rows.Count;
        public int GroupCount { get; set; }
        public int SelectedRowsCount => GetSelectedRows().Length;
        public Control ActiveEditor => null;
        public int TopRowIndex { get => _topRowIndex; set { _topRowIndex = Math.Max(0, Math.Min(value, Math.Max(0, RowCount - 1))); LayoutChanged(); } }

        public bool IsDataRow(int rowHandle) => rowHandle >= 0 && rowHandle < _rows.Count;
        public bool IsValidRowHandle(int rowHandle) => IsDataRow(rowHandle);
        public bool IsGroupRow(int rowHandle) => false;
        public bool IsNewItemRow(int rowHandle) => rowHandle == GridControl.NewItemRowHandle;
        public int GetVisibleRowHandle(int visibleIndex) => visibleIndex >= 0 && visibleIndex < _rows.Count ? visibleIndex : GridControl.InvalidRowHandle;
        public int GetVisibleIndex(int rowHandle) => IsDataRow(rowHandle) ? rowHandle : -1;
        public int GetRowHandle(int listSourceIndex) { int h = _rows.IndexOf(listSourceIndex); return h >= 0 ? h : GridControl.InvalidRowHandle; }
        public int GetDataSourceRowIndex(int rowHandle) => IsDataRow(rowHandle) ? _rows[rowHandle] : -1;
        public int GetNextVisibleRow(int rowHandle) => IsDataRow(rowHandle + 1) ? rowHandle + 1 : GridControl.InvalidRowHandle;
        public int GetPrevVisibleRow(int rowHandle) => IsDataRow(rowHandle - 1) ? rowHandle - 1 : GridControl.InvalidRowHandle;

        /// <summary>The row object of a data row handle, or null.</summary>
        public object GetRow(int rowHandle) => IsDataRow(rowHandle) ? _list[_rows[rowHandle]] : null;
        public object GetFocusedRow() => GetRow(FocusedRowHandle);
        public object GetFocusedRowCellValue(GridColumn column) => GetRowCellValue(FocusedRowHandle, column);
        public object GetFocusedRowCellValue(string fieldName) => GetRowCellValue(FocusedRowHandle, fieldName);
        public object GetRowCellValue(int rowHandle, GridColumn column) => column == null ? null : GetRowCellValue(rowHandle, column.FieldName);
        public object GetRowCellValue(int rowHandle, string fieldName) => GetFieldValue(GetRow(rowHandle), fieldName);
        public object GetListSourceRowCellValue(int listSourceRowIndex, string fieldName) => _list != null && listSourceRowIndex >= 0 && listSourceRowIndex < _list.Count ? GetFieldValue(_list[listSourceRowIndex], fieldName) : null;

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            var row = GetRow(rowHandle);
            var property = row == null || column == null ? null : TypeDescriptor.GetProperties(row)[column.FieldName];
            if (property == null || property.IsReadOnly) return;
            property.SetValue(row, value);
            RowUpdated?.Invoke(this, new RowObjectEventArgs(rowHandle, row));
            LayoutChanged();
        }

        /// <summary>The text shown in a cell: the formatted value, as CustomColumnDisplayText may change it.</summary>
        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            if (column == null || !IsDataRow(rowHandle)) return string.Empty;
            var value = GetRowCellValue(rowHandle, column);
            var text = column.ColumnEdit != null && column.DisplayFormat.FormatType == DevExpress.XtraEditors.Repository.FormatType.None ? column.ColumnEdit.GetDisplayText(value) : column.DisplayFormat.GetDisplayText(value);
            if (CustomColumnDisplayText == null) return text;
            var args = new CustomColumnDisplayTextEventArgs(_rows[rowHandle], column, value, text);
            CustomColumnDisplayText(this, args);
            return args.DisplayText ?? string.Empty;
        }

        public string GetRowCellDisplayText(int rowHandle, string fieldName) => GetRowCellDisplayText(rowHandle, Columns[fieldName]);

        private static object GetFieldValue(object row, string fieldName)
        {
            if (row == null || string.IsNullOrEmpty(fieldName)) return null;
            return TypeDescriptor.GetProperties(row)[fieldName]?.GetValue(row);
        }

        internal Type GetColumnType(GridColumn column)
        {
            if (_list is ITypedList typed) return typed.GetItemProperties(null)[column.FieldName]?.PropertyType ?? typeof(object);
            return _list != null && _list.Count > 0 && _list[0] != null ? TypeDescriptor.GetProperties(_list[0])[column.FieldName]?.PropertyType ?? typeof(object) : typeof(object);
        }

        /// <summary>The focused row; setting it raises FocusedRowChanged and FocusedRowObjectChanged, and in single-selection mode moves the selection with it.</summary>
        public int FocusedRowHandle
        {
            get => _focusedRowHandle;
            set
            {
                if (value != GridControl.InvalidRowHandle && !IsDataRow(value) && value != GridControl.NewItemRowHandle && value != GridControl.AutoFilterRowHandle)
                    value = RowCount == 0 ? GridControl.InvalidRowHandle : Math.Max(0, Math.Min(value, RowCount - 1));
                if (value == _focusedRowHandle) return;
                int previous = _focusedRowHandle;
                _focusedRowHandle = value;
                if (IsDataRow(value)) MakeRowVisible(value);
                LayoutChanged();
                FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(previous, _focusedRowHandle));
                FocusedRowObjectChanged?.Invoke(this, new FocusedRowObjectChangedEventArgs(_focusedRowHandle, GetRow(_focusedRowHandle)));
                if (!OptionsSelection.MultiSelect) SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(CollectionChangeAction.Refresh, _focusedRowHandle));
            }
        }

        public GridColumn FocusedColumn
        {
            get => _focusedColumn;
            set
            {
                if (ReferenceEquals(_focusedColumn, value)) return;
                var previous = _focusedColumn;
                _focusedColumn = value;
                LayoutChanged();
                FocusedColumnChanged?.Invoke(this, new FocusedColumnChangedEventArgs(previous, value));
            }
        }

        /// <summary>Selected row handles in row order; without multi-selection, the focused row.</summary>
        public int[] GetSelectedRows()
        {
            if (!OptionsSelection.MultiSelect) return IsDataRow(FocusedRowHandle) ? new[] { FocusedRowHandle } : new int[0];
            return _selected.Where(IsDataRow).ToArray();
        }

        public bool IsRowSelected(int rowHandle) => OptionsSelection.MultiSelect ? _selected.Contains(rowHandle) : rowHandle == FocusedRowHandle && IsDataRow(rowHandle);

        public void SelectRow(int rowHandle)
        {
            if (!OptionsSelection.MultiSelect || !IsDataRow(rowHandle) || !_selected.Add(rowHandle)) return;
            LayoutChanged();
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(CollectionChangeAction.Add, rowHandle));
        }

        public void UnselectRow(int rowHandle)
        {
            if (!_selected.Remove(rowHandle)) return;
            LayoutChanged();
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(CollectionChangeAction.Remove, rowHandle));
        }

        public void ClearSelection()
        {
            if (_selected.Count == 0) return;
            _selected.Clear();
            LayoutChanged();
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle));
        }

        public void SelectAll()
        {
            if (!OptionsSelection.MultiSelect) return;
            for (int i = 0; i < RowCount; i++) _selected.Add(i);
            LayoutChanged();
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle));
        }

        public void SelectRange(int startRowHandle, int endRowHandle)
        {
            if (!OptionsSelection.MultiSelect) return;
            for (int i = Math.Min(startRowHandle, endRowHandle); i <= Math.Max(startRowHandle, endRowHandle); i++) if (IsDataRow(i)) _selected.Add(i);
            LayoutChanged();
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle));
        }

        /// <summary>Scrolls so that the row is between the top row and the last fully shown row.</summary>
        public virtual void MakeRowVisible(int rowHandle)
        {
            if (!IsDataRow(rowHandle)) return;
            if (rowHandle < _topRowIndex) _topRowIndex = rowHandle;
            else
            {
                int visible = Math.Max(1, GetVisibleRowCapacity());
                if (rowHandle >= _topRowIndex + visible) _topRowIndex = rowHandle - visible + 1;
            }
        }

        public void MakeRowVisible(int rowHandle, bool invalidate) => MakeRowVisible(rowHandle);
        protected virtual int GetVisibleRowCapacity() => int.MaxValue;

        public string ActiveFilterString { get => _activeFilterString; set { _activeFilterString = value ?? string.Empty; RefreshData(); } }
        public bool ActiveFilterEnabled { get => _activeFilterEnabled; set { _activeFilterEnabled = value; RefreshData(); } }
        public string FindFilterText { get => _findFilterText; set { _findFilterText = value ?? string.Empty; RefreshData(); } }
        public void ApplyFindFilter(string text) => FindFilterText = text;
        public void ClearColumnsFilter() => ActiveFilterString = string.Empty;

        /// <summary>The columns the find filter searches: the visible columns.</summary>
        protected virtual List<IDataColumnInfo> GetFindToColumnsCollection() =>
            Columns.Where(c => c.Visible).Select(c => (IDataColumnInfo)new GridColumnIDataColumnInfoWrapper(c)).ToList();

        /// <summary>Adds a new object to the data source list and focuses it.</summary>
        public virtual void AddNewRow()
        {
            if (_list == null || _list.IsFixedSize || _list.IsReadOnly) return;
            object row;
            if (_list is IBindingList binding && binding.AllowNew) row = binding.AddNew();
            else
            {
                var itemType = _list.GetType().GetInterfaces().Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>)).Select(i => i.GetGenericArguments()[0]).FirstOrDefault();
                if (itemType == null || itemType.GetConstructor(Type.EmptyTypes) == null) return;
                row = Activator.CreateInstance(itemType);
                _list.Add(row);
            }
            int index = _list.IndexOf(row);
            _rows.Add(index);
            RaiseInitNewRow(_rows.Count - 1);
            FocusedRowHandle = _rows.Count - 1;
            LayoutChanged();
        }

        protected virtual void RaiseInitNewRow(int rowHandle) { }

        public virtual void DeleteRow(int rowHandle)
        {
            if (!IsDataRow(rowHandle) || _list.IsFixedSize || _list.IsReadOnly) return;
            _list.RemoveAt(_rows[rowHandle]);
            RefreshData();
        }

        public void DeleteSelectedRows() { foreach (var h in GetSelectedRows().OrderByDescending(h => h)) DeleteRow(h); }

        protected internal void RaiseInvalidRowException(string errorText, object row)
        {
            var args = new InvalidRowExceptionEventArgs(errorText, row);
            InvalidRowException?.Invoke(this, args);
            if (args.ExceptionMode == ExceptionMode.DisplayError) MessageBox.Show(GridControl, args.ErrorText, args.WindowCaption ?? "Error");
            else if (args.ExceptionMode == ExceptionMode.ThrowException) throw new InvalidOperationException(args.ErrorText);
        }

        protected internal override void OnDataSourceChanged()
        {
            _selected.Clear();
            _topRowIndex = 0;
            _list = GetList(DataSource);
            if (_list != null && Columns.Count == 0 && OptionsBehavior.AutoPopulateColumns) PopulateColumns();
            int previous = _focusedRowHandle;
            _focusedRowHandle = GridControl.InvalidRowHandle;
            BuildRows();
            FocusedRowHandle = RowCount > 0 ? 0 : GridControl.InvalidRowHandle;
            if (previous != GridControl.InvalidRowHandle && _focusedRowHandle == GridControl.InvalidRowHandle)
                FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(previous, _focusedRowHandle));
            LayoutChanged();
        }

        /// <summary>Reads the rows again from the data source, keeping the focused and selected handles where they still exist.</summary>
        public override void RefreshData()
        {
            if (IsUpdateLocked) return;
            _list = GetList(DataSource);
            BuildRows();
            _selected.RemoveWhere(h => !IsDataRow(h));
            if (!IsDataRow(_focusedRowHandle) && _focusedRowHandle >= 0) FocusedRowHandle = RowCount > 0 ? RowCount - 1 : GridControl.InvalidRowHandle;
            else if (_focusedRowHandle == GridControl.InvalidRowHandle && RowCount > 0) FocusedRowHandle = 0;
            base.RefreshData();
        }

        public void RefreshRow(int rowHandle) => Invalidate();

        public void PopulateColumns()
        {
            if (_list is ITypedList typed) { foreach (PropertyDescriptor p in typed.GetItemProperties(null)) Columns.AddVisible(p.Name); return; }
            var first = _list?.Cast<object>().FirstOrDefault(o => o != null);
            if (first == null) return;
            foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(first)) if (p.IsBrowsable) Columns.AddVisible(p.Name);
        }

        private static IList GetList(object dataSource) => dataSource switch
        {
            null => null,
            IListSource source => source.GetList(),
            IList list => list,
            IEnumerable enumerable => enumerable.Cast<object>().ToList(),
            _ => null
        };

        internal void OnSortChanged()
        {
            RefreshData();
            EndSorting?.Invoke(this, EventArgs.Empty);
        }

        internal virtual void OnColumnVisibilityChanged() => LayoutChanged();
        internal virtual int GetColumnVisibleIndex(GridColumn column) => column.RequestedVisibleIndex;
        internal virtual void BestFitColumn(GridColumn column) { }

        private void BuildRows()
        {
            _rows.Clear();
            if (_list == null) return;
            var filter = ActiveFilterEnabled ? ParseFilter(ActiveFilterString) : null;
            var findColumns = string.IsNullOrWhiteSpace(FindFilterText) ? null : GetFindToColumnsCollection();
            for (int i = 0; i < _list.Count; i++)
            {
                var row = _list[i];
                if (filter != null && !filter.Any(g => g.All(c => c.Item2.IsMatch(Convert.ToString(GetFieldValue(row, c.Item1)) ?? string.Empty)))) continue;
                if (findColumns != null && !findColumns.Any(c => (Convert.ToString(GetFieldValue(row, c.FieldName)) ?? string.Empty).IndexOf(FindFilterText.Trim(), StringComparison.CurrentCultureIgnoreCase) >= 0)) continue;
                _rows.Add(i);
            }
            if (SortInfo.Count > 0) SortRows();
        }

        /// <summary>Filter strings of the form "[Field] LIKE '%text%' OR ... AND ...": clauses of a field name and a pattern, AND binding tighter than OR.
        /// Returns the OR-ed groups of AND-ed clauses.</summary>
        private static List<List<Tuple<string, Regex>>> ParseFilter(string filter)
        {
            if (string.IsNullOrWhiteSpace(filter)) return null;
            var groups = new List<List<Tuple<string, Regex>>> { new() };
            int end = 0;
            foreach (Match m in Regex.Matches(filter, @"\[(?<f>[^\]]+)\]\s+LIKE\s+'(?<p>(?:[^']|'')*)'", RegexOptions.IgnoreCase))
            {
                if (groups[0].Count > 0 && filter.Substring(end, m.Index - end).Trim().Equals("OR", StringComparison.OrdinalIgnoreCase)) groups.Add(new());
                var pattern = "^" + Regex.Escape(m.Groups["p"].Value.Replace("''", "'")).Replace("%", ".*").Replace("_", ".") + "$";
                groups[groups.Count - 1].Add(Tuple.Create(m.Groups["f"].Value, new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline)));
                end = m.Index + m.Length;
            }
            return groups[0].Count == 0 ? null : groups;
        }

        private void SortRows()
        {
            var sorts = SortInfo.Where(s => s.Column != null && s.SortOrder != ColumnSortOrder.None).ToList();
            var list = _list;
            int Compare(int a, int b)
            {
                foreach (var sort in sorts)
                {
                    var column = sort.Column;
                    object v1 = GetFieldValue(list[a], column.FieldName), v2 = GetFieldValue(list[b], column.FieldName);
                    int result;
                    var args = column.SortMode == ColumnSortMode.Custom && CustomColumnSort != null ? new CustomColumnSortEventArgs(column, sort.SortOrder, a, b, v1, v2, list[a], list[b]) : null;
                    if (args != null) CustomColumnSort(this, args);
                    if (args != null && args.Handled) result = args.Result;
                    else if (column.SortMode == ColumnSortMode.DisplayText) result = string.Compare(Convert.ToString(v1), Convert.ToString(v2), StringComparison.CurrentCulture);
                    else result = Comparer.Default.Compare(v1, v2);
                    if (result != 0) return sort.SortOrder == ColumnSortOrder.Descending ? -result : result;
                }
                return a.CompareTo(b);
            }
            _rows.Sort(Compare);
        }

        public void ClearSorting() => SortInfo.Clear();

        protected override void Dispose(bool disposing)
        {
            if (disposing) { FocusedRowChanged = null; SelectionChanged = null; }
            base.Dispose(disposing);
        }
    }
}
