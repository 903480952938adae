/*
 * Adds an article or an article group to one area of a page: through a picker dialog, by a given
 * style or group name, or without any dialog. AddArticle hands off to doAddArticle, which holds an
 * access check for editing the page. It then finds the style or group by name or from the picker
 * and passes it to InsertNewArticle or to the article group controller. InsertNewArticle builds
 * the article from its style, fills in its values and checks that the style is allowed in the
 * area. It then either inserts the article at once or opens the editor dialog for the style and
 * loads the saved article by the ID the dialog returns. Both insert paths finish by bringing
 * possible symlinks up to date with a copy of StoreInformation.All.
 */
using Blazored.Modal.Services;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.ContentOperations.ArticleGroup.Add;
using NorvoFen.Main.ErrorHandling;
using NorvoFen.RuntimeGui.MiscTools;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.Base;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.Core;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.ImageAlbum;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.Normal;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.SingleImage;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks;
using static NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring.StoreInformation;
using static NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core.WebArticleManager;
using static NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core.WebArticleExtensions;
using BTab = NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.WebArticleStyle;
using WebArticle = NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core.WebArticle;

namespace NorvoFen.Main.ContentOperations.Article.Add;

using PageContent.Articles.Helper;
using RuntimeBusinessLogic.Rendering.Flavoring;
using PageContent.UI.InsertWidget;
using Updating.Widget;

internal sealed class ArticleAddController : ArticleAddDiscreteBaseController
{
    #region Fields

    /// <summary>
    /// The main window.
    /// </summary>
    private MainIndex _owner;
    #endregion

    #region Constructors

    /// <summary>
    /// Every dialog this controller opens uses the modal service of this main window.
    /// </summary>
    public ArticleAddController(MainIndex owner)
    {
        _owner = owner;
    }

    #endregion

