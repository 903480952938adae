/*
 * Checks and carries out the pasting of articles from the clipboard into an area of a page. The
 * static CheckThrowCanPasteArticles overloads gather the articles of containers, paragraphs or
 * columns with ArticleActiveMode.All. They throw a MessageBoxException when the destination area
 * rejects a style, or when inheritance blocks every article. PasteArticle reads the clipboard
 * description and reaches the source project through an IPC controller. It then either restores
 * one article from the recycler or copies, symlinks or moves each listed article into the
 * destination, and finally removes empty containers, paragraphs and columns from the page.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MoreLinq;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.Main.ContentOperations.Article.Add;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.ReadWrite.ReadModels;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Symlinks.Helper;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Deletion;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Deletion;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers.Deserializing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Models;
using NorvoFen.RuntimeGui.MiscTools;

namespace NorvoFen.Main.Main.ContentOperations.Article.Paste
{
	sealed class ArticlePasteController : ArticleAddDiscreteBaseController
	{
		private readonly IUpdateUI _owner;

		public ArticlePasteController(IUpdateUI owner)
		{
			_owner = owner;
		}

		/// <summary>
		/// The destination is the project currently open in the host; PasteArticle gets the source
		/// project, which may differ, from the IPC controller.
		/// </summary>
		private static WebProject destinationWebProject
		{
			get { return MainHost.Instance.Project; }
		}

		/// <summary>
		/// A null sequence skips the check; the container, paragraph and column overloads differ
		/// only in how they collect articles before the shared counting logic.
		/// </summary>
		public static void CheckThrowCanPasteArticles(IEnumerable<WebContainer> containersToPaste, WebPage pageToPasteInto, string areaToPasteInto)
		{
			if (containersToPaste == null)
				return;

			checkThrowCanPasteArticles(containersToPaste.SelectMany(d => d.GetArticles(ArticleActiveMode.All)), pageToPasteInto, areaToPasteInto);
		}
		public static void CheckThrowCanPasteArticles(IEnumerable<WebParagraph> paragraphsToPaste, WebPage pageToPasteInto, string areaToPasteInto)
		{
			if (paragraphsToPaste == null)
				return;

			checkThrowCanPasteArticles(paragraphsToPaste.SelectMany(d => d.GetArticles(ArticleActiveMode.All)), pageToPasteInto, areaToPasteInto);
		}
		public static void CheckThrowCanPasteArticles(IEnumerable<WebParagraphColumn> columnsToPaste, WebPage pageToPasteInto, string areaToPasteInto)
		{
			if (columnsToPaste == null)
				return;

			checkThrowCanPasteArticles(columnsToPaste.SelectMany(d => d.GetArticles(ArticleActiveMode.All)), pageToPasteInto, areaToPasteInto);
		}

		/// <summary>
		/// Each non-empty article falls into one of three counters: the area forbids its style, the
		/// symlink checker forbids pasting it, or it is pasteable. Null and empty articles are
		/// ignored, so input made only of them throws nothing.
		/// </summary>
		private static void checkThrowCanPasteArticles(IEnumerable<WebArticle> articlesToPaste, WebPage pageToPasteInto, string areaToPasteInto)
		{
			if (articlesToPaste == null)
				return;

			int forbidArea = 0;
			int forbidInheritance = 0;
			int nonForbid = 0;
			articlesToPaste.ForEach(delegate (WebArticle articleToPaste)
				{
					if (articleToPaste != null && !articleToPaste.IsNullOrEmpty())
					{
						if (destinationWebProject.WidgetSelectionCacheManager.IsArticleStyleAllowedForPageInArea(pageToPasteInto, areaToPasteInto, articleToPaste.StyleName))
						{
							if (ForbiddenArticleOperationsSymlinkChecker.AllowPasteArticle(articleToPaste))
								nonForbid++;
							else
								forbidInheritance++;
						}
						else
							forbidArea++;
					}
				});

			// Area errors win and are raised even when other articles are fine. With forbidArea=0,
			// forbidInheritance=2 and nonForbid=1 there is no error, while forbidArea=1 alone
			// gives the single-article message. The inheritance error needs at least one blocked
			// article and no pasteable one.
			string errorText = null;
			if (forbidArea == 1)
				errorText = Resources.ArticlePasteAreaForbiddenSingle;
			else if (forbidArea > 1)
				errorText = Resources.ArticlePasteAreaForbiddenMultiple;
			else if (forbidInheritance > 0 && nonForbid <= 0)
				errorText = Resources.SR_ForbidMovingInheritedArticles;

			if (!string.IsNullOrEmpty(errorText))
				throw new MessageBoxException(errorText);
		}

		/// <summary>
		/// Uses the same counting and error rules as the WebArticle version, applied to
		/// ArticleModel items; only null entries are skipped, because there is no emptiness check
		/// here.
		/// </summary>
		public static void CheckThrowCanPasteArticles(IEnumerable<ArticleModel> articlesToPaste, WebPage pageToPasteInto, string areaToPasteInto)
		{
			if (articlesToPaste == null)
				return;

			int forbidArea = 0;
			int forbidInheritance = 0;
			int nonForbid = 0;
			articlesToPaste.ForEach(delegate (ArticleModel articleToPaste)
				{
					if (articleToPaste != null)
					{
						if (destinationWebProject.WidgetSelectionCacheManager.IsArticleStyleAllowedForPageInArea(pageToPasteInto, areaToPasteInto, articleToPaste.StyleName))
						{
							if (ForbiddenArticleOperationsSymlinkChecker.AllowPasteArticle(articleToPaste))
								nonForbid++;
							else
								forbidInheritance++;
						}
						else
							forbidArea++;
					}
				});

			string errorText = null;
			if (forbidArea == 1)
				errorText = Resources.ArticlePasteAreaForbiddenSingle;
			else if (forbidArea > 1)
				errorText = Resources.ArticlePasteAreaForbiddenMultiple;
			else if (forbidInheritance > 0 && nonForbid <= 0)
				errorText = Resources.SR_ForbidMovingInheritedArticles;

			if (!string.IsNullOrEmpty(errorText))
				throw new MessageBoxException(errorText);
		}

		/// <summary>
		/// Returns true when at least one article was inserted and false when the clipboard holds
		/// no article description. The using block holds the edit-article access check for the
		/// whole operation.
		/// </summary>
		public bool PasteArticle(ArticleAddInformation addInformation)
		{
			using (destinationWebProject.AccessControlCentral.Check(RuntimeBusinessLogic.Webbing.AccessControl.PageAccessOperation.EditArticle, addInformation.Page))
			{
				var info = ProducerClipboard.GetArticlesFromClipboard();
				if (info != null)
				{
					using (var controller = new Clipboard.Ipc.ProducerClipboardIpcController(info))
					{
						// Clipboard IDs are resolved in this source project, while styles and
						// paste rules are checked against the destination project.
						var webProject = controller.WebProject;

						var total = 0;
						var forbidInherited = 0;
						var nonForbidInherited = 0;
						// A recycler paste restores at most one article and never as a symlink.
						if (info.IsFromRecycler)
						{
							addInformation.AsSymlink = false;

							RecyclerItemDeserializationController deserializationController = new RecyclerItemDeserializationController(destinationWebProject);
							RecyclerDeletedItemModel recycleModel = new RecyclerController(destinationWebProject).GetDeletedItem(new System.IO.DirectoryInfo(info.RecyclerFolderPath));
							// The model is peeked first, so style and inheritance can be checked
							// before anything is imported; a null model pastes nothing.
							var mRealImport = deserializationController.PeekArticleModel(recycleModel);
							if (mRealImport != null)
							{
								// A style the area rejects shows a warning instead of throwing, so
								// the paste ends with a false result.
								if (destinationWebProject.WidgetSelectionCacheManager.IsArticleStyleAllowedForPageInArea(addInformation.Page, addInformation.AreaName, mRealImport.StyleName))
								{
									if (ForbiddenArticleOperationsSymlinkChecker.AllowPasteArticle(mRealImport))
									{
										var article = deserializationController.ImportArticle(recycleModel, addInformation.Page, null, null, null);
										article.OrderPosition = 0;

										InsertArticle(article, addInformation);
										total++;

										System.Windows.Forms.Clipboard.Clear();
										new RecyclerController(destinationWebProject).DeleteDeletedItem(recycleModel);                                   // if still in clipboard while message box: could paste twice
										nonForbidInherited++;
									}
								}
								else
									MainHost.Instance?.MessageBoxShow((IWin32Window)_owner, Resources.ArticlePasteAreaForbiddenSingle, RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							}
						}
						else
						{
							// Symlink handling is configured on a clone of StoreInformation.All
							// rather than on All itself.
							StoreInformation storeInformation = StoreInformation.All.Clone();
							storeInformation.ConfigureForMassSymlinkOperations(false);

							// Empty or missing articles are skipped silently; an article whose
							// style the area rejects shows a warning, and the loop goes on with
							// the next ID.
							foreach (var id in info.ElementIDs)
							{
								var article = webProject.ArticleManager.GetArticleByID(id);
								if (!article.IsNullOrEmpty())
								{
									if (destinationWebProject.WidgetSelectionCacheManager.IsArticleStyleAllowedForPageInArea(addInformation.Page, addInformation.AreaName, article.StyleName))
									{
										if (ForbiddenArticleOperationsSymlinkChecker.AllowPasteArticle(article))
										{
											// Copy mode or symlink mode creates a new article in
											// the destination; otherwise the original article
											// itself is moved.
											if (controller.IsCopy(info) || addInformation.AsSymlink)
											{
												// The clone and its assets are stored in the
												// destination project, and AsSymlink decides whether
												// the copy is a symlink.
												var articleClone = article.Clone(storeInformation, destinationWebProject);
												ArticleCloneController.CopyAndStoreDeepIncludingAssets(articleClone, article, addInformation.Page, null, storeInformation, addInformation.AsSymlink);
												articleClone.OrderPosition = 0;

												InsertArticle(articleClone, addInformation);
												total++;

												storeInformation = storeInformation.Clone();        // unprocessed (all) - should be cleared // new, necessary
												// Clearing the lists keeps entries gathered for the
												// previous article from carrying over into this
												// article's symlink update.
												storeInformation.SymlinkRelated.ClearProcessedLists();
												new EntitySymlinkUpToDateEnsurer(addInformation.WebProject).EnsurePossibleSymlinksUpToDate(storeInformation, articleClone.ParagraphColumn);
											}
											else
											{
												// The old column is captured before the move so that
												// it can be deleted if the move leaves it empty.
												var oldParent = article.ParagraphColumn;

												article.AreaName = addInformation.AreaName;
												article.PageID = addInformation.Page.ID;
												article.OrderPosition = 0;
												InsertArticle(article, addInformation);
												total++;

												// Clearing the clipboard after a move keeps the same
												// article from being pasted again from it.
												System.Windows.Forms.Clipboard.Clear();
												ParagraphColumnDeletionController.CheckDeleteEmptyColumn(oldParent);

												storeInformation = storeInformation.Clone();        // unprocessed (all) - should be cleared // new, necessary
												// Unlike the copy branch, the move branch turns
												// processed lists on and also updates the symlinks
												// of the column's parent.
												storeInformation.SymlinkRelated.AllowProcessedLists = true;
												storeInformation.SymlinkRelated.ClearProcessedLists();
												new EntitySymlinkUpToDateEnsurer(addInformation.WebProject).EnsurePossibleSymlinksUpToDate(storeInformation, article.ParagraphColumn, withParent: true);
											}

											nonForbidInherited++;
										}
										else
											forbidInherited++;
									}
									else
										MainHost.Instance?.MessageBoxShow((IWin32Window)_owner, Resources.ArticlePasteAreaForbiddenSingle, RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
								}
							}
						}

						// Raised only when inheritance blocked articles and none was pasted. Two
						// blocked articles plus one pasted article return true without an error,
						// and area-rejected articles count in neither counter.
						if (forbidInherited > 0 && nonForbidInherited <= 0)
							throw new MessageBoxException(Resources.SR_ForbidMovingInheritedArticles);

						// This cleanup of the destination page runs whether or not anything was
						// pasted.
						ParagraphDeletionController.DeleteEmptyContainersAndParagraphsAndColumns(addInformation.Page);
						return total > 0;
					}
				}
			}

			return false;
		}
	}
}
