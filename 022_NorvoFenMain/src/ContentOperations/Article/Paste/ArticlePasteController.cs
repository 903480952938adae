/*
 * Pastes articles from the program's clipboard into the page and area the user has selected. It
 * either restores one deleted article from the recycler, or copies, symlinks or moves articles
 * listed by ID in a source project. The static CheckThrowCanPasteArticles overloads flatten
 * containers, paragraphs or columns to their active articles. They count how many fail the target
 * area's style rule or the symlink paste rule, and raise one warning for the whole set.
 * PasteArticle applies the same two rules to each article while pasting, inside an edit-access
 * check on the target page, counts the outcomes and finally removes containers, paragraphs and
 * columns left empty on the page.
 */
using System.Windows.Forms;
using MoreLinq;
using System.Collections.Generic;
using System.Linq;
using Zeta.VoyagerLibrary.Core.Tools;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.Clipboard.Html;
using NorvoFen.Main.Clipboard.Ipc;
using NorvoFen.Main.Clipboard.Models;
using NorvoFen.Main.ContentOperations.Article.Add;
using NorvoFen.Main.ErrorHandling;
using NorvoFen.RuntimeGui.MiscTools;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Symlinks.Helper;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Deletion;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Deletion;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Models;
using NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.ReadWrite.ReadModels;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers.Deserializing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBase.ThreadPooling;

namespace NorvoFen.Main.ContentOperations.Article.Paste
{
    /// <summary>
    /// Fügt alle Artikel aus der Zwischenablage an die Stelle ein, wo sich der Benutzer
    /// gerade befindet.
    /// </summary>
    
    internal sealed class ArticlePasteController : ArticleAddDiscreteBaseController
    {
        /// <summary>
        /// Read on every access, so both the checks and the pastes use the project currently open
        /// in MainHost, not one captured earlier.
        /// </summary>
        private static WebProject destinationWebProject => MainHost.Instance.Project;
        
        /// <exception cref="MessageBoxException">Dieser Artikel oder mindestens ein Artikel im Container kann im derzeitigen Bereich nicht eingefügt werden.</exception>
        public static void CheckThrowCanPasteArticles(IEnumerable<WebContainer>? containersToPaste, WebPage pageToPasteInto, string areaToPasteInto)
        {
            // A null collection means there is nothing to check, so the method returns without
            // raising anything; an empty collection also passes, because all counters stay zero.
            if (containersToPaste == null)
            {
                return;
            }
            
            // Only articles selected by ArticleActiveMode.FilterToActive are checked; the query is
            // lazy, so GetArticles runs only while checkThrowCanPasteArticles enumerates it.
            var articlesToPaste = containersToPaste.SelectMany(d => d.GetArticles(ArticleActiveMode.FilterToActive));
            
            checkThrowCanPasteArticles(articlesToPaste, pageToPasteInto, areaToPasteInto);
        }
        
        /// <exception cref="MessageBoxException">Dieser Artikel oder mindestens ein Artikel im Container kann im derzeitigen Bereich nicht eingefügt werden.</exception>
        public static void CheckThrowCanPasteArticles(IEnumerable<WebParagraph>? paragraphsToPaste, WebPage pageToPasteInto, string areaToPasteInto)
        {
            if (paragraphsToPaste == null)
            {
                return;
            }
            
            // Same flattening as for containers, here over the paragraphs' active articles.
            var articlesToPaste = paragraphsToPaste.SelectMany(d => d.GetArticles(ArticleActiveMode.FilterToActive));
            
            checkThrowCanPasteArticles(articlesToPaste, pageToPasteInto, areaToPasteInto);
        }
        
        /// <exception cref="MessageBoxException">Dieser Artikel oder mindestens ein Artikel im Container kann im derzeitigen Bereich nicht eingefügt werden.</exception>
        public static void CheckThrowCanPasteArticles(IEnumerable<WebParagraphColumn>? columnsToPaste, WebPage pageToPasteInto, string areaToPasteInto)
        {
            if (columnsToPaste == null)
            {
                return;
            }
            
            // Same flattening again, over the columns' active articles.
            var articlesToPaste = columnsToPaste.SelectMany(d => d.GetArticles(ArticleActiveMode.FilterToActive));
            
            checkThrowCanPasteArticles(articlesToPaste, pageToPasteInto, areaToPasteInto);
        }
        
