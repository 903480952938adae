/*
 * Runs a background update of downloaded content in six sections in a fixed order: widgets,
 * layouts, article groups, shop, generic folders and project templates. Each section fills one
 * shared request object with what is installed locally, sends it to the server, folds the reply's
 * rebuild flags into a single result, installs whatever the reply delivers, then clears its part
 * of the request before the next section reuses it. Every section builds its own Cancelable
 * wrapper, which honours both the caller's Cancelable and the CancellationToken. The collected log
 * lines are sent to the server at the end, and the finished result goes to the caller's callback
 * and is also returned.
 */
using MoreLinq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Common.DateAndTime;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Common.IO.Compression;
using Zeta.VoyagerLibrary.Core.Common.IO.Compression.Common;
using Zeta.VoyagerLibrary.Core.Tools.IO;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Updating.Cumulated;
using NorvoFen.Main.Updating.Cumulated.CommunicationModels;
using NorvoFen.Main.Updating.GenericFolders;
using NorvoFen.Main.Updating.Layout;
using NorvoFen.Main.Updating.ProjectTemplate;
using NorvoFen.Main.Updating.Widget;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeApp.AppHost;
using NorvoFen.RuntimeBase.Caching;
using NorvoFen.RuntimeBusinessLogic;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Categories;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.Reading;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Shops;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

namespace NorvoFen.Main.Program.AutomaticBackgroundUpdating
{
    /// <summary>
    /// Stateless controller: all working state lives in locals of PerformAsync and in the objects
    /// it passes down to the helpers.
    /// </summary>
    internal static class CoreCumulatedDownloadController
    {
        /// <summary>
        /// Awaits the sections one after another, never in parallel, because they share one request
        /// object. No section is wrapped in try/catch, so an exception from a check, an install or
        /// a cancellation ends the whole run, skips the later sections and never reaches
        /// actionAfterFinished. actionAfterFinished may be null.
        /// </summary>
        public static async Task<FinishedCumulatedUpdateInfo> PerformAsync
            (WebProject project,
            Action<FinishedCumulatedUpdateInfo> actionAfterFinished,
            Cancelable cancelable, CancellationToken cancellationToken)
        {
            LogAndTraceHelper.LogInfo("Führe jetzt kumulierte Update-Prüfung durch.");

            CumulatedComponentsRestAccess access = new CumulatedComponentsRestAccess();

            // One request object serves all six sections. Each add… helper sets only its own
            // component block, and resetInputInfo clears those blocks again after each round trip.
            CumulatedComponentsUpdateCheckInformation checkInfo = new CumulatedComponentsUpdateCheckInformation()
            {
                EnvironmentInfo = WebServiceHelper.GetEnvironmentInfo2(),
                OnlyCheckForExistNoDownload = false
            };

            // Result accumulator; its flags are only ever raised, never lowered, by applyResult
            // and the process… helpers.
            FinishedCumulatedUpdateInfo resultInfo = new FinishedCumulatedUpdateInfo();

            // Gathers the human-readable lines that the download controllers and the loops below
            // add. It is started here and stopped once every section has run.
            WhatHappenedUpdateInfo whatHappenedInfo = new WhatHappenedUpdateInfo();
            whatHappenedInfo.Start();

            // A persisted flag can mark the run as having updated something even if no section
            // installs anything, which then also updates the last-installed timestamp below.
            if (PersistanceHelper.RestoreValue("ForceUpdateNotification").ToBoolean() == true)
            {
                resultInfo.DidUpdateSomething = true;
            }

            // The logger is disposed when the block ends, including when an exception leaves it
            // early.
            using (new StartEndLogger("Cumulated update 28475", "Widgets"))
            {
                // Each check of this wrapper first throws OperationCanceledException if the token
                // has been cancelled. Only after that does it defer to the outer cancelable, so
                // the token takes precedence.
                Cancelable cancelable2 = new Cancelable((o) =>
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    // Continues when no outer cancelable was given; otherwise the outer
                    // cancelable decides.
                    if (cancelable == null)
                    {
                        return CancelMode.Continue;
                    }

                    return cancelable.Invoke(o);
                });
                // Fixed order within a section: fill the request, call the server, merge the
                // server-level flags, install the results, then clear the request so the next
                // section does not resend the widget data.
                addUpdateCheckInfoWidgets(cancelable2, checkInfo, project);
                var tempResult = await access.CheckDownloadUpdatesAsync(checkInfo);
                applyResult(resultInfo, tempResult);
                // MainHost.Instance is passed as the folder environment the widget installer
                // writes into.
                processResultWidgets(cancelable2, checkInfo, MainHost.Instance, resultInfo, tempResult, whatHappenedInfo, project);
                resetInputInfo(checkInfo);
            }

