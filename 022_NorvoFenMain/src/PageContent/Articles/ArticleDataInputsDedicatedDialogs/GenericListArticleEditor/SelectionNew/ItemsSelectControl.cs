/*
 * Declares a subclass of CombinedTopSelectionSelectionControl that adds no members, so it behaves
 * exactly like its base class.
 */
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.Frontend;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.GenericListArticleEditor.SelectionNew
{
    public class ItemsSelectControl : CombinedTopSelectionSelectionControl
    {
    }
}
