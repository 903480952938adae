/*
 * A modal popup that takes an email address and optional remarks, zips the collected log files
 * (and the passed exception, if any) into a temporary archive, and uploads it with a notice email.
 * The popup moves through Editing, Sending, FinishedSuccess or FinishedError, and from
 * FinishedError the user can go back to Editing. SendAsync runs sendCore on a pool thread, and
 * sendCore reports back to the renderer only through InvokeAsync helpers. Cancellation goes from
 * RequestCancelSendingAsync through sendingCancellationTokenSource into the upload's progress
 * callback. The didOkOrCancel flag ensures that closing the popup or disposing the component still
 * cancels the modal when neither OK nor Cancel was chosen.
 */
using System;
using System.IO;
using System.Linq.Expressions;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using QuickUploader;
using QuickUploader.WebApiAccessor;
using QuickUploader.WebApiAccessor.Models;
using ZetaAsync;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.ErrorHandling;
using NorvoFen.Main.Logging;
using NorvoFen.Main.ProjectSending;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Shared;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using ZetaShortPaths;
using Zeta.VoyagerLibrary.Core.Common.IO.Compression;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.Tools.Text;

#nullable disable

namespace NorvoFen.Main.Logging.UI
{
    /// <summary>
    /// Modal popup that collects the log files and sends them to support.
    /// </summary>
    public sealed class SendLogFilesComponent : RalvenorComponentBase, System.IAsyncDisposable
    {
        /// <summary>
        /// When set, the subject is labelled as an error report, the collector receives it, and its
        /// message and stack trace are added to the remarks text.
        /// </summary>
        [global::Microsoft.AspNetCore.Components.ParameterAttribute()]
        public System.Exception Exception { get; set; }
        
        [global::Microsoft.AspNetCore.Components.ParameterAttribute()]
        public string Caption { get; set; } = "Informationen senden";
        
        [global::Microsoft.AspNetCore.Components.ParameterAttribute()]
        public string MemoWatermark { get; set; } = "Weitere Anmerkungen";
        
        [global::Microsoft.AspNetCore.Components.ParameterAttribute()]
        public string SuccessText { get; set; } = "Die Informationen wurden erfolgreich an den NorvoFen-Support gesendet. Vielen Dank!";
        
        /// <summary>
        /// Supplied by the enclosing modal. Both the cancellation path in SendAsync and the success
        /// path in CloseSuccessAsync close the modal through it.
        /// </summary>
        [global::Microsoft.AspNetCore.Components.CascadingParameterAttribute()]
        private BlazoredModalInstance BlazoredModal { get; set; }
        /// <summary>
        /// Shown as the progress text and as the cancel button label once a cancel has been
        /// requested.
        /// </summary>
        private const string CancellingProgressText = "Wird abgebrochen…";
        private const string formId = "SendLogFilesComponentForm";
        /// <summary>
        /// Added as a bare attribute to every rendered element so that scoped styles match them;
        /// new elements need it too.
        /// </summary>
        private const string ScopeAttribute = "b-6azfaouqo3";
        
        /// <summary>
        /// Holds no fields. It exists only so that an EditContext can be built for the form.
        /// </summary>
        private readonly object model = new object();
        
        private EditContext editContext;
        
        /// <summary>
        /// Makes the setup in OnParametersSet run once, so later parameter updates don't overwrite
        /// an email address the user has already edited.
        /// </summary>
        private bool initialized;
        
        /// <summary>
        /// Set whenever the modal is closed or cancelled on purpose, so OnPopupClosed and
        /// DisposeAsync don't cancel it a second time.
        /// </summary>
        private bool didOkOrCancel;
        
        /// <summary>
        /// Stays false at the start of a send until sendCore has flushed the log, because
        /// cancelling is only offered from that point on.
        /// </summary>
        private bool canCancelSending;
        
        private bool cancelSendingRequested;
        
        private string emailAddress = string.Empty;
        
        private string additionalRemarks = string.Empty;
        
