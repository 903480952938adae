/*
 * Shows a popup with support information gathered from the main host. It keeps two forms of the
 * text: plain text for the clipboard and HTML for display. "Kopieren" copies the plain text, shows
 * a toast and closes the modal with an OK result of true. "Schließen", the header close button and
 * disposal cancel the modal instead. The `didOkOrCancel` flag makes sure only one of these results
 * is ever sent.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.Components.Shared;
using NorvoFen.RuntimeBase.Html;

namespace NorvoFen.Main.MainMaui.Components.Program.SupportInformation;

public class SupportInformationComponent : RalvenorComponentBase, IAsyncDisposable
{
	[CascadingParameter]
	private BlazoredModalInstance BlazoredModal { get; set; } = default!;

	/// <summary>
	/// HTML form of `msg`, used only for display. While it is null or empty, the body shows the
	/// loading indicator.
	/// </summary>
	private string supportInformationHtml = default!;
	/// <summary>
	/// Plain-text form kept for the clipboard, so the copied text carries no HTML tags.
	/// </summary>
	private string msg = default!;
	private bool didOkOrCancel;

	/// <summary>
	/// If `base.OnInitializedAsync` does not finish synchronously, Blazor renders once before these
	/// fields are set, and the null check in the body template shows the loading indicator for that
	/// render.
	/// </summary>
	protected override async Task OnInitializedAsync()
	{
		await base.OnInitializedAsync();

		msg = new SupportInformationCollector(MainHost.Instance).GetText();

		var supportInformationHtml = HtmlPlainTextHelper.PlainTextToHtml(msg);
		this.supportInformationHtml = supportInformationHtml;
	}

	private async Task HidePopupCancel()
	{
		didOkOrCancel = true;
		await BlazoredModal.SafeCancelAsync();
	}


	/// <summary>
	/// Sets the flag only after the copy and the toast succeed. If `WriteTextAsync` throws, the
	/// flag stays false and a later close or disposal cancels the modal instead. Setting it before
	/// `CloseAsync` keeps the `Closed` event raised by that close from also cancelling.
	/// </summary>
	private async Task CopyToClipboard()
	{
		await Clipboard.WriteTextAsync(msg);
		Toast.ShowSuccess("Support-Informationen erfolgreich in Zwischenablage kopiert.");
		didOkOrCancel = true;
		await BlazoredModal.CloseAsync(ModalResult.Ok<bool>(true));
	}

	/// <summary>
	/// Handles the header close button, which bypasses both footer buttons. The cancel only runs if
	/// neither copy nor close has already ended the modal.
	/// </summary>
	private async Task OnPopupClosed()
	{
		if (!didOkOrCancel)
		{
			await HidePopupCancel();
		}
	}
	
	/// <summary>
	/// Last chance to complete the caller's awaited result if the component goes away without any
	/// close path having run.
	/// </summary>
	public async ValueTask DisposeAsync()
	{
		if (!didOkOrCancel)
		{
			await HidePopupCancel();
		}
	}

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
		builder.AddComponentParameter(11, "Height", "var(--zp-popup-max-height)");
		builder.AddComponentParameter(12, "AllowDrag", true);
		builder.AddComponentParameter(13, "Scrollable", true);
		builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
		builder.AddComponentParameter(15, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));

		builder.AddAttribute(16, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(context => header =>
		{
			header.AddMarkupContent(17, "\n\t\tSupport-Informationen\n\t");
		}));

		builder.AddAttribute(18, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(context => body =>
		{
			body.OpenElement(19, "div");
			body.AddAttribute(20, "data-bs-theme", "light");
			// An empty string also lands here, so support text that converts to empty HTML shows
			// the loading indicator indefinitely.
			if (string.IsNullOrEmpty(supportInformationHtml))
			{
				body.OpenComponent<Loading>(21);
				body.AddComponentParameter(22, "AlternativeText", "Support-Informationen werden gesammelt…");
				body.CloseComponent();
			}
			else
			{
				body.OpenElement(23, "div");
				// Rendered unescaped; the text goes through `PlainTextToHtml` before it is
				// displayed.
				body.AddContent(24, new MarkupString(supportInformationHtml));
				body.CloseElement();
			}
			body.CloseElement();
		}));

		builder.AddAttribute(25, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(context => footer =>
		{
			footer.OpenElement(26, "button");
			footer.AddAttribute(27, "class", "btn btn-primary");
			footer.AddAttribute(28, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CopyToClipboard));
			footer.AddMarkupContent(29, "<i class=\"bi bi-clipboard\"></i>Kopieren");
			footer.CloseElement();
			footer.AddMarkupContent(30, "\n        ");
			footer.OpenElement(31, "button");
			footer.AddAttribute(32, "class", "btn btn-primary");
			footer.AddAttribute(33, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HidePopupCancel));
			footer.AddMarkupContent(34, "Schließen");
			footer.CloseElement();
		}));

		builder.CloseComponent();
	}
}
