// Stand-in for DevExpress.Utils.Drawing: the graphics cache, element arguments and the object
// painters that draw controls' parts with System.Drawing.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.Utils.Paint;

namespace DevExpress.Utils.Drawing
{
    [Flags]
    public enum ObjectState { Normal = 0, Hot = 1, Pressed = 2, Disabled = 4, Selected = 8 }

    /// <summary>A Graphics with cached brushes, pens and fonts.</summary>
    public class GraphicsCache : IDisposable
    {
        private readonly Dictionary<Color, SolidBrush> _brushes = new();
        private readonly Dictionary<(Color, float), Pen> _pens = new();
        private readonly Dictionary<(Font, FontStyle), Font> _fonts = new();

        public GraphicsCache(Graphics graphics) { Graphics = graphics; }
        public GraphicsCache(PaintEventArgs e) : this(e.Graphics) { PaintArgs = e; }

        public Graphics Graphics { get; }
        public PaintEventArgs PaintArgs { get; }
        public XPaint Paint { get; } = new XPaint();
        public DevExpress.Utils.DPI.DpiScaleInfo ScaleDPI => new((int)Math.Round(Graphics.DpiX));
        /// <summary>Scale of the graphics against 96 DPI.</summary>
        public float ScaleFactor => ScaleDPI.ScaleFactorHorz;
        public Rectangle ClipBounds => Rectangle.Round(Graphics.ClipBounds);
        public SmoothingMode SmoothingMode { get => Graphics.SmoothingMode; set => Graphics.SmoothingMode = value; }
        public TextRenderingHint TextRenderingHint { get => (TextRenderingHint)Graphics.TextRenderingHint; set => Graphics.TextRenderingHint = (System.Drawing.Text.TextRenderingHint)value; }

        public Brush GetSolidBrush(Color color)
        {
            if (!_brushes.TryGetValue(color, out var brush)) _brushes[color] = brush = new SolidBrush(color);
            return brush;
        }

        public Pen GetPen(Color color) => GetPen(color, 1);
        public Pen GetPen(Color color, int width) => GetPen(color, (float)width);
        public Pen GetPen(Color color, float width)
        {
            if (!_pens.TryGetValue((color, width), out var pen)) _pens[(color, width)] = pen = new Pen(color, width);
            return pen;
        }

        public Font GetFont(Font font, FontStyle style)
        {
            if (font.Style == style) return font;
            if (!_fonts.TryGetValue((font, style), out var result)) _fonts[(font, style)] = result = new Font(font, style);
            return result;
        }

        public void DrawString(string text, Font font, Brush brush, Rectangle bounds, StringFormat format) =>
            Graphics.DrawString(text ?? string.Empty, font, brush, bounds, format);
        public void DrawString(string text, Font font, Brush brush, RectangleF bounds, StringFormat format) =>
            Graphics.DrawString(text ?? string.Empty, font, brush, bounds, format);
        public void DrawString(string text, Font font, Brush brush, Rectangle bounds) =>
            Graphics.DrawString(text ?? string.Empty, font, brush, bounds);
        public void DrawString(string text, Font font, Color color, Rectangle bounds, StringFormat format) =>
            DrawString(text, font, GetSolidBrush(color), bounds, format);
        public void DrawString(string text, Font font, Color color, Rectangle bounds) =>
            DrawString(text, font, GetSolidBrush(color), bounds);
        public SizeF CalcTextSize(string text, Font font, StringFormat format, int maxWidth) =>
            Graphics.MeasureString(text ?? string.Empty, font, maxWidth <= 0 ? int.MaxValue : maxWidth, format);
        public SizeF CalcTextSize(string text, Font font) => Graphics.MeasureString(text ?? string.Empty, font);

