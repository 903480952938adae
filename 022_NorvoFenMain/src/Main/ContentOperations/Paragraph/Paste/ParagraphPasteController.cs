/*
 * Pastes paragraphs from the producer clipboard into a page, after an article-edit check on that
 * page whose ticket is held for the whole call. Recycler content is peeked, checked, imported and
 * then removed from the recycler. Live content is looked up by ID in its source project and either
 * cloned or inserted as it is. Both paths translate the add information, verify the paste, create
 * a container when the context is a bare area, insert, clean up empty containers and update
 * symlinks. The method returns false only when the clipboard holds no paragraphs.
 */
namespace NorvoFen.Main.Main.ContentOperations.Paragraph.Paste;

using AccessControl;
using ExtendedControls.Core.General.UIUpdating;
using Main.ContentOperations.ArticleGroup.Add;
using Article.Add;
using Article.Paste;
using Base;
using Clipboard;
using Clipboard.Ipc;
using Clipboard.Models;
using Flavoring;
using MoreLinq;
using Pages;
using ReadWrite.ReadModels;
using Recycler;
using Projects;
using AppHost;
using RuntimeBase.ThreadPooling;
using System.IO;
using System.Linq;
using System.Windows.Forms;

internal sealed class ParagraphPasteController : ParagraphAddDiscreteBaseController
{
   private readonly IUpdateUI _owner;

	public ParagraphPasteController(IUpdateUI owner)
	{
		_owner = owner;
	}

	private static WebProject destinationWebProject => MainHost.Instance.Project;

	public bool PasteParagraph(ParagraphAddInformation addInformation)
	{
		// Creates and stores a new container on the target page and area, then points the add
		// information at it, so that import, clone and insert all target it.
		void createContainerInArea(ParagraphAddInformation localAddInformation)
		{
			WebContainer newContainer = new WebContainer(destinationWebProject)
			{
				PageID = localAddInformation.Page.ID,
				AreaName = localAddInformation.AreaName
			};
			newContainer.Store();
			localAddInformation.Container = newContainer;
		}

		using var ticket = destinationWebProject.AccessControlCentral.Check(PageAccessOperation.EditArticle, addInformation.Page);

		ModelProducerParagraphsClipboard? clippedParagraphs = ProducerClipboard.GetParagraphsFromClipboard();
		if (clippedParagraphs != null)
		{
			StoreInformation storeInformation = StoreInformation.All.Clone();
			using ProducerClipboardIpcController ipcController = new ProducerClipboardIpcController(clippedParagraphs);
			WebProject sourceWebProject = ipcController.WebProject;
			if (clippedParagraphs.IsFromRecycler)
			{
				// Recycler items are never pasted as symlinks.
				addInformation.AsSymlink = false;

				var paragraphDeserializer = new RecyclerItemDeserializationController(destinationWebProject);
				var deletedItemModel = new RecyclerController(destinationWebProject).GetDeletedItem(
					new DirectoryInfo(clippedParagraphs.RecyclerFolderPath));
				// The models are only peeked, so the paste check runs before anything is imported.
				ArticleModel[] readModels = paragraphDeserializer.PeekParagraphArticleModels(deletedItemModel);

				ArticleGroupAddController.TranslateAddInformation(addInformation, ArticleGroupAddController.TranslateForType.Paragraph);

				ArticlePasteController.CheckThrowCanPasteArticles(readModels, addInformation.Page, addInformation.AreaName);

				if (addInformation.Context == ArticleAddContext.Area)
				{
					createContainerInArea(addInformation);
				}

				var newParagraph = paragraphDeserializer.ImportParagraph(
					deletedItemModel, addInformation.Page, addInformation.AreaName, addInformation.Container);

				var result = Insert([newParagraph], addInformation);

				// The clipboard is cleared because this recycler item is consumed by the paste.
				Clipboard.Clear();

				// delete "from" paragraph in recycler
				new RecyclerController(destinationWebProject).DeleteDeletedItem(deletedItemModel);

				ParagraphDeletionController.DeleteEmptyContainersAndParagraphsAndColumns(addInformation.Page);

				new EntitySymlinkUpToDateEnsurer(addInformation.WebProject).EnsurePossibleSymlinksUpToDate(
					storeInformation, (ISymlinkableEntity)result, ThreadPoolUsage.NoPool, false);

				return true;
			}
			else
			{
				// elementIds holds paragraph objects looked up by ID in the source project, which
				// can differ from the destination project.
				var elementIds = clippedParagraphs.ElementIDs.Select(id => sourceWebProject.ParagraphManager.GetParagraphByID(id)).ToList();

				ArticleGroupAddController.TranslateAddInformation(addInformation, ArticleGroupAddController.TranslateForType.Paragraph);

				ArticlePasteController.CheckThrowCanPasteArticles(elementIds, addInformation.Page, addInformation.AreaName);

				if (addInformation.Context == ArticleAddContext.Area)
				{
					createContainerInArea(addInformation);
				}

				WebEntityBase? symlinkSource;
				// Copies and symlink pastes clone every paragraph into the target container;
				// otherwise the original paragraphs themselves are inserted.
				if (ipcController.IsCopy(clippedParagraphs) || addInformation.AsSymlink)
				{
					symlinkSource = Insert(elementIds.Select(p =>
						ParagraphCloneController.CopyParagraphToContainer(
							p, addInformation.Container, StoreInformation.All, addInformation.AsSymlink)).ToList(), addInformation);
				}
				else
				{
					// destPage is read from the first paragraph before Insert runs. This lets the
					// page that paragraph was on be cleaned of emptied containers afterwards.
					var destPage = elementIds.FirstOrDefault()?.Page;

					symlinkSource = Insert(elementIds, addInformation);

					// The clipboard is cleared once the originals are inserted, so the same
					// originals cannot be pasted again.
					Clipboard.Clear();

					ParagraphDeletionController.DeleteEmptyContainersAndParagraphsAndColumns(destPage);
				}

				ParagraphDeletionController.DeleteEmptyContainersAndParagraphsAndColumns(addInformation.Page);

				// The cast throws if the inserted result is not null and is not an
				// ISymlinkableEntity.
				new EntitySymlinkUpToDateEnsurer(addInformation.WebProject).EnsurePossibleSymlinksUpToDate(
					storeInformation, (ISymlinkableEntity)symlinkSource, ThreadPoolUsage.NoPool, false);

				return true;
			}
		}

		return false;
	}
}
