using ZetaShortPaths;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Import;

/// <summary>What an import of a website gave.</summary>
public sealed class WebProjectImportResult
{
    /// <summary>The folder of the new project; null with "download only" and when the import stopped (the caller's answer to the detected CMS).</summary>
    public ZspFileOrDirectoryInfo? ProjectFileOrFolderPath { get; set; }

    /// <summary>Where the website was downloaded to; null when nothing was downloaded or the working folder was removed.</summary>
    public string? DownloadedToFolderPath { get; set; }

    /// <summary>The CMS the source website was made with, as the import recognised it (empty when not known).</summary>
    public string? SourceCmsType { get; set; }

    public int ImportedPageCount { get; set; }

    public int ImportedArticleCount { get; set; }

    public int ImportedImageCount { get; set; }

    /// <summary>True when the import stopped before a project was made.</summary>
    public bool Aborted { get; set; }

    /// <summary>True when only the website was downloaded (as asked), without making a project of it.</summary>
    public bool DownloadOnlyNoImport { get; set; }
}
