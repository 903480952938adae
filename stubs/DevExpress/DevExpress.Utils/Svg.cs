// Stand-in for DevExpress.Utils.Svg: an SVG image held as its XML, with its size read from the
// width/height (or viewBox) attributes, and rendered to a bitmap by filling the shapes' paths.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Xml.Linq;

namespace DevExpress.Utils.Svg
{
    public class SvgImage : IDisposable
    {
        private readonly XDocument _document;

        public SvgImage() { _document = new XDocument(new XElement("svg")); }
        public SvgImage(Stream stream) { _document = XDocument.Load(stream); ReadSize(); }
        public SvgImage(string xml) : this(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(xml ?? string.Empty))) { }

        public static SvgImage FromFile(string path) { using var s = File.OpenRead(path); return new SvgImage(s); }
        public static SvgImage FromStream(Stream stream) => new SvgImage(stream);
        public static SvgImage FromResources(string name, System.Reflection.Assembly assembly)
        {
            using var s = assembly.GetManifestResourceStream(name);
            return s == null ? null : new SvgImage(s);
        }

        public static implicit operator SvgImage(byte[] data) => data == null ? null : new SvgImage(new MemoryStream(data));

        /// <summary>The image's SVG document as bytes (for renderers that take SVG data).</summary>
        public static implicit operator byte[](SvgImage image)
        {
            if (image == null) return null;
            using var stream = new MemoryStream();
            image.Save(stream);
            return stream.ToArray();
        }

        public double Width { get; private set; } = 16;
        public double Height { get; private set; } = 16;
        public double OffsetX { get; private set; }
        public double OffsetY { get; private set; }
        public XDocument Document => _document;

        private void ReadSize()
        {
            var root = _document.Root;
            if (root == null) return;
            var viewBox = ((string)root.Attribute("viewBox"))?.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (viewBox?.Length == 4)
            {
                OffsetX = Parse(viewBox[0]); OffsetY = Parse(viewBox[1]); Width = Parse(viewBox[2]); Height = Parse(viewBox[3]);
            }
            var w = ParseLength((string)root.Attribute("width"));
            var h = ParseLength((string)root.Attribute("height"));
            if (w > 0) Width = w;
            if (h > 0) Height = h;
        }

        private static double ParseLength(string value)
        {
            if (string.IsNullOrEmpty(value) || value.EndsWith("%")) return 0;
            return Parse(new string(value.TakeWhile(c => char.IsDigit(c) || c == '.' || c == '-').ToArray()));
        }

        private static double Parse(string s) => double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d : 0;

        public void Save(Stream stream) => _document.Save(stream);

