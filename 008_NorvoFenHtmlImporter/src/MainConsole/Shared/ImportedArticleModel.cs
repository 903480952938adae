namespace NorvoFen.HtmlImporter.MainConsole.Shared;

/// <summary>
/// One article found by the import, linked to other items by unique import IDs.
/// </summary>
public sealed class ImportedArticleModel
{
    // unique indentifier so that article/menu/file links can be mapped
    public string UniqueImportID { get; set; } = string.Empty;

    // save it on the import result so that it is comparable to macro node IDs
    public int PersitedObjectID { get; set; }

    public object? Tag { get; set; }

    public string Heading { get; set; } = string.Empty;

    // article content
    public string HtmlContent { get; set; } = string.Empty;

    /// <summary>
    /// These hold UniqueImportID values of other imported items, not persisted IDs.
    /// </summary>
    public string[] LinkedResourceUniqueImportIDs { get; set; } = [];

    public string[] LinkedOtherUniqueImportIDs { get; set; } = [];

    public string[] LinkedPageUniqueImportIDs { get; set; } = [];
}
