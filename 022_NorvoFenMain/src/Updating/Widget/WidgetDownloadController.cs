/*
 * Checks the site's project-scoped widgets against the online widget library and installs the ones
 * the server reports as newer. getDownloadInfoAll collects each widget's local version and
 * completeness. The REST call returns per-widget results plus response-wide key/value infos.
 * ProcessResults installs allowed outdated packages, invalidates the memory cache, marks pages
 * that use each widget dirty, and may rewrite categories.json. The single-widget controller also
 * calls ProcessResults and NotifyNeedRebuildWebsite, so changes to them affect both paths. A
 * rebuild is queued on the thread pool only after all results are processed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Newtonsoft.Json.Linq;

using MoreLinq;

using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Core;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Layouts;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.StyleCompatibilityAdapters;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.StylesReading;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBase.Caching;
using NorvoFen.RuntimeApp.AppHost;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.App;
using NorvoFen.Main.WebAccess;
using NorvoFen.Main.Updating.Cumulated;
using NorvoFen.RuntimeBase.Sys.Json;
using NorvoFen.RuntimeBase.ThreadPooling;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Common.IO;
using ZetaAsync;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.CommandRouting;
using ZetaShortPaths;

namespace NorvoFen.Main.Updating.Widget;

/// <summary>
/// Bulk implementation of the widget download. It keeps no state, so each call builds its own
/// request and REST client.
/// </summary>
internal sealed class WidgetDownloadController : IWidgetDownloadProcessImplementer
{
    bool IWidgetDownloadProcessImplementer.CheckDownloadWidgets(WebProject webProject, Cancelable cancelable)
    {
        // The explicit interface entry passes a progress callback that only re-checks
        // cancellation. This adds two cancel points on top of the ones made directly between the
        // request steps.
        bool result = CheckDownloadWidgets(cancelable, webProject, 
            () => CancelHelper.CheckThrowCancel(cancelable));
        return result;
    }

    private static bool CheckDownloadWidgets(Cancelable cancelable, WebProject webProject, 
                                             Action progressAction = null)
    {
        if (webProject == null)
            throw new ArgumentNullException(nameof(webProject));
        // When the check reports no connection, the method ends with false before any request is
        // built. The proxy is ensured only after that.
        bool connected = InternetConnectionCheckerHelper.CheckOrThrowIfNotConnected(
            "Für den Widgets-Download müssen Sie mit dem Internet verbunden sein.",
            false, false);
        if (!connected)
            return false;
        ProxyEnsurer.EnsureProxyConnected("Für den Widgets-Download müssen Sie mit dem Internet verbunden sein.",
                                          true);
        OnlineWidgetLibraryDownloadWidgetInformation checkInfo = getDownloadInfoAll(webProject);
        // Cancellation is checked after the request is built and again after the server reply.
        // Once ProcessResults starts, only its own per-result check can stop it.
        CancelHelper.CheckThrowCancel(cancelable);
        progressAction?.Invoke();
        WidgetRestAccess restAccess = new WidgetRestAccess();
        OnlineWidgetLibraryDownloadWidgetResult result = restAccess.CheckDownloadWidgets(checkInfo);
        CancelHelper.CheckThrowCancel(cancelable);
        progressAction?.Invoke();
        // A null or empty result array ends with false. ProcessResults is not reached then, so
        // categories.json is not written either.
        if (result.WidgetResults is { Length: > 0 })
        {
            WhatHappenedUpdateInfo whatHappened = new WhatHappenedUpdateInfo();
            ProcessResults(cancelable, webProject.Context?.GlobalFolderEnvironment,
                           result.AdditionalInfos, result.WidgetResults,
                           out bool someForbidden, out bool any, out bool mustRebuild,
                           whatHappened, webProject);
            whatHappened.LogAll();
            // The rebuild is requested before the forbidden check, so widgets that did install
            // still trigger a rebuild when another widget was refused.
            if (mustRebuild)
            {
                NotifyNeedRebuildWebsite("Notifying to need rebuild website after widget downloading.");
            }

            if (someForbidden)
            {
                // Raised only after installation has finished. Allowed widgets stay installed even
                // though the call ends in an exception and any is never returned.
                throw new ZpMainException("Sie können einige Widgets nicht downloaden.");
            }

            // True when at least one package was installed or categories.json was written.
            return any;
        }

        return false;
    }

    /// <summary>
    /// The three out flags start false and are only ever raised. any is raised by an install or a
    /// categories write. someForbidden is raised by a refused outdated widget that the server flags
    /// as existing. mustRebuild is raised by the server's rebuild flag after an install. Both
    /// __widgetExists and __mustRebuildWebsite come from the response-wide additionalInfos, not
    /// from each widget result.
    /// </summary>
    public static void ProcessResults(Cancelable cancelable,
                                      IGlobalFolderEnvironment folderEnvironment,
                                      IList<InfoValue> additionalInfos,
                                      IList<OnlineWidgetLibrarySingleWidgetResult> results, 
                                      out bool someForbidden,
                                      out bool any, out bool mustRebuild,
                                      WhatHappenedUpdateInfo whatHappened,
                                      WebProject webProject)
    {
        any = false;
        someForbidden = false;
        mustRebuild = false;
        if (results is { Count: > 0 })
        {
            // If every result is up to date, the whole loop is skipped, but the categories update
            // below still runs.
            if (results.Any(wr => !wr.YourVersionIsUpToDate))
            {
                foreach (OnlineWidgetLibrarySingleWidgetResult singleResult in results)
                {
                    CancelHelper.CheckThrowCancel(cancelable);
                    if (singleResult.NotAllowedToSelectWidget)
                    {
                        if (!singleResult.YourVersionIsUpToDate)
                        {
                            // A refused widget counts as forbidden only when it is outdated and
                            // the shared __widgetExists flag is true. Otherwise it is passed over
                            // without a log line.
                            bool exists = getBool(additionalInfos, "__widgetExists");
                            if (exists)
                                someForbidden = true;
                        }
                    }
                    else
                    {
                        if (!singleResult.YourVersionIsUpToDate)
                        {
                            // The install target comes from MainHost's global folder environment,
                            // not from the folderEnvironment parameter, which is used only for
                            // categories.json.
                            DirectoryInfo widgetsFolder = MainHost.Instance.FolderScopeSearchContext.GlobalFolderEnvironment.FolderStorageManager.WidgetsFolder;
                            DirectoryInfo widgetFolder = widgetsFolder.CombineDirectory(singleResult.ContentFolderName);

                            // The folder name comes from the server and is combined with the
                            // widgets folder, so a name with .. segments could resolve elsewhere.
                            // Such results are logged and skipped without setting any.
                            if (!isInsideFolder(widgetsFolder, widgetFolder))
                            {
                                string skipText = String.Format("[Widget download] Skipping folder „{0}“ outside of the widgets folder.",
                                                                widgetFolder.FullName);
                                LogAndTraceHelper.LogInfo(skipText);
                                whatHappened.AddLine(skipText);
                                continue;
                            }

                            string traceText = String.Format("[Widget download] Validating and activating folder „{0}“.",
                                                             widgetFolder.FullName);
                            LogAndTraceHelper.LogInfo(traceText);
                            whatHappened.AddLine(traceText);

                            WidgetPackageStorageCoordinator.Install(singleResult.ContentBytes, widgetFolder);

                            any = true;

                            ICachingEnvironment environment = MainHost.Instance;
                            // Invalidated after every install. When there is no cache manager, the
                            // null-conditional simply skips this step.
                            environment.MemCacheManager?.InvalidateData();

                            bool mustRebuildWebsite = getBool(additionalInfos, "__mustRebuildWebsite");
                            // Once true, mustRebuild stays true for the remaining results.
                            mustRebuild = mustRebuild || mustRebuildWebsite;
                            // Pages are marked for each installed widget whether or not a rebuild
                            // was requested.
                            markWidgetPagesDirty(widgetFolder, webProject);
                        }
                    }
                }

                if (mustRebuild)
                {
                    LogAndTraceHelper.LogInfo("[Widget download] Alle Seiten wurden Server-gesteuert als dirty markiert.");
                }
            }
        }

        if (additionalInfos != null)
        {
            // This key is matched case-insensitively, unlike getBool's exact match, and only the
            // first matching entry is used.
            InfoValue downloadedCategoriesJson = additionalInfos
                .FirstOrDefault(av => av.Key.EqualsNoCase("_categories.json-content"));
            string categoriesJson = downloadedCategoriesJson?.Value;
            // Runs whether or not any widget result was processed, so a response carrying only
            // categories content still sets any.
            if (!string.IsNullOrEmpty(categoriesJson))
            {
                FileInfo categoriesJsonFile = folderEnvironment.FolderStorageManager
                    .WidgetsFolder.CombineFile("categories.json");
                categoriesJsonFile?.WriteAllText(categoriesJson);
                LogAndTraceHelper.LogInfo($"[Widget download] 'categories.json' wurde aktualisiert („{categoriesJsonFile}“).");
                any = true;
            }
        }

        if (any)
        {
            SeoReleatedStatistics seo = SeoReleatedStatistics.Instance;
            // Stamped with local time whenever anything was installed or written.
            seo.DateLastInstalledContentUpdate = DateTime.Now;
        }
    }

    /// <summary>
    /// Both paths are made absolute, and the base gets exactly one trailing separator so that a
    /// sibling sharing a prefix is rejected. Example with base C:\W: C:\W\foo gives true. C:\Wx\foo
    /// fails StartsWith against C:\W\. C:\W itself is shorter than C:\W\ and fails the length test.
    /// C:\W\..\x normalizes to C:\x and fails. Case is ignored.
    /// </summary>
    private static bool isInsideFolder(DirectoryInfo baseFolder, DirectoryInfo folder)
    {
        string basePath = Path.TrimEndingDirectorySeparator(Path.GetFullPath(baseFolder.FullName)) +
                          Path.DirectorySeparatorChar;
        string path = Path.GetFullPath(folder.FullName);
        return path.Length > basePath.Length &&
               path.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Uses the widget folder's name as the article style name to find articles that use it.
    /// Articles map to page IDs, with a null article giving 0, and duplicates are removed so a page
    /// holding several such articles is marked once. Nothing happens unless the project is loaded.
    /// </summary>
    private static void markWidgetPagesDirty(DirectoryInfo widgetFolder, WebProject webProject)
    {
        string widgetName = widgetFolder.Name;
        if (webProject is { IsLoaded: true })
        {
            IEnumerable<int> affectedPageIDs = webProject.ArticleManager.GetArticlesByArticleStyleName(widgetName)
                                                         .Select(a => a?.PageID ?? 0).Distinct();

            affectedPageIDs.ForEach(id =>
            {
                webProject.DependencyManager.SetPageDirty(
                    webProject.PageManager.GetPageByID(id),
                    StoreInformation.All,
                    "Widget „" + widgetName + "“, das auf dieser Seite verwendet wird, " +
                    "wurde vom Server aktualisiert.");
            });
        }
    }

    /// <summary>
    /// Exact, case-sensitive key lookup. A null list or a missing key yields false; otherwise the
    /// value goes through ConvertHelper.ToBoolean.
    /// </summary>
    private static bool getBool(IEnumerable<InfoValue> additionalInfos, string key)
    {
        if (additionalInfos == null)
            return false;
        InfoValue info = additionalInfos.FirstOrDefault(i => i.Key == key);
        if (info != null)
            return ConvertHelper.ToBoolean(info.Value);
        return false;
    }

    /// <summary>
    /// Queues a complete website build on the thread pool instead of running it inline. This
    /// happens only while the application is not exiting and its project is loaded, and the command
    /// runs only if it is currently enabled. The reason text labels the work item.
    /// </summary>
    internal static void NotifyNeedRebuildWebsite(string reason)
    {
        if (!MainHost.Instance.IsExiting && MainHost.Instance.Project.IsLoaded)
        {
            ThreadPoolManager.Instance.QueueWorkItem(reason, AsynchronousMode.Async, a =>
            {
                UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteComplete);
            });
        }
    }

    #region getDownloadInfoAll()

    /// <summary>
    /// Reads all article styles through a ScopedStylesReadController that gets a new
    /// WidgetDownloadUIController, then keeps only SiteProject-scope styles. Each kept style
    /// becomes one entry with its version, whether it is incomplete, and the last directory name of
    /// the folder it was loaded from. WidgetID is left empty. If AllStyles is null, WidgetInfos is
    /// null too.
    /// </summary>
    private static OnlineWidgetLibraryDownloadWidgetInformation getDownloadInfoAll(WebProject project)
    {
        ScopedArticleStyles articleStyleInformation = new ScopedStylesReadController(project.Context.GetFolderScopeSearchContext(project), new WidgetDownloadUIController())
           .ReadAllArticleStyles(false, true, true, LegacyInMemoryAdapterBehavior.UseAll, true);
        OnlineWidgetLibraryDownloadWidgetInformation checkInfo = new OnlineWidgetLibraryDownloadWidgetInformation
        {
            EnvironmentInfo = WebServiceHelper.GetEnvironmentInfo9(),
            WidgetInfos = articleStyleInformation.AllStyles?
                                                 .Where(s => s.Scope == FolderScope.SiteProject)
                                                 .Select(style => new OnlineWidgetLibrarySingleWidgetInfo
                                                 {
                                                     HaveWidgetVersionNumber = style.Style.Version.ToString(),
                                                     IsIncomplete = IncompleteArticleStyleHelper
                                                        .IsArticleStyleIncomplete(style.Style),
                                                     WidgetFolderName = ZspPathHelper
                                                        .GetDirectoryNameOnlyFromFilePath(style.Style.LoadedFromJsonFolderPath),
                                                     WidgetID = string.Empty
                                                 })
                                                 .ToArray()
        };
        return checkInfo;
    }

    #endregion
}
