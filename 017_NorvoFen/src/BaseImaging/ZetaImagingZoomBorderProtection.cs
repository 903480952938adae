/*
 * Bit flags for edges to protect; Left|Top combines to 3.
 */
namespace NorvoFen.BaseImaging;

[Flags]
public enum ZetaImagingZoomBorderProtection
{
    None = 0,
    Left = 0x1,
    Top = 0x2,
    Right = 0x4,
    Bottom = 0x8,
}
