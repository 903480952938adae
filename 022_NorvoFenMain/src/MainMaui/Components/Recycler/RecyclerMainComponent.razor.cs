/*
 * Shows the project's deleted items in a DevExpress grid with toolbar buttons to restore one item,
 * permanently delete one item, empty the whole bin, or switch between all items and main items
 * only. The list is loaded from RecyclerController when parameters are set and whenever the view
 * mode is switched. The grid's focused row is tracked in a field that the restore and delete
 * handlers act on. Each destructive action first asks for confirmation through a SweetAlert dialog
 * wrapped in GuardCallAsync, then updates the database, the in-memory list and the grid. updateUi
 * turns the current state into the toolbar fields that the render code reads.
 */
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBase.Webbing.RuntimeFunctions.Pathing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Models;
using NorvoFen.RuntimeBusinessLogic.Webbing.RuntimeFunctions.Controller.Interfaces;
using NorvoFen.RuntimeBusinessLogic.Core.BlazorUI.Callback;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.MainMaui.MainWindow.Tools.Data.Trees;
using NorvoFen.Main.Recycler.ViewControllers;
using NorvoFen.Main.Recycler.ViewControllers.Restore;
using NorvoFen.Main.Recycler.ViewModels;
using NorvoFen.Main.Recycler.ViewModels.Restore;
using NorvoFen.Main.MainMaui.Components.Modals;

using static NorvoFen.Main.MainMaui.Components.Modals.ModalRefCountGuard;

using DevExpress.Blazor;

using CurrieTechnologies.Razor.SweetAlert2;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

using Blazored.Toast.Configuration;

using System.Drawing;

namespace NorvoFen.Main.MainMaui.Components.Recycler;

/// <summary>
/// The markup is built by hand in BuildRenderTree. Swal, Toast, Visible and OnParametersSetAsync's
/// base call come from MainComponentRootPanelsBase.
/// </summary>
public sealed class RecyclerMainComponent : MainComponentRootPanelsBase
{

	#region Properties -------------------------------------------------------------

	// **COPY ON BOTH PAGES (SearchMainComponent, RecyclerMainComponent)**
	[Inject]
	private MainFormContext Context { get; set; }
	/// <summary>
	/// Raised by CloseMe from the breadcrumb's close link, so the parent decides what closing
	/// means. If no handler is bound, invoking the default EventCallback does nothing.
	/// </summary>
	[Parameter]
	public EventCallback WantCloseMe { get; set; }
	#endregion -------------------------------------------------------------

	#region Private ----------------------------------------------------------

	/// <summary>
	/// Passed to the grid as Data. fillList replaces it with a new list, while the restore, delete
	/// and empty handlers change it in place. It is null until the first fillList, and updateUi
	/// treats null as empty.
	/// </summary>
	private List<RecyclerDeletedItemViewModel>	recyclerDeletedItems;		// The recycler items that are deleted
	/// <summary>
	/// Set by the reference capture in BuildRenderTree after the grid is rendered, so it is null
	/// before the first render; hence the ?. on every Reload call.
	/// </summary>
	private DxGrid							grid;						// The recycler grid
	/// <summary>
	/// Still points at the removed item after a delete until the grid raises
	/// FocusedRowChanged again. A second click in that window acts on the stale model.
	/// </summary>
	private RecyclerDeletedItemViewModel	focusedRowDataItem;			// The item that has the focus
	/// <summary>
	/// These four flags are written only by updateUi and read by buildToolbarItems at render time.
	/// </summary>
	private bool							restoreItemsEnabled;		// Should the restore button be enabled
	private bool							deleteItemsEnabled;			// Should the delete button be enabled
	private bool							emptyItemsEnabled;			// Should the empty button be enabled
	private bool							showAllItemsEnabled;		// Should the button do something
	/// <summary>
	/// Along with the two fields below, set by updateUi to match the current WantShowAllItems
	/// value.
	/// </summary>
	private string							showAllText;				// Text on the show all button
	private string							showAllTooltip;				// Tooltip on the show all button
	private string							showAllIconCssClass;		// Icon for the show all button

