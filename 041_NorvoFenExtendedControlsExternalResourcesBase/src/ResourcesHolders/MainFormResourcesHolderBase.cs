using DevExpress.Utils.Svg;

namespace NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;

/// <summary>
/// The MainForm area's images and resources as one skin hands them out: each skin's holder overrides
/// every member with its own resource.
/// </summary>
public abstract class MainFormResourcesHolderBase
{
    public abstract SvgImage SwitchOffSvg { get; }
    public abstract SvgImage SwitchOnSvg { get; }
    public abstract SvgImage PopupMenuSubmenuArrowRight { get; }
    public abstract SvgImage HeadlineGearNone { get; }
    public abstract SvgImage HeadlineGearDown { get; }
    public abstract SvgImage LocalToolbarDropDownButtonArrow { get; }
    public abstract string InternalPreviewStylesCss { get; }
}
