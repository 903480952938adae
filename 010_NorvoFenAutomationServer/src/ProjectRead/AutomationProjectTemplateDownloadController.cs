/*
 * Checks one local project template against a backend service and, when the service reports a
 * newer version, replaces that template's folder under the global templates folder with the
 * delivered archive. CheckDownloadProjectTemplate builds a request from the template's folder
 * name, version and completeness plus environment and license details.
 * AutomationProjectTemplateRestAccess maps that request to API models, calls the REST manager
 * synchronously and maps the response back. ProcessResults then walks the returned results, skips
 * up-to-date ones and extracts each outdated one from inline bytes or a direct download URL.
 * Cancellation is checked between steps, so work already written to disk stays in place when a
 * later step is cancelled.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Text.Json;
using Zeta.VoyagerLibrary.Core.Common.IO.Compression;
using NorvoFen.BackendRuntime.WebApiAccessor;
using NorvoFen.BackendRuntime.WebApiAccessor.Models;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.ProjectTemplates;
using NorvoFen.LicensingV17;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Http;
using NorvoFen.RuntimeBusinessLogic.ProjectTemplates.Core;
using ZetaShortPaths;

namespace NorvoFen.AutomationServer.ProjectRead;

internal static class AutomationProjectTemplateDownloadController {
    /// <summary>
    /// Returns true only when at least one template folder was replaced, and false when the service
    /// sends no results or every result is up to date. progressAction fires once after the request
    /// is built and once after the service call, so callers can count two steps before any
    /// extraction. beforeDownloading runs at most once, and only if some result is outdated.
    /// </summary>
    public static bool CheckDownloadProjectTemplate(
        AutomationFolderEnvironment environment,
        ProjectTemplate projectTemplate,
        System.Threading.CancellationToken cancellationToken,
        Action? progressAction = null,
        Action? beforeDownloading = null) {
        if (environment == null) throw new ArgumentNullException(nameof(environment));
        if (projectTemplate == null) throw new ArgumentNullException(nameof(projectTemplate));

        var information = CreateDownloadInfo(projectTemplate);
        progressAction?.Invoke();

        // Checked before the blocking network call, so a cancellation raised while the request was
        // being built skips the round trip entirely.
        cancellationToken.ThrowIfCancellationRequested();
        var result = new AutomationProjectTemplateRestAccess().CheckDownloadProjectTemplate(information);
        progressAction?.Invoke();

        cancellationToken.ThrowIfCancellationRequested();
        // A null or empty result array returns false without touching the templates folder.
        if (result.ProjectTemplateResults == null || result.ProjectTemplateResults.Length == 0) return false;

        return ProcessResults(
            environment,
            result.AdditionalInfos,
            result.ProjectTemplateResults,
            beforeDownloading,
            cancellationToken);
    }

    /// <summary>
    /// A disallowed result counts as a failure only when it is outdated and the response-level flag
    /// "__projectTemplateExists" parses as true. The exception is thrown after the loop, so allowed
    /// templates in the same response are still extracted. Example: A outdated and allowed, B
    /// outdated and disallowed, flag "true": A is extracted, then the method throws.
    /// </summary>
    private static bool ProcessResults(
        AutomationFolderEnvironment environment,
        IList<InfoValue>? additionalInfos,
        IList<OnlineProjectTemplateLibrarySingleProjectTemplateResult>? results,
        Action? beforeDownloading,
        System.Threading.CancellationToken cancellationToken) {

        var downloaded = false;
        var notAllowed = false;

        if (results != null && results.Count > 0) {
            // Outdated but disallowed results also count here, so beforeDownloading can run even
            // when nothing ends up being extracted.
            var someNeedDownload = results.Any(result => !result.YourVersionIsUpToDate);
            if (someNeedDownload) {
                beforeDownloading?.Invoke();

                foreach (var result in results) {
                    // Checked per template; templates extracted in earlier iterations remain on
                    // disk if cancellation stops the loop.
                    cancellationToken.ThrowIfCancellationRequested();

                    if (result.NotAllowedToSelectProjectTemplate) {
                        // The flag is read from the response-level infos, not the per-result ones,
                        // so it has the same value for every result in the loop.
                        if (!result.YourVersionIsUpToDate && GetBool(additionalInfos, "__projectTemplateExists")) {
                            notAllowed = true;
                        }

                        continue;
                    }

                    if (result.YourVersionIsUpToDate) continue;

                    var templatesFolder = environment.FolderStorageManager.GlobalProjectTemplatesFolder;
                    var targetFolder = templatesFolder.CombineDirectory(result.ContentFolderName);
                    if (targetFolder == null) {
                        throw new InvalidOperationException(
                            "Der Zielordner für Projektvorlage „" + result.ContentFolderName + "“ konnte nicht ermittelt werden.");
                    }

                    // Content is resolved before the folder is cleared, so a result without
                    // content throws while leaving the existing template files untouched.
                    var content = ResolveContentBytes(result);
                    if (content == null || content.Length == 0) {
                        throw new InvalidOperationException(
                            "Der Backend-Server lieferte keine Inhalte für Projektvorlage „" + result.ContentFolderName + "“.");
                    }

                    // Clearing first means files dropped from the new archive do not linger.
                    // CheckCreate ensures the folder exists before extraction, and downloaded is
                    // set only after DecompressFiles returns.
                    targetFolder.SafeDeleteContents();
                    targetFolder.CheckCreate();
                    DecompressionHelper.DecompressFiles(content, targetFolder.FullName);
                    downloaded = true;
                }
            }
        }

        if (notAllowed) {
            throw new InvalidOperationException("Sie können einige Projektvorlagen nicht downloaden.");
        }

        return downloaded;
    }

    /// <summary>
    /// Inline bytes take precedence, and the URL is used only when they are null or empty. Null is
    /// returned when neither source is available. The download blocks the calling thread, and any
    /// error it raises propagates to the caller.
    /// </summary>
    private static byte[]? ResolveContentBytes(OnlineProjectTemplateLibrarySingleProjectTemplateResult result) {
        var content = result.ContentBytes;
        if (content != null && content.Length > 0) return result.ContentBytes;
        if (string.IsNullOrWhiteSpace(result.DirectDownloadFromUrl)) return null;

        using var client = new WebClient();
        client.Headers.Add(HttpRequestHeader.UserAgent, "NorvoFen.AutomationServer");
        content = client.DownloadData(result.DirectDownloadFromUrl);
        return content;
    }

    /// <summary>
    /// Builds a request for exactly one template. It asks for that single element only and no
    /// additional new elements, and sends the local version as a string so the service can compare
    /// it with its own.
    /// </summary>
    private static OnlineProjectTemplateLibraryDownloadProjectTemplateInformation CreateDownloadInfo(ProjectTemplate projectTemplate) {
        var information = new OnlineProjectTemplateLibraryDownloadProjectTemplateInformation();
        information.EnvironmentInfo = CreateEnvironmentInfo();
        information.WantSingleElementOnly = true;
        information.DontAddNewElements = true;
        information.ProjectTemplateInfos = new[] {
            new OnlineProjectTemplateLibrarySingleProjectTemplateInfo {
                ProjectTemplateFolderName = projectTemplate.BaseFolderPath.Name,
                HaveProjectTemplateVersionNumber = projectTemplate.Configuration.Version.ToString(),
                IsIncomplete = IncompleteProjectTemplateHelper.IsProjectTemplateIncomplete(projectTemplate),
                UseOnlyWhileCheckingForNewProjectTemplates = false
            }
        };

        return information;
    }

    /// <summary>
    /// The first entry with a matching key wins. A null list, a missing key or a null value all
    /// yield false.
    /// </summary>
    private static bool GetBool(IEnumerable<InfoValue>? additionalInfos, string key) {
        var value = additionalInfos?.FirstOrDefault(info => info.Key == key);
        return value != null && ToBoolean(value.Value);
    }

    /// <summary>
    /// Text that bool.TryParse accepts is used as parsed, so "True" gives true and "false" gives
    /// false. Any other text is true only if it is exactly "1", so "0" and "yes" both give false.
    /// </summary>
    private static bool ToBoolean(string? value) {
        if (value == null) return false;
        return bool.TryParse(value, out var parsedBool) ? parsedBool : string.Equals(value, "1", StringComparison.Ordinal);
    }

    /// <summary>
    /// Takes a fresh snapshot of the current license key, runtime version, culture settings, build
    /// information and OS on each call. LicenseName and PCID are left unset here, so they map to
    /// their default values.
    /// </summary>
    private static SafeApplicationEnvironmentInformation CreateEnvironmentInfo() {
        return new SafeApplicationEnvironmentInformation {
            LicenseKey = LicenseManager.Instance.CurrentKey,
            NetVersion = Environment.Version.ToString(),
            UsedUILanguage3 = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName,
            VersionDate = ProducerAssemblyInformation.ApplicationBuildDate,
            VersionNo = ProducerAssemblyInformation.ApplicationBuildVersion.ToString(),
            CurrentCultureLCID = System.Globalization.CultureInfo.CurrentCulture.LCID,
            CurrentUICultureLCID = System.Globalization.CultureInfo.CurrentUICulture.LCID,
            OS = Environment.OSVersion.VersionString,
            Is64BitOperatingSystem = Environment.Is64BitOperatingSystem,
            Is64BitProcess = Environment.Is64BitProcess
        };
    }
}

/// <summary>
/// Adapts runtime request and response types to the REST API models and back.
/// </summary>
internal sealed class AutomationProjectTemplateRestAccess {
    public OnlineProjectTemplateLibraryDownloadProjectTemplateResult CheckDownloadProjectTemplate(
        OnlineProjectTemplateLibraryDownloadProjectTemplateInformation information) {
        if (information == null) throw new ArgumentNullException(nameof(information));

        // A new manager is created for each call, with no proxy and a logging sink. The call is
        // synchronous, so the caller's thread waits for the response.
        var result = new ProjectTemplatesRestApiManager(new ServerInformation {
            Proxy = null,
            LoggingSink = new AutomationBackendLoggingSink()
        }).CheckDownloadProjectTemplateSync(MapToApiModel(information));

        return MapToRuntimeModel(result);
    }

    /// <summary>
    /// Copies the request field by field; a null ProjectTemplateInfos stays null rather than
    /// becoming an empty array.
    /// </summary>
    private static ProjectTemplateDownloadRequestApiModel MapToApiModel(
        OnlineProjectTemplateLibraryDownloadProjectTemplateInformation information) {
        return new ProjectTemplateDownloadRequestApiModel {
            AdditionalInfos = MapToApiModels(information.AdditionalInfos),
            ApiKey = information.ApiKey,
            DontAddNewElements = information.DontAddNewElements,
            DownloadNewElementsMinimalOnly = information.DownloadNewElementsMinimalOnly,
            EnvironmentInfo = MapToApiModel(information.EnvironmentInfo),
            OnlyCheckForExistNoDownload = information.OnlyCheckForExistNoDownload,
            ProjectTemplateInfos = information.ProjectTemplateInfos?.Select(model => new ProjectTemplateInfoApiModel {
                AdditionalInfos = MapToApiModels(model.AdditionalInfos),
                HaveProjectTemplateVersionNumber = model.HaveProjectTemplateVersionNumber,
                IsIncomplete = model.IsIncomplete,
                ProjectTemplateFolderName = model.ProjectTemplateFolderName,
                ProjectTemplateID = model.ProjectTemplateID,
                UseOnlyWhileCheckingForNewProjectTemplates = model.UseOnlyWhileCheckingForNewProjectTemplates
            }).ToArray(),
            WantSingleElementOnly = information.WantSingleElementOnly
        };
    }

    /// <summary>
    /// A null environment block passes through as null.
    /// </summary>
    private static ProjectTemplateEnvironmentInfoApiModel? MapToApiModel(SafeApplicationEnvironmentInformation? information) {
        if (information == null) return null;
        return new ProjectTemplateEnvironmentInfoApiModel {
            CurrentCultureLCID = information.CurrentCultureLCID,
            CurrentUICultureLCID = information.CurrentUICultureLCID,
            Is64BitOperatingSystem = information.Is64BitOperatingSystem,
            Is64BitProcess = information.Is64BitProcess,
            LicenseKey = information.LicenseKey,
            LicenseName = information.LicenseName,
            NetVersion = information.NetVersion,
            OS = information.OS,
            PCID = information.PCID,
            UsedUILanguage3 = information.UsedUILanguage3,
            VersionDate = information.VersionDate,
            VersionNo = information.VersionNo
        };
    }

    /// <summary>
    /// Null stays null, and the order of key/value pairs is preserved so first-match lookups behave
    /// the same on both sides.
    /// </summary>
    private static ProjectTemplateInfoValueApiModel[]? MapToApiModels(InfoValue[]? informations) {
        if (informations == null) return null;
        return informations.Select(model => new ProjectTemplateInfoValueApiModel {
            Key = model.Key,
            Value = model.Value
        }).ToArray();
    }

    /// <summary>
    /// A null ProjectTemplateResults stays null, which CheckDownloadProjectTemplate treats the same
    /// as an empty result.
    /// </summary>
    private static OnlineProjectTemplateLibraryDownloadProjectTemplateResult MapToRuntimeModel(ProjectTemplateDownloadResponseApiModel result) {
        return new OnlineProjectTemplateLibraryDownloadProjectTemplateResult {
            AdditionalInfos = MapToRuntimeModels(result.AdditionalInfos),
            ProjectTemplateResults = result.ProjectTemplateResults?.Select(model => new OnlineProjectTemplateLibrarySingleProjectTemplateResult {
                AdditionalInfos = MapToRuntimeModels(model.AdditionalInfos),
                ContentBytes = model.ContentBytes,
                ContentFolderName = model.ContentFolderName,
                DirectDownloadFromUrl = model.DirectDownloadFromUrl,
                IsVersionNumber = model.IsVersionNumber,
                NotAllowedToSelectProjectTemplate = model.NotAllowedToSelectProjectTemplate,
                ProjectTemplateID = model.ProjectTemplateID,
                YourVersionIsUpToDate = model.YourVersionIsUpToDate
            }).ToArray()
        };
    }

    /// <summary>
    /// Mirrors MapToApiModels in the opposite direction: null stays null and entry order is kept.
    /// </summary>
    private static InfoValue[]? MapToRuntimeModels(ProjectTemplateInfoValueApiModel[]? models) {
        if (models == null) return null;
        return models.Select(model => new InfoValue {
            Key = model.Key,
            Value = model.Value
        }).ToArray();
    }
}