    /// <summary>
    /// Returns null when the dialog is cancelled or reports no article ID, and otherwise a sequence
    /// holding just the inserted article. additionalValues is applied before
    /// addInformation.FieldValues.
    /// </summary>
    public async Task<System.Collections.Generic.IEnumerable<WebArticle>> 
        InsertNewArticle(ArticleAddInformation addInformation, BTab articleStyleToInsert,
        StringObjectDictionary? additionalValues = null)
    {
        if (articleStyleToInsert == null)
        {
            throw new ZpMainException("Artikelstil „" + addInformation.ArticleStyleName + "“ wurde nicht gefunden."); 
        }

        // Check for widget (code plugin)
        new WidgetDownloadUIController().CheckDownloadWidget(addInformation.WebProject, articleStyleToInsert);

        var article = new WebArticle(addInformation.Page)
        {
            PageID = addInformation.Page.ID,
            AreaName = addInformation.AreaName,
            StyleName = articleStyleToInsert.Name,
            EditorType = articleStyleToInsert.EditorType,
        };
        // Important, so that the default template “default.ttpl”
        // is used instead of “”. This is especially important for widgets (e.g. calendars),
        // because without the template, they will not be displayed at first (empty output).
        article.SetDefaultItemTemplate();

        // WEBCONTENT-57
        article.FillThingsFromStyle(articleStyleToInsert);

        var project = addInformation.WebProject;

        // Puts the new article after all others in the area: if the highest position there is 3,
        // the new article gets 4.
        article.OrderPosition = project.ArticleManager.GetHighestArticlePosition(addInformation.Page, addInformation.AreaName) + 1;

        // Default value first
        FillDefaultValuesFromStyle(article, null);

        // Style defaults are filled first, then additionalValues, then the field values from
        // addInformation, so those from addInformation come last.
        FillInitialValues(article, additionalValues);
        FillInitialValues(article, addInformation.FieldValues);

        // Runs before FillObjects and before any dialog, so an article whose style is not allowed
        // throws here and nothing is inserted or shown.
        doCheckThrowInsertionAllowed(addInformation, article);

        addInformation.FillObjects();

        // Tells the editor dialog which container, paragraph and column will hold the article once
        // it is inserted.
        var context = new ArticleEditFormContextInformation
        {
            FutureParentContainer = addInformation.Container,
            FutureParentParagraph = addInformation.Paragraph,
            FutureParentParagraphColumn = addInformation.Column,
        };

        StoreInformation sg;
        ModalResult clsmr;

        // Without a dialog, the article built above is inserted as it stands and returned.
        if (addInformation.NoGui)
        {
            InsertArticle(article, addInformation);
            sg = All.Clone();

            var symlinkUpdater = new EntitySymlinkUpToDateEnsurer(addInformation.WebProject);
            // Updates symlinks for the column the article was placed in, with a copy of
            // StoreInformation.All taken after the insert.
            symlinkUpdater.EnsurePossibleSymlinksUpToDate(sg, article.ParagraphColumn!, default);
            return [article];
        }

        // Normal, SingleImage and ImageAlbum each have their own dialog, and every other listed
        // editor type shares the dedicated dialog. An editor type not listed throws.
        switch (articleStyleToInsert.EditorType)
        {
            case RuntimeBusinessLogic.Webbing.PageContent.Articles.Common.ArticleEditorType.Normal:
                clsmr = await ArticleEditNormalComponentHelper.ShowArticleEditNormalComponent(_owner.Modal, article, contextInformation: context);
                break;

            case RuntimeBusinessLogic.Webbing.PageContent.Articles.Common.ArticleEditorType.SingleImage:
                clsmr = await ArticleEditSingleImageComponentHelper.ShowArticleEditSingleImageComponent(_owner.Modal, article, contextInformation: context);
                break;

            case RuntimeBusinessLogic.Webbing.PageContent.Articles.Common.ArticleEditorType.ImageAlbum:
                clsmr = await ArticleEditImageAlbumComponentHelper.ShowArticleEditImageAlbumComponent(_owner.Modal, article, contextInformation: context);
                break;

            case RuntimeBusinessLogic.Webbing.PageContent.Articles.Common.ArticleEditorType.LandingPageCarousel:
                clsmr = await ArticleEditDedicatedComponentHelper.ShowArticleEditDedicatedComponent(_owner.Modal, article, contextInformation: context);
                break;

            case RuntimeBusinessLogic.Webbing.PageContent.Articles.Common.ArticleEditorType.CustomSourceCodeDialog:
                clsmr = await ArticleEditDedicatedComponentHelper.ShowArticleEditDedicatedComponent(_owner.Modal, article, contextInformation: context);
                break;

            case RuntimeBusinessLogic.Webbing.PageContent.Articles.Common.ArticleEditorType.SingleImageWithOverlayAndLink:
                clsmr = await ArticleEditDedicatedComponentHelper.ShowArticleEditDedicatedComponent(_owner.Modal, article, contextInformation: context);
                break;

            case RuntimeBusinessLogic.Webbing.PageContent.Articles.Common.ArticleEditorType.MultiImageWithOverlayAndLinkV3:
                clsmr = await ArticleEditDedicatedComponentHelper.ShowArticleEditDedicatedComponent(_owner.Modal, article, contextInformation: context);
                break;

            case RuntimeBusinessLogic.Webbing.PageContent.Articles.Common.ArticleEditorType.MultiImageWithOverlayAndButtonV3:
                clsmr = await ArticleEditDedicatedComponentHelper.ShowArticleEditDedicatedComponent(_owner.Modal, article, contextInformation: context);
                break;

            case RuntimeBusinessLogic.Webbing.PageContent.Articles.Common.ArticleEditorType.ScrollTextArticleV3:
                clsmr = await ArticleEditDedicatedComponentHelper.ShowArticleEditDedicatedComponent(_owner.Modal, article, contextInformation: context);
                break;

            case RuntimeBusinessLogic.Webbing.PageContent.Articles.Common.ArticleEditorType.PresentationV1:
                clsmr = await ArticleEditDedicatedComponentHelper.ShowArticleEditDedicatedComponent(_owner.Modal, article, contextInformation: context);
                break;

            case RuntimeBusinessLogic.Webbing.PageContent.Articles.Common.ArticleEditorType.FullWidthArticleHeaderV1:
                clsmr = await ArticleEditDedicatedComponentHelper.ShowArticleEditDedicatedComponent(_owner.Modal, article, contextInformation: context);
                break;

            case RuntimeBusinessLogic.Webbing.PageContent.Articles.Common.ArticleEditorType.PresentationV2:
                clsmr = await ArticleEditDedicatedComponentHelper.ShowArticleEditDedicatedComponent(_owner.Modal, article, contextInformation: context);
                break;

            case RuntimeBusinessLogic.Webbing.PageContent.Articles.Common.ArticleEditorType.HeroArticleV1:
                clsmr = await ArticleEditDedicatedComponentHelper.ShowArticleEditDedicatedComponent(_owner.Modal, article, contextInformation: context);
                break;

            default:
                throw new ZpMainException($"Unbekannter Editor-Typ {articleStyleToInsert.EditorType} für Artikelstil {articleStyleToInsert.Name}.");
        }

        // A cancelled dialog inserts nothing and returns null.
        if (clsmr.Cancelled)
        {
            return null;
        }

        ArticleEditComponentResultBase? data = clsmr.GetData<ArticleEditComponentResultBase>();
        var articleID = data?.ArticleId;

        // No result data, a missing ID or an ID of 0 or below all count as nothing saved and
        // return null.
        if (articleID is null or <= 0)
        {
            return null;
        }

        // Replaces the local article with the one the dialog saved, looked up by ID in the host's
        // current project rather than in addInformation.WebProject.
        article = MainHost.Instance.Project!.ArticleManager.GetArticleByID(articleID.Value);

        if (article == null)
        {
            throw new ZpMainException($"Artikel mit ID {articleID} wurde nicht gefunden.");
        }

        // Same finishing steps as the path without a dialog, but applied to the article loaded by
        // ID.
        InsertArticle(article, addInformation);
        sg = All.Clone();

        var pe = new EntitySymlinkUpToDateEnsurer(addInformation.WebProject);
        pe.EnsurePossibleSymlinksUpToDate(sg, article.ParagraphColumn!, default);
        return [article];
    }

