namespace NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.Configuration;

/// <summary>
/// Base info for a widget in the widget selection control.
/// </summary>
public class BaseWidgetInfo
{
    /// <summary>
    /// The corresponding tag object.
    /// </summary>
    public object? Tag { get; set; }

    /// <summary>
    /// The button text.
    /// </summary>
    public virtual string Text { get; set; } = null!;

    /// <summary>
    /// The bitmap image
    /// </summary>
    public virtual System.Drawing.Image? BitmapImage { get; set; }

    /// <summary>
    /// The SVG image.
    /// If both images <see cref="BitmapImage"/> and <see cref="SvgImage"/> are present, the SVG image is used and the bitmap one is the fallback.
    /// </summary>
    public virtual byte[]? SvgImage { get; set; }

    /// <summary>
    /// The SVG image size after transformation
    /// </summary>
    public virtual System.Drawing.Size? SvgImageSize { get; set; }
}