            using (new StartEndLogger("Cumulated update 28475", "Layouts"))
            {
                Cancelable cancelable2 = new Cancelable((o) =>
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    if (cancelable == null)
                    {
                        return CancelMode.Continue;
                    }

                    return cancelable.Invoke(o);
                });
                // Same five-step pattern as the widget section, this time using the layout block
                // of the shared request.
                addUpdateCheckInfoLayouts(cancelable2, checkInfo, project);
                var tempResult = await access.CheckDownloadUpdatesAsync(checkInfo);
                applyResult(resultInfo, tempResult);
                processResultLayouts(project, cancelable2, checkInfo, resultInfo, tempResult, whatHappenedInfo);
                resetInputInfo(checkInfo);
            }

            using (new StartEndLogger("Cumulated update 28475", "Article groups"))
            {
                Cancelable cancelable2 = new Cancelable((o) =>
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    if (cancelable == null)
                    {
                        return CancelMode.Continue;
                    }

                    return cancelable.Invoke(o);
                });
                // Article groups are read from the project only when it is loaded; otherwise an
                // empty list is sent.
                addUpdateCheckInfoArticleGroups(cancelable2, checkInfo, project);
                var tempResult = await access.CheckDownloadUpdatesAsync(checkInfo);
                applyResult(resultInfo, tempResult);
                processResultArticleGroups(cancelable2, checkInfo, resultInfo, tempResult, whatHappenedInfo);
                resetInputInfo(checkInfo);
            }

            using (new StartEndLogger("Cumulated update 28475", "Shop"))
            {
                Cancelable cancelable2 = new Cancelable((o) =>
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    if (cancelable == null)
                    {
                        return CancelMode.Continue;
                    }

                    return cancelable.Invoke(o);
                });
                // The shop step only checks for cancellation. The request therefore goes out with
                // every component block null after the previous reset, though the AdditionalInfos
                // that the widget step may have set are still attached.
                addUpdateCheckInfoShop(cancelable2);
                var tempResult = await access.CheckDownloadUpdatesAsync(checkInfo);
                applyResult(resultInfo, tempResult);
                // processResultShop has an empty body, so a shop reply only affects the result
                // through applyResult.
                processResultShop(cancelable2, checkInfo, resultInfo, tempResult, whatHappenedInfo);
                resetInputInfo(checkInfo);
            }

            using (new StartEndLogger("Cumulated update 28475", "Generic folders"))
            {
                Cancelable cancelable2 = new Cancelable((o) =>
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    if (cancelable == null)
                    {
                        return CancelMode.Continue;
                    }

                    return cancelable.Invoke(o);
                });
                // Generic folders are read from MainHost.Instance, not from the project.
                addUpdateCheckInfoGenericFolders(cancelable2, checkInfo);
                var tempResult = await access.CheckDownloadUpdatesAsync(checkInfo);
                applyResult(resultInfo, tempResult);
                processResultGenericFolders(cancelable2, checkInfo, resultInfo, tempResult, whatHappenedInfo);
                resetInputInfo(checkInfo);
            }

            using (new StartEndLogger("Cumulated update 28475", "Project templates"))
            {
                Cancelable cancelable2 = new Cancelable((o) =>
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    if (cancelable == null)
                    {
                        return CancelMode.Continue;
                    }

                    return cancelable.Invoke(o);
                });
                // Project templates are read without reference to the project.
                addUpdateCheckInfoProjectTemplates(cancelable2, checkInfo);
                var tempResult = await access.CheckDownloadUpdatesAsync(checkInfo);
                applyResult(resultInfo, tempResult);
                processResultProjectTemplates(cancelable2, checkInfo, resultInfo, tempResult, whatHappenedInfo);
                resetInputInfo(checkInfo);
            }

            // Stopped before logging so that the timing covers all six sections.
            whatHappenedInfo.Stop();

            MiscRestAccess miscAccess = new MiscRestAccess();
            // Sends the collected lines to the server with level "info". This happens only when
            // every section completed without throwing.
            await miscAccess.LogAsync(whatHappenedInfo.LogAll(), "info");

            if (resultInfo.DidUpdateSomething)
            {
                // Records the local time of this content install; it is set only when some section
                // or the persisted flag marked an update.
                SeoReleatedStatistics.Instance.DateLastInstalledContentUpdate = DateTime.Now;
            }

            whatHappenedInfo.LogAll();

            // The callback runs before the result is returned, so the caller sees the result
            // through both paths.
            actionAfterFinished?.Invoke(resultInfo);
            return resultInfo;
        }

        /// <summary>
        /// Builds the widget block of the request from the locally installed widgets. It may also
        /// append the version of the widgets' categories.json to the request's top-level
        /// AdditionalInfos.
        /// </summary>
        private static void addUpdateCheckInfoWidgets(Cancelable cancelable, CumulatedComponentsUpdateCheckInformation input, WebProject project)
        {
            CancelHelper.CheckThrowCancel(cancelable);
            var tempWidgets = WidgetUpdateChecker.GetUpdateCheckInfoAll(project);
            input.WidgetInfo = new SimpleOnlineWidgetLibraryDownloadWidgetInformation()
            {
                Ignore = false,
                WidgetInfos = (from m in tempWidgets.WidgetInfos
                               select new OnlineWidgetLibrarySingleWidgetInfo()
                               {
                                   // A widget without additional infos sends an empty array here,
                                   // whereas the layout and project-template mappings leave it
                                   // null.
                                   AdditionalInfos = m.AdditionalInfos?.Select(n => new InfoValue() { Key = n.Key, Value = n.Value })?.ToArray() ?? Array.Empty<InfoValue>(),
                                   HaveWidgetVersionNumber = m.HaveWidgetVersionNumber,
                                   IsIncomplete = m.IsIncomplete,
                                   WidgetFolderName = m.WidgetFolderName,
                                   WidgetID = m.WidgetID
                               }).ToArray()
            };

            // The check is made on the widgets folder of the global host, not the project's
            // folder.
            FileInfo tempCategoriesJsonFile = MainHost.Instance.FolderStorageManager.WidgetsFolder.CombineFile("categories.json");
            // When the file is missing, no version entry is sent.
            if (tempCategoriesJsonFile != null && tempCategoriesJsonFile.Exists == true)
            {
                // The file is parsed only to read its Version for the request.
                WebStyleRootCategoryCollection tempCategories = new WebStyleRootCategoryCollection();
                tempCategories.LoadFromJsonFile(tempCategoriesJsonFile);

                // Copies the existing entries first so the version entry is appended rather than
                // replacing them. resetInputInfo does not clear AdditionalInfos, so this entry
                // stays on the request for all later sections.
                List<InfoValue> tempInfos = new List<InfoValue>();
                if (input.AdditionalInfos != null)
                {
                    tempInfos.AddRange(input.AdditionalInfos);
                }
                tempInfos.Add(new InfoValue() { Key = "_categories.json-version", Value = tempCategories.Version.ToString() });

                input.AdditionalInfos = tempInfos.ToArray();
            }
        }

        /// <summary>
        /// Builds the layout block from the project's installed layouts, copying each entry field
        /// by field into the request type.
        /// </summary>
        private static void addUpdateCheckInfoLayouts(Cancelable cancelable, CumulatedComponentsUpdateCheckInformation input, WebProject project)
        {
            CancelHelper.CheckThrowCancel(cancelable);
            var tempLayouts = LayoutUpdateChecker.GetUpdateCheckInfoAll(project);
            input.LayoutInfo = new SimpleOnlineLayoutLibraryDownloadLayoutInformation()
            {
                Ignore = false,
                LayoutInfos = (from m in tempLayouts.LayoutInfos
                               select new OnlineLayoutLibrarySingleLayoutInfo()
                               {
                                   // A null AdditionalInfos stays null in the request here.
                                   AdditionalInfos = m.AdditionalInfos?.Select(n => new InfoValue() { Key = n.Key, Value = n.Value })?.ToArray(),
                                   HaveLayoutVersionNumber = m.HaveLayoutVersionNumber,
                                   IsIncomplete = m.IsIncomplete,
                                   LayoutFolderName = m.LayoutFolderName,
                                   LayoutID = m.LayoutID,
                                   UseOnlyWhileCheckingForNewLayouts = m.UseOnlyWhileCheckingForNewLayouts
                               }).ToArray()
            };
        }

        /// <summary>
        /// Lists only the article groups of the Base scope. Each is reported by its version and the
        /// folder it was loaded from, and the ID is sent as an empty string.
        /// </summary>
        private static void addUpdateCheckInfoArticleGroups(Cancelable cancelable, CumulatedComponentsUpdateCheckInformation input, WebProject project)
        {
            CancelHelper.CheckThrowCancel(cancelable);
            // When the project is null or not loaded, an empty ReadArticleGroupInformation is
            // used. Its AllArticleGroups may be null, which the fallback below turns into an empty
            // array.
            var tempArticleGroups = (project?.IsLoaded == true ? new ScopedArticleGroupsReadController(project.Context.GetFolderScopeSearchContext(project)).ReadAllArticleGroups(false, true, true, false) : new ReadArticleGroupInformation());

            input.ArticleGroupInfo = new SimpleOnlineArticleGroupLibraryDownloadLayoutInformation()
            {
                Ignore = false,
                ArticleGroupInfos = tempArticleGroups.AllArticleGroups?
                                     .Where(m => m.Scope == FolderScope.Base)
                                     .Select(m => new OnlineArticleGroupLibrarySingleArticleGroupInfo()
                                     {
                                         HaveArticleGroupVersionNumber = m.ArticleGroup.Version.ToString(),
                                         IsIncomplete = false,
                                         ArticleGroupFolderName = ZspPathHelper.GetDirectoryNameOnlyFromFilePath(m.ArticleGroup.LoadedFromJsonFolderPath),
                                         ArticleGroupID = String.Empty,
                                     }).ToArray() ?? Array.Empty<OnlineArticleGroupLibrarySingleArticleGroupInfo>()
            };
        }

        /// <summary>
        /// Adds nothing to the request; this step only checks for cancellation.
        /// </summary>
        private static void addUpdateCheckInfoShop(Cancelable cancelable)
        {
            CancelHelper.CheckThrowCancel(cancelable);
        }

        /// <summary>
        /// Describes every generic folder to the server: its version flag, its relative path and,
        /// for each file, its size, last-modified time, relative folder and name.
        /// </summary>
        private static void addUpdateCheckInfoGenericFolders(Cancelable cancelable, CumulatedComponentsUpdateCheckInformation input)
        {
            CancelHelper.CheckThrowCancel(cancelable);
            var tempAll = GenericFoldersReadController.ReadAllFolderInformations(MainHost.Instance);

            input.PackagingGenericFolderInfo = new SimpleOnlinePackagingGenericFolderLibraryDownloadLayoutInformation()
            {
                Ignore = false,
                PackagingGenericFolderInfos = (from m in tempAll
                                               select new OnlinePackagingGenericFolderLibrarySinglePackagingGenericFolderInfo()
                                               {
                                                   // The version is sent as the text of the HasVersion
                                                   // value.
                                                   HaveVersionNumber = m.HasVersion.ToString(),
                                                   RelativeContentFolderName = m.RelativeFolderPath,
                                                   FileInfos = m.FileInfos.Select(n => new GenericFolderInfoSingleFileInfo()
                                                   {
                                                       FileLastModified = n.FileLastModified,
                                                       FileSize = n.FileSize,
                                                       RelativeFolderPath = n.RelativeFolderPath,
                                                       FileName = n.FileName,
                                                   }).ToArray(),
                                               }).ToArray() ?? Array.Empty<OnlinePackagingGenericFolderLibrarySinglePackagingGenericFolderInfo>()
            };
        }

        /// <summary>
        /// Builds the project-template block from the templates installed globally.
        /// </summary>
        private static void addUpdateCheckInfoProjectTemplates(Cancelable cancelable, CumulatedComponentsUpdateCheckInformation input)
        {
            CancelHelper.CheckThrowCancel(cancelable);
            var tempProjectTemplates = ProjectTemplateUpdateChecker.GetUpdateCheckInfoAll();
            input.ProjectTemplateInfo = new SimpleOnlineProjectTemplateLibraryDownloadProjectTemplateInformation()
            {
                Ignore = false,
                ProjectTemplateInfos = (from m in tempProjectTemplates.ProjectTemplateInfos
                                        select new OnlineProjectTemplateLibrarySingleProjectTemplateInfo()
                                        {
                                            // A null AdditionalInfos stays null in the request
                                            // here.
                                            AdditionalInfos = m.AdditionalInfos?.Select(n => new InfoValue() { Key = n.Key, Value = n.Value })?.ToArray(),
                                            HaveProjectTemplateVersionNumber = m.HaveProjectTemplateVersionNumber,
                                            IsIncomplete = m.IsIncomplete,
                                            ProjectTemplateFolderName = m.ProjectTemplateFolderName,
                                            ProjectTemplateID = m.ProjectTemplateID,
                                            UseOnlyWhileCheckingForNewProjectTemplates = m.UseOnlyWhileCheckingForNewProjectTemplates
                                        }).ToArray()
            };
        }

        /// <summary>
        /// Clears every component block, including BranchInfo, which this controller never sets.
        /// This makes each request carry only the block of its own section; without it the layout
        /// request would resend the widget list, and so on.
        /// </summary>
        private static void resetInputInfo(CumulatedComponentsUpdateCheckInformation inputInfo)
        {
            inputInfo.ArticleGroupInfo = null;
            inputInfo.ProjectTemplateInfo = null;
            inputInfo.BranchInfo = null;
            inputInfo.LayoutInfo = null;
            inputInfo.WidgetInfo = null;
            inputInfo.PackagingGenericFolderInfo = null;
        }

        /// <summary>
        /// Installs the widget results through WidgetDownloadController and maps its flags onto the
        /// shared result. Example: if the controller reports tempNeedApplyLayout true and
        /// tempMustRebuild false, then MustRebuild and NeedApplyLayout become true but
        /// DidUpdateSomething stays unchanged.
        /// </summary>
        private static void processResultWidgets(Cancelable cancelable, CumulatedComponentsUpdateCheckInformation checkInfo, IGlobalFolderEnvironment folderEnvironment, FinishedCumulatedUpdateInfo infos, CumulatedComponentsUpdateCheckResult results, WhatHappenedUpdateInfo whatHappened, WebProject webProject)
        {
            // A block marked Ignore is not processed, although the server reply was already merged
            // by applyResult.
            if (checkInfo?.WidgetInfo?.Ignore == true)
            {
                return;
            }

            // A reply without widget results (or no reply at all) is a no-op.
            if (results?.WidgetResults == null)
            {
                return;
            }

            CancelHelper.CheckThrowCancel(cancelable);

            // The server's InfoValue objects are copied into the downloading namespace's own
            // InfoValue type, because the controller does not take the communication models.
            var tempAdditionalInfos = results.AdditionalInfos?.Select(m => new NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading.InfoValue() { Key = m.Key, Value = m.Value }).ToList();
            // Each widget result, including its ContentBytes, is carried over field by field into
            // the controller's result type.
            var tempWidgetResults = results.WidgetResults?.Select(m => new NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading.OnlineWidgetLibrarySingleWidgetResult()
            {
                WidgetID = m.WidgetID,
                ContentBytes = m.ContentBytes,
                ContentFolderName = m.ContentFolderName,
                IsVersionNumber = m.IsVersionNumber,
                YourVersionIsUpToDate = m.YourVersionIsUpToDate,
                NotAllowedToSelectWidget = m.NotAllowedToSelectWidget,
                AdditionalInfos = m.AdditionalInfos?.Select(n => new NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading.InfoValue() { Key = n.Key, Value = n.Value }).ToArray()
            }).ToList();

            bool tempUnusedResult;
            bool tempMustRebuild = false;
            bool tempNeedApplyLayout;

            // The controller installs into folderEnvironment and reports through out parameters;
            // the first of these is not used here.
            WidgetDownloadController.ProcessResults(
                cancelable, folderEnvironment, tempAdditionalInfos, tempWidgetResults,
                out tempUnusedResult, out tempMustRebuild, out tempNeedApplyLayout,
                whatHappened, webProject);

            // Needing a layout re-apply also implies a rebuild.
            if (tempNeedApplyLayout == true)
            {
                infos.MustRebuild = true;
                infos.NeedApplyLayout = true;
            }

            // The controller's must-rebuild flag is recorded as DidUpdateSomething, not as
            // MustRebuild.
            if (tempMustRebuild == true)
            {
                infos.DidUpdateSomething = true;
            }
        }

        /// <summary>
        /// Installs layout results for webProject through LayoutDownloadController, using the same
        /// flag mapping as the widget section.
        /// </summary>
        private static void processResultLayouts
            (WebProject webProject,
            Cancelable cancelable, CumulatedComponentsUpdateCheckInformation checkInfo, FinishedCumulatedUpdateInfo infos, CumulatedComponentsUpdateCheckResult results, WhatHappenedUpdateInfo whatHappened)
        {
            // A block marked Ignore is not processed.
            if (checkInfo?.LayoutInfo?.Ignore == true)
            {
                return;
            }

            // A reply without layout results is a no-op.
            if (results?.LayoutResults == null)
            {
                return;
            }

            CancelHelper.CheckThrowCancel(cancelable);

            // Copies the server's values into the layout downloading namespace's InfoValue type.
            var tempAdditionalInfos = results.AdditionalInfos?.Select(m => new NorvoFen.RuntimeBusinessLogic.Layouts.Downloading.InfoValue() { Key = m.Key, Value = m.Value }).ToList();
            // Each layout result is carried over field by field into the controller's result type.
            var tempLayoutResults = results.LayoutResults?.Select(m => new NorvoFen.RuntimeBusinessLogic.Layouts.Downloading.OnlineLayoutLibrarySingleLayoutResult()
            {
                LayoutID = m.LayoutID,
                ContentBytes = m.ContentBytes,
                ContentFolderName = m.ContentFolderName,
                IsVersionNumber = m.IsVersionNumber,
                YourVersionIsUpToDate = m.YourVersionIsUpToDate,
                NotAllowedToSelectLayout = m.NotAllowedToSelectLayout,
                AdditionalInfos = m.AdditionalInfos?.Select(n => new NorvoFen.RuntimeBusinessLogic.Layouts.Downloading.InfoValue() { Key = n.Key, Value = n.Value }).ToArray(),
            }).ToList();

            bool tempMustRebuild = false;
            bool tempNeedApplyLayout;
            bool tempResultDidUpdateOnlyInDynamicLayout;

            // The out value for an update that touched only the dynamic layout is not used here.
            LayoutDownloadController.ProcessResults
                (webProject,
                cancelable, tempAdditionalInfos, tempLayoutResults, null,
                out tempResultDidUpdateOnlyInDynamicLayout, out tempMustRebuild, out tempNeedApplyLayout,
                whatHappened);
            
            // Needing a layout re-apply also implies a rebuild.
            if (tempNeedApplyLayout == true)
            {
                infos.MustRebuild = true;
                infos.NeedApplyLayout = true;
            }

            // The controller's must-rebuild flag is recorded as DidUpdateSomething.
            if (tempMustRebuild == true)
            {
                infos.DidUpdateSomething = true;
            }
        }

        /// <summary>
        /// Extracts each out-of-date article group archive into its own subfolder of the global
        /// article groups folder. Up-to-date entries are skipped entirely.
        /// </summary>
        private static void processResultArticleGroups(Cancelable cancelable, CumulatedComponentsUpdateCheckInformation checkInfo, FinishedCumulatedUpdateInfo infos, CumulatedComponentsUpdateCheckResult results, WhatHappenedUpdateInfo whatHappened)
        {
            // A block marked Ignore is not processed.
            if (checkInfo?.ArticleGroupInfo?.Ignore == true)
            {
                return;
            }

            // A reply without article group results is a no-op.
            if (results?.ArticleGroupResults == null)
            {
                return;
            }

            CancelHelper.CheckThrowCancel(cancelable);

            bool tempMustRebuild = false;
            bool tempAnyDownload = false;

            // Processes results one at a time in reply order. A cancellation or an extraction
            // failure midway leaves the groups already extracted in place, and the flags below are
            // not applied.
            results?.ArticleGroupResults?.
                Where(r => r.YourVersionIsUpToDate == false).ForEach(r =>
                {
                    CancelHelper.CheckThrowCancel(cancelable);
                    // The base folder comes from the host's global folder environment and is
                    // looked up again for each result.
                    DirectoryInfo tempFolder = MainHost.Instance.FolderScopeSearchContext.GlobalFolderEnvironment.FolderStorageManager.ArticleGroupsFolder;
                    DirectoryInfo tempDestPath = tempFolder.CombineDirectory(r.ContentFolderName);
                    // ContentFolderName comes from the server. Destinations that resolve outside
                    // the base folder are logged and skipped, and the loop continues with the next
                    // result.
                    if (!isInsideFolder(tempFolder, tempDestPath))
                    {
                        string tempSkipMsg = "[Article groups download] Skipping folder „" + r.ContentFolderName + "“ because it lies outside of „" + tempFolder.FullName + "“.";
                        LogAndTraceHelper.LogInfo(tempSkipMsg);
                        whatHappened.AddLine(tempSkipMsg);
                        return;
                    }
                    // The existing contents are always removed before extracting, so files that
                    // are not in the new archive disappear.
                    tempDestPath.SafeDeleteContents();

                    string tempMsg = "[Article groups download] Decompressing into folder „" + tempDestPath.FullName + "“.";
                    LogAndTraceHelper.LogInfo(tempMsg);
                    whatHappened.AddLine(tempMsg);
                    // Unpacks the archive bytes directly into the destination folder.
                    DecompressionHelper.DecompressFiles(r.ContentBytes, tempDestPath.FullName);
                    tempAnyDownload = true;

                    ICachingEnvironment tempCachingEnvironment = MainHost.Instance;
                    // Drops the in-memory cache after each extraction so that later reads see the
                    // new files.
                    tempCachingEnvironment.MemCacheManager?.InvalidateData();

                    // The "__mustRebuildWebsite" key is read from the reply's top-level
                    // AdditionalInfos, not from the single result. It therefore counts only if at
                    // least one group was actually extracted.
                    tempMustRebuild = tempMustRebuild || getBool(results.AdditionalInfos, "__mustRebuildWebsite");
                });

            // Unlike the widget and layout sections, this flag sets MustRebuild itself.
            if (tempMustRebuild == true)
            {
                infos.MustRebuild = true;
            }

            if (tempAnyDownload == true)
            {
                infos.DidUpdateSomething = true;
            }
        }

        /// <summary>
        /// Intentionally does nothing; shop replies are not installed by this controller.
        /// </summary>
        private static void processResultShop(Cancelable cancelable, CumulatedComponentsUpdateCheckInformation checkInfo, FinishedCumulatedUpdateInfo infos, CumulatedComponentsUpdateCheckResult results, WhatHappenedUpdateInfo whatHappened)
        {
        }

        /// <summary>
        /// Extracts each out-of-date generic folder archive below the global packaging folder.
        /// Unlike article groups, old contents are cleared only when the server asks for it, and no
        /// rebuild flag is raised.
        /// </summary>
        private static void processResultGenericFolders(Cancelable cancelable, CumulatedComponentsUpdateCheckInformation checkInfo, FinishedCumulatedUpdateInfo infos, CumulatedComponentsUpdateCheckResult results, WhatHappenedUpdateInfo whatHappened)
        {
            if (checkInfo?.PackagingGenericFolderInfo?.Ignore == true)
            {
                return;
            }

            if (results?.PackagingGenericFolderResults == null)
            {
                return;
            }

            CancelHelper.CheckThrowCancel(cancelable);

            bool tempAnyDownload = false;

            // Sequential per result; a failure midway leaves the earlier extractions in place.
            results?.PackagingGenericFolderResults?.
                Where(r => r.YourVersionIsUpToDate == false).ForEach(r =>
                {
                    CancelHelper.CheckThrowCancel(cancelable);
                    // RelativeContentFolderName may contain nested segments, because it is
                    // combined as a relative path under the packaging folder.
                    DirectoryInfo tempFolder = MainHost.Instance.FolderScopeSearchContext.GlobalFolderEnvironment.FolderStorageManager.PackagingFolder;
                    DirectoryInfo tempDestPath = tempFolder.CombineDirectory(r.RelativeContentFolderName);
                    // Server-supplied paths that resolve outside the packaging folder are logged
                    // and skipped.
                    if (!isInsideFolder(tempFolder, tempDestPath))
                    {
                        string tempSkipMsg = "[Generic folder download] Skipping folder „" + r.RelativeContentFolderName + "“ because it lies outside of „" + tempFolder.FullName + "“.";
                        LogAndTraceHelper.LogInfo(tempSkipMsg);
                        whatHappened.AddLine(tempSkipMsg);
                        return;
                    }
                    // Without this flag, the new files are extracted over the existing ones, and
                    // files missing from the archive are kept.
                    if (r.DeleteDestinationContentBeforeCopyingNew == true)
                    { 
                        tempDestPath.SafeDeleteContents();
                    }

                    string tempMsg = "[Generic folder download] Decompressing into folder „" + tempDestPath.FullName + "“.";
                    LogAndTraceHelper.LogInfo(tempMsg);
                    whatHappened.AddLine(tempMsg);
                    // Unpacks the archive bytes directly into the destination folder.
                    DecompressionHelper.DecompressFiles(r.ContentBytes, tempDestPath.FullName);
                    tempAnyDownload = true;

                    ICachingEnvironment tempCachingEnvironment = MainHost.Instance;
                    // Clears the in-memory cache after each extraction.
                    tempCachingEnvironment.MemCacheManager?.InvalidateData();
                });

            // Only DidUpdateSomething is raised; MustRebuild and NeedApplyLayout come from
            // applyResult alone.
            if (tempAnyDownload == true)
            {
                infos.DidUpdateSomething = true;
            }
        }

        /// <summary>
        /// Installs project-template results through ProjectTemplateDownloadController.
        /// </summary>
        private static void processResultProjectTemplates
            (Cancelable cancelable, CumulatedComponentsUpdateCheckInformation checkInfo, FinishedCumulatedUpdateInfo infos, CumulatedComponentsUpdateCheckResult results, WhatHappenedUpdateInfo whatHappened)
        {
            if (checkInfo?.ProjectTemplateInfo?.Ignore == true)
            {
                return;
            }

            if (results?.ProjectTemplateResults == null)
            {
                return;
            }

            CancelHelper.CheckThrowCancel(cancelable);

            // Copies the server's values into the project-template namespace's InfoValue type.
            var tempAdditionalInfos = results.AdditionalInfos?.Select(m => new NorvoFen.RuntimeBusinessLogic.ProjectTemplates.Core.InfoValue() { Key = m.Key, Value = m.Value }).ToList();
            var tempProjectTemplateResults = results.ProjectTemplateResults?.Select(m => new NorvoFen.RuntimeBusinessLogic.ProjectTemplates.Core.OnlineProjectTemplateLibrarySingleProjectTemplateResult()
            {
                ProjectTemplateID = m.ProjectTemplateID,
                ContentBytes = m.ContentBytes,
                ContentFolderName = m.ContentFolderName,
                IsVersionNumber = m.IsVersionNumber,
                YourVersionIsUpToDate = m.YourVersionIsUpToDate,
                NotAllowedToSelectProjectTemplate = m.NotAllowedToSelectProjectTemplate,
                AdditionalInfos = m.AdditionalInfos?.Select(n => new NorvoFen.RuntimeBusinessLogic.ProjectTemplates.Core.InfoValue() { Key = n.Key, Value = n.Value }).ToArray()
            }).ToList();

            bool tempMustRebuild = false;
            bool tempNeedApplyLayout;
            bool tempResultDidUpdateOnlyInDynamicLayout;

            // The out value for an update that touched only the dynamic layout is not used here.
            ProjectTemplateDownloadController.ProcessResults(
                cancelable, tempAdditionalInfos, tempProjectTemplateResults, null,
                out tempResultDidUpdateOnlyInDynamicLayout, out tempMustRebuild, out tempNeedApplyLayout,
                whatHappened);

            // Unlike the widget and layout sections, needing a layout re-apply here raises only
            // MustRebuild, not NeedApplyLayout.
            if (tempNeedApplyLayout == true)
            {
                infos.MustRebuild = true;
            }

            // The controller's must-rebuild flag is recorded as DidUpdateSomething.
            if (tempMustRebuild == true)
            {
                infos.DidUpdateSomething = true;
            }
        }

        /// <summary>
        /// Returns true when folder is the base folder itself or lies anywhere beneath it. The
        /// comparison ignores case.
        /// </summary>
        private static bool isInsideFolder(DirectoryInfo baseFolder, DirectoryInfo folder)
        {
            // GetFullPath resolves ".." segments and trailing separators are trimmed, so both
            // paths are compared in the same normalized form.
            string tempBasePath = Path.TrimEndingDirectorySeparator(Path.GetFullPath(baseFolder.FullName));
            string tempPath = Path.TrimEndingDirectorySeparator(Path.GetFullPath(folder.FullName));
            // Appending the separator stops sibling prefixes from matching. Example: with base
            // C:\Data\Groups, C:\Data\Groups\A passes, C:\Data\GroupsX fails because it does not
            // start with "C:\Data\Groups\", and a name of "..\Other" resolves to C:\Data\Other,
            // which also fails. A name that resolves to the base itself passes.
            return string.Equals(tempPath, tempBasePath, StringComparison.OrdinalIgnoreCase) ||
                tempPath.StartsWith(tempBasePath + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Reads a flag from a list of key/value pairs; a null list or a missing key gives false.
        /// </summary>
        private static bool getBool(IEnumerable<InfoValue> additionalInfos, string key)
        {
            if (additionalInfos == null)
            {
                return false;
            }

            // Only the first entry with the key counts, and keys are compared exactly, including
            // case.
            InfoValue tempT = additionalInfos.FirstOrDefault(i => i.Key == key);
            return tempT != null && tempT.Value.ToBoolean();
        }

        /// <summary>
        /// Merges the server-level flags of one section's reply into the shared result. This runs
        /// before that section's process step, and the flags can only ever go from false to true.
        /// Example: after a widget reply with MustRebuild true, a later layout reply with
        /// MustRebuild false still leaves it true.
        /// </summary>
        private static void applyResult(FinishedCumulatedUpdateInfo resultInfo, CumulatedComponentsUpdateCheckResult tempResult)
        {
            // Set once any section has received a reply, even if nothing was installed.
            resultInfo.DidCheck = true;
            resultInfo.MustRebuild = resultInfo.MustRebuild || tempResult.MustRebuild;
            resultInfo.NeedApplyLayout = resultInfo.NeedApplyLayout || tempResult.NeedApplyLayout;
        }
    }
}
