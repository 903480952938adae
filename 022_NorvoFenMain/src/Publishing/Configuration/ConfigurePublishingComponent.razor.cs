/*
 * Runs a multi-page dialog that sets up how the current web project is published. Stored
 * publishing settings are loaded into Model once, during OnInitializedAsync, before an EditContext
 * is built over Model, so the form binds to values that are already filled in. The user picks a
 * protocol and fills in the basic and advanced fields. The wrapped properties catch edits to the
 * address, server name and folder so that address checks are scheduled again. Validation goes from
 * the EditContext event into ValidateConfigurationForTesting, which clears old messages, runs the
 * basic checks and, only on the advanced page, the advanced checks. Computed properties derive the
 * stepper styling, button labels and which actions are enabled from Model.SelectedProtocol and
 * Model.CurrentPage.
 */
using Blazored.Modal;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.UI.Base;
using Microsoft.JSInterop;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;
using SyvaZa.Runtime.Protocols.FtpProtocol;
using NorvoFen.Main.Project.PublishingSettings;
using SyvaZa.Runtime.Protocols.SftpProtocol;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using SyvaZa.Runtime.Proxy;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.Main.UI.Dialogs;
using System.Linq.Expressions;

namespace NorvoFen.Main.Publishing.Configuration
{
    public sealed partial class ConfigurePublishingComponent : RalvenorComponentBase, IAsyncDisposable
    {
        /// <summary>
        /// Key into Project.SettingsDynamic. fillData reads it through ConvertHelper.ToBoolean to
        /// decide whether a stored ProducerHosting choice should still count as an initial default.
        /// </summary>
        private const string DidManuallyChooseProtocolKey = "didManuallyChoosePublishProtocol";
        private const string formId = "ConfigurePublishingComponentForm";

        /// <summary>
        /// Assigned in OnInitializedAsync, after fillData has filled Model.
        /// ValidateConfigurationForTesting still reaches it through ?. when notifying.
        /// </summary>
        private EditContext editContext = null!;
        /// <summary>
        /// Created over editContext in OnInitializedAsync, so the messages it holds belong to that
        /// context's fields.
        /// </summary>
        private ValidationMessageStore messageStore = null!;
        private bool didOkOrCancel = false;
        /// <summary>
        /// Set by ValidateConfigurationForTesting to the opposite of the overall validation result.
        /// </summary>
        private bool showValidationSummary;
        private int addressCheckVersion;
        private PublishAddressEvaluationState wwwAddressDnsState = new PublishAddressEvaluationState();
        private PublishAddressEvaluationState serverNameDnsState = new PublishAddressEvaluationState();
        private bool showProxyPopup;
        private ProxyPopupKind proxyPopupKind = ProxyPopupKind.None;
        private bool showRemoteFolderPopup;
        private bool remoteFolderPopupBusy;
        private string? selectedRemoteFolderPath;
        private string? pendingRemoteFolderSelectionPath;
        private ZetaDxTreeView? remoteFolderTree;
        private bool showDetailsPopup;
        private bool showCapabilitiesPopup;
        /// <summary>
        /// While true, CanCleanupRemoteData is false, so the cleanup action is disabled.
        /// </summary>
        private bool isProducerHostingCleanupRunning;
        private PublishingServerRequirementsCheckOutcome? pendingServerRequirementsCheckOutcome;
        private PublishingServerRequirementsCheckOrigin? pendingServerRequirementsCheckOrigin;
        private string? pendingServerRequirementsCheckFingerprint;
        private DateTime? pendingServerRequirementsCheckedUtc;

        /// <summary>
        /// Supplied by the Blazored.Modal instance that hosts this component.
        /// </summary>
        [CascadingParameter] BlazoredModalInstance BlazoredModal { get; set; } = null!;

        /// <summary>
        /// Reads the project from MainHost.Instance on every access instead of keeping its own
        /// reference.
        /// </summary>
        private WebProject Project { get => MainHost.Instance.Project; }

        /// <summary>
        /// FTP, FTPS and SFTP share the server name, user and remote folder fields. FileCopy and
        /// ProducerHosting are handled separately throughout this class.
        /// </summary>
        private bool IsFtpFamily
        {
            get => Model.SelectedProtocol is WebPublishingProtocolType.Ftp or WebPublishingProtocolType.Ftps or WebPublishingProtocolType.Sftp;
        }

