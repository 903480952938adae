/*
 * Shows a message box in a Blazored modal and reports which button the user pressed. Each time
 * parameters arrive, initiallyFill turns Information into display fields. BuildRenderTree then
 * draws a resizable popup from those fields, with a header, a message body and footer buttons. A
 * footer button closes the modal with a result that carries that button. Closing the popup any
 * other way, or disposing the component first, cancels the modal instead. The shared didOkOrCancel
 * flag stops the Closed event and disposal from cancelling again once a button or cancel has run.
 */
using System.Windows.Forms;

using Blazored.Modal;
using Blazored.Modal.Services;

using DevExpress.Blazor;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeGui.Gui.FormComponents.MessageBoxComponent;

namespace NorvoFen.Main.MainMaui.Components.MessageBoxes;

#region Der Messageboxdialog

public sealed class MessageBoxComponent : RalvenorComponentBase, IAsyncDisposable
{
	[Parameter]
	public MessageBoxComponentInformation Information { get; set; } = new();

	[Inject]
	private MainFormContext Context { get; set; }

	[CascadingParameter]
	private BlazoredModalInstance BlazoredModal { get; set; }

	/// <summary>
	/// Single result object handed back through ModalResult.Ok; its Result is overwritten with the
	/// pressed button just before closing.
	/// </summary>
	private readonly MessageBoxComponentResult results = new();

	/// <summary>
	/// Display state that initiallyFill computes from Information and BuildRenderTree reads; it is
	/// recomputed whenever parameters are set.
	/// </summary>
	private string _caption;
	private string _message;
	private string _iconClass;
	private bool _wantShowCloseButton;
	private bool _wantCloseOnEscape;
	private string _dialogHeight;
	private string _dialogMinHeight;

	private void updateUi() { }

	/// <summary>
	/// Returns null for a button without an entry in ButtonTexts, which renders a button with no
	/// label.
	/// </summary>
	private string getButtonText(DialogResult button) => Information.ButtonTexts.TryGetValue(button, out var text) ? text : null;

	/// <summary>
	/// Only OK and Yes get primary styling; every other button, including No, Retry and Abort, is
	/// secondary.
	/// </summary>
	private string getButtonClass(DialogResult button) => button switch {
		DialogResult.Cancel => "btn-secondary",
		DialogResult.OK => "btn-primary",
		DialogResult.Yes => "btn-primary",
		_ => "btn-secondary"
	};

	/// <summary>
	/// Bootstrap Icons classes; a null result (for example MessageBoxIcon.None) makes the body skip
	/// the icon column entirely.
	/// </summary>
	private string getIconClass(MessageBoxIcon icon) => icon switch {
		MessageBoxIcon.Information => "bi bi-info-circle",
		MessageBoxIcon.Question => "bi bi-question-circle",
		MessageBoxIcon.Error => "bi bi-exclamation-circle",
		MessageBoxIcon.Warning => "bi bi-exclamation-triangle",
		_ => null
	};

	/// <summary>
	/// Decides which DialogResult values get a footer button for the chosen set; CancelTryContinue
	/// shows Cancel, Retry and Ignore, and any unlisted set throws while rendering.
	/// </summary>
	private bool isButtonVisible(DialogResult button) => Information.Buttons switch {
		MessageBoxButtons.OK => button == DialogResult.OK,
		MessageBoxButtons.OKCancel => button is DialogResult.OK or DialogResult.Cancel,
		MessageBoxButtons.YesNo => button is DialogResult.Yes or DialogResult.No,
		MessageBoxButtons.YesNoCancel => button is DialogResult.Yes or DialogResult.No or DialogResult.Cancel,
		MessageBoxButtons.RetryCancel => button is DialogResult.Retry or DialogResult.Cancel,
		MessageBoxButtons.AbortRetryIgnore => button is DialogResult.Abort or DialogResult.Retry or DialogResult.Ignore,
		MessageBoxButtons.CancelTryContinue => button is DialogResult.Cancel or DialogResult.Retry or DialogResult.Ignore,
		_ => throw new ArgumentOutOfRangeException()
	};

	private Task initiallyFill() {
		// A non-positive height lets the popup size itself with a 100px floor; DialogHeight 250
		// sets both height and minimum to "250px".
		_dialogHeight = Information.DialogHeight <= 0 ? "auto" : $"{Information.DialogHeight}px";
		_dialogMinHeight = Information.DialogHeight <= 0 ? "100px" : $"{Information.DialogHeight}px";

		_caption = Information.Caption;
		// A null or empty caption falls back to the application title.
		if (string.IsNullOrEmpty(_caption)) _caption = RuntimeBaseConfiguration.ApplicationTitle;

		_message = Information.Text;

		// YesNo and AbortRetryIgnore hide the close button and ignore Escape, so only their
		// buttons end the dialog; every other set can also be closed, which OnPopupClosed turns
		// into a cancel.
		switch (Information.Buttons) {
			case MessageBoxButtons.OK:
				_wantShowCloseButton = true;
				_wantCloseOnEscape = true;
				break;

			case MessageBoxButtons.OKCancel:
				_wantShowCloseButton = true;
				_wantCloseOnEscape = true;
				break;

			case MessageBoxButtons.YesNo:
				_wantShowCloseButton = false;
				_wantCloseOnEscape = false;
				break;

			case MessageBoxButtons.YesNoCancel:
				_wantShowCloseButton = true;
				_wantCloseOnEscape = true;
				break;

			case MessageBoxButtons.RetryCancel:
			case MessageBoxButtons.CancelTryContinue:
				_wantShowCloseButton = true;
				_wantCloseOnEscape = true;
				break;

			case MessageBoxButtons.AbortRetryIgnore:
				_wantShowCloseButton = false;
				_wantCloseOnEscape = false;
				break;

			// Throws for a button set without an entry here.
			default:
				throw new ArgumentOutOfRangeException();
		}

		_iconClass = getIconClass(Information.Icon);

		return Task.CompletedTask;
	}

