// Stand-in for DevExpress.XtraGrid.Columns and DevExpress.XtraGrid.Internal (DevExpress WinForms, paid): grid columns bound to a field of the row objects, their options, sort infos and
// the column wrapper the find panel searches.
using System.Collections.ObjectModel;
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>A column: shows the value of the field FieldName of each row object.</summary>
    public class GridColumn : Component, IDataColumnInfo
    {
        private bool _visible;
        private int _visibleIndex = -1;
        private int _width = 75;
        private int _sortIndex = -1;
        private ColumnSortOrder _sortOrder;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ColumnView View { get; internal set; }
        public string Name { get; set; } = string.Empty;
        public string Caption { get; set; } = string.Empty;
        public string FieldName { get; set; } = string.Empty;
        public object Tag { get; set; }
        public string ToolTip { get; set; }
        public Type ColumnType => View?.GetColumnType(this) ?? typeof(object);
        Type IDataColumnInfo.FieldType => ColumnType;
        public int AbsoluteIndex => View?.Columns.IndexOf(this) ?? -1;
        public string GetCaption() => string.IsNullOrEmpty(Caption) ? FieldName : Caption;

        /// <summary>Showing a column puts it last among the visible ones; hiding it takes it out.</summary>
        public bool Visible
        {
            get => _visible;
            set
            {
                if (_visible == value) return;
                _visible = value;
                if (value && _visibleIndex < 0) _visibleIndex = int.MaxValue;
                if (!value) _visibleIndex = -1;
                View?.OnColumnVisibilityChanged();
            }
        }

        /// <summary>Position among the visible columns; -1 hides the column.</summary>
        public int VisibleIndex
        {
            get => _visible ? (View?.GetColumnVisibleIndex(this) ?? _visibleIndex) : -1;
            set
            {
                _visibleIndex = value;
                _visible = value >= 0;
                View?.OnColumnVisibilityChanged();
            }
        }

        internal int RequestedVisibleIndex => _visibleIndex;

        public int Width { get => _width; set { _width = Math.Max(MinWidth, MaxWidth > 0 ? Math.Min(value, MaxWidth) : value); View?.LayoutChanged(); } }
        public int MinWidth { get; set; } = 20;
        public int MaxWidth { get; set; }
        public ColumnSortMode SortMode { get; set; }
        public int GroupIndex { get; set; } = -1;
        public UnboundColumnType UnboundType { get; set; }

        public ColumnSortOrder SortOrder
        {
            get => _sortOrder;
            set { _sortOrder = value; View?.SortInfo.SetColumnSort(this, value); }
        }

        public int SortIndex
        {
            get => View?.SortInfo.IndexOfColumn(this) ?? _sortIndex;
            set { _sortIndex = value; if (value < 0) View?.SortInfo.SetColumnSort(this, ColumnSortOrder.None); }
        }

        internal ColumnSortOrder PendingSortOrder => _sortOrder;
        internal void SetSortOrderSilently(ColumnSortOrder order) => _sortOrder = order;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearanceObject AppearanceCell { get; } = new();
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearanceObject AppearanceHeader { get; } = new();
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public OptionsColumn OptionsColumn { get; } = new();
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public FormatInfo DisplayFormat { get; } = new();
        public RepositoryItem ColumnEdit { get; set; }

        public void BestFit() => View?.BestFitColumn(this);
        public override string ToString() => GetCaption();
    }

    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowGroup { get; set; } = DefaultBoolean.Default;
        public bool AllowShowHide { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ReadOnly { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool ShowCaption { get; set; } = true;
    }

    /// <summary>The columns of a view, found by index, field name or column name.</summary>
    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly ColumnView _view;
        public GridColumnCollection(ColumnView view) { _view = view; }

        public GridColumn this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName);
        public GridColumn ColumnByFieldName(string fieldName) => this[fieldName];
        public GridColumn ColumnByName(string name) => this.FirstOrDefault(c => c.Name == name);

        public GridColumn AddField(string fieldName)
        {
            var column = new GridColumn { FieldName = fieldName, Caption = fieldName };
            Add(column);
            return column;
        }

        public GridColumn AddVisible(string fieldName) { var c = AddField(fieldName); c.Visible = true; return c; }
        public void AddRange(GridColumn[] columns) { foreach (var column in columns) Add(column); }

        protected override void InsertItem(int index, GridColumn item)
        {
            base.InsertItem(index, item);
            item.View = _view;
            if (item.PendingSortOrder != ColumnSortOrder.None) _view.SortInfo.SetColumnSort(item, item.PendingSortOrder);
            _view.OnColumnVisibilityChanged();
        }

        protected override void RemoveItem(int index)
        {
            var item = this[index];
            _view.SortInfo.SetColumnSort(item, ColumnSortOrder.None);
            base.RemoveItem(index);
            item.View = null;
            _view.OnColumnVisibilityChanged();
        }

        protected override void ClearItems()
        {
            foreach (var item in this) item.View = null;
            base.ClearItems();
            _view.SortInfo.Clear();
            _view.OnColumnVisibilityChanged();
        }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
        public GridColumn Column { get; }
        public ColumnSortOrder SortOrder { get; }
    }

    /// <summary>The sorted columns of a view in sort order; a change re-sorts the rows.</summary>
    public class GridColumnSortInfoCollection : Collection<GridColumnSortInfo>
    {
        private readonly ColumnView _view;
        public GridColumnSortInfoCollection(ColumnView view) { _view = view; }

        public void AddRange(GridColumnSortInfo[] infos) { foreach (var info in infos) Add(info); }
        public void ClearSorting() => Clear();
        public int IndexOfColumn(GridColumn column) => this.Select((s, i) => (s, i)).Where(x => x.s.Column == column).Select(x => x.i).DefaultIfEmpty(-1).First();

        internal void SetColumnSort(GridColumn column, ColumnSortOrder order)
        {
            int index = IndexOfColumn(column);
            if (order == ColumnSortOrder.None) { if (index >= 0) RemoveAt(index); return; }
            if (index >= 0) this[index] = new GridColumnSortInfo(column, order);
            else Add(new GridColumnSortInfo(column, order));
        }

        protected override void InsertItem(int index, GridColumnSortInfo item)
        {
            int existing = IndexOfColumn(item.Column);
            if (existing >= 0) { base.RemoveItem(existing); if (existing < index) index--; }
            base.InsertItem(index, item);
            item.Column?.SetSortOrderSilently(item.SortOrder);
            _view.OnSortChanged();
        }

        protected override void SetItem(int index, GridColumnSortInfo item)
        {
            base.SetItem(index, item);
            item.Column?.SetSortOrderSilently(item.SortOrder);
            _view.OnSortChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Column?.SetSortOrderSilently(ColumnSortOrder.None);
            base.RemoveItem(index);
            _view.OnSortChanged();
        }

        protected override void ClearItems()
        {
            foreach (var item in this) item.Column?.SetSortOrderSilently(ColumnSortOrder.None);
            base.ClearItems();
            _view.OnSortChanged();
        }
    }
}

namespace DevExpress.XtraGrid.Internal
{
    using DevExpress.XtraGrid.Columns;

    public enum GridColumnIDataColumnInfoWrapperEnum { General, UsedForFilterStringOnly, ExpressionEditor }

    /// <summary>A column as the find panel and filter editors see it.</summary>
    public class GridColumnIDataColumnInfoWrapper : IDataColumnInfo
    {
        public GridColumnIDataColumnInfoWrapper(GridColumn column) : this(column, GridColumnIDataColumnInfoWrapperEnum.General) { }
        public GridColumnIDataColumnInfoWrapper(GridColumn column, GridColumnIDataColumnInfoWrapperEnum kind) { Column = column; Kind = kind; }

        public GridColumn Column { get; }
        public GridColumnIDataColumnInfoWrapperEnum Kind { get; }
        public string Caption => Column.GetCaption();
        public string FieldName => Column.FieldName;
        public Type FieldType => Column.ColumnType;
        public string Name => Column.Name;
    }
}
