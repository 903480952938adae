using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;

/// <summary>An article style is put into an area of a page as a new article of it (the widget selection hands it back).</summary>
public sealed partial class WebArticleStyle : IOnPageInsertable
{
    /// <summary>True when the area accepts the style: no allowed areas named, or the area among them.</summary>
    public bool IsAllowedForArea(string areaName) =>
        AllowedAreaNames.Length == 0 || AllowedAreaNames.Any(a => a.Equals(areaName ?? string.Empty, StringComparison.OrdinalIgnoreCase));
}
