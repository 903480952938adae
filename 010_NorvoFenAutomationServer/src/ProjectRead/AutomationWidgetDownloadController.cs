/*
 * Widget counterpart of the layout download: it collects the versions of locally installed widget
 * styles, sends them to a REST endpoint, and installs each newer package that is allowed below the
 * global widgets folder. After each install it marks dirty the pages whose articles use that
 * widget, unless the server has asked for a full rebuild, in which case CheckDownloadWidgets marks
 * every page. ProcessResults also writes server-supplied categories.json content, whether or not
 * any widget changed. Refused outdated widgets raise an exception only after all installs and
 * dirty marking are done. The result is true when at least one package was installed or the
 * categories file was written.
 */
using NorvoFen.CommonInterfaces;
using NorvoFen.LicensingV17;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.StyleCompatibilityAdapters;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.StylesReading;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

namespace NorvoFen.AutomationServer.ProjectRead;

internal sealed class AutomationWidgetDownloadController : NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading.IWidgetDownloadProcessImplementer
{
    bool NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading.IWidgetDownloadProcessImplementer.CheckDownloadWidgets(
        NorvoFen.RuntimeBusinessLogic.Webbing.Projects.WebProject webProject,
        Zeta.VoyagerLibrary.Core.Common.IO.Cancelable cancelable)
    {
        // As with layouts, cancellation is raised through the progress callback around the remote
        // call.
        return CheckDownloadWidgets(webProject, progressAction: () => cancelable.CheckThrowCancel(null));
    }

    public static bool CheckDownloadWidgets(NorvoFen.RuntimeBusinessLogic.Webbing.Projects.WebProject webProject, Action progressAction = null)
    {
        if (webProject == null) throw new ArgumentNullException(nameof(webProject));

        // The local styles are read before the first progress point, so a cancellation is only
        // noticed after this step.
        var downloadInfo = CreateDownloadInfo(webProject);
        progressAction?.Invoke();
        var downloadResult = new AutomationWidgetRestAccess().CheckDownloadWidgets(downloadInfo);
        progressAction?.Invoke();

        // When the server returns no widget results, ProcessResults is skipped, so categories.json
        // is not written either, even if the infos carry it.
        if (downloadResult.WidgetResults == null || downloadResult.WidgetResults.Length <= 0)
        {
            return false;
        }

        // The folder environment is passed separately, and if it is null the categories step is
        // skipped.
        ProcessResults(webProject, webProject.Context?.GlobalFolderEnvironment, downloadResult.AdditionalInfos, downloadResult.WidgetResults, out var someForbidden, out var any, out var mustRebuild);
        // The server asked for the whole website to be built again: every page is marked, also
        // when some widget is refused below.
        if (mustRebuild)
        {
            webProject.DependencyManager.SetAllPagesDirty("Widgets wurden vom Server aktualisiert; die Website muss neu erzeugt werden.", NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies.PageSetDirtyMode.DirtyWidgets);
        }

        if (someForbidden)
        {
            throw new InvalidOperationException("Sie können einige Widgets nicht downloaden.");
        }

        return any;
    }

