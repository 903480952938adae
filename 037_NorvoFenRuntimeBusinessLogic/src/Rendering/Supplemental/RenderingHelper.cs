using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.RuntimeBusinessLogic.Rendering.Supplemental;

/// <summary>Names in the built pages that the program refers to.</summary>
public static class RenderingHelper
{
    /// <summary>The anchor (HTML id) of an article in its page; null without an article.</summary>
    public static string? MakeAnchor(WebArticle? article) =>
        article == null ? null : @"article-" + (article.ObjectID ?? article.ID.ToString());
}
