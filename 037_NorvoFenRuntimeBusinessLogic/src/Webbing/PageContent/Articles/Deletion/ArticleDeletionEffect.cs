namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Deletion;

/// <summary>What deleting an article takes along: the elements above it that it leaves empty.</summary>
public enum ArticleDeletionEffect
{
    /// <summary>Only the article.</summary>
    None = 0,

    /// <summary>Also its column (the article was the column's only one).</summary>
    Column = 1,
    ParagraphColumn = Column,

    /// <summary>Also its column and paragraph.</summary>
    Paragraph = 2,

    /// <summary>Also its column, paragraph and container.</summary>
    Container = 3,
}
