/*
 * Checks one article group against an online library and, when the server reports a newer version,
 * replaces the group's content folder with the package it sent. The instance method adapts the
 * interface call to the static overload. That overload verifies connectivity, builds a request
 * describing the single group and the running environment, sends it through
 * ArticleGroupRestAccess, and hands the results to ProcessResults. ProcessResults reports through
 * three out flags whether content was installed, whether a forbidden group was met and whether a
 * rebuild is needed. The caller then logs the collected lines, queues a rebuild and returns or
 * throws accordingly. Content is extracted only into folders that isBelowFolder accepts under the
 * article groups folder.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Common.IO.Compression;
using NorvoFen.CommonInterfaces;
using NorvoFen.LicensingV17;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Updating.Cumulated;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeApp.AppHost;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Caching;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.Downloading;
using ServiceReferenceOnlineArticleGroupLibrary;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

namespace NorvoFen.Main.Updating.ArticleGroup;

/// <summary>
/// Has no fields, so calls share no state beyond the application singletons used in the static
/// helpers.
/// </summary>
internal sealed class ArticleGroupDownloadController : RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.Downloading.IArticleGroupDownloadProcessImplementer
{
    /// <summary>
    /// Passes no beforeDownloading hook. Its progress callback only checks for cancelation, so
    /// cancelation is observed just before and just after the REST request.
    /// </summary>
    public bool CheckDownloadArticleGroup(WebProject webProject, RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.ArticleGroup articleGroup, Cancelable cancelable)
    {
        return CheckDownloadArticleGroup(cancelable, webProject, articleGroup, () =>
        {
            CancelHelper.CheckThrowCancel(cancelable);
        });
    }

    /// <summary>
    /// Returns true only when at least one group was extracted. Returns false when a connectivity
    /// check fails, the response has no article group results, or no result needed an install.
    /// Throws ArgumentNullException for a null project, and ZpMainException after processing when a
    /// forbidden group was flagged.
    /// </summary>
    public static bool CheckDownloadArticleGroup(Cancelable cancelable, WebProject webProject, RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.ArticleGroup articleGroup, Action progressAction = null, Action beforeDownloading = null, bool force = false)
    {
        if (webProject == null)
            throw new ArgumentNullException(nameof(webProject));

        // An incomplete group first runs the proxy and server checks with true as the second
        // argument. The unconditional checks below pass false and turn a failed check into a false
        // return.
        if (articleGroup.IsArticleGroupIncomplete())
        {
            ProxyEnsurer.EnsureProxyConnected("Für den Artikelgruppen-Download müssen Sie mit dem Internet verbunden sein.", true);
            InternetConnectionCheckerHelper.CheckOrThrowZetaWebServerNotAvailable("Für den Artikelgruppen-Download müssen Sie mit dem Internet verbunden sein.", true, false);
        }

        if (!InternetConnectionCheckerHelper.CheckOrThrowIfNotConnected("Für den Artikelgruppen-Download müssen Sie mit dem Internet verbunden sein.", false, false))
        {
            return false;
        }

        if (!InternetConnectionCheckerHelper.CheckOrThrowZetaWebServerNotAvailable("Für den Artikelgruppen-Download müssen Sie mit dem Internet verbunden sein.", false, false))
        {
            return false;
        }

        // The request names only this group and sets DoNotAddOthers, so the server is asked about
        // nothing else.
        var info = getDownloadInfoOne(articleGroup);

        // Called once before and once after the request. Any exception the callback raises, such
        // as a cancelation, aborts before or after the network call.
        if (progressAction != null)
            progressAction();

        var downloadResult = new ArticleGroupRestAccess().CheckDownloadArticleGroup(info);

        if (progressAction != null)
            progressAction();

        // A null or empty result array ends here. Any AdditionalInfos that came alone are never
        // read.
        if (downloadResult.ArticleGroupResults == null || downloadResult.ArticleGroupResults.Length <= 0)
            return false;

        var whatHappened = new WhatHappenedUpdateInfo();
        ProcessResults(cancelable, downloadResult.AdditionalInfos, downloadResult.ArticleGroupResults, beforeDownloading, out var someForbidden, out var any, out var mustRebuild, whatHappened);
        whatHappened.LogAll();

        // The rebuild is queued before the forbidden check throws, so groups installed alongside a
        // forbidden one still trigger it.
        if (mustRebuild)
        {
            notifyNeedRebuildWebsite();
        }

        // Thrown only after logging and the rebuild request, so extracted content stays installed
        // and recorded even though the caller gets an exception.
        if (someForbidden)
            throw new ZpMainException("Sie können einige Artikelgruppen nicht downloaden.");

        if (any)
            return true;

        return false;
    }

    /// <summary>
    /// Lists every article group from the project's style manager. Each group whose name differs,
    /// case-insensitively, from agToDownload is marked check-only, and DoNotAddOthers stays false.
    /// With groups "A" and "B" and agToDownload "b", A gets true and B gets false.
    /// </summary>
    private static OnlineArticleGroupLibraryDownloadArticleGroupInformation getDownloadInfoAll(RuntimeBusinessLogic.Webbing.Projects.WebProject project, RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.ArticleGroup agToDownload)
    {
        var layouts = project.StyleManager.GetAllArticleGroups(false);
        var sli = new OnlineArticleGroupLibraryDownloadArticleGroupInformation()
        {
            EnvironmentInfo = GetUpdateCheckInfo(),
            ArticleGroupInfos = layouts.Select(articleGroup =>
            {
                var si = new OnlineArticleGroupLibrarySingleArticleGroupInfo()
                {
                    ArticleGroupFolderName = (new DirectoryInfo(articleGroup.LoadedFromJsonFolderPath ?? string.Empty)).Name,
                    HaveArticleGroupVersionNumber = (articleGroup.Version).ToString(),
                    IsIncomplete = articleGroup.IsArticleGroupIncomplete(),
                    UseOnlyWhileCheckingForNewArticleGroups = !(articleGroup.Name.EqualsNoCase(agToDownload.Name)),
                };
                return si;
            }).ToArray(),
            DoNotAddOthers = false,
        };
        return sli;
    }
    /// <summary>
    /// Builds the single-group request used by CheckDownloadArticleGroup. The entry is not marked
    /// check-only, and DoNotAddOthers is true.
    /// </summary>
    private static OnlineArticleGroupLibraryDownloadArticleGroupInformation getDownloadInfoOne(RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.ArticleGroup articleGroup)
    {
        var sli = new OnlineArticleGroupLibraryDownloadArticleGroupInformation();
        sli.EnvironmentInfo = GetUpdateCheckInfo();
        sli.ArticleGroupInfos = [new OnlineArticleGroupLibrarySingleArticleGroupInfo() {
                ArticleGroupFolderName = (new DirectoryInfo(articleGroup.LoadedFromJsonFolderPath ?? string.Empty)).Name,
                HaveArticleGroupVersionNumber = (articleGroup.Version).ToString(),
                IsIncomplete = articleGroup.IsArticleGroupIncomplete(),
                UseOnlyWhileCheckingForNewArticleGroups = false,
            }];
        sli.DoNotAddOthers = true;
        return sli;
    }

    /// <summary>
    /// All three flags start false and stay false unless some result is not up to date. In that
    /// case beforeDownloading runs once, before the loop, and up-to-date results are passed over.
    /// For example, results {allowed, outdated} and {not allowed, outdated}, with
    /// "__ArticleGroupExists" true, extract the first (any = true) and set someForbidden for the
    /// second.
    /// </summary>
    private static void ProcessResults(Cancelable cancelable, IList<InfoValue> additionalInfos, IList<OnlineArticleGroupLibrarySingleArticleGroupResult> results, Action beforeDownloading, out bool someForbidden, out bool any, out bool mustRebuild, WhatHappenedUpdateInfo whatHappened)
    {
        any = false;
        someForbidden = false;
        mustRebuild = false;

        if (results != null && results.Count > 0)
        {
            // If every result is current, no cancelation check, hook or file work happens at all.
            if (results.Any(wr => !wr.YourVersionIsUpToDate))
            {
                CancelHelper.CheckThrowCancel(cancelable);

                if (beforeDownloading != null)
                    beforeDownloading();

                foreach (var res in results)
                {
                    CancelHelper.CheckThrowCancel(cancelable);

                    // A result that is not allowed but already up to date falls through the loop
                    // without effect.
                    if (res.NotAllowedToSelectArticleGroup)
                    {
                        if (!res.YourVersionIsUpToDate)
                        {
                            // The key is read from the response-wide list, not from the result's
                            // own AdditionalInfos, so every forbidden outdated result sees the
                            // same value.
                            bool widgetExists = getBool(additionalInfos, "__ArticleGroupExists");
                            if (widgetExists)
                            {
                                someForbidden = true;
                            }
                            continue;
                        }
                    }
                    else
                    {
                        if (!res.YourVersionIsUpToDate)
                        {
                            // The target folder is the server-supplied ContentFolderName combined
                            // with the global article groups folder.
                            var p = AppHost.MainHost.Instance.FolderScopeSearchContext.GlobalFolderEnvironment?.FolderStorageManager.ArticleGroupsFolder;
                            DirectoryInfo di = p.CombineDirectory(res.ContentFolderName);
                            // Rejects names that resolve outside the base folder, such as
                            // "..\Other" or an absolute path. It also rejects the base folder
                            // itself. The skip is logged and recorded, and any stays unchanged.
                            if (!isBelowFolder(p, di))
                            {
                                var skipMsg = "[ArticleGroup download] Skipping content folder name „" + res.ContentFolderName + "“, it does not lie within the article groups folder.";
                                LogAndTraceHelper.LogInfo(skipMsg);
                                whatHappened.AddLine(skipMsg);
                                continue;
                            }
                            // Old contents are removed first, so files missing from the new
                            // package do not survive next to the extracted ones.
                            di.SafeDeleteContents();
                            var logMsg = "[ArticleGroup download] Decompressing into folder „" + di?.FullName + "“.";
                            LogAndTraceHelper.LogInfo(logMsg);
                            whatHappened.AddLine(logMsg);
                            DecompressionHelper.DecompressFiles(res.ContentBytes, di?.FullName ?? string.Empty);

                            any = true;

                            // Runs once per extracted group, after the new files are in place.
                            ICachingEnvironment cache = AppHost.MainHost.Instance;
                            cache.MemCacheManager?.InvalidateData(null);

                            // Combined with OR, so once set it stays true. It is read only after
                            // an extraction, so the key alone cannot request a rebuild.
                            mustRebuild = mustRebuild || getBool(additionalInfos, "__mustRebuildWebsite");

                            continue;
                        }
                    }
                }
            }
        }

        if (any)
        {
            // Local time is stamped once per call, and only when something was extracted.
            SeoReleatedStatistics.Instance.DateLastInstalledContentUpdate = DateTime.Now;
        }
    }

    /// <summary>
    /// Skipped while the application is exiting or no project is loaded. Otherwise the build
    /// command is queued on the thread pool so the download path does not wait for it, and the
    /// command runs only if it is enabled.
    /// </summary>
    private static void notifyNeedRebuildWebsite()
    {
        if (!AppHost.MainHost.Instance.IsExiting && AppHost.MainHost.Instance.Project.IsLoaded)
        {
            ThreadPoolManager.Instance.QueueWorkItem("Notifying to need rebuild website after ArticleGroup download.", ZetaAsync.AsynchronousMode.Asynchronously, a =>
            {
                UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteComplete);
            });
        }
    }


    /// <summary>
    /// Both paths are normalized with GetFullPath and end in exactly one separator, so the prefix
    /// test matches whole segments. Base "...\Groups\" accepts "...\Groups\News\" but rejects
    /// "...\GroupsOld\". The length check rejects the base folder itself, comparison ignores case,
    /// and null for either argument gives false.
    /// </summary>
    private static bool isBelowFolder(DirectoryInfo baseFolder, DirectoryInfo folder)
    {
        if (baseFolder == null || folder == null)
            return false;
        var basePath = Path.TrimEndingDirectorySeparator(Path.GetFullPath(baseFolder.FullName)) + Path.DirectorySeparatorChar;
        var path = Path.TrimEndingDirectorySeparator(Path.GetFullPath(folder.FullName)) + Path.DirectorySeparatorChar;
        return path.Length > basePath.Length && path.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Uses the first entry whose key matches exactly, including case. A null list, a missing key
    /// or a value that ToBoolean does not map to true all give false.
    /// </summary>
    private static bool getBool(IList<InfoValue> additionalInfos, string key)
    {
        if (additionalInfos == null)
            return false;
        var i = additionalInfos.FirstOrDefault(i => i.Key == key);
        if (i != null)
        {
            if (i.Value.ToBoolean())
                return true;
        }

        return false;
    }

    /// <summary>
    /// Snapshot of license key, runtime and OS version, build version and date, and culture.
    /// UsedUILanguage3 and CurrentCultureLCID come from CurrentCulture, while CurrentUICultureLCID
    /// comes from CurrentUICulture. Under de-DE this gives "de" and 1031. LicenseName and PCID are
    /// left unset.
    /// </summary>
    private static SafeApplicationEnvironmentInformation GetUpdateCheckInfo()
    {
        var info = new SafeApplicationEnvironmentInformation()
        {
            LicenseKey = LicenseManager.Instance.CurrentKey,
            NetVersion = Environment.Version.ToString(),
            UsedUILanguage3 = CultureInfo.CurrentCulture.TwoLetterISOLanguageName,
            VersionDate = ProducerAssemblyInformation.ApplicationBuildDate,
            VersionNo = ProducerAssemblyInformation.ApplicationBuildVersion.ToString(),
            CurrentCultureLCID = CultureInfo.CurrentCulture.LCID,
            CurrentUICultureLCID = CultureInfo.CurrentUICulture.LCID,
            OS = Environment.OSVersion.VersionString,
            Is64BitOperatingSystem = Environment.Is64BitOperatingSystem,
            Is64BitProcess = Environment.Is64BitProcess,
        };
        return info;
    }
}
