/*
 * Asks the online widget library which globally installed widgets are out of date and installs the
 * packages it sends back. The local style list and environment data are packed into a request,
 * WidgetRestAccess sends it, and ProcessResults unpacks each returned package into the widgets
 * folder, invalidates the memory cache and marks either the pages that use the widget or the whole
 * website dirty. The optional progress callback runs after the local scan and again after the
 * server call, so a cancelling callback can stop the work between those steps.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using MoreLinq;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.CommonInterfaces;
using NorvoFen.LicensingV17;
using NorvoFen.RuntimeApp.AppHost;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Caching;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.StylesReading;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.Scheduler.AppHost;
using NorvoFen.Scheduler.App;
using ZetaShortPaths;

#nullable enable

namespace NorvoFen.Scheduler.Updating
{
    /// <summary>
    /// Represents an <see cref="IWidgetDownloadProcessImplementer"/> implementer.
    /// </summary>
    internal sealed class WidgetDownloadController : IWidgetDownloadProcessImplementer
    {
        /// <summary>
        /// Turns the cancelable into a progress callback that throws when cancellation is
        /// requested, so cancelling is only noticed at the two checkpoints in the static overload.
        /// </summary>
        bool IWidgetDownloadProcessImplementer.CheckDownloadWidgets(WebProject webProject, Cancelable cancelable)
        {
            return CheckDownloadWidgets(webProject, () => CancelHelper.CheckThrowCancel(cancelable));
        }

        /// <summary>
        /// Performs a widget download check.
        /// </summary>
        /// <returns><b>True</b> if any widget were downloaded.</returns>
        public static bool CheckDownloadWidgets(WebProject webProject, Action? progressAction = null)
        {
            if (webProject is null)
            {
                throw new ArgumentNullException(nameof(webProject));
            }

            var downloadInformation = getDownloadInfoAll(webProject);
            progressAction?.Invoke();
            var result = new WidgetRestAccess().CheckDownloadWidgets(downloadInformation);
            progressAction?.Invoke();

            // With no widget results the method returns before ProcessResults runs, so even a
            // categories.json payload in the response is ignored.
            if (result.WidgetResults == null || result.WidgetResults.Length <= 0)
            {
                return false;
            }

            ProcessResults(webProject, webProject.Context.GlobalFolderEnvironment, result.AdditionalInfos, result.WidgetResults, out var someForbidden, out var any, out var mustRebuild);
            if (mustRebuild)
            {
                NotifyNeedRebuildWebsite();
            }

            // Thrown only after every allowed widget has been installed and its pages marked, so a
            // caller that catches this still sees those changes on disk.
            if (someForbidden)
            {
                throw new ZpSchedulerException("Sie können einige Widgets nicht downloaden.");
            }

            return any;
        }

        /// <summary>
        /// All three out flags start false; any also becomes true when categories.json is written,
        /// so it means that something on disk changed, not only that a widget was installed.
        /// </summary>
        private static void ProcessResults(WebProject webProject, IGlobalFolderEnvironment folderEnvironment, IList<InfoValue>? additionalInfos, IList<OnlineWidgetLibrarySingleWidgetResult> results, out bool someForbidden, out bool any, out bool mustRebuild)
        {
            any = false;
            someForbidden = false;
            mustRebuild = false;

            if (results != null && results.Count > 0)
            {
                // Only results with YourVersionIsUpToDate explicitly false count as outdated; if
                // there are none, the loop and the rebuild and timestamp steps are skipped
                // entirely.
                if (results.Any(wr => wr.YourVersionIsUpToDate == false))
                {
                    foreach (var widgetResult in results)
                    {
                        // Any value other than false is treated as not allowed.
                        if (widgetResult.NotAllowedToSelectWidget != false) // WIDGET NOT ALLOWED
                        {
                            if (widgetResult.YourVersionIsUpToDate == false)
                            {
                                // The __widgetExists flag is read from the response-wide infos,
                                // not from this widget's own infos, so it gives the same answer
                                // for every forbidden widget.
                                if (getBool(additionalInfos, "__widgetExists"))
                                {
                                    someForbidden = true;
                                }
                            }
                        }
                        else // WIDGET IS ALLOWED
                        {
                            if (widgetResult.YourVersionIsUpToDate == false)
                            {
                                // The target folder comes from the scheduler host's environment,
                                // while categories.json further down uses the folderEnvironment
                                // parameter.
                                var widgetsFolder = SchedulerHost.Current.FolderScopeSearchContext.GlobalFolderEnvironment.FolderStorageManager.WidgetsFolder;
                                var targetDir = widgetsFolder
                                    .CombineDirectory(widgetResult.ContentFolderName);

                                // Skips a server folder name that resolves outside the widgets
                                // folder or onto the folder itself, for example one containing
                                // '..'; such a result is logged, left out, and does not set any.
                                if (targetDir != null && !isSubFolderOf(widgetsFolder.FullName, targetDir.FullName))
                                {
                                    LogAndTraceHelper.LogInfo($"[Widget download] Ordner „{widgetResult.ContentFolderName}“ liegt nicht im Widget-Ordner und wird übersprungen.");
                                    continue;
                                }

                                LogAndTraceHelper.LogInfo($"[Widget download] Validating and activating folder „{targetDir?.FullName}“.");

                                WidgetPackageStorageCoordinator.Install(widgetResult.ContentBytes, targetDir!);

                                any = true;

                                ((ICachingEnvironment)SchedulerHost.Current).MemCacheManager?.InvalidateData();

                                // A server flag turns per-page marking into a full rebuild;
                                // because mustRebuild only ever goes from false to true, once it
                                // is set the later widgets in the loop skip markWidgetPagesDirty.
                                var allPolicyMustRebuild = getBool(additionalInfos, "__mustRebuildWebsite");
                                mustRebuild |= allPolicyMustRebuild;

                                if (!mustRebuild)
                                {
                                    // mark all pages dirty which are using the given widget

                                    markWidgetPagesDirty(webProject, targetDir!);
                                } // if mustRebuild
                            } // if IsUpToDate
                        } // if is widget allowed
                    } // foreach result

                    // Runs once after the loop, so the whole site is marked dirty a single time
                    // however many widgets asked for it.
                    if (mustRebuild)
                    {
                        webProject.DependencyManager.SetAllPagesDirty("Widgets wurden vom Server aktualisiert; die Website muss neu erzeugt werden.", PageSetDirtyMode.DirtyWidgets);
                        LogAndTraceHelper.LogInfo("[Widget download] Alle Seiten wurden Server-gesteuert als dirty markiert.");
                    }

                    if (any)
                    {
                        SeoReleatedStatistics.Instance.DateLastInstalledContentUpdate = DateTime.Now;
                    }
                } // if results available
            } // if results available

            // The categories payload is matched by key case-insensitively, unlike getBool's exact
            // match, and is written whenever the response carries it, even if every widget was
            // already up to date.
            var categoriesJsonValue = additionalInfos?.FirstOrDefault(av => av.Key.EqualsNoCase("_categories.json-content"))?.Value;
            if (!String.IsNullOrEmpty(categoriesJsonValue))
            {
                var categoriesJsonFile = folderEnvironment.FolderStorageManager.WidgetsFolder.CombineFile("categories.json");
                categoriesJsonFile?.WriteAllText(categoriesJsonValue);
                LogAndTraceHelper.LogInfo($"[Widget download] 'categories.json' wurde aktualisiert („{categoriesJsonFile}“).");
                any = true;
            }

            return;
        }

        private static void markWidgetPagesDirty(WebProject webProject, DirectoryInfo widgetFolder)
        {
            // The widget's folder name serves as the article style name; articles map to their
            // page IDs (a null article becomes 0), and Distinct makes each page be marked once
            // even when it holds the widget several times.
            var widgetName = widgetFolder.Name;
            webProject.ArticleManager.GetArticlesByArticleStyleName(widgetName)
                .Select(a => a?.PageID ?? 0)
                .Distinct()
                .ForEach(id => webProject.DependencyManager.SetPageDirty(
                    page: webProject.PageManager.GetPageByID(id)!,
                    ier: StoreInformation.All,
                    reason: "Widget „" + widgetName + "“, das auf dieser Seite verwendet wird, wurde vom Server aktualisiert.",
                    relevance: WebDependencyManager.MenuCacheRelevance.Page));
        }

        private static bool isSubFolderOf(string baseFolderPath, string folderPath)
        {
            // Both paths are made absolute before comparing. For base C:\W and target C:\W\..\X
            // the relative path is '..\X' and is rejected; C:\W\Foo gives 'Foo' and passes. '.'
            // (the base itself), a rooted result such as another drive, and anything leading out
            // with '..' plus either separator also fail.
            var relative = Path.GetRelativePath(Path.GetFullPath(baseFolderPath), Path.GetFullPath(folderPath));
            return relative != "."
                && relative != ".."
                && !Path.IsPathRooted(relative)
                && !relative.StartsWith(".." + Path.DirectorySeparatorChar, StringComparison.Ordinal)
                && !relative.StartsWith(".." + Path.AltDirectorySeparatorChar, StringComparison.Ordinal);
        }

        private static bool getBool(IEnumerable<InfoValue>? additionalInfos, string key)
        {
            if (additionalInfos is null)
            {
                return false;
            }

            // Uses the first entry with an exactly matching key; a missing key or a null list
            // gives false.
            var infoValue = additionalInfos.FirstOrDefault(i => i.Key == key);
            return infoValue != null && ConvertHelper.ToBoolean(infoValue.Value);
        }

        private static void NotifyNeedRebuildWebsite()
        {
        }

        /// <summary>
        /// Only styles in global scope are reported, each with its installed version and the name
        /// of the folder its JSON was loaded from; WidgetID is sent empty. If AllStyles is null,
        /// WidgetInfos stays null.
        /// </summary>
        private static OnlineWidgetLibraryDownloadWidgetInformation getDownloadInfoAll(WebProject project)
        {
            // load information about all widgets for check for download
            var styleReader = new ScopedStylesReadController(project.Context.GetFolderScopeSearchContext(project), project.Context?.WidgetDownloader);
            var allStyles = styleReader.ReadAllArticleStyles();

            var result = new OnlineWidgetLibraryDownloadWidgetInformation
            {
                EnvironmentInfo = GetUpdateCheckInfo(),
                WidgetInfos = allStyles.AllStyles?
                    .Where(s => s.Scope == FolderScope.GlobalOnly)
                    .Select(style => new OnlineWidgetLibrarySingleWidgetInfo
                    {
                        HaveWidgetVersionNumber = style.Style.Version.ToString(),
                        IsIncomplete = false,
                        WidgetFolderName = ZspPathHelper.GetDirectoryNameOnlyFromFilePath(style.Style.LoadedFromJsonFolderPath)!,
                        WidgetID = String.Empty
                    }).ToArray()
            };

            return result;
        }

        /// <summary>
        /// Fills the environment block sent with the request; LicenseName and PCID are left unset
        /// here, and UsedUILanguage3 receives the two-letter name of the current culture rather
        /// than of the UI culture.
        /// </summary>
        private static SafeApplicationEnvironmentInformation GetUpdateCheckInfo()
        {
            var result = new SafeApplicationEnvironmentInformation();

            result.LicenseKey = LicenseManager.Instance.CurrentKey;
            result.NetVersion = Environment.Version.ToString();
            result.UsedUILanguage3 = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;

            result.VersionDate = ProducerAssemblyInformation.ApplicationBuildDate;
            result.VersionNo = ProducerAssemblyInformation.ApplicationBuildVersion.ToString();

            result.CurrentCultureLCID = CultureInfo.CurrentCulture.LCID;
            result.CurrentUICultureLCID = Thread.CurrentThread.CurrentUICulture.LCID;

            result.OS = Environment.OSVersion.VersionString;
            result.Is64BitOperatingSystem = Environment.Is64BitOperatingSystem;
            result.Is64BitProcess = Environment.Is64BitProcess;

            return result;
        }
    }
}
