using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Rendering.InputOutputContexts;
using NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;

namespace NorvoFen.RuntimeBusinessLogic.BuildPublish.Build;

/// <summary>
/// The parameters of a build of a whole website (or of one page, <see cref="RenderEngineParameterInfo.PageID"/>),
/// configured by <see cref="AutoConfigureForBuild"/> (what changed) or <see cref="AutoConfigureForRebuild"/> (all).
/// Each program derives its own class and says how the visibility check runs.
/// </summary>
public abstract partial class BuildParameterInfo : RenderEngineParameterInfo
{
    protected BuildParameterInfo(WebProject webProject, StoreInformation storeInformation, bool isRebuild, IRenderingInputOutputContexts? inputOutputContexts = null)
        : base(webProject, storeInformation, isRebuild, inputOutputContexts)
    {
    }

    /// <summary>Pages and layout files, those that changed since the last build.</summary>
    public void AutoConfigureForBuild(IGlobalFolderEnvironment globalFolderEnvironment, ProgressGuiMode progressGuiMode, params FileOperationOriginalType[] originalTypes)
    {
        configure(progressGuiMode, originalTypes);
    }

    /// <summary>Everything built again.</summary>
    public void AutoConfigureForRebuild(IGlobalFolderEnvironment globalFolderEnvironment, ProgressGuiMode progressGuiMode, params FileOperationOriginalType[] originalTypes)
    {
        IsRebuild = true;
        WantAllTemplateJobs = true;
        configure(progressGuiMode, originalTypes);
    }

    /// <summary>All of the layout's files are copied, also those that are in the output unchanged.</summary>
    public void AddAllTemplateJobs(IGlobalFolderEnvironment globalFolderEnvironment)
    {
        WantProcessCopyJobs = true;
        WantAllTemplateJobs = true;
    }

    /// <summary>Runs the visibility check; the default runs it on a worker thread and waits for it.</summary>
    protected virtual void DoAsyncCheckAndSetVisibilities(WebDependencyManager mgr, CheckAndSetVisibilityMode visibilityMode)
    {
        Task.Run(() => DoCheckAndSetVisibilities(mgr, visibilityMode)).GetAwaiter().GetResult();
    }

    public static void DoCheckAndSetVisibilities(WebDependencyManager mgr, CheckAndSetVisibilityMode visibilityMode)
    {
        mgr.CheckAndSetVisibilities(visibilityMode);
    }

    private void configure(ProgressGuiMode progressGuiMode, FileOperationOriginalType[]? originalTypes)
    {
        ProgressGuiMode = progressGuiMode;
        OriginalTypes = originalTypes ?? Array.Empty<FileOperationOriginalType>();
        WantProcessCopyJobs = true;
        WantProcessNonCopyJobs = true;

        var mgr = WebProject.DependencyManager;
        DoAsyncCheckAndSetVisibilities(mgr, CheckAndSetVisibilityMode.CheckAndSet);
        foreach (var id in mgr.DirtyPageIDs) ForcedPageIDs.Add(id);
    }
}
