using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;

/// <summary>A style is inserted into an area of a page as a new article of it (as an article group is as its articles).</summary>
public sealed partial class WebArticleStyle : IOnPageInsertable
{
    /// <summary>The style may be put into that area: it names no areas, names "*" or names this one (case-insensitive).</summary>
    public bool IsAllowedForArea(string areaName) =>
        AllowedAreaNames.Length == 0 ||
        AllowedAreaNames.Any(a => a == "*" || string.Equals(a, areaName, StringComparison.OrdinalIgnoreCase));
}
