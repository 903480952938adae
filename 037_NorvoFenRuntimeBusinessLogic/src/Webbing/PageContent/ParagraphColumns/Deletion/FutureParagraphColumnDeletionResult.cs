namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Deletion;

/// <summary>What deleting a paragraph column would take along.</summary>
public class FutureParagraphColumnDeletionResult
{
    public ParagraphColumnDeletionEffect What { get; set; }
}
