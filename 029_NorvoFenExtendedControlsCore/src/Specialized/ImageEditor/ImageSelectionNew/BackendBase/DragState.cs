namespace NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendBase;

/// <summary>
/// Drag-and-drop state of a header item.
/// </summary>
public enum DragState
{
    None,
    Normal,
    OverMyself,
    OverAllowedDropOther,
    OverNoneAllowedDrop
}
