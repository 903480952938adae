/*
 * Pastes paragraph columns from the producer clipboard onto a target page and area, under an
 * article edit access scope on that page. Content from the recycler is imported from its folder
 * and then removed from the recycler. Other content is looked up by ID in the source project and
 * either cloned, for a copy or a symlink, or moved. Both paths check that the articles may be
 * pasted, insert through the base controller, remove empty containers, paragraphs and columns on
 * the target page, and bring symlinks up to date.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WebProject = NorvoFen.RuntimeBusinessLogic.Webbing.Projects.WebProject;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.Clipboard.Ipc;
using NorvoFen.Main.Clipboard.Models;
using NorvoFen.Main.Main.ContentOperations.Article.Paste;
using NorvoFen.Main.Main.ContentOperations.ArticleGroup.Add;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Deletion;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers.Deserializing;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;

namespace NorvoFen.Main.Main.ContentOperations.ParagraphColumn.Paste
{
    internal sealed class ParagraphColumnPasteController : ParagraphColumnAddDiscreteBaseController
    {
        private readonly IUpdateUI _owner;

        public ParagraphColumnPasteController(IUpdateUI owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// The destination is always the main host's current project, while the source project
        /// comes from the clipboard IPC controller.
        /// </summary>
        private static WebProject destinationWebProject => MainHost.Instance.Project;

        public bool PasteParagraphColumn(ParagraphColumnAddInformation addInformation)
        {
            using (destinationWebProject.AccessControlCentral.Check(PageAccessOperation.EditArticle, addInformation.Page))
            {
                // No clipboard content makes the method return false; every branch that finds
                // content returns true.
                ModelProducerParagraphColumnsClipboard clipboardContent = ProducerClipboard.GetParagraphColumnsFromClipboard();
                if (clipboardContent != null)
                {
                    // A clone of StoreInformation.All is taken before any change and later handed
                    // to the symlink update.
                    StoreInformation storeInformation = NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring.StoreInformation.All.Clone();
                    using (ProducerClipboardIpcController clipboardIpcController = new(clipboardContent))
                    {
                        WebProject sourceWebProject = clipboardIpcController.WebProject;
                        if (clipboardContent.IsFromRecycler)
                        {
                            // Recycler content is always imported as real columns, never as
                            // symlinks.
                            addInformation.AsSymlink = false;
                            RecyclerItemDeserializationController recyclerController = new(destinationWebProject);
                            NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Models.RecyclerDeletedItemModel deletedItem = new RecyclerController(destinationWebProject).GetDeletedItem(new System.IO.DirectoryInfo(clipboardContent.RecyclerFolderPath));
                            // The articles are only peeked here, so the paste check can run before
                            // anything is imported.
                            NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.ReadWrite.ReadModels.ArticleModel[] articleModels = recyclerController.PeekColumnArticleModels(deletedItem);
                            // Translation runs before the check, so the check reads Page and
                            // AreaName as translated.
                            ArticleGroupAddController.TranslateAddInformation(addInformation);
                            ArticlePasteController.CheckThrowCanPasteArticles(articleModels, addInformation.Page, addInformation.AreaName);

                            NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core.WebParagraph newParagraph = null;
                            // The column is imported with a null paragraph and then inserted by
                            // the base controller at the place described by addInformation.
                            NorvoFen.RuntimeBusinessLogic.Webbing.Base.WebEntityBase inserted = Insert(new WebParagraphColumn[] { recyclerController.ImportColumn(deletedItem, addInformation.Page, addInformation.AreaName, newParagraph) }, addInformation);

                            // The clipboard is cleared because the recycler item it points to is
                            // deleted right after.
                            System.Windows.Forms.Clipboard.Clear();

                            new RecyclerController(destinationWebProject).DeleteDeletedItem(deletedItem);
                            ParagraphDeletionController.DeleteEmptyContainersAndParagraphsAndColumns(addInformation.Page);
                            new EntitySymlinkUpToDateEnsurer(addInformation.WebProject).EnsurePossibleSymlinksUpToDate(storeInformation, (ISymlinkableEntity)inserted);
                            return true;
                        }
                        else
                        {
                            // IDs are resolved in the source project, which may differ from the
                            // destination.
                            List<NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core.WebParagraphColumn> paragraphColumns = clipboardContent.ElementIDs.Select(id => sourceWebProject.ParagraphColumnManager.GetParagraphColumnByID(id)).ToList();
                            ArticleGroupAddController.TranslateAddInformation(addInformation);
                            ArticlePasteController.CheckThrowCanPasteArticles(paragraphColumns, addInformation.Page, addInformation.AreaName);

                            NorvoFen.RuntimeBusinessLogic.Webbing.Base.WebEntityBase inserted;
                            // A copy or a symlink request clones the columns into the target page;
                            // only a cut without a symlink moves the originals.
                            if (clipboardIpcController.IsCopy(clipboardContent) || addInformation.AsSymlink)
                            {
                                List<NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core.WebParagraphColumn> copiedColumns = paragraphColumns.Select(p => ParagraphColumnCloneController.CopyParagraphColumnToPage(p, addInformation.Page, NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring.StoreInformation.All, addInformation.AsSymlink)).ToList();
                                inserted = Insert(copiedColumns, addInformation);
                            }
                            else
                            {
                                // The source page is captured before Insert moves the columns
                                // away, so that empty parents left there can be removed
                                // afterwards. For an empty ID list it is null.
                                WebPage sourcePage = paragraphColumns.FirstOrDefault()?.Page;
                                inserted = Insert(paragraphColumns, addInformation);
                                ParagraphDeletionController.DeleteEmptyContainersAndParagraphsAndColumns(sourcePage);
                                // A moved cut is used up and the clipboard is cleared, whereas a
                                // copy stays on the clipboard for further pastes.
                                System.Windows.Forms.Clipboard.Clear();
                            }

                            // Cleanup on the target page runs in both branches, before the
                            // inserted entity's symlinks are brought up to date.
                            ParagraphDeletionController.DeleteEmptyContainersAndParagraphsAndColumns(addInformation.Page);
                            new EntitySymlinkUpToDateEnsurer(addInformation.WebProject).EnsurePossibleSymlinksUpToDate(storeInformation, (ISymlinkableEntity)inserted);
                            return true;
                        }
                    }
                }
            }
            return false;
        }
    }
}
