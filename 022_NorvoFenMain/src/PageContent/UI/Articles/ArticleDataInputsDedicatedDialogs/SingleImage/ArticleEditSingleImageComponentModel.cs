/*
 * Model type for the single-image dialog; it adds nothing to its base.
 */
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.SingleImage;

public sealed class ArticleEditSingleImageComponentModel : ArticleEditComponentModelBase
{
}
