/*
 * Runs one cumulative update pass that asks a web service, category by category, which local
 * content is outdated and installs what comes back. Perform builds a single request object. For
 * each of six stages it fills that stage's part of the request, calls CheckDownloadUpdates, merges
 * the response's rebuild flags, and hands the response to a stage processor. It then clears the
 * stage parts so the next request carries only its own category. Widgets, layouts and project
 * templates are passed to their own download controllers, while article groups and generic folders
 * are unpacked here into checked subfolders. A shared FinishedCumulatedUpdateInfo gathers the
 * flags the caller receives, and a WhatHappenedUpdateInfo gathers log lines that are sent to a
 * helper web service at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MoreLinq;
using ServiceReferenceCumulatedComponentsUpgrader;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Updating.GenericFolders;
using NorvoFen.Main.Updating.Layout;
using NorvoFen.Main.Updating.ProjectTemplate;
using NorvoFen.Main.Updating.Widget;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBase.Caching;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;
using CumulatedComponentsUpgrader = ServiceReferenceCumulatedComponentsUpgrader;
using OnlineWidgetLibrary = NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading;
using OnlineLayoutLibrary = NorvoFen.RuntimeBusinessLogic.Layouts.Downloading;
using OnlineProjectTemplateLibrary = NorvoFen.RuntimeBusinessLogic.ProjectTemplates.Core;
using MiscHelperWebService = ServiceReferenceMiscHelper;

namespace NorvoFen.Main.Updating.Cumulated
{
    /// <summary>
    /// Steuert das „kumulierte“ Herunterladen der Inhalte (z.B. aktualisierte Layouts, Plugins, …).
    /// </summary>
    internal static class CoreCumulatedDownloadController
    {
        /// <summary>
        /// Runs every stage in order on the calling thread. An exception from a web call, a
        /// processor or a cancellation check ends the run there, so the later stages, the log
        /// upload and the callback do not run. On a normal finish the same result object goes to
        /// actionAfterFinished, when given, and is then returned.
        /// </summary>
        public static FinishedCumulatedUpdateInfo Perform(
            WebProject project,
            Action<FinishedCumulatedUpdateInfo> actionAfterFinished,
            Cancelable cancelable,
            System.Threading.CancellationToken cancellationToken)
        {
            // The caller's cancelable is copied into its own variable first. The parameter is then
            // replaced by the wrapper, and a lambda calling the parameter would invoke the wrapper
            // itself.
            var outerCancelable = cancelable;
            // The wrapper makes the token reach every CancelHelper check in this run. Each time
            // the wrapper is consulted, it throws OperationCanceledException once the token is
            // cancelled; otherwise the outer cancelable decides, or Continue when there is none.
            cancelable = new Zeta.VoyagerLibrary.Core.Common.IO.Cancelable((object userState) =>
            {
                cancellationToken.ThrowIfCancellationRequested();
                if (outerCancelable == null)
                    return Zeta.VoyagerLibrary.Core.Common.IO.CancelMode.Continue;
                return outerCancelable.Invoke(userState);
            });
            // Webdienst holen
            LogAndTraceHelper.LogInfo("Führe jetzt kumulierte Update-Prüfung durch.");
            // This one service client serves all six CheckDownloadUpdates calls below.
            var webCumulatedComponentsUpgrader = WebServiceManager.Current.CumulatedComponentsUpgraderWS;
            // Webdienst-Parameter: Umgebungs-Informationen hinzufügen
            
            var checkInputInfo = new CumulatedComponentsUpdateCheckInformation()
            {
                EnvironmentInfo = Assets.Images.GenericSelection.FromOnline.WebServiceHelper.GetEnvironmentInfo2(),
                OnlyCheckForExistNoDownload = false,
            };
            // Ergebnisinformationen über Download
            var resultInfo = new FinishedCumulatedUpdateInfo();
            // Bis jetzt: nichts gemacht.
            WhatHappenedUpdateInfo whatHappened = new WhatHappenedUpdateInfo();
            // Started before the first stage and stopped after the last, so the recorded span
            // covers all six requests and their processing.
            whatHappened.Start();
            
            // When the persisted "ForceUpdateNotification" value converts to true, the run counts
            // as having updated something from the start. The stages only ever set
            // DidUpdateSomething to true, so this preset stays, and the date stamp and callback
            // below see true even if nothing is downloaded.
            if (ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue("ForceUpdateNotification")))
            {
                resultInfo.DidUpdateSomething = true;
            }


            // Each stage keeps a fixed order: fill, request, merge, process, reset. The processors
            // read the Ignore flag from the request, so the reset must come after processing.
            // Resetting earlier would make those checks see null and never skip.
            using (new StartEndLogger("Cumulated update 28475", "Widgets"))
            {
                // 1) Widgets (Erweiterungen)
                addUpdateCheckInfoWidgets(cancelable, checkInputInfo, project);
                // The request at this point holds only the widget part, plus any
                // "_categories.json-version" entry added to AdditionalInfos.
                var tempResult = webCumulatedComponentsUpgrader.CheckDownloadUpdates(checkInputInfo);
                // Merged before processing, so the response-wide MustRebuild and NeedApplyLayout
                // count even when the processor returns early because no widget results came back.
                applyResult(resultInfo, tempResult);
                // Widgets are the only stage that gets the host as folder environment together
                // with the project.
                processResultWidgets(cancelable, checkInputInfo, MainHost.Instance, resultInfo, tempResult, whatHappened, project);
                // AdditionalInfos is not cleared here. The categories version added by the widget
                // step therefore travels with every later request in this run.
                resetInputInfo(checkInputInfo);
            }

            using (new StartEndLogger("Cumulated update 28475", "Layouts"))
            {
                // 2) Layouts
                addUpdateCheckInfoLayouts(cancelable, checkInputInfo, project);
                // Only the layout part is set now; the widget part was cleared by the previous
                // reset.
                var tempResult = webCumulatedComponentsUpgrader.CheckDownloadUpdates(checkInputInfo);
                applyResult(resultInfo, tempResult);
                processResultLayouts(project, cancelable, checkInputInfo, resultInfo, tempResult, whatHappened);
                resetInputInfo(checkInputInfo);
            }

            using (new StartEndLogger("Cumulated update 28475", "Article groups"))
            {
                // 3) Article groups
                addUpdateCheckInfoArticleGroups(cancelable, checkInputInfo, project);
                var tempResult = webCumulatedComponentsUpgrader.CheckDownloadUpdates(checkInputInfo);
                applyResult(resultInfo, tempResult);
                processResultArticleGroups(cancelable, checkInputInfo, resultInfo, tempResult, whatHappened);
                resetInputInfo(checkInputInfo);
            }

            using (new StartEndLogger("Cumulated update 28475", "Shop"))
            {
                // 4) Shop
                addUpdateCheckInfoShop(cancelable);
                var tempResult = webCumulatedComponentsUpgrader.CheckDownloadUpdates(checkInputInfo);
                applyResult(resultInfo, tempResult);
                // Receives the shop response, but adds nothing to resultInfo or whatHappened, so
                // only applyResult above affects the outcome of this stage.
                processResultShop(cancelable, checkInputInfo, resultInfo, tempResult, whatHappened);
                resetInputInfo(checkInputInfo);
            }

            using (new StartEndLogger("Cumulated update 28475", "Generic folders"))
            {
                // 5) Packaging generic folders
                addUpdateCheckInfoGenericFolders(cancelable, checkInputInfo);
                var tempResult = webCumulatedComponentsUpgrader.CheckDownloadUpdates(checkInputInfo);
                applyResult(resultInfo, tempResult);
                processResultGenericFolders(cancelable, checkInputInfo, resultInfo, tempResult, whatHappened);
                resetInputInfo(checkInputInfo);
            }

            using (new StartEndLogger("Cumulated update 28475", "Project templates"))
            {
                // 6) Project templates
                addUpdateCheckInfoProjectTemplates(cancelable, checkInputInfo);
                var tempResult = webCumulatedComponentsUpgrader.CheckDownloadUpdates(checkInputInfo);
                applyResult(resultInfo, tempResult);
                processResultProjectTemplates(cancelable, checkInputInfo, resultInfo, tempResult, whatHappened);
                resetInputInfo(checkInputInfo);
            }

            // Gedaut, was so passiert ist
            whatHappened.Stop();

            // The collected log text is sent as a "log" command at level "info". This call
            // finishes before the statistics date is set and before the callback runs.
            var webMisc = WebServiceManager.Current.MiscHelperWS;
            webMisc.Call(new MiscHelperWebService.CallInformation()
            {
                Values = new MiscHelperWebService.ObjectValue[]
                {
                    new() { Key = "cmd", Value = "log" },
                    new() { Key = "text", Value = whatHappened.LogAll() },
                    new() { Key = "level", Value = "info" },
                },
            });



            // Also true when only the forced notification flag set it, so the date can move
            // without any content being downloaded.
            if(resultInfo.DidUpdateSomething )
            {
                RuntimeApp.AppHost.SeoReleatedStatistics.Instance.DateLastInstalledContentUpdate= System.DateTime.Now;
            }


            whatHappened.LogAll();


            // Callback aufrufen
            if (actionAfterFinished != null)
                actionAfterFinished(resultInfo);

            // Zurückgeben
            return resultInfo;
        }
        #region Helper methods

        /// <summary>
        /// The library's per-widget records are mapped one to one onto the service's records. When
        /// a widget has no additional infos, an empty array is sent rather than null.
        /// </summary>
        private static void addUpdateCheckInfoWidgets(Cancelable cancelable, CumulatedComponentsUpdateCheckInformation input, WebProject project)
        {
            CancelHelper.CheckThrowCancel(cancelable);
            var widgetInfos = WidgetUpdateChecker.GetUpdateCheckInfoAll(project);
            input.WidgetInfo = new CumulatedComponentsUpgrader.SimpleOnlineWidgetLibraryDownloadWidgetInformation()
            {
                Ignore = false,
                WidgetInfos = widgetInfos.WidgetInfos.Select(m => new CumulatedComponentsUpgrader.OnlineWidgetLibrarySingleWidgetInfo()
                {
                    AdditionalInfos = m.AdditionalInfos?.Select(n => new CumulatedComponentsUpgrader.InfoValue()
                    {
                        Key = n.Key,
                        Value = n.Value
                    })?.ToArray() ?? [],
                    HaveWidgetVersionNumber = m.HaveWidgetVersionNumber,
                    IsIncomplete = m.IsIncomplete,
                    WidgetFolderName = m.WidgetFolderName,
                    WidgetID = m.WidgetID,
                }).ToArray(),
            };

            // categories.json is optional. Only when it exists is its loaded Version sent as a
            // request-level "_categories.json-version" entry.
            var categoriesFile = MainHost.Instance.FolderStorageManager.WidgetsFolder.CombineFile("categories.json");
            if(categoriesFile  !=null && categoriesFile.Exists)
            {
                var str = new NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Categories.WebStyleRootCategoryCollection();
                str.LoadFromJsonFile(categoriesFile);
                var infoValues = new List<CumulatedComponentsUpgrader.InfoValue>();
                // Existing request-level entries are copied first, so the version is appended to
                // them and does not replace them.
                if (input.AdditionalInfos != null)
                    infoValues.AddRange(input.AdditionalInfos);
                infoValues.Add(new CumulatedComponentsUpgrader.InfoValue()
                {
                    Key = "_categories.json-version",
                    Value = str.Version.ToString(),
                });
                input.AdditionalInfos = infoValues.ToArray();
            }
        }

        /// <summary>
        /// Mapped like the widgets, except that a layout with no additional infos is sent with null
        /// rather than an empty array. UseOnlyWhileCheckingForNewLayouts is passed along unchanged.
        /// </summary>
        private static void addUpdateCheckInfoLayouts(Cancelable cancelable, CumulatedComponentsUpdateCheckInformation input, WebProject project)
        {
            CancelHelper.CheckThrowCancel(cancelable);
            var layoutInfos = LayoutUpdateChecker.GetUpdateCheckInfoAll(project);
            input.LayoutInfo = new CumulatedComponentsUpgrader.SimpleOnlineLayoutLibraryDownloadLayoutInformation()
            {
                Ignore = false,
                LayoutInfos = layoutInfos.LayoutInfos.Select(m => new CumulatedComponentsUpgrader.OnlineLayoutLibrarySingleLayoutInfo()
                {
                    AdditionalInfos = m.AdditionalInfos?.Select(n => new CumulatedComponentsUpgrader.InfoValue()
                    {
                        Key = n.Key,
                        Value = n.Value
                    })?.ToArray(),
                    HaveLayoutVersionNumber = m.HaveLayoutVersionNumber,
                    IsIncomplete = m.IsIncomplete,
                    LayoutFolderName = m.LayoutFolderName,
                    LayoutID = m.LayoutID,
                    UseOnlyWhileCheckingForNewLayouts = m.UseOnlyWhileCheckingForNewLayouts,
                }).ToArray(),
            };
        }

        /// <summary>
        /// Sends one record for each folder-scoped article group. Groups from other scopes are left
        /// out, so the service sees only the groups this pass can replace.
        /// </summary>
        private static void addUpdateCheckInfoArticleGroups(Cancelable cancelable, CumulatedComponentsUpdateCheckInformation input, WebProject project)
        {
            CancelHelper.CheckThrowCancel(cancelable);
            // Reading needs a loaded project. Otherwise an empty ReadArticleGroupInformation is
            // used, and a null AllArticleGroups becomes an empty array through the "?? []" below.
            var readDone = project?.IsLoaded == true ?
                (new RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.Reading.ScopedArticleGroupsReadController(project.Context.GetFolderScopeSearchContext(project))).ReadAllArticleGroups(false, true, true, false) : new RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.Reading.ReadArticleGroupInformation();
            input.ArticleGroupInfo = new CumulatedComponentsUpgrader.SimpleOnlineArticleGroupLibraryDownloadLayoutInformation()
            {
                Ignore = false,
                ArticleGroupInfos = readDone.AllArticleGroups?
                    .Where(s => s.Scope == RuntimeBusinessLogic.Layouts.Scopes.FolderScope.Folder)
                    .Select(m => new CumulatedComponentsUpgrader.OnlineArticleGroupLibrarySingleArticleGroupInfo()
                    {
                        HaveArticleGroupVersionNumber = m.ArticleGroup.Version.ToString(),
                        IsIncomplete = false,
                        ArticleGroupFolderName = ZspPathHelper.GetDirectoryNameOnlyFromFilePath(m.ArticleGroup.LoadedFromJsonFolderPath),
                        ArticleGroupID = string.Empty,
                    }).ToArray() ?? []
            };
        }

        private static void addUpdateCheckInfoShop(Cancelable cancelable)
        {
            CancelHelper.CheckThrowCancel(cancelable);
        }

        /// <summary>
        /// Each generic folder is described by its version flag as text, its path relative to the
        /// content root and its file list (relative path, name, size, last modified). The service
        /// can therefore compare content file by file.
        /// </summary>
        private static void addUpdateCheckInfoGenericFolders(Cancelable cancelable, CumulatedComponentsUpgrader.CumulatedComponentsUpdateCheckInformation input)
        {
            CancelHelper.CheckThrowCancel(cancelable);
            var folders = GenericFoldersReadController.ReadAllFolderInformations(MainHost.Instance);
            input.PackagingGenericFolderInfo = new CumulatedComponentsUpgrader.SimpleOnlinePackagingGenericFolderLibraryDownloadLayoutInformation()
            {
                Ignore = false,
                PackagingGenericFolderInfos = folders
                    .Select(m => new CumulatedComponentsUpgrader.OnlinePackagingGenericFolderLibrarySinglePackagingGenericFolderInfo()
                    {
                        HaveVersionNumber = m.HasVersion.ToString(),
                        RelativeContentFolderName = m.RelativeFolderPath,
                       
                        FileInfos = m.FileInfos
                            .Select(n => new CumulatedComponentsUpgrader.GenericFolderInfoSingleFileInfo()
                            {
                                FileLastModified = n.FileLastModified,
                                FileSize = n.FileSize,
                                RelativeFolderPath = n.RelativeFolderPath,
                                FileName = n.FileName,
                            }).ToArray()
                    }).ToArray() ?? [],
            };
        }

        /// <summary>
        /// Template infos come from global storage and do not depend on the project. They are
        /// mapped like layouts, with null kept for missing additional infos.
        /// </summary>
        private static void addUpdateCheckInfoProjectTemplates(Cancelable cancelable, CumulatedComponentsUpgrader.CumulatedComponentsUpdateCheckInformation input)
        {
            CancelHelper.CheckThrowCancel(cancelable);
            var projectTemplateInfos = ProjectTemplateUpdateChecker.GetUpdateCheckInfoAll();
            input.ProjectTemplateInfo = new CumulatedComponentsUpgrader.SimpleOnlineProjectTemplateLibraryDownloadProjectTemplateInformation()
            {
                Ignore = false,
                ProjectTemplateInfos = projectTemplateInfos.ProjectTemplateInfos.Select(m => new CumulatedComponentsUpgrader.OnlineProjectTemplateLibrarySingleProjectTemplateInfo()
                {
                    AdditionalInfos = m.AdditionalInfos?.Select(n => new CumulatedComponentsUpgrader.InfoValue()
                    {
                        Key = n.Key,
                        Value = n.Value
                    })?.ToArray(),
                    HaveProjectTemplateVersionNumber = m.HaveProjectTemplateVersionNumber,
                    IsIncomplete = m.IsIncomplete,
                    ProjectTemplateFolderName = m.ProjectTemplateFolderName,
                    ProjectTemplateID = m.ProjectTemplateID,
                    UseOnlyWhileCheckingForNewProjectTemplates = m.UseOnlyWhileCheckingForNewProjectTemplates,
                }).ToArray(),
            };
        }

        /// <summary>
        /// Clears all six category parts, including BranchInfo, which no step in this class sets.
        /// EnvironmentInfo, OnlyCheckForExistNoDownload and AdditionalInfos stay as they are.
        /// </summary>
        private static void resetInputInfo(CumulatedComponentsUpgrader.CumulatedComponentsUpdateCheckInformation inputInfo)
        {
            inputInfo.ArticleGroupInfo = null;
            inputInfo.ProjectTemplateInfo = null;
            inputInfo.BranchInfo = null;
            inputInfo.LayoutInfo = null;
            inputInfo.WidgetInfo = null;
            inputInfo.PackagingGenericFolderInfo = null;
        }

        /// <summary>
        /// Returns early when the widget part was marked Ignore or the response has no widget
        /// results. Otherwise it maps the service result types into the widget library's types and
        /// lets WidgetDownloadController install them.
        /// </summary>
        private static void processResultWidgets(Cancelable cancelable, CumulatedComponentsUpgrader.CumulatedComponentsUpdateCheckInformation checkInfo, RuntimeBusinessLogic.FolderStorages.IGlobalFolderEnvironment folderEnvironment, FinishedCumulatedUpdateInfo infos, CumulatedComponentsUpgrader.CumulatedComponentsUpdateCheckResult results, WhatHappenedUpdateInfo whatHappened, WebProject webProject)
        {
            bool didSomethingWithActiveWidget;
            bool didSomething;
            bool mustRebuiltAndRefreshLayoutFrame;

            // This Ignore check reads the request, which is still filled because Perform resets it
            // only after this call.
            if (checkInfo?.WidgetInfo?.Ignore == true)
                return;
            if (results?.WidgetResults == null)
                return;
            CancelHelper.CheckThrowCancel(cancelable);
            // The response-wide additional infos are passed as well as each result's own, so the
            // controller can read server flags at either level.
            WidgetDownloadController.ProcessResults(cancelable,
                folderEnvironment,
                results.AdditionalInfos?.Select(m => new OnlineWidgetLibrary.InfoValue { Key = m.Key, Value = m.Value })?.ToList(),
                results.WidgetResults?.Select(m => new OnlineWidgetLibrary.OnlineWidgetLibrarySingleWidgetResult
                {
                    WidgetID = m.WidgetID,
                    ContentBytes = m.ContentBytes,
                    ContentFolderName = m.ContentFolderName,
                    IsVersionNumber = m.IsVersionNumber,
                    YourVersionIsUpToDate = m.YourVersionIsUpToDate,
                    NotAllowedToSelectWidget = m.NotAllowedToSelectWidget,
                    AdditionalInfos = m.AdditionalInfos?.Select(n => new OnlineWidgetLibrary.InfoValue { Key = n.Key, Value = n.Value })?.ToArray()
                })?.ToList(),
                out didSomethingWithActiveWidget, out didSomething, out mustRebuiltAndRefreshLayoutFrame,
                whatHappened,
                webProject);
            // A required frame rebuild sets both MustRebuild and NeedApplyLayout. These flags are
            // only ever raised here and never lowered.
            if (mustRebuiltAndRefreshLayoutFrame)
            {
                infos.MustRebuild = true;
                infos.NeedApplyLayout = true;
            }
            if (didSomething)
            {
                infos.DidUpdateSomething = true;
            }
        }

        /// <summary>
        /// Same pattern as widgets. The layout controller gets the project first and an extra null
        /// argument, and its rebuild result raises both MustRebuild and NeedApplyLayout.
        /// </summary>
        private static void processResultLayouts(
            WebProject webProject,
            Cancelable cancelable,
            CumulatedComponentsUpgrader.CumulatedComponentsUpdateCheckInformation checkInfo,
            FinishedCumulatedUpdateInfo infos,
            CumulatedComponentsUpgrader.CumulatedComponentsUpdateCheckResult results,
            WhatHappenedUpdateInfo whatHappened)
        {
            bool mustRebuild;
            bool didSomething;
            bool didSomethingWithActiveLayout;

            if (checkInfo?.LayoutInfo?.Ignore == true)
                return;
            if (results?.LayoutResults == null)
                return;

            CancelHelper.CheckThrowCancel(cancelable, null);
            LayoutDownloadController.ProcessResults(webProject,
                cancelable,
                results.AdditionalInfos?.Select(m => new OnlineLayoutLibrary.InfoValue()
                {
                    Key = m.Key,
                    Value = m.Value,
                }).ToList(),
                results.LayoutResults?.Select(m => new OnlineLayoutLibrary.OnlineLayoutLibrarySingleLayoutResult()
                {
                    LayoutID = m.LayoutID,
                    ContentBytes = m.ContentBytes,
                    ContentFolderName = m.ContentFolderName,
                    IsVersionNumber = m.IsVersionNumber,
                    YourVersionIsUpToDate = m.YourVersionIsUpToDate,
                    NotAllowedToSelectLayout = m.NotAllowedToSelectLayout,
                    AdditionalInfos = m.AdditionalInfos?.Select(n => new OnlineLayoutLibrary.InfoValue()
                    {
                        Key = n.Key,
                        Value = n.Value,
                    }).ToArray(),
                }).ToList(),
                null,
                out didSomethingWithActiveLayout, out didSomething, out mustRebuild,
                whatHappened);
            if (mustRebuild)
            {
                infos.MustRebuild = true;
                infos.NeedApplyLayout = true;
            }
            if (didSomething)
                infos.DidUpdateSomething = true;
        }

        /// <summary>
        /// Unpacks every article group result that is not up to date into its own subfolder of the
        /// global article groups folder. Each unpacked folder is logged and the memory cache
        /// invalidated. MustRebuild and DidUpdateSomething are raised only if at least one folder
        /// was written.
        /// </summary>
        private static void processResultArticleGroups(
            Cancelable cancelable,
            CumulatedComponentsUpgrader.CumulatedComponentsUpdateCheckInformation checkInfo,
            FinishedCumulatedUpdateInfo infos,
            CumulatedComponentsUpgrader.CumulatedComponentsUpdateCheckResult results,
            WhatHappenedUpdateInfo whatHappened)
        {
            if (checkInfo?.ArticleGroupInfo?.Ignore == true)
                return;
            if (results?.ArticleGroupResults == null)
                return;

            CancelHelper.CheckThrowCancel(cancelable, null);
            bool mustRebuild = false;
            bool any = false;
            // Example: with three results, one up to date and one whose folder lies outside, only
            // the remaining one is unpacked, and any becomes true.
            results.ArticleGroupResults?.Where(r => !r.YourVersionIsUpToDate).ForEach(r =>
            {
                CancelHelper.CheckThrowCancel(cancelable, null);
                var articleGroupsFolder = MainHost.Instance.FolderScopeSearchContext.GlobalFolderEnvironment.FolderStorageManager.ArticleGroupsFolder;
                // The server-supplied folder name is combined with the base folder. A name such as
                // "..\other" can resolve outside it, which the next check catches.
                var folder = articleGroupsFolder.CombineDirectory(r.ContentFolderName);
                // A name that leaves the base folder is logged and skipped before anything is
                // deleted or written.
                if (!isInsideFolder(articleGroupsFolder.FullName, folder.FullName))
                {
                    LogAndTraceHelper.LogInfo($"[Article groups download] Skipping folder name „{r.ContentFolderName}“ outside of the article groups folder.");
                    return;
                }
                // Clean delete content
                folder.SafeDeleteContents();
                var whatDoText = $"[Article groups download] Decompressing into folder „{folder.FullName}“.";
                LogAndTraceHelper.LogInfo(whatDoText);
                whatHappened.AddLine(whatDoText);
                Zeta.VoyagerLibrary.Core.Common.IO.Compression.DecompressionHelper.DecompressFiles(
                    r.ContentBytes,
                    folder.FullName);
                any = true;
                // The cache is invalidated after each folder, so cached data no longer reflects
                // the files that were just replaced.
                ICachingEnvironment cachingEnvironment = MainHost.Instance;
                cachingEnvironment.MemCacheManager?.InvalidateData();
                // The flag comes from the response-wide infos, so it is the same for every item.
                // It is only read once a folder has actually been unpacked.
                mustRebuild = mustRebuild || getBool(results.AdditionalInfos, "__mustRebuildWebsite");
            });
            if (mustRebuild)
                infos.MustRebuild = true;
            if (any)
                infos.DidUpdateSomething = true;
        }

        private static void processResultShop(
            Cancelable cancelable,
            CumulatedComponentsUpgrader.CumulatedComponentsUpdateCheckInformation checkInfo,
            FinishedCumulatedUpdateInfo infos,
            CumulatedComponentsUpgrader.CumulatedComponentsUpdateCheckResult results,
            WhatHappenedUpdateInfo whatHappened)
        {
        }

        /// <summary>
        /// Works like the article group step, but under the global packaging folder, using each
        /// result's relative content path. It never changes MustRebuild or NeedApplyLayout.
        /// </summary>
        private static void processResultGenericFolders(
            Cancelable cancelable,
            CumulatedComponentsUpgrader.CumulatedComponentsUpdateCheckInformation checkInfo,
            FinishedCumulatedUpdateInfo infos,
            CumulatedComponentsUpgrader.CumulatedComponentsUpdateCheckResult results,
            WhatHappenedUpdateInfo whatHappened)
        {
            bool any = false;
            if (checkInfo?.PackagingGenericFolderInfo?.Ignore == true)
                return;
            if (results?.PackagingGenericFolderResults == null)
                return;

            CancelHelper.CheckThrowCancel(cancelable);
            results.PackagingGenericFolderResults
                ?.Where(r => !r.YourVersionIsUpToDate).ForEach(r =>
                {
                    CancelHelper.CheckThrowCancel(cancelable);
                    var packagingFolder = MainHost.Instance.FolderScopeSearchContext.GlobalFolderEnvironment.FolderStorageManager.PackagingFolder;
                    var folder = packagingFolder.CombineDirectory(r.RelativeContentFolderName);
                    if (!isInsideFolder(packagingFolder.FullName, folder.FullName))
                    {
                        LogAndTraceHelper.LogInfo($"[Generic folder download] Skipping folder name „{r.RelativeContentFolderName}“ outside of the packaging folder.");
                        return;
                    }
                    // Emptying is done only when the server asks for it. Otherwise the package is
                    // unpacked over the existing files, and files it does not contain remain.
                    if (r.DeleteDestinationContentBeforeCopyingNew == true)
                        folder.SafeDeleteContents();
                    var whatDoText = $"[Generic folder download] Decompressing into folder „{folder.FullName}“.";
                    LogAndTraceHelper.LogInfo(whatDoText);
                    whatHappened.AddLine(whatDoText);
                    Zeta.VoyagerLibrary.Core.Common.IO.Compression.DecompressionHelper.DecompressFiles(
                        r.ContentBytes,
                        folder.FullName);
                    any = true;

                    ICachingEnvironment cachingEnvironment = MainHost.Instance;
                    // As with article groups, the memory cache is invalidated once per unpacked
                    // folder.
                    cachingEnvironment.MemCacheManager?.InvalidateData();

                });
            if (any)
                infos.DidUpdateSomething = true;
        }

        /// <summary>
        /// Same pattern as widgets and layouts, handing the mapped template results to
        /// ProjectTemplateDownloadController. Its rebuild result raises only MustRebuild, not
        /// NeedApplyLayout.
        /// </summary>
        private static void processResultProjectTemplates(
            Cancelable cancelable,
            CumulatedComponentsUpgrader.CumulatedComponentsUpdateCheckInformation checkInfo,
            FinishedCumulatedUpdateInfo infos,
            CumulatedComponentsUpgrader.CumulatedComponentsUpdateCheckResult results,
            WhatHappenedUpdateInfo whatHappened)
        {
            bool mustRebuild;
            bool didSomething;
            bool didSomethingWithActiveTemplate;

            if (checkInfo?.ProjectTemplateInfo?.Ignore == true)
                return;
            if (results?.ProjectTemplateResults == null)
                return;

            CancelHelper.CheckThrowCancel(cancelable);
            ProjectTemplateDownloadController.ProcessResults(
                cancelable,
                results.AdditionalInfos?.Select(m => new OnlineProjectTemplateLibrary.InfoValue()
                {
                    Key = m.Key,
                    Value = m.Value,
                }).ToList(),
                results.ProjectTemplateResults?.Select(m => new OnlineProjectTemplateLibrary.OnlineProjectTemplateLibrarySingleProjectTemplateResult()
                {
                    ProjectTemplateID = m.ProjectTemplateID,
                    ContentBytes = m.ContentBytes,
                    ContentFolderName = m.ContentFolderName,
                    IsVersionNumber = m.IsVersionNumber,
                    YourVersionIsUpToDate = m.YourVersionIsUpToDate,
                    NotAllowedToSelectProjectTemplate = m.NotAllowedToSelectProjectTemplate,
                    AdditionalInfos = m.AdditionalInfos?.Select(n => new OnlineProjectTemplateLibrary.InfoValue()
                    {
                        Key = n.Key,
                        Value = n.Value,
                    }).ToArray(),
                }).ToList(),
                null,
                out didSomethingWithActiveTemplate, out didSomething, out mustRebuild,
                whatHappened);
            if (mustRebuild)
                infos.MustRebuild = true;
            if (didSomething)
                infos.DidUpdateSomething = true;
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Looks up a flag among response-level infos. A null list or a missing key gives false.
        /// With duplicate keys, only the first match is converted with ConvertHelper.ToBoolean.
        /// </summary>
        private static bool getBool(IEnumerable<CumulatedComponentsUpgrader.InfoValue> additionalInfos, string key)
        {
            if (additionalInfos == null)
                return false;
            var value = additionalInfos.FirstOrDefault(i => i.Key == key);
            return value is not null && ConvertHelper.ToBoolean(value.Value);
        }

        /// <summary>
        /// Tells whether folderPath is the base folder or lies below it, after both are made
        /// absolute and trailing separators are removed. Example: base "C:\Data\Groups\" becomes
        /// "C:\Data\Groups". Then "C:\Data\Groups\A" gives true, "C:\Data\Groups\..\Other" resolves
        /// to "C:\Data\Other" and gives false, and "C:\Data\GroupsX" gives false because a
        /// separator is appended before the prefix test. Case is ignored.
        /// </summary>
        private static bool isInsideFolder(string baseFolderPath, string folderPath)
        {
            var basePath = System.IO.Path.GetFullPath(baseFolderPath)
                .TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar);
            var fullPath = System.IO.Path.GetFullPath(folderPath)
                .TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar);
            return string.Equals(fullPath, basePath, StringComparison.OrdinalIgnoreCase) ||
                   fullPath.StartsWith(basePath + System.IO.Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Marks that a check ran and ORs the response flags into the shared result, so a flag
        /// raised by any stage stays set. Example: stage one reports MustRebuild true and stage two
        /// false, and the final value is true.
        /// </summary>
        private static void applyResult(FinishedCumulatedUpdateInfo resultInfo, CumulatedComponentsUpgrader.CumulatedComponentsUpdateCheckResult tempResult)
        {
            resultInfo.DidCheck = true;
            resultInfo.MustRebuild |= tempResult.MustRebuild;
            resultInfo.NeedApplyLayout |= tempResult.NeedApplyLayout;
        }

        #endregion
    }
}
