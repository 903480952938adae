// Stand-in for DevExpress.XtraVerticalGrid (DevExpress WinForms, paid): the vertical grid and property grid as a System.Windows.Forms control. Each property of the selected object is a row
// (header left, value right), grouped under category rows; a click on a value edits it in place (text box, drop-down list of standard values, or a toggle for booleans).
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Internal;
using DevExpress.XtraVerticalGrid.Painters;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraVerticalGrid.ViewInfo;

namespace DevExpress.XtraVerticalGrid
{
    public enum PropertySort { NoSort, Alphabetical, Categorized, CategorizedAlphabetical }

    public class VGridOptionsView
    {
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
        public bool ShowRootCategories { get; set; } = true;
        public bool ShowCollapseButtons { get; set; } = true;
        public DefaultBoolean AllowReadOnlyRowAppearance { get; set; } = DefaultBoolean.Default;
    }

    public class VGridOptionsBehavior
    {
        public bool ResizeRowHeaders { get; set; } = true;
        public bool ResizeRowValues { get; set; } = true;
        public bool Editable { get; set; } = true;
    }

    /// <summary>A grid of rows, each with a header cell and a value cell; lays out in a view info and draws through a painter.</summary>
    public class VGridControlBase : BaseControl, ISupportInitialize
    {
        private BaseViewInfo _viewInfo;
        private VGridPainter _painter;
        private BaseRow _focusedRow;
        private Control _editor;
        private BorderStyles _borderStyle = BorderStyles.Default;