        private string progressText = "Bereite Senden vor…";
        
        private string validationText;
        
        private string errorMessage;
        
        private string errorDetails;
        
        /// <summary>
        /// The source of the send in progress, or null when there is none.
        /// RequestCancelSendingAsync uses it to reach the running upload.
        /// </summary>
        private CancellationTokenSource sendingCancellationTokenSource;
        
        /// <summary>
        /// Starts as Editing, because that is the enum's first value.
        /// </summary>
        private SendLogFilesComponentState currentState;
        
        /// <summary>
        /// The header close button and Escape are hidden only during a send that cannot be
        /// cancelled yet. For example, Sending with canCancelSending false and no request gives
        /// false.
        /// </summary>
        private bool CanCloseViaChrome => currentState != SendLogFilesComponentState.Sending || canCancelSending || cancelSendingRequested;
        
        /// <summary>
        /// Trims before checking, so an address with surrounding spaces passes, and it is sent
        /// trimmed as well.
        /// </summary>
        private bool canSend => StringHelper.IsValidEMailAddress(emailAddress.Trim());
        
        /// <summary>
        /// The setter turns null into empty and clears any validation warning, so the warning
        /// disappears as soon as the user edits the field.
        /// </summary>
        private string EmailAddress
		{
            get => emailAddress;
            set
			{
                emailAddress = value ?? string.Empty;
                validationText = null;
            }
        }
        
        /// <summary>
        /// Same null handling and warning reset as EmailAddress.
        /// </summary>
        private string AdditionalRemarks
		{
            get => additionalRemarks;
            set
			{
                additionalRemarks = value ?? string.Empty;
                validationText = null;
            }
        }
        
        protected override void OnParametersSet()
		{
            base.OnParametersSet();

            if (initialized)
			{
                return;
            }

            initialized = true;

            editContext = new EditContext(model);
            // Restores the address saved by SendAsync under the same key. A missing or non-string
            // value becomes empty.
            emailAddress = PersistanceHelper.RestoreValue("ReportIssueForm.emailAddressTextBox.Text") as string ?? string.Empty;
        }
        
        /// <summary>
        /// Starts a send from the Editing state and ends in FinishedSuccess, FinishedError, or a
        /// cancelled modal. The state check ignores a second submit while a send is already running
        /// or finished.
        /// </summary>
        private async Task SendAsync()
		{
            if (currentState != SendLogFilesComponentState.Editing)
			{
                return;
            }

            // Sets the warning shown above the fields and stays in Editing.
            if (!canSend)
			{
                validationText = "Bitte geben Sie eine gültige E-Mail-Adresse ein.";
                return;
            }

            // A new source for each send. It is kept in the field so that
            // RequestCancelSendingAsync can cancel this particular send.
            var cancellationTokenSource = new CancellationTokenSource();
            sendingCancellationTokenSource = cancellationTokenSource;

            try
			{
                // Clears the previous error and cancel flags before switching to Sending, so the
                // Sending view and footer start from a clean state.
                validationText = null;
                errorMessage = null;
                errorDetails = null;
                cancelSendingRequested = false;
                canCancelSending = false;
                currentState = SendLogFilesComponentState.Sending;
                progressText = "Bereite Senden vor…";

                // Saves the trimmed address before the upload, so it is remembered even if the
                // send fails or is cancelled.
                PersistanceHelper.SaveValue("ReportIssueForm.emailAddressTextBox.Text", emailAddress.Trim());

                // sendCore blocks, because it waits on the upload synchronously, so it runs off
                // the renderer's context. The token passed to Task.Run only stops the work if
                // cancellation comes before it starts.
                await Task.Run(() => sendCore(cancellationTokenSource.Token), cancellationTokenSource.Token);
                // Reached only when sendCore returns without throwing.
                currentState = SendLogFilesComponentState.FinishedSuccess;
            }
			catch (Exception ex) when (cancellationTokenSource.IsCancellationRequested || ex is OperationCanceledException)
			{
                didOkOrCancel = true;
                await BlazoredModal.SafeCancelAsync();
            }
			catch (Exception ex)
			{
				// Prefers the message of the exception returned by CheckUnwindAutomatially and
				// falls back to the outer message. The full ToString text becomes the expandable
				// details.
				errorMessage = ex.CheckUnwindAutomatially()?.Message ?? ex.Message;
                errorDetails = ex.ToString();
                currentState = SendLogFilesComponentState.FinishedError;
            }
			finally
			{
                // Clears the field only if it still points to this send's source, which also stops
                // RequestCancelSendingAsync from using the source after it is disposed.
                if (ReferenceEquals(sendingCancellationTokenSource, cancellationTokenSource))
				{
                    sendingCancellationTokenSource = null;
                }

                canCancelSending = false;
                cancelSendingRequested = false;
                cancellationTokenSource.Dispose();
            }
        }
        
