namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images.Usages;

/// <summary>What a usage scan reports as it goes: the image it checks, or an image it found unused.</summary>
public class ImageAssetUsageProgressInformation
{
    public WebImageAsset? ProgressAsset { get; set; }

    public WebImageAsset? MatchAsset { get; set; }
}
