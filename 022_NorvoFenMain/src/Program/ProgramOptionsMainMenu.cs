/*
 * Renders the "Programm" main-menu panel: an about block, action links for settings, licensing, an
 * optional AI test and manual updating, plus a summary of the active license's AI token account.
 * Every button hands its work to the host's idle queue instead of running it inside the click
 * handler. The token summary is loaded on the first visible render and whenever the panel becomes
 * visible again, but only if the shared token-usage version has moved since the last applied
 * result. All load state lives in private fields that BuildRenderTree reads through the computed
 * properties, and DisposeAsync cancels any in-flight load and stops further re-renders.
 */
using System.Globalization;
using Blazored.Modal.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.AppHost;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.Main.Developer;
using NorvoFen.Main.Program.ManualUpdating;
using NorvoFen.Main.Tools.AI;
using NorvoFen.Main.Program.AiTest;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Program.ProgramOptions;
using NorvoFen.Main.Tools.Licensing;
using NorvoFen.Main.Logging;
using Zeta.VoyagerLibrary.Core.Logging;
using System.Configuration;

namespace NorvoFen.Main.Program
{
	public class ProgramOptionsMainMenu : MainComponentRootPanelsBase, IAsyncDisposable
	{
		/// <summary>
		/// Added as a bare attribute to every element this component emits so that Blazor's
		/// isolated CSS selectors for this component match; the inline markup strings repeat the
		/// same attribute for the same reason.
		/// </summary>
		private const string CssScope = "b-4lagovo9k7";

		/// <summary>
		/// Evaluated each time BuildRenderTree runs, so the AI test link appears or disappears on
		/// the next render according to the app setting.
		/// </summary>
		private static bool IsAiTestButtonVisible => ConvertHelper.ToBoolean(ConfigurationManager.AppSettings["showAiTestProgramButton"]);
		private bool isDisposed;
		private bool didLoadAiTokenStatus;
		private bool isAiTokenStatusLoading;
		private long aiTokenBalanceTokens;
		private long aiTokenConsumedTokens;
		private DateTime? aiTokenLastBookingDateUtc;
		private bool aiTokenStatusIsUnavailableForEdition;
		private readonly AiGatewayController aiGatewayController = new AiGatewayController();
		/// <summary>
		/// Shared by every load for the component's lifetime; DisposeAsync cancels it, after which
		/// RefreshAiTokenStatusAsync refuses to start new loads.
		/// </summary>
		private readonly CancellationTokenSource aiTokenStatusCts = new CancellationTokenSource();
		private bool aiTokenStatusSucceeded = true;
		/// <summary>
		/// Starts at -1 so the first visible render always loads; it is only updated after a status
		/// was applied, so a failed load leaves it unchanged.
		/// </summary>
		private long aiTokenStatusLoadedForTokenUsageVersion = -1L;
		private string aiTokenStatusMessage = string.Empty;
		private string aiTokenStatusActionText = string.Empty;
		private string aiTokenStatusActionCommand = string.Empty;
		private string aiTokenLicenseKey = string.Empty;