	/// <summary>
	/// Derives every toolbar field from the focused row, the list and the persisted mode. It must
	/// run after any of these change, or the toolbar keeps showing the old state; it does not
	/// request a render itself. Example: with three items loaded and no row focused, restore and
	/// delete are disabled and empty is enabled.
	/// </summary>
	private void updateUi ()
	{
		restoreItemsEnabled = focusedRowDataItem != null;
		deleteItemsEnabled = focusedRowDataItem != null;
		emptyItemsEnabled = (recyclerDeletedItems != null && recyclerDeletedItems.Count > 0);
		// Switching modes is always possible, even when the list is empty.
		showAllItemsEnabled = true;
		// Is all items displayed button
		if (WantShowAllItems)
		{
			// The label and the open-eye icon describe the mode that is active now, and the
			// tooltip says that a click switches to the other mode.
			showAllText = "Alle Elemente anzeigen";
			showAllTooltip = "Alle Elemente werden angezeigt. Klick um nur Hauptelemente anzuzeigen.";
			showAllIconCssClass = "bi bi-eye";
		}
		else
		{
			showAllText = "Nur Hauptelemente anzeigen";
			showAllTooltip = "Nur Hauptelemente werden angezeit. Klick um alle Elemente anzuzeigen.";
			showAllIconCssClass = "bi bi-eye-slash";
		}

	}
	/// <summary>
	/// Runs on every parameter update, so each parent re-render reloads the list from the project
	/// before the toolbar state is derived from it.
	/// </summary>
	protected override async Task OnParametersSetAsync ()
	{
		// Need early call
		await base.OnParametersSetAsync ();

		// Fill the list of deleted items
		await fillList ();
		// Update user interface
		updateUi ();
		// Second redraw seems to bee needed
		await InvokeAsync (StateHasChanged);
	}

	/// <summary>
	/// A new controller is created per call, and every deleted item is mapped to a view model. The
	/// work is synchronous; awaiting a completed task only keeps the method awaitable.
	/// </summary>
	private async Task fillList ()
	{
		// A new list reference replaces the old one, so the grid receives it as new Data on the
		// next render.
		recyclerDeletedItems = new RecyclerController (MainHost.Instance.Project).GetDeletedItems (WantShowAllItems)
			.Select (RecyclerViewModelHelper.GetViewModel).ToList ();

		await Task.CompletedTask;
	}

	/// <summary>
	/// Not cached: each get reads the stored value through PersistanceHelper and converts it, and
	/// each set writes it back. Because it is static, every instance of this component sees the
	/// same setting.
	/// </summary>
	private static bool WantShowAllItems
	{
		get => ConvertHelper.ToBoolean (PersistanceHelper.RestoreValue ("Recycler.ShowAllItems"));
		set => PersistanceHelper.SaveValue ("Recycler.ShowAllItems", value);
	}

	private async Task CloseMe ()
	{
		await WantCloseMe.InvokeAsync ();
	}

	/// <summary>
	/// The focus was changed.
	/// </summary>
	private void Grid_FocusedRowChanged (GridFocusedRowChangedEventArgs e)
	{
		// The as-cast yields null when the grid reports no row or some other type, which disables
		// restore and delete in updateUi. The handler is void, so the redraw is started without
		// being awaited.
		focusedRowDataItem = e.DataItem as RecyclerDeletedItemViewModel;
		// Update the user interface
		updateUi ();
		
		// Second redraw seems to bee needed
		_ = InvokeAsync (StateHasChanged);
	}

