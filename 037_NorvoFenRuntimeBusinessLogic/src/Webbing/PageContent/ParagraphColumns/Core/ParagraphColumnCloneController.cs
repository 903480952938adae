using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;

/// <summary>Copies a paragraph column with its articles (and the assets they name) into a paragraph.</summary>
public static partial class ParagraphColumnCloneController
{
    /// <summary>
    /// Makes <paramref name="target"/> a stored copy of <paramref name="source"/> in
    /// <paramref name="paragraph"/> (on <paramref name="page"/>), with copies of its articles; as
    /// symbolic links the copied articles show the originals' values.
    /// </summary>
    public static void CopyAndStoreDeepIncludingAssets(WebParagraphColumn target, WebParagraphColumn source, WebPage page, WebParagraph paragraph, StoreInformation storeInformation, bool asSymlink)
    {
        if (target == null) throw new ArgumentNullException(nameof(target));
        if (source == null) throw new ArgumentNullException(nameof(source));
        if (paragraph == null) throw new ArgumentNullException(nameof(paragraph));
        var articles = source.GetArticles();
        if (!ReferenceEquals(target, source)) target.CopyFrom(source, storeInformation);
        target.ResetID();
        target.ObjectID = null;
        target.Paragraph = paragraph;
        target.Store(storeInformation);

        foreach (var article in articles)
        {
            ArticleCloneController.CopyAndStoreDeepIncludingAssets(new WebArticle(target.WebProject), article, page, target, storeInformation, asSymlink);
        }
    }
}
