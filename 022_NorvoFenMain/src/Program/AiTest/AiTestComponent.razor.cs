/*
 * Shows a modal popup that checks the AI path from the UI: it reads the stored consent and the
 * token status from the gateway controller, lets the user accept consent, and sends a test prompt.
 * The component keeps all display state in one private model. Every user action goes through a
 * single busy wrapper that sets the busy state, re-renders, runs the gateway call and turns
 * exceptions into a status message. The markup is built by hand with a RenderTreeBuilder, and
 * every button's disabled state is derived from that model. A closing flag makes sure the modal is
 * cancelled only once, whether it closes by its own button, by the popup's Closed event or by
 * disposal.
 */
using CurrieTechnologies.Razor.SweetAlert2;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Newtonsoft.Json;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools.AI;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.Tools;
using static NorvoFen.Main.AppHost.MainHost;
using static NorvoFen.Main.UI.Toasts.ToastShowHelper;
using static NorvoFen.Main.UI.Helper.BlazoredSweetAlertExtensions;
using Console = System.Console;
namespace NorvoFen.Main.Program.AiTest
{
    public sealed class AiTestComponent : RalvenorComponentBase, IAsyncDisposable
    {
        #region Declarations
        /// <summary>
        /// Set by HidePopupCancelAsync before it cancels the modal; while it is true, OnPopupClosed
        /// and DisposeAsync skip their own cancel.
        /// </summary>
        private bool didOkOrCancel;
        /// <summary>
        /// Holds the consent checkbox state separately from Model.HasConsent, so ticking the box
        /// only enables the accept button and does not store consent by itself.
        /// </summary>
        private bool pendingConsentAccepted;
        /// <summary>
        /// Gateway controller owned by this component instance; both the status refresh and the
        /// test prompt go through it.
        /// </summary>
        private readonly AiGatewayController controller = new();

        [CascadingParameter] private Blazored.Modal.BlazoredModalInstance BlazoredModal { get; set; }

        /// <summary>
        /// The prompt field starts with a short German sample text, so CanRunPrompt does not fail
        /// on an empty prompt the first time the dialog opens.
        /// </summary>
        private readonly AiTestComponentModel Model = new()
        {
            PromptText = "Bitte bestätige in zwei kurzen Sätzen, dass der KI-Testpfad erfolgreich antwortet."
        };

        /// <summary>
        /// Used as the negated disabled state of the run button. All four must hold: not busy,
        /// consent given, backend reports a start is possible, and the prompt has non-whitespace
        /// text. For example, a prompt of only spaces keeps the button disabled even with consent.
        /// </summary>
        private bool CanRunPrompt
        {
            get
            {
                return !Model.IsBusy && Model.HasConsent && Model.CanStartRequest && !string.IsNullOrWhiteSpace(Model.PromptText);
            }
        }

        /// <summary>
        /// Fixed command keys passed through renderCommandLink to
        /// MainHost.Instance.ExecuteOnlineCommand; the three links in the consent notice use them.
        /// </summary>
        private string AiPrivacyPolicyCommand
        {
            get
            {
                return "ai-privacy-policy";
            }
        }

        private string AiTermsCommand
        {
            get
            {
                return "ai-terms";
            }
        }

        private string AiManualCommand
        {
            get
            {
                return "ai-functions";
            }
        }


        #region Private Modelclasses
        /// <summary>
        /// Mutable view state read by the render methods; only the component changes it, through
        /// applyStatus, the busy wrapper, the consent handler and the input binders.
        /// </summary>
        private sealed class AiTestComponentModel
        {
            public bool IsBusy { get; set; }
            public bool HasConsent { get; set; }
            public bool LastOperationSucceeded { get; set; }

            /// <summary>
            /// Balance and total consumption come from each status result; UsedTokens is the usage
            /// of the last prompt run only and is set back to 0 by a plain status refresh.
            /// </summary>
            public long BalanceTokens { get; set; }
            public long ConsumedTokens { get; set; }
            public long UsedTokens { get; set; }

            public bool CanStartRequest { get; set; }

            /// <summary>
            /// Treated as UTC and converted to local time only for display in GetLastBookingText.
            /// </summary>
            public DateTime? LastBookingDateUtc { get; set; }