	/// <summary>
	/// Restore button was clicked.
	/// </summary>
	private async Task RestoreItem_Click (ToolbarItemClickEventArgs e)
	{
		// Nothing selected
		if (focusedRowDataItem == null)
			return;

		// Yes / No
		SweetAlertResult result = await GuardCallAsync (async () =>
		{
			// FocusCancel puts focus on the cancel button, so pressing Enter at once does not
			// restore.
			return await Swal.FireAsync (new SweetAlertOptions
			{
				Title = "Möchten Sie den Eintrag wirklich wiederherstellen?",
				Icon = SweetAlertIcon.Question,
				ConfirmButtonText = "Eintrag wiederherstellen",
				CancelButtonText = "Abbrechen",
				ShowConfirmButton = true,
				ShowCancelButton = true,
				FocusCancel = true,
			});
		});

		// Cancelling or dismissing the dialog both leave IsConfirmed false, and nothing is
		// changed.
		if (!result.IsConfirmed)
			return;
		// Try to restore
		BaseRestoreResult restoreResult = new RecyclerRestoreHelper (MainHost.Instance.Project)
			.TryRestore (focusedRowDataItem.Model);
		// The recycler entry is removed only after TryRestore reports success. Removing it first
		// would lose the entry whenever the restore fails.
		if (restoreResult.Success)
		{
			// Remove from the database
			new RecyclerController (MainHost.Instance.Project).DeleteDeletedItem (focusedRowDataItem.Model);

			// Remove from the parant and reload
			recyclerDeletedItems?.Remove (focusedRowDataItem);
			// The focused item has just been removed, so focus is cleared and updateUi disables
			// restore and delete.
			focusedRowDataItem = null;
			updateUi ();
			// The list was changed in place, so Data keeps the same reference; Reload makes the
			// grid read it again.
			grid?.Reload ();

			// Shows a happy toast
			Toast.ShowSuccess ("Element wurde erfolgreich wiederhergestellt.");

			// Second redraw seems to bee needed
			await InvokeAsync (StateHasChanged);
		}
		else
		{
			// 'Ok'
			_ = await GuardCallAsync (async () =>
			{
				// On failure the item stays in both the list and the database. The result's
				// message is shown with only an OK button, and the model is then put on the
				// clipboard.
				return await Swal.FireAsync (new SweetAlertOptions
				{
					Title = restoreResult.Message,
					Icon = SweetAlertIcon.Info,
					ConfirmButtonText = "OK",
					CancelButtonText = "",
					ShowConfirmButton = true,
					ShowCancelButton = false,
					FocusConfirm = true,
					FocusCancel = false,
				});
			});

			// Put on clipboard
			RecyclerClipboardController.PutOnClipboard (focusedRowDataItem.Model);
		}
	}

	/// <summary>
	/// Delete button was clicked.
	/// </summary>
	private async Task DeleteItem_Click (ToolbarItemClickEventArgs e)
	{
		// Nothing selected
		if (focusedRowDataItem == null)
			return;

		// Yes / No
		SweetAlertResult result = await GuardCallAsync (async () =>
			{
				// Same pattern as restore: focus starts on cancel so a hasty Enter does not
				// delete.
				return await Swal.FireAsync (new SweetAlertOptions
				{
					Title = "Möchten Sie den Eintrag wirklich endgültig löschen?",
					Icon = SweetAlertIcon.Question,
					ConfirmButtonText = "Eintrag löschen",
					CancelButtonText = "Abbrechen",
					ShowConfirmButton = true,
					ShowCancelButton = true,
					FocusCancel = true,
				});
			});

		if (!result.IsConfirmed)
			return;

		// Remove from the database
		new RecyclerController (MainHost.Instance.Project).DeleteDeletedItem (focusedRowDataItem.Model);
		// Remove from the parant and reload
		recyclerDeletedItems?.Remove (focusedRowDataItem);
		// Reload is needed because the list was changed in place rather than replaced.
		grid?.Reload ();

		// Shows a happy toast
		Toast.ShowSuccess ("Eintrag wurde erfolgreich gelöscht.");

		// Second redraw seems to bee needed
		await InvokeAsync (StateHasChanged);
	}