        /// <summary>
        /// Runs on a pool thread. It flushes the log, collects and zips the files, builds the
        /// subject and body text, and uploads while blocking. The collector and the temporary zip
        /// are disposed when the method exits.
        /// </summary>
        private void sendCore(CancellationToken cancellationToken)
		{
			using (TempLogFileCollector tempLogFileCollector = new TempLogFileCollector())
			{
				using (var tempFileCreator = new Zeta.VoyagerLibrary.Core.Common.IO.ZetaTemporaryFileCreator(".zip"))
				{
					// Flushing first puts the latest entries on disk before the collector reads
					// them.
					if (Zeta.VoyagerLibrary.Core.Logging.LogCentral.IsConfigured)
					{
						Zeta.VoyagerLibrary.Core.Logging.LogCentral.Current.Flush();
					}
					// Cancelling is enabled here, before compression, but it only takes effect at
					// the next upload progress report.
					this.canCancelSendingOnUi();
					// Writes the collected files into the temporary .zip path that tempFileCreator
					// owns.
					CompressionHelper.CompressHeterogeneousToFile(tempLogFileCollector.Collect(this.Exception), null, tempFileCreator.FilePath);

					// The request timeout is 1200 seconds, which is 20 minutes, to allow for large
					// archives. The proxy comes from the app's web service settings.
					ServerInformation serverInformation = new ServerInformation()
					{
						ApiKey = "<QUICK_UPLOADER_API_KEY>",
						EMail = "uploader@vendor.example",
						Proxy = WebServiceManager.Current.WebProxy,
						BaseUrl = "https://upload-api.vendor.example/",
						RequestTimeoutSeconds = 1200,
						LoggingSink = new UploadLoggingSink()
					};
					QuickUploader.WebApiAccessor.HighLevelManager highLevelManager = new QuickUploader.WebApiAccessor.HighLevelManager(serverInformation);
					NorvoFen.Main.ErrorHandling.SendInfo send_log_files = new NorvoFen.Main.ErrorHandling.SendInfo();

					string log_file = "norvofen-log-files.zip";

					// The subject combines the short build version with a label that depends on
					// whether Exception is set.
					send_log_files.EMailSubject = "NorvoFen " + ProducerAssemblyInformation.ApplicationBuildVersionShort + " - " + (Exception == null ? "Protokolldateien" : "Fehlerbericht");
					send_log_files.FileName = log_file;
					send_log_files.EMailReceiverAddresses = new string[1] { "report-logs@vendor.example" };
					send_log_files.FilePath = tempFileCreator.FilePath;
					send_log_files.MustStartProfilingAfterUpload = false;
					NorvoFen.Main.ErrorHandling.SendInfo sendInfo = send_log_files;
					// The body text is built from optional parts, each followed by a blank line:
					// the address, the remarks, then the error message and stack trace.
					string additionalRemarksValue = "";

					if (this.emailAddress.Trim().Length > 0)
					{
						additionalRemarksValue = additionalRemarksValue + "E-Mail-Adresse: mailto:" + this.emailAddress.Trim() + Environment.NewLine + Environment.NewLine;
					}

					if (this.additionalRemarks.Trim().Length > 0)
					{
						// Trailing periods are trimmed and exactly one is added back, so
						// "Danke..." becomes "Danke." and "Danke" also becomes "Danke.".
						additionalRemarksValue = additionalRemarksValue + "Weitere Anmerkungen:\r\n\r\n" + this.additionalRemarks.Trim().TrimEnd('.') + "." + Environment.NewLine + Environment.NewLine;
					}

					if (this.Exception != null)
					{
						Exception exception1 = this.Exception.CheckUnwindAutomatially();
						string message = exception1.GetMessageIntelligent();

						// The message comes from the unwound exception, but the stack trace comes
						// from the outer Exception. Its angle brackets become square brackets
						// through replaceHtml.
						additionalRemarksValue = additionalRemarksValue + "Fehlermeldung: " + message + "\r\n\r\n" + replaceHtml(Exception.StackTrace) + Environment.NewLine + Environment.NewLine;
					}

					DateTime start = DateTime.Now;
					// Whole megabytes, rounded down, with a minimum of 1. For example, 500 KB
					// gives 0 and then 1, and 5.7 MB gives 5. The same rounded value feeds the
					// progress statistics.
					long sizeMB = Math.Max(1L, ZspIOHelper.GetFileLength(sendInfo.FilePath) / 1024L / 1024L);

					// RunSync blocks this worker thread until the wrapped upload finishes.
					// Exceptions from the upload or from the progress callback come out here and
					// reach SendAsync.
					AsyncHelper.RunSync(() => ProxyProtect.DoProxyProtectAsync(MainHost.Instance.ApplicationContext.MainForm, (async () =>
				   {
					   setProgressText($"Sende {sizeMB} MB…");

					   // Uploads the single zip with an empty second list, the subject, the
					   // trimmed body, the recipients, "de", per-upload password protection and
					   // the progress callback. The file is named after "Daten" plus the zip
					   // extension, and the user's trimmed address is passed as the last argument.
					   UploadResult uploadResult = await highLevelManager.UploadFilesOrFolders(new string[1] { sendInfo.FilePath },
						[],
						sendInfo.EMailSubject, additionalRemarksValue.Trim(), sendInfo.EMailReceiverAddresses, "de",
						new PasswordHandling()
						{
							Use = true,
							Password = ZulKnownSettings.ZulPassword,
							PasswordMode = UploadPasswordMode.Individually
						}, true, async (progressInformation) =>
						{
							// This is the only place where cancellation is checked. The thrown
							// OperationCanceledException aborts the upload and lands in
							// SendAsync's cancel branch.
							cancellationToken.ThrowIfCancellationRequested();
							await Task.CompletedTask;

							// Uses the start time, the current percentage and the rounded size in
							// bytes. For example, sizeMB 5 gives 5 * 1024 * 1024 = 5242880.
							var statistics = SendingProgressStatisticsHelper.CalculateProgressStatistics(
								start,
								progressInformation.ProgressPercentage,
								sizeMB * 1024L * 1024L);

							// While the statistics are empty, only the percentage and size are
							// shown. After that, the rate and the remaining time are added.
							var text = SendingProgressStatisticsHelper.IsEmpty(statistics)
								? $"{progressInformation.ProgressPercentage}% - Sende {sizeMB} MB…"
								: $"{progressInformation.ProgressPercentage}% - Sende {sizeMB} MB ({statistics.MBPerSecond:0.00} MB/s, {SendingProgressStatisticsHelper.RemainingFormatted(statistics)} verbleibend)…";

							setProgressText(text);
						}, default, ("Daten" + Path.GetExtension(sendInfo.FilePath)), this.emailAddress.Trim());
				   })));
				}
			}
		}
        
