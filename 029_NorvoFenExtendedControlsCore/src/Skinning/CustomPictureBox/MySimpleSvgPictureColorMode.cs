namespace NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;

/// <summary>
/// Where an SVG picture takes its colour from.
/// </summary>
public enum MySimpleSvgPictureColorMode
{
    Default,
    Normal,
    UseSkin,
    SkinTextColor,
    DialogNormal,
    DialogFooter,
    MainFormLeftSideTab,
    HighContrast,
    Manual
}