            public int DurationMs { get; set; }

            public bool LastProviderWasExternal { get; set; }

            public string BusyText { get; set; } = string.Empty;
            public string Message { get; set; } = string.Empty;
            public string PromptText { get; set; } = string.Empty;
            public string ResultText { get; set; } = string.Empty;
            public string ProviderName { get; set; } = string.Empty;
        }
        #endregion
        #endregion


        #region Lifecycle / Rendering
        /// <summary>
        /// The stored consent is read before the first status load, and the checkbox is set to
        /// match it, so a user who already consented sees a checked box.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();

            Model.HasConsent = AiConsentHelper.HasAcceptedExternalProcessingConsent();
            pendingConsentAccepted = Model.HasConsent;
            // The first refresh runs inside the busy wrapper, so the spinner and disabled buttons
            // appear while the initial status loads.
            await RefreshStatusAsync();
        }

        /// <summary>
        /// Stores consent through AiConsentHelper, then marks the model as consented. This switches
        /// the body from the consent notice to the confirmation panel on the next render.
        /// </summary>
        private async Task AcceptConsentAsync()
        {
            AiConsentHelper.AcceptExternalProcessingConsent();
            Model.HasConsent = true;
            pendingConsentAccepted = true;
            Model.LastOperationSucceeded = true;
            Model.Message = "Die Nutzung der KI-Funktionen wurde für diese Installation aktiviert.";
            // Marshalled through InvokeAsync so the re-render runs on the renderer's
            // synchronization context.
            await InvokeAsync(StateHasChanged);
        }

        /// <summary>
        /// Whitespace-only or empty commands are ignored; any other key is passed to the host
        /// unchanged.
        /// </summary>
        private void ExecuteOnlineCommand(string command)
        {
            if (string.IsNullOrWhiteSpace(command) == false)
            {
                MainHost.Instance.ExecuteOnlineCommand(command);
            }
        }

        /// <summary>
        /// Replaces every status field through applyStatus and resets UsedTokens to 0, since a
        /// plain status query reports no per-call usage. The provider name and the last answer are
        /// kept unless the status reports failure.
        /// </summary>
        private async Task RefreshStatusAsync()
        {
            await executeBusyAsync("KI-Token-Status wird geladen...", async () =>
            {
                AiTokenStatusResult status = await controller.GetTokenStatusAsync();
                applyStatus(status);
                Model.UsedTokens = 0;
            });
        }

        /// <summary>
        /// Consent and prompt are checked again here even though the button is already disabled
        /// without them. A failed check only sets an error message and re-renders; the gateway is
        /// not called.
        /// </summary>
        private async Task RunPromptAsync()
        {
            if (Model.HasConsent == false)
            {
                Model.LastOperationSucceeded = false;
                Model.Message = "Bitte zuerst die Einwilligung bestätigen.";
                await InvokeAsync(StateHasChanged);
                return;
            }

            if (string.IsNullOrWhiteSpace(Model.PromptText))
            {
                Model.LastOperationSucceeded = false;
                Model.Message = "Bitte einen Test-Prompt eingeben.";
                await InvokeAsync(StateHasChanged);
                return;
            }

            await executeBusyAsync("KI-Test wird ausgeführt...", async () =>
            {
                // The run result is passed to applyStatus as an AiTokenStatusResult, so it carries
                // the balance fields. The prompt-specific fields are copied after it, which means
                // a failed run can still set ResultText from the result after applyStatus has
                // cleared it.
                AiPromptRunResult status = await controller.RunTestPromptAsync(Model.PromptText);
                applyStatus(status);
                Model.UsedTokens = status.UsedTokens;
                Model.ResultText = status.ResultText;
                Model.ProviderName = status.ProviderName;
                Model.LastProviderWasExternal = status.IsExternalProcessing;
            });
        }

