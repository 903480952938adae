/*
 * Turns WebPage objects into flat view models for the page tree and orders lists of them. Most
 * fields are copied straight across. Others are worked out: the tree display name, a name-or-title
 * fallback, the root and template flags, and the icon CSS class. FillFromOther does all the
 * copying, and Transform wraps it for one page or for a list. IsTemplatePage reads the template
 * page ID of each project folder from the project's memory cache and fills the cache on a miss.
 */
using System.Collections.Generic;
using System.Linq;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Pages.Selection;
using ZetaShortPaths;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Pages.Models;

/// <summary>
/// A flat snapshot of one page, taken by FillFromOther, holding the values the tree needs for
/// display and sorting.
/// </summary>
public sealed class WebPageCompactViewModel
{
	public int Id { get; set; }

	public int? ParentId { get; set; }

	public int? ProjectFolderId { get; set; }

	public string Name { get; set; }

	public string VisualNameForTreeNode { get; set; }

	public bool IsRootPage { get; set; }

	public bool HasUrl { get; set; }

	public bool Active { get; set; }

	public bool Visible { get; set; }

	public bool HideInTree { get; set; }

	public bool IsTemplatePage { get; set; }

	public string Title { get; set; }

	public string NameOrTitle { get; set; }

	public PageType Type { get; set; }

	public bool IsProjectFolder { get; set; }

	public string FileName { get; set; }

	public string FileType { get; set; }

	public string IconCssClass { get; set; }

	public int OrderPosition { get; set; }
}

public static class WebPageCompactViewModelExtensions
{
	/// <summary>
	/// The value for ImageKey for project folders which are active.
	/// </summary>
	private const string ImageKeyProjectFolderActive = "folder";

	/// <summary>
	/// The value for ImageKey for project folders which are inactive.
	/// </summary>
	private const string ImageKeyProjectFolderInactive = "folder-x";

	private const string ImageKeyPageActive = "file-earmark";

	private const string ImageKeyPageUrl = "link";

	private const string ImageKeyPageInvisible = "eye";

	private const string ImageKeyPageInactive = "file-excel";

	private const string ImageKeyRootPageActive = "file-earmark";

	private const string ImageKeyRootPageUrl = "link";

	private const string ImageKeyRootPageInvisible = "eye";

	private const string ImageKeyRootPageInactive = "file-excel";

	private const string ImageKeyPageTemplate = "file-earmark";

	/// <summary>
	/// Sorts in place by OrderPosition and breaks ties by Id. For example, (pos 2, id 5), (pos 1,
	/// id 9) and (pos 1, id 3) come out in the order 3, 9, 5. A null list is left alone.
	/// </summary>
	public static void SortIntelli(this List<WebPageCompactViewModel> list)
	{
		list?.Sort(delegate (WebPageCompactViewModel a, WebPageCompactViewModel b)
		{
			if (a.OrderPosition != b.OrderPosition)
			{
				return a.OrderPosition.CompareTo(b.OrderPosition);
			}

			return a.Id.CompareTo(b.Id);
		});
	}

	/// <summary>
	/// A null input gives null rather than an empty list; otherwise there is one view model per
	/// page, in the same order.
	/// </summary>
	public static List<WebPageCompactViewModel> Transform(this List<WebPage> model)
	{
		if (model == null)
		{
			return null;
		}

		return model.Select((WebPage m) => m.Transform()).ToList();
	}

