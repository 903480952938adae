/*
 * Shows the extended website settings as a Blazored modal and hands the caller the user's choice.
 * The static helper opens the dialog inside ModalRefCountGuard and waits for its result. The
 * component creates an EditContext over its model. When validation is requested, each of four
 * child section components checks its input into one shared message store and saves its changes,
 * and then model-level validation runs. OK makes each section store its model and closes with the
 * result object; Cancel, closing the popup frame, or disposal without a button click all lead to a
 * cancel.
 */
using Blazored.Modal;
using Blazored.Modal.Services;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;

using Newtonsoft.Json;

using NorvoFen.Main.AppHost;
using NorvoFen.Main.Core.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.Components.Modals;
using NorvoFen.Main.MainMaui.Components.Websites.ExtendedSettings.Content;
using NorvoFen.Main.MainMaui.Helper;
using NorvoFen.Main.MainMaui.MainWindow.Context;

using NorvoFen.RuntimeBase;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic;
using NorvoFen.RuntimeBusinessLogic.App;
using NorvoFen.RuntimeBusinessLogic.ProcessingBase;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Website;

using NorvoFen.RuntimeGui;

namespace NorvoFen.Main.MainMaui.Components.Websites.ExtendedSettings;

public sealed class ExtendedWebSettingsComponentModel
{
	public bool UserCanChangeLayout { get; set; }

	public bool UseShop { get; set; }
	public bool GenerateRssFeed { get; set; }

	public bool ApacheUrlRewrite { get; set; }

	public bool MonitorProject { get; set; }

	public bool AutoLoginEnabled { get; set; }
	public string AutoLoginUser { get; set; } = null!;

	public bool IsCloudMode { get; set; }
	public bool IsLockMode { get; set; }

	public int MaxOriginalImageWidth { get; set; }
	public ImageCompressionType DefaultImageCompression { get; set; }

	public bool CleanupArticleTextsHtml { get; set; }

	public bool CompressCssFiles { get; set; }
	public bool CompressJavaScriptFiles { get; set; }
	public bool CompressJavaScriptInline { get; set; }
	public bool CompressCssInline { get; set; }
	public bool CompressHtmlFiles { get; set; }

	public string RawWrittenTextFileEncoding { get; set; } = null!;
	public bool WriteTextFilesWithBomIfApplicable { get; set; }
}

public static class ExtendedWebSettingsComponentModelExtensions
{
	/// <summary>
	/// Deep copy made by a JSON round-trip, so only properties that Newtonsoft serializes survive;
	/// a new property must stay public and read/write to be cloned.
	/// </summary>
	public static ExtendedWebSettingsComponentModel Clone(this ExtendedWebSettingsComponentModel model)
	{
		return JsonConvert.DeserializeObject<ExtendedWebSettingsComponentModel>(JsonConvert.SerializeObject(model))!;
	}

	public static void Validate(this ExtendedWebSettingsComponentModel model)
	{
	}
}

/// <summary>
/// Passed back as the data of ModalResult.Ok when the user confirms.
/// </summary>
public sealed class ExtendedWebSettingsComponentResult
{
	public bool WantShopActivate { get; set; }
	public bool WantShopDeactivate { get; set; }
	public bool NeedsRebuild { get; set; }

	public string NeedsRebuildReason { get; set; } = null!;
}

public static class ExtendedWebSettingsComponentHelper
{
	public static async Task<ModalResult> ShowExtendedWebSettingsComponent(this IModalService modal)
	{
		// The guard wraps both showing the dialog and awaiting its result, so it covers the
		// dialog's whole open lifetime.
		ModalResult returnValue = await ModalRefCountGuard.GuardCallAsync(async () =>
		{
			ModalOptions options = new() { UseCustomLayout = true };

			ModalParameters modalParams = new();
			// UseCustomLayout lets RalvenorDxPopup supply the frame, so the title passed to Show is
			// empty.
			IModalReference msgBox = modal.Show<ExtendedWebSettingsComponent>(string.Empty, modalParams, options);

			// Suspends until the component closes or cancels its modal instance.
			ModalResult msgResult = await msgBox.Result;

			return msgResult;
		});

		return returnValue;
	}
}

