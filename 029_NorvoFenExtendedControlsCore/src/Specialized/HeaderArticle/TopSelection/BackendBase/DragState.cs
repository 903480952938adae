namespace NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendBase;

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
