namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Deletion;

/// <summary>What deleting a paragraph would take along.</summary>
public class FutureParagraphDeletionResult
{
    public ParagraphDeletionEffect What { get; set; }
}
