/*
 * Shows a fixed-size popup for editing a paragraph's CSS class and inline CSS. On the first
 * parameter set, the paragraph's values are copied into a local model, and the two text boxes edit
 * only that model. OK writes the trimmed values back and calls Store; any exception becomes a
 * message on the CSS class field and keeps the popup open. Cancel, the header close button, and
 * disposal without OK or Cancel all reset live changes and cancel the modal. didOkOrCancel keeps
 * these paths from running twice.
 */
using System.Linq.Expressions;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.Common.LiveChanging;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

namespace NorvoFen.Main.PageContent.UI.Paragraphs.Edit;

public sealed class ParagraphEditComponent : RalvenorComponentBase, IAsyncDisposable
{
	/// <summary>
	/// Edits stay in this model until OK succeeds, so the paragraph itself is untouched while the
	/// user types or after a cancel.
	/// </summary>
	private readonly ParagraphEditComponentModel model = new();

	/// <summary>
	/// Created once in OnParametersSetAsync; before that it is null, which is why later uses go
	/// through "?.".
	/// </summary>
	private EditContext? editContext;

	private ValidationMessageStore? messageStore;

	/// <summary>
	/// Assigned by the reference capture in buildTextBox, and used only to focus the CSS class box
	/// after the first render.
	/// </summary>
	private DxTextBox? cssClassTextBox;

	/// <remarks>
	/// Damit wird nicht der X-Close abgefangen, was eine weitere Behandlung von aussen notwendig macht.
	/// </remarks>
	private bool didOkOrCancel;

	/// <summary>
	/// The reset runs at most once, whichever of Cancel, Closed or DisposeAsync reaches it first.
	/// </summary>
	private bool didResetLiveChanging;

	/// <summary>
	/// OnParametersSetAsync runs again on every parameter update, so without this flag the model
	/// would be refilled and the user's unsaved edits lost.
	/// </summary>
	private bool initiallyFilled = false;

	private const string formId = "ParagraphEditForm";

	[Parameter] public WebParagraph? Paragraph { get; set; }

	[CascadingParameter] private BlazoredModalInstance? BlazoredModal { get; set; }

	/// <summary>
	/// Drives the warning banner in buildFormContent that the edit affects linked paragraphs too.
	/// </summary>
	private bool isSymlinkOrTarget => Paragraph?.IsSymlink == true || Paragraph?.IsTarget == true;

	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		if (initiallyFilled)
		{
			return;
		}

		initiallyFilled = true;

		// The popup cannot work without a paragraph; the helper always passes one as a modal
		// parameter.
		if (Paragraph is null)
		{
			throw new InvalidOperationException("Reihe ist null.");
		}

		// A null value is mapped to an empty string, so the Trim calls in HidePopupOK never see
		// null.
		model.CssClass = Paragraph.CssClass ?? string.Empty;
		model.InlineCss = Paragraph.InlineCss ?? string.Empty;

