/*
 * Immutable pair of DPI-scaled tooltip paddings produced by MyToolTipDimensionInfos.GetScaled.
 */
namespace NorvoFen.ExtendedControls.Core.Skinning.CustomToolTip;

internal sealed class MyToolTipDimensionInfosScaled
{
    public int AddSpacingLeftRight { get; init; }

    public int AddSpacingTopBottom { get; init; }
}
