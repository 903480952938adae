namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Deletion;

/// <summary>What deleting a paragraph column takes along.</summary>
public enum ParagraphColumnDeletionEffect
{
    /// <summary>Only the column.</summary>
    Column = 0,
    DeleteColumnOnly = Column,
    DeleteTheColumn = Column,

    /// <summary>Also its paragraph (the column was its only one).</summary>
    Paragraph = 1,
    ParagraphAndColumn = Paragraph,
    DeleteColumnAndParagraph = Paragraph,
    DeleteTheParagraph = Paragraph,

    /// <summary>Also its paragraph and container.</summary>
    Container = 2,
    ContainerAndParagraphAndColumn = Container,
    DeleteColumnAndParagraphAndContainer = Container,
    DeleteTheContainer = Container,
}
