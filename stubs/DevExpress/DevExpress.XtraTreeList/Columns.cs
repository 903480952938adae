// Stand-in for the tree list columns of DevExpress WinForms (TreeListColumn, TreeListColumnCollection): caption, field name, width and visible position of each column.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace DevExpress.XtraTreeList.Columns
{
    public partial class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool FixedWidth { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    /// <summary>A column: the cell values of a node are stored by the column's AbsoluteIndex.</summary>
    [ToolboxItem(false)]
    public class TreeListColumn : Component
    {
        private bool _visible;
        private int _visibleIndex = -1;
        private int _width = 75;

        public TreeList TreeList { get; internal set; }
        public string Name { get; set; } = string.Empty;
        public string Caption { get; set; } = string.Empty;
        public string FieldName { get; set; } = string.Empty;
        public int AbsoluteIndex => TreeList?.Columns.IndexOf(this) ?? -1;
        public int MinWidth { get; set; } = 20;
        public int Width { get => _width; set { _width = value; TreeList?.LayoutChanged(); } }
        public TreeListOptionsColumn OptionsColumn { get; } = new();
        public DevExpress.Utils.AppearanceObject AppearanceCell { get; } = new();
        public DevExpress.Utils.AppearanceObject AppearanceHeader { get; } = new();
        public object ColumnEdit { get; set; }
        public string ToolTip { get; set; }

        /// <summary>Setting Visible gives the column the next free visible position; hiding it drops the position.</summary>
        public bool Visible
        {
            get => _visible;
            set
            {
                if (_visible == value) return;
                _visible = value;
                _visibleIndex = value ? (TreeList?.Columns.Count(c => c != this && c.Visible) ?? 0) : -1;
                TreeList?.LayoutChanged();
            }
        }

        public int VisibleIndex
        {
            get => _visibleIndex;
            set { _visibleIndex = value; _visible = value >= 0; TreeList?.LayoutChanged(); }
        }

        public override string ToString() => string.IsNullOrEmpty(Caption) ? FieldName : Caption;
    }

    public class TreeListColumnCollection : IEnumerable<TreeListColumn>
    {
        private readonly List<TreeListColumn> _items = new();

        public TreeListColumnCollection(TreeList treeList) { TreeList = treeList; }

        public TreeList TreeList { get; }
        public int Count => _items.Count;
        public TreeListColumn this[int index] => index >= 0 && index < _items.Count ? _items[index] : null;
        public TreeListColumn this[string fieldName] => _items.FirstOrDefault(c => c.FieldName == fieldName) ?? _items.FirstOrDefault(c => c.Name == fieldName);

        public int IndexOf(TreeListColumn column) => _items.IndexOf(column);

        public TreeListColumn Add() => Add(new TreeListColumn());

        public TreeListColumn Add(TreeListColumn column)
        {
            column.TreeList = TreeList;
            _items.Add(column);
            TreeList?.LayoutChanged();
            return column;
        }

        public TreeListColumn AddField(string fieldName) => Add(new TreeListColumn { FieldName = fieldName, Caption = fieldName });

        public TreeListColumn AddVisible(string fieldName)
        {
            var column = AddField(fieldName);
            column.Visible = true;
            return column;
        }

        public TreeListColumn AddVisible(string fieldName, string caption)
        {
            var column = AddVisible(fieldName);
            column.Caption = caption;
            return column;
        }

        public void AddRange(TreeListColumn[] columns)
        {
            foreach (var column in columns) Add(column);
        }

        public void Remove(TreeListColumn column) { if (_items.Remove(column)) TreeList?.LayoutChanged(); }
        public void Clear() { _items.Clear(); TreeList?.LayoutChanged(); }

        /// <summary>The visible columns, by visible position.</summary>
        internal List<TreeListColumn> VisibleColumns => _items.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();

        public IEnumerator<TreeListColumn> GetEnumerator() => _items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
