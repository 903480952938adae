using NorvoFen.RuntimeBusinessLogic.Publishing;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.BuildPublish.Publish;

/// <summary>
/// What a publish sends: the built website (the project's output folder) to the target of its
/// publishing settings; <see cref="AutoConfigureForPublish"/> fills the job lists with the files that
/// changed since they were last sent there, <see cref="AutoConfigureForRepublish"/> with all files.
/// </summary>
public sealed partial class PublishParameterInfo
{
    public PublishParameterInfo(WebProject webProject, StoreInformation storeInformation)
    {
        WebProject = webProject ?? throw new ArgumentNullException(nameof(webProject));
        StoreInformation = storeInformation ?? StoreInformation.All;
    }

    public WebProject WebProject { get; }

    public StoreInformation StoreInformation { get; }

    public bool IsRepublish { get; private set; }

    public ListFillMode ListFillMode { get; private set; }

    /// <summary>Runs before the first file is sent (e.g. the program stores its settings).</summary>
    public Action<WebProject>? PreAction { get; init; }

    /// <summary>The pages (HTML files) to send.</summary>
    public List<PublishFileOperationJobInfo> PageJobsToCopy { get; } = new();

    /// <summary>All other files to send (layout files, images, files).</summary>
    public List<PublishFileOperationJobInfo> NonPageJobsToCopy { get; } = new();

    /// <summary>The folder that is published: the built website (never the preview).</summary>
    public DirectoryInfo GetOutputBaseFolder() => WebProject.SettingsOutput.GetOutputBaseFolder();

    public void AutoConfigureForPublish(ListFillMode listFillMode = ListFillMode.ListOnly) => fill(listFillMode, false);

    public void AutoConfigureForRepublish(ListFillMode listFillMode = ListFillMode.ListOnly) => fill(listFillMode, true);

    private void fill(ListFillMode listFillMode, bool all)
    {
        ListFillMode = listFillMode;
        IsRepublish = all;
        PageJobsToCopy.Clear();
        NonPageJobsToCopy.Clear();

        using var manager = new PublishFileOperationManager(WebProject, StoreInformation);
        foreach (var job in manager.GetJobs(GetOutputBaseFolder(), WebProject.SettingsPublishing.PublishingServer, all))
        {
            (job.IsPage ? PageJobsToCopy : NonPageJobsToCopy).Add(job);
        }
    }
}
