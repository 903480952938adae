namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Deletion;

/// <summary>What deleting a paragraph takes along.</summary>
public enum ParagraphDeletionEffect
{
    /// <summary>Only the paragraph (with its columns and articles).</summary>
    Paragraph = 0,
    DeletionWillOnlyDeleteParagraph = Paragraph,
    ParagraphIsDeletetdOnly = Paragraph,
    If_only_paragraph_in_column_after_delete_WHAT_HAPPENS_with_container_and_paragraph = Paragraph,

    /// <summary>Also its container (the paragraph was its only one).</summary>
    Container = 1,
    DeletionWillDeleteParagraphAndContainer = Container,
    ContainerContainingParagraphIsDeletetd = Container,
    Paragraph_also_deleted_only_paragraph_delete_remaintially = Container,
}
