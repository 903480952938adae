// Stand-in for the gallery of DevExpress.XtraBars.Ribbon (GalleryControl and its gallery, view info and painter): a control that draws item images with captions in rows and raises ItemClick.
using System.Collections.ObjectModel;
using System.ComponentModel;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars.Ribbon.Drawing;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraBars.Ribbon.Gallery;

namespace DevExpress.XtraBars.Ribbon
{
    public class GalleryItem
    {
        public GalleryItem() { }
        public GalleryItem(Image image, string caption, string description) { ImageOptions.Image = image; Caption = caption; Description = description; }
        public string Caption { get; set; }
        public string Description { get; set; }
        public string Hint { get; set; }
        public object Tag { get; set; }
        public object Value { get; set; }
        public bool Checked { get; set; }
        public bool Visible { get; set; } = true;
        public DevExpress.XtraEditors.Controls.ImageOptions ImageOptions { get; } = new();
        public Image Image { get => ImageOptions.Image; set => ImageOptions.Image = value; }
        public GalleryItemGroup GalleryGroup { get; internal set; }
    }

    public class GalleryItemCollection : Collection<GalleryItem>
    {
        private readonly GalleryItemGroup _group;
        internal GalleryItemCollection(GalleryItemGroup group) { _group = group; }
        public void AddRange(GalleryItem[] items) { foreach (var item in items) Add(item); }
        protected override void InsertItem(int index, GalleryItem item) { base.InsertItem(index, item); item.GalleryGroup = _group; _group.Gallery?.Refresh(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); _group.Gallery?.Refresh(); }
        protected override void ClearItems() { base.ClearItems(); _group.Gallery?.Refresh(); }
    }

    public class GalleryItemGroup
    {
        public GalleryItemGroup() { Items = new GalleryItemCollection(this); }
        public string Caption { get; set; }
        public bool Visible { get; set; } = true;
        public GalleryItemCollection Items { get; }
        public BaseGallery Gallery { get; internal set; }
    }

    public class GalleryItemGroupCollection : Collection<GalleryItemGroup>
    {
        private readonly BaseGallery _gallery;
        internal GalleryItemGroupCollection(BaseGallery gallery) { _gallery = gallery; }
        public void AddRange(GalleryItemGroup[] groups) { foreach (var group in groups) Add(group); }
        protected override void InsertItem(int index, GalleryItemGroup item) { base.InsertItem(index, item); item.Gallery = _gallery; _gallery.Refresh(); }
        protected override void ClearItems() { base.ClearItems(); _gallery.Refresh(); }
    }

    public delegate void GalleryItemClickEventHandler(object sender, GalleryItemClickEventArgs e);

    public class GalleryItemClickEventArgs : EventArgs
    {
        public GalleryItemClickEventArgs(BaseGallery gallery, GalleryItem item) { Gallery = gallery; Item = item; }
        public BaseGallery Gallery { get; }
        public GalleryItem Item { get; }
    }

    /// <summary>Groups of items with the layout and painter that show them.</summary>
    public abstract class BaseGallery
    {
        private BaseGalleryViewInfo _viewInfo;
        private GalleryControlPainter _painter;

        protected BaseGallery() { Groups = new GalleryItemGroupCollection(this); }
        public GalleryItemGroupCollection Groups { get; }
        public Size ImageSize { get; set; } = new(32, 32);
        public bool ShowItemText { get; set; } = true;
        public bool ShowGroupCaption { get; set; } = true;
        public int ColumnCount { get; set; }
        public Color BackColor { get; set; }
        public BaseGalleryViewInfo ViewInfo => _viewInfo ??= CreateViewInfo();
        public GalleryControlPainter Painter => _painter ??= CreatePainter();

        public event GalleryItemClickEventHandler ItemClick;

        protected abstract BaseGalleryViewInfo CreateViewInfo();
        protected abstract GalleryControlPainter CreatePainter();
        public abstract void Refresh();

        public IEnumerable<GalleryItem> GetVisibleItems() => Groups.Where(g => g.Visible).SelectMany(g => g.Items).Where(i => i.Visible);
        protected internal void RaiseItemClick(GalleryItem item) => ItemClick?.Invoke(this, new GalleryItemClickEventArgs(this, item));
    }

    /// <summary>A control showing one gallery; a click on an item raises the gallery's ItemClick.</summary>
    [ToolboxItem(true)]
    public class GalleryControl : BaseStyleControl
    {
        private GalleryControlGallery _gallery;

        public GalleryControl() { SetStyle(ControlStyles.ResizeRedraw, true); }
        public GalleryControlGallery Gallery => _gallery ??= CreateGallery();
        protected virtual GalleryControlGallery CreateGallery() => new GalleryControlGallery(this);

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using var cache = new GraphicsCache(e);
            Gallery.ViewInfo.CalcViewInfo(cache, ClientRectangle);
            Gallery.Painter.Draw(cache, Gallery.ViewInfo);
        }

        protected override void OnResize(EventArgs e) { base.OnResize(e); Gallery.Refresh(); }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            var item = Gallery.ViewInfo.HitTest(e.Location);
            if (item != null) Gallery.RaiseItemClick(item);
        }
    }
}

