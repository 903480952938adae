/*
 * Builds a new page from a named article page template. It finds the template and stores the page.
 * It then inserts each of the template's article groups into its area on the page, and finally
 * sets the template's field defaults as page attributes. The page must be unsaved on entry. A
 * missing template throws before anything is stored, so the page stays unsaved in that case.
 */
using System;
using System.Linq;
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Add;
using NorvoFen.Main.MainMaui.ContentOperations.ArticleGroup.Add;
using NorvoFen.Main.Updating.ArticleGroup;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.Common.Enums;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages.Structure;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

namespace NorvoFen.Main.MainMaui.Components.Pages.InsertNewPage.Helper;

public static class PageStructuresMaterializationHelper
{
	public static void MaterializePageStructureAndStorePage(WebProject project, WebPage destinationPage, string sourcePageStructureName)
	{
		if(!destinationPage.IsEmpty)
		{
			throw new InvalidOperationException("Seite darf noch nicht gespeichert worden sein.");
		}

		var pageStructures = new ScopedPageStructuresReadController(project.Context.GetFolderScopeSearchContext(project)).ReadAllArticlePageStructures();
		// Names are compared with EqualsNoCase, so "Start" finds "start". A null PageStructures
		// list also leads to the not-found exception below.
		var pageStructure = pageStructures.PageStructures?.FirstOrDefault(s => s.Name.EqualsNoCase(sourcePageStructureName));
		if(pageStructure is null)
		{
			throw new InvalidOperationException($"Seitenvorlage '{sourcePageStructureName}' wurde nicht gefunden.");
		}

		destinationPage.Store();

		var articleGroupInfos = pageStructure.Content.GetArticleGroupInfos(project);
		// A group that cannot be resolved is logged and skipped, so the remaining groups are still
		// inserted.
		foreach(var ag in articleGroupInfos)
		{
			if(ag.ArticleGroup is null)
			{
				LogAndTraceHelper.LogWarn($"Für Artikelgruppenname '{ag.ArticleGroupName}' konnte keine Artikelgruppe gefunden werden.");
				continue;
			}

			// Each group is passed to CheckDownloadArticleGroup and has its placeholders replaced
			// for this page. It is then added into the area the template names.
			ArticleGroupDownloadUIController.CheckDownloadArticleGroup(project, ag.ArticleGroup);
			ag.ArticleGroup.ReplacePlaceholders(destinationPage);
			var addIntoGroupInfo = new ArticleAddInformation
			{
				Context = ArticleAddContext.Area,
				AreaName = ag.AreaName,
				ArticleGroupName = ag.ArticleGroupName,
				Page = destinationPage,
			};
			ArticleGroupAddController.InsertNewArticleGroup(addIntoGroupInfo, ag.ArticleGroup);
		}

		// Attribute setzen.
		foreach(var pageStructureField in pageStructure.Style?.Fields ?? Array.Empty<PageStructureFieldModel>())
		{
			// Fields without a name are skipped. A null DefaultValue passes null as the attribute
			// value.
			if(string.IsNullOrEmpty(pageStructureField.Name))
			{
				continue;
			}

			project.AttributeManager.SetPageAttribute(destinationPage, pageStructureField.Name, pageStructureField.DefaultValue?.ToString());
		}
	}
}