        public VGridControlBase()
        {
            Rows = new VGridRows(this);
            SetStyle(ControlStyles.Selectable, true);
            TabStop = true;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public VGridRows Rows { get; }
        public VGridOptionsView OptionsView { get; } = new();
        public VGridOptionsBehavior OptionsBehavior { get; } = new();
        public AppearanceObject Appearance { get; } = new();
        public int RowHeaderWidth { get; set; } = 100;
        public int RecordWidth { get; set; } = 100;
        public BorderStyles BorderStyle { get => _borderStyle; set { _borderStyle = value; Invalidate(); } }
        public event CellValueChangedEventHandler CellValueChanged;
        public event EventHandler FocusedRowChanged;

        /// <summary>Heights of the laid-out rows, by row (read through reflection by callers that size the grid to its rows).</summary>
        internal AutoHeightsStore AutoHeights { get; } = new();

        public BaseRow FocusedRow
        {
            get => _focusedRow;
            set
            {
                if (ReferenceEquals(_focusedRow, value)) return;
                CloseEditor();
                _focusedRow = value;
                Invalidate();
                FocusedRowChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public BaseRow GetRowByFieldName(string fieldName) => Rows.All().FirstOrDefault(r => r.Properties.FieldName == fieldName);
        public BaseRow GetRowByCaption(string caption) => Rows.All().FirstOrDefault(r => r.Properties.Caption == caption);

        protected BaseViewInfo ViewInfo => _viewInfo ??= CreateViewInfo(false);
        protected VGridPainter Painter => _painter ??= CreatePainterCore(new PaintEventHelper(this));
        protected virtual VGridPainter CreatePainterCore(PaintEventHelper eventHelper) => new VGridPainter(eventHelper);
        protected virtual BaseViewInfo CreateViewInfo(bool isPrinting) => new BaseViewInfo(this, CreateViewInfoHelper());
        protected virtual VGridViewInfoHelper CreateViewInfoHelper() => new VGridViewInfoHelper(this);

        /// <summary>The editor view info of a row's value cell, from the row's repository item (a text item when it has none).</summary>
        protected virtual BaseEditViewInfo CreateEditorViewInfo(RowProperties properties, int recordIndex) => (properties.RowEdit ?? new RepositoryItemTextEdit()).CreateViewInfo();
        internal BaseEditViewInfo GetEditorViewInfo(RowProperties properties) => CreateEditorViewInfo(properties, 0);

        /// <summary>The value a row shows; the base grid keeps values in the row properties.</summary>
        protected internal virtual object GetCellValue(BaseRow row) => row.Properties.Value;
        protected internal virtual bool SetCellValue(BaseRow row, object value) { row.Properties.Value = value; return true; }
        protected internal virtual bool IsRowReadOnly(BaseRow row) => row.Properties.ReadOnly || !OptionsBehavior.Editable;
        protected internal virtual TypeConverter GetConverter(BaseRow row) => TypeDescriptor.GetConverter(row.Properties.RowType ?? typeof(string));

        public string GetDisplayText(BaseRow row)
        {
            var value = GetCellValue(row);
            if (row.Properties.RowEdit != null) return row.Properties.RowEdit.GetDisplayText(value);
            try { return value == null ? string.Empty : GetConverter(row).ConvertToString(value) ?? string.Empty; }
            catch (NotSupportedException) { return value?.ToString() ?? string.Empty; }
        }

        protected internal virtual void RaiseCustomDrawRowHeaderCell(CustomDrawRowHeaderCellEventArgs e) => CustomDrawRowHeaderCell?.Invoke(this, e);
        protected internal virtual void RaiseCustomDrawRowHeaderIndent(CustomDrawRowHeaderIndentEventArgs e) => CustomDrawRowHeaderIndent?.Invoke(this, e);
        protected internal virtual void RaiseCellValueChanged(CellValueChangedEventArgs e) => CellValueChanged?.Invoke(this, e);
        public event CustomDrawRowHeaderCellEventHandler CustomDrawRowHeaderCell;
        public event CustomDrawRowHeaderIndentEventHandler CustomDrawRowHeaderIndent;

        public void BeginInit() { }
        public void EndInit() => LayoutChanged();
        public override void LayoutChanged() { _viewInfo?.Reset(); base.LayoutChanged(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            using var cache = new GraphicsCache(e);
            ViewInfo.Calc(e.Graphics, ClientRectangle);
            Painter.DrawRows(cache, ViewInfo);
            if (BorderStyle != BorderStyles.NoBorder) ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            base.OnPaint(e);
        }

        /// <summary>A click focuses the row; a click on a value cell starts editing it (booleans toggle); a click on a category expands or collapses it.</summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (CanFocus) Focus();
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            var hit = ViewInfo.CalcHitInfo(e.Location);
            if (hit == null) return;
            FocusedRow = hit.Row;
            if (hit.Row is CategoryRow) { hit.Row.Expanded = !hit.Row.Expanded; LayoutChanged(); return; }
            if (hit.InValue) ShowEditor();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            var rows = ViewInfo.RowsInfo.Select(r => r.Row).ToList();
            int index = rows.IndexOf(FocusedRow);
            if (e.KeyCode == Keys.Down && index + 1 < rows.Count) { FocusedRow = rows[index + 1]; e.Handled = true; }
            else if (e.KeyCode == Keys.Up && index > 0) { FocusedRow = rows[index - 1]; e.Handled = true; }
            else if ((e.KeyCode == Keys.Enter || e.KeyCode == Keys.F2 || e.KeyCode == Keys.Space) && FocusedRow != null) { ShowEditor(); e.Handled = true; }
        }

        protected override bool IsInputKey(Keys keyData) => (keyData & Keys.KeyCode) is Keys.Up or Keys.Down or Keys.Enter || base.IsInputKey(keyData);

        /// <summary>Edits the focused row's value in place.</summary>
        public void ShowEditor()
        {
            var row = FocusedRow;
            if (row == null || row is CategoryRow || IsRowReadOnly(row)) return;
            var info = ViewInfo.RowsInfo.FirstOrDefault(r => r.Row == row);
            if (info == null) return;
            var type = Nullable.GetUnderlyingType(row.Properties.RowType ?? typeof(string)) ?? row.Properties.RowType ?? typeof(string);
            if (type == typeof(bool)) { PostValue(row, !(GetCellValue(row) is true)); return; }
            CloseEditor();
            var converter = GetConverter(row);
            var bounds = Rectangle.Inflate(info.ValueRect, -1, -1);
            if (converter.GetStandardValuesSupported() && converter.GetStandardValuesExclusive())
            {
                var combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Bounds = bounds, Font = Font };
                foreach (var value in converter.GetStandardValues()) combo.Items.Add(value);
                combo.SelectedItem = GetCellValue(row);
                combo.SelectionChangeCommitted += (s, e) => PostValue(row, combo.SelectedItem);
                _editor = combo;
            }
            else
            {
                var text = new TextBox { Bounds = bounds, Font = Font, BorderStyle = System.Windows.Forms.BorderStyle.None, Text = GetDisplayText(row) };
                text.KeyDown += (s, e) =>
                {
                    if (e.KeyCode == Keys.Enter) { e.Handled = e.SuppressKeyPress = true; PostText(row, text.Text); CloseEditor(); Focus(); }
                    else if (e.KeyCode == Keys.Escape) { e.Handled = e.SuppressKeyPress = true; CloseEditor(); Focus(); }
                };
                text.LostFocus += (s, e) => { if (ReferenceEquals(_editor, text)) { PostText(row, text.Text); CloseEditor(); } };
                _editor = text;
            }
            Controls.Add(_editor);
            _editor.Focus();
        }

        public Control ActiveEditor => _editor;

        public void CloseEditor()
        {
            var editor = _editor;
            if (editor == null) return;
            _editor = null;
            Controls.Remove(editor);
            editor.Dispose();
        }

        private void PostText(BaseRow row, string text)
        {
            object value;
            try { value = GetConverter(row).ConvertFromString(text); }
            catch (Exception ex) when (ex is NotSupportedException or FormatException or ArgumentException || ex.InnerException is FormatException) { return; }
            PostValue(row, value);
        }

        /// <summary>Writes a value into the row and raises CellValueChanged when it changed.</summary>
        protected void PostValue(BaseRow row, object value)
        {
            if (Equals(GetCellValue(row), value) || !SetCellValue(row, value)) return;
            LayoutChanged();
            RaiseCellValueChanged(new CellValueChangedEventArgs(row, 0, value));
        }
    }

    public class VGridControl : VGridControlBase { }

    /// <summary>Shows the properties of the selected object as rows (categories from CategoryAttribute when ShowRootCategories is on).</summary>
    public class PropertyGridControl : VGridControlBase
    {
        private object _selectedObject;

        public event CustomPropertyDescriptorsEventHandler CustomPropertyDescriptors;
        public PropertySort PropertySort { get; set; } = PropertySort.Categorized;

        public object SelectedObject
        {
            get => _selectedObject;
            set { _selectedObject = value; RetrieveFields(); }
        }

        public void RetrieveFields()
        {
            CloseEditor();
            Rows.Clear();
            if (_selectedObject == null) { LayoutChanged(); return; }
            var args = new CustomPropertyDescriptorsEventArgs(_selectedObject, TypeDescriptor.GetProperties(_selectedObject, new Attribute[] { BrowsableAttribute.Yes }));
            CustomPropertyDescriptors?.Invoke(this, args);
            var properties = args.Properties.Cast<PropertyDescriptor>();
            if (PropertySort is PropertySort.Alphabetical or PropertySort.CategorizedAlphabetical) properties = properties.OrderBy(p => p.DisplayName, StringComparer.CurrentCulture);
            var categories = new Dictionary<string, CategoryRow>();
            foreach (var property in properties)
            {
                var row = new PGridEditorRow(property);
                if (OptionsView.ShowRootCategories && PropertySort != PropertySort.Alphabetical && PropertySort != PropertySort.NoSort)
                {
                    var name = property.Category ?? "Misc";
                    if (!categories.TryGetValue(name, out var category)) Rows.Add(categories[name] = category = new CategoryRow(name));
                    category.ChildRows.Add(row);
                }
                else Rows.Add(row);
            }
            FocusedRow = Rows.All().FirstOrDefault(r => r is not CategoryRow);
            LayoutChanged();
        }

        protected internal override object GetCellValue(BaseRow row) => row is PGridEditorRow p && _selectedObject != null ? p.Descriptor.GetValue(_selectedObject) : base.GetCellValue(row);
        protected internal override bool IsRowReadOnly(BaseRow row) => base.IsRowReadOnly(row) || row is PGridEditorRow p && p.Descriptor.IsReadOnly;
        protected internal override TypeConverter GetConverter(BaseRow row) => row is PGridEditorRow p ? p.Descriptor.Converter : base.GetConverter(row);

        protected internal override bool SetCellValue(BaseRow row, object value)
        {
            if (row is not PGridEditorRow p || _selectedObject == null) return base.SetCellValue(row, value);
            p.Descriptor.SetValue(_selectedObject, value);
            return true;
        }
    }
}

namespace DevExpress.XtraVerticalGrid.Rows
{
    /// <summary>Settings of a row: which field it shows, its caption, editor and value.</summary>
    public class RowProperties
    {
        public RowProperties(BaseRow row) { Row = row; }
        public BaseRow Row { get; }
        public string FieldName { get; set; } = string.Empty;
        public string Caption { get; set; } = string.Empty;
        public Type RowType { get; set; }
        public object Value { get; set; }
        public bool ReadOnly { get; set; }
        public RepositoryItem RowEdit { get; set; }
        public string GetTextCaption() => string.IsNullOrEmpty(Caption) ? FieldName : Caption;
    }

