using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

public static partial class ParagraphCloneController
{
    /// <summary>A stored deep copy of the paragraph in <paramref name="container"/>; as a symbolic link it links to the original.</summary>
    public static WebParagraph CopyParagraphToContainer(this WebParagraph source, WebContainer container, StoreInformation storeInformation, bool asSymlink)
    {
        if (source == null) throw new ArgumentNullException(nameof(source));
        if (container == null) throw new ArgumentNullException(nameof(container));
        var copy = new WebParagraph(source.WebProject);
        CopyAndStoreDeepIncludingAssets(copy, source, container.Page!, container, storeInformation, asSymlink);
        if (asSymlink)
        {
            copy.TargetParagraphID = source.IsSymlink ? source.TargetParagraphID : source.ID;
            copy.Store(storeInformation);
        }

        return copy;
    }
}