        public void FillRectangle(Brush brush, Rectangle rect) => Graphics.FillRectangle(brush, rect);
        public void FillRectangle(Brush brush, RectangleF rect) => Graphics.FillRectangle(brush, rect);
        public void FillRectangle(Color color, Rectangle rect) => Graphics.FillRectangle(GetSolidBrush(color), rect);
        public void DrawRectangle(Pen pen, Rectangle rect) => Graphics.DrawRectangle(pen, rect);
        public void DrawRectangle(Rectangle rect, Color color, int thickness) => Graphics.DrawRectangle(GetPen(color, thickness), rect);
        public void DrawLine(Pen pen, Point a, Point b) => Graphics.DrawLine(pen, a, b);
        public void DrawLine(Point a, Point b, Color color, int thickness) => Graphics.DrawLine(GetPen(color, thickness), a, b);
        public void FillEllipse(Brush brush, Rectangle rect) => Graphics.FillEllipse(brush, rect);
        public void DrawEllipse(Pen pen, Rectangle rect) => Graphics.DrawEllipse(pen, rect);
        public void FillPolygon(Brush brush, Point[] points) => Graphics.FillPolygon(brush, points);
        public void FillPath(Brush brush, GraphicsPath path) => Graphics.FillPath(brush, path);
        public void DrawPath(Pen pen, GraphicsPath path) => Graphics.DrawPath(pen, path);
        public void DrawImage(Image image, Rectangle rect) { if (image != null) Graphics.DrawImage(image, rect); }
        public void DrawImage(Image image, Point point) { if (image != null) Graphics.DrawImage(image, point); }
        public void DrawImage(Image image, Rectangle dest, Rectangle src, GraphicsUnit unit) { if (image != null) Graphics.DrawImage(image, dest, src, unit); }
        public void DrawImageUnscaled(Image image, Point point) { if (image != null) Graphics.DrawImageUnscaled(image, point); }
        public void SetClip(Rectangle rect) => Graphics.SetClip(rect);
        public void ResetClip() => Graphics.ResetClip();

        public void Dispose()
        {
            foreach (var b in _brushes.Values) b.Dispose();
            foreach (var p in _pens.Values) p.Dispose();
            foreach (var f in _fonts.Values) f.Dispose();
            _brushes.Clear(); _pens.Clear(); _fonts.Clear();
        }
    }

    public enum TextRenderingHint { SystemDefault, SingleBitPerPixelGridFit, SingleBitPerPixel, AntiAliasGridFit, AntiAlias, ClearTypeGridFit }

    /// <summary>Arguments of one element to draw: its bounds, state and the cache to draw on.</summary>
    public class ObjectInfoArgs
    {
        public ObjectInfoArgs() { }
        public ObjectInfoArgs(GraphicsCache cache) { Cache = cache; }
        public ObjectInfoArgs(Rectangle bounds) { Bounds = bounds; }
        public ObjectInfoArgs(GraphicsCache cache, Rectangle bounds, ObjectState state) { Cache = cache; Bounds = bounds; State = state; }

        public GraphicsCache Cache { get; set; }
        public Graphics Graphics => Cache?.Graphics;
        public XPaint Paint => Cache?.Paint ?? XPaint.Graphics;
        public Rectangle Bounds { get; set; }
        public virtual ObjectState State { get; set; }
        public bool RightToLeft { get; set; }
        public object Tag { get; set; }
        public Point OffsetContent(int x, int y) { var b = Bounds; b.Offset(x, y); Bounds = b; return b.Location; }
        public virtual void Assign(ObjectInfoArgs info) { Bounds = info.Bounds; State = info.State; Cache = info.Cache; }
    }

