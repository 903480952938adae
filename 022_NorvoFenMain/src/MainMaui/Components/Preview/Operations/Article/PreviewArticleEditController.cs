/*
 * Opens the article editor for one article from the preview and, when the edit is confirmed,
 * refreshes the preview. The article is looked up and checked, then edited through
 * ArticleEditController, optionally with a form field ID. On success, a thread-pool work item
 * tries a fast in-place preview update first and otherwise queues a rebuild of the current page on
 * the idle queue, passing the article along with the command. The owner's UI update is requested
 * right after queuing.
 */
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
using NorvoFen.RuntimeBase.OutputGenerator;

using NorvoFen.Main.MainMaui.ContentOperations.Article.Edit;
using NorvoFen.Main.MainMaui.Components.Main;
using NorvoFen.Main.MainMaui.Components.Preview.Operations.Article.FastUpdateInsertDelete;
using NorvoFen.Main.MainMaui.Components.Preview.Operations.Container;
using NorvoFen.Main.MainMaui.Components.Preview.Operations.ParagraphColumn;
using NorvoFen.Main.MainMaui.Components.Preview.Operations.Paragraph;
using NorvoFen.Main.MainMaui.ContentOperations.Article.AccessRoleControl;
using NorvoFen.Main.PageContent.ColumnView.Commands;

namespace NorvoFen.Main.MainMaui.Components.Preview.Operations.Article;

internal sealed class PreviewArticleEditController
{
	/// <summary>
	/// The owning MainIndex is passed to the edit controller and the fast-update notification, and
	/// it is the target of the UI update.
	/// </summary>
	private readonly MainIndex _owner;

	public PreviewArticleEditController(MainIndex owner)
	{
		_owner = owner;
	}

	/// <summary>
	/// formFieldID defaults to 0 and is passed to ArticleEditController.EditArticle unchanged.
	/// </summary>
	public void EditArticle(int articleID, long formFieldID = 0)
	{
		WebProject project = MainHost.Instance.Project;
		WebArticle article = project.ArticleManager.GetArticleByID(articleID);
		// Throws for an unknown ID before any editor is opened.
		PreviewArticleCutController.CheckArticleExists(articleID, article);

		var articleEditController = new ArticleEditController(_owner);
		// When this returns false, nothing is queued and no UI update is requested.
		bool result = articleEditController.EditArticle(article, formFieldID);
		if (result) {
			// The lambda captures the edited article, so both the fast update and the fallback
			// rebuild use the same object.
			ThreadPoolManager.Instance.QueueWorkItem("Generierung der Seite oder des Artikels nach Artikel-Bearbeitung.", (ThreadQueueWorkItemCallbackParameters _) =>
			{
				bool handled = false;
				// The fast update is attempted only when CanFastUpdate approves the article. A
				// false result from the notification falls through to the full rebuild.
				if (PreviewFastUpdateOrInsertOrDeleteNotificationController.CanFastUpdate(article)) {
					handled = PreviewFastUpdateOrInsertOrDeleteNotificationController.NotifyPreviewAboutFastUpdateArticleEdited(_owner, article);
				}

				if (!handled) {
					// The fallback runs from the idle queue and only if BuildWebsiteCurrentPage is
					// enabled at that time.
					MainHost.Instance.IdleQueueProcessor.Add("Generierung der Seite oder des Artikels nach Artikel-Bearbeitung.", () =>
					{
						// Unlike the delete path, the rebuild command carries the edited article
						// under the key "article" in its command arguments.
						UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage,
							new UICommandArgs().SetValue("article", article));
					});
				}
			});

			((IUpdateUI)_owner).PerformUpdateUI(null);
		}
	}
}
