namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files.Usages;

/// <summary>What a usage scan reports as it goes: the file it checks, or a file it found unused.</summary>
public class FileAssetUsageProgressInformation
{
    public WebFileAsset? ProgressAsset { get; set; }

    public WebFileAsset? MatchAsset { get; set; }
}
