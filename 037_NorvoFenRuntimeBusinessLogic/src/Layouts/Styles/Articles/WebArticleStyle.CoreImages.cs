using NorvoFen.RuntimeBase.Images;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;

public sealed partial class WebArticleStyle
{
    /// <summary>The style's icon as a bitmap (its bytes, read when needed); null without one.</summary>
    public MemoryStreamBitmapImageHolder? GetCoreBitmapImage()
    {
        var bytes = GetBitmapImageBytes();
        return bytes is { Length: > 0 } ? new MemoryStreamBitmapImageHolder(bytes) : null;
    }

    /// <summary>The style's icon as SVG; null without one.</summary>
    public MemoryStreamSvgImageHolder? GetCoreSvgImage()
    {
        var bytes = GetSvgImageBytes();
        return bytes is { Length: > 0 } ? new MemoryStreamSvgImageHolder(bytes) : null;
    }
}