    public class BaseRow
    {
        public BaseRow() { Properties = new RowProperties(this); ChildRows = new VGridRows(null); }
        public RowProperties Properties { get; }
        public VGridRows ChildRows { get; }
        public string Name { get; set; } = string.Empty;
        public bool Visible { get; set; } = true;
        public bool Expanded { get; set; } = true;
        public int Height { get; set; } = -1;
        public object Tag { get; set; }
        internal VGridControlBase Grid { get; set; }
        public bool IsFocused => Grid != null && ReferenceEquals(Grid.FocusedRow, this);
        public bool IsSelected => IsFocused;
        public bool HasChildren => ChildRows.Count > 0;
    }

    public class EditorRow : BaseRow
    {
        public EditorRow() { }
        public EditorRow(string fieldName) { Properties.FieldName = fieldName; }
    }

    public class CategoryRow : BaseRow
    {
        public CategoryRow() { }
        public CategoryRow(string caption) { Properties.Caption = caption; }
    }

    /// <summary>A property grid row bound to one property of the selected object.</summary>
    public class PGridEditorRow : EditorRow
    {
        public PGridEditorRow(PropertyDescriptor descriptor) : base(descriptor.Name)
        {
            Descriptor = descriptor;
            Properties.Caption = descriptor.DisplayName;
            Properties.RowType = descriptor.PropertyType;
            Properties.ReadOnly = descriptor.IsReadOnly;
        }