		private bool DidLoadAiTokenStatus => this.didLoadAiTokenStatus;
		private bool IsAiTokenStatusLoading => this.isAiTokenStatusLoading;
		private bool AiTokenStatusSucceeded => this.aiTokenStatusSucceeded;
		private string AiTokenStatusMessage => this.aiTokenStatusMessage;
		private bool HasAiTokenStatusActionLink => !string.IsNullOrWhiteSpace(this.aiTokenStatusActionText)
			&& !string.IsNullOrWhiteSpace(this.aiTokenStatusActionCommand);
		/// <summary>
		/// For the purchase command the server-provided text is replaced by a fixed label; any
		/// other command shows its own text.
		/// </summary>
		private string AiTokenStatusActionText => string.Equals(
			this.aiTokenStatusActionCommand,
			"ai-token-purchase",
			StringComparison.OrdinalIgnoreCase)
			? "Mehr KI-Tokens kaufen"
			: this.aiTokenStatusActionText;
		private string AiTokenManualActionText => this.aiTokenStatusIsUnavailableForEdition
			? "Mehr zu KI-Funktionen"
			: "Mehr zu KI-Tokens";
		/// <summary>
		/// Drives the data attribute on the summary: loading wins over everything, e.g. a reload
		/// after a success still reports "loading"; once idle it is "success" or "warning", and
		/// "pending" before any load finished.
		/// </summary>
		private string AiTokenStatusState => this.isAiTokenStatusLoading
			? "loading"
			: (this.didLoadAiTokenStatus
				? (this.aiTokenStatusSucceeded
					? "success"
					: "warning")
				: "pending");
		/// <summary>
		/// Negative balances are clamped, so -50 shows as "0 Tokens"; consumed tokens are shown
		/// unclamped.
		/// </summary>
		private string BalanceTokensDisplay => formatTokenCount(Math.Max(0L, this.aiTokenBalanceTokens));
		private string ConsumedTokensDisplay => formatTokenCount(this.aiTokenConsumedTokens);
		/// <summary>
		/// The booking time is stored in UTC and shown in local time with the culture's short date
		/// and short time pattern.
		/// </summary>
		private string LastBookingDisplay => this.aiTokenLastBookingDateUtc.HasValue == false
			? "Noch keine Buchung"
			: this.aiTokenLastBookingDateUtc.Value.ToLocalTime().ToString("g", CultureInfo.CurrentCulture);

		protected override async Task OnAfterRenderAsync(bool firstRender)
		{
			await base.OnAfterRenderAsync(firstRender);

			// Only the first render triggers a load; later appearances are handled by
			// OnVisibilityChanged, and hidden panels never load.
			if (firstRender && this.Visible)
			{
				this.refreshAiTokenStatusIfNeeded();
			}
		}

		protected override async Task OnVisibilityChanged()
		{
			await base.OnVisibilityChanged();

			if (this.Visible)
			{
				this.refreshAiTokenStatusIfNeeded();
			}
		}

		private void ExecuteLicenses()
		{
			this.doExecuteOnlineCommand("UsedLicenses");
		}

		private void ExecuteCopyright()
		{
			this.doExecuteOnlineCommand("About");
		}

		/// <summary>
		/// The command runs later from the idle queue; the string before it is only the queue
		/// entry's description.
		/// </summary>
		private void doExecuteOnlineCommand(string command)
		{
			MainHost.Instance.IdleQueueProcessor.Add($"Programm-Seite: '{command}'.", () =>
			{
				MainHost.Instance.ExecuteOnlineCommand(command, null);
			});
		}

		/// <summary>
		/// Skips the reload when a result is already shown for the current usage version. The task
		/// is started without awaiting it, so the render or visibility handler returns while the
		/// request runs.
		/// </summary>
		private void refreshAiTokenStatusIfNeeded()
		{
			long currentTokenUsageVersion = NorvoFen.Main.Tools.AI.AiTokenStatusRefreshTracker.TokenUsageVersion;

			if (this.didLoadAiTokenStatus && this.aiTokenStatusLoadedForTokenUsageVersion == currentTokenUsageVersion)
			{
				return;
			}

			this.RefreshAiTokenStatusAsync();
		}

