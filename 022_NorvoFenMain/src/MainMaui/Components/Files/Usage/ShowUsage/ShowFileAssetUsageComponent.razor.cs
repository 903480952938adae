/*
 * Draws the file-usage dialog as a RalvenorDxPopup in a Blazored modal instance, taking the file
 * id as a parameter from the opening helper. On the first parameter pass it builds an EditContext
 * over an empty model and wires validation clearing; the body is an EditForm with a validator and
 * summary, and the footer offers only a close button. A valid submit returns the result object
 * through ModalResult.Ok, and the popup's Closed event and DisposeAsync fall back to a cancel
 * whenever didOkOrCancel is still false.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.MainWindow.Context;

namespace NorvoFen.Main.MainMaui.Components.Files.Usage.ShowUsage;

public sealed class ShowFileAssetUsageComponent : RalvenorComponentBase, IAsyncDisposable {
	/// <summary>
	/// Filled from the modal parameters built by ShowShowFileAssetUsageComponent; it stays 0 if no
	/// value is given.
	/// </summary>
	[Parameter] public int FileAssetId { get; set; }

	/// <summary>
	/// Supplied by the Blazored modal host and used to end the dialog, either with a result or as a
	/// cancel.
	/// </summary>
	[CascadingParameter] BlazoredModalInstance BlazoredModal { get; set; } = null!;

	[Inject] MainFormContext Context { get; set; } = null!;


	private readonly ShowFileAssetUsageComponentModel Model = new();
	/// <summary>
	/// Returned inside ModalResult.Ok; its GotoPageId and GotoArticleId stay 0 unless assigned
	/// before HidePopupOK runs.
	/// </summary>
	private readonly ShowFileAssetUsageComponentResult results = new();

	private void updateUi() {
	}

	private void initiallyFill() {
	}

	/// <summary>
	/// Fill and UI refresh repeat whenever parameters change, while the EditContext and message
	/// store are made once, keeping a single event subscription.
	/// </summary>
	protected override async Task OnParametersSetAsync() {
		await base.OnParametersSetAsync();


		initiallyFill();
		updateUi();


		if (editContext == null) {
			editContext = new EditContext(Model);
			editContext.OnValidationRequested += HandleValidationRequested;
			messageStore = new ValidationMessageStore(editContext);
		}
	}

	private EditContext editContext = null!;

	/// <summary>
	/// Empties the message store before each validation so that only the current run's messages
	/// show, and routes any exception to MainHost.
	/// </summary>
	private void HandleValidationRequested(object? sender, ValidationRequestedEventArgs args) {
		try {
			messageStore?.Clear();
		} catch (Exception ex) {
			MainHost.Instance.NotifyAboutException(ex);
		}
	}

	private ValidationMessageStore messageStore = null!;

	private const string formId = "ShowFileAssetUsageComponentForm";

	/// <summary>
	/// didOkOrCancel is set before closing so that the Closed event or disposal that follows does
	/// not cancel on top of the OK.
	/// </summary>
	private async Task HidePopupOK() {
		didOkOrCancel = true;
		await BlazoredModal.CloseAsync(ModalResult.Ok(results));
	}

	/// <summary>
	/// Shared guard for the OK, cancel, Closed and dispose paths, so the modal is ended once.
	/// </summary>
	private bool didOkOrCancel;

	private async Task HidePopupCancel() {
		didOkOrCancel = true;
		await BlazoredModal.SafeCancelAsync();
	}

	/// <summary>
	/// Covers closing from the popup header button, which never passes through HidePopupCancel by
	/// itself.
	/// </summary>
	private async Task OnPopupClosed() {
		if (didOkOrCancel == false) // Click on Close button
		{
			await HidePopupCancel();
		}
	}

	/// <summary>
	/// Teardown with no OK or Cancel still sends the modal down the cancel path.
	/// </summary>
	public async ValueTask DisposeAsync() {
		if (didOkOrCancel == false) // Click outside the dialog
		{
			await HidePopupCancel();
		}
	}

	/// <summary>
	/// Fixed sequence numbers run from 0 to 34 across the popup and its nested templates, and the
	/// renderer's diffing depends on each staying unique and stable.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder) {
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
		// Clicks outside the popup do not close it, so the dialog ends only through its buttons or
		// its removal.
		builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
		builder.AddComponentParameter(15, "BodyCssClass", "zp-popup-body");
		builder.AddComponentParameter(16, "Closed", EventCallback.Factory.Create<DevExpress.Blazor.PopupClosedEventArgs>(this, OnPopupClosed));
		builder.AddAttribute(17, "HeaderContentTemplate", (RenderFragment<DevExpress.Blazor.IPopupElementInfo>)(popupInfo => headerBuilder => {
			headerBuilder.AddMarkupContent(18, "\n\t\tWo wird die Datei verwendet?\n\t");
		}));
		builder.AddAttribute(19, "BodyContentTemplate", (RenderFragment<DevExpress.Blazor.IPopupElementInfo>)(popupInfo => bodyBuilder => {
			bodyBuilder.OpenElement(20, "div");
			bodyBuilder.AddAttribute(21, "data-bs-theme", "light");
			bodyBuilder.OpenComponent<EditForm>(22);
			bodyBuilder.AddComponentParameter(23, "id", formId);
			// Set in OnParametersSetAsync before the first render, so the form always has a
			// context.
			bodyBuilder.AddComponentParameter(24, "EditContext", editContext);
			// Fires only after the validator passes, and then closes with the OK result.
			bodyBuilder.AddComponentParameter(25, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, (EditContext _) => HidePopupOK()));
			bodyBuilder.AddAttribute(26, "ChildContent", (RenderFragment<EditContext>)(formContext => formBuilder => {
				formBuilder.OpenComponent<DataAnnotationsValidator>(27);
				formBuilder.CloseComponent();
				formBuilder.AddMarkupContent(28, "\n\t\t\t\t");
				formBuilder.OpenComponent<ValidationSummary>(29);
				formBuilder.CloseComponent();
			}));
			bodyBuilder.CloseComponent();
			bodyBuilder.CloseElement();
		}));
		builder.AddAttribute(30, "FooterContentTemplate", (RenderFragment<DevExpress.Blazor.IPopupElementInfo>)(popupInfo => footerBuilder => {
			footerBuilder.OpenElement(31, "button");
			footerBuilder.AddAttribute(32, "class", "btn btn-secondary");
			// The footer closes by cancelling, so this button never yields an OK result.
			footerBuilder.AddAttribute(33, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HidePopupCancel));
			footerBuilder.AddMarkupContent(34, "Schließen");
			footerBuilder.CloseElement();
		}));
		builder.CloseComponent();
	}
}
