/*
 * Model for the image-album editor; it adds nothing, so all state comes from
 * ArticleEditComponentModelBase.
 */
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.ImageAlbum
{
    public sealed class ArticleEditImageAlbumComponentModel
        : ArticleEditComponentModelBase
    {
    }
}
