using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images.Usages;

/// <summary>One place where an image asset is used.</summary>
public class ImageAssetUsage : AssetUsage
{
    public ImageAssetUsage(WebImageAsset imageAsset)
    {
        ImageAsset = imageAsset;
    }

    public WebImageAsset ImageAsset { get; }
}