    private static void ProcessResults(
        NorvoFen.RuntimeBusinessLogic.Webbing.Projects.WebProject webProject,
        NorvoFen.RuntimeBusinessLogic.FolderStorages.IGlobalFolderEnvironment folderEnvironment,
        IList<NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading.InfoValue> additionalInfos,
        IList<NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading.OnlineWidgetLibrarySingleWidgetResult> results,
        out bool someForbidden,
        out bool any,
        out bool mustRebuild)
    {
        any = false;
        someForbidden = false;
        mustRebuild = false;

        // The widget loop is nested rather than returning early, so the categories step below
        // still runs when every widget is up to date.
        if (results != null && results.Count > 0 && results.Any(result => result.YourVersionIsUpToDate == false))
        {
            foreach (var result in results)
            {
                // A comparison with false means a result counts as refused unless the flag is
                // exactly false.
                if (result.NotAllowedToSelectWidget != false)
                {
                    // As for layouts, "__widgetExists" is one response-wide value, not a
                    // per-widget one.
                    if (result.YourVersionIsUpToDate == false && GetBool(additionalInfos, "__widgetExists"))
                    {
                        someForbidden = true;
                    }

                    continue;
                }

                if (result.YourVersionIsUpToDate != false)
                {
                    continue;
                }

                // The root is taken from the project context, not from the folderEnvironment
                // parameter. If it is missing the method throws, and the containment check rejects
                // names that resolve outside it.
                var autoWidgetsRoot = webProject.Context?.GlobalFolderEnvironment?.FolderStorageManager.WidgetsFolder;
                var targetFolder = autoWidgetsRoot?.CombineDirectory(result.ContentFolderName);
                if (targetFolder == null || !IsInsideFolder(autoWidgetsRoot, targetFolder))
                {
                    throw new InvalidOperationException($"Der Zielordner für Widget „{result.ContentFolderName}“ konnte nicht ermittelt werden.");
                }
                // The package bytes and target folder go to the coordinator; unlike the layout
                // path, no folder contents are deleted here first.
                WidgetPackageStorageCoordinator.Install(result.ContentBytes, targetFolder);

                any = true;
                webProject.ClearInMemoryCache();
                var cachingEnvironment = webProject.Context?.CachingEnvironment;
                cachingEnvironment?.MemCacheManager?.InvalidateData(null);
                mustRebuild = mustRebuild || GetBool(additionalInfos, "__mustRebuildWebsite");
                // Once a full rebuild is flagged, later widgets skip per-page dirty marking:
                // CheckDownloadWidgets then marks all pages.
                if (!mustRebuild)
                {
                    MarkWidgetPagesDirty(webProject, targetFolder);
                }
            }
        }

        // Matched with EqualsNoCase, not with the exact comparison that GetBool uses.
        var categoriesJsonContent = additionalInfos?
            .FirstOrDefault(info => info.Key.EqualsNoCase("_categories.json-content"))?
            .Value;

        // Empty or whitespace-only content is ignored. Otherwise the file is written and any is
        // set, so the caller returns true even when no widget was installed.
        if (!string.IsNullOrWhiteSpace(categoriesJsonContent) && folderEnvironment != null)
        {
            var categoriesFile = folderEnvironment.FolderStorageManager.WidgetsFolder.CombineFile("categories.json");
            categoriesFile?.WriteAllText(categoriesJsonContent);
            any = true;
        }
    }

    /// <summary>
    /// The widget name is the last segment of the folder. Articles using a style of that name give
    /// page IDs, and zero, negative and repeated IDs are dropped. Example: articles on pages 4, 4
    /// and 0 mark only page 4, once. IDs with no matching page are skipped.
    /// </summary>
    private static void MarkWidgetPagesDirty(
        NorvoFen.RuntimeBusinessLogic.Webbing.Projects.WebProject webProject,
        DirectoryInfo widgetFolder)
    {
        var widgetName = widgetFolder.Name;
        var affectedPageIds = webProject.ArticleManager
            .GetArticlesByArticleStyleName(widgetName)
            .Select(article => article?.PageID ?? 0)
            .Where(pageId => pageId > 0)
            .Distinct();

        foreach (var pageId in affectedPageIds)
        {
            var page = webProject.PageManager.GetPageByID(pageId);
            if (page == null)
            {
                continue;
            }

            webProject.DependencyManager.SetPageDirty(
                page,
                NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring.StoreInformation.All,
                $"Widget „{widgetName}“, das auf dieser Seite verwendet wird, wurde vom Server aktualisiert.",
                NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies.WebDependencyManager.MenuCacheRelevance.OnlyCachedPageContent);
        }
    }

