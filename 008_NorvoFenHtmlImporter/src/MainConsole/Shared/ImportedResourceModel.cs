namespace NorvoFen.HtmlImporter.MainConsole.Shared;

/// <summary>
/// One resource (file) found by the import. Added for the build: the first commit names this model
/// in <see cref="ImportedModel.AllResources"/> without holding it; written from that use, it has
/// only the ID that <see cref="ImportedArticleModel.LinkedResourceUniqueImportIDs"/> refers to.
/// </summary>
public sealed class ImportedResourceModel
{
    // unique indentifier so that article/menu/file links can be mapped
    public string UniqueImportID { get; set; } = string.Empty;
}
