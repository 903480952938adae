/*
 * Copies one article, given by its ID, through the shared copy logic used by the preview. The
 * article is looked up in the project held by MainHost, and
 * PreviewArticleCutController.CheckArticleExists validates it before anything is copied. Unlike
 * the edit and delete controllers, this one queues no page rebuild and makes no UI refresh call
 * after copying.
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
using NorvoFen.RuntimeBase.Generators.Html;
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
using NorvoFen.Main.MainMaui.Components.Preview.Operations.Article.FastUpdateInsertDelete;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Copy;
using NorvoFen.RuntimeBase.OutputGenerator;
using NorvoFen.Main.MainMaui.Components.Main;
using NorvoFen.RuntimeBase.Common.NewStringFormat.Common;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Edit;
using NorvoFen.Main.MainMaui.Components.Preview.Operations.Container;
using NorvoFen.Main.MainMaui.Components.Preview.Operations.ParagraphColumn;
using NorvoFen.Main.MainMaui.Components.Preview.Operations.Paragraph;
using NorvoFen.RuntimeGui.Drawing.ImageLoaders;
using NorvoFen.Main.Properties;

namespace NorvoFen.Main.MainMaui.Components.Preview.Operations.Article;

/// <summary>
/// Holds no state, so one instance can serve any number of calls.
/// </summary>
internal sealed class PreviewArticleCopyController
{
	/// <summary>
	/// Resolves the ID to an article and copies it. An unknown ID ends in the exception thrown by
	/// CheckArticleExists, so ArticleCopyController never receives a missing article.
	/// </summary>
	public void CopyArticle(int articleID)
	{
		// The project is read from the MainHost singleton at each call, so the lookup always runs
		// against whatever project is open at that moment.
		WebProject project = MainHost.Instance.Project;
		WebArticle article = project.ArticleManager.GetArticleByID(articleID);
		// Must run before the copy. It throws when the lookup found nothing, which keeps a null or
		// empty article out of the copy controller.
		PreviewArticleCutController.CheckArticleExists(articleID, article);
		// A new copy controller is created for each call, and the single article is wrapped in a
		// one-element array because CopyArticles takes a collection.
		var articleCopyController = new ArticleCopyController();
		articleCopyController.CopyArticles(new[] { article });
	}
}
