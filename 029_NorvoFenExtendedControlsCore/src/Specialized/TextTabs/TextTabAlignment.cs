namespace NorvoFen.ExtendedControls.Core.Specialized.TextTabs;

/// <summary>
/// Horizontal alignment of the row of text tabs.
/// </summary>
public enum TextTabAlignment
{
    Left,
    Center,
    Right
}