	/// <summary>
	/// Empty Button was clicked.
	/// </summary>
	private async Task EmptyItems_Click (ToolbarItemClickEventArgs e)
	{
		// Yes / No
		SweetAlertResult result = await GuardCallAsync (async () =>
		{
			return await Swal.FireAsync (new SweetAlertOptions
			{
				Title = "Möchten Sie wirklich alle Einträge endgültig löschen?",
				Icon = SweetAlertIcon.Question,
				ConfirmButtonText = "Alle Einträge löschen",
				CancelButtonText = "Abbrechen",
				ShowConfirmButton = true,
				ShowCancelButton = true,
				FocusCancel = true,
			});
		});

		if (!result.IsConfirmed)
			return;

		// Delete all
		new RecyclerController (MainHost.Instance.Project).DeleteAllDeletedItem ();
		// The list is cleared in memory instead of being read again from the database after
		// DeleteAllDeletedItem.
		recyclerDeletedItems?.Clear ();
		focusedRowDataItem = null;
		// With no focus and an empty list, restore, delete and empty all become disabled.
		updateUi ();

		// Redraw grid
		grid?.Reload ();
		// Shows a happy toast
		Toast.ShowSuccess ("Papierkorb wurde erfolgreich geleert.");

		// Second redraw seems to bee needed
		await InvokeAsync (StateHasChanged);
	}

	/// <summary>
	/// The show all button was clicked.
	/// </summary>
	private async Task ShowAllItems_Click (ToolbarItemClickEventArgs obj)
	{
		// Reads the stored value, inverts it and writes it back, so fillList below loads using the
		// new mode. Example: stored true becomes false, only main items are loaded, and updateUi
		// sets the "Nur Hauptelemente anzeigen" label. fillList must run before updateUi so the
		// empty button reflects the new count.
		WantShowAllItems = !WantShowAllItems;
		await fillList ();
		updateUi ();

		// Second redraw seems to bee needed
		await InvokeAsync (StateHasChanged);
	}

	#endregion -------------------------------------------------------------

	#region Rendering ----------------------------------------------------------

