/*
 * Opens the editing dialog that fits an article's style and turns the result into a yes/no answer
 * for callers. CanEditArticle is a test with no side effects: it checks that an article has a
 * style and, if asked, that it passes the edit access check. EditArticle runs the full flow
 * through doEditArticle. That flow checks access, resolves the style by name, stops shop styles
 * and unknown styles, fills in style defaults, then picks one of four dialog helpers by the
 * style's editor type and shows it through the owner's Modal service. A dialog may ask to jump to
 * another article; the main tree is then moved there and the edit counts as not completed.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Blazored.Modal.Services;
using NorvoFen.Main.App;
using NorvoFen.Main.App.Assistance;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Paragraphs;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.Base;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.SingleImage;
using NorvoFen.Main.ErrorHandling;
using NorvoFen.RuntimeGui.MiscTools;
using NorvoFen.Main.PageContent.Articles;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.Shop;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.Core;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.ImageAlbum;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.Normal;
using NorvoFen.Main.PageContent.UI.ColumnView;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.ContentOperations.Article.Edit;

/// <summary>
/// Holds only the owning main view, so one instance can serve any number of edit requests; project
/// state is read from MainHost.Instance at call time.
/// </summary>
internal sealed class ArticleEditController
{
    /// <summary>
    /// Supplies the Modal service that every dialog helper below is shown through.
    /// </summary>
    private readonly MainIndex _owner;

    public ArticleEditController(MainIndex owner)
    {
        _owner = owner;
    } // ArticleEditController	

    /// <summary>
    /// Returns false for a null article or one with no ArticleStyle. The access-control query runs
    /// only when checkAcl is true and a style is present, so passing false skips it. This test uses
    /// the ArticleStyle property, while doEditArticle looks the style up by name.
    /// </summary>
    public static bool CanEditArticle(WebArticle article, bool checkAcl)
    {
        if (article == null) return false;

        var result = article.ArticleStyle != null;
        if (result && checkAcl)
            result = AppHost.MainHost.Instance.Project.AccessControlCentral.
                Can(AccessOperation.Edit, article);

        return result;
    }

    /// <summary>
    /// Returns true only when the flow ends with OK; a null article, a cancelled dialog or a
    /// redirect to another article all give false. formFieldID goes unchanged to whichever dialog
    /// is shown and defaults to 0.
    /// </summary>
    public async Task<bool> EditArticle(WebArticle article, long formFieldID = 0)
    {
        var result = await doEditArticle(article, formFieldID);
        return result == DialogResult.OK;
    } // EditArticle

    private async Task<DialogResult> doEditArticle(WebArticle article, long formFieldID)
    {
        // A null article is treated as a cancel, not as an error.
        if (article == null) return DialogResult.Cancel;

        var project = MainHost.Instance.Project;
        // The edit access check is made before any style lookup, and the object it returns is held
        // until the method exits.
        using var _ = project.AccessControlCentral.Check(AccessOperation.Edit, article);

        #region If Article has an unknown Style than show a proper meaningful error message

        var styleByName = article.WebProject.StyleManager.GetArticleStyleByNameCached(article.StyleName);

        // Shop styles are recognised in two ways: by the helper when the cached lookup finds no
        // style, or by the found style's Shop zone. This test runs first, so a shop style missing
        // from the cache goes to the shop guard instead of the missing-style message below.
        if ((styleByName == null && ShopStyleHelper.IsShopStyle(project, article.StyleName)) ||
            (styleByName != null && styleByName.Zone == StyleZone.Shop))
        {
            ShopArticleEditGuard.CheckThrowCannotEdit();
        }

        // Any other style name that cannot be resolved ends the edit with a warning message box
        // naming the style; the code below relies on styleByName being non-null.
        if (styleByName == null)
        {
            throw new MessageBoxException(@"Sie können das Element nicht bearbeiten, weil der Stil „" +
                                          article.StyleName + @"“ nicht gefunden wurde.",
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        #endregion

        // Defaults are filled in before the dialog opens, so the dialog starts from the style's
        // default values.
        WebArticleManager.FillDefaultValuesFromStyle(article, styleByName); 

        ModalResult commandResult;

        // Each editor type maps to one dialog helper: ImageSimple, ImageAlbumSimple and Normal
        // have their own, and the ten other listed types share the dedicated component. A type
        // that is not listed throws, and the message names both the editor type and the style.
        switch (styleByName.EditorType)
        {
            case ArticleEditorType.ImageSimple:
                {
                    commandResult = await ArticleEditSingleImageComponentHelper.ShowArticleEditSingleImageComponent(
                        _owner.Modal,
                        article, formFieldID
                    );
                    break;
                }

            case ArticleEditorType.ImageAlbumSimple:
                {
                    commandResult = await ArticleEditImageAlbumComponentHelper.ShowArticleEditImageAlbumComponent(
                        _owner.Modal,
                        article, formFieldID
                    );
                    break;
                }
            case ArticleEditorType.Text:
                {
                    commandResult = await ArticleEditDedicatedComponentHelper.ShowArticleEditDedicatedComponent(
                        _owner.Modal,
                        article, formFieldID
                    );
                    break;
                }
            case ArticleEditorType.TextareaSimple:
                {
                    commandResult = await ArticleEditDedicatedComponentHelper.ShowArticleEditDedicatedComponent(
                        _owner.Modal,
                        article, formFieldID
                    );
                    break;
                }
            case ArticleEditorType.Link:
                {
                    commandResult = await ArticleEditDedicatedComponentHelper.ShowArticleEditDedicatedComponent(
                        _owner.Modal,
                        article, formFieldID
                    );
                    break;
                }
            case ArticleEditorType.Range:
                {
                    commandResult = await ArticleEditDedicatedComponentHelper.ShowArticleEditDedicatedComponent(
                        _owner.Modal,
                        article, formFieldID
                    );
                    break;
                }
            case ArticleEditorType.MultipleChoice:
                {
                    commandResult = await ArticleEditDedicatedComponentHelper.ShowArticleEditDedicatedComponent(
                        _owner.Modal,
                        article, formFieldID
                    );
                    break;
                }
            case ArticleEditorType.Script:
                {
                    commandResult = await ArticleEditDedicatedComponentHelper.ShowArticleEditDedicatedComponent(
                        _owner.Modal,
                        article, formFieldID
                    );
                    break;
                }
            case ArticleEditorType.TextControlKeyword:
                {
                    commandResult = await ArticleEditDedicatedComponentHelper.ShowArticleEditDedicatedComponent(
                        _owner.Modal,
                        article, formFieldID
                    );
                    break;
                }
            case ArticleEditorType.TextControl:
                {
                    commandResult = await ArticleEditDedicatedComponentHelper.ShowArticleEditDedicatedComponent(
                        _owner.Modal,
                        article, formFieldID
                    );
                    break;
                }
            case ArticleEditorType.FormInputLog:
                {
                    commandResult = await ArticleEditDedicatedComponentHelper.ShowArticleEditDedicatedComponent(
                        _owner.Modal,
                        article, formFieldID
                    );
                    break;
                }
            case ArticleEditorType.Boolean:
                {
                    commandResult = await ArticleEditDedicatedComponentHelper.ShowArticleEditDedicatedComponent(
                        _owner.Modal,
                        article, formFieldID
                    );
                    break;
                }
            case ArticleEditorType.Normal:
                {
                    commandResult = await ArticleEditNormalComponentHelper.ShowArticleEditNormalComponent(
                        _owner.Modal,
                        article, formFieldID
                    );
                    break;
                }

            default:
                {
                    throw new ZpMainException($"Unbekannter Editor-Typ {styleByName.EditorType} für Artikelstil {styleByName.Name}.");
                }
        }

        // A cancelled dialog skips all result handling.
        if (commandResult.Cancelled) return DialogResult.Cancel;

        var result = commandResult.GetData<ArticleEditComponentResultBase>();
        if (result != null)
        {
            // The pattern is false for a null id as well as for 0 or negative values, so only a
            // positive id leads to a jump. For example, WantGotoArticleId = 42 with article 42
            // present moves to it; an id with no stored article falls through to OK.
            if (result.WantGotoArticleId is > 0)
            {
                var articleWantedToEditNew = project.ArticleManager.GetArticleByID(result.WantGotoArticleId.Value);
                if (articleWantedToEditNew != null)
                {
                    // The tree is moved to the wanted article with EditArticle set, and this edit
                    // returns Cancel so that EditArticle reports false.
                    MainTreeGotoController.Goto(new()
                    {
                        PageID = articleWantedToEditNew.PageID, ID = articleWantedToEditNew.ID,
                        Type = AreaNodeType.Article, EditArticle = true
                    });

                    return DialogResult.Cancel;
                }
            }
        }

        // Reached when the dialog was confirmed and no redirect happened, including when the
        // dialog returned no result data.
        return DialogResult.OK;
    } // doEditArticle
} // ArticleEditController
