/*
 * Turns WebPage models into compact view models for the page tree and sorts them. Each page is
 * copied field by field, and its tree label comes from WebPageNameTreeHelper.MakePageName. Its
 * icon CSS class is derived last from the flags already copied. Sorting orders nodes by
 * OrderPosition and then by Id.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using NorvoFen.Main.Main.LeftPageSection;
using NorvoFen.Main.MainMaui.ViewModels;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using ZetaShortPaths;

namespace NorvoFen.Main.MainMaui.ViewModelHelpers;

public static class WebPageCompactViewModelExtensions
{
	/// <summary>
	/// Sorts in place, and a null list is left untouched. Ties on OrderPosition fall back to Id, so
	/// two pages at position 3 with IDs 7 and 5 come out as 5 then 7, which gives a stable tree
	/// order.
	/// </summary>
	public static void SortIntelli(this List<WebPageCompactViewModel>? list)
	{
		list?.Sort(static (webPageCompactViewModel1, webPageCompactViewModel2) =>
						  {
							  if (webPageCompactViewModel1.OrderPosition != webPageCompactViewModel2.OrderPosition)
								  return webPageCompactViewModel1.OrderPosition.CompareTo(webPageCompactViewModel2.OrderPosition);

							  return webPageCompactViewModel1.Id.CompareTo(webPageCompactViewModel2.Id);
						  });
	}

	/// <summary>
	/// These keys are icon suffixes that GetIconCssClass prefixes with "bi bi-" to form the CSS
	/// class.
	/// </summary>
	private const string ImageKeyProjectFolderActive = $"folder";           // folder
	private const string ImageKeyProjectFolderInactive = $"folder-x";       // folder-x

	private const string ImageKeyPageActive = $"file-earmark";          // file-earmark
	private const string ImageKeyPageUrl = $"link";                     // link
	private const string ImageKeyPageInvisible = $"eye";					// eye
	private const string ImageKeyPageInactive = $"file-excel";              // file-excel

	private const string ImageKeyRootPageActive = $"file-earmark"; 		// file-earmark
	private const string ImageKeyRootPageUrl = $"link";                 // link
	private const string ImageKeyRootPageInvisible = $"eye";               // eye
	private const string ImageKeyRootPageInactive = $"file-excel";          // file-excel

	private const string ImageKeyPageTemplate = $"file-earmark";            // file-earmark


	/// <summary>
	/// Returns null for a null list. Otherwise it returns a new list with one view model per page,
	/// in the same order.
	/// </summary>
	public static List<WebPageCompactViewModel>? Transform(this List<WebPage>? model)
	{
		if (model == null)
			return null;

		var result = model.Select(static m => m.Transform()).ToList();
		return result;
	}

	public static void FillFromOther(this WebPageCompactViewModel @this, WebPage other)
	{
		@this.Id = other.ID;
		@this.ParentId = other.ParentID;
		@this.ProjectFolderId = other.ProjectFolderID;
		@this.Name = other.Name;
		@this.VisualNameForTreeNode = WebPageNameTreeHelper.MakePageName(other);

		@this.Active = WebPageManager.IsPageActive(other);
		@this.HideInTree = other.HideInTree;
		@this.Title = other.Title;
		// Title is preferred over Name, and an en dash is shown when both are empty.
		@this.NameOrTitle = (string.IsNullOrEmpty(other.Title) ? other.Name : other.Title).IfNullOrEmpty("–");
		@this.Type = other.Type;
		@this.FileName = other.FileName;
		@this.FileType = other.FileType;
		@this.IsTemplatePage = TreeImageResourceHelper.IsTemplatePage(other);
		@this.HasUrl = other.HasUrl;
		@this.IsRootPage = TreeImageResourceHelper.IsRootPage(other);
		@this.Visible = other.IsVisible;
		@this.IsProjectFolder = other.IsProjectFolder;
		@this.OrderPosition = other.OrderPosition;
		// This must stay the last assignment, because the icon is computed from Type, Active,
		// Visible, HasUrl, IsRootPage and IsTemplatePage set above.
		@this.IconCssClass = @this.GetIconCssClass();
	}

	public static WebPageCompactViewModel Transform(this WebPage model)
	{
		var result = new WebPageCompactViewModel();
		result.FillFromOther(model);
		return result;
	}

	/// <summary>
	/// Picks an icon by precedence. A project folder gets the active or inactive folder icon, and a
	/// template page comes next. After that come an inactive page, then an invisible one, then a
	/// page with a URL, then a plain active page. An active, visible page without a URL yields "bi
	/// bi-file-earmark pagename". Null is returned only for a null model.
	/// </summary>
	private static string? GetIconCssClass(this WebPageCompactViewModel model)
	{
		if (model == null)
			return null;

		string icon;

		if (model.Type == PageType.ProjectFolder)
		{
			icon = model.Active ? ImageKeyProjectFolderActive : ImageKeyProjectFolderInactive;
		}
		else if (model.IsTemplatePage)
		{
			icon = ImageKeyPageTemplate;
		}
		else
		{
			if (model.Active)
			{
				if (model.Visible)
				{
					if (model.HasUrl)
					{
						icon = model.IsRootPage ? ImageKeyPageUrl : ImageKeyPageUrl;
					}
					else
					{
						icon = model.IsRootPage ? ImageKeyRootPageActive : ImageKeyPageActive;
					}
				}
				else
				{
					// INVISIBLE
					icon = model.IsRootPage ? ImageKeyRootPageInvisible : ImageKeyPageInvisible;
				}
			}
			else
			{
				icon = model.IsRootPage ? ImageKeyRootPageInactive : ImageKeyPageInactive;
			}
		}

		icon = $"bi bi-{icon} pagename";
		return icon;
	}
}
