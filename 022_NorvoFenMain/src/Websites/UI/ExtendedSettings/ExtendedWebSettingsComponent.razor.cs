/*
 * Shows the extended web settings dialog as a resizable DevExpress popup inside a Blazored modal,
 * with four tab pages. Each tab hosts a child editor that receives the same model and the same
 * result object. OK runs EditContext validation: the handler clears old messages, lets each child
 * check its fields and save its changes, then validates the model. Only a valid submit stores the
 * children's state and closes the modal with Ok(results). Cancel, the popup's own close and
 * disposal all end in a single cancel, guarded by didOkOrCancel. The helper opens the dialog and
 * awaits its result.
 */
using Blazored.Modal;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.Main.Websites.UI.ExtendedSettings.Content;

namespace NorvoFen.Main.Websites.UI.ExtendedSettings;

public sealed class ExtendedWebSettingsComponent : RalvenorComponentBase, IAsyncDisposable
{
	[CascadingParameter]
	private BlazoredModalInstance BlazoredModal { get; set; } = default!;

	[Inject]
	private MainFormContext Context { get; set; } = default!;

	private ExtendedWebSettingsComponentModel Model { get; set; } = new();
	/// <summary>
	/// One instance is passed to every tab and returned as the payload of ModalResult.Ok when the
	/// user confirms.
	/// </summary>
	private readonly ExtendedWebSettingsComponentResult results = new();

	/// <summary>
	/// Filled by the reference captures in BuildRenderTree. With OnDemand tabs, a page that has not
	/// been opened may leave its field null, so every call on these uses ?.
	/// </summary>
	private ExtendedWebSettingsOptionsComponent optionsComponent = default!;
	private ExtendedWebSettingsCloudComponent cloudComponent = default!;
	private ExtendedWebSettingsImagesComponent imagesComponent = default!;
	private ExtendedWebSettingsEncodingComponent encodingComponent = default!;

	private EditContext editContext = default!;
	private ValidationMessageStore messageStore = default!;

	/// <summary>
	/// Set before closing so that the Closed callback and DisposeAsync, both of which can fire
	/// during the close, do not cancel a second time.
	/// </summary>
	private bool didOkOrCancel = false;

	private const string formId = "ExtendedWebSettingsForm";


	protected override async Task OnInitializedAsync()
	{
		await base.OnInitializedAsync(); // do not remove

		// Keeps a single EditContext, message store and handler subscription. A second context
		// would detach the form from messages already stored.
		if (editContext == null)
		{
			editContext = new EditContext(Model);
			editContext.OnValidationRequested += HandleValidationRequested;
			messageStore = new ValidationMessageStore(editContext);
		}
	}


	/// <summary>
	/// Runs only after validation has passed, from HidePopupOK. Each opened tab writes its state
	/// back here.
	/// </summary>
	private void storeModel()
	{
		this.optionsComponent?.StoreModel();
		this.cloudComponent?.StoreModel();
		this.imagesComponent?.StoreModel();
		this.encodingComponent?.StoreModel();
	}

	/// <summary>
	/// Raised by EditContext.Validate. Any message added to the store makes validation fail, so
	/// OnValidSubmit and HidePopupOK are not reached. Children check first and then save, in a
	/// fixed order: options, cloud, images, encoding.
	/// </summary>
	private void HandleValidationRequested(object? sender, ValidationRequestedEventArgs args)
	{
		try
		{
			// Clears messages from the previous attempt, so a fixed error no longer blocks the
			// submit.
			messageStore?.Clear();

			this.optionsComponent?.CheckIsValid(messageStore);
			this.cloudComponent?.CheckIsValid(messageStore);
			this.imagesComponent?.CheckIsValid(messageStore);
			this.encodingComponent?.CheckIsValid(messageStore);

			this.optionsComponent?.SaveChanges();
			this.cloudComponent?.SaveChanges();
			this.imagesComponent?.SaveChanges();
			this.encodingComponent?.SaveChanges();

			try
			{
				Model.Validate();
			}
			catch (NorvoFen.RuntimeBase.App.ValidationException valEx)
			{
				// The message is attached to UserCanChangeLayout only so that it has a field to
				// belong to. ValidationSummary shows it like any other message.
				messageStore?.Add(() => Model.UserCanChangeLayout, valEx.Message);
			}
		}
		catch (Exception exc)
		{
			// An unexpected error is reported to the host and also turned into a validation
			// message. The dialog therefore stays open instead of closing with partial changes.
			MainHost.Instance.NotifyAboutException(exc);
			messageStore?.Add(() => Model.UserCanChangeLayout, exc.Message);
		}
	}

