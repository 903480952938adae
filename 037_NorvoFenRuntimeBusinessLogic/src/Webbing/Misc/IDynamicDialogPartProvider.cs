using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

/// <summary>
/// What an input dialog built from a style's field definitions edits: the style whose fields it shows,
/// the values by field name and the article they belong to (an article itself, or a part of one such as
/// one entry of a list widget).
/// </summary>
public interface IDynamicDialogPartProvider
{
    IArticleStyleLike? ArticleStyle { get; }

    bool IsNew { get; }

    StringObjectDictionary Values { get; }

    WebArticle? Article { get; }
}
