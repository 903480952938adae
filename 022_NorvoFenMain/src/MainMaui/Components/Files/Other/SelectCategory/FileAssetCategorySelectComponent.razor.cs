/*
 * Modal dialog for picking a category. OK closes the Blazored modal with the result object, and
 * cancel goes through the cancel path. Both set a shared flag, so closing the popup or disposing
 * the component cancels the modal only if neither has already run. The edit context and its
 * validation message store are built on the first parameter set and reused after that, and each
 * validation request clears the store.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.MainWindow.Context;

namespace NorvoFen.Main.MainMaui.Components.Files.Other.SelectCategory;

public sealed partial class FileAssetCategorySelectComponent : RalvenorComponentBase, IAsyncDisposable
{
	#region Bind

	[Inject]
	private MainFormContext Context { get; set; } = null!;

	private FileAssetCategorySelectComponentModel Model { get; } = new();

	[Parameter]
	public int CategoryIdToSelectInitially { get; set; }

	[Parameter]
	public int UnselectableCategoryId { get; set; }

	[CascadingParameter]
	private BlazoredModalInstance BlazoredModal { get; set; } = null!;

	private readonly FileAssetCategorySelectComponentResult results = new();

	private EditContext? editContext;
	private ValidationMessageStore? messageStore;

	#endregion

	#region Update Ui

	private void updateUi()
	{
	}

	#endregion

	#region Fill Other

	private void initiallyFill()
	{
	}

	#endregion

	#region Parameters

	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		initiallyFill();

		updateUi();

		// Create form context
		if (editContext == null)
		{
			editContext = new EditContext(Model);
			editContext.OnValidationRequested += HandleValidationRequested;
			messageStore = new ValidationMessageStore(editContext);
		}
	}

	private void HandleValidationRequested(object? sender, ValidationRequestedEventArgs args)
	{
		try
		{
			// Any exception here is passed to the host's notifier instead of escaping the
			// validation event.
			messageStore?.Clear();
		}
		catch (Exception ex)
		{
			MainHost.Instance.NotifyAboutException(ex);
		}
	}

	#endregion

	#region Events

	private bool didOkOrCancel = false;

	private async Task HidePopupOK()
	{
		// Set before closing so that OnPopupClosed and DisposeAsync skip their fallback cancel.
		didOkOrCancel = true;
		await BlazoredModal.CloseAsync(ModalResult.Ok(results));
	}

	private async Task HidePopupCancel()
	{
		didOkOrCancel = true;
		await BlazoredModal.SafeCancelAsync();
	}

	private async Task OnPopupClosed()
	{
		if (!didOkOrCancel)
			await HidePopupCancel();
	}

	const string formId = nameof(FileAssetCategorySelectComponent) + "Form";

	#endregion

	#region Dispose

	public async ValueTask DisposeAsync()
	{
		// If the component is disposed without OK or cancel, the modal is still cancelled, so a
		// caller awaiting its result is not left waiting.
		if (!didOkOrCancel)
			await HidePopupCancel();
	}

	#endregion
}
