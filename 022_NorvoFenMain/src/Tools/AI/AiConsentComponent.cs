/*
 * Shows a modal popup that asks the user to consent to AI features sending their input to external
 * services, and records that consent. The extension method first asks the static helper whether
 * consent already exists. If not, it opens the popup under a guard and turns the modal result into
 * a boolean. The popup's accept button writes the consent through the helper and closes with
 * Ok(true); every other exit cancels. The helper answers consent queries from a process-wide flag,
 * a command-line override, the persisted key, or older keys, checked in that order.
 */
using System.Linq;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBase.App;

namespace NorvoFen.Main.Tools.AI;

/// <summary>
/// Modal body rendered by Blazored with a custom layout, so it draws its own popup and closes
/// itself through the cascaded modal instance.
/// </summary>
public sealed class AiConsentComponent : RalvenorComponentBase, IAsyncDisposable
{
	/// <summary>
	/// Mirrors the checkbox. It enables the accept button and gates AcceptConsentAsync.
	/// </summary>
	private bool pendingConsentAccepted;
	/// <summary>
	/// Set before any close or cancel, so OnPopupClosed and DisposeAsync do not cancel a modal that
	/// is already finished.
	/// </summary>
	private bool didCloseOrCancel;

	/// <summary>
	/// Command names passed to the host's ExecuteOnlineCommand by the two links in the body.
	/// </summary>
	private string AiPrivacyPolicyCommand => "ai-privacy-policy";

	private string AiTermsCommand => "ai-terms";

	[CascadingParameter] private BlazoredModalInstance BlazoredModal { get; set; } = default!;

	/// <summary>
	/// Returns without doing anything unless the checkbox is ticked, even though the disabled
	/// button normally prevents the click.
	/// </summary>
	private async Task AcceptConsentAsync()
	{
		if (!pendingConsentAccepted)
		{
			return;
		}

		AiConsentHelper.AcceptExternalProcessingConsent();
		// Set before CloseAsync because closing fires the popup's Closed callback, which would
		// otherwise cancel the modal again.
		didCloseOrCancel = true;
		await BlazoredModal.CloseAsync(ModalResult.Ok(true));
	}

	/// <summary>
	/// Ignores null or blank commands and otherwise hands the command to the main host with a null
	/// argument.
	/// </summary>
	private void ExecuteOnlineCommand(string command)
	{
		if (string.IsNullOrWhiteSpace(command))
		{
			return;
		}

		AppHost.MainHost.Instance.ExecuteOnlineCommand(command, null);
	}

	/// <summary>
	/// Shared cancel path for the cancel button, the popup's Closed event and disposal; the flag
	/// makes later calls to OnPopupClosed and DisposeAsync return without cancelling again.
	/// </summary>
	private async Task HidePopupCancel()
	{
		didCloseOrCancel = true;
		await BlazoredModal.SafeCancelAsync();
	}

	/// <summary>
	/// Handles the close button and Escape, which bypass both buttons, so the awaiting caller still
	/// gets a cancelled result.
	/// </summary>
	private async Task OnPopupClosed()
	{
		if (!didCloseOrCancel)
		{
			await HidePopupCancel();
		}
	}

	/// <summary>
	/// Cancels on teardown if no button or close event has ended the modal, so EnsureAiConsentAsync
	/// does not wait on a result that never arrives.
	/// </summary>
	public async ValueTask DisposeAsync()
	{
		if (!didCloseOrCancel)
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
		builder.AddComponentParameter(6, "MinWidth", "min(90vw, 560px)");
		builder.AddComponentParameter(7, "Width", "min(90vw, 720px)");
		builder.AddComponentParameter(8, "MaxWidth", "90vw");
		builder.AddComponentParameter(9, "MaxHeight", "90vh");
		builder.AddComponentParameter(10, "AllowDrag", true);
		builder.AddComponentParameter(11, "Scrollable", false);
		// Only the close button, Escape or the footer buttons can end the dialog; an outside click
		// cannot.
		builder.AddComponentParameter(12, "CloseOnOutsideClick", false);
		builder.AddComponentParameter(13, "CloseOnEscape", true);
		builder.AddComponentParameter(14, "BodyCssClass", "zp-popup-form");
		builder.AddComponentParameter(15, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));

		builder.AddAttribute(16, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(context => header =>
		{
			header.AddMarkupContent(17, "Nutzung der KI-Funktionen");
		}));

