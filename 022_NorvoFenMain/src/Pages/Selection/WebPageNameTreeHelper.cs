/*
 * Builds the page-tree label. A project folder shows its Name. Other pages use the global
 * "pageTree.nameFormat" attribute as a template, replacing placeholders with values from the page
 * reloaded by ID. An empty format falls back to Name.
 */
using System;
using System.Globalization;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using ZetaShortPaths;

namespace NorvoFen.Main.Pages.Selection;

public static class WebPageNameTreeHelper
{
	public static string MakePageName(IWebPage page)
	{
		if (page is { Type: PageType.ProjectFolder })
		{
			return page.Name;
		}

		string format = page?.WebProject?.AttributeManager.GetGlobalAttribute("pageTree.nameFormat", string.Empty, true, true, true);

		if (string.IsNullOrEmpty(format))
		{
			return page?.Name;
		}

		WebPage fullPage = page?.WebProject?.PageManager.GetPageByID(page.ID);
		string result = format;
		result = checkReplace(result, "{Name}", () => fullPage?.Name ?? string.Empty);
		result = checkReplace(result, "{ID}", () => fullPage?.ID.ToString(CultureInfo.InvariantCulture) ?? string.Empty);
		result = checkReplace(result, "{Title}", () => fullPage?.Title ?? string.Empty);
		result = checkReplace(result, "{NameOrTitle}", () => fullPage?.TitleOrName ?? string.Empty);
		result = checkReplace(result, "{FileName}", () => fullPage?.FileName ?? string.Empty);
		result = checkReplace(result, "{CompletePath}", () => getCompletePath(fullPage));
		return result;
	}

	/// <summary>
	/// The value is computed only when the placeholder is present, so getCompletePath runs only for
	/// formats that use {CompletePath}. For example, "{ID} - {Name}" for page 7 named Home gives "7
	/// - Home".
	/// </summary>
	private static string checkReplace(string result, string name, Func<string> getPageValue)
	{
		if (result?.Contains(name) != true)
		{
			return result;
		}

		return result.Replace(name, getPageValue());
	}
	
	/// <summary>
	/// Joins the virtual folder path, built from the page's folder names, with the undecorated
	/// output file name for the current project's layout.
	/// </summary>
	private static string getCompletePath(WebPage fullPage)
	{
		var layout = MainHost.Instance.Project.GetLayout(false);
		string fileName = WebPageManager.GetUndecoratedPageOutputFileName(fullPage, layout, false);

		
		string folderPath = MainHost.Instance.Project.PageManager.GetVirtualPageFolderPath(
			fullPage?.ProjectFolder,
			fullPage?.RootFolderName ?? string.Empty,
			fullPage?.FolderName ?? string.Empty);

		return ZspPathHelper.CombineVirtual(folderPath, fileName);
	}
}
