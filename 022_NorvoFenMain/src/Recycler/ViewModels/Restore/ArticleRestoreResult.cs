/*
 * A restore result whose Goto exposes the base class's object-typed target as a WebArticle.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.Main.Recycler.ViewModels.Restore;

public sealed class ArticleRestoreResult : BaseRestoreResult
{
    public new WebArticle? Goto
    {
        get => (WebArticle?)base.Goto;
        set => base.Goto = value;
    }
}