        /// <summary>
        /// Called from the worker thread. The update is handed to the renderer through InvokeAsync
        /// and not awaited, so sendCore doesn't wait for the re-render.
        /// </summary>
        private void setProgressText(string text)
		{
            InvokeAsync(() =>
			{
                progressText = text;
                StateHasChanged();
            });
        }
        
        /// <summary>
        /// Enables the cancel button on the renderer unless a cancel was already requested in the
        /// meantime.
        /// </summary>
        private void canCancelSendingOnUi()
		{
            InvokeAsync(() =>
			{
                canCancelSending = !cancelSendingRequested;
                StateHasChanged();
            });
        }
        
        /// <summary>
        /// Replaces angle brackets with square brackets. For example, "List&lt;int&gt;" becomes
        /// "List[int]". Null or empty input is returned unchanged.
        /// </summary>
        private static string replaceHtml(string text)
		{
            if (!string.IsNullOrEmpty(text))
			{
                return text.Replace('<', '[').Replace('>', ']');
            }

            return text;
        }
        
        /// <summary>
        /// Only acts during Sending while a source exists. The flags and text are rendered first,
        /// so the button shows the cancelling state before the token is cancelled and the callback
        /// throws.
        /// </summary>
        private async Task RequestCancelSendingAsync()
		{
            if (currentState != SendLogFilesComponentState.Sending || sendingCancellationTokenSource is null)
			{
                return;
            }

            cancelSendingRequested = true;
            canCancelSending = false;
            progressText = CancellingProgressText;
            await InvokeAsync(StateHasChanged);
            await sendingCancellationTokenSource.CancelAsync();
        }
        
