/*
 * Shows a modal editor for one article attribute set: the set's name, held in an edit model, and a
 * grid of the set's attributes. On the first parameter set it builds the edit model and a snapshot
 * copy from the passed set, then loads the rows; later parameter updates are ignored. Adding or
 * editing an attribute opens a nested modal, and a successful save reloads the rows and reselects
 * that attribute. Deleting asks for confirmation, deletes through the coordinator and reloads.
 * Closing returns Ok with SavedChanges when anything was stored, otherwise it cancels, and
 * didOkOrCancel keeps the close from running twice.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.UI;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.Main.UI.Shared;
using NorvoFen.RuntimeBase.Configuration;
using CurrieTechnologies.Razor.SweetAlert2;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

namespace NorvoFen.Main.Shop.UI.ArticleAttributes;

public sealed partial class ShopArticleAttributeSetComponent : RalvenorComponentBase, IAsyncDisposable
{
	/// <summary>
	/// Grid rows, rebuilt from the coordinator by fillAttributes after loading and after every
	/// saved change.
	/// </summary>
	private List<ShopArticleAttributeComponentRow> attributes = [];

	private DxGrid grid;

	/// <summary>
	/// Holds a failure from initialization, which is caught here instead of being thrown out of
	/// OnParametersSet.
	/// </summary>
	private System.Exception loadException;

	/// <summary>
	/// Set by CloseAsync so that OnPopupClosed and DisposeAsync do not close the modal a second
	/// time.
	/// </summary>
	private bool didOkOrCancel;

	private bool initialized;

	/// <summary>
	/// Becomes true after any successful store, delete or attribute save, and makes CloseAsync
	/// return Ok instead of cancelling.
	/// </summary>
	private bool hasSavedChanges;

	private bool isSaving;

	/// <summary>
	/// Set by fillAttributes and used up in the next OnAfterRenderAsync, so the grid is focused
	/// only after it has rendered the new rows.
	/// </summary>
	private bool focusSelectedAfterRender;

	private IReadOnlyList<object> selectedAttributeItems;

	private ShopArticleAttributeSetEditModel editModel;

	/// <summary>
	/// Snapshot of editModel, taken at load and after each successful save, used to detect unsaved
	/// name changes.
	/// </summary>
	private ShopArticleAttributeSetEditModel originalEditModel;

	private ShopArticleAttributeComponentRow selectedAttribute;

	[CascadingParameter]
	private BlazoredModalInstance BlazoredModal { get; set; }

	[Inject]
	private IModalService Modal { get; set; }

	[Parameter]
	public ShopArticleAttributeSetModel AttributeSet { get; set; }

	[Parameter]
	public bool IsNewModel { get; set; }

	[Parameter]
	public string Caption { get; set; }

	private ShopContext shopContext => MainHost.Instance.ShopContext ?? throw new System.InvalidOperationException("Es ist kein Shop-Kontext verfügbar.");

	/// <summary>
	/// Each access builds a new coordinator, so no coordinator state carries over from one call to
	/// the next.
	/// </summary>
	private ShopArticleAttributeSetsEditCoordinator coordinator => new ShopArticleAttributeSetsEditCoordinator(shopContext);

	private string popupCaption => Caption ?? (IsNewModel ? "Attributsatz anlegen" : "Attributsatz bearbeiten");

	private bool canEditAttribute => selectedRows.Count == 1 && !isSaving;

	private bool canDeleteAttributes => selectedRows.Count > 0 && !isSaving;

	/// <summary>
	/// Only the Name is compared (see setEditModelsEqual), so no other edit-model field counts as
	/// an unsaved change.
	/// </summary>
	private bool hasUnsavedDraftChanges => editModel != null && originalEditModel != null && !setEditModelsEqual(editModel, originalEditModel);

	/// <summary>
	/// Uses the grid's selection when it is set, else the single selectedAttribute, else an empty
	/// list.
	/// </summary>
	private IReadOnlyList<ShopArticleAttributeComponentRow> selectedRows => selectedAttributeItems?.OfType<ShopArticleAttributeComponentRow>().ToList() ?? (selectedAttribute != null ? [selectedAttribute] : new List<ShopArticleAttributeComponentRow>());

	protected override void OnParametersSet()
	{
		base.OnParametersSet();

		// Only the first parameter set initializes, so a later re-render from the parent does not
		// rebuild the edit model and drop the user's input.
		if (initialized)
		{
			return;
		}

		initialized = true;

		try
		{
			if (AttributeSet == null)
			{
				throw new System.InvalidOperationException("Es wurde kein Attributsatz übergeben.");
			}

			editModel = coordinator.CreateSetEditModel(AttributeSet);
			// A record copy made with the with expression gives a separate snapshot, so later
			// edits to editModel show up as differences.
			originalEditModel = editModel with { };
			fillAttributes();
		}
		catch (System.Exception ex)
		{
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

		focusSelectedAfterRender = false;
		focusSelectedRow();
	}

	private void fillAttributes(ShopArticleAttributeModel preferredModel = null)
	{
		if (AttributeSet == null)
		{
			attributes = new List<ShopArticleAttributeComponentRow>();
			selectedAttribute = null;
			selectedAttributeItems = System.Array.Empty<object>();
			return;
		}

		attributes = coordinator.LoadAttributes(AttributeSet)
			.Select((ShopArticleAttributeViewModel viewModel) => new ShopArticleAttributeComponentRow(viewModel))
			.ToList();

		// A preferred model is matched by reference or by Id. Without one, the previous selection
		// is kept by Key, else the first row is used. For example, after deleting the selected row
		// its Key is gone, so the first row is selected.
		selectedAttribute = preferredModel != null
			? attributes.FirstOrDefault((ShopArticleAttributeComponentRow row) => row.ViewModel.Model == preferredModel || row.ViewModel.Model.Id == preferredModel.Id)
			: attributes.FirstOrDefault((ShopArticleAttributeComponentRow row) => row.Key == selectedAttribute?.Key) ?? attributes.FirstOrDefault();

		// Covers a preferred model that is not in the reloaded list, falling back to the first
		// row.
		if (selectedAttribute == null)
		{
			selectedAttribute = attributes.FirstOrDefault();
		}

		selectedAttributeItems = selectedAttribute != null ? [selectedAttribute] : System.Array.Empty<object>();
		focusSelectedAfterRender = selectedAttribute != null;
	}

	private async Task OnFocusedAttributeRowChanged(GridFocusedRowChangedEventArgs args)
	{
		// Focus events whose data item is not a row (for example, when focus is cleared) are
		// ignored.
		if (args.DataItem is not ShopArticleAttributeComponentRow row)
		{
			return;
		}

		// Refocusing the same Key changes nothing, so no re-render is triggered.
		if (row.Key == selectedAttribute?.Key)
		{
			return;
		}

		selectedAttribute = row;
		selectedAttributeItems = [row];
		await InvokeAsync(StateHasChanged);
	}

	private async Task OnAttributeRowDoubleClick(GridRowClickEventArgs args)
	{
		if (args.Grid.GetDataItem(args.VisibleIndex) is not ShopArticleAttributeComponentRow row)
		{
			return;
		}

		selectedAttribute = row;
		selectedAttributeItems = [row];
		await EditSelectedAttributeAsync();
	}

	private async Task NewAttributeAsync()
	{
		if (AttributeSet == null)
		{
			return;
		}

		// The set's draft is stored before the attribute is created, and this also clears
		// IsNewModel for a new set.
		await saveDraftAsync();
		ShopArticleAttributeModel model = coordinator.CreateAttribute(AttributeSet);
		ShopArticleAttributeComponentResult result = await ShopArticleAttributeComponentHelper.ShowShopArticleAttributeComponent(Modal, AttributeSet, model, true, "Attribut anlegen");

		// When the dialog is cancelled, the list stays as it was; only a saved attribute triggers
		// a reload that selects it.
		if (result?.SavedChanges == true)
		{
			IsNewModel = false;
			hasSavedChanges = true;
			fillAttributes(model);
		}

		await InvokeAsync(StateHasChanged);
	}

	private async Task EditSelectedAttributeAsync()
	{
		if (AttributeSet == null)
		{
			return;
		}

		// With several rows selected, only the first is opened for editing.
		ShopArticleAttributeComponentRow row = selectedRows.FirstOrDefault();
		if (row == null)
		{
			return;
		}

		ShopArticleAttributeComponentResult result = await ShopArticleAttributeComponentHelper.ShowShopArticleAttributeComponent(Modal, AttributeSet, row.ViewModel.Model, false, "Attribut bearbeiten");

		if (result?.SavedChanges == true)
		{
			hasSavedChanges = true;
			fillAttributes(row.ViewModel.Model);
		}

		await InvokeAsync(StateHasChanged);
	}

	private async Task DeleteSelectedAttributesAsync()
	{
		if (AttributeSet == null)
		{
			return;
		}

		IReadOnlyList<ShopArticleAttributeComponentRow> rows = selectedRows;
		if (rows.Count <= 0)
		{
			return;
		}

		MessageBoxComponentResult result = await MessageBoxComponentHelper.ShowMessageBox(Modal, Swal,
			new MessageBoxComponentInformation
			{
				Text = rows.Count == 1 ? "Möchten Sie das Attribut wirklich endgültig löschen?" : "Möchten Sie die Attribute wirklich endgültig löschen?",
				Caption = RuntimeBaseConfiguration.ApplicationTitle,
				Buttons = System.Windows.Forms.MessageBoxButtons.YesNo,
				Icon = System.Windows.Forms.MessageBoxIcon.Question,
				DefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button2
			}.SetButtonText(System.Windows.Forms.DialogResult.Yes, rows.Count == 1 ? "Attribut löschen" : "Attribute löschen").SetButtonText(System.Windows.Forms.DialogResult.No, Properties.Resources.CancelButton));

		// Any result other than Yes, including dismissing the box, aborts without deleting.
		if (result.Result != System.Windows.Forms.DialogResult.Yes)
		{
			return;
		}

		try
		{
			// isSaving disables editing and deleting during the call and is reset in finally. A
			// failure is reported, not rethrown, and the list is reloaded only on success.
			isSaving = true;
			coordinator.DeleteAttributes(AttributeSet, rows.Select((ShopArticleAttributeComponentRow row) => row.ViewModel));
			hasSavedChanges = true;
			fillAttributes();
		}
		catch (System.Exception ex)
		{
			MainHost.Instance.NotifyAboutException(ex);
		}
		finally
		{
			isSaving = false;
		}

		await InvokeAsync(StateHasChanged);
	}


	private async Task SaveAndCloseAsync()
	{
		// A new set is stored even when its name is unchanged, so confirming a new set always
		// persists it.
		if (IsNewModel || hasUnsavedDraftChanges)
		{
			await saveDraftAsync();
		}

		// Checked again after saving. If the save failed, originalEditModel was not updated,
		// hasUnsavedDraftChanges stays true, and the dialog stays open.
		if (!isSaving && !IsNewModel && !hasUnsavedDraftChanges)
		{
			await CloseAsync();
		}
	}

	private async Task saveDraftAsync()
	{
		if (AttributeSet == null || editModel == null)
		{
			return;
		}

		try
		{
			isSaving = true;
			// The snapshot is refreshed only after both apply and store succeed, so a failed store
			// still counts as unsaved.
			coordinator.ApplySetEditModel(AttributeSet, editModel);
			coordinator.StoreSet(AttributeSet);
			IsNewModel = false;
			hasSavedChanges = true;
			originalEditModel = editModel with { };
		}
		catch (System.Exception ex)
		{
			MainHost.Instance.NotifyAboutException(ex);
		}
		finally
		{
			isSaving = false;
		}

		await InvokeAsync(StateHasChanged);
	}

	private void focusSelectedRow()
	{
		if (grid == null || selectedAttribute == null)
		{
			return;
		}

		// The row's position in attributes is used as the grid's visible index; a Key that is not
		// found leaves the focus unchanged.
		int visibleIndex = attributes.FindIndex((ShopArticleAttributeComponentRow row) => row.Key == selectedAttribute.Key);
		if (visibleIndex >= 0)
		{
			grid.SetFocusedRowIndex(visibleIndex);
		}
	}

	private async Task CloseAsync()
	{
		didOkOrCancel = true;

		// Ok with SavedChanges tells the caller that data was stored; without saved changes the
		// modal is cancelled.
		if (hasSavedChanges)
		{
			await BlazoredModal.CloseAsync(ModalResult.Ok(new ShopArticleAttributeSetComponentResult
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
		if (!didOkOrCancel)
		{
			await CloseAsync();
		}
	}

	/// <summary>
	/// Disposing the component without an explicit close still closes the modal once.
	/// </summary>
	public async ValueTask DisposeAsync()
	{
		if (!didOkOrCancel)
		{
			await CloseAsync();
		}
	}

	private static bool setEditModelsEqual(ShopArticleAttributeSetEditModel left, ShopArticleAttributeSetEditModel right)
	{
		// The comparison is ordinal, so it is case-sensitive: "Farbe" and "farbe" count as
		// different names.
		return string.Equals(left.Name, right.Name, System.StringComparison.Ordinal);
	}
}
