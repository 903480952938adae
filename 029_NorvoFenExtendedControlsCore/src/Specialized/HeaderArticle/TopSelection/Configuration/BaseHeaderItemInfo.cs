using System.Drawing;

namespace NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.Configuration;

/// <summary>
/// One header (picture with title) in the header selection strip; callers derive their own item
/// types from it and keep their data in Tag.
/// </summary>
public class BaseHeaderItemInfo
{
    public string Title { get; set; }

    /// <summary>The thumbnail the strip shows for this header.</summary>
    public Image ThumbnailImage { get; set; }

    public object Tag { get; set; }
}
