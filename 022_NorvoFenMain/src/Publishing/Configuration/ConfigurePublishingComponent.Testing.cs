/*
 * Drives the publishing-configuration wizard from protocol choice through a connection test to
 * saving. The primary and back buttons switch on Model.CurrentPage. A test runs through
 * HandleTestAsync, prepareTestRunAsync and runTestAsync: the input is validated, a
 * WebPublishingServer is built from Model, and executeTestAsync runs a connection test and then a
 * server-requirements check. A successful run records a pending requirements-check outcome in the
 * pending* fields, together with a fingerprint of the tested server and address. Saving builds the
 * server from Model again, writes it into the project settings, persists the pending outcome and
 * closes the modal. The flags didOkOrCancel, Model.IsBusy, remoteFolderPopupBusy and
 * isProducerHostingCleanupRunning decide whether closing the popup is blocked or turns into a
 * cancel.
 */
using System.Threading;
using NorvoFen.Main.Publishing.ServerRequirements;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.RuntimeBusinessLogic.Publishing.ProducerHosting;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using TordaLor.ClientRuntime;

namespace NorvoFen.Main.Publishing.Configuration;

public sealed partial class ConfigurePublishingComponent
{
    /// <summary>
    /// Handles the primary button by page: protocol selection moves on without a test, both
    /// configuration pages start a test, and the two result pages save. Any other page, such as
    /// Testing, matches no case and the call does nothing.
    /// </summary>
    private async Task HandlePrimaryActionAsync()
    {
        switch (Model.CurrentPage)
        {
            case ConfigurePublishingWizardPage.ProtocolSelection:
                Model.CurrentPage = ConfigurePublishingWizardPage.BasicConfiguration;
                // Validation messages are cleared on every page change in this file, so hints from
                // the page being left never show on the next one.
                clearValidationMessages();
                // StateHasChanged goes through InvokeAsync so the re-render runs on the
                // component's dispatcher, even when this runs after awaits.
                await InvokeAsync(StateHasChanged);
                return;

            case ConfigurePublishingWizardPage.BasicConfiguration:
            case ConfigurePublishingWizardPage.AdvancedConfiguration:
                await HandleTestAsync();
                return;

            case ConfigurePublishingWizardPage.FinishedSuccess:
                // A passed test saves straight away, with no confirmation.
                await SaveAndCloseAsync(storedDespiteFailedTest: false);
                return;

            case ConfigurePublishingWizardPage.FinishedError:
                // Passing true makes SaveAndCloseAsync ask for confirmation first and marks the
                // result as stored despite a failed test.
                await SaveAndCloseAsync(storedDespiteFailedTest: true);
                return;
        }
    }

    /// <summary>
    /// Handles the back button: each configuration page steps back one page, and the result pages
    /// return to whichever page the test started from. Pages with no case, such as
    /// ProtocolSelection, only clear messages and re-render.
    /// </summary>
    private async Task HandleBackAsync()
    {
        switch (Model.CurrentPage)
        {
            case ConfigurePublishingWizardPage.BasicConfiguration:
                Model.CurrentPage = ConfigurePublishingWizardPage.ProtocolSelection;
                break;

            case ConfigurePublishingWizardPage.AdvancedConfiguration:
                Model.CurrentPage = ConfigurePublishingWizardPage.BasicConfiguration;
                break;

            case ConfigurePublishingWizardPage.FinishedSuccess:
            case ConfigurePublishingWizardPage.FinishedError:
                // ReturnToConfigurationAsync re-renders by itself, so this case returns instead of
                // breaking to the shared re-render below.
                await ReturnToConfigurationAsync();
                return;
        }

        clearValidationMessages();
        await InvokeAsync(StateHasChanged);
    }