        public PropertyDescriptor Descriptor { get; }
    }

    public class VGridRows : Collection<BaseRow>
    {
        private readonly VGridControlBase _grid;
        public VGridRows(VGridControlBase grid) { _grid = grid; }
        public void AddRange(BaseRow[] rows) { foreach (var row in rows) Add(row); }

        /// <summary>These rows and all their child rows, depth first.</summary>
        public IEnumerable<BaseRow> All() => this.SelectMany(r => new[] { r }.Concat(r.ChildRows.All()));

        protected override void InsertItem(int index, BaseRow item)
        {
            base.InsertItem(index, item);
            if (_grid != null) foreach (var row in new[] { item }.Concat(item.ChildRows.All())) row.Grid = _grid;
            _grid?.LayoutChanged();
        }

        protected override void ClearItems() { base.ClearItems(); _grid?.LayoutChanged(); }
    }
}

namespace DevExpress.XtraVerticalGrid.Internal
{
    /// <summary>The heights of the laid-out rows.</summary>
    public class AutoHeightsStore
    {
        private readonly Dictionary<BaseRow, int?> autoHeights = new();
        public int? this[BaseRow row] => autoHeights.TryGetValue(row, out var height) ? height : null;
        internal void Clear() => autoHeights.Clear();
        internal void Set(BaseRow row, int height) => autoHeights[row] = height;
    }
}

namespace DevExpress.XtraVerticalGrid.Events
{
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(BaseRow row, int recordIndex, object value) { Row = row; RecordIndex = recordIndex; Value = value; }
        public BaseRow Row { get; }
        public int RecordIndex { get; }
        public object Value { get; }
    }

    public delegate void CustomPropertyDescriptorsEventHandler(object sender, CustomPropertyDescriptorsEventArgs e);
    public class CustomPropertyDescriptorsEventArgs : EventArgs
    {
        public CustomPropertyDescriptorsEventArgs(object source, PropertyDescriptorCollection properties) { Source = source; Properties = properties; }
        public object Source { get; }
        public PropertyDescriptorCollection Properties { get; set; }
        public ITypeDescriptorContext Context => null;
    }

