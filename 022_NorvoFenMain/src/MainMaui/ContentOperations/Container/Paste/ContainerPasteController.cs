/*
 * Pastes containers from the program clipboard into a page area of the open project, under an
 * edit-access check on the target page. Items from the recycler are imported from their
 * deleted-item folder, inserted, and then removed from the recycler. Otherwise the source
 * containers are fetched by ID from the source project and either copied, as copies or symlinks,
 * or moved as they are. Every path translates the add information and checks that the articles may
 * be pasted before calling Insert. It then deletes empty containers, paragraphs and columns on the
 * target page. It returns true after a paste and false when the clipboard holds no container
 * model.
 */
using System.IO;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.Clipboard.Ipc;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Paste;
using NorvoFen.Main.MainMaui.ContentOperations.ArticleGroup.Add;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.ReadWrite.ReadModels;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Deletion;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers.Deserializing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler;
using MoreLinq;

namespace NorvoFen.Main.MainMaui.ContentOperations.Container.Paste;

internal sealed class ContainerPasteController : ContainerAddDiscreteBaseController
{
    private readonly IUpdateUI _owner;

    /// <summary>
    /// Create this controller.
    /// </summary>
    /// <param name="owner">The used controller.</param>
    public ContainerPasteController(IUpdateUI owner)
    {
        this._owner = owner;
    }
    /// <summary>
    /// The destination is always the project currently open in MainHost, read anew on each access.
    /// </summary>
    private static WebProject destinationWebProject => MainHost.Instance.Project;
    /// <summary>
    /// Pastes the container to the given element.
    /// </summary>
    public bool PasteContainer(ContainerAddInformation addInformation)
    {
        // The access check is held until the method returns, covering the whole paste including
        // the cleanup.
        using var accessControlCheck = destinationWebProject.AccessControlCentral.Check(PageAccessOperation.EditArticle, addInformation.Page);
        var model = ProducerClipboard.GetContainersFromClipboard();
        if (model != null)
        {
            WebProject sourceWebProject;
            // The source project comes from the controller built on the clipboard model and may
            // differ from the destination. The controller is disposed only after Insert and the
            // cleanup.
            using (var uiUpdateController = new ProducerClipboardIpcController(model))
            {
                sourceWebProject = uiUpdateController.WebProject;
                if (model.IsFromRecycler)
                {
                    // Recycler content is always pasted as real containers, never as symlinks.
                    addInformation.AsSymlink = false;
                    var deserializationController = new RecyclerItemDeserializationController(destinationWebProject);
                    var deletedItem = new RecyclerController(destinationWebProject).GetDeletedItem(new DirectoryInfo(model.RecyclerFolderPath));
                    // The article models are read from the deleted item before importing, so the
                    // paste check can reject it before anything is added to the page.
                    var articleModels = deserializationController.PeekContainerArticleModels(deletedItem);
                    ArticleGroupAddController.TranslateAddInformation(addInformation, ArticleGroupAddController.TranslateForType.Container);
                    ArticlePasteController.CheckThrowCanPasteArticles(articleModels, addInformation.Page, addInformation.AreaName);
                    var containers = new[] { deserializationController.ImportContainer(deletedItem, addInformation.Page, addInformation.AreaName) };
                    Insert(containers, addInformation);
                    // The insert happens before the clipboard is cleared and the deleted item is
                    // removed. If the insert throws, the recycler entry remains.
                    System.Windows.Forms.Clipboard.Clear();
                    var recyclerController = new RecyclerController(destinationWebProject);
                    recyclerController.DeleteDeletedItem(deletedItem);
                    ParagraphDeletionController.DeleteEmptyContainersAndParagraphsAndColumns(addInformation.Page);
                    return true;
                }
                // Containers are looked up in the order of the model's IDs, and that order is kept
                // for the insert.
                var allSourceContainers = model.ElementIDs.Select(id => sourceWebProject.ContainerManager.GetContainerByID(id)).ToList();
                ArticleGroupAddController.TranslateAddInformation(addInformation, ArticleGroupAddController.TranslateForType.Container);
                ArticlePasteController.CheckThrowCanPasteArticles(allSourceContainers, addInformation.Page, addInformation.AreaName);
                // Copies and symlinks leave the source containers in place and keep the clipboard,
                // so the same content can be pasted again.
                if (uiUpdateController.IsCopy(model) || addInformation.AsSymlink)
                {
                    var copies = allSourceContainers.Select(p => ContainerCloneController.CopyContainerToPage(p, addInformation.Page, StoreInformation.All, addInformation.AsSymlink)).ToList();
                    Insert(copies, addInformation);
                }
                else
                {
                    Insert(allSourceContainers, addInformation);
                    // A move inserts the source containers themselves, and clearing the clipboard
                    // stops the same move from being pasted a second time.
                    System.Windows.Forms.Clipboard.Clear();
                }
                ParagraphDeletionController.DeleteEmptyContainersAndParagraphsAndColumns(addInformation.Page);
                return true;
            }
        }
        return false;
    }
}