    public class StyleObjectInfoArgs : ObjectInfoArgs
    {
        public StyleObjectInfoArgs() { }
        public StyleObjectInfoArgs(GraphicsCache cache) : base(cache) { }
        public StyleObjectInfoArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance) : base(cache) { Bounds = bounds; Appearance = appearance; }
        public StyleObjectInfoArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, ObjectState state) : this(cache, bounds, appearance) { State = state; }
        public AppearanceObject Appearance { get; set; } = new();
        public AppearanceObject BackAppearance { get => Appearance; set => Appearance = value; }
    }

    public class BorderObjectInfoArgs : StyleObjectInfoArgs
    {
        public BorderObjectInfoArgs() { }
        public BorderObjectInfoArgs(GraphicsCache cache, AppearanceObject appearance, Rectangle bounds) : base(cache, bounds, appearance) { }
        public BorderObjectInfoArgs(GraphicsCache cache, AppearanceObject appearance, Rectangle bounds, ObjectState state) : base(cache, bounds, appearance, state) { }
    }

    /// <summary>Graphics arguments of a whole control's view info.</summary>
    public class GraphicsInfoArgs
    {
        public GraphicsInfoArgs(GraphicsCache cache, Rectangle bounds) { Cache = cache; Bounds = bounds; }
        public GraphicsCache Cache { get; }
        public Graphics Graphics => Cache.Graphics;
        public XPaint Paint => Cache.Paint;
        public Rectangle Bounds { get; set; }
    }

    public class ControlGraphicsInfoArgs : GraphicsInfoArgs
    {
        public ControlGraphicsInfoArgs(object viewInfo, GraphicsCache cache, Rectangle bounds) : base(cache, bounds) { ViewInfo = viewInfo; }
        public object ViewInfo { get; }
    }

    /// <summary>Draws one kind of element; derived painters draw their part.</summary>
    public class ObjectPainter
    {
        public virtual void DrawObject(ObjectInfoArgs e) { }

        public virtual AppearanceObject GetStyle(ObjectInfoArgs e) => (e as StyleObjectInfoArgs)?.Appearance;

        public virtual Rectangle GetObjectClientRectangle(ObjectInfoArgs e) => e.Bounds;
        public virtual Rectangle CalcObjectMinBounds(ObjectInfoArgs e) => new Rectangle(e.Bounds.Location, Size.Empty);
        public virtual Rectangle CalcBoundsByClientRectangle(ObjectInfoArgs e, Rectangle client) => client;
        public virtual Rectangle CalcBoundsByClientRectangle(ObjectInfoArgs e) => CalcBoundsByClientRectangle(e, e.Bounds);
        public virtual Rectangle GetFocusRectangle(ObjectInfoArgs e) => Rectangle.Inflate(e.Bounds, -2, -2);

        public virtual void DrawCaption(ObjectInfoArgs e, string caption, Font font, Brush brush, Rectangle bounds, StringFormat format)
        {
            e.Cache.DrawString(caption, font, brush, bounds, format);
        }

        public static void DrawObject(GraphicsCache cache, ObjectPainter painter, ObjectInfoArgs e)
        {
            var previous = e.Cache;
            e.Cache = cache;
            try { painter.DrawObject(e); }
            finally { e.Cache = previous ?? cache; }
        }

        public static Rectangle CalcObjectMinBounds(Graphics g, ObjectPainter painter, ObjectInfoArgs e)
        {
            using var cache = new GraphicsCache(g);
            e.Cache = cache;
            return painter.CalcObjectMinBounds(e);
        }

        public static Rectangle GetObjectClientRectangle(Graphics g, ObjectPainter painter, ObjectInfoArgs e) => painter.GetObjectClientRectangle(e);
    }

    public class StyleObjectPainter : ObjectPainter
    {
        public override void DrawObject(ObjectInfoArgs e)
        {
            (e as StyleObjectInfoArgs)?.Appearance?.FillRectangle(e.Cache, e.Bounds);
        }
    }

    /// <summary>Draws a flat border in the appearance's border colour; client area is one pixel inside.</summary>
    public class BorderPainter : ObjectPainter
    {
        public virtual int BorderWidth => 1;

        public override void DrawObject(ObjectInfoArgs e)
        {
            var color = GetStyle(e)?.GetBorderColor() ?? Color.Empty;
            if (color.IsEmpty) color = SystemColors.ControlDark;
            var rect = e.Bounds;
            if (rect.Width <= 0 || rect.Height <= 0) return;
            e.Cache.DrawRectangle(e.Cache.GetPen(color), new Rectangle(rect.X, rect.Y, rect.Width - 1, rect.Height - 1));
        }

        public override Rectangle GetObjectClientRectangle(ObjectInfoArgs e) => Rectangle.Inflate(e.Bounds, -BorderWidth, -BorderWidth);
        public override Rectangle CalcBoundsByClientRectangle(ObjectInfoArgs e, Rectangle client) => Rectangle.Inflate(client, BorderWidth, BorderWidth);
        public virtual void DrawBorder(ObjectInfoArgs e) => DrawObject(e);
    }

    public class SimpleBorderPainter : BorderPainter { }

    public class EmptyBorderPainter : BorderPainter
    {
        public override int BorderWidth => 0;
        public override void DrawObject(ObjectInfoArgs e) { }
    }


    /// <summary>Colours an image (glyph) in one colour: keeps the alpha, replaces the colour channels.</summary>
    public static class ImageColorizer
    {
        public static System.Drawing.Imaging.ColorMatrix GetColorMatrix(Color color) => new(new[]
        {
            new float[] { 0, 0, 0, 0, 0 },
            new float[] { 0, 0, 0, 0, 0 },
            new float[] { 0, 0, 0, 0, 0 },
            new float[] { 0, 0, 0, color.A / 255f, 0 },
            new float[] { color.R / 255f, color.G / 255f, color.B / 255f, 0, 1 }
        });

        public static System.Drawing.Imaging.ImageAttributes GetColoredAttributes(Color color)
        {
            var attributes = new System.Drawing.Imaging.ImageAttributes();
            attributes.SetColorMatrix(GetColorMatrix(color));
            return attributes;
        }

        public static System.Drawing.Imaging.ImageAttributes GetColoredAttributes(Color color, int alpha) =>
            GetColoredAttributes(Color.FromArgb(alpha, color));

        public static Image GetColoredImage(Image image, Color color)
        {
            var result = new Bitmap(image.Width, image.Height);
            using var g = System.Drawing.Graphics.FromImage(result);
            using var attributes = GetColoredAttributes(color);
            g.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
            return result;
        }
    }
}

