/*
 * Turns a new, not yet stored page into a copy of an existing page. It checks that the destination
 * is unsaved and resolves the source and the new parent by ID. It then copies and stores through
 * CopyAndStoreDeepFrom and finally checks that the page was actually stored.
 */
using System;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Pages.UI.InsertNewPage.Helper;

public static class PageDuplicateForNewPageHelper
{
	public static void ClonePage(WebProject project, WebPage destinationPage, int newParentPageId, int sourcePageId, int projectFolderId)
	{
		if (!destinationPage.IsEmpty)
		{
			throw new InvalidOperationException("Seite darf noch nicht gespeichert worden sein.");
		}

		var sourcePage = project.PageManager.GetPageByID(sourcePageId);
		if (sourcePage is null)
		{
			throw new InvalidOperationException($"Quellseite mit ID '{sourcePageId}' wurde nicht gefunden.");
		}

		var newParentPage = project.PageManager.GetPageByID(newParentPageId);
		if (newParentPage is null)
		{
			throw new InvalidOperationException($"Zielseite mit ID '{newParentPageId}' wurde nicht gefunden.");
		}

		// The destination's own name, order position and parent are captured before the copy so
		// that both callbacks can write them back onto the copied page.
		var name = destinationPage.Name;
		var orderPosition = destinationPage.OrderPosition;
		var parentPageId = destinationPage.ParentPageID;

		destinationPage.CopyAndStoreDeepFrom(
			sourcePage,
			newParentPage,
			StoreInformation.All,
			page => {
				page.Name = name;
				page.OrderPosition = orderPosition;
				page.ProjectFolderID = projectFolderId;
				page.SetParentPageId(parentPageId);
				page.IsActive = true;
				page.IsVisible = true;
				// Only this first callback also clears the object ID, folder name and file name.
				page.ObjectID = null;
				page.FolderName = null;
				page.FileName = null;
			},
			page => {
				page.Name = name;
				page.OrderPosition = orderPosition;
				page.ProjectFolderID = projectFolderId;
				page.SetParentPageId(parentPageId);
				page.IsActive = true;
				page.IsVisible = true;
			},
			deep: false
		);

		// A page still empty here means the copy did not store it, which is reported as an error.
		if (destinationPage.IsEmpty)
		{
			throw new InvalidOperationException("Seite muss gespeichert worden sein.");
		}
	}
}
