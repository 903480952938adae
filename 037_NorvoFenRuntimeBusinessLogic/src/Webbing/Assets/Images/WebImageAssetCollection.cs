namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

/// <summary>Image assets as a query returns them, in their order.</summary>
public class WebImageAssetCollection : List<WebImageAsset>
{
    public WebImageAssetCollection()
    {
    }

    public WebImageAssetCollection(IEnumerable<WebImageAsset> items) : base(items)
    {
    }
}
