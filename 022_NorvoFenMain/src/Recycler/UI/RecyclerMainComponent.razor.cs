/*
 * Shows the project's recycle bin as a DevExpress grid, with a toolbar to restore an entry, delete
 * it for good, empty the bin, and switch between main items and all items. Each time the component
 * becomes visible, fillList loads the deleted items for the current project through a
 * RecyclerController and maps them to view models. updateUi then works out the toolbar's enabled
 * flags and show-all labels from the focused row, the list and the persisted show-all setting. The
 * restore, delete and empty handlers ask for confirmation in a SweetAlert message box and call the
 * controller. They then edit the local list in place and reload the grid instead of fetching the
 * list again. The render tree is built by hand, so new flag values reach the toolbar only after
 * StateHasChanged triggers a re-render.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.DependencyInjection;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Recycler.ViewControllers;
using NorvoFen.Main.Recycler.ViewControllers.Restore;
using NorvoFen.Main.Recycler.ViewModels;
using NorvoFen.Main.Recycler.ViewModels.Restore;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.MessageBoxes;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.Main.Recycler.UI;

/// <summary>
/// Visible, Modal, Swal, Toast and ShowCloseButton are not declared here and come through the base
/// class; all state below is per instance except the show-all preference.
/// </summary>
public sealed class RecyclerMainComponent : MainComponentRootPanelsBase
{
	[Inject]
	private MainFormContext Context { get; set; } = default!;
	[Parameter]
	public EventCallback WantCloseMe { get; set; }

	/// <summary>
	/// Null until the component first becomes visible and fillList runs; it is also the object
	/// handed to the grid's Data parameter, so handlers edit it in place and call grid.Reload.
	/// </summary>
	List<RecyclerDeletedItemViewModel>? recyclerDeletedItems;
	/// <summary>
	/// Set by the reference capture in BuildRenderTree and null before the first visible render,
	/// which is why every use goes through grid?.
	/// </summary>
	DxGrid? grid;
	/// <summary>
	/// The row that restore and delete act on; set by Grid_FocusedRowChanged and reset to null when
	/// the component becomes visible, after a successful restore and after emptying.
	/// </summary>
	RecyclerDeletedItemViewModel? focusedRowDataItem = null;
	/// <summary>
	/// Toolbar flags and labels are written only by updateUi and read by renderToolbarItems, so a
	/// change shows only after the next render.
	/// </summary>
	bool restoreItemsEnabled = false;
	bool deleteItemsEnabled = false;
	bool emptyItemsEnabled = false;
	bool showAllItemsEnabled;
	string? showAllText;
	string? showAllTooltip;
	string? showAllIconCssClass;

	/// <summary>
	/// Recomputes every toolbar flag and label from current state; call it after changing the
	/// focused row, the list or the show-all setting, and before StateHasChanged. Example: with no
	/// focused row and three items, restore and delete are disabled and empty is enabled; with zero
	/// items, empty is disabled too.
	/// </summary>
	private void updateUi()
	{
		restoreItemsEnabled = focusedRowDataItem != null;
		deleteItemsEnabled = focusedRowDataItem != null;
		emptyItemsEnabled = recyclerDeletedItems != null && recyclerDeletedItems.Count > 0;
		// The show-all toggle stays available even on an empty list.
		showAllItemsEnabled = true;
		// Reads the persisted setting, so the label names the mode a click switches to, the
		// opposite of what the list currently shows.
		if (WantShowAllItems)
		{
			showAllText = "Nur Hauptelemente anzeigen";
			showAllTooltip = "Alle Elemente werden angezeigt. Klicken Sie hier, um nur Hauptelemente anzuzeigen.";
			showAllIconCssClass = "bi bi-eye-slash";
		}
		else
		{
			showAllText = "Alle Elemente anzeigen";
			showAllTooltip = "Nur Hauptelemente werden angezeigt. Klicken Sie hier, um alle Elemente anzuzeigen.";
			showAllIconCssClass = "bi bi-eye";
		}
	}

	/// <summary>
	/// Refreshes the flags when parameters arrive but does not reload the list; loading happens
	/// only in OnVisibilityChanged.
	/// </summary>
	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();
		updateUi();
		await InvokeAsync(StateHasChanged);
	}

	protected override async Task OnVisibilityChanged()
	{
		await base.OnVisibilityChanged();
		// Work is done only on becoming visible; hiding leaves the list and focus as they are.
		if (Visible)
		{
			// The focused item belongs to the previous list, which fillList replaces.
			focusedRowDataItem = null;
			await fillList();
			updateUi();
			await InvokeAsync(StateHasChanged);
		}
	}

	/// <summary>
	/// Loads the deleted items from a new RecyclerController bound to the current project, filtered
	/// by the show-all setting, and replaces recyclerDeletedItems with a new list. The grid picks
	/// up the new reference on the next render. No asynchronous work is done; the final await only
	/// satisfies the async signature.
	/// </summary>
	private async Task fillList()
	{
		var modelList = new RecyclerController(MainHost.Instance.Project).GetDeletedItems(WantShowAllItems);
		var viewModels = modelList.Select(ViewControllers.RecyclerViewModelHelper.GetViewModel);
		recyclerDeletedItems = viewModels.ToList();
		await Task.CompletedTask;
	}

	/// <summary>
	/// Static and backed by persistent storage under the key Recycler.ShowAllItems, so the choice
	/// outlives this component instance and is shared by all instances. Each get reads storage
	/// again and converts the stored value with ConvertHelper.ToBoolean.
	/// </summary>
	private static bool WantShowAllItems
	{
		get => ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue("Recycler.ShowAllItems"));
		set => PersistanceHelper.SaveValue("Recycler.ShowAllItems", value);
	}

	/// <summary>
	/// Raises the parent's callback; what closing means is up to the parent.
	/// </summary>
	private async Task CloseMe() => await WantCloseMe.InvokeAsync();
	private void Grid_FocusedRowChanged(GridFocusedRowChangedEventArgs e)
	{
		// The as cast yields null for a missing or foreign data item, which disables restore and
		// delete in updateUi.
		var dataItem = e.DataItem as RecyclerDeletedItemViewModel;
		focusedRowDataItem = dataItem;
		updateUi();
		// The handler is synchronous, so the re-render is queued and its task discarded.
		_ = InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// Restores the focused entry after a Yes/No confirmation whose default is the second button,
	/// No.
	/// </summary>
	async Task RestoreItem_Click(ToolbarItemClickEventArgs e)
	{
		if (focusedRowDataItem == null) return;
		var messageBoxInformation = new MessageBoxComponentInformation
		{
			Text = "Möchten Sie den Eintrag wirklich wiederherstellen?",
			Buttons = MessageBoxButtons.YesNo,
			Icon = MessageBoxIcon.Question,
			DefaultButton = MessageBoxDefaultButton.Button2,
			Presentation = MessageBoxPresentation.SweetAlert,
			SweetAlertTarget = ".RecyclerMainComponent",
		};
		messageBoxInformation.SetButtonText(DialogResult.Yes, "Eintrag wiederherstellen");
		messageBoxInformation.SetButtonText(DialogResult.No, "Abbrechen");
		MessageBoxComponentResult messageBoxResult = await MessageBoxComponentHelper.ShowMessageBox(Modal, Swal, messageBoxInformation);
		if (messageBoxResult.Result != DialogResult.Yes) return;
		// The recycle bin record is removed only after TryRestore succeeds, so a failed restore
		// leaves the entry in the list.
		var restoreHelper = new RecyclerRestoreHelper(MainHost.Instance.Project);
		BaseRestoreResult result = restoreHelper.TryRestore(focusedRowDataItem.Model);
		if (result.Success)
		{
			// Order matters: the record is deleted in the project, then the same view model is
			// removed from the local list, and focus is cleared before updateUi so restore and
			// delete turn off.
			new RecyclerController(MainHost.Instance.Project).DeleteDeletedItem(focusedRowDataItem.Model);
			recyclerDeletedItems?.Remove(focusedRowDataItem);
			focusedRowDataItem = null;
			updateUi();
			grid?.Reload();
			Toast.ShowSuccess("Element wurde erfolgreich wiederhergestellt.");
			await InvokeAsync(StateHasChanged);
		}
		else
		{
			var errorMessageBoxInformation = new MessageBoxComponentInformation
			{
				Text = result.Message,
				Buttons = MessageBoxButtons.OK,
				Icon = MessageBoxIcon.Information,
				DefaultButton = MessageBoxDefaultButton.Button1,
				Presentation = MessageBoxPresentation.SweetAlert,
				SweetAlertTarget = ".RecyclerMainComponent",
			};
			await MessageBoxComponentHelper.ShowMessageBox(Modal, Swal, errorMessageBoxInformation);
			// On failure the entry stays in the bin, and its model is put on the clipboard after
			// the user dismisses the message.
			RecyclerClipboardController.PutOnClipboard(focusedRowDataItem.Model);
		}
	}

	/// <summary>
	/// Permanently deletes the focused entry after a confirmation; unlike restore, it goes straight
	/// to the controller with no restore attempt.
	/// </summary>
	async Task DeleteItem_Click(ToolbarItemClickEventArgs e)
	{
		if (focusedRowDataItem == null) return;
		var messageBoxInformation = new MessageBoxComponentInformation
		{
			Text = "Möchten Sie den Eintrag wirklich endgültig löschen?",
			Buttons = MessageBoxButtons.YesNo,
			Icon = MessageBoxIcon.Question,
			DefaultButton = MessageBoxDefaultButton.Button2,
			Presentation = MessageBoxPresentation.SweetAlert,
			SweetAlertTarget = ".RecyclerMainComponent",
		};
		messageBoxInformation.SetButtonText(DialogResult.Yes, "Eintrag löschen");
		messageBoxInformation.SetButtonText(DialogResult.No, "Abbrechen");
		MessageBoxComponentResult messageBoxResult = await MessageBoxComponentHelper.ShowMessageBox(Modal, Swal, messageBoxInformation);
		if (messageBoxResult.Result != DialogResult.Yes) return;
		new RecyclerController(MainHost.Instance.Project).DeleteDeletedItem(focusedRowDataItem.Model);
		recyclerDeletedItems?.Remove(focusedRowDataItem);
		grid?.Reload();
		Toast.ShowSuccess("Eintrag wurde erfolgreich gelöscht.");
		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// No focused row is needed; updateUi enables this toolbar item only when the list has entries.
	/// </summary>
	async Task EmptyItems_Click(ToolbarItemClickEventArgs e)
	{
		var messageBoxInformation = new MessageBoxComponentInformation
		{
			Text = "Möchten Sie wirklich alle Einträge endgültig löschen?",
			Buttons = MessageBoxButtons.YesNo,
			Icon = MessageBoxIcon.Question,
			DefaultButton = MessageBoxDefaultButton.Button2,
			Presentation = MessageBoxPresentation.SweetAlert,
			SweetAlertTarget = ".RecyclerMainComponent",
		};
		messageBoxInformation.SetButtonText(DialogResult.Yes, "Alle Einträge löschen");
		messageBoxInformation.SetButtonText(DialogResult.No, "Abbrechen");
		MessageBoxComponentResult messageBoxResult = await MessageBoxComponentHelper.ShowMessageBox(Modal, Swal, messageBoxInformation);
		if (messageBoxResult.Result != DialogResult.Yes) return;
		new RecyclerController(MainHost.Instance.Project).DeleteAllDeletedItem();
		// Clearing in place keeps the grid's data reference; the focused row is cleared as well.
		recyclerDeletedItems?.Clear();
		focusedRowDataItem = null;
		updateUi();
		grid?.Reload();
		Toast.ShowSuccess("Papierkorb wurde erfolgreich geleert.");
		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// Flips the persisted setting first so that fillList and updateUi both see the new value;
	/// fillList builds a new list from the project instead of filtering the current one.
	/// </summary>
	async Task ShowAllItems_Click(ToolbarItemClickEventArgs obj)
	{
		WantShowAllItems = !WantShowAllItems;
		await fillList();
		updateUi();
		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// Builds the markup by hand. The sequence numbers are fixed literals so Blazor can match
	/// elements between renders, and they must stay unique and in order when elements are added.
	/// Nothing is rendered while the component is hidden.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		if (!Visible) return;

		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "id", "zp-settings");
		builder.AddAttribute(2, "class", "RecyclerMainComponent");

		builder.OpenElement(3, "div");
		builder.AddAttribute(4, "id", "zp-breadcrumb");
		builder.OpenElement(5, "div");
		// When ShowCloseButton is false, sequence numbers 6 to 10 are skipped, which Blazor's
		// diffing allows.
		if (ShowCloseButton)
		{
			builder.OpenElement(6, "a");
			builder.AddAttribute(7, "class", "zp-close");
			builder.AddAttribute(8, "data-testid", "zp-main-close");
			builder.AddAttribute(9, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, CloseMe));
			builder.AddMarkupContent(10, "<i class=\"bi bi-x-lg\"></i>");
			builder.CloseElement();
		}
		builder.AddMarkupContent(11, "<span>Papierkorb</span>");
		builder.CloseElement();
		builder.CloseElement();

		builder.OpenElement(12, "div");
		builder.AddAttribute(13, "id", "zp-content");
		builder.AddAttribute(14, "class", "zp-scrollbar");
		builder.OpenElement(15, "div");
		builder.AddAttribute(16, "class", "d-flex flex-column h-100");
		builder.AddMarkupContent(17, "<div><h1>Hier finden Sie gelöschte Elemente und können sie wiederherstellen</h1></div>");
		builder.OpenElement(18, "div");
		builder.AddAttribute(19, "class", "flex-grow-1 h-100");
		builder.OpenElement(20, "div");
		builder.AddAttribute(21, "class", "zp-grid pt-3 zp-calc-height");
		builder.AddAttribute(22, "style", "--zp-calc-height: 50px");

		// The grid gets the list reference itself; handlers change that list and call Reload
		// instead of passing a new Data value.
		builder.OpenComponent<DxGrid>(23);
		builder.AddComponentParameter(24, "CssClass", "h-100");
		builder.AddComponentParameter(25, "VirtualScrollingEnabled", true);
		builder.AddComponentParameter(26, "Data", recyclerDeletedItems);
		builder.AddComponentParameter(27, "FocusedRowEnabled", true);
		builder.AddComponentParameter(28, "FocusedRowChanged", EventCallback.Factory.Create<GridFocusedRowChangedEventArgs>(this, Grid_FocusedRowChanged));
		builder.AddComponentParameter(29, "ShowSearchBox", false);
		builder.AddComponentParameter(30, "AllowGroup", false);
		builder.AddComponentParameter(31, "ShowGroupPanel", false);
		builder.AddComponentParameter(32, "PageSize", 100);
		builder.AddComponentParameter(33, "ColumnResizeMode", GridColumnResizeMode.NextColumn);
		builder.AddComponentParameter(34, "TextWrapEnabled", false);
		builder.AddComponentParameter(35, "HighlightRowOnHover", true);
		// The toolbar template ignores its context and renders the same fragment each time,
		// reading the current toolbar flags.
		builder.AddAttribute(36, "ToolbarTemplate", (RenderFragment<GridToolbarTemplateContext>)(_ => renderToolbar));
		builder.AddAttribute(37, "Columns", (RenderFragment)renderColumns);
		// Shows the helper's empty-grid message, computed from the grid instance in the template
		// context.
		builder.AddAttribute(38, "EmptyDataAreaTemplate", (RenderFragment<GridEmptyDataAreaTemplateContext>)(context => emptyBuilder =>
		{
			emptyBuilder.OpenElement(0, "span");
			emptyBuilder.AddContent(1, DxGridHelper.GetEmptyDataAreaMessage<RecyclerDeletedItemViewModel>(context.Grid));
			emptyBuilder.CloseElement();
		}));
		// Captures the grid instance for the Reload calls in the handlers.
		builder.AddComponentReferenceCapture(39, value => grid = (DxGrid)value);
		builder.CloseComponent();

		// These five closes match the divs opened with sequence 20, 18, 15 and 12, and finally the
		// outer div 0; the breadcrumb divs 5 and 3 were closed above.
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();
	}

	/// <summary>
	/// Wraps the items in a plain-styled toolbar; sequence numbers restart at 0 because this
	/// fragment has its own builder.
	/// </summary>
	private void renderToolbar(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DxToolbar>(0);
		builder.AddComponentParameter(1, "ItemRenderStyleMode", ToolbarRenderStyleMode.Plain);
		builder.AddAttribute(2, "ChildContent", (RenderFragment)renderToolbarItems);
		builder.CloseComponent();
	}

	/// <summary>
	/// Renders four items in this order: restore, delete, empty and the show-all toggle. Each
	/// Enabled value is the flag updateUi last computed.
	/// </summary>
	private void renderToolbarItems(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DxToolbarItem>(0);
		builder.AddComponentParameter(1, "Text", "Wiederherstellen");
		builder.AddComponentParameter(2, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, RestoreItem_Click));
		builder.AddComponentParameter(3, "IconCssClass", "bi bi-arrow-counterclockwise");
		builder.AddComponentParameter(4, "Enabled", restoreItemsEnabled);
		builder.CloseComponent();

		builder.OpenComponent<DxToolbarItem>(5);
		builder.AddComponentParameter(6, "Text", "Löschen");
		builder.AddComponentParameter(7, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, DeleteItem_Click));
		builder.AddComponentParameter(8, "IconCssClass", "bi bi-x");
		builder.AddComponentParameter(9, "Enabled", deleteItemsEnabled);
		// BeginGroup starts a new group at delete, setting it apart from restore; the show-all
		// toggle below starts another.
		builder.AddComponentParameter(10, "BeginGroup", true);
		builder.CloseComponent();

		builder.OpenComponent<DxToolbarItem>(11);
		builder.AddComponentParameter(12, "Text", "Papierkorb leeren");
		builder.AddComponentParameter(13, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, EmptyItems_Click));
		builder.AddComponentParameter(14, "IconCssClass", "bi bi-trash");
		builder.AddComponentParameter(15, "Enabled", emptyItemsEnabled);
		builder.CloseComponent();

		builder.OpenComponent<DxToolbarItem>(16);
		// Text, tooltip and icon follow the current show-all mode as set in updateUi.
		builder.AddComponentParameter(17, "Text", showAllText);
		builder.AddComponentParameter(18, "Tooltip", showAllTooltip);
		builder.AddComponentParameter(19, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, ShowAllItems_Click));
		builder.AddComponentParameter(20, "IconCssClass", showAllIconCssClass);
		builder.AddComponentParameter(21, "Enabled", showAllItemsEnabled);
		builder.AddComponentParameter(22, "BeginGroup", true);
		builder.CloseComponent();
	}

	/// <summary>
	/// Defines four columns bound by field name; each name must match a property of
	/// RecyclerDeletedItemViewModel.
	/// </summary>
	private void renderColumns(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DxGridDataColumn>(0);
		builder.AddComponentParameter(1, "FieldName", "CreatedAt");
		// CreatedAt is sorted descending, so the most recent entries come first.
		builder.AddComponentParameter(2, "SortIndex", 1);
		builder.AddComponentParameter(3, "SortOrder", GridColumnSortOrder.Descending);
		builder.AddComponentParameter(4, "Caption", "Gelöscht");
		builder.AddComponentParameter(5, "Width", "120");
		builder.AddComponentParameter(6, "MinWidth", 120);
		builder.AddAttribute(7, "CellDisplayTemplate", (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(context => cellBuilder =>
		{
			// The direct cast assumes each row is a RecyclerDeletedItemViewModel, which holds
			// because the grid's data is recyclerDeletedItems.
			var item = (RecyclerDeletedItemViewModel)context.DataItem;
			cellBuilder.OpenElement(0, "span");
			// The cell shows the relative CreatedAgo text, with the exact time as a tooltip in
			// day.month.year hour:minute form on a 24-hour clock.
			cellBuilder.AddAttribute(1, "title", item.CreatedAt.ToString("dd.MM.yyyy HH:mm"));
			cellBuilder.AddContent(2, item.CreatedAgo);
			cellBuilder.CloseElement();
		}));
		builder.CloseComponent();

		builder.OpenComponent<DxGridDataColumn>(8);
		builder.AddComponentParameter(9, "FieldName", "ReadableType");
		builder.AddComponentParameter(10, "Caption", "Typ");
		builder.AddComponentParameter(11, "Width", "100");
		builder.AddComponentParameter(12, "MinWidth", 100);
		builder.CloseComponent();

		builder.OpenComponent<DxGridDataColumn>(13);
		builder.AddComponentParameter(14, "FieldName", "Hierarchy");
		builder.AddComponentParameter(15, "Caption", "Pfad");
		// Path and name take 50% each of the width; the first two columns have fixed widths, and
		// these two cannot shrink below 150.
		builder.AddComponentParameter(16, "Width", "50%");
		builder.AddComponentParameter(17, "MinWidth", 150);
		builder.CloseComponent();

		builder.OpenComponent<DxGridDataColumn>(18);
		builder.AddComponentParameter(19, "FieldName", "UserReadableName");
		builder.AddComponentParameter(20, "Caption", "Name");
		builder.AddComponentParameter(21, "Width", "50%");
		builder.AddComponentParameter(22, "MinWidth", 150);
		builder.CloseComponent();
	}
}
