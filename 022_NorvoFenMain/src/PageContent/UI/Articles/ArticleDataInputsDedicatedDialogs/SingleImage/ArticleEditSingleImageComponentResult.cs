/*
 * Result type the single-image dialog returns on OK; it adds nothing to its base.
 */
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.SingleImage;

public sealed class ArticleEditSingleImageComponentResult : ArticleEditComponentResultBase
{
}
