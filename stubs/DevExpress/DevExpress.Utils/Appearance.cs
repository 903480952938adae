// Stand-in for DevExpress.Utils appearances (AppearanceObject and its options): colours, font and
// text layout of a control or element, drawn with System.Drawing.
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
    public enum HKeyPrefix { Default, None, Show, Hide }

    public class TextOptions
    {
        /// <summary>Options of multi-line text: wrapped, top-left.</summary>
        public static TextOptions DefaultOptionsMultiLine { get; } = new TextOptions { WordWrap = WordWrap.Wrap, VAlignment = VertAlignment.Top, HAlignment = HorzAlignment.Near };
        public static TextOptions DefaultOptionsNoWrap { get; } = new TextOptions { WordWrap = WordWrap.NoWrap };

        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
        public Trimming Trimming { get; set; }
        public HKeyPrefix HotkeyPrefix { get; set; }

        public void Assign(TextOptions source)
        {
            if (source == null) return;
            HAlignment = source.HAlignment; VAlignment = source.VAlignment; WordWrap = source.WordWrap;
            Trimming = source.Trimming; HotkeyPrefix = source.HotkeyPrefix;
        }

        /// <summary>Builds the StringFormat that draws text with these options.</summary>
        public StringFormat GetStringFormat(TextOptions defaults = null)
        {
            var h = HAlignment == HorzAlignment.Default && defaults != null ? defaults.HAlignment : HAlignment;
            var v = VAlignment == VertAlignment.Default && defaults != null ? defaults.VAlignment : VAlignment;
            var wrap = WordWrap == WordWrap.Default && defaults != null ? defaults.WordWrap : WordWrap;
            var trimming = Trimming == Trimming.Default && defaults != null ? defaults.Trimming : Trimming;
            var format = new StringFormat();
            format.Alignment = h switch { HorzAlignment.Center => StringAlignment.Center, HorzAlignment.Far => StringAlignment.Far, _ => StringAlignment.Near };
            format.LineAlignment = v switch { VertAlignment.Top => StringAlignment.Near, VertAlignment.Bottom => StringAlignment.Far, _ => StringAlignment.Center };
            if (wrap != WordWrap.Wrap) format.FormatFlags |= StringFormatFlags.NoWrap;
            format.Trimming = trimming switch
            {
                Trimming.None => StringTrimming.None,
                Trimming.Word => StringTrimming.Word,
                Trimming.EllipsisWord => StringTrimming.EllipsisWord,
                Trimming.EllipsisPath => StringTrimming.EllipsisPath,
                Trimming.EllipsisCharacter => StringTrimming.EllipsisCharacter,
                _ => StringTrimming.Character
            };
            format.HotkeyPrefix = HotkeyPrefix == HKeyPrefix.Show ? System.Drawing.Text.HotkeyPrefix.Show
                : HotkeyPrefix == HKeyPrefix.Hide ? System.Drawing.Text.HotkeyPrefix.Hide : System.Drawing.Text.HotkeyPrefix.None;
            return format;
        }
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseImage { get; set; }

        public void Assign(AppearanceOptions source)
        {
            if (source == null) return;
            UseFont = source.UseFont; UseForeColor = source.UseForeColor; UseBackColor = source.UseBackColor;
            UseBorderColor = source.UseBorderColor; UseTextOptions = source.UseTextOptions; UseImage = source.UseImage;
        }
    }

    public interface IAppearanceOwner
    {
        bool IsLoading { get; }
    }

    /// <summary>Colours, font and text options; setting a value switches its Use flag on.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AppearanceObject : IDisposable, ICloneable
    {
        private Color _backColor = Color.Empty, _backColor2 = Color.Empty, _foreColor = Color.Empty, _borderColor = Color.Empty;
        private Font _font;
        private Image _image;

        public static Font DefaultFont { get; set; } = SystemFonts.DefaultFont;

        public AppearanceObject() { }
        public AppearanceObject(AppearanceObject parent) { ParentAppearance = parent; }
        public AppearanceObject(IAppearanceOwner owner, AppearanceObject parent) { ParentAppearance = parent; }

        public AppearanceObject ParentAppearance { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
        public event EventHandler Changed;

        public Color BackColor { get => _backColor; set { _backColor = value; Options.UseBackColor = value != Color.Empty; OnChanged(); } }
        public Color BackColor2 { get => _backColor2; set { _backColor2 = value; OnChanged(); } }
        public Color ForeColor { get => _foreColor; set { _foreColor = value; Options.UseForeColor = value != Color.Empty; OnChanged(); } }
        public Color BorderColor { get => _borderColor; set { _borderColor = value; Options.UseBorderColor = value != Color.Empty; OnChanged(); } }
        public Font Font { get => _font ?? ParentAppearance?.Font ?? DefaultFont; set { _font = value; Options.UseFont = value != null; OnChanged(); } }
        public Image Image { get => _image; set { _image = value; Options.UseImage = value != null; OnChanged(); } }
        public System.Drawing.Drawing2D.LinearGradientMode GradientMode { get; set; }
        public string FontStyleDelta { get; set; }
        public float FontSizeDelta { get; set; }

        protected virtual void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);

        public Font GetFont() => Options.UseFont || ParentAppearance == null ? Font : ParentAppearance.GetFont();
        public Color GetForeColor() => Options.UseForeColor || ParentAppearance == null ? (ForeColor.IsEmpty ? SystemColors.ControlText : ForeColor) : ParentAppearance.GetForeColor();
        public Color GetBackColor() => Options.UseBackColor || ParentAppearance == null ? BackColor : ParentAppearance.GetBackColor();
        public Color GetBorderColor() => Options.UseBorderColor || ParentAppearance == null ? BorderColor : ParentAppearance.GetBorderColor();
        public Brush GetForeBrush(GraphicsCache cache) => cache.GetSolidBrush(GetForeColor());
        public Brush GetBackBrush(GraphicsCache cache) => cache.GetSolidBrush(GetBackColor());
        public Brush GetBackBrush(GraphicsCache cache, Rectangle rect) => GetBackBrush(cache);
        public Color GetBackColor2() => BackColor2;

        public StringFormat GetStringFormat() => TextOptions.GetStringFormat();
        public StringFormat GetStringFormat(TextOptions defaultOptions) => TextOptions.GetStringFormat(defaultOptions);
        public TextOptions GetTextOptions() => TextOptions;

        public void Assign(AppearanceObject source)
        {
            if (source == null) return;
            _backColor = source._backColor; _backColor2 = source._backColor2; _foreColor = source._foreColor;
            _borderColor = source._borderColor; _font = source._font; _image = source._image;
            Options.Assign(source.Options); TextOptions.Assign(source.TextOptions);
            OnChanged();
        }

        public void AssignInternal(AppearanceObject source) => Assign(source);

        public void Combine(AppearanceObject source)
        {
            if (source == null) return;
            if (!Options.UseBackColor && source.Options.UseBackColor) BackColor = source.BackColor;
            if (!Options.UseForeColor && source.Options.UseForeColor) ForeColor = source.ForeColor;
            if (!Options.UseBorderColor && source.Options.UseBorderColor) BorderColor = source.BorderColor;
            if (!Options.UseFont && source.Options.UseFont) Font = source.Font;
        }

        public void Reset()
        {
            _backColor = _backColor2 = _foreColor = _borderColor = Color.Empty; _font = null; _image = null;
            Options.Assign(new AppearanceOptions());
            TextOptions.Assign(new TextOptions());
            OnChanged();
        }

        public virtual object Clone()
        {
            var result = new AppearanceObject(ParentAppearance);
            result.Assign(this);
            return result;
        }

        public SizeF CalcTextSize(GraphicsCache cache, string text, int width) => CalcTextSize(cache.Graphics, text, width);
        public SizeF CalcTextSize(Graphics g, string text, int width) => CalcTextSize(g, GetStringFormat(), text, width);
        public SizeF CalcTextSize(GraphicsCache cache, StringFormat format, string text, int width) => CalcTextSize(cache.Graphics, format, text, width);

        public SizeF CalcTextSize(Graphics g, StringFormat format, string text, int width) =>
            g.MeasureString(text ?? string.Empty, GetFont(), width <= 0 ? int.MaxValue : width, format);

        public Size CalcTextSizeInt(GraphicsCache cache, string text, int width) => Size.Ceiling(CalcTextSize(cache, text, width));
        public Size CalcDefaultTextSize(GraphicsCache cache) => CalcDefaultTextSize(cache.Graphics);
        public Size CalcDefaultTextSize(Graphics g) => Size.Ceiling(CalcTextSize(g, "Wg", 0));
        public Size CalcDefaultTextSize() { using var bmp = new Bitmap(1, 1); using var g = Graphics.FromImage(bmp); return CalcDefaultTextSize(g); }

        public void DrawString(GraphicsCache cache, string text, Rectangle bounds) => DrawString(cache, text, bounds, GetStringFormat());
        public void DrawString(GraphicsCache cache, string text, Rectangle bounds, StringFormat format) =>
            cache.DrawString(text, GetFont(), cache.GetSolidBrush(GetForeColor()), bounds, format);
        public void DrawString(GraphicsCache cache, string text, Rectangle bounds, Brush brush) =>
            cache.DrawString(text, GetFont(), brush, bounds, GetStringFormat());

        public void FillRectangle(GraphicsCache cache, Rectangle bounds)
        {
            var color = GetBackColor();
            if (!color.IsEmpty && color.A > 0) cache.FillRectangle(cache.GetSolidBrush(color), bounds);
        }

        public void DrawBackground(GraphicsCache cache, Rectangle bounds) => FillRectangle(cache, bounds);

        public void Dispose() { }
    }

    /// <summary>Default values an element falls back to.</summary>
    public class AppearanceDefault
    {
        public AppearanceDefault() { }
        public AppearanceDefault(Color foreColor, Color backColor) { ForeColor = foreColor; BackColor = backColor; }
        public AppearanceDefault(Color foreColor, Color backColor, Font font) : this(foreColor, backColor) { Font = font; }
        public AppearanceDefault(Color foreColor, Color backColor, HorzAlignment hAlignment) : this(foreColor, backColor) { HAlignment = hAlignment; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public Font Font { get; set; }
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
    }
}
