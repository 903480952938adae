using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Deletion;

/// <summary>Removes a paragraph that nothing is left in.</summary>
public static partial class ParagraphDeletionController
{
    /// <summary>Deletes the paragraph when it holds no column any more; true when it was deleted.</summary>
    public static bool CheckDeleteEmptyParagraph(WebParagraph? paragraph, StoreInformation? storeInformation = null)
    {
        if (paragraph == null || paragraph.IsNew || paragraph.Columns.Count > 0) return false;
        paragraph.Delete(storeInformation ?? StoreInformation.All);
        return true;
    }
}