		private async Task RefreshAiTokenStatusAsync()
		{
			// Prevents overlapping loads (the refresh button is also disabled while loading) and
			// blocks new loads once disposal has cancelled the token source.
			if (this.isAiTokenStatusLoading || this.aiTokenStatusCts.IsCancellationRequested)
			{
				return;
			}

			// Captured before the request, so if usage changes while it runs, the older version is
			// recorded and the next appearance reloads again.
			long requestedTokenUsageVersion = NorvoFen.Main.Tools.AI.AiTokenStatusRefreshTracker.TokenUsageVersion;
			this.isAiTokenStatusLoading = true;
			// On reloads the previous message stays visible until the new result replaces it; only
			// the very first load starts blank.
			if (this.didLoadAiTokenStatus == false)
			{
				this.aiTokenStatusMessage = string.Empty;
			}

			// The first re-render shows the spinner or disables the refresh button; InvokeAsync
			// marshals StateHasChanged onto the renderer's dispatcher.
			if (this.isDisposed == false)
			{
				await this.InvokeAsync(this.StateHasChanged);
			}

			try
			{
				// The trimmed key is kept for ExecuteAiTokenStatusAction, which passes it along
				// with the purchase command; a null key becomes an empty string.
				this.aiTokenLicenseKey = this.aiGatewayController.TryGetCurrentLicenseKey(out _)?.Trim() ?? string.Empty;
				AiTokenStatusResult status = await this.aiGatewayController.GetTokenStatusAsync(this.aiTokenStatusCts.Token);
				this.applyAiTokenStatus(status);
				this.aiTokenStatusLoadedForTokenUsageVersion = requestedTokenUsageVersion;
			}
			catch (OperationCanceledException)
			{
				// Component wurde im Hintergrund zerstört.
			}
			catch (Exception ex)
			{
				// An exception counts as a finished but failed load: the values block is hidden,
				// the message appears as a warning and the status action link is removed, while
				// the manual link falls back to the token wording.
				this.didLoadAiTokenStatus = true;
				this.aiTokenStatusSucceeded = false;
				this.aiTokenStatusMessage = ex.GetMessageIntelligent();
				this.aiTokenStatusActionText = string.Empty;
				this.aiTokenStatusActionCommand = string.Empty;
				this.aiTokenStatusIsUnavailableForEdition = false;
			}
			finally
			{
				// Runs for success, failure and cancellation alike, so the loading flag is always
				// cleared; after disposal no re-render is requested.
				this.isAiTokenStatusLoading = false;

				if (this.isDisposed == false)
				{
					await this.InvokeAsync(this.StateHasChanged);
				}
			}
		}

		/// <summary>
		/// Copies the whole result into the fields in one step; the helper decides the shown
		/// message, whether AI is unavailable for this edition and the optional action link.
		/// </summary>
		private void applyAiTokenStatus(AiTokenStatusResult status)
		{
			this.didLoadAiTokenStatus = true;
			this.aiTokenStatusSucceeded = status.Succeeded;
			this.aiTokenStatusMessage = AiUiTextHelper.NormalizeStatusMessage(status);
			this.aiTokenBalanceTokens = status.BalanceTokens;
			this.aiTokenConsumedTokens = status.ConsumedTokens;
			this.aiTokenLastBookingDateUtc = status.LastBookingDateUtc;
			this.aiTokenStatusIsUnavailableForEdition = AiUiTextHelper.IsAiUnavailableForEdition(status);

			AiStatusActionLink? action = AiUiTextHelper.GetStatusActionLink(status);
			// A missing action clears both text and command, which hides the primary action button
			// through HasAiTokenStatusActionLink.
			this.aiTokenStatusActionText = action?.Text ?? string.Empty;
			this.aiTokenStatusActionCommand = action?.Command ?? string.Empty;
		}

		private void ExecuteAiTokenStatusAction()
		{
			if (string.IsNullOrWhiteSpace(this.aiTokenStatusActionCommand))
			{
				return;
			}

			Dictionary<string, string> additionalParameters = new Dictionary<string, string>();

			// Only the purchase command gets the license key as the "lk" parameter, and only when
			// a key was found; other commands get an empty dictionary.
			if (string.Equals(
				this.aiTokenStatusActionCommand,
				"ai-token-purchase",
				StringComparison.OrdinalIgnoreCase)
				&& string.IsNullOrWhiteSpace(this.aiTokenLicenseKey) == false)
			{
				additionalParameters["lk"] = this.aiTokenLicenseKey;
			}

			// The queued lambda reads aiTokenStatusActionCommand when the idle queue runs it, not
			// at click time, while the parameter dictionary was built at click time.
			MainHost.Instance.IdleQueueProcessor.Add($"Programm-Seite: '{this.aiTokenStatusActionCommand}'.", () =>
			{
				MainHost.Instance.ExecuteOnlineCommand(
					this.aiTokenStatusActionCommand,
					additionalParameters);
			});
		}

