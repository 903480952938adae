namespace NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendBase;

/// <summary>
/// Side of the target item where the drop indicator is drawn.
/// </summary>
public enum DragIndicatorLocation
{
    Left,
    Right
}
