/*
 * Creates the edit dialog that matches an article editor type: each enum case maps to one new form
 * class. Every form then gets the same InitializeTheForm call with the optional context before it
 * is returned. The caller owns the form and must dispose it, and must still set the article on it.
 * An editor type with no case throws ArgumentOutOfRangeException before any form is created, so
 * nothing is left to dispose.
 */
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.GenericHtmlArticleEditor;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.GenericListArticleEditor;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.HtmlForm;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.ImageAlbum;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.Normal;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.PageHeader;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.Shop.ArticleDetails;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.Shop.Basket;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.Shop.Category;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.Shop.PromotedArticle;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.Shop.SearchResults;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.SingleImage;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.Tabs;
using NorvoFen.Main.PageContent.Articles.Helper;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;

namespace NorvoFen.Main.MainMaui.ContentOperations.Article.Edit;

internal static class ArticleEditDialogHelper
{
    /// <summary>
    /// The context may be null; ArticleEditController passes null. The returned form is new on
    /// every call and is never cached.
    /// </summary>
    public static ArticleEditFormBase DecideForm(ArticleEditorType editorType, ArticleEditFormContextInformation? info)
    {
        ArticleEditFormBase form;

        // Adding an editor type to the enum without a case here makes every edit of that type fail
        // in the default branch.
        switch (editorType)
        {
            case ArticleEditorType.Normal:
                form = new ArticleEditForm();
                break;
            case ArticleEditorType.ImageAlbum:
                form = new ImageAlbumEditForm();
                break;
            case ArticleEditorType.SingleImage:
                form = new ArticleSingleImageEditForm();
                break;
            case ArticleEditorType.PageHeader:
                form = new PageHeaderEditForm();
                break;
            case ArticleEditorType.Tabs:
                form = new TabsEditForm();
                break;
            case ArticleEditorType.HtmlForm:
                form = new HtmlFormEditForm();
                break;
            case ArticleEditorType.GenericHtmlArticleEditor:
                form = new GenericHtmlArticleEditForm();
                break;
            case ArticleEditorType.GenericListArticleEditor:
                form = new GenericListArticleEditForm();
                break;
            // The shop widget editor types each get their own dedicated form.
            case ArticleEditorType.ShopArticleDetailsWidgetEditor:
                form = new ShopArticleDetailsWidgetEditForm();
                break;
            case ArticleEditorType.ShopPromotedArticleWidgetEditor:
                form = new ShopPromotedArticleWidgetEditForm();
                break;
            case ArticleEditorType.ShopBasketWidgetEditor:
                form = new ShopBasketWidgetEditForm();
                break;
            case ArticleEditorType.ShopCategoryWidgetEditor:
                form = new ShopCategoryWidgetEditForm();
                break;
            case ArticleEditorType.ShopSearchResultsWidgetEditor:
                form = new ShopSearchResultsWidgetEditForm();
                break;
            default:
                // The enum value is included in the exception so the failing type can be seen.
                throw new ArgumentOutOfRangeException("editorType", editorType, null);
        }

        // Initialization happens once, after construction and before return, so callers always
        // receive a form that is already initialized.
        form.InitializeTheForm(info);

        return form;
    }
}
