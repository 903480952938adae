using NorvoFen.RuntimeBusinessLogic.BuildPublish.Build;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Rendering.InputOutputContexts;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;

namespace NorvoFen.RuntimeBusinessLogic.Rendering.Engine;

/// <summary>
/// What one run of the <see cref="RenderEngine"/> does: for which project and flavour, everything
/// or only what changed (<see cref="IsRebuild"/>), all pages or one (<see cref="PageID"/>), and which
/// kinds of jobs: the pages (non-copy jobs) and the layout's files (copy jobs).
/// </summary>
public partial class RenderEngineParameterInfo
{
    public RenderEngineParameterInfo(WebProject webProject, StoreInformation storeInformation, bool isRebuild, IRenderingInputOutputContexts? inputOutputContexts = null)
    {
        WebProject = webProject ?? throw new ArgumentNullException(nameof(webProject));
        StoreInformation = storeInformation ?? StoreInformation.All;
        IsRebuild = isRebuild;
        InputOutputContexts = inputOutputContexts ?? new NormalRenderingInputOutputContexts(webProject);
    }

    public WebProject WebProject { get; }

    public StoreInformation StoreInformation { get; }

    /// <summary>True: every page is built, whether it changed or not.</summary>
    public bool IsRebuild { get; set; }

    public IRenderingInputOutputContexts InputOutputContexts { get; }

    /// <summary>Only this page is built; 0 for all pages.</summary>
    public int PageID { get; set; }

    /// <summary>Pages built even when unchanged (e.g. with time-dependent content).</summary>
    public HashSet<int> ForcedPageIDs { get; } = new();

    /// <summary>The pages to build (chosen in the build's settings); null: all (or <see cref="PageID"/>). Pages not named stay as they are.</summary>
    public NorvoFen.RuntimeBase.Collections.UniqueIntCollection? PageIDs { get; set; }

    /// <summary>Copy jobs: the layout's files into the output.</summary>
    public bool WantProcessCopyJobs { get; set; }

    /// <summary>Non-copy jobs: the pages rendered into HTML.</summary>
    public bool WantProcessNonCopyJobs { get; set; }

    /// <summary>Copy all of the layout's files even when they exist unchanged in the output.</summary>
    public bool WantAllTemplateJobs { get; set; }

    public ProgressGuiMode ProgressGuiMode { get; set; }

    public FileOperationOriginalType[] OriginalTypes { get; set; } = Array.Empty<FileOperationOriginalType>();

    public DirectoryInfo GetOutputBaseFolder() => InputOutputContexts.GetOutputBaseFolder(StoreInformation);
}
