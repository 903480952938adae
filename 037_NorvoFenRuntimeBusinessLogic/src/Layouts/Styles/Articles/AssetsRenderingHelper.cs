using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;

/// <summary>Puts the script and style files of widgets into the project's preview folder, where the preview page loads them.</summary>
public sealed class AssetsRenderingHelper
{
    private readonly WebProject _project;

    public AssetsRenderingHelper(WebProject project)
    {
        _project = project ?? throw new ArgumentNullException(nameof(project));
    }

    /// <summary>
    /// Copies each file to its <see cref="BundleSourceInfo.RelativeOutputFilePath"/> in the preview folder when it is
    /// missing or older there; a wildcard's files go each to their own path; a missing source is left out.
    /// </summary>
    public Task RenderAssetsToPreviewAsync(IEnumerable<BundleSourceInfo> assets) => Task.Run(() =>
    {
        var previewFolder = _project.SettingsOutput.GetPreviewBaseFolder();
        foreach (var asset in assets ?? Enumerable.Empty<BundleSourceInfo>())
        {
            foreach (var source in asset.GetExpandedSourceFilePaths())
            {
                if (!source.Exists) continue;

                var single = asset.Clone();
                single.OriginalRelativeFilePath = Path.GetRelativePath(asset.BaseFolderPath ?? source.DirectoryName!, source.FullName);
                var target = new FileInfo(Path.Combine(previewFolder.FullName, single.RelativeOutputFilePath.Replace('/', Path.DirectorySeparatorChar)));
                if (target.Exists && target.Length == source.Length && target.LastWriteTimeUtc >= source.LastWriteTimeUtc) continue;

                Directory.CreateDirectory(target.DirectoryName!);
                source.CopyTo(target.FullName, true);
            }
        }
    });
}
