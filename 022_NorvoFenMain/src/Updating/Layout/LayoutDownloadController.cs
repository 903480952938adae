/*
 * Checks a web project's layouts against an online layout library and installs any newer versions
 * the server returns. CheckDownloadLayout first verifies internet and server reachability. It then
 * builds a request from the layout and environment info, calls LayoutRestAccess, and passes the
 * per-layout results to ProcessResults. ProcessResults unpacks each out-of-date layout into the
 * global layouts folder and clears caches. CheckDownloadSharedLayout runs the same path for a
 * "_shared" folder when it exists. Any website rebuild is queued after processing, and forbidden
 * layouts raise an exception only after the allowed ones are already installed.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Linq;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Common.IO.Compression;
using ZetaAsync;
using ZetaShortPaths;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.App;
using NorvoFen.Main.Updating.Cumulated;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeApp.AppHost;
using NorvoFen.RuntimeBase.Caching;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Downloading;
using NorvoFen.BackendRuntime.WebApiAccessor.Models;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using InfoValue = NorvoFen.RuntimeBusinessLogic.Layouts.Downloading.InfoValue;
using NorvoFen.BackendRuntime.WebApiAccessor;

namespace NorvoFen.Main.Updating.Layout
{
    internal sealed class LayoutDownloadController :
        ILayoutDownloadProcessImplementer
    {
        bool ILayoutDownloadProcessImplementer.CheckDownloadLayout(WebProject webProject, RuntimeBusinessLogic.Layouts.Core.Layout layout, Cancelable cancelable)
        {
            // The progress callback here only checks for cancellation, so a cancel request is
            // honoured just before and just after the server round trip.
            return CheckDownloadLayout(
                cancelable: cancelable,
                webProject: webProject,
                layout: layout,
                progressAction:
                            () =>
                            {
                                CancelHelper.CheckThrowCancel(cancelable);
                            });
        }

        bool ILayoutDownloadProcessImplementer.CheckDownloadSharedLayout(WebProject webProject, Cancelable cancelable)
        {
            return CheckDownloadSharedLayout(
                cancelable: cancelable,
                webProject: webProject,
                progressAction:
                            () =>
                            {
                                CancelHelper.CheckThrowCancel(cancelable);
                            });
        }

        /// <summary>
        /// Returns true only when at least one layout was actually unpacked. It returns false when
        /// the connection checks fail or the server sends no per-layout results.
        /// </summary>
        public static bool CheckDownloadLayout(
            Cancelable cancelable,
            WebProject webProject,
            RuntimeBusinessLogic.Layouts.Core.Layout layout,
            Action progressAction = null,
            Action beforeDownloading = null,
            bool force = false)
        {
            LogAndTraceHelper.LogInfo($"Prüfe auf Layout-Updates für Projekt '{webProject?.BaseFolderPath}' [3].");
            // The log line above uses null propagation, so the attempt is logged even when the
            // project is missing and this throws.
            if (webProject == null) throw new ArgumentNullException(nameof(webProject));

            // Only for an incomplete layout are the proxy and server checks called with their
            // first flag set to true. The two checks below pass false and turn a false return into
            // a logged, quiet false result.
            if (IncompleteLayoutHelper.IsLayoutIncomplete(layout))
            {
                ProxyEnsurer.EnsureProxyConnected("Für den Layout-Download müssen Sie mit dem Internet verbunden sein.", true);
                InternetConnectionCheckerHelper.CheckOrThrowZetaWebServerNotAvailable("Für den Layout-Download müssen Sie mit dem Internet verbunden sein.", true, false);
            }

            if (!InternetConnectionCheckerHelper.CheckOrThrowIfNotConnected("Für den Layout-Download müssen Sie mit dem Internet verbunden sein.", false, false))
            {
                LogAndTraceHelper.LogInfo($"Fehler: Layout-Updates für Projekt '{webProject.BaseFolderPath}' konnten nicht geprüft werden [1].");
                return false;
            }

            if (!InternetConnectionCheckerHelper.CheckOrThrowZetaWebServerNotAvailable("Für den Layout-Download müssen Sie mit dem Internet verbunden sein.", false, false))
            {
                LogAndTraceHelper.LogInfo($"Fehler: Layout-Updates für Projekt '{webProject.BaseFolderPath}' konnten nicht geprüft werden [2].");
                return false;
            }

            OnlineLayoutLibraryDownloadLayoutInformation information = LayoutDownloadRequestFactory.Create(layout, WebServiceHelper.GetEnvironmentInfo7());

            // Called once before and once after the request, so callers can report progress or
            // cancel around the blocking call.
            if (progressAction != null) progressAction();
            OnlineLayoutLibraryDownloadLayoutResult result = new LayoutRestAccess().CheckDownloadLayout(information);
            if (progressAction != null) progressAction();

            if (result.LayoutResults?.Any() == true)
            {
                WhatHappenedUpdateInfo whatHappened = new WhatHappenedUpdateInfo();
                ProcessResults(
                    project: webProject,
                    cancelable: cancelable,
                    additionalInfos: result.AdditionalInfos,
                    results: result.LayoutResults,
                    beforeDownloading: beforeDownloading,
                    someForbidden: out bool someForbidden,
                    any: out bool any,
                    mustRebuild: out bool mustRebuild,
                    whatHappened: whatHappened);

                // Logged before any exception below, so the record of what was unpacked survives a
                // forbidden-layout failure.
                whatHappened.LogAll();

                if (mustRebuild) notifyNeedRebuildWebsite();

                if (someForbidden)
                {
                    // Thrown after ProcessResults has already replaced the permitted layouts on
                    // disk, so those updates stay installed even though the caller sees an error.
                    throw new ZpMainException("Sie können einige Layouts nicht downloaden.");
                }

                LogAndTraceHelper.LogInfo($"Erfolg: Layout-Updates für Projekt '{webProject.BaseFolderPath}' wurden geprüft.");
                return any;
            }

            return false;
        }

        public static bool CheckDownloadSharedLayout(
           Cancelable cancelable,
           WebProject webProject,
           Action progressAction = null,
           Action beforeDownloading = null,
           bool force = false)
        {
            LogAndTraceHelper.LogInfo($"Prüfe auf Shared-Layout-Updates für Projekt '{webProject?.BaseFolderPath}' [2].");
            if (webProject == null) throw new ArgumentNullException(nameof(webProject));

            bool any = false;

            // The Context and GlobalFolderEnvironment steps use null propagation, so a project
            // without them yields a null folder and skips the check.
            DirectoryInfo folder = webProject.Context?.GlobalFolderEnvironment?.FolderStorageManager.GlobalLayoutsFolder.CombineDirectory("_shared");

            // With no existing shared folder, no connection check or request is made and the
            // method returns false.
            if (folder != null && folder.Exists)
            {
                RuntimeBusinessLogic.Layouts.Core.Layout sharedLayout = new RuntimeBusinessLogic.Layouts.Core.Layout(folder);

                bool has =
                   CheckDownloadLayout(
                       cancelable: cancelable,
                       webProject: webProject,
                       layout: sharedLayout,
                       progressAction: progressAction,
                       beforeDownloading: beforeDownloading,
                       force: force);

                if (has)
                {
                    any = true;
                }
            }

            LogAndTraceHelper.LogInfo($"Erfolg: Shared-Layout-Updates für Projekt '{webProject.BaseFolderPath}' wurden geprüft. Ergebnis: {any}.");
            return any;
        }

        /// <summary>
        /// The three out flags are reset first, so they are always assigned even when nothing is
        /// processed. If every result is already up to date, nothing is touched and
        /// beforeDownloading is not invoked.
        /// </summary>
        public static void ProcessResults(
      WebProject project,
      Cancelable cancelable,
      System.Collections.Generic.IList<InfoValue> additionalInfos,
      System.Collections.Generic.IList<OnlineLayoutLibrarySingleLayoutResult> results,
      Action beforeDownloading,
      out bool someForbidden,
      out bool any,
      out bool mustRebuild,
      WhatHappenedUpdateInfo whatHappened)
        {
            any = false;
            someForbidden = false;
            mustRebuild = false;

            if (results != null && results.Count > 0)
            {
                if (results.Any(wr => !wr.YourVersionIsUpToDate))
                {
                    CancelHelper.CheckThrowCancel(cancelable);
                    if (beforeDownloading != null)
                    {
                        // Invoked once, and only when at least one result is out of date, so it
                        // runs before any folder on disk is deleted.
                        beforeDownloading();
                    }

                    foreach (OnlineLayoutLibrarySingleLayoutResult r in results)
                    {
                        CancelHelper.CheckThrowCancel(cancelable);

                        if (r.NotAllowedToSelectLayout)
                        {
                            // A disallowed layout is skipped, never unpacked. It counts as
                            // forbidden only when the response-level "__layoutExists" flag is
                            // true, and that one flag applies to every disallowed result.
                            if (!r.YourVersionIsUpToDate)
                            {
                                bool exists = getBool(additionalInfos, "__layoutExists");
                                if (exists) someForbidden = true;
                            }
                        }
                        else if (!r.YourVersionIsUpToDate)
                        {
                            // The target is the application-wide global layouts folder from
                            // MainHost, not a folder taken from the project argument.
                            DirectoryInfo baseCompleteNamesPath = MainHost.Instance.FolderScopeSearchContext.GlobalFolderEnvironment?.FolderStorageManager.GlobalLayoutsFolder;
                            DirectoryInfo completeContentFolder = baseCompleteNamesPath.CombineDirectory(r.ContentFolderName);

                            // Example: base "C:\L" becomes "C:\L\", and name "abc" resolving to
                            // "C:\L\abc\" passes. A name resolving to "C:\x\" fails the prefix
                            // test. A name that resolves back to "C:\L\" fails the length test. In
                            // each failing case the result is skipped and nothing is deleted.
                            if (!isInsideFolder(baseCompleteNamesPath, completeContentFolder))
                            {
                                string skipMessage = $"[Layout download] Skipping content folder name „{r.ContentFolderName}“ because it is not located inside folder „{baseCompleteNamesPath?.FullName}“.";
                                LogAndTraceHelper.LogInfo(skipMessage);
                                whatHappened.AddLine(skipMessage);
                                continue;
                            }

                            // Existing contents are removed before decompression, so files dropped
                            // from the new version do not linger next to the new ones.
                            completeContentFolder.SafeDeleteContents();

                            string message = $"[Layout download] Decompressing {r.ContentBytes.Length:N0} bytes into folder „{completeContentFolder?.FullName}“.";
                            LogAndTraceHelper.LogInfo(message);
                            whatHappened.AddLine(message);

                            DecompressionHelper.DecompressFiles(r.ContentBytes, completeContentFolder?.FullName ?? string.Empty);
                            any = true;
                            // Both the project's in-memory cache and the host-wide memory cache
                            // are invalidated, so later reads see the new files instead of stale
                            // data.
                            project?.ClearInMemoryCache();

                            ICachingEnvironment cachingEnvironment = MainHost.Instance;
                            cachingEnvironment.MemCacheManager?.InvalidateData(null);

                            printDirectory(completeContentFolder?.FullName);
                            // Like "__layoutExists", this flag is read from the response-level
                            // infos, not per result. Once any unpacked layout sets it, it stays
                            // true for the rest of the loop.
                            mustRebuild = mustRebuild || getBool(additionalInfos, "__mustRebuildWebsite");
                        }
                    }
                }
            }

            if (any == true)
            {
                // Stamped only when something was unpacked, using local time.
                SeoReleatedStatistics.Instance.DateLastInstalledContentUpdate = DateTime.Now;
            }
        }

        /// <summary>
        /// Writes a folder tree to the log. Each nesting level adds "____" to the indent, and files
        /// get two extra spaces. Only the outermost call, the one with an empty indent, writes the
        /// header and the closing rule.
        /// </summary>
        private static void printDirectory(string folderPath, string indent = "")
        {
            try
            {
                if (string.IsNullOrEmpty(indent))
                {
                    LogAndTraceHelper.LogInfo("------------------------------------------");
                    LogAndTraceHelper.LogInfo("Directory structure of folder path '" + folderPath + "':");
                    LogAndTraceHelper.LogInfo("");
                }

                // A null, empty or missing path is logged and ends this level; the closing rule
                // below is skipped in that case.
                if (string.IsNullOrEmpty(folderPath) || !Directory.Exists(folderPath))
                {
                    LogAndTraceHelper.LogInfo("Directory '" + folderPath + "' does not exist.");
                    return;
                }

                LogAndTraceHelper.LogInfo(indent + Path.GetFileName(folderPath));

                // Errors inside a subfolder are caught by that recursive call, so one unreadable
                // subfolder does not stop its siblings from being listed.
                foreach (string subDir in Directory.GetDirectories(folderPath))
                {
                    printDirectory(subDir, indent + "____");
                }

                foreach (string file in Directory.GetFiles(folderPath))
                {
                    LogAndTraceHelper.LogInfo(indent + "  " + Path.GetFileName(file));
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                LogAndTraceHelper.LogInfo(indent + "Zugriff verweigert: " + ex.Message);
            }
            catch (Exception ex)
            {
                LogAndTraceHelper.LogInfo(indent + "Fehler: " + ex.Message);
            }
            if (string.IsNullOrEmpty(indent))
            {
                LogAndTraceHelper.LogInfo("------------------------------------------");
            }
        }

        private static bool isInsideFolder(DirectoryInfo baseFolder, DirectoryInfo folder)
        {
            if (baseFolder == null || folder == null) return true;

            // Both paths are normalised and given exactly one trailing separator. The prefix test
            // then matches whole folder names only, so "C:\L2" is not treated as inside "C:\L".
            // The comparison ignores case.
            string basePath = Path.GetFullPath(baseFolder.FullName).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string path = Path.GetFullPath(folder.FullName).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;

            return path.Length > basePath.Length && path.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        private static bool getBool(System.Collections.Generic.IEnumerable<InfoValue> additionalInfos, string key)
        {
            if (additionalInfos == null) return false;
            // Only the first entry with an exactly matching key counts. A missing key or a null
            // list gives false.
            InfoValue iv = additionalInfos.FirstOrDefault(i => i.Key == key);
            return iv != null && ConvertHelper.ToBoolean(iv.Value);
        }

        private static void notifyNeedRebuildWebsite()
        {
            // Skipped while the host is exiting or when no project is loaded, so no rebuild is
            // queued against a closing application.
            if (!MainHost.Instance.IsExiting && MainHost.Instance.Project.IsLoaded)
            {
                // Fire-and-forget queueing keeps the caller from waiting on the UI command. The
                // command runs only if it is enabled when the work item executes.
                ThreadPoolManager.Instance.QueueWorkItem("Notifying to need rebuild website after layout download.", AsynchronousMode.FireAndForgetQueued, a =>
                {
                    CommandRouting.Core.UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(CommandRouting.AppCommandTypes.BuildWebsiteComplete);
                });
            }
        }
    }
}
