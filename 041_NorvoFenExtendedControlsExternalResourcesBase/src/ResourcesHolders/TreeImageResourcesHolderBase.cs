using DevExpress.Utils.Svg;

namespace NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;

/// <summary>
/// The TreeImage area's images and resources as one skin hands them out: each skin's holder overrides
/// every member with its own resource.
/// </summary>
public abstract class TreeImageResourcesHolderBase
{
    public abstract SvgImage TreeIconDocument { get; }
    public abstract SvgImage TreeIconHidden { get; }
    public abstract SvgImage TreeIconInactive { get; }
    public abstract SvgImage TreeIconLink { get; }
    public abstract SvgImage TreeIconProjectfolder { get; }
    public abstract SvgImage TreeIconProject { get; }
    public abstract SvgImage TreeIconRootDocument { get; }
    public abstract SvgImage TreeIconTemplate { get; }
    public abstract SvgImage TreeIconDragDropAbove { get; }
    public abstract SvgImage TreeIconDragDropBelow { get; }
    public abstract SvgImage TreeIconDragDropInside { get; }
}