	/// <summary>
	/// Renders nothing while Visible is false. Sequence numbers are fixed constants, also in the
	/// toolbar, column and empty-area builders, so Blazor's diffing can match frames between
	/// renders.
	/// </summary>
	protected override void BuildRenderTree (RenderTreeBuilder builder)
	{
		if (!Visible)
			return;

		// This is the outer container. It holds the breadcrumb block and the content block.
		builder.OpenElement (0, "div");
		builder.AddAttribute (1, "id", "zp-settings");

		// Breadcrumb with the close button
		builder.OpenElement (2, "div");
		builder.AddAttribute (3, "id", "zp-breadcrumb");
		builder.OpenElement (4, "div");
		builder.OpenElement (5, "a");
		builder.AddAttribute (6, "class", "zp-close");
		// The close link is the only place CloseMe is bound.
		builder.AddAttribute (7, "onclick", EventCallback.Factory.Create<MouseEventArgs> (this, CloseMe));
		builder.AddMarkupContent (8, "<i class=\"bi bi-x-lg\"></i>");
		builder.CloseElement ();
		builder.AddMarkupContent (9, "<span>Papierkorb</span>");
		builder.CloseElement ();
		builder.CloseElement ();

		// Content
		builder.OpenElement (11, "div");
		builder.AddAttribute (12, "id", "zp-content");
		builder.AddAttribute (13, "class", "zp-scrollbar");
		builder.OpenElement (14, "div");
		builder.AddAttribute (15, "class", "d-flex flex-column h-100");
		builder.AddMarkupContent (16, "<div><h1>Hier finden Sie gelöschte Elemente und können sie wiederherstellen</h1></div>");
		builder.OpenElement (17, "div");
		builder.AddAttribute (18, "class", "flex-grow-1 h-100");
		builder.OpenElement (19, "div");
		builder.AddAttribute (20, "class", "zp-grid pt-3 h-100");

		// The recycler grid
		RenderFragment<GridToolbarTemplateContext> toolbarTemplate = context => buildToolbar;
		RenderFragment columns = buildColumns;
		RenderFragment<GridEmptyDataAreaTemplateContext> emptyDataAreaTemplate = context => emptyBuilder =>
		{
			emptyBuilder.OpenElement (94, "span");
			emptyBuilder.AddContent (95, DxGridHelper.GetEmptyDataAreaMessage<RecyclerDeletedItemViewModel> (context.Grid));
			emptyBuilder.CloseElement ();
		};

		builder.OpenComponent<DxGrid> (21);
		builder.AddComponentParameter (22, "CssClass", "h-100 zp-recycler");
		builder.AddComponentParameter (23, "Data", recyclerDeletedItems);
		builder.AddComponentParameter (24, "FocusedRowEnabled", true);
		// This is the only source of focusedRowDataItem apart from the handlers that clear it.
		builder.AddComponentParameter (25, "FocusedRowChanged", EventCallback.Factory.Create<GridFocusedRowChangedEventArgs> (this, Grid_FocusedRowChanged));
		builder.AddComponentParameter (26, "ShowSearchBox", false);
		builder.AddComponentParameter (27, "AllowGroup", false);
		builder.AddComponentParameter (28, "ShowGroupPanel", false);
		// Up to 100 rows are shown per page.
		builder.AddComponentParameter (29, "PageSize", 100);
		builder.AddComponentParameter (30, "ColumnResizeMode", GridColumnResizeMode.NextColumn);
		builder.AddComponentParameter (31, "TextWrapEnabled", false);
		builder.AddComponentParameter (32, "HighlightRowOnHover", true);
		// RenderFragment parameters are passed with AddAttribute, as the other parameters are
		// passed with AddComponentParameter.
		builder.AddAttribute (33, "ToolbarTemplate", toolbarTemplate);
		builder.AddAttribute (63, "Columns", columns);
		builder.AddAttribute (93, "EmptyDataAreaTemplate", emptyDataAreaTemplate);
		// Captures the grid instance into the field that the handlers call Reload on.
		builder.AddComponentReferenceCapture (96, value => grid = (DxGrid)value);
		builder.CloseComponent ();

		// These five closes end, in order, the zp-grid div, the flex-grow div, the flex-column
		// div, zp-content and the outer zp-settings div.
		builder.CloseElement ();
		builder.CloseElement ();
		builder.CloseElement ();
		builder.CloseElement ();
		builder.CloseElement ();
	}

	/// <summary>
	/// Wraps the items in a plain-styled DxToolbar, passed as a RenderFragment.
	/// </summary>
	private void buildToolbar (RenderTreeBuilder builder)
	{
		RenderFragment items = buildToolbarItems;

		builder.OpenComponent<DxToolbar> (34);
		builder.AddComponentParameter (35, "ItemRenderStyleMode", ToolbarRenderStyleMode.Plain);
		builder.AddAttribute (36, "ChildContent", items);
		builder.CloseComponent ();
	}

	/// <summary>
	/// Enabled states and the show-all texts are read from fields at render time, so updateUi must
	/// have run before the render for the toolbar to be current.
	/// </summary>
	private void buildToolbarItems (RenderTreeBuilder builder)
	{
		// Restore
		builder.OpenComponent<DxToolbarItem> (37);
		builder.AddComponentParameter (38, "Text", "Wiederherstellen");
		builder.AddComponentParameter (39, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs> (this, RestoreItem_Click));
		builder.AddComponentParameter (40, "IconCssClass", "bi bi-arrow-counterclockwise");
		builder.AddComponentParameter (41, "Enabled", restoreItemsEnabled);
		builder.CloseComponent ();

		// Delete
		builder.OpenComponent<DxToolbarItem> (43);
		builder.AddComponentParameter (44, "Text", "Löschen");
		builder.AddComponentParameter (45, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs> (this, DeleteItem_Click));
		builder.AddComponentParameter (46, "IconCssClass", "bi bi-x");
		builder.AddComponentParameter (47, "Enabled", deleteItemsEnabled);
		// BeginGroup starts a new visual group, separating delete from restore.
		builder.AddComponentParameter (48, "BeginGroup", true);
		builder.CloseComponent ();

		// Empty
		builder.OpenComponent<DxToolbarItem> (50);
		builder.AddComponentParameter (51, "Text", "Papierkorb leeren");
		builder.AddComponentParameter (52, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs> (this, EmptyItems_Click));
		builder.AddComponentParameter (53, "IconCssClass", "bi bi-trash");
		builder.AddComponentParameter (54, "Enabled", emptyItemsEnabled);
		builder.CloseComponent ();

		// Show all
		builder.OpenComponent<DxToolbarItem> (56);
		// Text, tooltip and icon change with the mode; see updateUi.
		builder.AddComponentParameter (57, "Text", showAllText);
		builder.AddComponentParameter (58, "Tooltip", showAllTooltip);
		builder.AddComponentParameter (59, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs> (this, ShowAllItems_Click));
		builder.AddComponentParameter (60, "IconCssClass", showAllIconCssClass);
		builder.AddComponentParameter (61, "Enabled", showAllItemsEnabled);
		builder.AddComponentParameter (62, "BeginGroup", true);
		builder.CloseComponent ();
	}

