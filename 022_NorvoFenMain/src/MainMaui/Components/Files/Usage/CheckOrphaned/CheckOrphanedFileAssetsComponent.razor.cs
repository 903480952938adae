/*
 * Draws the orphaned-file-asset dialog as a RalvenorDxPopup inside a Blazored modal instance, with
 * a fixed header, an EditForm body holding only a validator and a summary, and a footer close
 * button. OnParametersSetAsync builds the EditContext over the model once and hooks validation
 * clearing; a valid submit closes the modal with ModalResult.Ok carrying the result object.
 * HidePopupOK and HidePopupCancel both set didOkOrCancel first, so the popup's Closed event and
 * DisposeAsync cancel the modal only when neither has already run.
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

namespace NorvoFen.Main.MainMaui.Components.Files.Usage.CheckOrphaned;

public sealed class CheckOrphanedFileAssetsComponent : RalvenorComponentBase, IAsyncDisposable {
	/// <summary>
	/// Cascaded by the Blazored modal host, this is the handle every close and cancel path goes
	/// through.
	/// </summary>
	[CascadingParameter] BlazoredModalInstance BlazoredModal { get; set; } = null!;

	[Inject] MainFormContext Context { get; set; } = null!;


	/// <summary>
	/// Bound to the EditContext, so the form validates this object.
	/// </summary>
	private readonly CheckOrphanedFileAssetsComponentModel Model = new();
	/// <summary>
	/// Handed back to the caller through ModalResult.Ok when the form submits validly.
	/// </summary>
	private readonly CheckOrphanedFileAssetsComponentResult results = new();

	private void updateUi() {
	}

	private void initiallyFill() {
	}

	/// <summary>
	/// The fill and UI steps run on every parameter pass, but the EditContext is made only on the
	/// first, so the handler is not subscribed twice and the form keeps its state across later
	/// passes.
	/// </summary>
	protected override async Task OnParametersSetAsync() {
		await base.OnParametersSetAsync();


		initiallyFill();
		updateUi();


		// The field starts out null despite its null! initializer, which is what makes this check
		// true on the first pass.
		if (editContext == null) {
			editContext = new EditContext(Model);
			editContext.OnValidationRequested += HandleValidationRequested;
			messageStore = new ValidationMessageStore(editContext);
		}
	}

	private EditContext editContext = null!;

	/// <summary>
	/// Clearing at the start of each validation keeps messages from an earlier run from piling up;
	/// any exception is passed to MainHost rather than thrown back into the validation call.
	/// </summary>
	private void HandleValidationRequested(object? sender, ValidationRequestedEventArgs args) {
		try {
			messageStore?.Clear();
		} catch (Exception ex) {
			MainHost.Instance.NotifyAboutException(ex);
		}
	}

	private ValidationMessageStore messageStore = null!;

	private const string formId = "CheckOrphanedFileAssetsComponentForm";

	/// <summary>
	/// The flag is set before the close is awaited, so a Closed event or disposal raised by that
	/// close does not start a second, cancelling close.
	/// </summary>
	private async Task HidePopupOK() {
		didOkOrCancel = true;
		await BlazoredModal.CloseAsync(ModalResult.Ok(results));
	}

	/// <summary>
	/// False until OK or Cancel has run; the two fallback paths below check it to avoid closing
	/// twice.
	/// </summary>
	private bool didOkOrCancel;

	private async Task HidePopupCancel() {
		didOkOrCancel = true;
		await BlazoredModal.SafeCancelAsync();
	}

	/// <summary>
	/// Raised by the popup's own header close button, which bypasses the footer's cancel handler.
	/// </summary>
	private async Task OnPopupClosed() {
		if (didOkOrCancel == false) // Click on Close button
		{
			await HidePopupCancel();
		}
	}

	/// <summary>
	/// When the component is torn down with no OK or Cancel, the modal is still ended through the
	/// cancel path.
	/// </summary>
	public async ValueTask DisposeAsync() {
		if (didOkOrCancel == false) // Click outside the dialog
		{
			await HidePopupCancel();
		}
	}

	/// <summary>
	/// The sequence numbers 0 to 34 are fixed literals that continue into the nested fragments;
	/// Blazor diffs by them, so each must stay unique and tied to its position.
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
		// With outside clicks switched off, the popup ends only through its buttons or when the
		// modal is removed.
		builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
		builder.AddComponentParameter(15, "BodyCssClass", "zp-popup-body");
		builder.AddComponentParameter(16, "Closed", EventCallback.Factory.Create<DevExpress.Blazor.PopupClosedEventArgs>(this, OnPopupClosed));
		builder.AddAttribute(17, "HeaderContentTemplate", (RenderFragment<DevExpress.Blazor.IPopupElementInfo>)(popupInfo => headerBuilder => {
			headerBuilder.AddMarkupContent(18, "\n\t\tNicht verwendete Dateien suchen\n\t");
		}));
		builder.AddAttribute(19, "BodyContentTemplate", (RenderFragment<DevExpress.Blazor.IPopupElementInfo>)(popupInfo => bodyBuilder => {
			bodyBuilder.OpenElement(20, "div");
			bodyBuilder.AddAttribute(21, "data-bs-theme", "light");
			bodyBuilder.OpenComponent<EditForm>(22);
			bodyBuilder.AddComponentParameter(23, "id", formId);
			// OnParametersSetAsync has already set this field before the first render, so EditForm
			// never receives a null context.
			bodyBuilder.AddComponentParameter(24, "EditContext", editContext);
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
			// The footer button takes the cancel path, not the submit, so it ends the modal
			// without an OK result.
			footerBuilder.AddAttribute(33, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HidePopupCancel));
			footerBuilder.AddMarkupContent(34, "Schließen");
			footerBuilder.CloseElement();
		}));
		builder.CloseComponent();
	}
}
