#nullable enable

using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Publishing;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations;
using NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.Main.InternalWebServer;
using NorvoFen.Main.BuildPublish.Central;
using NorvoFen.Main.BuildPublish.Central.BackgroundImplementations;

namespace NorvoFen.Main.Layout.DeveloperMode.DirtyCalculation;

/// <summary>
/// Only required by <see cref="Layout.DeveloperMode"/> implementation.
/// </summary>
internal sealed class FileChangeNotificationHandler
{
    private bool IsWorking { get; set; }

    private int changeCounter;

    /// <summary>
    /// Flags are recorded even while a build runs, so that build's copy decision or the next one
    /// sees them.
    /// </summary>
    public void NotifyChanged(FileChangedNotifyInfo info, WebProject webProject)
    {
        LogAndTraceHelper.LogInfo($"[FCN] File change notification received: {FileChangedNotifyInfoDumpExtensions.Dump(info)}.");
        this.changeCounter++;

        if (info.IsAsset())
        {
            FileChangedProjectStorage.WereAssetsChanged = true;
        }

        if (info.IsVariantRelatedJson())
        {
            FileChangedProjectStorage.MustBuildCssFiles = true;
        }

        // The check and set are not locked; this only holds if notifications arrive one at a time.
        if (this.IsWorking)
        {
            LogAndTraceHelper.LogInfo($"[FCN] Already working. Skipping.");
            return;
        }

        LogAndTraceHelper.LogInfo($"[FCN] Starting processing..");

        try
        {
            // Reset only in the build's completion callback; if that never runs, every later
            // change is skipped.
            this.IsWorking = true;

            // Zuerst den Timer für den Reload des externen Browsers zurück auf Null setzen,
            // damit nicht noch während der Berechnungen versucht wird einen Reload zu machen.
            this.ExternalBrowserReloadController.MarkNeedReloadAsFalse();

            // Zuerst den Cache leeren.
            webProject.Context?.CachingEnvironment?.MemCacheManager?.InvalidateData();
            // Caches are cleared before the build so it does not render stale data.
            webProject.Context?.CachingEnvironment?.SqlCacheManager?.InvalidateData();

            doHandleNotifyChangedFullyCopyTemplateAssets(info, webProject);
        }
        finally
        {
            LogAndTraceHelper.LogInfo($"[FCN] Finished processing..");
        }
    }

    private void doHandleNotifyChangedFullyCopyTemplateAssets(FileChangedNotifyInfo info, WebProject webProject)
    {
        var startCounter = this.changeCounter;
        var bld = new BuildWebsiteSimpleDeveloperModeOperationItem.BuildParams
        {
            AdditionalActionAfterFinished = (ex) =>
            {
                // The flags are cleared after the build, unless a change arrived during the build;
                // then they stay set for the next build.
                this.IsWorking = false;
                webProject.DependencyManager.SetAllPagesDirty($"Datei „{info.FullPath}“ wurde geändert.", PageSetDirtyMode.All);

                if (this.changeCounter == startCounter)
                {
                    FileChangedProjectStorage.WereAssetsChanged = false;
                    FileChangedProjectStorage.MustBuildCssFiles = false;
                }
            },

            // Damit wir sicher sein können, dass die bezogene Datei immer überschrieben wird (vielleicht ist sie schreibgeschützt).
            CopyAllTemplateJobs = FileChangedProjectStorage.WereAssetsChanged || FileChangedProjectStorage.MustBuildCssFiles,

            OutputFlavor = OutputFlavor.Preview
        };

        // Sicherzustellen, dass zumindest die aktuelle Seite (im Browser und die zuhuledtzt angeforderte Seite) neu gerechnet werden.
        bld.PageIDsToBuild.AddRange(PagesToBuildDeterminer.GetPageIDs());

        // Builds the current preview page and the page selected in the tree, as long as each ID is
        // above 0.
        BuildPublishCentral.BuildWebsiteSimpleDeveloperMode(bld);
    }

    public ExternalBrowserReloadController ExternalBrowserReloadController { get; } = new();
}