		builder.AddAttribute(18, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(context => body =>
		{
			body.OpenElement(19, "div");
			body.AddAttribute(20, "class", "zp-ai-consent-dialog p-4");
			body.AddAttribute(21, "data-testid", "zp-dialog-ai-consent");
			body.AddMarkupContent(23, "<p class=\"mb-2\">Diese Funktion verwendet externe KI-Dienste zur Generierung von Texten und anderen Inhalten.</p>");
			body.AddMarkupContent(24, "<p class=\"mb-2\">Dabei können Ihre Eingaben an externe KI-Anbieter übertragen und dort verarbeitet werden. Bitte geben Sie keine vertraulichen oder sensiblen personenbezogenen Daten ein.</p>");
			body.AddMarkupContent(25, "<p class=\"mb-3\">KI-generierte Inhalte können fehlerhaft sein und müssen vor Veröffentlichung geprüft werden.</p>");

			body.OpenElement(26, "p");
			body.AddAttribute(27, "class", "mb-3");
			body.AddMarkupContent(29, "Mit Aktivierung der Funktion stimmen Sie der Nutzung der KI-Dienste gemäß ");

			body.OpenElement(30, "a");
			body.AddAttribute(31, "id", "AiConsentPrivacyPolicyLink");
			body.AddAttribute(32, "href", "#");
			body.AddAttribute(33, "data-testid", "zp-dialog-ai-consent-privacy");
			body.AddAttribute(34, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ExecuteOnlineCommand(AiPrivacyPolicyCommand)));
			// The links use href="#", so the default action is suppressed and only the host
			// command runs.
			body.AddEventPreventDefaultAttribute(35, "onclick", true);
			body.AddMarkupContent(37, "Datenschutzerklärung");
			body.CloseElement();

			body.AddMarkupContent(38, " und ");

			body.OpenElement(39, "a");
			body.AddAttribute(40, "id", "AiConsentTermsLink");
			body.AddAttribute(41, "href", "#");
			body.AddAttribute(42, "data-testid", "zp-dialog-ai-consent-terms");
			body.AddAttribute(43, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ExecuteOnlineCommand(AiTermsCommand)));
			body.AddEventPreventDefaultAttribute(44, "onclick", true);
			body.AddContent(46, "KI-Nutzungsbedingungen");
			body.CloseElement();

			body.AddMarkupContent(47, " zu.");
			body.CloseElement();

			body.OpenElement(49, "div");
			body.AddAttribute(50, "class", "form-check zp-ai-consent-dialog__check");

			body.OpenElement(52, "input");
			body.AddAttribute(53, "id", "AiConsentAccepted");
			body.AddAttribute(54, "class", "form-check-input");
			body.AddAttribute(55, "type", "checkbox");
			body.AddAttribute(56, "data-testid", "zp-dialog-ai-consent-checkbox");
			body.AddAttribute(57, "checked", BindConverter.FormatValue(pendingConsentAccepted));
			// Two-way binding: each change event stores the new value, and the re-render that
			// follows updates the checkbox and the accept button's disabled state.
			body.AddAttribute(58, "onchange", EventCallback.Factory.CreateBinder(this, (bool value) => pendingConsentAccepted = value, pendingConsentAccepted));
			body.SetUpdatesAttributeName("checked");
			body.CloseElement();

			body.AddMarkupContent(61, "<label class=\"form-check-label\" for=\"AiConsentAccepted\">Ich stimme der Nutzung der KI-Funktionen zu.</label>");
			body.CloseElement();

			body.CloseElement();
		}));

		builder.AddAttribute(62, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(context => footer =>
		{
			footer.OpenElement(63, "div");
			footer.AddAttribute(64, "class", "d-flex flex-grow-1 justify-content-end gap-2");

			footer.OpenElement(66, "button");
			footer.AddAttribute(67, "id", "AiConsentAcceptButton");
			footer.AddAttribute(68, "class", "btn btn-primary");
			footer.AddAttribute(69, "type", "button");
			footer.AddAttribute(70, "data-testid", "zp-dialog-ai-consent-accept");
			// The disabled state is recomputed on every render from pendingConsentAccepted.
			footer.AddAttribute(71, "disabled", !pendingConsentAccepted);
			footer.AddAttribute(72, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AcceptConsentAsync));
			footer.AddMarkupContent(74, "KI-Funktionen aktivieren");
			footer.CloseElement();

			footer.OpenElement(76, "button");
			footer.AddAttribute(77, "id", "AiConsentCancelButton");
			footer.AddAttribute(78, "class", "btn btn-secondary");
			footer.AddAttribute(79, "type", "button");
			footer.AddAttribute(80, "data-testid", "zp-dialog-ai-consent-cancel");
			footer.AddAttribute(81, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HidePopupCancel));
			footer.AddMarkupContent(83, "Abbrechen");
			footer.CloseElement();

			footer.CloseElement();
		}));

		builder.CloseComponent();
	}
}

