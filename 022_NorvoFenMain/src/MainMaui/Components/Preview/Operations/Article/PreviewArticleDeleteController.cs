/*
 * Deletes one article from the preview and then refreshes the rendered page. The article is looked
 * up and checked, then handed to ArticleDeleteController. Unless the user canceled, a thread-pool
 * work item first tries a fast in-place preview delete and, if that is not possible or not
 * handled, queues a full rebuild of the current page on the idle queue. The owner's UI update is
 * requested right away, without waiting for that work item. A WantGoto result then moves the tree
 * selection to the page and article IDs in the result.
 */
using System;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.App;
using NorvoFen.RuntimeBase.Common.NewStringFormat;
using NorvoFen.Main.MainMaui.Components.Properties.Operations.Cut;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.Main.MainMaui.ContentOperations.Article;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Delete;
using NorvoFen.Main.MainMaui.ContentOperations.Article.EditListItem;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Paste;
using NorvoFen.Main.MainMaui.ContentOperations.Container.Paste;
using NorvoFen.Main.MainMaui.ContentOperations.Paragraph.Paste;
using NorvoFen.Main.MainMaui.ContentOperations.ParagraphColumn.Paste;
using NorvoFen.RuntimeBase.IO.FileSystem.FolderWatchers.Implementation.Folder.Monitors;
using NorvoFen.Main.PageContent.ColumnView.Core.Tagging;
using NorvoFen.RuntimeBase.Generators.Html.Browsers;
using NorvoFen.RuntimeBase.PageContent.Areas;
using NorvoFen.Main.App.AppMessages.Visualizer;
using NorvoFen.Main.App.AppMessages;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.MainMaui.Components.Main.BusinessLogic;
using NorvoFen.Main.MainMaui.ContentOperations.Article.File;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Image;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Liste;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Vimeo.Search;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Vimeo.ShowLink;
using NorvoFen.Main.MainMaui.ContentOperations.Article.YouTube.Search;
using NorvoFen.Main.MainMaui.ContentOperations.Article.YouTube.ShowLink;
using NorvoFen.Main.MainMaui.ContentOperations.Common;
using NorvoFen.Main.MainMaui.ContentOperations.Container.Add;
using NorvoFen.Main.MainMaui.ContentOperations.Paragraph.Add;
using NorvoFen.Main.MainMaui.ContentOperations.ParagraphColumn.Add;
using NorvoFen.Main.PageContent.ColumnView.Implementation;
using NorvoFen.Main.PageContent.Common;
using NorvoFen.RuntimeBase.Extensions.Pages.Areas;
using NorvoFen.RuntimeBase.IOThreadPooling.Encryption;
using NorvoFen.RuntimeBase.NHibernateClasses;
using NorvoFen.RuntimeBase.Preview;
using NorvoFen.RuntimeBase.Preview.Executed;
using NorvoFen.RuntimeBase.Settings;
using NorvoFen.RuntimeBase.Webbing.Globalisation;
using NorvoFen.RuntimeBase.Webbing.Preview;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using System.Threading.Tasks;
using NorvoFen.RuntimeBase.OutputGenerator;
using NorvoFen.Main.MainMaui.Components.Main;
using NorvoFen.RuntimeBase.Common.NewStringFormat.Common;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Edit;
using NorvoFen.Main.MainMaui.Components.Preview.Operations.Article.FastUpdateInsertDelete;
using NorvoFen.Main.MainMaui.Components.Preview.Operations.Container;
using NorvoFen.Main.MainMaui.Components.Preview.Operations.ParagraphColumn;
using NorvoFen.Main.MainMaui.Components.Preview.Operations.Paragraph;
using NorvoFen.RuntimeGui.Drawing.ImageLoaders;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Delete.MauiControlling;

namespace NorvoFen.Main.MainMaui.Components.Preview.Operations.Article;

internal sealed class PreviewArticleDeleteController
{
	/// <summary>
	/// The owning MainIndex is kept for the fast preview notification and for the UI update after a
	/// deletion.
	/// </summary>
	private readonly MainIndex _owner;

	public PreviewArticleDeleteController(MainIndex owner)
	{
		_owner = owner;
	}

	/// <summary>
	/// The body runs synchronously. The returned task completes only after the delete, the queuing
	/// of regeneration and any navigation have all been done.
	/// </summary>
	public async Task DeleteArticle(int articleID)
	{
		WebArticle article = MainHost.Instance.Project.ArticleManager.GetArticleByID(articleID);
		// Throws for an unknown ID, so no delete is attempted and no regeneration is queued.
		PreviewArticleCutController.CheckArticleExists(articleID, article);

		if (article is not null) {
			var articleDeleteController = new ArticleDeleteController();
			// The single article is passed as an array, and null is passed as the second argument.
			// The returned result decides both whether the page is regenerated and whether a goto
			// follows.
			ArticleDeleteResultInformation result = articleDeleteController.DeleteArticles(new[] { article }, null);

			// Both WasOk and WantGoto get regeneration and a UI update. Only WasCanceled skips
			// them.
			if (result.DeleteResult != ArticleDeleteResult.WasCanceled) {
				// The lambda captures the article object that was just deleted, so the fast-delete
				// check and the notification work with its state as it was when the lookup
				// returned it.
				ThreadPoolManager.Instance.QueueWorkItem("Generierung der Seite nach Artikel-Löschen.", (ThreadQueueWorkItemCallbackParameters _) =>
				{
					bool handled = false;
					// The fast path is tried only when CanFastDelete allows it. If the
					// notification returns false, handled stays false and the full rebuild below
					// is used.
					if (PreviewFastUpdateOrInsertOrDeleteNotificationController.CanFastDelete(article)) {
						handled = PreviewFastUpdateOrInsertOrDeleteNotificationController.NotifyPreviewAboutFastUpdateArticleDeleted(_owner, article);
					}

					if (!handled) {
						// The rebuild is posted to the idle queue rather than run on the pool
						// thread. It goes through command routing, so it runs only if
						// BuildWebsiteCurrentPage is enabled at that time.
						MainHost.Instance.IdleQueueProcessor.Add("Generierung der Seite nach Artikel-Löschen.", () =>
						{
							UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage);
						});
					}
				});

				// Runs on the calling thread right after queuing, so the UI can refresh before the
				// preview regeneration has finished.
				_owner.PerformUpdateUI(null);
			}

			switch (result.DeleteResult) {
				// Navigates to the page and article IDs reported by the delete result, marked as
				// an article node. Regeneration has already been queued above for this case.
				case ArticleDeleteResult.WantGoto:
					MauiTreeGotoController.Goto(new GotoSelectInfo {
						PageID = result.PageID,
						ID = result.ArticleID,
						Type = AreaNodeType.Article
					});
					break;
				case ArticleDeleteResult.WasCanceled:
				case ArticleDeleteResult.WasOk:
					break;
				// Any DeleteResult value other than the three handled here raises
				// ArgumentOutOfRangeException.
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		// Awaiting an already completed task adds no delay. It only gives the async method an
		// await.
		await Task.CompletedTask;
	}
}