        private bool IsFtps
        {
            get => Model.SelectedProtocol is WebPublishingProtocolType.Ftps;
        }

        private bool IsSftp
        {
            get => Model.SelectedProtocol is WebPublishingProtocolType.Sftp;
        }

        private bool IsFileCopy
        {
            get => Model.SelectedProtocol is WebPublishingProtocolType.FileCopy;
        }

        private bool IsProducerHosting
        {
            get => Model.SelectedProtocol is WebPublishingProtocolType.ProducerHosting;
        }

        /// <summary>
        /// The advanced page is offered only for the FTP family.
        /// </summary>
        private bool CanOpenAdvancedConfiguration
        {
            get => IsFtpFamily;
        }

        /// <summary>
        /// The advanced step stays in the stepper on the testing and result pages only if the test
        /// was started from the advanced page, as recorded in PageBeforeTest. Example: Basic page,
        /// then Testing, gives false, so the stepper shows three steps.
        /// </summary>
        private bool ShowAdvancedStepInStepper
        {
            get => Model.CurrentPage == ConfigurePublishingWizardPage.AdvancedConfiguration
                || (Model.CurrentPage is ConfigurePublishingWizardPage.Testing or ConfigurePublishingWizardPage.FinishedSuccess or ConfigurePublishingWizardPage.FinishedError
                    && Model.PageBeforeTest == ConfigurePublishingWizardPage.AdvancedConfiguration);
        }

        private string StepperCssClass
        {
            get => ShowAdvancedStepInStepper
                ? "publishing-config__stepper publishing-config__stepper--with-advanced"
                : "publishing-config__stepper publishing-config__stepper--without-advanced";
        }

        /// <summary>
        /// The step number moves with the advanced step, so the testing label reads 4 when that
        /// step is shown and 3 when it is not.
        /// </summary>
        private string TestingStepLabel
        {
            get => ShowAdvancedStepInStepper ? "4. Prüfung" : "3. Prüfung";
        }

        /// <summary>
        /// Trims the input before the format check. The result is false for ProducerHosting
        /// whatever the input is.
        /// </summary>
        private bool CanOpenWwwAddress
        {
            get => !IsProducerHosting && WwwHelper.IsValidEnteredWwwAddress(Model.WwwAddressInput.Trim());
        }

        /// <summary>
        /// Needs a server name and a user name, plus a password, or for SFTP only, the private-key
        /// option in place of the password.
        /// </summary>
        private bool CanBrowseRemoteFolder
        {
            get => IsFtpFamily && !String.IsNullOrWhiteSpace(Model.ServerName) && !String.IsNullOrWhiteSpace(Model.UserName)
                && (!String.IsNullOrWhiteSpace(Model.Password) || (IsSftp && Model.UseSftpPrivateKey));
        }

        /// <summary>
        /// All three conditions must hold, and a running cleanup blocks a second one.
        /// </summary>
        private bool CanCleanupRemoteData
        {
            get => IsProducerHosting
                && !String.IsNullOrWhiteSpace(Model.ProducerHostingUserName)
                && !String.IsNullOrWhiteSpace(Model.ProducerHostingPassword)
                && !this.isProducerHostingCleanupRunning;
        }
        /// <summary>
        /// Compares the normalized folder path with "/". FileCopy targets are excluded from this
        /// check.
        /// </summary>
        private bool IsServerFolderRoot
        {
            get => !IsFileCopy && normalizeRemoteFolderPath(Model.ServerFolder).Equals("/", StringComparison.OrdinalIgnoreCase);
        }

        private bool HasCapabilities
        {
            get => Model.Capabilities.Count > 0;
        }

        /// <summary>
        /// The null-forgiving operator hides that TryGetServerNamePortHint can return null, which
        /// ValidateBasicConfiguration tests for. So this property can yield null despite its
        /// declared type.
        /// </summary>
        private string ServerNamePortHintText
        {
            get => TryGetServerNamePortHint(Model.ServerName)!;
        }

