using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Header;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.Branches;

/// <summary>What <see cref="BranchContentImportController"/> imports into which project.</summary>
public sealed class BranchContentImportInformation
{
    /// <summary>The package: its folder or its XML file.</summary>
    public ZspFileOrDirectoryInfo? SourcePath { get; set; }

    public WebProject? WebProject { get; set; }

    /// <summary>
    /// Removes the project's global attributes, images, files and their categories before the
    /// import (the pages are always replaced); without it assets the project has already under the
    /// package's object IDs are used as they are.
    /// </summary>
    public bool ClearAllBefore { get; set; }

    public HeaderArticleImageScalingInformation? HeaderArticleImageScalingInformation { get; set; }
}
