using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

/// <summary>
/// A page as the input forms see it: its settings (<see cref="Values"/>) and the style whose fields edit them.
/// The layouts read here give pages no such style (their layout.json declares none), so a page has no values
/// to edit in a form (the callers then say so); its settings are set through the display settings instead.
/// </summary>
public partial class WebPage : IDynamicDialogPartProvider
{
    public IArticleStyleLike? ArticleStyle => null;

    bool IDynamicDialogPartProvider.IsNew => IsNew;

    StringObjectDictionary IDynamicDialogPartProvider.Values => Values;

    WebArticle? IDynamicDialogPartProvider.Article => null;
}
