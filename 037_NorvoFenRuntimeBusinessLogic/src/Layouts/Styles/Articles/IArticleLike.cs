using NorvoFen.CommonInterfaces;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;

/// <summary>
/// What shows the fields of a style and keeps their values: a page, a container, a paragraph, a column or
/// an article. The display settings and the inline editing of the preview read and write its values.
/// </summary>
public interface IArticleLike : Webbing.PageContent.Paragraphs.Core.ICssProps
{
    int ID { get; }

    /// <summary>The page that holds the element (a page: its own ID).</summary>
    int PageID { get; }

    /// <summary>The area of the page template that holds the element; null for a page.</summary>
    string? AreaName { get; }

    /// <summary>The element's values, by field name.</summary>
    StringObjectDictionary Values { get; }
}
