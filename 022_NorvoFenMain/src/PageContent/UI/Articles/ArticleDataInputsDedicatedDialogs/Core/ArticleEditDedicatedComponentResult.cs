/*
 * Concrete result for the dedicated article-edit dialog, adding nothing to its base.
 */
namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.Core;

using Base;

public sealed class ArticleEditDedicatedComponentResult : ArticleEditComponentResultBase
{
}