		private void ExecuteAiTokenManualAction()
		{
			// Editions without AI point to the general AI functions page instead of the token
			// page.
			string command = this.aiTokenStatusIsUnavailableForEdition
				? "ai-functions"
				: "ai-tokens";

			MainHost.Instance.IdleQueueProcessor.Add($"Programm-Seite: '{command}'.", () =>
			{
				MainHost.Instance.ExecuteOnlineCommand(command, null);
			});
		}

		private static string formatTokenCount(long tokens)
		{
			// "N0" groups digits without decimals in the current culture, e.g. 1234567 becomes
			// "1.234.567 Tokens" under German and "1,234,567 Tokens" under en-US.
			return tokens.ToString("N0", CultureInfo.CurrentCulture) + " Tokens";
		}

		[Parameter] public EventCallback WantCloseMe { get; set; }

		[Parameter] public EventCallback WantRebuildNavigationMainMenu { get; set; }

		private async Task CloseMe()
		{
			await this.WantCloseMe.InvokeAsync();
		}

		[Inject] private MainFormContext Context { get; set; }

		private void EditSettings()
		{
			MainHost.Instance.IdleQueueProcessor.AddAsync("Programm-Seite: Einstellungen", async () =>
			{
				// Captured before the dialog so the navigation menu is rebuilt only when the
				// settings actually toggled the developer menu.
				bool devModeBefore = DeveloperOptionsHelper.IsDeveloperMainMenuVisible();

				ModalResult r =
					await NorvoFen.Main.Program.ProgramOptions.ProgramOptionsComponentHelper.ShowProgrammOptionsComponent(this.Modal);

				// Close actions from a confirmed dialog run on the main form's UI thread, one
				// after another, each awaited before the next starts.
				if (r is { Confirmed: true, Data: NorvoFen.Main.Program.ProgramOptions.ProgramOptionsComponentResult modalData } &&
				    modalData.DialogCloseActions is { Count: > 0 })
				{
					await FormHelper.InvokeOnUiThread(this.Context.MainForm, InvokeMode.ShowImmediately, async () =>
					{
						foreach (var asyncTodo in modalData.DialogCloseActions)
						{
							await asyncTodo();
						}
					});
				}

				// The restart question is added as its own idle queue entry instead of being asked
				// inside this one.
				if (r is { Confirmed: true, Data: NorvoFen.Main.Program.ProgramOptions.ProgramOptionsComponentResult { NeedAskRestart: true } })
				{
					MainHost.Instance.IdleQueueProcessor.Add("ProgramOptionsMainMenu, AskRestart.", () =>
					{
						MainFormLoggingHelper.AskRestart(MainHost.Instance.ApplicationContext?.MainForm);
					});
				}

				bool devModeAfter = DeveloperOptionsHelper.IsDeveloperMainMenuVisible();

				if (devModeBefore != devModeAfter)
				{
					await this.WantRebuildNavigationMainMenu.InvokeAsync();
				}
			});
		}

		private void ShowLicensingWizard()
		{
			MainHost.Instance.IdleQueueProcessor.AddAsync("Programm-Seite: Lizenzierung", async () =>
			{
				await NorvoFen.Main.Tools.Licensing.LicensingController.ShowLicenseDialog(this.Modal, false, null, false);
			});
		}

		private void ShowAiTest()
		{
			MainHost.Instance.IdleQueueProcessor.AddAsync("Programm-Seite: KI-Test", async () =>
			{
				await NorvoFen.Main.Program.AiTest.AiTestComponentHelper.ShowAiTestComponent(Modal);
			});
		}

		public ValueTask DisposeAsync()
		{
			// Set before cancelling so that a load still finishing sees it in its finally block
			// and skips StateHasChanged on a disposed component.
			this.isDisposed = true;
			// Cancelling makes a request that observes the token end with
			// OperationCanceledException, which the load swallows.
			this.aiTokenStatusCts.Cancel();
			this.aiTokenStatusCts.Dispose();

			return ValueTask.CompletedTask;
		}

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			// A hidden panel renders nothing; becoming visible again goes through
			// OnVisibilityChanged, which may also start a token load.
			if (this.Visible == false)
			{
				return;
			}

			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "id", "zp-settings");
			builder.AddAttribute(2, "data-testid", "zp-main-program");
			builder.AddAttribute(3, CssScope);

