/*
 * Aggregate of imported pages, resources, articles and menu items plus root ID lists. Every array
 * and string defaults to empty rather than null, so a new instance can be enumerated without null
 * checks.
 */
namespace NorvoFen.HtmlImporter.MainConsole.Shared;

public sealed class ImportedModel
{
    public string[] RootPageUniqueImportIDs { get; set; } = [];

    public string[] RootMenuItemUniqueImportIDs { get; set; } = [];

    public string[] PageTitles { get; set; } = [];

    public string SourceCmsType { get; set; } = string.Empty;

    public ImportedPageModel[] AllPages { get; set; } = [];

    public ImportedResourceModel[] AllResources { get; set; } = [];

    public ImportedArticleModel[] AllArticles { get; set; } = [];

    public ImportedMenuModel[] AllMenuItems { get; set; } = [];

    public string FolderPathToDeleteAtTheEnd { get; set; } = string.Empty;
}