    public class CustomDrawRowEventArgs : EventArgs
    {
        public CustomDrawRowEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, BaseRow row) { Cache = cache; Bounds = bounds; Appearance = appearance; Row = row; }
        public GraphicsCache Cache { get; }
        public Graphics Graphics => Cache.Graphics;
        public Rectangle Bounds { get; }
        public AppearanceObject Appearance { get; }
        public BaseRow Row { get; }
        public bool Handled { get; set; }
    }

    public delegate void CustomDrawRowHeaderCellEventHandler(object sender, CustomDrawRowHeaderCellEventArgs e);
    public class CustomDrawRowHeaderCellEventArgs : CustomDrawRowEventArgs
    {
        public CustomDrawRowHeaderCellEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, BaseRow row, string caption) : base(cache, bounds, appearance, row) { Caption = caption; }
        public string Caption { get; set; }
        public bool Focused => Row.IsFocused;
        public bool Selected => Row.IsSelected;
    }

    public delegate void CustomDrawRowHeaderIndentEventHandler(object sender, CustomDrawRowHeaderIndentEventArgs e);
    public class CustomDrawRowHeaderIndentEventArgs : CustomDrawRowEventArgs
    {
        public CustomDrawRowHeaderIndentEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, BaseRow row) : base(cache, bounds, appearance, row) { }
    }
}

namespace DevExpress.XtraVerticalGrid.ViewInfo
{
    /// <summary>Measures rows.</summary>
    public class VGridViewInfoHelper
    {
        public VGridViewInfoHelper(VGridControlBase grid) { Grid = grid; }
        public VGridControlBase Grid { get; }
        public virtual int CalcRowHeight(Graphics g, BaseRow row) => row.Height > 0 ? row.Height : (int)Math.Ceiling(g.MeasureString("Wg", Grid.Font).Height) + 6;
    }

    public class RowViewInfo
    {
        public RowViewInfo(BaseRow row, int level, Rectangle bounds, Rectangle indentRect, Rectangle headerRect, Rectangle valueRect) { Row = row; Level = level; Bounds = bounds; IndentRect = indentRect; HeaderRect = headerRect; ValueRect = valueRect; }
        public BaseRow Row { get; }
        public int Level { get; }
        public Rectangle Bounds { get; }
        public Rectangle IndentRect { get; }
        public Rectangle HeaderRect { get; }
        public Rectangle ValueRect { get; }
        public BaseEditViewInfo EditorViewInfo { get; set; }
    }

    public class VGridHitInfo
    {
        public VGridHitInfo(BaseRow row, bool inValue) { Row = row; InValue = inValue; }
        public BaseRow Row { get; }
        public bool InValue { get; }
        public bool InHeader => !InValue;
    }

    /// <summary>Layout of the visible rows: indent, header and value rectangles, top to bottom.</summary>
    public class BaseViewInfo
    {
        public BaseViewInfo(VGridControlBase grid, VGridViewInfoHelper helper) { Grid = grid; Helper = helper; }
        public VGridControlBase Grid { get; }
        public VGridViewInfoHelper Helper { get; }
        public List<RowViewInfo> RowsInfo { get; } = new();
        public Rectangle Bounds { get; private set; }
        public void Reset() => RowsInfo.Clear();

        public virtual void Calc(Graphics g, Rectangle bounds)
        {
            Bounds = bounds;
            RowsInfo.Clear();
            Grid.AutoHeights.Clear();
            int y = bounds.Y + 1;
            void Add(IEnumerable<BaseRow> rows, int level)
            {
                foreach (var row in rows.Where(r => r.Visible))
                {
                    int height = Helper.CalcRowHeight(g, row);
                    int indent = 12 + level * 12;
                    var rowBounds = new Rectangle(bounds.X + 1, y, bounds.Width - 2, height);
                    var headerWidth = row is CategoryRow ? rowBounds.Width - indent : Math.Min(Grid.RowHeaderWidth, Math.Max(0, (rowBounds.Width - indent) / 2));
                    var info = new RowViewInfo(row, level, rowBounds, new Rectangle(rowBounds.X, y, indent, height), new Rectangle(rowBounds.X + indent, y, headerWidth, height),
                        row is CategoryRow ? Rectangle.Empty : new Rectangle(rowBounds.X + indent + headerWidth, y, Math.Max(0, rowBounds.Right - rowBounds.X - indent - headerWidth), height));
                    if (row is not CategoryRow) info.EditorViewInfo = Grid.GetEditorViewInfo(row.Properties);
                    RowsInfo.Add(info);
                    Grid.AutoHeights.Set(row, height);
                    y += height + 1;
                    if (row.Expanded) Add(row.ChildRows, row is CategoryRow ? level : level + 1);
                }
            }
            Add(Grid.Rows, 0);
        }