	protected override async Task OnParametersSetAsync() {
		await base.OnParametersSetAsync();

		await initiallyFill();

		updateUi();
	}

	/// <summary>
	/// Every visible button comes here, including Cancel and No, so the modal always closes as Ok
	/// with the pressed button in Result. The flag is set before awaiting so the Closed event that
	/// follows does not cancel as well.
	/// </summary>
	private async Task HidePopupOK(DialogResult dialogResult) {
		results.Result = dialogResult;

		didOkOrCancel = true;
		await BlazoredModal.CloseAsync(ModalResult.Ok(results));
	}

	private bool didOkOrCancel;

	private async Task HidePopupCancel() {
		didOkOrCancel = true;
		await BlazoredModal.SafeCancelAsync();
	}

	/// <summary>
	/// Runs for closes not caused by a button, such as the close button or Escape, and cancels only
	/// if nothing has closed or cancelled yet.
	/// </summary>
	private async Task OnPopupClosed() {
		if (!didOkOrCancel) 
			await HidePopupCancel();
	}

	/// <summary>
	/// Cancels the modal when the component is disposed before any button or cancel ran.
	/// </summary>
	public async ValueTask DisposeAsync() {
		if (!didOkOrCancel)
			await HidePopupCancel();
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder) {
		builder.OpenComponent<RalvenorDxPopup>(0);
		builder.AddComponentParameter(1, "AllowResize", true);
		builder.AddComponentParameter(2, "Visible", true);
		builder.AddComponentParameter(3, "ShowHeader", true);
		builder.AddComponentParameter(4, "ShowFooter", true);
		builder.AddComponentParameter(5, "ShowCloseButton", _wantShowCloseButton);
		builder.AddComponentParameter(6, "MinWidth", "var(--zp-popup-min-width)");
		builder.AddComponentParameter(7, "MaxWidth", "var(--zp-popup-max-width)");
		builder.AddComponentParameter(8, "MaxHeight", "var(--zp-popup-max-height)");
		builder.AddComponentParameter(9, "Width", "var(--zp-popup-min-width)");
		builder.AddComponentParameter(10, "MinHeight", _dialogMinHeight);
		builder.AddComponentParameter(11, "Height", _dialogHeight);
		builder.AddComponentParameter(12, "AllowDrag", true);
		builder.AddComponentParameter(13, "Scrollable", true);
		builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
		builder.AddComponentParameter(15, "CloseOnEscape", _wantCloseOnEscape);
		builder.AddComponentParameter(16, "BodyCssClass", "zp-popup-form");
		builder.AddComponentParameter(17, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));

		builder.AddAttribute(18, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => header => {
			header.AddContent(19, _caption);
		}));

		builder.AddAttribute(20, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => body => {
			body.OpenElement(21, "div");
			body.AddAttribute(22, "data-bs-theme", "light");
			body.AddAttribute(23, "class", "zp-popup-message");

			if (!string.IsNullOrEmpty(_iconClass)) {
				body.OpenElement(24, "div");
				body.AddAttribute(25, "class", "d-flex align-items-start");

				body.OpenElement(26, "i");
				body.AddAttribute(27, "style", "font-size:3.5em");
				body.AddAttribute(28, "class", _iconClass);
				body.CloseElement();

				body.OpenElement(30, "div");
				body.AddAttribute(31, "class", "ms-3");
				// The text is added as MarkupString, so HTML in Information.Text is rendered as
				// markup rather than escaped; null becomes an empty string.
				body.AddContent(32, new MarkupString(_message ?? string.Empty));
				body.CloseElement();

				body.CloseElement();
			}
			else {
				body.AddContent(33, new MarkupString(_message ?? string.Empty));
			}

			body.CloseElement();
		}));

		builder.AddAttribute(34, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => footer => {
			// Buttons appear in DialogResult enum order, so YesNoCancel shows Cancel (2), Yes (6),
			// No (7) from left to right.
			foreach (var button in Enum.GetValues<DialogResult>()) {
				if (!isButtonVisible(button)) continue;

				footer.OpenElement(35, "button");
				footer.AddAttribute(36, "class", "btn " + getButtonClass(button));
				// foreach gives each iteration its own button variable, so each click handler
				// reports the button it was built for.
				footer.AddAttribute(37, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => HidePopupOK(button)));
				footer.AddContent(38, getButtonText(button));
				footer.CloseElement();
			}
		}));

		builder.CloseComponent();
	}
}

#endregion
