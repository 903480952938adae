/*
 * Edits an article in a dialog chosen by the editor type of its style. The edit runs on a clone,
 * under an edit access ticket. The style is resolved, and shop-data styles and missing styles are
 * rejected. Defaults are filled on the clone, and the dialog is shown. On OK the clone's data is
 * copied back and stored; on Cancel the dialog may ask to jump to another article and open its
 * editor. CanEditArticle is a separate static check that shows no UI.
 */
using System.ComponentModel.Design;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.Main.PageContent.ColumnView.Implementation;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.Normal;
using NorvoFen.Main.PageContent.Articles.Helper;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.ImageAlbum;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.SingleImage;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.PageHeader;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.Shop;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.Tabs;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.HtmlForm;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.GenericHtmlArticleEditor;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.GenericListArticleEditor;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.Shop.ArticleDetails;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.Shop.PromotedArticle;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.Shop.Basket;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.Shop.Category;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.Shop.SearchResults;
using NorvoFen.RuntimeGui.MiscTools;
using System.Windows.Forms;

namespace NorvoFen.Main.MainMaui.ContentOperations.Article.Edit;

internal sealed class ArticleEditController
{
    private readonly IUpdateUI _owner;

    public ArticleEditController(IUpdateUI owner)
    {
        _owner = owner;
    }

    /// <summary>
    /// Returns false for null or for an article without a style, whatever checkAcl is. The access
    /// check uses the project held by MainHost, not the article's own project.
    /// </summary>
    public static bool CanEditArticle(WebArticle? article, bool checkAcl)
    {
        if (article == null)
        {
            return false;
        }

        var retVal = article.ArticleStyle != null;
        if (retVal && checkAcl)
        {
            retVal = MainHost.Instance.Project.AccessControlCentral.Can(AccessOperation.Edit, article);
        }

        return retVal;
    }

    public bool EditArticle(
        WebArticle article, long formFieldID = 0)
    {
        // Only OK counts as a successful edit; Cancel and every other result give false.
        var ret = doEditArticle(article, formFieldID);
        return ret == DialogResult.OK;
    }

    /// <summary>
    /// Returns Cancel for a null article without touching the project or opening any dialog.
    /// </summary>
    private static DialogResult doEditArticle(WebArticle? article, long formFieldID)
    {
        if (null == article)
        {
            // article can be null -> closed rightpanel
            return DialogResult.Cancel;
        }

        var webProject = MainHost.Instance.Project;

        // The ticket stays open through the dialog and the store, until the method returns.
        using (webProject.AccessControlCentral.Check(AccessOperation.Edit, article))
        {
            // The owner form is captured before any dialog opens, so it refers to the window that
            // was active before this edit.
            var currentActiveForm = MainHost.GetIntelligentActiveForm();
            // The dialog edits this clone, so a cancelled dialog leaves the original article
            // unchanged.
            var cln = article.Clone(StoreInformation.All, webProject);
            var style = cln.WebProject.StyleManager.GetArticleStyleByNameCached(cln.StyleName);
            // An unknown style is checked by name for being a shop style, and a known style by its
            // zone. Either case is handed to the shop check before the missing-style error below.
            if ((null == style && ShopStyleHelper.IsShopStyle(webProject, cln.StyleName) || (style != null && style.Zone == StyleZone.ShopData)))
            {
                // check if is store data style
                ShopArticleEditFormBase.CheckThrowCannotEdit();
            }
            if (null == style)
            {
                // A style that is still missing ends the edit with a warning message box raised as
                // an exception.
                throw new MessageBoxException("Sie können das Element nicht bearbeiten, weil der Stil „" + cln.StyleName + "“ nicht gefunden wurde.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // Defaults are filled on the clone the dialog edits, not on the original block.
            WebArticleManager.FillDefaultValuesFromStyle(cln, style);

            // Style is non-null here because of the check above. The form is built without context
            // information and is disposed when the method exits.
            using var form = ArticleEditDialogHelper.DecideForm(style!.EditorType, null);

            // override cln style (can be changed from style manager)
            form.Article = cln;
            form.CheckApplyBorder();

            // A formFieldID of 0 is the default, used by callers that do not target a form field.
            form.SetFormFieldID(formFieldID);
            var dialogResult = form.DoShowDialog(currentActiveForm);
            switch (dialogResult)
            {
                case DialogResult.OK:
                    // copy from cloned article
                    article.CopyFrom(cln, StoreInformation.All);
                    // The original already holds the clone's data when the form decides what to
                    // store.
                    form.DecideAndStore(article);
                    break;
                case DialogResult.Cancel:
                    // On Cancel, the dialog may name another article to edit; the code navigates
                    // there with its editor opened. Results other than OK and Cancel do nothing.
                    if (form.WantEditArticle != null)
                    {
                        MainTreeGotoController.Goto(new GotoSelectInfo
                        {
                            PageID = form.WantEditArticle.PageID,
                            ID = form.WantEditArticle.ID,
                            Type = AreaNodeType.Article,
                            EditArticle = true
                        });
                    }
                    break;
            }
            return dialogResult;
        }
    }
}
