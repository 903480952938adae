namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks;

/// <summary>What a mass copy of links to pages did.</summary>
public class EntitySymlinkMassCopyToPagesResult
{
    public int AddedCount { get; set; }

    /// <summary>The pages that got no link (they hold the element or a link to it already, or no content).</summary>
    public EntitySymlinkMassCopyToPagesNotCopiedResultItem[] NotCopiedInfos { get; set; } = Array.Empty<EntitySymlinkMassCopyToPagesNotCopiedResultItem>();
}
