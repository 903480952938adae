using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

/// <summary>Copies a paragraph with its columns and articles (and the assets they name) into a container.</summary>
public static partial class ParagraphCloneController
{
    public static void CopyAndStoreDeepIncludingAssets(WebParagraph target, WebParagraph source, WebPage page, WebContainer container, StoreInformation storeInformation, bool asSymlink)
    {
        if (target == null) throw new ArgumentNullException(nameof(target));
        if (source == null) throw new ArgumentNullException(nameof(source));
        if (container == null) throw new ArgumentNullException(nameof(container));
        var columns = source.Columns;
        if (!ReferenceEquals(target, source)) target.CopyFrom(source, storeInformation);
        target.ResetID();
        target.ObjectID = null;
        target.Container = container;
        target.Store(storeInformation);

        foreach (var column in columns)
        {
            ParagraphColumnCloneController.CopyAndStoreDeepIncludingAssets(new WebParagraphColumn(target.WebProject), column, page, target, storeInformation, asSymlink);
        }
    }
}
