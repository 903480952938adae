/*
 * Shows a DevExpress popup inside a Blazored modal that has an AI gateway write an alternative
 * text for an image. After the first render it runs a token preflight, asks for consent if needed
 * and prepares the image. The user then picks a target language, generates a suggestion, edits it
 * in a text area and applies it, which closes the modal with the trimmed text and the language.
 * Preflight, preparation and generation all share one CancellationTokenSource. Closing while busy
 * takes two steps: a cancel request, then the running operation's finally block closes the modal.
 * ApplyStatus refreshes status, warnings and token balance from each gateway result, and the
 * render methods read those fields.
 */
using System.Globalization;
using System.Linq.Expressions;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools.AI;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Shared;
using ZetaShortPaths;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.Tools.Text;

namespace NorvoFen.Main.Assets.UI.Images.Edit.AI;

/// <summary>
/// Blazor-Modal zur Erzeugung einer accessibility-orientierten Bildbeschreibung per KI.
/// </summary>
public sealed class AiImageAltTextComponent : RalvenorComponentBase, IAsyncDisposable
{
	/// <summary>
	/// Shown as the spinner text and as the cancel button label once a cancel has been requested.
	/// </summary>
	private const string CancellingProgressText = "Wird abgebrochen…";

	/// <summary>
	/// A single gateway controller serves the preflight, the generation call and the license key
	/// lookup.
	/// </summary>
	private readonly AiGatewayController controller = new();
	/// <summary>
	/// One token for the component's whole lifetime. A CancellationTokenSource cannot be reset, so
	/// after the first cancel every later gateway call gets an already cancelled token.
	/// </summary>
	private readonly CancellationTokenSource cts = new();

	/// <summary>
	/// Set before the modal is closed or cancelled, so that OnPopupClosed, DisposeAsync and the
	/// finally blocks do not close it a second time or render a closed component.
	/// </summary>
	private bool didCloseOrCancel;
	/// <summary>
	/// Keeps the fire-and-forget initial load from starting more than once.
	/// </summary>
	private bool didStartInitialLoad;
	/// <summary>
	/// Set by RequestCancelAsync. The finally blocks check it after a busy operation ends and then
	/// finish closing the modal.
	/// </summary>
	private bool cancelRequested;
	private bool hasConsent;
	private bool isPreparing;
	private bool isGenerating;
	private bool canStartRequest;
	/// <summary>
	/// Starts true so a status message shown before any failure uses the info style rather than the
	/// danger style.
	/// </summary>
	private bool lastOperationSucceeded = true;
	private bool isAiUnavailableForEdition;
	private long usedTokens;
	private long balanceTokens;
	private bool didLoadTokenStatus;
	private string selectedLanguage = string.Empty;
	private string generatedAltText = string.Empty;
	private string statusMessage = string.Empty;
	private string statusActionLinkText = string.Empty;
	private string statusActionLinkCommand = string.Empty;
	private IReadOnlyList<string> serverWarnings = Array.Empty<string>();
	private AiPreparedImageInput? preparedImage;

	[Parameter]
	public AiImageAltTextComponentInformation Information { get; set; } = new();

	[CascadingParameter]
	private BlazoredModalInstance BlazoredModal { get; set; } = default!;

	[Inject]
	private IModalService Modal { get; set; } = default!;

	/// <summary>
	/// Preparing and generating count as busy. While busy, closing becomes a cancel request, the
	/// text area is disabled and a spinner is shown.
	/// </summary>
	private bool IsBusy => isPreparing || isGenerating;

	/// <summary>
	/// Cancelling takes priority over the other two texts, so the spinner switches to the
	/// cancelling text as soon as a cancel is requested.
	/// </summary>
	private string BusyText =>
		cancelRequested
			? CancellingProgressText
			: isGenerating
			? "Alt-Text wird erzeugt…"
			: "KI-Vorprüfung und Bildvorbereitung werden geladen…";

	private AiPreparedImageInput? PreparedImage => preparedImage;

	private long UsedTokens => usedTokens;

	private bool HasTokenSummary => didLoadTokenStatus;

	/// <summary>
	/// Negative balances are clamped to zero, so a balance of -50 shows "0 KI-Tokens verfügbar".
	/// </summary>
	private string AvailableTokensDisplay => FormatTokenCount(Math.Max(0, balanceTokens)) + " verfügbar";

