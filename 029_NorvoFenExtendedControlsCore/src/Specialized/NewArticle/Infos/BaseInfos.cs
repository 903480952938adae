/*
 * Plain data holders for categories and their items: order, free Tag, display text, and for items
 * a tooltip and a bitmap or SVG byte image.
 */
using System.Drawing;

namespace NorvoFen.ExtendedControls.Core.Specialized.NewArticle.Infos;

public class BaseCategoryInfo
{
    public int OrderPosition { get; set; }

    public Object? Tag { get; set; }

    public string? Text { get; set; }

    public BaseItemInfo[]? Items { get; set; }

    /// <summary>
    /// Returns an empty string instead of null, so list controls that show ToString never see null.
    /// </summary>
    public override string ToString()
    {
        return Text ?? string.Empty;
    }
}

public class BaseItemInfo
{
    public int OrderPosition { get; set; }

    public Object? Tag { get; set; }

    public string? Text { get; set; }

    public string? ToolTipText { get; set; }

    public Image? BitmapImage { get; set; }

    public byte[]? SvgImage { get; set; }

    public override string ToString()
    {
        return Text ?? string.Empty;
    }
}