        public VGridHitInfo CalcHitInfo(Point point)
        {
            var info = RowsInfo.FirstOrDefault(r => r.Bounds.Contains(point));
            return info == null ? null : new VGridHitInfo(info.Row, info.ValueRect.Contains(point));
        }
    }
}

namespace DevExpress.XtraVerticalGrid.Painters
{
    /// <summary>Lets a painter reach the grid's custom-draw events.</summary>
    public class PaintEventHelper
    {
        public PaintEventHelper(VGridControlBase grid) { Grid = grid; }
        public VGridControlBase Grid { get; }
        public void CustomDrawRowHeaderCell(CustomDrawRowHeaderCellEventArgs e) => Grid.RaiseCustomDrawRowHeaderCell(e);
        public void CustomDrawRowHeaderIndent(CustomDrawRowHeaderIndentEventArgs e) => Grid.RaiseCustomDrawRowHeaderIndent(e);
    }

    /// <summary>Draws rows: indent, header caption and value text, with grid lines.</summary>
    public class VGridPainter
    {
        public VGridPainter(PaintEventHelper eventHelper) { EventHelper = eventHelper; }
        public PaintEventHelper EventHelper { get; }

        public virtual void DrawRows(GraphicsCache cache, BaseViewInfo viewInfo)
        {
            var grid = EventHelper.Grid;
            cache.FillRectangle(grid.Appearance.Options.UseBackColor ? grid.Appearance.BackColor : SystemColors.Window, viewInfo.Bounds);
            var line = cache.GetPen(SystemColors.ControlLight);
            foreach (var info in viewInfo.RowsInfo)
            {
                var row = info.Row;
                var headerAppearance = new AppearanceObject { BackColor = row is CategoryRow ? SystemColors.ControlLight : SystemColors.Control, ForeColor = SystemColors.ControlText, Font = row is CategoryRow ? cache.GetFont(grid.Font, FontStyle.Bold) : grid.Font };
                var indent = new CustomDrawRowHeaderIndentEventArgs(cache, info.IndentRect, (AppearanceObject)headerAppearance.Clone(), row);
                EventHelper.CustomDrawRowHeaderIndent(indent);
                if (!indent.Handled) indent.Appearance.FillRectangle(cache, info.IndentRect);
                var header = new CustomDrawRowHeaderCellEventArgs(cache, info.HeaderRect, headerAppearance, row, row.Properties.GetTextCaption());
                EventHelper.CustomDrawRowHeaderCell(header);
                if (!header.Handled)
                {
                    header.Appearance.FillRectangle(cache, info.HeaderRect);
                    var format = new StringFormat { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap };
                    cache.DrawString(header.Caption, header.Appearance.GetFont(), header.Appearance.GetForeColor(), Rectangle.Inflate(info.HeaderRect, -3, 0), format);
                }
                if (row is not CategoryRow)
                {
                    bool readOnly = grid.IsRowReadOnly(row) && grid.OptionsView.AllowReadOnlyRowAppearance == DefaultBoolean.True;
                    var format = new StringFormat { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap };
                    cache.DrawString(grid.GetDisplayText(row), grid.Font, readOnly ? SystemColors.GrayText : SystemColors.WindowText, Rectangle.Inflate(info.ValueRect, -3, 0), format);
                    if (grid.OptionsView.ShowVertLines) cache.DrawLine(line, new Point(info.ValueRect.X - 1, info.Bounds.Y), new Point(info.ValueRect.X - 1, info.Bounds.Bottom));
                }
                if (grid.OptionsView.ShowHorzLines) cache.DrawLine(line, new Point(info.Bounds.X, info.Bounds.Bottom), new Point(info.Bounds.Right, info.Bounds.Bottom));
            }
        }
    }
}
