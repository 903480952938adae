/*
 * Shows a modal popup that lists the shop's legal entities in a DevExpress grid and lets the user
 * create, edit and delete them, with create and edit handled by a separate single-entity dialog.
 * OnParametersSet loads the rows once through fillLegalEntities, which also chooses the selected
 * row and raises a flag that OnAfterRenderAsync consumes to focus that row in the grid. The
 * toolbar handlers open the dialog or a confirmation box, then reload the list and record in
 * hasSavedChanges that something was saved. The footer button, the popup's own close event and
 * disposal all lead into CloseAsync, which validates first and then closes the modal with an Ok
 * result if anything was saved, otherwise cancels it.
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
using Microsoft.Extensions.DependencyInjection;
using Zeta.VoyagerLibrary.Core.Logging;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shop.UI.Common;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.Main.UI.Shared;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

namespace NorvoFen.Main.Shop.UI.LegalEntities
	{
	public sealed class ShopLegalEntitiesComponent : RalvenorComponentBase, IAsyncDisposable
		{
		/// <summary>
		/// Rows bound to the grid's Data; fillLegalEntities replaces the whole list on every reload
		/// instead of editing it in place.
		/// </summary>
		private List<ShopLegalEntitiesComponentRow> legalEntities = new();
		/// <summary>
		/// Set by the reference capture in BuildRenderTree, so it is null until the grid has
		/// rendered; focusSelectedRow checks for that.
		/// </summary>
		private DxGrid? grid;
		/// <summary>
		/// When set, the popup body renders the error panel instead of the toolbar and grid.
		/// </summary>
		private Exception? loadException;
		/// <summary>
		/// Set by CloseAsync just before the modal is closed, so OnPopupClosed and DisposeAsync do
		/// not run the close path a second time.
		/// </summary>
		private bool didOkOrCancel;
		private bool initialized;
		/// <summary>
		/// Once true it stays true for the popup's lifetime, and it makes CloseAsync return an Ok
		/// result instead of cancelling.
		/// </summary>
		private bool hasSavedChanges;
		/// <summary>
		/// Feeds the Enabled state of all three toolbar buttons, directly for "Neu" and through
		/// canEdit and canDelete for the others.
		/// </summary>
		private bool isSaving;
		/// <summary>
		/// Raised by fillLegalEntities and consumed by the next OnAfterRenderAsync.
		/// </summary>
		private bool focusSelectedAfterRender;
		/// <summary>
		/// Two-way bound to the grid's multiple selection through SelectedDataItems and
		/// SelectedDataItemsChanged.
		/// </summary>
		private IReadOnlyList<object> selectedLegalEntityItems = Array.Empty<object>();
		/// <summary>
		/// The single row used to restore selection and focus after a reload; rows are matched by
		/// Key.
		/// </summary>
		private ShopLegalEntitiesComponentRow? selectedLegalEntity;

		#region Parameters

		/// <summary>
		/// Supplied by the enclosing Blazored modal; CloseAsync dereferences it with !, so the
		/// component must be shown inside a modal.
		/// </summary>
		[CascadingParameter]
		private BlazoredModalInstance? BlazoredModal
			{
			get;
			set;
			}

		/// <summary>
		/// Used to open the single-entity dialog and the delete confirmation box.
		/// </summary>
		[Inject]
		private IModalService? Modal
			{
			get;
			set;
			}

		[Parameter]
		public string? Caption
			{
			get;
			set;
			}

		#endregion

		#region Properties

		/// <summary>
		/// Throws InvalidOperationException when the host has no shop context; during the first
		/// load this ends up in loadException.
		/// </summary>
		private ShopContext shopContext => MainHost.Instance.ShopContext ?? throw new InvalidOperationException("Es ist kein Shop-Kontext verfügbar.");

		/// <summary>
		/// Each read builds a new coordinator over the current shop context; the component keeps no
		/// coordinator instance between calls.
		/// </summary>
		private ShopLegalEntitiesEditCoordinator coordinator => new(this.shopContext);

		private string popupCaption => this.Caption ?? "Shop-Mandanten";

		/// <summary>
		/// Falls back to selectedLegalEntity only when the item list itself is null; an empty list
		/// gives an empty result, so with nothing ticked canEdit and canDelete are false even if
		/// selectedLegalEntity is set.
		/// </summary>
		private IReadOnlyList<ShopLegalEntitiesComponentRow> selectedRows => this.selectedLegalEntityItems?.OfType<ShopLegalEntitiesComponentRow>().ToList()
			?? (this.selectedLegalEntity == null
				? new List<ShopLegalEntitiesComponentRow>()
				: new List<ShopLegalEntitiesComponentRow> { this.selectedLegalEntity });

		/// <summary>
		/// Editing needs exactly one row: with two ticked rows Count is 2 and the button is
		/// disabled.
		/// </summary>
		private bool canEdit => this.selectedRows.Count == 1 && !this.isSaving;

		private bool canDelete => this.selectedRows.Count > 0 && !this.isSaving;

		#endregion

		#region Protected methods

		protected override void OnParametersSet()
			{
			base.OnParametersSet();
			// Parameters can be set more than once; this guard limits the load to the first call.
			if (this.initialized)
				{
				return;
				}
			this.initialized = true;
			// A failing load is kept for rendering instead of being thrown out of the lifecycle
			// method.
			try
				{
				this.fillLegalEntities();
				}
			catch (Exception loadException)
				{
				this.loadException = loadException;
				}
			}

		protected override async Task OnAfterRenderAsync(bool firstRender)
			{
			await base.OnAfterRenderAsync(firstRender);
			// Focusing waits until after rendering, when the grid shows the reloaded rows and its
			// reference has been captured.
			if (!this.focusSelectedAfterRender)
				{
				return;
				}
			// Cleared before focusing so each reload triggers at most one focus.
			this.focusSelectedAfterRender = false;
			this.focusSelectedRow();
			}

		protected override void BuildRenderTree(RenderTreeBuilder builder)
			{
			// The sequence numbers identify each frame for render diffing; when editing the tree
			// they must stay unique and fixed for a given code position.
			builder.OpenComponent<RalvenorDxPopup>(0);
			builder.AddComponentParameter(1, "AllowResize", true);
			builder.AddComponentParameter(2, "Visible", true);
			builder.AddComponentParameter(3, "ShowHeader", true);
			builder.AddComponentParameter(4, "ShowFooter", true);
			builder.AddComponentParameter(5, "ShowCloseButton", true);
			builder.AddComponentParameter(6, "MinWidth", "980px");
			builder.AddComponentParameter(7, "MinHeight", "680px");
			builder.AddComponentParameter(8, "MaxWidth", "var(--zp-popup-max-width)");
			builder.AddComponentParameter(9, "MaxHeight", "var(--zp-popup-max-height)");
			builder.AddComponentParameter(10, "Width", "1120px");
			builder.AddComponentParameter(11, "Height", "760px");
			builder.AddComponentParameter(12, "AllowDrag", true);
			builder.AddComponentParameter(13, "Scrollable", true);
			builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
			builder.AddComponentParameter(15, "BodyCssClass", "zp-popup-body p-4");
			// The header close button ends here through the popup's Closed event; outside clicks
			// do not close the popup.
			builder.AddComponentParameter(16, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, this.OnPopupClosed));
			builder.AddAttribute(17, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(context => header =>
				{
				header.AddContent(18, this.popupCaption);
				}));
			builder.AddAttribute(19, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(context => body =>
				{
				body.OpenComponent<ShopLimitedInfoBar>(20);
				body.AddComponentParameter(21, "InsidePaddedBody", true);
				body.AddAttribute(22, "ChildContent", (RenderFragment)(content =>
					{
					// A failed load replaces the whole grid area with the error panel, showing the
					// message and full exception text; the return skips the toolbar and grid.
					if (this.loadException != null)
						{
						content.OpenComponent<WizardFinishedErrorState>(23);
						content.AddComponentParameter(24, "Title", "Mandanten konnten nicht geladen werden");
						content.AddComponentParameter(25, "Message", this.loadException.GetMessageIntelligent());
						content.AddComponentParameter(26, "Details", this.loadException.ToString());
						content.CloseComponent();
						return;
						}
					content.OpenElement(27, "div");
					content.AddAttribute(28, "class", "zp-shop-legal-entities-root");
					content.OpenElement(30, "div");
					content.AddAttribute(31, "class", "zp-shop-legal-entities-toolbar");
					content.OpenComponent<DxToolbar>(33);
					content.AddComponentParameter(34, "ItemRenderStyleMode", ToolbarRenderStyleMode.Plain);
					content.AddAttribute(35, "ChildContent", (RenderFragment)(toolbar =>
						{
						toolbar.OpenComponent<DxToolbarItem>(36);
						toolbar.AddComponentParameter(37, "Text", "Neu");
						toolbar.AddComponentParameter(38, "IconCssClass", "bi bi-plus");
						// Enabled states are recomputed on each render, so they follow isSaving
						// and the current selection once StateHasChanged runs.
						toolbar.AddComponentParameter(39, "Enabled", !this.isSaving);
						toolbar.AddComponentParameter(40, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, this.NewLegalEntityAsync));
						toolbar.CloseComponent();
						toolbar.OpenComponent<DxToolbarItem>(42);
						toolbar.AddComponentParameter(43, "Text", "Bearbeiten");
						toolbar.AddComponentParameter(44, "IconCssClass", "bi bi-pencil");
						toolbar.AddComponentParameter(45, "Enabled", this.canEdit);
						toolbar.AddComponentParameter(46, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, this.EditSelectedAsync));
						toolbar.CloseComponent();
						toolbar.OpenComponent<DxToolbarItem>(48);
						toolbar.AddComponentParameter(49, "Text", "Löschen");
						toolbar.AddComponentParameter(50, "IconCssClass", "bi bi-trash");
						toolbar.AddComponentParameter(51, "BeginGroup", true);
						toolbar.AddComponentParameter(52, "Enabled", this.canDelete);
						toolbar.AddComponentParameter(53, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, this.DeleteSelectedAsync));
						toolbar.CloseComponent();
						}));
					content.CloseComponent();
					content.CloseElement();
					content.OpenComponent<DxGrid>(55);
					content.AddComponentParameter(56, "CssClass", "zp-shop-legal-entities-grid");
					content.AddComponentParameter(57, "VirtualScrollingEnabled", true);
					// Bound to the current list instance; because fillLegalEntities assigns a new
					// list, the grid picks up the new rows on the next render.
					content.AddComponentParameter(58, "Data", this.legalEntities);
					content.AddComponentParameter(59, "FocusedRowEnabled", true);
					// Focusing a row replaces the ticked selection with that single row, see
					// OnFocusedRowChanged.
					content.AddComponentParameter(60, "FocusedRowChanged", EventCallback.Factory.Create<GridFocusedRowChangedEventArgs>(this, this.OnFocusedRowChanged));
					content.AddComponentParameter(61, "RowDoubleClick", EventCallback.Factory.Create<GridRowClickEventArgs>(this, this.OnLegalEntityRowDoubleClick));
					content.AddComponentParameter(62, "AllowSelectRowByClick", true);
					content.AddComponentParameter(63, "SelectionMode", GridSelectionMode.Multiple);
					content.AddComponentParameter(64, "ShowSearchBox", true);
					// Selection and focus identify rows by their Key property.
					content.AddComponentParameter(65, "KeyFieldName", "Key");
					content.AddComponentParameter(66, "SearchBoxNullText", "Mandant suchen");
					content.AddComponentParameter(67, "SearchTextParseMode", GridSearchTextParseMode.ExactMatch);
					content.AddComponentParameter(68, "ColumnResizeMode", GridColumnResizeMode.NextColumn);
					content.AddComponentParameter(69, "HighlightRowOnHover", true);
					content.AddComponentParameter(70, "TextWrapEnabled", false);
					content.AddComponentParameter(71, "SelectedDataItems", this.selectedLegalEntityItems);
					content.AddComponentParameter(72, "SelectedDataItemsChanged", EventCallback.Factory.Create<IReadOnlyList<object>>(this, (IReadOnlyList<object> value) => this.selectedLegalEntityItems = value));
					content.AddAttribute(73, "Columns", (RenderFragment)(columns =>
						{
						columns.OpenComponent<DxGridSelectionColumn>(74);
						columns.AddComponentParameter(75, "Width", "32");
						columns.AddComponentParameter(76, "MinWidth", 32);
						columns.AddComponentParameter(77, "AllowReorder", (bool?)false);
						columns.AddComponentParameter(78, "AllowSelectAll", true);
						columns.CloseComponent();
						columns.OpenComponent<DxGridDataColumn>(80);
						columns.AddComponentParameter(81, "FieldName", "Name");
						columns.AddComponentParameter(82, "Caption", "Name");
						columns.AddComponentParameter(83, "Width", "34%");
						columns.AddComponentParameter(84, "MinWidth", 180);
						columns.AddComponentParameter(85, "AllowGroup", (bool?)false);
						columns.CloseComponent();
						columns.OpenComponent<DxGridDataColumn>(87);
						columns.AddComponentParameter(88, "FieldName", "LanguageCode");
						columns.AddComponentParameter(89, "Caption", "Sprache");
						columns.AddComponentParameter(90, "Width", "18%");
						columns.AddComponentParameter(91, "MinWidth", 110);
						columns.AddComponentParameter(92, "AllowGroup", (bool?)false);
						columns.CloseComponent();
						columns.OpenComponent<DxGridDataColumn>(94);
						columns.AddComponentParameter(95, "FieldName", "CurrencyCode");
						columns.AddComponentParameter(96, "Caption", "Währung");
						columns.AddComponentParameter(97, "Width", "18%");
						columns.AddComponentParameter(98, "MinWidth", 110);
						columns.AddComponentParameter(99, "AllowGroup", (bool?)false);
						columns.CloseComponent();
						columns.OpenComponent<DxGridDataColumn>(101);
						columns.AddComponentParameter(102, "FieldName", "VatFactors");
						columns.AddComponentParameter(103, "Caption", "MwSt.-Sätze");
						columns.AddComponentParameter(104, "Width", "30%");
						columns.AddComponentParameter(105, "MinWidth", 160);
						columns.AddComponentParameter(106, "AllowGroup", (bool?)false);
						columns.CloseComponent();
						columns.OpenComponent<DxGridDataColumn>(108);
						columns.AddComponentParameter(109, "FieldName", "FilterSearchString");
						columns.AddComponentParameter(110, "Visible", false);
						columns.AddComponentParameter(111, "AllowGroup", (bool?)false);
						columns.CloseComponent();
						}));
					content.AddAttribute(112, "EmptyDataAreaTemplate", (RenderFragment<GridEmptyDataAreaTemplateContext>)(emptyContext => empty =>
						{
						empty.OpenElement(113, "span");
						empty.AddContent(115, DxGridHelper.GetEmptyDataAreaMessage<ShopLegalEntitiesComponentRow>(emptyContext.Grid));
						empty.CloseElement();
						}));
					// Stores the grid instance that focusSelectedRow queries for visible rows.
					content.AddComponentReferenceCapture(116, value => this.grid = (DxGrid)value);
					content.CloseComponent();
					content.CloseElement();
					}));
				body.CloseComponent();
				}));
			builder.AddAttribute(117, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(context => footer =>
				{
				footer.OpenElement(118, "div");
				footer.AddAttribute(119, "class", "d-flex w-100 justify-content-end gap-2");
				footer.OpenElement(121, "button");
				footer.AddAttribute(122, "type", "button");
				footer.AddAttribute(123, "class", "btn btn-secondary");
				// The footer button runs the same validated close path as the popup's close event.
				footer.AddAttribute(124, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, this.CloseAsync));
				footer.AddContent(126, "Schließen");
				footer.CloseElement();
				footer.CloseElement();
				}));
			builder.CloseComponent();
			}

		#endregion

		#region Event handlers

		private async Task OnFocusedRowChanged(GridFocusedRowChangedEventArgs args)
			{
			// Focus changes that carry no row are ignored.
			if (args.DataItem is not ShopLegalEntitiesComponentRow row)
				{
				return;
				}
			this.selectedLegalEntity = row;
			this.selectedLegalEntityItems = new object[] { row };
			await this.InvokeAsync(this.StateHasChanged);
			}

		private async Task OnLegalEntityRowDoubleClick(GridRowClickEventArgs args)
			{
			// A negative visible index means the double-click did not hit a data row.
			if (args.VisibleIndex < 0)
				{
				return;
				}
			// Edits the current selection rather than the row from args, and proceeds only when
			// exactly one row is selected.
			await this.EditSelectedAsync();
			}

		private async Task NewLegalEntityAsync()
			{
			var newModel = this.coordinator.Create();
			var result = await ShopLegalEntityComponentHelper.ShowShopLegalEntityComponent(this.Modal!, newModel, true, 0, "Mandant anlegen");
			// A null result and a SavedChanges of false or null both count as not saved, leaving
			// the list untouched.
			if (result?.SavedChanges != true)
				{
				return;
				}
			this.hasSavedChanges = true;
			// Reloads and selects the new entity by matching its model Id.
			this.fillLegalEntities(newModel);
			await this.InvokeAsync(this.StateHasChanged);
			}

		private async Task EditSelectedAsync()
			{
			// Yields null unless exactly one row is selected.
			var selectedRows = this.selectedRows;
			var row = selectedRows.Count == 1 ? selectedRows[0] : null;
			var model = row?.ViewModel.Model;
			if (model == null)
				{
				return;
				}
			// The entity's name becomes the dialog caption.
			var result = await ShopLegalEntityComponentHelper.ShowShopLegalEntityComponent(this.Modal!, model, false, 0, model.Name);
			if (result?.SavedChanges != true)
				{
				return;
				}
			this.hasSavedChanges = true;
			// Reloads and reselects the edited entity by model Id.
			this.fillLegalEntities(model);
			await this.InvokeAsync(this.StateHasChanged);
			}

		private async Task DeleteSelectedAsync()
			{
			var rows = this.selectedRows;
			if (rows.Count <= 0)
				{
				return;
				}
			// Message text and Yes label switch between singular and plural by row count; the
			// default button is the second one, No.
			var deleteInfo = await MessageBoxComponentHelper.ShowMessageBox(
				this.Modal!,
				this.Swal,
				new MessageBoxComponentInformation
					{
					Text = rows.Count == 1
						? "Möchten Sie den Mandanten wirklich endgültig löschen?"
						: "Möchten Sie die Mandanten wirklich endgültig löschen?",
					Caption = RuntimeBaseConfiguration.ApplicationTitle,
					Buttons = System.Windows.Forms.MessageBoxButtons.YesNo,
					Icon = System.Windows.Forms.MessageBoxIcon.Question,
					DefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button2
					}.SetButtonText(System.Windows.Forms.DialogResult.Yes, rows.Count == 1 ? "Mandant löschen" : "Mandanten löschen")
				.SetButtonText(System.Windows.Forms.DialogResult.No, NorvoFen.Main.Properties.Resources.CancelButton));
			// Any result other than Yes leaves the entities untouched.
			if (deleteInfo.Result != System.Windows.Forms.DialogResult.Yes)
				{
				return;
				}
			try
				{
				// Delete and ValidateAll run before hasSavedChanges is set; if either throws, the
				// exception is reported, the flag keeps its old value and the list is not
				// reloaded.
				this.isSaving = true;
				this.coordinator.Delete(rows.Select(row => row.ViewModel));
				this.coordinator.ValidateAll();
				this.hasSavedChanges = true;
				this.fillLegalEntities();
				}
			catch (Exception exception)
				{
				MainHost.Instance.NotifyAboutException(exception);
				}
			finally
				{
				// Reset after success and failure alike so the toolbar becomes usable again.
				this.isSaving = false;
				}
			await this.InvokeAsync(this.StateHasChanged);
			}

		private void fillLegalEntities(ShopLegalEntityModel? preferredModel = null)
			{
			var viewModels = this.coordinator.Load();
			this.legalEntities = viewModels.Select(viewModel => new ShopLegalEntitiesComponentRow(viewModel)).ToList();
			// With no preferred model the previous row is kept by Key (the lambda reads the field
			// before it is reassigned), else the first row; with a preferred model the row whose
			// model Id matches is chosen. Example: after the selected row with Key K is deleted,
			// no row matches K, so the first row is selected.
			this.selectedLegalEntity = preferredModel == null
				? this.legalEntities.FirstOrDefault(row => row.Key == this.selectedLegalEntity?.Key) ?? this.legalEntities.FirstOrDefault()
				: this.legalEntities.FirstOrDefault(row => row.ViewModel.Model?.Id == preferredModel.Id);
			// A preferred model without a matching row also falls back to the first row; an empty
			// list leaves null.
			if (this.selectedLegalEntity == null)
				{
				this.selectedLegalEntity = this.legalEntities.FirstOrDefault();
				}
			// Any earlier multi-selection collapses to the one chosen row, or to nothing when the
			// list is empty.
			this.selectedLegalEntityItems = this.selectedLegalEntity == null
				? Array.Empty<object>()
				: new object[] { this.selectedLegalEntity };
			this.focusSelectedAfterRender = this.selectedLegalEntity != null;
			}

		private void focusSelectedRow()
			{
			if (this.grid == null || this.selectedLegalEntity == null)
				{
				return;
				}
			// Focus is set by the visible index the grid reports for the selected row, so search
			// and sorting are taken into account.
			var index = -1;
			// Example: if a search leaves 3 visible rows and the selected row is the second, index
			// becomes 1; if the search hides it, index stays -1 and focus is left as it was.
			var visibleCount = this.grid.GetVisibleRowCount();
			for (var i = 0; i < visibleCount; i++)
				{
				if (this.grid.GetDataItem(i) is ShopLegalEntitiesComponentRow visibleRow && visibleRow.Key == this.selectedLegalEntity.Key)
					{
					index = i;
					break;
					}
				}
			if (index >= 0)
				{
				this.grid.SetFocusedRowIndex(index);
				}
			}

		private async Task CloseAsync()
			{
			try
				{
				// A validation failure keeps the popup open: the error is reported and
				// didOkOrCancel stays false.
				this.coordinator.ValidateAll();
				}
			catch (Exception validationException)
				{
				MainHost.Instance.NotifyAboutException(validationException);
				return;
				}
			// Set before awaiting the close, so the Closed event and the disposal it causes return
			// early.
			this.didOkOrCancel = true;
			if (this.hasSavedChanges)
				{
				// Callers get SavedChanges true only if at least one create, edit or delete
				// succeeded while the popup was open.
				await this.BlazoredModal!.CloseAsync(ModalResult.Ok(new ShopLegalEntitiesComponentResult { SavedChanges = true }));
				}
			else
				{
				await this.BlazoredModal!.SafeCancelAsync();
				}
			}

		private async Task OnPopupClosed()
			{
			// Skips the close path when CloseAsync already closed the modal.
			if (this.didOkOrCancel)
				{
				return;
				}
			await this.CloseAsync();
			}

		public async ValueTask DisposeAsync()
			{
			// If the component is torn down before closing, it runs the close path, validation
			// included.
			if (this.didOkOrCancel)
				{
				return;
				}
			await this.CloseAsync();
			}

		#endregion
		}
	}
