/*
 * Pastes paragraphs from the producer clipboard into the destination project, either restoring a
 * deleted item from the recycler or copying, symlinking or moving paragraphs from a source
 * project. Both paths translate the add information, check that the content may be pasted, create
 * a container when pasting into an area, insert, remove empty containers and columns, and refresh
 * symlinks starting from the inserted object. Everything runs inside a page-level edit check on
 * the destination page, and the IPC controller that supplies the source project is disposed at the
 * end.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using NorvoFen.Main.AppHost;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.Clipboard.Ipc;
using NorvoFen.Main.Clipboard.Models;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Paste;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.ReadWrite.ReadModels;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Deletion;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers.Deserializing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Models;

namespace NorvoFen.Main.MainMaui.ContentOperations.Paragraph.Paste
{
	internal sealed class ParagraphPasteController : ParagraphAddDiscreteBaseController
	{
		private readonly NorvoFen.ExtendedControls.Core.General.UIUpdating.IUpdateUI _owner;

		public ParagraphPasteController(NorvoFen.ExtendedControls.Core.General.UIUpdating.IUpdateUI owner)
		{
			this._owner = owner;
		}

		/// <summary>
		/// The destination is always the host's current project; the source project comes from the
		/// clipboard IPC controller.
		/// </summary>
		private static WebProject destinationWebProject => MainHost.Instance.Project;

		public bool PasteParagraph(ParagraphAddInformation addInformation)
		{
			// Creates and stores a fresh container on the page and area, then assigns it to the
			// add information so import and insert target it.
			void createContainerInArea(ParagraphAddInformation localAddInformation)
			{
				WebContainer container = new WebContainer(destinationWebProject) { PageID = localAddInformation.Page.ID, AreaName = localAddInformation.AreaName };
				container.Store((StoreInformation)null);
				localAddInformation.Container = container;
			}

			using (destinationWebProject.AccessControlCentral.Check(PageAccessOperation.EditArticle, addInformation.Page))
			{
				ModelProducerParagraphsClipboard clipboardProducerParagraphs = ProducerClipboard.GetParagraphsFromClipboard();
				// Without paragraphs on the clipboard the method returns false; every other path
				// returns true or throws.
				if (clipboardProducerParagraphs != null)
				{
					// A clone of StoreInformation.All, used only for the symlink refresh at the
					// end.
					StoreInformation storeInformation = StoreInformation.All.Clone();
					using (ProducerClipboardIpcController ipcController = new ProducerClipboardIpcController(clipboardProducerParagraphs))
					{
						WebProject sourceWebProject = ipcController.WebProject;
						if (clipboardProducerParagraphs.IsFromRecycler)
						{
							// Recycler content is always restored as real paragraphs, never as a
							// symlink.
							addInformation.AsSymlink = false;
							RecyclerItemDeserializationController recyclerDeserializationController = new RecyclerItemDeserializationController(destinationWebProject);
							RecyclerDeletedItemModel rdi = new RecyclerController(destinationWebProject).GetDeletedItem(new System.IO.DirectoryInfo(clipboardProducerParagraphs.RecyclerFolderPath));
							// The models are only peeked, so the paste check runs before anything
							// is imported.
							ArticleModel[] articleModels = recyclerDeserializationController.PeekParagraphArticleModels(rdi);
							NorvoFen.Main.MainMaui.ContentOperations.ArticleGroup.Add.ArticleGroupAddController.TranslateAddInformation((NorvoFen.Main.MainMaui.ContentOperations.Base.AddInformationBase)addInformation, NorvoFen.Main.MainMaui.ContentOperations.ArticleGroup.Add.ArticleGroupAddController.TranslateForType.Paragraph);
							ArticlePasteController.CheckThrowCanPasteArticles(articleModels, addInformation.Page, addInformation.AreaName);
							if (addInformation.Context == NorvoFen.Main.MainMaui.ContentOperations.Article.Add.ArticleAddContext.Area)
							{
								createContainerInArea(addInformation);
							}
							// The recycler item yields exactly one paragraph, wrapped in an array
							// for Insert.
							WebParagraph[] para = new WebParagraph[1] { recyclerDeserializationController.ImportParagraph(rdi, addInformation.Page, addInformation.AreaName, addInformation.Container) };
							WebEntityBase seedObject = ParagraphAddDiscreteBaseController.Insert(para, addInformation);
							// The clipboard is cleared and the recycler entry removed, so this
							// item cannot be pasted a second time.
							System.Windows.Forms.Clipboard.Clear();
							new RecyclerController(destinationWebProject).DeleteDeletedItem(rdi);
							ParagraphDeletionController.DeleteEmptyContainersAndParagraphsAndColumns(addInformation.Page);
							new EntitySymlinkUpToDateEnsurer(addInformation.WebProject).EnsurePossibleSymlinksUpToDate(storeInformation, (ISymlinkableEntity)seedObject, ThreadPoolUsage.UseDefault, false);
							return true;
						}
						else
						{
							// Clipboard IDs are resolved in the source project, which may differ
							// from the destination.
							List<WebParagraph> sourceParagraphs = (from id in clipboardProducerParagraphs.ElementIDs select sourceWebProject.ParagraphManager.GetParagraphByID(id)).ToList();
							NorvoFen.Main.MainMaui.ContentOperations.ArticleGroup.Add.ArticleGroupAddController.TranslateAddInformation((NorvoFen.Main.MainMaui.ContentOperations.Base.AddInformationBase)addInformation, NorvoFen.Main.MainMaui.ContentOperations.ArticleGroup.Add.ArticleGroupAddController.TranslateForType.Paragraph);
							ArticlePasteController.CheckThrowCanPasteArticles(sourceParagraphs, addInformation.Page, addInformation.AreaName);
							if (addInformation.Context == NorvoFen.Main.MainMaui.ContentOperations.Article.Add.ArticleAddContext.Area)
							{
								createContainerInArea(addInformation);
							}
							NorvoFen.RuntimeBusinessLogic.Webbing.Base.WebEntityBase seedObject;
							// For a copy or a symlink each source paragraph is cloned into the
							// target container and the clones are inserted; otherwise the source
							// paragraphs themselves are moved.
							if (ipcController.IsCopy(clipboardProducerParagraphs) || addInformation.AsSymlink)
							{
								List<WebParagraph> clonedParagraphs = sourceParagraphs.Select((WebParagraph p) => NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core.ParagraphCloneController.CopyParagraphToContainer(p, addInformation.Container, StoreInformation.All, addInformation.AsSymlink)).ToList();
								seedObject = ParagraphAddDiscreteBaseController.Insert(clonedParagraphs, addInformation);
							}
							else
							{
								// Captured before Insert, so the cleanup below runs on the page
								// the paragraphs came from.
								WebPage sourcePage = sourceParagraphs.FirstOrDefault()?.Page;
								seedObject = ParagraphAddDiscreteBaseController.Insert(sourceParagraphs, addInformation);
								// A moved selection is consumed: the clipboard is cleared and the
								// source page is cleaned of empty containers, paragraphs and
								// columns.
								System.Windows.Forms.Clipboard.Clear();
								ParagraphDeletionController.DeleteEmptyContainersAndParagraphsAndColumns(sourcePage);
							}
							// The destination page is cleaned in every non-recycler case, after
							// the source page when paragraphs were moved.
							ParagraphDeletionController.DeleteEmptyContainersAndParagraphsAndColumns(addInformation.Page);
							new EntitySymlinkUpToDateEnsurer(addInformation.WebProject).EnsurePossibleSymlinksUpToDate(storeInformation, (ISymlinkableEntity)seedObject, ThreadPoolUsage.UseDefault, false);
							return true;
						}
					}
				}
        		return false;
			}
		}
	}
}