	/// <summary>
	/// Before any token status has loaded, or when the request can start, the image is assumed to
	/// be on its way. Otherwise preparation was skipped, and the text says so.
	/// </summary>
	private string PreviewEmptyText => !didLoadTokenStatus || canStartRequest
		? "Bild wird vorbereitet…"
		: "Bildvorschau wird erst geladen, wenn die KI-Funktion gestartet werden kann.";

	private string SelectedLanguage
	{
		get => selectedLanguage;
		// A null or blank value, as from a cleared combo box, falls back to the first entry of
		// LanguageList.
		set => selectedLanguage = string.IsNullOrWhiteSpace(value)
			? LanguageList.FirstOrDefault() ?? string.Empty
			: value;
	}

	/// <summary>
	/// Rebuilt on every access. Blank entries are dropped, the rest are trimmed and
	/// case-insensitive duplicates are removed, keeping the first spelling. For example, ["de", "
	/// en ", "EN", ""] becomes ["de", "en"].
	/// </summary>
	private IReadOnlyList<string> LanguageList
	{
		get
		{
			List<string> languages = Information.Languages
				.Where(language => !string.IsNullOrWhiteSpace(language))
				.Select(language => language.Trim())
				.Distinct(StringComparer.OrdinalIgnoreCase)
				.ToList();

			// An empty list falls back to the trimmed InitialLanguage, or "de", so the list always
			// holds at least one entry.
			if (languages.Count <= 0)
			{
				languages.Add(string.IsNullOrWhiteSpace(Information.InitialLanguage) ? "de" : Information.InitialLanguage.Trim());
			}

			return languages;
		}
	}

	/// <summary>
	/// Combines warnings from image preparation with those returned by the last generation and
	/// passes them through AiUiTextHelper.DistinctMessages before rendering.
	/// </summary>
	private IReadOnlyList<string> VisibleWarnings => AiUiTextHelper.DistinctMessages(
		preparedImage == null
			? serverWarnings
			: preparedImage.Warnings.Concat(serverWarnings));

	private string GeneratedAltText
	{
		get => generatedAltText;
		set => generatedAltText = value ?? string.Empty;
	}

	/// <summary>
	/// Generation needs an idle dialog, consent, an edition with AI, a preflight that allows
	/// requests, a prepared image and a language.
	/// </summary>
	private bool CanGenerate =>
		!IsBusy &&
		hasConsent &&
		!isAiUnavailableForEdition &&
		canStartRequest &&
		preparedImage != null &&
		!string.IsNullOrWhiteSpace(selectedLanguage);

	private bool CanApply => !IsBusy && !string.IsNullOrWhiteSpace(generatedAltText);
	private bool LastOperationSucceeded => lastOperationSucceeded;
	private string StatusMessage => statusMessage;
	private bool IsAiUnavailableForEdition => isAiUnavailableForEdition;
	private string AiUnavailableForEditionMessage => "KI-Funktionen stehen in dieser NorvoFen-Edition nicht zur Verfügung.";
	private string AiUnavailableForEditionActionText => AiUiTextHelper.GetAiUnavailableForEditionActionLink().Text;
	private string AiUnavailableForEditionActionCommand => AiUiTextHelper.GetAiUnavailableForEditionActionLink().Command;
	/// <summary>
	/// The action link only shows beside a failure message, and only when both its text and its
	/// command are set.
	/// </summary>
	private bool HasStatusActionLink => !lastOperationSucceeded &&
		!string.IsNullOrWhiteSpace(statusActionLinkText) &&
		!string.IsNullOrWhiteSpace(statusActionLinkCommand);
	private string StatusActionLinkText => statusActionLinkText;
	private string StatusActionLinkCommand => statusActionLinkCommand;

	protected override Task OnInitializedAsync()
	{
		// Consent and language are fixed before the first render. The gateway work waits for
		// OnAfterRenderAsync so the dialog can appear with its spinner first.
		hasConsent = AiConsentHelper.HasAcceptedExternalProcessingConsent();
		selectedLanguage = NormalizeInitialLanguage();
		return base.OnInitializedAsync();
	}

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		await base.OnAfterRenderAsync(firstRender);

