/*
 * Provides publish-target settings helpers and four project-changing automation operations:
 * publishing the website, running an Active Directory import, running cleanup/prepare, and
 * compacting the project database. Each public operation first refuses to run unless its explicit
 * confirmation flag is true. It then opens the project read-write through OpenProject or
 * OpenProjectAsync and does its work inside the callback. Finally it builds a result from
 * discovery metadata, an AutomationMutationInfo, project info and an operation-specific info
 * record. The private helpers write chosen values onto a WebPublishingServer, recording touched
 * field names in a shared changedFields collection, or turn server settings into read-only info
 * records.
 */
using System.IO.Compression;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Rendering.Supplemental;
using NorvoFen.RuntimeBusinessLogic.Publishing;
using NorvoFen.RuntimeBusinessLogic.BuildPublish;
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Build;
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Publish;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Searching;
using ProjectSettingsNS = NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;
using PublishNS = NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using SyvaZa.Runtime.Protocols;
using Zeta.VoyagerLibrary.Core.Queries;
using Zeta.VoyagerLibrary.Core.SQLite;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// Switches a server to producer hosting by resetting the generic FTP fields and SFTP settings
    /// to fixed values, then filling the hosting block from the optional arguments. The same
    /// userName argument feeds both ServerName and ProducerHostingSettings.UserName, so the two
    /// stay equal when it is provided. Every helper call receives changedFields, so the caller can
    /// learn which fields were touched.
    /// </summary>
    private static void ApplyProducerHostingPublishingSettings(
        PublishNS.WebPublishingServer server,
        ICollection<string> changedFields,
        string? userName,
        string? password,
        string? desiredSubdomain,
        bool? expect100Continue)
    {
        SetIfChanged(changedFields, "ServerFolder", () => server.ServerFolder, value => server.ServerFolder = value, string.Empty);
        SetStringIfProvided(changedFields, "ServerName", () => server.ServerName, value => server.ServerName = value, userName, true);
        SetIfChanged(changedFields, "Port", () => server.Port, value => server.Port = value, 0);
        SetIfChanged(changedFields, "UseProxy", () => server.UseProxy, value => server.UseProxy = value, false);
        SetIfChanged(changedFields, "ProxyType", () => server.ProxyType, value => server.ProxyType = value, SyvaZa.Runtime.Proxy.ProxyType.NONE);
        // SFTP-only settings are reset here as well, so a server that was previously SFTP does not
        // keep those values after switching to producer hosting.
        ClearSftpSettings(server, changedFields);

        // Held in a local so the getter and setter lambdas below all refer to the same settings
        // object.
        var hostingSettings = server.ProducerHostingSettings;
        SetStringIfProvided(changedFields, "ProducerHostingSettings.UserName", () => hostingSettings.UserName, value => hostingSettings.UserName = value, userName, true);
        SetStringIfProvided(changedFields, "ProducerHostingSettings.Password", () => hostingSettings.Password, value => hostingSettings.Password = value, password, false);
        SetStringIfProvided(changedFields, "ProducerHostingSettings.DesiredSubdomain", () => hostingSettings.DesiredSubdomain, value => hostingSettings.DesiredSubdomain = value, desiredSubdomain, true);
        SetNullableIfProvided(changedFields, "ProducerHostingSettings.Expect100Continue", () => hostingSettings.Expect100Continue, value => hostingSettings.Expect100Continue = value, expect100Continue);
        // The hosting proxy is cleared on every call, regardless of the arguments, and this is not
        // recorded in changedFields.
        hostingSettings.SetProxySettings(null);
    }

    /// <summary>
    /// Resets the SFTP-specific state to fixed values: SSH settings removed, SFTP v4 not disabled,
    /// close errors ignored, and the create-time workaround off.
    /// </summary>
    private static void ClearSftpSettings(PublishNS.WebPublishingServer server, ICollection<string> changedFields)
    {
        // The SSH settings are nulled and the "SftpSshSettings" name is added to changedFields
        // only when a value was present, so a server that already has none reports no change for
        // this field.
        if (server.SftpSshSettings != null!)
        {
            server.SftpSshSettings = null!;
            changedFields.Add("SftpSshSettings");
        }

        SetIfChanged(changedFields, "DisableSftp4", () => server.DisableSftp4, value => server.DisableSftp4 = value, false);
        SetIfChanged(changedFields, "IgnoreSftpCloseErrors", () => server.IgnoreSftpCloseErrors, value => server.IgnoreSftpCloseErrors = value, true);
        SetIfChanged(changedFields, "EnableRedundantCreateTimeWorkaround", () => server.EnableRedundantCreateTimeWorkaround, value => server.EnableRedundantCreateTimeWorkaround = value, false);
    }

    /// <summary>
    /// Validates the stored server for its protocol just before use and fills defaults where the
    /// protocol can do without a user-supplied value. A missing required value throws
    /// InvalidOperationException. Any protocol value not listed here throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    private static void EnsurePublishSettingsComplete(PublishNS.WebPublishingServer server)
    {
        switch (server.WebPublishingProtocol)
        {
            case PublishNS.WebPublishingProtocolType.Ftp:
            case PublishNS.WebPublishingProtocolType.Ftps:
            case PublishNS.WebPublishingProtocolType.Sftp:
                if (string.IsNullOrWhiteSpace(server.ServerName))
                {
                    throw new InvalidOperationException(
                        "Für FTP/FTPS/SFTP muss serverName angegeben oder bereits gespeichert sein.");
                }

                if (string.IsNullOrWhiteSpace(server.ServerFolder))
                {
                    // An empty or whitespace-only remote folder defaults to the root "/" and is
                    // not rejected. The assignment is made directly, so it is not recorded in any
                    // changedFields list.
                    server.ServerFolder = "/";
                }

                if (server.Port <= 0)
                {
                    // A throwaway list is passed, so this default port (for example 21 for FTP or
                    // 22 for SFTP when Port is 0 or negative) is applied without being reported as
                    // a changed field.
                    SetDefaultPortForProtocol(server, server.WebPublishingProtocol, new List<string>());
                }

                break;

            case PublishNS.WebPublishingProtocolType.FileCopy:
                // For FileCopy the folder is the copy target itself, so it cannot be defaulted and
                // must be present.
                if (string.IsNullOrWhiteSpace(server.ServerFolder))
                {
                    throw new InvalidOperationException(
                        "Für FileCopy muss serverFolder als lokaler oder UNC-Zielordner angegeben oder bereits gespeichert sein.");
                }

                break;

            case PublishNS.WebPublishingProtocolType.ProducerHosting:
                // Producer hosting is checked only for a hosting user name; ServerName and
                // ServerFolder are not required for this protocol.
                if (string.IsNullOrWhiteSpace(server.ProducerHostingSettings.UserName))
                {
                    throw new InvalidOperationException(
                        "Für ProducerHosting muss producerHostingUserName angegeben oder bereits gespeichert sein.");
                }

                break;

            default:
                throw new ArgumentOutOfRangeException(nameof(server.WebPublishingProtocol));
        }
    }

    /// <summary>
    /// Maps a protocol to its conventional port: 21 for FTP and FTPS, 22 for SFTP, and 0 for
    /// FileCopy and ProducerHosting, which use no port. An unknown protocol throws before the
    /// server is touched.
    /// </summary>
    private static void SetDefaultPortForProtocol(
        PublishNS.WebPublishingServer server,
        PublishNS.WebPublishingProtocolType protocol,
        ICollection<string> changedFields)
    {
        var defaultPort = protocol switch
        {
            PublishNS.WebPublishingProtocolType.Ftp => 21,
            PublishNS.WebPublishingProtocolType.Ftps => 21,
            PublishNS.WebPublishingProtocolType.Sftp => 22,
            PublishNS.WebPublishingProtocolType.FileCopy => 0,
            PublishNS.WebPublishingProtocolType.ProducerHosting => 0,
            _ => throw new ArgumentOutOfRangeException(nameof(protocol)),
        };
        SetIfChanged(changedFields, "Port", () => server.Port, value => server.Port = value, defaultPort);
    }

    /// <summary>
    /// Returns the drive or share root of a path, or an empty string for null or whitespace input.
    /// If the ZetaShortPaths helper throws, it falls back to Path.GetPathRoot; on Windows, for
    /// example, C:\Sites\a yields C:\. The result of that fallback is also turned into an empty
    /// string when it is null.
    /// </summary>
    private static string GetDriveOrShareOrEmpty(string? path)
    {
        if (string.IsNullOrWhiteSpace(path))
        {
            return string.Empty;
        }

        try
        {
            return ZetaShortPaths.ZspPathHelper.GetDriveOrShare(path);
        }
        catch
        {
            return Path.GetPathRoot(path) ?? string.Empty;
        }
    }

    /// <summary>
    /// Flattens the last server-requirements check into an info record. Outcome and origin become
    /// strings, or null when they were never set.
    /// </summary>
    private static PublishServerRequirementsCheckInfo ToPublishServerRequirementsCheckInfo(
        ProjectSettingsNS.WebProjectSettingsPublishing publishSettings)
    {
        return new PublishServerRequirementsCheckInfo(
            publishSettings.LastServerRequirementsCheckUtc,
            publishSettings.LastServerRequirementsCheckOutcome?.ToString(),
            publishSettings.LastServerRequirementsCheckOrigin?.ToString(),
            publishSettings.LastServerRequirementsCheckFingerprint);
    }

    /// <summary>
    /// Builds the externally reported view of a server. The password is reported only as a
    /// has-secret flag, never as its value. The TLS, SFTP and producer-hosting sub-records are
    /// filled only for the matching protocol and are null otherwise; an FTP server, for example,
    /// gets null for all three even if those objects hold data.
    /// </summary>
    private static PublishServerInfo ToPublishServerInfo(PublishNS.WebPublishingServer server)
    {
        return new PublishServerInfo(
            server.ID,
            server.ToString(),
            server.WebPublishingProtocol.ToString(),
            server.ServerName,
            server.ServerFolder,
            server.UserName,
            server.Domain,
            server.Port,
            server.PassiveMode.ToString(),
            server.UploadBlockStyle.ToString(),
            server.RequiresServerName,
            HasConfiguredSecret(server.Password),
            ToPublishProxyInfo(server),
            ToPublishTransferInfo(server),
            ToPublishAdvancedInfo(server),
            server.WebPublishingProtocol == PublishNS.WebPublishingProtocolType.Ftps
                ? ToPublishFtpTlsSettingsInfo(server.TlsSettings)
                : null,
            server.WebPublishingProtocol == PublishNS.WebPublishingProtocolType.Sftp
                ? ToPublishSftpSshSettingsInfo(server.SftpSshSettings)
                : null,
            server.WebPublishingProtocol == PublishNS.WebPublishingProtocolType.ProducerHosting
                ? ToPublishProducerHostingSettingsInfo(server.ProducerHostingSettings)
                : null);
    }

    /// <summary>
    /// The proxy password is reduced to a presence flag in the same way as the server password.
    /// </summary>
    private static PublishProxyInfo ToPublishProxyInfo(PublishNS.WebPublishingServer server)
    {
        return new PublishProxyInfo(
            server.UseProxy,
            server.ProxyType.ToString(),
            server.ProxyName,
            server.ProxyPort,
            server.ProxyUserName,
            HasConfiguredSecret(server.ProxyPassword));
    }

    private static PublishTransferInfo ToPublishTransferInfo(PublishNS.WebPublishingServer server)
    {
        return new PublishTransferInfo(
            server.MaxTransferRate,
            server.UseCompression,
            server.DisableSftp4,
            server.IgnoreSftpCloseErrors,
            server.EnableRedundantCreateTimeWorkaround);
    }

    private static PublishAdvancedInfo ToPublishAdvancedInfo(PublishNS.WebPublishingServer server)
    {
        return new PublishAdvancedInfo(
            server.EnableImproperDataCloseWorkaround,
            server.IgnorePassiveModeAddress,
            server.ExtendedPassiveMode,
            server.ConnectPassiveLater,
            server.ForceExtendedDataChannelCommand,
            server.PauseBeforeUploadClose,
            server.EnableBrokenShutdownWorkaround,
            server.AlternativeDirectoryDetection);
    }

    private static PublishFtpTlsSettingsInfo ToPublishFtpTlsSettingsInfo(PublishNS.FtpTlsSettingsExt settings)
    {
        return new PublishFtpTlsSettingsInfo(
            settings.SecurityType.ToString(),
            settings.AllowedCipherSuite.ToString(),
            settings.TlsVersion.ToString(),
            settings.KeyFilePath,
            settings.IgnoreCertificateErrors,
            settings.AllowDeprecatedSslVersions);
    }

    /// <summary>
    /// The key file content itself is not reported; only whether it is non-empty.
    /// </summary>
    private static PublishSftpSshSettingsInfo ToPublishSftpSshSettingsInfo(PublishNS.SftpSshSettingsExt settings)
    {
        return new PublishSftpSshSettingsInfo(
            settings.KeyFilePath,
            settings.KeyFileContentName,
            settings.KeyFileContent is { Length: > 0 },
            settings.DefaultHostKeyAlgorithm.ToString());
    }

    /// <summary>
    /// The web proxy is reported as a presence flag, and the password as a has-secret flag.
    /// </summary>
    private static PublishProducerHostingSettingsInfo ToPublishProducerHostingSettingsInfo(
        PublishNS.ProducerHostingSettingsExt settings)
    {
        return new PublishProducerHostingSettingsInfo(
            settings.UserName,
            settings.DesiredSubdomain,
            settings.Expect100Continue,
            settings.WebProxy != null,
            HasConfiguredSecret(settings.Password));
    }

    /// <summary>
    /// Only null or an empty string counts as unset; a whitespace-only value such as " " is
    /// reported as configured.
    /// </summary>
    private static bool HasConfiguredSecret(string? secret)
    {
        return !string.IsNullOrEmpty(secret);
    }


    /// <summary>
    /// Uploads or copies the project's existing output to the stored publish target without
    /// building it first. The guard runs before the project is opened. Inside the callback the
    /// target is checked, the mode and flavor are parsed, and publish parameters are prepared. The
    /// engine then runs on a clone of the server. Engine failures other than cancellation are
    /// captured into the result rather than thrown, so a failed publish still returns a full result
    /// whose success flags are false.
    /// </summary>
    public async Task<PublishWebsiteResult> PublishWebsite(
        string projectPath,
        string mode = "modified",
        string outputFlavor = "Output",
        bool confirmPublishUpload = false,
        IProgress<ModelContextProtocol.ProgressNotificationValue>? progress = null,
        CancellationToken cancellationToken = default)
    {
        if (!confirmPublishUpload)
        {
            throw new InvalidOperationException(
                "Das Veröffentlichen lädt Dateien auf das konfigurierte Publish-Ziel hoch oder kopiert sie dorthin. Setzen Sie confirmPublishUpload=true, wenn dieser Upload gewünscht ist.");
        }

        // A 0% progress notice is sent before the project is opened, so clients see activity
        // during a possibly slow open.
        progress?.Report(new ModelContextProtocol.ProgressNotificationValue
        {
            Progress = 0,
            Message = "Publish: Projekt wird geöffnet.",
        });
        return await OpenProjectAsync(projectPath, ReadOnlyMode.ReadWrite, true, async (project, resolvedProjectPath) =>
        {
            var server = project.SettingsPublishing.PublishingServer;
            // A missing or empty publishing server ends the call before any parsing or engine work
            // is done.
            if (server == null! || server.IsEmpty)
            {
                throw new InvalidOperationException(
                    "Es ist keine Publishing-Konfiguration vorhanden. Rufen Sie zuerst zp_publish_settings_update auf.");
            }

            var publishMode = ParseBuildMode(mode, nameof(mode));
            var parsedOutputFlavor = ParseOutputFlavor(outputFlavor, nameof(outputFlavor));
            var storeInformation = new StoreInformation(parsedOutputFlavor);

            var publishInfo = new PublishParameterInfo(project, storeInformation);
            // In the All mode the parameters are configured for a full republish; every other
            // parsed mode uses the normal publish configuration, which the default "modified"
            // selects.
            if (publishMode == AutomationBuildMode.All)
            {
                publishInfo.AutoConfigureForRepublish(ListFillMode.Fast);
            }
            else
            {
                publishInfo.AutoConfigureForPublish(ListFillMode.Fast);
            }

            // These job counts are captured before processing and reported as the planned page and
            // non-page job totals. The processed count is read later from the log.
            var pageJobCount = publishInfo.PageJobsToCopy.Count;
            var nonPageJobCount = publishInfo.NonPageJobsToCopy.Count;
            const string operation = "Publish";
            var publishLog = new AutomationBuildLogTarget(progress, cancellationToken, operation);

            var started = DateTime.UtcNow;
            var stopwatch = System.Diagnostics.Stopwatch.StartNew();
            Exception? publishException = null;
            // The engine, and later the result's server info, use this clone made with the project
            // rather than the stored server instance.
            var serverForPublish = server.Clone(project);

            try
            {
                // Cancellation is checked once more just before the engine is created, so a
                // request cancelled during preparation never starts uploading.
                cancellationToken.ThrowIfCancellationRequested();
                await using var publishManager = new PublishEngineManager(
                    project,
                    publishLog,
                    null,
                    serverForPublish);
                await publishManager.ProcessAsync(publishInfo, cancellationToken)
                    .ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                // Cancellation is rethrown and not turned into a failed result. In that case the
                // finally block still stops the timer and flushes dynamic settings.
                throw;
            }
            catch (Exception ex)
            {
                publishException = ex;
                // The exception is both kept for the result fields and written into the log, so it
                // also appears in the error count and the log excerpt.
                publishLog.AddException(ex);
            }
            finally
            {
                stopwatch.Stop();
                // Dynamic settings are flushed after every attempt, whether it succeeded, failed
                // or was cancelled, so state written during the publish is persisted.
                project.SettingsDynamic.Flush(false);
            }

            var finished = DateTime.UtcNow;
            var limitations = new List<string>
            {
                "Dieses Tool führt einen echten Upload/Kopiervorgang auf das konfigurierte Publish-Ziel aus. Es baut die Website-Ausgabe nicht automatisch neu.",
            };
            // A failure adds a warning that the remote target may be partly changed, because an
            // upload can stop midway.
            if (publishException != null)
            {
                limitations.Add("Der Publish-Vorgang meldete einen Fehler; das Ziel kann teilweise geändert worden sein.");
            }

            return new PublishWebsiteResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_publish_website",
                    "The configured publish destination was processed synchronously with the runtime publish engine. This tool does not build output before publishing. For real/larger projects, UNC/SMB project paths, or clients with short tool timeouts, prefer zp_publish_website_start and poll zp_automation_job_get.",
                    new[]
                        {
                            publishException == null
                                ? "Publish succeeded; inspect processed_item_count and log_excerpt for details."
                                : "Inspect error_message and error_detail, then fix output or publish settings before retrying; use zp_publish_website_start for the retry if the upload may run long.",
                            "Call zp_build_website before this tool when local output should be current.",
                            "Call zp_publish_connection_test before this tool when connectivity should be validated first.",
                            "Use zp_publish_website_start instead when the upload/copy operation may run long; its final result is returned later via zp_automation_job_get in the same shape.",
                            "A client-side timeout does not prove the runtime operation stopped; do not blindly retry publishes because the remote target may already be partially changed.",
                        },
                    new[]
                        {
                            "zp_publish_website_start",
                            "zp_automation_job_get",
                            "zp_build_website",
                            "zp_publish_connection_test",
                            "zp_publish_settings_get",
                            "zp_project_info",
                            "zp_usage_guide",
                        },
                    new[]
                        {
                            "Requires confirmPublishUpload=true because it writes to the configured publish destination.",
                            "Does not run a local build; it publishes the existing output and file-operation jobs.",
                            "Synchronous calls can still hit MCP client request timeouts; the background job pendant avoids that by returning a job_id immediately.",
                            "Publish progress can have long quiet preparation phases for file-operation jobs, remote comparison, connection setup, transfer setup, or finalization.",
                            "Progress counters are phase-based approximations; totals may change or be exceeded, and final processed_item_count is authoritative.",
                            "Failed publishes may have partial remote side effects depending on the protocol.",
                        },
                    false),
                new AutomationMutationInfo(
                    "publish_website",
                    publishException == null,
                    new[] { "PublishTarget" },
                    limitations),
                BuildProjectInfo(project, resolvedProjectPath),
                true,
                ToPublishServerInfo(serverForPublish),
                new PublishWebsiteInfo(
                    publishException == null,
                    publishMode.ToString(),
                    parsedOutputFlavor.ToString(),
                    started,
                    finished,
                    stopwatch.ElapsedMilliseconds,
                    serverForPublish.WebPublishingProtocol.ToString(),
                    serverForPublish.ServerFolder,
                    pageJobCount,
                    nonPageJobCount,
                    publishLog.ProcessedPageCount,
                    publishLog.WarningCount,
                    publishLog.ErrorCount,
                    publishLog.ProgressText,
                    publishLog.GetExcerpt(),
                    publishException?.GetType().FullName,
                    publishException?.Message,
                    publishException?.ToString()),
                CreateBackgroundJobAlternative(
                    "zp_publish_website_start",
                    "Start the same publish as a process-local background job and poll zp_automation_job_get until status is final."));
        }).ConfigureAwait(false);
    }

    /// <summary>
    /// Runs the Active Directory import through UserManager, either for all configurations or for
    /// one, and saves the user store on success. This method is synchronous, unlike PublishWebsite.
    /// Any exception from the import or the save, including a cancellation, is captured into the
    /// result rather than thrown. Only an unknown configuration id or missing user management
    /// throws.
    /// </summary>
    public UserManagementActiveDirectoryImportRunResult RunUserManagementActiveDirectoryImport(
        string projectPath,
        string configurationUniqueId,
        bool confirmActiveDirectoryImport,
        IProgress<ModelContextProtocol.ProgressNotificationValue>? progress = null,
        CancellationToken cancellationToken = default)
    {
        if (!confirmActiveDirectoryImport)
        {
            throw new InvalidOperationException(
                "Active-Directory-Import verändert Benutzer, Gruppen und Mitgliedschaften. Setzen Sie confirmActiveDirectoryImport=true.");
        }

        return OpenProject(projectPath, ReadOnlyMode.ReadWrite, true, (project, resolvedProjectPath) =>
        {
            var users = project.UserManagementRuntime?.Users;
            if (users == null!)
            {
                throw new InvalidOperationException("Benutzerverwaltung ist für dieses Projekt nicht initialisiert.");
            }

            ActiveDirectoryConfigurationInfo? configuration;
            // The id is compared ordinally with the select-all value, so a different casing is not
            // treated as "all" and goes through the single-configuration lookup instead.
            if (string.Equals(configurationUniqueId, UserManagementQueryService.SelectAllActiveDirectoryConfigurationsValue, StringComparison.Ordinal))
            {
                // A null configuration means "import all" for the rest of this method. It selects
                // ImportActiveDirectory and makes the reported active flag false.
                configuration = null;
            }
            else
            {
                configuration = TryResolveUserManagementActiveDirectoryConfiguration(users, configurationUniqueId);
                if (configuration == null)
                {
                    throw new KeyNotFoundException(
                        $"Kein Active-Directory-Abgleich mit UniqueId '{configurationUniqueId}' gefunden.");
                }
            }

            const string operation = "Active-Directory-Import";
            var log = new AutomationBuildLogTarget(progress, cancellationToken, operation);
            var started = DateTime.UtcNow;
            var stopwatch = System.Diagnostics.Stopwatch.StartNew();
            // The build log target serves as the UserManager's output, so import messages feed the
            // warning and error counters and the excerpt. Transformations are turned off for this
            // run.
            var userManager = new UserManager(users)
            {
                Rendergui = log,
                ApplyTransformations = false,
            };

            Exception? importException = null;
            try
            {
                if (configuration == null)
                {
                    // The log passed here is the same object just assigned to Rendergui.
                    userManager.ImportActiveDirectory(userManager.Rendergui);
                }
                else
                {
                    userManager.ImportActiveDirectoryForConfiguration(
                        configuration.UniqueId,
                        userManager.Rendergui);
                }

                // Changes are saved only when the import itself did not throw. If the import
                // fails, SaveChanges is skipped, though the in-memory users object may already
                // hold partial changes.
                users.SaveChanges();
            }
            catch (Exception ex)
            {
                importException = ex;
                log.AddException(ex);
            }
            finally
            {
                stopwatch.Stop();
            }

            var finished = DateTime.UtcNow;
            var limitations = new List<string>
            {
                "Dieser Import liest das konfigurierte Active-Directory und kann Benutzer, Gruppen sowie Mitgliedschaften im lokalen Projekt verändern.",
                "Passwortfelder und Zugangsdaten werden in MCP-Ergebnissen nicht ausgegeben.",
            };
            if (importException != null)
            {
                limitations.Add("Der Import meldete einen Fehler; das lokale Projekt kann teilweise geändert worden sein.");
            }

            return new UserManagementActiveDirectoryImportRunResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_user_management_active_directory_import",
                    "The local user management was synchronized with the configured Active Directory by the same UserManager method used by Producer.exe.",
                    new[]
                    {
                        importException == null
                            ? "Import succeeded; inspect processed_item_count, error_count, and log_excerpt for details."
                            : "Inspect error_message and error_detail, then fix AD reachability, credentials, or configuration before retrying.",
                        "Call zp_user_management_users_list and zp_user_management_usergroups_list afterwards to inspect the imported data.",
                    },
                    new[]
                    {
                        "zp_user_management_users_list",
                        "zp_user_management_usergroups_list",
                        "zp_user_management_authentication_info_get",
                        "zp_internal_lists_get",
                        "zp_usage_guide",
                    },
                    new[]
                    {
                        "Requires confirmActiveDirectoryImport=true.",
                        "Use configuration id 'all' to run the global import action, or a concrete configuration UniqueId to import one AD configuration.",
                        "This tool does not print AD passwords or credentials and does not expose Windows cloud upload password values.",
                    },
                    false),
                new AutomationMutationInfo(
                    "user_management_active_directory_import",
                    importException == null,
                    new[] { "UserManagement", "UsersOrGroups", "ActiveDirectoryImportStamp" },
                    limitations),
                BuildProjectInfo(project, resolvedProjectPath),
                new UserManagementActiveDirectoryImportRunInfo(
                    importException == null,
                    configuration == null
                        ? UserManagementQueryService.SelectAllActiveDirectoryConfigurationsValue
                        : configuration.UniqueId,
                    configuration == null ? false : IsUserManagementActiveDirectoryConfigurationActive(configuration),
                    started,
                    finished,
                    stopwatch.ElapsedMilliseconds,
                    0,
                    log.ProcessedPageCount,
                    log.WarningCount,
                    log.ErrorCount,
                    log.GetExcerpt(),
                    importException?.GetType().FullName,
                    importException?.Message,
                    importException?.ToString()));
        });
    }

    /// <summary>
    /// Runs the cleanup/prepare step, which refreshes stored page keywords, through
    /// RunCleanupPrepare and wraps its info in a result. The limitations list is created empty and
    /// handed to RunCleanupPrepare before being placed in the mutation info, so notes added there
    /// appear in the result.
    /// </summary>
    public ProjectCleanupPrepareResult CleanupAndPrepareProject(
        string projectPath,
        bool confirmCleanupAndPrepare,
        IProgress<ModelContextProtocol.ProgressNotificationValue>? progress = null,
        CancellationToken cancellationToken = default)
    {
        if (!confirmCleanupAndPrepare)
        {
            throw new InvalidOperationException(
                "Cleanup/Prepare aktualisiert gespeicherte Seitenschlüsselwörter. Setzen Sie confirmCleanupAndPrepare=true.");
        }

        return OpenProject(projectPath, ReadOnlyMode.ReadWrite, true, (project, resolvedProjectPath) =>
        {
            var limitations = new List<string>();
            var info = RunCleanupPrepare(project, progress, cancellationToken, limitations);

            return new ProjectCleanupPrepareResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_project_cleanup_prepare",
                    "Runs the Scheduler cleanup-and-prepare maintenance step by refreshing stored page keywords for all project pages.",
                    new[]
                    {
                        "Call zp_build_website if generated output should reflect refreshed keyword metadata.",
                        "Call zp_pages_list when page counts or IDs should be inspected afterwards.",
                    },
                    new[]
                    {
                        "zp_pages_list",
                        "zp_build_website",
                        "zp_internal_lists_get",
                        "zp_usage_guide",
                    },
                    new[]
                    {
                        "Requires confirmCleanupAndPrepare=true.",
                        "This mirrors the current Scheduler cleanup-and-prepare task; it refreshes page keywords and does not build, publish, upload, compact, or repair dependencies.",
                    },
                    false),
                new AutomationMutationInfo(
                    "cleanup_and_prepare_project",
                    info.KeywordUpdateAttemptCount > 0,
                    info.KeywordUpdateAttemptCount > 0 ? new[] { "PageKeywords" } : Array.Empty<string>(),
                    limitations),
                BuildProjectInfo(project, resolvedProjectPath),
                info);
        });
    }

    /// <summary>
    /// Calls the database compact hook and decides whether anything changed by comparing the
    /// database state read before and after the call. Unlike the other operations there is no
    /// progress reporting or cancellation. An exception from the compact call is not caught and
    /// propagates out of this method.
    /// </summary>
    public ProjectDatabaseMaintenanceResult CompactProjectDatabase(
        string projectPath,
        bool confirmCompactDatabase)
    {
        if (!confirmCompactDatabase)
        {
            throw new InvalidOperationException(
                "Datenbank-Compact kann die lokale Datenbankdatei verändern. Setzen Sie confirmCompactDatabase=true.");
        }

        return OpenProject(projectPath, ReadOnlyMode.ReadWrite, true, (project, resolvedProjectPath) =>
        {
            var limitations = new List<string>();
            var startedUtc = DateTime.UtcNow;

            var beforeState = CreateDatabaseStateInfo(project);
            // When DatabaseInformation is null the compact call is skipped silently. The before
            // and after states are then read from the same unchanged database.
            project.DatabaseInformation?.CompactDatabase(false);
            var afterState = CreateDatabaseStateInfo(project);
            var finishedUtc = DateTime.UtcNow;
            // This is true whenever execution gets here, because a throwing compact call would
            // already have left the method.
            var compactCallsCompleted = true;
            // Change is judged by file size alone. For example, 10485760 bytes before and after
            // counts as unchanged even if the file content was rewritten, and the limitation below
            // is added.
            var databaseStateChanged =
                beforeState.DatabaseFileSizeBytes != afterState.DatabaseFileSizeBytes;

            if (!databaseStateChanged)
            {
                limitations.Add("Der aktuelle Runtime-Compact-Pfad hat keine erkennbare Datenbankdateigröße geändert; für SQL Server und die aktuelle SQL-CE-Implementierung ist das erwartbar.");
            }

            return new ProjectDatabaseMaintenanceResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_project_database_compact",
                    "Runs the same database compact hook used by GUI/Scheduler command-line maintenance.",
                    new[]
                    {
                        "Inspect database.before/after to see whether a local database file changed.",
                        "Call zp_project_info to continue with normal project inspection.",
                    },
                    new[]
                    {
                        "zp_project_info",
                        "zp_project_backup_create",
                        "zp_error_diagnose",
                        "zp_usage_guide",
                    },
                    new[]
                    {
                        "Requires confirmCompactDatabase=true.",
                        "The current Runtime implementations for SQL Server and SQL CE do not perform a visible compact operation; the tool still exposes the Scheduler-compatible hook and reports before/after file state.",
                        "Does not build, publish, upload, convert databases, or create backups.",
                    },
                    false),
                new AutomationMutationInfo(
                    "compact_project_database",
                    databaseStateChanged,
                    databaseStateChanged ? new[] { "DatabaseFile" } : Array.Empty<string>(),
                    limitations),
                BuildProjectInfo(project, resolvedProjectPath),
                null,
                new ProjectDatabaseMaintenanceInfo(
                    "compact_project_database",
                    startedUtc,
                    finishedUtc,
                    beforeState,
                    afterState,
                    compactCallsCompleted,
                    false,
                    false,
                    false,
                    databaseStateChanged
                        ? "Datenbank-Compact wurde ausgeführt und die Datenbankdateigröße hat sich geändert."
                        : "Datenbank-Compact wurde ausgeführt; es wurde keine Dateigrößenänderung erkannt."));
        });
    }
}
