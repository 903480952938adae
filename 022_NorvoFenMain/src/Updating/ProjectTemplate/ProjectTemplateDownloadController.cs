/*
 * Checks a single project template against the online project template library and, if the server
 * sends a newer version, unpacks it into the global project templates folder.
 * CheckDownloadProjectTemplate makes sure the machine is online, builds a one-template request,
 * sends it through ProjectTemplateRestAccess and passes the results to ProcessResults.
 * ProcessResults reports back through three out flags: whether anything was installed, whether
 * some templates were forbidden, and whether the website must be rebuilt. The caller then writes
 * the collected log lines, queues a rebuild if needed, and throws last if anything was forbidden.
 */
namespace NorvoFen.Main.Updating.ProjectTemplate;

using NorvoFen.Main.Updating.Cumulated;
using NorvoFen.RuntimeBusinessLogic.ProjectTemplates.Core;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBase.Caching;
using System;
using System.Collections.Generic;
using System.Linq;
using ZetaShortPaths;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Common.IO.Compression;

internal static class ProjectTemplateDownloadController
{
    /// <summary>
    /// Returns whether there are updates processed.
    /// </summary>
    public static bool CheckDownloadProjectTemplate(Cancelable cancelable, ProjectTemplate projectTemplate, Action? progressAction = null, Action? beforeDownloading = null)
    {
        // Only a template found incomplete goes through the proxy check first; complete templates
        // go straight to the general connectivity check.
        if (IncompleteProjectTemplateHelper.IsProjectTemplateIncomplete(projectTemplate))
        {
            ProxyEnsurer.EnsureProxyConnected("Für den Projektvorlagen-Download müssen Sie mit dem Internet verbunden sein.");
        }

        // When this check returns false the method returns false at once, before any request is
        // built.
        if (!InternetConnectionCheckerHelper.CheckOrThrowIfNotConnected("Für den Projektvorlagen-Download müssen Sie mit dem Internet verbunden sein."))
        {
            return false;
        }

        var info = getDownloadInfoSingle(projectTemplate);

        // The progress callback fires twice, once before and once after the server round trip, so
        // a caller can advance a two-step indicator.
        progressAction?.Invoke();

        var access = new ProjectTemplateRestAccess();
        var results = access.CheckDownloadProjectTemplate(info)!;

        progressAction?.Invoke();

        // A null or empty result array returns false without calling ProcessResults, so nothing is
        // logged, rebuilt or thrown.
        if (results.ProjectTemplateResults is null
            || results.ProjectTemplateResults.Length <= 0)
        {
            return false;
        }

        var whatHappened = new WhatHappenedUpdateInfo();
        ProcessResults(
            cancelable: cancelable,
            additionalInfos: results.AdditionalInfos,
            results: results.ProjectTemplateResults,
            beforeDownloading: beforeDownloading,
            out bool someForbidden,
            out bool any,
            out bool mustRebuild,
            whatHappened);
        // The log lines are written before the rebuild and before the exception below, so they are
        // kept even when the call ends by throwing.
        whatHappened.LogAll();

        // The rebuild is queued before the forbidden check throws, so a mix of installed and
        // forbidden templates still triggers the rebuild and then throws.
        if (mustRebuild)
        {
            notifyNeedRebuildWebsite();
        }

        if (someForbidden)
        {
            throw new ZpMainException("Sie können einige Projektvorlagen nicht downloaden.");
        }

        return any;
    }

