/*
 * Backs a modal dialog that asks for a folder name, either for a new folder or for a rename. On
 * the first parameter pass the name is prefilled from AlternativeName, or else from the category
 * looked up by CategoryId. An EditContext is built whose validation copies the typed name onto
 * that category, runs its Validate and then restores the old name. OK closes the modal with the
 * name in a result object, while cancel, the close callback and disposal share one cancel path
 * guarded by didOkOrCancel.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.JSInterop;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using ZetaShortPaths;

namespace NorvoFen.Main.Assets.UI.Files.Other.EditName;
public sealed partial class EditNameComponent
{
	private const string formId = "AssetManagementFilesEditNameComponentForm";

	[Parameter]
	public bool IsNew { get; set; }

	[Inject]
	private Shell.MainWindow.Context.MainFormContext Context { get; set; } = null!;

	[Parameter]
	public int CategoryId { get; set; }

	[Parameter]
	public string[]? Forbidden { get; set; }

	[Parameter]
	public string? AlternativeName { get; set; }

	private EditNameComponentModel Model { get; } = new();
	private readonly EditNameComponentResult results = new();

	[CascadingParameter]
	private Blazored.Modal.BlazoredModalInstance BlazoredModal { get; set; } = null!;

	private string headerTitle =>
		IsNew ? "Neuer Ordner" : "Ordner umbenennen";

	private EditContext editContext = null!;
	private ValidationMessageStore messageStore = null!;
	private bool didOkOrCancel;

	private bool canOK;

	private void updateUi()
	{
		// OK is enabled only for a non-empty name that matches no Forbidden entry under
		// EqualsNoCase, and a null Forbidden list blocks nothing; for example, Forbidden
		// {"Images"} with input "Images" disables OK.
		canOK = !string.IsNullOrEmpty(Model.Name)
			&& (Forbidden == null || !Forbidden.Any(f => f.EqualsNoCase(Model.Name)));
	}

	private bool _isInitiallyFilled;

	private void initiallyFill()
	{
		// Parameters can be set again later, and this guard keeps those passes from overwriting
		// what the user has typed.
		if (_isInitiallyFilled)
			return;

		_isInitiallyFilled = true;

		if (string.IsNullOrEmpty(AlternativeName))
		{
			var category = MainHost.Instance.Project.AssetManager.GetAssetCategoryByID(CategoryId);
			Model.Name = category?.UINameIntelligent;
		}
		else
		{
			Model.Name = AlternativeName;
		}
	}

	private string modelName
	{
		get => Model.Name ?? string.Empty;
		set
		{
			if (Model.Name != value)
			{
				Model.Name = value;
				updateUi();
			}
		}
	}

	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();
		initiallyFill();
		updateUi();

		// The context and message store are built only on the first pass, so the same instances
		// persist across parameter updates.
		if (editContext == null)
		{
			editContext = new EditContext(Model);
			editContext.OnValidationRequested += HandleValidationRequested;

			messageStore = new ValidationMessageStore(editContext);
		}
	}

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		await base.OnAfterRenderAsync(firstRender);

		if (firstRender)
			await JSRuntime.InvokeAsync<string>("focusEditor");
	}

	private void HandleValidationRequested(object? sender, ValidationRequestedEventArgs args)
	{
		try
		{
			messageStore?.Clear();
			try
			{
				var proj = MainHost.Instance.Project;

				// An unknown ID validates against a fresh category for the project. The finally
				// restores UIName, so validation leaves the category as it was even when Validate
				// throws.
				var categoryToCheck = proj.AssetManager.GetAssetCategoryByID(CategoryId) ?? new(proj);
				var originalName = categoryToCheck.UIName;
				try
				{
					categoryToCheck.UIName = modelName;

					categoryToCheck.Validate(true);
				}
				finally
				{
					categoryToCheck.UIName = originalName;
				}
			}
			catch (NorvoFen.RuntimeBase.App.ValidationException ve)
			{
				messageStore?.Add(() => modelName, ve.Message);
			}
		}
		catch (Exception ex)
		{
			MainHost.Instance.NotifyAboutException(ex);
			messageStore?.Add(() => modelName, ex.Message);
		}
	}

	private async Task HidePopupOK()
	{
		try
		{
			results.Name = Model.Name;
		}
		catch (Exception ex)
		{
			MainHost.Instance.NotifyAboutException(ex);
			messageStore?.Add(() => modelName, ex.Message);
			return;
		}

		// Set before closing so that OnPopupClosed and DisposeAsync do not cancel the modal a
		// second time.
		didOkOrCancel = true;
		await BlazoredModal.CloseAsync(Blazored.Modal.Services.ModalResult.Ok(results));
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

	public async ValueTask DisposeAsync()
	{
		// Wird der Dialog nicht ueber OK/Abbrechen geschlossen (z.B.
		// Escape, Overlay-Klick, Browser-Navigation), muss das
		// Rueckgabe-Ergebnis sauber zurueckgegeben werden, sonst haengt
		// der await im Aufrufer fuer immer.
		if (!didOkOrCancel)
			await HidePopupCancel();
	}
}
