/*
 * Wraps a page view model as a checkable row and passes through its tree and display fields.
 */
using NorvoFen.Main.Pages.Models;

namespace NorvoFen.Main.Publishing.BuildConfiguration;

internal sealed class BuildConfigurationPageRow(WebPageCompactViewModel page)
{
    public int Id => Page.Id;
    public int? ParentId => Page.ParentId;
    public string Name => Page.VisualNameForTreeNode ?? Page.NameOrTitle ?? Page.Name ?? string.Empty;
    public string? IconCssClass => Page.IconCssClass;
    public bool IsProjectFolder => Page.IsProjectFolder;

    public bool IsChecked { get; set; }
    public WebPageCompactViewModel Page { get; } = page;
    public bool CanPersist => Page.Active && !IsProjectFolder;
    /// <summary>
    /// Project folders stay interactive even when inactive, though only active pages that are not
    /// folders can persist.
    /// </summary>
    public bool CanInteract => CanPersist || IsProjectFolder;
}