        /// <summary>
        /// Runs any gateway action between two renders. First it sets IsBusy and the busy text,
        /// which disables the buttons and shows the spinner. Any exception becomes a failure
        /// message rather than reaching the caller. The finally block always clears the busy state
        /// and renders again, so the dialog cannot stay stuck in busy mode after an error. The
        /// buttons disabled from IsBusy are what keeps the user from starting a second operation
        /// meanwhile.
        /// </summary>
        private async Task executeBusyAsync(string busyText, Func<Task> action)
        {
            Model.IsBusy = true;
            Model.BusyText = busyText;
            await InvokeAsync(StateHasChanged);

            try
            {
                await action();
            }
            catch (Exception ex)
            {
                Model.LastOperationSucceeded = false;
                // GetMessageIntelligent comes from the Zeta tools namespace; its text becomes the
                // red status alert because LastOperationSucceeded is false.
                Model.Message = ex.GetMessageIntelligent();
            }
            finally
            {
                Model.IsBusy = false;
                Model.BusyText = string.Empty;
                await InvokeAsync(StateHasChanged);
            }
        }

        /// <summary>
        /// Copies the shared status fields into the model and turns the server message into display
        /// text through AiUiTextHelper. When Succeeded is false the old answer is cleared, so a
        /// failed refresh does not leave a stale reply under an error message.
        /// </summary>
        private void applyStatus(AiTokenStatusResult status)
        {
            Model.LastOperationSucceeded = status.Succeeded;
            Model.Message = AiUiTextHelper.NormalizeStatusMessage(status);
            Model.BalanceTokens = status.BalanceTokens;
            Model.ConsumedTokens = status.ConsumedTokens;
            Model.CanStartRequest = status.CanStartRequest;
            Model.LastBookingDateUtc = status.LastBookingDateUtc;
            Model.DurationMs = status.DurationMs;

            if (status.Succeeded == false)
            {
                Model.ResultText = string.Empty;
            }
        }

        /// <summary>
        /// Formats the last call's duration. Zero or negative shows a dash. Below 1000 the value
        /// stays in milliseconds, for example 850 becomes "850 ms". From 1000 up it becomes seconds
        /// with at most two decimals in the current culture: 1234 gives 1.234, shown as "1.23 s"
        /// (or "1,23 s" in German), and 2000 shows as "2 s".
        /// </summary>
        private string GetDurationText()
        {
            if (Model.DurationMs <= 0)
            {
                return "—";
            }

            if (Model.DurationMs >= 1000)
            {
                return (Model.DurationMs / 1000d).ToString("0.##", System.Globalization.CultureInfo.CurrentCulture) + " s";
            }

            return Model.DurationMs + " ms";
        }

        /// <summary>
        /// With no booking a fixed German placeholder is shown. Otherwise the value is converted to
        /// local time and formatted with the "g" pattern (short date plus short time) of the
        /// current culture. DateTime.ToLocalTime treats an Unspecified kind as UTC.
        /// </summary>
        private string GetLastBookingText()
        {
            if (Model.LastBookingDateUtc.HasValue == false)
            {
                return "Noch keine Buchung";
            }

            return Model.LastBookingDateUtc.Value
                .ToLocalTime()
                .ToString("g", System.Globalization.CultureInfo.CurrentCulture);
        }
        #endregion


