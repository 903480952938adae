/*
 * Pastes containers from the application clipboard into a page area and returns false when the
 * clipboard holds none. The edit-article access check is held for the whole paste. Recycler items
 * are deserialized, imported and then removed from the recycler. Other clipboard content is either
 * cloned (copy or symlink) or moved as-is. Every successful path ends by inserting through the
 * base class and removing empty containers, paragraphs and columns from the target page.
 */
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.Clipboard.Ipc;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.Main.ContentOperations.Article.Paste;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.Main.ContentOperations.ArticleGroup.Add;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Deletion;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers.Deserializing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Models;

namespace NorvoFen.Main.ContentOperations.Container.Paste;

#nullable enable

internal sealed class ContainerPasteController : ContainerAddDiscreteBaseController
{
    public ContainerPasteController(IUpdateUI owner)
    {
    }

    /// <summary>
    /// Read from MainHost on each access, so the destination is whatever project is current at the
    /// time of use.
    /// </summary>
    private static WebProject destinationWebProject => MainHost.Instance.Project;
    
    public bool PasteContainer(ContainerAddInformation addInformation)
    {
        // The object returned by the check is disposed only when the method returns, so it covers
        // both paste paths.
        using var dispo = destinationWebProject.AccessControlCentral.Check(PageAccessOperation.EditArticle, addInformation.Page);

        var clipboardModel = ProducerClipboard.GetContainersFromClipboard();

        if (clipboardModel is not null)
        {
            using (var controller = new ProducerClipboardIpcController(clipboardModel))
            {
                var sourceWebProject = controller.WebProject;
                
                // Recycler content cannot be pasted as a symlink, so AsSymlink is forced off. Its
                // articles are read before import so the paste check can run on them first.
                if (clipboardModel.IsFromRecycler)
                {
                    addInformation.AsSymlink = false;

                    var controllerDeserialization = new RecyclerItemDeserializationController(destinationWebProject);
                    var recyclerController = new RecyclerController(destinationWebProject);
                    // A missing recycler folder path is passed on as an empty string.
                    var item = recyclerController.GetDeletedItem(new DirectoryInfo(clipboardModel.RecyclerFolderPath ?? string.Empty));
                    var articles = controllerDeserialization.PeekContainerArticleModels(item);
                    ArticleGroupAddController.TranslateAddInformation(addInformation, ArticleGroupAddController.TranslateForType.Container);
                    ArticlePasteController.CheckThrowCanPasteArticles(articles, addInformation.Page, addInformation.AreaName);
                    var containers = new[] { controllerDeserialization.ImportContainer(item, addInformation.Page, addInformation.AreaName) };
                    Insert(containers, addInformation);

                    // After the import, the clipboard is cleared and the recycler item is deleted,
                    // so a recycler entry can be pasted only once.
                    System.Windows.Forms.Clipboard.Clear();
                    var controllerDeletion = new RecyclerController(destinationWebProject);
                    controllerDeletion.DeleteDeletedItem(item);
                    
                    ParagraphDeletionController.DeleteEmptyContainersAndParagraphsAndColumns(addInformation.Page);
                    return true;
                }

                // IDs that no longer resolve are left out of the list.
                var containersC = clipboardModel.ElementIDs?.Select(id => sourceWebProject?.ContainerManager.GetContainerByID(id)).Where(c => c is not null).ToList();
                
                ArticleGroupAddController.TranslateAddInformation(addInformation, ArticleGroupAddController.TranslateForType.Container);
                ArticlePasteController.CheckThrowCanPasteArticles(containersC, addInformation.Page, addInformation.AreaName);

                // Copy and symlink pastes insert clones made for the target page. A move inserts
                // the original containers and then clears the clipboard, while a copy leaves the
                // clipboard so it can be pasted again. A null ID list becomes an empty insert.
                if (controller.IsCopy(clipboardModel) || addInformation.AsSymlink)
                {
                    var containers = containersC is null ? null : containersC.Select(p => ContainerCloneController.CopyContainerToPage(p, addInformation.Page, StoreInformation.All, addInformation.AsSymlink)).ToList();
                    Insert(containers ?? [], addInformation);
                }
                else
                {
                    Insert(containersC ?? [], addInformation);
                    System.Windows.Forms.Clipboard.Clear();
                }

                // Runs on both the copy and the move path, after insertion.
                ParagraphDeletionController.DeleteEmptyContainersAndParagraphsAndColumns(addInformation.Page);
                return true;
            }
        }

        return false;
    }
}