        /// <summary>
        /// First throws InvalidOperationException if protocolOptions has no entry for the selected
        /// protocol. The same applies to SelectedProtocolTitle.
        /// </summary>
        private string CurrentProtocolDescription
        {
            get => this.protocolOptions.First((x) => x.Value == Model.SelectedProtocol).Description;
        }

        private string SelectedProtocolTitle
        {
            get => this.protocolOptions.First((x) => x.Value == Model.SelectedProtocol).Name;
        }

        /// <summary>
        /// The testing page and any other unlisted page get an empty label.
        /// </summary>
        private string PrimaryButtonText
        {
            get => Model.CurrentPage switch
            {
                ConfigurePublishingWizardPage.ProtocolSelection => "Weiter",
                ConfigurePublishingWizardPage.BasicConfiguration => "Verbindung testen",
                ConfigurePublishingWizardPage.AdvancedConfiguration => "Verbindung testen",
                ConfigurePublishingWizardPage.FinishedSuccess => "Speichern",
                ConfigurePublishingWizardPage.FinishedError => "Dennoch speichern",
                _ => String.Empty
            };
        }

        private string WrappedWwwAddressInput
        {
            get => Model.WwwAddressInput;
            // Null becomes empty. An unchanged value returns early, so no address check is
            // scheduled for it.
            set
            {
                if (value == null)
                {
                    value = String.Empty;
                }

                if (Model.WwwAddressInput == value)
                {
                    return;
                }

                // The old value must be read before Model is overwritten, so that
                // synchronizeSuggestedServerName can compare the previous address with the new
                // one.
                var oldValue = Model.WwwAddressInput;
                Model.WwwAddressInput = value;
                this.synchronizeSuggestedServerName(oldValue, value);
                this.ScheduleAddressChecks();
            }
        }

        private string WrappedServerName
        {
            get => Model.ServerName;
            // Same null and no-change handling as the address setter, but without server-name
            // synchronization.
            set
            {
                if (value == null)
                {
                    value = String.Empty;
                }

                if (Model.ServerName == value)
                {
                    return;
                }

                Model.ServerName = value;
                this.ScheduleAddressChecks();
            }
        }

        private string WrappedServerFolder
        {
            get => Model.ServerFolder;
            // Passes null on as empty and hands the rest to setServerFolder.
            set
            {
                this.setServerFolder(value ?? String.Empty, true);
            }
        }

        /// <summary>
        /// Unlike the address and server name setters, a password change does not schedule address
        /// checks.
        /// </summary>
        private string WrappedPassword
        {
            get => Model.Password;
            set => Model.Password = value ?? String.Empty;
        }

        /// <summary>
        /// Order matters here. fillData must fill Model before the EditContext wraps it, and the
        /// validation handler is attached before the message store is created on the same context.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();

            this.fillData();

            this.editContext = new EditContext(Model);
            this.editContext.OnValidationRequested += this.HandleValidationRequested;
            this.messageStore = new ValidationMessageStore(this.editContext);
        }

        /// <summary>
        /// Address checks start only after the first render. The pending remote folder selection is
        /// attempted after every render.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            await base.OnAfterRenderAsync(firstRender);

            if (firstRender)
            {
                this.ScheduleAddressChecks();
            }

