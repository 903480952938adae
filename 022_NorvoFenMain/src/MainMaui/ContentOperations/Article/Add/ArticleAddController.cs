/*
 * Adds either a single article or an article group to an area of a page. AddArticle passes to
 * doAddArticle, which holds an edit-article access check for the page for the whole operation and
 * then chooses a path. If neither a style name nor a group name is given, the user picks one in
 * the insert-widget modal. Otherwise the named style or group is looked up. Article styles go
 * through InsertNewArticle, which builds and positions the article, fills its values, checks that
 * the style is allowed, then inserts it either directly or after an edit dialog. Groups are handed
 * to ArticleGroupAddController.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.Main.PageContent.UI.InsertWidget;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Edit;
using NorvoFen.Main.MainMaui.ContentOperations.ArticleGroup.Add;
using NorvoFen.Main.PageContent.Articles.Helper;
using NorvoFen.Main.Updating.ArticleGroup;
using NorvoFen.Main.Updating.Widget;
using NorvoFen.Main.Utils.Extensions;
using NorvoFen.Main.Utils.XpoHelper;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks;
using NorvoFen.RuntimeGui.MiscTools;

namespace NorvoFen.Main.MainMaui.ContentOperations.Article.Add {
    /// <summary>Contains the main logic for adding an article.</summary>
    /// <remarks>No contained method is supposed to show any messageboxes.</remarks>
    internal sealed class ArticleAddController : ArticleAddDiscreteBaseController {
        #region Fields

        /// <summary>
        /// Owning index; only its Modal service is used here, to show the insert-widget component.
        /// </summary>
        private readonly MainIndex esc;

        #endregion

        #region Constructor

        public ArticleAddController(MainIndex owner) {
            esc = owner;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns a one-element sequence holding the inserted article, or null when the edit
        /// dialog closes without OK. A null style throws before anything is built.
        /// </summary>
        public IEnumerable<WebArticle> InsertNewArticle(ArticleAddInformation addInformation, WebArticleStyle articleStyleToInsert, StringObjectDictionary? additionalValues = null) {
            if (articleStyleToInsert == null)
                throw new ZpMainException("Artikelstil „" + addInformation.ArticleStyleName + "“ wurde nicht gefunden.");
            new WidgetDownloadUIController().CheckDownloadWidget(addInformation.WebProject, articleStyleToInsert);
            var article = new WebArticle(addInformation.Page) {
                PageID = addInformation.Page.ID,
                AreaName = addInformation.AreaName,
                StyleName = articleStyleToInsert.Name,
                EditorType = articleStyleToInsert.EditorType
            };
            // The default item template is set before the style fills its values, so
            // style-specific settings are applied on top of it.
            article.SetDefaultItemTemplate();
            article.FillThingsFromStyle(articleStyleToInsert);
            var project = addInformation.WebProject;
            // Places the article after the last one in the same page and area. For example, if the
            // highest existing position is 4, the new article gets 5.
            article.OrderPosition = project.ArticleManager.GetHighestArticlePosition(addInformation.Page, addInformation.AreaName) + 1;
            // Values are filled in a fixed order: first the style defaults, then the caller's
            // additionalValues, then the field values carried by addInformation.
            WebArticleManager.FillDefaultValuesFromStyle(article, null);
            WebArticleManager.FillInitialValues(article, additionalValues);
            WebArticleManager.FillInitialValues(article, addInformation.FieldValues);
            // The check runs before FillObjects and before any dialog, so a disallowed style
            // throws without showing any UI.
            doCheckThrowInsertionAllowed(addInformation, article);
            addInformation.FillObjects();
            // Tells the editor form which container, paragraph and column the article will be
            // placed in, since the article is not inserted yet.
            var contextInformation = new ArticleEditFormContextInformation {
                FutureParentContainer = addInformation.Container,
                FutureParentParagraph = addInformation.Paragraph,
                FutureParentParagraphColumn = addInformation.Column
            };
            // The no-GUI path inserts at once and does the same follow-up work as the OK branch of
            // the dialog.
            if (addInformation.NoGui) {
                InsertArticle(article, addInformation);
                // Symlinks are brought up to date for the new article's paragraph column, using a
                // clone of StoreInformation.All. The null-forgiving operator asserts that
                // ParagraphColumn is set once InsertArticle has run.
                var smui = StoreInformation.All.Clone();
                var sie = new EntitySymlinkUpToDateEnsurer(addInformation.WebProject);
                sie.EnsurePossibleSymlinksUpToDate(smui, article.ParagraphColumn!);
                return [article];
            }
            // The using block disposes the dialog on every exit, including the returns and the
            // throw inside the switch.
            using (ArticleEditFormBase editArticleWindow = ArticleEditDialogHelper.DecideForm(articleStyleToInsert.EditorType, contextInformation)) {
                editArticleWindow.IsNew = true;
                editArticleWindow.Article = article;
                editArticleWindow.CheckApplyBorder();
                var result = editArticleWindow.DoShowDialog(MainHost.GetIntelligentActiveForm());
                switch (result) {
                    case System.Windows.Forms.DialogResult.OK:
                        // The form's edits are stored into the article before it is inserted.
                        editArticleWindow.DecideAndStore(article!);
                        InsertArticle(article, addInformation);
                        var smui = StoreInformation.All.Clone();
                        var sie = new EntitySymlinkUpToDateEnsurer(addInformation.WebProject);
                        sie.EnsurePossibleSymlinksUpToDate(smui, article.ParagraphColumn!);
                        return [article];
                    case System.Windows.Forms.DialogResult.Cancel:
                        // Cancel with WantEditArticle set throws. A plain Cancel, and any result
                        // other than OK or Cancel, falls through to return null.
                        if (editArticleWindow.WantEditArticle != null)
                            throw new System.NotImplementedException("Unexpected CANCEL dialog result when adding a new article.");
                        break;
                }
            }
            return null;
        }

        private static void doCheckThrowInsertionAllowed(ArticleAddInformation addInformation, WebArticle? article) {
            // A missing project or an empty list of valid style names means no restriction
            // applies. For example, if the valid names are A and B and the article's style is C, a
            // MessageBoxException with the Information icon is thrown.
            var valid = new List<string>(addInformation.WebProject?.PageManager.GetValidArticleStyleNames(addInformation.Page, addInformation.AreaName, true) ?? []);
            if (valid.Count > 0) {
                if (!valid.Contains(article?.StyleName))
                    throw new MessageBoxException(Main.Properties.Resources.Str_UIMain_ArticleStyleNotAllowed, System.Windows.Forms.MessageBoxIcon.Information);
            }
        }

        /// <summary>Handles all ways to add new content.</summary>
        /// <param name="addInformation">Additional information.</param>
        /// <returns>Added articles if any.</returns>
        public async Task<ArticleAddResult?> AddArticle(ArticleAddInformation addInformation) {
            var result = await doAddArticle(addInformation);
            return result;
        }

        private async Task<ArticleAddResult?> doAddArticle(ArticleAddInformation addInformation) {
            // The access-check handle is disposed when the method ends. It therefore covers the
            // awaited modal and the whole insertion.
            using var k = addInformation.WebProject.AccessControlCentral.Check(PageAccessOperation.EditArticle, addInformation.Page);
            if (string.IsNullOrEmpty(addInformation.ArticleStyleName) && string.IsNullOrEmpty(addInformation.ArticleGroupName)) {
                // Both names empty means the user chooses what to insert.
                var result = await InsertWidgetComponentHelper.ShowInsertWidgetComponent(esc.Modal, addInformation.Page, addInformation.AreaName, addInformation.IgnoreMarked);
                // Cancelling the modal, or getting no style from it, returns null without
                // inserting anything.
                if (result.Cancelled)
                    return null;
                var data = result.GetData<InsertWidgetComponentResult>();
                if (data?.ArticleStyleToInsert == null)
                    return null;
                var ast = data.ArticleStyleToInsert;
                // Dispatches on the selected type. Anything that is neither an article style nor
                // an article group reaches the throw below.
                switch (ast) {
                    case WebArticleStyle astn: {
                        new WidgetDownloadUIController().CheckDownloadWidget(addInformation.WebProject, astn);
                        // The widget check here is repeated inside InsertNewArticle.
                        return ArticleAddResult.Create(InsertNewArticle(addInformation, astn));
                    }
                    case NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.ArticleGroup agn: {
                        ArticleGroupDownloadUIController.CheckDownloadArticleGroup(addInformation.WebProject, agn);
                        // Placeholders in the group are replaced for the target page before the
                        // group is inserted.
                        return ArticleGroupAddController.InsertNewArticleGroup(addInformation, agn.ReplacePlaceholders(addInformation.Page));
                    }
                }
                throw new ZpMainException($"Typ „{data.ArticleStyleToInsert}“ ist weder Artikelstil noch Artikelgruppe.");
            }
            else if (!string.IsNullOrEmpty(addInformation.ArticleStyleName)) {
                // The style is looked up in MainHost.Instance.Project, not in
                // addInformation.WebProject.
                var articleStyle = MainHost.Instance.Project.StyleManager.GetArticleStyleByName(addInformation.ArticleStyleName);
                if (articleStyle == null)
                    throw new ZpMainException("Artikelstil „" + addInformation.ArticleStyleName + "“ wurde nicht gefunden.");
                new WidgetDownloadUIController().CheckDownloadWidget(addInformation.WebProject, articleStyle);
                var ans = InsertNewArticle(addInformation, articleStyle);
                return ArticleAddResult.Create(ans);
            }
            else {
            // Reached only when the style name is empty and the group name is set.
            var articleGroup = MainHost.Instance.Project.StyleManager.GetArticleGroupByName(addInformation.ArticleGroupName);
            if (articleGroup == null)
                    throw new ZpMainException("Artikelgruppe „" + addInformation.ArticleGroupName + "“ wurde nicht gefunden.");
                ArticleGroupDownloadUIController.CheckDownloadArticleGroup(addInformation.WebProject, articleGroup);
                var agns = ArticleGroupAddController.InsertNewArticleGroup(addInformation, articleGroup.ReplacePlaceholders(addInformation.Page));
                return agns;
            }
        }

        #endregion
    }
}