namespace DevExpress.XtraBars.Ribbon.Gallery
{
    using DevExpress.XtraBars.Ribbon;

    public class GalleryControlGallery : BaseGallery
    {
        public GalleryControlGallery() { }
        public GalleryControlGallery(GalleryControl galleryControl) { GalleryControl = galleryControl; }
        public GalleryControl GalleryControl { get; }
        protected override BaseGalleryViewInfo CreateViewInfo() => new GalleryControlGalleryViewInfo(this);
        protected override GalleryControlPainter CreatePainter() => new GalleryControlGalleryPainter();
        public override void Refresh() { ViewInfo.IsReady = false; GalleryControl?.Invalidate(); }
    }
}

namespace DevExpress.XtraBars.Ribbon.ViewInfo
{
    using DevExpress.XtraBars.Ribbon;

    /// <summary>Layout of a gallery: group captions and item cells in rows that wrap at the width.</summary>
    public class BaseGalleryViewInfo
    {
        public BaseGalleryViewInfo(BaseGallery gallery) { Gallery = gallery; }
        public BaseGallery Gallery { get; }
        public bool IsReady { get; set; }
        public Rectangle Bounds { get; private set; }
        public List<(GalleryItemGroup Group, Rectangle Bounds)> GroupCaptions { get; } = new();
        public List<(GalleryItem Item, Rectangle Bounds)> Items { get; } = new();
        protected virtual Font Font => Control.DefaultFont;

        public virtual void CalcViewInfo(GraphicsCache cache, Rectangle bounds)
        {
            Bounds = bounds;
            GroupCaptions.Clear();
            Items.Clear();
            var cell = new Size(Gallery.ImageSize.Width + 16, Gallery.ImageSize.Height + 8 + (Gallery.ShowItemText ? Font.Height + 4 : 0));
            var y = bounds.Y + 2;
            foreach (var group in Gallery.Groups.Where(g => g.Visible))
            {
                if (Gallery.ShowGroupCaption && !string.IsNullOrEmpty(group.Caption)) { GroupCaptions.Add((group, new Rectangle(bounds.X + 2, y, bounds.Width - 4, Font.Height + 4))); y += Font.Height + 6; }
                var x = bounds.X + 2;
                var column = 0;
                foreach (var item in group.Items.Where(i => i.Visible))
                {
                    if (column > 0 && (x + cell.Width > bounds.Right || (Gallery.ColumnCount > 0 && column >= Gallery.ColumnCount))) { x = bounds.X + 2; y += cell.Height + 2; column = 0; }
                    Items.Add((item, new Rectangle(new Point(x, y), cell)));
                    x += cell.Width + 2;
                    column++;
                }
                y += cell.Height + 4;
            }
            IsReady = true;
        }

        public GalleryItem HitTest(Point p) => Items.FirstOrDefault(i => i.Bounds.Contains(p)).Item;
    }

    public class GalleryControlGalleryViewInfo : BaseGalleryViewInfo
    {
        public GalleryControlGalleryViewInfo(GalleryControlGallery gallery) : base(gallery) { }
        protected override Font Font => ((GalleryControlGallery)Gallery).GalleryControl?.Font ?? base.Font;
    }
}

namespace DevExpress.XtraBars.Ribbon.Drawing
{
    using DevExpress.XtraBars.Ribbon.ViewInfo;

    /// <summary>Draws group captions and items: image centred at the top of the cell, caption below.</summary>
    public class GalleryControlPainter
    {
        public virtual void Draw(GraphicsCache cache, BaseGalleryViewInfo viewInfo)
        {
            var font = Control.DefaultFont;
            if (!viewInfo.Gallery.BackColor.IsEmpty) cache.Graphics.FillRectangle(cache.GetSolidBrush(viewInfo.Gallery.BackColor), viewInfo.Bounds);
            foreach (var (group, bounds) in viewInfo.GroupCaptions)
                TextRenderer.DrawText(cache.Graphics, group.Caption, new Font(font, FontStyle.Bold), bounds, SystemColors.ControlText, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            foreach (var (item, bounds) in viewInfo.Items)
            {
                if (item.Checked) cache.Graphics.FillRectangle(SystemBrushes.Highlight, bounds);
                var size = viewInfo.Gallery.ImageSize;
                var image = item.ImageOptions.Image ?? item.ImageOptions.SvgImage?.Render(size);
                if (image != null) cache.Graphics.DrawImage(image, new Rectangle(bounds.X + (bounds.Width - size.Width) / 2, bounds.Y + 4, size.Width, size.Height));
                if (viewInfo.Gallery.ShowItemText)
                    TextRenderer.DrawText(cache.Graphics, item.Caption, font, Rectangle.FromLTRB(bounds.Left, bounds.Top + size.Height + 6, bounds.Right, bounds.Bottom), item.Checked ? SystemColors.HighlightText : SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            }
        }
    }

    public class GalleryControlGalleryPainter : GalleryControlPainter
    {
        public GalleryControlGalleryPainter() { }
    }
}
