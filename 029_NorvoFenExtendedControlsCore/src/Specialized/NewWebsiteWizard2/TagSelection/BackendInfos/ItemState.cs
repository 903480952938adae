namespace NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.TagSelection.BackendInfos;

/// <summary>
/// Mouse and selection state of one item; states combine (e.g. selected and hovered).
/// </summary>
[Flags]
public enum ItemState
{
    None = 0,
    Hover = 1,
    Selected = 2,
    Expanded = 4,
    InfoIconHover = 8
}
