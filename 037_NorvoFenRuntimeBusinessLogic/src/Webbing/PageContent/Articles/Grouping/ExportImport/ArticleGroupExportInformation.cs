using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.ExportImport;

/// <summary>Which articles of a page to save as an article group, under which name.</summary>
public class ArticleGroupExportInformation
{
    public WebProject? Project { get; set; }

    public int PageID { get; set; }

    /// <summary>The articles to export; their containers are exported with only these articles.</summary>
    public int[] ArticleIDs { get; set; } = Array.Empty<int>();

    public string? Name { get; set; }

    public string? RootCategoryInternalName { get; set; }

    public string? ChildCategoryInternalName { get; set; }

    /// <summary>A picture of the group, copied into its folder as preview.png/.jpg.</summary>
    public FileInfo? PreviewImageFilePath { get; set; }

    public Cancelable? Cancelable { get; set; }

    /// <summary>Where the group is saved: in the project (also for Undefined) or in the user's global folder.</summary>
    public FolderScope Scope { get; set; } = FolderScope.Project;

    /// <summary>The attributes the group brings to the page it is inserted into.</summary>
    public Attributes.WebAttribute[] Attributes { get; set; } = Array.Empty<Attributes.WebAttribute>();
}
