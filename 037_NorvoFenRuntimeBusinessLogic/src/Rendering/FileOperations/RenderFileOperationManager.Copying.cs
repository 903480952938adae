using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations;

public sealed partial class RenderFileOperationManager
{
    public RenderFileOperationManager(IGlobalFolderEnvironment? globalFolderEnvironment, WebProject webProject, StoreInformation storeInformation)
        : this(webProject, storeInformation)
    {
    }

    /// <summary>
    /// The jobs that copy all of the layout's files into the output(s) again (e.g. after the publishing
    /// settings changed); <see cref="RenderFileOperationJobInfo.Store"/> keeps each for the next build.
    /// </summary>
    public List<RenderFileOperationJobInfo> GenerateTodoJobCopyAll()
    {
        var jobs = new List<RenderFileOperationJobInfo>();
        var layout = _webProject.GetLayout();
        if (layout == null) return jobs;

        foreach (var flavor in _storeInformation.OutputFlavor.AsArray())
        {
            var preview = flavor.IsPreview();
            var outputFolder = preview ? _webProject.SettingsOutput.GetPreviewBaseFolder() : _webProject.SettingsOutput.GetOutputBaseFolder();
            var stateFile = RenderState.GetFilePath(_webProject, preview);
            foreach (var (file, relativeTarget) in RenderEngine.GetLayoutFilesToCopy(layout))
            {
                var sourceRelative = file.FullName.Substring(layout.BaseFolderPath.FullName.Length).TrimStart(Path.DirectorySeparatorChar, '/').Replace('\\', '/');
                jobs.Add(new RenderFileOperationJobInfo(stateFile, new StoreInformation(flavor), file, sourceRelative, outputFolder, relativeTarget));
            }
        }

        return jobs;
    }
}
