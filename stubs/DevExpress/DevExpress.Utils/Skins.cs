// Stand-in for DevExpress.Skins: named skins made of named elements. No skin images ship with the
// stand-in, so each element carries plain system colours and its painter fills and frames its bounds.
using System.Drawing;
using System.Drawing.Imaging;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;

namespace DevExpress.Skins
{
    public interface ISkinProvider
    {
        string SkinName { get; }
    }

    public class SkinColor
    {
        public Color BackColor { get; set; } = SystemColors.Control;
        public Color BackColor2 { get; set; } = Color.Empty;
        public Color ForeColor { get; set; } = SystemColors.ControlText;
        public Color BorderColor { get; set; } = SystemColors.ControlDark;
        public Color SolidImageCenterColor { get; set; } = Color.Empty;
        public Color GetBackColor() => BackColor;
        public Color GetForeColor() => ForeColor;
    }

    public class SkinImage
    {
        public Image Image { get; set; }
        public int ImageCount { get; set; } = 1;
        public Size GetImageSize() => Image == null ? Size.Empty : new Size(Image.Width, Image.Height / Math.Max(1, ImageCount));
    }

    /// <summary>A glyph strip: ImageCount glyphs of equal size, stacked vertically.</summary>
    public class SkinGlyph : SkinImage
    {
        public Rectangle GetImageBounds(int index)
        {
            var size = GetImageSize();
            return new Rectangle(0, Math.Max(0, Math.Min(ImageCount - 1, index)) * size.Height, size.Width, size.Height);
        }

        public ImageCollection GetImages()
        {
            var result = new ImageCollection { ImageSize = GetImageSize() };
            if (Image == null) return result;
            for (var i = 0; i < Math.Max(1, ImageCount); i++)
            {
                var bounds = GetImageBounds(i);
                var glyph = new Bitmap(bounds.Width, bounds.Height);
                using (var g = Graphics.FromImage(glyph)) g.DrawImage(Image, new Rectangle(Point.Empty, bounds.Size), bounds, GraphicsUnit.Pixel);
                result.AddImage(glyph);
            }
            return result;
        }
    }

    public class SkinOffset { public Point Offset { get; set; } }

    public class SkinProperties : Dictionary<string, object>
    {
        public SkinProperties() : base(StringComparer.OrdinalIgnoreCase) { }
        public Color GetColor(string name) => TryGetValue(name, out var v) && v is Color c ? c : Color.Empty;
        public int GetInteger(string name) => TryGetValue(name, out var v) && v is int i ? i : 0;
        public bool GetBoolean(string name) => TryGetValue(name, out var v) && v is bool b && b;
        public object GetValue(string name) => TryGetValue(name, out var v) ? v : null;
    }

    public class SkinElement
    {
        public SkinElement(Skin owner, string name) { Owner = owner; ElementName = name; }
        public Skin Owner { get; }
        public string ElementName { get; }
        public SkinColor Color { get; } = new SkinColor();
        public SkinImage Image { get; set; }
        public SkinGlyph Glyph { get; set; }
        public SkinProperties Properties { get; } = new SkinProperties();
        public SkinOffset Offset { get; } = new SkinOffset();
        public SkinPaddingEdges ContentMargins { get; set; } = new SkinPaddingEdges(2);
        /// <summary>Scale the element is drawn at; SafeForcedSkinElementDpiChange sets it for a scope.</summary>
        public float ScaleFactor { get; set; } = 1f;
        public Size Size
        {
            get
            {
                var size = Image?.GetImageSize() ?? new Size(16, 16);
                return new Size((int)Math.Round(size.Width * ScaleFactor), (int)Math.Round(size.Height * ScaleFactor));
            }
        }
        public AppearanceDefault GetAppearanceDefault() => new AppearanceDefault(Color.ForeColor, Color.BackColor);
        public void ApplyForeColorAndFont(AppearanceObject appearance) => appearance.ForeColor = Color.ForeColor;
        public bool IsColorized => false;
    }

    public struct SkinPaddingEdges
    {
        public SkinPaddingEdges(int all) { Left = Top = Right = Bottom = all; }
        public SkinPaddingEdges(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public int Left, Top, Right, Bottom;
        public int All { get => Left; set => Left = Top = Right = Bottom = value; }
        public Rectangle Deflate(Rectangle r) => Rectangle.FromLTRB(r.Left + Left, r.Top + Top, r.Right - Right, r.Bottom - Bottom);
        public Rectangle Inflate(Rectangle r) => Rectangle.FromLTRB(r.Left - Left, r.Top - Top, r.Right + Right, r.Bottom + Bottom);
    }

    /// <summary>A skin: elements created on first use, colours and properties by name.</summary>
    public class Skin
    {
        private readonly Dictionary<string, SkinElement> _elements = new(StringComparer.OrdinalIgnoreCase);