    /// <summary>
    /// An empty list of allowed style names, including the case where WebProject is null, places no
    /// limit. Otherwise the article's style name must be in the list, or a MessageBoxException with
    /// an information icon is thrown.
    /// </summary>
    private static void doCheckThrowInsertionAllowed(ArticleAddInformation addInformation, WebArticle? article)
    {
        // Only if there are any at all.
        var allowedStyleNames = new List<string>(addInformation.WebProject?.PageManager.GetValidArticleStyleNames(addInformation.Page, addInformation.AreaName, true) ?? []);

        if (allowedStyleNames.Count > 0)
        {
            // Is the current one any of them?
            if (!allowedStyleNames.Contains(article?.StyleName))
            {
                throw new MessageBoxException(Properties.Resources.Str_UIMain_ArticleStyleNotAllowed, System.Windows.Forms.MessageBoxIcon.Information);
            }
        }
    }

    /// <summary>
    /// Public entry point. It returns null when the user cancels or no article is saved, and it
    /// passes on exceptions for unknown styles, groups or editor types.
    /// </summary>
    public async Task<ArticleAddResult?> AddArticle(ArticleAddInformation addInformation)
    {
        var res = await doAddArticle(addInformation);
        return res;
    }

    private async Task<ArticleAddResult?> doAddArticle(ArticleAddInformation addInformation)
    {
        // The access check stays in scope until doAddArticle returns, so it is held across every
        // dialog awaited below.
        using var acc = addInformation.WebProject.AccessControlCentral.Check(PageAccessOperation.EditArticle, addInformation.Page);

        // The picker is shown only when neither a style name nor a group name is given.
        if (string.IsNullOrEmpty(addInformation.ArticleStyleName) && string.IsNullOrEmpty(addInformation.ArticleGroupName))
        {
            // No style is explicitly indicated, so use the picker.
            var modalmr = await InsertWidgetComponentHelper.ShowInsertWidgetComponent(_owner.Modal, addInformation.Page,
                addInformation.AreaName, addInformation.IgnoreMarked);

            if (modalmr.Cancelled)
            {
                return null;
            }

            var modaldata = modalmr.GetData<InsertWidgetComponentResult>();

            if (modaldata?.ArticleStyleToInsert == null)
            {
                return null;
            }

            // The picker can return either an article style or an article group, and each kind is
            // inserted in its own way.
            switch (modaldata.ArticleStyleToInsert)
            {
                case BTab do2:

                    // Check for widget (script)
                    new WidgetDownloadUIController().CheckDownloadWidget(addInformation.WebProject, do2);

                    var r2 = await InsertNewArticle(addInformation, do2);
                    return ArticleAddResult.Create(r2);

                case RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.ArticleGroup ag:
                    var r22 = await ArticleGroupAddController.InsertNewArticleGroupAsync(addInformation, ag);
                    return r22;

                default:
                    throw new ZpMainException($"Typ „{modaldata.ArticleStyleToInsert}“ ist weder Artikelstil noch Artikelgruppe.");
            }
        }

        // When both names are given, the style name wins and the group name is ignored.
        if (!string.IsNullOrEmpty(addInformation.ArticleStyleName))
        {
            // Should insert a specific article.
            var do1 = MainHost.Instance.Project!.StyleManager
                .GetArticleStyleByName(addInformation.ArticleStyleName);

            if (do1 == null)
            {
                throw new ZpMainException("Artikelstil „" + addInformation.ArticleStyleName + "“ wurde nicht gefunden.");
            }

            // Check for widget (script)
            new WidgetDownloadUIController().CheckDownloadWidget(addInformation.WebProject, do1);

            var r1 = await InsertNewArticle(addInformation, do1);
            return ArticleAddResult.Create(r1);
        }
        {
            // Should add an article group.
            var ag = MainHost.Instance.Project!.StyleManager.GetArticleGroupByName(addInformation.ArticleGroupName);

            // This point is reached only when the style name is empty and the group name is not,
            // so a group name that cannot be found throws instead of falling back to the picker.
            if (ag == null)
            {
                throw new ZpMainException("Artikelgruppe „" + addInformation.ArticleGroupName + "“ wurde nicht gefunden.");
            }

            // The group controller builds the ArticleAddResult itself, so its result is returned
            // without going through ArticleAddResult.Create.
            var r1 = await ArticleGroupAddController.InsertNewArticleGroupAsync(addInformation, ag);
            return r1;
        }
    }
}