        /// <exception cref="MessageBoxException">Dieser Artikel kann im derzeitigen Bereich nicht eingefügt werden.</exception>
        private static void checkThrowCanPasteArticles(IEnumerable<WebArticle>? articlesToPaste, WebPage pageToPasteInto, string areaToPasteInto)
        {
            if (articlesToPaste == null)
            {
                return;
            }
            
            // Each non-empty article lands in exactly one counter: forbidArea when its style is
            // not allowed in the target area, forbidInheritance when the style fits but the
            // symlink checker refuses the paste, and nonForbid otherwise; null or empty entries
            // are counted nowhere.
            int forbidArea = 0;
            int forbidInheritance = 0;
            int nonForbid = 0;
            
            articlesToPaste.ForEach(articleToPaste =>
            {
                if (!EmptyHelper.IsNullOrEmpty(articleToPaste))
                {
                    // The area rule is tested first, so an article failing both rules is counted
                    // only under forbidArea.
                    if (destinationWebProject.WidgetSelectionCacheManager.IsArticleStyleAllowedForPageInArea(pageToPasteInto, areaToPasteInto, articleToPaste.StyleName, true))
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
            
            // Area failures take precedence. With forbidArea 0, forbidInheritance 2 and nonForbid
            // 0, the inherited-article warning is chosen; with forbidInheritance 2 and nonForbid
            // 1, nothing is raised, because at least one article could be pasted.
            switch (forbidArea)
            {
                case 0:
                    if (forbidInheritance > 0 && nonForbid <= 0)
                    {
                        message = Properties.Resources.SR_ForbidMovingInheritedArticles;
                    }
                    break;
                // One area failure selects the singular text; two or more, for example 3, reach
                // default and select the plural text, whatever the other counters hold.
                case 1:
                    message = Properties.Resources.ArticlePasteAreaForbiddenSingle;
                    break;
                default:
                    message = Properties.Resources.ArticlePasteAreaForbiddenMultiple;
                    break;
            }
            
            // Only a chosen message throws; otherwise the method returns normally and the caller
            // may go on with the paste.
            if (!string.IsNullOrEmpty(message))
            {
                throw new MessageBoxException(message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        
        /// <exception cref="MessageBoxException">Dieser Artikel oder mindestens ein Artikel im Container kann im derzeitigen Bereich nicht eingefügt werden.</exception>
        public static void CheckThrowCanPasteArticles(IEnumerable<ArticleModel>? articlesToPaste, WebPage pageToPasteInto, string areaToPasteInto)
        {
            // Same counting and message choice as checkThrowCanPasteArticles, applied to
            // ArticleModel entries; here only null entries are skipped, with no EmptyHelper test.
            if (articlesToPaste == null)
            {
                return;
            }
            
            int forbidArea = 0;
            int forbidInheritance = 0;
            int nonForbid = 0;
            
            articlesToPaste.ForEach(articleToPaste =>
            {
                if (articleToPaste != null)
                {
                    if (destinationWebProject.WidgetSelectionCacheManager.IsArticleStyleAllowedForPageInArea(pageToPasteInto, areaToPasteInto, articleToPaste.StyleName, true))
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
            
            switch (forbidArea)
            {
                case 0:
                    if (forbidInheritance > 0 && nonForbid <= 0)
                    {
                        message = Properties.Resources.SR_ForbidMovingInheritedArticles;
                    }
                    break;
                case 1:
                    message = Properties.Resources.ArticlePasteAreaForbiddenSingle;
                    break;
                default:
                    message = Properties.Resources.ArticlePasteAreaForbiddenMultiple;
                    break;
            }
            
            if (!string.IsNullOrEmpty(message))
            {
                throw new MessageBoxException(message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        
        /// <exception cref="MessageBoxException">Dieser Artikel kann im derzeitigen Bereich nicht eingefügt werden.</exception>
        public bool PasteArticle(ArticleAddInformation addInformation)
        {
            // The access check for editing articles on the target page is taken before the
            // clipboard is read, and it stays in scope until the paste and the cleanup below have
            // finished.
            using (destinationWebProject.AccessControlCentral.Check(PageAccessOperation.EditArticle, addInformation.Page))
            {
                ModelProducerArticlesClipboard? property = ProducerClipboard.GetArticlesFromClipboard();
                // Null when the clipboard holds no article data; then nothing is touched and false
                // tells the caller that no paste happened.
                if (property == null)
                {
                    return false;
                }
                
                // The IPC controller exposes the project the articles came from; it is disposed
                // after the paste, so source articles must be read inside this block.
                using (ProducerClipboardIpcController clipboardController = new ProducerClipboardIpcController(property))
                {
                    WebProject clipboardProject = clipboardController.WebProject;
                    
                    int pasteCount = 0;  // The number of successful pastes.
                    int forbiddenCount = 0;  // The number of articles that can be copied but weren‘t, because they were forbidden to be used as symlinks.
                    int noneForbiddenCount = 0;  // The number of articles that can be copied and weren‘t forbidden to be used as symlinks.
                    
                    // A recycler entry holds a single deleted article, which is restored from its
                    // folder instead of being looked up by ID.
                    if (property.IsFromRecycler)
                    {
                        addInformation.AsSymlink = false;  // Recycler items aren‘t copyable as symlinks.
                        
                        RecyclerItemDeserializationController itemDeController = new RecyclerItemDeserializationController(destinationWebProject);  // Hängt nur vom Ziel ab.
                        RecyclerController recController = new RecyclerController(destinationWebProject);  // Hängt nur vom Ziel ab.
                        RecyclerDeletedItemModel recItem = recController.GetDeletedItem(new System.IO.DirectoryInfo(property.RecyclerFolderPath));  // Hängt nur von der Quelle ab.
                        
                        // The model is only peeked at first, so the style and symlink rules can be
                        // checked before anything is imported into the target project.
                        ArticleModel? articleModel = itemDeController.PeekArticleModel(recItem);
                        if (articleModel != null)
                        {
                            if (destinationWebProject.WidgetSelectionCacheManager.IsArticleStyleAllowedForPageInArea(addInformation.Page, addInformation.AreaName, articleModel.StyleName, true))
                            {
                                if (ForbiddenArticleOperationsSymlinkChecker.AllowPasteArticle(articleModel))
                                {
                                    WebArticle article = itemDeController.ImportArticle(recItem, addInformation.Page, null, null, null);
                                    
                                    // Order position 0 is set on each pasted article before it is
                                    // handed to InsertArticle with the user's target information.
                                    article.OrderPosition = 0;
                                    
                                    InsertArticle(article, addInformation);
                                    pasteCount++;
                                    
                                    // The clipboard is cleared and the recycler entry deleted only
                                    // after a successful insert, so the same deleted article
                                    // cannot be restored twice.
                                    System.Windows.Forms.Clipboard.Clear();
                                    new RecyclerController(destinationWebProject).DeleteDeletedItem(recItem);
                                    
                                    noneForbiddenCount++;
                                }
                            }
                            else
                            {
                                // A refusal by the symlink checker in this branch shows no message
                                // and changes no counter, so the method ends up returning false.
                                MainHost.Instance.MessageBoxShow(MainHost.GetIntelligentActiveForm(), Properties.Resources.ArticlePasteAreaForbiddenSingle, RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                    }
                    else
                    {
                        // The loop works with a StoreInformation derived from StoreInformation.All
                        // and configured with ConfigureForMassSymlinkOperations(false); it is
                        // passed to every clone and replaced after each paste.
                        StoreInformation storer = StoreInformation.All.Clone();
                        storer.ConfigureForMassSymlinkOperations(false);
                        
                        // IDs refer to the clipboard's source project; an ID not found there, or
                        // one EmptyHelper reports empty, is skipped without counting.
                        foreach (int id in property.ElementIDs)
                        {
                            WebArticle? articleToPaste = clipboardProject.ArticleManager.GetArticleByID(id);
                            if (EmptyHelper.IsNullOrEmpty(articleToPaste))
                            {
                                continue;
                            }
                            
                            // An article whose style is not allowed in the target area gets its
                            // own warning box and is skipped, so pasting several articles can show
                            // several boxes while the rest still go in.
                            if (destinationWebProject.WidgetSelectionCacheManager.IsArticleStyleAllowedForPageInArea(addInformation.Page, addInformation.AreaName, articleToPaste.StyleName, true))
                            {
                                if (ForbiddenArticleOperationsSymlinkChecker.AllowPasteArticle(articleToPaste))
                                {
                                    // A symlink request takes the copy path even when the
                                    // clipboard holds a cut, so the original article stays where
                                    // it was.
                                    if (clipboardController.IsCopy(property) || addInformation.AsSymlink)
                                    {
                                        // The article is cloned into the target project and then
                                        // deep-copied with its assets; the AsSymlink flag is
                                        // passed on to the copy routine.
                                        WebArticle articleCopy = articleToPaste.Clone(storer, destinationWebProject);
                                        ArticleCloneController.CopyAndStoreDeepIncludingAssets(articleCopy, articleToPaste, addInformation.Page, null, storer, addInformation.AsSymlink);
                                        
                                        articleCopy.OrderPosition = 0;
                                        
                                        InsertArticle(articleCopy, addInformation);
                                        pasteCount++;
                                        
                                        // The storer is replaced and its processed lists cleared
                                        // before each symlink update, so lists from one pasted
                                        // article do not carry over into the next.
                                        storer = storer.Clone();
                                        storer.SymlinkRelated.ClearProcessedLists();
                                        // Brings the symlinks of the column now holding the copy
                                        // up to date on the calling thread, as
                                        // ThreadPoolUsage.None is passed.
                                        new EntitySymlinkUpToDateEnsurer(addInformation.WebProject).EnsurePossibleSymlinksUpToDate(storer, articleCopy.ParagraphColumn, ThreadPoolUsage.None, false);
                                    }
                                    else
                                    {
                                        // Der Artikel wird ausgeschnitten.
                                        
                                        WebParagraphColumn? oldColumn = articleToPaste.ParagraphColumn;
                                        
                                        // Here the original article object itself is moved rather
                                        // than cloned; its page, area and order are set before
                                        // InsertArticle.
                                        articleToPaste.AreaName = addInformation.AreaName;
                                        articleToPaste.PageID = addInformation.Page.ID;
                                        articleToPaste.OrderPosition = 0;
                                        
                                        InsertArticle(articleToPaste, addInformation);
                                        pasteCount++;
                                        
                                        // Clearing the clipboard after a move keeps the same cut
                                        // from being pasted a second time. The column the article
                                        // was read from before the insert is then checked and
                                        // removed if it is now empty.
                                        System.Windows.Forms.Clipboard.Clear();
                                        ParagraphColumnDeletionController.CheckDeleteEmptyColumn(oldColumn);
                                        
                                        storer = storer.Clone();
                                        // Unlike the copy path, the move path enables processed
                                        // lists before clearing them, and it passes true to the
                                        // symlink update.
                                        storer.SymlinkRelated.AllowProcessedLists = true;
                                        storer.SymlinkRelated.ClearProcessedLists();
                                        new EntitySymlinkUpToDateEnsurer(addInformation.WebProject).EnsurePossibleSymlinksUpToDate(storer, articleToPaste.ParagraphColumn, ThreadPoolUsage.None, true);
                                    }
                                    
                                    noneForbiddenCount++;
                                }
                                else
                                {
                                    forbiddenCount++;
                                }
                            }
                            else
                            {
                                MainHost.Instance.MessageBoxShow(MainHost.GetIntelligentActiveForm(), Properties.Resources.ArticlePasteAreaForbiddenSingle, RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                    }
                    
                    // Every paste also increments noneForbiddenCount, so this throw only fires
                    // when nothing was pasted and at least one article was refused by the symlink
                    // rule, for example 2 refused and 0 allowed. Area-rejected articles count in
                    // neither counter, and a throw here skips the cleanup below.
                    if (forbiddenCount > 0 && noneForbiddenCount <= 0)
                    {
                        throw new MessageBoxException(Properties.Resources.SR_ForbidMovingInheritedArticles, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    
                    // Ggf. übrig gebliebene Container löschen.
                    ParagraphDeletionController.DeleteEmptyContainersAndParagraphsAndColumns(addInformation.Page);
                    
                    // True when at least one article was inserted, even if others were rejected.
                    return pasteCount > 0;
                }
            }
        }
    }
}
