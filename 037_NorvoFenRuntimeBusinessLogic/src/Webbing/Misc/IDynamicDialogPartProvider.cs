using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

/// <summary>
/// What the input forms of a style (the dynamic part of a dialog) edit: the style whose fields they
/// show and the values (field name to value) they read and write. An article, an attribute (its one
/// field) or a part of an article (a list entry) hands itself in.
/// </summary>
public interface IDynamicDialogPartProvider
{
    /// <summary>The style whose fields are shown; null when there is none.</summary>
    IArticleStyleLike? ArticleStyle { get; }

    /// <summary>True while the edited object was never stored (the fields then show their defaults).</summary>
    bool IsNew { get; }

    /// <summary>The values the fields edit, by field name.</summary>
    StringObjectDictionary Values { get; }

    /// <summary>The article the values belong to; null for other objects.</summary>
    WebArticle? Article { get; }
}