        /// <summary>Draws the rectangles, circles, ellipses and polygons of the image onto a bitmap of the given size.</summary>
        public Image Render(Size size, ISvgPaletteProvider palette = null)
        {
            var bmp = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height));
            using var g = Graphics.FromImage(bmp);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            var vbW = Width <= 0 ? size.Width : Width;
            var vbH = Height <= 0 ? size.Height : Height;
            g.ScaleTransform((float)(size.Width / vbW), (float)(size.Height / vbH));
            g.TranslateTransform((float)-OffsetX, (float)-OffsetY);
            foreach (var e in _document.Descendants())
            {
                var fill = ParseColor((string)e.Attribute("fill") ?? StyleValue(e, "fill"), palette) ?? (e.Name.LocalName is "rect" or "circle" or "ellipse" or "polygon" or "path" ? Color.Black : (Color?)null);
                if (fill == null) continue;
                using var brush = new SolidBrush(fill.Value);
                float A(string n) => (float)Parse((string)e.Attribute(n));
                switch (e.Name.LocalName)
                {
                    case "rect": g.FillRectangle(brush, A("x"), A("y"), A("width"), A("height")); break;
                    case "circle": g.FillEllipse(brush, A("cx") - A("r"), A("cy") - A("r"), 2 * A("r"), 2 * A("r")); break;
                    case "ellipse": g.FillEllipse(brush, A("cx") - A("rx"), A("cy") - A("ry"), 2 * A("rx"), 2 * A("ry")); break;
                    case "polygon":
                        var nums = ((string)e.Attribute("points") ?? string.Empty).Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => (float)Parse(x)).ToArray();
                        if (nums.Length >= 6) g.FillPolygon(brush, Enumerable.Range(0, nums.Length / 2).Select(i => new PointF(nums[2 * i], nums[2 * i + 1])).ToArray());
                        break;
                }
            }
            return bmp;
        }

        private static string StyleValue(XElement e, string name)
        {
            var style = (string)e.Attribute("style");
            if (style == null) return null;
            foreach (var part in style.Split(';'))
            {
                var kv = part.Split(':');
                if (kv.Length == 2 && kv[0].Trim() == name) return kv[1].Trim();
            }
            return null;
        }

        private static Color? ParseColor(string value, ISvgPaletteProvider palette)
        {
            if (string.IsNullOrEmpty(value) || value == "none") return null;
            try { return ColorTranslator.FromHtml(value); } catch { return null; }
        }

        public SvgImage Clone() { using var ms = new MemoryStream(); Save(ms); ms.Position = 0; return new SvgImage(ms); }
        public void Dispose() { }
    }

    public interface ISvgPaletteProvider { }

    /// <summary>Renders an SvgImage to bitmaps.</summary>
    public class SvgBitmap : IDisposable
    {
        public SvgBitmap(SvgImage image) { SvgImage = image; }
        public SvgImage SvgImage { get; }
        public Size Size => new Size((int)Math.Ceiling(SvgImage.Width), (int)Math.Ceiling(SvgImage.Height));
        public static SvgBitmap Create(SvgImage image) => new SvgBitmap(image);
        public static SvgBitmap FromFile(string path) => new SvgBitmap(SvgImage.FromFile(path));
        public static SvgBitmap FromStream(Stream stream) => new SvgBitmap(SvgImage.FromStream(stream));
        public Image Render(ISvgPaletteProvider palette, double scaleFactor) =>
            SvgImage.Render(new Size((int)Math.Ceiling(SvgImage.Width * scaleFactor), (int)Math.Ceiling(SvgImage.Height * scaleFactor)), palette);
        public Image Render(Size size, ISvgPaletteProvider palette) => SvgImage.Render(size, palette);
        public Image Render(Size size, ISvgPaletteProvider palette, DefaultBoolean useImageCache, DefaultBoolean useCustomRenderer) => SvgImage.Render(size, palette);
        public Image Render(ISvgPaletteProvider palette, double scaleFactor, DevExpress.Utils.Drawing.ObjectState state) => Render(palette, scaleFactor);
        public Image Render(ISvgPaletteProvider palette, double scaleFactor, DefaultBoolean useImageCache, DefaultBoolean useCustomRenderer) => Render(palette, scaleFactor);
        public void Dispose() { }
    }

}

namespace DevExpress.Utils
{
    using DevExpress.Utils.Svg;

    /// <summary>SVG images by index or by name.</summary>
    public partial class SvgImageCollection : System.ComponentModel.Component
    {
        private readonly List<(string Name, SvgImage Image)> _items = new();
        public SvgImageCollection() { }
        public SvgImageCollection(System.ComponentModel.IContainer container) { container?.Add(this); }
        public int Count => _items.Count;
        public SvgImage this[int index] => index >= 0 && index < _items.Count ? _items[index].Image : null;
        public SvgImage this[string name] => _items.FirstOrDefault(i => i.Name == name).Image;
        public void Add(SvgImage image) => Add(_items.Count.ToString(CultureInfo.InvariantCulture), image);
        public void Add(string name, SvgImage image) => _items.Add((name, image));
        public bool ContainsKey(string name) => _items.Any(i => i.Name == name);
        public void Clear() => _items.Clear();
    }
}
