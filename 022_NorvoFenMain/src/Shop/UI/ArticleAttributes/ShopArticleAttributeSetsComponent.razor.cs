/*
 * Shows the shop's article attribute sets in a modal popup grid and lets the user create, edit and
 * delete them. Data is loaded through a fresh ShopArticleAttributeSetsEditCoordinator on the
 * current shop context, wrapped in rows and bound to the grid. New and edit open a child dialog,
 * and only a save reported there triggers a reload. fillAttributeSets picks the row to select and
 * sets a flag so that OnAfterRenderAsync focuses it once the grid exists. Closing goes through
 * CloseAsync exactly once, guarded by didOkOrCancel, and returns SavedChanges when any change was
 * saved.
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

using Zeta.VoyagerLibrary.Core.Logging;

using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shop.UI.Common;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.Main.UI.Shared;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

namespace NorvoFen.Main.Shop.UI.ArticleAttributes
{
	public sealed class ShopArticleAttributeSetsComponent : RalvenorComponentBase, IAsyncDisposable
	{
		private DxGrid grid = null!;
		/// <summary>
		/// Set only when the first load throws; while it is non-null the body renders an error
		/// state instead of toolbar and grid.
		/// </summary>
		private Exception loadException = null!;

		/// <summary>
		/// Guards CloseAsync so the OK and Cancel buttons, the popup's Closed event and disposal do
		/// not close the modal a second time.
		/// </summary>
		private bool didOkOrCancel = false;

		private List<ShopArticleAttributeSetsComponentRow> attributeSets = new List<ShopArticleAttributeSetsComponentRow>();

		private bool initialized;
		/// <summary>
		/// Becomes true after any successful save or delete and stays true, so even Abbrechen then
		/// closes with an OK result.
		/// </summary>
		private bool hasSavedChanges;
		private bool isSaving;
		/// <summary>
		/// Set by fillAttributeSets and consumed by the next OnAfterRenderAsync, because focusing
		/// needs the grid reference, which exists only after rendering.
		/// </summary>
		private bool focusSelectedAfterRender;

		/// <summary>
		/// The grid's multi-selection as reported through SelectedDataItemsChanged; null until the
		/// grid or fillAttributeSets sets it.
		/// </summary>
		private IReadOnlyList<object>? selectedAttributeSetItems;
		private ShopArticleAttributeSetsComponentRow? selectedAttributeSet;

		[CascadingParameter] private BlazoredModalInstance? BlazoredModal { get; set; }
		[Inject] private IModalService? Modal { get; set; }

		[Parameter] public string? Caption { get; set; } = null;

		[Parameter] public ShopArticleAttributeSetModel? InitialAttributeSet { get; set; } = null;

		/// <summary>
		/// Throws when the host has no shop context, which surfaces as loadException on the first
		/// load.
		/// </summary>
		private ShopContext shopContext =>
			MainHost.Instance.ShopContext
			?? throw new InvalidOperationException("Es ist kein Shop-Kontext verfügbar.");

		/// <summary>
		/// Builds a new coordinator on every access, so each load, create or delete call uses its
		/// own instance.
		/// </summary>
		private ShopArticleAttributeSetsEditCoordinator coordinator =>
			new ShopArticleAttributeSetsEditCoordinator(shopContext);

		private string popupCaption =>
			Caption ?? "Attribute";

		/// <summary>
		/// Editing needs exactly one selected row; both edit and delete are disabled while a delete
		/// is running.
		/// </summary>
		private bool canEdit =>
			selectedRows.Count == 1 && !isSaving;

		private bool canDelete =>
			selectedRows.Count > 0 && !isSaving;

		/// <summary>
		/// Prefers the grid selection and falls back to the single selectedAttributeSet only when
		/// that list is null. An empty list from the grid yields no rows, even if
		/// selectedAttributeSet is set.
		/// </summary>
		private IReadOnlyList<ShopArticleAttributeSetsComponentRow> selectedRows =>
			selectedAttributeSetItems?.OfType<ShopArticleAttributeSetsComponentRow>().ToList()
			?? (selectedAttributeSet != null
				? new List<ShopArticleAttributeSetsComponentRow> { selectedAttributeSet }
				: new List<ShopArticleAttributeSetsComponentRow>());

		protected override void OnParametersSet()
		{
			base.OnParametersSet();

			// Parameters can be set again on every parent render; the flag keeps the initial load
			// and selection from being redone.
			if (initialized)
			{
				return;
			}

			initialized = true;

			try
			{
				// InitialAttributeSet becomes the preferred row, matched by reference or Id in
				// fillAttributeSets.
				fillAttributeSets(InitialAttributeSet);
			}
			catch (Exception exception)
			{
				loadException = exception;
			}
		}

		protected override async Task OnAfterRenderAsync(bool firstRender)
		{
			await base.OnAfterRenderAsync(firstRender);

			if (!focusSelectedAfterRender)
			{
				return;
			}

			focusSelectedAfterRender = false;

			focusSelectedRow();
		}

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			// Header, body and footer are deferred fragments, so they read the component's current
			// state each time the popup renders them.
			RenderFragment<IPopupElementInfo> headerTemplate = context => headerBuilder =>
				headerBuilder.AddContent(18, popupCaption);

			RenderFragment<IPopupElementInfo> bodyTemplate = context => bodyBuilder =>
				renderBody(bodyBuilder);

			RenderFragment<IPopupElementInfo> footerTemplate = context => footerBuilder =>
				renderFooter(footerBuilder);

			builder.OpenComponent<RalvenorDxPopup>(0);
			builder.AddAttribute(1, "AllowResize", true);
			builder.AddAttribute(2, "Visible", true);
			builder.AddAttribute(3, "ShowHeader", true);
			builder.AddAttribute(4, "ShowFooter", true);
			builder.AddAttribute(5, "ShowCloseButton", true);
			builder.AddAttribute(6, "MinWidth", "980px");
			builder.AddAttribute(7, "MinHeight", "680px");
			builder.AddAttribute(8, "MaxWidth", "var(--zp-popup-max-width)");
			builder.AddAttribute(9, "MaxHeight", "var(--zp-popup-max-height)");
			builder.AddAttribute(10, "Width", "1120px");
			builder.AddAttribute(11, "Height", "760px");
			builder.AddAttribute(12, "AllowDrag", true);
			builder.AddAttribute(13, "Scrollable", true);
			builder.AddAttribute(14, "CloseOnOutsideClick", false);
			builder.AddAttribute(15, "BodyCssClass", "zp-popup-body p-4");
			// Fires when the popup closes by other means, such as the close button; OnPopupClosed
			// then routes to CloseAsync unless a footer button already did.
			builder.AddAttribute(16, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));
			builder.AddAttribute(17, "HeaderContentTemplate", headerTemplate);
			builder.AddAttribute(19, "BodyContentTemplate", bodyTemplate);
			builder.AddAttribute(20, "FooterContentTemplate", footerTemplate);
			builder.CloseComponent();
		}

		private void renderBody(RenderTreeBuilder builder)
		{
			RenderFragment infoBarContent = contentBuilder =>
			{
				// A load failure replaces the whole editing area, so no toolbar actions are
				// offered on data that could not be loaded.
				if (loadException != null)
				{
					contentBuilder.OpenComponent<WizardFinishedErrorState>(30);
					contentBuilder.AddAttribute(31, "Title", "Attributsätze konnten nicht geladen werden");
					contentBuilder.AddAttribute(32, "Message", loadException.GetMessageIntelligent());
					contentBuilder.AddAttribute(33, "Details", loadException.ToString());
					contentBuilder.CloseComponent();
					return;
				}

				contentBuilder.OpenElement(34, "div");
				contentBuilder.AddAttribute(35, "class", "zp-shop-attribute-sets-root");

				contentBuilder.OpenElement(36, "div");
				contentBuilder.AddAttribute(37, "class", "zp-shop-attribute-sets-toolbar");
				renderToolbar(contentBuilder);
				contentBuilder.CloseElement();

				renderGrid(contentBuilder);

				contentBuilder.CloseElement();
			};

			builder.OpenComponent<ShopLimitedInfoBar>(21);
			builder.AddAttribute(22, "InsidePaddedBody", true);
			builder.AddAttribute(23, "ChildContent", infoBarContent);
			builder.CloseComponent();
		}

		private void renderToolbar(RenderTreeBuilder builder)
		{
			RenderFragment toolbarItems = itemsBuilder =>
			{
				itemsBuilder.OpenComponent<DxToolbarItem>(42);
				itemsBuilder.AddAttribute(43, "Text", "Neu");
				itemsBuilder.AddAttribute(44, "IconCssClass", "bi bi-plus");
				itemsBuilder.AddAttribute(45, "Enabled", !isSaving);
				itemsBuilder.AddAttribute(46, "Click",
					EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, _ => NewAttributeSetAsync()));
				itemsBuilder.CloseComponent();

				itemsBuilder.OpenComponent<DxToolbarItem>(47);
				itemsBuilder.AddAttribute(48, "Text", "Bearbeiten");
				itemsBuilder.AddAttribute(49, "IconCssClass", "bi bi-pencil");
				itemsBuilder.AddAttribute(50, "Enabled", canEdit);
				itemsBuilder.AddAttribute(51, "Click",
					EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, _ => EditSelectedAttributeSetAsync()));
				itemsBuilder.CloseComponent();

				itemsBuilder.OpenComponent<DxToolbarItem>(52);
				itemsBuilder.AddAttribute(53, "Text", "Löschen");
				itemsBuilder.AddAttribute(54, "IconCssClass", "bi bi-trash");
				itemsBuilder.AddAttribute(55, "BeginGroup", true);
				itemsBuilder.AddAttribute(56, "Enabled", canDelete);
				itemsBuilder.AddAttribute(57, "Click",
					EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, _ => DeleteSelectedAsync()));
				itemsBuilder.CloseComponent();
			};

			builder.OpenComponent<DxToolbar>(38);
			builder.AddAttribute(39, "ItemRenderStyleMode", ToolbarRenderStyleMode.Plain);
			builder.AddAttribute(40, "ChildContent", toolbarItems);
			builder.CloseComponent();
		}

		private void renderGrid(RenderTreeBuilder builder)
		{
			RenderFragment columns = columnsBuilder =>
			{
				columnsBuilder.OpenComponent<DxGridSelectionColumn>(90);
				columnsBuilder.AddAttribute(91, "Width", "32");
				columnsBuilder.AddAttribute(92, "MinWidth", 32);
				// The cast to bool? matches the nullable parameter type, because AddAttribute
				// passes the value untyped.
				columnsBuilder.AddAttribute(93, "AllowReorder", (bool?)false);
				columnsBuilder.AddAttribute(94, "AllowSelectAll", true);
				columnsBuilder.CloseComponent();

				columnsBuilder.OpenComponent<DxGridDataColumn>(95);
				columnsBuilder.AddAttribute(96, "FieldName", "Name");
				columnsBuilder.AddAttribute(97, "Caption", "Name");
				columnsBuilder.AddAttribute(98, "Width", "70%");
				columnsBuilder.AddAttribute(99, "MinWidth", 180);
				columnsBuilder.AddAttribute(100, "AllowGroup", (bool?)false);
				columnsBuilder.CloseComponent();

				columnsBuilder.OpenComponent<DxGridDataColumn>(101);
				columnsBuilder.AddAttribute(102, "FieldName", "Attributes");
				columnsBuilder.AddAttribute(103, "Caption", "Attribute");
				columnsBuilder.AddAttribute(104, "Width", "30%");
				columnsBuilder.AddAttribute(105, "MinWidth", 130);
				columnsBuilder.AddAttribute(106, "AllowGroup", (bool?)false);
				columnsBuilder.CloseComponent();

				columnsBuilder.OpenComponent<DxGridDataColumn>(107);
				columnsBuilder.AddAttribute(108, "FieldName", "FilterSearchString");
				columnsBuilder.AddAttribute(109, "Visible", false);
				columnsBuilder.AddAttribute(110, "AllowGroup", (bool?)false);
				columnsBuilder.CloseComponent();
			};

			RenderFragment<GridEmptyDataAreaTemplateContext> emptyDataAreaTemplate = emptyContext => emptyBuilder =>
			{
				emptyBuilder.OpenElement(111, "span");
				emptyBuilder.AddContent(112, DxGridHelper.GetEmptyDataAreaMessage<ShopArticleAttributeSetsComponentRow>(emptyContext.Grid));
				emptyBuilder.CloseElement();
			};

			builder.OpenComponent<DxGrid>(60);
			builder.AddAttribute(61, "CssClass", "zp-shop-attribute-sets-grid");
			builder.AddAttribute(62, "VirtualScrollingEnabled", true);
			// The grid binds directly to the list instance; fillAttributeSets replaces the list,
			// and the next render hands the new instance to the grid.
			builder.AddAttribute(63, "Data", attributeSets);
			builder.AddAttribute(64, "FocusedRowEnabled", true);
			builder.AddAttribute(65, "FocusedRowChanged",
				EventCallback.Factory.Create<GridFocusedRowChangedEventArgs>(this, OnFocusedRowChanged));
			builder.AddAttribute(66, "RowDoubleClick",
				EventCallback.Factory.Create<GridRowClickEventArgs>(this, OnAttributeSetRowDoubleClick));
			builder.AddAttribute(67, "AllowSelectRowByClick", true);
			builder.AddAttribute(68, "SelectionMode", GridSelectionMode.Multiple);
			builder.AddAttribute(69, "ShowSearchBox", true);
			builder.AddAttribute(70, "SearchBoxNullText", "Attributsatz suchen");
			// Rows are identified by Key, which is also what selection restore and
			// focusSelectedRow compare on.
			builder.AddAttribute(71, "KeyFieldName", "Key");
			builder.AddAttribute(72, "SearchTextParseMode", GridSearchTextParseMode.ExactMatch);
			builder.AddAttribute(73, "ColumnResizeMode", GridColumnResizeMode.NextColumn);
			builder.AddAttribute(74, "HighlightRowOnHover", true);
			builder.AddAttribute(75, "TextWrapEnabled", false);
			builder.AddAttribute(76, "SelectedDataItems", selectedAttributeSetItems);
			builder.AddAttribute(77, "SelectedDataItemsChanged",
				EventCallback.Factory.Create<IReadOnlyList<object>>(this, value => selectedAttributeSetItems = value));
			builder.AddAttribute(78, "Columns", columns);
			builder.AddAttribute(79, "EmptyDataAreaTemplate", emptyDataAreaTemplate);
			// Captures the grid instance so focusSelectedRow can query visible rows and set the
			// focused index.
			builder.AddComponentReferenceCapture(80, value => grid = (DxGrid)value);
			builder.CloseComponent();
		}

		private void renderFooter(RenderTreeBuilder builder)
		{
			builder.OpenElement(120, "div");
			builder.AddAttribute(121, "class", "d-flex w-100 justify-content-end gap-2");

			builder.OpenElement(122, "button");
			builder.AddAttribute(123, "type", "button");
			builder.AddAttribute(124, "class", "btn btn-primary");
			builder.AddAttribute(125, "disabled", isSaving);
			// OK and Abbrechen share CloseAsync; the outcome depends only on hasSavedChanges, not
			// on which button was pressed. OK is disabled while a delete is running, Abbrechen is
			// not.
			builder.AddAttribute(126, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseAsync));
			builder.AddContent(127, "OK");
			builder.CloseElement();

			builder.OpenElement(128, "button");
			builder.AddAttribute(129, "type", "button");
			builder.AddAttribute(130, "class", "btn btn-secondary");
			builder.AddAttribute(131, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseAsync));
			builder.AddContent(132, "Abbrechen");
			builder.CloseElement();

			builder.CloseElement();
		}

		private void fillAttributeSets(ShopArticleAttributeSetModel? preferredModel = null)
		{
			// Rebuilds every row from the coordinator's current sets, so rows from an earlier load
			// are not reused.
			attributeSets = coordinator
				.LoadSets()
				.Select(viewModel => new ShopArticleAttributeSetsComponentRow(viewModel))
				.ToList();

			// A preferred model wins, matched by reference first and then by Id, so a newly saved
			// set is found even if the reload produced another instance. Otherwise the previous
			// key is kept, and if that row is gone the first row is used.
			selectedAttributeSet = preferredModel is not null
				? attributeSets.FirstOrDefault(row => ReferenceEquals(row.ViewModel.Model, preferredModel)
					|| row.ViewModel.Model.Id == preferredModel.Id)
				: attributeSets.FirstOrDefault(row => row.Key == selectedAttributeSet?.Key)
					?? attributeSets.FirstOrDefault();

			// Covers a preferred model that is no longer in the list, for example its Id did not
			// match, by falling back to the first row. For an empty list the value stays null.
			if (selectedAttributeSet is null)
			{
				selectedAttributeSet = attributeSets.FirstOrDefault();
			}

			// Selection is reset to just the chosen row, discarding any earlier multi-selection;
			// an empty list gives an empty array, not null.
			selectedAttributeSetItems = selectedAttributeSet is not null
				? new[] { selectedAttributeSet }
				: Array.Empty<object>();

			focusSelectedAfterRender = selectedAttributeSet is not null;
		}

		private async Task OnFocusedRowChanged(GridFocusedRowChangedEventArgs args)
		{
			// Focus changes with no data item, such as an empty grid, are ignored.
			if (args.DataItem is not ShopArticleAttributeSetsComponentRow attributeSet)
			{
				return;
			}

			// Skipping the same key avoids collapsing a multi-selection and rerendering when focus
			// lands on the row already selected, as happens after focusSelectedRow.
			if (attributeSet.Key == selectedAttributeSet?.Key)
			{
				return;
			}

			selectedAttributeSet = attributeSet;
			// Moving focus to a different row replaces the selection with that single row.
			selectedAttributeSetItems = new[] { attributeSet };

			await InvokeAsync(StateHasChanged);
		}

		private async Task OnAttributeSetRowDoubleClick(GridRowClickEventArgs args)
		{
			// The row is read back from the grid by visible index, because that index reflects the
			// grid's current sort and search, not the list order.
			if (args.Grid.GetDataItem(args.VisibleIndex) is not ShopArticleAttributeSetsComponentRow attributeSet)
			{
				return;
			}

			selectedAttributeSet = attributeSet;
			selectedAttributeSetItems = new[] { attributeSet };

			await EditSelectedAttributeSetAsync();
		}

		private async Task NewAttributeSetAsync()
		{
			// The model is created before the dialog and also passed to fillAttributeSets, so the
			// reload can select the new set by reference or Id.
			ShopArticleAttributeSetModel model = coordinator.CreateSet();

			var result = await ShopArticleAttributeSetComponentHelper.ShowShopArticleAttributeSetComponent(
				Modal,
				model,
				isNewModel: true,
				caption: "Attributsatz anlegen");

			// A cancelled dialog or a null result leaves the list and hasSavedChanges unchanged.
			if (result?.SavedChanges == true)
			{
				hasSavedChanges = true;
				fillAttributeSets(model);
			}

			await InvokeAsync(StateHasChanged);
		}

		private async Task EditSelectedAttributeSetAsync()
		{
			// Uses the first selected row; canEdit allows this action only when exactly one row is
			// selected.
			ShopArticleAttributeSetsComponentRow? row = selectedRows.FirstOrDefault();

			if (row is null)
			{
				return;
			}

			var result = await ShopArticleAttributeSetComponentHelper.ShowShopArticleAttributeSetComponent(
				Modal,
				row.ViewModel.Model,
				isNewModel: false,
				caption: "Attributsatz bearbeiten");

			if (result?.SavedChanges == true)
			{
				hasSavedChanges = true;
				fillAttributeSets(row.ViewModel.Model);
			}

			await InvokeAsync(StateHasChanged);
		}

		private async Task DeleteSelectedAsync()
		{
			// Takes a snapshot of the selection so the set to delete cannot change while the
			// confirmation dialog is open.
			IReadOnlyList<ShopArticleAttributeSetsComponentRow> rows = selectedRows;

			if (rows.Count == 0)
			{
				return;
			}

			MessageBoxComponentResult confirm =
				await MessageBoxComponentHelper.ShowMessageBox(
					Modal,
					Swal,
					new MessageBoxComponentInformation
					{
						Text = rows.Count == 1
							? "Möchten Sie den Attributsatz wirklich endgültig löschen?"
							: "Möchten Sie die Attributsätze wirklich endgültig löschen?",
						Caption = NorvoFen.RuntimeBase.Configuration.RuntimeBaseConfiguration.ApplicationTitle,
						Buttons = System.Windows.Forms.MessageBoxButtons.YesNo,
						Icon = System.Windows.Forms.MessageBoxIcon.Question,
						DefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button2
					}
					.SetButtonText(
						System.Windows.Forms.DialogResult.Yes,
						rows.Count == 1
						? "Attributsatz löschen"
						: "Attributsätze löschen")
					.SetButtonText(
						System.Windows.Forms.DialogResult.No,
						NorvoFen.Main.Properties.Resources.CancelButton));

			// Any answer other than Yes, including closing the dialog, cancels the delete.
			if (confirm.Result != System.Windows.Forms.DialogResult.Yes)
			{
				return;
			}

			try
			{
				// Disables the toolbar actions and the OK button while deleting; the finally block
				// always clears it, even after a failure.
				isSaving = true;

				coordinator.DeleteSets(rows.Select(row => row.ViewModel));

				hasSavedChanges = true;
				// Called without a preferred model, so the previous key is kept if that row still
				// exists; otherwise the first remaining row is selected.
				fillAttributeSets();
			}
			catch (Exception exception)
			{
				// Failures are reported to the host rather than rethrown, and the list is not
				// reloaded in that case.
				MainHost.Instance.NotifyAboutException(exception);
			}
			finally
			{
				isSaving = false;
			}

			await InvokeAsync(StateHasChanged);
		}

		private void focusSelectedRow()
		{
			if (grid is null || selectedAttributeSet is null)
			{
				return;
			}

			// Scans the grid's visible rows for the selected key, because sorting or search can
			// put the row at a different index than in attributeSets. Gives -1 when it is not
			// visible, for example because it was filtered out by search.
			int rowIndex = Enumerable.Range(0, grid.GetVisibleRowCount())
				.Where(index => grid.GetDataItem(index) is ShopArticleAttributeSetsComponentRow row
					&& row.Key == selectedAttributeSet.Key)
				.DefaultIfEmpty(-1)
				.First();

			if (rowIndex >= 0)
			{
				grid.SetFocusedRowIndex(rowIndex);
			}
		}

		private async Task CloseAsync()
		{
			didOkOrCancel = true;

			if (hasSavedChanges)
			{
				// Returns an OK result with SavedChanges so the caller can refresh after changes.
				// Without saved changes the modal is cancelled instead.
				await BlazoredModal.CloseAsync(ModalResult.Ok(new ShopArticleAttributeSetsComponentResult
				{
					SavedChanges = true
				}));
				return;
			}

			await BlazoredModal.SafeCancelAsync();
		}

		private async Task OnPopupClosed()
		{
			if (!didOkOrCancel)
			{
				await CloseAsync();
			}
		}

		public async ValueTask DisposeAsync()
		{
			// Disposal without a prior OK, Cancel or popup close still closes the modal once, so
			// the caller always gets a result.
			if (!didOkOrCancel)
			{
				await CloseAsync();
			}
		}
	}
}
