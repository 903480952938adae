namespace NorvoFen.HtmlImporter.MainConsole.Shared;

/// <summary>
/// One page found by the import. Added for the build: the first commit names this model in
/// <see cref="ImportedModel.AllPages"/> without holding it; written from that use, it has only
/// the ID that <see cref="ImportedModel.RootPageUniqueImportIDs"/> and the links refer to.
/// </summary>
public sealed class ImportedPageModel
{
    // unique indentifier so that article/menu/file links can be mapped
    public string UniqueImportID { get; set; } = string.Empty;
}
