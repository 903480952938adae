/*
 * Holds the results of a search-and-replace run: overall totals plus one item per changed
 * location, with display texts and state flags. Each item derives a key for identifying it and a
 * CSS class that reflects whether its page and article are active and visible.
 */
namespace NorvoFen.Main.Tools.SearchAndReplace;

internal sealed class SearchAndReplaceExecutionResult
{
    public List<SearchAndReplaceResultItem> Items { get; init; } = new();

    public int TotalReplacedOccurrences { get; set; }

    public int ChangedItemCount { get; set; }
}

internal sealed class SearchAndReplaceResultItem
{
    /// <summary>
    /// Combines IDs, path and count. For example, page 3, article 7, path "A/B" and 2 replacements
    /// give "3:7:A/B:2", so the key changes whenever the settable count changes.
    /// </summary>
    public string ArtificialKey => $"{PageId}:{ArticleId}:{DisplayTextPath}:{NumberOfReplacedOccurrences}";

    public string DisplayTextProjectFolder { get; init; } = string.Empty;

    public string DisplayTextPage { get; init; } = string.Empty;

    public string DisplayTextArticle { get; init; } = string.Empty;

    public string DisplayTextPath { get; init; } = string.Empty;

    public string StatusCssClass
    {
        get
        {
            // An inactive page or article gives "text-danger" whatever its visibility. Only an
            // active page and article that are not visible get "text-muted".
            if (!PageIsActive || 
                !ArticleIsActive)
            {
                return "text-danger";
            }

            return PageIsVisible ? string.Empty : "text-muted";
        }
    }

    public bool PageIsActive { get; init; }

    public bool ArticleIsActive { get; init; }

    public bool PageIsVisible { get; init; }

    public int PageId { get; init; }

    public int ArticleId { get; init; }

    public int NumberOfReplacedOccurrences { get; set; }
}