namespace DevExpress.Utils.Paint
{
    using DevExpress.Utils.Drawing;
    /// <summary>Drawing helpers on a Graphics (focus rectangles and the like).</summary>
    public class XPaint
    {
        public static XPaint Graphics { get; } = new XPaint();

        /// <summary>Scale the focus frame is drawn at; SafeForcedXPaintDpiChange sets it for a scope.</summary>
        internal float DpiScale { get; set; } = 1f;

        public virtual void DrawFocusRectangle(System.Drawing.Graphics g, Rectangle r, Color foreColor, Color backColor)
        {
            if (r.Width <= 0 || r.Height <= 0) return;
            using var pen = new Pen(foreColor.IsEmpty ? SystemColors.ControlText : foreColor, Math.Max(1, (int)Math.Round(DpiScale))) { DashStyle = DashStyle.Dot };
            g.DrawRectangle(pen, r.X, r.Y, r.Width - 1, r.Height - 1);
        }

        public virtual void DrawImage(System.Drawing.Graphics g, Image image, Rectangle dest, Rectangle src, System.Drawing.Imaging.ImageAttributes attributes)
        {
            if (image == null) return;
            if (attributes == null) g.DrawImage(image, dest, src, GraphicsUnit.Pixel);
            else g.DrawImage(image, dest, src.X, src.Y, src.Width, src.Height, GraphicsUnit.Pixel, attributes);
        }

        public virtual void DrawImage(System.Drawing.Graphics g, Image image, Rectangle dest) { if (image != null) g.DrawImage(image, dest); }

        public virtual void DrawString(GraphicsCache cache, string text, Font font, Brush brush, Rectangle r, StringFormat format) =>
            cache.DrawString(text, font, brush, r, format);
    }
}
