/*
 * Abstract model base holding the edited article and its edit-form context. Both are declared
 * non-null but stay unset until assigned.
 */
namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.Base;

using NorvoFen.Main.PageContent.Articles.Helper;
using RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

public abstract class ArticleEditComponentModelBase
{
    public WebArticle Article { get; set; } = default!;
    public ArticleEditFormContextInformation ContextInformation { get; set; } = default!;
}