			// Breadcrumb with optional close button.
			builder.OpenElement(4, "div");
			builder.AddAttribute(5, "id", "zp-breadcrumb");
			builder.AddAttribute(6, CssScope);
			builder.OpenElement(7, "div");
			builder.AddAttribute(8, CssScope);

			// The close link is optional; its sequence numbers stay fixed whether or not it is
			// rendered, so the diff stays stable.
			if (this.ShowCloseButton)
			{
				builder.OpenElement(9, "a");
				builder.AddAttribute(10, "class", "zp-close");
				builder.AddAttribute(11, "data-testid", "zp-main-close");
				builder.AddAttribute(12, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, this.CloseMe));
				builder.AddAttribute(13, CssScope);
				builder.AddMarkupContent(14, "<i class=\"bi bi-x-lg\" b-4lagovo9k7></i>");
				builder.CloseElement();
			}

			builder.AddMarkupContent(15, "<span b-4lagovo9k7>Programm</span>");
			builder.CloseElement();
			builder.CloseElement();
			builder.AddMarkupContent(16, "\r\n\t\t");

			// Content area.
			builder.OpenElement(17, "div");
			builder.AddAttribute(18, "id", "zp-content");
			builder.AddAttribute(19, "class", "zp-scrollbar");
			builder.AddAttribute(20, CssScope);

			builder.OpenElement(21, "div");
			builder.AddAttribute(22, "class", "zp-program-overview");
			builder.AddAttribute(23, CssScope);

			builder.OpenElement(24, "div");
			builder.AddAttribute(25, "class", "zp-program-primary");
			builder.AddAttribute(26, CssScope);

			builder.OpenElement(27, "div");
			builder.AddAttribute(28, "class", "pb-5");
			builder.AddAttribute(29, CssScope);
			builder.OpenComponent<About>(30);
			builder.CloseComponent();
			builder.CloseElement();
			builder.AddMarkupContent(31, "\r\n\t\t\t\t\t");

			builder.OpenElement(32, "div");
			builder.AddAttribute(33, "class", "zp-column zp-program-actions");
			builder.AddAttribute(34, CssScope);

			// addActionLink uses six sequence numbers from its start value, so this link takes 35
			// to 40 and the next literal starts at 41.
			this.addActionLink(
				builder,
				35,
				"zp-main-program-settings-button",
				this.EditSettings,
				"<i class=\"bi bi-wrench\" b-4lagovo9k7></i>Einstellungen");
			builder.AddMarkupContent(41, "\r\n\t\t\t\t\t\t");
			this.addActionLink(
				builder,
				42,
				"zp-main-program-license-button",
				this.ShowLicensingWizard,
				"<i class=\"bi bi-file-lock\" b-4lagovo9k7></i>Lizenznummer aktivieren");

			// The optional AI test link takes 48 to 53, so the updating component continues at 54
			// whether or not the link is rendered.
			if (IsAiTestButtonVisible)
			{
				this.addActionLink(
					builder,
					48,
					"zp-main-program-ai-test-button",
					this.ShowAiTest,
					"<i class=\"bi bi-cpu\" b-4lagovo9k7></i>KI-Test (experimentell)");
			}

			builder.OpenComponent<ManualUpdatingStartButtonComponent>(54);
			builder.CloseComponent();
			builder.CloseElement();
			builder.CloseElement();
			builder.AddMarkupContent(55, "\r\n\t\t\t\t");

			builder.OpenElement(56, "div");
			builder.AddAttribute(57, "class", "zp-program-ai");
			builder.AddAttribute(58, CssScope);
			this.buildAiTokenSummary(builder);
			builder.CloseElement();

			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();
		}

		/// <summary>
		/// Builds a primary-style anchor button whose sequence numbers run from sequence to
		/// sequence + 5; callers must leave that range free.
		/// </summary>
		private void addActionLink(
			RenderTreeBuilder builder,
			int sequence,
			string testId,
			Action onClick,
			string contentMarkup)
		{
			builder.OpenElement(sequence, "a");
			builder.AddAttribute(sequence + 1, "class", "btn btn-primary text-start");
			builder.AddAttribute(sequence + 2, "data-testid", testId);
			builder.AddAttribute(sequence + 3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, onClick));
			builder.AddAttribute(sequence + 4, CssScope);
			builder.AddMarkupContent(sequence + 5, contentMarkup);
			builder.CloseElement();
		}

		private void buildAiTokenSummary(RenderTreeBuilder builder)
		{
			builder.OpenElement(59, "div");
			builder.AddAttribute(60, "class", "zp-ai-token-summary");
			builder.AddAttribute(61, "data-testid", "zp-main-program-ai-token-summary");
			builder.AddAttribute(62, "data-zp-ai-token-status-state", this.AiTokenStatusState);
			builder.AddAttribute(63, CssScope);

			// Header with title and refresh button.
			builder.OpenElement(64, "div");
			builder.AddAttribute(65, "class", "zp-ai-token-header");
			builder.AddAttribute(66, CssScope);
			builder.AddMarkupContent(67,
				"<div class=\"zp-ai-token-heading\" b-4lagovo9k7><div class=\"zp-ai-token-title\" b-4lagovo9k7>KI-Tokens</div>\r\n\t\t\t\t\t\t\t\t" +
				"<div class=\"zp-ai-token-subtitle\" b-4lagovo9k7>Aktueller Kontostand der aktiven Lizenz</div></div>\r\n\t\t\t\t\t\t\t");
			builder.OpenElement(68, "button");
			builder.AddAttribute(69, "class", "btn btn-sm btn-outline-secondary zp-ai-token-refresh");
			builder.AddAttribute(70, "type", "button");
			builder.AddAttribute(71, "title", "KI-Token-Status aktualisieren");
			builder.AddAttribute(72, "aria-label", "KI-Token-Status aktualisieren");
			builder.AddAttribute(73, "data-testid", "zp-main-program-ai-token-refresh");
			builder.AddAttribute(74, "disabled", this.IsAiTokenStatusLoading);
			// Clicking reloads unconditionally, bypassing the version check in
			// refreshAiTokenStatusIfNeeded; the disabled attribute and the loading guard keep
			// clicks from overlapping.
			builder.AddAttribute(75, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, this.RefreshAiTokenStatusAsync));
			builder.AddAttribute(76, CssScope);
			builder.AddMarkupContent(77, "<i class=\"bi bi-arrow-clockwise zp-btn-only-icon\" b-4lagovo9k7></i>");
			builder.CloseElement();
			builder.CloseElement();

			// The spinner appears only before the first result; a reload keeps showing the
			// previous values or message instead.
			if (this.DidLoadAiTokenStatus == false && this.IsAiTokenStatusLoading)
			{
				builder.AddMarkupContent(78,
					"<div class=\"zp-ai-token-loading\" data-testid=\"zp-main-program-ai-token-loading\" b-4lagovo9k7>" +
					"<span class=\"spinner-border spinner-border-sm\" role=\"status\" aria-hidden=\"true\" b-4lagovo9k7></span>\r\n\t\t\t\t\t\t\t\t" +
					"<span b-4lagovo9k7>KI-Token-Status wird geladen...</span></div>");
			}
			else if (this.DidLoadAiTokenStatus && this.AiTokenStatusSucceeded)
			{
				builder.OpenElement(79, "div");
				builder.AddAttribute(80, "class", "zp-ai-token-values");
				builder.AddAttribute(81, "data-testid", "zp-main-program-ai-token-values");
				builder.AddAttribute(82, CssScope);

				// Each addTokenValue call uses nine sequence numbers, e.g. 83 to 91, leaving 92
				// for the separator and 93 for the next value.
				addTokenValue(builder, 83, "Kontostand", "zp-main-program-ai-token-balance", this.BalanceTokensDisplay);
				builder.AddMarkupContent(92, "\r\n\t\t\t\t\t\t\t\t");
				addTokenValue(builder, 93, "Verbrauch gesamt", "zp-main-program-ai-token-consumed", this.ConsumedTokensDisplay);
				builder.AddMarkupContent(102, "\r\n\t\t\t\t\t\t\t\t");
				addTokenValue(builder, 103, "Letzte Buchung", "zp-main-program-ai-token-last-booking", this.LastBookingDisplay);

				builder.CloseElement();
			}

			// A message can appear for both outcomes: info styling after success, warning styling
			// after failure.
			if (!string.IsNullOrWhiteSpace(this.AiTokenStatusMessage))
			{
				builder.OpenElement(112, "div");
				builder.AddAttribute(113, "class",
					"alert " + (this.AiTokenStatusSucceeded ? "alert-info" : "alert-warning") + " zp-ai-token-message");
				builder.AddAttribute(114, "role", "alert");
				builder.AddAttribute(115, "data-testid", "zp-main-program-ai-token-message");
				builder.AddAttribute(116, CssScope);
				builder.AddContent(117, this.AiTokenStatusMessage);
				builder.CloseElement();
			}

			// Action buttons.
			builder.OpenElement(118, "div");
			builder.AddAttribute(119, "class", "zp-ai-token-actions");
			// bool.ToString yields "True" or "False", which is what ends up in the attribute.
			builder.AddAttribute(120, "data-zp-ai-token-has-primary-action", this.HasAiTokenStatusActionLink.ToString());
			builder.AddAttribute(121, CssScope);

			if (this.HasAiTokenStatusActionLink)
			{
				builder.OpenElement(122, "button");
				builder.AddAttribute(123, "class", "btn btn-sm btn-primary");
				builder.AddAttribute(124, "type", "button");
				builder.AddAttribute(125, "data-testid", "zp-main-program-ai-token-action");
				builder.AddAttribute(126, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, this.ExecuteAiTokenStatusAction));
				builder.AddAttribute(127, CssScope);
				builder.AddContent(128, this.AiTokenStatusActionText);
				builder.CloseElement();
			}

			// The manual link is always rendered; its text and target switch between AI functions
			// and AI tokens with the edition flag.
			builder.OpenElement(129, "button");
			builder.AddAttribute(130, "class", "btn btn-sm btn-outline-secondary");
			builder.AddAttribute(131, "type", "button");
			builder.AddAttribute(132, "data-testid", "zp-main-program-ai-token-manual");
			builder.AddAttribute(133, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, this.ExecuteAiTokenManualAction));
			builder.AddAttribute(134, CssScope);
			builder.AddContent(135, this.AiTokenManualActionText);
			builder.CloseElement();

			builder.CloseElement();
			builder.CloseElement();
		}

		/// <summary>
		/// Renders one labelled value as nested divs using sequence numbers sequence to sequence +
		/// 8; the label goes in as raw markup, while the value is added as text content and is
		/// therefore escaped.
		/// </summary>
		private static void addTokenValue(
			RenderTreeBuilder builder,
			int sequence,
			string label,
			string testId,
			string value)
		{
			builder.OpenElement(sequence, "div");
			builder.AddAttribute(sequence + 1, "class", "zp-ai-token-value");
			builder.AddAttribute(sequence + 2, CssScope);
			builder.AddMarkupContent(sequence + 3,
				$"<div class=\"zp-ai-token-value-label\" {CssScope}>{label}</div>\r\n\t\t\t\t\t\t\t\t\t");
			builder.OpenElement(sequence + 4, "div");
			builder.AddAttribute(sequence + 5, "class", "zp-ai-token-value-text");
			builder.AddAttribute(sequence + 6, "data-testid", testId);
			builder.AddAttribute(sequence + 7, CssScope);
			builder.AddContent(sequence + 8, value);
			builder.CloseElement();
			builder.CloseElement();
		}
	}
}
