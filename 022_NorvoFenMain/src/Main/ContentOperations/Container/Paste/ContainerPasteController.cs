/*
 * Pastes containers from the application clipboard into a page area. It either rebuilds a
 * container from a recycle bin item or takes containers from the source project named by the
 * clipboard. Both paths check edit rights on the target page, translate the add information for
 * containers and check that the articles may be pasted. They then hand the containers to the
 * inherited Insert and remove empty containers, paragraphs and columns from the page.
 */
using System.Linq;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.Clipboard.Ipc;
using NorvoFen.Main.Clipboard.Models;
using NorvoFen.Main.Main.ContentOperations.ArticleGroup.Add;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.ReadWrite.ReadModels;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Deletion;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers.Deserializing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Models;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;

namespace NorvoFen.Main.Main.ContentOperations.Container.Paste
{
	/// <summary>
	/// Handles the right-area's "Paste Container(s)" command.
	/// This essentially pastes DISCRETE containers.
	/// </summary>
	sealed class ContainerPasteController : ContainerAddDiscreteBaseController
	{
		readonly IUpdateUI _owner;

		public ContainerPasteController(IUpdateUI owner)
		{
			this._owner = owner;
		}

		#region Private Properties

		/// <summary>
		/// Pastes always land in the currently open project; the source project is read separately,
		/// from the clipboard payload.
		/// </summary>
		static WebProject destinationWebProject => MainHost.Instance.Project;

		#endregion

		#region Interface

		public bool PasteContainer(ContainerAddInformation addInformation)
		{
			using (destinationWebProject.AccessControlCentral.Check(PageAccessOperation.EditArticle, addInformation.Page))
			{
				var producerContainersFromClipboard = ProducerClipboard.GetContainersFromClipboard();
				// When nothing usable is on the clipboard, the method returns false and changes
				// nothing.
				if (producerContainersFromClipboard != null)
				{
					// Disposed when the method leaves, after all containers have been resolved and
					// inserted.
					using var ipcController = new ProducerClipboardIpcController(producerContainersFromClipboard);
					var sourceWebProject = ipcController.WebProject;
					// For now, paste Containers from the Recycle Bin as NON-symlink
					// (makes it easier to work around downstream problems, e.g., when restoring deleted containers)
					if (producerContainersFromClipboard.IsFromRecycler)
					{
						addInformation.AsSymlink = false;
						var recyclerItemDeserializationController = new RecyclerItemDeserializationController(destinationWebProject);
						var recyclerItem = new RecyclerController(destinationWebProject).GetDeletedItem(
							new System.IO.DirectoryInfo(producerContainersFromClipboard.RecyclerFolderPath));
						// The article models are only peeked here, so the permission check below
						// runs before anything is imported into the page.
						var articleModels = recyclerItemDeserializationController.PeekContainerArticleModels(recyclerItem);
						ArticleGroupAddController.TranslateAddInformation(addInformation, ArticleGroupAddController.TranslateForType.Container);
						Article.Paste.ArticlePasteController.CheckThrowCanPasteArticles(articleModels, addInformation.Page, addInformation.AreaName);
						Insert(new WebContainer[] { recyclerItemDeserializationController.ImportContainer(recyclerItem, addInformation.Page, addInformation.AreaName) }, addInformation);
						System.Windows.Forms.Clipboard.Clear();
						// The recycle bin item is deleted only after the import and insert
						// succeed, so a failing check or import leaves it in place.
						new RecyclerController(destinationWebProject).DeleteDeletedItem(recyclerItem);
						ParagraphDeletionController.DeleteEmptyContainersAndParagraphsAndColumns(addInformation.Page);
					}
					else
					{
						var containersFromClipboard = producerContainersFromClipboard.ElementIDs
							.Select(id => sourceWebProject.ContainerManager.GetContainerByID(id))
							.ToList();
						ArticleGroupAddController.TranslateAddInformation(addInformation, ArticleGroupAddController.TranslateForType.Container);
						Article.Paste.ArticlePasteController.CheckThrowCanPasteArticles(containersFromClipboard, addInformation.Page, addInformation.AreaName);
						// For a copy or symlink paste, each container is cloned onto the target
						// page with all store information, and the clipboard stays as it is;
						// otherwise the originals are moved and the clipboard is cleared, so a cut
						// pastes only once.
						if (ipcController.IsCopy(producerContainersFromClipboard) || addInformation.AsSymlink)
						{
							Insert(containersFromClipboard.Select(p => ContainerCloneController.CopyContainerToPage(p, addInformation.Page, NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring.StoreInformation.All, addInformation.AsSymlink)).ToList(), addInformation);
						}
						else
						{
							Insert(containersFromClipboard, addInformation);
							System.Windows.Forms.Clipboard.Clear();
						}
						ParagraphDeletionController.DeleteEmptyContainersAndParagraphsAndColumns(addInformation.Page);
					}
					return true;
				}
				else
				{
					return false;
				}
			}
		}

		#endregion
	}
}