    private async Task OpenAdvancedConfigurationAsync()
    {
        clearValidationMessages();
        Model.CurrentPage = ConfigurePublishingWizardPage.AdvancedConfiguration;
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Runs one connection test from a configuration page. For producer hosting, the credentials
    /// are captured before anything else and passed back to restoreProducerHostingCredentials in
    /// the finally block. That restore runs on every exit: a validation failure, a declined
    /// subdomain change, a completed test or an exception.
    /// </summary>
    private async Task HandleTestAsync()
    {
        var producerHostingCredentialsSnapshot = IsProducerHosting
            ? captureProducerHostingCredentials()
            : default;

        try
        {
            var preparationResult = await prepareTestRunAsync();
            // Null means validation failed or the subdomain step returned false; the page stays as
            // it is and no test runs.
            if (preparationResult == null)
                return;

            // Advanced is remembered only when the test started there; any other page counts as
            // Basic. ReturnToConfigurationAsync reads this to send the user back.
            Model.PageBeforeTest = Model.CurrentPage == ConfigurePublishingWizardPage.AdvancedConfiguration
                ? ConfigurePublishingWizardPage.AdvancedConfiguration
                : ConfigurePublishingWizardPage.BasicConfiguration;

            await runTestAsync(preparationResult.Value.PublishingServer, preparationResult.Value.WwwAddress);
        }
        finally
        {
            if (IsProducerHosting)
                restoreProducerHostingCredentials(producerHostingCredentialsSnapshot);
        }
    }

    /// <summary>
    /// Returns null when the form fails validation or the producer-hosting subdomain check does not
    /// succeed. Otherwise it returns the server to test and the address to test against.
    /// </summary>
    private async Task<TestPreparationResult?> prepareTestRunAsync()
    {
        if (!ValidateConfigurationForTesting())
            return null;

        var publishingServer = buildPublishingServerFromModel();
        // Producer hosting tests against the address already stored in the project, while other
        // protocols use the user's input made absolute by MakeRealWwwAddress;
        // storePublishingConfiguration makes the same choice.
        var wwwAddress = IsProducerHosting
            ? Project.SettingsGeneral.WwwAddress
            : NorvoFen.Main.Project.PublishingSettings.WwwHelper.MakeRealWwwAddress(Model.WwwAddressInput.Trim());

        if (IsProducerHosting)
        {
            var normalized = await normalizeProducerHostingSubdomainAsync(publishingServer);
            if (!normalized)
                return null;

            // The server is built again because normalization may have written a new
            // Model.DesiredSubdomain. The object built above still carries the old value in
            // ProducerHostingSettings.DesiredSubdomain.
            publishingServer = buildPublishingServerFromModel();
        }

        return new TestPreparationResult(publishingServer, wwwAddress);
    }

    /// <summary>
    /// Shows the Testing page in its busy state before the first await, runs the test and moves to
    /// FinishedSuccess or FinishedError. The finally block clears the busy state in every case,
    /// which lets the popup close again.
    /// </summary>
    private async Task runTestAsync(
        NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings.WebPublishingServer publishingServer,
        string wwwAddress)
    {
        Model.IsBusy = true;
        Model.BusyText = "Verbindung und Serveranforderungen werden geprüft.";
        Model.CurrentPage = ConfigurePublishingWizardPage.Testing;
        Model.TestStatusText = "Verbindung und Serveranforderungen werden geprüft.";
        // All four pending fields are reset first, so a failed run cannot leave an earlier run's
        // outcome behind to be persisted on save.
        pendingServerRequirementsCheckOutcome = null;
        pendingServerRequirementsCheckOrigin = null;
        pendingServerRequirementsCheckFingerprint = null;
        pendingServerRequirementsCheckedUtc = null;
        showValidationSummary = false;
        await InvokeAsync(StateHasChanged);

        try
        {
            var testRunResult = await executeTestAsync(publishingServer, wwwAddress);
            Model.Capabilities = testRunResult.Capabilities;
            Model.CapabilitiesSuccessful = testRunResult.CapabilitiesSuccessful;

            // A null Error means the connection itself worked. Failed capabilities still lead to
            // FinishedSuccess, but with a hint to check the server requirements and a recorded
            // outcome of Failed.
            if (testRunResult.Error == null)
            {
                pendingServerRequirementsCheckOutcome = testRunResult.CapabilitiesSuccessful
                    ? PublishingServerRequirementsCheckOutcome.Successful
                    : PublishingServerRequirementsCheckOutcome.Failed;
                pendingServerRequirementsCheckOrigin = PublishingServerRequirementsCheckOrigin.WizardTest;
                // The fingerprint ties the recorded outcome to exactly this server and address. On
                // save, persistPendingServerRequirementsCheckResultIfCurrent receives a freshly
                // built server to compare against.
                pendingServerRequirementsCheckFingerprint = PublishingStatusInfoHelper.CreateFingerprint(publishingServer, wwwAddress);
                pendingServerRequirementsCheckedUtc = DateTime.UtcNow;
                Model.CurrentPage = ConfigurePublishingWizardPage.FinishedSuccess;
                Model.ResultHeadline = "Verbindungsdaten erfolgreich geprüft";
                Model.TestStatusText = Model.CapabilitiesSuccessful
                    ? "Die Verbindung wurde erfolgreich getestet. Sie können die Einstellungen jetzt speichern."
                    : "Die Verbindung wurde erfolgreich getestet. Bitte prüfen Sie zusätzlich die Serveranforderungen.";
                Model.ErrorMessage = string.Empty;
                Model.ErrorDetails = string.Empty;
            }
            else
            {
                // When an error is reported, the pending fields stay null, so no requirements
                // outcome is stored for this run.
                Model.CurrentPage = ConfigurePublishingWizardPage.FinishedError;
                Model.ResultHeadline = "Verbindungstest fehlgeschlagen";
                Model.ErrorMessage = testRunResult.Error.Message.Trim();
                Model.ErrorDetails = testRunResult.Error.ToString();
            }
        }
        catch (Exception ex)
        {
            // An exception thrown by the test is shown exactly like an error the test reports.
            Model.CurrentPage = ConfigurePublishingWizardPage.FinishedError;
            Model.ResultHeadline = "Verbindungstest fehlgeschlagen";
            Model.ErrorMessage = ex.Message.Trim();
            Model.ErrorDetails = ex.ToString();
        }
        finally
        {
            Model.IsBusy = false;
            Model.BusyText = string.Empty;
            await InvokeAsync(StateHasChanged);
        }
    }

    /// <summary>
    /// Returns true when the subdomain is valid, or when alternatives exist and the user agrees to
    /// the change. Returns false when the user cancels or when the subdomain is rejected with no
    /// alternatives.
    /// </summary>
    private async Task<bool> normalizeProducerHostingSubdomainAsync(
        NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings.WebPublishingServer publishingServer)
    {
        // The application culture is applied on the current thread before the validation call, as
        // executeTestAsync also does before testing.
        NorvoFen.Main.AppHost.MainHost.Instance.ApplyCulture();

        var validationResult = await NorvoFen.RuntimeBusinessLogic.Publishing.ProducerHosting.ProducerHostingSubdomainValidationController.ValidateAsync(publishingServer);
        if (validationResult.IsSuccess)
        {
            // On success, a suggested subdomain that is not blank replaces the user's input. An
            // empty suggestion keeps the input unchanged.
            if (!string.IsNullOrWhiteSpace(validationResult.DesiredSubdomain))
                Model.DesiredSubdomain = validationResult.DesiredSubdomain.Trim();

            return true;
        }

        // On failure, the suggested subdomain is copied into Model before the dialog. Model
        // therefore holds it whether the user confirms or cancels.
        if (!string.IsNullOrWhiteSpace(validationResult.DesiredSubdomain))
            Model.DesiredSubdomain = validationResult.DesiredSubdomain.Trim();

        // With alternatives, a Yes/No dialog offers the change. Yes returns true, and
        // prepareTestRunAsync then rebuilds the server with the adjusted subdomain.
        if (validationResult.AlternativeSubdomains is { Length: > 0 })
        {
            var messageBoxResult = await NorvoFen.Main.UI.MessageBoxes.MessageBoxComponentHelper.ShowMessageBox(
                Modal,
                Swal,
                new NorvoFen.Main.UI.MessageBoxes.MessageBoxComponentInformation
                {
                    Caption = "Subdomain anpassen",
                    Text =
                        (validationResult.Message?.Trim() ?? "Die gewünschte Subdomain ist derzeit nicht verfügbar.")
                        + Environment.NewLine
                        + Environment.NewLine
                        + "Ihre Subdomain wird jetzt angepasst.",
                    Buttons = System.Windows.Forms.MessageBoxButtons.YesNo,
                    Icon = System.Windows.Forms.MessageBoxIcon.Information,
                    DefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1
                }
                    .SetButtonText(System.Windows.Forms.DialogResult.Yes, "Ja, gerne")
                    .SetButtonText(System.Windows.Forms.DialogResult.No, "Abbrechen"));

            return messageBoxResult.Result == System.Windows.Forms.DialogResult.Yes;
        }

        // Without alternatives, only a warning with OK is shown, and the test does not start.
        await NorvoFen.Main.UI.MessageBoxes.MessageBoxComponentHelper.ShowMessageBox(
            Modal,
            Swal,
            new NorvoFen.Main.UI.MessageBoxes.MessageBoxComponentInformation
            {
                Caption = "Subdomain prüfen",
                Text = validationResult.Message?.Trim() ?? "Die gewünschte Subdomain ist derzeit nicht verfügbar.",
                Buttons = System.Windows.Forms.MessageBoxButtons.OK,
                Icon = System.Windows.Forms.MessageBoxIcon.Warning,
                DefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1
            });

        return false;
    }

    /// <summary>
    /// Goes back to the configuration page recorded in PageBeforeTest and clears the result texts,
    /// so they do not show up on a later result page.
    /// </summary>
    private async Task ReturnToConfigurationAsync()
    {
        Model.CurrentPage = Model.PageBeforeTest == ConfigurePublishingWizardPage.AdvancedConfiguration
            ? ConfigurePublishingWizardPage.AdvancedConfiguration
            : ConfigurePublishingWizardPage.BasicConfiguration;
        Model.ResultHeadline = string.Empty;
        Model.ErrorMessage = string.Empty;
        Model.ErrorDetails = string.Empty;
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Saves the current Model and closes the modal with an Ok result. When storedDespiteFailedTest
    /// is true, the user must confirm first, and the dialog's default button is "No" (Button2).
    /// </summary>
    private async Task SaveAndCloseAsync(bool storedDespiteFailedTest)
    {
        if (storedDespiteFailedTest)
        {
            var confirmResult = await NorvoFen.Main.UI.MessageBoxes.MessageBoxComponentHelper.ShowMessageBox(Modal, Swal,
                new NorvoFen.Main.UI.MessageBoxes.MessageBoxComponentInformation
                {
                    Caption = "Veröffentlichungsziel konfigurieren",
                    Text = "Möchten Sie die Einstellungen trotz fehlgeschlagenem Verbindungstest speichern?",
                    Buttons = System.Windows.Forms.MessageBoxButtons.YesNo,
                    Icon = System.Windows.Forms.MessageBoxIcon.Question,
                    DefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button2
                }
                    .SetButtonText(System.Windows.Forms.DialogResult.Yes, "Dennoch speichern")
                    .SetButtonText(System.Windows.Forms.DialogResult.No, "Abbrechen"));

            // Anything other than Yes, including closing the dialog, leaves the wizard on the
            // error page without saving.
            if (confirmResult.Result != System.Windows.Forms.DialogResult.Yes)
                return;
        }

        try
        {
            // The server is rebuilt from Model here rather than reused from the test, so it
            // reflects the form as it is at save time.
            var publishingServer = buildPublishingServerFromModel();
            storePublishingConfiguration(publishingServer);
            // The pending outcome is handed over only after the new server has been stored, along
            // with the server it must match.
            persistPendingServerRequirementsCheckResultIfCurrent(publishingServer);

            // Setting this before CloseAsync stops OnPopupClosed and DisposeAsync from sending a
            // cancel after the Ok close.
            didOkOrCancel = true;
            await BlazoredModal.CloseAsync(Blazored.Modal.Services.ModalResult.Ok(new ConfigurePublishingComponentResult
            {
                Protocol = Model.SelectedProtocol,
                StoredDespiteFailedTest = storedDespiteFailedTest,
                CapabilitiesSuccessful = Model.CapabilitiesSuccessful
            }));
        }
        catch (Exception ex)
        {
            // If storing fails, the modal stays open on the error page. Pressing the primary
            // button there retries the save through the confirmation path.
            NorvoFen.Main.AppHost.MainHost.Instance.NotifyAboutException(ex);
            Model.CurrentPage = ConfigurePublishingWizardPage.FinishedError;
            Model.ResultHeadline = "Speichern fehlgeschlagen";
            Model.ErrorMessage = ex.Message.Trim();
            Model.ErrorDetails = ex.ToString();
            await InvokeAsync(StateHasChanged);
        }
    }

    /// <summary>
    /// Cancels the modal. While a test, the remote-folder popup or the producer-hosting cleanup is
    /// busy, the request is ignored.
    /// </summary>
    private async Task HidePopupCancel()
    {
        if (Model.IsBusy || remoteFolderPopupBusy || isProducerHostingCleanupRunning)
            return;

        didOkOrCancel = true;
        await BlazoredModal.SafeCancelAsync();
    }

    /// <summary>
    /// Closes the user triggers, meaning any reason other than ApiCall, are cancelled while busy.
    /// Closes made through the API always go ahead.
    /// </summary>
    private Task OnPopupClosing(DevExpress.Blazor.PopupClosingEventArgs e)
    {
        if (e.CloseReason != DevExpress.Blazor.PopupCloseReason.ApiCall)
        {
            if (Model.IsBusy || remoteFolderPopupBusy || isProducerHostingCleanupRunning)
                e.Cancel = true;
        }

        return Task.CompletedTask;
    }

    /// <summary>
    /// If the popup closed without an Ok or cancel, such as by user action, the modal result is
    /// turned into a cancel. This is skipped while a test is busy.
    /// </summary>
    private async Task OnPopupClosed()
    {
        if (!didOkOrCancel && !Model.IsBusy)
            await HidePopupCancel();
    }

    /// <summary>
    /// Increments addressCheckVersion, then cancels the modal under the same condition as
    /// OnPopupClosed if no result was sent yet.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        addressCheckVersion++;

        if (!didOkOrCancel && !Model.IsBusy)
            await HidePopupCancel();
    }

    /// <summary>
    /// Runs the connection test and then the server-requirements check. If the connection fails, it
    /// returns empty capabilities, false and the error, without running the requirements check.
    /// ConfigureAwait(false) lets the continuations here run off the UI context; runTestAsync
    /// awaits this without it and updates Model only after resuming.
    /// </summary>
    private async Task<PublishingTestRunResult> executeTestAsync(
        NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings.WebPublishingServer publishingServer,
        string wwwAddress,
        CancellationToken cancellationToken = default)
    {
        NorvoFen.Main.AppHost.MainHost.Instance.ApplyCulture();

        var wwwAddressHolder = new SimpleWwwAddressHolder(wwwAddress);
        var controller = new ConnectionTestController(
            NorvoFen.Main.AppHost.MainHost.Instance,
            publishingServer,
            wwwAddressHolder,
            new HybridPublishingWebRequestAbstractor());

        await controller.TestAsync(null, false, false, cancellationToken)
            .ConfigureAwait(false);

        if (controller.FailedError != null)
            return new PublishingTestRunResult([], false, controller.FailedError);

        var serverRequirementsCheckResult = await ServerRequirementsCheckRunner.CheckAsync(publishingServer, wwwAddress, cancellationToken)
            .ConfigureAwait(false);

        return new PublishingTestRunResult(
            serverRequirementsCheckResult.Capabilities,
            serverRequirementsCheckResult.CapabilitiesSuccessful,
            null);
    }

    /// <summary>
    /// Builds the server to test or store. It starts from a clone of Model.BaselinePublishingServer
    /// when there is one, so settings the form does not show are kept, and otherwise from a new
    /// server. Only the fields for the selected protocol are overwritten. An unhandled protocol
    /// throws ArgumentOutOfRangeException.
    /// </summary>
    private WebPublishingServer buildPublishingServerFromModel()
    {
        var server = Model.BaselinePublishingServer?.Clone(Project)
            ?? new WebPublishingServer(Project);

        // The upload block style is always set to one chunk, whatever the baseline had.
        server.UploadBlockStyle = WebPublishingProtocolUploadBlockStyle.DoUploadInOneChunk;
        server.WebPublishingProtocol = Model.SelectedProtocol;

        switch (Model.SelectedProtocol)
        {
            case WebPublishingProtocolType.Ftp:
            case WebPublishingProtocolType.Ftps:
            case WebPublishingProtocolType.Sftp:
                server.ServerName = Model.ServerName.Trim();
                server.ServerFolder = Model.ServerFolder.Trim();
                server.UserName = Model.UserName.Trim();
                server.Password = Model.Password;
                server.Port = Model.Port;
                server.PassiveMode = Model.PassiveMode;
                server.MaxTransferRate = Model.MaxTransferRate;
                server.UseCompression = Model.UseCompression;
                server.AlternativeDirectoryDetection = Model.AlternativeDirectoryDetection;
                server.EnableImproperDataCloseWorkaround = Model.EnableImproperDataCloseWorkaround;
                server.IgnorePassiveModeAddress = Model.IgnorePassiveModeAddress;
                server.ExtendedPassiveMode = Model.ExtendedPassiveMode;
                server.ConnectPassiveLater = Model.ConnectPassiveLater;
                server.ForceExtendedDataChannelCommand = Model.ForceExtendedDataChannelCommand;
                server.PauseBeforeUploadClose = Model.PauseBeforeUploadClose;
                server.EnableBrokenShutdownWorkaround = Model.EnableBrokenShutdownWorkaround;

                server.UseProxy = Model.UseProxy;
                // When the proxy is off, each proxy field is reset to an empty value, so old proxy
                // data from the form or the baseline is not kept.
                server.ProxyType = Model.UseProxy ? Model.ProxyType : SyvaZa.Runtime.Proxy.ProxyType.Undefined;
                server.ProxyName = Model.UseProxy ? Model.ProxyName.Trim() : string.Empty;
                server.ProxyPort = Model.UseProxy ? Model.ProxyPort : 0;
                server.ProxyUserName = Model.UseProxy ? Model.ProxyUserName.Trim() : string.Empty;
                server.ProxyPassword = Model.UseProxy ? Model.ProxyPassword : string.Empty;

                // TLS settings are created when missing and filled for all three FTP-family
                // protocols, not only FTPS.
                server.TlsSettings ??= new NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings.FtpTlsSettingsExt();
                var tlsVersion = normalizeTlsVersion(Model.TlsVersion);
                server.TlsSettings.SecurityType = Model.FtpSecurity;
                server.TlsSettings.TlsVersion = tlsVersion;
                server.TlsSettings.AllowedCipherSuite = Model.TlsCipherSuite;
                server.TlsSettings.IgnoreCertificateErrors = Model.IgnoreCertificateErrors;
                server.TlsSettings.AllowDeprecatedSslVersions = Model.AllowDeprecatedSslVersions;
                // Without a certificate, the key path and passphrase are stored empty, whatever is
                // still in the form.
                server.TlsSettings.KeyFilePath = Model.UseFtpsCertificate ? Model.FtpsKeyFilePath.Trim() : string.Empty;
                server.TlsSettings.KeyFilePassphrase = Model.UseFtpsCertificate ? Model.FtpsKeyFilePassphrase : string.Empty;

                if (Model.SelectedProtocol == WebPublishingProtocolType.Sftp)
                {
                    server.SftpSshSettings ??= new NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings.SftpSshSettingsExt();

                    server.SftpSshSettings.DefaultHostKeyAlgorithm = Model.DefaultHostKeyAlgorithm;

                    if (Model.UseSftpPrivateKey)
                    {
                        // Imported key content takes priority over a key file path, and the path
                        // is cleared so that only one key source is set. ToArray gives the server
                        // its own copy of the content.
                        if (Model.SftpImportedKeyFileContent is { Length: > 0 })
                        {
                            server.SftpSshSettings.KeyFilePath = null;
                            server.SftpSshSettings.KeyFileContentName = Model.SftpImportedKeyFileName;
                            server.SftpSshSettings.KeyFileContent = Model.SftpImportedKeyFileContent.ToArray();
                        }
                        else
                        {
                            server.SftpSshSettings.KeyFilePath = Model.SftpKeyFilePath.Trim();
                            server.SftpSshSettings.KeyFileContentName = null;
                            server.SftpSshSettings.KeyFileContent = null;
                        }

                        server.SftpSshSettings.KeyFilePassphrase = Model.SftpKeyFilePassphrase;
                    }
                    else
                    {
                        // Without a private key, every key source and the passphrase are cleared.
                        server.SftpSshSettings.KeyFilePath = null;
                        server.SftpSshSettings.KeyFileContentName = null;
                        server.SftpSshSettings.KeyFileContent = null;
                        server.SftpSshSettings.KeyFilePassphrase = string.Empty;
                    }

                    server.DisableSftp4 = Model.DisableSftp4;
                    server.IgnoreSftpCloseErrors = Model.IgnoreSftpCloseErrors;
                    server.EnableRedundantCreateTimeWorkaround = Model.EnableRedundantCreateTimeWorkaround;
                }
                else
                {
                    // For FTP and FTPS, the SSH settings are removed and the SFTP flags get fixed
                    // values; IgnoreSftpCloseErrors is set to true.
                    server.SftpSshSettings = null;
                    server.DisableSftp4 = false;
                    server.IgnoreSftpCloseErrors = true;
                    server.EnableRedundantCreateTimeWorkaround = false;
                }

                break;

            case WebPublishingProtocolType.Local:
            {
                var folder = Model.ServerFolder.Trim();
                server.ServerFolder = folder;
                // For a local target, the server name is taken from the drive or share of the
                // chosen folder.
                server.ServerName = ZetaShortPaths.ZspPathHelper.GetDriveOrShare(folder);
                server.UserName = Model.UseSeparateLocalAccount ? Model.UserName.Trim() : string.Empty;
                server.Password = Model.UseSeparateLocalAccount ? Model.Password : string.Empty;
                // The port is zeroed and the proxy switched off for local targets, whatever the
                // baseline held.
                server.Port = 0;
                server.UseProxy = false;
                break;
            }

            case WebPublishingProtocolType.ProducerHosting:
            {
                server.ServerFolder = string.Empty;
                // Producer hosting has no folder, and the user name doubles as the server name.
                server.ServerName = Model.ProducerHostingUserName.Trim();
                server.Port = 0;
                server.UseProxy = false;

                server.ProducerHostingSettings.UserName = Model.ProducerHostingUserName.Trim();
                server.ProducerHostingSettings.Password = Model.ProducerHostingPassword;
                server.ProducerHostingSettings.Expect100Continue = Model.Expect100Continue;
                server.ProducerHostingSettings.DesiredSubdomain = Model.DesiredSubdomain.Trim();
                // A null proxy is passed when the producer-hosting proxy is turned off.
                server.ProducerHostingSettings.SetProxySettings(Model.ProducerHostingUseProxy ? createProducerHostingWebProxy() : null);
                break;
            }

            default:
                throw new ArgumentOutOfRangeException();
        }

        return server;
    }

    /// <summary>
    /// Makes the server the project's publishing target and stores it. It then invalidates build
    /// state for the whole project, so the next publish renders and copies everything again. The
    /// settings are saved only after all these changes.
    /// </summary>
    private void storePublishingConfiguration(WebPublishingServer publishingServer)
    {
        Project.SettingsPublishing.PublishingServer = publishingServer;
        // Producer hosting keeps the stored address, which matches the address prepareTestRunAsync
        // tested against.
        Project.SettingsGeneral.WwwAddress = IsProducerHosting
            ? Project.SettingsGeneral.WwwAddress
            : NorvoFen.Main.Project.PublishingSettings.WwwHelper.MakeRealWwwAddress(Model.WwwAddressInput.Trim());
        // This flag stays true once set, because an earlier manual protocol choice is OR-ed with
        // the current one.
        Project.SettingsDynamic[DidManuallyChooseProtocolKey] = Model.DidManuallyChooseProtocolBefore || Model.DidManuallyChangeProtocol;

        // The manual server-folder change is recorded per server name, and only for FTP-family
        // protocols.
        if (IsFtpFamily && HasServerFolderBeenManuallyChangedForCurrentServer())
            Project.SettingsDynamic[getServerFolderChangeKey(publishingServer.ServerName)] = true;

        // The URL-rewriting generator is created for this project only to set its LatestBuildDate
        // to DateTime.MinValue.
        new NorvoFen.RuntimeBusinessLogic.Webbing.UrlRewriting.Rendering.UrlRewritingRenderingGenerator(
                Project,
                null,
                null,
                null)
            .LatestBuildDate = DateTime.MinValue;

        // Every page is marked dirty in UpdateAfterPublishing mode, with a reason text.
        Project.DependencyManager.SetAllPagesDirty(
            "Veröffentlichungs-Konfiguration wurde im Hybrid-Dialog geändert.",
            NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies.PageSetDirtyMode.UpdateAfterPublishing);

        var fileOperationManager = new NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations.RenderFileOperationManager(
            NorvoFen.Main.AppHost.MainHost.Instance,
            Project,
            NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring.StoreInformation.All);

        // Each copy-all job that is generated is stored one by one.
        fileOperationManager.GenerateTodoJobCopyAll()
            .ForEach(job => job.Store());

        // Because the target has changed, the project is marked as never published and flagged for
        // a full rebuild across all stores.
        Project.MarkAsNeverPublished();
        Project.SettingsPublishing.DidEverShowPublishDialogSuccessfully = true;

        NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies.RebuildHelper.SetWebProjectRebuildAll(
            Project,
            NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring.StoreInformation.All);

        // The general and publishing settings are stored and the dynamic settings flushed, so all
        // the values assigned above are written.
        Project.SettingsGeneral.Store();
        Project.SettingsPublishing.Store();
        Project.SettingsDynamic.Flush();

        // The server information fetch is started without being awaited, so this method returns
        // without waiting for it. An empty subdomain is passed when no producer-hosting subdomain
        // is available.
        new ProducerHostingServerInformationFetcher(Project)
            .FetchAndStoreAsync(Project.SettingsPublishing.PublishingServer?.ProducerHostingSettings.DesiredSubdomain ?? string.Empty);
    }
}
