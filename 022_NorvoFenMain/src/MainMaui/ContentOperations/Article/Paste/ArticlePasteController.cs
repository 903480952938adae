/*
 * Checks whether articles may be pasted into a page area, and pastes the articles held on the
 * producer clipboard. Each check overload flattens its containers, paragraphs or columns into
 * enabled articles. It feeds them to one shared counter that tests the destination style
 * permission first and the symlink permission second, throwing a warning MessageBoxException when
 * the counts call for it. PasteArticle reads the clipboard and opens an IPC controller to reach
 * the source project. It then follows one of three paths: restoring an item from the recycler,
 * cloning for copy or symlink, or moving the original article. Each path inserts at order position
 * zero, and the destination page is then cleared of empty containers.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MoreLinq;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.Clipboard.Ipc;
using NorvoFen.Main.Clipboard.Models;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Add;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.ReadWrite.ReadModels;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Symlinks.Helper;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Deletion;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Deletion;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers.Deserializing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Models;
using NorvoFen.RuntimeGui.MiscTools;


namespace NorvoFen.Main.MainMaui.ContentOperations.Article.Paste;


/// <summary>
/// The checks are static and need no instance; PasteArticle is an instance method because it calls
/// the inherited InsertArticle.
/// </summary>
internal sealed class ArticlePasteController : ArticleAddDiscreteBaseController
{
    #region Properties

    /// <summary>
    /// The destination is the project currently open in MainHost; the source project may differ and
    /// is taken from the IPC controller in PasteArticle.
    /// </summary>
    private static WebProject destinationWebProject
    {
        get { return MainHost.Instance.Project; }
    }

    #endregion

    #region Checks

    /// <summary>
    /// A null collection returns without checking, so it never blocks a paste. Only articles in
    /// ArticleActiveMode.Enabled are collected, so disabled articles are not tested.
    /// </summary>
    public static void CheckThrowCanPasteArticles(
        IEnumerable<RuntimeBusinessLogic.Webbing.PageContent.Containers.Core.WebContainer> containersToPaste,
        RuntimeBusinessLogic.Webbing.Pages.WebPage pageToPasteInto, string areaToPasteInto)
    {
        if (containersToPaste is null)
        {
            return;
        }

        // SelectMany is lazy, so the containers are only enumerated when the private check
        // iterates.
        IEnumerable<WebArticle> articlesToPaste = containersToPaste.SelectMany(
            d => d.GetArticles(RuntimeBusinessLogic.Webbing.PageContent.Articles.Common.ArticleActiveMode.Enabled));
        checkThrowCanPasteArticles(articlesToPaste, pageToPasteInto, areaToPasteInto);
    }

    /// <summary>
    /// Same flattening as the container overload, starting from paragraphs.
    /// </summary>
    public static void CheckThrowCanPasteArticles(
        IEnumerable<WebParagraph> paragraphsToPaste, RuntimeBusinessLogic.Webbing.Pages.WebPage pageToPasteInto,
        string areaToPasteInto)
    {
        if (paragraphsToPaste is null)
        {
            return;
        }

        IEnumerable<WebArticle> articlesToPaste = paragraphsToPaste.SelectMany(
            d => d.GetArticles(RuntimeBusinessLogic.Webbing.PageContent.Articles.Common.ArticleActiveMode.Enabled));
        checkThrowCanPasteArticles(articlesToPaste, pageToPasteInto, areaToPasteInto);
    }

    /// <summary>
    /// Same flattening as the container overload, starting from paragraph columns.
    /// </summary>
    public static void CheckThrowCanPasteArticles(
        IEnumerable<WebParagraphColumn> columnsToPaste, RuntimeBusinessLogic.Webbing.Pages.WebPage pageToPasteInto,
        string areaToPasteInto)
    {
        if (columnsToPaste is null)
        {
            return;
        }

        IEnumerable<WebArticle> articlesToPaste = columnsToPaste.SelectMany(
            d => d.GetArticles(RuntimeBusinessLogic.Webbing.PageContent.Articles.Common.ArticleActiveMode.Enabled));
        checkThrowCanPasteArticles(articlesToPaste, pageToPasteInto, areaToPasteInto);
    }

    /// <summary>
    /// Sorts each non-empty article into one of three counters. forbidArea counts articles whose
    /// style the destination page and area do not allow. forbidInheritance counts articles whose
    /// style is allowed but which ForbiddenArticleOperationsSymlinkChecker refuses. nonForbid
    /// counts all others. Null or empty articles are counted nowhere, so an input of only empty
    /// articles throws nothing.
    /// </summary>
    private static void checkThrowCanPasteArticles(
        IEnumerable<WebArticle> articlesToPaste, RuntimeBusinessLogic.Webbing.Pages.WebPage pageToPasteInto,
        string areaToPasteInto)
    {
        if (articlesToPaste is null)
        {
            return;
        }

        int forbidArea = 0;
        int forbidInheritance = 0;
        int nonForbid = 0;
        articlesToPaste.ForEach(
            articleToPaste =>
            {
                if (EmptyHelper.IsNullOrEmpty(articleToPaste) == false)
                {
                    if (destinationWebProject.WidgetSelectionCacheManager.IsArticleStyleAllowedForPageInArea(
                            pageToPasteInto, areaToPasteInto, articleToPaste.StyleName, true,
                            CancellationToken.None))
                    {
                        if (ForbiddenArticleOperationsSymlinkChecker.AllowPasteArticle(articleToPaste))
                        {
                            nonForbid++;
                        }
                        else
                        {
                            forbidInheritance++;
                        }
                    }
                    else
                    {
                        forbidArea++;
                    }
                }
            });
        // Area refusals decide the message first: zero gives none, one gives the single text, two
        // or more give the multiple text. Example: three articles with two forbidden styles select
        // ArticlePasteAreaForbiddenMultiple.
        string? message = null;
        if (forbidArea <= 1)
        {
            switch (forbidArea)
            {
                case 1:
                    message = Properties.Resources.ArticlePasteAreaForbiddenSingle;
                    break;
            }
        }
        else
        {
            message = Properties.Resources.ArticlePasteAreaForbiddenMultiple;
        }

        // The inheritance message is chosen only when no article failed on area and every counted
        // article failed on symlink rules. Example: one allowed and one symlink-refused article
        // leave nonForbid at 1, so nothing is thrown.
        if (forbidArea == 0 && forbidInheritance > 0 && nonForbid <= 0)
        {
            message = Properties.Resources.SR_ForbidMovingInheritedArticles;
        }

        // The exception carries the text, buttons and icon to its catcher and stops the caller
        // before any paste starts.
        if (string.IsNullOrEmpty(message) == false)
        {
            throw new MessageBoxException(message!, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }

    /// <summary>
    /// Applies the same counting and message rules to ArticleModel items. Here only null items are
    /// skipped, in place of the EmptyHelper test used for WebArticle.
    /// </summary>
    public static void CheckThrowCanPasteArticles(
        IEnumerable<ArticleModel> articlesToPaste, RuntimeBusinessLogic.Webbing.Pages.WebPage pageToPasteInto,
        string areaToPasteInto)
    {
        if (articlesToPaste is null)
        {
            return;
        }

        int forbidArea = 0;
        int forbidInheritance = 0;
        int nonForbid = 0;
        articlesToPaste.ForEach(
            articleToPaste =>
            {
                if (articleToPaste is not null)
                {
                    if (destinationWebProject.WidgetSelectionCacheManager.IsArticleStyleAllowedForPageInArea(
                            pageToPasteInto, areaToPasteInto, articleToPaste.StyleName, true,
                            CancellationToken.None))
                    {
                        if (ForbiddenArticleOperationsSymlinkChecker.AllowPasteArticle(articleToPaste))
                        {
                            nonForbid++;
                        }
                        else
                        {
                            forbidInheritance++;
                        }
                    }
                    else
                    {
                        forbidArea++;
                    }
                }
            });
        string? message = null;
        if (forbidArea <= 1)
        {
            switch (forbidArea)
            {
                case 1:
                    message = Properties.Resources.ArticlePasteAreaForbiddenSingle;
                    break;
            }
        }
        else
        {
            message = Properties.Resources.ArticlePasteAreaForbiddenMultiple;
        }

        if (forbidArea == 0 && forbidInheritance > 0 && nonForbid <= 0)
        {
            message = Properties.Resources.SR_ForbidMovingInheritedArticles;
        }

        if (string.IsNullOrEmpty(message) == false)
        {
            throw new MessageBoxException(message!, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Returns true when at least one article was inserted, and false when the clipboard holds no
    /// article data or nothing was pasted. The access-control scope from Check wraps the whole
    /// operation and is disposed on every exit, including the exceptions thrown below.
    /// </summary>
    public bool PasteArticle(ArticleAddInformation addInformation)
    {
        using (destinationWebProject.AccessControlCentral.Check(PageAccessOperation.EditArticle, addInformation.Page))
        {
            // A null result means the clipboard holds no article set, and the method falls through
            // to return false.
            ModelProducerArticlesClipboard? modelArticlesClipboard = ProducerClipboard.GetArticlesFromClipboard();
            if (modelArticlesClipboard is not null)
            {
                using ProducerClipboardIpcController producerClipboardIpcController =
                    new(modelArticlesClipboard);
                // Articles are looked up in the project they were copied from, which can differ
                // from the destination. The IPC controller that supplies it is disposed when this
                // block ends.
                WebProject sourceWebProject = producerClipboardIpcController.WebProject;
                // pastedCount decides the return value; finishedCount and forbidFinishedCount
                // decide whether the final inheritance warning is thrown.
                int pastedCount = 0;
                int forbidFinishedCount = 0;
                int finishedCount = 0;
                // A recycled article is restored, never linked, so AsSymlink is forced off. A null
                // RecyclerFolderPath becomes an empty string for DirectoryInfo.
                if (modelArticlesClipboard.IsFromRecycler)
                {
                    addInformation.AsSymlink = false;
                    RecyclerItemDeserializationController recyclerItemDeserializationController = new(
                        destinationWebProject);
                    RecyclerDeletedItemModel deletedItemModel =
                        new RecyclerController(destinationWebProject).GetDeletedItem(
                            new DirectoryInfo(modelArticlesClipboard.RecyclerFolderPath ?? ""));
                    // The model is only peeked first, so style and symlink permission can be
                    // tested before anything is imported into the destination page.
                    var tmpArticle = recyclerItemDeserializationController.PeekArticleModel(deletedItemModel);
                    if (tmpArticle is not null)
                    {
                        if (destinationWebProject.WidgetSelectionCacheManager.IsArticleStyleAllowedForPageInArea(
                                addInformation.Page, addInformation.AreaName, tmpArticle.StyleName, true,
                                CancellationToken.None))
                        {
                            // A symlink-refused recycled article changes no counter, so it is
                            // skipped without a warning.
                            if (ForbiddenArticleOperationsSymlinkChecker.AllowPasteArticle(tmpArticle))
                            {
                                WebArticle tmpArticle3 = recyclerItemDeserializationController.ImportArticle(
                                    deletedItemModel, addInformation.Page,
                                    null,
                                    null, null);
                                // Each paste path sets OrderPosition to zero before calling
                                // InsertArticle.
                                tmpArticle3.OrderPosition = 0;
                                InsertArticle(tmpArticle3, addInformation);
                                pastedCount++;
                                // After restoring, the clipboard is cleared and the recycler entry
                                // deleted, so the same entry is not pasted again from the
                                // clipboard.
                                System.Windows.Forms.Clipboard.Clear();
                                new RecyclerController(destinationWebProject).DeleteDeletedItem(deletedItemModel);
                                finishedCount++;
                            }
                        }
                        else
                        {
                            // An area refusal here is reported with a message box, not an
                            // exception, so the method continues and returns false.
                            MainHost.Instance.MessageBoxShow(MainHost.GetIntelligentActiveForm(),
                                Resources.ArticlePasteAreaForbiddenSingle, RuntimeBaseConfiguration.ApplicationTitle,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
                else
                {
                    // A clone of StoreInformation.All is configured, so the mass-symlink setting
                    // applies only to this paste.
                    StoreInformation storeInformation = StoreInformation.All.Clone();
                    storeInformation.ConfigureForMassSymlinkOperations(false);
                    // Each clipboard ID is resolved in the source project; IDs that give a null or
                    // empty article are skipped without counting.
                    foreach (int articleId in modelArticlesClipboard.ElementIDs)
                    {
                        WebArticle article =
                            sourceWebProject.ArticleManager.GetArticleByID(articleId);

                        if (EmptyHelper.IsNullOrEmpty(article) == false)
                        {
                            // An area refusal shows one message box per refused article and moves
                            // on to the next ID without touching the counters.
                            if (destinationWebProject.WidgetSelectionCacheManager.IsArticleStyleAllowedForPageInArea(
                                    addInformation.Page, addInformation.AreaName, article.StyleName, true,
                                    CancellationToken.None))
                            {
                                if (ForbiddenArticleOperationsSymlinkChecker.AllowPasteArticle(article))
                                {
                                    // Copy operations and symlink pastes both clone; only a cut
                                    // without AsSymlink moves the original article.
                                    if (producerClipboardIpcController.IsCopy(modelArticlesClipboard) ||
                                        addInformation.AsSymlink)
                                    {
                                        // Clone gives an unstored article bound to the destination
                                        // project. CopyAndStoreDeepIncludingAssets then copies
                                        // content and assets from the source article and stores
                                        // the clone, as a symlink when AsSymlink is set.
                                        WebArticle unstoredClonedArticle = article.Clone(storeInformation,
                                            destinationWebProject);
                                        ArticleCloneController.CopyAndStoreDeepIncludingAssets(
                                            unstoredClonedArticle, article,
                                            addInformation.Page, null, storeInformation,
                                            addInformation.AsSymlink);
                                        unstoredClonedArticle.OrderPosition = 0;
                                        InsertArticle(unstoredClonedArticle, addInformation);
                                        pastedCount++;
                                        // Before each symlink refresh, storeInformation is
                                        // replaced by a fresh clone with emptied processed lists.
                                        // This way lists filled by earlier articles do not affect
                                        // this one, and the instance already passed on stays
                                        // unchanged.
                                        storeInformation = storeInformation.Clone();
                                        storeInformation.SymlinkRelated.ClearProcessedLists();
                                        new RuntimeBusinessLogic.Webbing.PageContent.Symlinks.EntitySymlinkUpToDateEnsurer(
                                            addInformation.WebProject).EnsurePossibleSymlinksUpToDate(
                                            storeInformation,
                                            unstoredClonedArticle.ParagraphColumn);
                                    }
                                    else
                                    {
                                        // The source column is read before InsertArticle, because
                                        // afterwards article.ParagraphColumn gives the destination
                                        // column used for the symlink refresh.
                                        WebParagraphColumn? sourceColumn = article.ParagraphColumn;
                                        article.AreaName = addInformation.AreaName;
                                        article.PageID = addInformation.Page.ID;
                                        article.OrderPosition = 0;
                                        InsertArticle(article, addInformation);
                                        pastedCount++;
                                        // A cut is consumed by the first move, so the clipboard is
                                        // cleared, and CheckDeleteEmptyColumn then handles the
                                        // source column that may now be empty.
                                        System.Windows.Forms.Clipboard.Clear();
                                        ParagraphColumnDeletionController.CheckDeleteEmptyColumn(sourceColumn);
                                        storeInformation = storeInformation.Clone();
                                        // Unlike the copy path, the move path explicitly enables
                                        // processed lists and requests the symlink refresh with
                                        // noPoolingNow set.
                                        storeInformation.SymlinkRelated.AllowProcessedLists = true;
                                        storeInformation.SymlinkRelated.ClearProcessedLists();
                                        new RuntimeBusinessLogic.Webbing.PageContent.Symlinks.EntitySymlinkUpToDateEnsurer(
                                            addInformation.WebProject).EnsurePossibleSymlinksUpToDate(
                                            storeInformation,
                                            article.ParagraphColumn,
                                            noPoolingNow:true);
                                    }

                                    finishedCount++;
                                }
                                else
                                {
                                    // Counts articles refused only by symlink rules, for the
                                    // warning after the loop.
                                    forbidFinishedCount++;
                                }
                            }
                            else
                            {
                                MainHost.Instance.MessageBoxShow(MainHost.GetIntelligentActiveForm(),
                                    Resources.ArticlePasteAreaForbiddenSingle, RuntimeBaseConfiguration.ApplicationTitle,
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                    }
                }

                // Thrown only when symlink rules refused at least one article and none finished.
                // Example: two refused and one moved leave finishedCount at 1, so nothing is
                // thrown. Throwing here also skips the empty-container cleanup.
                if (forbidFinishedCount > 0 && finishedCount <= 0)
                {
                    throw new MessageBoxException(Resources.SR_ForbidMovingInheritedArticles, MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }

                // Removes containers, paragraphs and columns left empty on the destination page.
                ParagraphDeletionController.DeleteEmptyContainersAndParagraphsAndColumns(addInformation.Page);

                // Only pastedCount matters here, so a paste in which every article was refused by
                // area returns false.
                return pastedCount > 0;
            }
        }

        return false;
    }

    #endregion
}
