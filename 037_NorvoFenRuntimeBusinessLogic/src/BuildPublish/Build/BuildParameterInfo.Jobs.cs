using NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations;
using NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;

namespace NorvoFen.RuntimeBusinessLogic.BuildPublish.Build;

public abstract partial class BuildParameterInfo
{
    private List<RenderFileOperationJobInfo> _jobsToCopy = new();

    /// <summary>
    /// The jobs chosen for this build (e.g. in the build's settings); setting the list marks it as
    /// chosen (<see cref="EverSetJobsToCopy"/>), so that a list left empty on purpose is told apart from none.
    /// </summary>
    public List<RenderFileOperationJobInfo> JobsToCopy
    {
        get => _jobsToCopy;
        set
        {
            _jobsToCopy = value ?? new List<RenderFileOperationJobInfo>();
            EverSetJobsToCopy = true;
        }
    }

    /// <summary>True once <see cref="JobsToCopy"/> was set.</summary>
    public bool EverSetJobsToCopy { get; private set; }

    /// <summary>A build that only gave warnings counts as failed.</summary>
    public bool TreatWarningsAsErrors { get; set; }

    /// <summary>The favicons et al. are made also when the build copies no layout files (e.g. a build of one page).</summary>
    public bool GenerateFaviconsEtAlIfApplicable { get; set; }

    /// <summary>The web font files are made also when the build copies no layout files.</summary>
    public bool GenerateWebFontFilesIfApplicable { get; set; }

    /// <summary>Runs the visibility check of the project's pages as this program does it (<see cref="DoAsyncCheckAndSetVisibilities"/>).</summary>
    public void CheckAndSetVisibilities(CheckAndSetVisibilityMode visibilityMode, ProgressGuiMode progressGuiMode)
    {
        ProgressGuiMode = progressGuiMode;
        DoAsyncCheckAndSetVisibilities(WebProject.DependencyManager, visibilityMode);
    }
}
