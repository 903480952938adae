namespace NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.BackendViewInfos;

/// <summary>
/// Mouse and selection state of one item; states combine (e.g. selected and hovered).
/// </summary>
[Flags]
public enum ItemState
{
    None = 0,
    Hover = 1,
    Selected = 2
}