        /// <summary>
        /// Marks the close as intentional before closing, so OnPopupClosed and DisposeAsync do
        /// nothing more.
        /// </summary>
        private async Task CloseSuccessAsync()
		{
            didOkOrCancel = true;
            await BlazoredModal.CloseAsync(ModalResult.Ok());
        }
        
        /// <summary>
        /// Keeps the entered address and remarks, so the user can retry after an error without
        /// typing them again.
        /// </summary>
        private void ReturnToEditing()
		{
            currentState = SendLogFilesComponentState.Editing;
            validationText = null;
            errorMessage = null;
            errorDetails = null;
        }
        
        /// <summary>
        /// During Sending this only requests cancellation, and the modal is then closed by
        /// SendAsync's cancel branch. In every other state it marks the close and cancels the modal
        /// right away.
        /// </summary>
        private async Task HidePopupCancel()
		{
            if (currentState == SendLogFilesComponentState.Sending)
			{
                await RequestCancelSendingAsync();
                return;
            }

            didOkOrCancel = true;
            await BlazoredModal.SafeCancelAsync();
        }
        
        private Task OnPopupClosing(PopupClosingEventArgs e)
		{
            // Closes triggered by the user (header button, Escape) are vetoed while sending, and
            // programmatic closes always go through. Where allowed, the veto turns into a queued
            // cancel request.
            if (e.CloseReason is not PopupCloseReason.Programmatically && currentState == SendLogFilesComponentState.Sending)
			{

#nullable disable

                e.Cancel = true;

#nullable enable

                // Fire-and-forget, because this handler has to return synchronously. The
                // InvokeAsync call runs the request on the renderer.
                if (canCancelSending && !cancelSendingRequested)
				{
                    BlazorFireAndForgetTaskRunner.Run("SendLogFilesComponent.RequestCancelSendingAsync", async (_) =>
                        await InvokeAsync(RequestCancelSendingAsync));
                }
            }

            return Task.CompletedTask;
        }
        
        /// <summary>
        /// Handles a close by the popup itself: if neither OK nor Cancel was recorded, the modal is
        /// cancelled so its caller still gets a result.
        /// </summary>
        private async Task OnPopupClosed()
		{
            if (!didOkOrCancel)
			{
                await HidePopupCancel();
            }
        }
        
        /// <summary>
        /// Same fallback when the component is torn down. During Sending, HidePopupCancel requests
        /// cancellation instead.
        /// </summary>
        public async ValueTask DisposeAsync()
		{
            if (!didOkOrCancel)
			{
                await HidePopupCancel();
            }
        }

