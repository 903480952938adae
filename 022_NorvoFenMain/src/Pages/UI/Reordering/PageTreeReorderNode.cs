/*
 * Tracks one page's placement while the tree is reordered, keeping editable parent, project folder
 * and order values beside the values loaded from the page. WasModified compares the two sets.
 * FromPage seeds both sets identically from a WebPage and takes the display text and icon from the
 * page's transformed view model.
 */
using NorvoFen.Main.Pages.Models;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.Pages.UI.Reordering;

internal sealed class PageTreeReorderNode
{
    public int Id { get; init; }
    public int? ParentId { get; set; }
    public int? OriginalParentId { get; init; }
    public int? ProjectFolderId { get; set; }
    public int? OriginalProjectFolderId { get; init; }
    public int OrderPosition { get; set; }
    public int OriginalOrderPosition { get; init; }
    public required string Text { get; init; }
    public required string IconCssClass { get; init; }
    public PageType Type { get; init; }
    public bool IsProjectFolder { get; init; }
    public int Level { get; set; }
    public bool IsSelected { get; set; }

    public bool WasModified
    {
        get
        {
            // Only the three placement values are compared, so changes to Level or IsSelected
            // never mark a node modified.
            return
                ParentId != OriginalParentId ||
                ProjectFolderId != OriginalProjectFolderId ||
                OrderPosition != OriginalOrderPosition;
        }
    }

    public static PageTreeReorderNode FromPage(WebPage page, int selectedPageId)
    {
        var treeViewModel = page.Transform();

        return new PageTreeReorderNode
        {
            Id = page.ID,
            ParentId = normalizeParentId(page.ParentID),
            OriginalParentId = normalizeParentId(page.ParentID),
            ProjectFolderId = normalizeParentId(page.ProjectFolderID),
            OriginalProjectFolderId = normalizeParentId(page.ProjectFolderID),
            OrderPosition = page.OrderPosition,
            OriginalOrderPosition = page.OrderPosition,
            Text = treeViewModel.VisualNameForTreeNode ?? treeViewModel.NameOrTitle ?? treeViewModel.Name ?? $"#{page.ID}",
            IconCssClass = treeViewModel.IconCssClass ?? string.Empty,
            Type = page.Type,
            IsProjectFolder = page.IsProjectFolder,
            IsSelected = page.ID == selectedPageId,
        };
    }

    private static int? normalizeParentId(int parentId)
    {
        // Zero or negative ids become null, e.g. ParentID 0 gives null. Current and original
        // values both pass through this, so the mapping alone never marks a node modified.
        return parentId > 0 ? parentId : null;
    }
}
