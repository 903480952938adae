// Stand-in for Manina.Windows.Forms.ImageListView of the ImageListView library (written from its
// callers): a scrolling list of image files shown as thumbnails or as detail rows, painted by a
// replaceable renderer, with hover, click/Ctrl-click selection and hit testing.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Manina.Windows.Forms;

public partial class ImageListView : ScrollableControl
{
    // Read by name through reflection by callers that need the current renderer.
    private ImageListViewRenderer mRenderer;
    private View _view = View.Thumbnails;
    private Size _thumbnailSize = new Size(96, 96);
    private ImageListViewColor _colors = ImageListViewColor.Default;
    private int _hoverIndex = -1;
    private int _hotColumnIndex = -1;
    private readonly List<Rectangle> _itemBounds = new();

    public ImageListView()
    {
        SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                 ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.Selectable, true);
        AutoScroll = true;
        Items = new ImageListViewItemCollection(this);
        Columns = new ImageListViewColumnCollection(this);
        SetRenderer(new ImageListViewRenderers.DefaultRenderer());
    }

    /// <summary>Raised when items get selected or unselected.</summary>
    public event EventHandler SelectionChanged;

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ImageListViewItemCollection Items { get; }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ImageListViewColumnCollection Columns { get; }

    [Browsable(false)]
    public IList<ImageListViewItem> SelectedItems => Items.Where(i => i.Selected).ToList();

    [DefaultValue(View.Thumbnails)]
    public View View
    {
        get => _view;
        set { _view = value; updateLayout(); }
    }

    public Size ThumbnailSize
    {
        get => _thumbnailSize;
        set { _thumbnailSize = value; updateLayout(); }
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ImageListViewColor Colors
    {
        get => _colors;
        set { _colors = value ?? ImageListViewColor.Default; Invalidate(); }
    }

    public SortOrder SortOrder { get; set; }

    public bool MultiSelect { get; set; } = true;

    public bool AllowDrag { get; set; }

    public bool ShowCheckBoxes { get; set; }

    public bool ShowFileIcons { get; set; }

    public bool ShellIconFallback { get; set; } = true;

    public long PersistentCacheSize { get; set; }

    public Font GroupHeaderFont { get; set; }

    /// <summary>Font of the column headers of the details view; the control font when null.</summary>
    public Font ColumnHeaderFont { get; set; }

    public BorderStyle BorderStyle { get; set; }

    public Image RatingImage { get; set; }

    public Image EmptyRatingImage { get; set; }

    /// <summary>Shown for items without a file.</summary>
    public Image DefaultImage { get; set; }

    /// <summary>Shown for items whose file cannot be read.</summary>
    public Image ErrorImage { get; set; }

    /// <summary>Replaces the renderer that paints the list.</summary>
    public void SetRenderer(ImageListViewRenderer renderer, bool releaseOldRenderer = false)
    {
        if (renderer == null) throw new ArgumentNullException(nameof(renderer));
        mRenderer = renderer;
        renderer.ImageListView = this;
        updateLayout();
    }

    /// <summary>What lies under a point in client coordinates.</summary>
    public void HitTest(Point pt, out HitInfo hitInfo)
    {
        var headerHeight = mRenderer.MeasureColumnHeaderHeight();
        if (View == View.Details && pt.Y < headerHeight)
        {
            var x = AutoScrollPosition.X;
            var columns = Columns.GetDisplayedColumns();
            for (var i = 0; i < columns.Count; i++)
            {
                if (pt.X >= x && pt.X < x + columns[i].Width)
                {
                    hitInfo = new HitInfo(-1, columns[i].Index);
                    return;
                }

                x += columns[i].Width;
            }

            hitInfo = new HitInfo(-1, -1);
            return;
        }

        for (var i = 0; i < _itemBounds.Count; i++)
        {
            if (GetItemBounds(i).Contains(pt))
            {
                hitInfo = new HitInfo(i, -1);
                return;
            }
        }

        hitInfo = new HitInfo(-1, -1);
    }

    /// <summary>Bounds of an item in client coordinates (scrolled).</summary>
    public Rectangle GetItemBounds(int index)
    {
        if (index < 0 || index >= _itemBounds.Count) return Rectangle.Empty;
        var bounds = _itemBounds[index];
        bounds.Offset(AutoScrollPosition);
        return bounds;
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        mRenderer.DrawBackground(e.Graphics, ClientRectangle);

        for (var i = 0; i < Items.Count; i++)
        {
            var bounds = GetItemBounds(i);
            if (!bounds.IntersectsWith(e.ClipRectangle)) continue;
            mRenderer.DrawItem(e.Graphics, Items[i], getItemState(i), bounds);
        }

        if (View == View.Details)
        {
            var headerHeight = mRenderer.MeasureColumnHeaderHeight();
            var x = AutoScrollPosition.X;
            foreach (var column in Columns.GetDisplayedColumns())
            {
                var state = column.Index == _hotColumnIndex ? ColumnState.Hot : ColumnState.None;
                mRenderer.DrawColumnHeader(e.Graphics, column, state, new Rectangle(x, 0, column.Width, headerHeight));
                x += column.Width;
            }
        }

        base.OnPaint(e);
    }

    protected override void OnResize(EventArgs e)
    {
        base.OnResize(e);
        updateLayout();
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        HitTest(e.Location, out var info);
        if (info.ItemIndex != _hoverIndex || info.ColumnIndex != _hotColumnIndex)
        {
            _hoverIndex = info.ItemIndex;
            _hotColumnIndex = info.ColumnIndex;
            Invalidate();
        }
    }

    protected override void OnMouseLeave(EventArgs e)
    {
        base.OnMouseLeave(e);
        if (_hoverIndex != -1 || _hotColumnIndex != -1)
        {
            _hoverIndex = -1;
            _hotColumnIndex = -1;
            Invalidate();
        }
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown(e);
        Focus();
        HitTest(e.Location, out var info);
        if (!info.ItemHit)
        {
            if (e.Button == MouseButtons.Left) clearSelection();
            return;
        }

        var item = Items[info.ItemIndex];
        if (MultiSelect && (ModifierKeys & Keys.Control) != 0)
        {
            item.Selected = !item.Selected;
        }
        else if (!item.Selected || e.Button == MouseButtons.Left)
        {
            foreach (var other in Items.Where(i => i != item && i.Selected).ToList())
            {
                other.Selected = false;
            }

            item.Selected = true;
        }

        item.Focused = true;
    }

    internal void OnItemSelectionChanged(ImageListViewItem item)
    {
        if (item.Selected && !MultiSelect)
        {
            foreach (var other in Items.Where(i => i != item && i.Selected).ToList())
            {
                other.Selected = false;
            }
        }

        Invalidate();
        OnSelectionChanged(EventArgs.Empty);
    }

    internal void OnItemFocused(ImageListViewItem item)
    {
        foreach (var other in Items.Where(i => i != item && i.Focused).ToList())
        {
            other.Focused = false;
        }
    }

    internal void OnItemsChanged()
    {
        for (var i = 0; i < Items.Count; i++)
        {
            Items[i].Index = i;
            Items[i].ImageListView = this;
        }

        if (_hoverIndex >= Items.Count) _hoverIndex = -1;
        updateLayout();
    }

    private ItemState getItemState(int index)
    {
        var item = Items[index];
        var state = ItemState.None;
        if (!Enabled || !item.Enabled) state |= ItemState.Disabled;
        if (item.Selected) state |= ItemState.Selected;
        if (item.Focused) state |= ItemState.Focused;
        if (index == _hoverIndex) state |= ItemState.Hovered | ItemState.Hot;
        return state;
    }

    private void clearSelection()
    {
        foreach (var item in Items.Where(i => i.Selected).ToList())
        {
            item.Selected = false;
        }
    }

    /// <summary>
    /// Places the items: thumbnails flow left to right and wrap; detail rows stack below the
    /// column header. The renderer may shrink the item area first.
    /// </summary>
    private void updateLayout()
    {
        if (mRenderer == null || Items == null) return;

        _itemBounds.Clear();
        var headerHeight = mRenderer.MeasureColumnHeaderHeight();
        var area = new Rectangle(0, headerHeight, Math.Max(0, ClientSize.Width), Math.Max(0, ClientSize.Height - headerHeight));
        var layoutArgs = new LayoutEventArgs(area);
        mRenderer.OnLayout(layoutArgs);
        area = layoutArgs.ItemAreaBounds;

        var itemSize = mRenderer.MeasureItem(View);
        var margin = mRenderer.MeasureItemMargin(View);
        var cellWidth = Math.Max(1, itemSize.Width + margin.Width);
        var cellHeight = Math.Max(1, itemSize.Height + margin.Height);
        var columns = View == View.Details ? 1 : Math.Max(1, (area.Width + margin.Width) / cellWidth);

        for (var i = 0; i < Items.Count; i++)
        {
            var x = area.Left + (i % columns) * cellWidth;
            var y = area.Top + (i / columns) * cellHeight;
            _itemBounds.Add(new Rectangle(x, y, itemSize.Width, itemSize.Height));
        }

        var rows = (Items.Count + columns - 1) / columns;
        AutoScrollMinSize = new Size(View == View.Details ? itemSize.Width : 0, area.Top + rows * cellHeight);
        Invalidate();
    }

    /// <summary>Result of <see cref="HitTest"/>.</summary>
    public class HitInfo
    {
        internal HitInfo(int itemIndex, int columnIndex)
        {
            ItemIndex = itemIndex;
            ColumnIndex = columnIndex;
        }

        public bool ItemHit => ItemIndex >= 0;

        public int ItemIndex { get; }

        public bool ColumnHit => ColumnIndex >= 0;

        public int ColumnIndex { get; }
    }

    /// <summary>A column of the details view.</summary>
    public class ImageListViewColumnHeader
    {
        public ImageListViewColumnHeader(ColumnType type, string key = null, string text = null, int width = 100)
        {
            Type = type;
            Key = key;
            Text = text ?? type.ToString();
            Width = width;
        }

        public ColumnType Type { get; }

        /// <summary>Key of a custom column's text in the items' SubItems.</summary>
        public string Key { get; }

        public string Text { get; set; }

        public int Width { get; set; }

        public bool Visible { get; set; } = true;

        public int DisplayIndex { get; set; }

        /// <summary>Position in the owner's column list.</summary>
        public int Index { get; internal set; }
    }

    /// <summary>The items of a list; changes re-lay out the list.</summary>
    public class ImageListViewItemCollection : IEnumerable<ImageListViewItem>
    {
        private readonly ImageListView _owner;
        private readonly List<ImageListViewItem> _items = new();

        internal ImageListViewItemCollection(ImageListView owner)
        {
            _owner = owner;
        }

        public int Count => _items.Count;

        public ImageListViewItem this[int index] => _items[index];

        public void Add(ImageListViewItem item)
        {
            _items.Add(item);
            _owner.OnItemsChanged();
        }

        public void Add(string filename) => Add(new ImageListViewItem(filename));

        public void AddRange(IEnumerable<ImageListViewItem> items)
        {
            _items.AddRange(items);
            _owner.OnItemsChanged();
        }

        /// <summary>Adds the items, their thumbnails read through <paramref name="adaptor"/>.</summary>
        public void AddRange(IEnumerable<ImageListViewItem> items, ImageListViewItemAdaptors.FileSystemAdaptor adaptor)
        {
            var list = items.ToList();
            foreach (var item in list) item.Adaptor = adaptor;
            AddRange(list);
        }

        public bool Remove(ImageListViewItem item)
        {
            var removed = _items.Remove(item);
            if (removed)
            {
                item.Index = -1;
                item.ImageListView = null;
                _owner.OnItemsChanged();
            }

            return removed;
        }

        public void Clear()
        {
            _items.Clear();
            _owner.OnItemsChanged();
        }

        public IEnumerator<ImageListViewItem> GetEnumerator() => _items.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The columns of the details view.</summary>
    public class ImageListViewColumnCollection : IEnumerable<ImageListViewColumnHeader>
    {
        private readonly ImageListView _owner;
        private readonly List<ImageListViewColumnHeader> _columns = new();

        internal ImageListViewColumnCollection(ImageListView owner)
        {
            _owner = owner;
            Add(new ImageListViewColumnHeader(ColumnType.Name, text: "Name", width: 200));
            Add(new ImageListViewColumnHeader(ColumnType.FileSize, text: "Size"));
            Add(new ImageListViewColumnHeader(ColumnType.DateModified, text: "Date", width: 140));
        }

        public int Count => _columns.Count;

        public ImageListViewColumnHeader this[int index] => _columns[index];

        public void Add(ColumnType type, int width) => Add(new ImageListViewColumnHeader(type, width: width));

        public void Add(ImageListViewColumnHeader column)
        {
            column.Index = _columns.Count;
            column.DisplayIndex = _columns.Count;
            _columns.Add(column);
            _owner.Invalidate();
        }

        /// <summary>The visible columns in display order.</summary>
        public List<ImageListViewColumnHeader> GetDisplayedColumns()
        {
            return _columns.Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
        }

        public IEnumerator<ImageListViewColumnHeader> GetEnumerator() => _columns.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