        /// <summary>
        /// The popup is always visible while this component exists. Its close button and Escape
        /// follow CanCloseViaChrome, an outside click never closes it, and the header, body and
        /// footer delegate to the render methods below.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
            builder.OpenComponent<RalvenorDxPopup>(0);
            builder.AddComponentParameter(1, "AllowResize", true);
            builder.AddComponentParameter(2, "Visible", true);
            builder.AddComponentParameter(3, "ShowHeader", true);
            builder.AddComponentParameter(4, "ShowFooter", true);
            builder.AddComponentParameter(5, "ShowCloseButton", CanCloseViaChrome);
            builder.AddComponentParameter(6, "MinWidth", "var(--zp-popup-min-width)");
            builder.AddComponentParameter(7, "MinHeight", "var(--zp-popup-min-height)");
            builder.AddComponentParameter(8, "MaxWidth", "var(--zp-popup-max-width)");
            builder.AddComponentParameter(9, "MaxHeight", "var(--zp-popup-max-height)");
            builder.AddComponentParameter(10, "Width", "640px");
            builder.AddComponentParameter(11, "Height", "560px");
            builder.AddComponentParameter(12, "AllowDrag", true);
            builder.AddComponentParameter(13, "Scrollable", false);
            builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
            builder.AddComponentParameter(15, "CloseOnEscape", CanCloseViaChrome);
            builder.AddComponentParameter(16, "BodyCssClass", "zp-popup-form");
            builder.AddComponentParameter(17, "Closing", EventCallback.Factory.Create<PopupClosingEventArgs>(this, OnPopupClosing));
            builder.AddComponentParameter(18, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));
            builder.AddComponentParameter(19, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => renderHeader));
            builder.AddComponentParameter(20, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => renderBody));
            builder.AddComponentParameter(21, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => renderFooter));
            builder.CloseComponent();
        }

        private void renderHeader(RenderTreeBuilder builder)
		{
            builder.AddContent(0, Caption);
        }

        /// <summary>
        /// Renders a different body for each state. Every element gets ScopeAttribute so the scoped
        /// styles apply.
        /// </summary>
        private void renderBody(RenderTreeBuilder builder)
		{
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "zp-send-log-files h-100 p-4");
            builder.AddAttribute(2, ScopeAttribute);

            if (currentState == SendLogFilesComponentState.Editing)
			{
                builder.OpenComponent<EditForm>(3);
                builder.AddComponentParameter(4, "id", formId);
                builder.AddComponentParameter(5, "EditContext", editContext);
                // A valid form submit also leads to SendAsync. The footer's Send button sits
                // outside the form and submits it through ValidateAndSubmitEditFormAsync.
                builder.AddComponentParameter(6, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, SendAsync));
                builder.AddComponentParameter(7, "class", "h-100");
                builder.AddComponentParameter(8, "ChildContent", (RenderFragment<EditContext>)(_ => renderEditingFields));
                builder.CloseComponent();
            }
            else if (currentState == SendLogFilesComponentState.Sending)
			{
                builder.OpenElement(9, "div");
                builder.AddAttribute(10, "class", "zp-send-log-files__state");
                builder.AddAttribute(11, ScopeAttribute);
                builder.OpenComponent<LoadingSpinner>(12);
                // progressText is updated from the worker thread through setProgressText.
                builder.AddComponentParameter(13, "AlternativeText", progressText);
                builder.CloseComponent();
                builder.CloseElement();
            }
            else if (currentState == SendLogFilesComponentState.FinishedSuccess)
			{
                builder.OpenElement(14, "div");
                builder.AddAttribute(15, "class", "zp-send-log-files__state");
                builder.AddAttribute(16, ScopeAttribute);

                builder.OpenElement(17, "i");
                builder.AddAttribute(18, "class", "bi bi-check-circle-fill zp-send-log-files__state-icon text-success");
                builder.AddAttribute(19, ScopeAttribute);
                builder.CloseElement();

                builder.OpenElement(20, "h3");
                builder.AddAttribute(21, ScopeAttribute);
                builder.AddContent(22, "Informationen wurden gesendet.");
                builder.CloseElement();

                builder.OpenElement(23, "p");
                builder.AddAttribute(24, "class", "text-muted");
                builder.AddAttribute(25, ScopeAttribute);
                builder.AddContent(26, SuccessText);
                builder.CloseElement();

                builder.CloseElement();
            }
            else if (currentState == SendLogFilesComponentState.FinishedError)
			{
                builder.OpenComponent<WizardFinishedErrorState>(27);
                builder.AddComponentParameter(28, "Title", "Informationen konnten nicht gesendet werden");
                builder.AddComponentParameter(29, "Message", errorMessage);
                builder.AddComponentParameter(30, "SecondaryMessage", "Bitte prüfen Sie die Verbindung oder versuchen Sie es erneut.");
                // The full exception text stored by SendAsync.
                builder.AddComponentParameter(31, "Details", errorDetails);
                builder.CloseComponent();
            }

            builder.CloseElement();
        }

        /// <summary>
        /// Shows the validation warning above the two fields when it is set. Both inputs use
        /// delayed-input binding and write back through the properties, which clear the warning.
        /// </summary>
        private void renderEditingFields(RenderTreeBuilder builder)
		{
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "zp-send-log-files__editing h-100");
            builder.AddAttribute(2, ScopeAttribute);

            if (!string.IsNullOrWhiteSpace(validationText))
			{
                builder.OpenElement(3, "div");
                builder.AddAttribute(4, "class", "alert alert-warning py-2 mb-3");
                builder.AddAttribute(5, ScopeAttribute);
                builder.AddContent(6, validationText);
                builder.CloseElement();
            }

            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "zp-form-control pb-3");
            builder.AddAttribute(9, ScopeAttribute);
            builder.OpenComponent<DxTextBox>(10);
            builder.AddComponentParameter(11, "BindValueMode", BindValueMode.OnDelayedInput);
            builder.AddComponentParameter(12, "CssClass", "w-100");
            builder.AddComponentParameter(13, "Text", EmailAddress);
            builder.AddComponentParameter(14, "TextChanged", EventCallback.Factory.Create<string>(this, value => EmailAddress = value));
            builder.AddComponentParameter(15, "TextExpression", (Expression<Func<string>>)(() => EmailAddress));
            builder.CloseComponent();
            builder.OpenElement(16, "label");
            builder.AddAttribute(17, ScopeAttribute);
            builder.AddContent(18, "E-Mail-Adresse");
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "class", "zp-form-control zp-send-log-files__remarks pb-3");
            builder.AddAttribute(21, ScopeAttribute);
            builder.OpenComponent<DxMemo>(22);
            builder.AddComponentParameter(23, "BindValueMode", BindValueMode.OnDelayedInput);
            builder.AddComponentParameter(24, "CssClass", "w-100");
            builder.AddComponentParameter(25, "Rows", 8);
            builder.AddComponentParameter(26, "ResizeMode", MemoResizeMode.Disabled);
            builder.AddComponentParameter(27, "Text", AdditionalRemarks);
            builder.AddComponentParameter(28, "TextChanged", EventCallback.Factory.Create<string>(this, value => AdditionalRemarks = value));
            builder.AddComponentParameter(29, "TextExpression", (Expression<Func<string>>)(() => AdditionalRemarks));
            builder.CloseComponent();
            builder.OpenElement(30, "label");
            builder.AddAttribute(31, ScopeAttribute);
            builder.AddContent(32, MemoWatermark);
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// Each state has its own buttons: Send/Cancel, a disabled Sending label with cancel,
        /// Close, or Back/Cancel.
        /// </summary>
        private void renderFooter(RenderTreeBuilder builder)
		{
            if (currentState == SendLogFilesComponentState.Editing)
			{
                builder.OpenElement(0, "button");
                builder.AddAttribute(1, "type", "button");
                builder.AddAttribute(2, "class", "btn btn-primary zp-btn-wizard");
                // Disabled while the trimmed address is invalid, and re-evaluated on each render
                // as EmailAddress changes.
                builder.AddAttribute(3, "disabled", !canSend);
                builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
                    await ValidateAndSubmitEditFormAsync(editContext, SendAsync)));
                builder.AddAttribute(5, ScopeAttribute);
                builder.AddContent(6, "Senden");
                builder.CloseElement();
                builder.AddMarkupContent(7, "\r\n");
                builder.OpenElement(8, "button");
                builder.AddAttribute(9, "type", "button");
                builder.AddAttribute(10, "class", "btn btn-secondary");
                builder.AddAttribute(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HidePopupCancel));
                builder.AddAttribute(12, ScopeAttribute);
                builder.AddContent(13, "Abbrechen");
                builder.CloseElement();
            }
            else if (currentState == SendLogFilesComponentState.Sending)
			{
                builder.OpenElement(14, "button");
                builder.AddAttribute(15, "type", "button");
                builder.AddAttribute(16, "class", "btn btn-primary zp-btn-wizard");
                builder.AddAttribute(17, "disabled", true);
                builder.AddAttribute(18, ScopeAttribute);
                builder.AddContent(19, "Senden…");
                builder.CloseElement();
                builder.AddMarkupContent(20, "\r\n");
                builder.OpenElement(21, "button");
                builder.AddAttribute(22, "type", "button");
                builder.AddAttribute(23, "class", "btn btn-secondary");
                // Enabled only after sendCore has allowed cancelling and before any request is
                // made, so a second click can't start another cancel.
                builder.AddAttribute(24, "disabled", !canCancelSending || cancelSendingRequested);
                builder.AddAttribute(25, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, RequestCancelSendingAsync));
                builder.AddAttribute(26, ScopeAttribute);
                builder.AddContent(27, cancelSendingRequested ? CancellingProgressText : "Abbrechen");
                builder.CloseElement();
            }
            else if (currentState == SendLogFilesComponentState.FinishedSuccess)
			{
                builder.OpenElement(28, "button");
                builder.AddAttribute(29, "type", "button");
                builder.AddAttribute(30, "class", "btn btn-primary zp-btn-wizard");
                builder.AddAttribute(31, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseSuccessAsync));
                builder.AddAttribute(32, ScopeAttribute);
                builder.AddContent(33, "Schließen");
                builder.CloseElement();
            }
            else if (currentState == SendLogFilesComponentState.FinishedError)
			{
                builder.OpenElement(34, "button");
                builder.AddAttribute(35, "type", "button");
                builder.AddAttribute(36, "class", "btn btn-primary");
                // Goes back to the form with the entered values kept.
                builder.AddAttribute(37, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ReturnToEditing));
                builder.AddAttribute(38, ScopeAttribute);
                builder.OpenElement(39, "i");
                builder.AddAttribute(40, "class", "bi bi-chevron-left");
                builder.AddAttribute(41, ScopeAttribute);
                builder.CloseElement();
                builder.AddContent(42, " Zurück");
                builder.CloseElement();
                builder.AddMarkupContent(43, "\r\n");
                builder.OpenElement(44, "button");
                builder.AddAttribute(45, "type", "button");
                builder.AddAttribute(46, "class", "btn btn-secondary");
                builder.AddAttribute(47, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HidePopupCancel));
                builder.AddAttribute(48, ScopeAttribute);
                builder.AddContent(49, "Abbrechen");
                builder.CloseElement();
            }
        }

        /// <summary>
        /// Editing is first, so it is also the default value of currentState.
        /// </summary>
        private enum SendLogFilesComponentState
        {
            
            Editing,
            
            Sending,
            
            FinishedSuccess,
            
            FinishedError,
        }
    }
}
