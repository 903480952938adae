/*
 * Shows a shop's payment methods for one legal entity in a DevExpress grid, either embedded in
 * another page or inside a modal popup. Rows come from a new ShopPaymentMethodsEditCoordinator
 * each time, and each create, edit, toggle or delete goes through that coordinator or a child
 * dialog. After each successful change the component sets a saved-changes flag, notifies the
 * parent, reloads the rows and re-selects the affected one. The grid row is then focused after the
 * next render. Closing returns an Ok result only when something was saved, and is guarded so it
 * runs once across the buttons, the popup's Closed event and disposal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shop.UI.Common;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.Main.UI.Shared;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

namespace NorvoFen.Main.Shop.UI.PaymentMethods;

public sealed partial class ShopPaymentMethodsComponent : RalvenorComponentBase, IAsyncDisposable
{
	/// <summary>
	/// Entry for the "Neu" submenu: Name is the enum description upper-cased, and Value is the type
	/// passed to NewPaymentMethodAsync.
	/// </summary>
	private sealed record PaymentMethodTypeOption(string Name, ShopPaymentMethod Value);

	/// <summary>
	/// Grid data source. It is replaced as a whole by fillPaymentMethods and never edited in place.
	/// </summary>
	private List<ShopPaymentMethodsComponentRow> paymentMethods = new();

	private DxGrid? grid;
	private Exception? loadException;
	/// <summary>
	/// Set by CloseAsync before it does anything else, so OnPopupClosed and DisposeAsync do not
	/// close the modal a second time.
	/// </summary>
	private bool didOkOrCancel;
	private bool initialized;
	/// <summary>
	/// Stays true once any change was persisted, and picks the Ok-versus-cancel result in
	/// CloseAsync.
	/// </summary>
	private bool hasSavedChanges;
	private bool isSaving;
	/// <summary>
	/// Set by fillPaymentMethods and consumed once in OnAfterRenderAsync, because the grid shows
	/// the new rows only after rendering.
	/// </summary>
	private bool focusSelectedAfterRender;

	/// <summary>
	/// Two-way bound to the grid's SelectedDataItems and the source of selectedRows, so the
	/// toolbar's enabled states follow the grid's multi-selection.
	/// </summary>
	private IReadOnlyList<object> selectedPaymentMethodItems = Array.Empty<object>();
	private ShopPaymentMethodsComponentRow? selectedPaymentMethod;

	[CascadingParameter]
	private BlazoredModalInstance? BlazoredModal { get; set; }

	[Inject]
	private IModalService Modal { get; set; } = default!;

	[Parameter]
	public ShopLegalEntityModel? LegalEntity { get; set; }

	[Parameter]
	public ShopPaymentMethodModel? InitialPaymentMethod { get; set; }

	[Parameter]
	public string? Caption { get; set; }

	[Parameter]
	public bool Embedded { get; set; }

	[Parameter]
	public EventCallback OnSavedChanges { get; set; }

	/// <summary>
	/// Read on every access and throws when the host has no shop context, so any load or action
	/// fails with that message instead of a null reference.
	/// </summary>
	private ShopContext shopContext => MainHost.Instance.ShopContext ?? throw new InvalidOperationException("Es ist kein Shop-Kontext verfügbar.");
	/// <summary>
	/// Resolves the default legal entity on first use when none was passed, and stores it back into
	/// the parameter so later reads reuse it.
	/// </summary>
	private ShopLegalEntityModel legalEntity => LegalEntity ?? (LegalEntity = new ShopLegalEntityController(shopContext).GetDefaultEntity());
	/// <summary>
	/// Each access builds a new coordinator over the current shop context; nothing is kept between
	/// calls.
	/// </summary>
	private ShopPaymentMethodsEditCoordinator coordinator => new(shopContext);
	private string popupCaption => Caption ?? "Zahlungsarten";
	/// <summary>
	/// Edit needs exactly one selected row, while delete and toggle accept any number above zero;
	/// all three are off while isSaving is set.
	/// </summary>
	private bool canEdit => selectedRows.Count == 1 && !isSaving;
	private bool canDelete => selectedRows.Count > 0 && !isSaving;
	private bool canToggleActive => selectedRows.Count > 0 && !isSaving;

	/// <summary>
	/// Uses the grid's selected items filtered to row objects; only when that list is null does it
	/// fall back to the single selectedPaymentMethod, or to an empty list.
	/// </summary>
	private IReadOnlyList<ShopPaymentMethodsComponentRow> selectedRows =>
		selectedPaymentMethodItems?.OfType<ShopPaymentMethodsComponentRow>().ToList() ??
		(selectedPaymentMethod == null ? new List<ShopPaymentMethodsComponentRow>() : [selectedPaymentMethod]);

	/// <summary>
	/// Recomputed from the coordinator on each access, so the "Neu" button's enabled state and its
	/// submenu reflect the entity's current methods.
	/// </summary>
	private IReadOnlyList<PaymentMethodTypeOption> availableNewTypeOptions => coordinator
		.GetAvailableNewTypes(legalEntity)
		.Select(type => new PaymentMethodTypeOption(type.GetEnumDescription()?.ToUpper(), type))
		.ToArray();

	protected override void OnParametersSet()
	{
		base.OnParametersSet();

		// Parameters can be set again on each parent render, so the list is loaded only the first
		// time and later parameter changes do not reload it.
		if (initialized)
		{
			return;
		}

		initialized = true;

		try
		{
			fillPaymentMethods(InitialPaymentMethod);
		}
		catch (Exception ex)
		{
			// The error is kept rather than thrown, and paymentMethodsContent then renders an
			// error panel in place of the grid.
			loadException = ex;
		}
	}

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		await base.OnAfterRenderAsync(firstRender);

		if (!focusSelectedAfterRender)
		{
			return;
		}

		// The flag is cleared before focusing so a render caused by the focus change does not
		// repeat it.
		focusSelectedAfterRender = false;
		focusSelectedRow();
	}

	/// <summary>
	/// Reloads all rows and picks the selection. With no preferred model it keeps the previous row
	/// by key, falling back to the first row. For example, rows A, B, C with B selected keep B; if
	/// B was deleted, A is chosen. With a preferred model it matches by reference or Id.
	/// </summary>
	private void fillPaymentMethods(ShopPaymentMethodModel? preferredModel = null)
	{
		paymentMethods = coordinator
			.Load(legalEntity)
			.Select(viewModel => new ShopPaymentMethodsComponentRow(viewModel))
			.ToList();

		selectedPaymentMethod =
			preferredModel is null
				? paymentMethods.FirstOrDefault(row => row.Key == selectedPaymentMethod?.Key) ?? paymentMethods.FirstOrDefault()
				: paymentMethods.FirstOrDefault(row => ReferenceEquals(row.ViewModel.Model, preferredModel) || row.ViewModel.Model.Id == preferredModel.Id);

		// Covers a preferred model that is not in the reloaded list, and an empty previous
		// selection; with no rows at all the selection stays null.
		if (selectedPaymentMethod == null)
		{
			selectedPaymentMethod = paymentMethods.FirstOrDefault();
		}

		// Collapses any multi-selection to the chosen row, so the grid and selectedRows agree
		// after every reload.
		selectedPaymentMethodItems = selectedPaymentMethod != null ? new object[] { selectedPaymentMethod } : Array.Empty<object>();
		focusSelectedAfterRender = selectedPaymentMethod != null;
	}

	private async Task OnFocusedRowChanged(GridFocusedRowChangedEventArgs args)
	{
		if (args.DataItem is not ShopPaymentMethodsComponentRow row)
		{
			return;
		}

		// When focus lands on the already selected row, for example after focusSelectedRow, the
		// existing multi-row selection is left intact.
		if (row.Key == selectedPaymentMethod?.Key)
		{
			return;
		}

		selectedPaymentMethod = row;
		// Moving focus to another row replaces the whole selection with that single row.
		selectedPaymentMethodItems = new object[] { row };

		await InvokeAsync(StateHasChanged);
	}

	private async Task OnPaymentMethodRowDoubleClick(GridRowClickEventArgs args)
	{
		if (args.Grid.GetDataItem(args.VisibleIndex) is not ShopPaymentMethodsComponentRow row)
		{
			return;
		}

		// The clicked row replaces the selection because EditSelectedPaymentMethodAsync edits the
		// first entry of selectedRows.
		selectedPaymentMethod = row;
		selectedPaymentMethodItems = new object[] { row };

		await EditSelectedPaymentMethodAsync();
	}

	private async Task NewPaymentMethodAsync(ShopPaymentMethod type)
	{
		// The coordinator builds the unsaved model. It is passed to the dialog and afterwards used
		// as the preferred model, so the reload can find it by reference or Id.
		var model = coordinator.Create(legalEntity, type);

		var result = await ShopPaymentMethodComponentHelper.ShowShopPaymentMethodComponent(
			Modal,
			legalEntity,
			model,
			isNewModel: true,
			caption: "Zahlungsart anlegen");

		// A null result or unsaved dialog leaves the list as it is; only a save marks changes and
		// reloads.
		if (result?.SavedChanges == true)
		{
			await markSavedChangesAsync();
			fillPaymentMethods(model);
		}

		await InvokeAsync(StateHasChanged);
	}

	private async Task EditSelectedPaymentMethodAsync()
	{
		// With several rows selected only the first is edited, though canEdit keeps the button
		// disabled in that case.
		var row = selectedRows.FirstOrDefault();

		if (row == null)
		{
			return;
		}

		var result = await ShopPaymentMethodComponentHelper.ShowShopPaymentMethodComponent(
			Modal,
			legalEntity,
			row.ViewModel.Model,
			isNewModel: false,
			caption: "Zahlungsart bearbeiten");

		if (result?.SavedChanges == true)
		{
			await markSavedChangesAsync();
			// The same model instance is the preferred row, keeping the edited method selected
			// after reloading.
			fillPaymentMethods(row.ViewModel.Model);
		}

		await InvokeAsync(StateHasChanged);
	}

	private async Task SaveAndCloseAsync()
	{
		// The OK button only closes; changes were already persisted by each action, and CloseAsync
		// reports them via hasSavedChanges.
		await CloseAsync();
	}

	private async Task DeleteSelectedAsync()
	{
		var rows = selectedRows;

		if (rows.Count == 0)
		{
			return;
		}

		// The text switches between singular and plural by row count, and Button2 (No) is the
		// default answer.
		var result = await MessageBoxComponentHelper.ShowMessageBox(
			Modal,
			Swal,
			new MessageBoxComponentInformation
			{
				Text = rows.Count == 1
					? "Möchten Sie die Zahlungsart wirklich endgültig löschen?"
					: "Möchten Sie die Zahlungsarten wirklich endgültig löschen?",
				Caption = RuntimeBaseConfiguration.ApplicationTitle,
				Buttons = System.Windows.Forms.MessageBoxButtons.YesNo,
				Icon = System.Windows.Forms.MessageBoxIcon.Question,
				DefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button2
			});

		if (result.Result != System.Windows.Forms.DialogResult.Yes)
		{
			return;
		}

		try
		{
			// All selected view models go to the coordinator in one call. If it throws, the
			// exception is reported, the list is not reloaded and the saved flag is not set.
			coordinator.Delete(legalEntity, rows.Select(row => row.ViewModel));

			await markSavedChangesAsync();
			// No preferred model is passed because the deleted rows are gone; selection falls back
			// by key or to the first row.
			fillPaymentMethods();
		}
		catch (Exception ex)
		{
			MainHost.Instance.NotifyAboutException(ex);
		}

		await InvokeAsync(StateHasChanged);
	}

	private async Task ToggleActiveSelectedAsync()
	{
		var rows = selectedRows;

		if (rows.Count == 0)
		{
			return;
		}

		try
		{
			// Every selected row is handed over, and afterwards the selection collapses to the
			// first of them.
			coordinator.ToggleActive(rows.Select(row => row.ViewModel));

			await markSavedChangesAsync();
			fillPaymentMethods(rows.First().ViewModel.Model);
		}
		catch (Exception ex)
		{
			MainHost.Instance.NotifyAboutException(ex);
		}

		await InvokeAsync(StateHasChanged);
	}

	private void focusSelectedRow()
	{
		// The grid reference is captured during rendering, so it is null before the first render
		// and this becomes a no-op.
		if (grid == null || selectedPaymentMethod == null)
		{
			return;
		}

		var index = -1;

		// Scans visible rows for the selected key; if none matches, index stays -1 and focus is
		// left unchanged.
		for (var visibleIndex = 0; visibleIndex < grid.GetVisibleRowCount(); visibleIndex++)
		{
			if (grid.GetDataItem(visibleIndex) is ShopPaymentMethodsComponentRow row && row.Key == selectedPaymentMethod.Key)
			{
				index = visibleIndex;
				break;
			}
		}

		if (index >= 0)
		{
			grid.SetFocusedRowIndex(index);
		}
	}

	private async Task CloseAsync()
	{
		didOkOrCancel = true;

		// Embedded instances and instances without a cascading modal instance only record the
		// flag, because no modal exists to close.
		if (Embedded || BlazoredModal == null)
		{
			return;
		}

		// Both OK and Abbrechen reach here, so the result depends only on whether anything was
		// saved, not on which button was pressed.
		if (hasSavedChanges)
		{
			await BlazoredModal.CloseAsync(ModalResult.Ok(new ShopPaymentMethodsComponentResult
			{
				SavedChanges = true
			}));
		}
		else
		{
			await BlazoredModal.SafeCancelAsync();
		}
	}

	private async Task OnPopupClosed()
	{
		// Handles closing via the header close button, which bypasses the footer buttons.
		if (!didOkOrCancel)
		{
			await CloseAsync();
		}
	}

	public async ValueTask DisposeAsync()
	{
		// A popup instance disposed without an explicit close still resolves its modal, with the
		// saved-changes result if any.
		if (!Embedded && !didOkOrCancel)
		{
			await CloseAsync();
		}
	}

	private async Task markSavedChangesAsync()
	{
		// The flag is set before notifying the parent, so a later close reports the change even if
		// the callback throws.
		hasSavedChanges = true;

		if (OnSavedChanges.HasDelegate)
		{
			await OnSavedChanges.InvokeAsync();
		}
	}

	/// <summary>
	/// Shared markup used directly when embedded and inside the popup body otherwise. Sequence
	/// numbers are fixed literals, which Blazor needs for diffing, and must stay unique within each
	/// builder.
	/// </summary>
	private RenderFragment paymentMethodsContent =>
		builder =>
		{
			// A load error replaces the whole toolbar and grid, so no actions are available in
			// that state.
			if (loadException != null)
			{
				builder.OpenComponent<WizardFinishedErrorState>(100);
				builder.AddComponentParameter(101, "Title", "Zahlungsarten konnten nicht geladen werden");
				builder.AddComponentParameter(102, "Message", loadException.GetMessageIntelligent());
				builder.AddComponentParameter(103, "Details", loadException.ToString());
				builder.CloseComponent();

				return;
			}

			builder.OpenElement(104, "div");
			builder.AddAttribute(105, "class", "zp-shop-payment-methods-root");

			builder.OpenElement(106, "div");
			builder.AddAttribute(107, "class", "zp-shop-payment-methods-list");

			builder.OpenElement(108, "div");
			builder.AddAttribute(109, "class", "zp-shop-payment-methods-toolbar");

			builder.OpenComponent<DxToolbar>(110);
			builder.AddComponentParameter(111, "ItemRenderStyleMode", ToolbarRenderStyleMode.Plain);
			builder.AddComponentParameter(112, "ChildContent", (RenderFragment)(toolbar =>
			{
				toolbar.OpenComponent<DxToolbarItem>(113);
				toolbar.AddComponentParameter(114, "Text", "Neu");
				toolbar.AddComponentParameter(115, "IconCssClass", "bi bi-plus");
				// Reading availableNewTypeOptions here and in the submenu asks the coordinator
				// twice per render.
				toolbar.AddComponentParameter(116, "Enabled", availableNewTypeOptions.Count > 0);
				toolbar.AddComponentParameter(117, "Items", (RenderFragment)(items =>
				{
					foreach (var option in availableNewTypeOptions)
					{
						items.OpenComponent<DxToolbarItem>(118);
						items.AddComponentParameter(119, "Text", option.Name);
						items.AddComponentParameter(120, "Click",
							EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, async _ => await NewPaymentMethodAsync(option.Value)));
						items.CloseComponent();
					}
				}));
				toolbar.CloseComponent();

				toolbar.OpenComponent<DxToolbarItem>(121);
				toolbar.AddComponentParameter(122, "Text", "Bearbeiten");
				toolbar.AddComponentParameter(123, "IconCssClass", "bi bi-pencil");
				toolbar.AddComponentParameter(124, "Enabled", canEdit);
				toolbar.AddComponentParameter(125, "Click",
					EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, async _ => await EditSelectedPaymentMethodAsync()));
				toolbar.CloseComponent();

				toolbar.OpenComponent<DxToolbarItem>(126);
				toolbar.AddComponentParameter(127, "Text", "Aktiv/Inaktiv");
				toolbar.AddComponentParameter(128, "IconCssClass", "bi bi-toggle-on");
				toolbar.AddComponentParameter(129, "Enabled", canToggleActive);
				toolbar.AddComponentParameter(130, "Click",
					EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, async _ => await ToggleActiveSelectedAsync()));
				toolbar.CloseComponent();

				toolbar.OpenComponent<DxToolbarItem>(131);
				toolbar.AddComponentParameter(132, "Text", "Löschen");
				toolbar.AddComponentParameter(133, "IconCssClass", "bi bi-trash");
				toolbar.AddComponentParameter(134, "BeginGroup", true);
				toolbar.AddComponentParameter(135, "Enabled", canDelete);
				toolbar.AddComponentParameter(136, "Click",
					EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, async _ => await DeleteSelectedAsync()));
				toolbar.CloseComponent();
			}));
			builder.CloseComponent();

			builder.CloseElement();

			builder.OpenComponent<DxGrid>(137);
			builder.AddComponentParameter(138, "CssClass", "zp-shop-payment-methods-grid");
			builder.AddComponentParameter(139, "VirtualScrollingEnabled", true);
			builder.AddComponentParameter(140, "Data", paymentMethods);
			builder.AddComponentParameter(141, "FocusedRowEnabled", true);
			builder.AddComponentParameter(142, "FocusedRowChanged",
				EventCallback.Factory.Create<GridFocusedRowChangedEventArgs>(this, OnFocusedRowChanged));
			builder.AddComponentParameter(143, "RowDoubleClick",
				EventCallback.Factory.Create<GridRowClickEventArgs>(this, OnPaymentMethodRowDoubleClick));
			builder.AddComponentParameter(144, "AllowSelectRowByClick", true);
			builder.AddComponentParameter(145, "SelectionMode", GridSelectionMode.Multiple);
			// "Key" must match the row's Key property, which the selection and focus logic compare
			// by.
			builder.AddComponentParameter(146, "KeyFieldName", "Key");
			builder.AddComponentParameter(147, "SearchTextParseMode", GridSearchTextParseMode.ExactMatch);
			builder.AddComponentParameter(148, "ColumnResizeMode", GridColumnResizeMode.NextColumn);
			builder.AddComponentParameter(149, "HighlightRowOnHover", true);
			builder.AddComponentParameter(150, "TextWrapEnabled", false);
			builder.AddComponentParameter(151, "SelectedDataItems", selectedPaymentMethodItems);
			builder.AddComponentParameter(152, "SelectedDataItemsChanged",
				EventCallback.Factory.Create<IReadOnlyList<object>>(this, (Action<IReadOnlyList<object>>)(values => selectedPaymentMethodItems = values)));
			builder.AddComponentParameter(153, "Columns", (RenderFragment)(columns =>
			{
				columns.OpenComponent<DxGridSelectionColumn>(154);
				columns.AddComponentParameter(155, "Width", "32");
				columns.AddComponentParameter(156, "MinWidth", 32);
				columns.AddComponentParameter(157, "AllowReorder", (bool?)false);
				columns.AddComponentParameter(158, "AllowSelectAll", true);
				columns.CloseComponent();

				columns.OpenComponent<DxGridDataColumn>(159);
				columns.AddComponentParameter(160, "FieldName", "IsActive");
				columns.AddComponentParameter(161, "Caption", "Aktiv");
				columns.AddComponentParameter(162, "Width", "54");
				columns.AddComponentParameter(163, "MinWidth", 54);
				columns.AddComponentParameter(164, "AllowGroup", (bool?)false);
				columns.CloseComponent();

				columns.OpenComponent<DxGridDataColumn>(165);
				columns.AddComponentParameter(166, "FieldName", "Name");
				columns.AddComponentParameter(167, "Caption", "Name");
				columns.AddComponentParameter(168, "Width", "40%");
				columns.AddComponentParameter(169, "MinWidth", 180);
				columns.AddComponentParameter(170, "AllowGroup", (bool?)false);
				columns.AddComponentParameter(171, "CellDisplayTemplate",
					(RenderFragment<GridDataColumnCellDisplayTemplateContext>)(context => cell =>
					{
						// Each cell template wraps the value in a span with the row's RowCssClass,
						// so all visible cells of a row share that styling.
						var payment = (ShopPaymentMethodsComponentRow)context.DataItem;

						cell.OpenElement(172, "span");
						cell.AddAttribute(173, "class", payment.RowCssClass);
						cell.AddContent(174, payment.Name);
						cell.CloseElement();
					}));
				columns.CloseComponent();

				columns.OpenComponent<DxGridDataColumn>(175);
				columns.AddComponentParameter(176, "FieldName", "Type");
				columns.AddComponentParameter(177, "Caption", "Typ");
				columns.AddComponentParameter(178, "Width", "32%");
				columns.AddComponentParameter(179, "MinWidth", 150);
				columns.AddComponentParameter(180, "AllowGroup", (bool?)false);
				columns.AddComponentParameter(181, "CellDisplayTemplate",
					(RenderFragment<GridDataColumnCellDisplayTemplateContext>)(context => cell =>
					{
						var payment = (ShopPaymentMethodsComponentRow)context.DataItem;

						cell.OpenElement(182, "span");
						cell.AddAttribute(183, "class", payment.RowCssClass);
						cell.AddContent(184, payment.Type);
						cell.CloseElement();
					}));
				columns.CloseComponent();

				columns.OpenComponent<DxGridDataColumn>(185);
				columns.AddComponentParameter(186, "FieldName", "Amount");
				columns.AddComponentParameter(187, "Caption", "Kosten");
				columns.AddComponentParameter(188, "Width", "28%");
				columns.AddComponentParameter(189, "MinWidth", 120);
				columns.AddComponentParameter(190, "AllowGroup", (bool?)false);
				columns.AddComponentParameter(191, "CellDisplayTemplate",
					(RenderFragment<GridDataColumnCellDisplayTemplateContext>)(context => cell =>
					{
						var payment = (ShopPaymentMethodsComponentRow)context.DataItem;

						cell.OpenElement(192, "span");
						cell.AddAttribute(193, "class", payment.RowCssClass);
						cell.AddContent(194, payment.Amount);
						cell.CloseElement();
					}));
				columns.CloseComponent();

				columns.OpenComponent<DxGridDataColumn>(195);
				// Hidden column that still binds the row's FilterSearchString field to the grid
				// without showing it.
				columns.AddComponentParameter(196, "FieldName", "FilterSearchString");
				columns.AddComponentParameter(197, "Visible", false);
				columns.AddComponentParameter(198, "AllowGroup", (bool?)false);
				columns.CloseComponent();
			}));
			builder.AddComponentParameter(199, "EmptyDataAreaTemplate",
				(RenderFragment<GridEmptyDataAreaTemplateContext>)(emptyContext => empty =>
				{
					empty.OpenElement(200, "span");
					empty.AddContent(201, DxGridHelper.GetEmptyDataAreaMessage<ShopPaymentMethodsComponentRow>(emptyContext.Grid));
					empty.CloseElement();
				}));
			// Stores the grid instance for focusSelectedRow; it is set once the grid has rendered.
			builder.AddComponentReferenceCapture(202, value => grid = (DxGrid)value);
			builder.CloseComponent();

			builder.CloseElement();
			builder.CloseElement();
		};

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		// Embedded mode renders only the list, with no popup, header or footer, and CloseAsync
		// does nothing there but set the flag.
		if (Embedded)
		{
			builder.AddContent(0, paymentMethodsContent);
			return;
		}

		builder.OpenComponent<RalvenorDxPopup>(1);
		builder.AddComponentParameter(2, "AllowResize", true);
		builder.AddComponentParameter(3, "Visible", true);
		builder.AddComponentParameter(4, "ShowHeader", true);
		builder.AddComponentParameter(5, "ShowFooter", true);
		builder.AddComponentParameter(6, "ShowCloseButton", true);
		builder.AddComponentParameter(7, "MinWidth", "980px");
		builder.AddComponentParameter(8, "MinHeight", "680px");
		builder.AddComponentParameter(9, "MaxWidth", "var(--zp-popup-max-width)");
		builder.AddComponentParameter(10, "MaxHeight", "var(--zp-popup-max-height)");
		builder.AddComponentParameter(11, "Width", "1120px");
		builder.AddComponentParameter(12, "Height", "760px");
		builder.AddComponentParameter(13, "AllowDrag", true);
		builder.AddComponentParameter(14, "Scrollable", true);
		// Outside clicks do not close the popup, so it closes only through the footer buttons or
		// the close button.
		builder.AddComponentParameter(15, "CloseOnOutsideClick", false);
		builder.AddComponentParameter(16, "BodyCssClass", "zp-popup-body p-4");
		// Routes every popup close to OnPopupClosed, which closes the modal unless a footer button
		// already did.
		builder.AddComponentParameter(17, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));

		builder.AddComponentParameter(18, "HeaderContentTemplate",
			(RenderFragment<IPopupElementInfo>)(_ => header => header.AddContent(19, popupCaption)));

		builder.AddComponentParameter(20, "BodyContentTemplate",
			(RenderFragment<IPopupElementInfo>)(_ => body =>
			{
				body.OpenComponent<ShopLimitedInfoBar>(21);
				body.AddComponentParameter(22, "InsidePaddedBody", true);
				body.AddComponentParameter(23, "ChildContent", (RenderFragment)(content => content.AddContent(24, paymentMethodsContent)));
				body.CloseComponent();
			}));

		builder.AddComponentParameter(25, "FooterContentTemplate",
			(RenderFragment<IPopupElementInfo>)(_ => footer =>
			{
				footer.OpenElement(26, "div");
				footer.AddAttribute(27, "class", "d-flex w-100 justify-content-end gap-2");

				footer.OpenElement(28, "div");
				footer.AddAttribute(29, "class", "d-flex gap-2");

				footer.OpenElement(30, "button");
				footer.AddAttribute(31, "type", "button");
				footer.AddAttribute(32, "class", "btn btn-primary");
				// isSaving only disables OK; Abbrechen stays enabled.
				footer.AddAttribute(33, "disabled", isSaving);
				footer.AddAttribute(34, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SaveAndCloseAsync));
				footer.AddContent(35, "OK");
				footer.CloseElement();

				footer.OpenElement(36, "button");
				footer.AddAttribute(37, "type", "button");
				footer.AddAttribute(38, "class", "btn btn-secondary");
				footer.AddAttribute(39, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseAsync));
				footer.AddContent(40, "Abbrechen");
				footer.CloseElement();

				footer.CloseElement();
				footer.CloseElement();
			}));

		builder.CloseComponent();
	}
}
