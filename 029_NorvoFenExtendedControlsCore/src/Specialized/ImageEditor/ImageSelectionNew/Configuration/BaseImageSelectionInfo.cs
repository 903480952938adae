/*
 * Describes one selectable entry: a thumbnail, its tooltip text and a caller-owned Tag object, all
 * freely settable.
 */
using System.Diagnostics.CodeAnalysis;

namespace NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.Configuration;

public class BaseImageSelectionInfo
{
    public object Tag
    {
        get; set;
    }

    public Image ThumbnailImage
    {
        get; set;
    }

    public String ToolTipText
    {
        get; set;
    }
}
