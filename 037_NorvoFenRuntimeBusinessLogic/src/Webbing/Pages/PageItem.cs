namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

/// <summary>
/// The rows of a page's articles: the table [PageItem] that the search SQL joins to [Page]
/// (columns PageID, Active, Name, Index, FieldValues ...). Its objects are
/// <see cref="PageContent.Articles.Core.WebArticle"/>.
/// </summary>
public static class PageItem
{
    public const string RealTableName = @"PageItem";
}
