using NorvoFen.CommonInterfaces;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

public static class WebArticleExtensions
{
    /// <summary>Sets the given values on a new article as they are (a null value removes the field).</summary>
    public static void FillInitialValues(WebArticle article, StringObjectDictionary? values)
    {
        if (article == null) throw new ArgumentNullException(nameof(article));
        if (values == null) return;
        foreach (var pair in values) article.Values[pair.Key] = pair.Value;
    }
}
