using ZetaShortPaths;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Import;

/// <summary>What a website import made: the new project, or (download only) the folder of the downloaded site.</summary>
public sealed class WebProjectImportResult
{
    public ZspFileOrDirectoryInfo? ProjectFileOrFolderPath { get; set; }

    public string? DownloadedToFolderPath { get; set; }

    public bool DownloadOnlyNoImport { get; set; }

    /// <summary>The system the website was made with, as the importer recognised it (its generator).</summary>
    public string? SourceCmsType { get; set; }
}
