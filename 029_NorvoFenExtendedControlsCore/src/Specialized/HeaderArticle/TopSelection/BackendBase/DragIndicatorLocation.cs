namespace NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendBase;

/// <summary>
/// Side of the target item where the drop indicator is drawn.
/// </summary>
public enum DragIndicatorLocation
{
    Left,
    Right
}