	public static void FillFromOther(this WebPageCompactViewModel @this, WebPage other)
	{
		@this.Id = other.ID;
		@this.ParentId = other.ParentID;
		@this.ProjectFolderId = other.ProjectFolderID;
		@this.Name = other.Name;
		// Depends on the global "pageTree.nameFormat" attribute, so the same page can show
		// differently in different projects.
		@this.VisualNameForTreeNode = WebPageNameTreeHelper.MakePageName(other);
		@this.Active = WebPageManager.IsPageActive(other);
		@this.HideInTree = other.HideInTree;
		@this.Title = other.Title;
		// Uses Title when it is non-empty and Name otherwise; the result then goes through
		// IfNullOrEmpty with an en dash.
		@this.NameOrTitle = (string.IsNullOrEmpty(other.Title) ? other.Name : other.Title).IfNullOrEmpty("–");
		@this.Type = other.Type;
		@this.FileName = other.FileName;
		@this.FileType = other.FileType;
		@this.IsTemplatePage = other.IsTemplatePage();
		@this.HasUrl = other.HasUrl;
		@this.IsRootPage = other.IsRootPage();
		@this.Visible = other.IsVisible;
		@this.IsProjectFolder = other.IsProjectFolder;
		@this.OrderPosition = other.OrderPosition;
		// Must stay last, because GetIconCssClass reads Type, Active, Visible, HasUrl, IsRootPage
		// and IsTemplatePage, which are all set above.
		@this.IconCssClass = @this.GetIconCssClass();
	}

	/// <summary>
	/// A page counts as root when its parent ID equals its project folder ID, meaning it sits
	/// directly under the folder. A null page is not root.
	/// </summary>
	public static bool IsRootPage(this IWebPage page)
	{
		return page != null && page.ParentID == page.ProjectFolderID;
	}

	public static bool IsTemplatePage(this IWebPage page)
	{
		if (page == null)
		{
			return false;
		}

		WebProject project = MainHost.Instance.Project;
		var cacheManager = project.Context?.CachingEnvironment?.MemCacheManager;

		// The cache key is per project folder, so all pages in one folder share a single lookup.
		string id = $"{page.ProjectFolderID}-TemplatePageID";
		// -3 is the default returned on a cache miss; it keeps a miss apart from 0, which is the
		// value stored when a folder has no template page.
		int templatePageId = ConvertHelper.ToInt32(cacheManager?.GetData(id, -3));

		if (templatePageId == -3)
		{
			var folderInfo = project.PageManager.GetProjectFolderByID(page.ProjectFolderID);
			// When the folder or its template ID is missing, 0 is cached, so later calls skip the
			// page manager. The cached value is compared directly with page.ID.
			templatePageId = folderInfo?.ProjectFolderTemplatePageID ?? 0;
			cacheManager?.SetData(id, templatePageId);
		}

		return page.ID == templatePageId;
	}

	public static WebPageCompactViewModel Transform(this WebPage model)
	{
		WebPageCompactViewModel webPageCompactViewModel = new();
		webPageCompactViewModel.FillFromOther(model);
		return webPageCompactViewModel;
	}

	/// <summary>
	/// Picks the icon in this priority: project folder (active or inactive), then template page,
	/// then active pages split by visibility and URL, and finally inactive. Root pages pick from
	/// their own constants. For example, an active, visible, non-template page without a URL gives
	/// "bi bi-file-earmark pagename".
	/// </summary>
	private static string GetIconCssClass(this WebPageCompactViewModel model)
	{
		if (model == null) return null;
		string text;

		if (model.Type == PageType.ProjectFolder)
		{
			text = model.Active
				? ImageKeyProjectFolderActive
				: ImageKeyProjectFolderInactive;
		}
		else if (model.IsTemplatePage)
		{
			text = ImageKeyPageTemplate;
		}
		else if (model.Active)
		{
			if (model.Visible)
			{
				if (model.HasUrl)
				{
					text = model.IsRootPage ? ImageKeyRootPageUrl : ImageKeyPageUrl;
				}
				else
				{
					text = model.IsRootPage ? ImageKeyRootPageActive : ImageKeyPageActive;
				}
			}
			else
			{
				text = model.IsRootPage ? ImageKeyRootPageInvisible : ImageKeyPageInvisible;
			}
		}
		else
		{
			text = model.IsRootPage ? ImageKeyRootPageInactive : ImageKeyPageInactive;
		}

		return "bi bi-" + text + " pagename";
	}
}