	/// <summary>
	/// The Deleted column shows the relative CreatedAgo text and puts the exact CreatedAt as
	/// day.month.year with a 24-hour time in the title tooltip. Sorting still uses CreatedAt
	/// itself.
	/// </summary>
	private void buildColumns (RenderTreeBuilder builder)
	{
		RenderFragment<GridDataColumnCellDisplayTemplateContext> createdAtTemplate = context => cellBuilder =>
		{
			// This direct cast throws if the grid holds any other item type; Data is always a list
			// of this view model.
			RecyclerDeletedItemViewModel item = (RecyclerDeletedItemViewModel)context.DataItem;
			cellBuilder.OpenElement (72, "span");
			cellBuilder.AddAttribute (73, "title", item.CreatedAt.ToString ("dd.MM.yyyy HH:mm"));
			cellBuilder.AddContent (74, item.CreatedAgo);
			cellBuilder.CloseElement ();
		};

		// Deleted at
		builder.OpenComponent<DxGridDataColumn> (64);
		builder.AddComponentParameter (65, "FieldName", "CreatedAt");
		// Sorts by deletion time, newest first, on the first load.
		builder.AddComponentParameter (66, "SortIndex", 1);
		builder.AddComponentParameter (67, "SortOrder", GridColumnSortOrder.Descending);
		builder.AddComponentParameter (68, "Caption", "Gelöscht");
		builder.AddComponentParameter (69, "Width", "120");
		builder.AddComponentParameter (70, "MinWidth", 120);
		builder.AddAttribute (71, "CellDisplayTemplate", createdAtTemplate);
		builder.CloseComponent ();

		// Type
		builder.OpenComponent<DxGridDataColumn> (76);
		builder.AddComponentParameter (77, "FieldName", "ReadableType");
		builder.AddComponentParameter (78, "Caption", "Typ");
		builder.AddComponentParameter (79, "Width", "100");
		builder.AddComponentParameter (80, "MinWidth", 100);
		builder.CloseComponent ();

		// Path
		builder.OpenComponent<DxGridDataColumn> (82);
		builder.AddComponentParameter (83, "FieldName", "Hierarchy");
		builder.AddComponentParameter (84, "Caption", "Pfad");
		// Path and Name each take 50% while Deleted and Type have fixed widths. MinWidth stops
		// either column from shrinking below 150.
		builder.AddComponentParameter (85, "Width", "50%");
		builder.AddComponentParameter (86, "MinWidth", 150);
		builder.CloseComponent ();

		// Name
		builder.OpenComponent<DxGridDataColumn> (88);
		builder.AddComponentParameter (89, "FieldName", "UserReadableName");
		builder.AddComponentParameter (90, "Caption", "Name");
		builder.AddComponentParameter (91, "Width", "50%");
		builder.AddComponentParameter (92, "MinWidth", 150);
		builder.CloseComponent ();
	}

	#endregion -------------------------------------------------------------

}
