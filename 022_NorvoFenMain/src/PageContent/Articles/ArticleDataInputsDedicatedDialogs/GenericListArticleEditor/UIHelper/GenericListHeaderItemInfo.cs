/*
 * Extends BaseHeaderItemInfo with a settable dictionary of local values, which stays null until a
 * caller assigns it.
 */
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.Configuration;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using static NorvoFen.ExtendedControls.Core.SkinningConfiguration.ProducerSkinManager;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.GenericListArticleEditor.UIHelper
{
    public sealed class GenericListHeaderItemInfo : BaseHeaderItemInfo
    {
        public StringObjectDictionary LocalValues { get; set; }
    }
}