		if (firstRender && !didStartInitialLoad)
		{
			didStartInitialLoad = true;
			// Not awaited, so the first render finishes at once. LoadInitialStateAsync triggers
			// its own re-renders through InvokeAsync.
			_ = LoadInitialStateAsync();
		}
	}

	private async Task LoadInitialStateAsync()
	{
		isPreparing = true;
		statusMessage = string.Empty;

		// Renders once so the spinner shows before the preflight call.
		await InvokeAsync(StateHasChanged);

		try
		{
			AiFeaturePreflightResult preflight = await controller.GetFeaturePreflightAsync("ImageAltText", cts.Token);
			// ApplyStatus first sets all status fields from the preflight. The following blocks
			// then only replace the message.
			ApplyStatus(preflight);

			// A successful preflight that still warns, for example about a low balance, shows its
			// warning in place of the normalized message.
			if (preflight.Succeeded && preflight.ShouldWarn && !string.IsNullOrWhiteSpace(preflight.WarningMessage))
			{
				statusMessage = preflight.WarningMessage;
			}

			// A successful preflight that cannot start a request is shown as a failure, with a
			// fixed fallback text when the normalized message is blank.
			if (preflight.Succeeded && !preflight.CanStartRequest)
			{
				lastOperationSucceeded = false;

				string normalizedMessage = AiUiTextHelper.NormalizeStatusMessage(preflight);
				statusMessage = string.IsNullOrWhiteSpace(normalizedMessage)
										? "Diese KI-Funktion kann mit dem aktuellen Tokenstand nicht gestartet werden."
										: normalizedMessage;
			}

			// Stops before consent and image preparation whenever no request can be started,
			// whether or not the preflight succeeded. The finally block still runs.
			if (!preflight.CanStartRequest)
			{
				return;
			}

			// Refusing consent closes the modal inside EnsureConsentAsync. didCloseOrCancel is
			// then true, so the finally block does not render again.
			bool consentConfirmed = await EnsureConsentAsync();

			if (!consentConfirmed)
			{
				return;
			}

			if (Information.ImageAsset == null)
			{
				// Goes to the general catch below, which shows the message and sets
				// canStartRequest to false, which keeps generation disabled.
				throw new InvalidOperationException("Es wurde kein Bild zum Erzeugen eines Alt-Texts übergeben.");
			}

			// Only reached after the preflight allows requests and consent is given, so no image
			// work is done for a dialog that cannot generate.
			preparedImage = await AiImagePreparationHelper.PrepareImageForAltTextAsync(Information.ImageAsset, cts.Token);
		}
		catch (OperationCanceledException)
		{
			// Modal wird geschlossen.
		}
		catch (Exception exc)
		{
			lastOperationSucceeded = false;
			statusMessage = exc.GetMessageIntelligent();
			statusActionLinkText = string.Empty;
			statusActionLinkCommand = string.Empty;
			canStartRequest = false;
		}
		finally
		{
			// Clearing the flag first makes IsBusy false, so HidePopupCancel below closes the
			// modal instead of asking for another cancel.
			isPreparing = false;

			// Finishes a close the user asked for while preparing: RequestCancelAsync only
			// cancelled the token, and this call closes the modal.
			if (cancelRequested && !didCloseOrCancel)
			{
				await HidePopupCancel();
			}
			else
			{
				if (!didCloseOrCancel)
				{
					await InvokeAsync(StateHasChanged);
				}
			}
		}
	}

	/// <summary>
	/// Returns true at once when consent is already known. Otherwise it asks through a consent
	/// modal and cancels this modal on refusal.
	/// </summary>
	private async Task<bool> EnsureConsentAsync()
	{
		if (hasConsent)
		{
			return true;
		}

		hasConsent = await AiConsentComponentHelper.EnsureAiConsentAsync(Modal);

		if (hasConsent)
		{
			return true;
		}

		await ClosePopupCancelAsync();
		return false;
	}

	/// <summary>
	/// Blank commands do nothing. The token purchase command also passes the trimmed current
	/// license key as "lk" when one exists, and every other command is passed on with no
	/// parameters.
	/// </summary>
	private void ExecuteOnlineCommand(string command)
	{
		if (string.IsNullOrWhiteSpace(command))
		{
			return;
		}

		Dictionary<string, string> parameters = new();

		if (string.Equals(command, "ai-token-purchase", StringComparison.OrdinalIgnoreCase))
		{
			string? licenseKey = controller.TryGetCurrentLicenseKey(out _)?.Trim();

			if (!string.IsNullOrWhiteSpace(licenseKey))
			{
				parameters["lk"] = licenseKey;
			}
		}

		MainHost.Instance.ExecuteOnlineCommand(command, parameters);
	}

	/// <summary>
	/// Runs from the generate button. The two guards repeat parts of CanGenerate and show a message
	/// instead of throwing.
	/// </summary>
	private async Task GenerateAltTextAsync()
	{
		if (preparedImage == null)
		{
			lastOperationSucceeded = false;
			statusMessage = "Das Bild ist noch nicht vorbereitet.";
			statusActionLinkText = string.Empty;
			statusActionLinkCommand = string.Empty;
			await InvokeAsync(StateHasChanged);
			return;
		}

		if (!hasConsent)
		{
			lastOperationSucceeded = false;
			statusMessage = "Bitte zuerst die Einwilligung bestätigen.";
			statusActionLinkText = string.Empty;
			statusActionLinkCommand = string.Empty;
			await InvokeAsync(StateHasChanged);
			return;
		}

		isGenerating = true;
		statusMessage = string.Empty;
		// Warnings from the previous run are cleared before the call so stale ones do not show
		// during or after it.
		serverWarnings = Array.Empty<string>();
		await InvokeAsync(StateHasChanged);

		try
		{
			AiImageAltTextResult result = await controller.GenerateImageAltTextAsync(
				preparedImage,
				selectedLanguage,
				Information.ExistingAltText,
				Information.DescriptionContext,
				cts.Token);

			// The result updates the token status just like the preflight, so a result that cannot
			// start further requests disables the generate button.
			ApplyStatus(result);
			usedTokens = result.UsedTokens;
			serverWarnings = AiUiTextHelper.DistinctMessages(result.Warnings);
			// Must follow ApplyStatus and the warning assignment, because it compares the fresh
			// status message with the fresh warnings.
			SuppressDuplicatedStatusMessage(serverWarnings);

			if (result.Succeeded)
			{
				// A failed result keeps the previous suggestion in the text area.
				generatedAltText = result.ResultText;

				// The language returned by the gateway replaces the selection when it is not
				// blank.
				if (!string.IsNullOrWhiteSpace(result.Language))
				{
					selectedLanguage = result.Language;
				}
			}
		}
		catch (OperationCanceledException)
		{
			// Modal wird geschlossen.
		}
		catch (Exception exc)
		{
			lastOperationSucceeded = false;
			statusMessage = exc.GetMessageIntelligent();
			statusActionLinkText = string.Empty;
			statusActionLinkCommand = string.Empty;
		}
		finally
		{
			isGenerating = false;

			// As in LoadInitialStateAsync, a cancel requested during generation is finished here
			// by closing the modal.
			if (cancelRequested && !didCloseOrCancel)
			{
				await HidePopupCancel();
			}
			else
			{
				await InvokeAsync(StateHasChanged);
			}
		}
	}

	/// <summary>
	/// Copies one gateway status into the fields read by rendering and CanGenerate, and marks the
	/// token summary as loaded. A missing action link clears both link fields.
	/// </summary>
	private void ApplyStatus(AiTokenStatusResult status)
	{
		lastOperationSucceeded = status.Succeeded;
		statusMessage = AiUiTextHelper.NormalizeStatusMessage(status);
		canStartRequest = status.CanStartRequest;
		isAiUnavailableForEdition = AiUiTextHelper.IsAiUnavailableForEdition(status);
		balanceTokens = status.BalanceTokens;
		didLoadTokenStatus = true;

		AiStatusActionLink? statusActionLink = AiUiTextHelper.GetStatusActionLink(status);
		statusActionLinkText = statusActionLink?.Text ?? string.Empty;
		statusActionLinkCommand = statusActionLink?.Command ?? string.Empty;
	}

	/// <summary>
	/// Keeps a message from showing twice. When a server warning matches the status message, the
	/// warning is removed if the status carries an action link, and otherwise the status message is
	/// cleared.
	/// </summary>
	private void SuppressDuplicatedStatusMessage(IReadOnlyList<string> warnings)
	{
		if (!AiUiTextHelper.ContainsEquivalentMessage(warnings, statusMessage))
		{
			return;
		}

		if (HasStatusActionLink)
		{
			serverWarnings = AiUiTextHelper.DistinctMessagesExcept(serverWarnings, statusMessage);
		}
		else
		{
			statusMessage = string.Empty;
		}
	}

	/// <summary>
	/// Does nothing unless CanApply holds. The flag is set before closing so the Closed handler and
	/// DisposeAsync do not also cancel.
	/// </summary>
	private async Task HidePopupOK()
	{
		if (!CanApply)
		{
			return;
		}

		didCloseOrCancel = true;

		await BlazoredModal.CloseAsync(
			ModalResult.Ok(
				new AiImageAltTextComponentResult
				{
					GeneratedAltText = generatedAltText.Trim(),
					Language = selectedLanguage
				}));
	}

	/// <summary>
	/// While busy, this only requests cancellation. The operation's finally block calls this method
	/// again once it is idle, and that second call closes the modal.
	/// </summary>
	private async Task HidePopupCancel()
	{
		if (IsBusy)
		{
			await RequestCancelAsync();
			return;
		}

		await ClosePopupCancelAsync();
	}

	/// <summary>
	/// The flag is set first, the token is cancelled to abort any gateway call still running, and
	/// the modal is cancelled last.
	/// </summary>
	private async Task ClosePopupCancelAsync()
	{
		didCloseOrCancel = true;
		await cts.CancelAsync();
		await BlazoredModal.SafeCancelAsync();
	}

	/// <summary>
	/// Repeated calls do nothing. It renders before cancelling so the cancelling text and the
	/// disabled cancel button show while the operation winds down.
	/// </summary>
	private async Task RequestCancelAsync()
	{
		if (cancelRequested)
		{
			return;
		}

		cancelRequested = true;
		await InvokeAsync(StateHasChanged);
		await cts.CancelAsync();
	}

	/// <summary>
	/// Closes by close button or Escape during an operation are blocked and become a cancel
	/// request, dispatched onto the renderer through InvokeAsync. Closes with reason ApiCall are
	/// not blocked.
	/// </summary>
	private Task OnPopupClosing(PopupClosingEventArgs e)
	{
		if (e.CloseReason != PopupCloseReason.ApiCall && IsBusy)
		{
			e.Cancel = true;
			BlazorFireAndForgetTaskRunner.Run(
				"AiImageAltTextComponent.RequestCancelAsync",
				async _ => await InvokeAsync(RequestCancelAsync));
		}

		return Task.CompletedTask;
	}

	/// <summary>
	/// A popup that closed without OK or cancel handling is treated as a cancel.
	/// </summary>
	private async Task OnPopupClosed()
	{
		if (!didCloseOrCancel)
		{
			await HidePopupCancel();
		}
	}

	/// <summary>
	/// Cancels the token at once, runs the cancel path when the modal was not already closed, and
	/// disposes the token source last.
	/// </summary>
	public async ValueTask DisposeAsync()
	{
		cts.Cancel();

		if (!didCloseOrCancel)
		{
			await HidePopupCancel();
		}

		cts.Dispose();
	}

	/// <summary>
	/// Keeps the caller's InitialLanguage, trimmed, when it matches a list entry by EqualsNoCase.
	/// Otherwise it uses the first list entry, so an unknown "fr" with list ["de", "en"] gives
	/// "de".
	/// </summary>
	private string NormalizeInitialLanguage()
	{
		IReadOnlyList<string> languages = LanguageList;

		if (!string.IsNullOrWhiteSpace(Information.InitialLanguage) &&
			languages.Any(language => language.EqualsNoCase(Information.InitialLanguage)))
		{
			return Information.InitialLanguage.Trim();
		}

		return languages.FirstOrDefault() ?? "de";
	}

	/// <summary>
	/// Uses the current culture's grouping, so 12345 gives "12.345 KI-Tokens" under German
	/// formatting.
	/// </summary>
	private static string FormatTokenCount(long tokens) =>
		tokens.ToString("N0", CultureInfo.CurrentCulture) + " KI-Tokens";

	/// <summary>
	/// The popup is always visible. The modal's lifetime controls showing and hiding, and the
	/// Closing and Closed callbacks route every popup close through this component's cancel logic.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<RalvenorDxPopup>(0);
		builder.AddComponentParameter(1, "AllowResize", true);
		builder.AddComponentParameter(2, "Visible", true);
		builder.AddComponentParameter(3, "ShowHeader", true);
		builder.AddComponentParameter(4, "ShowFooter", true);
		builder.AddComponentParameter(5, "ShowCloseButton", true);
		builder.AddComponentParameter(6, "MinWidth", "min(90vw, 560px)");
		builder.AddComponentParameter(7, "Width", "min(90vw, 780px)");
		builder.AddComponentParameter(8, "MaxWidth", "90vw");
		builder.AddComponentParameter(9, "MinHeight", "min(90vh, 480px)");
		builder.AddComponentParameter(10, "Height", "min(90vh, 560px)");
		builder.AddComponentParameter(11, "MaxHeight", "90vh");
		builder.AddComponentParameter(12, "AllowDrag", true);
		builder.AddComponentParameter(13, "Scrollable", false);
		builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
		builder.AddComponentParameter(15, "CloseOnEscape", true);
		builder.AddComponentParameter(16, "BodyCssClass", "zp-popup-form");
		builder.AddComponentParameter(17, "Closing", EventCallback.Factory.Create<PopupClosingEventArgs>(this, OnPopupClosing));
		builder.AddComponentParameter(18, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));
		builder.AddComponentParameter(19, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => BuildHeader));
		builder.AddComponentParameter(20, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => BuildBody));
		builder.AddComponentParameter(21, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => BuildFooter));
		builder.CloseComponent();
	}

	private static void BuildHeader(RenderTreeBuilder builder)
	{
		builder.AddContent(0, "Alt-Text mit KI erzeugen");
	}

	/// <summary>
	/// Sequence numbers are fixed per block with gaps between branches (2, 10, 30, 50 and so on),
	/// which keeps renderer diffs stable. New elements need unused numbers.
	/// </summary>
	private void BuildBody(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "zp-ai-alt-text-dialog p-4");

		if (IsBusy)
		{
			builder.OpenElement(2, "div");
			builder.AddAttribute(3, "class", "zp-ai-alt-text-dialog__loading");
			builder.OpenComponent<LoadingSpinner>(4);
			builder.AddComponentParameter(5, "AlternativeText", BusyText);
			builder.CloseComponent();
			builder.CloseElement();
		}

		// In an edition without AI, only the upgrade notice and its link are rendered, with no
		// preview, language or text area.
		if (IsAiUnavailableForEdition)
		{
			builder.OpenElement(10, "div");
			builder.AddAttribute(11, "id", "AiImageAltTextBusinessRequiredNotice");
			builder.AddAttribute(12, "class", "zp-ai-alt-text-dialog__business-required");

			builder.OpenElement(13, "div");
			builder.AddAttribute(14, "class", "alert alert-warning py-3 px-4 mb-0 text-center");
			builder.AddAttribute(15, "role", "alert");

			builder.OpenElement(16, "div");
			builder.AddContent(17, AiUnavailableForEditionMessage);
			builder.CloseElement();

			builder.OpenElement(18, "div");
			builder.AddAttribute(19, "class", "mt-2");
			builder.OpenElement(20, "a");
			builder.AddAttribute(21, "id", "AiImageAltTextBusinessUpgradeLink");
			builder.AddAttribute(22, "href", "#");
			builder.AddAttribute(23, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ExecuteOnlineCommand(AiUnavailableForEditionActionCommand)));
			builder.AddEventPreventDefaultAttribute(24, "onclick", true);
			builder.AddContent(25, AiUnavailableForEditionActionText);
			builder.CloseElement();
			builder.CloseElement();

			builder.CloseElement();
			builder.CloseElement();
		}
		else
		{
			builder.OpenElement(30, "div");
			builder.AddAttribute(31, "class", "zp-ai-alt-text-dialog__top");

			builder.OpenElement(32, "div");
			builder.AddAttribute(33, "class", "zp-ai-alt-text-dialog__preview border");

			if (PreparedImage == null)
			{
				builder.OpenElement(34, "div");
				builder.AddAttribute(35, "class", "zp-ai-alt-text-dialog__preview-empty");
				builder.AddContent(36, PreviewEmptyText);
				builder.CloseElement();
			}
			else
			{
				builder.OpenElement(37, "img");
				builder.AddAttribute(38, "src", PreparedImage.PreviewDataUrl);
				// The preview carries an empty alt attribute.
				builder.AddAttribute(39, "alt");
				builder.AddAttribute(40, "class", "zp-ai-alt-text-dialog__preview-image");
				builder.CloseElement();

				builder.OpenElement(41, "div");
				builder.AddAttribute(42, "class", "zp-ai-alt-text-dialog__preview-meta");
				builder.AddContent(43, PreparedImage.PreparedWidth);
				builder.AddContent(44, " × ");
				builder.AddContent(45, PreparedImage.PreparedHeight);
				builder.AddContent(46, " Pixel, ");
				builder.AddContent(47, StringHelper.FormatFileSize(PreparedImage.PreparedBytes, null));
				builder.CloseElement();
			}

			builder.CloseElement();

			builder.OpenElement(50, "div");
			builder.AddAttribute(51, "class", "zp-ai-alt-text-dialog__side");

			builder.OpenElement(52, "div");
			builder.AddAttribute(53, "class", "zp-form-control");
			builder.OpenComponent<DxComboBox<string, string>>(54);
			// The combo box only offers LanguageList entries because free input is off. Changes go
			// through the SelectedLanguage setter, which replaces a blank value.
			builder.AddComponentParameter(55, "Data", (IEnumerable<string>)LanguageList);
			builder.AddComponentParameter(56, "AllowUserInput", false);
			builder.AddComponentParameter(57, "NullText", "");
			builder.AddComponentParameter(58, "CssClass", "w-100");
			builder.AddComponentParameter(59, "Value", SelectedLanguage);
			builder.AddComponentParameter(60, "ValueChanged", EventCallback.Factory.Create<string>(this, (string value) => { SelectedLanguage = value; }));
			builder.AddComponentParameter(61, "ValueExpression", (Expression<Func<string>>)(() => SelectedLanguage));
			builder.CloseComponent();
			builder.OpenElement(62, "label");
			builder.AddContent(63, "Zielsprache");
			builder.CloseElement();
			builder.CloseElement();

			if (HasTokenSummary)
			{
				builder.OpenElement(64, "div");
				builder.AddAttribute(65, "class", "zp-ai-alt-text-dialog__token-hint");
				builder.AddContent(66, AvailableTokensDisplay);
				builder.CloseElement();
			}

			builder.CloseElement();
			builder.CloseElement();

			if (!string.IsNullOrWhiteSpace(StatusMessage))
			{
				builder.OpenElement(70, "div");
				builder.AddAttribute(71, "id", "AiImageAltTextStatusMessage");
				// Successful statuses use the info style and failures the danger style.
				builder.AddAttribute(72, "class", "alert " + (LastOperationSucceeded ? "alert-info" : "alert-danger") + " py-2 px-3 mb-0");
				builder.AddAttribute(73, "role", "alert");

				builder.OpenElement(74, "div");
				builder.AddContent(75, StatusMessage);
				builder.CloseElement();

				if (HasStatusActionLink)
				{
					builder.OpenElement(76, "div");
					builder.AddAttribute(77, "class", "mt-2");
					builder.OpenElement(78, "a");
					builder.AddAttribute(79, "id", "AiImageAltTextStatusActionLink");
					builder.AddAttribute(80, "href", "#");
					builder.AddAttribute(81, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ExecuteOnlineCommand(StatusActionLinkCommand)));
					builder.AddEventPreventDefaultAttribute(82, "onclick", true);
					builder.AddContent(83, StatusActionLinkText);
					builder.CloseElement();
					builder.CloseElement();
				}

				builder.CloseElement();
			}

			IReadOnlyList<string> warnings = VisibleWarnings;

			if (warnings.Count > 0)
			{
				builder.OpenElement(90, "div");
				builder.AddAttribute(91, "class", "alert alert-warning py-2 px-3 mb-0");
				builder.AddAttribute(92, "role", "alert");

				foreach (string warning in warnings)
				{
					builder.OpenElement(93, "div");
					builder.AddContent(94, warning);
					builder.CloseElement();
				}

				builder.CloseElement();
			}

			builder.OpenElement(100, "div");
			builder.AddAttribute(101, "class", "zp-form-control d-flex flex-column flex-grow-1");
			builder.AddAttribute(102, "style", "min-height: 0;");

			builder.OpenElement(103, "textarea");
			builder.AddAttribute(104, "id", "AiImageAltTextResultText");
			builder.AddAttribute(105, "class", "form-control flex-grow-1");
			builder.AddAttribute(106, "placeholder", "Der KI-Vorschlag erscheint hier.");
			builder.AddAttribute(107, "disabled", IsBusy);
			builder.AddAttribute(108, "value", BindConverter.FormatValue(GeneratedAltText));
			// Binds on every input event rather than on change. SetUpdatesAttributeName tells the
			// renderer that this event updates "value", so typing is not overwritten by a
			// re-render.
			builder.AddAttribute(109, "oninput", EventCallback.Factory.CreateBinder(this, (string? value) => GeneratedAltText = value!, GeneratedAltText));
			builder.SetUpdatesAttributeName("value");
			builder.CloseElement();

			builder.OpenElement(110, "label");
			builder.AddContent(111, "Vorschlag");
			builder.CloseElement();

			builder.CloseElement();
		}

		builder.CloseElement();
	}

	private void BuildFooter(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "d-flex flex-grow-1 align-items-center justify-content-between gap-3");

		builder.OpenElement(2, "div");
		builder.AddAttribute(3, "class", "small text-muted");

		// The used token count only appears after a generation that reported more than zero
		// tokens.
		if (UsedTokens > 0)
		{
			builder.OpenElement(4, "span");
			builder.AddContent(5, UsedTokens);
			builder.AddContent(6, " Token verwendet");
			builder.CloseElement();
		}

		builder.CloseElement();

		builder.OpenElement(10, "div");
		builder.AddAttribute(11, "class", "d-flex gap-2");

		// Generate and apply are hidden in an edition without AI, which leaves only the cancel
		// button, labelled "Schließen".
		if (!IsAiUnavailableForEdition)
		{
			builder.OpenElement(12, "button");
			builder.AddAttribute(13, "id", "AiImageAltTextGenerateButton");
			builder.AddAttribute(14, "class", "btn btn-secondary zp-ai-alt-text-dialog__footer-button");
			builder.AddAttribute(15, "type", "button");
			builder.AddAttribute(16, "disabled", !CanGenerate);
			builder.AddAttribute(17, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, GenerateAltTextAsync));
			// The label changes to regenerate once a suggestion exists, including one the user
			// typed in.
			builder.AddContent(18, string.IsNullOrWhiteSpace(GeneratedAltText) ? "Alt-Text erzeugen" : "Neu erzeugen");
			builder.CloseElement();

			builder.OpenElement(19, "button");
			builder.AddAttribute(20, "id", "AiImageAltTextApplyButton");
			builder.AddAttribute(21, "class", "btn btn-primary zp-ai-alt-text-dialog__footer-button");
			builder.AddAttribute(22, "type", "button");
			builder.AddAttribute(23, "disabled", !CanApply);
			builder.AddAttribute(24, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HidePopupOK));
			builder.AddContent(25, "Übernehmen");
			builder.CloseElement();
		}

		builder.OpenElement(30, "button");
		builder.AddAttribute(31, "id", "AiImageAltTextCancelButton");
		builder.AddAttribute(32, "class", "btn btn-secondary zp-ai-alt-text-dialog__footer-button");
		builder.AddAttribute(33, "type", "button");
		// Disabled after a cancel request so a second click cannot start another close while the
		// operation winds down.
		builder.AddAttribute(34, "disabled", cancelRequested);
		builder.AddAttribute(35, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HidePopupCancel));
		builder.AddContent(36, cancelRequested ? CancellingProgressText : IsAiUnavailableForEdition ? "Schließen" : "Abbrechen");
		builder.CloseElement();

		builder.CloseElement();
		builder.CloseElement();
	}
}
