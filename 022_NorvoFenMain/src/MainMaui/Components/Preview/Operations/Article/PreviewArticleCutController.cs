/*
 * Cuts one article, given by its ID, and holds the existence check that the copy, delete and edit
 * preview controllers share. CutArticle looks the article up in the current project, validates it
 * with CheckArticleExists, and hands it to ArticleCutController as a one-element array. The check
 * throws a ZpMainException with a localized message, so callers get an exception rather than a
 * null result.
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
using NorvoFen.RuntimeBase.Model;
using NorvoFen.Main.Properties;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Cut;

namespace NorvoFen.Main.MainMaui.Components.Preview.Operations.Article;

/// <summary>
/// Apart from the static check, the class keeps no fields and reads the project fresh from MainHost
/// on each call.
/// </summary>
internal sealed class PreviewArticleCutController
{
	public PreviewArticleCutController(IUpdateUI owner)
	{
	}

	/// <summary>
	/// An unknown ID never reaches the cut controller, because CheckArticleExists throws first.
	/// Like the copy path, this method queues no page rebuild and makes no UI refresh call.
	/// </summary>
	public void CutArticle(int articleID)
	{
		WebProject project = MainHost.Instance.Project;
		WebArticle article = project.ArticleManager.GetArticleByID(articleID);
		// Guards the lookup result before it is wrapped in the array for CutArticles.
		CheckArticleExists(articleID, article);

		// A new cut controller is created for each call, and the single article is passed as an
		// array because CutArticles takes a collection.
		var articleCutController = new ArticleCutController();
		articleCutController.CutArticles(new[] { article });
	}

	/// <summary>
	/// The copy, delete and edit preview controllers in this folder also call this. It returns
	/// normally only when EmptyHelper.IsNullOrEmpty does not report the article as null or empty.
	/// </summary>
	internal static void CheckArticleExists(int articleID, WebArticle article)
	{
		if (EmptyHelper.IsNullOrEmpty(article)) {
			// The ID is placed into the ArticleNotFound resource format string. For example, ID 42
			// fills the resource's placeholder with "42", so the message names the ID that was
			// asked for.
			throw new ZpMainException(string.Format(Resources.ArticleNotFound, articleID));
		}
	}
}
