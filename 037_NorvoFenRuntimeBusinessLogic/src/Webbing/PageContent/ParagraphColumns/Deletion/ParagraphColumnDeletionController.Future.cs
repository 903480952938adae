using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Deletion;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Deletion;

public static partial class ParagraphColumnDeletionController
{
    /// <summary>The paragraph goes along when the column is its only one, and the container when the paragraph is its only one.</summary>
    public static FutureParagraphColumnDeletionResult CalcResultOnFutureDeletion(WebParagraphColumn column)
    {
        if (column == null) throw new ArgumentNullException(nameof(column));
        var paragraph = column.Paragraph;
        if (paragraph == null || paragraph.Columns.Any(c => c.ID != column.ID)) return new FutureParagraphColumnDeletionResult { What = ParagraphColumnDeletionEffect.Column };
        return new FutureParagraphColumnDeletionResult
        {
            What = ParagraphDeletionController.CalcResultOnFutureDeletion(paragraph).What == ParagraphDeletionEffect.Container
                ? ParagraphColumnDeletionEffect.Container
                : ParagraphColumnDeletionEffect.Paragraph,
        };
    }
}
