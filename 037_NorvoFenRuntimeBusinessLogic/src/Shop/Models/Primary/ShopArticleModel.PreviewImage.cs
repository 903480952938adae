using System.Drawing;
using NorvoFen.RuntimeBusinessLogic.Common;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

/// <summary>The picture that stands for an article in the editors, and whether its receiver may dispose it.</summary>
public sealed class ShopArticlePreviewImage
{
    public Image? Image { get; init; }

    /// <summary>False for the host's shared picture of an article without one (<see cref="ShopContext.ShopImageNone"/>) and for a cached picture.</summary>
    public bool CanCallerDispose { get; init; }
}

public partial class ShopArticleModel
{
    /// <summary>
    /// The article's first picture (by order position) as an image: from the host's picture cache when one is given
    /// and holds it (key as <see cref="InvalidateImageCache"/> drops it), else loaded from the image asset's file;
    /// the host's picture for articles without one when the article has none or its file is missing.
    /// </summary>
    public ShopArticlePreviewImage GetPreviewImageIntelligent(ShopContext context, IGenericImageCachingContext? cachingContext)
    {
        if (context == null) throw new ArgumentNullException(nameof(context));
        var images = Images ?? new ShopArticleImageController(context).GetAll().Where(i => i.ArticleId == (Id ?? 0)).ToList();
        var asset = context.Project.AssetManager.GetImageAssetByObjectID(
            images.OrderBy(i => i.OrderPosition).ThenBy(i => i.Id).FirstOrDefault()?.ImageOid);
        if (asset == null || !asset.DoesFileExist()) return new ShopArticlePreviewImage { Image = context.ShopImageNone, CanCallerDispose = false };

        if (cachingContext != null && (Id ?? 0) > 0)
        {
            var key = RuntimeBase.Caching.MemCacheHelper.MakeKey(context.Project.UniqueID, Id!.Value);
            var cached = cachingContext.GetScaledImageFromCache(key, asset.GetFilePath(ImageFileVersion1.WorkingCopy), context.Project.SettingsImages.LoadImagesWithColorProfile);
            if (cached != null) return new ShopArticlePreviewImage { Image = cached, CanCallerDispose = false };
        }

        return new ShopArticlePreviewImage { Image = asset.GetImage(ImageFileVersion1.WorkingCopy), CanCallerDispose = true };
    }
}