        #region Markup
        /// <summary>
        /// Wraps the dialog in a resizable, draggable popup that stays open on outside clicks. The
        /// header close button is hidden while an operation runs. The three template lambdas ignore
        /// the popup info argument and return the render methods below as plain fragments.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<RalvenorDxPopup>(0);
            builder.AddComponentParameter(1, "AllowResize", true);
            builder.AddComponentParameter(2, "Visible", true);
            builder.AddComponentParameter(3, "ShowHeader", true);
            builder.AddComponentParameter(4, "ShowFooter", true);
            builder.AddComponentParameter(5, "ShowCloseButton", !Model.IsBusy);
            builder.AddComponentParameter(6, "MinWidth", "min(92vw, 980px)");
            builder.AddComponentParameter(7, "MinHeight", "min(86vh, 760px)");
            builder.AddComponentParameter(8, "Width", "min(94vw, 1100px)");
            builder.AddComponentParameter(9, "Height", "min(88vh, 860px)");
            builder.AddComponentParameter(10, "MaxWidth", "94vw");
            builder.AddComponentParameter(11, "MaxHeight", "90vh");
            builder.AddComponentParameter(12, "AllowDrag", true);
            builder.AddComponentParameter(13, "Scrollable", false);
            builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
            // A close that starts in the popup itself, not through the close button, still reaches
            // OnPopupClosed, so the modal instance is cancelled there too.
            builder.AddComponentParameter(15, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));
            builder.AddComponentParameter(16, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => renderHeader));
            builder.AddComponentParameter(17, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => renderBody));
            builder.AddComponentParameter(18, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => renderFooter));
            builder.CloseComponent();
        }

        private void renderHeader(RenderTreeBuilder builder)
        {
            builder.AddContent(0, "KI-Test (experimentell)");
        }

        /// <summary>
        /// Sequence numbers are fixed literals so Blazor's diff can match elements between renders.
        /// The helper calls are wrapped in regions, which start their own numbering at 0, so the
        /// helpers' numbers cannot clash with those of this method.
        /// </summary>
        private void renderBody(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "h-100 d-flex flex-column gap-3 p-4");
            builder.AddAttribute(2, "data-testid", "zp-dialog-ai-test");
            // The boolean state is written as "True" or "False" by bool.ToString, so UI tests can
            // read the consent and busy state from the root element.
            builder.AddAttribute(3, "data-zp-ai-test-has-consent", Model.HasConsent.ToString());
            builder.AddAttribute(4, "data-zp-ai-test-busy", Model.IsBusy.ToString());

            // The two consent branches use different sequence numbers (5 and 6), so switching from
            // the notice to the confirmation after AcceptConsentAsync replaces the content instead
            // of diffing unrelated markup.
            if (Model.HasConsent == false)
            {
                builder.OpenRegion(5);
                renderConsentRequired(builder);
                builder.CloseRegion();
            }
            else
            {
                builder.AddMarkupContent(6,
                    "<div class=\"alert alert-success mb-0\" data-testid=\"zp-dialog-ai-test-consent-present\">" +
                    "<div class=\"fw-semibold pb-1\">Einwilligung liegt vor</div>" +
                    "<div>Die Einwilligung ist gespeichert. Ob der KI-Test aktuell ausgeführt werden kann, hängt vom Backend- und Tokenstatus ab.</div>" +
                    "</div>");
            }

            builder.OpenRegion(7);
            renderProviderPath(builder);
            builder.CloseRegion();

            // The status alert appears only when a message exists; its colour follows
            // LastOperationSucceeded, info for success and danger for failure.
            if (string.IsNullOrWhiteSpace(Model.Message) == false)
            {
                builder.OpenElement(8, "div");
                builder.AddAttribute(9, "id", "AiTestStatusMessage");
                builder.AddAttribute(10, "class", "alert " + (Model.LastOperationSucceeded ? "alert-info" : "alert-danger") + " mb-0");
                builder.AddAttribute(11, "data-testid", "zp-dialog-ai-test-status-message");
                builder.AddContent(12, Model.Message);
                builder.CloseElement();
            }

            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "border rounded p-3");
            builder.AddAttribute(15, "data-testid", "zp-dialog-ai-test-token-summary");
            builder.OpenElement(16, "div");
            builder.AddAttribute(17, "class", "zp-css-grid gap-3");
            builder.AddAttribute(18, "style", "--zp-grid-cols: repeat(auto-fit, minmax(180px, 1fr));");
            // Each tile gets its own outer sequence number (19 to 24), because renderTile reuses
            // the same inner numbers inside its region.
            renderTile(builder, 19, "Kontostand", "AiTestBalanceTokensValue", "fs-4 fw-semibold", "zp-dialog-ai-test-balance-tokens", Model.BalanceTokens);
            renderTile(builder, 20, "Verbrauch gesamt", "AiTestConsumedTokensValue", "fs-4 fw-semibold", "zp-dialog-ai-test-consumed-tokens", Model.ConsumedTokens);
            renderTile(builder, 21, "Letzter Aufruf", "AiTestUsedTokensValue", "fs-4 fw-semibold", "zp-dialog-ai-test-used-tokens", Model.UsedTokens);
            renderTile(builder, 22, "Start möglich", "AiTestCanStartRequestValue", "fs-5 fw-semibold", "zp-dialog-ai-test-can-start-request", Model.CanStartRequest ? "Ja" : "Nein");
            renderTile(builder, 23, "Letzte Buchung", "AiTestLastBookingDateValue", "fw-semibold", "zp-dialog-ai-test-last-booking-date", GetLastBookingText());
            renderTile(builder, 24, "Dauer letzter Aufruf", "AiTestDurationValue", "fw-semibold", "zp-dialog-ai-test-duration", GetDurationText());
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(25, "div");
            builder.AddAttribute(26, "class", "d-flex flex-column flex-grow-1 gap-3");
            builder.AddAttribute(27, "style", "min-height: 0;");

            builder.OpenElement(28, "div");
            builder.AddAttribute(29, "class", "zp-form-control d-flex flex-column flex-grow-1");
            builder.AddAttribute(30, "style", "min-height: 0;");
            builder.AddAttribute(31, "data-testid", "zp-dialog-ai-test-prompt-field");
            builder.OpenElement(32, "textarea");
            builder.AddAttribute(33, "id", "AiTestPromptText");
            builder.AddAttribute(34, "class", "form-control flex-grow-1");
            builder.AddAttribute(35, "style", "min-height: 150px;");
            builder.AddAttribute(36, "data-testid", "zp-dialog-ai-test-prompt");
            builder.AddAttribute(37, "placeholder", "Kurzen Test-Prompt eingeben");
            // Two-way binding written by hand: the value is formatted in, and oninput writes each
            // keystroke back to the model. Updating on input rather than change keeps CanRunPrompt
            // current while typing.
            builder.AddAttribute(38, "value", BindConverter.FormatValue(Model.PromptText));
            builder.AddAttribute(39, "oninput", EventCallback.Factory.CreateBinder(this, (string value) => { Model.PromptText = value; }, Model.PromptText));
            // Tells the renderer that the binder updates "value", so browser-side edits are not
            // overwritten by a stale attribute during diffing.
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.AddMarkupContent(40, "<label>Test-Prompt</label>");
            builder.CloseElement();

            builder.OpenElement(41, "div");
            builder.AddAttribute(42, "class", "zp-form-control d-flex flex-column flex-grow-1");
            builder.AddAttribute(43, "style", "min-height: 0;");
            builder.AddAttribute(44, "data-testid", "zp-dialog-ai-test-result-field");
            builder.OpenElement(45, "textarea");
            builder.AddAttribute(46, "id", "AiTestResultText");
            builder.AddAttribute(47, "class", "form-control flex-grow-1");
            builder.AddAttribute(48, "style", "min-height: 200px;");
            builder.AddAttribute(49, "data-testid", "zp-dialog-ai-test-result");
            // Adds the readonly attribute with no value; the answer is written as the textarea's
            // child text, not bound back.
            builder.AddAttribute(50, "readonly");
            builder.AddContent(51, Model.ResultText);
            builder.CloseElement();
            builder.AddMarkupContent(52, "<label>Antwort</label>");
            builder.CloseElement();

            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// Renders the consent notice, the policy links and the checkbox. The accept button stays
        /// disabled until the checkbox is ticked and while the dialog is busy; unticking the box
        /// disables it again.
        /// </summary>
        private void renderConsentRequired(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "alert alert-warning mb-0");
            builder.AddAttribute(2, "data-testid", "zp-dialog-ai-test-consent-required");
            builder.AddMarkupContent(3, "<div class=\"fw-semibold pb-1\">Nutzung der KI-Funktionen</div>");

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "pb-2");
            builder.AddMarkupContent(6,
                "<p class=\"mb-2\">Diese Funktion verwendet externe KI-Dienste zur Generierung von Texten und anderen Inhalten.</p>" +
                "<p class=\"mb-2\">Dabei können Ihre Eingaben an externe KI-Anbieter übertragen und dort verarbeitet werden. Bitte geben Sie keine vertraulichen oder sensiblen personenbezogenen Daten ein.</p>" +
                "<p class=\"mb-2\">Erfolgreiche KI-Aufrufe verbrauchen KI-Tokens.</p>" +
                "<p class=\"mb-2\">KI-generierte Inhalte können fehlerhaft sein und müssen vor Veröffentlichung geprüft werden.</p>");

            builder.OpenElement(7, "p");
            builder.AddAttribute(8, "class", "mb-0");
            builder.AddContent(9, "Mit Aktivierung der Funktion stimmen Sie der Nutzung der KI-Dienste gemäß ");
            renderCommandLink(builder, 10, AiPrivacyPolicyCommand, "Datenschutzerklärung");
            builder.AddContent(11, " und ");
            renderCommandLink(builder, 12, AiTermsCommand, "KI-Nutzungsbedingungen");
            builder.AddContent(13, " zu.");
            builder.CloseElement();

            builder.OpenElement(14, "p");
            builder.AddAttribute(15, "class", "mb-0 mt-2");
            renderCommandLink(builder, 16, AiManualCommand, "Mehr zu KI-Funktionen");
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "d-flex flex-wrap align-items-center gap-3");

            builder.OpenElement(19, "label");
            builder.AddAttribute(20, "class", "form-check-label d-flex align-items-center");
            builder.AddAttribute(21, "for", "AiTestConsentAccepted");
            builder.OpenElement(22, "input");
            builder.AddAttribute(23, "id", "AiTestConsentAccepted");
            builder.AddAttribute(24, "class", "form-check-input me-2");
            builder.AddAttribute(25, "type", "checkbox");
            builder.AddAttribute(26, "data-testid", "zp-dialog-ai-test-consent-checkbox");
            builder.AddAttribute(27, "checked", BindConverter.FormatValue(pendingConsentAccepted));
            // The checkbox binds through onchange to pendingConsentAccepted only; stored consent
            // changes only when AcceptConsentAsync runs.
            builder.AddAttribute(28, "onchange", EventCallback.Factory.CreateBinder(this, (bool value) => { pendingConsentAccepted = value; }, pendingConsentAccepted));
            builder.SetUpdatesAttributeName("checked");
            builder.CloseElement();
            builder.AddContent(29, " Ich stimme der Nutzung der KI-Funktionen zu.");
            builder.CloseElement();

            renderButton(builder, 30, "AiTestAcceptConsentButton", "btn btn-warning", "zp-dialog-ai-test-consent-accept",
                !pendingConsentAccepted || Model.IsBusy, AcceptConsentAsync, "KI-Funktionen aktivieren");

            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// Chooses one of three texts. With no provider name yet, a general note about the backend
        /// path is shown; after a run, the provider name is shown as external or internal. The
        /// alert turns to warning style only when the last run reported external processing. A
        /// status refresh leaves the provider name and flag as they were.
        /// </summary>
        private void renderProviderPath(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "id", "AiTestProviderPath");
            builder.AddAttribute(2, "class", "alert " + (Model.LastProviderWasExternal ? "alert-warning" : "alert-secondary") + " mb-0");
            builder.AddAttribute(3, "data-testid", "zp-dialog-ai-test-provider");
            builder.AddMarkupContent(4, "<div class=\"fw-semibold pb-1\">Verarbeitungsweg</div>");

            if (string.IsNullOrWhiteSpace(Model.ProviderName))
            {
                builder.AddMarkupContent(5,
                    "<div>Alle Testaufrufe laufen über das Contoso-Backend. Ob zusätzlich ein externer KI-Provider beteiligt ist, " +
                    "meldet der Server nach dem jeweiligen Aufruf.</div>");
            }
            else if (Model.LastProviderWasExternal)
            {
                builder.OpenElement(6, "div");
                builder.AddContent(7, "Letzter Testaufruf: Contoso-Backend mit externem Provider „");
                builder.AddContent(8, Model.ProviderName);
                builder.AddContent(9, "“.");
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(10, "div");
                builder.AddContent(11, "Letzter Testaufruf: Contoso-Backend mit internem Test-Provider „");
                builder.AddContent(12, Model.ProviderName);
                builder.AddContent(13, "“.");
                builder.CloseElement();
            }

            builder.CloseElement();
        }

        /// <summary>
        /// The left side shows a spinner with the busy text only while IsBusy is true; the right
        /// side holds the refresh, run and close buttons.
        /// </summary>
        private void renderFooter(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "d-flex flex-grow-1 justify-content-between align-items-center gap-3");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "small text-muted");
            if (Model.IsBusy)
            {
                builder.OpenElement(4, "span");
                builder.AddAttribute(5, "class", "d-inline-flex align-items-center gap-2");
                builder.AddMarkupContent(6, "<span class=\"spinner-border spinner-border-sm\" role=\"status\" aria-hidden=\"true\"></span>");
                builder.OpenElement(7, "span");
                builder.AddContent(8, Model.BusyText);
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();

            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "d-flex gap-2");
            renderButton(builder, 11, "AiTestRefreshStatusButton", "btn btn-secondary", "zp-dialog-ai-test-refresh-status",
                Model.IsBusy, RefreshStatusAsync, "Status aktualisieren");
            renderButton(builder, 12, "AiTestRunPromptButton", "btn btn-primary", "zp-dialog-ai-test-run-prompt",
                !CanRunPrompt, RunPromptAsync, "Testaufruf starten");
            // Close is disabled while busy, matching the hidden header close button, so the dialog
            // cannot be closed in the middle of a gateway call through either control.
            renderButton(builder, 13, "AiTestCloseButton", "btn btn-primary", "zp-dialog-ai-test-close",
                Model.IsBusy, HidePopupCancelAsync, "Schließen");
            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// Renders one caption-and-value tile inside its own region. The value is passed as object,
        /// so numbers and strings both go through AddContent and are formatted with their default
        /// ToString.
        /// </summary>
        private void renderTile(RenderTreeBuilder builder, int sequence, string caption, string valueId, string valueClass, string testId, object value)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "border rounded p-3 h-100");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "small text-muted text-uppercase");
            builder.AddContent(4, caption);
            builder.CloseElement();
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "id", valueId);
            builder.AddAttribute(7, "class", valueClass);
            builder.AddAttribute(8, "data-testid", testId);
            builder.AddContent(9, value);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// The closure captures the command for each link. Because of href "#" together with the
        /// preventDefault on onclick, the browser does not navigate and only the host command runs.
        /// </summary>
        private void renderCommandLink(RenderTreeBuilder builder, int sequence, string command, string text)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "a");
            builder.AddAttribute(1, "href", "#");
            builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ExecuteOnlineCommand(command)));
            builder.AddEventPreventDefaultAttribute(3, "onclick", true);
            builder.AddContent(4, text);
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// The disabled attribute is given as a bool; Blazor leaves the attribute out when it is
        /// false. The click handler is wrapped in an EventCallback bound to this component, which
        /// triggers a re-render after the task completes.
        /// </summary>
        private void renderButton(RenderTreeBuilder builder, int sequence, string id, string cssClass, string testId, bool disabled, Func<Task> onClick, string text)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "button");
            builder.AddAttribute(1, "id", id);
            builder.AddAttribute(2, "class", cssClass);
            builder.AddAttribute(3, "type", "button");
            builder.AddAttribute(4, "data-testid", testId);
            builder.AddAttribute(5, "disabled", disabled);
            builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, onClick));
            builder.AddContent(7, text);
            builder.CloseElement();
            builder.CloseRegion();
        }
        #endregion


        #region Lifecycle / Popup
        /// <summary>
        /// The flag is set before the await, so a Closed event or disposal that arrives while the
        /// cancel is still running does not start a second cancel.
        /// </summary>
        private async Task HidePopupCancelAsync()
        {
            didOkOrCancel = true;
            await BlazoredModal.SafeCancelAsync();
        }

        /// <summary>
        /// Handles closes that did not come through HidePopupCancelAsync by cancelling the modal
        /// once.
        /// </summary>
        private async Task OnPopupClosed()
        {
            if (!didOkOrCancel)
                await HidePopupCancelAsync();
        }

        /// <summary>
        /// When the component is disposed without having closed the modal, the modal is cancelled
        /// here as a last step; after a normal close the flag makes this a no-op.
        /// </summary>
        public async ValueTask DisposeAsync()
        {
            if (!didOkOrCancel)
                await HidePopupCancelAsync();
        }
        #endregion
    }
}