		if (editContext is null)
		{
			editContext = new EditContext(model);
			// The matching unsubscribe is in DisposeAsync.
			editContext.OnValidationRequested += HandleValidationRequested;
			messageStore = new ValidationMessageStore(editContext);
		}
	}

	/// <summary>
	/// Focus has to wait until after the first render, because the text box reference is only
	/// captured once DxTextBox has been rendered.
	/// </summary>
	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		if (firstRender)
		{
			if (cssClassTextBox is not null)
			{
				await cssClassTextBox.FocusAsync();
			}
		}

		await base.OnAfterRenderAsync(firstRender);
	}

	/// <summary>
	/// Removes the error from a previous failed save at the next validation request, so that stale
	/// message alone does not keep the form invalid.
	/// </summary>
	private void HandleValidationRequested(object? sender, ValidationRequestedEventArgs args)
	{
		messageStore?.Clear();
	}

	/// <summary>
	/// Saves trimmed values, for example "  btn-x " becomes "btn-x", then calls Store. On failure
	/// it returns early, leaving didOkOrCancel false and the popup open with the error shown.
	/// </summary>
	private async Task HidePopupOK()
	{
		try
		{
			if (Paragraph is null)
			{
				throw new InvalidOperationException("Reihe ist null.");
			}

			Paragraph.CssClass = model.CssClass.Trim();
			Paragraph.InlineCss = model.InlineCss.Trim();

			Paragraph.Store();
		}
		catch (ValidationException ex)
		{
			// The error is attached to the CSS class field, so ValidationSummary lists it, and
			// NotifyValidationStateChanged makes the form re-render with it.
			messageStore?.Add(() => model.CssClass, ex.Message);
			editContext?.NotifyValidationStateChanged();
			return;
		}
		catch (Exception ex)
		{
			// Unexpected errors are reported to the host as well as shown in the form.
			MainHost.Instance.NotifyAboutException(ex);
			messageStore?.Add(() => model.CssClass, ex.Message);
			editContext?.NotifyValidationStateChanged();
			return;
		}

		// Set before closing, so the Closed callback and DisposeAsync that follow do not also run
		// the cancel path.
		didOkOrCancel = true;
		await BlazoredModal!.CloseAsync(ModalResult.Ok());
	}

	/// <summary>
	/// Also called from OnPopupClosed and DisposeAsync when neither button was used. The
	/// live-changing reset comes before the modal is cancelled.
	/// </summary>
	private async Task HidePopupCancel()
	{
		didOkOrCancel = true;
		resetLiveChanging();
		await BlazoredModal.SafeCancelAsync();
	}

	/// <summary>
	/// Wired to the popup's Closed event, which covers the header close button that sets no flag
	/// itself.
	/// </summary>
	private async Task OnPopupClosed()
	{
		if (!didOkOrCancel)
		{
			await HidePopupCancel();
		}
	}

	/// <summary>
	/// If the component is torn down without OK or Cancel, it is treated as a cancel so live
	/// changes are still reset.
	/// </summary>
	public async ValueTask DisposeAsync()
	{
		if (editContext is not null)
		{
			editContext.OnValidationRequested -= HandleValidationRequested;
		}

		if (!didOkOrCancel)
		{
			await HidePopupCancel();
		}
	}

	/// <summary>
	/// Builds a paragraph context from Paragraph.ID, or 0 when Paragraph is null, and hands it to a
	/// new controller's HandleWantReset.
	/// </summary>
	private void resetLiveChanging()
	{
		if (didResetLiveChanging)
		{
			return;
		}

		didResetLiveChanging = true;

		ControlValueLiveChangingController liveChangingController = new ControlValueLiveChangingController();
		LiveChangingContext context = new LiveChangingContext
		{
			ContextID = Paragraph?.ID ?? 0,
			ContextType = LiveChangingContextType.Paragraph,
		};

		liveChangingController.HandleWantReset(context);
	}

	/// <summary>
	/// The popup is always visible, and the modal's lifetime decides when it disappears. Clicks
	/// outside do not close it, and Closed leads to OnPopupClosed. The templates ignore their
	/// IPopupElementInfo argument.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		RenderFragment<IPopupElementInfo> headerTemplate = _ => headerBuilder => headerBuilder.AddContent(0, "Reihe");
		RenderFragment<IPopupElementInfo> bodyTemplate = _ => buildPopupBody;
		RenderFragment<IPopupElementInfo> footerTemplate = _ => buildPopupFooter;

		builder.OpenComponent<RalvenorDxPopup>(0);
		builder.AddComponentParameter(1, "AllowResize", false);
		builder.AddComponentParameter(2, "Visible", true);
		builder.AddComponentParameter(3, "ShowHeader", true);
		builder.AddComponentParameter(4, "ShowFooter", true);
		builder.AddComponentParameter(5, "ShowCloseButton", true);
		builder.AddComponentParameter(6, "MinWidth", "520px");
		builder.AddComponentParameter(7, "MinHeight", "220px");
		builder.AddComponentParameter(8, "MaxWidth", "var(--zp-popup-max-width)");
		builder.AddComponentParameter(9, "MaxHeight", "var(--zp-popup-max-height)");
		builder.AddComponentParameter(10, "Width", "620px");
		builder.AddComponentParameter(11, "Height", "260px");
		builder.AddComponentParameter(12, "AllowDrag", true);
		builder.AddComponentParameter(13, "Scrollable", false);
		builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
		builder.AddComponentParameter(15, "BodyCssClass", "zp-popup-form p-4");
		builder.AddComponentParameter(16, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));
		builder.AddComponentParameter(17, "HeaderContentTemplate", headerTemplate);
		builder.AddComponentParameter(18, "BodyContentTemplate", bodyTemplate);
		builder.AddComponentParameter(19, "FooterContentTemplate", footerTemplate);
		builder.CloseComponent();
	}

	/// <summary>
	/// The EditForm uses the shared editContext, so messages added in HidePopupOK appear in its
	/// summary. A valid submit also ends in HidePopupOK.
	/// </summary>
	private void buildPopupBody(RenderTreeBuilder builder)
	{
		RenderFragment<EditContext> formContent = _ => buildFormContent;

		builder.OpenComponent<EditForm>(0);
		builder.AddComponentParameter(1, "id", formId);
		builder.AddComponentParameter(2, "EditContext", editContext);
		builder.AddComponentParameter(3, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, async _ => await HidePopupOK()));
		builder.AddComponentParameter(4, "ChildContent", formContent);
		builder.CloseComponent();
	}

	private void buildFormContent(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DataAnnotationsValidator>(0);
		builder.CloseComponent();
		builder.OpenComponent<ValidationSummary>(1);
		builder.CloseComponent();

		// Shown only when the paragraph is a symlink or a symlink target.
		if (isSymlinkOrTarget)
		{
			builder.OpenElement(2, "div");
			builder.AddAttribute(3, "class", "zp-paragraph-edit-symlink-info");
			builder.AddContent(4, "Verknüpfte Reihe. Änderungen wirken sich auf alle anderen damit verknüpften Reihen aus");
			builder.CloseElement();
		}

		builder.OpenElement(5, "div");
		builder.AddAttribute(6, "class", "pb-3");
		builder.OpenElement(7, "div");
		builder.AddAttribute(8, "class", "zp-form-control");
		// The region gives buildTextBox its own sequence-number scope, so both text boxes can
		// reuse numbers 0 to 8 without clashing.
		builder.OpenRegion(9);
		// Only this box passes a reference capture, because only it needs focusing.
		buildTextBox(
			builder,
			model.CssClass,
			value => model.CssClass = value,
			() => model.CssClass,
			value => cssClassTextBox = (DxTextBox)value
		);
		builder.CloseRegion();
		builder.OpenElement(10, "label");
		builder.AddContent(11, "CSS-Klasse");
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();

		builder.OpenElement(12, "div");
		builder.AddAttribute(13, "class", "zp-form-control");
		builder.OpenRegion(14);
		buildTextBox(
			builder,
			model.InlineCss,
			value => model.InlineCss = value,
			() => model.InlineCss,
			null
		);
		builder.CloseRegion();
		builder.OpenElement(15, "label");
		builder.AddContent(16, "Inline-CSS");
		builder.CloseElement();
		builder.CloseElement();
	}

	/// <summary>
	/// Binds a DxTextBox by hand through Text, TextChanged and TextExpression. OnDelayedInput
	/// pushes typed text into the model after a pause in typing rather than on every keystroke.
	/// </summary>
	private void buildTextBox(
		RenderTreeBuilder builder,
		string text,
		Action<string> textChanged,
		Expression<Func<string>> textExpression,
		Action<object>? referenceCapture
	)
	{
		builder.OpenComponent<DxTextBox>(0);
		builder.AddComponentParameter(1, "BindValueMode", BindValueMode.OnDelayedInput);
		builder.AddComponentParameter(2, "NullText", string.Empty);
		builder.AddComponentParameter(3, "spellcheck", "false");
		builder.AddComponentParameter(4, "CssClass", "w-100");
		builder.AddComponentParameter(5, "Text", text);
		builder.AddComponentParameter(6, "TextChanged", EventCallback.Factory.Create<string>(this, textChanged));
		builder.AddComponentParameter(7, "TextExpression", textExpression);

		if (referenceCapture is not null)
		{
			builder.AddComponentReferenceCapture(8, referenceCapture);
		}

		builder.CloseComponent();
	}

	/// <summary>
	/// OK is a plain button, not a submit, so it goes through the base
	/// ValidateAndSubmitEditFormAsync with editContext and HidePopupOK. Abbrechen calls
	/// HidePopupCancel directly.
	/// </summary>
	private void buildPopupFooter(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");

		builder.OpenElement(1, "button");
		builder.AddAttribute(2, "type", "button");
		builder.AddAttribute(3, "class", "btn btn-primary");
		builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => await ValidateAndSubmitEditFormAsync(editContext, HidePopupOK)));
		builder.AddContent(5, "OK");
		builder.CloseElement();

		builder.OpenElement(6, "button");
		builder.AddAttribute(7, "type", "button");
		builder.AddAttribute(8, "class", "btn btn-secondary");
		builder.AddAttribute(9, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => await HidePopupCancel()));
		builder.AddContent(10, "Abbrechen");
		builder.CloseElement();

		builder.CloseElement();
	}
}
