/*
 * Pastes paragraphs from the producer clipboard into the position described by
 * ParagraphAddInformation, inside an EditArticle check on the target page. Clipboard content from
 * the recycler is restored from its folder and the recycler item is deleted afterwards. Other
 * content is looked up in the source project and then either cloned, for a copy or a symlink
 * paste, or moved as the original paragraphs. Both paths may first create a new container in the
 * target area, then remove empty containers, paragraphs and columns, and then bring symlinks up to
 * date for the inserted entity. The method returns false only when the clipboard holds no
 * paragraphs.
 */
using System.Linq;
using System.Windows.Forms;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Deletion;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.Clipboard.Ipc;
using NorvoFen.Main.Clipboard.Models;
using NorvoFen.Main.ContentOperations.Article.Add;
using NorvoFen.Main.ContentOperations.Article.Paste;
using NorvoFen.Main.ContentOperations.ArticleGroup.Add;
using NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.ReadWrite.ReadModels;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers.Deserializing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Models;


namespace NorvoFen.Main.ContentOperations.Paragraph.Paste
{
    internal sealed class ParagraphPasteController : ParagraphAddDiscreteBaseController
    {
        public ParagraphPasteController(IUpdateUI owner)
        {
        }

        /// <summary>
        /// Pasted paragraphs always land in the host's current project, which can differ from the
        /// clipboard's source project.
        /// </summary>
        private static WebProject destinationWebProject => NorvoFen.Main.AppHost.MainHost.Instance.Project;

        public bool PasteParagraph(ParagraphAddInformation addInformation)
        {
            // This creates and stores an empty container on the target page and area, using page
            // ID 0 when no page is set. It writes the container back into the add information so
            // that later steps place the paragraphs there.
            void createContainerInArea(ParagraphAddInformation localAddInformation)
            {
                var localContainer = new WebContainer(destinationWebProject) { PageID = localAddInformation.Page?.ID ?? 0, AreaName = localAddInformation.AreaName };
                localContainer.Store();
                localAddInformation.Container = localContainer;
            }

            // The page check covers every step below, including the recycler restore and the
            // cleanup.
            using (destinationWebProject.AccessControlCentral.Check(PageAccessOperation.EditArticle,
                addInformation.Page))
            {
                var clipBrd = ProducerClipboard.GetParagraphsFromClipboard();
                if (clipBrd != null)
                {
                    // This clone of StoreInformation.All is taken before any change and is later
                    // handed to the symlink updater.
                    var po = StoreInformation.All.Clone();
                    // The IPC controller provides the source project and the copy-or-move
                    // decision; it is disposed once the paste ends.
                    using (var ipc = new ProducerClipboardIpcController(clipBrd))
                    {
                        var sourceWebProject = ipc.WebProject;
                        if (clipBrd.IsFromRecycler)
                        {
                            // Symlink pasting is turned off for recycler content before anything
                            // else reads it.
                            addInformation.AsSymlink = false; // do not use it at all!
                            var deserializer = new RecyclerItemDeserializationController(destinationWebProject);
                            var recyclerModel = new RecyclerController(destinationWebProject)
                                .GetDeletedItem(new System.IO.DirectoryInfo(clipBrd.RecyclerFolderPath));

                            // The article models are only peeked here so the can-paste check runs
                            // before anything is imported.
                            var articlePeekModels = deserializer.PeekParagraphArticleModels(recyclerModel);
                            ArticleGroupAddController.TranslateAddInformation(addInformation,
                                ArticleGroupAddController.TranslateForType.Paragraph);
                            ArticlePasteController.CheckThrowCanPasteArticles(articlePeekModels,
                                addInformation.Page, addInformation.AreaName);
                            // In the Area context there is no container yet, so one is created
                            // before the import needs it.
                            if (addInformation.Context == ArticleAddContext.Area)
                            {
                                createContainerInArea(addInformation);
                            }

                            // A recycler entry yields exactly one imported paragraph, which is
                            // wrapped in an array for Insert.
                            var webParagraphs = new[]
                                { deserializer.ImportParagraph(recyclerModel, addInformation.Page, addInformation.AreaName, addInformation.Container) };
                            var insertedEntity = Insert(webParagraphs, addInformation);
                            // The clipboard is cleared and the recycler item removed only after
                            // the import and insert have succeeded.
                            System.Windows.Forms.Clipboard.Clear();
                            new RecyclerController(destinationWebProject).DeleteDeletedItem(recyclerModel);
                            // Absolutely necessarily to delete all empty containers and paragraph empty columns
                            ParagraphDeletionController.DeleteEmptyContainersAndParagraphsAndColumns(addInformation.Page);
                            // Ensure symlinks are up to date!
                            var ex = new EntitySymlinkUpToDateEnsurer(addInformation.WebProject);
                            ex.EnsurePossibleSymlinksUpToDate(po, insertedEntity as NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks.Core.ISymlinkableEntity,
                                NorvoFen.RuntimeBase.ThreadPooling.ThreadPoolUsage.Foreground);
                        }
                        else // not from recycler
                        {
                            // IDs are resolved in the source project taken from the IPC
                            // controller, not in the destination project.
                            var nativeSourceParagraphs = clipBrd.ElementIDs.Select(id => sourceWebProject.ParagraphManager.GetParagraphByID(id)).ToList();
                            ArticleGroupAddController.TranslateAddInformation(addInformation,
                                ArticleGroupAddController.TranslateForType.Paragraph);
                            ArticlePasteController.CheckThrowCanPasteArticles(nativeSourceParagraphs,
                                addInformation.Page, addInformation.AreaName);
                            if (addInformation.Context == ArticleAddContext.Area)
                            {
                                createContainerInArea(addInformation);
                            }

                            WebEntityBase insertedEntity;
                            // A copy, or any symlink paste, inserts new clones stored with
                            // StoreInformation.All into the target container and leaves the
                            // originals in place.
                            if (ipc.IsCopy(clipBrd) || addInformation.AsSymlink)
                            {
                                var paragraphClones = nativeSourceParagraphs.Select(p => p.CopyParagraphToContainer(addInformation.Container, StoreInformation.All, addInformation.AsSymlink)).ToList();
                                insertedEntity = Insert(paragraphClones, addInformation);
                            }
                            else
                            {
                                // For a move, the source page is read before Insert, so the
                                // cleanup targets the page the paragraphs came from rather than
                                // where they end up.
                                var pageToDelete = nativeSourceParagraphs.FirstOrDefault()?.Page;
                                insertedEntity = Insert(nativeSourceParagraphs, addInformation);
                                System.Windows.Forms.Clipboard.Clear();
                                // The source page is cleaned up first; the destination page is
                                // cleaned up right after, for both copy and move.
                                pageToDelete.DeleteEmptyContainersAndParagraphsAndColumns();
                            }
                            // Absolutely necessarily to delete all empty containers and paragraph empty columns
                            addInformation.Page.DeleteEmptyContainersAndParagraphsAndColumns();
                            // Ensure symlinks are up to date!
                            var ex = new EntitySymlinkUpToDateEnsurer(addInformation.WebProject);
                            ex.EnsurePossibleSymlinksUpToDate(po, insertedEntity as NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks.Core.ISymlinkableEntity,
                                NorvoFen.RuntimeBase.ThreadPooling.ThreadPoolUsage.Foreground);
                        }

                        // Both clipboard paths report true once cleanup and the symlink update
                        // have run.
                        return true;
                    }
                }
                else
                {
                    // With no paragraphs on the clipboard, nothing is changed and the method
                    // returns false.
                    return false;
                }
            }
        }
    }
}