    private static OnlineWidgetLibraryDownloadWidgetInformation CreateDownloadInfo(
        NorvoFen.RuntimeBusinessLogic.Webbing.Projects.WebProject project)
    {
        // Context is dereferenced here without a null check, unlike the null-conditional accesses
        // elsewhere.
        var folderScope = project.Context.GetFolderScopeSearchContext(project);
        var scopedReadController = new ScopedStylesReadController(folderScope, project.Context?.WidgetDownloader);
        var styles = scopedReadController.ReadAllArticleStyles(
            onlyForSafety: false,
            cacheOnlyOnLibraryDownloads: true,
            readFromRed: true,
            LegacyInMemoryAdapterBehavior.CacheOnly,
            onlyForDiskScope: true);

        // Only styles in the PureLocal scope are reported. The folder name comes from the
        // directory the style's JSON was loaded from, and WidgetID is always empty. If AllStyles
        // is null, WidgetInfos is null too.
        return new OnlineWidgetLibraryDownloadWidgetInformation()
        {
            EnvironmentInfo = CreateEnvironmentInfo(),
            WidgetInfos = styles.AllStyles?
                .Where(style => style.Scope == FolderScope.PureLocal)
                .Select(style => new OnlineWidgetLibrarySingleWidgetInfo()
                {
                    HaveWidgetVersionNumber = style.Style.Version.ToString(),
                    IsIncomplete = false,
                    WidgetFolderName = ZspPathHelper.GetDirectoryNameOnlyFromFilePath(style.Style.LoadedFromJsonFolderPath),
                    WidgetID = string.Empty,
                })
                .ToArray(),
        };
    }

    private static bool IsInsideFolder(DirectoryInfo root, DirectoryInfo target)
    {
        // Same containment test as for layouts: paths are normalised, one separator is added to
        // the root, and case is ignored, so neither the root itself nor a sibling with a longer
        // name matches.
        var rootPath = Path.TrimEndingDirectorySeparator(Path.GetFullPath(root.FullName)) + Path.DirectorySeparatorChar;
        var targetPath = Path.GetFullPath(target.FullName);
        return targetPath.StartsWith(rootPath, StringComparison.OrdinalIgnoreCase);
    }

    private static bool GetBool(IEnumerable<NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading.InfoValue> additionalInfos, string key)
    {
        // Exact key match; a null list or a missing key gives false.
        var info = additionalInfos?.FirstOrDefault(info => info.Key == key);
        return info != null && ToBoolean(info.Value);
    }

    private static bool ToBoolean(string value)
    {
        if (value == null)
        {
            return false;
        }

        // Accepts "true" and "false" in any case, or the exact string "1"; everything else is
        // false.
        return bool.TryParse(value, out var result) ? result : string.Equals(value, "1", StringComparison.Ordinal);
    }

    private static NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading.SafeApplicationEnvironmentInformation CreateEnvironmentInfo()
    {
        // A fresh environment snapshot for each request, of the widget namespace's own type.
        return new NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading.SafeApplicationEnvironmentInformation()
        {
            LicenseKey = LicenseManager.Instance.CurrentKey,
            NetVersion = Environment.Version.ToString(),
            UsedUILanguage3 = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName,
            VersionDate = ProducerAssemblyInformation.ApplicationBuildDate,
            VersionNo = ProducerAssemblyInformation.ApplicationBuildVersion.ToString(),
            CurrentCultureLCID = System.Globalization.CultureInfo.CurrentCulture.LCID,
            CurrentUICultureLCID = System.Globalization.CultureInfo.CurrentUICulture.LCID,
            OS = Environment.OSVersion.VersionString,
            Is64BitOperatingSystem = Environment.Is64BitOperatingSystem,
            Is64BitProcess = Environment.Is64BitProcess,
        };
    }

    /// <summary>
    /// Stateless; every piece of work is done by the static methods.
    /// </summary>
    public AutomationWidgetDownloadController()
    {
    }
}
