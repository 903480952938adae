/*
 * Compares planned publish jobs against a file-copy destination folder, checks whether a project
 * looks ready to publish, and reads and writes its publishing server settings. The diff helpers
 * share one FileCopyDestinationDiffCounters instance and one item collection: CompareCopyFile and
 * AddDeleteDiffItem classify a job, update the counters and pass an item to AddDiffItem, which
 * caps the list and flags truncation. Paths go from an absolute source path through
 * GetRemoteRelativePath to a slash-separated relative path, then through
 * CombineFileCopyDestinationPath onto a normalized destination root. CheckPublishPreflight builds
 * on GetPublishSettings and ValidateShop and merges what they find into one issue list.
 * UpdatePublishSettings edits a server object, writes it with a dedicated XML store step and then
 * flushes the dynamic settings.
 */
using System.Collections;
using System.ComponentModel;
using System.IO.Compression;
using System.Text.Json;
using System.Xml;
using Microsoft.Extensions.Configuration;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBusinessLogic.Publishing;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using ZetaShortPaths;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// Classifies one source file of a copy job as missing, different or same at the destination. A
    /// file counts as scanned even when it produces no item, so ScannedFileCount measures work
    /// done. Once that count reaches maxFilesToScan, further calls only set ScanTruncated. Example:
    /// with maxFilesToScan 500, the 501st call returns at once and touches no other counter.
    /// </summary>
    private static void CompareCopyFile(
        DirectoryInfo outputFolder,
        string destinationRoot,
        PublishDryRunJobEnvelope job,
        string sourceFilePath,
        int maxItems,
        int maxFilesToScan,
        FileCopyDestinationDiffCounters counters,
        ICollection<PublishFileCopyDestinationDiffItemInfo> items)
    {
        if (counters.ScannedFileCount >= maxFilesToScan)
        {
            counters.ScanTruncated = true;
            return;
        }

        counters.ScannedFileCount += 1;
        counters.PlannedCopyFileCount += 1;

        // The relative path links source and destination. Example: output folder C:\out and source
        // C:\out\img\a.png give img/a.png, which is then placed under the destination root. A null
        // destination path falls through to the missing case.
        var relativePath = GetRemoteRelativePath(outputFolder, sourceFilePath);
        var destinationPath = CombineFileCopyDestinationPath(destinationRoot, relativePath);
        var sourceFile = new FileInfo(sourceFilePath);
        var destinationFile = destinationPath is null ? null : new FileInfo(destinationPath);
        var destinationExists = destinationFile is not null && destinationFile.Exists;

        var status = "copy_same";
        string? message = null;

        // The checks run in this order. A missing file therefore never reaches the length test,
        // and a length mismatch is reported as such even when the timestamps also differ.
        if (!destinationExists)
        {
            status = "copy_missing";
            message = "Die Datei fehlt im FileCopy-Ziel.";
            counters.CopyMissingCount += 1;
        }
        else if (sourceFile.Length != destinationFile!.Length)
        {
            status = "copy_different";
            message = "Die Dateigröße unterscheidet sich.";
            counters.CopyDifferentCount += 1;
        }
        else if (Math.Abs((sourceFile.LastWriteTimeUtc - destinationFile.LastWriteTimeUtc).TotalSeconds) > 2)
        {
            status = "copy_different";
            message = "Die Änderungszeit unterscheidet sich.";
            counters.CopyDifferentCount += 1;
        }
        else
        {
            counters.CopySameCount += 1;
        }

        // same-Dateien nicht jeder einzeln ausgeben; missing/different sind hier relevant.
        if (status != "copy_same" || items.Count < maxItems / 2)
        {
            // Same files get in only while the list holds fewer than half of maxItems, which keeps
            // the other half free for missing and different entries. Example: with maxItems 100,
            // same items stop once 50 items exist, but missing or different items can still fill
            // the list up to 100.
            AddDiffItem(items, counters, maxItems, new PublishFileCopyDestinationDiffItemInfo(
                Status: status,
                OperationType: job.OperationType,
                RelativePath: relativePath,
                SourcePath: sourceFile.FullName,
                DestinationPath: destinationPath,
                SourceLength: sourceFile.Length,
                DestinationLength: destinationExists ? destinationFile!.Length : null,
                SourceLastWriteTimeUtc: sourceFile.LastWriteTimeUtc,
                DestinationLastWriteTimeUtc: destinationExists ? destinationFile!.LastWriteTimeUtc : null,
                Message: message));
        }
    }

    /// <summary>
    /// Reports whether the target of a planned delete job exists at the destination right now.
    /// DeleteFolder jobs are checked as directories and every other operation type as a file, so a
    /// folder path under a file delete reads as missing. Unlike CompareCopyFile, it does not raise
    /// ScannedFileCount and has no scan cap; only the item cap in AddDiffItem applies.
    /// </summary>
    private static void AddDeleteDiffItem(
        DirectoryInfo outputFolder,
        string destinationRoot,
        PublishDryRunJobEnvelope job,
        int maxItems,
        FileCopyDestinationDiffCounters counters,
        ICollection<PublishFileCopyDestinationDiffItemInfo> items)
    {
        var relativePath = GetRemoteRelativePath(outputFolder, job.AbsolutePath);
        var destinationPath = CombineFileCopyDestinationPath(destinationRoot, relativePath);
        var destinationExists = destinationPath is not null && (
            job.OperationType == "DeleteFolder"
                ? Directory.Exists(destinationPath)
                : File.Exists(destinationPath));

        var status = destinationExists ? "delete_target_exists" : "delete_target_missing";
        if (destinationExists)
        {
            counters.DeleteTargetExistsCount += 1;
        }
        else
        {
            counters.DeleteTargetMissingCount += 1;
        }

        AddDiffItem(items, counters, maxItems, new PublishFileCopyDestinationDiffItemInfo(
            Status: status,
            OperationType: job.OperationType,
            RelativePath: relativePath,
            SourcePath: job.AbsolutePath,
            DestinationPath: destinationPath,
            SourceLength: null,
            DestinationLength: null,
            SourceLastWriteTimeUtc: null,
            DestinationLastWriteTimeUtc: null,
            Message: destinationExists ? "Der geplante Lösch-Zielpfad existiert." : "Der geplante Lösch-Zielpfad existiert aktuell nicht."));
    }

    /// <summary>
    /// Builds an item for a copy job whose source cannot be used, with the caller's reason as the
    /// message. It neither touches the counters nor adds the item, so the caller decides whether
    /// the item goes through AddDiffItem.
    /// </summary>
    private static PublishFileCopyDestinationDiffItemInfo CreateSourceMissingDiffItem(
        DirectoryInfo outputFolder,
        string destinationRoot,
        PublishDryRunJobEnvelope job,
        string reason)
    {
        var relativePath = GetRemoteRelativePath(outputFolder, job.AbsolutePath);
        return new PublishFileCopyDestinationDiffItemInfo(
            Status: "copy_source_missing",
            OperationType: job.OperationType,
            RelativePath: relativePath,
            SourcePath: job.AbsolutePath,
            DestinationPath: CombineFileCopyDestinationPath(destinationRoot, relativePath),
            SourceLength: null,
            DestinationLength: null,
            SourceLastWriteTimeUtc: null,
            DestinationLastWriteTimeUtc: null,
            Message: reason);
    }

    /// <summary>
    /// Applies the shared cap for the diff list: items are added while fewer than maxItems exist,
    /// and each rejected item only sets ItemsTruncated. Because callers raise their counters before
    /// calling here, the counters still include entries that the list dropped.
    /// </summary>
    private static void AddDiffItem(
        ICollection<PublishFileCopyDestinationDiffItemInfo> items,
        FileCopyDestinationDiffCounters counters,
        int maxItems,
        PublishFileCopyDestinationDiffItemInfo item)
    {
        if (items.Count < maxItems)
        {
            items.Add(item);
            return;
        }

        counters.ItemsTruncated = true;
    }

    /// <summary>
    /// Lists all files below folderPath recursively. If the call itself throws, for example for a
    /// missing or inaccessible folder, the caller gets an empty sequence instead of the exception.
    /// </summary>
    private static IEnumerable<string> EnumerateFilesSafe(string folderPath)
    {
        try
        {
            return Directory.EnumerateFiles(folderPath, "*", SearchOption.AllDirectories);
        }
        catch
        {
            return Array.Empty<string>();
        }
    }

    /// <summary>
    /// Describes what a job's source path points at: a file with its length, a directory, missing,
    /// or unknown. The file check runs first, so a path that is a file never reaches
    /// Directory.Exists. Blank paths and any exception from the file system both give unknown.
    /// </summary>
    private static PublishDryRunSourceInfo CreateSourceState(string? absolutePath)
    {
        if (string.IsNullOrWhiteSpace(absolutePath))
        {
            return new PublishDryRunSourceInfo("unknown", null);
        }

        try
        {
            var fileInfo = new FileInfo(absolutePath);
            if (fileInfo.Exists)
            {
                return new PublishDryRunSourceInfo("file", fileInfo.Length);
            }

            return Directory.Exists(absolutePath)
                ? new PublishDryRunSourceInfo("directory", null)
                : new PublishDryRunSourceInfo("missing", null);
        }
        catch
        {
            return new PublishDryRunSourceInfo("unknown", null);
        }
    }

    /// <summary>
    /// The first warning is always present and the PreviewOnly flag adds a second, so callers get
    /// one or two entries. HasFlag means the second note also appears when PreviewOnly is combined
    /// with other flags.
    /// </summary>
    private static List<string> CreatePublishDryRunWarnings(OutputFlavor outputFlavor)
    {
        var warnings = new List<string>
        {
            "Dieses Tool erstellt nur einen Plan. Es baut keine lokale Ausgabe, testet keine Verbindung und veröffentlicht keine Dateien.",
        };

        if (outputFlavor.HasFlag(OutputFlavor.PreviewOnly))
        {
            warnings.Add(
                "Publish-FileOperation-Jobs werden von der Runtime für Output-Ziele geführt; Preview-Only kann deshalb keine effektiven Publish-Jobs liefern.");
        }

        return warnings;
    }

    /// <summary>
    /// Reads AbsolutePath inside a try block, so an exception from the property getter turns into
    /// null instead of reaching the caller.
    /// </summary>
    private static string? GetPublishJobAbsolutePath(PublishFileOperationJobInfo job)
    {
        try
        {
            return job.AbsolutePath;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Turns an absolute path into a path relative to the output folder, with forward slashes.
    /// Path.GetRelativePath returns "." when both paths are the same folder, and
    /// CombineFileCopyDestinationPath maps that back to the destination root. A null folder, a
    /// blank path or a failing call all give null.
    /// </summary>
    private static string? GetRemoteRelativePath(DirectoryInfo outputFolder, string? absolutePath)
    {
        if (outputFolder is null || string.IsNullOrWhiteSpace(absolutePath))
        {
            return null;
        }

        try
        {
            var relative = Path.GetRelativePath(outputFolder.FullName, absolutePath);
            return string.IsNullOrWhiteSpace(relative) ? null : relative.Replace('\\', '/');
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Places a slash-separated relative path under the normalized destination root. Example on
    /// Windows: root D:\site and img/a.png become D:\site\img\a.png. A blank relative path or "."
    /// returns the root itself. A root that normalizes to nothing, or a failing combination,
    /// returns null, which both diff helpers treat as a destination that does not exist.
    /// </summary>
    private static string? CombineFileCopyDestinationPath(string? destinationRoot, string? relativePath)
    {
        var normalizedRoot = NormalizeFullPathOrNull(destinationRoot);
        if (string.IsNullOrWhiteSpace(normalizedRoot))
        {
            return null;
        }

        if (string.IsNullOrWhiteSpace(relativePath) || relativePath == ".")
        {
            return normalizedRoot;
        }

        try
        {
            var cleanedRelativePath = relativePath.Replace('/', Path.DirectorySeparatorChar);
            return Path.GetFullPath(Path.Combine(normalizedRoot, cleanedRelativePath));
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Trims whitespace, then removes any leading and trailing single or double quotes, expands
    /// %NAME% environment variables and makes the result absolute. Example: a quoted " C:\out "
    /// with surrounding spaces becomes C:\out. If expansion or GetFullPath throws, the untrimmed
    /// input comes back as it was rather than null.
    /// </summary>
    private static string? NormalizeFullPathOrNull(string? path)
    {
        if (string.IsNullOrWhiteSpace(path))
        {
            return null;
        }

        try
        {
            var trimmed = Environment.ExpandEnvironmentVariables(path.Trim().Trim('"', '\''));
            return Path.GetFullPath(trimmed);
        }
        catch
        {
            return path;
        }
    }

    /// <summary>
    /// Combines the publish-settings checks and, when requested, local shop validation into one
    /// readiness report. GetPublishSettings opens the project, and shop issues are copied into the
    /// list with shop_ added in front of their code. Only the severity error blocks; every other
    /// severity counts as a warning. Example: a missing server name plus two shop warnings gives
    /// errorCount 1, warningCount 2 and passed false.
    /// </summary>
    public PublishPreflightCheckResult CheckPublishPreflight(
        string? projectPath,
        bool includeShopValidation = true,
        bool quickShopValidation = true)
    {
        var publishSettings = GetPublishSettings(projectPath);

        var issues = new List<PublishPreflightIssueInfo>();

        // The two publish issues cannot both occur: the server name is checked only when settings
        // are configured, and only for servers that report RequiresServerName.
        if (!publishSettings.Configured)
        {
            issues.Add(new PublishPreflightIssueInfo(
                Code: "publish_settings_missing",
                Severity: "error",
                Title: "No publish destination is configured",
                Description: "Configure a publish destination before build-and-publish automation can upload or copy website output.",
                RelatedTool: "zp_publish_settings_get",
                FixTool: "zp_publish_settings_update"));
        }
        else if (publishSettings.Server is { RequiresServerName: true } server &&
                 string.IsNullOrWhiteSpace(server.ServerName))
        {
            issues.Add(new PublishPreflightIssueInfo(
                Code: "publish_server_name_missing",
                Severity: "error",
                Title: "Publish server name is missing",
                Description: "The configured publish protocol requires a server name or host, but none is stored.",
                RelatedTool: "zp_publish_settings_get",
                FixTool: "zp_publish_settings_update"));
        }

        PublishPreflightShopValidationInfo? shopInfo = null;

        if (includeShopValidation)
        {
            var shopValidation = ValidateShop(projectPath, quickShopValidation);
            // Severity is matched without regard to case, and every issue that is not an error
            // counts as a warning, whatever its severity text says.
            var shopErrors = shopValidation.Issues.Count(issue =>
                issue.Severity.EqualsNoCase("error"));
            var shopWarnings = shopValidation.Issues.Count - shopErrors;

            shopInfo = new PublishPreflightShopValidationInfo(
                Requested: true,
                QuickMode: quickShopValidation,
                Success: shopValidation.Success,
                IssueCount: shopValidation.IssueCount,
                ErrorCount: shopErrors,
                WarningCount: shopWarnings,
                Issues: shopValidation.Issues);

            foreach (var issue in shopValidation.Issues)
            {
                issues.Add(new PublishPreflightIssueInfo(
                    Code: "shop_" + issue.Code,
                    Severity: issue.Severity,
                    Title: issue.Title,
                    Description: issue.Description,
                    RelatedTool: issue.RelatedTool,
                    FixTool: issue.FixTool));
            }
        }

        // The counts run over the merged list, so shop errors block readiness just like publish
        // errors. Without a configured destination, the publish_settings_missing error already
        // makes passed false. canPublishAfterBuild also requires a configured destination.
        var errorCount = issues.Count(issue => issue.Severity.EqualsNoCase("error"));
        var warningCount = issues.Count - errorCount;
        var passed = errorCount == 0;
        var canPublishAfterBuild = publishSettings.Configured && passed;

        var nextSteps = BuildPublishPreflightNextSteps(
            publishSettings.Configured,
            includeShopValidation,
            errorCount,
            canPublishAfterBuild);

        return new PublishPreflightCheckResult(
            Metadata: AutomationServerDiscovery.CreateMetadata(
                "zp_publish_preflight_check",
                "Use this result before build or publish automation to see whether local publish settings and optional local shop validation look ready.",
                nextSteps,
                [
                    "zp_publish_settings_get",
                    "zp_shop_validate",
                    "zp_publish_connection_test",
                    "zp_build_website",
                    "zp_publish_website",
                    "zp_build_and_publish_website",
                    "zp_usage_guide"
                ],
                [
                    "This tool does not build local output, test network connectivity, or publish files.",
                    "It is a point-in-time local readiness check; run it again after changes.",
                    "Shop validation is local and does not contact the online shop backend."
                ],
                true),
            Project: publishSettings.Project,
            Readiness: new PublishPreflightReadinessInfo(
                Success: errorCount == 0,
                CanPublishAfterBuild: passed,
                CanBuild: canPublishAfterBuild,
                BlockingIssueCount: errorCount,
                WarningCount: warningCount,
                Issues: issues,
                RecommendedNextSteps: nextSteps),
            PublishConfigured: publishSettings.Configured,
            Server: publishSettings.Server,
            LastServerRequirementsCheck: publishSettings.LastServerRequirementsCheck,
            ShopValidation: shopInfo);
    }

    /// <summary>
    /// Picks the guidance by priority: missing configuration first, then blocking issues, then the
    /// ready case. The wording for blocking issues depends on whether shop validation ran, because
    /// only then can the issues point to shop tools.
    /// </summary>
    private static IReadOnlyList<string> BuildPublishPreflightNextSteps(
        bool publishConfigured,
        bool includeShopValidation,
        int blockingIssueCount,
        bool canPublishAfterBuild)
    {
        if (!publishConfigured)
        {
            return ["Call zp_publish_settings_update to configure a publish destination, then rerun zp_publish_preflight_check."];
        }

        if (blockingIssueCount > 0)
        {
            return
            [
                includeShopValidation
                    ? "Inspect readiness.issues and use related_tool/fix_tool to fix local shop or publish configuration problems."
                    : "Inspect readiness.issues and fix publish configuration problems.",
                "Rerun zp_publish_preflight_check after fixes."
            ];
        }

        if (canPublishAfterBuild)
        {
            return
            [
                "Optionally call zp_publish_connection_test when network connectivity should be validated.",
                "Call zp_build_and_publish_website with confirmPublishUpload=true for a guarded build+publish flow, or use zp_build_website and zp_publish_website separately when a review gate is needed."
            ];
        }

        return
        [
            "Inspect readiness.issues before build or publish automation."
        ];
    }

    /// <summary>
    /// Accepts short aliases before falling back to enum parsing, all matched without regard to
    /// case: ftps, then file, filecopy and file-copy, then producer-hosting and hosting. Example:
    /// FILE-COPY maps to FileCopy, while ftp or sftp fall through to ParseEnum. NormalizeRequired
    /// runs first, so its handling of null or blank input comes before any alias check.
    /// </summary>
    private static WebPublishingProtocolType ParsePublishingProtocol(string? value, string parameterName)
    {
        var normalized = NormalizeRequired(value, parameterName);

        if (normalized.EqualsNoCase("ftps"))
        {
            return WebPublishingProtocolType.FTPS;
        }

        if (normalized.EqualsNoCase("file") ||
            normalized.EqualsNoCase("filecopy") ||
            normalized.EqualsNoCase("file-copy"))
        {
            return WebPublishingProtocolType.FileCopy;
        }

        if (normalized.EqualsNoCase("producer-hosting") ||
            normalized.EqualsNoCase("hosting"))
        {
            return WebPublishingProtocolType.ProducerHosting;
        }

        return ParseEnum<WebPublishingProtocolType>(normalized, parameterName);
    }

    /// <summary>
    /// Writes only the server into a settings/server XML document, stores its OuterXml under the
    /// publishingSettings key of the dynamic settings, and then flushes them.
    /// </summary>
    private static void StorePublishSettingsWithoutWebFontNotification(
        WebProject project,
        WebPublishingServer server)
    {
        // Bewusster MCP-Weg: Flush darf nicht über WebProject.Store laufen,
        // weil dort Web-Font-Änderungsnotifier eine Remote-Client-Verbindung aufbauen können.
        var settingsDocument = new XmlDocument();
        var settingsNode = settingsDocument.CreateElement("settings");
        settingsDocument.AppendChild(settingsNode);

        var serverNode = settingsDocument.CreateElement("server");
        server.Store(serverNode);
        settingsNode.AppendChild(serverNode);

        project.SettingsDynamic["publishingSettings"] = settingsDocument.OuterXml;
        project.SettingsDynamic.Flush(false);
    }

    /// <summary>
    /// Removes the four cached server-requirements-check values only when at least one of them is
    /// set, so an untouched project gets no changed-field entry. If any single value is present,
    /// all four are deleted, which leaves no partial result behind.
    /// </summary>
    private static void ClearServerRequirementsCheckResult(
        WebProject project,
        WebProjectSettingsPublishing publishSettings,
        ICollection<string> changedFields)
    {
        var hadResult =
            publishSettings.LastServerRequirementsCheckUtc.HasValue ||
            publishSettings.LastServerRequirementsCheckOutcome.HasValue ||
            publishSettings.LastServerRequirementsCheckOrigin.HasValue ||
            !string.IsNullOrEmpty(publishSettings.LastServerRequirementsCheckFingerprint);

        if (!hadResult)
        {
            return;
        }

        project.SettingsDynamic.DeleteValue(LastServerRequirementsCheckTimestampUtcKey);
        project.SettingsDynamic.DeleteValue(LastServerRequirementsCheckOutcomeKey);
        project.SettingsDynamic.DeleteValue(LastServerRequirementsCheckOriginKey);
        project.SettingsDynamic.DeleteValue(LastServerRequirementsCheckFingerprintKey);
        changedFields.Add("SettingsPublishing.LastServerRequirementsCheck");
    }


    /// <summary>
    /// Opens the project read-only and reports its stored publish server. A server counts as
    /// configured only when it exists and is not IsEmpty, and server details are returned only
    /// then. An empty server object therefore yields Configured false and a null Server.
    /// </summary>
    public PublishSettingsResult GetPublishSettings(string? projectPath)
    {
        return OpenProject(
            projectPath,
            ReadOnlyMode.ReadOnly,
            static (project, resolvedProjectPath) =>
            {
                var publishSettings = project.SettingsPublishing;
                var server = publishSettings.PublishingServer;
                var configured = server is not null && !server.IsEmpty;

                return new PublishSettingsResult(
                    Metadata: AutomationServerDiscovery.CreateMetadata(
                        "zp_publish_settings_get",
                        "Use this result to inspect the project's current publish destination without exposing stored passwords or starting an upload.",
                        [
                            "Use configured and server.protocol to decide whether publish setup exists.",
                            "Use the sanitized server fields as input for later publish-planning or validation tools."
                        ],
                        [
                            "zp_project_info",
                            "zp_usage_guide"
                        ],
                        [
                            "Secrets are never returned. Passwords and key passphrases are exposed only as configured/not configured booleans where available.",
                            "This tool only reads publish configuration; it does not test the connection, build output, or upload files."
                        ],
                        true),
                    Project: BuildProjectInfo(project, resolvedProjectPath),
                    Configured: configured,
                    DidEverShowPublishDialogSuccessfully: publishSettings.DidEverShowPublishDialogSuccessfully,
                    LastServerRequirementsCheck: ToPublishServerRequirementsCheckInfo(publishSettings),
                    Server: configured ? ToPublishServerInfo(server!) : null);
            });
    }

    /// <summary>
    /// Applies protocol-specific publish settings to a project and saves them without marking
    /// pages. The switch passes on only the parameters of the chosen protocol; for example, proxy
    /// and passive-mode values are ignored for FileCopy. ProducerHosting falls back to serverName
    /// and password when its own credentials are null. The result always reports Configured true.
    /// </summary>
    public PublishSettingsMutationResult UpdatePublishSettings(
        string? projectPath,
        string protocol,
        string? serverName = null,
        string? serverFolder = null,
        string? userName = null,
        string? password = null,
        int? port = null,
        string? passiveMode = null,
        string? domain = null,
        string? uploadBlockStyle = null,
        bool? useProxy = null,
        string? proxyType = null,
        string? proxyName = null,
        int? proxyPort = null,
        string? proxyUserName = null,
        string? proxyPassword = null,
        int? maxTransferRate = null,
        bool? useCompression = null,
        bool? disableSftp4 = null,
        bool? ignoreSftpCloseErrors = null,
        bool? enableRedundantCreateTimeWorkaround = null,
        bool? enableImproperDataCloseWorkaround = null,
        bool? ignorePassiveModeAddress = null,
        bool? extendedPassiveMode = null,
        bool? connectPassiveLater = null,
        bool? forceExtendedDataChannelCommand = null,
        bool? pauseBeforeUploadClose = null,
        bool? enableBrokenShutdownWorkaround = null,
        bool? alternativeDirectoryDetection = null,
        string? ftpSecurity = null,
        string? tlsVersion = null,
        string? tlsCipherSuite = null,
        bool? ignoreCertificateErrors = null,
        bool? allowDeprecatedSslVersions = null,
        string? ftpsKeyFilePath = null,
        string? ftpsKeyFilePassphrase = null,
        string? sftpKeyFilePath = null,
        string? sftpKeyFilePassphrase = null,
        string? sftpDefaultHostKeyAlgorithm = null,
        string? producerHostingUserName = null,
        string? producerHostingPassword = null,
        string? producerHostingDesiredSubdomain = null,
        bool? producerHostingExpect100Continue = null)
    {
        return OpenProject(
            projectPath,
            ReadOnlyMode.Writable,
            (project, resolvedProjectPath) =>
            {
                // The protocol is parsed inside the callback, after the project is opened
                // writable, so an invalid protocol throws before any setting is modified.
                var parsedProtocol = ParsePublishingProtocol(protocol, nameof(protocol));
                var publishSettings = project.SettingsPublishing;
                // Edits go to a Clone of the stored server, or to a new server when none is
                // stored. They are assigned back to PublishingServer only after
                // EnsurePublishSettingsComplete has run.
                var server = publishSettings.PublishingServer?.Clone(project) ?? new WebPublishingServer(project);
                var changedFields = new List<string>();
                var warnings = new List<string>
                {
                    "Die Publishing-Konfiguration wurde gespeichert; Verbindungstest, Build und Upload werden von diesem Tool nicht ausgeführt.",
                };
                // The previous protocol is captured before the change, so the default port is
                // reset only on a real protocol switch.
                var previousProtocol = server.WebPublishingProtocol;

                SetIfChanged(changedFields, nameof(WebPublishingServer.WebPublishingProtocol), () => server.WebPublishingProtocol, value => server.WebPublishingProtocol = value, parsedProtocol);

                // Without an explicit port, switching protocol applies SetDefaultPortForProtocol.
                // Saving again with the same protocol leaves the stored port alone.
                if (!port.HasValue && previousProtocol != parsedProtocol)
                {
                    SetDefaultPortForProtocol(server, parsedProtocol, changedFields);
                }
                // An explicit uploadBlockStyle is parsed and applied here for every protocol, and
                // the FileCopy step also receives the raw value.
                if (uploadBlockStyle is not null)
                {
                    SetIfChanged(changedFields, nameof(WebPublishingServer.UploadBlockStyle), () => server.UploadBlockStyle, value => server.UploadBlockStyle = value, ParseEnum<WebPublishingProtocolUploadBlockStyle>(uploadBlockStyle, nameof(uploadBlockStyle)));
                }
                else if (server.UploadBlockStyle == WebPublishingProtocolUploadBlockStyle.Default)
                {
                    server.UploadBlockStyle = WebPublishingProtocolUploadBlockStyle.Default;
                }

                // FTP(S)/SFTP verwenden gemeinsame Felder (Server, Benutzer, Port, Upload-Blocking usw.).
                switch (parsedProtocol)
                {
                    case WebPublishingProtocolType.FTP:
                    case WebPublishingProtocolType.FTPS:
                    case WebPublishingProtocolType.SFTP:
                        ApplyFtpFamilyPublishingSettings(
                            server,
                            changedFields,
                            serverName,
                            serverFolder,
                            userName,
                            password,
                            port,
                            passiveMode,
                            domain,
                            useProxy,
                            proxyType,
                            proxyName,
                            proxyPort,
                            proxyUserName,
                            proxyPassword,
                            maxTransferRate,
                            useCompression,
                            disableSftp4,
                            ignoreSftpCloseErrors,
                            enableRedundantCreateTimeWorkaround,
                            enableImproperDataCloseWorkaround,
                            ignorePassiveModeAddress,
                            extendedPassiveMode,
                            connectPassiveLater,
                            forceExtendedDataChannelCommand,
                            pauseBeforeUploadClose,
                            enableBrokenShutdownWorkaround,
                            alternativeDirectoryDetection,
                            ftpSecurity,
                            tlsVersion,
                            tlsCipherSuite,
                            ignoreCertificateErrors,
                            allowDeprecatedSslVersions,
                            ftpsKeyFilePath,
                            ftpsKeyFilePassphrase,
                            sftpKeyFilePath,
                            sftpKeyFilePassphrase,
                            sftpDefaultHostKeyAlgorithm);
                        break;

                    case WebPublishingProtocolType.FileCopy:
                        ApplyFileCopyPublishingSettings(
                            server,
                            changedFields,
                            serverFolder,
                            userName,
                            password,
                            uploadBlockStyle);
                        break;

                    case WebPublishingProtocolType.ProducerHosting:
                        ApplyProducerHostingPublishingSettings(
                            server,
                            changedFields,
                            producerHostingUserName ?? serverName,
                            producerHostingPassword ?? password,
                            producerHostingDesiredSubdomain,
                            producerHostingExpect100Continue);
                        break;

                    // Protocol values that have no branch here are rejected, with the protocol
                    // parameter named in the exception.
                    default:
                        throw new ArgumentOutOfRangeException(nameof(protocol));
                }

                // Completion runs before assignment, so whatever it adjusts or rejects happens
                // before the server reaches the project settings.
                EnsurePublishSettingsComplete(server);
                publishSettings.PublishingServer = server;

                SetDynamicSettingIfChanged(project, DidEverShowPublishDialogSuccessfullyKey, true, changedFields);
                SetDynamicSettingIfChanged(project, DidManuallyChoosePublishProtocolKey, true, changedFields);
                // The cached requirements check is cleared on every save, whatever changedFields
                // holds. MarkAsNeverPublished is likewise called on every save.
                ClearServerRequirementsCheckResult(project, publishSettings, changedFields);
                project.MarkAsNeverPublished();

                // Nur diesen Block bewusst ohne WebProject.Store speichern.
                StorePublishSettingsWithoutWebFontNotification(project, server);

                // Only ProducerHosting also stores the general settings, and the dynamic settings
                // are then flushed once more after that optional store.
                if (server.WebPublishingProtocol == WebPublishingProtocolType.ProducerHosting)
                {
                    project.SettingsGeneral.Store();
                }

                project.SettingsDynamic.Flush(false);

                // Refresh guidance is built only when something changed. It requires neither a
                // preview smoke test nor a build, which matches its message that no pages were
                // marked dirty.
                var refresh = changedFields.Count > 0
                    ? CreateBuildOnlyRefreshInfo(
                        project,
                        warnings,
                        "Publishing-Einstellungen wurden geändert. Es wurden keine Seiten dirty markiert; prüfe die Verbindung mit zp_publish_connection_test und starte vor einem Upload bei Bedarf zp_build_website.",
                        requiresPreviewSmoke: false,
                        requiresBuild: false,
                        recommendedTools:
                        [
                            "zp_publish_connection_test",
                            "zp_build_website"
                        ])
                    : null;

                // Field names are de-duplicated for the result. The changed flag uses the raw
                // count, which is zero exactly when the de-duplicated list is empty.
                return new PublishSettingsMutationResult(
                    Metadata: AutomationServerDiscovery.CreateMetadata(
                        "zp_publish_settings_update",
                        "The project's publishing configuration was saved through the runtime settings model.",
                        [
                            "Call zp_publish_settings_get to inspect the saved sanitized configuration.",
                            "Call zp_publish_connection_test when the saved connection should be checked.",
                            "Call zp_build_website before any later upload/publish step."
                        ],
                        [
                            "zp_publish_settings_get",
                            "zp_publish_connection_test",
                            "zp_build_website",
                            "zp_project_info",
                            "zp_usage_guide"
                        ],
                        [
                            "Secrets can be written but are never returned by the result.",
                            "This tool does not perform a connection test, full build, or upload.",
                            "Changing publish settings clears the cached server requirements check result."
                        ],
                        false),
                    Mutation: new AutomationMutationInfo(
                        "update_publish_settings",
                        changedFields.Count > 0,
                        changedFields.Distinct().ToArray(),
                        warnings,
                        refresh),
                    Project: BuildProjectInfo(project, resolvedProjectPath),
                    Configured: true,
                    DidEverShowPublishDialogSuccessfully: publishSettings.DidEverShowPublishDialogSuccessfully,
                    LastServerRequirementsCheck: ToPublishServerRequirementsCheckInfo(publishSettings),
                    Server: ToPublishServerInfo(server));
            });
    }

}
