namespace NorvoFen.ExtendedControls.Core.Specialized.GeneralChildTabHeaderControl;

/// <summary>
/// Sizes of a child tab header strip in device pixels (already scaled for the control's DPI).
/// </summary>
internal sealed class DimensionInfos
{
    public int OuterControlTotalHeight { get; init; }

    public int SelectedLineHeight { get; init; }

    public int PaddingLeft { get; init; }

    public int PaddingRight { get; init; }

    public int DistanceBetweenItems { get; init; }

    public int TextPaddingLeft { get; init; }

    public int TextPaddingRight { get; init; }

    public int TextPaddingTop { get; init; }

    public int TextPaddingBottom { get; init; }
}
