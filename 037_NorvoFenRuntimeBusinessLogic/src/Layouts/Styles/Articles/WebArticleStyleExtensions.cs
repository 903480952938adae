using System.Drawing;
using System.Drawing.Imaging;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;

public static class WebArticleStyleExtensions
{
    /// <summary>
    /// Makes a clone of a style into a widget of its own before it is edited and stored as a copy: a copy is never
    /// deprecated (the lists leave deprecated styles out). The edit dialog gives it its new name; the folder it was
    /// loaded from stays set, as the copy is made from its files.
    /// </summary>
    public static void AdjustValuesForCopied(this WebArticleStyle? style)
    {
        if (style == null) return;
        style.IsDeprecated = false;
    }

    /// <summary>Sets (null: removes) the style's bitmap icon from a picture, stored as PNG.</summary>
    public static void SetCoreBitmapImage(this WebArticleStyle style, Image? image)
    {
        if (style == null) throw new ArgumentNullException(nameof(style));
        if (image == null)
        {
            style.SetCoreBitmapImage((byte[]?)null);
            return;
        }

        using var stream = new MemoryStream();
        image.Save(stream, ImageFormat.Png);
        style.SetCoreBitmapImage(stream.ToArray());
    }
}
