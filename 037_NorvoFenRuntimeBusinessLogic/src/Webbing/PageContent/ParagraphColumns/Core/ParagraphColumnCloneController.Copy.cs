using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;

public static partial class ParagraphColumnCloneController
{
    /// <summary>
    /// A stored deep copy of the column for <paramref name="page"/>: it is made beside the original (a column
    /// needs a paragraph) and the caller places it into a paragraph of the page, which takes its articles along
    /// (<c>ParagraphSanityController.EnsureHierachy</c>). As a symbolic link it links to the original.
    /// </summary>
    public static WebParagraphColumn CopyParagraphColumnToPage(WebParagraphColumn source, WebPage page, StoreInformation storeInformation, bool asSymlink)
    {
        if (source == null) throw new ArgumentNullException(nameof(source));
        var paragraph = source.Paragraph ?? throw new InvalidOperationException($"Die Spalte {source.ID} liegt in keinem Absatz.");
        var copy = new WebParagraphColumn(source.WebProject);
        CopyAndStoreDeepIncludingAssets(copy, source, paragraph.Page!, paragraph, storeInformation, asSymlink);
        if (asSymlink)
        {
            copy.TargetParagraphColumnID = source.IsSymlink ? source.TargetParagraphColumnID : source.ID;
            copy.Store(storeInformation);
        }

        return copy;
    }
}
