/*
 * Builds a new page from a named page structure. It finds the structure among those readable in
 * the project's folder scope and stores the still unsaved page. It then inserts one article group
 * for each entry the structure's content lists, and finally writes the structure's style field
 * defaults as page attributes. The page is stored before any article group is added, so a failure
 * later in the loop leaves a stored page holding only the groups added so far.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.ContentOperations.Article.Add;
using NorvoFen.Main.ContentOperations.ArticleGroup.Add;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Articles;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages.Structure;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Articles.Structure;
using ZetaShortPaths;

namespace NorvoFen.Main.Pages.UI.InsertNewPage.Helper;

public static class PageStructuresMaterializationHelper
{
	public static async Task MaterializePageStructureAndStorePageAsync(WebProject project, WebPage destinationPage, string sourcePageStructureName, Func<Func<CancellationToken, Task>, string, Task<ShellLongProgressResult>>? runLongProgressAsync = null)
	{
		if (!destinationPage.IsEmpty)
		{
			throw new InvalidOperationException("Seite darf noch nicht gespeichert worden sein.");
		}

		ReadPageStructureInformation pageStructures = new ScopedPageStructuresReadController(project.Context.GetFolderScopeSearchContext(project)).ReadAllArticlePageStructures(logNonExistingArticlePageStructureCssClass: true);

		// Find page structure
		var pageStructure = pageStructures.PageStructures?.FirstOrDefault(s => s.Name.EqualsNoCase(sourcePageStructureName));
		// The name match ignores case; a missing structure list also ends up here.
		if (pageStructure is null)
		{
			throw new InvalidOperationException($"Seitenvorlage '{sourcePageStructureName}' wurde nicht gefunden.");
		}

		// Stored first, because each article group below is inserted with this page as its target.
		destinationPage.Store(StoreInformation.All);

		// Create Articles
		// page structure guaranteed is found and part of project
		var articleGroupInfos = pageStructure.Content!.GetArticleGroupInfos(project);
		foreach (var articleGroupInfo in articleGroupInfos)
		{
			// Groups that can't be resolved are logged and skipped rather than failing the whole
			// page.
			if (articleGroupInfo.ArticleGroup is null)
			{
				LogAndTraceHelper.LogWarn($"Für Artikelgruppenname '{articleGroupInfo.ArticleGroupName}' konnte keine Artikelgruppe gefunden werden.");
				continue;
			}

			var addArticleGroupInformation = new ArticleAddInformation
			{
				Context = ArticleAddContext.Area,
				AreaName = articleGroupInfo.AreaName,
				ArticleGroupName = articleGroupInfo.ArticleGroupName,
				Page = destinationPage,
			};
			// Awaited one at a time, so groups are inserted in the order the structure lists them;
			// the optional progress runner is passed through unchanged.
			await ArticleGroupAddController.InsertNewArticleGroupAsync(
				addArticleGroupInformation,
				articleGroupInfo.ArticleGroup,
				runLongProgressAsync
			);
		}

		// Handle default values of style fields
		var pageStructureFieldModels = pageStructure.Style?.Fields ?? Array.Empty<PageStructureFieldModel>();
		foreach (var field in pageStructureFieldModels)
		{
			// Fields without a name are skipped; a null default is passed on as null.
			if (!string.IsNullOrEmpty(field.Name))
			{
				// Set the default value for the field
				project.AttributeManager.SetPageAttribute(destinationPage, field.Name, field.DefaultValue?.ToString());
			}
		}
	}
}
