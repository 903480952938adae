/*
 * Shows a modal dialog for placing a symlinked element onto further pages or taking it off them.
 * When parameters first arrive, it loads every page of the project into a flat row list. Pages
 * that already point to the element, plus the original page, start out checked. The user then
 * toggles rows, and a toggle also cascades to all descendant rows. Pages added and removed are
 * computed by comparing each row's current check against its initial check. Saving runs the mass
 * copy and then the mass removal inside an inline progress, and closes the modal with counts and a
 * flag for whether the current page must be rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using Microsoft.AspNetCore.Components;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.ContentOperations.Symlink.Show;
using NorvoFen.Main.Pages.Models;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.PageContent.UI.Symlink.CopyToPages;

/// <summary>
/// Spring-Baum zum Kopieren/ Entkoppeln von Symlinks auf/ von weiteren Seiten.
/// </summary>
public sealed partial class SymlinkCopyToPagesComponent : RalvenorComponentBase, IAsyncDisposable
{
	/// <summary>
	/// Stores the insert location as an index: 0 means insert at the top, 1 means insert at the
	/// end.
	/// </summary>
	private const string PersistenceKey = "locationComboBoxEdit.SelectedIndex";
	/// <summary>
	/// Caps how many initially checked rows get expanded in the tree after the first render.
	/// </summary>
	private const int MaxInitiallyCheckedRowsToReveal = 20;

	private ZetaDxTreeView? tree;
	private Exception? loadException;
	/// <summary>
	/// Set once the dialog is closing, so that cancel is not sent a second time from OnPopupClosed
	/// or DisposeAsync.
	/// </summary>
	private bool didOkOrCancel;
	/// <summary>
	/// Makes loading happen once, so later parameter updates do not reload the pages and discard
	/// the user's checks.
	/// </summary>
	private bool initialized;
	private bool lastToggleCtrlKey;

	[CascadingParameter]
	private BlazoredModalInstance? BlazoredModal { get; set; }

	[Parameter]
	public SymlinkShowInformation? Information { get; set; }

	private bool addToTop = true;

	/// <summary>
	/// Kept sorted by OrderPosition and then by Id; every count and ID set below is derived from
	/// these rows.
	/// </summary>
	private List<SymlinkCopyToPagesComponentPageRow> pages = new();
	private HashSet<int> initialSelectedPageIds = new();

	// Progress-Zustand für die OK/Speichern-Aktion
	private ShellInlineProgressState? inlineProgress;

	private bool isSaving
	{
		// Reads the field into a local first, so the null check and the IsRunning read use the
		// same instance.
		get { ShellInlineProgressState? progress = inlineProgress; return progress != null && progress.IsRunning; }
	}

	private bool canSave
	{
		// A load failure, an unchanged selection or a save already running each disables OK.
		get { return loadException == null && hasSelectionChanges && !isSaving; }
	}

	// Aenderungen liegen nur vor, wenn sich die Menge der hinzuzufuegenden ODER der zu
	// entfernenden Seiten gegenueber dem Laden unterscheidet - sonst ist OK ohne Wirkung.
	private bool hasSelectionChanges
	{
		get
		{
			// Sorting makes the comparison ignore order. Because both initial arrays are empty,
			// this is true as soon as any row counts as added or removed.
			if (!currentAddedPageIds.OrderBy(id => id).SequenceEqual(initialAddedPageIds.OrderBy(id => id)))
			{
				return true;
			}

			return !currentRemovedPageIds.OrderBy(id => id).SequenceEqual(initialRemovedPageIds.OrderBy(id => id));
		}
	}

	private int[] initialAddedPageIds => Array.Empty<int>();

	private int[] initialRemovedPageIds => Array.Empty<int>();

	private int[] currentAddedPageIds
	{
		get
		{
			// A row counts as added when it can be persisted, is checked now and was not checked
			// at load.
			return pages
				.Where(row => row != null && row.CanPersist && row.IsChecked && row.IsInitiallyChecked == false)
				.Select(row => row.Id)
				.ToArray();
		}
	}

	private int[] currentRemovedPageIds
	{
		get
		{
			// The original page is excluded, so unchecking it never removes the element from its
			// source page.
			return pages
				.Where(row => row != null && row.CanPersist && row.IsChecked == false
					&& row.IsInitiallyChecked && row.IsOriginalPage == false)
				.Select(row => row.Id)
				.ToArray();
		}
	}

	private int initialLinkedPageCount
	{
		get
		{
			// Linked counts leave out the original page, so they only reflect copies on other
			// pages.
			return pages.Count(row => row != null && row.CanPersist && row.IsInitiallyChecked
				&& row.IsOriginalPage == false);
		}
	}

	private int currentLinkedPageCount
	{
		get
		{
			return pages.Count(row => row != null && row.CanPersist && row.IsChecked
				&& row.IsOriginalPage == false);
		}
	}

	private int addedLinkedPageCount => currentAddedPageIds.Length;

	private int removedLinkedPageCount => currentRemovedPageIds.Length;

	private string initialLinkedPagesText => formatLinkTargetCount(initialLinkedPageCount);

	private string currentLinkedPagesText => formatLinkTargetCount(currentLinkedPageCount);

	private sealed record InsertLocationOption(string Name, bool AddToTop);

	private IReadOnlyList<InsertLocationOption> insertLocationOptions =>
		new[]
		{
			new InsertLocationOption("Am Anfang einfügen", true),
			new InsertLocationOption("Am Ende einfügen", false),
		};

	protected override void OnInitialized()
	{
		base.OnInitialized();

		// Progress updates can arrive off the render thread, so the redraw is marshalled through
		// InvokeAsync.
		inlineProgress = new ShellInlineProgressState(() => InvokeAsync(StateHasChanged));
	}

	protected override void OnParametersSet()
	{
		base.OnParametersSet();

		if (initialized)
		{
			return;
		}

		initialized = true;

		// Any failure is kept in loadException instead of being thrown; this keeps canSave false
		// for the whole dialog.
		try
		{
			if (Information == null)
			{
				throw new InvalidOperationException("Es wurden keine Verknüpfungsinformationen übergeben.");
			}

			loadPages();
			restoreInsertLocation();
		}
		catch (Exception ex)
		{
			loadException = ex;
		}
	}

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		// Expansion happens only after the first render; because tree is null-checked, nothing
		// expands while it is unset.
		await base.OnAfterRenderAsync(firstRender);

		if (firstRender == false)
		{
			return;
		}

		expandInitiallyCheckedRows();
	}

	private void expandInitiallyCheckedRows()
	{
		// The original page sorts first (key 0 against 1), then rows follow by OrderPosition, at
		// most 20 of them.
		IEnumerable<SymlinkCopyToPagesComponentPageRow> rowsToReveal = pages
			.Where(row => row.IsInitiallyChecked)
			.OrderBy(row => row.IsOriginalPage == false ? 1 : 0)
			.ThenBy(row => row.Page.OrderPosition)
			.Take(MaxInitiallyCheckedRowsToReveal);

		foreach (SymlinkCopyToPagesComponentPageRow row in rowsToReveal)
		{
			tree?.ExpandToNode(node =>
			{
				return node.DataItem is SymlinkCopyToPagesComponentPageRow pageRow && pageRow.Id == row.Id;
			});
		}
	}

	private void loadPages()
	{
		if (Information == null)
		{
			return;
		}

		WebProject project = Information.Project;
		if (project.IsLoaded == false)
		{
			return;
		}

		List<WebProjectFolderCompact> projectFolders = project.PageManager.GetAllVisualPageInfoProjectFolders();
		// A root folder is passed only when exactly one visual page info folder exists; otherwise
		// the call gets null.
		int? visualPageInfoRootFolderID = projectFolders.Count == 1
			? projectFolders.First().ID
			: null;

		// Bereits verknüpfte Seiten gemäß der Symlink-Synchronisationslogik ermitteln
		// (enthält auch die Original-Seite der Quelle).
		initialSelectedPageIds = new HashSet<int>(
			NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks.Common
				.EntitySymlinkHelper
				.GetPageIDsWithContentThatPointToEntity(
					project,
					Information.OriginalElementID,
					Information.OriginalElementType)
				.Append(Information.OriginalPageID));

		// Each row starts with IsChecked equal to IsInitiallyChecked, so an untouched dialog has
		// no added or removed pages.
		pages = project.PageManager
			.GetAllPagesFlat(visualPageInfoRootFolderID)
			.Where(page => page != null)
			.Select(page => page.Transform())
			.Select(model =>
			{
				bool isInitiallyChecked = initialSelectedPageIds.Contains(model.Id);
				return new SymlinkCopyToPagesComponentPageRow(model)
				{
					IsOriginalPage = model.Id == Information.OriginalPageID,
					IsInitiallyChecked = isInitiallyChecked,
					IsChecked = isInitiallyChecked,
				};
			})
			.ToList();

		// Id breaks ties between equal OrderPosition values, which keeps the order deterministic.
		pages.Sort((a, b) =>
		{
			if (a.Page.OrderPosition != b.Page.OrderPosition)
			{
				return a.Page.OrderPosition.CompareTo(b.Page.OrderPosition);
			}
			return a.Id.CompareTo(b.Id);
		});
	}

	private void restoreInsertLocation()
	{
		// The default and a null value both give index 0, which means top. For example, a stored 1
		// sets addToTop to false.
		object? value = PersistanceHelper.RestoreValue(PersistenceKey, 0);
		int index = value == null ? 0 : Convert.ToInt32(value, CultureInfo.InvariantCulture);
		addToTop = index <= 0;
	}

	private void saveInsertLocation()
	{
		PersistanceHelper.SaveValue(PersistenceKey, addToTop ? 0 : 1);
	}

	private void OnPageCheckedChanged(SymlinkCopyToPagesComponentPageRow row, object? value)
	{
		bool isChecked = Convert.ToBoolean(value, CultureInfo.InvariantCulture);

		// Rows that cannot be interacted with are skipped by setRowChecked, both here and during
		// the cascade.
		setRowChecked(row, isChecked);

		if (lastToggleCtrlKey == false)
		{
			foreach (SymlinkCopyToPagesComponentPageRow child in getAllChildRows(row))
			{
				setRowChecked(child, isChecked);
			}
		}

		// The flag is reset after every toggle, so it only affects the single toggle that follows
		// it being set.
		lastToggleCtrlKey = false;
	}

	private void setRowChecked(SymlinkCopyToPagesComponentPageRow row, bool isChecked)
	{
		if (row.CanInteract == false)
		{
			return;
		}

		row.IsChecked = isChecked;
	}

	/// <summary>
	/// Walks descendants depth-first in pre-order by matching ParentId. Each level's children are
	/// materialised before recursing into them.
	/// </summary>
	private IEnumerable<SymlinkCopyToPagesComponentPageRow> getAllChildRows(SymlinkCopyToPagesComponentPageRow parent)
	{
		List<SymlinkCopyToPagesComponentPageRow> children = pages
			.Where(row => row.ParentId == parent.Id)
			.ToList();

		foreach (SymlinkCopyToPagesComponentPageRow child in children)
		{
			yield return child;
			foreach (SymlinkCopyToPagesComponentPageRow subRow in getAllChildRows(child))
			{
				yield return subRow;
			}
		}
	}

	private async Task SaveAndCloseAsync()
	{
		if (canSave == false || Information == null)
		{
			return;
		}

		// Die gelernte Einfuegeposition wird vor dem Speichern persistiert.
		saveInsertLocation();

		// Values are captured into locals so the progress callback works on a fixed snapshot of
		// the selection.
		int[] pageIdsToAdd = currentAddedPageIds;
		int[] pageIdsToRemove = currentRemovedPageIds;
		bool addToTopValue = addToTop;
		SymlinkShowInformation information = Information;
		int addedCount = 0;
		int removedCount = 0;
		EntitySymlinkMassCopyToPagesNotCopiedResultItem[]? notCopiedInfos = null;
		bool mustRebuildPage = false;

		try
		{
			await inlineProgress.RunAsync(token =>
			{
				// Additions run before removals, and both share one cloned StoreInformation.
				StoreInformation storeInformation = StoreInformation.All.Clone();
				EntitySymlinkCopyController copyController = new(information.Project);

				EntitySymlinkMassCopyToPagesResult copyResult =
					copyController.MassCopyToPages(
						storeInformation,
						information.Entity,
						pageIdsToAdd,
						addToTopValue);

				addedCount = copyResult.AddedCount;
				notCopiedInfos = copyResult.NotCopiedInfos;

				removedCount = copyController.MassRemoveFromPages(
					storeInformation,
					information.OriginalElementID,
					information.OriginalElementType,
					pageIdsToRemove);

				// If there is no current page, 0 is used; the page must be rebuilt when it was
				// either added or removed.
				int currentPageID = information.Page?.ID ?? 0;
				mustRebuildPage = pageIdsToAdd.Any(id => id == currentPageID)
					|| pageIdsToRemove.Any(id => id == currentPageID);

				return Task.CompletedTask;
			}, makeProgressText(pageIdsToAdd.Length, pageIdsToRemove.Length), false, TimeSpan.FromMilliseconds(300));
		}
		catch (Exception ex)
		{
			// On failure the exception is reported and the dialog stays open, because
			// didOkOrCancel remains false.
			MainHost.Instance.NotifyAboutException(ex);
			return;
		}

		didOkOrCancel = true;
		await BlazoredModal.CloseAsync(ModalResult.Ok(new SymlinkCopyToPagesComponentResult()
		{
			SavedChanges = true,
			AddToTop = addToTopValue,
			PageIdsToAdd = pageIdsToAdd,
			PageIdsToRemove = pageIdsToRemove,
			MustRebuildPage = mustRebuildPage,
			AddedCount = addedCount,
			RemovedCount = removedCount,
			MaxToAdd = pageIdsToAdd.Length,
			NotCopiedInfos = notCopiedInfos,
		}));
	}

	private static string makeProgressText(int addCount, int removeCount)
	{
		// For example, (2, 0) gives "Ergänze Element auf 2 Seiten", and (1, 1) gives "Ergänze
		// Element auf 1 Seite, entferne Element von 1 Seite".
		string changes = (addCount, removeCount) switch
		{
			( <= 0, <= 0) => "Keine Elemente zum Ändern",
			( <= 0, int r) => r == 1 ? "Entferne Element von 1 Seite" : $"Entferne Element von {r} Seiten",
			(int a, <= 0) => a == 1 ? "Ergänze Element auf 1 Seite" : $"Ergänze Element auf {a} Seiten",
			(int a, int r) => (a == 1 ? "Ergänze Element auf 1 Seite" : $"Ergänze Element auf {a} Seiten")
				+ ", " + (r == 1 ? "entferne Element von 1 Seite" : $"Entferne Element von {r} Seiten"),
		};

		return changes;
	}

	private async Task CloseAsync()
	{
		didOkOrCancel = true;
		await BlazoredModal.SafeCancelAsync();
	}

	private async Task OnPopupClosed()
	{
		// This closes through CloseAsync only if OK or cancel has not already done so.
		if (didOkOrCancel == false)
		{
			await CloseAsync();
		}
	}

	public async ValueTask DisposeAsync()
	{
		// Disposing without OK or cancel still cancels the modal, so its caller receives a result.
		if (didOkOrCancel == false)
		{
			await CloseAsync();
		}
	}

	private static string formatLinkTargetCount(int count)
	{
		// For example, 1 gives "1 Linkziel", while 0 or 3 give "0 Linkziele" and "3 Linkziele".
		return $"{count} {(count == 1 ? "Linkziel" : "Linkziele")}";
	}
}
