namespace NorvoFen.HtmlImporter.MainConsole.Shared;

/// <summary>
/// One menu item. Parent and child links form the tree through UniqueImportID values.
/// </summary>
public sealed class ImportedMenuModel
{
    // unique indentifier so that article/menu/file links can be mapped
    public string UniqueImportID { get; set; } = string.Empty;

    // save it on the import result so that it is comparable to macro node IDs
    public int PersitedObjectID { get; set; }

    public object? Tag { get; set; }

    // can be null
    public string? ParentItemUniqueImportID { get; set; }

    /// <summary>
    /// UniqueImportID values of the child items. Empty for a leaf.
    /// </summary>
    public string[] ChildItemUniqueImportIDs { get; set; } = [];

    // e.g. "menu1"
    public string LinkName { get; set; } = string.Empty;

    // html sructure around the original link to generate a clone of it
    public string LinkElement { get; set; } = string.Empty;

    /// <summary>
    /// The link as it was in the source HTML, before any resolving.
    /// </summary>
    public string OriginalUrl { get; set; } = string.Empty;

    public string BaseUrl { get; set; } = string.Empty;

    ///<summary>Url with the additional "folder" prefix.</summary>
    public string BaseUrlWithFolder { get; set; } = string.Empty;

    ///<summary>
    ///Null if <see cref="IsResourceUrl"/> is false.
    ///</summary>
    public string AbsoluteUrl { get; set; } = string.Empty;

    /// <summary>
    /// Controls whether AbsoluteUrl is meaningful.
    /// </summary>
    public bool IsResourceUrl { get; set; }
}
