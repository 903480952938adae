/*
 * Makes a page that has not been saved yet into a deep copy of an existing page, then stores it.
 * The new page keeps its own name, order position and parent. ClonePage looks up the source page
 * and the page given as new parent, and captures the destination's values. It then calls
 * CopyAndStoreDeepFrom, which copies and stores while callbacks write those values back.
 * Afterwards the destination must no longer be empty.
 */
using System;
using System.Linq;
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.Common.Enums;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.MainMaui.Components.Pages.InsertNewPage.Helper;

public static class PageDuplicateForNewPageHelper
{
	public static void ClonePage(WebProject project, WebPage destinationPage, int newParentPageId, int sourcePageId, int projectFolderId)
	{
		if(!destinationPage.IsEmpty)
		{
			throw new InvalidOperationException("Seite darf noch nicht gespeichert worden sein.");
		}

		var sourcePage = project.PageManager.GetPageByID(sourcePageId);
		if(sourcePage is null)
		{
			throw new InvalidOperationException($"Quellseite mit ID '{sourcePageId}' wurde nicht gefunden.");
		}

		var srcParentPage = project.PageManager.GetPageByID(newParentPageId);
		if(srcParentPage is null)
		{
			throw new InvalidOperationException($"Zielseite mit ID '{newParentPageId}' wurde nicht gefunden.");
		}

		// These are captured before the copy so the callbacks can restore the destination's own
		// values. The parent written back is this ParentPageID; newParentPageId only selects the
		// page passed to the copy.
		var name = destinationPage.Name;
		var orderPosition = destinationPage.OrderPosition;
		var parentPageId = destinationPage.ParentPageID;
		// Both callbacks set the same name, order, folder and parent, and the active and visible
		// flags; only the first also clears ObjectID, FolderName and FileName.
		destinationPage.CopyAndStoreDeepFrom(sourcePage, srcParentPage, StoreInformation.All,
			page =>
			{
				page.Name = name;
				page.OrderPosition = orderPosition;
				page.ProjectFolderID = projectFolderId;
				page.SetParentPageId(parentPageId);
				page.IsActive = true;
				page.IsVisible = true;
				page.ObjectID = null;
				page.FolderName = null;
				page.FileName = null;
			},
			page =>
			{
				page.Name = name;
				page.OrderPosition = orderPosition;
				page.ProjectFolderID = projectFolderId;
				page.SetParentPageId(parentPageId);
				page.IsActive = true;
				page.IsVisible = true;
			}
		);

		if(destinationPage.IsEmpty)
		{
			throw new InvalidOperationException("Seite muss gespeichert worden sein.");
		}
	}
}