        public Skin(string name) { Name = name; }
        public string Name { get; }
        public SkinProperties Properties { get; } = new SkinProperties();
        public SkinColors Colors { get; } = new SkinColors();

        public SkinElement this[string name]
        {
            get
            {
                if (string.IsNullOrEmpty(name)) return null;
                if (!_elements.TryGetValue(name, out var element)) _elements[name] = element = new SkinElement(this, name);
                return element;
            }
        }

        public SkinElement GetElement(string name) => this[name];
        public Color GetSystemColor(Color color) => color;
    }

    public class SkinColors : Dictionary<string, Color>
    {
        public SkinColors() : base(StringComparer.OrdinalIgnoreCase) { }
        public Color GetColor(string name) => TryGetValue(name, out var c) ? c : Color.Empty;
        public Color GetColor(string name, Color defaultColor) => TryGetValue(name, out var c) ? c : defaultColor;
    }

    /// <summary>The skins known by name; every look-and-feel asks here for its skin.</summary>
    public class SkinManager
    {
        private readonly Dictionary<string, Skin> _skins = new(StringComparer.OrdinalIgnoreCase);
        public static SkinManager Default { get; } = new SkinManager();
        public static void EnableFormSkins() => FormSkinsEnabled = true;
        public static void EnableMdiFormSkins() { }
        public static bool FormSkinsEnabled { get; private set; }
        public static bool AllowFormSkins => FormSkinsEnabled;
        public static string DefaultSkinName { get; set; } = "DevExpress Style";

        public Skin GetSkin(string productName, string skinName)
        {
            skinName ??= DefaultSkinName;
            var key = productName + "|" + skinName;
            if (!_skins.TryGetValue(key, out var skin)) _skins[key] = skin = new Skin(skinName);
            return skin;
        }

        public Skin GetSkin(string productName, ISkinProvider provider) => GetSkin(productName, provider?.SkinName);
        public IEnumerable<string> SkinNames => _skins.Keys.Select(k => k.Substring(k.IndexOf('|') + 1)).Distinct();
    }

    public static class SkinProductId
    {
        public const string Common = "Common", Editors = "Editors", Bars = "Bars", Ribbon = "Ribbon", Grid = "Grid",
            Tab = "Tab", Form = "Form", Docking = "Docking", NavBar = "NavBar", TreeList = "TreeList";
    }

    public static class CommonSkins
    {
        public const string SkinButton = "Button", SkinTextBorder = "TextBorder", SkinGroupPanel = "GroupPanel",
            SkinGroupPanelNoBorder = "GroupPanelNoBorder", SkinGroupPanelCaptionTop = "GroupPanelCaptionTop",
            SkinGroupPanelTop = "GroupPanelTop", SkinLabel = "Label", SkinForm = "Form", SkinCheckBox = "CheckBox",
            SkinToolTipWindow = "ToolTipWindow", SkinLayoutItemBackground = "LayoutItemBackground",
            SkinDropDownButton2 = "DropDownButton2", SkinScrollButton = "ScrollButton", SkinSplitter = "Splitter",
            SkinProgressBorder = "ProgressBorder", SkinProgressChunk = "ProgressChunk", SkinSeparator = "Separator",
            SkinHighlightedItem = "HighlightedItem", SkinSelection = "Selection";
        public static Skin GetSkin(ISkinProvider provider) => SkinManager.Default.GetSkin(SkinProductId.Common, provider);
        public static Skin GetSkin(UserLookAndFeel lookAndFeel) => GetSkin((ISkinProvider)lookAndFeel);
    }

    public static class EditorsSkins
    {
        public const string SkinEditorButton = "EditorButton", SkinCloseButton = "CloseButton", SkinSpinUp = "SpinUp",
            SkinSpinDown = "SpinDown", SkinCheckBox = "CheckBox", SkinRadioButton = "RadioButton", SkinProgressBorder = "ProgressBorder", SkinProgressBorderVert = "ProgressBorderVert",
            SkinProgressChunk = "ProgressChunk", SkinTrackBarTrack = "TrackBarTrack", SkinTrackBarThumb = "TrackBarThumb",
            SkinListBox = "ListBox", SkinHyperlinkTextColor = "HyperLinkTextColor", SkinToggleSwitch = "ToggleSwitch";
        public static Skin GetSkin(ISkinProvider provider) => SkinManager.Default.GetSkin(SkinProductId.Editors, provider);
        public static Skin GetSkin(UserLookAndFeel lookAndFeel) => GetSkin((ISkinProvider)lookAndFeel);
    }

