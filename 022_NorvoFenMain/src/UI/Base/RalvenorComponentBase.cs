using System.Threading.Tasks;

using Blazored.Modal;
using Blazored.Modal.Services;
using Blazored.Toast.Services;

using DevExpress.Blazor;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.JSInterop;

using NorvoFen.Main.UI.NotifyBars;

using CurrieTechnologies.Razor.Clipboard;
using CurrieTechnologies.Razor.SweetAlert2;

namespace NorvoFen.Main.UI.Base;

/// <summary>
/// Base for panels; the injected services are exposed publicly so outside code can use them.
/// </summary>
public abstract class RalvenorComponentBase : ComponentBase
{
	// Prevents double-submits while an async save is already running.
	private bool _isEditFormSubmitInProgress = false;

	[Inject] public IJSRuntime JSRuntime { get; set; } = null!;
	[Inject] public IToastService Toast { get; set; } = null!;
	[Inject] public IModalService Modal { get; set; } = null!;
	[Inject] public INotifyBarService NotifyBarService { get; set; } = null!;
	[Inject] public ClipboardService Clipboard { get; set; } = null!;
	[Inject] public SweetAlertService Swal { get; set; } = null!;

	/// <summary>
	/// Public wrappers let non-component code trigger renders; the InvokeAsync forms are for calls
	/// off the renderer's context.
	/// </summary>
	public void ExternalStateHasChanged() { StateHasChanged(); }
	public Task ExternalInvokeAsyncStateHasChanged() { return InvokeAsync(StateHasChanged); }
	public Task InvokeAsyncFromExternal(Action action) { return InvokeAsync(action); }
	public Task InvokeAsyncFromExternal(Func<Task> action) { return InvokeAsync(action); }

	/// <summary>
	/// Validates an EditForm first and only calls the save callback if validation is successful.
	/// Example: await ValidateAndSubmitEditFormAsync(editContext, SaveSettingsAsync);
	/// </summary>
	protected async Task ValidateAndSubmitEditFormAsync(EditContext editContext, Func<Task> submitAsync)
	{
		// A second call while a save runs returns at once instead of waiting, and the caller gets
		// no signal.
		if (_isEditFormSubmitInProgress || editContext is null)
		{
			return;
		}

		_isEditFormSubmitInProgress = true;
		try
		{
			bool isValid = editContext.Validate();
			if (isValid)
			{
				// Exceptions from submitAsync propagate, but the finally still clears the flag so
				// later submits work.
				await submitAsync();
				return;
			}

			// Ensures validation messages and css classes are refreshed after failed validation.
			editContext.NotifyValidationStateChanged();
			await InvokeAsync(StateHasChanged);
		}
		finally
		{
			_isEditFormSubmitInProgress = false;
		}
	}
}
