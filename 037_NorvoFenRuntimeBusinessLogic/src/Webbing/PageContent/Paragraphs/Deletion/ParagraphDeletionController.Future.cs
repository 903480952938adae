using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Deletion;

public static partial class ParagraphDeletionController
{
    /// <summary>The container goes along when the paragraph is its only one.</summary>
    public static FutureParagraphDeletionResult CalcResultOnFutureDeletion(WebParagraph paragraph)
    {
        if (paragraph == null) throw new ArgumentNullException(nameof(paragraph));
        var container = paragraph.Container;
        return new FutureParagraphDeletionResult
        {
            What = container != null && container.Paragraphs.All(p => p.ID == paragraph.ID)
                ? ParagraphDeletionEffect.Container
                : ParagraphDeletionEffect.Paragraph,
        };
    }
}
