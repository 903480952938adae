using Newtonsoft.Json;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Models;

/// <summary>
/// One item of a project's recycle bin (<see cref="RecyclerStorage"/>): what was deleted, when, and where it
/// lay (the IDs of its parents at that time), kept as item.json beside its content (item.xml, media/).
/// </summary>
public sealed class RecyclerDeletedItemModel
{
    /// <summary>Unique in the project's bin; the time of the deletion in ticks (UTC), so newer items have larger IDs.</summary>
    public long ID { get; set; }

    public DeletedItemType Type { get; set; }

    /// <summary>When the item was deleted (local time).</summary>
    public DateTime CreatedAt { get; set; }

    public string? UserReadableName { get; set; }

    /// <summary>Where the item was: page and area, or the album / file category.</summary>
    public string? Context { get; set; }

    /// <summary>The page path ("Startseite/Über uns") or the category of the item.</summary>
    public string? Hierarchy { get; set; }

    /// <summary>The elements the item holds beside itself (sub-pages, containers, rows, columns, articles).</summary>
    public int ChildElementCount { get; set; }

    /// <summary>
    /// False for an item recorded only beside the item that holds it (a row whose container went with it);
    /// the bin lists such items only when all items are shown.
    /// </summary>
    public bool IsNonRedundant { get; set; } = true;

    /// <summary>The object ID the item had.</summary>
    public string? ObjectID { get; set; }

    public int ParentPageID { get; set; }

    public string? ParentAreaName { get; set; }

    public int ParentContainerID { get; set; }

    public int ParentParagraphID { get; set; }

    public int ParentColumnID { get; set; }

    public int ParentCategoryID { get; set; }

    /// <summary>The item's folder in the bin (set when it is read).</summary>
    [JsonIgnore]
    public DirectoryInfo LoadedFromFolder { get; set; } = null!;
}
