/*
 * Builds the immutable starting state for search and replace, either from a compact page view
 * model or from a tree selection. At most one of PageId and ProjectFolderId is set, depending on
 * whether a page or a project folder is selected. Both stay 0 when nothing usable is selected. The
 * initial search text is trimmed, and null becomes an empty string.
 */
using NorvoFen.Main.Pages.Models;

using NorvoFen.Main.Pages.Selection;

namespace NorvoFen.Main.Pages.UI.SearchAndReplace;

/// <summary>
/// Used for initialization of Search-And-Replace
/// </summary>
public sealed class SearchAndReplaceInitializationParameters
{
  public int PageId { get; init; }
  public int ProjectFolderId { get; init; }
  public string InitialSearchText { get; init; } = string.Empty;

  public static SearchAndReplaceInitializationParameters FromSelectedPage(WebPageCompactViewModel page,
                                                                          string? initialSearchText = null)
  {
    // With no page, only the search text is kept; for example, "  foo " becomes "foo".
    if (page == null)
    {
      return new SearchAndReplaceInitializationParameters
      {
        InitialSearchText = initialSearchText?.Trim() ?? string.Empty
      };
    }

    // The same Id goes into PageId for an ordinary page and into ProjectFolderId for a project
    // folder.
    if (!page.IsProjectFolder)
    {
      return new SearchAndReplaceInitializationParameters
      {
        PageId = page.Id,
        InitialSearchText = initialSearchText?.Trim() ?? string.Empty
      };
    }

    return new SearchAndReplaceInitializationParameters
    {
      ProjectFolderId = page.Id,
      InitialSearchText = initialSearchText?.Trim() ?? string.Empty
    };
  }

  public static SearchAndReplaceInitializationParameters FromTreeSelection(PageTreeSelectionInformation? selectionInformation,
                                                                           string? initialSearchText = null)
  {
    if (selectionInformation == null)
    {
      return new SearchAndReplaceInitializationParameters
      {
        InitialSearchText = initialSearchText?.Trim() ?? string.Empty
      };
    }

    switch (selectionInformation.SelectionMode)
    {
      case TreeSelectionMode.ProjectFolder:
        return new SearchAndReplaceInitializationParameters
        {
          ProjectFolderId = selectionInformation.ProjectFolder?.ID ?? 0,
          InitialSearchText = initialSearchText?.Trim() ?? string.Empty
        };

      case TreeSelectionMode.Page:
        return new SearchAndReplaceInitializationParameters
        {
          PageId = selectionInformation.Page?.ID ?? 0,
          InitialSearchText = initialSearchText?.Trim() ?? string.Empty
        };

      // Any other selection mode keeps only the search text.
      default:
        return new SearchAndReplaceInitializationParameters
        {
          InitialSearchText = initialSearchText?.Trim() ?? string.Empty
        };
    }
  }
}
