using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files.Usages;

/// <summary>One place where a file asset is used.</summary>
public class FileAssetUsage : AssetUsage
{
    public FileAssetUsage(WebFileAsset fileAsset)
    {
        FileAsset = fileAsset;
    }

    public WebFileAsset FileAsset { get; }
}