            await this.applyPendingRemoteFolderSelectionAsync();
        }

        /// <summary>
        /// Copies the stored publishing server and general settings into Model and decides which
        /// page and protocol the dialog opens with.
        /// </summary>
        private void fillData()
        {
            // Both settings groups are loaded first so that every read below sees the stored
            // values.
            Project.SettingsGeneral.Load();
            Project.SettingsPublishing.Load();

            // Works on a Clone of the stored server when there is one; otherwise it uses a new
            // server for the project.
            WebPublishingServer server = Project.SettingsPublishing.PublishingServer?.Clone(Project) ?? new WebPublishingServer(Project);
            bool didInitialStepperPublishDialog = Project.SettingsPublishing.DidEverShowPublishDialogSuccessfully;
            bool didManuallyChooseProtocolBefore = ConvertHelper.ToBoolean(Project.SettingsDynamic[DidManuallyChooseProtocolKey]);
            // The initial protocol choice applies when no server is stored, or when the stored one
            // is ProducerHosting and no protocol was ever chosen by hand. Example: ProducerHosting
            // stored, key unset, and no successful dialog shown yet: the dialog opens on
            // ProtocolSelection with FTP preselected.
            bool shouldUseInitialProtocolChoice = Project.SettingsPublishing.PublishingServer == null
                || (Project.SettingsPublishing.PublishingServer.WebPublishingProtocol == WebPublishingProtocolType.ProducerHosting && !didManuallyChooseProtocolBefore);

            // An empty server defaults to FTP, which also becomes InitialProtocol below.
            if (server.IsEmpty)
            {
                server.WebPublishingProtocol = WebPublishingProtocolType.Ftp;
            }

            WebPublishingProtocolType selectedProtocol = shouldUseInitialProtocolChoice && !didInitialStepperPublishDialog
                ? WebPublishingProtocolType.Ftp
                : server.WebPublishingProtocol;

            Model.BaselinePublishingServer = server;
            // InitialProtocol keeps the server's protocol even when FTP is preselected.
            // SelectProtocol compares against it to set DidManuallyChangeProtocol.
            Model.InitialProtocol = server.WebPublishingProtocol;
            Model.SelectedProtocol = selectedProtocol;
            Model.CurrentPage = shouldUseInitialProtocolChoice && !didInitialStepperPublishDialog
                ? ConfigurePublishingWizardPage.ProtocolSelection
                : ConfigurePublishingWizardPage.BasicConfiguration;
            // Starts as BasicConfiguration and is changed elsewhere, before testing, to remember
            // where the test was started from.
            Model.PageBeforeTest = ConfigurePublishingWizardPage.BasicConfiguration;
            Model.DidManuallyChooseProtocolBefore = didManuallyChooseProtocolBefore;
            Model.WwwAddressInput = selectedProtocol == WebPublishingProtocolType.ProducerHosting && shouldUseInitialProtocolChoice && !didInitialStepperPublishDialog
                ? String.Empty
                : WwwHelper.MakeDisplayableWwwAddress(Project.SettingsGeneral.WwwAddress) ?? String.Empty;
            Model.ServerName = server.ServerName ?? String.Empty;
            // Folder and port fall back to the defaults of the selected protocol when they are
            // missing. A stored port of zero or below counts as missing.
            Model.ServerFolder = server.ServerFolder ?? defaultFolderFor(selectedProtocol);
            Model.UserName = server.UserName ?? String.Empty;
            Model.Password = server.Password ?? String.Empty;
            Model.Port = server.Port > 0 ? server.Port : defaultPortFor(selectedProtocol);
            Model.PassiveMode = server.PassiveMode;
            Model.MaxTransferRate = server.MaxTransferRate;
            Model.UseCompression = server.UseCompression;
            Model.AlternativeDirectoryDetection = server.AlternativeDirectoryDetection;
            Model.EnableImproperDataCloseWorkaround = server.EnableImproperDataCloseWorkaround;
            Model.IgnorePassiveModeAddress = server.IgnorePassiveModeAddress;
            Model.ExtendedPassiveMode = server.ExtendedPassiveMode;
            Model.ConnectPassiveLater = server.ConnectPassiveLater;
            Model.ForceExtendedDataChannelCommand = server.ForceExtendedDataChannelCommand;
            Model.PauseBeforeUploadClose = server.PauseBeforeUploadClose;
            Model.EnableBrokenShutdownWorkaround = server.EnableBrokenShutdownWorkaround;
            Model.UseProxy = server.UseProxy;
            Model.ProxyType = server.ProxyType;
            Model.ProxyName = server.ProxyName ?? String.Empty;
            Model.ProxyPort = server.ProxyPort;
            Model.ProxyUserName = server.ProxyUserName ?? String.Empty;
            Model.ProxyPassword = server.ProxyPassword ?? String.Empty;
            // Each TLS field falls back to its own default when server.TlsSettings is null,
            // because ?. yields null before ?? applies.
            Model.FtpSecurity = ((FtpTlsSettings)server.TlsSettings)?.SecurityType ?? FtpSecurity.Explicit;
            Model.TlsVersion = ((FtpTlsSettings)server.TlsSettings)?.TlsVersion ?? TlsVersion.DEFAULT;
            Model.TlsCipherSuite = ((FtpTlsSettings)server.TlsSettings)?.AllowedCipherSuite ?? TlsCipherSuite.None;
            Model.IgnoreCertificateErrors = ((FtpTlsSettings)server.TlsSettings)?.IgnoreCertificateErrors ?? false;
            Model.AllowDeprecatedSslVersions = ((FtpTlsSettings)server.TlsSettings)?.AllowDeprecatedSslVersions ?? false;
            // The certificate option is on exactly when a non-blank key file path is stored.
            Model.UseFtpsCertificate = !String.IsNullOrWhiteSpace(((FtpTlsSettings)server.TlsSettings)?.KeyFilePath);
            Model.FtpsKeyFilePath = ((FtpTlsSettings)server.TlsSettings)?.KeyFilePath ?? String.Empty;
            Model.FtpsKeyFilePassphrase = ((FtpTlsSettings)server.TlsSettings)?.KeyFilePassphrase ?? String.Empty;
            // SSH settings fall back the same way, with RSA as the default host key algorithm.
            Model.DefaultHostKeyAlgorithm = ((SftpSshSettings)server.SftpSshSettings)?.DefaultHostKeyAlgorithm ?? DefaultHostKeyAlgorithm.Rsa;
            Model.DisableSftp4 = server.DisableSftp4;
            Model.IgnoreSftpCloseErrors = server.IgnoreSftpCloseErrors;
            Model.EnableRedundantCreateTimeWorkaround = server.EnableRedundantCreateTimeWorkaround;
            Model.SftpKeyFilePassphrase = ((SftpSshSettings)server.SftpSshSettings)?.KeyFilePassphrase ?? String.Empty;

            // The key storage kind decides which SFTP key source is filled in, a file path or
            // embedded bytes with their name. The other source is cleared so Model holds only one.
            if (server.SftpSshSettings?.CertificateStorage() is { } sshStorage)
            {
                switch (sshStorage)
                {
                    case SftpCertStorageKind.FromFile:
                        Model.UseSftpPrivateKey = true;
                        Model.SftpKeyFilePath = ((SftpSshSettings)server.SftpSshSettings).KeyFilePath ?? String.Empty;
                        Model.SftpImportedKeyFileName = String.Empty;
                        Model.SftpImportedKeyFileContent = null;
                        break;

                    case SftpCertStorageKind.Embedded:
                        Model.UseSftpPrivateKey = true;
                        // ToArray gives Model its own array instead of the settings' collection.
                        Model.SftpImportedKeyFileContent = ((SftpSshSettings)server.SftpSshSettings).KeyFileContent?.ToArray();
                        Model.SftpImportedKeyFileName = ((SftpSshSettings)server.SftpSshSettings).KeyFileContentName ?? String.Empty;
                        Model.SftpKeyFilePath = String.Empty;
                        break;

                    default:
                        Model.UseSftpPrivateKey = false;
                        Model.SftpKeyFilePath = String.Empty;
                        Model.SftpImportedKeyFileName = String.Empty;
                        Model.SftpImportedKeyFileContent = null;
                        break;
                }
            }
            else
            {
                Model.UseSftpPrivateKey = false;
                Model.SftpKeyFilePath = String.Empty;
                Model.SftpImportedKeyFileName = String.Empty;
                Model.SftpImportedKeyFileContent = null;
            }

            // Derived only from whether a user name is stored.
            Model.UseSeparateLocalAccount = !String.IsNullOrWhiteSpace(server.UserName);

            Model.ProducerHostingUserName = server.ProducerHostingSettings.UserName ?? String.Empty;
            Model.ProducerHostingPassword = server.ProducerHostingSettings.Password ?? String.Empty;
            Model.DesiredSubdomain = server.ProducerHostingSettings.DesiredSubdomain ?? String.Empty;
            Model.Expect100Continue = server.ProducerHostingSettings.Expect100Continue;

            // Only a System.Net.WebProxy is mapped. The proxy counts as used only if it has an
            // address. Credentials are copied only when they are a NetworkCredential; otherwise
            // the proxy user fields keep their current Model values.
            if (server.ProducerHostingSettings.WebProxy is System.Net.WebProxy producerHostingProxy)
            {
                Model.ProducerHostingUseProxy = producerHostingProxy.Address != null;
                Model.ProducerHostingProxyName = producerHostingProxy.Address?.Host ?? String.Empty;
                Model.ProducerHostingProxyPort = producerHostingProxy.Address?.Port ?? 0;

                if (producerHostingProxy.Credentials is System.Net.NetworkCredential producerHostingCredentials)
                {
                    Model.ProducerHostingProxyUserName = producerHostingCredentials.UserName ?? String.Empty;
                    Model.ProducerHostingProxyPassword = producerHostingCredentials.Password ?? String.Empty;
                }
            }
        }

        /// <summary>
        /// Raised when the EditContext is validated. It delegates and discards the boolean result,
        /// because the messages end up in the store.
        /// </summary>
        private void HandleValidationRequested(object? sender, ValidationRequestedEventArgs args)
        {
            this.ValidateConfigurationForTesting();
        }

        private void SelectProtocol(WebPublishingProtocolType protocol)
        {
            // The old protocol is captured before the assignment so that
            // normalizePortForProtocolChange can see both protocols.
            WebPublishingProtocolType oldProtocol = Model.SelectedProtocol;

            if (Model.SelectedProtocol == protocol)
            {
                return;
            }

            Model.SelectedProtocol = protocol;
            // Example: Sftp stored, Ftp picked, gives true; picking Sftp again gives false.
            Model.DidManuallyChangeProtocol = protocol != Model.InitialProtocol;
            // Results from an earlier test are cleared because they belong to the previous
            // protocol.
            Model.ResultHeadline = String.Empty;
            Model.ErrorMessage = String.Empty;
            Model.ErrorDetails = String.Empty;

            switch (protocol)
            {
                case WebPublishingProtocolType.FileCopy:
                    Model.Port = normalizePortForProtocolChange(oldProtocol, protocol, Model.Port);
                    // FileCopy drops an empty folder or a bare "/" root left over from FTP-style
                    // settings, but keeps any other path.
                    Model.ServerFolder = String.IsNullOrWhiteSpace(Model.ServerFolder) || Model.ServerFolder == "/"
                        ? String.Empty
                        : Model.ServerFolder;
                    break;

                case WebPublishingProtocolType.ProducerHosting:
                    Model.Port = normalizePortForProtocolChange(oldProtocol, protocol, Model.Port);
                    // ProducerHosting uses no folder, so the folder is always cleared.
                    Model.ServerFolder = String.Empty;
                    break;

                default:
                    Model.Port = normalizePortForProtocolChange(oldProtocol, protocol, Model.Port);
                    // The FTP family keeps a typed folder and replaces only a blank one with the
                    // protocol default.
                    Model.ServerFolder = String.IsNullOrWhiteSpace(Model.ServerFolder)
                        ? defaultFolderFor(protocol)
                        : Model.ServerFolder;
                    break;
            }

            // Messages from the previous protocol's fields are removed before the address checks
            // are scheduled again.
            this.clearValidationMessages();
            this.ScheduleAddressChecks();
        }

        /// <summary>
        /// Ignored away from the protocol page or while Model.IsBusy. Otherwise it selects the
        /// protocol and runs the primary action, as if the user had pressed the continue button.
        /// </summary>
        private async Task SelectProtocolAndContinueAsync(WebPublishingProtocolType protocol)
        {
            if (Model.CurrentPage != ConfigurePublishingWizardPage.ProtocolSelection || Model.IsBusy)
            {
                return;
            }

            this.SelectProtocol(protocol);
            await this.HandlePrimaryActionAsync();
        }

        private string GetProtocolCardCssClass(WebPublishingProtocolType protocol)
        {
            return protocol == Model.SelectedProtocol
                ? "publishing-config__protocol-card publishing-config__protocol-card--selected"
                : "publishing-config__protocol-card";
        }

        /// <summary>
        /// Returns a fixed element id for each protocol card. Any enum value not listed throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static string GetProtocolCardId(WebPublishingProtocolType protocol)
        {
            switch (protocol)
            {
                case WebPublishingProtocolType.Ftp:
                    return "PublishingProtocolCardFtp";

                case WebPublishingProtocolType.Ftps:
                    return "PublishingProtocolCardFtps";

                case WebPublishingProtocolType.Sftp:
                    return "PublishingProtocolCardSftp";

                case WebPublishingProtocolType.FileCopy:
                    return "PublishingProtocolCardFileCopy";

                case WebPublishingProtocolType.ProducerHosting:
                    return "PublishingProtocolCardProducerHosting";

                default:
                    throw new ArgumentOutOfRangeException(nameof(protocol), protocol, null);
            }
        }

        /// <summary>
        /// Maps the page to a step number from 1 to 4. The testing and result pages count as 3 or
        /// 4, depending on the advanced step. Example: on Testing, started from Basic, the current
        /// step is 3, so step 2 is reached, step 3 is current and step 4 is plain.
        /// </summary>
        private string GetStepperItemCssClass(int stepIndex)
        {
            int currentStepIndex = Model.CurrentPage switch
            {
                ConfigurePublishingWizardPage.ProtocolSelection => 1,
                ConfigurePublishingWizardPage.BasicConfiguration => 2,
                ConfigurePublishingWizardPage.AdvancedConfiguration => 3,
                ConfigurePublishingWizardPage.Testing or ConfigurePublishingWizardPage.FinishedSuccess or ConfigurePublishingWizardPage.FinishedError => ShowAdvancedStepInStepper ? 4 : 3,
                _ => 1
            };

            if (currentStepIndex == stepIndex)
            {
                return "publishing-config__step-item publishing-config__step-item--current";
            }

            if (stepIndex > currentStepIndex)
            {
                return "publishing-config__step-item";
            }

            return "publishing-config__step-item publishing-config__step-item--reached";
        }

        /// <summary>
        /// Clears all messages first so that stale errors do not survive. Uses &amp;= so every
        /// check runs and every message is collected, instead of stopping at the first failure.
        /// </summary>
        private bool ValidateConfigurationForTesting()
        {
            this.clearValidationMessages();

            bool success = this.ValidateBasicConfiguration();

            if (Model.CurrentPage == ConfigurePublishingWizardPage.AdvancedConfiguration)
            {
                success &= this.ValidateAdvancedConfiguration();
            }

            this.showValidationSummary = !success;

            // Tells the form's validation components to re-read the message store.
            this.editContext?.NotifyValidationStateChanged();

            return success;
        }

        private bool ValidateBasicConfiguration()
        {
            bool success = true;

            // ProducerHosting checks only its proxy fields, and only when its proxy is enabled. It
            // returns before any address or server checks.
            if (this.IsProducerHosting)
            {
                if (Model.ProducerHostingUseProxy)
                {
                    success &= this.requireText(() => Model.ProducerHostingProxyName, "Bitte einen Proxy-Server angeben.");
                    success &= this.requirePositiveNumber(() => Model.ProducerHostingProxyPort, Model.ProducerHostingProxyPort, "Bitte einen gültigen Proxy-Port angeben.");
                }

                return success;
            }

            success &= this.requireText(() => Model.WwwAddressInput, "Bitte eine Web-Adresse angeben.");

            // The format check runs only when text was entered, so a blank address gets just the
            // required-field message.
            if (!String.IsNullOrWhiteSpace(Model.WwwAddressInput) && !WwwHelper.IsValidEnteredWwwAddress(Model.WwwAddressInput.Trim()))
            {
                this.addValidationMessage(() => Model.WwwAddressInput, "Bitte eine gültige Web-Adresse angeben.");
                success = false;
            }

            success &= this.requireText(() => Model.ServerFolder, this.IsFileCopy ? "Bitte einen Zielordner angeben." : "Bitte einen Serverordner angeben.");

            // FileCopy needs only the address and the target folder, so the server name checks are
            // skipped.
            if (this.IsFileCopy)
            {
                return success;
            }

            success &= this.requireText(() => Model.ServerName, "Bitte einen Servernamen angeben.");

            if (!String.IsNullOrWhiteSpace(Model.ServerName))
            {
                // The port hint takes precedence. The format check runs only when there is no
                // hint, so a server name gets at most one message beyond the required-field check.
                string? serverNamePortHint = TryGetServerNamePortHint(Model.ServerName);

                if (serverNamePortHint != null)
                {
                    this.addValidationMessage(() => Model.ServerName, serverNamePortHint);
                    success = false;
                }
                else if (!WwwHelper.IsValidEnteredFtpAddress(Model.ServerName.Trim()))
                {
                    this.addValidationMessage(() => Model.ServerName, "Bitte einen gültigen Servernamen angeben.");
                    success = false;
                }
            }

            return success;
        }

        private bool ValidateAdvancedConfiguration()
        {
            bool success = true;

            // The port is validated only on the advanced page, since this method runs only there.
            success &= this.requirePositiveNumber(() => Model.Port, Model.Port, "Bitte einen gültigen Port angeben.");

            if (Model.UseProxy)
            {
                // Turning the proxy on while the type is still NoProxy counts as a missing
                // selection.
                if (Model.ProxyType == ProxyType.NoProxy)
                {
                    this.addValidationMessage(() => Model.ProxyType, "Bitte einen Proxy-Typ auswählen.");
                    success = false;
                }

                success &= this.requireText(() => Model.ProxyName, "Bitte einen Proxy-Server angeben.");
                success &= this.requirePositiveNumber(() => Model.ProxyPort, Model.ProxyPort, "Bitte einen gültigen Proxy-Port angeben.");
            }

            if (this.IsFtps)
            {
                // The TLS version is treated as a flag set, normalized first. An empty set means
                // no version was chosen.
                TlsVersion normalizedTlsVersion = normalizeTlsVersion(Model.TlsVersion);

                if (normalizedTlsVersion == TlsVersion.None)
                {
                    this.addValidationMessage(() => Model.TlsVersion, "Bitte mindestens eine TLS-Version auswählen.");
                    success = false;
                }

                // If the normalized set includes the SSL 3.0 bit, that deprecated version must be
                // allowed explicitly.
                if (((int)normalizedTlsVersion & (int)TlsVersion.SSL30) != 0 && !Model.AllowDeprecatedSslVersions)
                {
                    this.addValidationMessage(() => Model.AllowDeprecatedSslVersions, "SSL 3.0 muss ausdrücklich zugelassen werden.");
                    success = false;
                }

                if (Model.UseFtpsCertificate)
                {
                    success &= this.requireText(() => Model.FtpsKeyFilePath, "Bitte eine Zertifikatsdatei auswählen.");
                    success &= this.requireText(() => Model.FtpsKeyFilePassphrase, "Bitte eine Passphrase für das Zertifikat eingeben.");

                    if (!String.IsNullOrWhiteSpace(Model.FtpsKeyFilePath))
                    {
                        // A relative key path is resolved against the project through
                        // CompletePaths before the file is checked on disk.
                        string fullTlsKeyPath = this.Project.CompletePaths(Model.FtpsKeyFilePath.Trim());

                        if (!File.Exists(fullTlsKeyPath))
                        {
                            this.addValidationMessage(() => Model.FtpsKeyFilePath, "Die Zertifikatsdatei wurde nicht gefunden.");
                            success = false;
                        }
                    }
                }
            }

            if (this.IsSftp && Model.UseSftpPrivateKey)
            {
                // Imported key bytes satisfy the requirement on their own. An empty array counts
                // as no import, so a key file path is then required and must exist.
                bool hasImportedKeyFileContent = Model.SftpImportedKeyFileContent is { Length: > 0 };

                if (!hasImportedKeyFileContent)
                {
                    success &= this.requireText(() => Model.SftpKeyFilePath, "Bitte eine Schlüsseldatei auswählen oder importieren.");

                    if (!String.IsNullOrWhiteSpace(Model.SftpKeyFilePath))
                    {
                        string fullKeyPath = this.Project.CompletePaths(Model.SftpKeyFilePath.Trim());

                        if (!File.Exists(fullKeyPath))
                        {
                            this.addValidationMessage(() => Model.SftpKeyFilePath, "Die Schlüsseldatei wurde nicht gefunden.");
                            success = false;
                        }
                    }
                }
            }

            return success;
        }
    }
}