	private async Task HidePopupOK()
	{
		try
		{
			this.storeModel();
		}
		catch (Exception exc)
		{
			MainHost.Instance.NotifyAboutException(exc);
			messageStore?.Add(() => Model.UserCanChangeLayout, exc.Message);
			// The message is added outside a validation request, so the form must be told to
			// re-render the summary.
			editContext.NotifyValidationStateChanged();
			return;
		}

		didOkOrCancel = true;
		await BlazoredModal.CloseAsync(Blazored.Modal.Services.ModalResult.Ok(results));
	}

	private async Task HidePopupCancel()
	{
		didOkOrCancel = true;
		await BlazoredModal.SafeCancelAsync();
	}

	/// <summary>
	/// Handles the popup's own close button. A close caused by OK or Cancel has already set the
	/// flag and is ignored here.
	/// </summary>
	private async Task OnPopupClosed()
	{
		if (!didOkOrCancel)
		{
			await HidePopupCancel();
		}
	}

	/// <summary>
	/// If the component is torn down without OK or Cancel, the modal is still cancelled, so the
	/// awaiting caller gets a result.
	/// </summary>
	public async ValueTask DisposeAsync()
	{
		if (!didOkOrCancel)
		{
			await this.HidePopupCancel();
		}
	}

	/// <summary>
	/// Written by hand against the render tree. The sequence numbers are fixed per source position
	/// for diffing, so when editing keep each one unique and do not renumber them at runtime.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<RalvenorDxPopup>(0);
		builder.AddComponentParameter(1, "AllowResize", true);
		builder.AddComponentParameter(2, "Visible", true);
		builder.AddComponentParameter(3, "ShowHeader", true);
		builder.AddComponentParameter(4, "ShowFooter", true);
		builder.AddComponentParameter(5, "ShowCloseButton", true);
		builder.AddComponentParameter(6, "MinWidth", "var(--zp-popup-min-width)");
		builder.AddComponentParameter(7, "MinHeight", "var(--zp-popup-min-height)");
		builder.AddComponentParameter(8, "MaxWidth", "var(--zp-popup-max-width)");
		builder.AddComponentParameter(9, "MaxHeight", "var(--zp-popup-max-height)");
		builder.AddComponentParameter(10, "Width", "var(--zp-popup-min-width)");
		builder.AddComponentParameter(11, "Height", "var(--zp-popup-min-height)");
		builder.AddComponentParameter(12, "AllowDrag", true);
		builder.AddComponentParameter(13, "Scrollable", true);
		// With outside clicks disabled, the dialog closes only through OK, Cancel or the close
		// button.
		builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
		builder.AddComponentParameter(15, "BodyCssClass", "zp-popup-body");
		builder.AddComponentParameter(16, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));

		builder.AddAttribute(17, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(context => header =>
		{
			header.AddMarkupContent(18, "Erweiterte Einstellungen");
		}));

		builder.AddAttribute(19, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(context => body =>
		{
			body.OpenElement(20, "div");
			body.AddAttribute(21, "class", "h-100");
			body.OpenComponent<EditForm>(22);
			body.AddComponentParameter(23, "id", formId);
			body.AddComponentParameter(24, "EditContext", editContext);
			// Invoked only when EditContext validation, through HandleValidationRequested, reports
			// no messages.
			body.AddComponentParameter(25, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, async _ => await HidePopupOK()));
			body.AddAttribute(26, "ChildContent", (RenderFragment<EditContext>)(formContext => form =>
			{
				form.OpenComponent<DataAnnotationsValidator>(27);
				form.CloseComponent();
				form.OpenComponent<ValidationSummary>(29);
				form.CloseComponent();

				form.OpenComponent<DxTabs>(31);
				form.AddComponentParameter(32, "RenderMode", TabsRenderMode.OnDemand);
				form.AddComponentParameter(33, "TabsPosition", TabsPosition.Left);
				form.AddAttribute(34, "ChildContent", (RenderFragment)(tabs =>
				{
					tabs.OpenComponent<DxTabPage>(35);
					tabs.AddComponentParameter(36, "Text", "Optionen");
					tabs.AddAttribute(37, "ChildContent", (RenderFragment)(page =>
					{
						page.OpenElement(38, "div");
						page.OpenComponent<ExtendedWebSettingsOptionsComponent>(39);
						// Every tab edits the same Model instance, so a change made on one page is
						// visible to the checks of the others.
						page.AddComponentParameter(40, "Model", Model);
						page.AddComponentParameter(41, "ModalResults", results);
						page.AddComponentReferenceCapture(42, value => optionsComponent = (ExtendedWebSettingsOptionsComponent)value);
						page.CloseComponent();
						page.CloseElement();
					}));
					tabs.CloseComponent();

					tabs.OpenComponent<DxTabPage>(44);
					tabs.AddComponentParameter(45, "Text", "Cloud");
					tabs.AddAttribute(46, "ChildContent", (RenderFragment)(page =>
					{
						page.OpenElement(47, "div");
						page.OpenComponent<ExtendedWebSettingsCloudComponent>(48);
						page.AddComponentParameter(49, "Model", Model);
						page.AddComponentParameter(50, "ModalResults", results);
						page.AddComponentReferenceCapture(51, value => cloudComponent = (ExtendedWebSettingsCloudComponent)value);
						page.CloseComponent();
						page.CloseElement();
					}));
					tabs.CloseComponent();

					tabs.OpenComponent<DxTabPage>(53);
					tabs.AddComponentParameter(54, "Text", "Bilder");
					tabs.AddAttribute(55, "ChildContent", (RenderFragment)(page =>
					{
						page.OpenElement(56, "div");
						page.OpenComponent<ExtendedWebSettingsImagesComponent>(57);
						page.AddComponentParameter(58, "Model", Model);
						page.AddComponentParameter(59, "ModalResults", results);
						page.AddComponentReferenceCapture(60, value => imagesComponent = (ExtendedWebSettingsImagesComponent)value);
						page.CloseComponent();
						page.CloseElement();
					}));
					tabs.CloseComponent();

					tabs.OpenComponent<DxTabPage>(62);
					tabs.AddComponentParameter(63, "Text", "Kodierung");
					tabs.AddAttribute(64, "ChildContent", (RenderFragment)(page =>
					{
						page.OpenElement(65, "div");
						page.OpenComponent<ExtendedWebSettingsEncodingComponent>(66);
						page.AddComponentParameter(67, "Model", Model);
						page.AddComponentParameter(68, "ModalResults", results);
						page.AddComponentReferenceCapture(69, value => encodingComponent = (ExtendedWebSettingsEncodingComponent)value);
						page.CloseComponent();
						page.CloseElement();
					}));
					tabs.CloseComponent();
				}));
				form.CloseComponent();
			}));
			body.CloseComponent();
			body.CloseElement();
		}));

		builder.AddAttribute(70, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(context => footer =>
		{
			footer.OpenElement(71, "button");
			// Using type button keeps the click from acting as a native submit. Validation and
			// HidePopupOK go through ValidateAndSubmitEditFormAsync with this component's
			// editContext.
			footer.AddAttribute(72, "type", "button");
			footer.AddAttribute(73, "class", "btn btn-primary");
			footer.AddAttribute(74, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => await ValidateAndSubmitEditFormAsync(editContext, HidePopupOK)));
			footer.AddContent(75, "OK");
			footer.CloseElement();

			footer.OpenElement(77, "button");
			footer.AddAttribute(78, "class", "btn btn-secondary");
			footer.AddAttribute(79, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HidePopupCancel));
			footer.AddContent(80, "Abbrechen");
			footer.CloseElement();
		}));

		builder.CloseComponent();
	}
}

public static class ExtendedWebSettingsComponentHelper
{
	/// <summary>
	/// Opens the dialog with an empty title and a custom layout, because the component draws its
	/// own popup frame. The call awaits until the dialog closes. The result is Ok carrying
	/// ExtendedWebSettingsComponentResult after a confirmed submit, otherwise the outcome of the
	/// cancel.
	/// </summary>
	public static async Task<Blazored.Modal.Services.ModalResult> ShowExtendedWebSettingsComponent(this Blazored.Modal.Services.IModalService modal)
	{
		// Both the showing and the awaiting run inside ModalRefCountGuard.GuardCallAsync, so the
		// guard covers the dialog's whole lifetime.
		return await ModalRefCountGuard.GuardCallAsync(async () =>
		{
			ModalOptions modalOptions = new ModalOptions()
			{
				UseCustomLayout = true
			};

			ModalParameters modalParameters = new ModalParameters();

			var modalRef = modal.Show<ExtendedWebSettingsComponent>(
				string.Empty,
				modalParameters,
				modalOptions
			);

			var modalResult = await modalRef.Result;
			return modalResult;
		});
	}
}
