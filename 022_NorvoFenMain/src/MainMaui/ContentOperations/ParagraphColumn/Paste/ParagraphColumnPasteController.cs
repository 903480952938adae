/*
 * Pastes paragraph columns from the application clipboard into a target page. A column is either
 * restored from the recycler or copied, symlinked or moved from a source project. The whole
 * operation runs inside an article edit check on the target page. The inherited Insert places the
 * columns, then empty containers, paragraphs and columns are removed and symlinks are brought up
 * to date for the new parent.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JetBrains.Annotations;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.Clipboard.Ipc;
using NorvoFen.Main.Clipboard.Models;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Paste;
using NorvoFen.Main.MainMaui.ContentOperations.ArticleGroup.Add;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.ReadWrite.ReadModels;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Deletion;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers.Deserializing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Models;

namespace NorvoFen.Main.MainMaui.ContentOperations.ParagraphColumn.Paste;

internal sealed class ParagraphColumnPasteController : ParagraphColumnAddDiscreteBaseController
{
    private readonly IUpdateUI _owner;

    public ParagraphColumnPasteController(IUpdateUI owner)
    {
        _owner = owner;
    }

    /// <summary>
    /// Read on each access, so it always returns the host's currently open project.
    /// </summary>
    private static WebProject destinationWebProject => MainHost.Instance.Project;

    /// <summary>
    /// Returns false only when the clipboard holds no paragraph column data; every path that
    /// handles data returns true.
    /// </summary>
    public bool PasteParagraphColumn([NotNull] ParagraphColumnAddInformation addInformation)
    {
        using (destinationWebProject.AccessControlCentral.Check(PageAccessOperation.EditArticle, addInformation.Page))
        {
            var info = ProducerClipboard.GetParagraphColumnsFromClipboard();
            if (info != null)
            {
                // The store settings are cloned before any change and passed to the symlink update
                // at the end of both branches.
                var storeInformation = StoreInformation.All.Clone();

                using (var ipc = new ProducerClipboardIpcController(info))
                {
                    var sourceWebProject = ipc.WebProject;
                    if (info.IsFromRecycler)
                    {
                        // Not allowed in recycler.
                        addInformation.AsSymlink = false;

                        var deserializer = new RecyclerItemDeserializationController(destinationWebProject);
                        // The deleted item is located by the folder path carried in the clipboard
                        // data.
                        var deletedItem = new RecyclerController(destinationWebProject).GetDeletedItem(new DirectoryInfo(info.RecyclerFolderPath));
                        // Article models are peeked from the deleted item so the paste rules can
                        // be checked before anything is imported. TranslateAddInformation runs
                        // before that check, which then uses its Page and AreaName.
                        var preViewArticleModels = deserializer.PeekColumnArticleModels(deletedItem);
                        ArticleGroupAddController.TranslateAddInformation(addInformation);
                        ArticlePasteController.CheckThrowCanPasteArticles(preViewArticleModels, addInformation.Page, addInformation.AreaName);
                        // The recycler yields a single column, which is wrapped in an array for
                        // Insert.
                        var newParagraphColumns = new[] { deserializer.ImportColumn(deletedItem, addInformation.Page, addInformation.AreaName, null) };
                        var newParent = Insert(newParagraphColumns, addInformation);

                        // After the import, the system clipboard is cleared and the recycler entry
                        // is deleted.
                        System.Windows.Forms.Clipboard.Clear();
                        new RecyclerController(destinationWebProject).DeleteDeletedItem(deletedItem);

                        ParagraphDeletionController.DeleteEmptyContainersAndParagraphsAndColumns(addInformation.Page);
                        new EntitySymlinkUpToDateEnsurer(addInformation.WebProject).EnsurePossibleSymlinksUpToDate(storeInformation, (ISymlinkableEntity)newParent, ThreadPoolUsage.None, false);
                        return true;
                    }

                    // Columns are resolved by ID in the source project taken from the IPC
                    // controller, not in the destination project.
                    var paragraphColumns = info.ElementIDs.Select(id => sourceWebProject.ParagraphColumnManager.GetParagraphColumnByID(id)).ToList();

                    ArticleGroupAddController.TranslateAddInformation(addInformation);
                    ArticlePasteController.CheckThrowCanPasteArticles(paragraphColumns, addInformation.Page, addInformation.AreaName);

                    List<WebParagraphColumn> newColumns;
                    WebEntityBase newParent;
                    // Copies and symlink pastes insert fresh clones made on the target page; a
                    // paste that is neither moves the original columns instead.
                    if (ipc.IsCopy(info) || addInformation.AsSymlink)
                    {
                        newColumns = paragraphColumns.Select(p => ParagraphColumnCloneController.CopyParagraphColumnToPage(p, addInformation.Page, StoreInformation.All, addInformation.AsSymlink)).ToList();
                        newParent = Insert(newColumns, addInformation);
                    }
                    else
                    {
                        // The source page is taken from the first column before Insert, and after
                        // the move its empty containers, paragraphs and columns are removed.
                        var sourcePage = paragraphColumns.FirstOrDefault()?.Page;
                        newParent = Insert(paragraphColumns, addInformation);

                        ParagraphDeletionController.DeleteEmptyContainersAndParagraphsAndColumns(sourcePage);

                        System.Windows.Forms.Clipboard.Clear();
                    }

                    // Both the copy and move paths clean up the target page and update symlinks
                    // for the parent returned by Insert.
                    ParagraphDeletionController.DeleteEmptyContainersAndParagraphsAndColumns(addInformation.Page);
                    new EntitySymlinkUpToDateEnsurer(addInformation.WebProject).EnsurePossibleSymlinksUpToDate(storeInformation, (ISymlinkableEntity)newParent, ThreadPoolUsage.None, false);
                    return true;
                }
            }

            return false;
        }
    }
}
