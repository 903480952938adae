using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;

/// <summary>Copies a container with everything in it (and the assets its articles name) into an area of a page.</summary>
public static partial class ContainerCloneController
{
    public static void CopyAndStoreDeepIncludingAssets(WebContainer target, WebContainer source, WebPage page, string? areaName, StoreInformation storeInformation, bool asSymlink)
    {
        if (target == null) throw new ArgumentNullException(nameof(target));
        if (source == null) throw new ArgumentNullException(nameof(source));
        if (page == null) throw new ArgumentNullException(nameof(page));
        var paragraphs = source.Paragraphs;
        if (!ReferenceEquals(target, source)) target.CopyFrom(source, storeInformation);
        target.ResetID();
        target.ObjectID = null;
        target.Page = page;
        target.AreaName = areaName;
        target.Store(storeInformation);

        foreach (var paragraph in paragraphs)
        {
            ParagraphCloneController.CopyAndStoreDeepIncludingAssets(new WebParagraph(target.WebProject), paragraph, page, target, storeInformation, asSymlink);
        }
    }
}
