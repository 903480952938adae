/*
 * Builds the label shown for a page in the page tree. Project folders, and pages whose project
 * sets no "pageTree.nameFormat" global attribute, show their plain name. Otherwise the attribute
 * value serves as a template, and each known placeholder in it is replaced in turn with a value
 * from the page record that the page manager returns for the page's ID.
 */
using System;
using System.Globalization;

using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic;
using NorvoFen.RuntimeBusinessLogic.Designing;
using NorvoFen.RuntimeBusinessLogic.DevXpress;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Localizing;
using NorvoFen.RuntimeBusinessLogic.Projects;
using NorvoFen.RuntimeBusinessLogic.Publishing;
using NorvoFen.RuntimeBusinessLogic.TaskManagers;
using NorvoFen.RuntimeBusinessLogic.VersionControlSystem;
using NorvoFen.RuntimeBusinessLogic.Webbing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages.PageHelpers;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages.PageHelpers.New.Creation;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages.Tools;
using NorvoFen.RuntimeBusinessLogic.Webbing.Sitemap.Tools;
using NorvoFen.RuntimeGui;
using NorvoFen.RuntimeGui.Helpers;
using NorvoFen.RuntimeGui.Media;
using ZetaShortPaths;

namespace NorvoFen.Main.Main.LeftPageSection;

public static class WebPageNameTreeHelper
{
	public static string? MakePageName(IWebPage? page)
	{
		if (page != null)
		{
			if (page.Type == PageType.ProjectFolder)
				return page.Name;

			// The attribute is looked up recursively and back through parents, and null is
			// returned instead of an empty string when it is unset. A page without a project also
			// yields null and falls back to its name.
			var nameFormat = page.WebProject?.AttributeManager.GetGlobalAttribute("pageTree.nameFormat", "", recursively: true, returnNullInsteadEmptyString: true, backAndRecursively: true);

			if (string.IsNullOrEmpty(nameFormat))
				return page.Name;

			string result = nameFormat;
			// Values come from the page manager's copy of the page, not from the passed instance.
			// If that lookup yields null, every placeholder becomes an empty string.
			var fullPage = page.WebProject?.PageManager.GetPageByID(page.ID);

			// Replacements run in this fixed order on the growing string. For example, "{ID}:
			// {Title}" for page 12 titled "Home" becomes "12: Home".
			result = checkReplacePageNamePlaceholder(result, "{Name}",
												v => fullPage?.Name ?? string.Empty);

			result = checkReplacePageNamePlaceholder(result, "{ID}",
												v => fullPage?.ID.ToString(CultureInfo.InvariantCulture) ?? string.Empty);

			result = checkReplacePageNamePlaceholder(result, "{Title}",
												v => fullPage?.Title ?? string.Empty);

			result = checkReplacePageNamePlaceholder(result, "{NameOrTitle}",
												v => fullPage?.TitleOrName ?? string.Empty);

			result = checkReplacePageNamePlaceholder(result, "{FileName}",
												v => fullPage?.FileName ?? string.Empty);

			// Joins the page's virtual folder path and its undecorated output file name, taken
			// from the main host's current project and layout rather than page.WebProject.
			result = checkReplacePageNamePlaceholder(result, "{CompletePath}",
												v =>
												{
													var layout	= MainHost.Instance.Project.GetLayout();
													var pageFileName =
														 WebPageManager.GetUndecoratedPageOutputFileName(fullPage, layout);

													var pageFolder = MainHost.Instance.Project.PageManager.
																		   GetVirtualPageFolderPath(fullPage?.ProjectFolder,
																									fullPage?.RootFolderName ?? string.Empty,
																									fullPage?.FolderName ?? string.Empty);

													return ZspPathHelper.CombineVirtual(pageFolder, pageFileName);
												});


			return result;
		}

		return null;
	}
	
	/// <summary>
	/// getPageValue is invoked only when the placeholder occurs, so costly lookups such as
	/// {CompletePath} run only if the template uses them. Every occurrence is replaced, and a null
	/// result passes through unchanged.
	/// </summary>
	private static string checkReplacePageNamePlaceholder(string result, string name,
												   Func<string, string> getPageValue)
	{
		if (result?.Contains(name) == true)
			result = result.Replace(name, getPageValue.Invoke(name));

		return result;
	}
}