public static class AiConsentComponentHelper
{
	/// <summary>
	/// Returns true at once when consent is already known and opens no modal. The result is true
	/// only when the user accepted in the popup.
	/// </summary>
	public static async Task<bool> EnsureAiConsentAsync(this IModalService modal)
	{
		if (AiConsentHelper.HasAcceptedExternalProcessingConsent())
		{
			return true;
		}

		return await ModalRefCountGuard.GuardCallAsync(async () =>
		{
			// Re-check inside the guard because another modal may have accepted
			// the consent while this call waited for the guarded section.
			if (AiConsentHelper.HasAcceptedExternalProcessingConsent())
			{
				return true;
			}

			ModalParameters ps = new ModalParameters();
			ModalOptions options = new() { UseCustomLayout = true };
			// The title is empty because the component renders its own header inside the custom
			// layout.
			var msgResult = modal.Show<AiConsentComponent>(string.Empty, ps, options);
			var msgReturn = await msgResult.Result;

			// Accepting closes with Ok(true), so Cancelled is false, the data is true and the
			// result is true. The cancel button, close, Escape and disposal all give Cancelled, so
			// the result is false.
			return !msgReturn.Cancelled && msgReturn.GetData<bool>();
		});
	}
}

/// <summary>
/// Keeps consent state both in a static field and in persisted storage under a versioned key.
/// </summary>
internal static class AiConsentHelper
{
	private const string ConsentPersistenceKey = "Ai.ConsentAccepted.v1";
	/// <summary>
	/// Older per-component keys; a true value under any of them counts as consent and is copied to
	/// the current key.
	/// </summary>
	private static readonly string[] LegacyConsentPersistenceKeys =
	[
		"AiTestComponent.ConsentAccepted",
		"AiImageAltTextComponent.ConsentAccepted"
	];

	/// <summary>
	/// Static, so once set it covers every later check in the process without reading storage
	/// again.
	/// </summary>
	private static bool sessionConsentAccepted;

	/// <summary>
	/// Check order: session flag, then test override, then current key, then legacy keys. An
	/// override of false still wins over a persisted true.
	/// </summary>
	public static bool HasAcceptedExternalProcessingConsent()
	{
		if (sessionConsentAccepted)
		{
			return true;
		}

		if (tryGetUiTestConsentOverride(out bool p_AcceptedByUiTest))
		{
			return p_AcceptedByUiTest;
		}

		if (ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue(ConsentPersistenceKey)))
		{
			return true;
		}

		// Any() stops at the first legacy key whose restored value converts to true.
		if (!LegacyConsentPersistenceKeys.Any(key => ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue(key))))
		{
			return false;
		}

		// Migrates the legacy consent: sets the session flag and writes the current key, so later
		// calls return from the first check.
		AcceptExternalProcessingConsent();
		return true;
	}

	/// <summary>
	/// Writes "True" under the current key, which HasAcceptedExternalProcessingConsent later reads
	/// back through ConvertHelper.ToBoolean.
	/// </summary>
	public static void AcceptExternalProcessingConsent()
	{
		sessionConsentAccepted = true;
		PersistanceHelper.SaveValue(ConsentPersistenceKey, true.ToString());
	}

	/// <summary>
	/// Returns true when an override argument is present, and sets accepted to its meaning. Returns
	/// false when no override is given, so the normal lookup continues.
	/// </summary>
	private static bool tryGetUiTestConsentOverride(out bool accepted)
	{
		accepted = false;
		// The second argument is read only when the first returns null.
		string? value = ProducerCommandLineInfo.Current.GetValue("uitest-ai-consent")
			?? ProducerCommandLineInfo.Current.GetValue("uitest-ai-has-consent");
		if (string.IsNullOrWhiteSpace(value))
		{
			return false;
		}

		// Parses "true" or "false" case-insensitively after trimming, for example " True " gives
		// accepted = true.
		if (bool.TryParse(value.Trim(), out accepted))
		{
			return true;
		}

		// Any other value is treated as an override. "1", "yes" or "ja" in any case give accepted
		// = true; anything else, such as "0", gives false.
		accepted = value.Equals("1", StringComparison.OrdinalIgnoreCase)
			|| value.Equals("yes", StringComparison.OrdinalIgnoreCase)
			|| value.Equals("ja", StringComparison.OrdinalIgnoreCase);
		return true;
	}
}
