using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images.Usages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Standards.ImageSelect;

/// <summary>The image that an image field of an article holds.</summary>
public static class ImageSelectController
{
    /// <summary>
    /// Deletes the image a field let go of (given by its object ID), as long as it may be deleted and nothing of the
    /// project uses it any more; as <see cref="Specialized.CssBackgroundImage.CssBackgroundImageSelectController.DeleteModel"/>
    /// does for a background image.
    /// </summary>
    public static void DeleteModel(string? imageObjectID, WebProject? project)
    {
        if (project == null || string.IsNullOrWhiteSpace(imageObjectID)) return;

        var image = project.AssetManager.GetImageAssetByObjectIDLazy(imageObjectID);
        if (image == null || image.IsNotDeletable) return;
        if (ImageAssetUsageDeterminationController.GetUsages(new[] { image }, true).Length > 0) return;
        image.Delete();
    }
}
