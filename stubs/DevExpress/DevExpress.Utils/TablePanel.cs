// Stand-in for DevExpress.Utils.Layout.TablePanel: a panel that lays its child controls out in
// rows and columns (absolute, relative, auto-sized and separator rows; rows can be hidden).
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace DevExpress.Utils.Layout
{
    /// <summary>Size types of rows and columns (AutoSized, Percent and Share are the other names the callers give
    /// AutoSize and Relative; AbsoluteMinSize is an absolute size that grows to the auto size of its contents).</summary>
    public enum TablePanelEntityStyle { Relative, Absolute, AutoSize, Separator, AbsoluteMinSize, Auto = AutoSize, AutoSized = AutoSize, Percent = Relative, Share = Relative }

    public abstract class TablePanelEntity
    {
        private bool _visible = true;
        protected TablePanelEntity() { }
        protected TablePanelEntity(TablePanelEntityStyle style, float size) { Style = style; Size = size; }
        public TablePanelEntityStyle Style { get; set; }
        protected float Size { get; set; }
        public bool Visible { get => _visible; set { _visible = value; Owner?.PerformLayout(); } }
        internal TablePanel Owner { get; set; }
    }

    public class TablePanelRow : TablePanelEntity
    {
        public TablePanelRow() { }
        public TablePanelRow(TablePanelEntityStyle style, float height) : base(style, height) { }
        public float Height { get => Size; set { Size = value; Owner?.PerformLayout(); } }
    }

    public class TablePanelColumn : TablePanelEntity
    {
        public TablePanelColumn() { }
        public TablePanelColumn(TablePanelEntityStyle style, float width) : base(style, width) { }
        public float Width { get => Size; set { Size = value; Owner?.PerformLayout(); } }
    }

    public class TablePanelEntityCollection<T> : DevExpress.Utils.Base.XtraCollection<T> where T : TablePanelEntity
    {
        private readonly TablePanel _owner;
        internal TablePanelEntityCollection(TablePanel owner) { _owner = owner; }
        protected override void InsertItem(int index, T item) { item.Owner = _owner; base.InsertItem(index, item); _owner.PerformLayout(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); _owner.PerformLayout(); }

        /// <summary>Removes the row or column; <paramref name="shiftControls"/> moves the controls after it back by one,
        /// <paramref name="removeControls"/> takes the controls in it off the panel.</summary>
        public void RemoveAt(int index, bool shiftControls, bool removeControls)
        {
            _owner.OnEntityRemoving(index, typeof(T) == typeof(TablePanelRow), shiftControls, removeControls);
            RemoveAt(index);
        }
    }

    public class TablePanelOptions
    {
        public bool UseDefaultPaddings { get; set; } = true;
    }

    /// <summary>Panel with a grid of rows and columns; each child sits in the cell set by SetRow/SetColumn.</summary>
    public class TablePanel : XtraLayoutPanelBase, ISupportLookAndFeel, ISupportInitialize
    {
        public void BeginInit() => SuspendLayout();
        public void EndInit() => ResumeLayout(true);

        private readonly Dictionary<Control, (int row, int column, int rowSpan, int columnSpan)> _cells = new();
        private UserLookAndFeel _lookAndFeel;

        public TablePanel()
        {
            Rows = new TablePanelEntityCollection<TablePanelRow>(this);
            Columns = new TablePanelEntityCollection<TablePanelColumn>(this);
            // As the panel it stood on before: no scrolling unless asked, not a tab stop, transparent colours allowed.
            AutoScroll = false; TabStop = false;
            SetStyle(ControlStyles.Selectable, false); SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public TablePanelEntityCollection<TablePanelRow> Rows { get; }
        public TablePanelEntityCollection<TablePanelColumn> Columns { get; }
        public AppearanceObject Appearance { get; } = new();
        public bool UseSkinIndents { get; set; } = true;
        /// <summary>The panel's options as the designer sets them (this stand-in adds no default paddings of its own).</summary>
        public TablePanelOptions Options { get; } = new();
        public DefaultBoolean ShowGrid { get; set; } = DefaultBoolean.Default;
        public UserLookAndFeel LookAndFeel => _lookAndFeel ??= new ControlUserLookAndFeel(this);
        bool ISupportLookAndFeel.IgnoreChildren => false;

        public int GetRow(Control control) => _cells.TryGetValue(control, out var c) ? c.row : 0;
        public int GetColumn(Control control) => _cells.TryGetValue(control, out var c) ? c.column : 0;
        public int GetRowSpan(Control control) => _cells.TryGetValue(control, out var c) ? c.rowSpan : 1;
        public int GetColumnSpan(Control control) => _cells.TryGetValue(control, out var c) ? c.columnSpan : 1;
        public void SetRow(Control control, int row) { var c = Cell(control); _cells[control] = (row, c.column, c.rowSpan, c.columnSpan); PerformLayout(); }
        public void SetColumn(Control control, int column) { var c = Cell(control); _cells[control] = (c.row, column, c.rowSpan, c.columnSpan); PerformLayout(); }
        public void SetRowSpan(Control control, int span) { var c = Cell(control); _cells[control] = (c.row, c.column, Math.Max(1, span), c.columnSpan); PerformLayout(); }
        public void SetColumnSpan(Control control, int span) { var c = Cell(control); _cells[control] = (c.row, c.column, c.rowSpan, Math.Max(1, span)); PerformLayout(); }
        public void SetCell(Control control, int row, int column) { var c = Cell(control); _cells[control] = (row, column, c.rowSpan, c.columnSpan); PerformLayout(); }
        private (int row, int column, int rowSpan, int columnSpan) Cell(Control control) => _cells.TryGetValue(control, out var c) ? c : (0, 0, 1, 1);

        protected override void OnControlRemoved(ControlEventArgs e) { _cells.Remove(e.Control); base.OnControlRemoved(e); }

        internal void OnEntityRemoving(int index, bool row, bool shiftControls, bool removeControls)
        {
            foreach (var pair in _cells.ToList())
            {
                var position = row ? pair.Value.row : pair.Value.column;
                if (position == index && removeControls) Controls.Remove(pair.Key);
                else if (position > index && shiftControls)
                    _cells[pair.Key] = row ? (pair.Value.row - 1, pair.Value.column, pair.Value.rowSpan, pair.Value.columnSpan)
                                           : (pair.Value.row, pair.Value.column - 1, pair.Value.rowSpan, pair.Value.columnSpan);
            }
        }

        /// <summary>Sizes of the rows or columns: absolute and auto-size first, relative ones share the rest.</summary>
        private int[] CalcSizes(IList<TablePanelEntity> entities, int available, bool rows)
        {
            var sizes = new int[entities.Count];
            var relativeTotal = 0f;
            for (var i = 0; i < entities.Count; i++)
            {
                var e = entities[i];
                if (!e.Visible) continue;
                var value = rows ? ((TablePanelRow)e).Height : ((TablePanelColumn)e).Width;
                switch (e.Style)
                {
                    case TablePanelEntityStyle.Absolute: sizes[i] = (int)Math.Round(value * DevExpress.Utils.DPI.ControlDpi.Get(this) / 96f); break;
                    case TablePanelEntityStyle.Separator: sizes[i] = (int)Math.Round(20 * DevExpress.Utils.DPI.ControlDpi.Get(this) / 96f); break;
                    case TablePanelEntityStyle.AutoSize:
                    case TablePanelEntityStyle.AbsoluteMinSize:
                        var index = i;
                        sizes[i] = Controls.Cast<Control>().Where(c => c.Visible && (rows ? GetRow(c) : GetColumn(c)) == index)
                            .Select(c => rows ? c.GetPreferredSize(Size.Empty).Height + c.Margin.Vertical : c.GetPreferredSize(Size.Empty).Width + c.Margin.Horizontal)
                            .DefaultIfEmpty(0).Max();
                        if (e.Style == TablePanelEntityStyle.AbsoluteMinSize) sizes[i] = Math.Max(sizes[i], (int)Math.Round(value * DevExpress.Utils.DPI.ControlDpi.Get(this) / 96f));
                        break;
                    default: relativeTotal += value; break;
                }
            }
            var rest = Math.Max(0, available - sizes.Sum());
            for (var i = 0; i < entities.Count; i++)
            {
                var e = entities[i];
                if (e.Visible && e.Style == TablePanelEntityStyle.Relative && relativeTotal > 0)
                    sizes[i] = (int)(rest * (rows ? ((TablePanelRow)e).Height : ((TablePanelColumn)e).Width) / relativeTotal);
            }
            return sizes;
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (Rows == null) return; // a layout the base constructor asks for, before the rows exist
            var area = DisplayRectangle;
            area = new Rectangle(area.X + Padding.Left, area.Y + Padding.Top, Math.Max(0, area.Width - Padding.Horizontal), Math.Max(0, area.Height - Padding.Vertical));
            var columns = Columns.Count == 0 ? new List<TablePanelEntity> { new TablePanelColumn(TablePanelEntityStyle.Relative, 1) } : Columns.Cast<TablePanelEntity>().ToList();
            var rows = Rows.Count == 0 ? new List<TablePanelEntity> { new TablePanelRow(TablePanelEntityStyle.Relative, 1) } : Rows.Cast<TablePanelEntity>().ToList();
            var widths = CalcSizes(columns, area.Width, false);
            var heights = CalcSizes(rows, area.Height, true);
            foreach (Control control in Controls)
            {
                var (row, column, rowSpan, columnSpan) = Cell(control);
                row = Math.Min(row, rows.Count - 1); column = Math.Min(column, columns.Count - 1);
                var x = area.X + widths.Take(column).Sum();
                var y = area.Y + heights.Take(row).Sum();
                var w = widths.Skip(column).Take(columnSpan).Sum();
                var h = heights.Skip(row).Take(rowSpan).Sum();
                var cell = new Rectangle(x + control.Margin.Left, y + control.Margin.Top, Math.Max(0, w - control.Margin.Horizontal), Math.Max(0, h - control.Margin.Vertical));
                PlaceInCell(control, cell);
            }
        }

        private static void PlaceInCell(Control control, Rectangle cell)
        {
            if (control.Dock == DockStyle.Fill) { control.Bounds = cell; return; }
            var a = control.Anchor;
            var width = (a & (AnchorStyles.Left | AnchorStyles.Right)) == (AnchorStyles.Left | AnchorStyles.Right) ? cell.Width : Math.Min(control.Width, cell.Width);
            var height = (a & (AnchorStyles.Top | AnchorStyles.Bottom)) == (AnchorStyles.Top | AnchorStyles.Bottom) ? cell.Height : Math.Min(control.Height, cell.Height);
            var x = a.HasFlag(AnchorStyles.Left) ? cell.X : a.HasFlag(AnchorStyles.Right) ? cell.Right - width : cell.X + (cell.Width - width) / 2;
            var y = a.HasFlag(AnchorStyles.Top) ? cell.Y : a.HasFlag(AnchorStyles.Bottom) ? cell.Bottom - height : cell.Y + (cell.Height - height) / 2;
            control.SetBounds(x, y, width, height);
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            if (Rows == null) return base.GetPreferredSize(proposedSize);
            var widths = CalcSizes(Columns.Cast<TablePanelEntity>().ToList(), 0, false);
            var heights = CalcSizes(Rows.Cast<TablePanelEntity>().ToList(), 0, true);
            return new Size(widths.Sum() + Padding.Horizontal, heights.Sum() + Padding.Vertical);
        }
    }
}