    /// <summary>
    /// All three out flags start false. beforeDownloading runs once, only when at least one result
    /// is not up to date. Cancellation is checked before each result, so a cancel part-way leaves
    /// the folders already replaced in place, and the install timestamp at the end is not set.
    /// </summary>
    public static void ProcessResults(
        Cancelable cancelable,
        IList<InfoValue>? additionalInfos,
        IList<OnlineProjectTemplateLibrarySingleProjectTemplateResult> results,
        Action? beforeDownloading,
        out bool someForbidden,
        out bool any,
        out bool mustRebuild,
        WhatHappenedUpdateInfo whatHappened)
    {
        any = false;
        someForbidden = false;
        mustRebuild = false;
        if (results is not null)
        {
            if (results.Count > 0)
            {
                if (results.Any(wr => !wr.YourVersionIsUpToDate))
                {
                    beforeDownloading?.Invoke();

                    foreach (var result in results)
                    {
                        cancelable.CheckThrowCancel();

                        // A forbidden result counts only when it is out of date and
                        // "__projectTemplateExists" is true. That key is read from the shared
                        // additional infos, not from the result, so it has the same value for
                        // every result.
                        if (result.NotAllowedToSelectProjectTemplate)
                        {
                            if (!result.YourVersionIsUpToDate)
                            {
                                bool exists = getBool(additionalInfos, "__projectTemplateExists");
                                if (exists)
                                {
                                    someForbidden = true;
                                }
                            }
                        }
                        else if (!result.YourVersionIsUpToDate)
                        {
                            // Every download lands under the global project templates folder, in a
                            // subfolder named by the server's ContentFolderName.
                            var globalFolder = MainHost.Instance.FolderScopeSearchContext.GlobalFolderEnvironment
                                .FolderStorageManager.GlobalProjectTemplatesFolder;
                            var downloadTargetRootFolder = globalFolder;
                            var singleProjectTemplateFolder = downloadTargetRootFolder.CombineDirectory(result.ContentFolderName);

                            // A folder name that resolves outside the root, such as one climbing
                            // up with "..", is logged and skipped before anything is deleted.
                            if (!isInsideFolder(downloadTargetRootFolder.FullName, singleProjectTemplateFolder?.FullName))
                            {
                                var skipMessage = "[ProjectTemplate download] Skipping folder name „" + result.ContentFolderName + "“ that is not located inside the project templates folder.";
                                skipMessage.LogInfo();
                                whatHappened.AddLine(skipMessage);
                                continue;
                            }

                            // The old contents are removed before unpacking, so files missing from
                            // the new package do not survive.
                            singleProjectTemplateFolder.SafeDeleteContents();

#pragma warning disable ZeusDormantCodeDetector_Level0 // Potentially, this code is a end branch node of dormant code.
                            var message = "[ProjectTemplate download] Decompressing into folder „" + singleProjectTemplateFolder?.FullName + "“.";
                            message.LogInfo();
                            whatHappened.AddLine(message);
#pragma warning restore ZeusDormantCodeDetector_Level0 // Potentially, this code is a end branch node of dormant code.

                            if (singleProjectTemplateFolder?.FullName is not null)
                            {
                                DecompressionHelper.DecompressFiles(result.ContentBytes, singleProjectTemplateFolder.FullName);

                                // Invalidate cached data after a successful download.
                                ICachingEnvironment caching = MainHost.Instance;
                                // The cache is invalidated after each template is decompressed,
                                // not once after the loop.
                                caching.MemCacheManager?.InvalidateData(null);

                                any = true;
                            }

                            // Once any processed result sets the shared "__mustRebuildWebsite"
                            // flag, mustRebuild stays true for the rest of the loop.
                            mustRebuild = mustRebuild || getBool(additionalInfos, "__mustRebuildWebsite");
                        }
                    }
                }
            }
        }

        if (any)
        {
            // The timestamp is set only when at least one template was decompressed, and it uses
            // local time.
            NorvoFen.RuntimeApp.AppHost.SeoReleatedStatistics.Instance.DateLastInstalledContentUpdate = DateTime.Now;
        }
    }

    /// <summary>
    /// Both paths are normalized with GetFullPath, and the base gets a trailing separator. Example:
    /// with base "C:\T", "C:\T2" fails, "C:\T\..\X" becomes "C:\X" and fails, and "C:\T\a" passes.
    /// A path equal to the base itself also fails, because it lacks the trailing separator. The
    /// comparison ignores case.
    /// </summary>
    private static bool isInsideFolder(string baseFolderPath, string? folderPath)
    {
        if (string.IsNullOrEmpty(folderPath))
        {
            return false;
        }

        var basePath = System.IO.Path.GetFullPath(baseFolderPath);
        if (!basePath.EndsWith(System.IO.Path.DirectorySeparatorChar))
        {
            basePath += System.IO.Path.DirectorySeparatorChar;
        }

        var fullPath = System.IO.Path.GetFullPath(folderPath);
        return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Takes the first entry whose key matches exactly, with case-sensitive ==. A missing list or
    /// key gives false; otherwise ConvertHelper.ToBoolean decides.
    /// </summary>
    private static bool getBool(IEnumerable<InfoValue>? additionalInfos, string key)
    {
        if (additionalInfos is null)
        {
            return false;
        }

        var info = additionalInfos.FirstOrDefault(i => i.Key == key);
        return info is not null && ConvertHelper.ToBoolean(info.Value);
    }

    private static void notifyNeedRebuildWebsite()
    {
        // Nothing is queued while the app is exiting or when no project is loaded. The build
        // command is run fire-and-forget on the thread pool, and only if the command is enabled.
        if (!MainHost.Instance.IsExiting && MainHost.Instance.Project.IsLoaded)
        {
            NorvoFen.RuntimeBase.ThreadPooling.ThreadPoolManager.Instance.QueueWorkItem("Notifying to need rebuild website after project template download.", ZetaAsync.AsynchronousMode.WaitAndForget, (p) =>
            {
                NorvoFen.Main.CommandRouting.Core.UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(NorvoFen.Main.CommandRouting.AppCommandTypes.BuildWebsiteComplete);
            });
        }
    }

    /// <summary>
    /// The request lists exactly one template: its folder name, its configured version as a string
    /// and its incomplete state, which is evaluated again here. Both the single-element and
    /// no-new-elements flags are set to true.
    /// </summary>
    private static OnlineProjectTemplateLibraryDownloadProjectTemplateInformation getDownloadInfoSingle(ProjectTemplate projectTemplate)
    {
        var info = new OnlineProjectTemplateLibraryDownloadProjectTemplateInformation();
        info.EnvironmentInfo = WebServiceHelper.GetEnvironmentInfo8();
        info.WantSingleElementOnly = true;
        info.DontAddNewElements = true;

        info.ProjectTemplateInfos = [
            new OnlineProjectTemplateLibrarySingleProjectTemplateInfo
            {
                ProjectTemplateFolderName = projectTemplate.BaseFolderPath.Name,
                HaveProjectTemplateVersionNumber = projectTemplate.Configuration.Version.ToString(),
                IsIncomplete = IncompleteProjectTemplateHelper.IsProjectTemplateIncomplete(projectTemplate),
                UseOnlyWhileCheckingForNewProjectTemplates = false
            }
        ];
        return info;
    }
}
