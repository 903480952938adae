/*
 * Caller-supplied description of one layout: a text label, preview and overlay images, an ID and a
 * free Tag.
 */
using System.Drawing;

namespace NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.Configuration;

public class BaseLayoutInfo
{
    public long UniqueID { set; get; }

    public string? Text { set; get; }

    public object? Tag { set; get; }

    /// <summary>
    /// Drawn by the painter only when LayoutImage is null.
    /// </summary>
    public Image? NoVariantsImage { set; get; }

    public Image? LayoutImage { set; get; }

    public Image? OverlayImage { set; get; }

    public Image? OverlayImage2 { set; get; }
}