    /// <summary>One skin element to draw: which element, where, in which state and frame.</summary>
    public class SkinElementInfo : StyleObjectInfoArgs
    {
        public SkinElementInfo() { }
        public SkinElementInfo(SkinElement element) { Element = element; }
        public SkinElementInfo(SkinElement element, Rectangle bounds) { Element = element; Bounds = bounds; }
        public SkinElement Element { get; set; }
        public int ImageIndex { get; set; } = -1;
        public int GlyphIndex { get; set; } = -1;
        public ColorMatrix ColorMatrix { get; set; }
        public ImageAttributes Attributes { get; set; }
        public bool GlyphVisible { get; set; }
        public bool AllowDrawBackground { get; set; } = true;
        public Color BackColor { get; set; }
    }

    /// <summary>Draws a skin element: its image when it has one, else its colours.</summary>
    public class SkinElementPainter : ObjectPainter
    {
        public static SkinElementPainter Default { get; } = new SkinElementPainter();

        public override void DrawObject(ObjectInfoArgs e)
        {
            var info = e as SkinElementInfo;
            var element = info?.Element;
            if (element == null || e.Bounds.Width <= 0 || e.Bounds.Height <= 0) return;
            var image = element.Image?.Image;
            if (image != null)
            {
                var size = element.Image.GetImageSize();
                var index = Math.Max(0, Math.Min(element.Image.ImageCount - 1, info.ImageIndex));
                var src = new Rectangle(0, index * size.Height, size.Width, size.Height);
                if (info.Attributes != null || info.ColorMatrix != null)
                {
                    using var attributes = info.Attributes == null ? new ImageAttributes() : null;
                    var attr = info.Attributes ?? attributes;
                    if (info.ColorMatrix != null) attr.SetColorMatrix(info.ColorMatrix);
                    e.Graphics.DrawImage(image, e.Bounds, src.X, src.Y, src.Width, src.Height, GraphicsUnit.Pixel, attr);
                }
                else e.Graphics.DrawImage(image, e.Bounds, src, GraphicsUnit.Pixel);
                return;
            }
            var appearance = info.Appearance;
            var back = appearance != null && appearance.Options.UseBackColor ? appearance.BackColor : element.Color.BackColor;
            if (e.State.HasFlag(ObjectState.Pressed)) back = SkinColorMath.Dark(back, 0.05f);
            else if (e.State.HasFlag(ObjectState.Hot)) back = SkinColorMath.Light(back, 0.5f);
            if (info.AllowDrawBackground && !back.IsEmpty) e.Cache.FillRectangle(e.Cache.GetSolidBrush(back), e.Bounds);
            var border = element.Color.BorderColor;
            if (!border.IsEmpty)
                e.Cache.DrawRectangle(e.Cache.GetPen(border), new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 1, e.Bounds.Height - 1));
        }

        public override Rectangle GetObjectClientRectangle(ObjectInfoArgs e)
        {
            var element = (e as SkinElementInfo)?.Element;
            return element == null ? e.Bounds : element.ContentMargins.Deflate(e.Bounds);
        }

        public override Rectangle CalcBoundsByClientRectangle(ObjectInfoArgs e, Rectangle client)
        {
            var element = (e as SkinElementInfo)?.Element;
            return element == null ? client : element.ContentMargins.Inflate(client);
        }

        public virtual void DrawSkinImage(SkinElementInfo info) => DrawObject(info);
        public virtual void DrawGlyph(SkinElementInfo info) { }
        public static SkinElementPainter GetPainter(ISkinProvider provider) => Default;
    }

    internal static class SkinColorMath
    {
        public static Color Dark(Color c, float f) => System.Windows.Forms.ControlPaint.Dark(c, f);
        public static Color Light(Color c, float f) => System.Windows.Forms.ControlPaint.Light(c, f);
    }

    /// <summary>Border drawn from a skin element: the frame of the element's info made by CreateInfo.</summary>
    public class SkinBorderPainter : BorderPainter
    {
        public SkinBorderPainter(ISkinProvider provider) { Provider = provider; }
        public ISkinProvider Provider { get; }
        protected virtual string ElementName => CommonSkins.SkinTextBorder;

        protected virtual SkinElementInfo CreateInfo(ObjectInfoArgs e) => new SkinElementInfo(CommonSkins.GetSkin(Provider)[ElementName]);

        public override void DrawObject(ObjectInfoArgs e)
        {
            var info = CreateInfo(e);
            if (info?.Element == null) { base.DrawObject(e); return; }
            info.Bounds = e.Bounds; info.State = e.State; info.Cache = e.Cache;
            var r = e.Bounds;
            if (r.Width <= 0 || r.Height <= 0) return;
            var color = info.Element.Color.BorderColor;
            if (e.State.HasFlag(ObjectState.Selected) || e.State.HasFlag(ObjectState.Hot)) color = SystemColors.Highlight;
            e.Cache.DrawRectangle(e.Cache.GetPen(color), new Rectangle(r.X, r.Y, r.Width - 1, r.Height - 1));
        }
    }

    public class SkinTextBorderPainter : SkinBorderPainter
    {
        public SkinTextBorderPainter(ISkinProvider provider) : base(provider) { }
    }
}