public sealed partial class ExtendedWebSettingsComponent : RalvenorComponentBase,
	IAsyncDisposable
{
	#region Injected

	[Inject]
	private MainFormContext Context { get; set; } = default!;

	#endregion

	#region Cascading members

	[CascadingParameter] private BlazoredModalInstance BlazoredModal { get; set; } = default!;

	#endregion

	#region Normal members

	/// <summary>
	/// Child section references, null until the sections have rendered; every use checks for null.
	/// </summary>
	private ExtendedWebSettingsOptionsComponent optionsComponent = default!;
	private ExtendedWebSettingsCloudComponent cloudComponent = default!;
	private ExtendedWebSettingsImagesComponent imagesComponent = default!;
	private ExtendedWebSettingsEncodingComponent encodingComponent = default!;

	// Checks...
	private EditContext editContext = default!;
	private ValidationMessageStore messageStore = default!;

	private ExtendedWebSettingsComponentModel Model { get; set; } = new();
	private readonly ExtendedWebSettingsComponentResult results = new();

	/// <summary>
	/// Set once OK or Cancel has closed the modal, so a later popup-closed event or disposal does
	/// not cancel it a second time.
	/// </summary>
	private bool didOkOrCancel;
	private const string formId = "ExtendedWebSettingsForm";

	#endregion

	#region Override methods

	protected override async Task OnInitializedAsync()
	{
		await base.OnInitializedAsync();

		// Created only once, so a repeated initialization keeps the existing handler and message
		// store.
		if (editContext == null)
		{
			editContext = new EditContext(Model);

			// Setup delegates...
			editContext.OnValidationRequested += HandleValidationRequested;
			messageStore = new ValidationMessageStore(editContext);
		}
	}

	#endregion

	#region Normal methods

	private void storeModel()
	{
		if (optionsComponent != null)
		{
			optionsComponent.StoreModel();
		}

		if (cloudComponent != null)
		{
			cloudComponent.StoreModel();
		}

		if (imagesComponent != null)
		{
			imagesComponent.StoreModel();
		}

		if (encodingComponent != null)
		{
			encodingComponent.StoreModel();
		}
	}

	#endregion

	#region Event handlers

	private void HandleValidationRequested(object? sender, ValidationRequestedEventArgs args)
	{
		try
		{
			// Clears messages from the previous validation run so only current problems show.
			messageStore?.Clear();

			optionsComponent?.CheckIsValid(messageStore);
			cloudComponent?.CheckIsValid(messageStore);
			imagesComponent?.CheckIsValid(messageStore);
			encodingComponent?.CheckIsValid(messageStore);

			// safe...
			optionsComponent?.SaveChanges();
			cloudComponent?.SaveChanges();
			imagesComponent?.SaveChanges();
			encodingComponent?.SaveChanges();

			// Model...
			try
			{
				// A ValidationException is attached to UserCanChangeLayout because the store needs
				// some field identifier for model-wide messages.
				Model.Validate();
			}
			catch (ValidationException exp_val)
			{
				messageStore?.Add(() => Model.UserCanChangeLayout, exp_val.Message);
			}
		}
		catch (Exception error)
		{
			// Any other failure is both reported to the host and shown inside the form.
			MainHost.Instance.NotifyAboutException(error);

			messageStore?.Add(() => Model.UserCanChangeLayout, error.Message);
		}
	}

	#endregion

	#region Buildin-event handlers

	private async Task HidePopupOK()
	{
		try
		{
			storeModel();
		}
		catch (Exception exp)
		{
			MainHost.Instance.NotifyAboutException(exp);

			messageStore?.Add(() => Model.UserCanChangeLayout, exp.Message);
			// Leaves the dialog open so the user sees the error message.
			return;
		}

		// Set before closing, because closing can raise OnPopupClosed or DisposeAsync, which would
		// otherwise cancel as well.
		didOkOrCancel = true;
		await BlazoredModal.CloseAsync(ModalResult.Ok(results));
	}

	private async Task HidePopupCancel()
	{
		didOkOrCancel = true;
		await BlazoredModal.SafeCancelAsync();
	}

	/// <summary>
	/// Handles the popup being dismissed through its own frame rather than the buttons.
	/// </summary>
	private async Task OnPopupClosed()
	{
		if (!didOkOrCancel)
		{
			await HidePopupCancel();
		}
	}

	#endregion

	#region Dispose

	/// <summary>
	/// Disposal without OK or Cancel still cancels, so the awaiting caller receives a result.
	/// </summary>
	public async ValueTask DisposeAsync()
	{
		if (!didOkOrCancel)
		{
			await HidePopupCancel();
		}
	}

	#endregion
}
